/*
 * Stores a percentage-like integer parameter as a limited number in m_value, which is created with
 * fallback values before the base constructor runs. The overrides supply the base with the limits
 * file name and the bounds, and _InternalValue forwards to the serialized property so both share
 * one field. PAR_FR_TopPercentEdgesUsed uses the same limits file and serialized name.
 */
using System;
using Misc.Delegates;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Misc.Reflection;
using Limits = InspectionManagerLib.Limits;
using Misc.File;
using InspectionManagerLib.ParameterCompanionLibrary;

namespace ParameterLibrary
{
    /// <summary>
    /// Fallback range 0 to 100 with default 50; a limits file named PercentEdgesUsed can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FR_SidePercentEdgesUsed : PARAtom_LimitedNumber<PARCOMPANION_FR_SidePercentEdgesUsed, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 100;
        /// <summary>
        /// The default of 50 is the midpoint of 0..100.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 50;
        /// <summary>
        /// The same string as in PAR_FR_TopPercentEdgesUsed, so both classes name one limits file.
        /// </summary>
        private static readonly FileName s_limitsFileName = "PercentEdgesUsed";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The apps range starts equal to the absolute range of 0..100 and the value at 50; only
        /// these properties are set after MakeGarbage().
        /// </summary>
        private Limits.LimitedNumber2 m_value =
            Init.Type<Limits.LimitedNumber2>(() => new Limits.LimitedNumber2(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            },
            typeof(int)));

        /// <summary>
        /// The serialized name PercentEdgesUsed differs from the class name and matches the limits
        /// file name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("PercentEdgesUsed")]
        public Limits.LimitedNumber2 _PercentEdgesUsed
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Base code reaches m_value only through this forwarding pair.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _PercentEdgesUsed; }
            set { _PercentEdgesUsed = value; }
        }

        public PAR_FR_SidePercentEdgesUsed()
            : base()
        {
        }

        /// <summary>
        /// Fresh defaults are in m_value before base(src) runs with the source instance.
        /// </summary>
        public PAR_FR_SidePercentEdgesUsed(PAR_FR_SidePercentEdgesUsed src)
            : base(src)
        {
        }

        static PAR_FR_SidePercentEdgesUsed()
        {
            // Static fields are assigned before this runs, once per type.
            PARLibraryElement.initStatic(typeof(PAR_FR_SidePercentEdgesUsed));
        }
    }
}

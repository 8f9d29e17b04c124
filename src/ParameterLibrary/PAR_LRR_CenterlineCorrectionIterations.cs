/*
 * Holds a single limited integer parameter as a LimitedNumber2 that the field initializer builds,
 * so it exists from construction. Serialization replaces it under the name
 * CenterlineCorrectionIterations, and the base class reaches the same field through
 * _InternalValue. Overrides hand the limits file name and fallback bounds to the base, while the
 * default scalar is used only in the initializer.
 */
using System;
using Misc.Delegates;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Misc.Reflection;
using Limits = InspectionManagerLib.Limits;
using Misc.File;

namespace ParameterLibrary
{
    /// <summary>
    /// Fallback range 0 to 20 with default 3; a limits file named CenterlineCorrectionIterations can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_LRR_CenterlineCorrectionIterations : PARAtom_LimitedNumber<PARCOMPANION_LRR_CenterlineCorrectionIterations, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 20;
        /// <summary>
        /// The default is used only inside the initializer below; unlike the bounds, it has no
        /// override for the base.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 3;
        private static readonly FileName s_limitsFileName = "CenterlineCorrectionIterations";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The scalar defaults start from MakeGarbage() and then get their absolute and apps bounds
        /// set to 0 and 20 and their value set to 3. Because the apps bounds copy the absolute
        /// ones, all 21 values from 0 to 20 are settable from the start.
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

        [PSerializable]
        [PSerializedAs("CenterlineCorrectionIterations")]
        public Limits.LimitedNumber2 _CenterlineCorrectionIterations
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This override and _CenterlineCorrectionIterations share m_value, so base edits are what
        /// gets serialized.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _CenterlineCorrectionIterations; }
            set { _CenterlineCorrectionIterations = value; }
        }

        public PAR_LRR_CenterlineCorrectionIterations()
            : base()
        {
        }

        public PAR_LRR_CenterlineCorrectionIterations(PAR_LRR_CenterlineCorrectionIterations src)
            : base(src)
        {
        }

        /// <summary>
        /// Registers the type with PARLibraryElement once, before first use.
        /// </summary>
        static PAR_LRR_CenterlineCorrectionIterations()
        {
            PARLibraryElement.initStatic(typeof(PAR_LRR_CenterlineCorrectionIterations));
        }
    }
}

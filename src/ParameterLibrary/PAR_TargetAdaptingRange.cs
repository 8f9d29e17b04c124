/*
 * An integer parameter holding one limited number of type LimitedNumber2, built from the static
 * defaults whenever an instance is created. The value is reached both as the serialized
 * TargetAdaptingRange property and as the base's _InternalValue. Only the bounds and the file name
 * reach the base class through overrides; the starting value is used solely in the initializer.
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
    /// Fallback range 0 to 500 with default 10; a limits file named TargetAdaptingRange can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TargetAdaptingRange : PARAtom_LimitedNumber<PARCOMPANION_TargetAdaptingRange, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 500;
        /// <summary>
        /// Only the m_value initializer reads this; no override passes it to the base class.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 10;
        private static readonly FileName s_limitsFileName = "TargetAdaptingRange";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Field initializers run before the base constructor, so even a copy starts from this
        /// value before base(src) acts on it. Values set in the object initializer replace those of
        /// the MakeGarbage() seed. Because _AppsMin and _AppsMax equal the absolute bounds, the
        /// usable span is the full 0 to 500.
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
        [PSerializedAs("TargetAdaptingRange")]
        public Limits.LimitedNumber2 _TargetAdaptingRange
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This is the same field as _TargetAdaptingRange.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _TargetAdaptingRange; }
            set { _TargetAdaptingRange = value; }
        }

        public PAR_TargetAdaptingRange()
            : base()
        {
        }

        public PAR_TargetAdaptingRange(PAR_TargetAdaptingRange src)
            : base(src)
        {
        }

        static PAR_TargetAdaptingRange()
        {
            PARLibraryElement.initStatic(typeof(PAR_TargetAdaptingRange));
        }
    }
}

/*
 * Holds a limited integer parameter as a LimitedNumber2 that the field initializer builds.
 * Serialization replaces it under the name LinefitSensitivity, and the base class reaches the same
 * field through _InternalValue. Overrides pass the limits file name and fallback bounds to the
 * base. ComputeSensitivityValue hands the base's current _Value to callers without changing it.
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
    /// Fallback range 1 to 100 with default 50; a limits file named LinefitSensitivity can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_LineFitSensitivity : PARAtom_LimitedNumber<PARCOMPANION_Sensitivity, int>
    {
        /// <summary>
        /// The minimum is 1, not 0, so a sensitivity of zero falls outside the fallback range.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 1;
        private static readonly decimal m_defaultAbsoluteMax = 100;
        private static readonly decimal m_defaultAbsoluteDefault = 50;
        private static readonly FileName s_limitsFileName = "LinefitSensitivity";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The absolute and apps bounds are both 1 to 100, so all 100 values are settable, and the
        /// value starts at 50, the midpoint rounded down.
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
        [PSerializedAs("LinefitSensitivity")]
        public Limits.LimitedNumber2 _LinefitSensitivity
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This override and _LinefitSensitivity share m_value, so the base and serialization see
        /// one number.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _LinefitSensitivity; }
            set { _LinefitSensitivity = value; }
        }

        /// <summary>
        /// The sensitivity as the inspection setup sends it: 100 accepts only vertices on a perfect
        /// line, 1 accepts all.
        /// </summary>
        public int ComputeSensitivityValue()
        {
            // Returns the base's _Value unchanged, with no scaling, so a stored 50 is sent as 50.
            return _Value;
        }

        public PAR_LineFitSensitivity()
            : base()
        {
        }

        public PAR_LineFitSensitivity(PAR_LineFitSensitivity src)
            : base(src)
        {
        }

        /// <summary>
        /// Registers the type with PARLibraryElement once, before the class is first used.
        /// </summary>
        static PAR_LineFitSensitivity()
        {
            PARLibraryElement.initStatic(typeof(PAR_LineFitSensitivity));
        }
    }
}

using System;
using InspectionManagerLib.Limits;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using Misc.File;
using static Logging.Log;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// How far the centerline may turn against the part's orientation: a nominal angle with its
    /// warning (inner) and error (outer) tolerances, in -180 to 180 degrees; a limits file named
    /// AngleOffsetLimits can narrow or replace that range.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AngleOffsetLimits : PARAtom_ToleranceIntervalWithNominal2<PARCOMPANION_AngleOffsetLimits>
    {
        private const decimal m_defaultAbsoluteMin = -180;
        private const decimal m_defaultAbsoluteMax = 180;
        static FileName s_limitsFileName = "AngleOffsetLimits";

        static PAR_AngleOffsetLimits()
        {
            PARLibraryElement.initStatic(typeof(PAR_AngleOffsetLimits));
        }

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        ToleranceIntervalWithNominal2_WithRetroSpec m_value;

        [PSerializedAs("AngleOffsetLimits")]
        [PSerializable]
        public ToleranceIntervalWithNominal2_WithRetroSpec _AngleOffsetLimits
        {
            get { return m_value; }
            set { m_value = value; }
        }

        protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
        {
            get { return _AngleOffsetLimits; }
            set { _AngleOffsetLimits = value; }
        }

        public PAR_AngleOffsetLimits()
        {
        }

        public PAR_AngleOffsetLimits(PAR_AngleOffsetLimits src)
            : base(src)
        {
        }

        /// <summary>
        /// The default is a nominal of 0 degrees, a warning at 5 and an error at 10 degrees either
        /// way, built only when no value was loaded or copied in.
        /// </summary>
        public override void CreateDefaults(ref LogEntryList msgs)
        {
            if (m_value == null)
            {
                IntervalProjector projector = new IntervalProjector(typeof(Double), m_defaultAbsoluteMin, m_defaultAbsoluteMax, false);
                var defaults = new ToleranceIntervalWithNominal2_WithRetroSpec.Defaults()
                {
                    Apps_Min = m_defaultAbsoluteMin,
                    Apps_Max = m_defaultAbsoluteMax,
                    LowerTol_Outer = -10,
                    UpperTol_Outer = 10,
                    LowerTol_Inner = -5,
                    UpperTol_Inner = 5,
                    Nominal = 0,
                    Symmetry = ToleranceSymmetry.SymmetricTolerances
                };
                projector.SetProjectedRange(defaults.Apps_Min, defaults.Apps_Max);
                m_value = new ToleranceIntervalWithNominal2_WithRetroSpec(defaults, projector, typeof(Double));
            }
            base.CreateDefaults(ref msgs);
        }
    }
}

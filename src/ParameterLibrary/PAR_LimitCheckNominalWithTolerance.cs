/*
 * Holds an integer nominal value with inner and outer tolerances in an auto-property that the
 * serializer stores as LimitCheckNominalWithTolerance and the base class reaches through
 * _InternalValue. The property starts null, and neither constructor shown fills it. CreateDefaults
 * therefore builds a default interval when none is present and then calls the base. Overrides give
 * the base the limits file name and fallback bounds of 0 to 65535.
 */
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
    /// Nominal value of a limit check (the reading of a sensor that measures a value itself) with its tolerances, 0 to 65535; a limits file named LimitCheckNominalWithTolerance can narrow or replace that range.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_LimitCheckNominalWithTolerance : PARAtom_ToleranceIntervalWithNominal2<PARCOMPANION_LimitCheckNominalWithTolerance>
    {
        /// <summary>
        /// These are const so CreateDefaults can use them both for the projector and for the apps
        /// bounds.
        /// </summary>
        private const decimal m_defaultAbsoluteMin = 0;
        private const decimal m_defaultAbsoluteMax = 65535;
        static FileName s_limitsFileName = "LimitCheckNominalWithTolerance";

        static PAR_LimitCheckNominalWithTolerance()
        {
            PARLibraryElement.initStatic(typeof(PAR_LimitCheckNominalWithTolerance));
        }

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// There is no initializer, so the property is null until it is loaded, assigned or built
        /// in CreateDefaults.
        /// </summary>
        [PSerializedAs("LimitCheckNominalWithTolerance")]
        [PSerializable]
        public ToleranceIntervalWithNominal2_WithRetroSpec _LimitCheckNominalWithTolerance { get; set; }

        /// <summary>
        /// The base reads and writes only through here, so it shares the serialized auto-property.
        /// </summary>
        protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
        {
            get { return _LimitCheckNominalWithTolerance; }
            set { _LimitCheckNominalWithTolerance = value; }
        }

        public PAR_LimitCheckNominalWithTolerance()
        {
        }

        public PAR_LimitCheckNominalWithTolerance(PAR_LimitCheckNominalWithTolerance src)
            : base(src)
        {
        }

        /// <summary>
        /// The default is a nominal of 2000 with a tolerance of 200 outside and 100 inside, built
        /// only when no value was loaded or copied in.
        /// </summary>
        public override void CreateDefaults(ref LogEntryList msgs)
        {
            // An existing value, whether loaded or copied, is kept; only a null one gets the
            // defaults.
            if (_LimitCheckNominalWithTolerance == null)
            {
                IntervalProjector projector = new IntervalProjector(typeof(System.Int32), m_defaultAbsoluteMin, m_defaultAbsoluteMax, false);
                // Apps_Min and Apps_Max equal the absolute 0 to 65535, so the whole range is
                // settable at first. The nominal of 2000 with tolerances of plus and minus 200 and
                // 100 lies well inside that range.
                var defaults = new ToleranceIntervalWithNominal2_WithRetroSpec.Defaults()
                {
                    Apps_Min = m_defaultAbsoluteMin,
                    Apps_Max = m_defaultAbsoluteMax,
                    LowerTol_Outer = -200,
                    UpperTol_Outer = 200,
                    LowerTol_Inner = -100,
                    UpperTol_Inner = 100,
                    Nominal = 2000,
                    Symmetry = ToleranceSymmetry.IndependentTolerances
                };
                // Makes the projector's projected range match the apps bounds before the interval
                // is built from both.
                projector.SetProjectedRange(defaults.Apps_Min, defaults.Apps_Max);
                _LimitCheckNominalWithTolerance = new ToleranceIntervalWithNominal2_WithRetroSpec(defaults, projector, typeof(System.Int32));
            }
            // Called after the null branch, so the base gets a value in either case.
            base.CreateDefaults(ref msgs);
        }
    }
}

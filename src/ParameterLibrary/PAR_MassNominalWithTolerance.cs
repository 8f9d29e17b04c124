/*
 * Holds a nominal mass with inner and outer tolerance bands as one serializable interval object.
 * The constants and the file name reach the base class through three overrides. The public
 * property is what the serializer stores, and _InternalValue points the base class at that same
 * property. Unlike the limited-number parameters, the value has no initializer and starts null.
 * Until CreateDefaults runs or a value is assigned, _InternalValue returns null.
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
    /// Nominal mass reading of a mass sensor with its tolerances (raw scale counts, 0 to 65535); a limits file named MassNominalWithTolerance can narrow or replace that range.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_MassNominalWithTolerance : PARAtom_ToleranceIntervalWithNominal2<PARCOMPANION_MassNominalWithTolerance>
    {
        private const decimal m_defaultAbsoluteMin = 0;
        private const decimal m_defaultAbsoluteMax = 65535;
        /// <summary>
        /// Unlike the two constants, this field is not readonly. C# sets it before the static
        /// constructor body below runs.
        /// </summary>
        static FileName s_limitsFileName = "MassNominalWithTolerance";

        static PAR_MassNominalWithTolerance()
        {
            PARLibraryElement.initStatic(typeof(PAR_MassNominalWithTolerance));
        }

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        [PSerializedAs("MassNominalWithTolerance")]
        [PSerializable]
        public ToleranceIntervalWithNominal2_WithRetroSpec _MassNominalWithTolerance { get; set; }

        protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
        {
            get { return _MassNominalWithTolerance; }
            set { _MassNominalWithTolerance = value; }
        }

        public PAR_MassNominalWithTolerance()
        {
        }

        public PAR_MassNominalWithTolerance(PAR_MassNominalWithTolerance src)
            : base(src)
        {
        }

        /// <summary>
        /// The default is a nominal of 2000 with a tolerance of 200 outside and 100 inside, built
        /// only when no value was loaded or copied in.
        /// </summary>
        public override void CreateDefaults(ref LogEntryList msgs)
        {
            // The guard keeps any value already present. base.CreateDefaults is called whether or
            // not a default was built here.
            if (_MassNominalWithTolerance == null)
            {
                // The projector spans the full 0 to 65535 range for Int32 values. Its projected
                // range is then set from the defaults' app range, which is also 0 to 65535, so a
                // change to Apps_Min or Apps_Max reaches the projector through that call.
                IntervalProjector projector = new IntervalProjector(typeof(System.Int32), m_defaultAbsoluteMin, m_defaultAbsoluteMax, false);
                // The lower tolerances are negative and the upper ones positive. The inner pair
                // (-100, 100) sits within the outer pair (-200, 200), and the nominal 2000 lies
                // inside the 0 to 65535 app range.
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
                projector.SetProjectedRange(defaults.Apps_Min, defaults.Apps_Max);
                // Int32 is used for both the projector and the interval, so the two work in the
                // same value type.
                _MassNominalWithTolerance = new ToleranceIntervalWithNominal2_WithRetroSpec(defaults, projector, typeof(System.Int32));
            }
            base.CreateDefaults(ref msgs);
        }
    }
}

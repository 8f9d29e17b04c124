/*
 * Holds a tolerance interval with a nominal over integer pixel areas. It is stored in m_ambient,
 * exposed to serialization as MassRange and to the generic base as _InternalValue. Unlike the
 * limited-number atoms, no field initializer builds the value: it stays null until CreateDefaults
 * fills it, unless _MassRange is assigned first. The static bounds serve both as the overrides'
 * fallback range and as the range of the default interval.
 */
using System;
using InspectionManagerLib.Limits;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using Misc.Attributes;
using Misc.File;
using static Logging.Log;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Area of the center of mass region with its tolerances, 0 to 1000000 pixels; a limits file named MassRange can narrow or replace that range.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CenterOfMass_Area : PARAtom_ToleranceIntervalWithNominal2<PARCOMPANION_CenterOfMass_Area>
    {
        /// <summary>
        /// These are const rather than static readonly, so they are fixed at compile time; they
        /// bound both the projector and the default apps range.
        /// </summary>
        private const decimal m_defaultAbsoluteMin = 0;
        private const decimal m_defaultAbsoluteMax = 1000000;
        static FileName s_limitsFileName = "MassRange";

        static PAR_CenterOfMass_Area()
        {
            PARLibraryElement.initStatic(typeof(PAR_CenterOfMass_Area));
        }

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        ToleranceIntervalWithNominal2_WithRetroSpec m_ambient;

        [PSerializedAs("MassRange")]
        [PSerializable]
        public ToleranceIntervalWithNominal2_WithRetroSpec _MassRange
        {
            get { return m_ambient; }
            set { m_ambient = value; }
        }

        protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
        {
            get { return _MassRange; }
            set { _MassRange = value; }
        }

        public PAR_CenterOfMass_Area()
        {
        }

        public PAR_CenterOfMass_Area(PAR_CenterOfMass_Area src)
            : base(src)
        {
        }

        /// <summary>
        /// The default is a nominal of 1000 with a tolerance of 500 outside and 250 inside, built only
        /// when no value was loaded or copied in.
        /// </summary>
        public override void CreateDefaults(ref LogEntryList msgs)
        {
            // Only a null value is replaced, so a value already assigned through _MassRange
            // survives this call unchanged.
            if (m_ambient == null)
            {
                // The projector spans the full fallback range 0 to 1000000 over Int32 values,
                // matching the typeof(Int32) given to the interval below.
                IntervalProjector projector = new IntervalProjector(typeof(Int32), m_defaultAbsoluteMin, m_defaultAbsoluteMax, false);
                var defaults = new ToleranceIntervalWithNominal2_WithRetroSpec.Defaults()
                {
                    Apps_Min = m_defaultAbsoluteMin,
                    Apps_Max = m_defaultAbsoluteMax,
                    LowerTol_Outer = -500,
                    UpperTol_Outer = 500,
                    LowerTol_Inner = -250,
                    UpperTol_Inner = 250,
                    Nominal = 1000,
                    Symmetry = ToleranceSymmetry.IndependentTolerances
                };
                // Read as offsets from the nominal 1000, the defaults give an outer band of 500 to
                // 1500 and an inner band of 750 to 1250; the two bands are set independently
                // rather than mirrored.
                projector.SetProjectedRange(defaults.Apps_Min, defaults.Apps_Max);
                m_ambient = new ToleranceIntervalWithNominal2_WithRetroSpec(defaults, projector, typeof(Int32));
            }
            // This runs after m_ambient is set, so the base's defaults step finds a non-null
            // value.
            base.CreateDefaults(ref msgs);
        }
    }
}

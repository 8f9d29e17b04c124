/*
 * Holds a finish tilt tolerance interval with a nominal value in m_ambient, which has no
 * initializer. It is built in CreateDefaults only while it is still null. The overrides give the
 * base the limits file name and the -90..90 fallback bounds, and _InternalValue forwards to the
 * serialized property. CreateDefaults always ends by calling the base version.
 */
using System;
using InspectionManagerLib.Limits;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using Misc.Attributes;
using Misc.File;
using InspectionManagerLib.ParameterCompanionLibrary;
using static Logging.Log;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Finish tilt in degrees with its tolerances, -90 to 90; a limits file named FinishTiltLimits can narrow or replace that range.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FR_TiltRange : PARAtom_ToleranceIntervalWithNominal2<PARCOMPANION_FR_TiltRange>
    {
        /// <summary>
        /// These are const, so they are fixed at compile time and can be used directly inside
        /// CreateDefaults and the projector call.
        /// </summary>
        private const decimal m_defaultAbsoluteMin = -90;
        private const decimal m_defaultAbsoluteMax = 90;
        static FileName s_limitsFileName = "FinishTiltLimits";

        static PAR_FR_TiltRange()
        {
            PARLibraryElement.initStatic(typeof(PAR_FR_TiltRange));
        }

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// This stays null until it is assigned through _FinishTiltLimits or _InternalValue, or
        /// until CreateDefaults builds it.
        /// </summary>
        ToleranceIntervalWithNominal2_WithRetroSpec m_ambient;

        [PSerializedAs("FinishTiltLimits")]
        [PSerializable]
        public ToleranceIntervalWithNominal2_WithRetroSpec _FinishTiltLimits
        {
            get { return m_ambient; }
            set { m_ambient = value; }
        }

        /// <summary>
        /// The base reads and writes m_ambient only through this override and the public property.
        /// </summary>
        protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
        {
            get { return _FinishTiltLimits; }
            set { _FinishTiltLimits = value; }
        }

        public PAR_FR_TiltRange()
        {
        }

        /// <summary>
        /// Unlike the limited-number parameters, m_ambient is still null when base(src) runs,
        /// because it has no field initializer.
        /// </summary>
        public PAR_FR_TiltRange(PAR_FR_TiltRange src)
            : base(src)
        {
        }

        /// <summary>
        /// The default is a nominal of 0 with a tolerance of 10 outside and 5 inside, built only
        /// when no value was loaded or copied in.
        /// </summary>
        public override void CreateDefaults(ref LogEntryList msgs)
        {
            // Checking for null rather than always rebuilding means a second call to
            // CreateDefaults keeps the first object.
            if (m_ambient == null)
            {
                // The projector spans the absolute range of -90..90 and takes Int32 as its type
                // argument.
                IntervalProjector projector = new IntervalProjector(typeof(Int32), m_defaultAbsoluteMin, m_defaultAbsoluteMax, false);
                // IndependentTolerances is chosen although the values mirror each other (-10/10
                // outer, -5/5 inner), so each side is set on its own.
                var defaults = new ToleranceIntervalWithNominal2_WithRetroSpec.Defaults()
                {
                    Apps_Min = m_defaultAbsoluteMin,
                    Apps_Max = m_defaultAbsoluteMax,
                    LowerTol_Outer = -10,
                    UpperTol_Outer = 10,
                    LowerTol_Inner = -5,
                    UpperTol_Inner = 5,
                    Nominal = 0,
                    Symmetry = ToleranceSymmetry.IndependentTolerances
                };
                // Sets the projected range to the apps bounds, which here equal the absolute ones,
                // so the result stays -90..90.
                projector.SetProjectedRange(defaults.Apps_Min, defaults.Apps_Max);
                // The value object receives typeof(Double) as its type argument.
                m_ambient = new ToleranceIntervalWithNominal2_WithRetroSpec(defaults, projector, typeof(Double));
            }
            // Runs whether or not this method built m_ambient, so the base default step always
            // sees a non-null value from here.
            base.CreateDefaults(ref msgs);
        }
    }
}

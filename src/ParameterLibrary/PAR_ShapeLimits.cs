/*
 * Defines the shape limits parameter, a tolerance interval with a nominal, held in one field.
 * Serialization writes that field under the name ShapeLimits, and the base class reaches it
 * through _InternalValue. The field starts empty; CreateDefaults fills it only when it is still
 * empty and then lets the base class finish. The three overrides near the top give the base class
 * its fallback bounds and limits file name.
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
    /// Shape score with its tolerances, 0 to 100; a limits file named ShapeLimits can narrow or replace that range.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ShapeLimits : PARAtom_ToleranceIntervalWithNominal2<PARCOMPANION_ShapeLimits>
    {
        /// <summary>
        /// These are const, and they feed both the overrides below and the defaults built in
        /// CreateDefaults, so both use the same 0 and 100.
        /// </summary>
        private const decimal m_defaultAbsoluteMin = 0;
        private const decimal m_defaultAbsoluteMax = 100;
        static FileName s_limitsFileName = "ShapeLimits";

        static PAR_ShapeLimits()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShapeLimits));
        }

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// This field has no initializer, so it stays null until a setter or CreateDefaults assigns
        /// it.
        /// </summary>
        ToleranceIntervalWithNominal2_WithRetroSpec m_ambient;

        [PSerializedAs("ShapeLimits")]
        [PSerializable]
        public ToleranceIntervalWithNominal2_WithRetroSpec _ShapeLimits
        {
            get { return m_ambient; }
            set { m_ambient = value; }
        }

        /// <summary>
        /// This routes the base class to the same field as _ShapeLimits, so the base and the
        /// serializer always see one value.
        /// </summary>
        protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
        {
            get { return _ShapeLimits; }
            set { _ShapeLimits = value; }
        }

        public PAR_ShapeLimits()
        {
        }

        public PAR_ShapeLimits(PAR_ShapeLimits src)
            : base(src)
        {
        }

        /// <summary>
        /// The default is a nominal of 100 with a tolerance of 20 outside and 10 inside, built only
        /// when no value was loaded or copied in.
        /// </summary>
        public override void CreateDefaults(ref LogEntryList msgs)
        {
            if (m_ambient == null)
            {
                IntervalProjector projector = new IntervalProjector(typeof(Int32), m_defaultAbsoluteMin, m_defaultAbsoluteMax, false);
                var defaults = new ToleranceIntervalWithNominal2_WithRetroSpec.Defaults()
                {
                    Apps_Min = m_defaultAbsoluteMin,
                    Apps_Max = m_defaultAbsoluteMax,
                    LowerTol_Outer = -20,
                    UpperTol_Outer = 20,
                    LowerTol_Inner = -10,
                    UpperTol_Inner = 10,
                    Nominal = 100,
                    Symmetry = ToleranceSymmetry.IndependentTolerances
                };
                // This sets the projected range to Apps_Min and Apps_Max, the same 0 and 100 the
                // projector was built with. The projector is made for Int32, while the interval
                // below carries Double.
                projector.SetProjectedRange(defaults.Apps_Min, defaults.Apps_Max);
                m_ambient = new ToleranceIntervalWithNominal2_WithRetroSpec(defaults, projector, typeof(Double));
            }
            // This runs after the field is filled, so any base step that reads _InternalValue here
            // finds it set.
            base.CreateDefaults(ref msgs);
        }
    }
}

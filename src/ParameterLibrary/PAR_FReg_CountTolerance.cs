/*
 * Holds an integer count parameter as a range with retro spec, and the field initializer builds
 * it, so every instance has a value before anything is loaded. The serializer replaces that value
 * under the name FeatureRegCount, and the base class reaches the same field through
 * _InternalValue. Overrides pass the limits file name and fallback bounds to the base.
 * GetCurrentDisplayName asks the companion for the label.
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
    /// Fallback range 0 to 1000, with 1 to 1 accepted by default; a limits file named FeatureRegCount can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FReg_CountTolerance : PARAtom_RangeWithRetroSpec<PARCOMPANION_FReg_CountTolerance, int>
    {
        /// <summary>
        /// These are static so the instance field initializer below can read them, because an
        /// initializer cannot reach instance members.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 1000;
        private static readonly FileName s_limitsFileName = "FeatureRegCount";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The defaults object starts from MakeGarbage() and then gets its absolute, apps, min and
        /// max fields set. The apps bounds copy the absolute ones, so the full 0 to 1000 is
        /// settable, while min and max of 1 accept exactly one count. Inclusive is the retro limits
        /// mode and int is the value type.
        /// </summary>
        private Limits.Range2.WithRetroSpec m_value =
            Init.Type<Limits.Range2.WithRetroSpec>(() => new Limits.Range2.WithRetroSpec(new Limits.ParameterIntervalDefaults(Limits.ParameterIntervalDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Min = 1,
                                                                               _Max = 1
            },
            ParameterLib.RetroLimitsMode.Inclusive,
            typeof(int)));

        [PSerializable]
        [PSerializedAs("FeatureRegCount")]
        public Limits.Range2.WithRetroSpec _FeatureRegCount
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This override and _FeatureRegCount share m_value, so the base and serialization always
        /// see one range.
        /// </summary>
        protected override Limits.Range2.WithRetroSpec _InternalValue
        {
            get { return _FeatureRegCount; }
            set { _FeatureRegCount = value; }
        }

        public PAR_FReg_CountTolerance()
            : base()
        {
        }

        public PAR_FReg_CountTolerance(PAR_FReg_CountTolerance src)
            : base(src)
        {
        }

        static PAR_FReg_CountTolerance()
        {
            PARLibraryElement.initStatic(typeof(PAR_FReg_CountTolerance));
        }

        /// <summary>
        /// Gives the display name from the companion as it stands now, so callers see the same
        /// label as the property grid.
        /// </summary>
        public string GetCurrentDisplayName()
        {
            // Passes an empty string to GetPropertyDisplayName and returns its result unchanged.
            return _PropertyDescriptionCompanion.GetPropertyDisplayName("");
        }
    }
}

/*
 * Describes a limited number parameter to the property grid. The static constructor fills one map
 * shared by every instance with a display name, description and visibility default, merges in the
 * maps of LimitedNumber_Companion, and then builds the reverse name lookup. Base code reaches
 * these maps through _Maps, and both copy interfaces go through the copy constructor.
 */
using System.Windows.Forms;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using InspectionManagerLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_RegistrationNormalizationGain
        : InspectionManagerLib.Limits.LimitedNumber_Companion,
        Misc.Copying.ICopyable<PARCOMPANION_RegistrationNormalizationGain>
    {
        #region Companion Maps

        private const string s_name_INSTANCE = "INSTANCE";

        /// <summary>
        /// Declared again here so this type keeps its entries apart from the base class's s_maps,
        /// which it only merges from.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion // Companion Maps

        #region Constructors

        public PARCOMPANION_RegistrationNormalizationGain(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_RegistrationNormalizationGain(PARCOMPANION_RegistrationNormalizationGain src)
            : base(src)
        { }

        public PARCOMPANION_RegistrationNormalizationGain()
        { }

        static PARCOMPANION_RegistrationNormalizationGain()
        {
            s_maps.referenceNameFromPropertyName.Add("", s_name_INSTANCE);
            s_maps.AddDefaultDisplayName("", "`Registration Normalization Gain");
            s_maps.AddDefaultDescription("", "`Define the normalization gain factor.");
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Merged before the reverse mapping is built, so any reference names this call adds
            // are reversed as well.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Compute the reverse mapping.
            foreach (var item in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        #endregion // Constructors

        #region ICopyable

        /// <summary>
        /// Copies through the copy constructor; getCopy_ below forwards here, so the typed and
        /// untyped paths return the same kind of copy.
        /// </summary>
        PARCOMPANION_RegistrationNormalizationGain ICopyable<PARCOMPANION_RegistrationNormalizationGain>.getCopy() { return new PARCOMPANION_RegistrationNormalizationGain(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_RegistrationNormalizationGain>).getCopy(); }

        #endregion // ICopyable
    }
}

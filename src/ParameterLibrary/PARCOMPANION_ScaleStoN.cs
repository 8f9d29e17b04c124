/*
 * Gives a scalar-limits parameter its display name and description from Str entries, a visibility
 * default and the maps inherited from ScalarLimitsWithRetroSpec_Companion. All of these are stored
 * once in a static map that every instance shares through _Maps. The reverse name lookup is built
 * from the forward one at the end of the static constructor, and copies go through the copy
 * constructor.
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
    public class PARCOMPANION_ScaleStoN
        : InspectionManagerLib.Limits.ScalarLimitsWithRetroSpec_Companion,
        Misc.Copying.ICopyable<PARCOMPANION_ScaleStoN>
    {
        #region Companion Maps

        private const string s_name_INSTANCE = "INSTANCE";

        /// <summary>
        /// Filled by the static constructor before any instance exists, and shared by every
        /// instance.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion // Companion Maps

        #region Constructors

        public PARCOMPANION_ScaleStoN(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_ScaleStoN(PARCOMPANION_ScaleStoN src)
            : base(src)
        { }

        public PARCOMPANION_ScaleStoN()
        { }

        static PARCOMPANION_ScaleStoN()
        {
            s_maps.referenceNameFromPropertyName.Add("", s_name_INSTANCE);
            // The display name uses the TemplateMatch entry, while the description below uses a
            // Dflt entry.
            s_maps.AddDefaultDisplayName("", Str.Scale_Strength.TemplateMatch);
            s_maps.AddDefaultDescription("", Str.Specify_the_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_that_you_require_for_the_calculated_.relative_scale_size_minus_adjustment_between_inspected_and_template_image_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Merged after this type's own entries and before the reverse loop, so reference names
            // from the base maps are reversed too.
            s_maps.AddFromBase(InspectionManagerLib.Limits.ScalarLimitsWithRetroSpec_Companion.s_maps);

            // Compute the reverse mapping.
            foreach (var item in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        #endregion // Constructors

        #region ICopyable

        PARCOMPANION_ScaleStoN ICopyable<PARCOMPANION_ScaleStoN>.getCopy() { return new PARCOMPANION_ScaleStoN(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_ScaleStoN>).getCopy(); }

        #endregion // ICopyable
    }
}

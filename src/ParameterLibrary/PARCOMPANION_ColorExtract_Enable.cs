/*
 * Describes a single boolean parameter for the property editor. The static constructor fills one
 * Maps table with the display name, localized description, visibility rule and flags for the
 * instance entry, and the _Maps override hands that table to the Companion_SimpleValue<bool> base.
 * Copies go through the copy constructor by way of the ICopyable members.
 */
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_ColorExtract_Enable : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ColorExtract_Enable>
    {
        #region Instance Members
        public PARCOMPANION_ColorExtract_Enable(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ColorExtract_Enable(PARCOMPANION_ColorExtract_Enable src) : base(src) { }
        public PARCOMPANION_ColorExtract_Enable() : base() { }
        /// <summary>
        /// Hides the base class's s_maps, so each companion class keeps its own table; _Maps is the
        /// route by which base-class code reaches this one.
        /// </summary>
        new protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static PARCOMPANION_ColorExtract_Enable()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Color_Extraction.Enhancement);
            s_maps.AddDefaultDescription("", Str.Converts_colors_to_grayscale_if_contained_in_a_selected_color_neighborhood_pixels_outside_of_this_neighborhood_.are_set_to_black_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Adds the instance key to isEnableParentProperty, and to
            // requiresVisibilityRefreshOnModified on the next line.
            s_maps.isEnableParentProperty.Add("");
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            // Builds the reverse lookup from reference name back to property name. It must run
            // after every referenceNameFromPropertyName.Add, because anything added later would
            // not be reversed.
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_ColorExtract_Enable> Members

        PARCOMPANION_ColorExtract_Enable ICopyable<PARCOMPANION_ColorExtract_Enable>.getCopy()
        {
            return new PARCOMPANION_ColorExtract_Enable(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ColorExtract_Enable>)this).getCopy();
        }

        #endregion
    }
}

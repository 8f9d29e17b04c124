/*
 * Supplies property-grid metadata for an adaptive gray-shade range, built on Range_Companion. The
 * static constructor fills one shared Maps object with the same caption as
 * PARCOMPANION_StretchFixedLimits and a description composed with Msg.S. It then adds a
 * shown-by-default rule, merges Range_Companion's maps, and builds the reverse name lookup. Every
 * instance returns that table through _Maps. Both ICopyable methods end in the copy constructor.
 */
namespace ParameterLibrary
{
    using System;
    using System.Collections.Generic;
    using InspectionManagerLib.Limits;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_StretchLimits : InspectionManagerLib.Limits.Range_Companion, ICopyable<PARCOMPANION_StretchLimits>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region constructors

        public PARCOMPANION_StretchLimits(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_StretchLimits(PARCOMPANION_StretchLimits src)
            : base(src)
        {
        }

        public PARCOMPANION_StretchLimits()
            : base()
        {
        }

        static PARCOMPANION_StretchLimits()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Same Str entry as the fixed-limits companion, so the two are told apart by their
            // descriptions rather than their captions.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Shades_of_Interest.Dflt);
            // Msg.S combines the description text with the Shades_of_Interest_percent_ entry as a
            // second argument. The resulting message, not a plain string, is registered. Removing
            // the second argument would change the composed text.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Msg.S(Str.Use_the_selected_technique_which_adapts_to_changing_lighting_conditions_to_eliminate_the_effect_of_light_.and_dark_pixels_outside_the_shades_of_interest_It_is_based_on_the_distribution_of_grayscales_within_the_.region_to_determine_the_lower_and_upper_grayshade_values_R0_specifies_a_range_of_percentages_of_the_grayscale_.histogram_A_value_of_0_will_use_the_minimum_100_the_maximum_grayshade_found_any_other_value_x_will_use_.the_gray_shade_for_which_x_percent_of_pixels_are_darker_than_that_gray_shade_Pixel_gray_shades_below_.the_lower_value_will_be_set_to_fully_black_above_the_higher_value_to_fully_white_and_in_between_stretched_.to_cover_the_full_range_between_black_and_white_.Dflt, Str.Shades_of_Interest_percent_.Dflt));

            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            // Shown by default. No neverShow or refresh entry is added, so only the default rule
            // and the merged base maps govern visibility.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            ////////////////////////////

            #region add base maps

            s_maps.AddFromBase(Range_Companion.s_maps);

            #endregion

            // Runs after the base merge, so every forward entry has a reverse one. Reference names
            // need to be distinct because they become keys.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Explicit implementation, reached through the typed interface only, and it returns a new
        /// instance from the copy constructor.
        /// </summary>
        PARCOMPANION_StretchLimits ICopyable<PARCOMPANION_StretchLimits>.getCopy()
        {
            return new PARCOMPANION_StretchLimits(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_StretchLimits>)this).getCopy();
        }

        #endregion
    }
}

/*
 * Supplies property-grid metadata for a fixed gray-shade range used for stretching, built on
 * Range_Companion. The static constructor fills one shared Maps object with a caption, a long
 * description and a shown-by-default rule, merges Range_Companion's maps, and then builds the
 * reverse name lookup. Instances return that table through _Maps and copy through the copy
 * constructor. The caption uses the same Str entry as PARCOMPANION_StretchLimits, so both
 * parameters display under one name.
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

    /// <summary>
    /// The base is written with its full namespace even though InspectionManagerLib.Limits is
    /// imported; the static constructor refers to the same type unqualified.
    /// </summary>
    public class PARCOMPANION_StretchFixedLimits : InspectionManagerLib.Limits.Range_Companion, ICopyable<PARCOMPANION_StretchFixedLimits>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region constructors

        public PARCOMPANION_StretchFixedLimits(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_StretchFixedLimits(PARCOMPANION_StretchFixedLimits src)
            : base(src)
        {
        }

        public PARCOMPANION_StretchFixedLimits()
            : base()
        {
        }

        static PARCOMPANION_StretchFixedLimits()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Shares Str.Shades_of_Interest with PARCOMPANION_StretchLimits. Changing that entry
            // renames both parameters in the grid.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Shades_of_Interest.Dflt);
            // The description is a single Str entry's default text passed as it is, unlike the
            // adaptive variant, which wraps its text with Msg.S.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Pixel_gray_shades_below_the_lower_value_will_be_set_to_fully_black_above_the_higher_value_to_fully_white_.and_in_between_stretched_to_cover_the_full_range_between_black_and_white_Use_this_to_eliminate_the_effect_.of_light_and_dark_pixels_outside_the_shades_of_interest_.Dflt);

            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            ////////////////////////////

            #region add base maps

            s_maps.AddFromBase(Range_Companion.s_maps);

            #endregion

            // Runs after the Range_Companion merge, so inherited entries resolve in both
            // directions. Reference names must be distinct because they become keys.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Builds the copy through the copy constructor, so the copy holds exactly what base(src)
        /// copies.
        /// </summary>
        PARCOMPANION_StretchFixedLimits ICopyable<PARCOMPANION_StretchFixedLimits>.getCopy()
        {
            return new PARCOMPANION_StretchFixedLimits(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_StretchFixedLimits>)this).getCopy();
        }

        #endregion
    }
}

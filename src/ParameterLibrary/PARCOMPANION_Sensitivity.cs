/*
 * Supplies display names and descriptions for a limited-number sensitivity parameter. The static
 * constructor builds one table shared by all instances, holding its own entry's name, a
 * description formatted with the arguments 100 and 1, and a visibility rule. It then merges the
 * LimitedNumber_Companion entries and builds the reverse name map, and _Maps exposes that table to
 * the base. Two overrides pick a more specific name and description from the end of the property
 * path and fall back to the base otherwise.
 */
using System;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using ParameterLib;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_Sensitivity : LimitedNumber_Companion,
        ICopyable<PARCOMPANION_Sensitivity>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_Sensitivity()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Line_Sensitivity);
            MsgS msg = Msg.S(Str.Specifies_the_how_strongly_the_vertices_are_required_to_fit_a_straight_line_Vertices_that_deviate_too_.much_will_be_eliminated_marked_in_red_A_value_of_R0_accepts_only_vertices_that_lie_on_a_perfect_line_.a_value_of_R1_accepts_all_vertices_, 100, 1);
            Msg.S(Str.Enable_R0_to_display_the_edges_in_the_overlay_.Dflt, Str.Show_Edges.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, msg);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Merged after the own entries and before the reverse loop, so the reverse map
            // includes the inherited names too.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach( var vp in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_Sensitivity(PropertyItem prop, bool isRoot)
		:	base(prop, isRoot)
		{
		}
        public PARCOMPANION_Sensitivity(PARCOMPANION_Sensitivity src)
            : base(src)
        {
        }
        public PARCOMPANION_Sensitivity() {}



        /// <summary>
        /// Matched by suffix, so any parent path works: a path ending in
        /// _ShapeFitSensitivity._LinefitSensitivity gets the shape name, one ending in
        /// _CenterlineFitSensitivity._LinefitSensitivity gets the centerline name, and anything
        /// else goes to the base.
        /// </summary>
        protected override string GetDefaultPropertyDisplayNameOverride(string propertyNamePath)
        {
            if (propertyNamePath.EndsWith("_ShapeFitSensitivity._LinefitSensitivity")) {
                return Msg.F(Str.Shape_Sensitivity).ToTranslatedString();
            }
            else if (propertyNamePath.EndsWith("_CenterlineFitSensitivity._LinefitSensitivity")) {
                return Msg.F(Str.Centerline_Sensitivity).ToTranslatedString();
            }
            return base.GetDefaultPropertyDisplayNameOverride(propertyNamePath);
        }
        protected override string GetDefaultPropertyDescriptionOverride(string propertyNamePath)
        {
            if (propertyNamePath.EndsWith("_ShapeFitSensitivity._LinefitSensitivity")) {
                string initial = Msg.S(Str.The_line_sensitivity_for_the_edges_of_the_shapes_).ToTranslatedString();
                // Reads the general description that the static constructor stored in the table,
                // so the result is the specific sentence, a blank line, then that shared text.
                string generalVersion = s_maps.GetDefaultDescriptionFromName(s_name_INSTANCE);
                return initial + "\n\n" + generalVersion;
            }
            if (propertyNamePath.EndsWith("_CenterlineFitSensitivity._LinefitSensitivity")) {
                string initial = Msg.S(Str.The_line_sensitivity_for_the_center_line_which_is_formed_by_averaging_the_edges_found_in_the_shapes_).ToTranslatedString();
                string generalVersion = s_maps.GetDefaultDescriptionFromName(s_name_INSTANCE);
                return initial + "\n\n" + generalVersion;
            }
            return base.GetDefaultPropertyDescriptionOverride(propertyNamePath);
        }


        #region ICopyable<PARCOMPANION_Sensitivity> Members

        /// <summary>
        /// Copies through the copy constructor; getCopy_ forwards here so the typed and untyped
        /// copies match.
        /// </summary>
        PARCOMPANION_Sensitivity ICopyable<PARCOMPANION_Sensitivity>.getCopy()
        {
            return new PARCOMPANION_Sensitivity(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_Sensitivity>)this).getCopy();
        }

        #endregion
    }
}

/*
 * Describes the boolean Shape Check setting for the property companion framework, building on
 * Companion_SimpleValue<bool>. The static constructor fills one shared Maps with the INSTANCE
 * reference name, a localized display name, a multi-part description, the ShowParameter visibility
 * rule and an isEnableParentProperty entry. It then derives the reverse name lookup. Unlike the
 * region extraction companion, it registers no described type with Provider. Copies come from the
 * copy constructor that takes this same type.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using ParameterLibrary;
using Selmerix.Localization;
using Misc.Reflection;

namespace ParameterLibrary
{
    public class PARCOMPANION_ShapeCheckEnabled
        : Companion_SimpleValue<bool>,
        ICopyable<PARCOMPANION_ShapeCheckEnabled>,
        ICopyable
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_ShapeCheckEnabled()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Term.Shape_Check.Dflt);
            // The description is built from parts: a one-line summary, two line breaks that leave
            // a blank line, the explanation of the edge-angle check, and a parenthesized hint. The
            // hint is given the Show Edges string as a second argument.
            RecursiveMsgList description = new RecursiveMsgList();
            description.Add(
                Msg.S(Str.When_enabled_validate_the_shape_),
                SpacingMsg.NewLine,
                SpacingMsg.NewLine,
                Msg.S(Str.The_system_attempts_to_match_the_edges_found_in_each_shape_to_a_line_Each_line_forms_an_angle_with_the_.center_line_and_we_check_the_average_of_these_angles_Only_the_edges_shown_in_cyan_in_the_overlay_are_.used_for_determining_the_line_.Dflt),
                SurroundWith.Parens(
                        Msg.S(Str.Enable_R0_to_display_the_edges_in_the_overlay_.Dflt, Str.Show_Edges.Dflt)
                    ));

            s_maps.AddDefaultDescription(s_name_INSTANCE, description);
            DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.isEnableParentProperty.Add(string.Empty);
            s_maps.defaultVisibilityRuleFromName.Add(string.Empty, defaultVisibility);
            s_maps.requiresVisibilityRefreshOnModified.Add(string.Empty);

            // Must stay after every forward entry, because names added later would get no reverse
            // mapping.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }
        public PARCOMPANION_ShapeCheckEnabled(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_ShapeCheckEnabled(PARCOMPANION_ShapeCheckEnabled src) : base(src) { }
        public PARCOMPANION_ShapeCheckEnabled() { }

        PARCOMPANION_ShapeCheckEnabled ICopyable<PARCOMPANION_ShapeCheckEnabled>.getCopy()
        {
            return new PARCOMPANION_ShapeCheckEnabled(this);
        }
        /// <summary>
        /// Goes through the generic getCopy, so both copy interfaces behave alike.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ShapeCheckEnabled>)this).getCopy();
        }
    }
}

/*
 * Describes the acceptable-size parameter for the grid by reusing OptionalPinRange_Companion and
 * replacing only the texts for the object itself (key ""). The static constructor assembles a
 * description of several paragraphs: a parenthesized note on how the size is found, then one
 * bracketed paragraph for the unweighted case and one for the weighted case. The two sentences of
 * the weighted case are collected in a list. No described type is registered, so the base's sealed
 * DescribesType still applies. The base's maps are merged before the reverse lookup is built, and
 * both copy methods end in the copy constructor.
 */
using System.Collections.Generic;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Copying = Misc.Copying;

using InspectionManagerLib.Limits;

namespace ParameterLibrary
{   
    public class PARCOMPANION_CI_EdgesAllowed : OptionalPinRange_Companion,
            Copying::ICopyable<PARCOMPANION_CI_EdgesAllowed>
    {
        #region member & property names
        private const string s_name_INSTANCE = "";

        #endregion

        #region default data members
        /// <summary>
        /// Hides the inherited table so that the entries set here stay separate from
        /// OptionalPinRange_Companion's own maps.
        /// </summary>
        protected static new readonly CompanionBase.Maps s_maps;

        #endregion

        #region properties
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        #endregion

        #region constructors

        public PARCOMPANION_CI_EdgesAllowed(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }

        public PARCOMPANION_CI_EdgesAllowed(PARCOMPANION_CI_EdgesAllowed src)
            : base(src) { }

        public PARCOMPANION_CI_EdgesAllowed()
            : base()
        {
        }
        #endregion

        /// <summary>Static constructor: default initialization.  This static constructor initializes
        /// the default maps that are used by all companion objects.  It also registers which
        /// object type is described.</summary>
        static PARCOMPANION_CI_EdgesAllowed()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Acceptable_Size.Dflt);

            RecursiveMsgList description = new RecursiveMsgList();
            // Every paragraph starts with two line breaks, so paragraphs are separated by an empty
            // line.
            description.Add(SpacingMsg.NewLine, SpacingMsg.NewLine,
                SurroundWith.Parens(Msg.S(Str.Size_found_is_the_largest_size_over_any_two_adjacent_segments_where_the_size_is_measured_according_to_.the_Sizing_selection_.Dflt)));
            // A bracketed mode label, two spaces, then the rejection rule; the weighted paragraph
            // below follows the same layout with a list in place of a single sentence.
            description.Add(SpacingMsg.NewLine, SpacingMsg.NewLine,
                SurroundWith.Brackets(Msg.F(Str.No_Size_Weighting.Contrast)), SpacingMsg.Spaces(2),
                Msg.S(Str.Rejects_when_the_size_found_is_greater_than_this_value_.Dflt));

            MsgSList weightedRejects = new MsgSList();
            weightedRejects.Add(Msg.S(Str.Rejects_when_the_size_found_is_greater_than_the_lower_value_and_the_weighted_size_is_greater_than_the_.upper_value_.Dflt));
            weightedRejects.Add(Msg.S(Str.For_the_weighted_size_defects_features_with_a_stronger_gray_shade_variation_appear_larger_than_in_the_.unweighted_case_.Dflt));
            description.Add(SpacingMsg.NewLine, SpacingMsg.NewLine,
                SurroundWith.Brackets(Msg.F(Str.Size_Weighting.Contrast)), SpacingMsg.Spaces(2),
                weightedRejects);

            s_maps.AddDefaultDescription(s_name_INSTANCE, description);

            ParameterLib.DisplayableParameter.ShowStates showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showParameter);

            // Runs after this class's own entries and before the reverse loop, so the reverse map
            // sees both this class's entries and the inherited ones.
            s_maps.AddFromBase(OptionalPinRange_Companion.s_maps);
            //now create the reverse map:
            foreach (KeyValuePair<string, string> entry in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
        }

        #region ICopyable<PARCOMPANION_CI_EdgesAllowed> Members
        /// <summary>
        /// Typed copy built through the copy constructor.
        /// </summary>
        PARCOMPANION_CI_EdgesAllowed Copying::ICopyable<PARCOMPANION_CI_EdgesAllowed>.getCopy()
        {
            return new PARCOMPANION_CI_EdgesAllowed(this);
        }
        #endregion

        #region ICopyable Members

        object Copying::ICopyable.getCopy_()
        {
            // The untyped copy goes through the typed one, so both return a new instance built by
            // the copy constructor.
            return ((Copying::ICopyable<PARCOMPANION_CI_EdgesAllowed>)this).getCopy();
        }
        #endregion
    }
}

/*
 * Describes one limited-number parameter for display: the static constructor fills a per-class
 * Maps once with its display name, two-paragraph description and initial-setup visibility, merges
 * the base companion's maps and then builds the reverse name lookup. Instances expose those shared
 * maps through _Maps and copy themselves via the copy constructor.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_CandidateDeltaOffset : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateDeltaOffset>, Misc.Copying.ICopyable
    {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Hides the base class's s_maps of the same name, which is why the static constructor
        /// names LimitedNumber_Companion.s_maps explicitly when merging.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CandidateDeltaOffset(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CandidateDeltaOffset(PARCOMPANION_LRR_CandidateDeltaOffset src)
            : base(src) { }
        public PARCOMPANION_LRR_CandidateDeltaOffset()
            : base() { }

        /// <summary>
        /// Runs once, before the type is first used, so _Maps never returns null to an instance.
        /// </summary>
        static PARCOMPANION_LRR_CandidateDeltaOffset()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Contour_Scan_Delta.Neckring);
            // The two messages are joined by two line breaks, giving a blank line between the
            // paragraphs.
            s_maps.AddDefaultDescription (s_name_INSTANCE, Msg.S(Str.Increasing_this_value_decreases_the_curvature_for_which_the_transition_to_the_neckring_is_detected_Lower_.values_look_for_angled_corners_higher_values_allow_for_sloped_corners_.Dflt)
                                                         + Msg.NewLine + Msg.NewLine
                                                         + Msg.S(Str.The_system_scans_the_bottle_contour_towards_the_closure_to_find_the_transition_to_the_neckring_This_parameter_.defines_the_distance_between_two_edges_along_the_scan_direction_A_transition_to_a_candidate_is_found_.if_the_distance_between_these_two_edges_perpendicular_to_the_scan_direction_exceeds_a_fixed_threshold_.Dflt));
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Placed last so the inverse lookup also covers whatever AddFromBase put into
            // referenceNameFromPropertyName.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        PARCOMPANION_LRR_CandidateDeltaOffset Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateDeltaOffset>.getCopy() { return new PARCOMPANION_LRR_CandidateDeltaOffset(this); }

        /// <summary>
        /// The non-generic copy delegates to the generic one, so both paths produce the copy
        /// through the copy constructor.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateDeltaOffset>).getCopy(); }

    }

}

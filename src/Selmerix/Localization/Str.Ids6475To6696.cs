/*
 * Declares a fixed table of text identifiers as nested static classes under Str, each holding
 * readonly fields built from an integer id between 6475 and 6696 and one or two more small
 * integers. Callers reach an entry by its full path, such as
 * Str.Separation_ratio_is_too_low_.BMID, so the class names spell the text and the field name
 * separates its uses. Three identifier types appear: StrID_F, StrID_S and StrID_Symbol, the last
 * only for the six COMPARATOR entries. In every entry the second constructor argument equals the
 * number of R-numbered tokens in the class name, and every field not named Dflt passes a third
 * argument of 1. No entry reads another, so each field is set once before its class is first used
 * and is never reassigned.
 */
using System;

namespace Selmerix.Localization {
    public static partial class Str {
        /// <summary>
        /// This is the only class in the file with two fields, so one class name can carry more
        /// than one id, told apart by field name. Its DialogTitle id 6500 sits here, out of the
        /// otherwise ascending run, because it shares the class with 6475.
        /// </summary>
        public static class Learn_Body_Makers {
            /// <summary>
            /// Id 6475, then 0 because Learn_Body_Makers holds no R-numbered token, then the
            /// trailing 1 that every field not named Dflt passes.
            /// </summary>
            public static readonly StrID_F  Command
                = new StrID_F  (6475, 0, 1);
            /// <summary>
            /// Same argument shape as Command but its own id, 6500; a caller chooses between the
            /// two texts only by writing .Command or .DialogTitle after the class name.
            /// </summary>
            public static readonly StrID_F  DialogTitle
                = new StrID_F  (6500, 0, 1);
        }
        public static class Collect_Images {
            /// <summary>
            /// Id 6476 follows 6475 directly, since 6500 was filed with its sibling above; the
            /// field name BMIDCommand keys this use rather than Dflt, so three arguments follow.
            /// </summary>
            public static readonly StrID_F  BMIDCommand
                = new StrID_F  (6476, 0, 1);
        }
        /// <summary>
        /// The whole sentence fits in one class name, so the path has a single level and ends in
        /// .Dflt.
        /// </summary>
        public static class Collect_online_images_of_the_body_makers_to_be_used_in_learning_the_body_maker_ids_ {
            /// <summary>
            /// Dflt fields, here and throughout, pass only two arguments: the id, 6477, and the
            /// R-token count, 0 for this name.
            /// </summary>
            public static readonly StrID_S  Dflt
                = new StrID_S  (6477, 0);
        }
        public static class Learns_to_identify_the_body_makers_based_on_the_sorted_images_for_each_available_body_maker_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6478, 0);
        }
        /// <summary>
        /// The sentence runs on into the nested class stamped_onto_the_part_, so this outer class
        /// declares no field of its own and callers must write both class levels before .Dflt.
        /// </summary>
        public static class Opens_the_image_sorter_dialog_Learning_the_body_makers_requires_that_the_images_are_sorted_by_the_id_ {
            public static class stamped_onto_the_part_ {
                /// <summary>
                /// Only the innermost field carries an id, 6480; the outer level of a split name
                /// adds a path step but no entry.
                /// </summary>
                public static readonly StrID_S  Dflt
                    = new StrID_S  (6480, 0);
            }
        }
        public static class The_minimum_confidence_the_system_must_have_when_telling_one_body_maker_from_another_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6481, 0);
        }
        /// <summary>
        /// Three class levels deep, the deepest path in the file; renaming any one of the three
        /// levels breaks every caller that spells the full path to the id 6482.
        /// </summary>
        public static class If_you_set_the_minimum_Separation_Ratio_too_low_the_system_may_identify_body_makers_incorrectly_when_ {
            public static class the_images_are_poor_if_set_too_high_body_makers_may_not_be_recognized_will_be_set_to_Unknown_even_for_ {
                public static class well_minus_defined_images_ {
                    /// <summary>
                    /// Id 6482 attaches only here; neither enclosing class declares a field, so the
                    /// outer two levels alone name no text.
                    /// </summary>
                    public static readonly StrID_S  Dflt
                        = new StrID_S  (6482, 0);
                }
            }
        }
        /// <summary>
        /// A non-Dflt field again, so the arguments (6483, 0, 1) read as id, no R-numbered token in
        /// the name, trailing 1.
        /// </summary>
        public static class Separation_ratio_is_too_low_ {
            public static readonly StrID_S  BMID
                = new StrID_S  (6483, 0, 1);
        }
        public static class This_ID_is_to_be_rejected_ {
            public static readonly StrID_S  BMID
                = new StrID_S  (6484, 0, 1);
        }
        /// <summary>
        /// Rejected_IDs.BMID is a StrID_F while Separation_ratio_is_too_low_.BMID is a StrID_S, so
        /// a shared field name does not fix the identifier type.
        /// </summary>
        public static class Rejected_IDs {
            public static readonly StrID_F  BMID
                = new StrID_F  (6485, 0, 1);
        }
        /// <summary>
        /// Disabled_IDs mirrors Rejected_IDs in type and field name; only the class name and the
        /// id, 6486 against 6485, tell them apart.
        /// </summary>
        public static class Disabled_IDs {
            public static readonly StrID_F  BMID
                = new StrID_F  (6486, 0, 1);
        }
        /// <summary>
        /// A one-level sentence class under Dflt, giving the two-argument form (6489, 0).
        /// </summary>
        public static class Selects_which_correlation_machine_part_in_the_application_represents_the_physical_body_makers_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6489, 0);
        }
        public static class The_number_of_times_to_repeat_the_learn_process_to_refine_the_results_ {
            /// <summary>
            /// A sentence-style class can still take a non-Dflt field; BMID here brings the
            /// three-argument form (6490, 0, 1).
            /// </summary>
            public static readonly StrID_S  BMID
                = new StrID_S  (6490, 0, 1);
        }
        /// <summary>
        /// Reject_Unknown_IDs (6491) and the sentence class right after it (6492) take consecutive
        /// ids and share the field name BMID.
        /// </summary>
        public static class Reject_Unknown_IDs {
            public static readonly StrID_F  BMID
                = new StrID_F  (6491, 0, 1);
        }
        public static class Enable_to_fail_parts_whose_body_maker_IDs_could_not_be_identified_ {
            public static readonly StrID_S  BMID
                = new StrID_S  (6492, 0, 1);
        }
        /// <summary>
        /// Selected_Body_Maker is a StrID_F yet its field is Dflt, and it still takes two
        /// arguments, (6493, 0); the argument count follows the field name, not the type.
        /// </summary>
        public static class Selected_Body_Maker {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6493, 0);
        }
        public static class Select_the_Body_Maker_you_wish_to_view_or_modify_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6494, 0);
        }
        /// <summary>
        /// Command reappears here as a field name, with id 6495, distinct from
        /// Learn_Body_Makers.Command at 6475.
        /// </summary>
        public static class View_Body_Maker {
            public static readonly StrID_F  Command
                = new StrID_F  (6495, 0, 1);
        }
        public static class Displays_the_seed_image_for_the_selected_body_maker_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6496, 0);
        }
        /// <summary>
        /// The field name BodyMakerPlaceHolder keys this one use of None_Defined, id 6497, with the
        /// three-argument form.
        /// </summary>
        public static class None_Defined {
            public static readonly StrID_F  BodyMakerPlaceHolder
                = new StrID_F  (6497, 0, 1);
        }
        public static class Setup_Not_Complete {
            public static readonly StrID_F  StatusTitle
                = new StrID_F  (6498, 0, 1);
        }
        /// <summary>
        /// Reuses the field name DialogTitle seen under Learn_Body_Makers, but with id 6499 rather
        /// than 6500, so the class path alone decides which title text is fetched.
        /// </summary>
        public static class Can_t_Learn_Yet {
            public static readonly StrID_F  DialogTitle
                = new StrID_F  (6499, 0, 1);
        }
        /// <summary>
        /// Progress is the field here; id 6501 picks up right after the 6500 filed under
        /// Learn_Body_Makers.
        /// </summary>
        public static class Learning_Body_Makers_ {
            public static readonly StrID_S  Progress
                = new StrID_S  (6501, 0, 1);
        }
        /// <summary>
        /// The run from here to 6517 alternates BMIDSetup and BMIDSetupNextStep fields; each
        /// sentence is its own class, so pairing a problem with its next step is left to callers.
        /// </summary>
        public static class No_machine_parts_are_available_ {
            public static readonly StrID_S  BMIDSetup
                = new StrID_S  (6502, 0, 1);
        }
        /// <summary>
        /// Next_Step holds the field SetupResolutionCaption, id 6503, in the three-argument form
        /// like the other non-Dflt fields.
        /// </summary>
        public static class Next_Step {
            public static readonly StrID_F  SetupResolutionCaption
                = new StrID_F  (6503, 0, 1);
        }
        public static class Enable_correlation_in_discovery_ {
            public static readonly StrID_S  BMIDSetupNextStep
                = new StrID_S  (6504, 0, 1);
        }
        /// <summary>
        /// Another long single-level class; its field BMIDSetupNextStep gets id 6505 with no
        /// R-numbered token, hence the 0.
        /// </summary>
        public static class In_the_lane_configuration_configure_an_unused_machine_part_to_one_more_than_the_number_of_body_makers_ {
            public static readonly StrID_S  BMIDSetupNextStep
                = new StrID_S  (6505, 0, 1);
        }
        public static class No_machine_part_is_selected_ {
            public static readonly StrID_S  BMIDSetup
                = new StrID_S  (6506, 0, 1);
        }
        public static class Select_a_machine_part_from_the_drop_down_list_ {
            public static readonly StrID_S  BMIDSetupNextStep
                = new StrID_S  (6507, 0, 1);
        }
        public static class No_body_makers_have_been_defined_ {
            public static readonly StrID_S  BMIDSetup
                = new StrID_S  (6508, 0, 1);
        }
        public static class No_images_are_available_to_learn_with_ {
            public static readonly StrID_S  BMIDStatus
                = new StrID_S  (6509, 0, 1);
        }
        /// <summary>
        /// The R0 in this name makes the second argument 1: one token, so (6510, 1, 1).
        /// </summary>
        public static class Use_R0_to_gather_body_maker_images_ {
            public static readonly StrID_S  BMIDSetupNextStep
                = new StrID_S  (6510, 1, 1);
        }
        public static class All_body_makers_are_disabled_ {
            public static readonly StrID_S  BMIDSetup
                = new StrID_S  (6511, 0, 1);
        }
        public static class The_images_have_not_yet_been_sorted_for_the_learn_process_ {
            public static readonly StrID_S  BMIDSetup
                = new StrID_S  (6512, 0, 1);
        }
        public static class Some_body_makers_have_no_images_assigned_to_their_sorting_bin_ {
            public static readonly StrID_S  BMIDSetup
                = new StrID_S  (6513, 0, 1);
        }
        public static class You_have_not_setup_the_body_maker_seed_images_yet_ {
            public static readonly StrID_S  BMIDSetup
                = new StrID_S  (6514, 0, 1);
        }
        /// <summary>
        /// An R token may end the name without a trailing underscore; R0 still counts, giving 1 in
        /// (6515, 1, 1).
        /// </summary>
        public static class Body_makers_without_image_R0 {
            public static readonly StrID_F  BMIDSetup
                = new StrID_F  (6515, 1, 1);
        }
        /// <summary>
        /// This entry and the next share the prefix Click_R0_to_open_the_image_sorter_ but are
        /// separate classes with ids 6516 and 6517, each with one R token.
        /// </summary>
        public static class Click_R0_to_open_the_image_sorter_ {
            public static readonly StrID_S  BMIDSetupNextStep
                = new StrID_S  (6516, 1, 1);
        }
        public static class Click_R0_to_open_the_image_sorter_then_select_the_seed_images_ {
            public static readonly StrID_S  BMIDSetupNextStep
                = new StrID_S  (6517, 1, 1);
        }
        /// <summary>
        /// A Dflt entry with no R token: (6518, 0).
        /// </summary>
        public static class Click_here_for_instructions_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6518, 0);
        }
        public static class Learn_Body_Makers_Failed {
            public static readonly StrID_F  DialogTitle
                = new StrID_F  (6519, 0, 1);
        }
        public static class Please_review_your_setup_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6520, 0);
        }
        public static class Please_make_sure_that_you_have_selected_a_valid_body_maker_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6521, 0);
        }
        /// <summary>
        /// A Dflt entry can still carry a nonzero second argument: one token, R0, gives (6522, 1),
        /// and as a Dflt field it takes no third argument.
        /// </summary>
        public static class The_selected_body_maker_R0_has_no_images_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6522, 1);
        }
        /// <summary>
        /// Caption keys this field and the next; Disabled_Body_Makers gets 6523 and
        /// Learn_Recommended gets 6524.
        /// </summary>
        public static class Disabled_Body_Makers {
            public static readonly StrID_F  Caption
                = new StrID_F  (6523, 0, 1);
        }
        public static class Learn_Recommended {
            public static readonly StrID_F  Caption
                = new StrID_F  (6524, 0, 1);
        }
        public static class You_have_changed_a_setting_that_could_impact_the_performance_We_recommend_re_minus_learning_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6525, 0);
        }
        /// <summary>
        /// The R0 here makes (6526, 1, 1), a three-argument BMID entry with a nonzero second
        /// argument.
        /// </summary>
        public static class You_need_to_run_R0_for_the_best_results_ {
            public static readonly StrID_S  BMID
                = new StrID_S  (6526, 1, 1);
        }
        public static class You_have_modified_parameters_that_will_change_performance_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6527, 0);
        }
        public static class Unable_to_load_the_sorter_ {
            public static readonly StrID_S  BMID
                = new StrID_S  (6528, 0, 1);
        }
        /// <summary>
        /// A StrID_F label can carry an R token too: Body_Maker_Seed_R0_ gives (6529, 1, 1), so the
        /// type does not limit which names hold tokens.
        /// </summary>
        public static class Body_Maker_Seed_R0_ {
            public static readonly StrID_F  Caption
                = new StrID_F  (6529, 1, 1);
        }
        /// <summary>
        /// Load_Sorted_Images (6530) and Send_to_Set_B (6531) both key their fields as BMID in the
        /// three-argument form.
        /// </summary>
        public static class Load_Sorted_Images {
            public static readonly StrID_F  BMID
                = new StrID_F  (6530, 0, 1);
        }
        public static class Send_to_Set_B {
            public static readonly StrID_F  BMID
                = new StrID_F  (6531, 0, 1);
        }
        /// <summary>
        /// The R0 sits mid-name here, still counting as one token: (6532, 1).
        /// </summary>
        public static class Click_to_load_the_images_contained_in_the_selected_body_maker_s_sorting_bin_into_data_set_R0_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6532, 1);
        }
        /// <summary>
        /// A second two-level split sentence; the inner class holds the only field, id 6533, so the
        /// outer class is just a path step.
        /// </summary>
        public static class Use_this_to_verify_the_current_settings_and_quality_of_learned_data_The_reported_body_maker_should_be_ {
            public static class the_same_as_the_selected_one_for_all_images_in_the_sorting_bin_ {
                public static readonly StrID_S  Dflt
                    = new StrID_S  (6533, 0);
            }
        }
        public static class This_may_also_be_used_to_find_images_accidentally_sorted_into_the_wrong_bin_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6534, 0);
        }
        /// <summary>
        /// Load_Sorted_Images_Failed is its own class, separate from Load_Sorted_Images, so it gets
        /// a different id, 6535 against 6530.
        /// </summary>
        public static class Load_Sorted_Images_Failed {
            public static readonly StrID_F  BMID
                = new StrID_F  (6535, 0, 1);
        }
        /// <summary>
        /// The field BMIDRetroSetTitle keys this use of Sorted_Images, id 6536.
        /// </summary>
        public static class Sorted_Images {
            public static readonly StrID_F  BMIDRetroSetTitle
                = new StrID_F  (6536, 0, 1);
        }
        public static class Extract_Bounding_Region {
            public static readonly StrID_F  Option
                = new StrID_F  (6537, 0, 1);
        }
        /// <summary>
        /// Split again: the outer name ends mid-phrase and of_the_actual_region_ finishes it,
        /// holding id 6538.
        /// </summary>
        public static class Enable_this_parameter_to_extract_and_work_on_the_rectangular_bounding_region_of_the_actual_region_instead_ {
            public static class of_the_actual_region_ {
                public static readonly StrID_S  Dflt
                    = new StrID_S  (6538, 0);
            }
        }
        /// <summary>
        /// The spelled-out word Two is not an R-numbered token, so this Dflt entry stays at (6539,
        /// 0).
        /// </summary>
        public static class Camera_Two {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6539, 0);
        }
        /// <summary>
        /// The entries from here through Reset_All_Cycle_Counts use consecutive ids 6540 to 6545,
        /// with field names all starting Diverter.
        /// </summary>
        public static class Cycle_Segments {
            public static readonly StrID_F  Diverter
                = new StrID_F  (6540, 0, 1);
        }
        public static class Cycles_Per_Minute {
            public static readonly StrID_F  Diverter
                = new StrID_F  (6541, 0, 1);
        }
        public static class Cycles_Remaining {
            public static readonly StrID_F  Diverter
                = new StrID_F  (6542, 0, 1);
        }
        public static class Cycling_Segments_ {
            public static readonly StrID_F  DiverterProgress
                = new StrID_F  (6543, 0, 1);
        }
        public static class Cycle_Segments_Error {
            public static readonly StrID_F  DiverterStatus
                = new StrID_F  (6544, 0, 1);
        }
        public static class Reset_All_Cycle_Counts {
            public static readonly StrID_F  DiverterCommand
                = new StrID_F  (6545, 0, 1);
        }
        /// <summary>
        /// Differs from Reset_All_Cycle_Counts only in letter case and a trailing underscore; C#
        /// identifiers are case-sensitive, so these are two separate classes, and a caller must
        /// match both to reach 6546 rather than 6545.
        /// </summary>
        public static class Reset_all_cycle_counts_ {
            public static readonly StrID_S  Diverter
                = new StrID_S  (6546, 0, 1);
        }
        /// <summary>
        /// The color dot entries run from 6547 to 6564, with field names such as
        /// CorrelationInspection, Result, ColorDotStatus and ColorDotOption keying each use.
        /// </summary>
        public static class Color_Dot {
            public static readonly StrID_F  CorrelationInspection
                = new StrID_F  (6547, 0, 1);
        }
        /// <summary>
        /// Found and Not_Found are separate classes sharing the field name Result, with ids 6548
        /// and 6549.
        /// </summary>
        public static class Color_Dot_Pattern_Found {
            public static readonly StrID_F  Result
                = new StrID_F  (6548, 0, 1);
        }
        public static class Color_Dot_Pattern_Not_Found {
            public static readonly StrID_F  Result
                = new StrID_F  (6549, 0, 1);
        }
        /// <summary>
        /// Shares the sentence shape of This_ID_is_to_be_rejected_ but is a separate class with the
        /// field ColorDotStatus and id 6550.
        /// </summary>
        public static class This_pattern_is_to_be_rejected_ {
            public static readonly StrID_S  ColorDotStatus
                = new StrID_S  (6550, 0, 1);
        }
        public static class Reject_This_Pattern {
            public static readonly StrID_F  ColorDotOption
                = new StrID_F  (6551, 0, 1);
        }
        public static class If_enabled_fails_the_inspection_when_this_color_dot_pattern_color_and_count_is_detected_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6552, 0);
        }
        public static class Single_Dot_Area {
            public static readonly StrID_F  ColorDotParameter
                = new StrID_F  (6553, 0, 1);
        }
        /// <summary>
        /// Another split sentence; the nested considered_to_be_dots_ class completes it and holds
        /// id 6554.
        /// </summary>
        public static class The_range_of_sizes_for_individual_dots_Groups_of_connected_pixels_that_are_outside_this_range_are_not_ {
            public static class considered_to_be_dots_ {
                public static readonly StrID_S  Dflt
                    = new StrID_S  (6554, 0);
            }
        }
        public static class The_allowed_area_range_over_all_dots_in_this_color_dot_pattern_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6555, 0);
        }
        /// <summary>
        /// A StrID_F under Dflt again, so two arguments, (6556, 0).
        /// </summary>
        public static class Dot_Gray_Range {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6556, 0);
        }
        public static class A_pixel_s_gray_shade_must_fall_into_this_range_to_be_eligible_for_being_part_of_a_dot_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6557, 0);
        }
        public static class Allowed_Dots {
            public static readonly StrID_F  ColorDot
                = new StrID_F  (6558, 0, 1);
        }
        public static class The_range_of_single_dots_allowed_for_this_color_dot_pattern_This_is_typically_one_or_two_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6559, 0);
        }
        /// <summary>
        /// Color_Dot_Count keys its field as ColorDotResult, id 6560, in the three-argument form.
        /// </summary>
        public static class Color_Dot_Count {
            public static readonly StrID_F  ColorDotResult
                = new StrID_F  (6560, 0, 1);
        }
        public static class Selects_which_correlation_machine_part_represents_this_color_dot_pattern_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6561, 0);
        }
        public static class Selects_the_correlation_value_to_report_for_this_color_dot_pattern_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6562, 0);
        }
        /// <summary>
        /// Show_Dots (6563) and the sentence after it (6564) share the field name ColorDot, yet one
        /// is a StrID_F and the other a StrID_S.
        /// </summary>
        public static class Show_Dots {
            public static readonly StrID_F  ColorDot
                = new StrID_F  (6563, 0, 1);
        }
        public static class Highlights_those_pixels_that_are_part_of_a_dot_ {
            public static readonly StrID_S  ColorDot
                = new StrID_S  (6564, 0, 1);
        }
        /// <summary>
        /// RejectConfirm keys this calibration title, id 6565; the sentences that follow run 6566
        /// to 6572 under Dflt.
        /// </summary>
        public static class PDX_Mode_Calibration {
            public static readonly StrID_F  RejectConfirm
                = new StrID_F  (6565, 0, 1);
        }
        public static class All_sensors_must_have_one_empty_pocket_inspection_for_a_PDX_mode_reject_confirm_calibration_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6566, 0);
        }
        public static class Stop_the_part_flow_and_clear_all_parts_from_the_system_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6567, 0);
        }
        public static class Start_the_part_flow_and_run_until_the_first_good_part_is_past_the_reject_confirm_sensor_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6568, 0);
        }
        public static class Waiting_for_a_good_part_at_the_reject_confirm_sensor_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6569, 0);
        }
        /// <summary>
        /// The two-level split places id 6570 on the inner
        /// This_will_prevent_parts_passing_through_the_system_uninspected_ class.
        /// </summary>
        public static class When_the_part_is_past_the_reject_confirm_sensor_stop_the_part_flow_and_clear_all_parts_from_the_system_ {
            public static class This_will_prevent_parts_passing_through_the_system_uninspected_ {
                public static readonly StrID_S  Dflt
                    = new StrID_S  (6570, 0);
            }
        }
        public static class Waiting_for_the_part_queue_to_empty_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6571, 0);
        }
        public static class Calibration_has_been_aborted_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6572, 0);
        }
        /// <summary>
        /// A lone sentence between groups, id 6573, with no R token.
        /// </summary>
        public static class This_is_the_number_of_consecutive_pixels_for_which_the_edge_gradient_condition_must_be_met_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6573, 0);
        }
        /// <summary>
        /// The two On_OK entries are separate classes with ids 6574 and 6575, both Dflt with no
        /// tokens.
        /// </summary>
        public static class On_OK_the_lane_will_enter_on_minus_line_mode_and_inspect_parts_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6574, 0);
        }
        public static class On_OK_the_lane_will_return_to_off_minus_line_mode_stopping_inspecting_parts_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6575, 0);
        }
        public static class Are_you_sure_you_want_to_discard_all_changes_for_this_account_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6576, 0);
        }
        public static class No_sensors_are_enabled_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6577, 0);
        }
        /// <summary>
        /// The four enable and disable commands take ids 6578 to 6581, each under a field named
        /// Command.
        /// </summary>
        public static class Disable_Sensor {
            public static readonly StrID_F  Command
                = new StrID_F  (6578, 0, 1);
        }
        public static class Enable_Sensor {
            public static readonly StrID_F  Command
                = new StrID_F  (6579, 0, 1);
        }
        public static class Disable_Camera {
            public static readonly StrID_F  Command
                = new StrID_F  (6580, 0, 1);
        }
        public static class Enable_Camera {
            public static readonly StrID_F  Command
                = new StrID_F  (6581, 0, 1);
        }
        public static class Sensor_Disabled {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6582, 0);
        }
        /// <summary>
        /// Two tokens, R0 and R1, give a second argument of 2: (6583, 2).
        /// </summary>
        public static class Sensor_R0_R1_is_disabled_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6583, 2);
        }
        /// <summary>
        /// Same token count as its neighbors, so this one and the next keep 2 with ids 6584 and
        /// 6585.
        /// </summary>
        public static class Sensor_R0_R1_has_been_enabled_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6584, 2);
        }
        public static class Sensor_R0_R1_has_been_disabled_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6585, 2);
        }
        /// <summary>
        /// One token, R0, gives (6586, 1).
        /// </summary>
        public static class Enable_sensor_R0_to_make_changes_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6586, 1);
        }
        /// <summary>
        /// Mass is the field name here, so the three-argument form (6587, 0, 1) applies.
        /// </summary>
        public static class Enable_sensor_to_allow_scaling_ {
            public static readonly StrID_S  Mass
                = new StrID_S  (6587, 0, 1);
        }
        public static class Enable_all_mass_sensors_to_allow_scaling_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6588, 0);
        }
        public static class Backup_and_Restore_Menu {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6589, 0);
        }
        /// <summary>
        /// Tokens R0 and R1 give 2: (6590, 2).
        /// </summary>
        public static class Low_minus_light_alarm_threshold_changed_from_R0_to_R1_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6590, 2);
        }
        /// <summary>
        /// The sentence at id 6630 shares this prefix but is a separate class, so a caller after
        /// 6591 must not use the longer name.
        /// </summary>
        public static class The_part_tracker_had_closed_its_communication_port_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6591, 0);
        }
        /// <summary>
        /// A DateTime field with one R token: (6592, 1, 1).
        /// </summary>
        public static class Problem_occured_on_R0 {
            public static readonly StrID_F  DateTime
                = new StrID_F  (6592, 1, 1);
        }
        public static class To_resolve_this_problem_first_reset_the_part_tracker_then_restart_the_system_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6593, 0);
        }
        /// <summary>
        /// This entry and the next differ only by WAIT_FOR_ONE_MINUTE_and in the name, so they are
        /// separate classes with ids 6594 and 6595.
        /// </summary>
        public static class To_reset_the_part_tracker_turn_off_the_power_to_the_part_tracker_then_turn_power_back_on_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6594, 0);
        }
        public static class To_reset_the_part_tracker_turn_off_the_power_to_the_part_tracker_WAIT_FOR_ONE_MINUTE_and_turn_power_back_on_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6595, 0);
        }
        /// <summary>
        /// Mass sensor validation entries run from 6596 through 6616, mixing Dflt with fields such
        /// as MassSensorValidation and MassValidationStep.
        /// </summary>
        public static class Mass_Sensor_Validation {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6596, 0);
        }
        public static class Ensure_that_the_blow_molder_is_stopped_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6597, 0);
        }
        public static class Ensure_that_there_is_a_clear_path_between_the_sensor_and_the_emitter_ {
            public static readonly StrID_S  Mass
                = new StrID_S  (6598, 0, 1);
        }
        public static class Ensure_that_the_fixture_is_in_place_and_that_there_is_no_standard_attached_to_the_fixture_ {
            public static readonly StrID_S  Mass
                = new StrID_S  (6599, 0, 1);
        }
        /// <summary>
        /// Prepare keys its field as ProcedureStep, id 6600.
        /// </summary>
        public static class Prepare {
            public static readonly StrID_F  ProcedureStep
                = new StrID_F  (6600, 0, 1);
        }
        public static class Attach_Standard {
            public static readonly StrID_F  MassValidationStep
                = new StrID_F  (6601, 0, 1);
        }
        /// <summary>
        /// One token gives (6602, 1, 1).
        /// </summary>
        public static class Attach_the_standard_marked_R0_to_the_magnetic_strip_of_the_fixture_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6602, 1, 1);
        }
        /// <summary>
        /// Tokens R0 and R1 give (6603, 2, 1), the only three-argument entry whose second argument
        /// is 2.
        /// </summary>
        public static class Replace_the_standard_attached_to_the_fixture_that_is_marked_R0_with_the_standard_marked_R1_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6603, 2, 1);
        }
        public static class Remove_Standard {
            public static readonly StrID_F  MassValidationStep
                = new StrID_F  (6604, 0, 1);
        }
        public static class Remove_the_standard_from_the_fixture_and_keep_the_fixture_in_place_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6605, 0, 1);
        }
        public static class Processing_sensor_data_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6606, 0, 1);
        }
        public static class The_procedure_is_complete_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6607, 0);
        }
        public static class Ensure_that_any_standards_have_been_removed_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6608, 0, 1);
        }
        public static class Failure_to_remove_all_standards_can_cause_damage_to_machine_parts_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6609, 0, 1);
        }
        public static class Validation_Failed {
            public static readonly StrID_F  MassSensor
                = new StrID_F  (6610, 0, 1);
        }
        public static class Sensor_was_reading_an_invalid_value_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6611, 0, 1);
        }
        public static class Please_check_the_lighting_settings_ {
            public static readonly StrID_S  MassSensor
                = new StrID_S  (6612, 0, 1);
        }
        public static class Some_measurements_are_not_valid_ {
            public static readonly StrID_S  MassSensorValidation
                = new StrID_S  (6613, 0, 1);
        }
        /// <summary>
        /// One token, R0, gives (6614, 1, 1).
        /// </summary>
        public static class Standard_R0_ {
            public static readonly StrID_F  MassSensorValidation
                = new StrID_F  (6614, 1, 1);
        }
        public static class Deviation_from_Baseline {
            public static readonly StrID_F  Calibration
                = new StrID_F  (6615, 0, 1);
        }
        /// <summary>
        /// A long sentence under Dflt, id 6616, with no token.
        /// </summary>
        public static class No_baseline_values_were_found_so_these_values_just_measured_will_become_the_baseline_for_this_sensor_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6616, 0);
        }
        /// <summary>
        /// Calibration keys this field; the ids here resume at 6619.
        /// </summary>
        public static class The_new_baseline_has_been_applied_ {
            public static readonly StrID_S  Calibration
                = new StrID_S  (6619, 0, 1);
        }
        /// <summary>
        /// Baseline keys Saved, id 6620, in the three-argument form.
        /// </summary>
        public static class Saved {
            public static readonly StrID_F  Baseline
                = new StrID_F  (6620, 0, 1);
        }
        public static class Use_as_Baseline {
            public static readonly StrID_F  CalibrationCommand
                = new StrID_F  (6621, 0, 1);
        }
        public static class Confirm_New_Baseline {
            public static readonly StrID_F  Calibration
                = new StrID_F  (6622, 0, 1);
        }
        public static class This_applies_the_values_measured_during_this_validation_session_as_the_baseline_for_future_validation_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6623, 0);
        }
        /// <summary>
        /// First of the six StrID_Symbol entries, ids 6624 to 6629 in a row, each a Dflt field with
        /// second argument 0.
        /// </summary>
        public static class COMPARATOR_eq_ {
            public static readonly StrID_Symbol  Dflt
                = new StrID_Symbol  (6624, 0);
        }
        public static class COMPARATOR_ne_ {
            public static readonly StrID_Symbol  Dflt
                = new StrID_Symbol  (6625, 0);
        }
        public static class COMPARATOR_lt_ {
            public static readonly StrID_Symbol  Dflt
                = new StrID_Symbol  (6626, 0);
        }
        public static class COMPARATOR_le_ {
            public static readonly StrID_Symbol  Dflt
                = new StrID_Symbol  (6627, 0);
        }
        public static class COMPARATOR_gt_ {
            public static readonly StrID_Symbol  Dflt
                = new StrID_Symbol  (6628, 0);
        }
        /// <summary>
        /// Last of the six StrID_Symbol entries, id 6629; the StrID_S sentences resume after it.
        /// </summary>
        public static class COMPARATOR_ge_ {
            public static readonly StrID_Symbol  Dflt
                = new StrID_Symbol  (6629, 0);
        }
        /// <summary>
        /// Separate from the shorter sentence at 6591 despite the shared prefix; its id is 6630.
        /// </summary>
        public static class The_part_tracker_had_closed_its_communication_port_but_the_part_tracker_was_not_restarted_as_required_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6630, 0);
        }
        public static class Part_tracker_was_not_reset_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6631, 0);
        }
        public static class Lane_was_not_restarted_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6632, 0);
        }
        /// <summary>
        /// Caption keys Invalid_System_State, id 6633.
        /// </summary>
        public static class Invalid_System_State {
            public static readonly StrID_F  Caption
                = new StrID_F  (6633, 0, 1);
        }
        /// <summary>
        /// Spindle keys its field as BlowMolder, while Filler and Capper below both use
        /// MachinePart; ids run 6634 to 6636.
        /// </summary>
        public static class Spindle {
            public static readonly StrID_F  BlowMolder
                = new StrID_F  (6634, 0, 1);
        }
        public static class Filler {
            public static readonly StrID_F  MachinePart
                = new StrID_F  (6635, 0, 1);
        }
        public static class Capper {
            public static readonly StrID_F  MachinePart
                = new StrID_F  (6636, 0, 1);
        }
        /// <summary>
        /// The Alternate Part Processing entries span 6637 to 6667, mixing Dflt labels with fields
        /// such as FileName, Time and Option.
        /// </summary>
        public static class Alternate_Part_Processing {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6637, 0);
        }
        public static class Alternate_Processing_Summary {
            public static readonly StrID_F  FileName
                = new StrID_F  (6638, 0, 1);
        }
        /// <summary>
        /// One token gives (6639, 1, 1) under the field Time.
        /// </summary>
        public static class Elapsed_R0_ {
            public static readonly StrID_F  Time
                = new StrID_F  (6639, 1, 1);
        }
        public static class Triggered {
            public static readonly StrID_F  AlternatePartProcessingWhen
                = new StrID_F  (6640, 0, 1);
        }
        public static class Alternate_part_processing_has_been_triggered_from_extended_I_O_signal_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6641, 0);
        }
        public static class Alternate_Part_Processing_has_been_enabled_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6642, 0);
        }
        public static class Alternate_Part_Processing_has_been_disabled_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6643, 0);
        }
        public static class You_can_setup_Alternate_Part_Processing_in_its_configuration_dialog_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6644, 0);
        }
        public static class Do_you_want_to_setup_Alternate_Part_Processing_now_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6645, 0);
        }
        public static class Triggerable {
            public static readonly StrID_F  AlternatePartProcessing
                = new StrID_F  (6646, 0, 1);
        }
        /// <summary>
        /// Pin_is_not_assigned_ (6648) and Assign_Pin (6649) share the field name ExtendedIO but
        /// differ in type.
        /// </summary>
        public static class Pin_is_not_assigned_ {
            public static readonly StrID_S  ExtendedIO
                = new StrID_S  (6648, 0, 1);
        }
        public static class Assign_Pin {
            public static readonly StrID_F  ExtendedIO
                = new StrID_F  (6649, 0, 1);
        }
        public static class Select_an_extended_I_O_bit_pin_that_will_be_used_to_trigger_the_Alternate_Part_Processing_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6650, 0);
        }
        /// <summary>
        /// A Dflt entry with one token, R0, so (6651, 1).
        /// </summary>
        public static class Using_Extended_I_O_Pin_eq_R0 {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6651, 1);
        }
        public static class Extended_I_O_Pin {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6652, 0);
        }
        public static class Alternate_Processing_Report {
            public static readonly StrID_F  Caption
                = new StrID_F  (6653, 0, 1);
        }
        /// <summary>
        /// The four Option fields here take ids 6654 to 6657, each in the three-argument form.
        /// </summary>
        public static class Skip_Statistics_Processing {
            public static readonly StrID_F  Option
                = new StrID_F  (6654, 0, 1);
        }
        public static class Disable_Consecutive_Defects_Alarm {
            public static readonly StrID_F  Option
                = new StrID_F  (6655, 0, 1);
        }
        public static class Force_Reject_Parts {
            public static readonly StrID_F  Option
                = new StrID_F  (6656, 0, 1);
        }
        public static class Generate_Report {
            public static readonly StrID_F  Option
                = new StrID_F  (6657, 0, 1);
        }
        public static class Number_of_Parts_to_Process {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6658, 0);
        }
        public static class Statistics_processing_on_hold_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6659, 0);
        }
        public static class Consecutive_Defects_Alarm_disabled_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6660, 0);
        }
        public static class Forced_Reject_active_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6661, 0);
        }
        public static class No_Parts_Processed {
            public static readonly StrID_F  ReportPlaceHolder
                = new StrID_F  (6662, 0, 1);
        }
        /// <summary>
        /// One token and the field UserCancelledPartProcessing give (6663, 1, 1).
        /// </summary>
        public static class Processing_was_cancelled_by_R0_ {
            public static readonly StrID_S  UserCancelledPartProcessing
                = new StrID_S  (6663, 1, 1);
        }
        public static class Bit_used_to_trigger_alternate_part_processing_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6664, 0);
        }
        /// <summary>
        /// RemoteXIOSwitching keys this sentence, id 6665, while the next uses ExtendedIO, id 6666.
        /// </summary>
        public static class Either_bit_selects_which_part_program_to_switch_to_ {
            public static readonly StrID_S  RemoteXIOSwitching
                = new StrID_S  (6665, 0, 1);
        }
        public static class Bits_used_to_apply_a_trigger_pattern_ {
            public static readonly StrID_S  ExtendedIO
                = new StrID_S  (6666, 0, 1);
        }
        public static class Alternate_Part_Processing_Configuration {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6667, 0);
        }
        /// <summary>
        /// Reject First Parts entries span 6668 to 6672; only Enable_Reject_First_Parts and
        /// Reject_Count have non-Dflt fields.
        /// </summary>
        public static class Reject_First_Parts {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6668, 0);
        }
        public static class Reject_First_Parts_Configuration {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6669, 0);
        }
        public static class Enable_Reject_First_Parts {
            public static readonly StrID_F  Option
                = new StrID_F  (6670, 0, 1);
        }
        public static class Reject_Count {
            public static readonly StrID_F  Parameter
                = new StrID_F  (6671, 0, 1);
        }
        public static class Rejects_first_parts_after_switching_part_programs_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6672, 0);
        }
        public static class Part_Tracker_Reject_Statistics {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6673, 0);
        }
        public static class Hardware_Conflicts {
            public static readonly StrID_F  Dflt
                = new StrID_F  (6674, 0);
        }
        /// <summary>
        /// HardwareConflictsCommand keys Resolve_Conflicts, id 6675.
        /// </summary>
        public static class Resolve_Conflicts {
            public static readonly StrID_F  HardwareConflictsCommand
                = new StrID_F  (6675, 0, 1);
        }
        /// <summary>
        /// Resolved and Not_Resolved share the field name HardwareConflict, with ids 6677 and 6678.
        /// </summary>
        public static class Resolved {
            public static readonly StrID_F  HardwareConflict
                = new StrID_F  (6677, 0, 1);
        }
        public static class Not_Resolved {
            public static readonly StrID_F  HardwareConflict
                = new StrID_F  (6678, 0, 1);
        }
        /// <summary>
        /// The four Hardware sentences take ids 6679 to 6682, each in the three-argument form.
        /// </summary>
        public static class The_conflict_was_resolved_ {
            public static readonly StrID_S  Hardware
                = new StrID_S  (6679, 0, 1);
        }
        public static class The_conflict_was_not_resolved_ {
            public static readonly StrID_S  Hardware
                = new StrID_S  (6680, 0, 1);
        }
        public static class Some_conflicts_remain_ {
            public static readonly StrID_S  Hardware
                = new StrID_S  (6681, 0, 1);
        }
        public static class All_conflics_have_been_resolved_ {
            public static readonly StrID_S  Hardware
                = new StrID_S  (6682, 0, 1);
        }
        public static class Remote_Part_Program_Switching_cannot_be_enabled_minus_the_required_Extended_I_O_bits_are_already_in_use_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6683, 0);
        }
        public static class Bit_used_to_indicate_the_emergency_stop_condition_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6685, 0);
        }
        /// <summary>
        /// ExtendedIOPin keys Unassigned, id 6686.
        /// </summary>
        public static class Unassigned {
            public static readonly StrID_F  ExtendedIOPin
                = new StrID_F  (6686, 0, 1);
        }
        /// <summary>
        /// Tokens R0, R1 and R2 give a second argument of 3: (6687, 3).
        /// </summary>
        public static class Extended_I_O_pin_for_R0_changed_from_R1_to_R2_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6687, 3);
        }
        /// <summary>
        /// Tokens written as 0xR1 and 0xR2 still count, so with R0 the total is 3: (6688, 3).
        /// </summary>
        public static class Extended_I_O_mask_for_R0_changed_from_0xR1_to_0xR2_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6688, 3);
        }
        /// <summary>
        /// Same three tokens as the mask entry above, so (6689, 3).
        /// </summary>
        public static class Extended_I_O_default_trigger_pattern_for_R0_changed_from_0xR1_to_0xR2_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6689, 3);
        }
        /// <summary>
        /// Hardware keys Conflict, id 6690.
        /// </summary>
        public static class Conflict {
            public static readonly StrID_F  Hardware
                = new StrID_F  (6690, 0, 1);
        }
        public static class Do_you_want_to_apply_these_changes_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6691, 0);
        }
        /// <summary>
        /// Command reappears as a field name under Hide, id 6692.
        /// </summary>
        public static class Hide {
            public static readonly StrID_F  Command
                = new StrID_F  (6692, 0, 1);
        }
        /// <summary>
        /// The ROI-related entries run 6693 to 6695, with All_Regions and No_Region sharing the
        /// field name SelectionAppliesToROI.
        /// </summary>
        public static class Region_Outlines {
            public static readonly StrID_F  ROI
                = new StrID_F  (6693, 0, 1);
        }
        public static class All_Regions {
            public static readonly StrID_F  SelectionAppliesToROI
                = new StrID_F  (6694, 0, 1);
        }
        public static class No_Region {
            public static readonly StrID_F  SelectionAppliesToROI
                = new StrID_F  (6695, 0, 1);
        }
        /// <summary>
        /// The digits 2048 are part of the name and not an R-numbered token, so this Dflt entry is
        /// (6696, 0), the highest id in the file.
        /// </summary>
        public static class Use_2048_samples_ {
            public static readonly StrID_S  Dflt
                = new StrID_S  (6696, 0);
        }
    } // Str
} // Selmerix.Localization

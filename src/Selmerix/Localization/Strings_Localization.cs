/*
 * Declares localized-text handles as a tree of nested static classes inside the partial class Str.
 * Each nested class carries a text in its name and holds one or more static readonly StrID_S or
 * StrID_F fields. Callers reach a handle by writing the full class path, such as
 * Str.Automatic_Values.Caption. Each field is built from a numeric id, a second integer that
 * matches how many distinct R0, R1 or R2 placeholders appear in the path, and a third integer on
 * every field not named Dflt. Long names are split across nested classes, and the field sits in
 * the innermost one. Nothing here runs logic; the fields are the only state and are set once by
 * static initialization.
 */
namespace Selmerix.Localization
{
    public static partial class Str
    {
        /// <summary>
        /// Every entry here has the same shape: a static class holding a public static readonly
        /// handle. The path's name contains no R0-style placeholder, so the second constructor
        /// argument is 0. Across this block, that argument always equals the number of distinct
        /// placeholders in the full class path.
        /// </summary>
        public static class This_is_the_number_of_vectors_used_to_try_and_locate_the_underside_of_the_neckring_
        {
            /// <summary>
            /// Each field named Dflt, whether StrID_S or StrID_F, uses the two-argument
            /// constructor. Each field with any other name uses the three-argument form.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5892, 0);
        }
        /// <summary>
        /// Worked example of the placeholder rule: R0 appears once in this name, so the second
        /// argument below is 1. The entry just above has no placeholder and passes 0.
        /// </summary>
        public static class If_a_value_of_R0_is_entered_then_the_number_of_vectors_will_be_automatically_computed_
        {
            public static readonly StrID_S Dflt = new StrID_S(5893, 1);
        }
        /// <summary>
        /// StrID_F and StrID_S are not chosen by field name. Caption is a StrID_F here but a
        /// StrID_S under Continue_Cleaning_ and Stop_Cleaning_, so adding an entry means matching
        /// the type each caller expects, not copying a neighbour.
        /// </summary>
        public static class Automatic_Values
        {
            /// <summary>
            /// The third argument is 1 for every non-Dflt field in this block except the second
            /// field of the two classes that hold two fields under one id. There it is 2.
            /// </summary>
            public static readonly StrID_F Caption = new StrID_F(5894, 0, 1);
        }
        public static class Vector_Offset_from_Axis
        {
            public static readonly StrID_F NeckringSearch = new StrID_F(5895, 0, 1);
        }
        /// <summary>
        /// The outer class holds no field of its own and only supplies the first part of the path.
        /// Renaming either level changes the path that every reference to this handle must spell
        /// out.
        /// </summary>
        public static class The_offset_from_the_bottle_s_main_axis_of_the_search_vectors_used_to_find_the_edges_defining_the_underside_
        {
            public static class of_the_neckring_
            {
                /// <summary>
                /// Reached as
                /// Str.The_offset_from_the_bottle_s_main_axis_of_the_search_vectors_used_to_find_the_edges_defining_the_underside_.of_the_neckring_.Dflt.
                /// The outer name alone is not a handle.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(5896, 0);
            }
        }
        /// <summary>
        /// One R0 in the name gives a second argument of 1, as in the other entry above whose name
        /// contains R0.
        /// </summary>
        public static class If_a_value_of_R0_is_entered_then_the_search_vector_offsets_from_the_axis_will_be_automatically_computed_
        {
            public static readonly StrID_S Dflt = new StrID_S(5897, 1);
        }
        public static class Apply_Neckring_Search
        {
            public static readonly StrID_F Option = new StrID_F(5898, 0, 1);
        }
        /// <summary>
        /// Split the same way as the offset entry above. The handle lives only in the nested class,
        /// so a reference must include both levels.
        /// </summary>
        public static class Enable_to_refine_the_neckring_location_as_found_by_scanning_the_bottle_contour_by_next_scanning_for_the_
        {
            public static class edges_of_the_underside_of_the_neckring_using_a_separate_set_of_search_vectors_
            {
                public static readonly StrID_S Dflt = new StrID_S(5899, 0);
            }
        }
        /// <summary>
        /// The three entries from here carry the field names Technique, Technique and
        /// NeckringTechnique, with consecutive ids 5900 to 5902. The StrID_S entries 5903 to 5905
        /// that follow use the field name Dflt instead.
        /// </summary>
        public static class Neckring_with_Gap
        {
            public static readonly StrID_F Technique = new StrID_F(5900, 0, 1);
        }
        public static class Neckring_no_Gap
        {
            public static readonly StrID_F Technique = new StrID_F(5901, 0, 1);
        }
        public static class Furthest_Out_Feature
        {
            public static readonly StrID_F NeckringTechnique = new StrID_F(5902, 0, 1);
        }
        public static class Use_for_a_neckring_that_is_visibly_offset_from_the_closure_
        {
            public static readonly StrID_S Dflt = new StrID_S(5903, 0);
        }
        public static class Use_when_the_closure_sits_directly_on_top_of_the_neckring_so_that_no_gap_exists_between_neckring_and_closure_
        {
            public static readonly StrID_S Dflt = new StrID_S(5904, 0);
        }
        /// <summary>
        /// A two-level split. The field is one level down, so the outer class name by itself cannot
        /// be used as a handle.
        /// </summary>
        public static class Use_for_a_bottle_that_has_no_identifyable_neckring_Instead_the_widest_part_of_the_contour_within_the_
        {
            public static class search_region_is_used_as_the_neckring_location_
            {
                public static readonly StrID_S Dflt = new StrID_S(5905, 0);
            }
        }
        public static class Search_Technique
        {
            public static readonly StrID_F Neckring = new StrID_F(5906, 0, 1);
        }
        public static class Pick_the_technique_that_describes_your_product_neckring_as_best_as_possible_
        {
            public static readonly StrID_S Dflt = new StrID_S(5907, 0);
        }
        /// <summary>
        /// A StrID_F that still uses the two-argument form, because its field is named Dflt. Being
        /// a StrID_F does not by itself call for a third argument.
        /// </summary>
        public static class Neckring_Qualifying_Edges
        {
            public static readonly StrID_F Dflt = new StrID_F(5908, 0);
        }
        /// <summary>
        /// The deepest split in this block: three nested levels before the field. The handle is
        /// reached as
        /// Str.Use_only_this_percentage_of_edges_found_by_the_neckring_search_vectors_when_applying_the_neckring_search_.Edges_located_further_towards_the_closure_are_considered_first_those_farthest_toward_the_bottom_are_discarded_.Helps_ignoring_water_droplets_.Dflt.
        /// </summary>
        public static class Use_only_this_percentage_of_edges_found_by_the_neckring_search_vectors_when_applying_the_neckring_search_
        {
            public static class Edges_located_further_towards_the_closure_are_considered_first_those_farthest_toward_the_bottom_are_discarded_
            {
                /// <summary>
                /// Innermost level. Only this class holds a field; both enclosing classes contain
                /// nothing but the next nesting level.
                /// </summary>
                public static class Helps_ignoring_water_droplets_
                {
                    public static readonly StrID_S Dflt = new StrID_S(5909, 0);
                }
            }
        }
        public static class Bottle_tilt_is_out_of_tolerance_
        {
            public static readonly StrID_S Dflt = new StrID_S(5910, 0);
        }
        public static class Use_the_center_of_this_inspection_as_the_new_center_but_keep_the_current_orientation_
        {
            public static readonly StrID_S Dflt = new StrID_S(5911, 0);
        }
        public static class Pass_Fail
        {
            public static readonly StrID_F DisplayMode = new StrID_F(5912, 0, 1);
        }
        /// <summary>
        /// One of two classes in this block whose two fields share an id. Both fields here use 5913
        /// and are told apart only by the third argument, 1 for Command and 2 for Permission.
        /// </summary>
        public static class Disable_Touch_Screen_for_Cleaning
        {
            public static readonly StrID_F Command = new StrID_F(5913, 0, 1);
            /// <summary>
            /// Same id as Command above, with third argument 2. Changing either id or third
            /// argument breaks that pairing.
            /// </summary>
            public static readonly StrID_F Permission = new StrID_F(5913, 0, 2);
        }
        /// <summary>
        /// The two messages here and below take ids 5914 and 5915, both Dflt, with no placeholders.
        /// </summary>
        public static class Cleaning_the_touch_screen_input_is_temporarily_disabled_
        {
            public static readonly StrID_S Dflt = new StrID_S(5914, 0);
        }
        public static class Cleaning_the_touch_screen_complete_input_was_restored_
        {
            public static readonly StrID_S Dflt = new StrID_S(5915, 0);
        }
        public static class Clean_Touch_Screen
        {
            public static readonly StrID_F Caption = new StrID_F(5916, 0, 1);
        }
        public static class Once_you_click_the_OK_button_the_touch_screen_will_ignore_mouse_or_touch_inputs_so_you_can_clean_it_
        {
            public static readonly StrID_S Dflt = new StrID_S(5917, 0);
        }
        public static class You_can_cancel_this_function_in_the_following_ways_
        {
            public static readonly StrID_S Dflt = new StrID_S(5918, 0);
        }
        public static class Please_specify_the_duration_for_which_you_want_to_turn_on_this_function_
        {
            public static readonly StrID_S Dflt = new StrID_S(5919, 0);
        }
        /// <summary>
        /// Three StrID_S entries in a row use the field name BulletItem with consecutive ids 5920,
        /// 5921 and 5922. Each uses the (id, 0, 1) form because the field name is not Dflt.
        /// </summary>
        public static class Press_Esc_on_the_keyboard_
        {
            public static readonly StrID_S BulletItem = new StrID_S(5920, 0, 1);
        }
        public static class Press_Alt_plus_F4_on_the_keyboard_
        {
            public static readonly StrID_S BulletItem = new StrID_S(5921, 0, 1);
        }
        public static class Touch_the_biometric_reader_
        {
            public static readonly StrID_S BulletItem = new StrID_S(5922, 0, 1);
        }
        public static class Input_disabled_for_touch_screen_cleaning_
        {
            public static readonly StrID_S Dflt = new StrID_S(5923, 0);
        }
        /// <summary>
        /// A StrID_S caption paired with the question at 5925. The Stop_Cleaning_ and
        /// Do_you_wish_to_stop_cleaning_ entries repeat the same caption-then-question pattern with
        /// 5926 and 5927.
        /// </summary>
        public static class Continue_Cleaning_
        {
            public static readonly StrID_S Caption = new StrID_S(5924, 0, 1);
        }
        /// <summary>
        /// R0 occurs once in the name, so the second argument is 1. The stop question below has no
        /// placeholder and passes 0.
        /// </summary>
        public static class Do_you_wish_to_continue_cleaning_for_another_R0_minutes_
        {
            public static readonly StrID_S Dflt = new StrID_S(5925, 1);
        }
        public static class Stop_Cleaning_
        {
            public static readonly StrID_S Caption = new StrID_S(5926, 0, 1);
        }
        public static class Do_you_wish_to_stop_cleaning_
        {
            public static readonly StrID_S Dflt = new StrID_S(5927, 0);
        }
        /// <summary>
        /// From here, many entries share the field name Centerline across different classes. The
        /// name is reused per class, so each handle is still unique through its class path.
        /// </summary>
        public static class Enhance_Center
        {
            public static readonly StrID_F Centerline = new StrID_F(5928, 0, 1);
        }
        public static class Finds_the_position_of_the_part_along_the_centerline_usually_along_the_axis_of_the_part_after_the_location_
        {
            public static class and_orientation_of_the_centerline_was_found_
            {
                public static readonly StrID_S Dflt = new StrID_S(5929, 0);
            }
        }
        /// <summary>
        /// The nested StrID_S field is named Centerline rather than Dflt, so it takes the
        /// three-argument form (5930, 0, 1) even though it sits two levels deep.
        /// </summary>
        public static class The_axial_position_is_found_by_learning_the_contour_of_a_representative_part_along_a_given_length_and_
        {
            public static class then_finding_which_section_of_any_part_best_matches_this_contour_
            {
                public static readonly StrID_S Centerline = new StrID_S(5930, 0, 1);
            }
        }
        public static class Learn_Contour_Pattern
        {
            public static readonly StrID_F Centerline = new StrID_F(5931, 0, 1);
        }
        /// <summary>
        /// Two distinct placeholders, R0 and R1, occur across the two levels of this path, so the
        /// second argument is 2. Both levels count, since R0 and R1 appear only in the inner name.
        /// </summary>
        public static class Click_to_learn_the_contour_as_the_width_of_the_part_along_opposite_edges_inside_the_section_specified_
        {
            public static class by_R0_and_R1_
            {
                public static readonly StrID_S Dflt = new StrID_S(5932, 2);
            }
        }
        public static class Pattern_Start
        {
            public static readonly StrID_F Centerline = new StrID_F(5933, 0, 1);
        }
        public static class Pattern_Size
        {
            public static readonly StrID_F Centerline = new StrID_F(5934, 0, 1);
        }
        public static class The_start_position_for_the_learned_contour_pattern_
        {
            public static readonly StrID_S Centerline = new StrID_S(5935, 0, 1);
        }
        /// <summary>
        /// Field name Centerline again, with id 5936. Its label entry is the Pattern_Size class
        /// above, id 5934, which also has a field named Centerline.
        /// </summary>
        public static class The_length_of_the_contour_pattern_given_as_a_number_of_search_vectors_which_define_pairs_of_opposite_edges_
        {
            public static readonly StrID_S Centerline = new StrID_S(5936, 0, 1);
        }
        public static class Use_diagnostic_display_options_to_aid_the_setup_
        {
            public static readonly StrID_S Dflt = new StrID_S(5937, 0);
        }
        public static class Show_Learned_Section
        {
            public static readonly StrID_F Centerline = new StrID_F(5938, 0, 1);
        }
        public static class Shows_the_section_over_which_the_contour_pattern_was_originally_learned_
        {
            public static readonly StrID_S Centerline = new StrID_S(5939, 0, 1);
        }
        public static class Show_Match_Location
        {
            public static readonly StrID_F Centerline = new StrID_F(5940, 0, 1);
        }
        public static class Shows_the_section_that_best_matches_the_learned_contour_pattern_
        {
            public static readonly StrID_S Centerline = new StrID_S(5941, 0, 1);
        }
        public static class Centerline_Correction_Iterations
        {
            public static readonly StrID_F Dflt = new StrID_F(5942, 0);
        }
        /// <summary>
        /// The name contains R0 once, giving a second argument of 1. The paired label entry
        /// Centerline_Correction_Iterations uses a Dflt StrID_F with 0.
        /// </summary>
        public static class The_number_of_additional_passes_to_improve_the_centerline_s_reported_angle_A_value_of_R0_does_no_correction_
        {
            public static readonly StrID_S Dflt = new StrID_S(5943, 1);
        }
        public static class Centerline_Uncertainty
        {
            public static readonly StrID_F Dflt = new StrID_F(5944, 0);
        }
        /// <summary>
        /// The field name CenterlineUncertainty is not Dflt, so this StrID_S takes three arguments
        /// even though its label entry above uses Dflt.
        /// </summary>
        public static class The_number_of_pixels_the_line_is_allowed_to_vary_from_a_straight_line_Smaller_values_will_act_more_sensitive_
        {
            public static readonly StrID_S CenterlineUncertainty = new StrID_S(5945, 0, 1);
        }
        public static class Centerline_Start_Offset
        {
            public static readonly StrID_F Dflt = new StrID_F(5946, 0);
        }
        /// <summary>
        /// Two levels, with a field named NeckringRegistration in the inner class. Its label entry
        /// is Centerline_Start_Offset, a Dflt StrID_F.
        /// </summary>
        public static class The_distance_below_the_neckring_at_which_the_centerline_starts_continuing_down_towards_the_bottom_of_
        {
            public static class the_bottle_until_the_end_of_the_ROI_
            {
                public static readonly StrID_S NeckringRegistration = new StrID_S(5947, 0, 1);
            }
        }
        public static class Use_Linear_Hough
        {
            public static readonly StrID_F Dflt = new StrID_F(5948, 0);
        }
        public static class When_enabled_a_linear_Hough_algorithm_is_used_to_locate_the_best_line_fit_for_the_centerline_of_the_part_
        {
            public static readonly StrID_S Dflt = new StrID_S(5950, 0);
        }
        /// <summary>
        /// Five entries from here to Hough_R_Value use the field name LinearHough, with ids 5951,
        /// 5953, 5957, 5958 and 5959. Each is a StrID_F in the (id, 0, 1) form.
        /// </summary>
        public static class Centerline_Scale_Factor
        {
            public static readonly StrID_F LinearHough = new StrID_F(5951, 0, 1);
        }
        public static class The_scale_factor_in_computing_the_best_line_A_larger_scale_value_takes_more_time_but_is_more_accurate_
        {
            public static readonly StrID_S Dflt = new StrID_S(5952, 0);
        }
        public static class Centerline_Variance
        {
            public static readonly StrID_F LinearHough = new StrID_F(5953, 0, 1);
        }
        public static class The_allowed_variance_of_centerline_edge_positions_Smaller_values_are_more_restrictive_and_can_do_a_better_
        {
            public static class job_at_eliminating_bad_points_but_not_always_
            {
                public static readonly StrID_S Dflt = new StrID_S(5954, 0);
            }
        }
        public static class Use_Common_Edge_Settings
        {
            public static readonly StrID_F Dflt = new StrID_F(5955, 0);
        }
        /// <summary>
        /// Second argument 2 for the two placeholders R0 and R1, plus third argument 1 for the
        /// field name EdgeSettings. The second and third arguments vary independently.
        /// </summary>
        public static class Enable_to_use_common_settings_for_both_R0_and_R1_otherwise_individual_settings_are_used_
        {
            public static readonly StrID_S EdgeSettings = new StrID_S(5956, 2, 1);
        }
        public static class Hough_Strength
        {
            public static readonly StrID_F LinearHough = new StrID_F(5957, 0, 1);
        }
        public static class Hough_A_Value
        {
            public static readonly StrID_F LinearHough = new StrID_F(5958, 0, 1);
        }
        /// <summary>
        /// The name contains an R, but not R followed by a digit, so no placeholder is counted and
        /// the second argument stays 0.
        /// </summary>
        public static class Hough_R_Value
        {
            public static readonly StrID_F LinearHough = new StrID_F(5959, 0, 1);
        }
        public static class Enhanced_Center_Countour_Match
        {
            public static readonly StrID_F Centerline = new StrID_F(5960, 0, 1);
        }
        public static class Best_Fit_Position
        {
            public static readonly StrID_F ContourMatch = new StrID_F(5961, 0, 1);
        }
        public static class Best_Fit_Error
        {
            public static readonly StrID_F ContourMatch = new StrID_F(5962, 0, 1);
        }
        /// <summary>
        /// The id 5964 is used only here, with the three-argument form for the field name Command.
        /// The two Dflt entries below take 5965 and 5966.
        /// </summary>
        public static class Apply_as_Default
        {
            public static readonly StrID_F Command = new StrID_F(5964, 0, 1);
        }
        public static class Apply_as_Default_Selection_
        {
            public static readonly StrID_S Dflt = new StrID_S(5965, 0);
        }
        /// <summary>
        /// One R0, so the second argument is 1.
        /// </summary>
        public static class When_opening_the_editor_as_user_R0_select_initially_
        {
            public static readonly StrID_S Dflt = new StrID_S(5966, 1);
        }
        /// <summary>
        /// Entries from here to 5978 use field names BlackAndWhite, BlackAndWhiteRule and
        /// BlackAndWhiteThreshold. Each class has a single field, so the field name only sets the
        /// second part of the path.
        /// </summary>
        public static class Black_and_White
        {
            public static readonly StrID_F Enhancement = new StrID_F(5967, 0, 1);
        }
        public static class Sets_all_pixels_to_white_that_are_above_a_given_or_calculated_grayshade_and_all_others_to_black_
        {
            public static readonly StrID_S BlackAndWhite = new StrID_S(5968, 0, 1);
        }
        public static class Threshold_Rule
        {
            public static readonly StrID_F BlackAndWhite = new StrID_F(5969, 0, 1);
        }
        public static class Determines_how_the_black_white_threshold_is_determined_
        {
            public static readonly StrID_S Dflt = new StrID_S(5970, 0);
        }
        public static class Fixed_Threshold
        {
            public static readonly StrID_F BlackAndWhiteRule = new StrID_F(5971, 0, 1);
        }
        public static class Sets_all_pixels_to_white_that_are_above_a_given_grayshade_and_all_others_to_black_
        {
            public static readonly StrID_S BlackAndWhiteRule = new StrID_S(5972, 0, 1);
        }
        public static class Black_White_Ratio
        {
            public static readonly StrID_F BlackAndWhiteRule = new StrID_F(5973, 0, 1);
        }
        public static class Black_Fraction
        {
            public static readonly StrID_F BlackAndWhiteThreshold = new StrID_F(5974, 0, 1);
        }
        public static class Threshold_Grayshade
        {
            public static readonly StrID_F BlackAndWhiteThreshold = new StrID_F(5975, 0, 1);
        }
        public static class Sets_all_pixels_to_white_that_are_above_this_grayshade_and_all_others_to_black_
        {
            public static readonly StrID_S BlackAndWhiteThreshold = new StrID_S(5976, 0, 1);
        }
        /// <summary>
        /// Two-level split with a field named BlackAndWhiteRule, so (5977, 0, 1). No placeholder
        /// appears in either level.
        /// </summary>
        public static class Finds_the_grayshade_that_is_lighter_than_the_black_fraction_percent_of_pixels_then_sets_all_pixels_to_
        {
            public static class white_that_are_above_this_grayshade_and_all_others_to_black_resulting_in_a_fixed_ratio_of_black_to_white_pixels_
            {
                public static readonly StrID_S BlackAndWhiteRule = new StrID_S(5977, 0, 1);
            }
        }
        /// <summary>
        /// R0 occurs twice across the two levels, yet the second argument is 1. The count is of
        /// distinct placeholders, not occurrences.
        /// </summary>
        public static class Finds_the_grayshade_that_is_lighter_than_R0_percent_of_pixels_then_sets_all_pixels_to_white_that_are_
        {
            public static class above_this_grayshade_and_all_others_to_black_resulting_in_R0_percent_of_black_pixels_
            {
                public static readonly StrID_S BlackAndWhiteThreshold = new StrID_S(5978, 1, 1);
            }
        }
        /// <summary>
        /// Pocket-delay entries run from 5979 to 5985. Two of them carry one R0 each in a Dflt
        /// StrID_F.
        /// </summary>
        public static class PDX_Pocket_Delays
        {
            public static readonly StrID_F Dflt = new StrID_F(5979, 0);
        }
        public static class Edit_Pocket_Delays
        {
            public static readonly StrID_F PDX = new StrID_F(5980, 0, 1);
        }
        public static class Pocket_Number
        {
            public static readonly StrID_F Ordinal = new StrID_F(5981, 0, 1);
        }
        /// <summary>
        /// One R0, so the second argument is 1. As a Dflt field it uses two arguments even though
        /// it is a StrID_F.
        /// </summary>
        public static class Default_Pocket_Delay_R0_
        {
            public static readonly StrID_F Dflt = new StrID_F(5982, 1);
        }
        /// <summary>
        /// Same shape as the entry above, with id 5983 and one placeholder.
        /// </summary>
        public static class Adjustment_to_Pocket_Delay_R0_
        {
            public static readonly StrID_F Dflt = new StrID_F(5983, 1);
        }
        public static class Use_Manual_Adjustments
        {
            public static readonly StrID_F PocketDelayOption = new StrID_F(5984, 0, 1);
        }
        public static class Pocket_Delay_Adjustment
        {
            public static readonly StrID_F Dflt = new StrID_F(5985, 0);
        }
        public static class Color_Extraction
        {
            public static readonly StrID_F Enhancement = new StrID_F(5986, 0, 1);
        }
        public static class Converts_colors_to_grayscale_if_contained_in_a_selected_color_neighborhood_pixels_outside_of_this_neighborhood_
        {
            public static class are_set_to_black_
            {
                public static readonly StrID_S Dflt = new StrID_S(5987, 0);
            }
        }
        public static class Color_Neighborhood
        {
            public static readonly StrID_F Dflt = new StrID_F(5988, 0);
        }
        /// <summary>
        /// Two sibling nested classes share this outer class, so their paths diverge after the
        /// first level. Their ids, 5989 and 6022, are not adjacent; the id is set per field and
        /// does not follow position in the block.
        /// </summary>
        public static class Selects_a_color_or_color_range_Colors_included_in_or_close_to_this_color_or_range_of_colors_define_a_
        {
            public static class neighborhood_This_enhancements_converts_all_colors_to_grayscale_that_are_included_in_this_neighborhood_
            {
                public static class pixels_with_colors_outside_of_this_neighborhood_are_set_to_black_
                {
                    public static readonly StrID_S Dflt = new StrID_S(5989, 0);
                }
            }
            /// <summary>
            /// Shares the outer class with the branch above. Reached as
            /// Str.Selects_a_color_or_color_range_Colors_included_in_or_close_to_this_color_or_range_of_colors_define_a_.neighborhood_Pixels_are_replaced_if_their_color_is_inside_this_neighborhood_and_less_than_the_inclusion_.distance_from_its_central_color_.Dflt.
            /// </summary>
            public static class neighborhood_Pixels_are_replaced_if_their_color_is_inside_this_neighborhood_and_less_than_the_inclusion_
            {
                public static class distance_from_its_central_color_
                {
                    public static readonly StrID_S Dflt = new StrID_S(6022, 0);
                }
            }
        }
        public static class Find_Neighborhood
        {
            public static readonly StrID_F Color = new StrID_F(5990, 0, 1);
        }
        /// <summary>
        /// Three nested levels before the field. Only the innermost class has a member.
        /// </summary>
        public static class Click_to_open_the_color_picker_to_select_a_pixel_of_the_color_you_want_to_focus_on_convert_to_gray_scale_
        {
            public static class while_ignoring_setting_to_black_other_colors_The_system_determines_the_best_color_neighborhood_that_includes_
            {
                public static class the_selected_color_
                {
                    public static readonly StrID_S Dflt = new StrID_S(5991, 0);
                }
            }
        }
        /// <summary>
        /// Two levels with a field named ColorExtraction, so the three-argument form (5992, 0, 1)
        /// applies.
        /// </summary>
        public static class Increasing_the_gain_pushes_the_graylevels_of_the_extracted_pixels_further_to_white_This_may_be_useful_
        {
            public static class when_extracting_darker_colors_
            {
                public static readonly StrID_S ColorExtraction = new StrID_S(5992, 0, 1);
            }
        }
        public static class Pick_Color
        {
            public static readonly StrID_F Command = new StrID_F(5993, 0, 1);
        }
        public static class Select_Color_Neighborhood
        {
            public static readonly StrID_F ColorExtraction = new StrID_F(5994, 0, 1);
        }
        public static class The_best_neighborhood_for_the_selected_color_is_
        {
            public static readonly StrID_S ColorExtraction = new StrID_S(5995, 0, 1);
        }
        public static class Do_you_wish_to_use_this_neighborhood_
        {
            public static readonly StrID_S ColorExtraction = new StrID_S(5996, 0, 1);
        }
        public static class Color_Neighborhood_Not_Found
        {
            public static readonly StrID_F ColorExtraction = new StrID_F(5997, 0, 1);
        }
        public static class Did_not_find_a_neighborhood_for_the_picked_color_Consider_using_a_raw_color_
        {
            public static readonly StrID_S ColorExtraction = new StrID_S(5998, 0, 1);
        }
        public static class Brightness_Direction
        {
            public static readonly StrID_F ColorDistance = new StrID_F(5999, 0, 1);
        }
        public static class Selects_whether_the_resulting_gray_level_is_brighter_for_pixels_farther_from_or_closer_to_the_selected_color_
        {
            public static readonly StrID_S ColorDistance = new StrID_S(6000, 0, 1);
        }
        public static class Distance_from_Color
        {
            public static readonly StrID_F ColorDistanceDirection = new StrID_F(6001, 0, 1);
        }
        /// <summary>
        /// Field name ColorDistanceDirection on a two-level path. Its pair below,
        /// Pixels_are_brighter_the_closer..., uses the same field name with id 6004.
        /// </summary>
        public static class Pixels_are_brighter_the_farther_they_are_from_the_selected_color_Pixels_matching_the_color_exactly_will_
        {
            public static class be_black_
            {
                public static readonly StrID_S ColorDistanceDirection = new StrID_S(6002, 0, 1);
            }
        }
        public static class Proximity_to_Color
        {
            public static readonly StrID_F ColorDistanceDirection = new StrID_F(6003, 0, 1);
        }
        public static class Pixels_are_brighter_the_closer_they_are_to_the_selected_color_Pixels_matching_the_color_exactly_will_
        {
            public static class be_white_
            {
                public static readonly StrID_S ColorDistanceDirection = new StrID_S(6004, 0, 1);
            }
        }
        public static class Inclusion_Distance
        {
            public static readonly StrID_F ColorDistance = new StrID_F(6005, 0, 1);
        }
        /// <summary>
        /// Field ColorDistance in the inner class, id 6006. Its label entry Inclusion_Distance also
        /// has a field named ColorDistance, id 6005.
        /// </summary>
        public static class The_largest_distance_from_the_selected_color_for_which_pixels_will_be_mapped_to_gray_scale_all_pixels_
        {
            public static class with_colors_outside_of_this_distance_will_be_black_
            {
                public static readonly StrID_S ColorDistance = new StrID_S(6006, 0, 1);
            }
        }
        public static class Distance_Measure
        {
            public static readonly StrID_F Color = new StrID_F(6007, 0, 1);
        }
        public static class Color_Replacement
        {
            public static readonly StrID_F Enhancement = new StrID_F(6008, 0, 1);
        }
        public static class Replaces_colors_of_pixels_with_a_different_color_according_to_given_rules_For_example_replaces_pixels_
        {
            public static class whose_colors_are_sufficiently_similar_to_a_given_color_with_a_second_specified_color_
            {
                public static readonly StrID_S Dflt = new StrID_S(6009, 0);
            }
        }
        public static class Decision_Parameters
        {
            public static readonly StrID_F ColorReplacement = new StrID_F(6010, 0, 1);
        }
        /// <summary>
        /// Unlike the shared-id classes, this class holds two fields with different ids, 6011 and
        /// 6012. Both use third argument 1, so here the field name alone tells them apart.
        /// </summary>
        public static class Replaced_With
        {
            public static readonly StrID_F ColorEnhancementCategory = new StrID_F(6011, 0, 1);
            public static readonly StrID_F ColorReplacementColor = new StrID_F(6012, 0, 1);
        }
        public static class The_color_with_which_to_replace_the_pixels_that_meet_the_replacement_criteria_
        {
            public static readonly StrID_S ColorReplacementColor = new StrID_S(6013, 0, 1);
        }
        public static class Replaced_Color
        {
            public static readonly StrID_F ColorReplacement = new StrID_F(6014, 0, 1);
        }
        public static class The_color_to_be_replaced_including_colors_less_different_from_it_than_the_inclusion_distance_
        {
            public static readonly StrID_S Dflt = new StrID_S(6015, 0);
        }
        public static class Replacement_Mode
        {
            public static readonly StrID_F ColorReplacement = new StrID_F(6016, 0, 1);
        }
        public static class Selects_what_color_the_pixels_are_replaced_with_
        {
            public static readonly StrID_S ColorReplacement = new StrID_S(6017, 0, 1);
        }
        /// <summary>
        /// Two-level path with a field named ColorReplacement, id 6018. No placeholder.
        /// </summary>
        public static class The_largest_distance_from_the_target_color_for_which_pixels_will_be_replaced_with_the_replacement_color_
        {
            public static class pixels_outside_of_this_distance_will_keep_their_old_color_
            {
                public static readonly StrID_S ColorReplacement = new StrID_S(6018, 0, 1);
            }
        }
        public static class Decision_Rule
        {
            public static readonly StrID_F ColorReplacement = new StrID_F(6019, 0, 1);
        }
        public static class Selects_a_rule_how_to_pixels_are_selected_for_replacement_
        {
            public static readonly StrID_S ColorReplacement = new StrID_S(6020, 0, 1);
        }
        public static class The_color_difference_is_measured_between_the_pixel_s_color_and_this_color_
        {
            public static readonly StrID_S ColorDifference = new StrID_S(6021, 0, 1);
        }
        /// <summary>
        /// Split across two levels, with a Dflt field at 6023.
        /// </summary>
        public static class Click_to_open_the_color_picker_to_select_the_color_you_want_to_replace_The_system_determines_the_best_
        {
            public static class color_neighborhood_that_includes_the_selected_color_
            {
                public static readonly StrID_S Dflt = new StrID_S(6023, 0);
            }
        }
        public static class Background
        {
            public static readonly StrID_F ColorReplacementMode = new StrID_F(6024, 0, 1);
        }
        public static class Replaces_the_pixels_meeting_the_replacement_criteria_with_the_average_color_over_all_other_pixels_
        {
            public static readonly StrID_S ColorReplacementMode = new StrID_S(6025, 0, 1);
        }
        public static class Fixed_Color
        {
            public static readonly StrID_F ColorReplacementMode = new StrID_F(6026, 0, 1);
        }
        public static class Replaces_the_pixels_meeting_the_replacement_criteria_with_a_fixed_selected_color_
        {
            public static readonly StrID_S ColorReplacementMode = new StrID_S(6027, 0, 1);
        }
        /// <summary>
        /// The three rule descriptions that follow, ids 6029 to 6031, all use the field name
        /// ColorReplacementRule. Only RGB_Distance has a matching StrID_F label entry here, at
        /// 6028.
        /// </summary>
        public static class RGB_Distance
        {
            public static readonly StrID_F ColorReplacementRule = new StrID_F(6028, 0, 1);
        }
        public static class Pixels_are_replaced_when_their_color_is_less_than_a_given_RGB_distance_from_a_given_color_
        {
            public static readonly StrID_S ColorReplacementRule = new StrID_S(6029, 0, 1);
        }
        public static class Pixels_are_replaced_when_their_color_is_less_than_a_given_Delta_E_distance_from_a_given_color_
        {
            public static readonly StrID_S ColorReplacementRule = new StrID_S(6030, 0, 1);
        }
        /// <summary>
        /// Two-level path; the digits 1 and 2 in the name are not R placeholders, so the second
        /// argument is 0.
        /// </summary>
        public static class Pixels_are_replaced_if_they_are_1_contained_in_the_selected_color_neighborhood_and_2_their_color_is_closer_
        {
            public static class than_the_inclusion_distance_to_the_central_color_of_this_neighborhood_
            {
                public static readonly StrID_S ColorReplacementRule = new StrID_S(6031, 0, 1);
            }
        }
        public static class IRY
        {
            public static readonly StrID_F ColorSpace = new StrID_F(6032, 0, 1);
        }
        public static class Intensity_minus_Red_minus_Yellow
        {
            public static readonly StrID_F ColorSpace = new StrID_F(6033, 0, 1);
        }
        /// <summary>
        /// Twelve consecutive ColorRange entries, ids 6034 to 6045, all StrID_S in the (id, 0, 1)
        /// form. Their order in the block matches their id order.
        /// </summary>
        public static class Colors_between_red_and_orange_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6034, 0, 1);
        }
        public static class Colors_between_orange_and_yellow_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6035, 0, 1);
        }
        public static class Colors_between_yellow_and_chartreuse_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6036, 0, 1);
        }
        public static class Colors_between_chartreuse_and_green_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6037, 0, 1);
        }
        public static class Colors_between_green_and_spring_minus_green_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6038, 0, 1);
        }
        public static class Colors_between_spring_minus_green_and_cyan_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6039, 0, 1);
        }
        public static class Colors_between_cyan_and_sky_minus_blue_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6040, 0, 1);
        }
        public static class Colors_between_sky_minus_blue_and_blue_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6041, 0, 1);
        }
        public static class Colors_between_blue_and_indigo_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6042, 0, 1);
        }
        public static class Colors_between_indigo_and_magenta_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6043, 0, 1);
        }
        public static class Colors_between_magenta_and_rose_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6044, 0, 1);
        }
        public static class Colors_between_rose_and_red_
        {
            public static readonly StrID_S ColorRange = new StrID_S(6045, 0, 1);
        }
        /// <summary>
        /// Three distinct placeholders, R0, R1 and R2, give a second argument of 3. The leading R_
        /// is not followed by a digit and is not counted.
        /// </summary>
        public static class R_eq_R0_G_eq_R1_B_eq_R2
        {
            public static readonly StrID_F RGBColor = new StrID_F(6046, 3, 1);
        }
        /// <summary>
        /// One R0 in the name, so the second argument is 1, with third argument 1 for the field
        /// name Prefix.
        /// </summary>
        public static class Color_R0
        {
            public static readonly StrID_F Prefix = new StrID_F(6047, 1, 1);
        }
        public static class Some_inspections_are_not_setup_correctly_
        {
            public static readonly StrID_S Dflt = new StrID_S(6048, 0);
        }
        public static class Use_Template_Conditional
        {
            public static readonly StrID_F ColorReplacement = new StrID_F(6049, 0, 1);
        }
        /// <summary>
        /// The second class whose fields share one id. Both use 6050, and the third argument, 1 or
        /// 2, distinguishes ColorReplacement from EffectView.
        /// </summary>
        public static class Template_Conditional
        {
            public static readonly StrID_F ColorReplacement = new StrID_F(6050, 0, 1);
            /// <summary>
            /// Same id as ColorReplacement above, with third argument 2.
            /// </summary>
            public static readonly StrID_F EffectView = new StrID_F(6050, 0, 2);
        }
        /// <summary>
        /// A two-level split holding a Dflt field at 6051, with no placeholder.
        /// </summary>
        public static class Allows_combining_a_template_with_the_inspected_image_Pixels_will_be_replaced_only_where_the_replacement_
        {
            public static class conditions_are_met_both_in_the_template_and_in_the_inspected_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(6051, 0);
            }
        }
        /// <summary>
        /// One R0, so the second argument is 1.
        /// </summary>
        public static class The_template_is_provided_by_an_inspection_of_type_R0_that_runs_before_this_enhancement_
        {
            public static readonly StrID_S Dflt = new StrID_S(6052, 1);
        }
        public static class View_Effect
        {
            public static readonly StrID_F Selection = new StrID_F(6053, 0, 1);
        }
        public static class Allows_viewing_the_effect_of_selected_conditionals_or_their_combinations_in_the_ROI_window_
        {
            public static readonly StrID_S Dflt = new StrID_S(6054, 0);
        }
        public static class Views_the_effect_of_the_template_conditional_only_
        {
            public static readonly StrID_S Dflt = new StrID_S(6056, 0);
        }
        /// <summary>
        /// Rule_Conditional and Normal_Combined_ use the field name EffectView like the second
        /// field of Template_Conditional, but each with third argument 1 and its own id.
        /// </summary>
        public static class Rule_Conditional
        {
            public static readonly StrID_F EffectView = new StrID_F(6057, 0, 1);
        }
        public static class Views_the_effect_of_the_rule_conditional_only_
        {
            public static readonly StrID_S Dflt = new StrID_S(6058, 0);
        }
        public static class Normal_Combined_
        {
            public static readonly StrID_F EffectView = new StrID_F(6059, 0, 1);
        }
        /// <summary>
        /// Two levels with a Dflt field at 6060.
        /// </summary>
        public static class Views_the_combined_effect_of_all_conditionals_in_use_This_is_the_effective_color_replacement_as_will_
        {
            public static class be_inspected_
            {
                public static readonly StrID_S Dflt = new StrID_S(6060, 0);
            }
        }
        public static class Displays_the_template_image_for_the_conditional_
        {
            public static readonly StrID_S Dflt = new StrID_S(6061, 0);
        }
        public static class Inclusion_Threshold
        {
            public static readonly StrID_F ColorReplacement = new StrID_F(6062, 0, 1);
        }
        /// <summary>
        /// Two levels with a Dflt field at 6063. Its label entry Inclusion_Threshold has a field
        /// named ColorReplacement at 6062.
        /// </summary>
        public static class The_lowest_gray_level_in_the_template_image_for_which_pixels_at_the_same_place_as_in_the_inspected_image_
        {
            public static class will_be_considered_for_replacement_
            {
                public static readonly StrID_S Dflt = new StrID_S(6063, 0);
            }
        }
        public static class Edge_Softening
        {
            public static readonly StrID_F ImageProcessing = new StrID_F(6064, 0, 1);
        }
        public static class Increasing_Edge_Softening_may_reduce_noise_around_color_transitions_
        {
            public static readonly StrID_S Dflt = new StrID_S(6065, 0);
        }
        public static class This_parameter_sets_the_replacement_condition_on_the_template_image_rather_than_the_inspected_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(6066, 0);
        }
        /// <summary>
        /// One R0, so the second argument is 1. The same count applies to the two type-named
        /// entries below that contain R0.
        /// </summary>
        public static class The_R0_option_does_not_work_for_the_current_setup_
        {
            public static readonly StrID_S Dflt = new StrID_S(6067, 1);
        }
        public static class Cannot_view_the_template_image_for_the_template_conditional_
        {
            public static readonly StrID_S Dflt = new StrID_S(6068, 0);
        }
        /// <summary>
        /// One R0 gives a second argument of 1.
        /// </summary>
        public static class An_inspection_of_the_type_R0_must_run_before_this_enhancement_
        {
            public static readonly StrID_S Dflt = new StrID_S(6070, 1);
        }
        public static class This_enhancement_must_be_attached_to_one_of_the_following_region_types_
        {
            public static readonly StrID_S Dflt = new StrID_S(6071, 0);
        }
        public static class At_least_one_of_the_inspections_under_this_enhancement_s_region_must_be_of_one_of_the_types_
        {
            public static readonly StrID_S Dflt = new StrID_S(6072, 0);
        }
        /// <summary>
        /// One R0, so the second argument is 1.
        /// </summary>
        public static class Region_is_of_type_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(6073, 1);
        }
        public static class An_Analysis_or_Registration_must_be_added_to_the_region_with_the_Region_Extraction_one_of_
        {
            public static readonly StrID_S Dflt = new StrID_S(6074, 0);
        }
        public static class Fixed_Point
        {
            public static readonly StrID_F Image = new StrID_F(6075, 0, 1);
        }
        /// <summary>
        /// ROI_Viewer and Open_ROI_Viewer both use a Dflt StrID_F. ROI_minus_Filtered between them
        /// uses the field name ROIViewer instead.
        /// </summary>
        public static class ROI_Viewer
        {
            public static readonly StrID_F Dflt = new StrID_F(6076, 0);
        }
        public static class ROI_minus_Filtered
        {
            public static readonly StrID_F ROIViewer = new StrID_F(6077, 0, 1);
        }
        public static class Open_ROI_Viewer
        {
            public static readonly StrID_F Dflt = new StrID_F(6078, 0);
        }
        /// <summary>
        /// The four entries from here share the field name TemplateRegistration, with consecutive
        /// ids 6079 to 6082. Each is a StrID_F in the (id, 0, 1) form.
        /// </summary>
        public static class Template_Image
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6079, 0, 1);
        }
        public static class Edit_Feature_Region
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6080, 0, 1);
        }
        public static class Can_t_Edit_Feature_Region
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6081, 0, 1);
        }
        public static class Feature_Region
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6082, 0, 1);
        }
    }
}

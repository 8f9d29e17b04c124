// Ids that the callers across the parts use and the string tables above did not declare.
// Each follows the scheme of Str.cs: the class name spells the text, the second number counts
// its R placeholders; a further field of a class is another context of the same text.
namespace Selmerix.Localization
{
    public static partial class Str
    {
        /// <summary>
        /// One placeholder, R0, in the middle of the text. As a StrID_S, RecursiveMsgList.AddMsg
        /// renders it through Msg.S.
        /// </summary>
        public static readonly StrID_S Part_Tracker_with_MAC_address_R0_must_be_manually_reset_before_continuing_Cycle_power_to_the_part_tracker_or_press_its_reset_button_now_ = new StrID_S(1470, 1);
        public static readonly StrID_S Failed_to_start_the_remote_support_session_ = new StrID_S(1611, 0);
        /// <summary>
        /// One placeholder, R0, which directly follows the literal 0x in the text.
        /// </summary>
        public static readonly StrID_F Error_Code_eq_0xR0 = new StrID_F(1724, 1);
        public static readonly StrID_F Sensor_Alarm_Configuration = new StrID_F(1776, 0);
        public static readonly StrID_S Do_you_want_to_save_your_changes_ = new StrID_S(1866, 0);
        public static readonly StrID_S Save_changes_ = new StrID_S(1867, 0);
        public static readonly StrID_S Rejecting_is_disabled_for_this_lane_ = new StrID_S(1885, 0);
        public static readonly StrID_F Lane_Reject_Disabled = new StrID_F(1886, 0);
        public static readonly StrID_S Rejecting_is_disabled_for_the_following_sensors_on_this_lane_ = new StrID_S(1887, 0);
        public static readonly StrID_F Sensor_Reject_Disabled = new StrID_F(1888, 0);
        public static readonly StrID_S Do_you_want_to_go_on_minus_line_ = new StrID_S(1889, 0);
        public static readonly StrID_S No_action_taken_ = new StrID_S(1897, 0);
        /// <summary>
        /// Two placeholders, R0 and R1, so callers supply two arguments.
        /// </summary>
        public static readonly StrID_S Error_in_Mass_Cache_minus_File_R0_for_Sensor_R1_ = new StrID_S(1919, 2);
        public static readonly StrID_F Timeout_Waiting_for_Mass_Controller = new StrID_F(1920, 0);
        public static readonly StrID_S Unload_the_application_ = new StrID_S(1921, 0);
        public static readonly StrID_S Cycle_power_to_the_hardware_ = new StrID_S(1922, 0);
        public static readonly StrID_S Restart_the_application_ = new StrID_S(1923, 0);
        /// <summary>
        /// Counts 2: R0 and R1 each appear once.
        /// </summary>
        public static readonly StrID_S Lost_communication_to_the_Mass_Controller_for_Sensor_R0_on_Lane_R1_ = new StrID_S(1924, 2);
        /// <summary>
        /// Counts 2 although the name shows three R tokens. R0 occurs twice, so the count is of
        /// distinct placeholders, and one argument fills both R0 spots.
        /// </summary>
        public static readonly StrID_S Obsolete_mass_sensor_calibration_type_R0_0xR0_using_default_values_for_sensor_R1_ = new StrID_S(1925, 2);
        /// <summary>
        /// The same pattern as the entry above: R0 twice, R1 once, count 2.
        /// </summary>
        public static readonly StrID_S Mass_Calibration_Type_eq_R0_0xR0_using_default_values_for_sensor_R1_ = new StrID_S(1926, 2);
        /// <summary>
        /// Two placeholders, R0 then R1.
        /// </summary>
        public static readonly StrID_S Obsolete_calibration_standards_count_R0_using_default_for_sensor_R1_ = new StrID_S(1927, 2);
        /// <summary>
        /// One placeholder, R0, near the start of the text.
        /// </summary>
        public static readonly StrID_S Mass_sensor_R0_checksum_error_reading_EEPROM_using_default_calibration_coefficients_ = new StrID_S(1928, 1);
        public static readonly StrID_S Select_reject_parameters_to_start_rejecting_ = new StrID_S(1970, 0);
        public static readonly StrID_F Connect_to_start_rejecting = new StrID_F(1971, 0);
        public static readonly StrID_S Offline__Unable_to_start_rejecting_ = new StrID_S(1972, 0);
        public static readonly StrID_F Status_ = new StrID_F(1973, 0);
        public static readonly StrID_S Machine_Part_ = new StrID_S(1974, 0);
        public static readonly StrID_S Reject_Frequency_ = new StrID_S(1975, 0);
        public static readonly StrID_S Enter_number_of_parts_to_drop_ = new StrID_S(1976, 0);
        public static readonly StrID_F Count_ = new StrID_F(1977, 0);
        public static readonly StrID_F Reject_Every = new StrID_F(1978, 0);
        public static readonly StrID_S Enter_number_of_parts_to_delay_between_drops_ = new StrID_S(1979, 0);
        public static readonly StrID_F Forced_Reject_Part_Complete = new StrID_F(1980, 0);
        public static readonly StrID_F Single = new StrID_F(1981, 0);
        /// <summary>
        /// Counts 0: the digits in the name are literal text, not placeholders.
        /// </summary>
        public static readonly StrID_S Must_be_0_or_a_positive_integer_greater_than_0_and_less_than__6_d_ = new StrID_S(1982, 0);
        public static readonly StrID_S Part_tracker_communication_failed_ = new StrID_S(2002, 0);
        public static readonly StrID_F Run_Simulated_Images__DialogTitle = new StrID_F(2008, 0);
        public static readonly StrID_F No_Camera_Images_Defined__MessageCaption = new StrID_F(2009, 0);
        /// <summary>
        /// One placeholder, R0; the three sensor texts that follow have the same count of 1.
        /// </summary>
        public static readonly StrID_S Sensor_R0_backlight_delay_is_too_short_ = new StrID_S(2010, 1);
        public static readonly StrID_S Sensor_R0_part_present_delay_is_too_short_ = new StrID_S(2011, 1);
        public static readonly StrID_S Sensor_R0_lighting_isn_t_set_properly_ = new StrID_S(2012, 1);
        public static readonly StrID_S Sensor_R0_has_no_inspections_ = new StrID_S(2013, 1);
        public static readonly StrID_S Mass_lighting_isn_t_configured_properly_ = new StrID_S(2014, 0);
        /// <summary>
        /// One placeholder after a fixed label. As a StrID_F, AddMsg renders it through Msg.F.
        /// </summary>
        public static readonly StrID_F Last_Reset_R0 = new StrID_F(2018, 1);
        public static readonly StrID_F Shutting_Down = new StrID_F(2040, 0);
        public static readonly StrID_F In_Progress = new StrID_F(2041, 0);
        public static readonly StrID_F Under_Construction = new StrID_F(2042, 0);
        public static readonly StrID_F Saving_to = new StrID_F(2101, 0);
        public static readonly StrID_F Number_of_Readings = new StrID_F(2102, 0);
        public static readonly StrID_F Data_Log = new StrID_F(2104, 0);
        /// <summary>
        /// This and the next two saving texts take two placeholders each, R0 before R1.
        /// </summary>
        public static readonly StrID_S Saving_part_program_R0_to_file_R1_has_errors_and_warnings_ = new StrID_S(2115, 2);
        public static readonly StrID_S Saving_part_program_R0_to_file_R1_has_warnings_ = new StrID_S(2116, 2);
        public static readonly StrID_S Saving_part_program_R0_to_file_R1_has_errors_ = new StrID_S(2117, 2);
        /// <summary>
        /// One placeholder, R0.
        /// </summary>
        public static readonly StrID_S The_part_program_file_R0_had_fatal_errors_ = new StrID_S(2118, 1);
        /// <summary>
        /// One placeholder, R0, in mid-text.
        /// </summary>
        public static readonly StrID_S Inspections_with_indexes_R0_could_not_be_read_from_the_part_program_ = new StrID_S(2119, 1);
        /// <summary>
        /// The reading texts mirror the saving ones, with two placeholders each.
        /// </summary>
        public static readonly StrID_S Reading_part_program_R0_from_file_R1_has_errors_and_warnings_ = new StrID_S(2120, 2);
        public static readonly StrID_S Reading_part_program_R0_from_file_R1_has_warnings_ = new StrID_S(2121, 2);
        public static readonly StrID_S Reading_part_program_R0_from_file_R1_has_errors_ = new StrID_S(2122, 2);
        public static readonly StrID_S All_errors_in_the_part_program_were_successfully_recovered_ = new StrID_S(2123, 0);
        public static readonly StrID_S The_part_program_was_converted_successfully_Please_refer_to_the_log_for_details_ = new StrID_S(2124, 0);
        /// <summary>
        /// Two placeholders: R0 in mid-text, R1 near the end.
        /// </summary>
        public static readonly StrID_S Handling_deserialization_state_of_inspection_R0_of_part_program_R1_failed_ = new StrID_S(2125, 2);
        /// <summary>
        /// Two placeholders, R0 and R1.
        /// </summary>
        public static readonly StrID_S Saved_converted_part_program_R0_to_file_R1_ = new StrID_S(2126, 2);
        /// <summary>
        /// This entry and the next one each take one placeholder.
        /// </summary>
        public static readonly StrID_S The_part_program_R0_is_inconsistent_Please_refer_to_the_log_for_details_ = new StrID_S(2127, 1);
        public static readonly StrID_S An_internal_error_occured_trying_to_save_the_part_program_R0_ = new StrID_S(2128, 1);
        public static readonly StrID_S A_part_program_with_the_same_name_already_exists_ = new StrID_S(2129, 0);
        public static readonly StrID_S You_must_create_a_unique_part_program_name_ = new StrID_S(2130, 0);
        /// <summary>
        /// One placeholder, R0.
        /// </summary>
        public static readonly StrID_S The_part_program_name_R0_is_already_in_use_ = new StrID_S(2131, 1);
        public static readonly StrID_S Mass_scaling_histories_may_exist_ = new StrID_S(2132, 0);
        public static readonly StrID_S Do_you_want_to_copy_any_existing_history_files_ = new StrID_S(2133, 0);
        public static readonly StrID_S Copy_Mass_Scaling_Histories_ = new StrID_S(2134, 0);
        /// <summary>
        /// One placeholder, R0.
        /// </summary>
        public static readonly StrID_S The_part_program_you_requested_to_copy_R0_does_not_exist_ = new StrID_S(2135, 1);
        /// <summary>
        /// Two placeholders, R0 and R1.
        /// </summary>
        public static readonly StrID_S Part_program_R0_was_copied_to_R1_ = new StrID_S(2136, 2);
        public static readonly StrID_S Unable_to_create_an_archive_minus_the_part_program_won_t_be_deleted_ = new StrID_S(2137, 0);
        /// <summary>
        /// One placeholder, R0.
        /// </summary>
        public static readonly StrID_S Archive_for_part_program_with_id_R0_does_not_exist_ = new StrID_S(2138, 1);
        public static readonly StrID_S Target_revision_does_not_exist_ = new StrID_S(2139, 0);
        /// <summary>
        /// Two placeholders, R0 and R1.
        /// </summary>
        public static readonly StrID_S Failed_loading_the_part_program_R0_from_the_archive_revision_R1_ = new StrID_S(2140, 2);
        public static readonly StrID_F Part_Program_Invalid = new StrID_F(2141, 0);
        /// <summary>
        /// A StrID_F with one placeholder at the end of the text.
        /// </summary>
        public static readonly StrID_F Failed_to_fix_part_program_file_name_Message_R0 = new StrID_F(2142, 1);
        /// <summary>
        /// Two placeholders, R0 and R1.
        /// </summary>
        public static readonly StrID_S Part_program_R0_loaded_from_R1_will_be_removed_ = new StrID_S(2143, 2);
        /// <summary>
        /// One placeholder, R0.
        /// </summary>
        public static readonly StrID_S The_part_program_file_you_requested_to_load_R0_does_not_exist_ = new StrID_S(2144, 1);
        public static readonly StrID_F Correction_Settings = new StrID_F(2186, 0);
        public static readonly StrID_S Edge_Offset_Side_2_ = new StrID_S(2187, 0);
        public static readonly StrID_F Show_Found_Edges = new StrID_F(2188, 0);
        public static readonly StrID_S Show_the_original_edge_positions_found_in_the_registration_ = new StrID_S(2189, 0);
        public static readonly StrID_F Show_Corrected_Edges = new StrID_F(2190, 0);
        public static readonly StrID_S Show_the_edges_in_red_that_were_corrected_ = new StrID_S(2191, 0);
        public static readonly StrID_F Show_Region_Edges = new StrID_F(2192, 0);
        public static readonly StrID_S Show_the_location_of_the_region_edges_after_being_offset_ = new StrID_S(2193, 0);
        public static readonly StrID_F Settings_CategoryOrder_Settings = new StrID_F(2312, 0);
        public static readonly StrID_F Training_CategoryOrder_Template = new StrID_F(2315, 0);
        public static readonly StrID_F Set_Region = new StrID_F(2369, 0);
        public static readonly StrID_F Validate_Angle_Offset = new StrID_F(2382, 0);
        public static readonly StrID_S Enabled_if_you_want_to_validate_the_amount_of_rotation_from_a_previous_orientation_ = new StrID_S(2383, 0);
        public static readonly StrID_F Bounding_Rectangle = new StrID_F(2400, 0);
        /// <summary>
        /// R0 sits inside the sentence, so one argument is needed.
        /// </summary>
        public static readonly StrID_S Enable_R0_to_show_the_rectangle_ = new StrID_S(2401, 1);
        public static readonly StrID_F Color_Defect_Type = new StrID_F(2406, 0);
        public static readonly StrID_S Select_a_type_of_defect_ = new StrID_S(2407, 0);
        public static readonly StrID_F Area_Range = new StrID_F(2440, 0);
        public static readonly StrID_S Defines_the_allowed_range_of_values_for_the_area_of_the_feature_we_are_looking_for_ = new StrID_S(2441, 0);
        /// <summary>
        /// Written on one line; the field is named FillHeight after its context instead of Dflt.
        /// </summary>
        public static class Reference_Region { public static readonly StrID_F FillHeight = new StrID_F(2529, 0); }
        public static readonly StrID_F Calibration_Provider = new StrID_F(2564, 0);
        public static readonly StrID_S Specifies_the_source_for_the_display_of_calibrated_values_ = new StrID_S(2565, 0);
        public static readonly StrID_S This_lets_you_set_a_different_center_for_the_result_of_this_registration_from_the_actual_center_of_the_template_which_allows_you_to_use_this_registration_to_center_on_a_feature_that_is_offset_relative_from_the_template_center_ = new StrID_S(2577, 0);
        public static readonly StrID_S This_lets_you_set_a_different_orientation_for_the_result_of_this_inspection_from_the_relative_orientation_between_inspected_image_and_template_Use_a_posive_value_to_add_a_clockwise_offset_ = new StrID_S(2578, 0);
        public static readonly StrID_F Radial_Tolerance = new StrID_F(2601, 0);
        public static readonly StrID_S Specifies_how_much_the_radius_of_the_circle_can_deviate_from_the_expected_radius_ = new StrID_S(2602, 0);
        public static readonly StrID_F Region_Extraction = new StrID_F(2605, 0);
        public static readonly StrID_S Specifies_how_data_is_extracted_from_the_region_ = new StrID_S(2606, 0);
        public static readonly StrID_F Search_Resolution = new StrID_F(2625, 0);
        public static readonly StrID_S Increasing_this_value_increases_the_Center_Strength_at_a_small_cost_to_speed_ = new StrID_S(2626, 0);
        public static readonly StrID_F Line_Sensitivity = new StrID_F(2629, 0);
        public static readonly StrID_F Shape_Sensitivity = new StrID_F(2631, 0);
        public static readonly StrID_F Centerline_Sensitivity = new StrID_F(2632, 0);
        public static readonly StrID_S The_line_sensitivity_for_the_edges_of_the_shapes_ = new StrID_S(2633, 0);
        public static readonly StrID_S The_line_sensitivity_for_the_center_line_which_is_formed_by_averaging_the_edges_found_in_the_shapes_ = new StrID_S(2634, 0);
        public static readonly StrID_S When_enabled_validate_the_shape_ = new StrID_S(2635, 0);
        public static readonly StrID_S For_a_given_pixel_the_gray_values_vary_over_the_learned_images_The_gray_value_difference_for_this_pixel_between_current_image_and_template_is_corrected_for_this_learned_variation_This_reduces_the_impact_of_a_large_difference_between_image_and_template_for_a_pixel_with_large_variation_compared_to_a_pixel_with_little_variation_ = new StrID_S(2658, 0);
        public static readonly StrID_S Displays_the_average_image_of_the_learned_template_Each_pixel_corresponds_to_the_gray_values_at_the_same_location_averaged_over_the_learned_images_ = new StrID_S(2659, 0);
        public static readonly StrID_S Displays_the_standard_deviation_image_of_the_learned_template_Each_pixel_reflects_the_variation_of_gray_values_at_the_same_location_over_the_learned_images_ = new StrID_S(2660, 0);
        public static readonly StrID_S Shows_name_and_type_of_the_external_template_source_If_available_highlights_the_current_template_source_in_the_inspection_list_ = new StrID_S(2661, 0);
        public static readonly StrID_S Adjusts_correction_for_when_the_learned_images_are_very_similar_to_each_other_If_the_standard_deviation_of_the_learned_gray_values_of_a_pixel_is_less_than_this_value_it_is_set_to_this_value_when_correcting_ = new StrID_S(2662, 0);
        public static readonly StrID_S This_prevents_relatively_small_differences_of_pixel_gray_values_between_inspected_image_and_template_getting_magnified_out_of_proportion_during_correction_in_an_area_where_the_variation_over_the_learned_images_is_quite_small_ = new StrID_S(2663, 0);
        public static readonly StrID_F Specifies_the_threshold_used_for_finding_empty_pockets = new StrID_F(2689, 0);
        public static readonly StrID_F Advanced_Settings = new StrID_F(2704, 0);
        public static readonly StrID_F ViewConditionalTemplate = new StrID_F(2705, 0);
        public static readonly StrID_F InspectionSettings_Category = new StrID_F(2707, 0);
        public static readonly StrID_F InspectionSettings_Category_Setup = new StrID_F(2708, 0);
        public static readonly StrID_F DS_Settings_Category = new StrID_F(2709, 0);
        public static readonly StrID_F DS_Settings_Category_Settings = new StrID_F(2710, 0);
        public static readonly StrID_F Select_Inspection = new StrID_F(2711, 0);
        /// <summary>
        /// Not a context of Select_Inspection above: it has its own id, with context 1 given as the
        /// third number.
        /// </summary>
        public static readonly StrID_F Select_Inspection_FeatureRegistration = new StrID_F(2531, 0, 1);
        public static readonly StrID_F Advanced_Settings_Inspection = new StrID_F(3745, 0);
        public static readonly StrID_F Select_Angle_Button = new StrID_F(3955, 0);
        public static readonly StrID_S Advanced_Settings_ = new StrID_S(2713, 0);
        public static readonly StrID_F Class_LimitsLib__LimitStatus__Category = new StrID_F(2715, 0);
        public static readonly StrID_F Class_LimitsLib__LimitStatus__Category_Dflt = new StrID_F(2716, 0);
        public static readonly StrID_F Class_Situation_context__SecondRangeEnabled__Category = new StrID_F(2717, 0);
        public static readonly StrID_F Class_Situation_context__SecondRangeEnabled__Category_Dflt = new StrID_F(2718, 0);
        public static readonly StrID_F Select_Angle = new StrID_F(2720, 0);
        /// <summary>
        /// Two placeholders, R0 and R1.
        /// </summary>
        public static readonly StrID_S Percent_defects_of_R0_percent_exceeded_limit_of_R1_percent_ = new StrID_S(2779, 2);
        public static readonly StrID_S Manufacturer_ = new StrID_S(2892, 0);
        public static readonly StrID_S Product_Name_ = new StrID_S(2893, 0);
        public static readonly StrID_S Serial_Number_ = new StrID_S(2894, 0);
        public static readonly StrID_F Temperature_ = new StrID_F(2898, 0);
        /// <summary>
        /// Two placeholders, R0 and R1, each followed by a unit in the text.
        /// </summary>
        public static readonly StrID_F R0_degree_C_R1_degree_F = new StrID_F(2899, 2);
        public static readonly StrID_S UPS_is_not_connected_ = new StrID_S(2900, 0);
        public static readonly StrID_F UPS_Status = new StrID_F(2901, 0);
        /// <summary>
        /// Two fields with different ids, both in context 1: a class here groups fields by the text
        /// they spell, not by id.
        /// </summary>
        public static class Running
        {
            public static readonly StrID_F DefectDB = new StrID_F(1109, 0, 1);
            public static readonly StrID_F BackgroundProgress = new StrID_F(3972, 0, 1);
        }
        public static class Paused
        {
            public static readonly StrID_F BackgroundProgress = new StrID_F(3974, 0, 1);
        }
        public static class Never
        {
            public static readonly StrID_F Dflt = new StrID_F(1465, 0);
        }
        /// <summary>
        /// Groups and Sensor share one id and differ only in context, 1 and 2; MPFilter has an id
        /// of its own.
        /// </summary>
        public static class All
        {
            public static readonly StrID_F MPFilter = new StrID_F(2086, 0, 1);
            public static readonly StrID_F Groups = new StrID_F(1466, 0, 1);
            public static readonly StrID_F Sensor = new StrID_F(1466, 0, 2);
        }
        public static class Camera_R0
        {
            /// <summary>
            /// One placeholder. Dflt entries carry no third number.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1467, 1);
        }
        public static class Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1468, 0);
        }
        public static class Do_you_wish_to_continue_
        {
            public static readonly StrID_S Dflt = new StrID_S(1469, 0);
        }
        public static class Message_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1737, 1);
        }
        public static class Select_the_device_to_use_as_this_mass_sensor_
        {
            public static readonly StrID_S Dflt = new StrID_S(1471, 0);
        }
        public static class Discovery
        {
            public static readonly StrID_F Dflt = new StrID_F(1472, 0);
        }
        public static class Finished
        {
            public static readonly StrID_F Dflt = new StrID_F(1711, 0);
        }
        public static class Mass_Sensor_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1474, 0);
        }
        public static class Mass_Sensor_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1475, 0);
        }
        public static class Mass_Sensor_Wizard
        {
            public static readonly StrID_F Dflt = new StrID_F(1476, 0);
        }
        public static class Rename_the_mass_sensor_
        {
            public static readonly StrID_S Dflt = new StrID_S(1477, 0);
        }
        public static class Camera_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1478, 0);
        }
        public static class Camera
        {
            public static readonly StrID_F Dflt = new StrID_F(1479, 0);
        }
        public static class Camera_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1480, 0);
        }
        public static class Camera_Wizard
        {
            public static readonly StrID_F Dflt = new StrID_F(1481, 0);
        }
        public static class Select_the_device_to_use_as_this_camera_s_focus_device_
        {
            public static readonly StrID_S Dflt = new StrID_S(1482, 0);
        }
        public static class To_change_a_value_first_click_the_value_then_use_the_key_pad_Values_that_are_grayed_out_can_t_be_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1483, 0);
        }
        public static class Select_the_device_to_use_as_this_camera_
        {
            public static readonly StrID_S Dflt = new StrID_S(1484, 0);
        }
        public static class Depth
        {
            /// <summary>
            /// The only field, yet it has context 1 and is named after that context rather than
            /// Dflt.
            /// </summary>
            public static readonly StrID_F ImageResolution = new StrID_F(1485, 0, 1);
        }
        public static class Rename_the_camera_
        {
            public static readonly StrID_S Dflt = new StrID_S(1486, 0);
        }
        public static class Exposure_Time
        {
            public static readonly StrID_F Dflt = new StrID_F(1487, 0);
        }
        public static class Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1488, 0);
        }
        public static class Height
        {
            /// <summary>
            /// Two contexts of one id, numbered 1 and 2.
            /// </summary>
            public static readonly StrID_F ImageResolution = new StrID_F(1489, 0, 1);
            public static readonly StrID_F Rectangle = new StrID_F(1489, 0, 2);
        }
        public static class Parameters
        {
            /// <summary>
            /// One id in contexts 1 and 2.
            /// </summary>
            public static readonly StrID_F Camera = new StrID_F(1490, 0, 1);
            public static readonly StrID_F FileDescriptor = new StrID_F(1490, 0, 2);
        }
        public static class pixels
        {
            public static readonly StrID_F Unit = new StrID_F(1491, 0, 1);
        }
        public static class bits_per_pixel
        {
            public static readonly StrID_F Dflt = new StrID_F(1492, 0);
        }
        public static class us
        {
            public static readonly StrID_F Dflt = new StrID_F(1493, 0);
        }
        public static class Are_you_sure_you_want_to_delete_the_focus_device_from_the_camera_R0_inspection_module_R1_lane_R2_
        {
            /// <summary>
            /// Three placeholders, R0, R1 and R2, so three arguments are needed.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1494, 3);
        }
        public static class Confirm_Delete
        {
            public static readonly StrID_F Dflt = new StrID_F(1495, 0);
        }
        public static class Add_Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1496, 0);
        }
        public static class Add_Inspection_Module
        {
            public static readonly StrID_F Dflt = new StrID_F(1497, 0);
        }
        public static class Add_Simulated_Devices_for_Testing
        {
            public static readonly StrID_F Dflt = new StrID_F(1498, 0);
        }
        public static class Assign_Camera
        {
            public static readonly StrID_F Dflt = new StrID_F(1499, 0);
        }
        public static class Assign_Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1500, 0);
        }
        public static class Assign_Lighting_Controller
        {
            public static readonly StrID_F Dflt = new StrID_F(7026, 0);
        }
        public static class Assign_Mass_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(1502, 0);
        }
        public static class Assign_Part_Tracker
        {
            public static readonly StrID_F Dflt = new StrID_F(1503, 0);
        }
        public static class Camera_assignment_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1504, 0);
        }
        public static class Camera_is_now_unassigned_
        {
            public static readonly StrID_S Dflt = new StrID_S(1505, 0);
        }
        public static class Camera_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1506, 0);
        }
        public static class Camera_renamed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1507, 0);
        }
        public static class Click_on_the_other_camera_to_complete_the_swap_
        {
            public static readonly StrID_S Dflt = new StrID_S(1508, 0);
        }
        public static class Click_on_the_other_focus_device_to_complete_the_swap_
        {
            public static readonly StrID_S Dflt = new StrID_S(1509, 0);
        }
        public static class Click_on_the_other_lighting_controller_to_complete_the_swap_
        {
            public static readonly StrID_S Dflt = new StrID_S(1510, 0);
        }
        public static class Click_on_the_other_Mass_sensor_to_complete_the_swap_
        {
            public static readonly StrID_S Dflt = new StrID_S(1511, 0);
        }
        public static class Click_on_the_other_part_tracker_to_complete_the_swap_
        {
            public static readonly StrID_S Dflt = new StrID_S(1512, 0);
        }
        public static class Delete_Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1513, 0);
        }
        public static class Delete_Inspection_Module
        {
            public static readonly StrID_F Dflt = new StrID_F(1514, 0);
        }
        public static class Delete_Lane
        {
            public static readonly StrID_F Dflt = new StrID_F(1515, 0);
        }
        public static class Edit_Camera
        {
            public static readonly StrID_F Dflt = new StrID_F(1516, 0);
        }
        public static class Edit_Inspection_Module
        {
            public static readonly StrID_F Dflt = new StrID_F(1517, 0);
        }
        public static class Edit_Lane
        {
            public static readonly StrID_F Dflt = new StrID_F(1518, 0);
        }
        public static class Edit_Mass_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(1519, 0);
        }
        public static class Edit_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(1520, 0);
        }
        public static class Focus
        {
            /// <summary>
            /// One id in two contexts, FocusDevice and Camera.
            /// </summary>
            public static readonly StrID_F FocusDevice = new StrID_F(1521, 0, 1);
            public static readonly StrID_F Camera = new StrID_F(1521, 0, 2);
        }
        public static class Focus_Device_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1522, 0);
        }
        public static class Focus_device_added_
        {
            public static readonly StrID_S Dflt = new StrID_S(1523, 0);
        }
        public static class Focus_device_deleted_
        {
            public static readonly StrID_S Dflt = new StrID_S(1524, 0);
        }
        public static class Focus_device_assignment_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1525, 0);
        }
        public static class Focus_device_is_now_unassigned_
        {
            public static readonly StrID_S Dflt = new StrID_S(1526, 0);
        }
        public static class Hardware_Web_Pages
        {
            public static readonly StrID_F Dflt = new StrID_F(1527, 0);
        }
        public static class Insert_Inspection_Module
        {
            public static readonly StrID_F Dflt = new StrID_F(1528, 0);
        }
        public static class Insert_Lane
        {
            public static readonly StrID_F Dflt = new StrID_F(1529, 0);
        }
        public static class Inspection_module_added_
        {
            public static readonly StrID_S Dflt = new StrID_S(1530, 0);
        }
        public static class Inspection_module_deleted_
        {
            public static readonly StrID_S Dflt = new StrID_S(1531, 0);
        }
        public static class Inspection_Module_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1532, 0);
        }
        public static class Inspection_Module_Preset_Editor
        {
            public static readonly StrID_F Dflt = new StrID_F(1533, 0);
        }
        public static class Lane_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1534, 1);
        }
        public static class Lane_added_
        {
            public static readonly StrID_F Dflt = new StrID_F(1535, 0);
        }
        public static class Lane_deleted_
        {
            public static readonly StrID_S Dflt = new StrID_S(1536, 0);
        }
        public static class Lane_inserted_
        {
            public static readonly StrID_S Dflt = new StrID_S(1537, 0);
        }
        public static class Lane_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1538, 0);
        }
        public static class Lighting_controller_assignment_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1539, 0);
        }
        public static class Lighting_controller_is_now_unassigned_
        {
            public static readonly StrID_S Dflt = new StrID_S(1540, 0);
        }
        public static class Lighting_Controller_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1541, 0);
        }
        public static class Mass
        {
            public static readonly StrID_F MassSensor = new StrID_F(1542, 0, 1);
        }
        public static class Mass_sensor_assignment_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1543, 0);
        }
        public static class Mass_sensor_is_now_unassigned_
        {
            public static readonly StrID_S Dflt = new StrID_S(1544, 0);
        }
        public static class Mass_Sensor_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1545, 0);
        }
        public static class Mass_sensor_renamed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1546, 0);
        }
        public static class Missing_hardware_
        {
            public static readonly StrID_S Dflt = new StrID_S(1547, 0);
        }
        public static class New_hardware_found_
        {
            public static readonly StrID_S Dflt = new StrID_S(1548, 0);
        }
        public static class New_Lane
        {
            public static readonly StrID_F Dflt = new StrID_F(1549, 0);
        }
        public static class New_lanes_appear_to_have_been_added_
        {
            public static readonly StrID_S Dflt = new StrID_S(1550, 0);
        }
        public static class Part_tracker_assignment_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1551, 0);
        }
        public static class Part_tracker_is_now_unassigned_
        {
            public static readonly StrID_S Dflt = new StrID_S(1552, 0);
        }
        public static class Part_Tracker
        {
            public static readonly StrID_F Dflt = new StrID_F(1553, 0);
        }
        public static class Part_Tracker_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1554, 0);
        }
        public static class Rediscover_New_Hardware
        {
            public static readonly StrID_F Dflt = new StrID_F(1555, 0);
        }
        public static class Rename
        {
            public static readonly StrID_F Dflt = new StrID_F(2923, 0);
        }
        public static class Rename_Camera
        {
            public static readonly StrID_F Dflt = new StrID_F(1556, 0);
        }
        public static class Rename_Lane
        {
            public static readonly StrID_F Dflt = new StrID_F(1557, 0);
        }
        public static class Rename_Mass_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(1558, 0);
        }
        public static class Replace_Inspection_Module
        {
            public static readonly StrID_F Dflt = new StrID_F(1559, 0);
        }
        public static class Swap_Camera
        {
            public static readonly StrID_F Dflt = new StrID_F(1560, 0);
        }
        public static class Swap_completed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1561, 0);
        }
        public static class Swap_Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1562, 0);
        }
        public static class Swap_Lighting_Controller
        {
            public static readonly StrID_F Dflt = new StrID_F(1563, 0);
        }
        public static class Swap_Mass_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(1564, 0);
        }
        public static class Swap_Part_Tracker
        {
            public static readonly StrID_F Dflt = new StrID_F(1565, 0);
        }
        public static class System
        {
            /// <summary>
            /// ContentTypeMain has its own id; the other three fields are contexts 1 to 3 of a
            /// single id.
            /// </summary>
            public static readonly StrID_F ContentTypeMain = new StrID_F(5609, 0, 1);
            public static readonly StrID_F Discovery = new StrID_F(1566, 0, 1);
            public static readonly StrID_F Lane = new StrID_F(1566, 0, 2);
            public static readonly StrID_F ContentType = new StrID_F(1566, 0, 3);
        }
        public static class System_Menu
        {
            public static readonly StrID_F Discovery = new StrID_F(1567, 0, 1);
        }
        public static class This_appears_to_be_a_new_system_
        {
            public static readonly StrID_S Dflt = new StrID_S(1568, 0);
        }
        public static class Tools_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1569, 0);
        }
        public static class Unassign_Camera
        {
            public static readonly StrID_F Dflt = new StrID_F(1570, 0);
        }
        public static class Unassign_Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1571, 0);
        }
        public static class Unassign_Lighting_Controller
        {
            public static readonly StrID_F Dflt = new StrID_F(1572, 0);
        }
        public static class Unassign_Mass_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(1573, 0);
        }
        public static class Unassign_Part_Tracker
        {
            public static readonly StrID_F Dflt = new StrID_F(1574, 0);
        }
        public static class Unassigned_Devices
        {
            public static readonly StrID_F Dflt = new StrID_F(1575, 0);
        }
        public static class Wizard_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1576, 0);
        }
        public static class A_sensor_with_the_name_R0_already_exists_on_the_lane_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1577, 2);
        }
        public static class A_sensor_with_the_name_R0_already_exists_on_this_lane_
        {
            /// <summary>
            /// One placeholder; the lane variant above needs two.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1578, 1);
        }
        public static class A_sensor_with_the_name_R0_already_exists_in_the_module_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1579, 2);
        }
        public static class A_sensor_with_the_name_R0_already_exists_in_this_module_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1580, 1);
        }
        public static class A_sensor_with_the_name_R0_already_exists_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1581, 1);
        }
        public static class A_lane_with_the_name_R0_already_exists_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1582, 1);
        }
        public static class Application_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(1583, 0);
        }
        public static class Select_an_application_type_
        {
            public static readonly StrID_S Dflt = new StrID_S(1584, 0);
        }
        public static class Camera_Image_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(1585, 0);
        }
        public static class Select_an_image_type_for_this_camera_
        {
            public static readonly StrID_S Dflt = new StrID_S(1586, 0);
        }
        public static class Welcome_to_Discovery_The_tree_at_the_left_shows_the_system_configuration_Unassigned_hardware_devices_are_shown_in_red_Missing_hardware_devices_are_shown_in_orange_Use_the_buttons_below_or_right_click_on_items_in_the_tree_to_configure_the_system_When_you_are_done_click_on_the_OK_button_below_
        {
            public static readonly StrID_S Dflt = new StrID_S(1587, 0);
        }
        public static class Which_Inspection_Module_
        {
            public static readonly StrID_S Dflt = new StrID_S(1588, 0);
        }
        public static class Create_Support_Package
        {
            public static readonly StrID_F Dflt = new StrID_F(1589, 0);
        }
        public static class Help_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(1590, 0);
        }
        public static class Remote_Support
        {
            public static readonly StrID_F Dflt = new StrID_F(1591, 0);
        }
        /// <summary>
        /// The words of the earlier welcome text, split over three nested class names. The id sits
        /// in the innermost class and differs from the one-class version's id.
        /// </summary>
        public static class Welcome_to_Discovery_The_tree_at_the_left_shows_the_system_configuration_Unassigned_hardware_devices_
        {
            public static class are_shown_in_red_Missing_hardware_devices_are_shown_in_orange_Use_the_buttons_below_or_right_click_on_
            {
                public static class items_in_the_tree_to_configure_the_system_When_you_are_done_click_on_the_OK_button_below_
                {
                    public static readonly StrID_S Dflt = new StrID_S(1592, 0);
                }
            }
        }
        public static class Swap_only_works_on_assigned_hardware_Just_use_R0_to_change_with_unassigned_hardware_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1593, 1);
        }
        public static class Assign
        {
            /// <summary>
            /// One id in contexts 1 and 2.
            /// </summary>
            public static readonly StrID_F HardwareCommand = new StrID_F(1594, 0, 1);
            public static readonly StrID_F LightingArrayZone = new StrID_F(1594, 0, 2);
        }
        public static class Can_t_Swap_Unassigned_Hardware
        {
            public static readonly StrID_F Dflt = new StrID_F(1595, 0);
        }
        public static class Can_only_swap_hardware_devices_that_are_the_same_type_
        {
            public static readonly StrID_S Dflt = new StrID_S(1596, 0);
        }
        public static class Not_a_Part_Tracker
        {
            public static readonly StrID_F Dflt = new StrID_F(1597, 0);
        }
        public static class Not_a_Camera
        {
            public static readonly StrID_F Dflt = new StrID_F(1598, 0);
        }
        public static class Not_a_Lighting_Controller
        {
            public static readonly StrID_F Dflt = new StrID_F(1599, 0);
        }
        public static class Not_a_Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1600, 0);
        }
        public static class Not_a_Mass_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(1601, 0);
        }
        public static class R0
        {
            /// <summary>
            /// One placeholder and no other text. MsgFList_ItemList.AddLine uses it to turn a lone
            /// value into a message.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(7023, 1);
        }
        public static class Part_Tracker_R0
        {
            /// <summary>
            /// One placeholder; the three entries after it follow the same form.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(7024, 1);
        }
        public static class Mass_R0
        {
            public static readonly StrID_F Dflt = new StrID_F(1604, 1);
        }
        public static class Focus_R0
        {
            public static readonly StrID_F Dflt = new StrID_F(1605, 1);
        }
        public static class Lighting_Controller_R0
        {
            public static readonly StrID_F Dflt = new StrID_F(1606, 1);
        }
        public static class Are_you_sure_you_want_to_delete_the_lane_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1607, 1);
        }
        public static class Are_you_sure_you_want_to_delete_the_inspection_module_R0_from_lane_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1608, 2);
        }
        public static class Do_you_want_to_discard_your_changes_to_module_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1609, 1);
        }
        public static class Discard_All_Changes_
        {
            public static readonly StrID_S Dflt = new StrID_S(1610, 0);
        }
        public static class Rename_the_sensor_
        {
            public static readonly StrID_S Dflt = new StrID_S(1612, 0);
        }
        public static class Focus_Device_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1613, 1);
        }
        public static class Inspection_Module_Wizard
        {
            public static readonly StrID_F Dflt = new StrID_F(1614, 0);
        }
        public static class Module_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1615, 0);
        }
        public static class Select_the_device_to_use_as_this_sensor_s_focus_device_
        {
            public static readonly StrID_S Dflt = new StrID_S(1616, 0);
        }
        public static class Select_the_device_to_use_as_this_module_s_lighting_controller_
        {
            public static readonly StrID_S Dflt = new StrID_S(1617, 0);
        }
        public static class Select_the_device_to_use_as_this_sensor_
        {
            public static readonly StrID_S Dflt = new StrID_S(1618, 0);
        }
        public static class Sensor_R0
        {
            /// <summary>
            /// The constructor arguments read id, placeholder count, context: here one placeholder
            /// in context 1.
            /// </summary>
            public static readonly StrID_F Generic = new StrID_F(1619, 1, 1);
        }
        public static class Sensor_Name_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1620, 1);
        }
        public static class _2_minus_Channel_Part_Tracker
        {
            public static readonly StrID_F Dflt = new StrID_F(1621, 0);
        }
        public static class _8_minus_Channel_Part_Tracker
        {
            public static readonly StrID_F Dflt = new StrID_F(1622, 0);
        }
        public static class Correlation
        {
            public static readonly StrID_F MachinePart = new StrID_F(1623, 0, 1);
        }
        public static class Enable_Correlation
        {
            public static readonly StrID_F MachinePart = new StrID_F(1624, 0, 1);
        }
        public static class Rename_the_lane_
        {
            public static readonly StrID_S Dflt = new StrID_S(1625, 0);
        }
        public static class Lane_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1626, 0);
        }
        public static class Lane_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1627, 0);
        }
        public static class Lane_Wizard
        {
            public static readonly StrID_F Dflt = new StrID_F(1628, 0);
        }
        public static class Part_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(1629, 0);
        }
        public static class Rejectors
        {
            public static readonly StrID_F Setup = new StrID_F(1630, 0, 1);
        }
        public static class Select_the_device_to_use_as_this_lane_s_part_tracker_
        {
            public static readonly StrID_S Dflt = new StrID_S(1631, 0);
        }
        public static class Select_a_part_type_for_this_lane_
        {
            public static readonly StrID_S Dflt = new StrID_S(1632, 0);
        }
        public static class Select_the_number_of_rejectors_for_this_lane_
        {
            public static readonly StrID_S Dflt = new StrID_S(1633, 0);
        }
        public static class Specify_if_this_lane_uses_machine_part_correlation_
        {
            public static readonly StrID_S Dflt = new StrID_S(1634, 0);
        }
        public static class R0_Upper
        {
            /// <summary>
            /// One placeholder in context 1; the Middle and Bottom entries below have the same
            /// form.
            /// </summary>
            public static readonly StrID_F Tunnel = new StrID_F(1635, 1, 1);
        }
        public static class R0_Middle
        {
            public static readonly StrID_F Tunnel = new StrID_F(1636, 1, 1);
        }
        public static class R0_Bottom
        {
            public static readonly StrID_F Tunnel = new StrID_F(1637, 1, 1);
        }
        public static class Array
        {
            public static readonly StrID_F Lighting = new StrID_F(1638, 0, 1);
        }
        public static class Array_Name
        {
            public static readonly StrID_F Lighting = new StrID_F(1639, 0, 1);
        }
        public static class Array_Type
        {
            public static readonly StrID_F Lighting = new StrID_F(1640, 0, 1);
        }
        public static class Assign_Sequential_Outputs
        {
            public static readonly StrID_F Dflt = new StrID_F(1641, 0);
        }
        public static class Back
        {
            public static readonly StrID_F LightingArray = new StrID_F(1642, 0, 1);
        }
        public static class Base
        {
            public static readonly StrID_F Bottle = new StrID_F(1643, 0, 1);
        }
        public static class Board_R0
        {
            /// <summary>
            /// One placeholder, context 1.
            /// </summary>
            public static readonly StrID_F Lighting = new StrID_F(1644, 1, 1);
        }
        public static class Board_Assignment
        {
            public static readonly StrID_F Lighting = new StrID_F(1645, 0, 1);
        }
        public static class Bottom
        {
            public static readonly StrID_F LightingArray = new StrID_F(1646, 0, 1);
        }
        public static class Calibration
        {
            /// <summary>
            /// ScaleCalibration has its own id; Camera and MultiZonePartTracking are contexts 1 and
            /// 2 of another id.
            /// </summary>
            public static readonly StrID_F ScaleCalibration = new StrID_F(2372, 0, 1);
            public static readonly StrID_F Camera = new StrID_F(1647, 0, 1);
            public static readonly StrID_F MultiZonePartTracking = new StrID_F(1647, 0, 2);
        }
        public static class ChromaPulse_Camera_Lighting_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1648, 0);
        }
        public static class Clear_All
        {
            /// <summary>
            /// Contexts 1 and 2 of one id.
            /// </summary>
            public static readonly StrID_F Colors = new StrID_F(1649, 0, 1);
            public static readonly StrID_F Alarms = new StrID_F(1649, 0, 2);
        }
        public static class Clear_All_Assignments
        {
            public static readonly StrID_F Lighting = new StrID_F(1650, 0, 1);
        }
        public static class Clear_Row
        {
            public static readonly StrID_F Color = new StrID_F(1651, 0, 1);
        }
        public static class COLOR_LETTER_Blue_B_
        {
            public static readonly StrID_S Dflt = new StrID_S(1652, 0);
        }
        public static class COLOR_LETTER_CustomInvisible_C_
        {
            public static readonly StrID_S Dflt = new StrID_S(1653, 0);
        }
        public static class COLOR_LETTER_Green_G_
        {
            public static readonly StrID_S Dflt = new StrID_S(1654, 0);
        }
        public static class COLOR_LETTER_MidIR_M_
        {
            public static readonly StrID_S Dflt = new StrID_S(1655, 0);
        }
        public static class COLOR_LETTER_NearIR_N_
        {
            public static readonly StrID_S Dflt = new StrID_S(1656, 0);
        }
        public static class COLOR_LETTER_Red_R_
        {
            public static readonly StrID_S Dflt = new StrID_S(1657, 0);
        }
        public static class COLOR_LETTER_UV_U_
        {
            public static readonly StrID_S Dflt = new StrID_S(1658, 0);
        }
        public static class COLOR_LETTER_White_W_
        {
            public static readonly StrID_S Dflt = new StrID_S(1659, 0);
        }
        public static class Edit_Preset
        {
            public static readonly StrID_F HardwareConfiguration = new StrID_F(1660, 0, 1);
        }
        public static class Edit_Presets_Module
        {
            public static readonly StrID_F Dflt = new StrID_F(1661, 0);
        }
        public static class Editing_
        {
            public static readonly StrID_F Dflt = new StrID_F(1662, 0);
        }
        public static class Fill
        {
            public static readonly StrID_F Lighting = new StrID_F(1663, 0, 1);
        }
        public static class Use
        {
            public static readonly StrID_F LightingArray = new StrID_F(1664, 0, 1);
        }
        public static class Use_Focus_Device
        {
            public static readonly StrID_F Dflt = new StrID_F(1665, 0);
        }
        public static class inches
        {
            public static readonly StrID_F Unit = new StrID_F(1666, 0, 1);
        }
        public static class Lower
        {
            public static readonly StrID_F LightingArray = new StrID_F(1667, 0, 1);
        }
        public static class Max_Pulse_Duration
        {
            public static readonly StrID_F Dflt = new StrID_F(1668, 0);
        }
        public static class microseconds
        {
            public static readonly StrID_F Dflt = new StrID_F(1669, 0);
        }
        public static class Mid_Infrared
        {
            public static readonly StrID_F Dflt = new StrID_F(1670, 0);
        }
        public static class Mid_IR
        {
            public static readonly StrID_F Dflt = new StrID_F(1671, 0);
        }
        public static class Middle
        {
            public static readonly StrID_F LightingArray = new StrID_F(1672, 0, 1);
        }
        public static class Module
        {
            public static readonly StrID_F HardwareConfiguration = new StrID_F(1673, 0, 1);
        }
        public static class Module_Name
        {
            public static readonly StrID_F HardwareConfiguration = new StrID_F(1674, 0, 1);
        }
        public static class Name_must_not_exist_
        {
            public static readonly StrID_S Dflt = new StrID_S(1675, 0);
        }
        public static class Near_Infrared
        {
            public static readonly StrID_F Dflt = new StrID_F(1676, 0);
        }
        public static class Near_IR
        {
            public static readonly StrID_F Dflt = new StrID_F(1677, 0);
        }
        public static class New_Module
        {
            public static readonly StrID_F Dflt = new StrID_F(1678, 0);
        }
        public static class New_Preset
        {
            /// <summary>
            /// Contexts 1 and 2 of one id.
            /// </summary>
            public static readonly StrID_F HardwareConfiguration = new StrID_F(1679, 0, 1);
            public static readonly StrID_F HardwarConfigurationDefaultName = new StrID_F(1679, 0, 2);
        }
        public static class Non_minus_Visible
        {
            public static readonly StrID_F Colors = new StrID_F(1680, 0, 1);
        }
        public static class Non_minus_Visible_Colors
        {
            public static readonly StrID_F Dflt = new StrID_F(1681, 0);
        }
        public static class None
        {
            /// <summary>
            /// Three contexts of one id, numbered 1 to 3.
            /// </summary>
            public static readonly StrID_F LightingArrayType = new StrID_F(1682, 0, 1);
            public static readonly StrID_F FileSelection = new StrID_F(1682, 0, 2);
            public static readonly StrID_F Sensor = new StrID_F(1682, 0, 3);
        }
        public static class Number_of_Lighting_Controller_Boards
        {
            public static readonly StrID_F Dflt = new StrID_F(1683, 0);
        }
        public static class Number_of_Sensors
        {
            public static readonly StrID_F Dflt = new StrID_F(1684, 0);
        }
        public static class Number_of_Zones
        {
            /// <summary>
            /// Contexts 1 and 2 of one id.
            /// </summary>
            public static readonly StrID_F LightingArray = new StrID_F(1685, 0, 1);
            public static readonly StrID_F MultiZonePartTracking = new StrID_F(1685, 0, 2);
        }
        public static class Output_R0
        {
            /// <summary>
            /// One placeholder in context 1.
            /// </summary>
            public static readonly StrID_F LightingController = new StrID_F(1686, 1, 1);
        }
        public static class Preform
        {
            public static readonly StrID_F Dflt = new StrID_F(1687, 0);
        }
        public static class Reset
        {
            public static readonly StrID_F Settings = new StrID_F(1688, 0, 1);
        }
        public static class Save_As_New_Preset
        {
            public static readonly StrID_F HardwareConfiguration = new StrID_F(1689, 0, 1);
        }
        public static class Save_Preset
        {
            public static readonly StrID_F HardwareConfiguration = new StrID_F(1690, 0, 1);
        }
        public static class Selected_Color
        {
            public static readonly StrID_F Dflt = new StrID_F(1691, 0);
        }
        public static class Sensor_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1692, 0);
        }
        public static class Sensor_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(1693, 0);
        }
        public static class Set_All
        {
            public static readonly StrID_F Color = new StrID_F(1694, 0, 1);
        }
        public static class Set_Row
        {
            public static readonly StrID_F Color = new StrID_F(1695, 0, 1);
        }
        public static class Strobe_R0
        {
            /// <summary>
            /// One placeholder in context 1.
            /// </summary>
            public static readonly StrID_F LightingController = new StrID_F(1696, 1, 1);
        }
        public static class Ultraviolet
        {
            public static readonly StrID_F Dflt = new StrID_F(1697, 0);
        }
        public static class Upper
        {
            public static readonly StrID_F LightingArray = new StrID_F(1698, 0, 1);
        }
        public static class Upper_Ring
        {
            public static readonly StrID_F LightinArray = new StrID_F(1699, 0, 1);
        }
        public static class Use_Default_Values
        {
            public static readonly StrID_F Dflt = new StrID_F(1700, 0);
        }
        public static class Use_Normalization
        {
            public static readonly StrID_F Dflt = new StrID_F(1701, 0);
        }
        public static class UV
        {
            public static readonly StrID_F Dflt = new StrID_F(1702, 0);
        }
        public static class Visible
        {
            public static readonly StrID_F Colors = new StrID_F(1703, 0, 1);
        }
        public static class Visible_Colors
        {
            public static readonly StrID_F Dflt = new StrID_F(1704, 0);
        }
        public static class White
        {
            public static readonly StrID_F Dflt = new StrID_F(1705, 0);
        }
        public static class Another_module_with_the_same_name_already_exists_
        {
            public static readonly StrID_S Dflt = new StrID_S(1706, 0);
        }
        public static class The_existing_module_R0_only_differs_in_the_number_of_spaces_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1707, 1);
        }
        public static class The_existing_module_R0_only_differs_in_case_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1708, 1);
        }
        public static class Which_Lane_
        {
            public static readonly StrID_F Dflt = new StrID_F(1709, 0);
        }
        public static class Which_Sensor_
        {
            public static readonly StrID_S Dflt = new StrID_S(1710, 0);
        }
        public static class Hardware_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(7025, 1);
        }
        public static class Time_Stamp
        {
            public static readonly StrID_F Dflt = new StrID_F(1712, 0);
        }
        public static class Part_Program
        {
            public static readonly StrID_F ColumnCaption = new StrID_F(1713, 0, 1);
        }
        public static class Machine_Part_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1714, 1);
        }
        public static class Part_Programs
        {
            public static readonly StrID_F Dflt = new StrID_F(1715, 0);
        }
        public static class Inspections
        {
            public static readonly StrID_F Dflt = new StrID_F(1716, 0);
        }
        public static class N_A
        {
            public static readonly StrID_F Dflt = new StrID_F(1717, 0);
        }
        public static class No_Data
        {
            public static readonly StrID_F Dflt = new StrID_F(1718, 0);
        }
        public static class NT
        {
            public static readonly StrID_F Mass = new StrID_F(1719, 0, 1);
        }
        public static class grams
        {
            public static readonly StrID_F Dflt = new StrID_F(1720, 0);
        }
        public static class Value
        {
            public static readonly StrID_F Dflt = new StrID_F(1721, 0);
        }
        public static class Password
        {
            public static readonly StrID_F Dflt = new StrID_F(1722, 0);
        }
        public static class User_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1723, 0);
        }
        public static class Biometric_Login
        {
            public static readonly StrID_F Dflt = new StrID_F(1725, 0);
        }
        public static class Invalid_Password
        {
            public static readonly StrID_F Dflt = new StrID_F(1726, 0);
        }
        public static class Login
        {
            public static readonly StrID_F Dflt = new StrID_F(1727, 0);
        }
        /// <summary>
        /// Three fields of one id, all with two placeholders: Dflt has no context, and the other
        /// two have contexts 1 and 2.
        /// </summary>
        public static class R0_R1
        {
            public static readonly StrID_F WideRange = new StrID_F(1728, 2, 1);
            public static readonly StrID_F Dflt = new StrID_F(1728, 2);
            public static readonly StrID_F GroupColonName = new StrID_F(1728, 2, 2);
        }
        /// <summary>
        /// Five contexts, 1 to 5, of one id, each with one placeholder.
        /// </summary>
        public static class _R0_
        {
            public static readonly StrID_F HighlightedNumber = new StrID_F(1729, 1, 1);
            public static readonly StrID_F Parens = new StrID_F(1729, 1, 2);
            public static readonly StrID_F Brackets = new StrID_F(1729, 1, 3);
            public static readonly StrID_F SingleQuoted = new StrID_F(1729, 1, 4);
            public static readonly StrID_F DoubleQuoted = new StrID_F(1729, 1, 5);
        }
        /// <summary>
        /// Two different ids that spell this text, each in context 1 with two placeholders.
        /// </summary>
        public static class R0_x_R1
        {
            public static readonly StrID_F RegionSize = new StrID_F(3879, 2, 1);
            public static readonly StrID_F RectangularDimension = new StrID_F(1730, 2, 1);
        }
        public static class Cancel
        {
            public static readonly StrID_F Dflt = new StrID_F(1731, 0);
        }
        public static class Cancelling_
        {
            public static readonly StrID_F Dflt = new StrID_F(1602, 0);
        }
        public static class Cancelled
        {
            public static readonly StrID_F Dflt = new StrID_F(1603, 0);
        }
        public static class Do_you_really_want_to_exit_
        {
            public static readonly StrID_S Dflt = new StrID_S(1734, 0);
        }
        public static class Confirm_Delete_All
        {
            public static readonly StrID_F Dflt = new StrID_F(1735, 0);
        }
        public static class File_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1736, 0);
        }
        public static class Permissions
        {
            public static readonly StrID_F TitleCaption = new StrID_F(1738, 0, 1);
        }
        public static class Help
        {
            public static readonly StrID_F Dflt = new StrID_F(1739, 0);
        }
        public static class Lane_Setup
        {
            public static readonly StrID_F Dflt = new StrID_F(1740, 0);
        }
        public static class Configure
        {
            public static readonly StrID_F Dflt = new StrID_F(1741, 0);
        }
        public static class Export
        {
            public static readonly StrID_F File = new StrID_F(1742, 0, 1);
        }
        public static class Gather_Information
        {
            public static readonly StrID_F Dflt = new StrID_F(1743, 0);
        }
        public static class Support_Packaging
        {
            public static readonly StrID_F Dflt = new StrID_F(1744, 0);
        }
        public static class Phone_USA_440_498_2600
        {
            public static readonly StrID_F Dflt = new StrID_F(1745, 0);
        }
        public static class Fax_USA_440_498_9679
        {
            public static readonly StrID_F Dflt = new StrID_F(1746, 0);
        }
        public static class e_mail_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1747, 1);
        }
        public static class Gather_System_Information
        {
            public static readonly StrID_F Dflt = new StrID_F(1748, 0);
        }
        public static class Please_use_this_field_to_give_additional_information_on_your_problem_
        {
            public static readonly StrID_S Dflt = new StrID_S(1749, 0);
        }
        public static class Package_stored_in_
        {
            public static readonly StrID_S Dflt = new StrID_S(1750, 0);
        }
        public static class Copy_To_
        {
            public static readonly StrID_F File = new StrID_F(1751, 0, 1);
        }
        /// <summary>
        /// Dflt has no context; PartProgramName is context 1 of the same id.
        /// </summary>
        public static class Copy
        {
            public static readonly StrID_F Dflt = new StrID_F(1752, 0);
            public static readonly StrID_F PartProgramName = new StrID_F(1752, 0, 1);
        }
        public static class Done_OK_
        {
            public static readonly StrID_F Dflt = new StrID_F(1753, 0);
        }
        public static class Preparing_
        {
            public static readonly StrID_F Dflt = new StrID_F(1754, 0);
        }
        public static class Packing_
        {
            public static readonly StrID_F SupportPackage = new StrID_F(1755, 0, 1);
        }
        public static class USA
        {
            public static readonly StrID_F Dflt = new StrID_F(1756, 0);
        }
        public static class Package_file_was_not_created_
        {
            public static readonly StrID_S Dflt = new StrID_S(1757, 0);
        }
        public static class Packaging_failed_and_information_may_be_missing_
        {
            public static readonly StrID_S Dflt = new StrID_S(1758, 0);
        }
        public static class Copy_To_folder_not_found_
        {
            public static readonly StrID_S Dflt = new StrID_S(1759, 0);
        }
        public static class No_folder_selected
        {
            public static readonly StrID_F Dflt = new StrID_F(1760, 0);
        }
        public static class Can_t_copy_Source_file_does_not_exist_You_must_perform_the_pack_step_first_
        {
            public static readonly StrID_S Dflt = new StrID_S(1761, 0);
        }
        public static class Can_t_copy_Directory_does_not_exist_
        {
            public static readonly StrID_S Dflt = new StrID_S(1762, 0);
        }
        public static class File_R0_was_successfully_copied_to_folder_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1763, 2);
        }
        public static class Failed_to_copy_Message_R0_
        {
            /// <summary>
            /// A StrID_S with one placeholder in context 1, named File after that context.
            /// </summary>
            public static readonly StrID_S File = new StrID_S(1764, 1, 1);
        }
        public static class Copy_Failed
        {
            public static readonly StrID_F File = new StrID_F(1765, 0, 1);
        }
        public static class Copy_Succeeded
        {
            public static readonly StrID_F File = new StrID_F(1766, 0, 1);
        }
        public static class Show_Slider
        {
            public static readonly StrID_F Dflt = new StrID_F(1767, 0);
        }
        public static class Show_Numeric_Text_Entry
        {
            public static readonly StrID_F Dflt = new StrID_F(1768, 0);
        }
        /// <summary>
        /// Contexts 1 and 2 of one id.
        /// </summary>
        public static class After
        {
            public static readonly StrID_F ChangeLog = new StrID_F(1769, 0, 1);
            public static readonly StrID_F ImageTransform = new StrID_F(1769, 0, 2);
        }
        /// <summary>
        /// Contexts 1 and 2 of one id.
        /// </summary>
        public static class Before
        {
            public static readonly StrID_F ChangeLog = new StrID_F(1770, 0, 1);
            public static readonly StrID_F ImageTransform = new StrID_F(1770, 0, 2);
        }
        public static class Parameter
        {
            public static readonly StrID_F Dflt = new StrID_F(1771, 0);
        }
        public static class Parameter_Information
        {
            public static readonly StrID_F Dflt = new StrID_F(1772, 0);
        }
        public static class User
        {
            public static readonly StrID_F Table = new StrID_F(1773, 0, 1);
        }
        public static class Undefined_Part_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(1774, 0);
        }
        /// <summary>
        /// Dflt and context 1 of the same id.
        /// </summary>
        public static class Machine_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(1775, 0);
            public static readonly StrID_F BMID = new StrID_F(1775, 0, 1);
        }
        public static class Rejector_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1877, 1);
        }
        public static class All_Sensors
        {
            public static readonly StrID_F Dflt = new StrID_F(1846, 0);
        }
        public static class You_don_t_have_permission_to_do_this_
        {
            public static readonly StrID_S Dflt = new StrID_S(1777, 0);
        }
        public static class Permission_Required
        {
            public static readonly StrID_F Dflt = new StrID_F(1778, 0);
        }
        public static class Machine_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1779, 0);
        }
        public static class Page_R0
        {
            /// <summary>
            /// One placeholder, context 1.
            /// </summary>
            public static readonly StrID_F Printed = new StrID_F(1780, 1, 1);
        }
        public static class Invalid_Printer_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1781, 1);
        }
        public static class Printing_failed_for_printer_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1782, 1);
        }
        public static class Camera_Resolution_R0_x_R1_R2
        {
            /// <summary>
            /// Three placeholders: R0 and R1 around the x, then R2.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1783, 3);
        }
        public static class Color
        {
            public static readonly StrID_F Dflt = new StrID_F(1784, 0);
        }
        public static class Monochrome
        {
            public static readonly StrID_F Dflt = new StrID_F(1785, 0);
        }
        public static class Alarm_Enabled
        {
            public static readonly StrID_F Dflt = new StrID_F(1786, 0);
        }
        public static class Alarm_Digital_Outputs
        {
            public static readonly StrID_F Dflt = new StrID_F(1787, 0);
        }
        public static class Audible_Enabled
        {
            public static readonly StrID_F Alarm = new StrID_F(1788, 0, 1);
        }
        public static class Consecutive_Triggers
        {
            public static readonly StrID_F Alarm = new StrID_F(1789, 0, 1);
        }
        public static class Details
        {
            public static readonly StrID_F Dflt = new StrID_F(1790, 0);
        }
        public static class Disable_All_Alarms
        {
            public static readonly StrID_F Dflt = new StrID_F(1791, 0);
        }
        public static class Sample_Size
        {
            public static readonly StrID_F Dflt = new StrID_F(1792, 0);
        }
        public static class Selected_Alarm
        {
            public static readonly StrID_F Dflt = new StrID_F(1793, 0);
        }
        public static class Trigger_percent_
        {
            public static readonly StrID_S Dflt = new StrID_S(1794, 0);
        }
        public static class Trigger_thousands_
        {
            public static readonly StrID_S Dflt = new StrID_S(1795, 0);
        }
        public static class Visual_Enabled
        {
            public static readonly StrID_F Alarm = new StrID_F(1796, 0, 1);
        }
        /// <summary>
        /// A StrID_S in two contexts, 1 and 2.
        /// </summary>
        public static class Why_Disabled_
        {
            public static readonly StrID_S Bits = new StrID_S(1797, 0, 1);
            public static readonly StrID_S Inspection = new StrID_S(1797, 0, 2);
        }
        public static class Source
        {
            public static readonly StrID_F Conflict = new StrID_F(1798, 0, 1);
        }
        public static class Calibration_for_Camera_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1799, 1);
        }
        public static class Reset_Scale
        {
            public static readonly StrID_F Dflt = new StrID_F(1800, 0);
        }
        public static class Calibration_Scale
        {
            public static readonly StrID_F Dflt = new StrID_F(1801, 0);
        }
        public static class Calibration_Units
        {
            public static readonly StrID_F Dflt = new StrID_F(1802, 0);
        }
        public static class Blue_Gain
        {
            public static readonly StrID_F Dflt = new StrID_F(1803, 0);
        }
        public static class Camera_Gain_and_Offset
        {
            public static readonly StrID_F Dflt = new StrID_F(1804, 0);
        }
        /// <summary>
        /// Contexts 1 and 2 of one id.
        /// </summary>
        public static class Gain
        {
            public static readonly StrID_F Camera = new StrID_F(1805, 0, 1);
            public static readonly StrID_F ColorEnhancment = new StrID_F(1805, 0, 2);
        }
        public static class Immediate
        {
            public static readonly StrID_F Image = new StrID_F(1806, 0, 1);
        }
        public static class Green_Gain
        {
            public static readonly StrID_F Dflt = new StrID_F(1807, 0);
        }
        /// <summary>
        /// Contexts 1 and 2 of one id.
        /// </summary>
        public static class Offset
        {
            public static readonly StrID_F Camera = new StrID_F(1808, 0, 1);
            public static readonly StrID_F MachinePartCorrelation = new StrID_F(1808, 0, 2);
        }
        public static class Red_Gain
        {
            public static readonly StrID_F Dflt = new StrID_F(1809, 0);
        }
        public static class Run
        {
            public static readonly StrID_F Images = new StrID_F(1810, 0, 1);
        }
        public static class Single_Snap
        {
            public static readonly StrID_F Dflt = new StrID_F(1811, 0);
        }
        public static class Stop
        {
            public static readonly StrID_F Images = new StrID_F(1812, 0, 1);
        }
        public static class White_Balance
        {
            public static readonly StrID_F Dflt = new StrID_F(1813, 0);
        }
        public static class Change_Currency_Units
        {
            public static readonly StrID_F Dflt = new StrID_F(1815, 0);
        }
        public static class Cost_Per_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(1814, 0);
        }
        public static class This_change_will_apply_to_all_part_programs_
        {
            public static readonly StrID_S Dflt = new StrID_S(1816, 0);
        }
        public static class Enable_Defect_Database_Lane_
        {
            public static readonly StrID_S Dflt = new StrID_S(1817, 0);
        }
        public static class Defect_Database
        {
            public static readonly StrID_F Dflt = new StrID_F(1818, 0);
        }
        public static class ms
        {
            public static readonly StrID_F Unit = new StrID_F(1819, 0, 1);
        }
        public static class Name
        {
            public static readonly StrID_F Dflt = new StrID_F(1820, 0);
        }
        public static class Offline_Only
        {
            public static readonly StrID_F Dflt = new StrID_F(1821, 0);
        }
        public static class Distance
        {
            public static readonly StrID_F Offset = new StrID_F(1822, 0, 1);
        }
        public static class R0_X
        {
            /// <summary>
            /// One placeholder, context 1.
            /// </summary>
            public static readonly StrID_F MultiplyTimes = new StrID_F(1823, 1, 1);
        }
        public static class SET_LABEL_A_
        {
            /// <summary>
            /// A third kind, StrID_Symbol, built like the others from an id and a placeholder
            /// count.
            /// </summary>
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(1824, 0);
        }
        public static class SET_LABEL_B_
        {
            /// <summary>
            /// Also a StrID_Symbol, with no placeholders.
            /// </summary>
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(1825, 0);
        }
        public static class Add_All_to_Group
        {
            public static readonly StrID_F Dflt = new StrID_F(1826, 0);
        }
        public static class Back_To_Camera_Lighting
        {
            public static readonly StrID_F Dflt = new StrID_F(1827, 0);
        }
        public static class By_Overall_Color
        {
            public static readonly StrID_F Dflt = new StrID_F(1828, 0);
        }
        public static class By_Section
        {
            public static readonly StrID_F Dflt = new StrID_F(1829, 0);
        }
        public static class ChromaPulse_Light_Settings
        {
            public static readonly StrID_F Dflt = new StrID_F(1830, 0);
        }
        public static class Color_Control
        {
            public static readonly StrID_F Dflt = new StrID_F(1831, 0);
        }
        public static class Equal_percent_
        {
            public static readonly StrID_S Dflt = new StrID_S(1832, 0);
        }
        public static class Incremental_Mode_
        {
            public static readonly StrID_S Dflt = new StrID_S(1833, 0);
        }
        public static class Multiplier
        {
            public static readonly StrID_F Dflt = new StrID_F(1834, 0);
        }
        public static class Non_minus_Visible_percent_
        {
            public static readonly StrID_S Dflt = new StrID_S(1835, 0);
        }
        public static class Numeric_Entry
        {
            public static readonly StrID_F Dflt = new StrID_F(1836, 0);
        }
        public static class Overall_Control_percent_
        {
            public static readonly StrID_S Dflt = new StrID_S(1837, 0);
        }
        public static class Pick
        {
            public static readonly StrID_F Dflt = new StrID_F(1838, 0);
        }
        public static class Pixel_Smear
        {
            public static readonly StrID_F Dflt = new StrID_F(1839, 0);
        }
        public static class Proportional_percent_
        {
            public static readonly StrID_S IntensityAdjustment = new StrID_S(1840, 0, 1);
        }
        public static class Remove_All_From_Group
        {
            public static readonly StrID_F Dflt = new StrID_F(1841, 0);
        }
        public static class Reset_All
        {
            public static readonly StrID_F Dflt = new StrID_F(1842, 0);
        }
        public static class Set_Delays
        {
            public static readonly StrID_F Dflt = new StrID_F(1843, 0);
        }
        public static class Visible_percent_
        {
            public static readonly StrID_S Dflt = new StrID_S(1844, 0);
        }
        public static class Zones_percent_
        {
            public static readonly StrID_S Dflt = new StrID_S(1845, 0);
        }
        public static class Heartbeat_Interval_parts_
        {
            public static readonly StrID_S Dflt = new StrID_S(1847, 0);
        }
        public static class Image_Display_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1848, 0);
        }
        public static class Show_Correlation_Values_in_Images
        {
            public static readonly StrID_F Dflt = new StrID_F(1849, 0);
        }
        public static class Current_Part_Programs
        {
            public static readonly StrID_F Dflt = new StrID_F(1850, 0);
        }
        public static class Disk
        {
            public static readonly StrID_F ImportExport = new StrID_F(1851, 0, 1);
        }
        public static class Drive_does_not_exist_
        {
            public static readonly StrID_S Dflt = new StrID_S(1852, 0);
        }
        public static class Folder_can_t_be_read_from_or_written_to_
        {
            public static readonly StrID_S Dflt = new StrID_S(1853, 0);
        }
        public static class Folder_does_not_exist_
        {
            public static readonly StrID_S Dflt = new StrID_S(1854, 0);
        }
        public static class Folder_is_read_minus_only_
        {
            public static readonly StrID_S Dflt = new StrID_S(1855, 0);
        }
        public static class Folder_is_write_minus_only_
        {
            public static readonly StrID_S Dflt = new StrID_S(1856, 0);
        }
        public static class Import_or_Export_Part_Programs
        {
            public static readonly StrID_F Dflt = new StrID_F(1857, 0);
        }
        public static class Select_All
        {
            public static readonly StrID_F PartPrograms = new StrID_F(1858, 0, 1);
        }
        public static class Cannot_export_to_the_selected_folder_it_does_not_exist_and_cannot_be_created_
        {
            public static readonly StrID_S Dflt = new StrID_S(1859, 0);
        }
        public static class Folder_can_t_be_created_
        {
            public static readonly StrID_S Dflt = new StrID_S(1860, 0);
        }
        public static class Cannot_export_to_the_selected_drive_it_does_not_exist_
        {
            public static readonly StrID_S Dflt = new StrID_S(1861, 0);
        }
        public static class A_non_minus_recoverable_error_occured_attempting_to_import_the_part_prgram_
        {
            public static readonly StrID_S Dflt = new StrID_S(1862, 0);
        }
        public static class The_part_program_will_not_be_imported_
        {
            public static readonly StrID_S Dflt = new StrID_S(1863, 0);
        }
        public static class Zone
        {
            public static readonly StrID_F LightingArray = new StrID_F(1864, 0, 1);
        }
        public static class Zone_Delays
        {
            public static readonly StrID_F Lighting = new StrID_F(1865, 0, 1);
        }
        /// <summary>
        /// Two different ids in one class, neither with a context number.
        /// </summary>
        public static class Diagnostics
        {
            public static readonly StrID_F Dflt = new StrID_F(1868, 0);
            public static readonly StrID_F Category = new StrID_F(1501, 0);
        }
        public static class Debugging
        {
            public static readonly StrID_F Dflt = new StrID_F(1869, 0);
        }
        public static class Edit
        {
            public static readonly StrID_F Dflt = new StrID_F(1870, 0);
        }
        public static class Hz
        {
            public static readonly StrID_F Dflt = new StrID_F(1871, 0);
        }
        public static class Last_Reset
        {
            public static readonly StrID_F Dflt = new StrID_F(1872, 0);
        }
        public static class MPR0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1873, 1);
        }
        public static class Tools
        {
            public static readonly StrID_F Dflt = new StrID_F(1874, 0);
        }
        public static class Type
        {
            public static readonly StrID_F MultiZoneZone = new StrID_F(1875, 0, 1);
        }
        public static class Part_minus_Present_Disable
        {
            public static readonly StrID_F Dflt = new StrID_F(1876, 0);
        }
        public static class Select_Rejector
        {
            public static readonly StrID_F Dflt = new StrID_F(1878, 0);
        }
        public static class Start
        {
            public static readonly StrID_F Dflt = new StrID_F(1879, 0);
        }
        public static class Statistics_Grid_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1880, 0);
        }
        public static class Use_Error_Limit
        {
            public static readonly StrID_F Dflt = new StrID_F(1881, 0);
        }
        public static class Use_Warning_Limit
        {
            public static readonly StrID_F Dflt = new StrID_F(1882, 0);
        }
        public static class Rejecting_for_sensor_R0_id_eq_R1_changed_from_R2_to_R3_
        {
            /// <summary>
            /// Four placeholders, R0 to R3, so four arguments are needed.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1883, 4);
        }
        public static class Lane_reject_changed_from_R0_to_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1884, 2);
        }
        public static class Sensor_R0_Number_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1890, 2);
        }
        public static class RetroSpec_Inspection_Editor
        {
            public static readonly StrID_F Dflt = new StrID_F(1891, 0);
        }
        public static class Measure
        {
            public static readonly StrID_F Measurement = new StrID_F(1892, 0, 1);
        }
        public static class Limits
        {
            public static readonly StrID_F Inspection = new StrID_F(1893, 0, 1);
        }
        public static class Units
        {
            public static readonly StrID_F Dflt = new StrID_F(1894, 0);
        }
        public static class R0_percent_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1895, 1);
        }
        public static class Standard_Deviation
        {
            public static readonly StrID_F Dflt = new StrID_F(1896, 0);
        }
        public static class Exit_System
        {
            public static readonly StrID_F Dflt = new StrID_F(2907, 0);
        }
        public static class Continuous
        {
            public static readonly StrID_F SimulationMode = new StrID_F(1898, 0, 1);
        }
        public static class Current_Time
        {
            public static readonly StrID_F Dflt = new StrID_F(1899, 0);
        }
        public static class Lane_Detail_Report
        {
            public static readonly StrID_F Dflt = new StrID_F(1900, 0);
        }
        public static class Lane_Summary
        {
            public static readonly StrID_F Dflt = new StrID_F(1901, 0);
        }
        public static class Lane_Summary_Report
        {
            public static readonly StrID_F Dflt = new StrID_F(1902, 0);
        }
        public static class No_Part_Program_Loaded
        {
            public static readonly StrID_F Dflt = new StrID_F(1903, 0);
        }
        public static class Overall
        {
            public static readonly StrID_F Statistics = new StrID_F(1904, 0, 1);
        }
        public static class percent
        {
            public static readonly StrID_F Unit = new StrID_F(1905, 0, 1);
        }
        public static class Save_Report_to_File
        {
            public static readonly StrID_F Dflt = new StrID_F(1906, 0);
        }
        public static class Count
        {
            public static readonly StrID_F DataSet = new StrID_F(1907, 0, 1);
        }
        public static class SYMBOL_SPC_R_
        {
            public static readonly StrID_S Dflt = new StrID_S(1908, 0);
        }
        public static class SYMBOL_SPC_S_
        {
            public static readonly StrID_S Dflt = new StrID_S(1909, 0);
        }
        public static class Series
        {
            public static readonly StrID_F Dflt = new StrID_F(1910, 0);
        }
        /// <summary>
        /// Two ids: TemplateSource has no context, and ListCaption is in context 1.
        /// </summary>
        public static class Show
        {
            public static readonly StrID_F TemplateSource = new StrID_F(2019, 0);
            public static readonly StrID_F ListCaption = new StrID_F(1911, 0, 1);
        }
        public static class Sigma
        {
            public static readonly StrID_F Dflt = new StrID_F(1912, 0);
        }
        public static class Trend
        {
            public static readonly StrID_F Dflt = new StrID_F(1913, 0);
        }
        public static class X_Bar
        {
            public static readonly StrID_F Dflt = new StrID_F(1914, 0);
        }
        public static class Group
        {
            public static readonly StrID_F Dflt = new StrID_F(1915, 0);
        }
        public static class Groups
        {
            public static readonly StrID_F Dflt = new StrID_F(1916, 0);
        }
        public static class Sensors
        {
            public static readonly StrID_F Dflt = new StrID_F(1917, 0);
        }
        public static class Lane_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1918, 1);
        }
        public static class Mass_Controller_Exception
        {
            public static readonly StrID_F Dflt = new StrID_F(2022, 0);
        }
        public static class System_R0_started_on_lane_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1929, 2);
        }
        public static class Build_changed_from_R0_to_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1930, 2);
        }
        public static class The_real_minus_time_process_for_lane_R0_failed_to_start_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1931, 1);
        }
        public static class Trend_Chart_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1932, 0);
        }
        public static class Time_per_Update_Trend_Point_in_minutes
        {
            public static readonly StrID_F Dflt = new StrID_F(1933, 0);
        }
        public static class Parts_per_Update_Trend_Point_
        {
            public static readonly StrID_S Dflt = new StrID_S(1934, 0);
        }
        public static class Currrency_Units
        {
            public static readonly StrID_F Dflt = new StrID_F(1935, 0);
        }
        public static class Number_of_Points
        {
            public static readonly StrID_F Dflt = new StrID_F(1936, 0);
        }
        public static class Correlation_Diagnostics
        {
            public static readonly StrID_F Dflt = new StrID_F(1937, 0);
        }
        public static class Encoder_Ticks
        {
            public static readonly StrID_F Dflt = new StrID_F(1938, 0);
        }
        public static class Do_you_want_to_apply_the_following_changes_to_the_system_
        {
            public static readonly StrID_S Dflt = new StrID_S(1939, 0);
        }
        public static class Applied_Results
        {
            public static readonly StrID_F Dflt = new StrID_F(1940, 0);
        }
        public static class Clear_Alarms_Interrupt
        {
            public static readonly StrID_F Dflt = new StrID_F(1941, 0);
        }
        public static class Clear_Statistics_Interrupt
        {
            public static readonly StrID_F Dflt = new StrID_F(1942, 0);
        }
        public static class Extended_I_O_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(1943, 0);
        }
        public static class Input_Event_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1944, 1);
        }
        public static class Input_Interrupts
        {
            public static readonly StrID_F Dflt = new StrID_F(1945, 0);
        }
        public static class Output
        {
            public static readonly StrID_F Dflt = new StrID_F(1946, 0);
        }
        public static class Part_Bad_at_Rejector_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1947, 1);
        }
        public static class Part_Bad_Mask
        {
            public static readonly StrID_F Dflt = new StrID_F(1948, 0);
        }
        public static class Part_Detect_Mask
        {
            public static readonly StrID_F Dflt = new StrID_F(1949, 0);
        }
        public static class Part_Detect
        {
            public static readonly StrID_F Dflt = new StrID_F(1950, 0);
        }
        public static class Part_Good_at_Rejector_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1951, 1);
        }
        public static class Part_Good_Mask
        {
            public static readonly StrID_F Dflt = new StrID_F(1952, 0);
        }
        public static class Print_Statistics_Interrupt
        {
            public static readonly StrID_F Dflt = new StrID_F(1953, 0);
        }
        public static class System_State
        {
            public static readonly StrID_F Dflt = new StrID_F(1954, 0);
        }
        public static class Aperture
        {
            public static readonly StrID_F Dflt = new StrID_F(1955, 0);
        }
        public static class Autofocus
        {
            public static readonly StrID_F Dflt = new StrID_F(1956, 0);
        }
        public static class Detect_Aperture_Range
        {
            public static readonly StrID_F Dflt = new StrID_F(1957, 0);
        }
        public static class Detect_Focus_Range
        {
            public static readonly StrID_F Dflt = new StrID_F(1958, 0);
        }
        public static class Focus_and_Aperture
        {
            public static readonly StrID_F Dflt = new StrID_F(1959, 0);
        }
        public static class Redetect_Focus_Range
        {
            public static readonly StrID_F Dflt = new StrID_F(1960, 0);
        }
        public static class Redetect_Aperture_Range
        {
            public static readonly StrID_F Dflt = new StrID_F(1961, 0);
        }
        public static class Calibration_Failed
        {
            public static readonly StrID_F Dflt = new StrID_F(1962, 0);
        }
        public static class Camera_focus_range_was_not_determined_
        {
            public static readonly StrID_S Dflt = new StrID_S(1963, 0);
        }
        public static class Detected_Focus_Range_eq_R0_R1
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1964, 2);
        }
        public static class Camera_aperture_range_was_not_determined_
        {
            public static readonly StrID_S Dflt = new StrID_S(1965, 0);
        }
        public static class Detected_Aperture_Range_eq_R0_R1
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1966, 2);
        }
        public static class Autofocus_timeout_no_image_arrived_after_R0_seconds_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1967, 1);
        }
        public static class Autofocus_timeout_no_image_arrived_after_R0_ms_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(1968, 1);
        }
        public static class Autofocus_Position_eq_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1969, 1);
        }
        public static class Forced_Reject
        {
            public static readonly StrID_F Dflt = new StrID_F(1987, 0);
        }
        public static class Added
        {
            public static readonly StrID_F ManufacturedPart = new StrID_F(1983, 0, 1);
        }
        public static class Bad_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(1984, 0);
        }
        public static class Continuous_Reject
        {
            public static readonly StrID_F Dflt = new StrID_F(1985, 0);
        }
        public static class Empty
        {
            public static readonly StrID_F Text = new StrID_F(1986, 0, 1);
        }
        public static class Forced_reject_completed_
        {
            public static readonly StrID_S Dflt = new StrID_S(1988, 0);
        }
        public static class Forced_reject_completed_or_stopped_
        {
            public static readonly StrID_S Dflt = new StrID_S(1989, 0);
        }
        public static class Forced_reject_started_
        {
            public static readonly StrID_S Dflt = new StrID_S(1990, 0);
        }
        /// <summary>
        /// Symbol entries can carry a context too: Semicolon is context 1 of the same id as Dflt.
        /// </summary>
        public static class ITEM_SEPARATOR_
        {
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(1991, 0);
            public static readonly StrID_Symbol Semicolon = new StrID_Symbol(1991, 0, 1);
        }
        public static class Reject_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1992, 1);
        }
        public static class Reject_R0_of_R1
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1993, 2);
        }
        public static class Reject_N_Parts
        {
            public static readonly StrID_F Dflt = new StrID_F(1994, 0);
        }
        public static class Reject_One_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(1995, 0);
        }
        public static class Start_Forced_Reject
        {
            public static readonly StrID_F Dflt = new StrID_F(1996, 0);
        }
        public static class Stop_Forced_Reject
        {
            public static readonly StrID_F Dflt = new StrID_F(1997, 0);
        }
        public static class Use_Correlation
        {
            public static readonly StrID_F Dflt = new StrID_F(1998, 0);
        }
        public static class Not_Allowed
        {
            public static readonly StrID_F Dflt = new StrID_F(1999, 0);
        }
        public static class Offline_Data_Display
        {
            public static readonly StrID_F Dflt = new StrID_F(2000, 0);
        }
        public static class Update_Interval
        {
            public static readonly StrID_F Dflt = new StrID_F(2001, 0);
        }
        public static class Line_Length
        {
            public static readonly StrID_F Dflt = new StrID_F(2003, 0);
        }
        public static class Measured_Length
        {
            public static readonly StrID_F Dflt = new StrID_F(2004, 0);
        }
        public static class Computed_Scale
        {
            public static readonly StrID_F Dflt = new StrID_F(2005, 0);
        }
        public static class Circle_Diameter
        {
            public static readonly StrID_F Dflt = new StrID_F(2006, 0);
        }
        public static class Measured_Diameter
        {
            public static readonly StrID_F Dflt = new StrID_F(2007, 0);
        }
        public static class Please_configure_the_machine_part_correlation_before_using_this_wizard_
        {
            public static readonly StrID_S Dflt = new StrID_S(2015, 0);
        }
        public static class You_must_restart_the_system_before_your_changes_will_take_effect_
        {
            public static readonly StrID_S Dflt = new StrID_S(2016, 0);
        }
        public static class System_Restart_Needed
        {
            public static readonly StrID_F Dflt = new StrID_F(2017, 0);
        }
        public static class Last_Statistics_Reset
        {
            public static readonly StrID_F Time = new StrID_F(2019, 0, 1);
        }
        public static class Excessive_Mass_Controller_Errors_on_Sensor_R0_on_Lane_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2020, 2);
        }
        public static class Excessive_Mass_Controller_Errors
        {
            public static readonly StrID_F Dflt = new StrID_F(2021, 0);
        }
        public static class Sensor_Error
        {
            public static readonly StrID_F Dflt = new StrID_F(2023, 0);
        }
        public static class Trigger_Error
        {
            public static readonly StrID_F Dflt = new StrID_F(2024, 0);
        }
        public static class Checksum_Error
        {
            public static readonly StrID_F Dflt = new StrID_F(2025, 0);
        }
        public static class EEPROM_Error
        {
            public static readonly StrID_F Dflt = new StrID_F(2026, 0);
        }
        public static class Unknown_Error
        {
            public static readonly StrID_F Dflt = new StrID_F(2027, 0);
        }
        public static class Training
        {
            public static readonly StrID_F Dflt = new StrID_F(2028, 0);
        }
        public static class Mass_Controller_Error_on_Sensor_R0_on_Lane_R1_Error_code_eq_R2_R3_
        {
            /// <summary>
            /// Four placeholders, R0 to R3.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(7027, 4);
        }
        public static class Backlight_on_sensor_R0_on_Lane_R1_is_too_low_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2029, 2);
        }
        public static class Backlight_on_sensor_R0_on_Lane_R1_is_too_high_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2030, 2);
        }
        public static class Excessive_Mass_Lighting_Errors_on_Sensor_R0_on_Lane_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2031, 2);
        }
        public static class Mass_backlight_is_out_of_range_
        {
            public static readonly StrID_S Dflt = new StrID_S(2032, 0);
        }
        public static class Mass_Lighting_Exception
        {
            public static readonly StrID_F Dflt = new StrID_F(2033, 0);
        }
        /// <summary>
        /// The text runs on into the nested class to_continue_. R0 appears twice and R1 once, so
        /// the count is 2.
        /// </summary>
        public static class Temporarily_lost_communication_to_the_Part_Tracker_on_Lane_R0_Take_Lane_R1_R0_offline_and_put_back_online_
        {
            public static class to_continue_
            {
                public static readonly StrID_F Dflt = new StrID_F(2034, 2);
            }
        }
        public static class Part_Tracker_Exception
        {
            public static readonly StrID_F Dflt = new StrID_F(2035, 0);
        }
        public static class Go_offline
        {
            public static readonly StrID_F Dflt = new StrID_F(2036, 0);
        }
        /// <summary>
        /// Split over a nested class, with one placeholder in the outer part.
        /// </summary>
        public static class The_Part_Tracker_has_closed_its_communication_port_on_Lane_R0_Reset_the_Part_Tracker_and_restart_the_
        {
            public static class application_
            {
                public static readonly StrID_F Dflt = new StrID_F(2037, 1);
            }
        }
        public static class Part_Tracker_UDP_zero_length_packet_exception_on_lane_R0_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2038, 2);
        }
        public static class Unknown_part_tracker_exception_R0_code_eq_0xR1_on_lane_R2_R3_
        {
            /// <summary>
            /// Four placeholders, R0 to R3; R1 follows the literal 0x.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2039, 4);
        }
        public static class Reject_Missed_Results
        {
            public static readonly StrID_F Dflt = new StrID_F(2043, 0);
        }
        public static class Enable
        {
            public static readonly StrID_F Dflt = new StrID_F(2044, 0);
        }
        public static class Disable_Inspection_Warnings
        {
            public static readonly StrID_F Dflt = new StrID_F(2045, 0);
        }
        public static class Enable_Inspection_Warnings
        {
            public static readonly StrID_F Dflt = new StrID_F(2046, 0);
        }
        public static class Miscellaneous_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(2047, 0);
        }
        /// <summary>
        /// MissedPacketsMode has its own id in context 1, and Dflt has another id.
        /// </summary>
        public static class Default
        {
            public static readonly StrID_F MissedPacketsMode = new StrID_F(3020, 0, 1);
            public static readonly StrID_F Dflt = new StrID_F(2048, 0);
        }
        public static class Exception_Threshold_missed_packets_
        {
            public static readonly StrID_S Dflt = new StrID_S(2049, 0);
        }
        public static class Missed_Packets_Exception
        {
            public static readonly StrID_F Dflt = new StrID_F(2050, 0);
        }
        public static class Backlight_Gain
        {
            public static readonly StrID_F Dflt = new StrID_F(2051, 0);
        }
        public static class Backlight
        {
            public static readonly StrID_F Mass = new StrID_F(2052, 0, 1);
        }
        public static class Bottle_Gain
        {
            public static readonly StrID_F Dflt = new StrID_F(2053, 0);
        }
        public static class Bottle
        {
            public static readonly StrID_F Mass = new StrID_F(2054, 0, 1);
        }
        public static class Continuous_Snap
        {
            public static readonly StrID_F Dflt = new StrID_F(2055, 0);
        }
        public static class Ratio
        {
            public static readonly StrID_F Dflt = new StrID_F(2056, 0);
        }
        public static class Sample_Rate_Hz_
        {
            public static readonly StrID_S Dflt = new StrID_S(2057, 0);
        }
        public static class Advanced
        {
            public static readonly StrID_F Dialog = new StrID_F(2058, 0, 1);
        }
        public static class Part_minus_Present_Delay
        {
            public static readonly StrID_F Dflt = new StrID_F(2059, 0);
        }
        public static class Start_Calibration
        {
            public static readonly StrID_F Dflt = new StrID_F(2060, 0);
        }
        public static class Strobe_Delay_10us_
        {
            public static readonly StrID_S Dflt = new StrID_S(2061, 0);
        }
        public static class Stop_Calibration
        {
            public static readonly StrID_F Dflt = new StrID_F(2062, 0);
        }
        public static class Trigger_Delay_10us_
        {
            public static readonly StrID_S Dflt = new StrID_S(2063, 0);
        }
        public static class Avg_
        {
            public static readonly StrID_F Dflt = new StrID_F(2064, 0);
        }
        public static class Calibration_Results
        {
            public static readonly StrID_F Dflt = new StrID_F(2065, 0);
        }
        public static class Part_Width_Calibration
        {
            public static readonly StrID_F Dflt = new StrID_F(2066, 0);
        }
        public static class Enable_Confirm
        {
            public static readonly StrID_F Reject = new StrID_F(2067, 0, 1);
        }
        public static class Reject_Confirm_Calibration
        {
            public static readonly StrID_F Dflt = new StrID_F(2068, 0);
        }
        public static class Reject_Confirm_Delay_encoder_ticks_
        {
            public static readonly StrID_S Dflt = new StrID_S(2069, 0);
        }
        public static class Step_R0_of_R1
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(2070, 2);
        }
        public static class Reject_Confirm_Delay
        {
            public static readonly StrID_F Dflt = new StrID_F(2071, 0);
        }
        public static class Part_Detect_to_Reject_Confirm_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(2072, 0);
        }
        public static class Reject_Delay
        {
            public static readonly StrID_F Dflt = new StrID_F(2073, 0);
        }
        public static class Delta
        {
            public static readonly StrID_F Difference = new StrID_F(2074, 0, 1);
        }
        public static class A_reject_confirm_delay_less_than_the_reject_delay_is_not_a_valid_configuration_
        {
            public static readonly StrID_S Dflt = new StrID_S(2075, 0);
        }
        public static class No_Sensor_Configured
        {
            public static readonly StrID_F Dflt = new StrID_F(2076, 0);
        }
        public static class No_Part_Program_Selected
        {
            public static readonly StrID_F Dflt = new StrID_F(2077, 0);
        }
        public static class Select_Part_Program
        {
            public static readonly StrID_F Dflt = new StrID_F(2078, 0);
        }
        public static class SPC_Chart_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(2079, 0);
        }
        public static class Sample_Every_Nth_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(2080, 0);
        }
        public static class Samples_per_Point
        {
            public static readonly StrID_F SPC = new StrID_F(2081, 0, 1);
        }
        public static class Add
        {
            public static readonly StrID_F Dflt = new StrID_F(2082, 0);
        }
        public static class Current_SPC_Measurements
        {
            public static readonly StrID_F Dflt = new StrID_F(2083, 0);
        }
        public static class Remove
        {
            public static readonly StrID_F Dflt = new StrID_F(2084, 0);
        }
        public static class Result_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(2085, 1);
        }
        public static class Select_Measurements_for_SPC
        {
            public static readonly StrID_F Dflt = new StrID_F(2086, 0);
        }
        public static class Missed_Parts_Results
        {
            public static readonly StrID_F Dflt = new StrID_F(2087, 0);
        }
        public static class Missed_Results
        {
            public static readonly StrID_F Dflt = new StrID_F(2088, 0);
        }
        public static class Lost_Part_Tracking
        {
            public static readonly StrID_F Dflt = new StrID_F(2089, 0);
        }
        public static class Part_Tracking_Closed
        {
            public static readonly StrID_F Dflt = new StrID_F(2090, 0);
        }
        public static class Sensor_Acquire_Errors
        {
            public static readonly StrID_F Dflt = new StrID_F(2091, 0);
        }
        public static class Last_Cleared_
        {
            /// <summary>
            /// A StrID_S in context 1, named DateTime after that context.
            /// </summary>
            public static readonly StrID_S DateTime = new StrID_S(2092, 0, 1);
        }
        public static class Clear_Missed_Parts_and_Missed_Results_
        {
            public static readonly StrID_S Dflt = new StrID_S(2093, 0);
        }
        public static class You_must_login_before_using_this_function_
        {
            public static readonly StrID_S Dflt = new StrID_S(2094, 0);
        }
        public static class Click_on_an_alarm_to_see_details_
        {
            public static readonly StrID_S Dflt = new StrID_S(2095, 0);
        }
        public static class Lane_Alarms
        {
            public static readonly StrID_F Dflt = new StrID_F(2096, 0);
        }
        public static class No_User
        {
            public static readonly StrID_F Log = new StrID_F(2097, 0, 1);
        }
        public static class By
        {
            public static readonly StrID_F ChangeLog = new StrID_F(2098, 0, 1);
        }
        public static class Alarm_not_Triggered
        {
            public static readonly StrID_F Dflt = new StrID_F(2099, 0);
        }
        public static class Alarm_Details
        {
            public static readonly StrID_F Dflt = new StrID_F(2100, 0);
        }
        public static class _R0_R1_
        {
            /// <summary>
            /// Two placeholders, in context 1.
            /// </summary>
            public static readonly StrID_F Bracket = new StrID_F(2103, 2, 1);
        }
        public static class Print
        {
            public static readonly StrID_F Dflt = new StrID_F(2105, 0);
        }
        public static class SYMBOL_percent_
        {
            /// <summary>
            /// Symbol kind, with no placeholders.
            /// </summary>
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(2106, 0);
        }
        public static class Time
        {
            public static readonly StrID_F DateTime = new StrID_F(2107, 0, 1);
        }
        public static class Weekday
        {
            public static readonly StrID_F Dflt = new StrID_F(2108, 0);
        }
        public static class Not_Supported
        {
            public static readonly StrID_F Dflt = new StrID_F(2109, 0);
        }
        public static class Please_correct_any_problems_and_try_again_
        {
            public static readonly StrID_S Dflt = new StrID_S(2110, 0);
        }
        public static class Nothing_Selected
        {
            public static readonly StrID_F Dflt = new StrID_F(2111, 0);
        }
        public static class Analyses
        {
            public static readonly StrID_F Inspection = new StrID_F(2112, 0, 1);
        }
        public static class Inspection_ID
        {
            public static readonly StrID_F Dflt = new StrID_F(2113, 0);
        }
        public static class Enhancements
        {
            public static readonly StrID_F Inspection = new StrID_F(2114, 0, 1);
        }
        public static class Name_Needed
        {
            public static readonly StrID_F Dflt = new StrID_F(2145, 0);
        }
        public static class Application_Limits
        {
            public static readonly StrID_F ApplicationTemplate = new StrID_F(2146, 0, 1);
        }
        public static class Absolute_Limits
        {
            public static readonly StrID_F ApplicationTemplate = new StrID_F(2147, 0, 1);
        }
        public static class Description_Needed
        {
            public static readonly StrID_F Dflt = new StrID_F(2148, 0);
        }
        public static class This_is_the_range_between_which_the_user_can_edit_values_
        {
            public static readonly StrID_S ApplicationTemplate = new StrID_S(2149, 0, 1);
        }
        public static class This_is_the_absolute_range_within_which_the_Application_Limits_must_fall_
        {
            public static readonly StrID_S ApplicationTemplate = new StrID_S(2150, 0, 1);
        }
        public static class Use_Size_Weighting
        {
            public static readonly StrID_F Dflt = new StrID_F(2151, 0);
        }
        /// <summary>
        /// Nested over two class names, with one placeholder, R0, in the inner part.
        /// </summary>
        public static class When_enabled_an_additional_weighted_size_is_computed_for_which_defects_features_with_stronger_gray_shade_
        {
            public static class variation_appear_larger_along_the_R0_minus_direction_than_without_weighting_
            {
                public static readonly StrID_S Dflt = new StrID_S(2152, 1);
            }
        }
        public static class DIRECTION_S_
        {
            /// <summary>
            /// Symbol kind, with no placeholders.
            /// </summary>
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(2153, 0);
        }
        public static class Reject
        {
            public static readonly StrID_F Limit = new StrID_F(2154, 0, 1);
        }
        public static class If_the_value_goes_beyond_this_value_a_warning_is_triggered_
        {
            public static readonly StrID_S Dflt = new StrID_S(2155, 0);
        }
        public static class If_the_value_goes_beyond_this_value_a_reject_is_triggered_
        {
            public static readonly StrID_S Dflt = new StrID_S(2156, 0);
        }
        public static class Symmetry
        {
            public static readonly StrID_F Dflt = new StrID_F(2157, 0);
        }
        public static class Symmetry_Application_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2158, 0);
        }
        public static class Symmetry_Absolute_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2159, 0);
        }
        public static class Symmetry_Repeat
        {
            public static readonly StrID_F Dflt = new StrID_F(2160, 0);
        }
        public static class Symmetry_Start
        {
            public static readonly StrID_F Dflt = new StrID_F(2161, 0);
        }
        public static class Specifies_details_of_rotational_symmetry_
        {
            public static readonly StrID_S Dflt = new StrID_S(2162, 0);
        }
        public static class Specifies_the_largest_repeat_count_that_can_be_set_by_the_user_
        {
            public static readonly StrID_S Dflt = new StrID_S(2163, 0);
        }
        public static class Specifies_the_largest_possible_repeat_count_
        {
            public static readonly StrID_S Dflt = new StrID_S(2164, 0);
        }
        public static class How_many_times_does_the_pattern_repeat_1_if_no_repetition_
        {
            public static readonly StrID_S Dflt = new StrID_S(2165, 0);
        }
        public static class Which_symmetry_position_would_you_like_to_align_with_
        {
            public static readonly StrID_S Dflt = new StrID_S(2166, 0);
        }
        public static class Logical_Operation
        {
            public static readonly StrID_F Dflt = new StrID_F(2167, 0);
        }
        /// <summary>
        /// Contexts 1 and 2 of one id.
        /// </summary>
        public static class Dimensions
        {
            public static readonly StrID_F Inspection = new StrID_F(2168, 0, 1);
            public static readonly StrID_F Measurement = new StrID_F(2168, 0, 2);
        }
        public static class Orientations
        {
            public static readonly StrID_F Inspection = new StrID_F(2169, 0, 1);
        }
        public static class Search_Vector_Count
        {
            public static readonly StrID_F Dflt = new StrID_F(2170, 0);
        }
        public static class Show_Corners
        {
            public static readonly StrID_F Dflt = new StrID_F(2171, 0);
        }
        public static class Show_the_location_of_the_finish_corners_
        {
            public static readonly StrID_S Dflt = new StrID_S(2172, 0);
        }
        public static class Show_Corner_Search
        {
            public static readonly StrID_F Dflt = new StrID_F(2173, 0);
        }
        public static class Show_in_the_overlay_the_search_used_to_find_the_finish_corners_
        {
            public static readonly StrID_S Dflt = new StrID_S(2174, 0);
        }
        public static class You_must_also_enable_R0_in_the_context_menu_of_the_image_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2175, 1);
        }
        public static class The_amount_to_offset_from_the_approximate_corners_the_top_minus_search_vectors_inwards_toward_center_
        {
            public static class of_the_finish_
            {
                public static readonly StrID_S Dflt = new StrID_S(2176, 0);
            }
        }
        /// <summary>
        /// The inner class completes the text; the one placeholder is in the outer part.
        /// </summary>
        public static class Enable_R0_to_show_the_top_minus_search_vectors_which_intersect_with_the_top_of_the_finish_and_are_looking_
        {
            public static class for_the_end_points_of_the_finish_corner_located_at_the_finish_top_
            {
                public static readonly StrID_S Dflt = new StrID_S(2177, 1);
            }
        }
        public static class Specifies_how_much_from_the_approximate_corner_the_side_vector_used_for_finding_the_actual_corner_is_
        {
            public static class shifted_downward_top_minus_to_minus_bottom_along_the_finish_
            {
                public static readonly StrID_S Dflt = new StrID_S(2178, 0);
            }
        }
        /// <summary>
        /// The inner class completes the text; the one placeholder is in the outer part.
        /// </summary>
        public static class Enable_R0_to_show_the_side_minus_search_vectors_which_intersect_with_the_side_of_the_finish_and_are_looking_
        {
            public static class for_the_end_points_of_the_finish_corner_located_at_the_finish_sides_
            {
                public static readonly StrID_S Dflt = new StrID_S(2179, 1);
            }
        }
        public static class The_amount_to_offset_from_the_approximate_corners_the_side_minus_search_vectors_inwards_toward_center_
        {
            public static class of_the_finish_
            {
                public static readonly StrID_S Dflt = new StrID_S(2180, 0);
            }
        }
        public static class The_length_of_the_side_minus_search_vectors_
        {
            public static readonly StrID_S Dflt = new StrID_S(2181, 0);
        }
        public static class Tilt_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2182, 0);
        }
        public static class Specifies_the_allowed_range_of_tilt_or_angular_orientation_of_the_part_within_the_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2183, 0);
        }
        public static class Show_Framing
        {
            public static readonly StrID_F Dflt = new StrID_F(2184, 0);
        }
        public static class Shows_lines_in_the_overlay_outlining_where_the_finish_is_located_based_on_the_approximate_corners_
        {
            public static readonly StrID_S Dflt = new StrID_S(2185, 0);
        }
        public static class Outer_Rectangle
        {
            public static readonly StrID_F RectangleRing = new StrID_F(2194, 0, 1);
        }
        public static class This_is_the_outer_rectangle_of_the_rectangular_ring_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2195, 0);
        }
        public static class Radial_Spacing
        {
            public static readonly StrID_F Dflt = new StrID_F(2196, 0);
        }
        public static class Increasing_this_number_reduces_inspection_time_at_the_cost_of_accuracy_
        {
            public static readonly StrID_S Dflt = new StrID_S(2197, 0);
        }
        public static class Creates_a_mirrored_copy_of_the_shape_
        {
            public static readonly StrID_S Dflt = new StrID_S(2198, 0);
        }
        public static class The_mirror_plane_goes_through_a_point_displaced_by_a_given_offset_from_the_center_of_the_region_and_is_
        {
            public static class rotated_by_a_given_angle_
            {
                public static readonly StrID_S Dflt = new StrID_S(2199, 0);
            }
        }
        public static class Mirror_Offset
        {
            public static readonly StrID_F Dflt = new StrID_F(2200, 0);
        }
        public static class After_rotation_the_mirror_plane_is_offset_by_this_amount_of_pixels_along_its_normal_
        {
            public static readonly StrID_S Dflt = new StrID_S(2201, 0);
        }
        public static class Learn_Nominal_Area
        {
            public static readonly StrID_F Dflt = new StrID_F(2202, 0);
        }
        public static class Click_to_automatically_determine_the_nominal_feature_area_
        {
            public static readonly StrID_S Dflt = new StrID_S(2203, 0);
        }
        public static class Repeat_Polygons
        {
            public static readonly StrID_F Option = new StrID_F(2204, 0, 1);
        }
        public static class Rotate_Polygon
        {
            public static readonly StrID_F Dflt = new StrID_F(2205, 0);
        }
        public static class Regions
        {
            public static readonly StrID_F Inspection = new StrID_F(2206, 0, 1);
        }
        public static class Qualified_Edges
        {
            public static readonly StrID_F Dflt = new StrID_F(2207, 0);
        }
        public static class Area_Deviation
        {
            public static readonly StrID_F Shape = new StrID_F(2208, 0, 1);
        }
        public static class Center_eq_R0_R1_Area_eq_R2
        {
            /// <summary>
            /// Three placeholders, R0 to R2.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(2209, 3);
        }
        public static class Feature_Area
        {
            public static readonly StrID_F Dflt = new StrID_F(2210, 0);
        }
        public static class Edge_Location
        {
            public static readonly StrID_F Dflt = new StrID_F(2211, 0);
        }
        public static class Feature_Shape
        {
            public static readonly StrID_F Dflt = new StrID_F(2212, 0);
        }
        public static class Centerline_Angle_Deviation
        {
            public static readonly StrID_F Dflt = new StrID_F(2213, 0);
        }
        /// <summary>
        /// Dflt and Angle, context 1, of the same id.
        /// </summary>
        public static class Not_Inspected
        {
            public static readonly StrID_F Dflt = new StrID_F(2214, 0);
            public static readonly StrID_F Angle = new StrID_F(2214, 0, 1);
        }
        public static class Orientation
        {
            public static readonly StrID_F Image = new StrID_F(2215, 0, 1);
        }
        public static class Centerline_Angle
        {
            public static readonly StrID_F Dflt = new StrID_F(2216, 0);
        }
        /// <summary>
        /// Two ids; FinishLocation has no context number.
        /// </summary>
        public static class Search_Settings
        {
            public static readonly StrID_F FinishLocation = new StrID_F(3198, 0);
            public static readonly StrID_F Dflt = new StrID_F(2217, 0);
        }
        public static class Area_Largest_Feature_
        {
            public static readonly StrID_S FeatureRegistration = new StrID_S(2218, 0, 1);
        }
        public static class Center_eq_R0_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2219, 2);
        }
        public static class Finish_Tilt
        {
            public static readonly StrID_F FinishLocation = new StrID_F(2220, 0, 1);
        }
        public static class Tilt_Angle
        {
            public static readonly StrID_F Dflt = new StrID_F(2221, 0);
        }
        public static class Search
        {
            public static readonly StrID_F Image = new StrID_F(2222, 0, 1);
        }
        public static class Corner
        {
            public static readonly StrID_F FinishRegistration = new StrID_F(2223, 0, 1);
        }
        public static class We_can_only_set_the_center_offset_if_the_inspection_passed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2224, 0);
        }
        public static class Center_Offset
        {
            public static readonly StrID_F Dflt = new StrID_F(2225, 0);
        }
        public static class We_can_only_set_the_offset_angle_if_the_inspection_passed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2226, 0);
        }
        public static class Offset_Angle
        {
            public static readonly StrID_F Dflt = new StrID_F(2227, 0);
        }
        public static class Template_Filename
        {
            public static readonly StrID_F TemplateMatch = new StrID_F(2228, 0, 1);
        }
        public static class Saved_to_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(2229, 1);
        }
        public static class Saved_Template
        {
            public static readonly StrID_F TemplateMatch = new StrID_F(2230, 0, 1);
        }
        public static class Previous_Center_eq_R0_R1_
        {
            /// <summary>
            /// Two placeholders, R0 and R1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2231, 2);
        }
        public static class Orientation_Angle_eq_R0_degree_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2232, 1);
        }
        public static class Center_Strength
        {
            public static readonly StrID_F Hough = new StrID_F(2233, 0, 1);
        }
        public static class Center_eq_R0_R1_Radius_eq_R2
        {
            /// <summary>
            /// Three placeholders, R0 to R2.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(2234, 3);
        }
        public static class Fail_Reasons
        {
            public static readonly StrID_F Dflt = new StrID_F(2235, 0);
        }
        public static class General_Failure
        {
            public static readonly StrID_F Inspection = new StrID_F(2236, 0, 1);
        }
        public static class Not_enough_edges_found_
        {
            public static readonly StrID_S Dflt = new StrID_S(2237, 0);
        }
        public static class The_center_strength_was_too_low_suggesting_a_poor_quality_center_
        {
            public static readonly StrID_S Hough = new StrID_S(2238, 0, 1);
        }
        public static class Target_Circle
        {
            public static readonly StrID_F Inspection = new StrID_F(2239, 0, 1);
        }
        public static class Missed_Edges
        {
            public static readonly StrID_F Dflt = new StrID_F(2240, 0);
        }
        public static class Other_Results
        {
            public static readonly StrID_F Dflt = new StrID_F(2241, 0);
        }
        public static class Learn_Failed
        {
            public static readonly StrID_F Dflt = new StrID_F(2242, 0);
        }
        public static class Registrations
        {
            public static readonly StrID_F Inspection = new StrID_F(2243, 0, 1);
        }
        public static class Limits_Mode
        {
            public static readonly StrID_F ToleranceLimits = new StrID_F(2244, 0, 1);
        }
        public static class Yes
        {
            public static readonly StrID_F Dflt = new StrID_F(2245, 0);
        }
        public static class No
        {
            public static readonly StrID_F Dflt = new StrID_F(2246, 0);
        }
        public static class Changed
        {
            public static readonly StrID_F ParameterValue = new StrID_F(2247, 0, 1);
        }
        public static class Import
        {
            public static readonly StrID_F Log = new StrID_F(2248, 0, 1);
        }
        public static class Show_Vectors
        {
            public static readonly StrID_F Dflt = new StrID_F(2249, 0);
        }
        public static class Show_the_search_vectors_in_the_overlay_
        {
            public static readonly StrID_S Dflt = new StrID_S(2250, 0);
        }
        public static class You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2251, 1);
        }
        public static class Show_Search_Direction
        {
            public static readonly StrID_F Dflt = new StrID_F(2252, 0);
        }
        public static class Show_an_arrow_in_the_overlay_indicating_the_direction_of_the_search_vectors_
        {
            public static readonly StrID_S Dflt = new StrID_S(2253, 0);
        }
        public static class Show_Edges
        {
            public static readonly StrID_F Dflt = new StrID_F(2254, 0);
        }
        public static class Mark_the_location_of_the_feature_edges_
        {
            public static readonly StrID_S Dflt = new StrID_S(2255, 0);
        }
        public static class Is_RetroSpec_Default
        {
            public static readonly StrID_F Dflt = new StrID_F(2256, 0);
        }
        public static class When_checked_this_parameter_will_be_selected_as_default_when_opening_the_editor_
        {
            public static readonly StrID_S Dflt = new StrID_S(2257, 0);
        }
        public static class Calibration_Factor
        {
            public static readonly StrID_F Dflt = new StrID_F(2258, 0);
        }
        public static class Measured_Distance
        {
            public static readonly StrID_F Dflt = new StrID_F(2259, 0);
        }
        public static class Nominal
        {
            public static readonly StrID_F ToleranceLimits = new StrID_F(2260, 0, 1);
        }
        public static class Min_Max
        {
            public static readonly StrID_F Statistics = new StrID_F(2261, 0, 1);
        }
        public static class Measures_this_dimension
        {
            public static readonly StrID_F Dflt = new StrID_F(2262, 0);
        }
        public static class Specifies_in_which_units_the_values_are_displayed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2263, 0);
        }
        public static class Specifies_an_additional_scale_factor_to_apply_to_the_values_
        {
            public static readonly StrID_S Dflt = new StrID_S(2264, 0);
        }
        public static class Specifies_the_measured_distance_for_calibration_A_value_of_minus_1_indicates_not_used_
        {
            public static readonly StrID_S Dflt = new StrID_S(2265, 0);
        }
        public static class Specifies_the_min_and_max_deviation_from_the_nominal_value_of_the_dimension_before_failing_
        {
            public static readonly StrID_S Dflt = new StrID_S(2266, 0);
        }
        public static class Specifies_the_max_allowed_deviation_from_the_nominal_value_of_the_dimension_the_average_can_have_
        {
            public static readonly StrID_S Dflt = new StrID_S(2267, 0);
        }
        public static class Compares_the_measured_dimension_of_adjacent_segments_with_each_other_and_determines_a_value_that_indicates_
        {
            public static class how_close_the_shape_is_to_the_ideal_for_example_how_round_a_ring_is_
            {
                public static readonly StrID_S Dflt = new StrID_S(2268, 0);
            }
        }
        public static class Specifies_the_max_allowed_difference_between_smallest_and_largest_measured_size_
        {
            public static readonly StrID_S Dflt = new StrID_S(2269, 0);
        }
        public static class The_nominal_value_for_this_dimension
        {
            public static readonly StrID_F Dflt = new StrID_F(2270, 0);
        }
        public static class Continuity_Size
        {
            public static readonly StrID_F Measurement = new StrID_F(2271, 0, 1);
        }
        public static class Nominal_and_Tolerance
        {
            public static readonly StrID_F ToleranceLimits = new StrID_F(2272, 0, 1);
        }
        /// <summary>
        /// Three nested levels. R0 appears twice and R1 once, so the count is 2.
        /// </summary>
        public static class Restricts_the_size_along_the_R0_minus_direction_for_which_dimension_discontinuities_are_of_interest_For_
        {
            public static class example_one_may_allow_discontinuities_that_are_short_along_the_R0_minus_axis_even_though_they_may_be_
            {
                public static class long_along_the_R1_minus_axis_such_as_a_thin_but_long_protrusion_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2273, 2);
                }
            }
        }
        public static class DIRECTION_F_
        {
            /// <summary>
            /// Symbol kind, with no placeholders.
            /// </summary>
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(2274, 0);
        }
        public static class SPC_Graphs
        {
            public static readonly StrID_F Dflt = new StrID_F(2275, 0);
        }
        public static class Continuity_Lo
        {
            public static readonly StrID_F Measurement = new StrID_F(2276, 0, 1);
        }
        public static class Continuity_Hi
        {
            public static readonly StrID_F Measurement = new StrID_F(2277, 0, 1);
        }
        public static class Min_Max_over_the_averages_on_all_regions
        {
            public static readonly StrID_F Dflt = new StrID_F(2278, 0);
        }
        public static class Allowed_Gap_Size
        {
            public static readonly StrID_F Dflt = new StrID_F(2279, 0);
        }
        public static class Grow_or_Shrink
        {
            public static readonly StrID_F Shape = new StrID_F(2280, 0, 1);
        }
        public static class Increases_or_reduces_the_size_of_the_primary_shape_
        {
            public static readonly StrID_S Shape = new StrID_S(2281, 0, 1);
        }
        public static class Increases_or_reduces_the_size_of_the_primary_shape_Be_careful_of_reducing_too_much_
        {
            public static readonly StrID_S Shape = new StrID_S(2282, 0, 1);
        }
        public static class Expand_or_Contract
        {
            public static readonly StrID_F Shape = new StrID_F(2283, 0, 1);
        }
        public static class Expands_or_contracts_the_original_shape_away_from_or_towards_a_reference_point_This_may_distort_the_shape_
        {
            public static readonly StrID_S Shape = new StrID_S(2284, 0, 1);
        }
        public static class Max_Shade_Delta
        {
            public static readonly StrID_F Dflt = new StrID_F(2285, 0);
        }
        public static class Specifies_the_largest_gray_shade_difference_that_can_be_applied_to_a_pixel_during_area_growth_If_this_
        {
            public static class value_is_set_to_zero_the_resulting_pixel_can_be_set_to_any_value_
            {
                public static readonly StrID_S Dflt = new StrID_S(2286, 0);
            }
        }
        public static class Conversion_Factor
        {
            public static readonly StrID_F PixelCalibration = new StrID_F(2287, 0, 1);
        }
        public static class This_factor_converts_length_measured_in_pixels_to_the_desired_length_unit_It_can_be_adjusted_manually_
        {
            public static class to_get_the_best_match_between_pixels_and_physical_length_
            {
                public static readonly StrID_S Dflt = new StrID_S(2288, 0);
            }
        }
        public static class The_unique_identification_number_of_this_inspection_
        {
            public static readonly StrID_S Dflt = new StrID_S(2289, 0);
        }
        public static class Multiple_Regions
        {
            public static readonly StrID_F Dflt = new StrID_F(2290, 0);
        }
        public static class Do_we_want_to_treat_each_region_independently_or_combine_the_regions_together_
        {
            public static readonly StrID_S Dflt = new StrID_S(2291, 0);
        }
        public static class Search_Direction
        {
            public static readonly StrID_F Dflt = new StrID_F(2292, 0);
        }
        public static class The_search_direction_refers_to_the_unwrapped_region_data_
        {
            public static readonly StrID_S Dflt = new StrID_S(2293, 0);
        }
        public static class Fill_Mode
        {
            public static readonly StrID_F FillHeight = new StrID_F(2294, 0, 1);
        }
        public static class Do_we_want_to_find_the_top_of_the_fill_or_the_top_and_bottom_of_the_fill_
        {
            public static readonly StrID_S FillHeight = new StrID_S(2295, 0, 1);
        }
        public static class Correct_Fill_Position
        {
            public static readonly StrID_F FillHeight = new StrID_F(2296, 0, 1);
        }
        public static class This_allows_the_analysis_to_correct_for_false_features_
        {
            public static readonly StrID_S FillHeight = new StrID_S(2297, 0, 1);
        }
        public static class Fuzzy_Edge_Removal
        {
            public static readonly StrID_F Dflt = new StrID_F(2298, 0);
        }
        public static class Using_a_higher_level_requires_sharper_edges_and_suppresses_the_detection_of_slowly_varying_grayshades_
        {
            public static class as_defects_features_Only_applies_to_variations_along_the_R0_minus_direction_
            {
                public static readonly StrID_S Dflt = new StrID_S(2299, 1);
            }
        }
        public static class Feature_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(2300, 0);
        }
        public static class This_indicates_how_you_want_to_determine_features_
        {
            public static readonly StrID_S Dflt = new StrID_S(2301, 0);
        }
        public static class Balance
        {
            public static readonly StrID_F Contrast = new StrID_F(2302, 0, 1);
        }
        /// <summary>
        /// Nested over two class names, with one placeholder in the outer part.
        /// </summary>
        public static class This_value_reduces_the_contrast_on_the_dimension_that_is_selected_by_R0_allowing_you_to_match_the_level_
        {
            public static class of_contrast_on_both_sides_
            {
                public static readonly StrID_S Dflt = new StrID_S(2303, 1);
            }
        }
        public static class Balance_Side
        {
            public static readonly StrID_F Contrast = new StrID_F(2304, 0, 1);
        }
        public static class Without_balancing_when_the_contrast_difference_is_too_large_the_side_with_the_smallest_contrast_will_
        {
            public static class be_dominant_causing_problems_in_analyzing_the_side_with_the_strong_contrast_
            {
                public static readonly StrID_S Dflt = new StrID_S(2305, 0);
            }
        }
        public static class Vector_Spacing
        {
            public static readonly StrID_F Dflt = new StrID_F(2306, 0);
        }
        public static class The_distance_between_search_vectors_
        {
            public static readonly StrID_S Dflt = new StrID_S(2307, 0);
        }
        public static class Show_Fill_Height
        {
            public static readonly StrID_F FillHeight = new StrID_F(2308, 0, 1);
        }
        public static class Show_the_location_of_the_reference_and_fill_height_level_
        {
            public static readonly StrID_S Dflt = new StrID_S(2309, 0);
        }
        public static class Center_Technique
        {
            public static readonly StrID_F Dflt = new StrID_F(2310, 0);
        }
        public static class Delta_E
        {
            public static readonly StrID_F Category = new StrID_F(5639, 0, 1);
            public static readonly StrID_F CIE = new StrID_F(2311, 0, 1);
        }
        public static class Template_Region_Size
        {
            public static readonly StrID_F Dflt = new StrID_F(2313, 0);
        }
        public static class Specifies_how_the_template_size_to_match_for_graphical_inspection
        {
            public static readonly StrID_F Dflt = new StrID_F(2314, 0);
        }
        public static class Grid_Spacing
        {
            public static readonly StrID_F Dflt = new StrID_F(2316, 0);
        }
        public static class Increase_this_spacing_between_checked_pixels_to_increase_inspection_speed_at_the_cost_of_confidence_in_
        {
            public static class the_measurement_
            {
                public static readonly StrID_S Dflt = new StrID_S(2317, 0);
            }
        }
        public static class Color_to_Grayscale
        {
            public static readonly StrID_F Dflt = new StrID_F(2318, 0);
        }
        public static class For_color_images_do_you_want_to_convert_the_color_to_grayscale_
        {
            public static readonly StrID_S Dflt = new StrID_S(2319, 0);
        }
        public static class Deviating_Parts_Count
        {
            public static readonly StrID_F Dflt = new StrID_F(2320, 0);
        }
        public static class Specifies_how_many_consecutive_parts_must_be_found_with_large_difference_before_it_is_considered_a_stock_
        {
            public static class material_change_
            {
                public static readonly StrID_S Dflt = new StrID_S(2321, 0);
            }
        }
        public static class BMID_Categorize_Method
        {
            public static readonly StrID_F Dflt = new StrID_F(2322, 0);
        }
        public static class BMID_The_BMID_is_determined_with_this_method
        {
            public static readonly StrID_F Dflt = new StrID_F(2323, 0);
        }
        public static class Create_Body_Maker
        {
            public static readonly StrID_F Dflt = new StrID_F(2324, 0);
        }
        public static class Show_Measurement_Positions
        {
            public static readonly StrID_F FillHeight = new StrID_F(2325, 0, 1);
        }
        public static class Rectangle
        {
            public static readonly StrID_F Simple = new StrID_F(2326, 0, 1);
        }
        public static class X1
        {
            public static readonly StrID_F Dflt = new StrID_F(2327, 0);
        }
        public static class Y1
        {
            public static readonly StrID_F Dflt = new StrID_F(2328, 0);
        }
        public static class X2
        {
            public static readonly StrID_F Dflt = new StrID_F(2329, 0);
        }
        public static class Y2
        {
            public static readonly StrID_F Dflt = new StrID_F(2330, 0);
        }
        public static class Region_Width
        {
            public static readonly StrID_F Dflt = new StrID_F(2331, 0);
        }
        public static class This_defines_a_rectangular_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2332, 0);
        }
        public static class The_width_of_the_rectangle
        {
            public static readonly StrID_F Dflt = new StrID_F(2333, 0);
        }
        public static class Ambient_Limits
        {
            public static readonly StrID_F Ambient = new StrID_F(2334, 0, 1);
        }
        public static class Sets_the_range_for_the_grayscale_averaged_over_the_region_that_will_pass_the_inspection_
        {
            public static readonly StrID_S Ambient = new StrID_S(2335, 0, 1);
        }
        public static class Select_the_dimension_of_the_ring_whose_contrast_needs_to_be_reduced_to_balance_the_contrast_on_both_sides_
        {
            public static readonly StrID_S Dflt = new StrID_S(2336, 0);
        }
        public static class Region_Count
        {
            public static readonly StrID_F Dflt = new StrID_F(2337, 0);
        }
        public static class Select_how_many_regions_to_use_Most_measuring_inspections_require_a_single_region_Fill_Height_requires_
        {
            public static class two_regions_
            {
                public static readonly StrID_F Dflt = new StrID_F(2338, 0);
            }
        }
        public static class Reference_Point
        {
            public static readonly StrID_F Dimension = new StrID_F(2339, 0, 1);
        }
        public static class Which_point_do_you_want_to_measure_relative_to_The_minimum_position_is_based_on_the_direction_of_the_
        {
            public static class search_and_is_closest_to_the_start_of_the_search_The_maximum_position_is_the_farthest_from_the_start_
            {
                public static class of_the_search_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2340, 0);
                }
            }
        }
        public static class Gray_Level
        {
            public static readonly StrID_F Dflt = new StrID_F(2341, 0);
        }
        public static class The_resulting_pixel_gray_shade_is_the_absolute_value_of_the_difference_between_this_value_and_the_original_
        {
            public static class pixel_gray_shade_
            {
                public static readonly StrID_S Dflt = new StrID_S(2342, 0);
            }
        }
        public static class Ambient_Threshold
        {
            public static readonly StrID_F Ambient = new StrID_F(2343, 0, 1);
        }
        public static class The_Ambient_Value_gray_shade_is_the_gray_shade_for_which_the_area_of_the_histogram_shown_in_the_part_
        {
            public static class view_to_its_left_is_X_percent_of_the_total_area_where_X_is_the_Ambient_Threshold_
            {
                public static readonly StrID_S Ambient = new StrID_S(2344, 0, 1);
            }
        }
        public static class Parameter_was_not_successfully_restored_Details_are_logged_
        {
            public static readonly StrID_S Dflt = new StrID_S(2345, 0);
        }
        public static class Angle_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2346, 0);
        }
        public static class Defines_the_valid_angle_range_
        {
            public static readonly StrID_S Dflt = new StrID_S(2347, 0);
        }
        public static class Angle_Selection
        {
            public static readonly StrID_F Dflt = new StrID_F(2348, 0);
        }
        public static class Selects_which_angle_to_use_of_the_assigned_inspection_which_is_of_type_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2349, 1);
        }
        public static class Centerline_Registration
        {
            public static readonly StrID_F Dflt = new StrID_F(2350, 0);
        }
        public static class Detection_Mode
        {
            public static readonly StrID_F DefectsOrFeatures = new StrID_F(2351, 0, 1);
        }
        public static class Line_Flexibility
        {
            public static readonly StrID_F Adaptive = new StrID_F(2352, 0, 1);
        }
        public static class The_larger_this_number_the_more_deviation_from_the_shape_such_as_straight_line_or_circle_is_allowed_before_
        {
            public static class the_edge_is_removed_
            {
                public static readonly StrID_S Dflt = new StrID_S(2353, 0);
            }
        }
        public static class Creation_Mode
        {
            public static readonly StrID_F Region = new StrID_F(2354, 0, 1);
        }
        public static class Do_you_want_to_have_your_region_adapt_to_every_part_or_be_learned_once_
        {
            public static readonly StrID_S Dflt = new StrID_S(2355, 0);
        }
        public static class Learned_Radius
        {
            public static readonly StrID_F Dflt = new StrID_F(2356, 0);
        }
        public static class The_learned_radius_for_the_fixed_mode_of_the_adaptive_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2357, 0);
        }
        /// <summary>
        /// Region is context 1 of the same id that Dflt gives without a context.
        /// </summary>
        public static class Correction_Mode
        {
            public static readonly StrID_F Region = new StrID_F(2358, 0, 1);
            public static readonly StrID_F Dflt = new StrID_F(2358, 0);
        }
        public static class Select_how_if_at_all_the_registration_results_should_be_corrected_
        {
            public static readonly StrID_S Dflt = new StrID_S(2359, 0);
        }
        public static class Edge_Offset
        {
            public static readonly StrID_F Dflt = new StrID_F(2360, 0);
        }
        public static class Moves_the_located_edges_towards_a_reference_point_or_line_depending_to_which_region_this_inspection_is_
        {
            public static class adapting_to_This_reduces_the_effective_size_of_the_region_The_reference_point_may_be_the_center_of_a_
            {
                public static class single_region_the_reference_line_may_be_the_center_line_between_two_regions
                {
                    public static readonly StrID_F Dflt = new StrID_F(2361, 0);
                }
            }
        }
        public static class Region_Style
        {
            public static readonly StrID_F Dflt = new StrID_F(2362, 0);
        }
        public static class What_type_of_region_do_you_want_to_create_from_the_registration_results_
        {
            public static readonly StrID_S Dflt = new StrID_S(2363, 0);
        }
        public static class The_width_of_the_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2364, 0);
        }
        public static class Ribbon_Loop_Offset_Style
        {
            public static readonly StrID_F Dflt = new StrID_F(2365, 0);
        }
        public static class Specifies_how_the_R0_parameter_works_for_regions_of_style_R1_and_R2_
        {
            /// <summary>
            /// Three placeholders, R0 to R2.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2366, 3);
        }
        public static class Maximum_Deviation
        {
            public static readonly StrID_F Dflt = new StrID_F(2367, 0);
        }
        public static class How_much_deviation_is_allowed_before_correcting_the_point_
        {
            public static readonly StrID_S Dflt = new StrID_S(2368, 0);
        }
        /// <summary>
        /// The class name stops mid-sentence, and the field name the_shape_ finishes it; context 1.
        /// </summary>
        public static class Click_to_set_the_region_based_on_the_current_part_You_can_then_manually_edit_the_region_to_fine_tune_
        {
            public static readonly StrID_S the_shape_ = new StrID_S(2370, 0, 1);
        }
        public static class Enable_Absolute_Difference
        {
            public static readonly StrID_F Enhancement = new StrID_F(2371, 0, 1);
        }
        public static class Enables_the_absolute_difference_enhancement_
        {
            public static readonly StrID_S Dflt = new StrID_S(2372, 0);
        }
        public static class Adapting_Target_Radius
        {
            public static readonly StrID_F Dflt = new StrID_F(2373, 0);
        }
        public static class Use_an_adapting_target_radius_This_automatically_determines_the_best_radius_for_each_individual_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2374, 0);
        }
        public static class Arc_Alignment
        {
            public static readonly StrID_F Dflt = new StrID_F(2375, 0);
        }
        public static class This_is_the_alignment_method_for_the_arc_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2376, 0);
        }
        public static class Ambient_Technique
        {
            public static readonly StrID_F Ambient = new StrID_F(2377, 0, 1);
        }
        public static class Determines_which_pixels_are_included_in_the_average_grayscale_of_the_region_to_make_up_the_ambient_value_
        {
            public static readonly StrID_S Ambient = new StrID_S(2378, 0, 1);
        }
        public static class Part_View_Display
        {
            public static readonly StrID_F Dflt = new StrID_F(2379, 0);
        }
        public static class Select_what_to_display_in_the_Part_View_The_patterns_are_the_radially_averaged_grayscale_values_extracted_
        {
            public static class along_the_ring_
            {
                public static readonly StrID_S Dflt = new StrID_S(2380, 0);
            }
        }
        public static class The_edges_found_in_each_region_are_averaged_to_a_center_line_The_angle_that_this_line_forms_with_the_
        {
            public static class vertical_is_compared_against_the_limits_
            {
                public static readonly StrID_S Dflt = new StrID_S(2381, 0);
            }
        }
        public static class Angle_Deviation_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2384, 0);
        }
        public static class Defines_how_much_the_centerline_can_be_rotated_with_respect_to_the_part_orientation_
        {
            public static readonly StrID_S Dflt = new StrID_S(2385, 0);
        }
        public static class Angular_Samples
        {
            public static readonly StrID_F Dflt = new StrID_F(2386, 0);
        }
        public static class Increasing_this_value_increases_orientational_accuracy_at_the_cost_of_speed_The_accuracy_is_given_by_180
        {
            public static class _degree_divided_by_the_number_of_samples_so_choosing_a_value_of_256_results_in_an_accuracy_of_180_degree_256
            {
                public static class _eq_0_7_degree_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2387, 0);
                }
            }
        }
        public static class This_indicates_the_number_of_arc_segments_used_
        {
            public static readonly StrID_S Dflt = new StrID_S(2388, 0);
        }
        public static class Start_Angle
        {
            public static readonly StrID_F Dflt = new StrID_F(2389, 0);
        }
        public static class This_is_the_start_angle_in_degrees_of_the_arc_segment_
        {
            public static readonly StrID_S Dflt = new StrID_S(2390, 0);
        }
        public static class Stop_Angle
        {
            public static readonly StrID_F Dflt = new StrID_F(2391, 0);
        }
        public static class This_is_the_Stop_angle_in_degrees_of_the_arc_segment_
        {
            public static readonly StrID_S Dflt = new StrID_S(2392, 0);
        }
        public static class Use_Arc_Segments
        {
            public static readonly StrID_F Dflt = new StrID_F(2393, 0);
        }
        public static class This_indicates_if_the_ring_is_divided_into_one_or_more_arc_segments_
        {
            public static readonly StrID_S Dflt = new StrID_S(2394, 0);
        }
        public static class Black_Level
        {
            public static readonly StrID_F Dflt = new StrID_F(2395, 0);
        }
        public static class The_resulting_pixel_gray_shades_are_the_original_gray_shade_minus_this_value_
        {
            public static readonly StrID_S Dflt = new StrID_S(2396, 0);
        }
        public static class Use_Bias
        {
            public static readonly StrID_F BlackLevel = new StrID_F(2397, 0, 1);
        }
        public static class Enable_subtracting_the_bias_black_level_from_the_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2398, 0);
        }
        public static class Border_Sharpness
        {
            public static readonly StrID_F Dflt = new StrID_F(2399, 0);
        }
        public static class Show_Hough_Graphics
        {
            public static readonly StrID_F Dflt = new StrID_F(2642, 0);
        }
        /// <summary>
        /// The same split: the field name inspection_speed_ ends the sentence.
        /// </summary>
        public static class The_center_can_be_located_only_within_the_bounds_of_the_bounding_rectangle_Increasing_the_rectangle_reduces_
        {
            public static readonly StrID_S inspection_speed_ = new StrID_S(2402, 0, 1);
        }
        public static class Segment_Count
        {
            public static readonly StrID_F Arc = new StrID_F(2403, 0, 1);
        }
        public static class Determines_how_many_segments_the_region_is_subdivided_into_along_the_R0_minus_direction_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2404, 1);
        }
        /// <summary>
        /// Three nested levels and no placeholders.
        /// </summary>
        public static class Decreasing_this_number_leads_to_larger_segments_which_favors_the_detection_of_clusters_and_suppresses_
        {
            public static class the_detection_of_isolated_defects_features_The_acceptable_size_is_compared_to_the_size_found_within_a_
            {
                public static class pair_of_adjacent_segments_so_the_acceptable_size_needs_to_be_adjusted_together_with_this_parameter_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2405, 0);
                }
            }
        }
        public static class Contrast_Limits
        {
            public static readonly StrID_F Contrast = new StrID_F(2408, 0, 1);
        }
        public static class Determines_how_strong_a_gray_shade_variation_has_to_be_before_it_is_a_candidate_for_a_defect_feature_
        {
            public static readonly StrID_S Dflt = new StrID_S(2409, 0);
        }
        public static class Defect_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(2410, 0);
        }
        public static class Select_the_type_of_defect_to_detect_
        {
            public static readonly StrID_S Dflt = new StrID_S(2411, 0);
        }
        public static class Acceptable_Size
        {
            public static readonly StrID_F Dflt = new StrID_F(2412, 0);
        }
        public static class Size_found_is_the_largest_size_over_any_two_adjacent_segments_where_the_size_is_measured_according_to_
        {
            public static class the_Sizing_selection_
            {
                public static readonly StrID_S Dflt = new StrID_S(2413, 0);
            }
        }
        public static class No_Size_Weighting
        {
            public static readonly StrID_F Contrast = new StrID_F(2414, 0, 1);
        }
        public static class Rejects_when_the_size_found_is_greater_than_this_value_
        {
            public static readonly StrID_S Dflt = new StrID_S(2415, 0);
        }
        public static class Rejects_when_the_size_found_is_greater_than_the_lower_value_and_the_weighted_size_is_greater_than_the_
        {
            public static class upper_value_
            {
                public static readonly StrID_F Dflt = new StrID_F(2416, 0);
            }
        }
        public static class For_the_weighted_size_defects_features_with_a_stronger_gray_shade_variation_appear_larger_than_in_the_
        {
            public static class unweighted_case_
            {
                public static readonly StrID_S Dflt = new StrID_S(2417, 0);
            }
        }
        public static class Size_Weighting
        {
            public static readonly StrID_F Contrast = new StrID_F(2418, 0, 1);
        }
        public static class Sizing
        {
            public static readonly StrID_F Contrast = new StrID_F(2419, 0, 1);
        }
        public static class Select_how_to_measure_the_overall_defect_feature_size_within_segments_which_is_compared_with_the_acceptable_size_
        {
            public static readonly StrID_S Dflt = new StrID_S(2420, 0);
        }
        public static class Optimize_Settings
        {
            public static readonly StrID_F Dflt = new StrID_F(2421, 0);
        }
        public static class The_parameters_adjusted_by_optimization_are_highlighted_
        {
            public static readonly StrID_S Dflt = new StrID_S(2422, 0);
        }
        public static class Place_images_of_good_and_bad_parts_respectively_into_the_left_and_right_data_set_respectively_then_click_
        {
            public static class to_automatically_determine_the_best_parameter_values_
            {
                public static readonly StrID_S Dflt = new StrID_S(2423, 0);
            }
        }
        public static class Ring_Height
        {
            public static readonly StrID_F Dflt = new StrID_F(2424, 0);
        }
        public static class This_is_the_size_of_an_element_along_the_R0_minus_direction_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2425, 1);
        }
        public static class Number_of_Rings
        {
            public static readonly StrID_F Dflt = new StrID_F(2426, 0);
        }
        public static class This_is_the_number_of_elements_the_R0_minus_direction_is_subdivided_into_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2427, 1);
        }
        public static class Sample_Filter
        {
            public static readonly StrID_F Contrast = new StrID_F(2428, 0, 1);
        }
        public static class View_Template_Image
        {
            public static readonly StrID_F TemplateMatch = new StrID_F(2429, 0, 1);
        }
        /// <summary>
        /// Two ids: CrossSection has no context, and Dflt is the other.
        /// </summary>
        public static class Learn_Calibration
        {
            public static readonly StrID_F CrossSection = new StrID_F(3298, 0);
            public static readonly StrID_F Dflt = new StrID_F(2430, 0);
        }
        public static class Click_to_automatically_determine_the_scale_factor_which_converts_the_value_to_the_desired_units_
        {
            public static readonly StrID_S Dflt = new StrID_S(2431, 0);
        }
        public static class Calibrate_on_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(2432, 0);
        }
        public static class Click_to_automatically_determine_the_scale_factor_using_the_current_part_The_scale_factor_converts_the_
        {
            public static class value_to_the_desired_units_
            {
                public static readonly StrID_S Dflt = new StrID_S(2433, 0);
            }
        }
        public static class Calibrate_on_Set_A
        {
            public static readonly StrID_F Dflt = new StrID_F(2434, 0);
        }
        public static class Click_to_automatically_determine_the_scale_factor_using_the_learned_average_distance_from_Set_A_The_scale_
        {
            public static class factor_converts_the_value_to_the_desired_units_
            {
                public static readonly StrID_S Dflt = new StrID_S(2435, 0);
            }
        }
        public static class Calibration_Mode
        {
            public static readonly StrID_F PixelCalibration = new StrID_F(2436, 0, 1);
        }
        public static class Where_do_you_want_to_get_the_calibration_settings_from_
        {
            public static readonly StrID_S Dflt = new StrID_S(2437, 0);
        }
        public static class This_is_the_measured_physical_length_from_the_reference_to_the_fill_level_of_the_sample_being_used_to_
        {
            public static class determine_the_conversion_from_pixels_to_the_desired_length_unit_
            {
                public static readonly StrID_S Dflt = new StrID_S(2438, 0);
            }
        }
        public static class Select_the_units_in_which_lengths_should_be_displayed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2439, 0);
        }
        public static class Check_Total_Mass
        {
            public static readonly StrID_F CenterOfMass = new StrID_F(2442, 0, 1);
        }
        public static class Check_to_see_if_the_total_mass_sum_of_pixel_gray_shades_of_the_features_fit_the_expected_mass_
        {
            public static readonly StrID_S CenterOfMass = new StrID_S(2443, 0, 1);
        }
        public static class Selects_what_to_do_with_the_results_of_this_inspection_
        {
            public static readonly StrID_S Dflt = new StrID_S(2444, 0);
        }
        public static class Pixels_with_gray_shades_above_this_value_will_be_set_to_this_value_
        {
            public static readonly StrID_S Dflt = new StrID_S(2445, 0);
        }
        public static class Use_Clipping
        {
            public static readonly StrID_F Dflt = new StrID_F(2446, 0);
        }
        public static class When_enabled_grayshades_are_limited_to_a_given_range_
        {
            public static readonly StrID_S Dflt = new StrID_S(2447, 0);
        }
        public static class Clipping_Mode
        {
            public static readonly StrID_F ClippingEnhancement = new StrID_F(2448, 0, 1);
        }
        public static class Which_form_of_clipping_would_you_like_to_use_
        {
            public static readonly StrID_S Dflt = new StrID_S(2449, 0);
        }
        public static class Black_and_White_Level
        {
            public static readonly StrID_F Dflt = new StrID_F(2450, 0);
        }
        public static class White_Level
        {
            public static readonly StrID_F Dflt = new StrID_F(2451, 0);
        }
        public static class Pixel_gray_shades_below_the_black_level_will_be_set_to_the_black_level_and_above_the_white_level_will_
        {
            public static class be_set_to_the_white_level_
            {
                public static readonly StrID_S Dflt = new StrID_S(2452, 0);
            }
        }
        public static class The_color
        {
            public static readonly StrID_F Dflt = new StrID_F(2453, 0);
        }
        public static class Use_Color_Distance
        {
            public static readonly StrID_F Dflt = new StrID_F(2454, 0);
        }
        public static class Enables_the_color_distance_enhancement_which_determines_a_distance_of_a_pixel_s_color_from_a_given_color_
        {
            public static class and_sets_the_resulting_pixel_to_that_value_
            {
                public static readonly StrID_S Dflt = new StrID_S(2455, 0);
            }
        }
        public static class Click_to_begin_selecting_a_color_Clicking_in_the_image_will_then_select_the_color_of_the_clicked_pixel_
        {
            public static readonly StrID_S Dflt = new StrID_S(2456, 0);
        }
        public static class Distance_Technique
        {
            public static readonly StrID_F ColorDistance = new StrID_F(2457, 0, 1);
        }
        public static class Select_how_we_determine_the_distance_between_two_colors_
        {
            public static readonly StrID_S Dflt = new StrID_S(2458, 0);
        }
        public static class Corner_Desensitization
        {
            public static readonly StrID_F Dflt = new StrID_F(2459, 0);
        }
        public static class The_larger_this_value_the_larger_the_deviation_from_a_straight_line_must_be_to_be_detected_as_a_corner_
        {
            public static class This_is_used_to_prevent_the_detection_of_false_corners_
            {
                public static readonly StrID_S Dflt = new StrID_S(2460, 0);
            }
        }
        public static class Correlation_Size
        {
            public static readonly StrID_F TemplateMatch = new StrID_F(2461, 0, 1);
        }
        public static class Decreasing_this_value_increases_inspection_speed_at_the_cost_of_reduced_translation_shift_between_inspected_
        {
            public static class and_template_image_that_this_inspection_can_accept_The_largest_accepted_shift_in_pixels_is_half_the_selected_
            {
                public static class number_for_example_64_x_64_allows_at_most_a_shift_by_32_pixels_in_the_horizontal_or_vertical_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2462, 0);
                }
            }
        }
        public static class Region_Size
        {
            public static readonly StrID_F Dflt = new StrID_F(2463, 0);
        }
        public static class Defines_the_region_size_a_bounding_square_around_the_pattern_
        {
            public static readonly StrID_S Dflt = new StrID_S(2464, 0);
        }
        public static class Distance_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2465, 0);
        }
        public static class Defines_the_range_of_valid_distances_
        {
            public static readonly StrID_S Dflt = new StrID_S(2466, 0);
        }
        public static class Finish_Corner
        {
            public static readonly StrID_F Selection = new StrID_F(2467, 0, 1);
        }
        public static class Select_which_finish_registration_corner_to_use_as_the_end_point_of_the_distance_vector_
        {
            public static readonly StrID_S Dflt = new StrID_S(2468, 0);
        }
        public static class Assigned_Inspection
        {
            public static readonly StrID_F Dflt = new StrID_F(2469, 0);
        }
        public static class The_inspection_that_has_been_assigned_to_the_distance_measurement_
        {
            public static readonly StrID_S Dflt = new StrID_S(2470, 0);
        }
        public static class Distance_Component
        {
            public static readonly StrID_F Dflt = new StrID_F(2471, 0);
        }
        public static class What_component_of_the_distance_vector_do_you_want_to_use_It_is_possible_to_just_get_the_horizontal_or_
        {
            public static class vertical_component_Please_note_that_the_distances_will_be_corrected_for_orientation_when_using_the_horizontal_
            {
                public static class or_vertical_component_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2472, 0);
                }
            }
        }
        public static class Select_Extraction_1
        {
            public static readonly StrID_F Inspection = new StrID_F(2473, 0, 1);
        }
        public static class Click_to_select_the_first_extraction_from_the_inspection_list_
        {
            public static readonly StrID_S Dflt = new StrID_S(2474, 0);
        }
        public static class Select_Extraction_2
        {
            public static readonly StrID_F Inspection = new StrID_F(2475, 0, 1);
        }
        public static class Click_to_select_the_second_extraction_from_the_inspection_list_can_be_the_same_as_the_first_extraction_
        {
            public static readonly StrID_S Dflt = new StrID_S(2476, 0);
        }
        public static class Horizontal_Lock_Mode
        {
            public static readonly StrID_F Region = new StrID_F(2477, 0, 1);
        }
        public static class How_do_you_want_the_regions_to_move_horizontally_with_respect_to_each_other_
        {
            public static readonly StrID_S Dflt = new StrID_S(2478, 0);
        }
        public static class Vertical_Lock_Mode
        {
            public static readonly StrID_F Region = new StrID_F(2479, 0, 1);
        }
        public static class Sizing_Lock_Mode
        {
            public static readonly StrID_F Region = new StrID_F(2480, 0, 1);
        }
        public static class Set_the_region_sizing_mode_independent_size_together_enlarge_one_minus_shrink_the_other_
        {
            public static readonly StrID_S Dflt = new StrID_S(2481, 0);
        }
        public static class Location_Provider_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(2482, 0);
        }
        public static class Gray_Scale
        {
            public static readonly StrID_F Dflt = new StrID_F(2483, 0);
        }
        public static class Specifies_the_range_of_gray_scales_for_the_distribution_
        {
            public static readonly StrID_S Dflt = new StrID_S(2484, 0);
        }
        public static class Histogram_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(2485, 0);
        }
        public static class Specifies_the_type_of_histogram_
        {
            public static readonly StrID_S Dflt = new StrID_S(2486, 0);
        }
        /// <summary>
        /// Button and Dflt are separate ids, neither with a context.
        /// </summary>
        public static class Learn
        {
            public static readonly StrID_F Button = new StrID_F(3383, 0);
            public static readonly StrID_F Dflt = new StrID_F(2487, 0);
        }
        public static class Learns_the_nominal_color_or_gray_scale_distribution_
        {
            public static readonly StrID_S Dflt = new StrID_S(2488, 0);
        }
        /// <summary>
        /// Button and Dflt are separate ids, neither with a context.
        /// </summary>
        public static class Learn_More
        {
            public static readonly StrID_F Button = new StrID_F(3365, 0);
            public static readonly StrID_F Dflt = new StrID_F(2489, 0);
        }
        public static class Learns_additional_parts_for_the_nominal_color_or_gray_scale_distribution_
        {
            public static readonly StrID_S Dflt = new StrID_S(2490, 0);
        }
        public static class Deviation_Limits
        {
            public static readonly StrID_F ColorDeviation = new StrID_F(2491, 0, 1);
        }
        /// <summary>
        /// Four nested levels spell one sentence, with no placeholders.
        /// </summary>
        public static class Positive_negative_values_represent_too_much_too_little_of_some_color_The_values_correspond_to_the_largest_
        {
            public static class positive_and_negative_deviations_of_some_color_from_its_expected_amount_which_is_determined_when_learning_
            {
                public static class the_data_set_Values_of_zero_correspond_to_no_deviation_and_values_up_to_plus_10_minus_10_to_no_more_deviation_
                {
                    public static class of_color_in_a_single_image_than_was_already_found_in_the_learned_set_
                    {
                        public static readonly StrID_S Dflt = new StrID_S(2492, 0);
                    }
                }
            }
        }
        public static class Bin_Count
        {
            public static readonly StrID_F Histogram = new StrID_F(2493, 0, 1);
        }
        public static class This_is_essentially_the_number_of_bins_the_histogram_is_divided_into_Some_constraints_apply_that_this_
        {
            public static readonly StrID_S number_may_not_exactly_match_the_number_of_bins_ = new StrID_S(2494, 0, 1);
        }
        public static class Attenuation
        {
            public static readonly StrID_F Dflt = new StrID_F(2495, 0);
        }
        public static class Increasing_the_small_value_attenuation_reduces_the_sensitivity_to_small_deviations_
        {
            public static readonly StrID_S Dflt = new StrID_S(2496, 0);
        }
        public static class Use_Separate_Offsets
        {
            public static readonly StrID_F Dflt = new StrID_F(2497, 0);
        }
        public static class When_enabled_each_separate_set_of_vertices_gets_their_own_offset_
        {
            public static readonly StrID_S Dflt = new StrID_S(2498, 0);
        }
        public static class Edge_Delta
        {
            public static readonly StrID_F Dflt = new StrID_F(2499, 0);
        }
        public static class Gray_shades_are_compared_this_amount_of_pixels_apart_
        {
            public static readonly StrID_S Dflt = new StrID_S(2500, 0);
        }
        public static class Edge_Gradient
        {
            public static readonly StrID_F Dflt = new StrID_F(2501, 0);
        }
        public static class An_edge_is_found_when_the_total_gray_shade_difference_between_pixels_apart_by_Edge_Delta_is_within_this_range_
        {
            public static readonly StrID_S Dflt = new StrID_S(2502, 0);
        }
        public static class Edge_Size
        {
            public static readonly StrID_F Dflt = new StrID_F(2503, 0);
        }
        public static class The_grayshade_of_this_number_of_pixels_is_averaged_together_into_a_single_grayshade_Increase_this_size_
        {
            public static class to_reduce_the_effect_of_small_noise_such_as_speckles_
            {
                public static readonly StrID_S Dflt = new StrID_S(2504, 0);
            }
        }
        public static class Edge_Polarity
        {
            public static readonly StrID_F Dflt = new StrID_F(2505, 0);
        }
        public static class Select_which_type_of_grayshade_transition_to_look_for_
        {
            public static readonly StrID_S Dflt = new StrID_S(2506, 0);
        }
        public static class Edge_Thickness
        {
            public static readonly StrID_F Dflt = new StrID_F(2507, 0);
        }
        public static class Use_Subpixel
        {
            public static readonly StrID_F Dflt = new StrID_F(2508, 0);
        }
        public static class Locates_edges_with_a_finer_granularity_than_1_pixel_Increases_accuracy_at_the_cost_of_speed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2509, 0);
        }
        public static class Enhance_Vectors
        {
            public static readonly StrID_F Dflt = new StrID_F(2510, 0);
        }
        public static class Performs_a_weighted_average_on_the_search_vectors_Increases_accuracy_at_the_cost_of_speed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2511, 0);
        }
        public static class Color_Mode
        {
            public static readonly StrID_F ColorExtraction = new StrID_F(2512, 0, 1);
        }
        public static class Specifies_whether_the_extracted_data_is_RGB_color_or_gray_scale_
        {
            public static readonly StrID_S Dflt = new StrID_S(2513, 0);
        }
        public static class Extraction_Technique
        {
            public static readonly StrID_F Region = new StrID_F(2514, 0, 1);
        }
        public static class Specifies_how_to_extract_data_from_the_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2515, 0);
        }
        public static class This_is_the_percentage_or_ratio_of_foam_to_liquid_
        {
            public static readonly StrID_S FillHeight = new StrID_S(2516, 0, 1);
        }
        public static class Measured_Fill_Level
        {
            public static readonly StrID_F FillHeight = new StrID_F(2517, 0, 1);
        }
        public static class Defining_the_measured_fill_level_will_change_the_reporting_to_give_the_fill_height_in_terms_of_bottle_
        {
            public static class height_A_value_of_minus_1_will_report_the_distance_from_the_reference_point_to_the_fill_level_
            {
                public static readonly StrID_S FillHeight = new StrID_S(2518, 0, 1);
            }
        }
        public static class Fill_Correction_Deviation
        {
            public static readonly StrID_F FillHeight = new StrID_F(2519, 0, 1);
        }
        public static class This_defines_the_fill_correction_deviation_amount_that_is_allowed_
        {
            public static readonly StrID_S FillHeight = new StrID_S(2520, 0, 1);
        }
        public static class What_is_the_minimum_width_in_pixels_of_the_feature_
        {
            public static readonly StrID_S Dflt = new StrID_S(2521, 0);
        }
        public static class Part_Orientation
        {
            public static readonly StrID_F Dflt = new StrID_F(2522, 0);
        }
        public static class How_is_the_part_imaged_horizontal_in_the_image_or_vertical_
        {
            public static readonly StrID_S Dflt = new StrID_S(2523, 0);
        }
        public static class Fill_Ratio
        {
            public static readonly StrID_F FillHeight = new StrID_F(2524, 0, 1);
        }
        public static class Learned_Fill_Height
        {
            public static readonly StrID_F FillHeight = new StrID_F(2525, 0, 1);
        }
        public static class The_learned_fill_height_for_computing_fill_level_
        {
            public static readonly StrID_S FillHeight = new StrID_S(2526, 0, 1);
        }
        public static class Max_Missed_Edges
        {
            public static readonly StrID_F Dflt = new StrID_F(2527, 0);
        }
        public static class How_many_edges_can_we_miss_before_we_fail_the_inspection_
        {
            public static readonly StrID_S Dflt = new StrID_S(2528, 0);
        }
        public static class Which_region_do_you_want_to_use_for_the_reference_location_
        {
            public static readonly StrID_S FillHeight = new StrID_S(2530, 0, 1);
        }
        /// <summary>
        /// Two ids, both in context 1.
        /// </summary>
        public static class Check_Feature_Area
        {
            public static readonly StrID_F AreaCheck = new StrID_F(3439, 0, 1);
            public static readonly StrID_F FeatureRegistration = new StrID_F(7028, 0, 1);
        }
        public static class Allowed_Area
        {
            public static readonly StrID_F Dflt = new StrID_F(2532, 0);
        }
        public static class A_pixel_s_gray_shade_must_fall_into_this_range_to_be_eligible_for_being_part_of_a_feature_
        {
            public static readonly StrID_S Dflt = new StrID_S(2533, 0);
        }
        public static class Center_Detection
        {
            public static readonly StrID_F Dflt = new StrID_F(2534, 0);
        }
        public static class Select_whether_to_use_as_the_center_the_center_of_mass_of_the_largest_individual_feature_or_of_all_features_
        {
            public static class combined_
            {
                public static readonly StrID_F Dflt = new StrID_F(2535, 0);
            }
        }
        public static class Feature_Selection_Logic
        {
            public static readonly StrID_F Dflt = new StrID_F(2536, 0);
        }
        public static class Angle
        {
            public static readonly StrID_F RelativeOrientation = new StrID_F(2537, 0, 1);
        }
        public static class Horizontal_Adjustment
        {
            public static readonly StrID_F Dflt = new StrID_F(2538, 0);
        }
        public static class Lets_you_restrict_how_far_the_horizontal_position_of_the_inspected_image_may_differ_from_the_template_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2539, 0);
        }
        public static class Image_Scale_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2540, 0);
        }
        public static class Lets_you_restrict_how_much_the_size_of_the_inspected_image_is_allowed_to_be_adjusted_to_match_the_template_
        {
            public static class image_A_value_less_greater_than_1_means_the_image_needed_to_be_reduced_enlarged_to_match_the_template_
            {
                public static class A_value_of_1_indicates_the_sizes_match_exactly_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2541, 0);
                }
            }
        }
        public static class Checks_per_Update
        {
            public static readonly StrID_F Dflt = new StrID_F(2542, 0);
        }
        public static class The_number_of_checks_after_the_last_adjustment_before_the_next_adjustment_will_be_performed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2543, 0);
        }
        public static class Fixed_Intensity_Ratio
        {
            public static readonly StrID_F Dflt = new StrID_F(2544, 0);
        }
        public static class When_enabled_the_system_adjusts_all_the_lighting_arrays_by_the_same_amount_
        {
            public static readonly StrID_S Dflt = new StrID_S(2545, 0);
        }
        public static class Parts_per_Check
        {
            public static readonly StrID_F Dflt = new StrID_F(2546, 0);
        }
        public static class The_number_of_parts_inspected_between_checks_
        {
            public static readonly StrID_S Dflt = new StrID_S(2547, 0);
        }
        public static class Adjust_to_Stock_Change
        {
            public static readonly StrID_F Dflt = new StrID_F(2548, 0);
        }
        public static class When_enabled_the_light_intensities_will_be_adjusted_by_larger_amounts_allowing_to_quickly_react_to_changes_
        {
            public static class in_the_material_This_may_cause_the_adjustment_to_become_unstable_
            {
                public static readonly StrID_S Dflt = new StrID_S(2549, 0);
            }
        }
        public static class Label_Consistency
        {
            public static readonly StrID_F LabelSkew = new StrID_F(2550, 0, 1);
        }
        public static class This_number_measures_combined_goodness_of_label_positioning_size_orientation_and_distortion_A_larger_
        {
            public static class number_is_a_better_label_
            {
                public static readonly StrID_S Dflt = new StrID_S(2551, 0);
            }
        }
        /// <summary>
        /// Two ids, both in context 1.
        /// </summary>
        public static class Check_Consistency
        {
            public static readonly StrID_F Inspection = new StrID_F(3718, 0, 1);
            public static readonly StrID_F Label = new StrID_F(2552, 0, 1);
        }
        public static class Enable_to_check_for_label_consistency_defects_such_as_a_mismatched_label_
        {
            public static readonly StrID_S Dflt = new StrID_S(2553, 0);
        }
        public static class Learn_Target_Radius
        {
            public static readonly StrID_F Dflt = new StrID_F(2554, 0);
        }
        public static class Click_to_automatically_determine_the_target_radius_
        {
            public static readonly StrID_S Dflt = new StrID_S(2555, 0);
        }
        public static class Mass_Limits
        {
            public static readonly StrID_F Mass = new StrID_F(2556, 0, 1);
        }
        public static class Nominal_mass_and_tolerance
        {
            public static readonly StrID_F Mass = new StrID_F(2557, 0, 1);
        }
        public static class Enables_the_grow_minus_light_minus_areas_enhancement_
        {
            public static readonly StrID_S Dflt = new StrID_S(2558, 0);
        }
        public static class Sample_Count
        {
            public static readonly StrID_F Dflt = new StrID_F(2559, 0);
        }
        public static class The_width_outer_minus_inner_diameter_of_the_ring_
        {
            public static readonly StrID_S Dflt = new StrID_S(2560, 0);
        }
        public static class The_number_of_samples_to_take_around_the_region_The_sample_points_are_used_to_determine_the_statistics_
        {
            public static class minus_min_max_average_etc_minus_of_the_measured_dimension_
            {
                public static readonly StrID_S Dflt = new StrID_S(2561, 0);
            }
        }
        /// <summary>
        /// Four levels, with two placeholders, R0 and R1, each appearing once.
        /// </summary>
        public static class Specifies_how_many_gap_segments_you_allow_A_gap_segment_is_a_sampling_segment_along_the_R0_minus_direction_
        {
            public static class for_which_the_inspection_failed_to_find_a_boundary_along_the_R1_minus_direction_for_the_measured_dimension_
            {
                public static class The_upper_number_is_the_total_number_of_gap_segments_For_ribbon_minus_style_regions_the_lower_number_
                {
                    public static class is_the_number_of_gap_segments_allowed_that_are_adjacent_to_the_end_of_the_ribbon_
                    {
                        public static readonly StrID_S Dflt = new StrID_S(2562, 2);
                    }
                }
            }
        }
        public static class You_can_use_this_function_to_measure_linear_dimensions_of_items_that_don_t_fully_fall_into_the_region_
        {
            public static class or_to_permit_breaks_in_the_inspected_shape_
            {
                public static readonly StrID_S Dflt = new StrID_S(2563, 0);
            }
        }
        public static class This_is_the_measured_physical_length_of_the_sample_being_used_to_determine_the_conversion_from_pixels_
        {
            public static class to_the_desired_length_unit_
            {
                public static readonly StrID_S Dflt = new StrID_S(2566, 0);
            }
        }
        public static class Dimension
        {
            public static readonly StrID_F Length = new StrID_F(2567, 0, 1);
        }
        public static class Specifies_which_measured_dimension_is_used_to_calibrate_the_inspection_
        {
            public static readonly StrID_S Dflt = new StrID_S(2568, 0);
        }
        public static class Growth_Rate
        {
            public static readonly StrID_F GrowDarkLightAreas = new StrID_F(2569, 0, 1);
        }
        public static class Increase_this_value_to_grow_the_areas_more_
        {
            public static readonly StrID_S Dflt = new StrID_S(2570, 0);
        }
        public static class Enables_the_grow_minus_dark_minus_areas_enhancement_
        {
            public static readonly StrID_S Dflt = new StrID_S(2571, 0);
        }
        public static class Minimum_Center_Strength
        {
            public static readonly StrID_F Dflt = new StrID_F(2572, 0);
        }
        public static class The_minimum_strength_or_quality_you_require_for_the_circle_fit_When_the_quality_of_the_fit_is_less_than_
        {
            public static class this_value_the_inspection_fails_
            {
                public static readonly StrID_S Dflt = new StrID_S(2573, 0);
            }
        }
        public static class Repeat_Count
        {
            public static readonly StrID_F Dflt = new StrID_F(2574, 0);
        }
        public static class The_number_of_times_the_primary_shape_repeats
        {
            public static readonly StrID_F Dflt = new StrID_F(2575, 0);
        }
        /// <summary>
        /// This class is both a field's prefix and a nested class's prefix. The field ends the
        /// sentence one way, with its own id in context 1; the nested class ends it another way,
        /// with a different id.
        /// </summary>
        public static class This_lets_you_set_a_different_orientation_for_the_result_of_this_inspection_from_the_relative_orientation_
        {
            public static readonly StrID_S between_inspected_image_and_reference_Use_a_posive_value_to_add_a_clockwise_offset_ = new StrID_S(2576, 0, 1);
            public static class between_inspected_image_and_template_Use_a_posive_value_to_add_a_clockwise_offset_
            {
                public static readonly StrID_S Dflt = new StrID_S(2666, 0);
            }
        }
        public static class Offset_Center_X
        {
            public static readonly StrID_F Dflt = new StrID_F(2673, 0);
        }
        public static class Offset_Center_Y
        {
            public static readonly StrID_F Dflt = new StrID_F(2675, 0);
        }
        public static class Select_Center_Offset
        {
            public static readonly StrID_F Dflt = new StrID_F(2667, 0);
        }
        public static class Click_the_button_to_start_selecting_then_click_in_the_image_to_select_where_the_center_should_be_
        {
            public static readonly StrID_S Dflt = new StrID_S(2668, 0);
        }
        public static class Select_Offset_Angle
        {
            public static readonly StrID_F Dflt = new StrID_F(2627, 0);
        }
        public static class Click_the_button_to_start_selecting_then_click_in_the_image_to_select_where_the_orientation_should_point_to_
        {
            public static readonly StrID_S Dflt = new StrID_S(2628, 0);
        }
        public static class Pattern_Match_Confidence
        {
            public static readonly StrID_F Dflt = new StrID_F(2579, 0);
        }
        public static class Specifies_how_closely_the_inspected_sample_needs_to_match_the_reference_pattern_
        {
            public static readonly StrID_S Dflt = new StrID_S(2580, 0);
        }
        public static class Polygon_Coordinate_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2581, 0);
        }
        public static class X_minus_Coordinate_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2582, 0);
        }
        public static class Y_minus_Coordinate_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2583, 0);
        }
        public static class The_bounds_for_the_vertices_of_the_polygon
        {
            public static readonly StrID_F Dflt = new StrID_F(2584, 0);
        }
        public static class The_limits_of_the_x_minus_coordinates_in_pixels
        {
            public static readonly StrID_F Dflt = new StrID_F(2585, 0);
        }
        public static class The_limits_of_the_y_minus_coordinates_in_pixels
        {
            public static readonly StrID_F Dflt = new StrID_F(2586, 0);
        }
        public static class Ribbon_Width
        {
            public static readonly StrID_F Polygon = new StrID_F(2587, 0, 1);
        }
        public static class The_width_of_the_ribbon_
        {
            public static readonly StrID_S Dflt = new StrID_S(2588, 0);
        }
        public static class Rotates_the_original_shape_by_the_specified_angle_positive_for_clockwise_rotation_about_a_reference_point_
        {
            public static readonly StrID_S Dflt = new StrID_S(2589, 0);
        }
        public static class Polygon_Style
        {
            public static readonly StrID_F Dflt = new StrID_F(2590, 0);
        }
        public static class The_type_of_polygon_polygon_ribbon_or_loop_
        {
            public static readonly StrID_S Dflt = new StrID_S(2591, 0);
        }
        public static class Use_Gamma_Correction
        {
            public static readonly StrID_F Dflt = new StrID_F(2592, 0);
        }
        public static class When_enabled_each_pixel_value_is_taken_to_the_power_of_a_given_value_Gamma_modifying_the_contrast_
        {
            public static readonly StrID_S Dflt = new StrID_S(2593, 0);
        }
        public static class Gamma
        {
            public static readonly StrID_F Dflt = new StrID_F(2594, 0);
        }
        public static class Each_pixel_gray_shade_is_raised_to_the_power_of_this_value_modifying_the_contrast_Values_greater_than_
        {
            public static class one_increase_less_than_one_decrease_the_contrast_
            {
                public static readonly StrID_S Dflt = new StrID_S(2595, 0);
            }
        }
        public static class Qualifying_Percent_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2596, 0);
        }
        public static class Specifies_what_percentage_of_edges_needs_to_qualify_
        {
            public static readonly StrID_S Dflt = new StrID_S(2597, 0);
        }
        public static class Radial_Samples
        {
            public static readonly StrID_F Dflt = new StrID_F(2598, 0);
        }
        /// <summary>
        /// Three levels. R0 appears once and R1 twice, so the count is 2.
        /// </summary>
        public static class Increase_this_value_at_the_cost_of_speed_if_the_image_has_sharp_edges_or_features_This_value_only_affects_
        {
            public static class the_calculated_orientation_and_scale_When_R0_is_enabled_you_should_use_values_of_R1_and_up_otherwise_
            {
                public static class leave_it_at_R1_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2599, 2);
                }
            }
        }
        /// <summary>
        /// Inspection and Dflt are separate ids.
        /// </summary>
        public static class Check_Scale
        {
            public static readonly StrID_F Inspection = new StrID_F(3647, 0);
            public static readonly StrID_F Dflt = new StrID_F(2600, 0);
        }
        public static class Inner_Rectangle
        {
            public static readonly StrID_F RectangleRing = new StrID_F(2603, 0, 1);
        }
        public static class This_is_the_inner_rectangle_of_the_rectangular_ring_region_
        {
            public static readonly StrID_S Dflt = new StrID_S(2604, 0);
        }
        public static class This_defines_a_region_of_two_concentric_circles_
        {
            public static readonly StrID_S Dflt = new StrID_S(2607, 0);
        }
        /// <summary>
        /// One shared prefix completed three ways by nested classes, each with its own id.
        /// </summary>
        public static class Specify_the_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_that_you_require_for_the_calculated_
        {
            public static class relative_rotation_orientation_between_inspected_and_template_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2608, 0);
            }
            public static class relative_scale_size_minus_adjustment_between_inspected_and_template_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2624, 0);
            }
            public static class relative_translation_shift_between_inspected_and_template_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2684, 0);
            }
        }
        public static class Learn_Cross_Section
        {
            public static readonly StrID_F Dflt = new StrID_F(2609, 0);
        }
        public static class Click_to_learn_the_cross_section_distances_from_side_to_side_for_each_vertex_in_the_two_data_sets_
        {
            public static readonly StrID_S Dflt = new StrID_S(2610, 0);
        }
        public static class Check_Cross_Section_Deviation
        {
            public static readonly StrID_F Dflt = new StrID_F(2611, 0);
        }
        public static class Do_you_want_to_check_the_distances_between_the_two_sides_for_excessive_variation_
        {
            public static readonly StrID_S Dflt = new StrID_S(2612, 0);
        }
        public static class Maximum_Cross_Section_Deviation
        {
            public static readonly StrID_F Dflt = new StrID_F(2613, 0);
        }
        public static class Defines_the_maximum_allowable_deviation_of_the_distance_between_the_two_sides_for_each_vertex_
        {
            public static readonly StrID_S Dflt = new StrID_S(2614, 0);
        }
        public static class Vertex_Delta
        {
            public static readonly StrID_F AllowedDeviation = new StrID_F(2615, 0, 1);
        }
        /// <summary>
        /// The nested class completes the text, and its R0 is the one placeholder.
        /// </summary>
        public static class Specifies_how_far_away_a_vertex_in_the_current_image_may_be_from_the_same_vertex_in_the_learned_image_
        {
            public static class The_learned_vertex_locations_are_determined_when_you_use_R0_
            {
                public static readonly StrID_S Dflt = new StrID_S(2616, 1);
            }
        }
        public static class Maximum_Deviation_Side_1
        {
            public static readonly StrID_F Dflt = new StrID_F(2617, 0);
        }
        public static class Maximum_Deviation_Side_2
        {
            public static readonly StrID_F Dflt = new StrID_F(2618, 0);
        }
        public static class Vertex_Deviation_Check
        {
            public static readonly StrID_F Dflt = new StrID_F(2619, 0);
        }
        public static class Enable_this_to_check_the_deviation_of_the_vertex_locations_between_inspected_and_learned_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2620, 0);
        }
        /// <summary>
        /// Two ids: CrossSection and Dflt.
        /// </summary>
        public static class Save_Calibration
        {
            public static readonly StrID_F CrossSection = new StrID_F(3810, 0);
            public static readonly StrID_F Dflt = new StrID_F(2621, 0);
        }
        public static class Enable_this_option_to_perform_checks_on_the_relative_size_minus_adjustment_between_inspected_and_template_
        {
            public static class image_Enabling_this_option_reduces_inspection_speed_
            {
                public static readonly StrID_S Dflt = new StrID_S(2622, 0);
            }
        }
        public static class Scale_Strength
        {
            public static readonly StrID_F TemplateMatch = new StrID_F(2623, 0, 1);
        }
        /// <summary>
        /// R0 is in the nested class name, and the field name a_value_of_R1_accepts_all_vertices_
        /// ends the sentence; two placeholders, context 1.
        /// </summary>
        public static class Specifies_the_how_strongly_the_vertices_are_required_to_fit_a_straight_line_Vertices_that_deviate_too_
        {
            public static class much_will_be_eliminated_marked_in_red_A_value_of_R0_accepts_only_vertices_that_lie_on_a_perfect_line_
            {
                public static readonly StrID_S a_value_of_R1_accepts_all_vertices_ = new StrID_S(2630, 2, 1);
            }
        }
        public static class Enable_R0_to_display_the_edges_in_the_overlay_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2639, 1);
        }
        public static class The_system_attempts_to_match_the_edges_found_in_each_shape_to_a_line_Each_line_forms_an_angle_with_the_
        {
            public static class center_line_and_we_check_the_average_of_these_angles_Only_the_edges_shown_in_cyan_in_the_overlay_are_
            {
                public static class used_for_determining_the_line_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2638, 0);
                }
            }
        }
        public static class Shape_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(2636, 0);
        }
        public static class Specifies_the_expected_average_angle_determined_by_the_shape_
        {
            public static readonly StrID_S Dflt = new StrID_S(2637, 0);
        }
        public static class Show_Alignment
        {
            public static readonly StrID_F Dflt = new StrID_F(2640, 0);
        }
        public static class When_enabled_shows_in_the_overlay_the_direction_of_the_orientation_resulting_from_this_inspection_also_
        {
            public static class shows_the_previous_orientation_
            {
                public static readonly StrID_S Dflt = new StrID_S(2641, 0);
            }
        }
        public static class Enable_this_to_show_the_Hough_graphics_and_bounding_rectangle_in_the_image_overlay_
        {
            public static readonly StrID_S Dflt = new StrID_S(2643, 0);
        }
        public static class Show_Pattern_Match
        {
            public static readonly StrID_F Dflt = new StrID_F(2644, 0);
        }
        public static class You_also_must_enable_R0_in_the_ROI_context_menu
        {
            /// <summary>
            /// A StrID_F with one placeholder.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(2645, 1);
        }
        public static class When_enabled_shows_a_correlation_plot_for_the_match_between_the_current_and_the_reference_image_The_highest_
        {
            public static class peak_indicates_the_rotation_of_the_current_image_that_best_matches_the_reference_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2646, 0);
            }
        }
        public static class Setup_Mode
        {
            public static readonly StrID_F Dflt = new StrID_F(2647, 0);
        }
        public static class Shades_of_Interest
        {
            public static readonly StrID_F Dflt = new StrID_F(2648, 0);
        }
        public static class Pixel_gray_shades_below_the_lower_value_will_be_set_to_fully_black_above_the_higher_value_to_fully_white_
        {
            public static class and_in_between_stretched_to_cover_the_full_range_between_black_and_white_Use_this_to_eliminate_the_effect_
            {
                public static class of_light_and_dark_pixels_outside_the_shades_of_interest_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2649, 0);
                }
            }
        }
        public static class Stretch_Grayshades
        {
            public static readonly StrID_F Option = new StrID_F(2650, 0, 1);
        }
        public static class Pixel_grayshades_will_be_stretched_so_that_the_darkest_pixel_becomes_fully_black_and_the_whitest_fully_
        {
            public static class white_Stretching_grayshade_increases_senstivity_
            {
                public static readonly StrID_S Dflt = new StrID_S(2651, 0);
            }
        }
        /// <summary>
        /// Seven nested levels spell a single sentence; the one placeholder, R0, is in the third
        /// class name.
        /// </summary>
        public static class Use_the_selected_technique_which_adapts_to_changing_lighting_conditions_to_eliminate_the_effect_of_light_
        {
            public static class and_dark_pixels_outside_the_shades_of_interest_It_is_based_on_the_distribution_of_grayscales_within_the_
            {
                public static class region_to_determine_the_lower_and_upper_grayshade_values_R0_specifies_a_range_of_percentages_of_the_grayscale_
                {
                    public static class histogram_A_value_of_0_will_use_the_minimum_100_the_maximum_grayshade_found_any_other_value_x_will_use_
                    {
                        public static class the_gray_shade_for_which_x_percent_of_pixels_are_darker_than_that_gray_shade_Pixel_gray_shades_below_
                        {
                            public static class the_lower_value_will_be_set_to_fully_black_above_the_higher_value_to_fully_white_and_in_between_stretched_
                            {
                                public static class to_cover_the_full_range_between_black_and_white_
                                {
                                    public static readonly StrID_S Dflt = new StrID_S(2652, 1);
                                }
                            }
                        }
                    }
                }
            }
        }
        public static class Shades_of_Interest_percent_
        {
            public static readonly StrID_S Dflt = new StrID_S(2653, 0);
        }
        public static class Stretch_Technique
        {
            public static readonly StrID_F StretchGrayshades = new StrID_F(2654, 0, 1);
        }
        public static class Determines_how_you_set_the_grayshade_limits_
        {
            public static readonly StrID_S Dflt = new StrID_S(2655, 0);
        }
        public static class Use_Focused_Stretch
        {
            public static readonly StrID_F Dflt = new StrID_F(2656, 0);
        }
        public static class Focus_the_stretch_on_a_restricted_range_of_gray_shades_eliminates_the_effect_of_light_and_dark_pixels_
        {
            public static class outside_the_shades_of_interest_
            {
                public static readonly StrID_S Dflt = new StrID_S(2657, 0);
            }
        }
        public static class Downsize_Level
        {
            public static readonly StrID_F Dflt = new StrID_F(2664, 0);
        }
        public static class Enabling_this_option_performs_the_match_on_a_zoomed_minus_out_reduced_version_of_the_image_Larger_values_
        {
            public static class reduce_the_image_further_speeding_up_the_inspection_at_the_cost_of_resolution_
            {
                public static readonly StrID_S Dflt = new StrID_S(2665, 0);
            }
        }
        public static class Adaptation_Range
        {
            public static readonly StrID_F Dflt = new StrID_F(2669, 0);
        }
        public static class When_the_target_is_set_to_auto_minus_adapt_this_gives_the_bounds_within_which_it_can_adjust_itself_Increasing_
        {
            public static class this_value_increases_accuracy_at_a_high_cost_to_speed_
            {
                public static readonly StrID_S Dflt = new StrID_S(2670, 0);
            }
        }
        public static class Target_Radius
        {
            public static readonly StrID_F Dflt = new StrID_F(2671, 0);
        }
        public static class The_expected_radius_
        {
            public static readonly StrID_S Dflt = new StrID_S(2672, 0);
        }
        public static class This_lets_you_set_a_different_center_for_the_result_of_this_registration_from_the_actual_center_of_the_
        {
            public static class template_which_allows_you_to_use_this_registration_to_center_on_a_feature_that_is_offset_relative_from_
            {
                public static class the_template_center_
                {
                    public static readonly StrID_S Dflt = new StrID_S(2674, 0);
                }
            }
        }
        public static class Template_Center_X
        {
            public static readonly StrID_F TemplateMatch = new StrID_F(2676, 0, 1);
        }
        public static class Set_the_explicit_x_minus_coordinate_of_the_center_here_unless_R0_is_enabled_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2677, 1);
        }
        public static class Compute_Center
        {
            public static readonly StrID_F Dflt = new StrID_F(2678, 0);
        }
        public static class Template_Center_Y
        {
            public static readonly StrID_F TemplateMatch = new StrID_F(2679, 0, 1);
        }
        public static class Set_the_explicit_y_minus_coordinate_of_the_center_here_unless_R0_is_enabled_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2680, 1);
        }
        public static class Displays_the_currently_selected_template_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2681, 0);
        }
        public static class Check_Translation
        {
            public static readonly StrID_F Dflt = new StrID_F(2682, 0);
        }
        public static class Enable_this_to_perform_checks_on_the_relative_translation_shift_between_inspected_and_template_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2683, 0);
        }
        public static class Vector_Direction
        {
            public static readonly StrID_F Dflt = new StrID_F(2685, 0);
        }
        public static class Vertical_Adjustment
        {
            public static readonly StrID_F Dflt = new StrID_F(2686, 0);
        }
        public static class Lets_you_restrict_how_far_the_vertical_position_of_the_inspected_image_may_differ_from_the_template_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2687, 0);
        }
        public static class Empty_Pocket_Threshold
        {
            public static readonly StrID_F Mass = new StrID_F(2688, 0, 1);
        }
        public static class Vector_Group_Size
        {
            public static readonly StrID_F Dflt = new StrID_F(2690, 0);
        }
        public static class How_many_vectors_do_you_want_to_average_together_This_will_smooth_small_defects_to_eliminate_false_edges_
        {
            public static readonly StrID_S Dflt = new StrID_S(2691, 0);
        }
        public static class Reverses_the_search_direction_from_its_default_
        {
            public static readonly StrID_S Dflt = new StrID_S(2692, 0);
        }
        public static class Flipped
        {
            public static readonly StrID_F SearchDirection = new StrID_F(2693, 0, 1);
        }
        public static class The_number_of_vectors_to_use_Increasing_this_number_increases_accuracy_at_the_cost_of_speed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2694, 0);
        }
        public static class Mirror_Angle
        {
            public static readonly StrID_F Dflt = new StrID_F(2695, 0);
        }
        public static class The_angle_of_the_mirror_plane_measured_from_the_vertical_Positive_values_rotate_the_mirror_plane_clock_
        {
            public static class wise_An_angle_of_0_degree_mirrors_the_shape_horizontally_90_degree_vertically_
            {
                public static readonly StrID_S Dflt = new StrID_S(2696, 0);
            }
        }
        public static class Size_Filter
        {
            public static readonly StrID_F Dflt = new StrID_F(2697, 0);
        }
        /// <summary>
        /// Nested over two class names, with one placeholder, R0, in the inner part.
        /// </summary>
        public static class Restricts_the_size_to_this_range_defects_features_outside_this_range_too_small_or_too_large_are_ignored_
        {
            public static class Only_applies_to_variations_along_the_R0_minus_direction_
            {
                public static readonly StrID_S Dflt = new StrID_S(2698, 1);
            }
        }
        public static class Ambient_Analysis_Mode
        {
            public static readonly StrID_F Ambient = new StrID_F(2699, 0, 1);
        }
        public static class This_specicies_the_reject_criteria_
        {
            public static readonly StrID_S Dflt = new StrID_S(2700, 0);
        }
        public static class Show_Orientation
        {
            public static readonly StrID_F Dflt = new StrID_F(2701, 0);
        }
        public static class When_enabled_a_line_is_shown_in_the_overlay_indicating_the_orientation_resulting_from_this_inspection_
        {
            public static class applied_to_the_current_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2702, 0);
            }
        }
        public static class When_enabled_the_primary_shape_will_be_repeated_a_given_number_of_times_
        {
            public static readonly StrID_S Dflt = new StrID_S(2703, 0);
        }
        /// <summary>
        /// Inspection and Dflt are separate ids.
        /// </summary>
        public static class Setup
        {
            public static readonly StrID_F Inspection = new StrID_F(3789, 0);
            public static readonly StrID_F Dflt = new StrID_F(2922, 0);
        }
        public static class Calibration_Calibration
        {
            public static readonly StrID_F Calibration = new StrID_F(2706, 0, 1);
        }
        public static class Fill_Height_Fill_Height
        {
            public static readonly StrID_F Setup = new StrID_F(2712, 0, 1);
        }
        public static class CrossSection
        {
            public static readonly StrID_F LearnDistances = new StrID_F(2714, 0, 1);
        }
        public static class Scrap_Detection_Scrap_Detection
        {
            public static readonly StrID_F Diagnostics = new StrID_F(2719, 0, 1);
        }
        /// <summary>
        /// Two ids, both in context 1.
        /// </summary>
        public static class Template
        {
            public static readonly StrID_F Inspection = new StrID_F(3254, 0, 1);
            public static readonly StrID_F TemplateMatch = new StrID_F(2721, 0, 1);
        }
        public static class Main_Mask
        {
            public static readonly StrID_F Edit_Region = new StrID_F(2722, 0, 1);
        }
        public static class Find_Feature_Feature_Template
        {
            public static readonly StrID_F View_Seed = new StrID_F(2723, 0, 1);
        }
        public static class Template_Calibration_Template_Calibration
        {
            public static readonly StrID_F View_Template = new StrID_F(2724, 0, 1);
        }
        public static class Set_Reference
        {
            public static readonly StrID_F PatternMatch = new StrID_F(2725, 0, 1);
        }
        public static class Click_to_use_the_current_image_and_region_as_reference_
        {
            public static readonly StrID_S Dflt = new StrID_S(2726, 0);
        }
        /// <summary>
        /// One shared prefix completed three ways by nested classes, each with its own id.
        /// </summary>
        public static class Enable_this_to_require_a_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_for_the_calculated_
        {
            public static class relative_translation_shift_between_inspected_and_template_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2727, 0);
            }
            public static class relative_rotation_orientation_between_inspected_and_template_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2728, 0);
            }
            public static class relative_scale_size_minus_adjustment_between_inspected_and_template_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(2730, 0);
            }
        }
        public static class Check_Scale_Strength
        {
            public static readonly StrID_F Dflt = new StrID_F(2729, 0);
        }
        public static class X
        {
            public static readonly StrID_F Coordinate = new StrID_F(2731, 0, 1);
        }
        public static class Y
        {
            public static readonly StrID_F Coordinate = new StrID_F(2732, 0, 1);
        }
        public static class The_x_minus_coordinate_of_the_top_left_corner
        {
            public static readonly StrID_F Rectangle = new StrID_F(2733, 0, 1);
        }
        public static class The_y_minus_coordinate_of_the_top_left_corner
        {
            public static readonly StrID_F Rectangle = new StrID_F(2734, 0, 1);
        }
        public static class The_height_of_the_rectangle
        {
            public static readonly StrID_F Dflt = new StrID_F(2735, 0);
        }
        public static class Inner_Radius
        {
            public static readonly StrID_F Ring = new StrID_F(2736, 0, 1);
        }
        public static class Thickness
        {
            public static readonly StrID_F Ring = new StrID_F(2737, 0, 1);
        }
        public static class Outer_Radius
        {
            public static readonly StrID_F Ring = new StrID_F(2738, 0, 1);
        }
        public static class The_outer_radius_of_the_ring
        {
            public static readonly StrID_F Dflt = new StrID_F(2739, 0);
        }
        public static class The_x_minus_offset_from_the_image_center
        {
            public static readonly StrID_F Ring = new StrID_F(2740, 0, 1);
        }
        public static class The_y_minus_offset_from_the_image_center
        {
            public static readonly StrID_F Dflt = new StrID_F(2741, 0);
        }
        public static class The_inner_radius_of_the_ring
        {
            public static readonly StrID_F Dflt = new StrID_F(2742, 0);
        }
        public static class The_thickness_outer_minus_inner_radius_of_the_ring
        {
            public static readonly StrID_F Ring = new StrID_F(2743, 0, 1);
        }
        public static class Saving_application_template_to_file_R0_has_errors_and_warnings_
        {
            /// <summary>
            /// This entry and the next two each take one placeholder.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2744, 1);
        }
        public static class Saving_application_template_to_file_R0_has_warnings_
        {
            public static readonly StrID_S Dflt = new StrID_S(2745, 1);
        }
        public static class Saving_application_template_to_file_R0_has_errors_
        {
            public static readonly StrID_S Dflt = new StrID_S(2746, 1);
        }
        public static class The_template_was_successfully_saved_
        {
            public static readonly StrID_S ApplicationTemplate = new StrID_S(2747, 0, 1);
        }
        public static class Log_Reader_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(2748, 0);
        }
        public static class Columns
        {
            public static readonly StrID_F Dflt = new StrID_F(2749, 0);
        }
        public static class Days
        {
            public static readonly StrID_F Unit = new StrID_F(2750, 0, 1);
        }
        public static class Display_Level
        {
            public static readonly StrID_F Dflt = new StrID_F(2751, 0);
        }
        public static class Reader
        {
            public static readonly StrID_F LogReader = new StrID_F(2752, 0, 1);
        }
        public static class Restore_Defaults
        {
            public static readonly StrID_F Dflt = new StrID_F(2753, 0);
        }
        public static class Restores_all_values_to_the_initial_defaults_
        {
            public static readonly StrID_S Dflt = new StrID_S(2754, 0);
        }
        public static class Read_Amount_
        {
            public static readonly StrID_F Dflt = new StrID_F(2755, 0);
        }
        /// <summary>
        /// Nested over two class names, with one placeholder in the outer part.
        /// </summary>
        public static class The_reader_reads_all_entries_not_more_than_R0_days_older_than_the_last_entry_A_smaller_number_leads_to_
        {
            public static class faster_reading_
            {
                public static readonly StrID_S Dflt = new StrID_S(2756, 1);
            }
        }
        public static class The_reader_reads_all_available_entries_For_faster_reading_use_the_R0_option_instead_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2757, 1);
        }
        public static class At_least_one_column_must_be_visible_at_the_user_level_
        {
            public static readonly StrID_S Dflt = new StrID_S(2758, 0);
        }
        public static class At_least_one_column_must_be_visible_
        {
            public static readonly StrID_S Dflt = new StrID_S(2759, 0);
        }
        public static class Log_Browser
        {
            public static readonly StrID_F Dflt = new StrID_F(2760, 0);
        }
        public static class Log_Reader_Tools
        {
            public static readonly StrID_F Dflt = new StrID_F(2761, 0);
        }
        public static class Load_From_
        {
            public static readonly StrID_F File = new StrID_F(2762, 0, 1);
        }
        public static class Load
        {
            public static readonly StrID_F File = new StrID_F(2763, 0, 1);
        }
        public static class Not_logged_in
        {
            public static readonly StrID_F Dflt = new StrID_F(2764, 0);
        }
        public static class Internal_Warning
        {
            public static readonly StrID_F Dflt = new StrID_F(2765, 0);
        }
        public static class System_process_starts_
        {
            public static readonly StrID_S Log = new StrID_S(2766, 0, 1);
        }
        public static class Lane_process_starts_
        {
            public static readonly StrID_S Log = new StrID_S(2767, 0, 1);
        }
        public static class The_name_must_not_be_empty_
        {
            public static readonly StrID_S Dflt = new StrID_S(2768, 0);
        }
        public static class The_name_must_not_consist_only_of_spaces_
        {
            public static readonly StrID_S Dflt = new StrID_S(2769, 0);
        }
        public static class The_name_already_exists_
        {
            public static readonly StrID_S Dflt = new StrID_S(2770, 0);
        }
        public static class This_name_is_reserved_
        {
            public static readonly StrID_S Dflt = new StrID_S(2771, 0);
        }
        public static class The_existing_name_R0_only_differs_in_the_number_of_spaces_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2772, 1);
        }
        public static class The_existing_name_R0_only_differs_in_case_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2773, 1);
        }
        public static class Parse_Error
        {
            public static readonly StrID_F Dflt = new StrID_F(2774, 0);
        }
        public static class Determines_the_area_over_all_defects_features_within_a_segment_
        {
            public static readonly StrID_S Dflt = new StrID_S(2775, 0);
        }
        /// <summary>
        /// Nested over two class names; R0 appears in both parts and counts once.
        /// </summary>
        public static class Determines_the_width_measured_along_the_R0_minus_direction_over_all_defects_features_within_a_segment_
        {
            public static class ignores_overlap_along_the_R0_minus_direction_
            {
                public static readonly StrID_S Dflt = new StrID_S(2776, 1);
            }
        }
        /// <summary>
        /// Nested over two class names, with one placeholder in the outer part.
        /// </summary>
        public static class Suppresses_grayshades_that_may_differ_from_the_background_but_don_t_vary_along_the_R0_minus_direction_
        {
            public static class such_as_thin_lines_along_that_direction_
            {
                public static readonly StrID_S Dflt = new StrID_S(2777, 1);
            }
        }
        public static class Performs_no_additional_processing_along_the_R0_minus_direction_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2778, 1);
        }
        public static class degrees
        {
            public static readonly StrID_F Unit = new StrID_F(2780, 0, 1);
        }
        /// <summary>
        /// A StrID_Symbol in context 1.
        /// </summary>
        public static class SYMBOL_degree_
        {
            public static readonly StrID_Symbol Angle = new StrID_Symbol(2781, 0, 1);
        }
        public static class _degree_C
        {
            public static readonly StrID_F Dflt = new StrID_F(2782, 0);
        }
        public static class _degree_F
        {
            public static readonly StrID_F Dflt = new StrID_F(2783, 0);
        }
        public static class arbitrary_units
        {
            public static readonly StrID_F Dflt = new StrID_F(2784, 0);
        }
        public static class A_U_
        {
            public static readonly StrID_F Units = new StrID_F(2785, 0, 1);
        }
        /// <summary>
        /// A StrID_Symbol in context 1, named Inch after that context.
        /// </summary>
        public static class SYMBOL_
        {
            public static readonly StrID_Symbol Inch = new StrID_Symbol(2786, 0, 1);
        }
        public static class millimeters
        {
            public static readonly StrID_F Unit = new StrID_F(2787, 0, 1);
        }
        public static class mm
        {
            public static readonly StrID_F Unit = new StrID_F(2788, 0, 1);
        }
        public static class hours
        {
            public static readonly StrID_F Dflt = new StrID_F(2789, 0);
        }
        public static class minutes
        {
            public static readonly StrID_F Dflt = new StrID_F(2790, 0);
        }
        public static class custom_units
        {
            public static readonly StrID_F Unit = new StrID_F(2791, 0, 1);
        }
        public static class custom
        {
            public static readonly StrID_F Unit = new StrID_F(2792, 0, 1);
        }
        public static class C_U_
        {
            public static readonly StrID_F Mass = new StrID_F(2793, 0, 1);
        }
        public static class Normalized_Transmissivity
        {
            public static readonly StrID_F Mass = new StrID_F(2794, 0, 1);
        }
        public static class Region_R0
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(2795, 1);
        }
        public static class New_Polygon
        {
            public static readonly StrID_F State = new StrID_F(2796, 0, 1);
        }
        public static class Click_to_add_points_
        {
            public static readonly StrID_S Dflt = new StrID_S(2797, 0);
        }
        public static class Add_at_least_3_points_
        {
            public static readonly StrID_S Dflt = new StrID_S(2798, 0);
        }
        public static class Add_at_least_2_points_
        {
            public static readonly StrID_S Dflt = new StrID_S(2799, 0);
        }
        public static class Success
        {
            public static readonly StrID_F Dflt = new StrID_F(2800, 0);
        }
        public static class Region_is_not_fully_inside_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2801, 0);
        }
        public static class Out_of_Memory
        {
            public static readonly StrID_F Dflt = new StrID_F(2802, 0);
        }
        public static class Loading_the_template_failed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2803, 0);
        }
        public static class Preprocessing_the_template_failed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2804, 0);
        }
        public static class Previous_registration_failed_
        {
            public static readonly StrID_S TemplateMatch = new StrID_S(2805, 0, 1);
        }
        public static class Registering_the_template_failed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2806, 0);
        }
        public static class The_image_is_entirely_black_
        {
            public static readonly StrID_S Dflt = new StrID_S(2807, 0);
        }
        public static class There_is_no_object_in_the_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2808, 0);
        }
        public static class The_region_or_search_went_outside_of_the_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2809, 0);
        }
        public static class Failed_to_locate_the_top_of_the_finish_
        {
            public static readonly StrID_S FinishLocation = new StrID_S(2810, 0, 1);
        }
        public static class Failed_to_locate_side_1_of_the_finish_
        {
            public static readonly StrID_S FinishLocation = new StrID_S(2811, 0, 1);
        }
        public static class Failed_to_locate_side_2_of_the_finish_
        {
            public static readonly StrID_S FinishLocation = new StrID_S(2812, 0, 1);
        }
        public static class Finish_tilt_is_out_of_tolerance_
        {
            public static readonly StrID_S FinishLocation = new StrID_S(2813, 0, 1);
        }
        public static class The_search_moved_outside_of_the_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(2814, 0);
        }
        public static class Feature_area_is_out_of_tolerance_
        {
            public static readonly StrID_S Dflt = new StrID_S(2815, 0);
        }
        public static class Failed_to_locate_any_feature_in_Region_R0_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2816, 1);
        }
        public static class Shape_is_out_of_tolerance_
        {
            public static readonly StrID_S Dflt = new StrID_S(2817, 0);
        }
        public static class Failed_to_compute_a_valid_center_
        {
            public static readonly StrID_S Dflt = new StrID_S(2818, 0);
        }
        public static class Not_enough_edges_qualified_on_the_found_feature_
        {
            public static readonly StrID_S Dflt = new StrID_S(2819, 0);
        }
        public static class The_radius_is_out_of_tolerance_perhaps_increase_limits_
        {
            public static readonly StrID_S Dflt = new StrID_S(2820, 0);
        }
        public static class Area_out_of_Tolerance
        {
            public static readonly StrID_F Dflt = new StrID_F(2821, 0);
        }
        public static class Cross_Section_out_of_Tolerance
        {
            public static readonly StrID_F Dflt = new StrID_F(2822, 0);
        }
        public static class Vertex_Deviation_1_Tolerance
        {
            public static readonly StrID_F Dflt = new StrID_F(2823, 0);
        }
        public static class Vertex_Deviation_2_Tolerance
        {
            public static readonly StrID_F Dflt = new StrID_F(2824, 0);
        }
        public static class Extraction_R0_failed_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2825, 1);
        }
        public static class Distance_Too_Large
        {
            public static readonly StrID_F Dflt = new StrID_F(2826, 0);
        }
        /// <summary>
        /// Dflt and Period, context 1, of the same StrID_S id.
        /// </summary>
        public static class Distance_is_getting_too_large_
        {
            public static readonly StrID_S Dflt = new StrID_S(2827, 0);
            public static readonly StrID_S Period = new StrID_S(2827, 0, 1);
        }
        public static class Distance_Too_Small
        {
            public static readonly StrID_F Dflt = new StrID_F(2828, 0);
        }
        /// <summary>
        /// Dflt and Period, context 1, of the same StrID_S id.
        /// </summary>
        public static class Distance_is_getting_too_small_
        {
            public static readonly StrID_S Dflt = new StrID_S(2829, 0);
            public static readonly StrID_S Period = new StrID_S(2829, 0, 1);
        }
        public static class Angle_Too_Large
        {
            public static readonly StrID_F Dflt = new StrID_F(2830, 0);
        }
        public static class Angle_is_getting_too_large_
        {
            public static readonly StrID_S Dflt = new StrID_S(2831, 0);
        }
        public static class Angle_Too_Small
        {
            public static readonly StrID_F Dflt = new StrID_F(2832, 0);
        }
        public static class Angle_is_getting_too_small_
        {
            public static readonly StrID_S Dflt = new StrID_S(2833, 0);
        }
        public static class Input_does_not_exist_
        {
            public static readonly StrID_S Operator = new StrID_S(2834, 0, 1);
        }
        public static class Input_is_evaluated_too_late_
        {
            public static readonly StrID_S Operator = new StrID_S(2835, 0, 1);
        }
        public static class Region_is_outside_of_the_image_area_
        {
            public static readonly StrID_S Dflt = new StrID_S(2836, 0);
        }
        public static class Too_many_missed_edges
        {
            public static readonly StrID_F Dflt = new StrID_F(2837, 0);
        }
        public static class No_edges_found_
        {
            public static readonly StrID_S Dflt = new StrID_S(2838, 0);
        }
        public static class Label_Consistency_Error
        {
            public static readonly StrID_F LabelSkew = new StrID_F(2839, 0, 1);
        }
        public static class Label_Consistency_Warning
        {
            public static readonly StrID_F LabelSkew = new StrID_F(2840, 0, 1);
        }
        public static class No_edges_found_in_region_1_
        {
            public static readonly StrID_S Dflt = new StrID_S(2841, 0);
        }
        public static class Too_many_missed_edges_in_region_1_
        {
            public static readonly StrID_S Dflt = new StrID_S(2842, 0);
        }
        public static class No_edges_found_in_region_2_
        {
            public static readonly StrID_S Dflt = new StrID_S(2843, 0);
        }
        public static class Too_many_missed_edges_in_region_2_
        {
            public static readonly StrID_S Dflt = new StrID_S(2844, 0);
        }
        public static class Regions_are_outside_of_the_image_area_
        {
            public static readonly StrID_S Dflt = new StrID_S(2845, 0);
        }
        public static class No_reference_edges_found_
        {
            public static readonly StrID_S Dflt = new StrID_S(2846, 0);
        }
        public static class No_fill_edges_found_
        {
            public static readonly StrID_S Dflt = new StrID_S(2847, 0);
        }
        public static class Too_many_missed_fill_edges
        {
            public static readonly StrID_F FillHeight = new StrID_F(2848, 0, 1);
        }
        public static class Fill_height_is_too_low_
        {
            public static readonly StrID_S Dflt = new StrID_S(2849, 0);
        }
        public static class Fill_height_is_too_high_
        {
            public static readonly StrID_S Dflt = new StrID_S(2850, 0);
        }
        public static class Fill_height_is_getting_too_low_
        {
            public static readonly StrID_S Dflt = new StrID_S(2851, 0);
        }
        public static class Fill_height_is_getting_too_high_
        {
            public static readonly StrID_S Dflt = new StrID_S(2852, 0);
        }
        public static class Image_scale_is_out_of_tolerance_
        {
            public static readonly StrID_S Dflt = new StrID_S(2853, 0);
        }
        public static class Walk_minus_By_Groups
        {
            public static readonly StrID_F Dflt = new StrID_F(2854, 0);
        }
        public static class Part_Program_Revision
        {
            public static readonly StrID_F Dflt = new StrID_F(2855, 0);
        }
        public static class Current_Value
        {
            public static readonly StrID_F Dflt = new StrID_F(2856, 0);
        }
        public static class Last_Modified
        {
            public static readonly StrID_F Dflt = new StrID_F(2857, 0);
        }
        public static class Last_Modified_By
        {
            public static readonly StrID_F Dflt = new StrID_F(2858, 0);
        }
        public static class Previous_Value
        {
            public static readonly StrID_F Dflt = new StrID_F(2859, 0);
        }
        public static class You_don_t_have_permission_to_use_this_function_
        {
            public static readonly StrID_S Dflt = new StrID_S(2860, 0);
        }
        public static class Available
        {
            public static readonly StrID_F BodyMaker = new StrID_F(2861, 0, 1);
        }
        public static class Selected
        {
            public static readonly StrID_F BodyMaker = new StrID_F(2862, 0, 1);
        }
        public static class Where_to_save_
        {
            public static readonly StrID_S Dflt = new StrID_S(2863, 0);
        }
        public static class Language_Settings
        {
            public static readonly StrID_F Dflt = new StrID_F(2864, 0);
        }
        public static class Select_Language_
        {
            public static readonly StrID_S Dflt = new StrID_S(2865, 0);
        }
        public static class Select_Language_for_Report_Output_
        {
            public static readonly StrID_S Dflt = new StrID_S(2866, 0);
        }
        public static class Line
        {
            public static readonly StrID_F Lane = new StrID_F(2867, 0, 1);
        }
        public static class Mass_Sensor_Raw_Output
        {
            public static readonly StrID_F Dflt = new StrID_F(2868, 0);
        }
        public static class Auto_Logout
        {
            public static readonly StrID_F Dflt = new StrID_F(2869, 0);
        }
        public static class Wait_Time_minutes_
        {
            public static readonly StrID_S Dflt = new StrID_S(2870, 0);
        }
        public static class CPU_Temperature
        {
            public static readonly StrID_F Dflt = new StrID_F(2871, 0);
        }
        public static class Refresh
        {
            public static readonly StrID_F Dflt = new StrID_F(2872, 0);
        }
        public static class Confirm_Password
        {
            public static readonly StrID_F Dflt = new StrID_F(2873, 0);
        }
        public static class New_Password
        {
            public static readonly StrID_F Dflt = new StrID_F(2874, 0);
        }
        public static class Old_Password
        {
            public static readonly StrID_F Dflt = new StrID_F(2875, 0);
        }
        public static class Password_and_confirmation_do_not_match_
        {
            public static readonly StrID_S Dflt = new StrID_S(2876, 0);
        }
        public static class Part_Count_Based_Defect_Percent
        {
            public static readonly StrID_F Dflt = new StrID_F(2877, 0);
        }
        public static class Part_Count_Based_Defect_Count
        {
            public static readonly StrID_F Dflt = new StrID_F(2878, 0);
        }
        public static class Part_Count_Based_Defect_Cost
        {
            public static readonly StrID_F Dflt = new StrID_F(2879, 0);
        }
        public static class Time_Based_Defect_Percent
        {
            public static readonly StrID_F Dflt = new StrID_F(2880, 0);
        }
        public static class Time_Based_Defect_Count
        {
            public static readonly StrID_F Dflt = new StrID_F(2881, 0);
        }
        public static class Time_Based_Defect_Cost
        {
            public static readonly StrID_F Dflt = new StrID_F(2882, 0);
        }
        public static class Chart_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(2883, 0);
        }
        public static class Trend_Graph_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(2884, 0);
        }
        public static class Begin_Enrollment_Failed_
        {
            public static readonly StrID_S BiometricDatabase = new StrID_S(2885, 0, 1);
        }
        public static class Adding_user_was_cancelled_
        {
            public static readonly StrID_S Dflt = new StrID_S(2886, 0);
        }
        public static class Discard_Changes_
        {
            public static readonly StrID_S Dflt = new StrID_S(2887, 0);
        }
        public static class The_built_minus_in_account_R0_cannot_be_deleted_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(2888, 1);
        }
        public static class You_are_not_allowed_to_delete_yourself_
        {
            public static readonly StrID_S Dflt = new StrID_S(2889, 0);
        }
        public static class Invalid_old_password_Password_was_not_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(2890, 0);
        }
        public static class Failed_to_load_user_database_
        {
            public static readonly StrID_S Dflt = new StrID_S(2891, 0);
        }
        public static class Output_Source_
        {
            public static readonly StrID_S UPS = new StrID_S(2895, 0, 1);
        }
        public static class Battery_Capacity_
        {
            public static readonly StrID_S UPS = new StrID_S(2896, 0, 1);
        }
        public static class Battery_time_to_empty_
        {
            public static readonly StrID_S UPS = new StrID_S(2897, 0, 1);
        }
        public static class About
        {
            public static readonly StrID_F Dflt = new StrID_F(2902, 0);
        }
        public static class Alarms_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(2903, 0);
        }
        public static class Clear_Lane_Statistics
        {
            public static readonly StrID_F Dflt = new StrID_F(2904, 0);
        }
        public static class Clear_System_Statistics
        {
            public static readonly StrID_F Dflt = new StrID_F(2905, 0);
        }
        public static class Disk_Imaging_Software
        {
            public static readonly StrID_F Dflt = new StrID_F(2906, 0);
        }
        public static class Help_Documents
        {
            public static readonly StrID_F Dflt = new StrID_F(2908, 0);
        }
        public static class Log_Reader
        {
            public static readonly StrID_F Dflt = new StrID_F(2909, 0);
        }
        public static class No_Part_Program_Available
        {
            public static readonly StrID_F Dflt = new StrID_F(2910, 0);
        }
        public static class OPC_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(2911, 0);
        }
        public static class OPC_Test_Client
        {
            public static readonly StrID_F Dflt = new StrID_F(2912, 0);
        }
        public static class Over_Temperature_Alarm
        {
            public static readonly StrID_F Dflt = new StrID_F(2913, 0);
        }
        public static class Print_Lane_Report
        {
            public static readonly StrID_F Dflt = new StrID_F(2914, 0);
        }
        public static class Print_System_Report
        {
            public static readonly StrID_F Dflt = new StrID_F(2915, 0);
        }
        public static class Set_Date_and_Time
        {
            public static readonly StrID_F Dflt = new StrID_F(2916, 0);
        }
        public static class Setup_printer
        {
            public static readonly StrID_F Dflt = new StrID_F(2917, 0);
        }
        public static class Statistics_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(2918, 0);
        }
        public static class UPS_Alarm
        {
            public static readonly StrID_F Dflt = new StrID_F(2919, 0);
        }
        public static class UPS_Information
        {
            public static readonly StrID_F Dflt = new StrID_F(2920, 0);
        }
        public static class Busy
        {
            public static readonly StrID_F Lane = new StrID_F(2921, 0, 1);
        }
        // The tolerance companion's texts (033).
        public static class Lock_Tolerances { public static readonly StrID_F ToleranceLimits = new StrID_F(7017, 0, 1); }
        public static class Lower_Tolerance { public static readonly StrID_F ToleranceLimits = new StrID_F(7018, 0, 1); }
        public static class Upper_Tolerance { public static readonly StrID_F ToleranceLimits = new StrID_F(7019, 0, 1); }
        public static class Keep_the_difference_between_inner_and_outer_tolerance_ { public static readonly StrID_S ToleranceLimits = new StrID_S(7020, 0, 1); }
        public static class Select_whether_tolerances_are_symmetric_such_as_50_plus_minus_1_or_independent_such_as_50_plus_1_minus_3_ { public static readonly StrID_S ToleranceLimits = new StrID_S(7021, 0, 1); }
        public static class Indicates_that_this_is_to_be_used_as_the_initial_RetroSpec_parameter_when_opening_the_editor_ { public static readonly StrID_S Dflt = new StrID_S(7022, 0); }
        public static class Start_Point
        {
            public static readonly StrID_F Dflt = new StrID_F(2169, 0);
        }
        /// <summary>
        /// The independent and symmetric tolerance entries each pair a StrID_F name with a StrID_S
        /// description, all in context 1.
        /// </summary>
        public static class Independent_Tolerances
        {
            public static readonly StrID_F ToleranceSymmetry = new StrID_F(3065, 0, 1);
        }
        public static class Positive_and_negative_tolerance_can_vary_independently_
        {
            public static readonly StrID_S ToleranceSymmetry = new StrID_S(3066, 0, 1);
        }
        public static class Symmetric_Tolerances
        {
            public static readonly StrID_F ToleranceSymmetry = new StrID_F(3067, 0, 1);
        }
        public static class The_tolerances_have_the_same_magnitude_
        {
            public static readonly StrID_S ToleranceSymmetry = new StrID_S(3068, 0, 1);
        }
        public static class Settings
        {
            public static readonly StrID_F Inspection = new StrID_F(3253, 0, 1);
        }
        public static class Calibrate_On_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(3305, 0);
        }
        public static class Calibrate_On_Set_A
        {
            public static readonly StrID_F Dflt = new StrID_F(3307, 0);
        }
        public static class Target_Circle_Setup
        {
            public static readonly StrID_F Dflt = new StrID_F(3737, 0);
        }
        public static class Cross_Section_Check
        {
            public static readonly StrID_F Dflt = new StrID_F(3741, 0);
        }
        public static class Area_Check
        {
            public static readonly StrID_F Dflt = new StrID_F(3742, 0);
        }
        public static class Angle_Check
        {
            public static readonly StrID_F Dflt = new StrID_F(3743, 0);
        }
        public static class Area_Settings
        {
            public static readonly StrID_F Dflt = new StrID_F(3746, 0);
        }
        public static class Reject_Limits
        {
            public static readonly StrID_F Dflt = new StrID_F(3747, 0);
        }
        public static class Finish_Settings
        {
            public static readonly StrID_F Dflt = new StrID_F(3795, 0);
        }
        public static class Corner_Settings
        {
            public static readonly StrID_F Dflt = new StrID_F(3796, 0);
        }
        public static class Get_Region
        {
            public static readonly StrID_F Dflt = new StrID_F(3801, 0);
        }
        public static class Optimize
        {
            public static readonly StrID_F Dflt = new StrID_F(3807, 0);
        }
        public static class Moves_the_vertices_away_from_or_toward_to_the_polygon_center_by_an_amount_proportional_to_the_distance_of_the_vertex_farthest_away_from_the_center_This_distorts_the_shape_less_than_R0_in_particular_for_close_to_circular_shapes_
        {
            /// <summary>
            /// One placeholder, R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(3949, 1);
        }
        public static class Moves_the_vertices_away_from_the_polygon_center_a_given_offset_this_distorts_the_shape_and_is_used_for_mirrored_or_repeated_shapes_
        {
            public static readonly StrID_S Dflt = new StrID_S(3950, 0);
        }
        public static class Select_Center
        {
            public static readonly StrID_F Dflt = new StrID_F(3956, 0);
        }
    }
}

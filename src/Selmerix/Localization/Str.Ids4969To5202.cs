/*
 * Declares, inside the partial static class Str, a long run of static readonly StrID_F and StrID_S
 * instances, each placed in a nested static class whose name spells a phrase, so callers reach one
 * as Str.Phrase.Member. Each constructor call takes a numeric id first. The second integer equals,
 * in every entry here, the count of R0, R1 and similar tokens in the enclosing class names.
 * Members not named Dflt pass a third integer. No methods are declared, so no call order matters;
 * the fields are set by static initialization before first use and cannot be reassigned.
 */
namespace Selmerix.Localization {
    public static partial class Str {
        public static class Sync_after_mismatched_rounds {
            /// <summary>
            /// The phrase class has no R-numbered token, hence the 0. As a member named other than
            /// Dflt, FeatureCorrelation takes the three-argument form with a trailing 1.
            /// </summary>
            public static readonly StrID_F FeatureCorrelation = new StrID_F(4969, 0, 1);
        }
        /// <summary>
        /// A phrase too long for one identifier continues through nested classes: this class, the
        /// one inside it and the innermost together read as one sentence. The field exists only at
        /// the innermost level, so a reference must name all three classes in order.
        /// </summary>
        public static class Each_round_of_a_machine_part_should_have_the_feature_at_the_same_position_in_the_cyclic_sequence_An_indication_{
            public static class error_is_present_for_the_round_if_the_feature_is_indicated_where_it_is_not_expected_or_vice_versa_when_{
                public static class not_indicated_where_it_is_expected_{
                    /// <summary>
                    /// None of the three class names carries a token, so the count is 0. Being a
                    /// Dflt member, it uses the two-argument constructor with id 4970.
                    /// </summary>
                    public static readonly StrID_S Dflt = new StrID_S(4970, 0);
                }
            }
        }
        /// <summary>
        /// Same three-level split as the sentence above, with id 4971 directly following 4970. The
        /// two outer classes hold only the next nested class and no fields of their own.
        /// </summary>
        public static class This_sets_the_number_of_consecutive_rounds_that_can_have_an_indication_error_before_feature_detection_{
            public static class is_resynchronized_that_is_where_on_the_next_indication_of_this_feature_the_correlation_counter_is_forced_{
                public static class to_the_correlation_value_assigned_to_it_{
                    public static readonly StrID_S Dflt = new StrID_S(4971, 0);
                }
            }
        }
        public static class No_Machine_Parts {
            /// <summary>
            /// Dflt members use the two-argument form throughout this code, here id 4972 with count
            /// 0 because the class name has no R-numbered token.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4972, 0);
        }
        public static class View_R0_for_results_ {
            /// <summary>
            /// One token, R0, appears in the class name, so the count is 1. Inspection is not Dflt,
            /// so a third argument of 1 follows: (4973, 1, 1).
            /// </summary>
            public static readonly StrID_S Inspection = new StrID_S(4973, 1, 1);
        }
        public static class Nylon_Detection {
            public static readonly StrID_F Inspection = new StrID_F(4974, 0, 1);
        }
        public static class Edit_Limits {
            public static readonly StrID_F Dflt = new StrID_F(4975, 0);
        }
        public static class Limit_Check {
            public static readonly StrID_F Inspection = new StrID_F(4976, 0, 1);
        }
        /// <summary>
        /// A trailing underscore makes a different identifier from the same words without it, so
        /// references must match the class name exactly, underscores included.
        /// </summary>
        public static class Mass_readings_collected_in_part_tracker_simulation_mode_are_not_valid_{
            public static readonly StrID_S Dflt = new StrID_S(4977, 0);
        }
        public static class Continue_to_the_editor_anyway_{
            public static readonly StrID_S Dflt = new StrID_S(4978, 0);
        }
        public static class Invalid_Mass_Mode {
            public static readonly StrID_F Intellimass = new StrID_F(4979, 0, 1);
        }
        public static class Asynchronous_Correlation {
            /// <summary>
            /// Two fields share one phrase class but hold different ids, 4980 and 4981. The member
            /// name, XIOUser or PartTracking, is what selects the id a caller receives.
            /// </summary>
            public static readonly StrID_F XIOUser = new StrID_F(4980, 0, 1);
            public static readonly StrID_F PartTracking = new StrID_F(4981, 0, 1);
        }
        public static class ppm {
            public static readonly StrID_F Speed = new StrID_F(4982, 0, 1);
        }
        public static class Encoder_Rate_Hz_ {
            public static readonly StrID_F PartTracking = new StrID_F(4983, 0, 1);
        }
        public static class Encoder_Counts {
            public static readonly StrID_F PartTracking = new StrID_F(4984, 0, 1);
        }
        public static class Simulation {
            public static readonly StrID_F Indicator = new StrID_F(4985, 0, 1);
        }
        public static class Inputs {
            /// <summary>
            /// Inputs.ElectronicSignal is singular while the neighbouring Outputs.ElectronicSignals
            /// is plural. A caller must spell each exactly as declared, or the reference will not
            /// compile.
            /// </summary>
            public static readonly StrID_F ElectronicSignal = new StrID_F(4987, 0, 1);
        }
        public static class Outputs {
            public static readonly StrID_F ElectronicSignals = new StrID_F(4988, 0, 1);
        }
        public static class In_Use {
            public static readonly StrID_F Effective = new StrID_F(4989, 0, 1);
        }
        public static class New_Value {
            public static readonly StrID_F Edited = new StrID_F(4990, 0, 1);
        }
        public static class Part_Width {
            public static readonly StrID_F Dflt = new StrID_F(4991, 0);
        }
        public static class Waiting_for_Parts_ {
            public static readonly StrID_S Dflt = new StrID_S(4992, 0);
        }
        public static class The_system_only_supports_part_widths_between_R0_and_R1_encoder_ticks_ {
            /// <summary>
            /// The class name holds R0 and R1, so the count is 2 and the Dflt form has just (4993,
            /// 2).
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4993, 2);
        }
        public static class Part_width_changes_from_R0_to_R1_encoder_ticks_ {
            /// <summary>
            /// Tracing the rule, "from R0 to R1" yields count 2 here, and the "remains at R0" class
            /// two entries below yields 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4994, 2);
        }
        public static class Part_width_remains_at_R0_encoder_ticks_ {
            public static readonly StrID_S Dflt = new StrID_S(4995, 1);
        }
        public static class Part_minus_Present_Disable_Time {
            public static readonly StrID_F Dflt = new StrID_F(4996, 0);
        }
        public static class Part_present_disable_time_changes_from_R0_to_R1_encoder_ticks_ {
            /// <summary>
            /// Same two-token pattern as the part width pair, with 4997 taking count 2 and the
            /// "remains" form at 4998 taking count 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4997, 2);
        }
        public static class Part_present_disable_time_remains_at_R0_encoder_ticks_ {
            public static readonly StrID_S Dflt = new StrID_S(4998, 1);
        }
        public static class Click_to_apply_Encoder_Counts {
            public static readonly StrID_S Dflt = new StrID_S(4999, 0);
        }
        public static class Part_Present_Delay_with_Encoder {
            public static readonly StrID_F Dflt = new StrID_F(5000, 0);
        }
        public static class Lane_R0_Overview {
            /// <summary>
            /// A Dflt member can still carry a nonzero count. Lane_R0_Overview has one token, so it
            /// is (5001, 1) with no third argument. The count and the presence of the third
            /// argument are therefore independent of each other.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(5001, 1);
        }
        public static class max {
            public static readonly StrID_F Statistic = new StrID_F(5002, 0, 1);
        }
        public static class min {
            /// <summary>
            /// min pairs a StrID_S Statistic with a StrID_F TimeUnit. Their ids, 5003 and 5233, are
            /// far apart, so ids within one class need not be adjacent or of one type.
            /// </summary>
            public static readonly StrID_S Statistic = new StrID_S(5003, 0, 1);
            public static readonly StrID_F TimeUnit = new StrID_F(5233, 0, 1);
        }
        public static class Statistics_cleared_by_R0 {
            public static readonly StrID_F Dflt = new StrID_F(5004, 1);
        }
        public static class Reset_Part_Rate {
            public static readonly StrID_F Dflt = new StrID_F(5005, 0);
        }
        public static class Red_minus_Orange {
            /// <summary>
            /// The twelve ColorRange entries from Red_minus_Orange to Rose_minus_Red take
            /// consecutive ids 5006 through 5017, each with count 0 and third argument 1. The last
            /// one ends back at red.
            /// </summary>
            public static readonly StrID_F ColorRange = new StrID_F(5006, 0, 1);
        }
        public static class Orange_minus_Yellow {
            public static readonly StrID_F ColorRange = new StrID_F(5007, 0, 1);
        }
        public static class Yellow_minus_Chartreuse {
            public static readonly StrID_F ColorRange = new StrID_F(5008, 0, 1);
        }
        public static class Chartreuse_minus_Green {
            public static readonly StrID_F ColorRange = new StrID_F(5009, 0, 1);
        }
        public static class Green_minus_Spring_Green {
            public static readonly StrID_F ColorRange = new StrID_F(5010, 0, 1);
        }
        public static class Spring_Green_minus_Cyan {
            public static readonly StrID_F ColorRange = new StrID_F(5011, 0, 1);
        }
        public static class Cyan_minus_Sky_Blue {
            public static readonly StrID_F ColorRange = new StrID_F(5012, 0, 1);
        }
        public static class Sky_Blue_minus_Blue {
            public static readonly StrID_F ColorRange = new StrID_F(5013, 0, 1);
        }
        public static class Blue_minus_Indigo {
            public static readonly StrID_F ColorRange = new StrID_F(5014, 0, 1);
        }
        public static class Indigo_minus_Magenta {
            public static readonly StrID_F ColorRange = new StrID_F(5015, 0, 1);
        }
        public static class Magenta_minus_Rose {
            public static readonly StrID_F ColorRange = new StrID_F(5016, 0, 1);
        }
        public static class Rose_minus_Red {
            public static readonly StrID_F ColorRange = new StrID_F(5017, 0, 1);
        }
        public static class Black {
            /// <summary>
            /// Black and the six Raw_ colour classes that follow use ids 5018 to 5024, all Dflt
            /// with count 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(5018, 0);
        }
        public static class Raw_Red {
            public static readonly StrID_F Dflt = new StrID_F(5019, 0);
        }
        public static class Raw_Green {
            public static readonly StrID_F Dflt = new StrID_F(5020, 0);
        }
        public static class Raw_Blue {
            public static readonly StrID_F Dflt = new StrID_F(5021, 0);
        }
        public static class Raw_Yellow {
            public static readonly StrID_F Dflt = new StrID_F(5022, 0);
        }
        public static class Raw_Cyan {
            public static readonly StrID_F Dflt = new StrID_F(5023, 0);
        }
        public static class Raw_Magenta {
            public static readonly StrID_F Dflt = new StrID_F(5024, 0);
        }
        public static class Part_ID_R0 {
            public static readonly StrID_F Dflt = new StrID_F(5025, 1);
        }
        public static class Not_an_Empty_Pocket {
            public static readonly StrID_F Dflt = new StrID_F(5026, 0);
        }
        /// <summary>
        /// The outer class opens a sentence and holds two inner classes whose names give two
        /// different endings, ids 5027 and 5028. Both carry count 1 because the shared outer name
        /// contains the single token R0 and neither ending adds another.
        /// </summary>
        public static class User_was_logged_out_If_you_are_R0_you_may_log_in_again_to_continue_editing_OK_will_prompt_for_keyboard_{
            public static class log_minus_in_or_use_the_biometric_log_minus_in_Otherwise_you_must_cancel_to_exit_the_editor_{
                public static readonly StrID_S Dflt = new StrID_S(5027, 1);
            }
            public static class log_minus_in_Otherwise_you_must_cancel_to_exit_the_editor_{
                public static readonly StrID_S Dflt = new StrID_S(5028, 1);
            }
        }
        public static class User_R0_was_logged_out_You_must_cancel_to_exit_the_editor_{
            /// <summary>
            /// One token, R0, in the class name gives count 1 for id 5029.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5029, 1);
        }
        public static class Can_t_apply_minus_original_user_R0_is_not_logged_in_ {
            /// <summary>
            /// The single R0 in the class name yields count 1 for 5030; the neighbouring messages
            /// without tokens use 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5030, 1);
        }
        public static class An_alternate_user_has_logged_in_Changes_can_no_longer_be_saved_{
            public static readonly StrID_S Dflt = new StrID_S(5031, 0);
        }
        public static class You_must_cancel_to_exit_the_editor_{
            public static readonly StrID_S Dflt = new StrID_S(5032, 0);
        }
        public static class No_changes_are_allowed_ {
            public static readonly StrID_S Dflt = new StrID_S(5033, 0);
        }
        public static class This_operation_cannot_be_performed_on_a_sensor_of_type_R0_{
            /// <summary>
            /// R0 in the class name sets the count to 1 for id 5034.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5034, 1);
        }
        public static class Scratch_Parts {
            public static readonly StrID_F Last100 = new StrID_F(5035, 0, 1);
        }
        public static class Close_Menu {
            public static readonly StrID_F Command = new StrID_F(5036, 0, 1);
        }
        public static class _R0_R1 {
            /// <summary>
            /// _R0_R1 and R0_R1_ are distinct classes that differ only in where the underscore
            /// falls. Each holds two tokens, so both members here take count 2.
            /// </summary>
            public static readonly StrID_F LeftHighlightRange = new StrID_F(5038, 2, 1);

            /// <summary>
            /// Id 5824 sits well past the 4969 to 5202 run that most entries here follow. The
            /// companion member in R0_R1_ uses 5823.
            /// </summary>
            public static readonly StrID_F LeftOpenRangeWithWarning = new StrID_F(5824, 2, 1);
        }
        public static class R0_R1_ {
            public static readonly StrID_F RightHighlightRange = new StrID_F(5039, 2, 1);

            public static readonly StrID_F RightOpenRangeWithWarning = new StrID_F(5823, 2, 1);
        }
        /// <summary>
        /// C# identifiers cannot begin with a digit, so the leading underscore is what lets a name
        /// starting 0x compile. The single R0 gives (5041, 1, 1).
        /// </summary>
        public static class _0xR0 {
            public static readonly StrID_F HexNumber = new StrID_F(5041, 1, 1);
        }
        public static class Image_displays_the_unwrapped_region_of_interest_{
            public static readonly StrID_S Dflt = new StrID_S(5042, 0);
        }
        public static class R0_R1_R2_R3 {
            /// <summary>
            /// Four tokens, R0 through R3, give count 4, the largest count in this code: (5043, 4,
            /// 1).
            /// </summary>
            public static readonly StrID_F WideRangeWithWarnings = new StrID_F(5043, 4, 1);
        }
        public static class Directory_for_scheduled_report_does_not_exist_{
            public static readonly StrID_S Dflt = new StrID_S(5044, 0);
        }
        public static class Using_default_directory_for_scheduled_report_{
            public static readonly StrID_S Dflt = new StrID_S(5045, 0);
        }
        public static class Setup_ {
            public static readonly StrID_F InspectionResult = new StrID_F(5046, 0, 1);
        }
        public static class Inspection_Setup_Problem {
            public static readonly StrID_F Dflt = new StrID_F(5047, 0);
        }
        public static class Generic_Setup_Problem {
            public static readonly StrID_F Inspection = new StrID_F(5048, 0, 1);
        }
        /// <summary>
        /// The long form of this warning spills into a nested class, so its field sits one level
        /// deeper than the short form declared next. The two forms use ids 5049 and 5050.
        /// </summary>
        public static class The_edited_inspections_are_not_setup_correctly_This_may_cause_parts_to_not_be_completely_inspected_or_{
            public static class all_parts_may_get_rejected_{
                public static readonly StrID_S Dflt = new StrID_S(5049, 0);
            }
        }
        public static class The_edited_inspections_are_not_setup_correctly_{
            public static readonly StrID_S Dflt = new StrID_S(5050, 0);
        }
        /// <summary>
        /// Same long and short split as the edited-inspections warning: 5051 in the nested class,
        /// 5052 in the single-level short form.
        /// </summary>
        public static class Because_of_the_edited_changes_some_other_inspections_are_not_setup_correctly_This_may_cause_parts_to_{
            public static class not_be_completely_inspected_or_all_parts_may_get_rejected_{
                public static readonly StrID_S Dflt = new StrID_S(5051, 0);
            }
        }
        public static class Because_of_the_edited_changes_some_other_inspections_are_not_setup_correctly_{
            public static readonly StrID_S Dflt = new StrID_S(5052, 0);
        }
        /// <summary>
        /// Same split again for the combined warning, with 5053 nested one level deeper and 5054
        /// for the short form.
        /// </summary>
        public static class The_edited_and_other_inspections_are_not_setup_correctly_This_may_cause_parts_to_not_be_completely_inspected_{
            public static class or_all_parts_may_get_rejected_{
                public static readonly StrID_S Dflt = new StrID_S(5053, 0);
            }
        }
        public static class The_edited_and_other_inspections_are_not_setup_correctly_{
            public static readonly StrID_S Dflt = new StrID_S(5054, 0);
        }
        public static class You_may_want_to_go_offline_before_applying_the_edits_{
            public static readonly StrID_S Dflt = new StrID_S(5055, 0);
        }
        public static class Do_you_wish_continue_with_applying_the_changes_{
            public static readonly StrID_S Dflt = new StrID_S(5056, 0);
        }
        public static class Some_inspections_are_not_setup_correctly_This_may_cause_parts_to_not_be_completely_inspected_{
            public static readonly StrID_S Dflt = new StrID_S(5057, 0);
        }
        public static class Manage_Simulation_Image_Files {
            public static readonly StrID_F Dflt = new StrID_F(5058, 0);
        }
        public static class Simulation_Images {
            public static readonly StrID_F DefaultName = new StrID_F(5059, 0, 1);
        }
        public static class Location_R0 {
            /// <summary>
            /// Location_R0 has one token, so File is (5061, 1, 1).
            /// </summary>
            public static readonly StrID_F File = new StrID_F(5061, 1, 1);
        }
        public static class A_simulation_image_file_of_this_name_already_exists_Saving_will_overwrite_the_existing_file_{
            public static readonly StrID_S Dflt = new StrID_S(5062, 0);
        }
        public static class This_operation_would_overwrite_the_currently_selected_file_{
            public static readonly StrID_S Dflt = new StrID_S(5063, 0);
        }
        public static class Invalid_Simulation_File {
            public static readonly StrID_F Status = new StrID_F(5064, 0, 1);
        }
        public static class Simulation_Image_File_Name {
            public static readonly StrID_F Dflt = new StrID_F(5065, 0);
        }
        public static class Make_Active {
            public static readonly StrID_F SimulationImageSet = new StrID_F(5066, 0, 1);
        }
        public static class Image_Source {
            public static readonly StrID_F Dflt = new StrID_F(5067, 0);
        }
        public static class Simulated {
            public static readonly StrID_F ImageSource = new StrID_F(5068, 0, 1);
        }
        public static class Run_Simulated_Images {
            public static readonly StrID_F DialogTitle = new StrID_F(5069, 0, 1);
        }
        public static class All_rejectors_will_be_disabled_for_safety_{
            /// <summary>
            /// Of the four consecutive ids 5070 to 5073, only 5072 carries a token ("see R0"), so
            /// only it has count 1; the other three use 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5070, 0);
        }
        public static class The_system_will_stop_acquiring_from_the_connected_sensors_{
            public static readonly StrID_S Dflt = new StrID_S(5071, 0);
        }
        public static class Images_will_be_loaded_for_each_camera_from_the_specified_locations_see_R0_{
            public static readonly StrID_S Dflt = new StrID_S(5072, 1);
        }
        public static class Do_you_wish_to_switch_to_running_simulated_images_{
            public static readonly StrID_S Dflt = new StrID_S(5073, 0);
        }
        public static class Select_Simulation_Image_File {
            public static readonly StrID_F Command = new StrID_F(5075, 0, 1);
        }
        public static class Simulation_Image_File {
            /// <summary>
            /// Two members with non-adjacent ids, 5076 and 5083. ColumnCaption and Caption choose
            /// between them.
            /// </summary>
            public static readonly StrID_F ColumnCaption = new StrID_F(5076, 0, 1);
            public static readonly StrID_F Caption = new StrID_F(5083, 0, 1);
        }
        public static class Selected_Simulation_Image_File {
            public static readonly StrID_F Caption = new StrID_F(5077, 0, 1);
        }
        public static class Selected_Simulation_Image_Files {
            public static readonly StrID_F Caption = new StrID_F(5078, 0, 1);
        }
        public static class Select_Simulation_Image_File_Lane_ {
            /// <summary>
            /// "Lane" in this name is plain text, not a token, so the count stays 0. The following
            /// class has R0 and so takes count 1.
            /// </summary>
            public static readonly StrID_F Command = new StrID_F(5079, 0, 1);
        }
        public static class Select_Simulated_Images_for_R0_ {
            public static readonly StrID_F Command = new StrID_F(5080, 1, 1);
        }
        public static class Select_Simulated_Images_for_Camera {
            public static readonly StrID_F Command = new StrID_F(5081, 0, 1);
        }
        public static class Image_List_for_R0_ {
            public static readonly StrID_F Title = new StrID_F(5082, 1, 1);
        }
        public static class Delete_Current_Selection {
            public static readonly StrID_F Dflt = new StrID_F(5084, 0);
        }
        public static class Enable_Modification {
            public static readonly StrID_F Dflt = new StrID_F(5086, 0);
        }
        public static class Effective_Threshold {
            public static readonly StrID_F MissedPackets = new StrID_F(5087, 0, 1);
        }
        public static class Group_A {
            public static readonly StrID_F Dflt = new StrID_F(5088, 0);
        }
        public static class Group_B {
            public static readonly StrID_F Dflt = new StrID_F(5089, 0);
        }
        public static class Part_Good_Part_Bad_Part_at_Rejector {
            public static readonly StrID_F XIOGroup = new StrID_F(5090, 0, 1);
        }
        public static class Forced_Reject_has_started_ {
            public static readonly StrID_S Dflt = new StrID_S(5091, 0);
        }
        public static class Forced_Reject_has_stopped_ {
            public static readonly StrID_S Dflt = new StrID_S(5092, 0);
        }
        public static class Forced_rejecting_was_temporarily_disabled_by_another_dialog_ {
            public static readonly StrID_S Dflt = new StrID_S(5093, 0);
        }
        public static class Forced_reject_won_t_start_until_the_system_is_on_minus_line_ {
            public static readonly StrID_S Dflt = new StrID_S(5094, 0);
        }
        public static class Sample_Interval {
            public static readonly StrID_F Dflt = new StrID_F(5095, 0);
        }
        public static class Revolutions {
            public static readonly StrID_F Machine = new StrID_F(5096, 0, 1);
        }
        public static class Note_All_machine_parts_must_match_to_reject_the_part_ {
            public static readonly StrID_S Dflt = new StrID_S(5097, 0);
        }
        public static class Revolution_R0_of_R1 {
            /// <summary>
            /// Worked case: Revolution_R0_of_R1 contains R0 and R1, so the count is 2. Machine is
            /// not Dflt, so the third argument 1 follows: (5098, 2, 1).
            /// </summary>
            public static readonly StrID_F Machine = new StrID_F(5098, 2, 1);
        }
        public static class Example_type_1_3_or_5_minus_12 {
            /// <summary>
            /// The digits 1, 3, 5 and 12 in this name are not R-numbered tokens, so the count is 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(5099, 0);
        }
        public static class Too_many_ranges_ {
            public static readonly StrID_S Dflt = new StrID_S(5100, 0);
        }
        public static class Please_select_exactly_one_item_ {
            public static readonly StrID_S Dflt = new StrID_S(5101, 0);
        }
        public static class Select {
            public static readonly StrID_F Command = new StrID_F(5102, 0, 1);
        }
        public static class Reject_at_Part_Complete {
            public static readonly StrID_F Dflt = new StrID_F(5103, 0);
        }
        public static class Rejecting_at_part_complete_may_be_past_the_rejector_ {
            public static readonly StrID_S Dflt = new StrID_S(5104, 0);
        }
        public static class Empty_Pocket_Setup_Problem {
            public static readonly StrID_F Dflt = new StrID_F(5105, 0);
        }
        public static class Empty_Pockets_are_not_setup_correctly_This_may_cause_incorrect_statistics_and_Empty_Pockets_may_not_be_{
            public static class detected_{
                public static readonly StrID_S Dflt = new StrID_S(5106, 0);
            }
        }
        public static class Empty_Pocket_handling_requires_exactly_one_Empty_Pocket_check_per_enabled_sensor_{
            public static readonly StrID_S Dflt = new StrID_S(5107, 0);
        }
        public static class You_have_setup_Empty_Pocket_checks_on_some_sensors_but_not_others_{
            public static readonly StrID_S Dflt = new StrID_S(5108, 0);
        }
        public static class You_have_setup_multiple_Empty_Pocket_checks_on_one_or_more_sensors_{
            public static readonly StrID_S Dflt = new StrID_S(5109, 0);
        }
        public static class No_Empty_Pocket_Check {
            public static readonly StrID_F Dflt = new StrID_F(5110, 0);
        }
        public static class Center {
            /// <summary>
            /// All four members share id 5111 and differ only in the third argument, 1 through 4.
            /// The id alone does not tell them apart; the pair of id and third argument does.
            /// </summary>
            public static readonly StrID_F Selection = new StrID_F(5111, 0, 1);
            public static readonly StrID_F Shape = new StrID_F(5111, 0, 2);
            public static readonly StrID_F ResultSelection = new StrID_F(5111, 0, 3);
            public static readonly StrID_F Registration = new StrID_F(5111, 0, 4);
        }
        public static class Infeed {
            public static readonly StrID_F TransferArm = new StrID_F(5112, 0, 1);
        }
        public static class Outfeed {
            public static readonly StrID_F TransferArm = new StrID_F(5113, 0, 1);
        }
        public static class Radius {
            public static readonly StrID_F Selection = new StrID_F(5114, 0, 1);
        }
        public static class Any_Part {
            public static readonly StrID_F Filter = new StrID_F(5115, 0, 1);
        }
        public static class Single_Machine_Part {
            public static readonly StrID_F Filter = new StrID_F(5116, 0, 1);
        }
        public static class Combined_Machine_Parts {
            public static readonly StrID_F Filter = new StrID_F(5117, 0, 1);
        }
        public static class Advanced_Parameter {
            public static readonly StrID_F Selection = new StrID_F(5118, 0, 1);
        }
        public static class Only_display_this_parameter_when_the_Advanced_view_is_in_use_{
            public static readonly StrID_S Dflt = new StrID_S(5119, 0);
        }
        public static class Mass_lighting_settings_for_R0_changed_{
            public static readonly StrID_S Dflt = new StrID_S(5120, 1);
        }
        public static class Low_minus_light_alarm_threshold_changed_from_R0_percent_to_R1_percent_{
            /// <summary>
            /// R0 and R1 in the class name give count 2 for 5121. The two lighting-change classes
            /// below each have one token and take count 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5121, 2);
        }
        public static class Lighting_changed_from_disabled_to_intensity_at_R0_percent_{
            public static readonly StrID_S LightingZone = new StrID_S(5122, 1, 1);
        }
        public static class Lighting_changed_from_intensity_at_R0_percent_to_disabled_{
            public static readonly StrID_S LightingZone = new StrID_S(5123, 1, 1);
        }
        public static class Intensity_changed_from_R0_percent_to_R1_percent_{
            /// <summary>
            /// Two tokens, so the count is 2; Lighting as a non-Dflt member adds the trailing 1.
            /// </summary>
            public static readonly StrID_S Lighting = new StrID_S(5124, 2, 1);
        }
        public static class Zone_R0 {
            public static readonly StrID_F Lighting = new StrID_F(5125, 1, 1);
            /// <summary>
            /// Zone_R0 holds two members with ids 5125 and 6977, both count 1 for the shared R0
            /// token; the member name selects between them.
            /// </summary>
            public static readonly StrID_F PartTracking = new StrID_F(6977, 1, 1);
        }
        public static class Can_t_run_this_function_with_no_data_ {
            public static readonly StrID_S Dflt = new StrID_S(5126, 0);
        }
        public static class Alarm_Level {
            public static readonly StrID_F Mass = new StrID_F(5127, 0, 1);
        }
        public static class Lower_Zone {
            public static readonly StrID_F MassLighting = new StrID_F(5128, 0, 1);
        }
        public static class Upper_Zone {
            public static readonly StrID_F MassLighting = new StrID_F(5129, 0, 1);
        }
        public static class Nylon_Lighting {
            public static readonly StrID_F MassLighting = new StrID_F(5130, 0, 1);
        }
        public static class Lift {
            public static readonly StrID_F ServoName = new StrID_F(5132, 0, 1);
        }
        public static class Rails {
            public static readonly StrID_F ServoName = new StrID_F(5133, 0, 1);
        }
        public static class Servo_R0 {
            /// <summary>
            /// Servo_R0 has one token, giving (5134, 1, 1). Lift and Rails above use count 0.
            /// </summary>
            public static readonly StrID_F ServoName = new StrID_F(5134, 1, 1);
        }
        public static class Sets_the_vertical_position_of_the_cameras_to_match_the_bottle_height_{
            public static readonly StrID_S Dflt = new StrID_S(5135, 0);
        }
        public static class Sets_the_distance_between_the_guide_rails_to_match_the_bottle_width_{
            public static readonly StrID_S Dflt = new StrID_S(5136, 0);
        }
        public static class Raise_Bottle {
            public static readonly StrID_F Command = new StrID_F(5137, 0, 1);
        }
        public static class Lower_Bottle {
            public static readonly StrID_F Command = new StrID_F(5138, 0, 1);
        }
        public static class Bottom_Limit_Reached {
            /// <summary>
            /// The limit classes from here through Reverse_Limit_Reached each hold a single
            /// non-Dflt member with count 0 and third argument 1, ids 5139 to 5148 in order.
            /// </summary>
            public static readonly StrID_F Lift = new StrID_F(5139, 0, 1);
        }
        public static class Top_Limit_Reached {
            public static readonly StrID_F Lift = new StrID_F(5140, 0, 1);
        }
        public static class Wider {
            public static readonly StrID_F RailsCommand = new StrID_F(5141, 0, 1);
        }
        public static class Narrower {
            public static readonly StrID_F RailsCommand = new StrID_F(5142, 0, 1);
        }
        public static class Wide_Limit_Reached {
            public static readonly StrID_F Rails = new StrID_F(5143, 0, 1);
        }
        public static class Narrow_Limit_Reached {
            public static readonly StrID_F Rails = new StrID_F(5144, 0, 1);
        }
        public static class Drive_Forward {
            public static readonly StrID_F ServoCommand = new StrID_F(5145, 0, 1);
        }
        public static class Drive_Reverse {
            public static readonly StrID_F ServoCommand = new StrID_F(5146, 0, 1);
        }
        public static class Forward_Limit_Reached {
            public static readonly StrID_F Servo = new StrID_F(5147, 0, 1);
        }
        public static class Reverse_Limit_Reached {
            public static readonly StrID_F Servo = new StrID_F(5148, 0, 1);
        }
        public static class Adjust_Servo_Setpoints {
            public static readonly StrID_F Dflt = new StrID_F(5149, 0);
        }
        public static class Initializing_lift_and_rails_ {
            public static readonly StrID_S Dflt = new StrID_S(5150, 0);
        }
        public static class Initializing_servo_devices_ {
            public static readonly StrID_S Dflt = new StrID_S(5151, 0);
        }
        public static class Error_Initializing_Device {
            public static readonly StrID_F Dflt = new StrID_F(5152, 0);
        }
        public static class Communication_Failure {
            public static readonly StrID_F Device = new StrID_F(5153, 0, 1);
        }
        public static class Device_is_not_connected_ {
            public static readonly StrID_S Dflt = new StrID_S(5154, 0);
        }
        public static class Returning_lift_and_rails_to_home_positions_ {
            public static readonly StrID_S Dflt = new StrID_S(5155, 0);
        }
        public static class Returning_servo_devices_to_home_positions_ {
            public static readonly StrID_S Dflt = new StrID_S(5156, 0);
        }
        public static class Error_Locating_Home_Position {
            public static readonly StrID_F Servo = new StrID_F(5157, 0, 1);
        }
        public static class Error_Finding_Range {
            public static readonly StrID_F Servo = new StrID_F(5158, 0, 1);
        }
        public static class Could_not_prepare_to_drive_servo_ {
            public static readonly StrID_S Dflt = new StrID_S(5159, 0);
        }
        public static class Could_not_drive_servo_to_home_position_ {
            public static readonly StrID_S Dflt = new StrID_S(5160, 0);
        }
        public static class Error_Driving_R0 {
            /// <summary>
            /// Error_Driving_R0 has one token and a Servo member, (5161, 1, 1). Error_Driving_Servo
            /// below is Dflt with count 0.
            /// </summary>
            public static readonly StrID_F Servo = new StrID_F(5161, 1, 1);
        }
        public static class Error_Driving_Servo {
            public static readonly StrID_F Dflt = new StrID_F(5162, 0);
        }
        public static class Servo_timed_out_ {
            public static readonly StrID_S Dflt = new StrID_S(5163, 0);
        }
        public static class Setpoint_Off_Track {
            public static readonly StrID_F Servo = new StrID_F(5164, 0, 1);
        }
        public static class Could_not_drive_servo_to_position_R0_ {
            public static readonly StrID_S Dflt = new StrID_S(5165, 1);
        }
        public static class Driving_servo_R0_to_position_R1_ {
            /// <summary>
            /// R0 and R1 in the name give count 2 for 5166; the single-token position message just
            /// above uses 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5166, 2);
        }
        public static class Invalid_position_value_of_R0_found_in_the_current_part_program_ {
            /// <summary>
            /// StrID_S also takes the three-argument form when the member is not Dflt, as here with
            /// Servo: (5167, 1, 1).
            /// </summary>
            public static readonly StrID_S Servo = new StrID_S(5167, 1, 1);
        }
        public static class An_alarm_condition_exists_ {
            public static readonly StrID_S Dflt = new StrID_S(5168, 0);
        }
        public static class Could_not_get_updated_status_ {
            public static readonly StrID_S DeviceRead = new StrID_S(5169, 0, 1);
        }
        public static class Emergency_Stop_Triggered {
            public static readonly StrID_F Dflt = new StrID_F(5170, 0);
        }
        public static class Emergency_Stop_on_R0 {
            /// <summary>
            /// One token gives count 1 here, while Emergency_Stop_Triggered above has none and uses
            /// 0.
            /// </summary>
            public static readonly StrID_F Servo = new StrID_F(5171, 1, 1);
        }
        public static class Please_clear_the_emergency_stop_condition_ {
            public static readonly StrID_S Dflt = new StrID_S(5172, 0);
        }
        public static class Wait_for_the_emergency_stop_to_be_cleared_ {
            public static readonly StrID_S Dflt = new StrID_S(5173, 0);
        }
        public static class Could_not_drive_servo_to_setpoint_ {
            public static readonly StrID_S Dflt = new StrID_S(5174, 0);
        }
        public static class Could_not_start_finding_home_ {
            /// <summary>
            /// From here through Failed_to_stop_driving_, every class holds one StrID_S Servo
            /// member with count 0 and third argument 1, ids 5175 to 5183 in order.
            /// </summary>
            public static readonly StrID_S Servo = new StrID_S(5175, 0, 1);
        }
        public static class Could_not_prepare_to_start_driving_forward_ {
            public static readonly StrID_S Servo = new StrID_S(5176, 0, 1);
        }
        public static class Could_not_start_driving_forward_ {
            public static readonly StrID_S Servo = new StrID_S(5177, 0, 1);
        }
        public static class Could_not_prepare_to_start_driving_reverse_ {
            public static readonly StrID_S Servo = new StrID_S(5178, 0, 1);
        }
        public static class Could_not_start_driving_reverse_ {
            public static readonly StrID_S Servo = new StrID_S(5179, 0, 1);
        }
        public static class Could_not_start_finding_forward_limit_ {
            public static readonly StrID_S Servo = new StrID_S(5180, 0, 1);
        }
        public static class Could_not_start_finding_reverse_limit_ {
            public static readonly StrID_S Servo = new StrID_S(5181, 0, 1);
        }
        public static class Could_not_start_finding_range_ {
            public static readonly StrID_S Servo = new StrID_S(5182, 0, 1);
        }
        public static class Failed_to_stop_driving_ {
            public static readonly StrID_S Servo = new StrID_S(5183, 0, 1);
        }
        public static class Find_Home {
            public static readonly StrID_F ServoCommand = new StrID_F(5184, 0, 1);
        }
        public static class Find_Home_cancelled_ {
            public static readonly StrID_S Servo = new StrID_S(5185, 0, 1);
        }
        public static class Finding_home_position_ {
            public static readonly StrID_S Servo = new StrID_S(5186, 0, 1);
        }
        public static class Find_Range {
            public static readonly StrID_F ServoCommand = new StrID_F(5187, 0, 1);
        }
        public static class Find_Range_cancelled_ {
            public static readonly StrID_S Servo = new StrID_S(5188, 0, 1);
        }
        public static class Finding_range_of_motion_ {
            public static readonly StrID_S Servo = new StrID_S(5189, 0, 1);
        }
        public static class Undo_cancelled_ {
            public static readonly StrID_S Dflt = new StrID_S(5190, 0);
        }
        public static class Returning_R0_to_setpoint_R1_ {
            /// <summary>
            /// Two tokens, R0 and R1, give count 2 for 5191.
            /// </summary>
            public static readonly StrID_S Servo = new StrID_S(5191, 2, 1);
        }
        public static class Setpoint_Value {
            public static readonly StrID_F Servo = new StrID_F(5192, 0, 1);
        }
        public static class Emergency_Stop {
            public static readonly StrID_F Status = new StrID_F(5193, 0, 1);
            /// <summary>
            /// A second member of Emergency_Stop, with id 6684 far from 5193; Status and XIOUser
            /// pick which one applies.
            /// </summary>
            public static readonly StrID_F XIOUser = new StrID_F(6684, 0, 1);
        }
        public static class Adjusting_position_for_ {
            public static readonly StrID_S LiftAndRails = new StrID_S(5194, 0, 1);
        }
        public static class Adjusting_setpoint_for_ {
            public static readonly StrID_S Servo = new StrID_S(5195, 0, 1);
        }
        public static class Adjust_Lift_and_Rail_Positions_for_R0_ {
            /// <summary>
            /// These Dflt entries each contain one R0, so both 5196 and 5197 take count 1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(5196, 1);
        }
        public static class Adjust_Servo_Setpoints_for_R0_ {
            public static readonly StrID_F Dflt = new StrID_F(5197, 1);
        }
        public static class Range_Cycles {
            public static readonly StrID_F Servo = new StrID_F(5198, 0, 1);
        }
        public static class Internal_Error_R0 {
            /// <summary>
            /// Dflt with one token: (5199, 1).
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(5199, 1);
        }
        public static class Diverter_Interface {
            public static readonly StrID_F Dflt = new StrID_F(5200, 0);
        }
        public static class Position_out_of_tolerance_ {
            public static readonly StrID_S Servo = new StrID_S(5201, 0, 1);
        }
        public static class Are_you_sure_you_want_to_delete_the_selected_data_set_ {
            /// <summary>
            /// Id 5202 is the highest in the 4969 to 5202 run. Its class name has no token, so the
            /// count is 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5202, 0);
        }
    }
}

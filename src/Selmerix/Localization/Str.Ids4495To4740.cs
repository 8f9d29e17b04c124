/*
 * Maps each piece of user-visible text to a numeric translation identifier and a count of format
 * arguments, using one nested static class per text inside the partial class Str, each holding
 * static readonly StrID_S or StrID_F fields. Callers reach an identifier through the class path,
 * such as Str.Tomorrow.Preview: the path is the compile-time handle, while the number passed to
 * the constructor is the runtime key. Fields are set once by their static initializers and, being
 * readonly, never change afterwards. A name too long for one identifier continues in a nested
 * class, and the field sits in the innermost one. Where one text needs separate translations, the
 * class holds several fields, each with its own number, or in ID one shared number with different
 * trailing arguments.
 */
namespace Selmerix.Localization
{
    public static partial class Str
    {
        /// <summary>
        /// Each nested class is named after the text it selects, and each field's first constructor
        /// argument is the number that picks that translation. In every entry here, the second
        /// argument equals the count of R-placeholders in the class name: R0 means one argument,
        /// and R0, R1, R2 means three. Keep that count in step with the text, or formatting will
        /// receive the wrong number of arguments.
        /// </summary>
        public static class Rotation_is_not_available_for_muxed_camera_configurations_
        {
            /// <summary>
            /// Zero format arguments, which matches a class name with no R-placeholder. Changing
            /// 4495 would select a different translation, so the number stays fixed once it is in
            /// use.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4495, 0);
        }
        /// <summary>
        /// Reached as Str.Defect_Refresh_Interval_seconds_.Image; the class has no Dflt field, so a
        /// reference to .Dflt on it does not compile.
        /// </summary>
        public static class Defect_Refresh_Interval_seconds_
        {
            /// <summary>
            /// Entries with a third argument are grouped by field name rather than Dflt. Here the
            /// field is Image, so the same English text can keep a separate number for each use.
            /// </summary>
            public static readonly StrID_F Image = new StrID_F(4496, 0, 1);
        }
        public static class No_reports_are_scheduled_
        {
            /// <summary>
            /// Callers reach this entry as Str.No_reports_are_scheduled_.Dflt, while 4497 chooses
            /// the translation; renaming the class or field breaks those references at compile time
            /// without touching the number, and changing the number leaves every reference intact.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4497, 0);
        }
        public static class Print_on_Change_minus_Over
        {
            /// <summary>
            /// The trailing 1 appears on every named field other than Dflt in this file, on StrID_S
            /// and StrID_F alike; only the ID class further down passes other values there.
            /// </summary>
            public static readonly StrID_F Schedule = new StrID_F(4498, 0, 1);
        }
        /// <summary>
        /// This sentence is split across two class levels. The nested class name continues the
        /// text, and only the innermost class holds the identifier.
        /// </summary>
        public static class The_currently_configured_printer_writes_to_a_file_Since_you_scheduled_reporting_to_printer_you_should_
        {
            /// <summary>
            /// The identifier sits in this nested class, so callers reach it through both class
            /// names.
            /// </summary>
            public static class also_setup_a_printer_
            {
                /// <summary>
                /// The outer class holds no field of its own, so the full path must include
                /// also_setup_a_printer_; the count is 0 because neither part of the split name
                /// contains an R-placeholder.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(4499, 0);
            }
        }
        public static class Schedule_Preview
        {
            /// <summary>
            /// Schedule_Preview uses StrID_F in the two-argument form, while most sentence-style
            /// messages around it use StrID_S; both types are built with the same constructor
            /// shapes here, so the declared type is what tells them apart.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4501, 0);
        }
        /// <summary>
        /// R0 in the name matches the one argument declared here.
        /// </summary>
        public static class Preview_generated_for_R0_
        {
            /// <summary>
            /// The arguments read as 4502, then 1, then 1: the middle value is the count that must
            /// match R0, and the last is the trailing value that named fields share; mixing up the
            /// two while editing would leave the count wrong, even though both read 1 here.
            /// </summary>
            public static readonly StrID_S Schedule = new StrID_S(4502, 1, 1);
        }
        public static class Cleared_
        {
            /// <summary>
            /// StrID_S also takes the three-argument form: number 4505, count 0 because the name
            /// has no R-placeholder, and trailing 1 for the named field Statistics.
            /// </summary>
            public static readonly StrID_S Statistics = new StrID_S(4505, 0, 1);
        }
        /// <summary>
        /// The same English word has two numbers, one for the preview and one for the modify-time
        /// setting. Each can therefore be translated on its own, and merging them would force one
        /// translation on both uses.
        /// </summary>
        public static class Tomorrow
        {
            /// <summary>
            /// The field name separates this use from ModifyTime below. 4507 and 4695 must not be
            /// swapped.
            /// </summary>
            public static readonly StrID_F Preview = new StrID_F(4507, 0, 1);
            /// <summary>
            /// 4695 is far ahead of the neighbouring entries, so numbers in this file do not follow
            /// position order; before using a number for a new entry, search the whole set for it
            /// rather than reading only the neighbours.
            /// </summary>
            public static readonly StrID_F ModifyTime = new StrID_F(4695, 0, 1);
        }
        public static class System_Error_Alarm_Details
        {
            /// <summary>
            /// Labels like this one take the two-argument form and are reached as Dflt; if an
            /// R-placeholder were added to the text, both the class name and the count 0 would have
            /// to change with it.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4509, 0);
        }
        public static class Use_as_Alarm
        {
            public static readonly StrID_F Dflt = new StrID_F(4510, 0);
        }
        public static class Count_Only
        {
            /// <summary>
            /// Count_Only and Trigger_parts_ both sit under the field Alarm, at 4511 and 4514,
            /// while Use_as_Alarm at 4510 is reached as Dflt; each class has its own field name, so
            /// related texts need not share one.
            /// </summary>
            public static readonly StrID_F Alarm = new StrID_F(4511, 0, 1);
        }
        public static class Duration
        {
            public static readonly StrID_F Dflt = new StrID_F(4512, 0);
        }
        public static class Minimum_Count
        {
            /// <summary>
            /// Minimum_Count uses the field Parts, the same field name later used by
            /// Percent_Failed_ and Percent_Warnings_; the same field name in different classes
            /// shares neither a number nor a translation.
            /// </summary>
            public static readonly StrID_F Parts = new StrID_F(4513, 0, 1);
        }
        public static class Trigger_parts_
        {
            public static readonly StrID_F Alarm = new StrID_F(4514, 0, 1);
        }
        public static class Inspection_Samples_per_Point
        {
            /// <summary>
            /// Inspection_Samples_per_Point and Expected_Part_Rate at 4517 are plain labels with
            /// count 0; Use_Sampling between them sits under Statistics instead, so its path ends
            /// in .Statistics.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4515, 0);
        }
        public static class Use_Sampling
        {
            public static readonly StrID_F Statistics = new StrID_F(4516, 0, 1);
        }
        public static class Expected_Part_Rate
        {
            public static readonly StrID_F Dflt = new StrID_F(4517, 0);
        }
        public static class Login_now_
        {
            /// <summary>
            /// A message with no placeholder; compare User_R0_went_online_ right after it, which
            /// carries R0 and so a count of 1 under the same Dflt field name.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4518, 0);
        }
        /// <summary>
        /// One argument fills R0.
        /// </summary>
        public static class User_R0_went_online_
        {
            public static readonly StrID_S Dflt = new StrID_S(4519, 1);
        }
        public static class Alarm_raised_
        {
            /// <summary>
            /// Alarm_raised_, Alarm_first_raised_ and Alarm_last_raised_ all use the field When but
            /// the numbers 4520, 4521 and 4522, so each wording is translated on its own even
            /// though the paths differ only in class name.
            /// </summary>
            public static readonly StrID_F When = new StrID_F(4520, 0, 1);
        }
        public static class Alarm_first_raised_
        {
            public static readonly StrID_F When = new StrID_F(4521, 0, 1);
        }
        public static class Alarm_last_raised_
        {
            public static readonly StrID_F When = new StrID_F(4522, 0, 1);
        }
        public static class Raised_times_
        {
            /// <summary>
            /// The name has no R-placeholder, so the count is 0: this text gives no slot for the
            /// number of times itself.
            /// </summary>
            public static readonly StrID_F Count = new StrID_F(4523, 0, 1);
        }
        public static class Normal_operation_was_restored_
        {
            public static readonly StrID_S Dflt = new StrID_S(4524, 0);
        }
        /// <summary>
        /// Declared as StrID_F with one argument, matching R0 in the name.
        /// </summary>
        public static class Unknown_user_id_R0
        {
            /// <summary>
            /// A one-placeholder entry in the two-argument form, so it is reached as Dflt rather
            /// than through a named field, unlike Unknown_Type_R0_ further down, which adds the
            /// field Sensor and a trailing 1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4525, 1);
        }
        public static class Part_Program_Change_Over
        {
            /// <summary>
            /// Part_Program_Change_Over is reached as .PseudoUser with count 0; the field name only
            /// forms part of the path and adds no format argument.
            /// </summary>
            public static readonly StrID_F PseudoUser = new StrID_F(4526, 0, 1);
        }
        public static class Current_Parts_
        {
            /// <summary>
            /// Current_Parts_, Current_Good_Parts_ and Current_Failed_Parts_ are reached as Dflt in
            /// the two-argument form, whereas Current_Count_, Current_Triggers_ and
            /// Current_Consecutive_Defects_ use named fields and three arguments; a new Current_
            /// entry must pick one form, and callers must use the matching field.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4527, 0);
        }
        public static class Current_Good_Parts_
        {
            public static readonly StrID_F Dflt = new StrID_F(4528, 0);
        }
        public static class The_system_BIOS_has_the_wrong_version_
        {
            public static readonly StrID_S Dflt = new StrID_S(4529, 0);
        }
        public static class Sample_Size_
        {
            /// <summary>
            /// Sample_Size_ and Current_Count_ share the field Statistics, at 4530 and 4531, each
            /// with count 0 because neither name has an R-placeholder.
            /// </summary>
            public static readonly StrID_F Statistics = new StrID_F(4530, 0, 1);
        }
        public static class Current_Count_
        {
            public static readonly StrID_F Statistics = new StrID_F(4531, 0, 1);
        }
        public static class Current_Triggers_
        {
            /// <summary>
            /// Current_Triggers_ and Current_Percent_Triggers_ are StrID_F under Condition, yet the
            /// Alarm_triggers_at_ entries below use the same field name on StrID_S, so the field
            /// name does not fix the type.
            /// </summary>
            public static readonly StrID_F Condition = new StrID_F(4532, 0, 1);
        }
        public static class Current_Percent_Triggers_
        {
            public static readonly StrID_F Condition = new StrID_F(4533, 0, 1);
        }
        public static class Alarm_triggers_at_good_parts_
        {
            /// <summary>
            /// All three Alarm_triggers_at_ texts, 4534, 4536 and 4539, have count 0, so any
            /// threshold shown with them is not a slot in these texts.
            /// </summary>
            public static readonly StrID_S Condition = new StrID_S(4534, 0, 1);
        }
        public static class Current_Consecutive_Defects_
        {
            /// <summary>
            /// Current_Consecutive_Defects_ uses the field Count, a name also used by
            /// Raised_times_; each class's Count holds a separate number.
            /// </summary>
            public static readonly StrID_F Count = new StrID_F(4535, 0, 1);
        }
        public static class Alarm_triggers_at_consecutive_defects_
        {
            public static readonly StrID_S Condition = new StrID_S(4536, 0, 1);
        }
        public static class Current_Failed_Parts_
        {
            public static readonly StrID_F Dflt = new StrID_F(4537, 0);
        }
        public static class Current_Percent_
        {
            /// <summary>
            /// Current_Percent_ is grouped under Defects, a field name no other class here uses, so
            /// it is the only entry reached with .Defects.
            /// </summary>
            public static readonly StrID_F Defects = new StrID_F(4538, 0, 1);
        }
        public static class Alarm_triggers_at_percent_
        {
            public static readonly StrID_S Condition = new StrID_S(4539, 0, 1);
        }
        /// <summary>
        /// The plural and singular messages use different numbers. Only the singular one takes an
        /// argument, and it fills R0.
        /// </summary>
        public static class Rejects_were_not_confirmed_for_rejector_numbers_
        {
            public static readonly StrID_S Dflt = new StrID_S(4540, 0);
        }
        /// <summary>
        /// One argument fills the single rejector number in R0.
        /// </summary>
        public static class Rejects_were_not_confirmed_for_rejector_number_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(4541, 1);
        }
        public static class Jam_at_reject_confirm_sensors_
        {
            public static readonly StrID_S Dflt = new StrID_S(4542, 0);
        }
        public static class Jam_at_Reject_Confirm
        {
            /// <summary>
            /// This class and Jam_at_reject_confirm_sensors_ above differ in letter case and
            /// wording and hold 4543 and 4542; C# names are case-sensitive, so similar names like
            /// these do not collide, and each must be referenced exactly.
            /// </summary>
            public static readonly StrID_F Alarm = new StrID_F(4543, 0, 1);
        }
        public static class Total_Parts_
        {
            /// <summary>
            /// Total_Parts_, Failed_Parts_, Parts_, Warnings_, Triggers_ and Percent_Triggers_ each
            /// expose a single field named Colon, with numbers between 4544 and 4552; the class
            /// path therefore selects the number, even though the field name repeats.
            /// </summary>
            public static readonly StrID_F Colon = new StrID_F(4544, 0, 1);
        }
        public static class Failed_Parts_
        {
            public static readonly StrID_F Colon = new StrID_F(4545, 0, 1);
        }
        public static class Minimum_Parts_
        {
            /// <summary>
            /// Minimum_Parts_ is the only entry here grouped under Required, at 4546 with count 0.
            /// </summary>
            public static readonly StrID_F Required = new StrID_F(4546, 0, 1);
        }
        public static class Parts_
        {
            public static readonly StrID_F Colon = new StrID_F(4547, 0, 1);
        }
        public static class Warnings_
        {
            public static readonly StrID_F Colon = new StrID_F(4548, 0, 1);
        }
        public static class Triggers_
        {
            public static readonly StrID_F Colon = new StrID_F(4549, 0, 1);
        }
        public static class Percent_Failed_
        {
            /// <summary>
            /// Percent_Failed_ and Percent_Warnings_ use the field Parts, while Percent_Triggers_
            /// two classes below uses Colon, so the three Percent_ entries do not share one access
            /// pattern.
            /// </summary>
            public static readonly StrID_F Parts = new StrID_F(4550, 0, 1);
        }
        public static class Percent_Warnings_
        {
            public static readonly StrID_F Parts = new StrID_F(4551, 0, 1);
        }
        public static class Percent_Triggers_
        {
            public static readonly StrID_F Colon = new StrID_F(4552, 0, 1);
        }
        public static class Lane_process_failed_to_initialize_
        {
            /// <summary>
            /// The count is 0, so this message does not itself identify a lane; entries that do,
            /// such as Lane_R0_has_errors_, carry R0 and a count of 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4553, 0);
        }
        /// <summary>
        /// The class name is split across two levels. The text continues in the nested class.
        /// </summary>
        public static class The_Chute_Full_alarm_is_enabled_but_this_lane_uses_a_two_minus_channel_part_tracker_this_may_prevent_
        {
            public static class parts_from_being_rejected_
            {
                /// <summary>
                /// Count 0: neither this inner part nor the outer sentence contains an
                /// R-placeholder, so the split changes only the access path, not the argument
                /// count.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(4554, 0);
            }
        }
        /// <summary>
        /// The message is split across two levels. The single argument fills R0 in the outer part
        /// of the name.
        /// </summary>
        public static class The_following_cameras_are_not_connected_at_the_correct_speed_R0_MBit_per_second_This_will_cause_improper_
        {
            public static class operation_
            {
                /// <summary>
                /// The 1 comes from R0 in the outer class name; counting only this inner name would
                /// give 0, so for a split name the placeholders of every level are added together.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(4555, 1);
            }
        }
        /// <summary>
        /// Three arguments fill R0, R1 and R2. Dropping one from the call would leave a placeholder
        /// unfilled.
        /// </summary>
        public static class Camera_R0_R1_is_connected_at_R2_MBit_per_second_
        {
            public static readonly StrID_S Dflt = new StrID_S(4556, 3);
        }
        public static class Please_check_the_cabling_
        {
            /// <summary>
            /// Please_check_the_cabling_ is a separate entry from the camera speed messages before
            /// it, with its own number 4557 and count 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4557, 0);
        }
        /// <summary>
        /// Two identifiers share the same R0 text. TransferSpeed has its own number and a third
        /// argument, while Dflt uses 4755. Both take one argument.
        /// </summary>
        public static class R0_MBit_second
        {
            /// <summary>
            /// One argument fills R0. The third argument matches the other field-specific entries.
            /// </summary>
            public static readonly StrID_F TransferSpeed = new StrID_F(4558, 1, 1);
            /// <summary>
            /// This is separate from TransferSpeed, so changing either number affects only its own
            /// use.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4755, 1);
        }
        public static class Real_minus_Time_Process_died_unexpectedly_for_lane_R0_
        {
            /// <summary>
            /// R0 closes the name, but its position does not affect the count: one placeholder
            /// anywhere in the name gives 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4559, 1);
        }
        public static class No_Missed_Results
        {
            public static readonly StrID_F Dflt = new StrID_F(4560, 0);
        }
        public static class No_rejector_is_configured_
        {
            /// <summary>
            /// Messages with no placeholder, like this one and Program_start_was_aborted_ below,
            /// use the two-argument StrID_S form and give 0 as the count.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4561, 0);
        }
        public static class Program_start_was_aborted_
        {
            public static readonly StrID_S Dflt = new StrID_S(4562, 0);
        }
        public static class Failed_to_open_Coreco_Library_Can_t_continue_minus_exiting_system_
        {
            /// <summary>
            /// The three entries from 4563 to 4565 end in the same closing words yet are separate
            /// numbers, so a change to the shared wording has to be made in each translation
            /// separately.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4563, 0);
        }
        public static class Startup_aborted_by_user_minus_exiting_system_
        {
            public static readonly StrID_S Dflt = new StrID_S(4564, 0);
        }
        public static class Can_t_continue_minus_exiting_system_
        {
            public static readonly StrID_S Dflt = new StrID_S(4565, 0);
        }
        public static class Camera_Network_Interfaces_must_have_Jumbo_Frames_enabled_and_set_to_the_required_size_
        {
            /// <summary>
            /// This entry and Please_enable_Jumbo_Frames_on_the_indicated_network_interfaces_ at
            /// 4567 are consecutive sentences with count 0; the interfaces they refer to are not
            /// slots in either text.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4566, 0);
        }
        public static class Please_enable_Jumbo_Frames_on_the_indicated_network_interfaces_
        {
            public static readonly StrID_S Dflt = new StrID_S(4567, 0);
        }
        public static class System_configuration_has_not_been_loaded_
        {
            /// <summary>
            /// System_configuration_has_not_been_loaded_ and the entry after it, 4568 and 4569, are
            /// plain messages with no format arguments.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4568, 0);
        }
        public static class Unable_to_start_CorGigEServer_
        {
            public static readonly StrID_S Dflt = new StrID_S(4569, 0);
        }
        public static class Create_hang_dump_if_user_interface_is_unresponsive_for_at_least_
        {
            /// <summary>
            /// The name ends on at_least_ with no R-placeholder, so the count is 0; the amount that
            /// reads after it is not filled in through this entry.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4571, 0);
        }
        public static class Enable_hang_dump_during_part_change_
        {
            public static readonly StrID_S Dflt = new StrID_S(4572, 0);
        }
        public static class Hang_dump_is_disarmed_click_to_arm_
        {
            /// <summary>
            /// The disarmed and armed texts are two classes, 4573 and 4574, each with a Dflt
            /// StrID_F; showing the opposite state means switching to the other class path, not to
            /// another field.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4573, 0);
        }
        public static class Hang_dump_is_armed_click_to_disarm_
        {
            public static readonly StrID_F Dflt = new StrID_F(4574, 0);
        }
        /// <summary>
        /// Two arguments fill R0 and R1, in that order as written in the name.
        /// </summary>
        public static class The_available_memory_has_become_critically_low_its_current_size_is_R0_MB_of_a_total_of_R1_MB_
        {
            public static readonly StrID_S Dflt = new StrID_S(4575, 2);
        }
        /// <summary>
        /// This entry pairs with the critically-low message above and takes the same two arguments.
        /// </summary>
        public static class The_memory_is_not_critically_low_anymore_its_current_size_is_R0_MB_of_a_total_of_R1_MB_
        {
            public static readonly StrID_S Dflt = new StrID_S(4576, 2);
        }
        public static class You_must_select_or_create_a_part_program_first_
        {
            /// <summary>
            /// You_must_select_or_create_a_part_program_first_ and
            /// You_must_create_a_part_program_first_ are separate entries, 4577 and 4578, so their
            /// translations can differ even where the wording overlaps.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4577, 0);
        }
        public static class You_must_create_a_part_program_first_
        {
            public static readonly StrID_S Dflt = new StrID_S(4578, 0);
        }
        public static class Part_Program_Needed
        {
            public static readonly StrID_F Dflt = new StrID_F(4579, 0);
        }
        public static class This_function_is_not_available_
        {
            public static readonly StrID_S Dflt = new StrID_S(4580, 0);
        }
        public static class The_system_has_detected_a_driver_problem_Some_features_may_not_function_properly_
        {
            /// <summary>
            /// Two sentences share this one class and number 4581, so they are translated as a
            /// single unit with count 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4581, 0);
        }
        /// <summary>
        /// Two arguments fill R0 and R1.
        /// </summary>
        public static class Lane_R0_R1_cannot_automatically_go_on_minus_line_at_this_time_
        {
            public static readonly StrID_S Dflt = new StrID_S(4582, 2);
        }
        public static class Intellispec_is_shutting_down_abnormally_Reason_R0
        {
            /// <summary>
            /// R0 ends this name without a trailing underscore, but it counts like any other
            /// placeholder, giving 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4583, 1);
        }
        public static class Star_Menu
        {
            public static readonly StrID_F Shape = new StrID_F(4584, 0, 1);
        }
        public static class Take_Screen_Shot
        {
            public static readonly StrID_F Dflt = new StrID_F(4585, 0);
        }
        public static class Version_Found_
        {
            /// <summary>
            /// Version_Found_ and Minimum_Version_Required_ have count 0; the version values they
            /// introduce are not slots in these texts.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4587, 0);
        }
        public static class Minimum_Version_Required_
        {
            public static readonly StrID_S Dflt = new StrID_S(4588, 0);
        }
        public static class The_following_services_are_not_disabled_this_may_interfere_with_the_proper_functioning_of_the_system_
        {
            public static readonly StrID_S Dflt = new StrID_S(4589, 0);
        }
        public static class The_dongle_is_not_present_for_version_R0_
        {
            /// <summary>
            /// One placeholder in the name gives a count of 1; the
            /// Please_plug_in_the_dongle_and_restart_the_application_ entry at 4591 is a separate
            /// sentence with count 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4590, 1);
        }
        public static class Please_plug_in_the_dongle_and_restart_the_application_
        {
            public static readonly StrID_S Dflt = new StrID_S(4591, 0);
        }
        public static class Lane_R0_has_errors_
        {
            /// <summary>
            /// Lane_R0_has_errors_ uses one placeholder, count 1, while the Lane_R0_R1_ entries use
            /// two; the counts are not interchangeable, so choose the entry whose count matches the
            /// values at hand.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4592, 1);
        }
        public static class Reset_Statistics_on_All_Lanes
        {
            public static readonly StrID_F Dflt = new StrID_F(4593, 0);
        }
        public static class This_function_is_not_available_while_auto_minus_learn_is_in_progress_
        {
            /// <summary>
            /// This message at 4594 and Auto_minus_Learn_in_Progress at 4595 are separate entries,
            /// StrID_S and StrID_F, both with count 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4594, 0);
        }
        public static class Auto_minus_Learn_in_Progress
        {
            public static readonly StrID_F Dflt = new StrID_F(4595, 0);
        }
        public static class The_Lane_is_currently_busy_and_cannot_switch_to_the_Walk_minus_By_view_
        {
            public static readonly StrID_S Dflt = new StrID_S(4596, 0);
        }
        public static class Cannot_Switch_Views
        {
            /// <summary>
            /// Cannot_Switch_Views at 4597 is StrID_F, while the sentence before it at 4596 is
            /// StrID_S; they are separate numbers with count 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4597, 0);
        }
        public static class Restore_from_Support_Package
        {
            public static readonly StrID_F Dflt = new StrID_F(4598, 0);
        }
        /// <summary>
        /// Two arguments fill R0 and R1.
        /// </summary>
        public static class Lane_R0_R1_has_no_sensors_and_exits_
        {
            public static readonly StrID_S Dflt = new StrID_S(4599, 2);
        }
        /// <summary>
        /// One argument fills R0. The field name groups it under Inspections.
        /// </summary>
        public static class All_on_R0
        {
            public static readonly StrID_F Inspections = new StrID_F(4600, 1, 1);
        }
        public static class Click_to_select_rejector_
        {
            public static readonly StrID_S Dflt = new StrID_S(4601, 0);
        }
        public static class Inspection_Reject_Configuration
        {
            public static readonly StrID_F Dflt = new StrID_F(4602, 0);
        }
        public static class Enable_All
        {
            /// <summary>
            /// Enable_All and Disable_All are reached as .Rejecting, while the plain Disable at
            /// 4605 is reached as .Dflt; Str.Disable.Rejecting does not exist, so the three paths
            /// are not uniform.
            /// </summary>
            public static readonly StrID_F Rejecting = new StrID_F(4603, 0, 1);
        }
        public static class Disable_All
        {
            public static readonly StrID_F Rejecting = new StrID_F(4604, 0, 1);
        }
        public static class Disable
        {
            public static readonly StrID_F Dflt = new StrID_F(4605, 0);
        }
        /// <summary>
        /// One argument fills R0 in the text.
        /// </summary>
        public static class Previous_attempt_to_save_the_lane_configuration_file_had_failed_at_time_R0_the_file_was_recovered_
        {
            public static readonly StrID_S Dflt = new StrID_S(4606, 1);
        }
        /// <summary>
        /// One argument fills R0.
        /// </summary>
        public static class The_system_is_set_to_the_wrong_locale_R0_minus_saving_Lane_Configuration_would_lead_to_data_corruption_
        {
            public static readonly StrID_S Dflt = new StrID_S(4607, 1);
        }
        /// <summary>
        /// One argument fills R0.
        /// </summary>
        public static class The_mass_scaling_file_R0_is_invalid_the_slope_is_not_positive_
        {
            public static readonly StrID_S Dflt = new StrID_S(4608, 1);
        }
        public static class Copyright_Selmerix_Technology_Inc_
        {
            /// <summary>
            /// This entry and All_rights_reserved_ are two numbers, 4610 and 4611, each with count
            /// 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4610, 0);
        }
        public static class All_rights_reserved_
        {
            public static readonly StrID_S Dflt = new StrID_S(4611, 0);
        }
        public static class About_Intellispec_Series_V
        {
            /// <summary>
            /// This text at 4612 is StrID_F and is reached as Dflt with count 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4612, 0);
        }
        public static class Present
        {
            /// <summary>
            /// Present uses the field ExtendedIO and Ultra_I_O uses ExtendedIOType; the names
            /// differ by one word, so each path must be written with its own field.
            /// </summary>
            public static readonly StrID_F ExtendedIO = new StrID_F(4614, 0, 1);
        }
        public static class Ultra_I_O
        {
            public static readonly StrID_F ExtendedIOType = new StrID_F(4615, 0, 1);
        }
        public static class Unknown_Extended_I_O_Type_R0_
        {
            /// <summary>
            /// One placeholder, count 1, in the two-argument form, so it is reached as Dflt;
            /// Unknown_Part_Tracker_Type_R0_ at 4620 follows the same pattern.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4616, 1);
        }
        public static class Two_Channel
        {
            /// <summary>
            /// Each part-tracker combination, 4618, 4619 and 4621 to 4624, is its own class under
            /// the field PartTracker with count 0; adding a combination needs its own class and an
            /// unused number.
            /// </summary>
            public static readonly StrID_F PartTracker = new StrID_F(4618, 0, 1);
        }
        public static class Eight_Channel
        {
            public static readonly StrID_F PartTracker = new StrID_F(4619, 0, 1);
        }
        public static class Unknown_Part_Tracker_Type_R0_
        {
            public static readonly StrID_F Dflt = new StrID_F(4620, 1);
        }
        public static class Two_Channel_with_Extended_I_O
        {
            public static readonly StrID_F PartTracker = new StrID_F(4621, 0, 1);
        }
        public static class Two_Channel_with_Ultra_I_O
        {
            public static readonly StrID_F PartTracker = new StrID_F(4622, 0, 1);
        }
        public static class Eight_Channel_with_Extended_I_O
        {
            public static readonly StrID_F PartTracker = new StrID_F(4623, 0, 1);
        }
        public static class Eight_Channel_with_Ultra_I_O
        {
            public static readonly StrID_F PartTracker = new StrID_F(4624, 0, 1);
        }
        public static class Firmware_Version
        {
            public static readonly StrID_F Dflt = new StrID_F(4625, 0);
        }
        public static class IP_Address
        {
            /// <summary>
            /// IP_Address, MAC_Address and Gateway use the field Network with count 0;
            /// IP_Address_R0 and MAC_Address_R0 further down also use Network, but with count 1, so
            /// Str.IP_Address.Network and Str.IP_Address_R0.Network expect different numbers of
            /// values.
            /// </summary>
            public static readonly StrID_F Network = new StrID_F(4626, 0, 1);
        }
        public static class MAC_Address
        {
            public static readonly StrID_F Network = new StrID_F(4627, 0, 1);
        }
        public static class Gateway
        {
            public static readonly StrID_F Network = new StrID_F(4628, 0, 1);
        }
        public static class Servos
        {
            /// <summary>
            /// Servos is reached as .ListCaption at 4629 with count 0.
            /// </summary>
            public static readonly StrID_F ListCaption = new StrID_F(4629, 0, 1);
        }
        public static class IP_Address_R0
        {
            /// <summary>
            /// Number 4631, count 1 for R0, trailing 1; MAC_Address_R0 next uses 4632 with the same
            /// shape.
            /// </summary>
            public static readonly StrID_F Network = new StrID_F(4631, 1, 1);
        }
        public static class MAC_Address_R0
        {
            public static readonly StrID_F Network = new StrID_F(4632, 1, 1);
        }
        public static class FPGA_Version
        {
            public static readonly StrID_F Dflt = new StrID_F(4633, 0);
        }
        public static class at_R0_encoder_ticks
        {
            /// <summary>
            /// at_R0_encoder_ticks carries one placeholder, count 1, under the field
            /// DeviceLocation.
            /// </summary>
            public static readonly StrID_F DeviceLocation = new StrID_F(4634, 1, 1);
        }
        public static class Unknown_Type_R0_
        {
            /// <summary>
            /// Count 1 under the field Sensor, in the three-argument form, unlike the Dflt-based
            /// Unknown_Extended_I_O_Type_R0_ and Unknown_Part_Tracker_Type_R0_ above.
            /// </summary>
            public static readonly StrID_F Sensor = new StrID_F(4635, 1, 1);
        }
        /// <summary>
        /// The 256, 64K, 16M and 4G variants each take two arguments, R0 and R1. The trailing part
        /// is fixed in the text.
        /// </summary>
        public static class R0_x_R1_x_256
        {
            public static readonly StrID_F CameraResolution = new StrID_F(4636, 2, 1);
        }
        public static class R0_x_R1_x_64K
        {
            public static readonly StrID_F CameraResolution = new StrID_F(4637, 2, 1);
        }
        public static class R0_x_R1_x_16M
        {
            public static readonly StrID_F CameraResolution = new StrID_F(4638, 2, 1);
        }
        public static class R0_x_R1_x_4G
        {
            public static readonly StrID_F CameraResolution = new StrID_F(4639, 2, 1);
        }
        /// <summary>
        /// This is the only resolution variant with three arguments. R2 carries the value that is
        /// fixed text in the four entries above.
        /// </summary>
        public static class R0_x_R1_x_R2bpp
        {
            public static readonly StrID_F CameraResolution = new StrID_F(4640, 3, 1);
        }
        public static class Optional_Features
        {
            public static readonly StrID_F Dflt = new StrID_F(4641, 0);
        }
        public static class Summary_for_Lane_R0_
        {
            /// <summary>
            /// Summary_for_Lane_R0_ gives count 1 in the two-argument form with no trailing value,
            /// so it is reached as Dflt.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4642, 1);
        }
        public static class PDN_I_O_Board
        {
            /// <summary>
            /// PDN_I_O_Board and OPC_Server, 4643 and 4644, are labels with count 0 reached as
            /// Dflt.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4643, 0);
        }
        public static class OPC_Server
        {
            public static readonly StrID_F Dflt = new StrID_F(4644, 0);
        }
        /// <summary>
        /// The class name is split across two levels. R1 appears in the nested part, so the two
        /// arguments span both parts.
        /// </summary>
        public static class The_document_could_not_be_found_for_the_current_language_R0_Do_you_want_to_open_the_file_for_the_language_
        {
            public static class R1_instead_
            {
                /// <summary>
                /// Two arguments fill R0, from the outer name, and R1, from this nested name.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(4645, 2);
            }
        }
        public static class Please_select_the_remote_minus_support_application_that_you_want_to_use_
        {
            public static readonly StrID_S Dflt = new StrID_S(4646, 0);
        }
        public static class Settings_for_Mass_sensor_R0_changed_
        {
            /// <summary>
            /// One placeholder gives a count of 1; the three _changed_from_R0_to_R1_ entries after
            /// it each carry two.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4647, 1);
        }
        /// <summary>
        /// Two arguments fill R0 and R1, in the order written in the name.
        /// </summary>
        public static class Part_present_delay_changed_from_R0_to_R1_encoder_ticks_
        {
            public static readonly StrID_S Dflt = new StrID_S(4648, 2);
        }
        /// <summary>
        /// Two arguments fill R0 and R1.
        /// </summary>
        public static class Backlight_delay_changed_from_R0_to_R1_encoder_ticks_
        {
            public static readonly StrID_S Dflt = new StrID_S(4649, 2);
        }
        /// <summary>
        /// Two arguments fill R0 and R1.
        /// </summary>
        public static class Timing_value_changed_from_R0_to_R1_
        {
            public static readonly StrID_S Dflt = new StrID_S(4650, 2);
        }
        public static class Acquisition_Timing
        {
            /// <summary>
            /// Acquisition_Timing and Number_of_Waves_Displayed, 4651 and 4652, are labels with
            /// count 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4651, 0);
        }
        public static class Number_of_Waves_Displayed
        {
            public static readonly StrID_F Dflt = new StrID_F(4652, 0);
        }
        public static class Please_indicate_the_Transfer_Arm_machine_part_
        {
            public static readonly StrID_S Dflt = new StrID_S(4653, 0);
        }
        public static class Calculate_Mass_Backlight_Delay
        {
            /// <summary>
            /// Calculate_Mass_Backlight_Delay is reached as .Caption and Enter_Manually as .Option;
            /// both have count 0 and trailing 1.
            /// </summary>
            public static readonly StrID_F Caption = new StrID_F(4654, 0, 1);
        }
        public static class Enter_Manually
        {
            public static readonly StrID_F Option = new StrID_F(4655, 0, 1);
        }
        /// <summary>
        /// One argument fills R0.
        /// </summary>
        public static class Backlight_delay_eq_R0_number_of_transfer_arms
        {
            public static readonly StrID_F Dflt = new StrID_F(4656, 1);
        }
        /// <summary>
        /// The leading underscore in the name stands for text that starts with "eq", so this class
        /// name begins with an underscore.
        /// </summary>
        public static class _eq_R0_encoder_ticks
        {
            public static readonly StrID_S Dflt = new StrID_S(4657, 1);
        }
        public static class Number_of_Transfer_Arms
        {
            /// <summary>
            /// Number_of_Transfer_Arms and Set_Serial_Number are Dflt labels at 4658 and 4659 with
            /// count 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4658, 0);
        }
        public static class Set_Serial_Number
        {
            public static readonly StrID_F Dflt = new StrID_F(4659, 0);
        }
        public static class Go_Online_at_Startup
        {
            /// <summary>
            /// Go_Online_at_Startup is reached as .Option, like Enter_Manually and
            /// Enable_Network_Part_Program_Switching, each with its own number.
            /// </summary>
            public static readonly StrID_F Option = new StrID_F(4660, 0, 1);
        }
        public static class Forced_Engineering_Mode
        {
            public static readonly StrID_F Dflt = new StrID_F(4661, 0);
        }
        public static class Failed_to_load_the_part_program_
        {
            public static readonly StrID_S Dflt = new StrID_S(4662, 0);
        }
        public static class Part_Program_Notes
        {
            public static readonly StrID_F Dflt = new StrID_F(4663, 0);
        }
        public static class Notes_are_empty_
        {
            /// <summary>
            /// Notes_are_empty_ is a StrID_S under PartProgram, while Edit_Notes and Notes_for_R0_
            /// use the same field name on StrID_F; a shared field name does not mean a shared type.
            /// </summary>
            public static readonly StrID_S PartProgram = new StrID_S(4664, 0, 1);
        }
        public static class Notes_have_changed_for_part_program_R0_
        {
            /// <summary>
            /// This entry uses Dflt with count 1, whereas Notes_for_R0_ below has the same count
            /// under the field PartProgram.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4665, 1);
        }
        public static class Edit_Notes
        {
            public static readonly StrID_F PartProgram = new StrID_F(4666, 0, 1);
        }
        public static class Notes_for_R0_
        {
            /// <summary>
            /// One argument fills R0. The field is grouped under PartProgram.
            /// </summary>
            public static readonly StrID_F PartProgram = new StrID_F(4667, 1, 1);
        }
        public static class Remote_Part_Program_Switching_requires_more_than_one_part_program_
        {
            /// <summary>
            /// This message at 4669 and Remote_Switching at 4670 are separate entries, and the
            /// second is reached as .PartProgram.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4669, 0);
        }
        public static class Remote_Switching
        {
            public static readonly StrID_F PartProgram = new StrID_F(4670, 0, 1);
        }
        public static class Not_Running
        {
            /// <summary>
            /// Not_Running is reached as .Lane at 4672 with count 0.
            /// </summary>
            public static readonly StrID_F Lane = new StrID_F(4672, 0, 1);
        }
        public static class Part_Programs_and_IDs
        {
            /// <summary>
            /// Part_Programs_and_IDs is a plain Dflt label at 4673 and is separate from the ID
            /// class below.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4673, 0);
        }
        public static class ID
        {
            /// <summary>
            /// All four ID fields pass 4674 and count 0, so the trailing argument, 4 down to 1, is
            /// the only constructor value that separates them; a new ID field given a trailing
            /// value already in use would be built with arguments identical to the field that holds
            /// it.
            /// </summary>
            public static readonly StrID_F Advanced_Settings = new StrID_F(4674, 0, 4);
            public static readonly StrID_F Angle_Check = new StrID_F(4674, 0, 3);
            public static readonly StrID_F Learn = new StrID_F(4674, 0, 2);
            /// <summary>
            /// Identifier uses trailing 1, the value every other named field in this file uses with
            /// its own number, while the other three ID fields use 2 to 4 so that all four can
            /// share 4674.
            /// </summary>
            public static readonly StrID_F Identifier = new StrID_F(4674, 0, 1);
        }
        public static class Network_Part_Program_Switching
        {
            public static readonly StrID_F Dflt = new StrID_F(4675, 0);
        }
        public static class Configure_Network_Part_Program_Switching
        {
            /// <summary>
            /// Network_Part_Program_Switching, Configure_Network_Part_Program_Switching and
            /// Enable_Network_Part_Program_Switching are reached as .Dflt, .Command and .Option at
            /// 4675 to 4677, so three related texts have three different access paths.
            /// </summary>
            public static readonly StrID_F Command = new StrID_F(4676, 0, 1);
        }
        public static class Enable_Network_Part_Program_Switching
        {
            public static readonly StrID_F Option = new StrID_F(4677, 0, 1);
        }
        public static class Intellispec_believes_this_is_a_new_system_no_Discovery_configuration_file_found_
        {
            /// <summary>
            /// The messages from 4678 to 4681 are separate sentences with count 0; any directory or
            /// file they mention is not filled in through these entries.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4678, 0);
        }
        public static class All_existing_configuration_data_will_be_lost_a_backup_will_be_created_
        {
            public static readonly StrID_S Dflt = new StrID_S(4679, 0);
        }
        public static class Backup_failed_Cannot_proceed_
        {
            public static readonly StrID_S Dflt = new StrID_S(4680, 0);
        }
        public static class Please_make_sure_that_the_following_directory_and_any_file_it_contains_are_not_in_use_
        {
            public static readonly StrID_S Dflt = new StrID_S(4681, 0);
        }
        /// <summary>
        /// The camera firmware messages from 4682 to 4686 each have count 0, so none names a
        /// camera; the entry at 4687 is the one that carries R0.
        /// </summary>
        public static class The_system_is_checking_camera_firmware_for_proper_revision_
        {
            public static readonly StrID_S Dflt = new StrID_S(4682, 0);
        }
        public static class Camera_firmware_was_updated_Please_wait_while_the_cameras_are_reset_
        {
            public static readonly StrID_S Dflt = new StrID_S(4683, 0);
        }
        public static class Resetting_the_cameras_timed_out_before_succeeding_
        {
            public static readonly StrID_S Dflt = new StrID_S(4684, 0);
        }
        public static class Please_reset_the_camera_hardware_manually_
        {
            public static readonly StrID_S Dflt = new StrID_S(4685, 0);
        }
        public static class Camera_firmware_check_failed_to_start_
        {
            public static readonly StrID_S Dflt = new StrID_S(4686, 0);
        }
        public static class Failed_to_get_model_name_for_camera_on_server_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(4687, 1);
        }
        /// <summary>
        /// The same word has two numbers, one for Layer and one for Sensor. The Sensor number lies
        /// far outside this range, so numbers are not ordered by position in the file.
        /// </summary>
        public static class Nylon
        {
            public static readonly StrID_F Layer = new StrID_F(4688, 0, 1);
            /// <summary>
            /// This is distinct from Layer, so each use is translated separately.
            /// </summary>
            public static readonly StrID_F Sensor = new StrID_F(5214, 0, 1);
        }
        public static class Comma_separated_output_is_not_permitted_with_the_currently_selected_report_language_R0
        {
            /// <summary>
            /// Count 1 for R0; the next message at 4690 has count 0, so the two are not formatted
            /// with the same argument list.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4689, 1);
        }
        /// <summary>
        /// The class name is split across two levels. The text continues in the nested class name.
        /// </summary>
        public static class The_selected_language_uses_a_comma_as_a_decimal_separator_and_using_comma_separated_output_will_corrupt_
        {
            public static class the_data_
            {
                /// <summary>
                /// Count 0: neither part of this split name contains an R-placeholder; compare
                /// operation_ above, whose 1 comes from its outer part.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(4690, 0);
            }
        }
        public static class Error_writing_to_report_file_
        {
            public static readonly StrID_S Dflt = new StrID_S(4691, 0);
        }
        /// <summary>
        /// This entry has count 1, while Error_writing_to_report_file_ before it has 0.
        /// </summary>
        public static class Report_writing_will_be_disabled_for_reports_of_type_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(4692, 1);
        }
        public static class Default_printer_prints_to_file_instead_of_printer_
        {
            public static readonly StrID_S Dflt = new StrID_S(4693, 0);
        }
        /// <summary>
        /// Printing_reports_to_file_R0_ has count 1, and
        /// Default_printer_prints_to_file_instead_of_printer_ before it has 0.
        /// </summary>
        public static class Printing_reports_to_file_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(4694, 1);
        }
        /// <summary>
        /// Two arguments fill R0, the rejector, and R1, the sensor.
        /// </summary>
        public static class The_delay_for_rejector_R0_is_not_after_the_part_present_delay_for_sensor_R1_
        {
            public static readonly StrID_S Dflt = new StrID_S(4696, 2);
        }
        public static class This_condition_will_cause_improper_system_operation_
        {
            public static readonly StrID_S Dflt = new StrID_S(4697, 0);
        }
        public static class Timing_Problem
        {
            /// <summary>
            /// Timing_Problem is reached as .MessageCaption with count 0.
            /// </summary>
            public static readonly StrID_F MessageCaption = new StrID_F(4698, 0, 1);
        }
        /// <summary>
        /// The Save_..._for_R0_ task names each take one argument. Save_Defect_Images_for_Lane
        /// takes none.
        /// </summary>
        public static class Save_Latest_Defects_for_R0_
        {
            public static readonly StrID_F TaskName = new StrID_F(4700, 1, 1);
        }
        public static class Save_Last_100_Images_for_R0_
        {
            public static readonly StrID_F TaskName = new StrID_F(4701, 1, 1);
        }
        public static class Save_Defect_Images_for_R0_
        {
            public static readonly StrID_F TaskName = new StrID_F(4702, 1, 1);
        }
        /// <summary>
        /// This is the no-argument counterpart of the R0 entry above.
        /// </summary>
        public static class Save_Defect_Images_for_Lane
        {
            public static readonly StrID_F TaskName = new StrID_F(4703, 0, 1);
        }
        public static class Save_Images
        {
            /// <summary>
            /// Save_Images through Auto_minus_Save_Images, 4704 to 4708, are reached as .Command
            /// with count 0; Save_Last_100_Images here and Save_Last_100_Images_for_R0_ above
            /// overlap in wording but hold separate numbers and counts, 0 and 1.
            /// </summary>
            public static readonly StrID_F Command = new StrID_F(4704, 0, 1);
        }
        public static class Save_Last_100_Images
        {
            public static readonly StrID_F Command = new StrID_F(4705, 0, 1);
        }
        public static class Save_Latest_Sensor_Defects
        {
            public static readonly StrID_F Command = new StrID_F(4706, 0, 1);
        }
        public static class Save_Part_Images
        {
            public static readonly StrID_F Command = new StrID_F(4707, 0, 1);
        }
        public static class Auto_minus_Save_Images
        {
            public static readonly StrID_F Command = new StrID_F(4708, 0, 1);
        }
        public static class Part_Tracker_Revision_Error
        {
            /// <summary>
            /// Part_Tracker_Revision_Error is the StrID_F text at 4709 with count 0; the two
            /// revision messages after it carry one placeholder each.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4709, 0);
        }
        /// <summary>
        /// One argument fills R0.
        /// </summary>
        public static class Part_tracker_revision_must_be_at_least_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(4710, 1);
        }
        /// <summary>
        /// One argument fills R0. The third argument matches the other field-specific entries.
        /// </summary>
        public static class Current_revision_is_R0_
        {
            public static readonly StrID_S PartTracker = new StrID_S(4711, 1, 1);
        }
        public static class No_Name
        {
            /// <summary>
            /// No_Name is reached as .DefaultName with count 0.
            /// </summary>
            public static readonly StrID_F DefaultName = new StrID_F(4712, 0, 1);
        }
        public static class Assign_Servo_Gateway
        {
            public static readonly StrID_F Dflt = new StrID_F(4713, 0);
        }
        public static class PDN_I_O
        {
            /// <summary>
            /// PDN_I_O here and PDN_I_O_Board above are different classes, 4714 and 4643, so their
            /// texts are translated separately.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4714, 0);
        }
        /// <summary>
        /// One argument fills R0.
        /// </summary>
        public static class Gateway_Device_R0
        {
            public static readonly StrID_F Network = new StrID_F(4715, 1, 1);
        }
        public static class Assign_PDN_I_O
        {
            /// <summary>
            /// The PDN_I_O actions from 4716 to 4722 are separate entries with count 0: the short
            /// labels are StrID_F under Dflt and the sentences are StrID_S.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4716, 0);
        }
        public static class Select_the_device_to_use_as_this_lane_s_PDN_I_O_
        {
            public static readonly StrID_S Dflt = new StrID_S(4717, 0);
        }
        public static class Unassign_PDN_I_O
        {
            public static readonly StrID_F Dflt = new StrID_F(4718, 0);
        }
        public static class Swap_PDN_I_O
        {
            public static readonly StrID_F Dflt = new StrID_F(4719, 0);
        }
        public static class PDN_I_O_is_now_unassigned_
        {
            public static readonly StrID_S Dflt = new StrID_S(4720, 0);
        }
        public static class Click_on_the_other_PDN_I_O_to_complete_the_swap_
        {
            public static readonly StrID_S Dflt = new StrID_S(4721, 0);
        }
        public static class PDN_I_O_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(4722, 0);
        }
        /// <summary>
        /// The sentences from 4723 to 4728 are separate entries with count 0; their order in the
        /// file does not affect which number each has, since only the constructor argument sets it.
        /// </summary>
        public static class Welcome_to_Discovery_
        {
            public static readonly StrID_S Dflt = new StrID_S(4723, 0);
        }
        public static class The_tree_at_the_left_shows_the_system_configuration_
        {
            public static readonly StrID_S Dflt = new StrID_S(4724, 0);
        }
        public static class Unassigned_hardware_devices_are_shown_in_red_
        {
            public static readonly StrID_S Dflt = new StrID_S(4725, 0);
        }
        public static class Missing_hardware_devices_are_shown_in_orange_
        {
            public static readonly StrID_S Dflt = new StrID_S(4726, 0);
        }
        public static class Use_the_buttons_below_or_right_click_on_items_in_the_tree_to_configure_the_system_
        {
            public static readonly StrID_S Dflt = new StrID_S(4727, 0);
        }
        public static class When_you_are_done_click_on_the_OK_button_below_
        {
            public static readonly StrID_S Dflt = new StrID_S(4728, 0);
        }
        /// <summary>
        /// You_must_create_at_least_one_lane_ and The_following_lanes_have_no_sensor_ have count 0,
        /// so neither names a lane.
        /// </summary>
        public static class You_must_create_at_least_one_lane_
        {
            public static readonly StrID_S Dflt = new StrID_S(4729, 0);
        }
        public static class The_following_lanes_have_no_sensor_
        {
            public static readonly StrID_S Dflt = new StrID_S(4730, 0);
        }
        public static class The_system_is_checking_for_new_hardware_
        {
            public static readonly StrID_S Dflt = new StrID_S(4731, 0);
        }
        /// <summary>
        /// The Servo_Gateway entries, 4732 to 4739, parallel the PDN_I_O set with their own
        /// numbers, so a change to one set's wording does not carry over to the other.
        /// </summary>
        public static class Servo_Gateway
        {
            public static readonly StrID_F Dflt = new StrID_F(4732, 0);
        }
        public static class Select_the_device_to_use_as_this_lane_s_servo_gateway_
        {
            public static readonly StrID_S Dflt = new StrID_S(4733, 0);
        }
        public static class Servo_Gateway_Menu
        {
            public static readonly StrID_F Dflt = new StrID_F(4734, 0);
        }
        public static class Swap_Servo_Gateway
        {
            public static readonly StrID_F Dflt = new StrID_F(4735, 0);
        }
        public static class Click_on_the_other_Servo_Gateway_to_complete_the_swap_
        {
            public static readonly StrID_S Dflt = new StrID_S(4736, 0);
        }
        /// <summary>
        /// The count is 0, so this message names neither the old nor the new assignment.
        /// </summary>
        public static class Servo_Gateway_assignment_changed_
        {
            public static readonly StrID_S Dflt = new StrID_S(4737, 0);
        }
        public static class Unassign_Servo_Gateway
        {
            public static readonly StrID_F Dflt = new StrID_F(4738, 0);
        }
        public static class Servo_Gateway_is_now_unassigned_
        {
            public static readonly StrID_S Dflt = new StrID_S(4739, 0);
        }
        public static class Correlation_Forwarding
        {
            /// <summary>
            /// Correlation_Forwarding at 4740 is a Dflt label with count 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(4740, 0);
        }
    }
}

/*
 * Declares a set of static readonly StrID_S and StrID_F values inside the partial class Str. Each
 * value is held by its own nested static class, whose name reads as a phrase. The field name, Dflt
 * or a qualifier such as Caption, Alarm or Unit, picks one variant of that phrase. Callers reach a
 * value through a two-level path such as Str.Timeout.Caption, or a three-level path where a long
 * name is split into an outer and an inner class. Every constructor call receives only integer
 * literals, so no value depends on another. The first integers mostly rise from 4231 to 4494 in
 * declaration order, while a few sit beside related entries with numbers outside that run.
 */
namespace Selmerix.Localization {
  public static partial class Str {
    /// <summary>
    /// Two constructor shapes appear throughout. Fields named Dflt pass two integers. Every field
    /// with any other name passes a third integer, which is 1 in all entries except
    /// Permission_Denied.AccessStatus. In each entry, the second integer equals the count of
    /// R-numbered markers (R0, R1, and so on) in the class name. This name has no marker, so it
    /// gets 0.
    /// </summary>
    public static class Was_not_able_to_connect_to_a_UPS_ {
      public static readonly StrID_S Dflt = new StrID_S(4231, 0);
    }
    public static class Current_Users {
      /// <summary>
      /// Current_Users holds a StrID_F while the UPS messages around it hold StrID_S. Each field's
      /// declared type is fixed here. Moving an entry from one type to the other changes the static
      /// type every caller sees, and any caller storing it in a variable of the old type stops
      /// compiling.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4232, 0);
    }
    public static class No_Temperature_Sensors_Found {
      /// <summary>
      /// The qualifier field CPU takes the three-integer form. The name has no R marker, so the
      /// middle value is 0, and the trailing value is the usual 1.
      /// </summary>
      public static readonly StrID_F CPU = new StrID_F(4233, 0, 1);
    }
    public static class UPS_service_is_not_running_ {
      public static readonly StrID_S Dflt = new StrID_S(4234, 0);
    }
    public static class Automatic_shut_minus_down_is_disabled_ {
      /// <summary>
      /// This class exposes its only value as UPS rather than Dflt, so the access path is
      /// Str.Automatic_shut_minus_down_is_disabled_.UPS. A caller asking this class for Dflt would
      /// not compile.
      /// </summary>
      public static readonly StrID_S UPS = new StrID_S(4235, 0, 1);
    }
    public static class System_Alarms {
      public static readonly StrID_F Caption = new StrID_F(4236, 0, 1);
    }
    public static class Select_a_Device {
      /// <summary>
      /// Select_a_Device and No_Device_Available both use the field name Hardware. Equal field
      /// names in different nested classes never clash, because each is reached through its own
      /// class.
      /// </summary>
      public static readonly StrID_F Hardware = new StrID_F(4237, 0, 1);
    }
    public static class No_Device_Available {
      public static readonly StrID_F Hardware = new StrID_F(4238, 0, 1);
    }
    public static class The_following_files_were_copied_ {
      public static readonly StrID_S Dflt = new StrID_S(4239, 0);
    }
    public static class Reject_Confirm_Sensor_Blocked {
      /// <summary>
      /// This class carries two values whose first integers, 4240 and 4258, are far apart. Alarm is
      /// declared here next to its sibling instead of in numeric order. The number 4258 appears
      /// nowhere else among these declarations, even though it falls between 4257 and 4259 in the
      /// run.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4240, 0);
      public static readonly StrID_F Alarm = new StrID_F(4258, 0, 1);
    }
    public static class External {
      /// <summary>
      /// External and Internal both expose AsyncCorr, numbered 4242 and 4243. The enclosing class,
      /// not the field name, tells the two apart.
      /// </summary>
      public static readonly StrID_F AsyncCorr = new StrID_F(4242, 0, 1);
    }
    public static class Internal {
      public static readonly StrID_F AsyncCorr = new StrID_F(4243, 0, 1);
    }
    public static class Timeout {
      public static readonly StrID_F Caption = new StrID_F(4244, 0, 1);
    }
    public static class The_remote_support_software_R0_did_not_start_after_R1_seconds_ {
      /// <summary>
      /// The name holds two markers, R0 and R1, so the second integer is 2. This is one of the few
      /// two-integer Dflt entries with a nonzero middle value.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4245, 2);
    }
    public static class System_Startup {
      /// <summary>
      /// System_Startup, Part_Program_Change, Extended_I_O and Normal_Operation_Restored all expose
      /// a field named PseudoUser, numbered 4246, 4247, 4248 and 4250.
      /// </summary>
      public static readonly StrID_F PseudoUser = new StrID_F(4246, 0, 1);
    }
    public static class Part_Program_Change {
      public static readonly StrID_F PseudoUser = new StrID_F(4247, 0, 1);
    }
    public static class Extended_I_O {
      public static readonly StrID_F PseudoUser = new StrID_F(4248, 0, 1);
      /// <summary>
      /// Caption here uses 6647, far above the 4231-to-4494 run that most entries follow. The first
      /// integers are therefore not derived from declaration position; each one is an independent
      /// literal.
      /// </summary>
      public static readonly StrID_F Caption = new StrID_F(6647, 0, 1);
    }
    public static class Normal_Operation_Restored {
      public static readonly StrID_F PseudoUser = new StrID_F(4250, 0, 1);
    }
    public static class Not_a_pseudo_minus_user_id_eq_R0_ {
      /// <summary>
      /// The single marker R0 gives a middle value of 1, even though the field is Dflt and uses the
      /// two-integer form.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4251, 1);
    }
    public static class No_Alarm {
      public static readonly StrID_F AlarmState = new StrID_F(4252, 0, 1);
    }
    public static class Part_Tracker_Lost_Communication {
      public static readonly StrID_F Alarm = new StrID_F(4253, 0, 1);
    }
    public static class Part_Tracker_Closed_Connection {
      public static readonly StrID_F Alarm = new StrID_F(4254, 0, 1);
    }
    public static class System_Error {
      public static readonly StrID_F Alarm = new StrID_F(4255, 0, 1);
    }
    public static class Missed_Acquisition {
      public static readonly StrID_F Alarm = new StrID_F(4256, 0, 1);
    }
    /// <summary>
    /// Three markers give the middle value 3: R0 after rate_of_, R1 after limit_of_, and R2 after
    /// the_. Counting the markers in the name is the check for the middle value.
    /// </summary>
    public static class The_defect_rate_of_R0_percent_exceeded_the_limit_of_R1_percent_within_the_R2_most_recent_parts_ {
      public static readonly StrID_S Dflt = new StrID_S(4257, 3);
    }
    /// <summary>
    /// seconds, s and milliseconds each hold a Unit field, numbered 4259, 4260 and 4261. C# names
    /// are case-sensitive, so seconds is a separate type from Seconds further down. A
    /// case-insensitive rename would merge them into a duplicate and fail to compile.
    /// </summary>
    public static class seconds {
      public static readonly StrID_F Unit = new StrID_F(4259, 0, 1);
    }
    /// <summary>
    /// The class s holds only Unit with 4260. Callers reach it as Str.s.Unit.
    /// </summary>
    public static class s {
      public static readonly StrID_F Unit = new StrID_F(4260, 0, 1);
    }
    public static class milliseconds {
      public static readonly StrID_F Unit = new StrID_F(4261, 0, 1);
    }
    public static class Intellispec_Only {
      public static readonly StrID_F ShutDown = new StrID_F(4262, 0, 1);
    }
    public static class Shut_Down_Intellispec_and_Computer {
      public static readonly StrID_F Dflt = new StrID_F(4263, 0);
    }
    public static class Shut_Down_Intellispec_and_Restart_Computer {
      public static readonly StrID_F Dflt = new StrID_F(4264, 0);
    }
    public static class Empty_Sensor {
      public static readonly StrID_F StandIn = new StrID_F(4265, 0, 1);
    }
    public static class Defect {
      public static readonly StrID_F FailureMode = new StrID_F(4266, 0, 1);
    }
    public static class Not_a_Defect {
      public static readonly StrID_F FailureMode = new StrID_F(4267, 0, 1);
    }
    /// <summary>
    /// Seconds carries DurationMode and ColumnTitle, numbered 4268 and 4347. The two numbers are 79
    /// apart because ColumnTitle sits in the later run near the row and column entries, yet both
    /// fields belong to this one class.
    /// </summary>
    public static class Seconds {
      public static readonly StrID_F DurationMode = new StrID_F(4268, 0, 1);
      public static readonly StrID_F ColumnTitle = new StrID_F(4347, 0, 1);
    }
    public static class Forever {
      public static readonly StrID_F DurationMode = new StrID_F(4269, 0, 1);
    }
    public static class Image_Styles {
      public static readonly StrID_F Dflt = new StrID_F(4270, 0);
    }
    public static class File_names_start_with_ {
      public static readonly StrID_S Dflt = new StrID_S(4271, 0);
    }
    public static class Files_matching_the_pattern_R0_already_exist_in_the_target_folder_Existing_images_may_get_overwritten_ {
      public static readonly StrID_S Dflt = new StrID_S(4272, 1);
    }
    public static class No_pages_to_print_ {
      public static readonly StrID_S Dflt = new StrID_S(4273, 0);
    }
    public static class A_print_request_is_already_in_progress_ {
      public static readonly StrID_S Dflt = new StrID_S(4274, 0);
    }
    public static class No_printer_configured_ {
      public static readonly StrID_S Dflt = new StrID_S(4275, 0);
    }
    /// <summary>
    /// Day, Hour and Minute expose TimeStep with consecutive numbers 4276, 4277 and 4278.
    /// </summary>
    public static class Day {
      public static readonly StrID_F TimeStep = new StrID_F(4276, 0, 1);
    }
    public static class Hour {
      public static readonly StrID_F TimeStep = new StrID_F(4277, 0, 1);
    }
    public static class Minute {
      public static readonly StrID_F TimeStep = new StrID_F(4278, 0, 1);
    }
    public static class Laser {
      public static readonly StrID_F Sensor = new StrID_F(4279, 0, 1);
    }
    public static class Generic_Sensor {
      public static readonly StrID_F Dflt = new StrID_F(4281, 0);
    }
    public static class Today {
      public static readonly StrID_F TimeSelection = new StrID_F(4282, 0, 1);
      /// <summary>
      /// Preview under Today passes 4506, outside the main run, next to TimeSelection at 4282.
      /// </summary>
      public static readonly StrID_F Preview = new StrID_F(4506, 0, 1);
    }
    public static class Last_24_Hours {
      public static readonly StrID_F TimeSelection = new StrID_F(4283, 0, 1);
    }
    public static class All_Available_Data {
      public static readonly StrID_F TimeSelection = new StrID_F(4284, 0, 1);
    }
    public static class Quick_Select {
      public static readonly StrID_F TimeFrame = new StrID_F(4285, 0, 1);
    }
    public static class Defect_Database_Viewer_is_starting_ {
      public static readonly StrID_S Dflt = new StrID_S(4286, 0);
    }
    public static class Creating_a_private_copy_for_the_defect_database_viewer_failed_ {
      public static readonly StrID_S Dflt = new StrID_S(4287, 0);
    }
    public static class The_viewer_was_unable_to_open_the_defect_database_ {
      public static readonly StrID_S Dflt = new StrID_S(4288, 0);
    }
    public static class R0_s_remaining {
      /// <summary>
      /// The middle 1 counts R0. The trailing 1 comes with the Time qualifier form. A three-integer
      /// entry can therefore carry a nonzero middle value as well.
      /// </summary>
      public static readonly StrID_F Time = new StrID_F(4289, 1, 1);
    }
    public static class Processed_R0 {
      public static readonly StrID_F Progress = new StrID_F(4290, 1, 1);
    }
    public static class Processed_R0_out_of_R1 {
      /// <summary>
      /// Processed_R0_out_of_R1 has two markers and middle value 2. The entry above, Processed_R0,
      /// has one marker and middle value 1, and both use the qualifier Progress.
      /// </summary>
      public static readonly StrID_F Progress = new StrID_F(4291, 2, 1);
    }
    public static class Edit_Filter_ {
      public static readonly StrID_F Search = new StrID_F(4296, 0, 1);
    }
    public static class Whole_Day {
      public static readonly StrID_F Dflt = new StrID_F(4297, 0);
    }
    public static class Do_you_want_to_overwrite_the_file_ {
      public static readonly StrID_S Dflt = new StrID_S(4298, 0);
    }
    public static class Use_Filter {
      public static readonly StrID_F Selection = new StrID_F(4300, 0, 1);
    }
    public static class Elapsed_Time_R0_R1 {
      /// <summary>
      /// Both markers sit together at the end of the name and still count as two. Because the field
      /// is Dflt, only two integers are passed.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4301, 2);
    }
    public static class Export_Interrupted {
      public static readonly StrID_F Dflt = new StrID_F(4302, 0);
    }
    public static class Defect_Database_Viewer {
      public static readonly StrID_F Dflt = new StrID_F(4303, 0);
    }
    public static class Export_Search_Results {
      public static readonly StrID_F ExportDialog = new StrID_F(4304, 0, 1);
    }
    public static class Search_Interrupted {
      public static readonly StrID_F Dflt = new StrID_F(4308, 0);
    }
    public static class Search_Results {
      public static readonly StrID_F TabTitle = new StrID_F(4309, 0, 1);
    }
    public static class Waiting_for_Data_ {
      public static readonly StrID_S Dflt = new StrID_S(4311, 0);
    }
    public static class Data_is_Ready {
      public static readonly StrID_F Dflt = new StrID_F(4312, 0);
    }
    public static class Snapshot_Time {
      public static readonly StrID_F Data = new StrID_F(4313, 0, 1);
    }
    public static class Reports {
      public static readonly StrID_F Production = new StrID_F(4314, 0, 1);
    }
    public static class Unknown_Record_Type {
      public static readonly StrID_F Database = new StrID_F(4315, 0, 1);
    }
    public static class The_item_cannot_be_displayed_ {
      public static readonly StrID_S Dflt = new StrID_S(4316, 0);
    }
    public static class The_defect_details_can_currently_not_be_accessed_ {
      public static readonly StrID_S Dflt = new StrID_S(4317, 0);
    }
    public static class Status_eq_R0 {
      public static readonly StrID_F Operation = new StrID_F(4318, 1, 1);
    }
    public static class Try_again_later_as_indicated_by_the_wait_dialog_ {
      public static readonly StrID_S Dflt = new StrID_S(4319, 0);
    }
    public static class Inspection_Type {
      public static readonly StrID_F Caption = new StrID_F(4320, 0, 1);
      public static readonly StrID_F ColumnName = new StrID_F(4362, 0, 1);
    }
    public static class File_does_not_exist_ {
      public static readonly StrID_S Dflt = new StrID_S(4321, 0);
    }
    public static class File_saved_ {
      /// <summary>
      /// StrID_S also takes the three-integer form. The form follows the field name, Feedback
      /// rather than Dflt, not the declared type.
      /// </summary>
      public static readonly StrID_S Feedback = new StrID_S(4322, 0, 1);
    }
    public static class All_Pages {
      public static readonly StrID_F Printer = new StrID_F(4324, 0, 1);
    }
    public static class Current_Page {
      public static readonly StrID_F Print = new StrID_F(4325, 0, 1);
    }
    public static class Retry_Count {
      public static readonly StrID_F Dflt = new StrID_F(4326, 0);
    }
    public static class Spill {
      public static readonly StrID_F SpillRecord = new StrID_F(4327, 0, 1);
    }
    public static class Spilled_Parts_ {
      public static readonly StrID_F SpillRecord_Count = new StrID_F(4328, 0, 1);
    }
    public static class Data_Zoom {
      public static readonly StrID_F DefectDB = new StrID_F(4329, 0, 1);
    }
    public static class Preparing_Report_Interrupted {
      public static readonly StrID_F Production = new StrID_F(4330, 0, 1);
    }
    public static class View_Report {
      public static readonly StrID_F Command = new StrID_F(4331, 0, 1);
    }
    public static class Time_Step {
      public static readonly StrID_F Report = new StrID_F(4332, 0, 1);
    }
    public static class The_default_printer_prints_to_a_file_instead_of_a_printer_ {
      public static readonly StrID_S Dflt = new StrID_S(4333, 0);
    }
    public static class Saving_ {
      public static readonly StrID_F Feedback = new StrID_F(4334, 0, 1);
    }
    public static class Saving_the_file_failed_ {
      public static readonly StrID_S Dflt = new StrID_S(4335, 0);
    }
    public static class Print_to_R0_ {
      /// <summary>
      /// This combines one marker with a qualifier field, giving StrID_S with middle value 1 and
      /// trailing value 1.
      /// </summary>
      public static readonly StrID_S Printer = new StrID_S(4336, 1, 1);
    }
    public static class Defect_Report {
      public static readonly StrID_F Title = new StrID_F(4337, 0, 1);
    }
    public static class Preview {
      public static readonly StrID_F Print = new StrID_F(4338, 0, 1);
      /// <summary>
      /// Preview carries Print at 4338 and Command at 4500. As with Today, the second field sits
      /// outside the main run.
      /// </summary>
      public static readonly StrID_F Command = new StrID_F(4500, 0, 1);
    }
    public static class R0_eq_R1_R2_eq_R3 {
      /// <summary>
      /// Four markers, R0 through R3, give the middle value 4, the largest among these entries. The
      /// name consists only of markers joined by the token eq.
      /// </summary>
      public static readonly StrID_F ParameterList = new StrID_F(4340, 4, 1);
    }
    public static class Number_of_Comment_Lines {
      public static readonly StrID_F FileDescriptor = new StrID_F(4341, 0, 1);
    }
    public static class Separator {
      public static readonly StrID_F FileDescriptor = new StrID_F(4342, 0, 1);
    }
    public static class Column_Descriptions {
      public static readonly StrID_F FileDescriptor = new StrID_F(4343, 0, 1);
    }
    public static class Tab {
      public static readonly StrID_F Separator = new StrID_F(4345, 0, 1);
    }
    public static class Row {
      public static readonly StrID_F TableRowIndex = new StrID_F(4346, 0, 1);
    }
    public static class The_start_of_the_record_s_time_interval_given_in_number_of_seconds_since_R0_ {
      /// <summary>
      /// The single marker R0 sits at the very end of the name, so the middle value is 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4348, 1);
    }
    public static class The_running_number_of_the_record_ {
      /// <summary>
      /// The field name RowColumnDescription selects the three-integer form, and the name has no
      /// marker, so the integers are 4349, 0 and 1.
      /// </summary>
      public static readonly StrID_S RowColumnDescription = new StrID_S(4349, 0, 1);
    }
    public static class The_weekday_of_the_start_of_the_record_s_time_interval_ {
      public static readonly StrID_S Dflt = new StrID_S(4350, 0);
    }
    public static class The_date_part_of_the_start_of_the_record_s_time_interval_ {
      public static readonly StrID_S Dflt = new StrID_S(4351, 0);
    }
    public static class The_time_part_of_the_start_of_the_record_s_time_interval_ {
      public static readonly StrID_S Dflt = new StrID_S(4352, 0);
    }
    public static class Each_part_program_that_was_loaded_and_reported_defects_during_the_record_s_time_interval_ {
      public static readonly StrID_S Dflt = new StrID_S(4353, 0);
    }
    public static class Number_of_parts_processed_during_the_record_s_time_interval_and_while_using_the_selected_part_program_ {
      public static readonly StrID_S Dflt = new StrID_S(4354, 0);
    }
    public static class Number_of_defects_found_in_processed_parts_during_the_record_s_time_interval_and_while_using_the_selected_ {
      /// <summary>
      /// The name is split across two nested classes. The outer class holds no field of its own and
      /// serves only as the first segment of the path
      /// Str.Number_of_defects_..._selected_.part_program_.Dflt. Renaming either segment changes
      /// the path every caller uses.
      /// </summary>
      public static class part_program_ {
        public static readonly StrID_S Dflt = new StrID_S(4355, 0);
      }
    }
    public static class The_ratio_of_defects_to_parts_in_percent_ {
      public static readonly StrID_S Dflt = new StrID_S(4356, 0);
    }
    public static class Report_Creation_Time {
      public static readonly StrID_F Dflt = new StrID_F(4357, 0);
    }
    /// <summary>
    /// One_Day, One_Hour and One_Minute are separate classes from Day, Hour and Minute above. Those
    /// expose TimeStep (4276 to 4278), while these expose TimeStepValue (4358 to 4360). A caller
    /// must pick both the right class and the right field.
    /// </summary>
    public static class One_Day {
      public static readonly StrID_F TimeStepValue = new StrID_F(4358, 0, 1);
    }
    public static class One_Hour {
      public static readonly StrID_F TimeStepValue = new StrID_F(4359, 0, 1);
    }
    public static class One_Minute {
      public static readonly StrID_F TimeStepValue = new StrID_F(4360, 0, 1);
    }
    public static class Inspection_Types {
      public static readonly StrID_F Filter = new StrID_F(4361, 0, 1);
    }
    public static class The_type_of_the_inspection_that_failed_ {
      public static readonly StrID_S Dflt = new StrID_S(4363, 0);
    }
    public static class The_time_at_which_the_part_was_inspected_ {
      public static readonly StrID_S Dflt = new StrID_S(4364, 0);
    }
    public static class The_part_program_that_was_running_while_the_part_was_inspected_ {
      public static readonly StrID_S Dflt = new StrID_S(4365, 0);
    }
    public static class The_sensor_for_which_the_defect_was_recorded_ {
      public static readonly StrID_S Dflt = new StrID_S(4366, 0);
    }
    public static class The_name_of_the_inspection_that_failed_ {
      public static readonly StrID_S Dflt = new StrID_S(4367, 0);
    }
    public static class Interrupted {
      public static readonly StrID_F Search = new StrID_F(4368, 0, 1);
    }
    public static class Access_Denied {
      public static readonly StrID_F Dflt = new StrID_F(4369, 0);
    }
    public static class No_Defect_Data_File_Found {
      public static readonly StrID_F Dflt = new StrID_F(4370, 0);
    }
    public static class No_defect_data_file_was_found_ {
      public static readonly StrID_S Dflt = new StrID_S(4371, 0);
    }
    public static class Invalid_Defect_Data_File {
      public static readonly StrID_F Dflt = new StrID_F(4372, 0);
    }
    public static class Number_of_Files {
      public static readonly StrID_F Dflt = new StrID_F(4373, 0);
    }
    public static class Extract_to_Files {
      public static readonly StrID_F GroupName = new StrID_F(4374, 0, 1);
    }
    public static class Latest_First {
      public static readonly StrID_F FileSequence = new StrID_F(4375, 0, 1);
    }
    public static class Earliest_First {
      public static readonly StrID_F FileSequence = new StrID_F(4376, 0, 1);
    }
    public static class Extract {
      public static readonly StrID_F Files = new StrID_F(4377, 0, 1);
    }
    public static class The_combination_of_selected_filters_results_in_no_data_ {
      public static readonly StrID_S Dflt = new StrID_S(4378, 0);
    }
    public static class Available_Items {
      public static readonly StrID_F Count = new StrID_F(4379, 0, 1);
    }
    public static class Defect_Data_File_Viewer_and_Extractor {
      public static readonly StrID_F Title = new StrID_F(4380, 0, 1);
    }
    public static class Drive_R0_is_not_ready_ {
      public static readonly StrID_S Dflt = new StrID_S(4381, 1);
    }
    public static class Drive_R0_is_not_labeled_as_a_defect_database_drive_ {
      public static readonly StrID_S Dflt = new StrID_S(4382, 1);
    }
    public static class No_Defect_DB_drive_was_found_ {
      public static readonly StrID_S Dflt = new StrID_S(4383, 0);
    }
    public static class The_requested_size_for_the_defect_data_file_is_too_small_ {
      public static readonly StrID_S Dflt = new StrID_S(4384, 0);
    }
    public static class Minimum_size_needed_R0_MB {
      /// <summary>
      /// Minimum_size_needed_R0_MB and Size_requested_R0_MB share the qualifier File, so each
      /// passes three integers with middle value 1.
      /// </summary>
      public static readonly StrID_F File = new StrID_F(4385, 1, 1);
    }
    public static class Size_requested_R0_MB {
      public static readonly StrID_F File = new StrID_F(4386, 1, 1);
    }
    public static class Space_available_in_data_file_R0_GB {
      /// <summary>
      /// This entry has one marker like the two above, but it uses Dflt, so it passes only two
      /// integers: 4387 and 1.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4387, 1);
    }
    public static class Drive_R0_was_prepared_for_use_with_the_defect_database_ {
      public static readonly StrID_S Dflt = new StrID_S(4388, 1);
    }
    public static class Max_number_of_640x480_images_R0 {
      /// <summary>
      /// The digits in 640x480 are part of the name, not markers. Only R0 counts, so the middle
      /// value is 1.
      /// </summary>
      public static readonly StrID_F Stored = new StrID_F(4389, 1, 1);
    }
    public static class Max_number_of_1360x1024_images_R0 {
      /// <summary>
      /// The same count applies to 1360x1024: only R0 is a marker.
      /// </summary>
      public static readonly StrID_F Stored = new StrID_F(4390, 1, 1);
    }
    public static class Formatting_drive_R0_failed_preparing_available_space_instead_ {
      public static readonly StrID_S Dflt = new StrID_S(4391, 1);
    }
    public static class Preparation_of_drive_R0_failed_ {
      public static readonly StrID_S Dflt = new StrID_S(4392, 1);
    }
    public static class Permission_Denied {
      /// <summary>
      /// Both fields pass 4393 as the first integer and differ only in the trailing value: 2 for
      /// AccessStatus and 1 for OperatingSystem. AccessStatus is the only entry here with a
      /// trailing 2. The pair of first and last integers, not the first alone, is what separates
      /// these two values.
      /// </summary>
      public static readonly StrID_F AccessStatus = new StrID_F(4393, 0, 2);
      public static readonly StrID_F OperatingSystem = new StrID_F(4393, 0, 1);
    }
    public static class Registry_Key_not_Found {
      /// <summary>
      /// AccessStatus and Dflt share 4394. One uses the three-integer form with a trailing 1; the
      /// other uses the two-integer form.
      /// </summary>
      public static readonly StrID_F AccessStatus = new StrID_F(4394, 0, 1);
      public static readonly StrID_F Dflt = new StrID_F(4394, 0);
    }
    public static class The_defect_database_file_is_missing_for_lane_R0_ {
      public static readonly StrID_S Dflt = new StrID_S(4395, 1);
    }
    public static class Log_file_could_not_be_opened_ {
      /// <summary>
      /// The three Log_file classes repeat that pairing with StrID_S. CopyStatus and Dflt share
      /// 4396 here, 4397 in the next class and 4398 in the one after.
      /// </summary>
      public static readonly StrID_S CopyStatus = new StrID_S(4396, 0, 1);
      public static readonly StrID_S Dflt = new StrID_S(4396, 0);
    }
    public static class Log_file_is_corrupted_ {
      public static readonly StrID_S CopyStatus = new StrID_S(4397, 0, 1);
      public static readonly StrID_S Dflt = new StrID_S(4397, 0);
    }
    public static class Log_file_could_not_be_deleted_ {
      public static readonly StrID_S CopyStatus = new StrID_S(4398, 0, 1);
      public static readonly StrID_S Dflt = new StrID_S(4398, 0);
    }
    public static class Defect_Writing {
      public static readonly StrID_F MenuTitle = new StrID_F(4399, 0, 1);
    }
    public static class Configure_Defect_Writing {
      public static readonly StrID_F MenuItem = new StrID_F(4400, 0, 1);
    }
    public static class Preparation_Required {
      public static readonly StrID_F Dflt = new StrID_F(4401, 0);
    }
    public static class Please_Wait_ {
      public static readonly StrID_S Dflt = new StrID_S(4402, 0);
    }
    public static class Dongle_Missing {
      public static readonly StrID_F Dflt = new StrID_F(4403, 0);
    }
    public static class Request_Pending {
      public static readonly StrID_F Dflt = new StrID_F(4405, 0);
    }
    public static class Defect_Recording {
      public static readonly StrID_F DefectDB = new StrID_F(4406, 0, 1);
    }
    public static class Global_Defect_Recording_Settings {
      public static readonly StrID_F DefectDB = new StrID_F(4408, 0, 1);
    }
    public static class Waiting_to_enable_defect_recording_minus_this_may_take_a_while_ {
      public static readonly StrID_S Dflt = new StrID_S(4409, 0);
    }
    public static class For_initial_preparation_of_the_defect_database_please_check_R0_in_the_R1_menu_on_the_Lane_Overview_ {
      /// <summary>
      /// The name holds two markers, R0 and R1, spread through a long name, so the middle value is
      /// 2.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4410, 2);
    }
    public static class Defect_Recording_Required {
      public static readonly StrID_F DefectDB = new StrID_F(4411, 0, 1);
    }
    public static class Defect_Recording_Configuration {
      public static readonly StrID_F Dflt = new StrID_F(4412, 0);
    }
    public static class Enable_Defect_Recording {
      public static readonly StrID_F Dflt = new StrID_F(4413, 0);
    }
    public static class The_last_request_to_disable_defect_recording_is_still_running_and_must_first_complete_ {
      public static readonly StrID_S Dflt = new StrID_S(4414, 0);
    }
    public static class The_last_request_to_disable_the_defect_db_is_still_running_and_must_first_complete_ {
      public static readonly StrID_S Dflt = new StrID_S(4415, 0);
    }
    public static class An_error_occurred_starting_the_defect_database_no_defects_will_be_recorded_ {
      public static readonly StrID_S Dflt = new StrID_S(4416, 0);
    }
    public static class Why_Blocked_ {
      public static readonly StrID_S Caption = new StrID_S(4417, 0, 1);
    }
    public static class Prepare_Defect_Data_Recording {
      public static readonly StrID_F Dflt = new StrID_F(4418, 0);
    }
    public static class The_system_needs_to_delete_all_existing_data_on_the_defect_database_drive_ {
      public static readonly StrID_S Dflt = new StrID_S(4419, 0);
    }
    public static class This_action_can_t_be_undone_ {
      public static readonly StrID_S Dflt = new StrID_S(4420, 0);
    }
    public static class You_will_be_asked_for_confirmation_before_any_action_will_be_taken_ {
      public static readonly StrID_S Dflt = new StrID_S(4421, 0);
    }
    public static class The_defect_data_drive_was_not_found_or_is_not_ready_ {
      public static readonly StrID_S Dflt = new StrID_S(4422, 0);
    }
    public static class Defect_data_file_was_already_present_No_action_taken_ {
      public static readonly StrID_S Dflt = new StrID_S(4423, 0);
    }
    public static class Prepare_Hard_Drive {
      public static readonly StrID_F Command = new StrID_F(4424, 0, 1);
    }
    public static class Please_type_R0_to_confirm_deleting_all_data_on_drive_R1_ {
      /// <summary>
      /// R0 appears after type_ and R1 after drive_, giving the middle value 2.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4425, 2);
    }
    public static class DELETE {
      public static readonly StrID_F Confirmation = new StrID_F(4426, 0, 1);
    }
    public static class Please_type_R0_to_confirm_deleting_the_old_defect_database_on_all_lanes_ {
      /// <summary>
      /// Compared with the drive entry above, this name has only R0, so the middle value drops to
      /// 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4427, 1);
    }
    public static class Prepare_Defect_Database {
      public static readonly StrID_F Dflt = new StrID_F(4428, 0);
    }
    public static class The_system_needs_to_delete_the_old_defect_database_for_all_lanes_ {
      public static readonly StrID_S Dflt = new StrID_S(4429, 0);
    }
    public static class This_will_prepare_the_defect_database_for_use_on_lanes_R0_ {
      public static readonly StrID_S Dflt = new StrID_S(4430, 1);
    }
    public static class You_will_still_need_to_enable_the_defect_database_on_the_other_lanes_R0_ {
      public static readonly StrID_S Dflt = new StrID_S(4431, 1);
    }
    public static class Creating_the_defect_database_failed_for_lane_R0_ {
      public static readonly StrID_S Dflt = new StrID_S(4432, 1);
    }
    public static class Max_number_of_640x480_images_R0_per_lane_R1 {
      /// <summary>
      /// R0 and R1 give the middle value 2 in a two-integer Dflt entry.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4433, 2);
    }
    public static class Max_number_of_1360x1024_images_R0_per_lane_R1 {
      /// <summary>
      /// The 1360x1024 twin also has two markers and middle value 2.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4434, 2);
    }
    public static class No_defects_are_currently_written_to_the_defect_database_ {
      public static readonly StrID_S Dflt = new StrID_S(4435, 0);
    }
    public static class You_must_enable_the_defect_database_before_defects_are_written_to_it_ {
      public static readonly StrID_S Dflt = new StrID_S(4436, 0);
    }
    public static class Min_write_time_per_part {
      public static readonly StrID_F DefectDBTuning = new StrID_F(4439, 0, 1);
    }
    public static class Min_delay_after_write {
      public static readonly StrID_F DefectDBTuning = new StrID_F(4440, 0, 1);
    }
    public static class No_images_are_currently_written_to_the_defect_data_file_ {
      public static readonly StrID_S Dflt = new StrID_S(4441, 0);
    }
    public static class You_must_enable_defect_recording_before_images_are_written_to_it_ {
      public static readonly StrID_S Dflt = new StrID_S(4442, 0);
    }
    public static class Full_Size {
      public static readonly StrID_F Image = new StrID_F(4443, 0, 1);
    }
    public static class Full_Size_Image {
      public static readonly StrID_F Dflt = new StrID_F(4444, 0);
    }
    public static class Record_Details {
      public static readonly StrID_F Database = new StrID_F(4445, 0, 1);
    }
    public static class Save_Sensor_Data {
      public static readonly StrID_F Command = new StrID_F(4446, 0, 1);
    }
    public static class Sensor_Type_not_Implemented {
      public static readonly StrID_F Display = new StrID_F(4447, 0, 1);
    }
    public static class Data_not_Valid {
      public static readonly StrID_F Dflt = new StrID_F(4448, 0);
    }
    public static class Reader_Timed_Out {
      public static readonly StrID_F DefectImages = new StrID_F(4449, 0, 1);
    }
    public static class Sensor_Data_not_Available {
      public static readonly StrID_F DefectImages = new StrID_F(4450, 0, 1);
    }
    public static class Sensor_Data_not_Available_may_be_recycled_ {
      public static readonly StrID_F DefectImages = new StrID_F(4451, 0, 1);
    }
    public static class Sensor_Data_was_Recycled {
      public static readonly StrID_F DefectImages = new StrID_F(4452, 0, 1);
    }
    public static class Stale_Data {
      public static readonly StrID_F DefectDB = new StrID_F(4453, 0, 1);
    }
    public static class Spill_Record_Details {
      public static readonly StrID_F Dflt = new StrID_F(4454, 0);
    }
    public static class Spilled_Parts {
      public static readonly StrID_F Count = new StrID_F(4455, 0, 1);
    }
    public static class Time_stamp_of_first_spilled_part {
      public static readonly StrID_F DefectDB = new StrID_F(4456, 0, 1);
    }
    public static class Time_stamp_of_last_spilled_part {
      public static readonly StrID_F DefectDB = new StrID_F(4457, 0, 1);
    }
    public static class Database_Spills {
      public static readonly StrID_F Help = new StrID_F(4458, 0, 1);
    }
    public static class Part_Program_Count {
      public static readonly StrID_F Caption = new StrID_F(4459, 0, 1);
    }
    public static class First_Part_Program {
      public static readonly StrID_F Spill = new StrID_F(4460, 0, 1);
    }
    public static class Last_Other_Part_Program {
      public static readonly StrID_F Spill = new StrID_F(4461, 0, 1);
    }
    public static class Sensor_Data_was_Never_Written {
      public static readonly StrID_F DefectImages = new StrID_F(4462, 0, 1);
    }
    public static class XML_File {
      public static readonly StrID_F Dflt = new StrID_F(4463, 0);
    }
    public static class Summary {
      public static readonly StrID_F LaneReport = new StrID_F(4464, 0, 1);
      /// <summary>
      /// Summary carries LaneReport at 4464 and Report at 4503. The second field is numbered
      /// outside the main run.
      /// </summary>
      public static readonly StrID_F Report = new StrID_F(4503, 0, 1);
    }
    public static class Correlation_Report {
      public static readonly StrID_F Dflt = new StrID_F(4465, 0);
    }
    public static class The_previous_attempt_to_save_the_discovery_configuration_file_had_failed_at_time_R0_the_file_was_recovered_ {
      /// <summary>
      /// The single marker R0 appears inside a long name, after time_, so the middle value is 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4466, 1);
    }
    public static class Please_select_a_validation_image_source_SmartCAL_PDL_file_ {
      public static readonly StrID_S Dflt = new StrID_S(4468, 0);
    }
    public static class Browse_ {
      public static readonly StrID_F Dflt = new StrID_F(4469, 0);
    }
    public static class Folder {
      public static readonly StrID_F File = new StrID_F(4470, 0, 1);
    }
    public static class Image {
      public static readonly StrID_F Index = new StrID_F(4471, 0, 1);
      /// <summary>
      /// Caption passes 6676, the highest first integer among these declarations, next to Index at
      /// 4471.
      /// </summary>
      public static readonly StrID_F Caption = new StrID_F(6676, 0, 1);
    }
    public static class Images_in_PDL {
      public static readonly StrID_F Count = new StrID_F(4472, 0, 1);
    }
    public static class Images_Loaded {
      public static readonly StrID_F Count = new StrID_F(4473, 0, 1);
    }
    public static class Loading_the_requested_SmartCAL_file_failed_ {
      public static readonly StrID_S Dflt = new StrID_S(4474, 0);
    }
    public static class Load_SmartCAL {
      public static readonly StrID_F Dflt = new StrID_F(4475, 0);
    }
    public static class Run_SmartCAL {
      public static readonly StrID_F Dflt = new StrID_F(4476, 0);
    }
    public static class There_was_a_problem_loading_images_from_file_Some_or_all_images_may_be_missing_ {
      public static readonly StrID_S Dflt = new StrID_S(4477, 0);
    }
    public static class No_Images_in_PDL {
      public static readonly StrID_F SmartCAL = new StrID_F(4478, 0, 1);
    }
    public static class Load_Last_100_Failed {
      public static readonly StrID_F Images = new StrID_F(4479, 0, 1);
    }
    public static class Clipped_to_100 {
      public static readonly StrID_F Images = new StrID_F(4480, 0, 1);
    }
    public static class Inspection_Results {
      public static readonly StrID_F Dflt = new StrID_F(4481, 0);
    }
    public static class Select_SmartCAL_File {
      public static readonly StrID_F Dflt = new StrID_F(4483, 0);
    }
    public static class Rename_Lighting_Array {
      public static readonly StrID_F Dflt = new StrID_F(4484, 0);
    }
    public static class Enable_Normalization {
      public static readonly StrID_F Lighting = new StrID_F(4485, 0, 1);
    }
    public static class Light_Meter_Adjusted_Zones {
      public static readonly StrID_F Lighting = new StrID_F(4486, 0, 1);
    }
    public static class R0_degree_ {
      /// <summary>
      /// The single leading marker R0 gives the middle value 1, paired with the Angle qualifier
      /// form.
      /// </summary>
      public static readonly StrID_F Angle = new StrID_F(4487, 1, 1);
    }
    public static class Image_Rotation {
      public static readonly StrID_F Caption = new StrID_F(4490, 0, 1);
    }
    public static class Use_Orientation_Inspection {
      public static readonly StrID_F Rotation = new StrID_F(4491, 0, 1);
    }
    public static class Orientation_Inspection {
      public static readonly StrID_F Dflt = new StrID_F(4492, 0);
    }
    public static class The_selected_inspection_provides_orientation_optionally_Orientation_is_currently_active_but_could_in_ {
      /// <summary>
      /// The name is split across two levels, so callers write
      /// Str.The_selected_inspection_..._could_in_.future_be_made_inactive_by_editing_the_inspection_.Dflt.
      /// </summary>
      public static class future_be_made_inactive_by_editing_the_inspection_ {
        public static readonly StrID_S Dflt = new StrID_S(4493, 0);
      }
    }
    public static class The_selected_inspection_provides_orientation_optionally_Orientation_is_currently_inactive_but_could_in_ {
      /// <summary>
      /// This is a twin of the class above whose wording differs only in active and inactive. Its
      /// number, 4494, is one past its sibling's 4493 and ends the main run.
      /// </summary>
      public static class future_be_made_active_by_editing_the_inspection_ {
        public static readonly StrID_S Dflt = new StrID_S(4494, 0);
      }
    }
  }
}

/*
 * Declares a fixed table of readonly StrID_S, StrID_F and StrID_Symbol objects, each held in a
 * nested static class of Str and built from an integer, a count and, for members other than Dflt,
 * a third small number. Code reaches an entry as Str.ClassName.Member. Each nested class's static
 * initializer builds that class's fields no later than the first read, and every later read
 * returns the same instance. No methods run here and no field is ever reassigned, so the order in
 * which entries are read does not matter. In every entry the second constructor argument equals
 * the number of R-numbered tokens in the class name: Date_changed_from_R0_to_R1_ has R0 and R1, so
 * it passes 2.
 */
using System;

namespace Selmerix.Localization
{
    public static partial class Str
    {

        /// <summary>
        /// Each nested static class is only a container. Its readonly field is set by that class's
        /// own static initializer no later than the first read of
        /// Str.You_do_not_have_permission_to_cancel_a_task_started_by_another_user_.Dflt, and every
        /// later read yields that same object. Nested classes initialize independently, so reading
        /// one entry builds only the fields of its own class and none of the others.
        /// </summary>
        public static class You_do_not_have_permission_to_cancel_a_task_started_by_another_user_
        {
            /// <summary>
            /// Like every member named Dflt in this file, this one passes two arguments. The second
            /// is 0, which matches the fact that the class name holds no R-numbered token such as
            /// R0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(3979, 0);
        }
        public static class The_task_was_started_by_
        {
            /// <summary>
            /// Members not named Dflt pass a third argument. It is 1 here and for every such member
            /// in the file except R0_eq_R1.NameValueNarrow, which passes 2.
            /// </summary>
            public static readonly StrID_S User = new StrID_S(3980, 0, 1);
        }
        public static class Cancel_All
        {
            /// <summary>
            /// The field type changes from entry to entry: this one is StrID_F, while the two just
            /// above are StrID_S. The declared type fixes the static type every caller receives, so
            /// moving an entry between StrID_S, StrID_F and StrID_Symbol changes the type at each
            /// use site, and callers written against the old type may stop compiling.
            /// </summary>
            public static readonly StrID_F BackgroundTask = new StrID_F(3981, 0, 1);
        }
        public static class No_Task_Active
        {
            public static readonly StrID_F Dflt = new StrID_F(3982, 0);
        }
        public static class Remove_All
        {
            public static readonly StrID_F BackgroundTask = new StrID_F(3983, 0, 1);
        }
        public static class You_are_in_forced_engineering_mode_Logins_are_disabled_
        {
            public static readonly StrID_S Dflt = new StrID_S(3984, 0);
        }
        public static class Hide_Empty_Pockets
        {
            public static readonly StrID_F Dflt = new StrID_F(3985, 0);
        }
        public static class Show_Statistics_minus_Excluded_Inspections
        {
            public static readonly StrID_F Dflt = new StrID_F(3986, 0);
        }
        public static class Error_accessing_file_
        {
            public static readonly StrID_S Dflt = new StrID_S(3987, 0);
        }
        public static class File_content_is_not_valid_
        {
            public static readonly StrID_S Dflt = new StrID_S(3988, 0);
        }
        public static class No_Selection
        {
            public static readonly StrID_F Dflt = new StrID_F(3989, 0);
        }
        public static class The_document_you_requested_is_not_available_
        {
            public static readonly StrID_S Dflt = new StrID_S(3990, 0);
        }
        public static class Document_not_Found
        {
            public static readonly StrID_F Dflt = new StrID_F(3991, 0);
        }
        /// <summary>
        /// Year and Year_ (3992 and 4129) are separate classes whose names differ only by the
        /// trailing underscore. Year exposes Dflt and Year_ exposes Input, so a reference that
        /// mixes them up fails to compile rather than silently picking the wrong entry.
        /// </summary>
        public static class Year
        {
            public static readonly StrID_F Dflt = new StrID_F(3992, 0);
        }
        public static class Operation_Failed_
        {
            public static readonly StrID_S Dflt = new StrID_S(3993, 0);
        }
        public static class Select_File
        {
            public static readonly StrID_F Dflt = new StrID_F(3994, 0);
        }
        public static class Select_Folder
        {
            /// <summary>
            /// Select_Folder.Dflt (3995) and Selected_Folder.Dflt (4092) both exist. A reference
            /// that names the wrong one of these two classes still compiles and simply yields the
            /// other entry.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(3995, 0);
        }
        public static class Are_you_sure_you_want_to_delete_the_file_R0_
        {
            /// <summary>
            /// The second argument, 1, matches the single R0 token in the class name. Every entry
            /// in the file keeps this count in step with its name, so adding or removing a token
            /// also means changing this number.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(3996, 1);
        }
        public static class The_file_R0_already_exists_in_the_folder_R1_Do_you_want_to_replace_it_
        {
            /// <summary>
            /// The name carries two tokens, R0 and R1, which gives a second argument of 2.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(3997, 2);
        }
        public static class Please_indicate_the_location_of_the_language_pack_that_was_given_to_you_
        {
            public static readonly StrID_S Dflt = new StrID_S(3998, 0);
        }
        public static class This_operation_can_t_be_undone_Do_you_want_to_proceed_
        {
            public static readonly StrID_S Dflt = new StrID_S(3999, 0);
        }
        public static class Proceed_
        {
            public static readonly StrID_S Dflt = new StrID_S(4000, 0);
        }
        public static class Languages_have_been_added_or_updated_
        {
            /// <summary>
            /// This member is named Human rather than Dflt, so it carries the third argument 1. The
            /// next class uses the same member name at 4002, which means callers choose between
            /// these two entries by class name, not by member name.
            /// </summary>
            public static readonly StrID_S Human = new StrID_S(4001, 0, 1);
        }
        public static class No_language_was_added_or_updated_
        {
            public static readonly StrID_S Human = new StrID_S(4002, 0, 1);
        }
        /// <summary>
        /// One of the few classes with several fields: Title, Button and Permission at 4003, 4005
        /// and 4200. The class's static initializer constructs all three together when any one of
        /// them is first needed.
        /// </summary>
        public static class Install_Language_Pack
        {
            public static readonly StrID_F Title = new StrID_F(4003, 0, 1);  // window title
            /// <summary>
            /// Button here is 4005, while Install.Button just below is 4004, so first arguments do
            /// not follow declaration order. Nothing in this file depends on them being sorted.
            /// </summary>
            public static readonly StrID_F Button = new StrID_F(4005, 0, 1);
            /// <summary>
            /// 4200 fits the run of Permission members from Select_Features (4201) through
            /// Access_Advanced_Inspection_Parameters (4213), even though it is declared far above
            /// them. Like the rest of that run, it passes 0 and 1.
            /// </summary>
            public static readonly StrID_F Permission = new StrID_F(4200, 0, 1);
        }
        public static class Install
        {
            public static readonly StrID_F Button = new StrID_F(4004, 0, 1);  // button text
        }
        public static class Failed_to_change_local_time_to_R0_
        {
            /// <summary>
            /// The single R0 token gives a second argument of 1. The next class has the same shape
            /// at 4007.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4006, 1);
        }
        public static class Failed_to_change_time_zone_to_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(4007, 1);
        }
        public static class Date_changed_from_R0_to_R1_
        {
            /// <summary>
            /// R0 and R1 give 2, the same count as
            /// The_file_R0_already_exists_in_the_folder_R1_Do_you_want_to_replace_it_ above.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4008, 2);
        }
        public static class View_Image
        {
            public static readonly StrID_F Dflt = new StrID_F(4009, 0);
        }
        public static class Enable_Dragging_Image
        {
            public static readonly StrID_F Dflt = new StrID_F(4010, 0);
        }
        public static class Large
        {
            public static readonly StrID_F Image = new StrID_F(4011, 0, 1);  // real image sizes
            public static readonly StrID_F WindowsWindow = new StrID_F(7014, 0, 1); //window sizes
        }
        /// <summary>
        /// Large and Small each hold an Image field and a WindowsWindow field, and the two pairs
        /// line up one apart in both places: 4011/4012 and 7014/7015. Reading either field of a
        /// class builds both fields of that class.
        /// </summary>
        public static class Small
        {
            public static readonly StrID_F Image = new StrID_F(4012, 0, 1); // real image sizes
            public static readonly StrID_F WindowsWindow = new StrID_F(7015, 0, 1); //window sizes
        }
        /// <summary>
        /// Normal_Resolution exposes only Image, unlike Large and Small.
        /// Str.Normal_Resolution.WindowsWindow therefore does not exist and fails to compile.
        /// </summary>
        public static class Normal_Resolution
        {
            public static readonly StrID_F Image = new StrID_F(4013, 0, 1);  //preview jump point
        }
        public static class Save_Image
        {
            public static readonly StrID_F Command = new StrID_F(4014, 0, 1);  // command button, UI
        }
        /// <summary>
        /// Image_Only, Image_with_Graphics and Oriented_Image_with_Graphics all expose a member
        /// named ImageStyle (4015, 4016, 4017). Code can move between the three by changing only
        /// the class name, while the member access stays the same.
        /// </summary>
        public static class Image_Only
        {
            public static readonly StrID_F ImageStyle = new StrID_F(4015, 0, 1);
        }
        public static class Image_with_Graphics
        {
            public static readonly StrID_F ImageStyle = new StrID_F(4016, 0, 1);
        }
        public static class Oriented_Image_with_Graphics
        {
            public static readonly StrID_F ImageStyle = new StrID_F(4017, 0, 1);
        }
        public static class Magnifier
        {
            public static readonly StrID_F Command = new StrID_F(4018, 0, 1);  // command button, UI
        }
        public static class Hide_Region_Shading
        {
            public static readonly StrID_F Dflt = new StrID_F(4019, 0);
        }
        public static class Defect_Image_Options
        {
            public static readonly StrID_F Dflt = new StrID_F(4020, 0);
        }
        public static class Save_Defect_Images
        {
            public static readonly StrID_F Command = new StrID_F(4021, 0, 1);
        }
        public static class Reset_Display
        {
            public static readonly StrID_F Dflt = new StrID_F(4022, 0);
        }
        public static class Select_Body_Makers
        {
            public static readonly StrID_F Dflt = new StrID_F(4023, 0);
        }
        public static class Saving_to_a_removable_drive_can_take_a_very_long_time_
        {
            public static readonly StrID_S Dflt = new StrID_S(4026, 0);
        }
        public static class Any_Inspection
        {
            public static readonly StrID_F Selection = new StrID_F(4027, 0, 1);
        }
        /// <summary>
        /// Three neighbouring classes (4028, 4029, 4030) each hold a single StrID_S Dflt field with
        /// a second argument of 0, and their names share the same start. Picking among them depends
        /// entirely on the class name.
        /// </summary>
        public static class Auto_minus_Save_started_
        {
            public static readonly StrID_S Dflt = new StrID_S(4028, 0);
        }
        public static class Auto_minus_Save_completed_
        {
            public static readonly StrID_S Dflt = new StrID_S(4029, 0);
        }
        public static class Auto_minus_Save_completed_or_stopped_
        {
            public static readonly StrID_S Dflt = new StrID_S(4030, 0);
        }
        /// <summary>
        /// Start_Auto_minus_Save and Stop_Auto_minus_Save both expose Command (4031 and 4032), so
        /// each caller must choose the right class. Both entries are StrID_F with arguments 0 and
        /// 1.
        /// </summary>
        public static class Start_Auto_minus_Save
        {
            public static readonly StrID_F Command = new StrID_F(4031, 0, 1);
        }
        public static class Stop_Auto_minus_Save
        {
            public static readonly StrID_F Command = new StrID_F(4032, 0, 1);
        }
        public static class Saving_to_removable_drives_is_not_supported_
        {
            public static readonly StrID_S Dflt = new StrID_S(4033, 0);
        }
        /// <summary>
        /// Holds two fields of the same type that differ only in member name and first argument:
        /// Step at 4034 and Part at 4047. Both pass 2 for the R0 and R1 tokens and 1 as the third
        /// argument.
        /// </summary>
        public static class Saved_R0_of_R1_
        {
            public static readonly StrID_S Step = new StrID_S(4034, 2, 1);
            public static readonly StrID_S Part = new StrID_S(4047, 2, 1);
        }
        public static class Inspection_Result
        {
            public static readonly StrID_F Dflt = new StrID_F(4035, 0);
        }
        public static class Part_Result
        {
            public static readonly StrID_F Dflt = new StrID_F(4036, 0);
        }
        public static class Skip_N_Parts_Between_Saves
        {
            public static readonly StrID_F Dflt = new StrID_F(4037, 0);
        }
        public static class Good_Part
        {
            public static readonly StrID_F Dflt = new StrID_F(4038, 0);
        }
        /// <summary>
        /// R0 and R1 at the start of the name count like tokens anywhere else, giving 2. Because
        /// the member is named Range rather than Dflt, the entry also passes a third argument.
        /// </summary>
        public static class R0_R1_Parts
        {
            public static readonly StrID_F Range = new StrID_F(4039, 2, 1);
        }
        public static class Selected_Sensor
        {
            public static readonly StrID_F Dflt = new StrID_F(4040, 0);
        }
        public static class Image_auto_minus_save_won_t_start_until_the_system_is_on_minus_line_
        {
            public static readonly StrID_S Dflt = new StrID_S(4041, 0);
        }
        public static class Image_Auto_minus_Save
        {
            public static readonly StrID_F Title = new StrID_F(4042, 0, 1);  // window title
        }
        public static class Quantity
        {
            public static readonly StrID_F Dflt = new StrID_F(4043, 0);
        }
        /// <summary>
        /// Progress (4044) and Operation (4482) share one class but are far apart in first
        /// argument. Both are built together whenever either one is first read.
        /// </summary>
        public static class Status
        {
            public static readonly StrID_F Progress = new StrID_F(4044, 0, 1);
            public static readonly StrID_F Operation = new StrID_F(4482, 0, 1);
        }
        public static class Auto
        {
            public static readonly StrID_F FilePrefix = new StrID_F(4045, 0, 1);
        }
        public static class Save_To_
        {
            public static readonly StrID_F Directory = new StrID_F(4046, 0, 1);
        }
        public static class Auto_minus_Save_File_Name
        {
            public static readonly StrID_F Dflt = new StrID_F(4048, 0);
        }
        public static class Display
        {
            public static readonly StrID_F ImageOptions = new StrID_F(4049, 0, 1);
        }
        public static class By_Inspection
        {
            public static readonly StrID_F AutoSaveFilter = new StrID_F(4050, 0, 1);
        }
        /// <summary>
        /// Original_Image, Centered and Centered_and_Oriented all expose ImageDisplay (4051 to
        /// 4053), and Passing, Failing and Passing_or_Failing below all expose PartResult (4054 to
        /// 4056). Within each group the entries are told apart only by class name.
        /// </summary>
        public static class Original_Image
        {
            public static readonly StrID_F ImageDisplay = new StrID_F(4051, 0, 1);
        }
        public static class Centered
        {
            public static readonly StrID_F ImageDisplay = new StrID_F(4052, 0, 1);
        }
        public static class Centered_and_Oriented
        {
            public static readonly StrID_F ImageDisplay = new StrID_F(4053, 0, 1);
        }
        public static class Passing
        {
            public static readonly StrID_F PartResult = new StrID_F(4054, 0, 1);
        }
        public static class Failing
        {
            public static readonly StrID_F PartResult = new StrID_F(4055, 0, 1);
        }
        public static class Passing_or_Failing
        {
            public static readonly StrID_F PartResult = new StrID_F(4056, 0, 1);
        }
        public static class Repeat_Sequentially
        {
            public static readonly StrID_F Dflt = new StrID_F(4057, 0);
        }
        public static class Repeat_Randomly
        {
            public static readonly StrID_F Dflt = new StrID_F(4058, 0);
        }
        public static class Number_Only
        {
            public static readonly StrID_F FileNumbering = new StrID_F(4059, 0, 1);
        }
        public static class Sensor_and_Status
        {
            public static readonly StrID_F FileNumbering = new StrID_F(4060, 0, 1);
        }
        /// <summary>
        /// FileName (4061) and DefaultFileName (4339) live in the same class, and both pass 0 and
        /// 1.
        /// </summary>
        public static class Report
        {
            public static readonly StrID_F FileName = new StrID_F(4061, 0, 1);
            public static readonly StrID_F DefaultFileName = new StrID_F(4339, 0, 1);
        }
        public static class Image_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4062, 0);
        }
        public static class Image_with_Graphics_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4063, 0);
        }
        public static class An_image_file_of_this_name_already_exists_Saving_will_overwrite_the_existing_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(4064, 0);
        }
        public static class An_image_with_graphics_file_of_this_name_already_exists_Saving_will_overwrite_the_existing_graphics_image_
        {
            public static readonly StrID_S Dflt = new StrID_S(4065, 0);
        }
        /// <summary>
        /// The first StrID_Symbol entry. Like the Dflt entries of the other two types, it passes
        /// just two arguments, 4067 and 0.
        /// </summary>
        public static class RANGE_SEPARATOR_minus_
        {
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(4067, 0);  // label, UI
        }
        public static class Select_Machine_Parts
        {
            public static readonly StrID_F Title = new StrID_F(4068, 0, 1);
        }
        public static class Mark_Range
        {
            public static readonly StrID_F Mode = new StrID_F(4070, 0, 1);
        }
        public static class You_must_have_at_least_one_wildcard_in_your_file_filter_
        {
            public static readonly StrID_S Dflt = new StrID_S(4071, 0);
        }
        public static class Drive_Not_Ready
        {
            public static readonly StrID_F Dflt = new StrID_F(4072, 0);
        }
        /// <summary>
        /// Despite its long name, this class has just one R-numbered token, R0, so the second
        /// argument is 1.
        /// </summary>
        public static class Drive_R0_is_not_ready_If_this_is_a_thumb_drive_then_please_ensure_it_is_properly_plugged_into_the_system_
        {
            public static readonly StrID_S Dflt = new StrID_S(4073, 1);
        }
        public static class Create_Directory
        {
            public static readonly StrID_F Command = new StrID_F(4074, 0, 1);
        }
        public static class No_Preview_Available
        {
            public static readonly StrID_F File = new StrID_F(4075, 0, 1);
        }
        public static class Browse_Location
        {
            public static readonly StrID_F FileDirectory = new StrID_F(4078, 0, 1);
        }
        public static class Selected_Image_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4079, 0);
        }
        /// <summary>
        /// Selected_Image and Selected_Images both expose FileName (4080 and 4081), so a reference
        /// that drops or adds the trailing s still compiles and picks the other entry. The same
        /// holds for Selected_Part_Program/Selected_Part_Programs and Selected_File/Selected_Files.
        /// </summary>
        public static class Selected_Image
        {
            public static readonly StrID_F FileName = new StrID_F(4080, 0, 1);
        }
        public static class Selected_Images
        {
            public static readonly StrID_F FileName = new StrID_F(4081, 0, 1);
        }
        public static class Selected_Part_Program_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4082, 0);
        }
        public static class Selected_Part_Program
        {
            public static readonly StrID_F FileName = new StrID_F(4083, 0, 1);
        }
        public static class Selected_Part_Programs
        {
            public static readonly StrID_F FileName = new StrID_F(4084, 0, 1);
        }
        public static class Part_Program_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4085, 0);
        }
        public static class User_Account_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4086, 0);
        }
        public static class Support_Package
        {
            public static readonly StrID_F FileName = new StrID_F(4087, 0, 1);
        }
        public static class System_Log_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4088, 0);
        }
        public static class Selected_User_Accounts_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4089, 0);
        }
        public static class Selected_Support_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4090, 0);
        }
        public static class Selected_System_Logs_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4091, 0);
        }
        public static class Selected_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4092, 0);
        }
        public static class Selected_Lane_Images_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4093, 0);
        }
        public static class Selected_Sensor_Images_Folder
        {
            public static readonly StrID_F Dflt = new StrID_F(4094, 0);
        }
        public static class Selected_File
        {
            public static readonly StrID_F FileName = new StrID_F(4095, 0, 1);
        }
        /// <summary>
        /// Inside Str, the simple name File resolves to this nested class. Any code written within
        /// Str that means a different type called File has to qualify that name.
        /// </summary>
        public static class File
        {
            public static readonly StrID_F Storage = new StrID_F(4096, 0, 1);    // path to file, UI
        }
        public static class Lane_Images_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4097, 0);
        }
        public static class Sensor_Images_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4098, 0);
        }
        /// <summary>
        /// Selected_User_Account and Selected_User_Accounts both expose Dflt (4099 and 4100), as do
        /// the singular and plural System_Log, Lane_Images_File and Sensor_Images_File classes
        /// below. A slip between singular and plural compiles without complaint.
        /// </summary>
        public static class Selected_User_Account
        {
            public static readonly StrID_F Dflt = new StrID_F(4099, 0);
        }
        public static class Selected_User_Accounts
        {
            public static readonly StrID_F Dflt = new StrID_F(4100, 0);
        }
        public static class Selected_Files
        {
            public static readonly StrID_F FileName = new StrID_F(4101, 0, 1);
        }
        public static class Selected_Lane_Images_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4102, 0);
        }
        public static class Selected_Lane_Images_Files
        {
            public static readonly StrID_F Dflt = new StrID_F(4103, 0);
        }
        public static class Selected_Sensor_Images_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4104, 0);
        }
        public static class Selected_Sensor_Images_Files
        {
            public static readonly StrID_F Dflt = new StrID_F(4105, 0);
        }
        public static class Selected_System_Log
        {
            public static readonly StrID_F Dflt = new StrID_F(4106, 0);
        }
        public static class Selected_System_Logs
        {
            public static readonly StrID_F Dflt = new StrID_F(4107, 0);
        }
        public static class Directory_Name
        {
            public static readonly StrID_F FileSystem = new StrID_F(4108, 0, 1);
        }
        public static class Full_Directory_Name
        {
            public static readonly StrID_F FileSystem = new StrID_F(4109, 0, 1);
        }
        /// <summary>
        /// This entry is StrID_F, while The_filter_must_end_with_R0_ below is StrID_S. Both pass 1
        /// for their R0 token, so the field type cannot be inferred from the token count.
        /// </summary>
        public static class Enter_a_file_filter_such_as_R0_
        {
            public static readonly StrID_F Dflt = new StrID_F(4110, 1);
        }
        public static class The_filter_must_end_with_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(4111, 1);
        }
        public static class Show_Disabled_Inspections
        {
            public static readonly StrID_F Dflt = new StrID_F(4115, 0);
        }
        public static class Screen_Shot
        {
            public static readonly StrID_F Dflt = new StrID_F(4116, 0);
        }
        public static class Screen_Captured
        {
            public static readonly StrID_F Feedback = new StrID_F(4117, 0, 1);
        }
        public static class Screen_Capture_Failed
        {
            public static readonly StrID_F Dflt = new StrID_F(4118, 0);
        }
        public static class Screen_capture_saved_to_
        {
            public static readonly StrID_S Dflt = new StrID_S(4119, 0);
        }
        public static class Invalid_Image_File
        {
            public static readonly StrID_F Dflt = new StrID_F(4120, 0);
        }   
        public static class The_given_image_file_is_corrupt_and_cannot_be_displayed_
        {
            public static readonly StrID_S Dflt = new StrID_S(4121, 0);
        }
        public static class No_matching_file_found_
        {
            public static readonly StrID_S Dflt = new StrID_S(4122, 0);
        }
        /// <summary>
        /// Invalid_Filter and Invalid_Path both expose FileSystem (4123 and 4124), so only the
        /// class name separates them.
        /// </summary>
        public static class Invalid_Filter
        {
            public static readonly StrID_F FileSystem= new StrID_F(4123, 0, 1);
        }
        public static class Invalid_Path
        {
            public static readonly StrID_F FileSystem = new StrID_F(4124, 0, 1);
        }
        /// <summary>
        /// A StrID_S entry with a member named Cursor. Since the name is not Dflt, it passes 0 and
        /// then 1, like the non-Dflt StrID_F members around it.
        /// </summary>
        public static class Right_minus_click_to_unbind_from_mouse_
        {
            public static readonly StrID_S Cursor = new StrID_S(4125, 0, 1);
        }
        public static class X_Y
        {
            public static readonly StrID_F Cartesian = new StrID_F(4126, 0, 1);
        }
        /// <summary>
        /// Holds three fields; the last two share the first argument 5207.
        /// </summary>
        public static class R0_eq_R1
        {
            /// <summary>
            /// Str.R0_eq_R1.Equals names this field. In C# a field hides every inherited member of
            /// the same name, so the inherited static object.Equals cannot be reached through this
            /// class name.
            /// </summary>
            public static readonly StrID_F Equals = new StrID_F(4127, 2, 1);
            public static readonly StrID_F NameValue = new StrID_F(5207, 2, 1);  // same as Equals, but shorter variable name
            /// <summary>
            /// Repeats the 5207 and 2 of NameValue and differs only in its third argument, 2. That
            /// is the only third argument other than 1 in the file, so within this class the first
            /// argument alone does not tell the two entries apart.
            /// </summary>
            public static readonly StrID_F NameValueNarrow = new StrID_F(5207, 2, 2);  // same as above but narrow
        }
        public static class UNKNOWN_TRIPLE_
        {
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(4128, 0);
        }
        public static class Year_
        {
            public static readonly StrID_F Input = new StrID_F(4129, 0, 1);
        }
        public static class Show_Image_Oriented
        {
            public static readonly StrID_F Option = new StrID_F(4130, 0, 1);
        }
        public static class Select_Image_Styles_to_Save
        {
            public static readonly StrID_F Dflt = new StrID_F(4131, 0);
        }
        public static class Save_Now_
        {
            public static readonly StrID_F Dflt = new StrID_F(4132, 0);
        }
        /// <summary>
        /// Here the second and third arguments are both 1. The second matches the R0 token, and the
        /// third goes with the non-Dflt member Revision, so the two values can coincide and neither
        /// can be read from the other.
        /// </summary>
        public static class Rev_R0
        {
            public static readonly StrID_F Revision = new StrID_F(4133, 1, 1);
        }
        public static class Built_at_R0
        {
            public static readonly StrID_F Program = new StrID_F(4134, 1, 1);
        }
        public static class Built_on_R0
        {
            public static readonly StrID_F MachineName = new StrID_F(4135, 1, 1);
        }
        public static class Built_by_R0_on_R1
        {
            public static readonly StrID_F Program = new StrID_F(4136, 2, 1);
        }
        /// <summary>
        /// R0, R1 and R2 give 3. Built_at_R0 (1), Built_by_R0_on_R1 (2) and this class (3) all
        /// expose a member named Program, so callers write the same member name while the second
        /// argument differs among the three.
        /// </summary>
        public static class Built_by_R0_on_R1_running_R2_
        {
            public static readonly StrID_F Program = new StrID_F(4137, 3, 1);
        }
        public static class Select_Tracing_Options
        {
            public static readonly StrID_F Dflt = new StrID_F(4138, 0);
        }
        /// <summary>
        /// A Dflt entry with a nonzero second argument: its single R0 token gives 1, so Dflt
        /// entries are not limited to 0.
        /// </summary>
        public static class Precision_eq_R0_percent_
        {
            public static readonly StrID_F Dflt = new StrID_F(4139,1);
        }
        public static class Delete_Unused_Data
        {
            public static readonly StrID_F Command = new StrID_F(4140, 0, 1);
        }
        public static class Include
        {
            public static readonly StrID_F DataIndicator = new StrID_F(4142, 0, 1);
        }
        /// <summary>
        /// BMIDSelection (4143) and BMIDCommand (6479) share this class, and both pass 0 and 1.
        /// </summary>
        public static class Sort_Images
        {
            public static readonly StrID_F BMIDSelection = new StrID_F(4143, 0, 1);
            public static readonly StrID_F BMIDCommand = new StrID_F(6479, 0, 1);
        }
        public static class Review_Images
        {
            public static readonly StrID_F BMIDSelection = new StrID_F(4144, 0, 1);
        }
        public static class Review_Seeds
        {
            public static readonly StrID_F BMIDSelection = new StrID_F(4145, 0, 1);
        }
        public static class The_path_to_the_body_maker_images_is_not_valid_
        {
            public static readonly StrID_S Dflt = new StrID_S(4146, 0);
        }
        public static class Invalid_Body_Maker_Path
        {
            public static readonly StrID_F Dflt = new StrID_F(4147, 0);
        }
        public static class Sort_Body_Maker_Images
        {
            public static readonly StrID_F Title = new StrID_F(4148, 0, 1);  // window title
        }
        public static class Assign_as_Seed
        {
            public static readonly StrID_F BMID = new StrID_F(4149, 0, 1);
        }
        public static class Create_New_ID
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4150, 0, 1);
        }
        /// <summary>
        /// The name ends in R0 with no trailing underscore, and the second argument is still 1. The
        /// count follows the tokens, not how the name ends.
        /// </summary>
        public static class Can_t_create_label_minus_directory_exists_R0
        {
            public static readonly StrID_S BMID = new StrID_S(4151, 1, 1);
        }
        public static class All_available_images_have_been_sorted_
        {
            public static readonly StrID_S Dflt = new StrID_S(4152, 0);
        }
        public static class Disable_ID
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4153, 0, 1);
        }
        public static class Disable_All_IDs
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4154, 0, 1);
        }
        public static class Enable_ID
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4155, 0, 1);
        }
        public static class Enable_All_IDs
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4156, 0, 1);
        }
        public static class Reject_ID
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4157, 0, 1);
        }
        public static class Change_Label
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4158, 0, 1);
        }
        public static class New_Label
        {
            public static readonly StrID_F BMIDDefault = new StrID_F(4159, 0, 1);
        }
        public static class Remove_ID
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4160, 0, 1);
        }
        /// <summary>
        /// The other StrID_Symbol entries are named Dflt and pass two arguments. This one is named
        /// Text and passes a third argument, 1, following the same member-name pattern as StrID_S
        /// and StrID_F.
        /// </summary>
        public static class UNKNOWN_PLACEHOLDER_
        {
            public static readonly StrID_Symbol Text = new StrID_Symbol(4161, 0, 1); // text placeholder for right side of text field
        }
        public static class Un_minus_Sort_Image
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4162, 0, 1);
        }
        public static class No_more_labels_are_available_
        {
            public static readonly StrID_S BMID = new StrID_S(4163, 0, 1);
        }
        /// <summary>
        /// BMIDImages (4164) and ImageFiles (5085) share this class, and a read of either builds
        /// both.
        /// </summary>
        public static class Delete_All
        {
            public static readonly StrID_F BMIDImages = new StrID_F(4164, 0, 1);
            public static readonly StrID_F ImageFiles = new StrID_F(5085, 0, 1);  // same as BMIDImages without 'category' label
        }
        public static class Delete_Image
        {
            public static readonly StrID_F BMID = new StrID_F(4165, 0, 1);
        }
        public static class Un_minus_Sort_All
        {
            public static readonly StrID_F BMIDCommand = new StrID_F(4166, 0, 1);
        }
        public static class Next_Image
        {
            public static readonly StrID_F HelpText = new StrID_F(4167, 0, 1);
        }
        public static class Previous_Image
        {
            public static readonly StrID_F HelpText = new StrID_F(4168, 0, 1);
        }
        public static class Skip_50_Images
        {
            public static readonly StrID_F HelpText = new StrID_F(4169, 0, 1);
        }
        public static class Rotate_Counterclockwise
        {
            public static readonly StrID_F Image = new StrID_F(4170, 0, 1);
        }
        public static class Rotate_Clockwise
        {
            public static readonly StrID_F Image = new StrID_F(4171, 0, 1);
        }
        public static class Display_Mirror_Image
        {
            public static readonly StrID_F Option = new StrID_F(4172, 0, 1);
        }
        public static class Seed_Error
        {
            public static readonly StrID_F BMID = new StrID_F(4173, 0, 1);
        }
        public static class Sort_Error
        {
            public static readonly StrID_F BMID = new StrID_F(4174, 0, 1);
        }
        public static class The_image_is_not_available_and_cannot_be_made_into_a_seed_image_
        {
            public static readonly StrID_S BMID = new StrID_S(4175, 0, 1);
        }
        public static class Unable_to_sort_the_specific_image_Make_sure_the_same_image_is_not_already_in_the_sorted_location_
        {
            public static readonly StrID_S BMID = new StrID_S(4176, 0, 1);
        }
        /// <summary>
        /// R0 and R1 give 2.
        /// </summary>
        public static class The_name_is_too_long_max_R0_characters_found_R1_characters_
        {
            public static readonly StrID_S Dflt = new StrID_S(4177, 2);
        }
        public static class No_sorted_images_for_ID_R0_
        {
            public static readonly StrID_S BMID = new StrID_S(4178, 1, 1);
        }
        /// <summary>
        /// Four tokens, R0 through R3, give a second argument of 4, the largest in the file.
        /// </summary>
        public static class R0_R1_of_R2_for_ID_R3_
        {
            public static readonly StrID_F BMIDSorting = new StrID_F(4179, 4, 1);
        }
        public static class Operator_s_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4180, 0);
        }
        public static class Software_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4181, 0);
        }
        public static class Intellimass_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4182, 0);
        }
        public static class System_Monitor_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4183, 0);
        }
        public static class Diverter_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4184, 0);
        }
        public static class Hardware_Guide_BNS_Preforms_
        {
            public static readonly StrID_F Dflt = new StrID_F(4185, 0);
        }
        public static class System_Guide_BNS_Plastics_
        {
            public static readonly StrID_F Dflt = new StrID_F(4186, 0);
        }
        public static class Hardware_Guide_Integrated_Tunnel_
        {
            public static readonly StrID_F Dflt = new StrID_F(4187, 0);
        }
        public static class System_Guide_Integrated_Tunnel_
        {
            public static readonly StrID_F Dflt = new StrID_F(4188, 0);
        }
        public static class Hardware_Guide_Compact_Single_Lane_Plus_
        {
            public static readonly StrID_F Dflt = new StrID_F(4189, 0);
        }
        public static class System_Guide_Compact_Single_Lane_
        {
            public static readonly StrID_F Dflt = new StrID_F(4190, 0);
        }
        public static class System_Guide_Fill_Height_Cap_Placement_
        {
            public static readonly StrID_F Dflt = new StrID_F(4191, 0);
        }
        public static class System_Guide_Fill_Height_Cap_Placement_3X_Easy_minus_Install_
        {
            public static readonly StrID_F Dflt = new StrID_F(4192, 0);
        }
        public static class Case_Pack_Rejector_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4193, 0);
        }
        public static class PMH_1200_Preform_Inspection_Machine_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4194, 0);
        }
        public static class Vacuum_Cap_Conveyor_Guide
        {
            public static readonly StrID_F Dflt = new StrID_F(4195, 0);
        }
        public static class SmartCAL
        {
            public static readonly StrID_F Documentation = new StrID_F(4196, 0, 1);
        }
        /// <summary>
        /// This class and the next two share one shape, StrID_Symbol Dflt with 1 for the R0 token,
        /// at 4197, 4198 and 4199.
        /// </summary>
        public static class ROUND_minus_PARENS_R0_
        {
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(4197, 1);
        }
        public static class SINGLE_minus_QUOTES_R0_
        {
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(4198, 1);
        }
        public static class DOUBLE_minus_QUOTES_R0_
        {
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(4199, 1);
        }
        /// <summary>
        /// Permission (4201) and MenuTitle (4407) share this class, and both pass 0 and 1.
        /// </summary>
        public static class Select_Features
        {
            public static readonly StrID_F Permission = new StrID_F(4201, 0, 1);
            public static readonly StrID_F MenuTitle = new StrID_F(4407, 0, 1);
        }
        /// <summary>
        /// A three-argument Permission field (4202) and a two-argument Dflt field (4570) sit in one
        /// class, as they do in Launch_Windows_Explorer and Remote_Part_Program_Switching below.
        /// The two-argument form goes with the member name Dflt, not with the class.
        /// </summary>
        public static class Configure_Hang_Dump
        {
            public static readonly StrID_F Permission = new StrID_F(4202, 0, 1);
            public static readonly StrID_F Dflt = new StrID_F(4570, 0);
        }
        public static class Launch_Windows_Explorer
        {
            public static readonly StrID_F Permission = new StrID_F(4203, 0, 1);
            public static readonly StrID_F Dflt = new StrID_F(4586, 0);
        }
        public static class Switch_Report_Language
        {
            public static readonly StrID_F Permission = new StrID_F(4204, 0, 1);
        }
        public static class Allow_Task_Manager_Access
        {
            public static readonly StrID_F Permission = new StrID_F(4205, 0, 1);
        }
        public static class Edit_Part_Program_Notes
        {
            public static readonly StrID_F Permission = new StrID_F(4206, 0, 1);
        }
        public static class Cancel_Background_Task
        {
            public static readonly StrID_F Permission = new StrID_F(4207, 0, 1);
        }
        /// <summary>
        /// Holds three fields, Permission (4208), Command (4816) and DialogTitle (4926), all built
        /// together.
        /// </summary>
        public static class Start_Auto_minus_Learn
        {
            public static readonly StrID_F Permission = new StrID_F(4208, 0, 1);
            public static readonly StrID_F Command = new StrID_F(4816, 0, 1);  // same as Permission, but without Filter for button to start auto-learn
            public static readonly StrID_F DialogTitle = new StrID_F(4926, 0, 1);
        }
        /// <summary>
        /// Stop_Auto_minus_Learn has no DialogTitle, so that access compiles only on
        /// Start_Auto_minus_Learn and Auto_minus_Learn. Its Command (4817) sits next to
        /// Start_Auto_minus_Learn.Command (4816).
        /// </summary>
        public static class Stop_Auto_minus_Learn
        {
            public static readonly StrID_F Permission = new StrID_F(4209, 0, 1);
            public static readonly StrID_F Command = new StrID_F(4817, 0, 1);  // same as permission, but without Filter for button to stop auto-learn
        }
        public static class Configure_global_auto_minus_learn_settings
        {
            public static readonly StrID_F Permission = new StrID_F(4210, 0, 1);
        }
        public static class Run_Mass_Scaling_Recorder
        {
            public static readonly StrID_F Permission = new StrID_F(4211, 0, 1);
        }
        public static class Run_Mass_Scaling_Manager
        {
            public static readonly StrID_F Permission = new StrID_F(4212, 0, 1);
        }
        public static class Access_Advanced_Inspection_Parameters
        {
            public static readonly StrID_F Permission = new StrID_F(4213, 0, 1);
        }
        /// <summary>
        /// XIOUser (4214) and Dflt (4668) share this class. Auto_minus_Learn below also exposes
        /// XIOUser, at 4215.
        /// </summary>
        public static class Remote_Part_Program_Switching
        {
            public static readonly StrID_F XIOUser = new StrID_F(4214, 0, 1);
            public static readonly StrID_F Dflt = new StrID_F(4668, 0);
        }
        /// <summary>
        /// With four fields, this class holds more than any other here. Its DialogTitle (4818) has
        /// the same member name as Start_Auto_minus_Learn.DialogTitle (4926), so a reference naming
        /// the wrong class still compiles and yields the other entry.
        /// </summary>
        public static class Auto_minus_Learn
        {
            public static readonly StrID_F XIOUser = new StrID_F(4215, 0, 1);
            public static readonly StrID_F PseudoUser = new StrID_F(4249, 0, 1);
            public static readonly StrID_F Feature = new StrID_F(4799, 0, 1);
            public static readonly StrID_F DialogTitle = new StrID_F(4818, 0, 1); // same as XIOUser, but without colon
        }
        public static class Crash_Notification
        {
            public static readonly StrID_F Title = new StrID_F(4216, 0, 1);
        }
        public static class Crash_Recorded
        {
            public static readonly StrID_F Time = new StrID_F(4217, 0, 1);
        }
        public static class Process_Status
        {
            public static readonly StrID_F Computer = new StrID_F(4218, 0, 1);
        }
        public static class Recording_Crash_Info
        {
            public static readonly StrID_F Process = new StrID_F(4219, 0, 1);
        }
        /// <summary>
        /// Recording_Crash_Info, Exited and Not_Alive_minus_No_Crash_Dump expose Process as StrID_F
        /// (4219, 4221, 4223). The class declared between Exited and Not_Alive_minus_No_Crash_Dump
        /// also exposes Process (4222), but declares it as StrID_S, so entries with the same member
        /// name do not all share one static type.
        /// </summary>
        public static class Exited
        {
            public static readonly StrID_F Process = new StrID_F(4221, 0, 1);
        }
        public static class Intellispec_is_collecting_crash_data_Please_wait_
        {
            public static readonly StrID_S Process = new StrID_S(4222, 0, 1);
        }
        public static class Not_Alive_minus_No_Crash_Dump
        {
            public static readonly StrID_F Process = new StrID_F(4223, 0, 1);
        }
        public static class Unable_to_roll_back_part_program_at_this_time_You_may_try_again_
        {
            public static readonly StrID_S Dflt = new StrID_S(4224, 0);
        }
        public static class Close_Now
        {
            public static readonly StrID_F Dialog = new StrID_F(4226, 0, 1);
        }
        public static class Series_V_Kill_Tool
        {
            public static readonly StrID_F Dflt = new StrID_F(4227, 0);
        }
        public static class Previous_attempt_to_save_the_system_configuration_file_had_failed_at_time_R0_the_file_was_recovered_
        {
            /// <summary>
            /// One R0 token gives 1, even though the name is long.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4228, 1);
        }
        public static class The_system_is_set_to_the_wrong_locale_R0_minus_saving_System_Configuration_would_lead_to_data_corruption_
        {
            /// <summary>
            /// The single R0 token in this long name gives 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4229, 1);
        }
        public static class Loading_the_file_R0_failed_
        {
            /// <summary>
            /// The final entry, at 4230, where R0 again gives 1.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(4230, 1);
        }
    }
}

/*
 * Defines a fixed catalogue of string identifiers as static readonly fields. Each entry is a
 * nested static class holding one or more StrID_F or StrID_S objects, built from two or three
 * integer arguments. Callers reach an entry by class and field name, such as Str.Defects.Dflt, so
 * every reference is checked at compile time and renaming a class or field breaks each use. Being
 * readonly, the fields can be assigned only while their type is initialized, and no method here
 * reads or writes them. Initialize is the only method and its body is empty, so the code here
 * requires no order of calls.
 */
using System;

namespace Selmerix.Localization {

    public static partial class Str {

        /// <summary>
        /// The body is empty, so a call runs no code and sets no field. It also does not bring the
        /// string entries into being: each nested class below is its own type, and the runtime runs
        /// that type's field initializers on their own schedule, no later than the first read of
        /// one of its fields. Because it is internal, only code in the same assembly can call it.
        /// </summary>
        internal static void Initialize() {
        }

        #region String Definitions

        /// <summary>
        /// Every entry follows one shape: a nested static class named after its text, holding
        /// fields built with the first argument as a number. That number starts at 1000 here and
        /// rises by one per class in declaration order, with gaps and exceptions noted further
        /// down. The second argument, 0, matches the absence of any R-marker in the class name.
        /// </summary>
        public static class Part_Count_x1000_ {
            /// <summary>
            /// Entries with a single plain variant name their field Dflt and use the two-argument
            /// constructor. Entries with qualified variants pass a third argument instead, and some
            /// classes hold both forms side by side.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1000, 0);
        }
        public static class Time_minutes_ {
            public static readonly StrID_F Dflt = new StrID_F(1001, 0);
        }
        public static class Defect_percent_ {
            public static readonly StrID_F Dflt = new StrID_F(1002, 0);
        }
        public static class Defects {
            public static readonly StrID_F Dflt = new StrID_F(1003, 0);
        }
        public static class Samples {
            public static readonly StrID_F Dflt = new StrID_F(1004, 0);
        }
        /// <summary>
        /// The second argument is 1 here, and the class name holds one marker, R0. Throughout this
        /// file the second argument equals the count of R-markers in the class name: 2 for names
        /// holding R0 and R1, and 3 for the one name holding R0, R1 and R2. New entries in this
        /// file follow the same pattern.
        /// </summary>
        public static class Alarm_level_R0_percent_ {
            public static readonly StrID_F Dflt = new StrID_F(1005, 1);
        }
        public static class Parts {
            public static readonly StrID_F Dflt = new StrID_F(1006, 0);
        }
        public static class Avg {
            public static readonly StrID_F Dflt = new StrID_F(1007, 0);
        }
        public static class STD {
            public static readonly StrID_F Dflt = new StrID_F(1008, 0);
        }
        public static class Min {
            public static readonly StrID_F Dflt = new StrID_F(1009, 0);
        }
        public static class Max {
            public static readonly StrID_F Dflt = new StrID_F(1010, 0);
        }
        public static class CP {
            public static readonly StrID_F Dflt = new StrID_F(1011, 0);
        }
        public static class CPK {
            public static readonly StrID_F Dflt = new StrID_F(1012, 0);
        }
        public static class UCL {
            public static readonly StrID_F Dflt = new StrID_F(1013, 0);
        }
        public static class LCL {
            public static readonly StrID_F Dflt = new StrID_F(1014, 0);
        }
        public static class URL {
            public static readonly StrID_F Dflt = new StrID_F(1015, 0);
        }
        public static class LRL {
            public static readonly StrID_F Dflt = new StrID_F(1016, 0);
        }
        public static class Printer_Error {
            public static readonly StrID_F Dflt = new StrID_F(1017, 0);
        }
        /// <summary>
        /// Alarm has no Dflt field. Its only field, Notify, uses the three-argument form with third
        /// argument 1, so it is reached only as Str.Alarm.Notify. Several classes further down,
        /// such as Cleared, Raised and Missed_Part, hold a field named Alarm. Those fields are
        /// unrelated objects, not members of this class.
        /// </summary>
        public static class Alarm {
            public static readonly StrID_F Notify = new StrID_F(1018, 0, 1);
        }
        public static class Logout {
            public static readonly StrID_F Dflt = new StrID_F(1019, 0);
        }
        public static class Switch_User {
            public static readonly StrID_F Dflt = new StrID_F(1020, 0);
        }
        public static class Change_Password {
            public static readonly StrID_F Dflt = new StrID_F(1021, 0);
        }
        public static class Manage_Users {
            public static readonly StrID_F Dflt = new StrID_F(1022, 0);
        }
        public static class Export_Users {
            public static readonly StrID_F Dflt = new StrID_F(1023, 0);
        }
        public static class Import_Users {
            public static readonly StrID_F Dflt = new StrID_F(1024, 0);
        }
        public static class Manage_Permissions {
            public static readonly StrID_F Dflt = new StrID_F(1025, 0);
        }
        public static class Setup_Auto_Logout {
            public static readonly StrID_F Dflt = new StrID_F(1026, 0);
        }
        public static class Log_In {
            public static readonly StrID_F Dflt = new StrID_F(1027, 0);
        }
        public static class Total_Parts {
            public static readonly StrID_F Dflt = new StrID_F(1028, 0);
        }
        public static class Total {
            public static readonly StrID_F Dflt = new StrID_F(1029, 0);
        }
        /// <summary>
        /// Both fields share the first argument 1030 and differ only in the third, 1 for
        /// Rejects_in_N and 2 for SidingSampleSize. Within one class, the third argument tells
        /// apart variants that reuse the same number.
        /// </summary>
        public static class Last_N {
            public static readonly StrID_F Rejects_in_N = new StrID_F(1030, 0, 1);
            public static readonly StrID_F SidingSampleSize = new StrID_F(1030, 0, 2);
        }
        /// <summary>
        /// The field name Rejects_in_N also appears in Last_N above, but the two are separate
        /// objects. This one is built with 1031, the other with 1030, so the enclosing class
        /// decides which one a reference gets.
        /// </summary>
        public static class Last_N_percent_ {
            public static readonly StrID_F Rejects_in_N = new StrID_F(1031, 0, 1);
        }
        public static class Statistics_Grid {
            public static readonly StrID_F Dflt = new StrID_F(1032, 0);
        }
        public static class Column_Visibility {
            public static readonly StrID_F Dflt = new StrID_F(1033, 0);
        }
        public static class Show_Total_Parts {
            public static readonly StrID_F Dflt = new StrID_F(1034, 0);
        }
        public static class Show_Defect_Count {
            public static readonly StrID_F Dflt = new StrID_F(1035, 0);
        }
        public static class Show_Defect_Percent {
            public static readonly StrID_F Dflt = new StrID_F(1036, 0);
        }
        public static class Show_Last_N_Count {
            public static readonly StrID_F Dflt = new StrID_F(1037, 0);
        }
        public static class Show_Last_N_Percent {
            public static readonly StrID_F Dflt = new StrID_F(1038, 0);
        }
        public static class Display_Options {
            public static readonly StrID_F Dflt = new StrID_F(1039, 0);
        }
        public static class Hide_Regions {
            public static readonly StrID_F Dflt = new StrID_F(1040, 0);
        }
        public static class Hide_Enhancements {
            public static readonly StrID_F Dflt = new StrID_F(1041, 0);
        }
        public static class Change_Limits {
            public static readonly StrID_F Dflt = new StrID_F(1042, 0);
        }
        public static class Clear_Sorting {
            public static readonly StrID_F Dflt = new StrID_F(1043, 0);
        }
        /// <summary>
        /// This entry uses both features at once. One R0 marker in the name gives second argument
        /// 1, and the qualified variant Index adds third argument 1, so it is built with (1044, 1,
        /// 1).
        /// </summary>
        public static class Group_R0 {
            public static readonly StrID_F Index = new StrID_F(1044, 1, 1);
        }
        public static class Set_Date {
            public static readonly StrID_F Dflt = new StrID_F(1045, 0);
        }
        public static class Mark_Start {
            public static readonly StrID_F Dflt = new StrID_F(1046, 0);
        }
        public static class Mark_Stop {
            public static readonly StrID_F Dflt = new StrID_F(1047, 0);
        }
        public static class Printing_ {
            public static readonly StrID_F Dflt = new StrID_F(1048, 0);
        }
        /// <summary>
        /// This is the first entry built as StrID_S rather than StrID_F. Both types take the same
        /// argument layout of number, marker count and optional variant. The choice between them is
        /// made per field, not per class; the class Reason_ further down holds both.
        /// </summary>
        public static class Printing_succeeded_ {
            public static readonly StrID_S Dflt = new StrID_S(1049, 0);
        }
        public static class Printing_failed_ {
            public static readonly StrID_S Dflt = new StrID_S(1050, 0);
        }
        public static class Intellispec_Test_Page {
            public static readonly StrID_F Dflt = new StrID_F(1051, 0);
        }
        /// <summary>
        /// This StrID_S entry has one R0 marker and second argument 1, showing that the
        /// marker-count pattern holds for StrID_S as well as StrID_F.
        /// </summary>
        public static class Setting_default_printer_to_R0_failed_ {
            public static readonly StrID_S Dflt = new StrID_S(1052, 1);
        }
        public static class Save_File {
            public static readonly StrID_F Dflt = new StrID_F(1053, 0);
        }
        public static class Load_File {
            public static readonly StrID_F Dflt = new StrID_F(1054, 0);
        }
        /// <summary>
        /// This entry forms a pair with the 1052 failure entry above, yet it is numbered 1055
        /// because two unrelated classes come between them. Numbers follow declaration order, not
        /// meaning, so related texts need not carry neighbouring numbers.
        /// </summary>
        public static class Setting_default_printer_to_R0_succeded_ {
            public static readonly StrID_S Dflt = new StrID_S(1055, 1);
        }
        public static class Printer_Setup {
            public static readonly StrID_F Dflt = new StrID_F(1056, 0);
        }
        public static class Print_Test_Page {
            public static readonly StrID_F Dflt = new StrID_F(1057, 0);
        }
        public static class Default_Printer {
            public static readonly StrID_F Dflt = new StrID_F(1058, 0);
        }
        public static class Image_Options {
            public static readonly StrID_F Dflt = new StrID_F(1059, 0);
        }
        public static class Zoom_6X {
            public static readonly StrID_F Dflt = new StrID_F(1060, 0);
        }
        public static class Zoom_4X {
            public static readonly StrID_F Dflt = new StrID_F(1061, 0);
        }
        public static class Zoom_2X {
            public static readonly StrID_F Dflt = new StrID_F(1062, 0);
        }
        public static class Image_Analysis {
            public static readonly StrID_F Dflt = new StrID_F(1063, 0);
        }
        public static class Time_ms_ {
            public static readonly StrID_F Dflt = new StrID_F(1064, 0);
        }
        public static class Show_Regions {
            public static readonly StrID_F Dflt = new StrID_F(1065, 0);
        }
        public static class Show_Defects {
            public static readonly StrID_F Dflt = new StrID_F(1066, 0);
        }
        public static class Enable_Region_Editor {
            public static readonly StrID_F Dflt = new StrID_F(1067, 0);
        }
        public static class Display_Large_Region_Editor {
            public static readonly StrID_F Dflt = new StrID_F(1068, 0);
        }
        public static class Enable_Moving_Center {
            public static readonly StrID_F Dflt = new StrID_F(1069, 0);
        }
        public static class Enable_Region_Sizing {
            public static readonly StrID_F Dflt = new StrID_F(1070, 0);
        }
        public static class Center_Ring {
            public static readonly StrID_F Dflt = new StrID_F(1071, 0);
        }
        public static class Show_Graphics {
            public static readonly StrID_F Dflt = new StrID_F(1072, 0);
        }
        /// <summary>
        /// These are plain label entries from 1073 onward, each with a single Dflt built from its
        /// number and 0. They follow the basic shape described at the top of the list.
        /// </summary>
        public static class No_changes {
            public static readonly StrID_F Dflt = new StrID_F(1073, 0);
        }
        public static class Set_Time {
            public static readonly StrID_F Dflt = new StrID_F(1074, 0);
        }
        public static class System_Date_and_Time {
            public static readonly StrID_F Dflt = new StrID_F(1075, 0);
        }
        public static class Current_Time_and_Date {
            public static readonly StrID_F Dflt = new StrID_F(1076, 0);
        }
        public static class New_Time_and_Date {
            public static readonly StrID_F Dflt = new StrID_F(1077, 0);
        }
        /// <summary>
        /// This StrID_S entry has no marker, so its second argument is 0. A StrID_S field does not
        /// imply that the text takes values.
        /// </summary>
        public static class Automatically_adjust_for_daylight_savings_ {
            public static readonly StrID_S Dflt = new StrID_S(1078, 0);
        }
        public static class No_daylight_savings_information_is_available_for_this_time_zone_ {
            public static readonly StrID_S Dflt = new StrID_S(1079, 0);
        }
        /// <summary>
        /// Each of the four entries from 1080 to 1083 names two markers, R0 and R1, and therefore
        /// passes 2 as its second argument.
        /// </summary>
        public static class Local_time_changes_from_R0_to_R1_ {
            public static readonly StrID_S Dflt = new StrID_S(1080, 2);
        }
        public static class Time_zone_changes_from_R0_to_R1_ {
            public static readonly StrID_S Dflt = new StrID_S(1081, 2);
        }
        public static class Time_difference_from_UTC_changes_from_R0_to_R1_ {
            public static readonly StrID_S Dflt = new StrID_S(1082, 2);
        }
        public static class Automatically_adjusts_for_daylight_savings_time_changes_from_R0_to_R1_ {
            public static readonly StrID_S Dflt = new StrID_S(1083, 2);
        }
        public static class Daylight_savings_is_not_supported_for_this_time_zone_ {
            public static readonly StrID_S Dflt = new StrID_S(1084, 0);
        }
        public static class Confirm_changes {
            public static readonly StrID_F Dflt = new StrID_F(1085, 0);
        }
        public static class Average_of_Differences {
            public static readonly StrID_F Dflt = new StrID_F(1086, 0);
        }
        public static class Date {
            public static readonly StrID_F Dflt = new StrID_F(1087, 0);
        }
        /// <summary>
        /// From_ and To_ each expose only a TimeSpan variant with third argument 1 and no Dflt.
        /// Code must name the variant explicitly, as in Str.From_.TimeSpan.
        /// </summary>
        public static class From_ {
            public static readonly StrID_F TimeSpan = new StrID_F(1088, 0, 1);
        }
        public static class To_ {
            public static readonly StrID_F TimeSpan = new StrID_F(1089, 0, 1);
        }
        public static class Inspection {
            public static readonly StrID_F Dflt = new StrID_F(1090, 0);
        }
        /// <summary>
        /// Dflt and Rejector share the number 1091. Dflt omits the third argument, while Rejector
        /// passes 1, so the only difference in how the two are built is whether a third argument is
        /// given.
        /// </summary>
        public static class Enabled {
            public static readonly StrID_F Dflt = new StrID_F(1091, 0);
            public static readonly StrID_F Rejector = new StrID_F(1091, 0, 1);
        }
        /// <summary>
        /// Disabled holds sixteen fields. Dflt uses the two-argument form. Seven fields share 1092
        /// with third arguments 1 to 7 in declaration order. The remaining eight each carry a
        /// separate first number with third argument 1, so the variants of one label are not tied
        /// to a single number.
        /// </summary>
        public static class Disabled {
            public static readonly StrID_F Dflt = new StrID_F(1092, 0);
            public static readonly StrID_F ContrastBalancing = new StrID_F(1092, 0, 1);
            public static readonly StrID_F DownSizing = new StrID_F(1092, 0, 2);
            public static readonly StrID_F Database = new StrID_F(1092, 0, 3);
            public static readonly StrID_F Rejector = new StrID_F(1092, 0, 4);
            public static readonly StrID_F Measure = new StrID_F(1092, 0, 5);
            public static readonly StrID_F Sensor = new StrID_F(1092, 0, 6);
            public static readonly StrID_F Camera = new StrID_F(1092, 0, 7);
            /// <summary>
            /// From this field on, the first argument leaves the 1000-range run: 4241, 4404, 4437,
            /// 4699, 6181, 6182, 6322 and 6711. None of these numbers appears in any other class in
            /// this file.
            /// </summary>
            public static readonly StrID_F AsyncCorr = new StrID_F(4241, 0, 1);
            public static readonly StrID_F Lane = new StrID_F(4404, 0, 1);
            public static readonly StrID_F DefectRecording = new StrID_F(4437, 0, 1);
            /// <summary>
            /// This field, built from 4699, shares its name with the top-level Inspection class,
            /// built from 1090. Inside Disabled, the simple name Inspection finds this field first
            /// by member lookup, so code in this class that needs the class must write
            /// Str.Inspection.
            /// </summary>
            public static readonly StrID_F Inspection = new StrID_F(4699, 0, 1);
            public static readonly StrID_F GrainFilteringTR = new StrID_F(6181, 0, 1);
            public static readonly StrID_F ShadowReductionTR = new StrID_F(6182, 0, 1);
            public static readonly StrID_F ShowMeasurementPositions = new StrID_F(6322, 0, 1);
            public static readonly StrID_F CorrelationForwarding = new StrID_F(6711, 0, 1);
        }
        public static class Result {
            /// <summary>
            /// Result has no Dflt; its only field is the Inspection variant, with third argument 1.
            /// </summary>
            public static readonly StrID_F Inspection = new StrID_F(1093, 0, 1);
        }
        public static class Results_Grid {
            public static readonly StrID_F Dflt = new StrID_F(1094, 0);
        }
        public static class Show_Timing {
            public static readonly StrID_F Dflt = new StrID_F(1095, 0);
        }
        public static class Hide_Good_Inspections {
            public static readonly StrID_F Dflt = new StrID_F(1096, 0);
        }
        /// <summary>
        /// This StrID_F entry passes 2 for its two markers, showing that the marker count is not
        /// tied to StrID_S.
        /// </summary>
        public static class Slope_eq_R0_Intercept_eq_R1 {
            public static readonly StrID_F Dflt = new StrID_F(1097, 2);
        }
        public static class Intellimass_cal_units_ {
            public static readonly StrID_F Dflt = new StrID_F(1098, 0);
        }
        public static class Intellispec {
            public static readonly StrID_F Dflt = new StrID_F(1099, 0);
        }
        public static class Scale_grams_ {
            public static readonly StrID_F Dflt = new StrID_F(1100, 0);
        }
        /// <summary>
        /// AM and PM each expose only a Time variant with third argument 1, built from 1101 and
        /// 1102 respectively.
        /// </summary>
        public static class AM {
            public static readonly StrID_F Time = new StrID_F(1101, 0, 1);
        }
        public static class PM {
            public static readonly StrID_F Time = new StrID_F(1102, 0, 1);
        }
        public static class Invalid_Data_Set {
            public static readonly StrID_F Dflt = new StrID_F(1103, 0);
        }
        public static class Template_Image_Viewer {
            public static readonly StrID_F Dflt = new StrID_F(1104, 0);
        }
        public static class Saving_Part_Program {
            public static readonly StrID_F Dflt = new StrID_F(1105, 0);
        }
        public static class Selecting_Part_Program {
            public static readonly StrID_F Dflt = new StrID_F(1106, 0);
        }
        /// <summary>
        /// Steps and Page both pass 2 for the markers R0 and R1 and third argument 1, yet their
        /// first numbers differ, 1107 and 4323. The third argument identifies a variant only
        /// together with the first argument, never on its own.
        /// </summary>
        public static class R0_of_R1 {
            public static readonly StrID_F Steps = new StrID_F(1107, 2, 1);
            public static readonly StrID_F Page = new StrID_F(4323, 2, 1);
        }
        /// <summary>
        /// Colon and Period share the number 1108, with third arguments 1 and 2, and neither class
        /// has a Dflt field.
        /// </summary>
        public static class An_internal_error_occured_ {
            public static readonly StrID_S Colon = new StrID_S(1108, 0, 1);
            public static readonly StrID_S Period = new StrID_S(1108, 0, 2);
        }
        /// <summary>
        /// This entry is numbered 1110, so 1109 does not occur between it and the previous class.
        /// Code must not assume that the numbers in this list are consecutive.
        /// </summary>
        public static class Please_contact_Selmerix_Tech_Support_ {
            public static readonly StrID_S Dflt = new StrID_S(1110, 0);
        }
        public static class Attempting_to_copy_file_R0_to_R1_failed_ {
            public static readonly StrID_S Dflt = new StrID_S(1111, 2);
        }
        public static class Opening_file_succeeded_R0_ {
            public static readonly StrID_S Dflt = new StrID_S(1112, 1);
        }
        public static class Unable_to_open_file_R0_ {
            public static readonly StrID_S Dflt = new StrID_S(1113, 1);
        }
        public static class You_do_not_have_permission_to_access_the_file_or_it_may_already_be_open_in_another_program_ {
            public static readonly StrID_S Dflt = new StrID_S(1114, 0);
        }
        public static class The_file_is_read_minus_only_ {
            public static readonly StrID_S Dflt = new StrID_S(1115, 0);
        }
        public static class The_folder_does_not_exist_ {
            public static readonly StrID_S Dflt = new StrID_S(1116, 0);
        }
        public static class The_file_does_not_exist_ {
            public static readonly StrID_S Dflt = new StrID_S(1117, 0);
        }
        public static class The_file_already_exists_ {
            public static readonly StrID_S Dflt = new StrID_S(1118, 0);
        }
        public static class Specific_reason_English_only_ {
            public static readonly StrID_F Error = new StrID_F(1119, 0, 1);
        }
        public static class Unable_to_open_file_R0_for_writing_ {
            public static readonly StrID_S Dflt = new StrID_S(1120, 1);
        }
        public static class Clear {
            public static readonly StrID_F List = new StrID_F(1121, 0, 1);
            public static readonly StrID_F Alarm = new StrID_F(1121, 0, 2);
            public static readonly StrID_F Assignment = new StrID_F(1121, 0, 3);
        }
        /// <summary>
        /// AccessStatus is declared before Dflt, yet both share the number 1122. Static field
        /// initializers run in textual order, but none reads another field, so reordering the
        /// fields changes no value.
        /// </summary>
        public static class OK {
            public static readonly StrID_F AccessStatus = new StrID_F(1122, 0, 1);
            public static readonly StrID_F Dflt = new StrID_F(1122, 0);
        }
        public static class Measure_ROI_s_ {
            public static readonly StrID_F Dflt = new StrID_F(1123, 0);
        }
        /// <summary>
        /// Entries from 1124 to 1135 come in pairs: a StrID_F label followed by a StrID_S sentence
        /// numbered one higher. For example, the neck label is 1126 and its sentence is 1127.
        /// </summary>
        public static class Image_Type_Unspecified {
            public static readonly StrID_F Dflt = new StrID_F(1124, 0);
        }
        public static class This_camera_analyzes_an_unspecified_image_type_ {
            public static readonly StrID_S Dflt = new StrID_S(1125, 0);
        }
        public static class Bottle_Image_Type_Neck {
            public static readonly StrID_F Dflt = new StrID_F(1126, 0);
        }
        public static class This_camera_analyzes_the_image_of_the_neck_of_a_bottle_ {
            public static readonly StrID_S Dflt = new StrID_S(1127, 0);
        }
        public static class Bottle_Image_Type_Base {
            public static readonly StrID_F Dflt = new StrID_F(1128, 0);
        }
        public static class This_camera_analyzes_the_image_of_the_base_of_a_bottle_ {
            public static readonly StrID_S Dflt = new StrID_S(1129, 0);
        }
        public static class Bottle_Image_Type_Seal {
            public static readonly StrID_F Dflt = new StrID_F(1130, 0);
        }
        public static class This_camera_analyzes_the_image_of_the_seal_of_a_bottle_ {
            public static readonly StrID_S Dflt = new StrID_S(1131, 0);
        }
        public static class Bottle_Image_Type_Sidewall {
            public static readonly StrID_F Dflt = new StrID_F(1132, 0);
        }
        public static class This_camera_analyzes_the_image_of_the_sidewall_of_a_bottle_ {
            public static readonly StrID_S Dflt = new StrID_S(1133, 0);
        }
        public static class Can_Image_Type_Converted_End {
            public static readonly StrID_F Dflt = new StrID_F(1134, 0);
        }
        public static class This_camera_analyzes_the_image_of_the_converted_end_of_a_metal_can_ {
            public static readonly StrID_S Dflt = new StrID_S(1135, 0);
        }
        /// <summary>
        /// Application and Sensor share the number 1136, with third arguments 1 and 2.
        /// </summary>
        public static class Unspecified {
            public static readonly StrID_F Application = new StrID_F(1136, 0, 1);
            public static readonly StrID_F Sensor = new StrID_F(1136, 0, 2);
        }
        public static class Any_Application {
            public static readonly StrID_F Dflt = new StrID_F(1137, 0);
        }
        public static class Grayscale_Camera {
            public static readonly StrID_F Dflt = new StrID_F(1138, 0);
        }
        public static class Color_Camera {
            public static readonly StrID_F Dflt = new StrID_F(1139, 0);
        }
        public static class Mass_Sensor {
            public static readonly StrID_F Dflt = new StrID_F(1140, 0);
        }
        public static class Warning_or_error_messages_were_logged_Please_refer_to_the_log_ {
            public static readonly StrID_S Dflt = new StrID_S(1141, 0);
        }
        /// <summary>
        /// Entries from 1142 to 1157 cover rename, delete, write and read outcomes. The four
        /// timeout sentences, 1146, 1147, 1150 and 1153, name R0 and R1 and pass 2 as the second
        /// argument. The others name only R0 and pass 1.
        /// </summary>
        public static class Attempting_to_rename_the_file_R0_was_aborted_by_the_user_ {
            public static readonly StrID_S Dflt = new StrID_S(1142, 1);
        }
        public static class Attempting_to_delete_the_file_R0_was_aborted_by_the_user_ {
            public static readonly StrID_S Dflt = new StrID_S(1143, 1);
        }
        public static class Attempting_to_rename_the_file_R0_failed_due_to_a_file_minus_access_error_ {
            public static readonly StrID_S Dflt = new StrID_S(1144, 1);
        }
        public static class Attempting_to_delete_the_file_R0_failed_due_to_a_file_minus_access_error_ {
            public static readonly StrID_S Dflt = new StrID_S(1145, 1);
        }
        public static class Access_to_renaming_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_ {
            public static readonly StrID_S Dflt = new StrID_S(1146, 2);
        }
        public static class Access_to_delete_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_ {
            public static readonly StrID_S Dflt = new StrID_S(1147, 2);
        }
        public static class Opening_the_file_R0_for_writing_was_aborted_by_the_user_ {
            public static readonly StrID_S Dflt = new StrID_S(1148, 1);
        }
        public static class Opening_the_file_R0_for_writing_failed_due_to_a_file_minus_access_error_ {
            public static readonly StrID_S Dflt = new StrID_S(1149, 1);
        }
        public static class Write_minus_access_to_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_ {
            public static readonly StrID_S Dflt = new StrID_S(1150, 2);
        }
        public static class Opening_the_file_R0_for_reading_was_aborted_by_the_user_ {
            public static readonly StrID_S Dflt = new StrID_S(1151, 1);
        }
        public static class Opening_the_file_R0_for_reading_failed_due_to_a_file_minus_access_error_ {
            public static readonly StrID_S Dflt = new StrID_S(1152, 1);
        }
        public static class Read_minus_access_to_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_ {
            public static readonly StrID_S Dflt = new StrID_S(1153, 2);
        }
        public static class Renaming_the_file_R0_succeeded_ {
            public static readonly StrID_S Dflt = new StrID_S(1154, 1);
        }
        public static class Deleting_the_file_R0_succeeded_ {
            public static readonly StrID_S Dflt = new StrID_S(1155, 1);
        }
        public static class Opening_the_file_R0_for_writing_succeeded_ {
            public static readonly StrID_S Dflt = new StrID_S(1156, 1);
        }
        public static class Opening_the_file_R0_for_reading_succeeded_ {
            public static readonly StrID_S Dflt = new StrID_S(1157, 1);
        }
        public static class Setting_language_to_R0_failed_Some_or_all_strings_may_only_be_available_in_English_ {
            public static readonly StrID_S Dflt = new StrID_S(1158, 1);
        }
        /// <summary>
        /// Ten fields share the number 1159, with third arguments 1 to 10 in declaration order.
        /// This is the longest run of variants on one number in this file.
        /// </summary>
        public static class Undefined {
            public static readonly StrID_F LogType = new StrID_F(1159, 0, 1);
            public static readonly StrID_F Unit = new StrID_F(1159, 0, 2);
            public static readonly StrID_F Result = new StrID_F(1159, 0, 3);
            public static readonly StrID_F Inspection = new StrID_F(1159, 0, 4);
            public static readonly StrID_F Sensor = new StrID_F(1159, 0, 5);
            public static readonly StrID_F FileName = new StrID_F(1159, 0, 6);
            public static readonly StrID_F TemplateDownsizeLevel = new StrID_F(1159, 0, 7);
            public static readonly StrID_F RingDimension = new StrID_F(1159, 0, 8);
            public static readonly StrID_F Name = new StrID_F(1159, 0, 9);
            public static readonly StrID_F Revision = new StrID_F(1159, 0, 10);
        }
        public static class Change {
            public static readonly StrID_F Log = new StrID_F(1160, 0, 1);
        }
        /// <summary>
        /// Error pairs a Dflt with a Limits variant on 1161. Warning below does the same on 1163
        /// with three variants, InspectionResult, MessageCaption and Limits, numbered 1 to 3.
        /// </summary>
        public static class Error {
            public static readonly StrID_F Dflt = new StrID_F(1161, 0);
            public static readonly StrID_F Limits = new StrID_F(1161, 0, 1);
        }
        public static class Info {
            public static readonly StrID_F Dflt = new StrID_F(1162, 0);
        }
        public static class Warning {
            public static readonly StrID_F Dflt = new StrID_F(1163, 0);
            public static readonly StrID_F InspectionResult = new StrID_F(1163, 0, 1);
            public static readonly StrID_F MessageCaption = new StrID_F(1163, 0, 2);
            public static readonly StrID_F Limits = new StrID_F(1163, 0, 3);
        }
        public static class System_cannot_access_default_log_file_logging_will_not_be_available_ {
            public static readonly StrID_S Dflt = new StrID_S(1164, 0);
        }
        /// <summary>
        /// This is the only class in this file that mixes the two types. FileAccess is a StrID_F
        /// built from 1165, while Auto_minus_Learn and OperationFailed are StrID_S built from 4922
        /// and 6069, each with third argument 1.
        /// </summary>
        public static class Reason_ {
            public static readonly StrID_F FileAccess = new StrID_F(1165, 0, 1);
            public static readonly StrID_S Auto_minus_Learn = new StrID_S(4922, 0, 1);
            public static readonly StrID_S OperationFailed = new StrID_S(6069, 0, 1);
        }
        public static class System_cannot_access_log_file_using_default_log_file_instead_ {
            public static readonly StrID_S Dflt = new StrID_S(1166, 0);
        }
        public static class Logging_for_the_subsystem_R0_will_be_written_to_the_default_log_file_ {
            public static readonly StrID_S Dflt = new StrID_S(1167, 1);
        }
        public static class User_has_logged_out_ {
            public static readonly StrID_S Dflt = new StrID_S(1168, 0);
        }
        public static class User_R0_has_logged_in_ {
            public static readonly StrID_S Dflt = new StrID_S(1169, 1);
        }
        public static class Cannot_determine_the_logged_minus_in_user_ {
            public static readonly StrID_S Dflt = new StrID_S(1170, 0);
        }
        /// <summary>
        /// From 1171 to 1193, most classes hold a single Alarm variant with third argument 1. A
        /// few, such as Temperature_too_High and Blow_Molder_Door_Open, also declare a Dflt, and
        /// others, such as the two UPS sentences, use only Dflt.
        /// </summary>
        public static class Cleared {
            public static readonly StrID_F Alarm = new StrID_F(1171, 0, 1);
        }
        public static class Acknowledged {
            public static readonly StrID_F Alarm = new StrID_F(1172, 0, 1);
        }
        public static class Raised {
            public static readonly StrID_F Alarm = new StrID_F(1173, 0, 1);
        }
        public static class Missed_Part {
            public static readonly StrID_F Alarm = new StrID_F(1174, 0, 1);
        }
        public static class Missed_Result {
            public static readonly StrID_F Alarm = new StrID_F(1175, 0, 1);
        }
        public static class Excessive_Defects {
            public static readonly StrID_F Alarm = new StrID_F(1176, 0, 1);
        }
        public static class Consecutive_Defects {
            public static readonly StrID_F Alarm = new StrID_F(1177, 0, 1);
        }
        public static class Temperature_too_High {
            /// <summary>
            /// Dflt and Power share the number 1178, with Power marked by third argument 1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(1178, 0);
            public static readonly StrID_F Power = new StrID_F(1178, 0, 1);
        }
        public static class The_UPS_is_running_on_battery_because_the_external_power_was_lost_ {
            public static readonly StrID_S Dflt = new StrID_S(1179, 0);
        }
        public static class The_UPS_battery_is_low_ {
            public static readonly StrID_S Dflt = new StrID_S(1180, 0);
        }
        public static class Missed_Reject {
            public static readonly StrID_F Alarm = new StrID_F(1181, 0, 1);
        }
        public static class Excessive_Warnings {
            /// <summary>
            /// The field here is named Alams, unlike the Alarm fields in the neighbouring classes.
            /// References must use Str.Excessive_Warnings.Alams exactly, and a search for fields
            /// named Alarm will not find it.
            /// </summary>
            public static readonly StrID_F Alams = new StrID_F(1182, 0, 1);
        }
        public static class Percent_Defects {
            public static readonly StrID_F Alarm = new StrID_F(1183, 0, 1);
        }
        public static class System_Status {
            public static readonly StrID_F Alarm = new StrID_F(1184, 0, 1);
        }
        public static class Chute_Full {
            public static readonly StrID_F Alarm = new StrID_F(1185, 0, 1);
        }
        public static class Max_parts_counter_with_reject_open_was_reached_ {
            /// <summary>
            /// This StrID_S sentence is exposed only through an Alarm variant, not a Dflt field, so
            /// Str.Max_parts_counter_with_reject_open_was_reached_.Alarm is the only way to reach
            /// it.
            /// </summary>
            public static readonly StrID_S Alarm = new StrID_S(1186, 0, 1);
        }
        public static class Blow_Molder_Door_Open {
            public static readonly StrID_F Dflt = new StrID_F(1187, 0);
            public static readonly StrID_F Alarm = new StrID_F(1187, 0, 1);
        }
        public static class Percentage_of_Defects_too_High {
            public static readonly StrID_F Dflt = new StrID_F(1188, 0);
        }
        public static class Number_of_Defects_too_High {
            public static readonly StrID_F Dflt = new StrID_F(1189, 0);
        }
        public static class Number_of_Warnings_too_High {
            public static readonly StrID_F Dflt = new StrID_F(1190, 0);
        }
        public static class Power_Status {
            public static readonly StrID_F Alarm = new StrID_F(1191, 0, 1);
        }
        public static class Generic {
            public static readonly StrID_F Alarm = new StrID_F(1192, 0, 1);
        }
        /// <summary>
        /// Unknown keeps Alarm on 1193. Its other six fields each use a separate number, from 4467
        /// to 6900, and all six take third argument 1.
        /// </summary>
        public static class Unknown {
            public static readonly StrID_F Alarm = new StrID_F(1193, 0, 1);
            public static readonly StrID_F BodyMaker = new StrID_F(4467, 0, 1);
            public static readonly StrID_F SerialNumber = new StrID_F(4609, 0, 1);
            public static readonly StrID_F Version = new StrID_F(4750, 0, 1);
            public static readonly StrID_F Setting = new StrID_F(4751, 0, 1);
            public static readonly StrID_F User = new StrID_F(4912, 0, 1);
            public static readonly StrID_F ColorDot = new StrID_F(6900, 0, 1);
        }
        /// <summary>
        /// Entries from 1194 to 1202 come in plain and per-camera forms. The camera form adds one
        /// marker each time: 1194 names only R0 and passes 1, while 1195 adds R1 for the camera and
        /// passes 2.
        /// </summary>
        public static class Alarm_of_type_R0_was_triggered_ {
            public static readonly StrID_S Dflt = new StrID_S(1194, 1);
        }
        public static class Alarm_of_type_R0_was_triggered_for_camera_R1_ {
            public static readonly StrID_S Dflt = new StrID_S(1195, 2);
        }
        public static class Alarm_of_type_R0_was_cleared_ {
            public static readonly StrID_S Dflt = new StrID_S(1196, 1);
        }
        public static class Alarm_of_type_R0_was_cleared_for_camera_R1_ {
            public static readonly StrID_S Dflt = new StrID_S(1197, 2);
        }
        public static class Alarm_of_type_R0_was_acknowledged_ {
            public static readonly StrID_S Dflt = new StrID_S(1198, 1);
        }
        public static class Alarm_of_type_R0_for_camera_R1_was_acknowledged_ {
            public static readonly StrID_S Dflt = new StrID_S(1199, 2);
        }
        public static class Alarm_of_type_R0_entered_state_R1_ {
            public static readonly StrID_S Dflt = new StrID_S(1200, 2);
        }
        /// <summary>
        /// The name holds R0, R1 and R2, so the second argument is 3, the highest value in this
        /// file.
        /// </summary>
        public static class Alarm_of_type_R0_for_camera_R1_entered_state_R2_ {
            public static readonly StrID_S Dflt = new StrID_S(1201, 3);
        }
        public static class Alarm_state_of_type_R0_for_camera_R1_is_undefined_ {
            public static readonly StrID_S Dflt = new StrID_S(1202, 2);
        }
        /// <summary>
        /// Failed_to_access_R0_ and Using_instead_R0_ each combine one R0 marker with a File
        /// variant, so both are built with second argument 1 and third argument 1.
        /// </summary>
        public static class Failed_to_access_R0_ {
            public static readonly StrID_F File = new StrID_F(1203, 1, 1);
        }
        public static class Using_instead_R0_ {
            public static readonly StrID_F File = new StrID_F(1204, 1, 1);
        }
        public static class System_went_online_ {
            public static readonly StrID_S Dflt = new StrID_S(1205, 0);
        }
        public static class System_went_offline_ {
            public static readonly StrID_S Dflt = new StrID_S(1206, 0);
        }
        public static class Online {
            public static readonly StrID_F Dflt = new StrID_F(1207, 0);
        }
        public static class Offline {
            public static readonly StrID_F Dflt = new StrID_F(1208, 0);
        }
        public static class It_cannot_be_determined_if_the_system_is_online_or_offline_ {
            public static readonly StrID_S Dflt = new StrID_S(1209, 0);
        }
        /// <summary>
        /// This entry has one marker, R0, so its second argument is 1. The next entry, 1211, has no
        /// marker and passes 0.
        /// </summary>
        public static class Part_program_changed_to_R0_ {
            public static readonly StrID_S Dflt = new StrID_S(1210, 1);
        }
        public static class The_part_program_could_not_be_determined_ {
            public static readonly StrID_S Dflt = new StrID_S(1211, 0);
        }
        public static class Unable_to_open_file_for_reading_and_writing_ {
            public static readonly StrID_S Dflt = new StrID_S(1212, 0);
        }
        public static class Unable_to_open_file_for_reading_ {
            public static readonly StrID_S Dflt = new StrID_S(1213, 0);
        }
        public static class Unable_to_open_file_for_writing_ {
            public static readonly StrID_S Dflt = new StrID_S(1214, 0);
        }
        /// <summary>
        /// From here several StrID_S entries expose only a FileSystem variant with third argument
        /// 1, and no Dflt. Code reaches them as Str.Unable_to_create_folder_.FileSystem, for
        /// example.
        /// </summary>
        public static class Unable_to_create_folder_ {
            public static readonly StrID_S FileSystem = new StrID_S(1215, 0, 1);
        }
        public static class Unable_to_read_folder_ {
            public static readonly StrID_S FileSystem = new StrID_S(1216, 0, 1);
        }
        public static class You_do_not_have_permission_to_access_the_folder_ {
            public static readonly StrID_S Dflt = new StrID_S(1217, 0);
        }
        public static class The_folder_already_exists_ {
            public static readonly StrID_S Dflt = new StrID_S(1218, 0);
        }
        public static class The_path_is_invalid_ {
            public static readonly StrID_S FileSystem = new StrID_S(1219, 0, 1);
        }
        public static class The_path_is_not_a_valid_Windows_file_or_directory_path_ {
            public static readonly StrID_S Dflt = new StrID_S(1220, 0);
        }
        public static class A_file_with_the_same_name_already_exists_ {
            public static readonly StrID_S Dflt = new StrID_S(1221, 0);
        }
        public static class Expected_a_file_but_found_a_folder_ {
            public static readonly StrID_S Dflt = new StrID_S(1222, 0);
        }
        public static class Expected_a_folder_but_found_a_file_ {
            public static readonly StrID_S Dflt = new StrID_S(1223, 0);
        }
        /// <summary>
        /// The last two entries end the list at 1225. The first exposes only a FileSystem variant,
        /// while the final one uses a plain Dflt with no marker.
        /// </summary>
        public static class The_folder_must_be_specified_completely_ {
            public static readonly StrID_S FileSystem = new StrID_S(1224, 0, 1);
        }
        public static class The_file_name_must_be_specified_including_folder_and_extension_ {
            public static readonly StrID_S Dflt = new StrID_S(1225, 0);
        }
        #endregion

    }
}

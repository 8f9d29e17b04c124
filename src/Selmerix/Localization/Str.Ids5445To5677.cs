/*
 * Declares, inside the partial static class Str, one nested static class per text entry, each
 * holding one or more static readonly StrID_S, StrID_F or StrID_Symbol fields built only from
 * integer literals. No method runs here: each field is created when its nested class is
 * initialized and is reached from elsewhere by its full path, such as Str.Sort_Method.Dflt. The
 * first constructor argument is a number that mostly follows declaration order. The second always
 * equals the count of R0 and R1 tokens in the class name. The third appears on every field not
 * named Dflt. Names too long for one identifier continue into nested classes, so only the complete
 * path reaches the field.
 */
using System;

namespace Selmerix.Localization // DO NOT CHANGE THIS NAMESPACE
{
	public static partial class Str
	{
		/// <summary>
		/// The class name is what calling code writes to reach this entry, so renaming it breaks
		/// every reference by path at compile time, while 5445 is the number handed to StrID_S at
		/// run time.
		/// </summary>
		public static class You_can_setup_Asynchronous_Correlation_in_the_Correlation_Diagnostics_dialog_
		{
			/// <summary>
			/// Two arguments, 5445 and 0: the name has no R0 token and the field is Dflt, so no
			/// third argument follows.
			/// </summary>
			public static readonly StrID_S Dflt = new StrID_S(5445, 0);
		}

		/// <summary>
		/// Takes 5446, the next number after 5445; neighboring entries usually run consecutively,
		/// but gaps appear further down, for example at 5454, 5495 and 5532.
		/// </summary>
		public static class Go_to_Correlation_Diagnostics_now_
		{
			/// <summary>
			/// Being readonly, the field cannot be reassigned after its nested class is
			/// initialized, so every reader sees the value built here.
			/// </summary>
			public static readonly StrID_S Dflt = new StrID_S(5446, 0);
		}

		public static class Power_switch_on_R0_appears_to_be_off_at_startup_
		{
			/// <summary>
			/// The single R0 token in the class name gives the second argument 1, unlike 5446 just
			/// above, whose name has none and passes 0.
			/// </summary>
			public static readonly StrID_S Dflt = new StrID_S(5447, 1);
		}

		public static class System_is_shutting_down_because_the_UPS_battery_is_exhausted_
		{
			/// <summary>
			/// No R token in this name, so 0, while its neighbors 5447 and 5449 each contain one R0
			/// and pass 1.
			/// </summary>
			public static readonly StrID_S Dflt = new StrID_S(5448, 0);
		}

		public static class System_is_shutting_down_due_to_loss_of_power_for_more_than_R0_seconds_
		{
			public static readonly StrID_S Dflt = new StrID_S(5449, 1);
		}

		public static class Inspection_Mean
		{
			/// <summary>
			/// Statistics is the first field here not named Dflt, so it carries a third argument of
			/// 1; Inspection_Mean, Inspection_STD and Inspection_CPK each hold such a field, with
			/// consecutive numbers 5450 to 5452.
			/// </summary>
			public static readonly StrID_F Statistics = new StrID_F(5450, 0, 1);
		}

		public static class Inspection_STD
		{
			public static readonly StrID_F Statistics = new StrID_F(5451, 0, 1);
		}

		public static class Inspection_CPK
		{
			public static readonly StrID_F Statistics = new StrID_F(5452, 0, 1);
		}

		public static class M_d_HH_mm
		{
			/// <summary>
			/// M_d_HH_mm is used exactly as spelled; its field takes 5453, and 5454 is skipped
			/// before R0_ takes 5455, so the numbers are not dense.
			/// </summary>
			public static readonly StrID_F DateTimeFormatPattern = new StrID_F(5453, 0, 1);
		}

		/// <summary>
		/// R0_ is the one class whose three fields share one number, 5455, so only the field name
		/// picks Colon, QuestionMark or OrdinalPoint.
		/// </summary>
		public static class R0_
		{
			/// <summary>
			/// Colon, QuestionMark and OrdinalPoint pass 1, 2 and 3 as the third argument, the only
			/// place where that argument is not 1; the shared second argument 1 comes from the
			/// single R0 in the class name.
			/// </summary>
			public static readonly StrID_F Colon        = new StrID_F(5455, 1, 1);
			public static readonly StrID_F QuestionMark = new StrID_F(5455, 1, 2);
			public static readonly StrID_F OrdinalPoint = new StrID_F(5455, 1, 3);
		}

		public static class Sort_Method
		{
			/// <summary>
			/// Sort_Method holds a Dflt field, while the four sort choices after it (5457 to 5460)
			/// each expose a field named Option on their own class, with no common type grouping
			/// them.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5456, 0);
		}

		public static class Sort_by_Ascending_Value
		{
			public static readonly StrID_F Option = new StrID_F(5457, 0, 1);
		}

		public static class Sort_by_Descending_Value
		{
			public static readonly StrID_F Option = new StrID_F(5458, 0, 1);
		}

		public static class Sort_by_Maximum_Error
		{
			public static readonly StrID_F Option = new StrID_F(5459, 0, 1);
		}

		public static class Sort_Sequentially
		{
			public static readonly StrID_F Option = new StrID_F(5460, 0, 1);
		}

		public static class Error_Displaying
		{
			public static readonly StrID_F Image = new StrID_F(5461, 0, 1);
		}

		public static class Clear_Machine_Part_Statistics_Only
		{
			public static readonly StrID_F Dflt = new StrID_F(5462, 0);
		}

		public static class Clear_SPC_Statistics_Only
		{
			public static readonly StrID_F Dflt = new StrID_F(5463, 0);
		}

		public static class Resume_Mass_Scaling_Recorder
		{
			public static readonly StrID_F Dflt = new StrID_F(5464, 0);
		}

		public static class Excessive_Correlation_Errors_on_machine_part_R0_
		{
			/// <summary>
			/// One R0 token in the name, so the second argument is 1; the field is Dflt, so there
			/// is no third.
			/// </summary>
			public static readonly StrID_S Dflt = new StrID_S(5465, 1);
		}

		public static class Invalid_position_value_R0_of_servo_R1_found_in_the_current_part_program_
		{
			/// <summary>
			/// Servo combines both patterns: the name contains R0 and R1, so the second argument is
			/// 2, and the field is not Dflt, so a third argument 1 follows.
			/// </summary>
			public static readonly StrID_S Servo = new StrID_S(5466, 2, 1);
		}

		public static class Defect_Data_Viewer
		{
			public static readonly StrID_F MenuItem = new StrID_F(5467, 0, 1);
		}

		public static class Rejecting
		{
			public static readonly StrID_F Caption = new StrID_F(5468, 0, 1);
		}

		public static class Time_Line_Viewer
		{
			public static readonly StrID_F Dflt = new StrID_F(5469, 0);
		}

		public static class You_can_t_perform_this_operation_while_a_forced_reject_is_still_active_
		{
			public static readonly StrID_S Dflt = new StrID_S(5470, 0);
		}

		public static class This_dialog_requires_at_least_one_camera_but_no_camera_is_configured_for_this_lane_
		{
			public static readonly StrID_S Dflt = new StrID_S(5471, 0);
		}

		public static class No_Camera_Found
		{
			/// <summary>
			/// No_Camera_Found, No_Camera_Images_Defined and Simulated_Part_Signals each have a
			/// field named MessageCaption, but these are separate fields with their own numbers,
			/// 5472, 5475 and 5479.
			/// </summary>
			public static readonly StrID_F MessageCaption = new StrID_F(5472, 0, 1);
		}

		public static class Do_you_wish_to_go_on_minus_line_running_simulated_images_
		{
			public static readonly StrID_S Dflt = new StrID_S(5473, 0);
		}

		public static class The_following_cameras_have_no_simulation_images_selected_
		{
			public static readonly StrID_S Dflt = new StrID_S(5474, 0);
		}

		public static class No_Camera_Images_Defined
		{
			public static readonly StrID_F MessageCaption = new StrID_F(5475, 0, 1);
		}

		public static class Loading_the_requested_simulation_image_file_failed_
		{
			public static readonly StrID_S Dflt = new StrID_S(5476, 0);
		}

		public static class Close_editor_first_
		{
			public static readonly StrID_S Dflt = new StrID_S(5477, 0);
		}

		public static class Warning_Simulated_Part_Detect_and_or_Encoder_are_enabled_
		{
			public static readonly StrID_S Dflt = new StrID_S(5478, 0);
		}

		public static class Simulated_Part_Signals
		{
			public static readonly StrID_F MessageCaption = new StrID_F(5479, 0, 1);
		}

		public static class Rejecting_missed_results_has_been_enabled_
		{
			public static readonly StrID_S Dflt = new StrID_S(5480, 0);
		}

		public static class Rejecting_missed_results_has_been_disabled_Missed_acquisitions_will_still_be_rejected_
		{
			public static readonly StrID_S Dflt = new StrID_S(5481, 0);
		}

		public static class Simulate_Part_Detect
		{
			public static readonly StrID_F PartTracking = new StrID_F(5482, 0, 1);
		}

		public static class Freeze_on_Defect
		{
			/// <summary>
			/// Freeze_on_Defect itself uses Dflt with 5483, while most related entries from 5484 on
			/// expose a field named FreezeOnDefect, so the grouping lives in the field name, not in
			/// a shared outer class.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5483, 0);
		}

		public static class Latest_Defect
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5484, 0, 1);
		}

		public static class Latest_Defect_minus_Timed_Release
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5485, 0, 1);
		}

		public static class First_Defect
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5486, 0, 1);
		}

		public static class Hold_Image
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5487, 0, 1);
		}

		public static class Hold_Part
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5488, 0, 1);
		}

		public static class Click_to_Release
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5489, 0, 1);
		}

		public static class Release_in_R0_seconds
		{
			/// <summary>
			/// Both trailing numbers are 1 for different reasons: the second from the one R0 token
			/// in the name, the third from the field not being Dflt.
			/// </summary>
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5490, 1, 1);
		}

		public static class Unlocked
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5491, 0, 1);
		}

		public static class Image_Automatically_Locked
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5492, 0, 1);
		}

		public static class Manually_Locked
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5493, 0, 1);
		}

		public static class First_Good_Part
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5494, 0, 1);
		}

		public static class Machine_Part_minus_Timed_Release
		{
			/// <summary>
			/// Takes 5496; 5495 is skipped after First_Good_Part at 5494.
			/// </summary>
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5496, 0, 1);
		}

		public static class Manual_Lock_Only
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5497, 0, 1);
		}

		public static class Freeze_on_Defect_Setup
		{
			public static readonly StrID_F Dflt = new StrID_F(5498, 0);
		}

		public static class Freeze_Mode
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5499, 0, 1);
		}

		public static class _1_Second
		{
			/// <summary>
			/// C# identifiers cannot start with a digit, so these duration entries begin with an
			/// underscore; they run from 5500 for _1_Second to 5509 for _30_Seconds.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5500, 0);
		}

		public static class _2_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5501, 0);
		}

		public static class _3_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5502, 0);
		}

		public static class _4_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5503, 0);
		}

		public static class _5_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5504, 0);
		}

		public static class _10_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5505, 0);
		}

		public static class _15_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5506, 0);
		}

		public static class _20_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5507, 0);
		}

		public static class _25_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5508, 0);
		}

		public static class _30_Seconds
		{
			public static readonly StrID_F Dflt = new StrID_F(5509, 0);
		}

		public static class R0_Seconds
		{
			/// <summary>
			/// R0_Seconds is the one duration entry with an R0 token, so its second argument is 1,
			/// and being Dflt it still passes only two arguments.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5510, 1);
		}

		public static class Timed_Release
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5511, 0, 1);
		}

		public static class Click_in_list_to_select_inspection_
		{
			public static readonly StrID_S Dflt = new StrID_S(5512, 0);
		}

		public static class Freeze_on_Defect_Image
		{
			public static readonly StrID_F MenuTitle = new StrID_F(5513, 0, 1);
		}

		public static class Show_as_Large_Image
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5514, 0, 1);
		}

		public static class Automatically_switch_to_latest_locked_image_
		{
			/// <summary>
			/// A StrID_S field not named Dflt also gets the third argument, here 1 with 5515, so
			/// the two-or-three argument pattern holds for StrID_S just as for StrID_F.
			/// </summary>
			public static readonly StrID_S FreezeOnDefect = new StrID_S(5515, 0, 1);
		}

		public static class Single_Sensor_View
		{
			public static readonly StrID_F Dflt = new StrID_F(5516, 0);
		}

		public static class All_Sensors_View
		{
			public static readonly StrID_F Dflt = new StrID_F(5517, 0);
		}

		public static class Lane_Details_View
		{
			public static readonly StrID_F Dflt = new StrID_F(5518, 0);
		}

		public static class Go_to_View
		{
			public static readonly StrID_F MenuTitle = new StrID_F(5519, 0, 1);
		}

		public static class Go_to_Single_Sensor_View
		{
			public static readonly StrID_F Dflt = new StrID_F(5520, 0);
		}

		public static class Graphics_Mode
		{
			public static readonly StrID_F Dflt = new StrID_F(5521, 0);
		}

		public static class Show_No_Graphics
		{
			public static readonly StrID_F Dflt = new StrID_F(5522, 0);
		}

		public static class Show_Failed_Regions
		{
			public static readonly StrID_F Dflt = new StrID_F(5523, 0);
		}

		public static class Show_All_Regions
		{
			public static readonly StrID_F Dflt = new StrID_F(5524, 0);
		}

		public static class Same_Part
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5525, 0, 1);
		}

		public static class Latest_Sensor_Image
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5526, 0, 1);
		}

		public static class Side_minus_by_minus_Side_Locked_Images
		{
			public static readonly StrID_F FreezeOnDefect = new StrID_F(5527, 0, 1);
		}

		public static class Select_Machine_Part
		{
			public static readonly StrID_F Dflt = new StrID_F(5528, 0);
		}

		public static class No_Entries
		{
			public static readonly StrID_F MachinePartSelection = new StrID_F(5529, 0, 1);
		}

		public static class Freeze_minus_on_minus_Defect_Locked_Image
		{
			public static readonly StrID_F Dflt = new StrID_F(5530, 0);
		}

		public static class Enable_Rejecting_for_Sensor
		{
			public static readonly StrID_F Dflt = new StrID_F(5531, 0);
		}

		public static class Sensor_Reject_Enabled
		{
			/// <summary>
			/// Takes 5533; 5532 is skipped after Enable_Rejecting_for_Sensor at 5531.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5533, 0);
		}

		public static class Sensor_Reject_Enable_Disable
		{
			/// <summary>
			/// Several classes, including this one, Center_Drawing_Tool and the custom color
			/// entries, name their field Command, so the field name alone never identifies an
			/// entry.
			/// </summary>
			public static readonly StrID_F Command = new StrID_F(5534, 0, 1);
		}

		public static class Default_Sensor_Rejector
		{
			public static readonly StrID_F Dflt = new StrID_F(5535, 0);
		}

		public static class Inspection_minus_Based_Rejecting
		{
			public static readonly StrID_F Dflt = new StrID_F(5536, 0);
		}

		public static class Inspection_minus_Based_Rejecting_has_been_enabled_
		{
			public static readonly StrID_S Dflt = new StrID_S(5537, 0);
		}

		public static class Inspection_minus_Based_Rejecting_has_been_disabled_
		{
			public static readonly StrID_S Dflt = new StrID_S(5538, 0);
		}

		public static class You_can_setup_Inspection_minus_Based_Rejecting_for_the_current_part_program_in_the_Inspection_Reject_
		{
			/// <summary>
			/// The sentence in the outer class name continues here, so the field is reached as
			/// Str.You_can_setup_..._Inspection_Reject_.Configuration_.Dflt; the outer class holds
			/// no field of its own.
			/// </summary>
			public static class Configuration_
			{
				public static readonly StrID_S Dflt = new StrID_S(5539, 0);
			}
		}

		public static class Go_to_Inspection_Reject_Configuration_now_
		{
			public static readonly StrID_S Dflt = new StrID_S(5540, 0);
		}

		public static class Diameter
		{
			public static readonly StrID_F Circle = new StrID_F(5541, 0, 1);
		}

		public static class Length
		{
			/// <summary>
			/// Line takes 5542, in sequence with its neighbors.
			/// </summary>
			public static readonly StrID_F Line                = new StrID_F(5542, 0, 1);
			/// <summary>
			/// MultiZoneZoneZone takes 6981, above the 5677 upper end in the path, so the numbers
			/// declared here do not form a closed 5445 to 5677 range.
			/// </summary>
			public static readonly StrID_F MultiZoneZoneZone = new StrID_F(6981, 0, 1);
		}

		public static class End_Point
		{
			public static readonly StrID_F Line = new StrID_F(5543, 0, 1);
		}

		public static class Both_Ends
		{
			public static readonly StrID_F Line = new StrID_F(5544, 0, 1);
		}

		public static class Zero_Length_Line
		{
			public static readonly StrID_F Dflt = new StrID_F(5545, 0);
		}

		public static class Center_Drawing_Tool
		{
			public static readonly StrID_F Command = new StrID_F(5546, 0, 1);
		}

		public static class View_Analysis
		{
			public static readonly StrID_F Dflt = new StrID_F(5547, 0);
		}

		public static class View_Correlation
		{
			public static readonly StrID_F Dflt = new StrID_F(5548, 0);
		}

		public static class View_Dimension
		{
			public static readonly StrID_F Dflt = new StrID_F(5549, 0);
		}

		public static class View_Enhancement
		{
			public static readonly StrID_F Dflt = new StrID_F(5550, 0);
		}

		public static class View_Inspection
		{
			public static readonly StrID_F Dflt = new StrID_F(5551, 0);
		}

		public static class View_Logical_Operation
		{
			public static readonly StrID_F Dflt = new StrID_F(5552, 0);
		}

		public static class View_Region
		{
			public static readonly StrID_F Dflt = new StrID_F(5553, 0);
		}

		public static class View_Registration
		{
			public static readonly StrID_F Dflt = new StrID_F(5554, 0);
		}

		public static class View_Orientation
		{
			public static readonly StrID_F Dflt = new StrID_F(5555, 0);
		}

		public static class View_Mass_Limits
		{
			public static readonly StrID_F Dflt = new StrID_F(5556, 0);
		}

		public static class View_Limits
		{
			public static readonly StrID_F Dflt = new StrID_F(5557, 0);
		}

		public static class View_Inspection_in_Editor
		{
			public static readonly StrID_F Permisson = new StrID_F(5558, 0, 1);
		}

		public static class No_Inspections
		{
			public static readonly StrID_F Indicator = new StrID_F(5559, 0, 1);
		}

		public static class Current_Part_Program
		{
			public static readonly StrID_F Indicator = new StrID_F(5560, 0, 1);
		}

		public static class Applicable_Inspections
		{
			public static readonly StrID_F DisplayMode = new StrID_F(5561, 0, 1);
		}

		public static class You_have_modified_reject_settings_for_R0_inspections_on_R1_part_programs_
		{
			/// <summary>
			/// Two R tokens, R0 and R1, give a second argument of 2; unlike Servo this field is
			/// Dflt, so only two arguments are passed.
			/// </summary>
			public static readonly StrID_S Dflt = new StrID_S(5562, 2);
		}

		public static class Clear_Selection
		{
			public static readonly StrID_F Command = new StrID_F(5563, 0, 1);
		}

		public static class Selection_Mode
		{
			public static readonly StrID_F Dflt = new StrID_F(5564, 0);
		}

		public static class Inspections_Single_
		{
			/// <summary>
			/// The four SelectionMode fields, 5565 to 5568, sit on separate classes, and only the
			/// class name separates the single and multiple variants.
			/// </summary>
			public static readonly StrID_F SelectionMode = new StrID_F(5565, 0, 1);
		}

		public static class Sensor_Single_
		{
			public static readonly StrID_F SelectionMode = new StrID_F(5566, 0, 1);
		}

		public static class Inspections_Multiple_
		{
			public static readonly StrID_F SelectionMode = new StrID_F(5567, 0, 1);
		}

		public static class Sensor_Multiple_
		{
			public static readonly StrID_F SelectionMode = new StrID_F(5568, 0, 1);
		}

		public static class Apply_to_Selection
		{
			public static readonly StrID_F Settings = new StrID_F(5569, 0, 1);
		}

		public static class Unpack_Zip_File
		{
			/// <summary>
			/// Unpack_Zip_File (5570) and Unpack_Zip_Files (5571) differ only by a trailing s, so a
			/// slip in the class name selects the other entry and still compiles.
			/// </summary>
			public static readonly StrID_F Command = new StrID_F(5570, 0, 1);
		}

		public static class Unpack_Zip_Files
		{
			public static readonly StrID_F Command = new StrID_F(5571, 0, 1);
		}

		public static class Unpacking_Complete
		{
			public static readonly StrID_F Zip = new StrID_F(5572, 0, 1);
		}

		public static class Not_a_ZIP_Compressed_File
		{
			public static readonly StrID_F Dflt = new StrID_F(5573, 0);
		}

		public static class Not_an_INTELLISPEC_System_Package
		{
			public static readonly StrID_F RestoreFromSupportPackage = new StrID_F(5574, 0, 1);
		}

		public static class Pending
		{
			public static readonly StrID_F Operation = new StrID_F(5575, 0, 1);
		}

		public static class Unpacking
		{
			/// <summary>
			/// Unpacking (5576) and Unpacking_ (5578) differ only by a trailing underscore and both
			/// expose Zip, so either name compiles wherever the other is meant.
			/// </summary>
			public static readonly StrID_F Zip = new StrID_F(5576, 0, 1);
		}

		public static class Unpacked
		{
			public static readonly StrID_F Zip = new StrID_F(5577, 0, 1);
		}

		public static class Unpacking_
		{
			public static readonly StrID_F Zip = new StrID_F(5578, 0, 1);
		}

		public static class Unpacking_Cancelled
		{
			public static readonly StrID_F Zip = new StrID_F(5579, 0, 1);
		}

		public static class Unpack_Files
		{
			public static readonly StrID_F WizardStep = new StrID_F(5580, 0, 1);
		}

		public static class Backup
		{
			public static readonly StrID_F WizardStep = new StrID_F(5581, 0, 1);
		}

		public static class Select_Support_Package
		{
			public static readonly StrID_F WizardStep = new StrID_F(5582, 0, 1);
		}

		public static class Stop_INTELLISPEC
		{
			public static readonly StrID_F WizardStep = new StrID_F(5583, 0, 1);
			/// <summary>
			/// This class holds WizardStep at 5583 and Command at 5585, while Restart below takes
			/// 5584, so numbers interleave across classes rather than following declaration order.
			/// </summary>
			public static readonly StrID_F Command    = new StrID_F(5585, 0, 1);
		}

		public static class Restart
		{
			public static readonly StrID_F WizardStep = new StrID_F(5584, 0, 1);
		}

		public static class Start_INTELLISPEC
		{
			public static readonly StrID_F Command = new StrID_F(5586, 0, 1);
		}

		public static class Start_Discovery
		{
			public static readonly StrID_F Command = new StrID_F(5587, 0, 1);
		}

		public static class A_process_that_is_part_of_INTELLISPEC_is_still_running_
		{
			public static readonly StrID_S Dflt = new StrID_S(5588, 0);
		}

		public static class All_processes_that_are_part_of_INTELLISPEC_have_exited_
		{
			public static readonly StrID_S Dflt = new StrID_S(5589, 0);
		}

		public static class Unable_to_restart_system_INTELLISPEC_is_not_installed_
		{
			public static readonly StrID_S Dflt = new StrID_S(5590, 0);
		}

		public static class Unable_to_Continue
		{
			public static readonly StrID_F Caption = new StrID_F(5591, 0, 1);
		}

		public static class Do_you_want_to_start_INTELLISPEC_
		{
			public static readonly StrID_S Dflt = new StrID_S(5592, 0);
		}

		public static class Do_you_want_to_start_Discovery_
		{
			public static readonly StrID_S Dflt = new StrID_S(5593, 0);
		}

		public static class Restoring_the_configuration_from_a_support_package_will_delete_or_overwrite_existing_files_
		{
			public static readonly StrID_S Dflt = new StrID_S(5594, 0);
		}

		public static class You_may_want_to_backup_the_current_configuration_now_
		{
			public static readonly StrID_S Dflt = new StrID_S(5595, 0);
		}

		public static class Click_the_button_to_save_the_current_configuration_in_a_support_package_
		{
			public static readonly StrID_S Dflt = new StrID_S(5596, 0);
		}

		public static class This_operation_will_delete_existing_files_and_can_t_be_undone_
		{
			public static readonly StrID_S Dflt = new StrID_S(5597, 0);
		}

		public static class Removing_old_data_
		{
			public static readonly StrID_F Progress = new StrID_F(5598, 0, 1);
		}

		public static class Information_from_Package_click_for_larger_view_
		{
			public static readonly StrID_F RestoreFromSupportPackage = new StrID_F(5599, 0, 1);
		}

		public static class Support_Package_Details
		{
			public static readonly StrID_F Dflt = new StrID_F(5600, 0);
		}

		public static class Click_any_row_for_details_
		{
			public static readonly StrID_S Table = new StrID_S(5601, 0, 1);
		}

		public static class Zip_File_Contents
		{
			public static readonly StrID_F Dflt = new StrID_F(5602, 0);
		}

		public static class Files
		{
			public static readonly StrID_F Count = new StrID_F(5603, 0, 1);
		}

		public static class Content
		{
			public static readonly StrID_F ContentType = new StrID_F(5604, 0, 1);
		}

		public static class Extracting_to_R0_eq_will_be_restored_
		{
			/// <summary>
			/// One R0 token gives the second argument 1, and the field name Zip, not Dflt, adds the
			/// third argument 1.
			/// </summary>
			public static readonly StrID_F Zip = new StrID_F(5605, 1, 1);
		}

		public static class Images
		{
			public static readonly StrID_F ContentType = new StrID_F(5606, 0, 1);
		}

		public static class Templates
		{
			/// <summary>
			/// Templates names its field ContentTypeTM, where the neighboring content entries use
			/// ContentType, so references must use this exact spelling.
			/// </summary>
			public static readonly StrID_F ContentTypeTM = new StrID_F(5607, 0, 1);
		}

		public static class BMID
		{
			public static readonly StrID_F ContentType = new StrID_F(5608, 0, 1);
		}

		public static class Inconsistent_System_State
		{
			/// <summary>
			/// Takes 5610; 5609 is skipped after BMID at 5608.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5610, 0);
		}

		public static class Restoration_Incomplete
		{
			public static readonly StrID_F Dflt = new StrID_F(5611, 0);
		}

		public static class System_was_restored_from_support_package_
		{
			public static readonly StrID_S Dflt = new StrID_S(5612, 0);
		}

		public static class Restored_from_R0
		{
			/// <summary>
			/// Restored_from_R0 and Package_created_R0 below each have one R0 token and a non-Dflt
			/// field, so both pass 1 and 1 after their numbers 5613 and 5614.
			/// </summary>
			public static readonly StrID_F System = new StrID_F(5613, 1, 1);
		}

		public static class Package_created_R0
		{
			public static readonly StrID_F SupportPackage = new StrID_F(5614, 1, 1);
		}

		public static class Restored_content_
		{
			public static readonly StrID_F ContentType = new StrID_F(5615, 0, 1);
		}

		public static class Content_not_completely_restored_
		{
			public static readonly StrID_F ContentType = new StrID_F(5616, 0, 1);
		}

		public static class Number_of_Rejectors
		{
			public static readonly StrID_F Dflt = new StrID_F(5617, 0);
		}

		public static class When_R0
		{
			/// <summary>
			/// When_R0 is Dflt yet has one R0 token, so it passes 5618 and 1 with no third
			/// argument.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5618, 1);
		}

		public static class The_system_was_not_fully_restored_from_the_support_package_and_is_in_an_inconsistent_state_
		{
			public static readonly StrID_S Dflt = new StrID_S(5619, 0);
		}

		public static class Not_all_parts_have_been_restored_from_the_support_package_This_may_result_in_improper_system_operation_
		{
			public static readonly StrID_S Dflt = new StrID_S(5620, 0);
		}

		public static class The_system_is_in_an_unknown_state_
		{
			public static readonly StrID_S Dflt = new StrID_S(5621, 0);
		}

		public static class Lower_Limit
		{
			public static readonly StrID_F Inspection = new StrID_F(5622, 0, 1);
		}

		public static class Upper_Limit
		{
			public static readonly StrID_F Inspection = new StrID_F(5623, 0, 1);
		}

		public static class Statistics_Over_R0_Regions
		{
			/// <summary>
			/// Of the three classes exposing a field named Inspection, only this one passes 1 as
			/// the second argument, from the R0 token in its name.
			/// </summary>
			public static readonly StrID_F Inspection = new StrID_F(5624, 1, 1);
		}

		public static class Some_files_or_directories_could_not_be_deleted_
		{
			public static readonly StrID_S Dflt = new StrID_S(5625, 0);
		}

		public static class NAME_SEPARATOR_
		{
			/// <summary>
			/// NAME_SEPARATOR_ and REFERENCE_SYMBOL_ are the only StrID_Symbol entries, and they
			/// follow the same pattern: three arguments for Period, two for Dflt.
			/// </summary>
			public static readonly StrID_Symbol Period = new StrID_Symbol(5626, 0, 1);
		}

		public static class REFERENCE_SYMBOL_
		{
			/// <summary>
			/// Takes 5628; 5627 is skipped between the two symbol entries.
			/// </summary>
			public static readonly StrID_Symbol Dflt = new StrID_Symbol(5628, 0);
		}

		public static class Arc_Segment_Count
		{
			public static readonly StrID_F RingRegion = new StrID_F(5629, 0, 1);
		}

		public static class Specifies_the_number_of_inspected_parts_since_the_last_auto_minus_learn_that_the_auto_minus_learn_will_
		{
			public static class be_triggered_again_
			{
				/// <summary>
				/// The outer name ends mid-sentence and continues in be_triggered_again_, so the
				/// path to Dflt runs through both classes.
				/// </summary>
				public static readonly StrID_S Dflt = new StrID_S(5630, 0);
			}
		}

		public static class Create_Reference_Pattern_Failed
		{
			public static readonly StrID_F PatternMatch = new StrID_F(5631, 0, 1);
		}

		public static class Please_make_sure_that_you_are_snapping_the_reference_pattern_on_a_good_part_and_that_all_registrations_
		{
			public static class and_orientations_this_Pattern_Match_orientation_depends_on_are_configured_and_have_succeeded_
			{
				/// <summary>
				/// Same split as above: the field sits two levels down, under the outer class and
				/// and_orientations_..., and neither outer level holds a field.
				/// </summary>
				public static readonly StrID_S Dflt = new StrID_S(5632, 0);
			}
		}

		public static class Do_you_want_to_go_offline_
		{
			public static readonly StrID_S Dflt = new StrID_S(5633, 0);
		}

		public static class L_a_b_
		{
			public static readonly StrID_F CIEStar = new StrID_F(5634, 0, 1);
		}

		public static class L_C_h
		{
			public static readonly StrID_F CIEStar = new StrID_F(5635, 0, 1);
		}

		public static class Luminance
		{
			public static readonly StrID_F CIE = new StrID_F(5636, 0, 1);
		}

		public static class Chroma
		{
			public static readonly StrID_F CIE = new StrID_F(5637, 0, 1);
		}

		public static class Hue
		{
			public static readonly StrID_F CIE = new StrID_F(5638, 0, 1);
		}

		public static class L_
		{
			/// <summary>
			/// Takes 5640; 5639 is skipped after Hue at 5638.
			/// </summary>
			public static readonly StrID_F CIEStar = new StrID_F(5640, 0, 1);
		}

		public static class a_
		{
			public static readonly StrID_F CIEStar = new StrID_F(5641, 0, 1);
		}

		public static class b_
		{
			public static readonly StrID_F CIEStar = new StrID_F(5642, 0, 1);
		}

		public static class Gold_Standard_L_a_b_
		{
			public static readonly StrID_F Dflt = new StrID_F(5643, 0);
		}

		/// <summary>
		/// Gold_Standard_L_a_b_ (5643) and Gold_Standard_L_C_h (5644) differ only in their suffix,
		/// and both are separate from plain Gold_Standard at 5660.
		/// </summary>
		public static class Gold_Standard_L_C_h
		{
			public static readonly StrID_F Dflt = new StrID_F(5644, 0);
		}

		public static class This_enables_the_Delta_E_color_check_testing_for_differences_in_color_saturation_and_lightness_from_the_
		{
			public static class learned_sample_that_just_exceed_human_perception_
			{
				public static readonly StrID_S Dflt = new StrID_S(5645, 0);
			}
		}

		public static class This_enables_the_Luminance_check_L_in_the_CIE_L_a_b_or_L_C_h_color_spaces_testing_if_any_color_is_much_
		{
			public static class darker_or_lighter_than_for_the_learned_sample_
			{
				public static readonly StrID_S Dflt = new StrID_S(5646, 0);
			}
		}

		public static class This_enables_the_Chroma_color_check_C_in_the_CIE_L_C_h_color_space_testing_if_any_color_is_much_more_
		{
			public static class or_much_less_saturated_than_for_the_learned_sample_
			{
				public static readonly StrID_S Dflt = new StrID_S(5647, 0);
			}
		}

		public static class This_enables_the_Hue_color_check_h_in_the_CIE_L_C_h_color_space_testing_if_the_average_color_in_any_histogram_
		{
			public static class bin_differs_perceptibly_in_hue_from_the_learned_sample_
			{
				public static readonly StrID_S Dflt = new StrID_S(5648, 0);
			}
		}

		public static class Delta_E_Limit
		{
			public static readonly StrID_F Dflt = new StrID_F(5649, 0);
		}

		public static class CIE_Delta_E_E_is_a_measure_of_perceived_difference_from_a_given_color_lightness_and_saturation_Delta_
		{
			public static class E_values_below_a_certain_value_cannot_be_perceived_as_different_by_the_human_eye_Set_the_lower_limit_
			{
				public static class to_fail_the_inspection_when_Delta_E_for_any_bin_in_the_learned_histogram_is_above_this_threshold_i_e_
				{
					public static class when_the_difference_in_appearance_from_the_learned_good_parts_becomes_noticable_
					{
						/// <summary>
						/// The deepest nesting here, four classes below Str, so the path to this
						/// Dflt names all four in order; none of the intermediate classes holds a
						/// field.
						/// </summary>
						public static readonly StrID_S Dflt = new StrID_S(5650, 0);
					}
				}
			}
		}

		public static class Luminance_Deviation_Limits
		{
			public static readonly StrID_F Dflt = new StrID_F(5651, 0);
		}

		public static class Luminance_L_in_CIE_L_a_b_or_L_C_h_color_spaces_is_a_measure_of_lightness_Set_the_lower_limit_to_fail_
		{
			public static class when_the_color_is_too_dark_the_upper_limit_to_fail_when_the_color_is_too_light_compared_to_the_learned_sample_
			{
				public static readonly StrID_S Dflt = new StrID_S(5652, 0);
			}
		}

		public static class Chroma_Deviation_Limits
		{
			public static readonly StrID_F Dflt = new StrID_F(5653, 0);
		}

		public static class Chroma_Chrominance_C_in_the_CIE_L_C_h_color_space_is_a_measure_of_saturation_Set_the_lower_limit_to_fail_
		{
			public static class when_the_color_is_much_less_saturated_than_the_learned_sample_the_upper_limit_to_fail_when_it_s_much_
			{
				public static class more_saturated_
				{
					/// <summary>
					/// Three levels of classes carry this name, and only the innermost,
					/// more_saturated_, holds the field 5654.
					/// </summary>
					public static readonly StrID_S Dflt = new StrID_S(5654, 0);
				}
			}
		}

		public static class Hue_Deviation_Limit
		{
			public static readonly StrID_F Dflt = new StrID_F(5655, 0);
		}

		public static class Hue_h_in_the_CIE_L_C_h_color_space_identifies_a_particular_color_such_as_red_or_violet_or_in_between_
		{
			public static class Set_the_limit_to_fail_when_the_average_color_in_a_histogram_bin_differs_perceptibly_from_the_learned_sample_
			{
				public static readonly StrID_S Dflt = new StrID_S(5656, 0);
			}
		}

		public static class Luminance_Deviation
		{
			/// <summary>
			/// Luminance_Deviation (5657) and Luminance_Deviation_Limits (5651) are distinct
			/// entries, as are the Chroma and Hue pairs, so dropping _Limits or _Limit silently
			/// selects another number.
			/// </summary>
			public static readonly StrID_F Dflt = new StrID_F(5657, 0);
		}

		public static class Chroma_Deviation
		{
			public static readonly StrID_F Dflt = new StrID_F(5658, 0);
		}

		public static class Hue_Deviation
		{
			public static readonly StrID_F Dflt = new StrID_F(5659, 0);
		}

		public static class Gold_Standard
		{
			public static readonly StrID_F Dflt = new StrID_F(5660, 0);
		}

		public static class Custom_Color
		{
			public static readonly StrID_F Dflt = new StrID_F(5661, 0);
		}

		public static class Add_Custom_Color
		{
			public static readonly StrID_F Command = new StrID_F(5662, 0, 1);
		}

		public static class Edit_Custom_Color
		{
			public static readonly StrID_F Command = new StrID_F(5663, 0, 1);
		}

		public static class Delete_Custom_Color
		{
			public static readonly StrID_F Command = new StrID_F(5664, 0, 1);
		}

		public static class Are_you_sure_you_want_to_delete_the_custom_color_R0_
		{
			/// <summary>
			/// One R0 token in the name, so the second argument is 1 with a Dflt field and no third
			/// argument.
			/// </summary>
			public static readonly StrID_S Dflt = new StrID_S(5665, 1);
		}

		public static class No_Color_Selected
		{
			public static readonly StrID_F DialogTitle = new StrID_F(5666, 0, 1);
		}

		public static class You_cannot_edit_a_color_until_you_select_one_of_the_custom_colors_
		{
			public static readonly StrID_S Dflt = new StrID_S(5667, 0);
		}

		public static class You_cannot_delete_a_color_until_you_select_one_of_the_custom_colors_
		{
			public static readonly StrID_S Dflt = new StrID_S(5668, 0);
		}

		public static class No_Custom_Color_Selected
		{
			/// <summary>
			/// No_Color_Selected (5666) and No_Custom_Color_Selected (5669) both expose
			/// DialogTitle, and only the class name tells them apart.
			/// </summary>
			public static readonly StrID_F DialogTitle = new StrID_F(5669, 0, 1);
		}

		public static class Too_Many_Custom_Colors
		{
			public static readonly StrID_F DialogTitle = new StrID_F(5670, 0, 1);
		}

		public static class You_have_already_setup_the_maximum_number_of_custom_colors_
		{
			public static readonly StrID_S Dflt = new StrID_S(5671, 0);
		}

		public static class You_must_first_select_a_color_from_the_Part_View_graph_
		{
			public static readonly StrID_S Dflt = new StrID_S(5672, 0);
		}

		public static class Adds_the_currently_selected_color_to_the_custom_colors_
		{
			public static readonly StrID_S Dflt = new StrID_S(5673, 0);
		}

		public static class Edits_the_currently_selected_custom_color_
		{
			public static readonly StrID_S Dflt = new StrID_S(5674, 0);
		}

		public static class Deletes_the_currently_selected_custom_color_
		{
			public static readonly StrID_S Dflt = new StrID_S(5675, 0);
		}

		public static class Delta_E_Information
		{
			public static readonly StrID_F Dflt = new StrID_F(5676, 0);
		}

		public static class Custom_Color_R0
		{
			/// <summary>
			/// The last entry, 5677, matches the upper number in the path; its one R0 token gives
			/// 1, and the non-Dflt name DefaultName adds the third argument 1.
			/// </summary>
			public static readonly StrID_F DefaultName = new StrID_F(5677, 1, 1);
		}

	}
}

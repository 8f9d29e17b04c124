/*
 * Gives every text entry a fixed numeric identity by building one StrID_S, StrID_F or StrID_Symbol
 * object per field, with the entry's wording standing as the name of a nested static class.
 * Callers reach an entry as Str.ClassName.FieldName and never handle the numbers themselves. Each
 * constructor call takes an identifier and a count, and fields other than Dflt also take a third
 * number. That third number lets two fields of one class share an identifier. The only state is
 * these readonly fields, so no call order is needed beyond the runtime initializing each nested
 * class before its field is read.
 */
namespace Selmerix.Localization {
	/// <summary>
	/// Class <c>Str</c> provides an enumeration of text displayed by the 
	/// product, for the purpose of localization into other languages.
	/// </summary>
	public static partial class Str {
		/// <summary>
		/// This is the two-argument form: 6697 is the entry's identifier and 0 is the second
		/// argument. Every field named Dflt here uses this form. The field is static readonly, so
		/// the nested class's initializer assigns it once and nothing can replace it afterwards.
		/// </summary>
		public static class Use_4096_samples_ { public static readonly StrID_S Dflt = new StrID_S(6697, 0); }
		public static class Use_8192_samples_ { public static readonly StrID_S Dflt = new StrID_S(6698, 0); }
		/// <summary>
		/// This is the three-argument form. Every field here whose name is not Dflt passes a third
		/// argument. It is 1 for a class's only or first field and 2 for a second field that reuses
		/// the same identifier, as PDX_Driven shows below.
		/// </summary>
		public static class Updating_the_diverter_PLC_ { public static readonly StrID_S Progress = new StrID_S(6699, 0, 1); }
		/// <summary>
		/// StrID_F and StrID_S entries share one rising sequence of identifiers rather than
		/// separate ranges, so 6699 is a StrID_S and the very next number, 6700, is a StrID_F. The
		/// constructed type, not the number, tells the two kinds apart.
		/// </summary>
		public static class Ultra_I_O_Rejector { public static readonly StrID_F Dflt = new StrID_F(6700, 0); }
		public static class Update { public static readonly StrID_F Command = new StrID_F(6701, 0, 1); }
		public static class Disabled_hardware_devices_are_shown_in_white_on_red_ { public static readonly StrID_S Dflt = new StrID_S(6702, 0); }
		public static class Missing_and_disabled_hardware_devices_are_shown_in_orange_on_red_ { public static readonly StrID_S Dflt = new StrID_S(6703, 0); }
		/// <summary>
		/// The name holds no numbered R marker, so the second argument is 0, as with every other
		/// plain sentence entry here.
		/// </summary>
		public static class The_master_and_slave_must_have_the_same_correlation_forwarding_mode_ { public static readonly StrID_S Dflt = new StrID_S(6704, 0); }
		public static class User_s_Manual { public static readonly StrID_F Dflt = new StrID_F(6705, 0); }
		public static class Standard_Operating_Procedures { public static readonly StrID_F Dflt = new StrID_F(6706, 0); }
		/// <summary>
		/// The second argument matches the count of numbered R markers in the class name, and that
		/// holds for every entry here. Slave_R0_ has one marker and passes 1. An entry with R0 and
		/// R1 passes 2, and one with R0, R1 and R2 passes 3.
		/// </summary>
		public static class Slave_R0_ { public static readonly StrID_F CorrelationForwarding = new StrID_F(6707, 1, 1); }
		/// <summary>
		/// This entry uses the same arguments as Slave_R0_ just above apart from its identifier,
		/// 6708.
		/// </summary>
		public static class Master_R0_ { public static readonly StrID_F CorrelationForwarding = new StrID_F(6708, 1, 1); }
		/// <summary>
		/// Both fields use identifier 6710 and differ only in the third argument: 1 for
		/// CorrelationForwardingSlave and 2 for CorrelationForwardingMaster. When editing either
		/// one, keep that third argument distinct.
		/// </summary>
		public static class PDX_Driven {
			public static readonly StrID_F CorrelationForwardingSlave = new StrID_F(6710, 0, 1);
			public static readonly StrID_F CorrelationForwardingMaster = new StrID_F(6710, 0, 2);
		}
		/// <summary>
		/// Volts, V, Volts_DC_ and VDC have related wording but are four separate entries, 6713 to
		/// 6716, each with its own field name and identifier.
		/// </summary>
		public static class Volts { public static readonly StrID_F ElectricalUnit = new StrID_F(6713, 0, 1); }
		public static class V { public static readonly StrID_F Voltage = new StrID_F(6714, 0, 1); }
		public static class Volts_DC_ { public static readonly StrID_F DirectCurrent = new StrID_F(6715, 0, 1); }
		public static class VDC { public static readonly StrID_F VoltsDC = new StrID_F(6716, 0, 1); }
		/// <summary>
		/// milliamperes is a Dflt entry, while milliamps and mA carry the fields ElectricalCurrent
		/// and Milliamperes. All three have their own identifiers, 6717 to 6719.
		/// </summary>
		public static class milliamperes { public static readonly StrID_F Dflt = new StrID_F(6717, 0); }
		public static class milliamps { public static readonly StrID_F ElectricalCurrent = new StrID_F(6718, 0, 1); }
		public static class mA { public static readonly StrID_F Milliamperes = new StrID_F(6719, 0, 1); }
		public static class Peak { public static readonly StrID_F Signal = new StrID_F(6720, 0, 1); }
		/// <summary>
		/// Entries from 6721 through 6736 are named for SIM module actions and their messages. An
		/// action and the message that follows it are separate entries of different types, for
		/// example Rename_SIM at 6728 as a StrID_F and SIM_renamed_ at 6729 as a StrID_S.
		/// </summary>
		public static class SIM_Module { public static readonly StrID_F Dflt = new StrID_F(6721, 0); }
		public static class SIM_Menu { public static readonly StrID_F Dflt = new StrID_F(6722, 0); }
		public static class Edit_SIM { public static readonly StrID_F Dflt = new StrID_F(6723, 0); }
		public static class Assign_SIM { public static readonly StrID_F Dflt = new StrID_F(6724, 0); }
		public static class SIM_assignment_changed_ { public static readonly StrID_S Dflt = new StrID_S(6725, 0); }
		public static class Unassign_SIM { public static readonly StrID_F Dflt = new StrID_F(6726, 0); }
		public static class SIM_is_now_unassigned_ { public static readonly StrID_S Dflt = new StrID_S(6727, 0); }
		public static class Rename_SIM { public static readonly StrID_F Dflt = new StrID_F(6728, 0); }
		public static class SIM_renamed_ { public static readonly StrID_S Dflt = new StrID_S(6729, 0); }
		public static class Swap_SIM { public static readonly StrID_F Dflt = new StrID_F(6730, 0); }
		public static class Click_on_the_other_SIM_module_to_complete_the_swap_ { public static readonly StrID_S Dflt = new StrID_S(6731, 0); }
		public static class Cancel_Swap { public static readonly StrID_F Dflt = new StrID_F(6732, 0); }
		public static class Swap_cancelled_ { public static readonly StrID_S Dflt = new StrID_S(6733, 0); }
		/// <summary>
		/// This field is named Dflt yet passes 1 as its count, matching the single R0 in SIM_R0. A
		/// Dflt name therefore sets the argument form, not a count of 0.
		/// </summary>
		public static class SIM_R0 { public static readonly StrID_F Dflt = new StrID_F(6734, 1); }
		public static class Use_the_buttons_below_or_click_on_items_in_the_list_to_the_left_to_configure_the_system_ { public static readonly StrID_S Dflt = new StrID_S(6735, 0); }
		public static class Select_the_device_to_use_as_this_SIM_module_ { public static readonly StrID_S Dflt = new StrID_S(6736, 0); }
		public static class Not_a_Monochrome_Camera { public static readonly StrID_F Dflt = new StrID_F(6737, 0); }
		public static class Not_a_Color_Camera { public static readonly StrID_F Dflt = new StrID_F(6738, 0); }
		public static class Not_a_SIM_Module { public static readonly StrID_F Dflt = new StrID_F(6739, 0); }
		public static class Not_a_Gateway { public static readonly StrID_F Network = new StrID_F(6740, 0, 1); }
		public static class Not_a_Servo_Device { public static readonly StrID_F Dflt = new StrID_F(6741, 0); }
		public static class Not_a_PDN_IO_Device { public static readonly StrID_F Dflt = new StrID_F(6742, 0); }
		/// <summary>
		/// This entry matches one R0 marker with a count of 1. The Not_a_... entries just above it
		/// carry no marker and pass 0.
		/// </summary>
		public static class Not_a_device_of_type_R0_ { public static readonly StrID_S Dflt = new StrID_S(6743, 1); }
		public static class No_devices_of_this_type_are_available_ { public static readonly StrID_S Dflt = new StrID_S(6744, 0); }
		public static class Can_t_assign_this_camera_since_it_s_of_the_wrong_type_ { public static readonly StrID_S Dflt = new StrID_S(6745, 0); }
		public static class Saving_changes_requires_permission_ { public static readonly StrID_S Dflt = new StrID_S(6746, 0); }
		public static class Color_Contrast_Sensor { public static readonly StrID_F Dflt = new StrID_F(6747, 0); }
		public static class Closure_Liner_Sensor { public static readonly StrID_F Dflt = new StrID_F(6748, 0); }
		public static class SIM_Module_Wizard { public static readonly StrID_F Dflt = new StrID_F(6749, 0); }
		public static class Sensor_Configuration { public static readonly StrID_F Dflt = new StrID_F(6750, 0); }
		public static class SIM_Module_Configuration { public static readonly StrID_F Dflt = new StrID_F(6751, 0); }
		public static class Input_Channel { public static readonly StrID_F ElectronicSignal = new StrID_F(6752, 0, 1); }
		public static class Analog_sensor_input { public static readonly StrID_F InputChannel = new StrID_F(6753, 0, 1); }
		public static class Discrete_sensor_input { public static readonly StrID_F InputChannel = new StrID_F(6754, 0, 1); }
		public static class Processing_Mode { public static readonly StrID_F SignalStatistics = new StrID_F(6755, 0, 1); }
		public static class Configuration_for_SIM_sensor_R0_changed_ { public static readonly StrID_S Dflt = new StrID_S(6756, 1); }
		/// <summary>
		/// The two markers R0 and R1 give a count of 2. The neighbouring processing-mode entry
		/// follows the same pattern.
		/// </summary>
		public static class SIM_input_channel_changed_from_R0_to_R1_ { public static readonly StrID_S Dflt = new StrID_S(6757, 2); }
		public static class SIM_processing_mode_changed_from_R0_to_R1_ { public static readonly StrID_S Dflt = new StrID_S(6758, 2); }
		public static class SIM_Sensor_Data { public static readonly StrID_F Dflt = new StrID_F(6759, 0); }
		public static class A_D_Signal { public static readonly StrID_F AnalogDigital = new StrID_F(6760, 0, 1); }
		public static class A_D_Signal_Threshold { public static readonly StrID_F AnalogDigital = new StrID_F(6761, 0, 1); }
		public static class Signal_widths_are_in_encoder_ticks_ { public static readonly StrID_S Electronic = new StrID_S(6762, 0, 1); }
		public static class Signal_widths_are_in_milliseconds_ { public static readonly StrID_S Electronic = new StrID_S(6763, 0, 1); }
		/// <summary>
		/// The identifier 6765 comes right after 6763. Identifiers rise down the list but are not
		/// consecutive, so the next number cannot be worked out by counting entries.
		/// </summary>
		public static class No_A_D_signal_detected_ { public static readonly StrID_S AnalogDigital = new StrID_S(6765, 0, 1); }
		public static class Use_Local_Part_Detect { public static readonly StrID_F SensorProvided = new StrID_F(6766, 0, 1); }
		public static class Local_Part_Detect_Signal { public static readonly StrID_F SensorProvided = new StrID_F(6767, 0, 1); }
		public static class No_Local_Part_Detect_signal_detected_ { public static readonly StrID_S SensorProvided = new StrID_S(6768, 0, 1); }
		public static class Acquisition_Zone { public static readonly StrID_F SIM = new StrID_F(6769, 0, 1); }
		public static class Acquisition_Zone_Width { public static readonly StrID_F SIM = new StrID_F(6770, 0, 1); }
		public static class AZW { public static readonly StrID_F SIMAcquisitionZone = new StrID_F(6771, 0, 1); }
		public static class _percent_AZW { public static readonly StrID_F SIMAcquisitionZone = new StrID_F(6772, 0, 1); }
		public static class Processing_Zone { public static readonly StrID_F SIM = new StrID_F(6773, 0, 1); }
		public static class Processing_Zone_Width { public static readonly StrID_F SIM = new StrID_F(6774, 0, 1); }
		/// <summary>
		/// The two markers give a second argument of 2, and the single SIM field gives a third
		/// argument of 1. The two values are set independently of each other.
		/// </summary>
		public static class Acquisition_zone_width_R0_is_greater_than_the_local_part_detect_signal_width_R1_ { public static readonly StrID_S SIM = new StrID_S(6775, 2, 1); }
		/// <summary>
		/// Even a short label carries a count: R0_ms has one marker, so it passes 1 as its second
		/// argument.
		/// </summary>
		public static class R0_ms { public static readonly StrID_F Milliseconds = new StrID_F(6776, 1, 1); }
		public static class This_can_cause_acquisition_errors_when_processing_parts_ { public static readonly StrID_S Dflt = new StrID_S(6777, 0); }
		public static class Are_you_sure_you_want_to_save_these_values_ { public static readonly StrID_S Dflt = new StrID_S(6778, 0); }
		public static class Settings_for_SIM_sensor_R0_changed_ { public static readonly StrID_S Dflt = new StrID_S(6779, 1); }
		/// <summary>
		/// The encoder-ticks and milliseconds variants, 6780 and 6781, are separate entries, each
		/// passing 1 for its single R0.
		/// </summary>
		public static class Acquisition_zone_width_changed_to_R0_encoder_ticks_ { public static readonly StrID_S SIM = new StrID_S(6780, 1, 1); }
		public static class Acquisition_zone_width_changed_to_R0_milliseconds_ { public static readonly StrID_S SIM = new StrID_S(6781, 1, 1); }
		public static class Processing_zone_width_changed_to_R0_percent_of_acquisition_zone_width_ { public static readonly StrID_S SIM = new StrID_S(6782, 1, 1); }
		public static class SIM_module_changed_to_using_its_own_local_part_detect_ { public static readonly StrID_S Dflt = new StrID_S(6783, 0); }
		public static class SIM_module_changed_to_not_using_its_own_local_part_detect_ { public static readonly StrID_S Dflt = new StrID_S(6784, 0); }
		public static class Excessive_part_rate_Process_individual_products_ { public static readonly StrID_S Dflt = new StrID_S(6785, 0); }
		public static class E_Ticks { public static readonly StrID_F EncoderTicks = new StrID_F(6786, 0, 1); }
		public static class Clear_Data { public static readonly StrID_F Command = new StrID_F(6787, 0, 1); }
		/// <summary>
		/// The identifier 6789 follows 6787 directly, so once again the order rises but skips
		/// numbers.
		/// </summary>
		public static class Show_Alternate_Setup { public static readonly StrID_F Option = new StrID_F(6789, 0, 1); }
		public static class Alternate_Calibration { public static readonly StrID_F CommandButton = new StrID_F(6790, 0, 1); }
		public static class Pockets { public static readonly StrID_F Unit = new StrID_F(6791, 0, 1); }
		/// <summary>
		/// The leading underscore comes before R0 in the name. The count is still 2 for R0 and R1,
		/// and the third argument is 1.
		/// </summary>
		public static class _R0_on_Lane_R1_ { public static readonly StrID_S SensorOnLane = new StrID_S(6792, 2, 1); }
		public static class Distance_Slave_to_Master { public static readonly StrID_F Correlation = new StrID_F(6793, 0, 1); }
		public static class Slave_Sensor { public static readonly StrID_F Correlation = new StrID_F(6794, 0, 1); }
		public static class Master_Sensor { public static readonly StrID_F Correlation = new StrID_F(6795, 0, 1); }
		public static class Select_the_items_under_servo_control_in_this_lane_ { public static readonly StrID_S Dflt = new StrID_S(6796, 0); }
		public static class Servo_Profile { public static readonly StrID_F SettingsCaption = new StrID_F(6797, 0, 1); }
		/// <summary>
		/// Two fields share identifier 6798 and differ only in the third argument: 1 for
		/// ApplicationType and 2 for TunnelType.
		/// </summary>
		public static class Fill_Height_Cap_Placement {
			public static readonly StrID_F ApplicationType = new StrID_F(6798, 0, 1);
			public static readonly StrID_F TunnelType = new StrID_F(6798, 0, 2);
		}
		public static class Customized_Profile { public static readonly StrID_F ServoProfile = new StrID_F(6799, 0, 1); }
		public static class Lift_and_Rails { public static readonly StrID_F ServoProfile = new StrID_F(6800, 0, 1); }
		public static class Other_Tunnels { public static readonly StrID_F InspectionModuleGroup = new StrID_F(6801, 0, 1); }
		public static class CPE_or_CPX_Lift { public static readonly StrID_F ServoTunnelGroup = new StrID_F(6802, 0, 1); }
		public static class CPEE_dual_Lift { public static readonly StrID_F ServoTunnelGroup = new StrID_F(6803, 0, 1); }
		public static class Adjust_Motorized_Positions { public static readonly StrID_F DialogCommand = new StrID_F(6804, 0, 1); }
		/// <summary>
		/// Initializing_Positions is built as a StrID_F, while Returning_to_Home_Positions_ on the
		/// next line is a StrID_S. Both carry a motorized-progress field, so the constructed type
		/// varies even within one group.
		/// </summary>
		public static class Initializing_Positions { public static readonly StrID_F MotorizedProgressMessage = new StrID_F(6805, 0, 1); }
		public static class Returning_to_Home_Positions_ { public static readonly StrID_S MotorizedProgress = new StrID_S(6806, 0, 1); }
		public static class Current_Position { public static readonly StrID_F Motorized = new StrID_F(6807, 0, 1); }
		public static class Could_not_find_home_position_ { public static readonly StrID_S Motorized = new StrID_S(6808, 0, 1); }
		public static class Motor_Overload_ { public static readonly StrID_S Servo = new StrID_S(6809, 0, 1); }
		public static class Sets_the_distance_between_the_module_and_the_conveyor_to_match_the_part_height_ { public static readonly StrID_S Dflt = new StrID_S(6810, 0); }
		public static class Move_Up { public static readonly StrID_F Motorized = new StrID_F(6811, 0, 1); }
		public static class Move_Down { public static readonly StrID_F Motorized = new StrID_F(6812, 0, 1); }
		public static class Compare { public static readonly StrID_F MassInspection = new StrID_F(6813, 0, 1); }
		public static class Is_of_this_failure_type_ { public static readonly StrID_S ClassifyFailure = new StrID_S(6814, 0, 1); }
		public static class Outside_Limits_Defect_ { public static readonly StrID_F AngleDetectionMode = new StrID_F(6815, 0, 1); }
		public static class The_inspection_fails_when_the_measured_angle_lies_outside_of_the_limits_ { public static readonly StrID_S Dflt = new StrID_S(6816, 0); }
		public static class Inside_Limits_Detection_ { public static readonly StrID_F AngleDetectionMode = new StrID_F(6817, 0, 1); }
		public static class The_inspection_fails_when_the_measured_angle_lies_inside_the_limits_May_be_used_to_detect_given_angles_ { public static readonly StrID_S Dflt = new StrID_S(6818, 0); }
		public static class Angle_Inside_Detection_Zone { public static readonly StrID_F Dflt = new StrID_F(6819, 0); }
		public static class Angle_is_getting_close_to_the_detection_zone_ { public static readonly StrID_S Dflt = new StrID_S(6820, 0); }
		public static class Getting_Close_Warning_ { public static readonly StrID_F ClassifyFailure = new StrID_F(6821, 0, 1); }
		public static class Firmware_is_out_of_date_and_automatic_firmware_upgrades_are_disabled_ { public static readonly StrID_S Dflt = new StrID_S(6822, 0); }
		public static class Device { public static readonly StrID_F Caption = new StrID_F(6823, 0, 1); }
		public static class Mass_Controller { public static readonly StrID_F DeviceType = new StrID_F(6824, 0, 1); }
		public static class Obsolete_Firmware_In_Use_ { public static readonly StrID_S Dflt = new StrID_S(6825, 0); }
		/// <summary>
		/// Entries from 6826 through 6837 are named for drive handling. The status entries use
		/// StrID_F, and the sentence entries that name a drive use StrID_S with a count of 1 or 2.
		/// </summary>
		public static class Capacity { public static readonly StrID_F HardDrive = new StrID_F(6826, 0, 1); }
		public static class R0_MB { public static readonly StrID_F Megabytes = new StrID_F(6827, 1, 1); }
		public static class Attach_Drive { public static readonly StrID_F HardDrive = new StrID_F(6828, 0, 1); }
		public static class Detach_Drive { public static readonly StrID_F HardDrive = new StrID_F(6829, 0, 1); }
		public static class Erase_Drive { public static readonly StrID_F HardDrive = new StrID_F(6830, 0, 1); }
		public static class Drive_Has_Been_Attached { public static readonly StrID_F HardDriveStatus = new StrID_F(6831, 0, 1); }
		public static class Drive_Has_Been_Detached { public static readonly StrID_F HardDriveStatus = new StrID_F(6832, 0, 1); }
		public static class Drive_Not_Detached { public static readonly StrID_F HardDriveStatus = new StrID_F(6833, 0, 1); }
		public static class Drive_R0_has_been_removed_from_the_system_ { public static readonly StrID_S Dflt = new StrID_S(6834, 1); }
		public static class Drive_R0_could_not_be_removed_from_the_system_ { public static readonly StrID_S Dflt = new StrID_S(6835, 1); }
		/// <summary>
		/// The drive and volume markers, R0 and R1, give a count of 2.
		/// </summary>
		public static class Drive_R0_is_assigned_to_volume_R1_ { public static readonly StrID_S Dflt = new StrID_S(6836, 2); }
		public static class A_drive_volume_with_label_R0_could_not_be_found_ { public static readonly StrID_S Dflt = new StrID_S(6837, 1); }
		public static class Shift { public static readonly StrID_F WorkShift = new StrID_F(6838, 0, 1); }
		public static class Error_Limit { public static readonly StrID_F MaxCount = new StrID_F(6839, 0, 1); }
		public static class Save_Every_Image { public static readonly StrID_F Feature = new StrID_F(6841, 0, 1); }
		public static class Error_Saving_Images { public static readonly StrID_F Caption = new StrID_F(6842, 0, 1); }
		/// <summary>
		/// R0, R1 and R2 give a count of 3, the highest in the list.
		/// </summary>
		public static class Error_saving_every_image_R0_saved_R1_lost_including_last_R2_ { public static readonly StrID_S Dflt = new StrID_S(6843, 3); }
		public static class No_clusters_were_found_ { public static readonly StrID_S Feature = new StrID_S(6845, 0, 1); }
		public static class No_pixels_were_found_that_meet_the_criteria_ { public static readonly StrID_S Feature = new StrID_S(6846, 0, 1); }
		public static class Sensor_Width { public static readonly StrID_F Dflt = new StrID_F(6847, 0); }
		public static class Sensor_Height { public static readonly StrID_F Dflt = new StrID_F(6848, 0); }
		/// <summary>
		/// A C# identifier cannot begin with a digit, so each fixed time-interval name starts with
		/// an underscore. All of these pass a count of 0.
		/// </summary>
		public static class _1_Minute { public static readonly StrID_F TimeInterval = new StrID_F(6849, 0, 1); }
		public static class _2_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6850, 0, 1); }
		public static class _3_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6851, 0, 1); }
		public static class _4_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6852, 0, 1); }
		public static class _5_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6853, 0, 1); }
		public static class _10_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6854, 0, 1); }
		public static class _15_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6855, 0, 1); }
		public static class _20_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6856, 0, 1); }
		public static class _25_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6857, 0, 1); }
		public static class _30_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6858, 0, 1); }
		/// <summary>
		/// R0_Minutes sits beside the fixed intervals from _1_Minute to _30_Minutes with the same
		/// TimeInterval field name. Its single marker gives a count of 1.
		/// </summary>
		public static class R0_Minutes { public static readonly StrID_F TimeInterval = new StrID_F(6859, 1, 1); }
		public static class Displayed_Time_Span { public static readonly StrID_F Dflt = new StrID_F(6860, 0); }
		public static class Correlation_Sequence { public static readonly StrID_F Dflt = new StrID_F(6861, 0); }
		/// <summary>
		/// Entries from 6861 through 6899 are named for the correlation sequence display, and most
		/// of them carry a correlation-related field name in the three-argument form.
		/// </summary>
		public static class Gap { public static readonly StrID_F Correlation = new StrID_F(6862, 0, 1); }
		public static class Duplicate { public static readonly StrID_F Correlation = new StrID_F(6863, 0, 1); }
		public static class Added_Duplicate_ { public static readonly StrID_F Correlation = new StrID_F(6864, 0, 1); }
		public static class Unexpected_Correlation { public static readonly StrID_F Dflt = new StrID_F(6866, 0); }
		public static class Unexpected { public static readonly StrID_F Correlation = new StrID_F(6867, 0, 1); }
		public static class Gap_Expected { public static readonly StrID_F Correlation = new StrID_F(6868, 0, 1); }
		/// <summary>
		/// R0X has one marker and passes 1, the same as the other short marker-bearing labels.
		/// </summary>
		public static class R0X { public static readonly StrID_F Multiplicity = new StrID_F(6869, 1, 1); }
		public static class Duplicate_After { public static readonly StrID_F Correlation = new StrID_F(6870, 0, 1); }
		public static class Added_After { public static readonly StrID_F Correlation = new StrID_F(6871, 0, 1); }
		public static class Correlation_was_reset_ { public static readonly StrID_S Dflt = new StrID_S(6872, 0); }
		public static class Part_Added { public static readonly StrID_F ManufacuredPart = new StrID_F(6873, 0, 1); }
		public static class Current { public static readonly StrID_F CorrelationValue = new StrID_F(6874, 0, 1); }
		public static class State { public static readonly StrID_F CorrelationInSequence = new StrID_F(6877, 0, 1); }
		public static class Duplicate_Gap { public static readonly StrID_F Correlation = new StrID_F(6878, 0, 1); }
		public static class Added_Gap { public static readonly StrID_F Correlation = new StrID_F(6879, 0, 1); }
		public static class None_Displayed { public static readonly StrID_F CorrelationDuplicateOrGap = new StrID_F(6880, 0, 1); }
		public static class Select_Next { public static readonly StrID_F CorrelationGapOrDuplicate = new StrID_F(6881, 0, 1); }
		public static class Gaps_and_duplicates_are_for_demonstration_ { public static readonly StrID_S Correlation = new StrID_S(6882, 0, 1); }
		public static class Show_Sequence { public static readonly StrID_F Correlation = new StrID_F(6883, 0, 1); }
		public static class Part_ID { public static readonly StrID_F Manufactured = new StrID_F(6884, 0, 1); }
		/// <summary>
		/// The legend entries are StrID_S values under the fields Legend or CorrelationLegend, at
		/// 6885 through 6892. Each is a plain sentence with a count of 0.
		/// </summary>
		public static class Normal_correlation_ { public static readonly StrID_S Legend = new StrID_S(6885, 0, 1); }
		public static class A_gap_in_correlation_ { public static readonly StrID_S Legend = new StrID_S(6886, 0, 1); }
		public static class A_duplicate_in_correlation_ { public static readonly StrID_S Legend = new StrID_S(6887, 0, 1); }
		public static class A_part_may_have_been_removed_ { public static readonly StrID_S CorrelationLegend = new StrID_S(6888, 0, 1); }
		public static class A_part_may_have_been_added_ { public static readonly StrID_S CorrelationLegend = new StrID_S(6889, 0, 1); }
		public static class A_marker_every_10_parts_ { public static readonly StrID_S CorrelationLegend = new StrID_S(6890, 0, 1); }
		public static class Points_to_the_last_part_that_arrived_ { public static readonly StrID_S CorrelationLegend = new StrID_S(6891, 0, 1); }
		public static class Highlights_the_selected_part_ { public static readonly StrID_S CorrelationLegend = new StrID_S(6892, 0, 1); }
		/// <summary>
		/// This field is a StrID_F named Dflt with a count of 1, matching its R0. It is another
		/// case where Dflt and a nonzero count appear together.
		/// </summary>
		public static class Last_Part_at_Sensor_R0_ { public static readonly StrID_F Dflt = new StrID_F(6893, 1); }
		public static class Show_List { public static readonly StrID_F Dflt = new StrID_F(6894, 0); }
		public static class Go_to_list { public static readonly StrID_F Dflt = new StrID_F(6895, 0); }
		public static class Flow_Direction { public static readonly StrID_F PartAnimation = new StrID_F(6896, 0, 1); }
		public static class Avg_Rate { public static readonly StrID_F PartRate = new StrID_F(6897, 0, 1); }
		public static class Max_Rate { public static readonly StrID_F PartRate = new StrID_F(6898, 0, 1); }
		public static class Items_on_Screen { public static readonly StrID_F Count = new StrID_F(6899, 0, 1); }
		public static class Used_By { public static readonly StrID_F MachinePartByInspection = new StrID_F(6902, 0, 1); }
		/// <summary>
		/// Identifier 6903 is used twice, told apart by the third argument: 1 for ColorDot and 2
		/// for Correlation.
		/// </summary>
		public static class Displayed_As {
			public static readonly StrID_F ColorDot = new StrID_F(6903, 0, 1);
			public static readonly StrID_F Correlation = new StrID_F(6903, 0, 2);
		}
		public static class Digital_Value { public static readonly StrID_F Correlation = new StrID_F(6904, 0, 1); }
		public static class Color_Dot_Indications { public static readonly StrID_F Dflt = new StrID_F(6905, 0); }
		public static class Effective_Indication { public static readonly StrID_F ColorDot = new StrID_F(6906, 0, 1); }
		public static class The_selected_machine_part_R0_is_already_used_by_an_incompatible_inspection_ { public static readonly StrID_S Dflt = new StrID_S(6907, 1); }
		public static class Parameter_R0_is_set_to_a_value_that_is_already_used_by_an_incompatible_inspection_ { public static readonly StrID_S Dflt = new StrID_S(6908, 1); }
		/// <summary>
		/// The markers R0 and R1 give a count of 2.
		/// </summary>
		public static class The_number_of_machine_part_items_for_R0_needs_to_be_increased_to_R1_ { public static readonly StrID_S Dflt = new StrID_S(6909, 2); }
		public static class Click_to_select_how_this_color_dot_is_represented_in_correlation_ { public static readonly StrID_S Dflt = new StrID_S(6910, 0); }
		public static class Indicates_the_numeric_correlation_value_reported_to_external_digital_devices_for_this_color_dot_pattern_ { public static readonly StrID_S Dflt = new StrID_S(6911, 0); }
		public static class Manage_Correlation_Labels { public static readonly StrID_F Dflt = new StrID_F(6912, 0); }
		public static class This_digital_value_is_already_in_use_ { public static readonly StrID_S Correlation = new StrID_S(6913, 0, 1); }
		public static class Select_for_Inspection_R0 { public static readonly StrID_F CorrelationLabel = new StrID_F(6914, 1, 1); }
		public static class Suggest_Names { public static readonly StrID_F Dflt = new StrID_F(6915, 0); }
		public static class Automatic { public static readonly StrID_F ValueAssignment = new StrID_F(6916, 0, 1); }
		public static class Click_on_a_text_or_number_field_to_edit_it_ { public static readonly StrID_S Dflt = new StrID_S(6917, 0); }
		public static class Implementation_Limit_Exceeded { public static readonly StrID_F Dflt = new StrID_F(6918, 0); }
		/// <summary>
		/// R0_x_R1_ holds two markers, so the count is 2.
		/// </summary>
		public static class The_size_of_the_reference_pattern_exceeds_the_implementation_limit_of_image_sizes_R0_x_R1_ { public static readonly StrID_S Dflt = new StrID_S(6919, 2); }
		public static class Sampling_by_Inspection { public static readonly StrID_F Dflt = new StrID_F(6920, 0); }
		public static class Sampling_by_Inspection_has_been_enabled_ { public static readonly StrID_S Dflt = new StrID_S(6921, 0); }
		public static class Sampling_by_Inspection_has_been_disabled_ { public static readonly StrID_S Dflt = new StrID_S(6922, 0); }
		/// <summary>
		/// The enabled, disabled and setup prompts at 6923 to 6925 each pass 1 for R0 and use the
		/// same Feature field.
		/// </summary>
		public static class R0_has_been_enabled_ { public static readonly StrID_S Feature = new StrID_S(6923, 1, 1); }
		public static class R0_has_been_disabled_ { public static readonly StrID_S Feature = new StrID_S(6924, 1, 1); }
		public static class Do_you_want_to_setup_R0_now_ { public static readonly StrID_S Feature = new StrID_S(6925, 1, 1); }
		public static class By_Sampling_Inspection { public static readonly StrID_F ForcedReject = new StrID_F(6926, 0, 1); }
		public static class Is_a_Sampling_Inspection_ { public static readonly StrID_S Dflt = new StrID_S(6927, 0); }
		public static class Select_Inspections { public static readonly StrID_F Dflt = new StrID_F(6928, 0); }
		public static class There_are_no_inspections_marked_as_sampling_ { public static readonly StrID_S Dflt = new StrID_S(6929, 0); }
		public static class No_sampling_inspections_are_selected_ { public static readonly StrID_S Dflt = new StrID_S(6930, 0); }
		public static class Sampling_Inspection { public static readonly StrID_F Dflt = new StrID_F(6931, 0); }
		public static class The_inspection_is_inspected_after_the_selected_rejector_ { public static readonly StrID_S Dflt = new StrID_S(6932, 0); }
		public static class All_inspections_are_inspected_after_the_selected_rejector_ { public static readonly StrID_S Dflt = new StrID_S(6933, 0); }
		public static class The_inspections_marked_R0_are_inspected_after_the_selected_rejector_ { public static readonly StrID_S Dflt = new StrID_S(6934, 1); }
		/// <summary>
		/// These two are the only StrID_Symbol entries in the list. Their names contain no numbered
		/// R marker, so each passes 0.
		/// </summary>
		public static class REJECTOR_minus_SENSOR_R_S_ { public static readonly StrID_Symbol Dflt = new StrID_Symbol(6935, 0); }
		public static class REJECTOR_minus_SENSOR_minus_WITH_minus_NUMBER_R_S_ { public static readonly StrID_Symbol Dflt = new StrID_Symbol(6936, 0); }
		/// <summary>
		/// The singular and plural forms are separate entries with their own identifiers, 6937 to
		/// 6940, rather than one entry whose wording changes with the number of inspections.
		/// </summary>
		public static class This_inspection_will_not_reject_ { public static readonly StrID_S Dflt = new StrID_S(6937, 0); }
		public static class These_inspections_will_not_reject_ { public static readonly StrID_S Dflt = new StrID_S(6938, 0); }
		public static class This_inspection_will_reject_at_part_complete_ { public static readonly StrID_S Dflt = new StrID_S(6939, 0); }
		public static class These_inspections_will_reject_at_part_complete_ { public static readonly StrID_S Dflt = new StrID_S(6940, 0); }
		public static class Forced_reject_suspended_ { public static readonly StrID_S Dflt = new StrID_S(6941, 0); }
		public static class Forced_reject_resumed_ { public static readonly StrID_S Dflt = new StrID_S(6942, 0); }
		/// <summary>
		/// Entries from 6943 through 6948 are named for dual snap setup. The camera entries carry
		/// DualSnap-related field names in the three-argument form.
		/// </summary>
		public static class Dual_Snap_Configuration { public static readonly StrID_F Dflt = new StrID_F(6943, 0); }
		public static class Real_Camera { public static readonly StrID_F DualSnap = new StrID_F(6944, 0, 1); }
		public static class Virtual_Camera { public static readonly StrID_F DualSnap = new StrID_F(6945, 0, 1); }
		public static class Real { public static readonly StrID_F DualSnapCamera = new StrID_F(6946, 0, 1); }
		public static class _2nd_Snap_Delay { public static readonly StrID_F DualSnap = new StrID_F(6948, 0, 1); }
		/// <summary>
		/// Unlike the other two-field classes, Encoder's fields use different identifiers, 6952 and
		/// 6983, and both pass 1 as the third argument.
		/// </summary>
		public static class Encoder {
			public static readonly StrID_F DelayMeasure = new StrID_F(6952, 0, 1);
			/// <summary>
			/// At 6983, this identifier is higher than every other one here, so ordering by
			/// identifier does not follow the order of the list at this point.
			/// </summary>
			public static readonly StrID_F Device = new StrID_F(6983, 0, 1);
		}
	}
}

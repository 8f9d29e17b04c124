/*
 * Declares localized string identifiers as static readonly fields. Each field sits inside its own
 * nested static class of the partial class Str, so callers reach one as Str.<Name>.<Field>. Every
 * field is a StrID_S or StrID_F built from a numeric ID and a second number. In each entry here,
 * that second number equals the count of R-numbered tokens (R0, R1, …) in the class name. Fields
 * not named Dflt carry a third number as well. There are no methods, only field initializers,
 * which run once per nested class before its fields are first read.
 */
namespace Selmerix.Localization
{
public static partial class Str
{
	/// <summary>
	/// The two-argument form (ID, R-token count) is used by every field named Dflt in this class.
	/// Here that is ID 5203 with no R tokens, so the second number is 0.
	/// </summary>
	public static class Are_you_sure_you_want_to_delete_the_selected_data_sets_ { public static readonly StrID_S Dflt = new StrID_S (5203, 0); }
	public static class Axis_Zoom { public static readonly StrID_F Dflt = new StrID_F (5204, 0); }
	/// <summary>
	/// Fields with a name other than Dflt, such as Zoom here, take a third number, which is 1 in
	/// all but one entry. Callers write Str.Closest.Zoom, so renaming either the class or the field
	/// breaks every caller.
	/// </summary>
	public static class Closest { public static readonly StrID_F Zoom = new StrID_F (5205, 0, 1); }
	public static class Farthest { public static readonly StrID_F Zoom = new StrID_F (5206, 0, 1); }
	/// <summary>
	/// Worked example of the second number: the name contains R0 and R1, two tokens, so the
	/// constructor gets 2 alongside ID 5208.
	/// </summary>
	public static class R0_eq_R1_percent_ { public static readonly StrID_F Dflt = new StrID_F (5208, 2); }
	public static class Empty_Pocket_Rate { public static readonly StrID_F Dflt = new StrID_F (5209, 0); }
	public static class Math_Error { public static readonly StrID_F Result = new StrID_F (5210, 0, 1); }
	public static class Machine_part_that_tracks_cavities { public static readonly StrID_F Dflt = new StrID_F (5211, 0); }
	public static class High_empty_pocket_rate_minus_cavity_dump_may_take_a_long_time_ { public static readonly StrID_S Dflt = new StrID_S (5212, 0); }
	/// <summary>
	/// The name holds the single token R0, giving 1. Words such as "eight" inside the name are
	/// plain identifier text and are not counted.
	/// </summary>
	public static class The_system_only_supports_a_maximum_of_eight_sensors_but_you_have_configured_a_total_of_R0_sensors_ { public static readonly StrID_S Dflt = new StrID_S (5213, 1); }
	public static class degrees_Celsius { public static readonly StrID_F Dflt = new StrID_F (5215, 0); }
	public static class degrees_Fahrenheit { public static readonly StrID_F Dflt = new StrID_F (5216, 0); }
	public static class meters { public static readonly StrID_F Dflt = new StrID_F (5217, 0); }
	public static class m { public static readonly StrID_F Unit = new StrID_F (5218, 0, 1); }
	public static class centimeters { public static readonly StrID_F Dflt = new StrID_F (5219, 0); }
	public static class cm { public static readonly StrID_F Unit = new StrID_F (5220, 0, 1); }
	public static class feet { public static readonly StrID_F Dflt = new StrID_F (5221, 0); }
	public static class ft { public static readonly StrID_F LengthUnit = new StrID_F (5222, 0, 1); }
	public static class meters_per_minute { public static readonly StrID_F Dflt = new StrID_F (5223, 0); }
	public static class m_min { public static readonly StrID_F SpeedUnit = new StrID_F (5224, 0, 1); }
	public static class meters_per_second { public static readonly StrID_F Dflt = new StrID_F (5225, 0); }
	public static class m_s { public static readonly StrID_F SpeedUnit = new StrID_F (5226, 0, 1); }
	public static class feet_per_minute { public static readonly StrID_F Dflt = new StrID_F (5227, 0); }
	/// <summary>
	/// feet_min and ft_min are separate classes, each with its own SpeedUnit field and its own ID
	/// (5228 and 5229). The caller picks between them by class name alone.
	/// </summary>
	public static class feet_min { public static readonly StrID_F SpeedUnit = new StrID_F (5228, 0, 1); }
	public static class ft_min { public static readonly StrID_F SpeedUnit = new StrID_F (5229, 0, 1); }
	public static class months { public static readonly StrID_F Unit = new StrID_F (5230, 0, 1); }
	public static class weeks { public static readonly StrID_F Unit = new StrID_F (5231, 0, 1); }
	public static class h { public static readonly StrID_F Unit = new StrID_F (5232, 0, 1); }
	/// <summary>
	/// R0_feet_min and R0_m_min use the two-argument Dflt form with a second number of 1. This
	/// shows that the second number follows the name's R tokens, not the field name.
	/// </summary>
	public static class R0_feet_min { public static readonly StrID_F Dflt = new StrID_F (5234, 1); }
	public static class R0_m_min { public static readonly StrID_F Dflt = new StrID_F (5235, 1); }
	public static class Part_Program_R0_ { public static readonly StrID_F Dflt = new StrID_F (5236, 1); }
	public static class Description { public static readonly StrID_F Caption = new StrID_F (5237, 0, 1); }
	public static class Connect { public static readonly StrID_F RemoteCommand = new StrID_F (5238, 0, 1); }
	public static class Connecting_ { public static readonly StrID_F RemoteStatus = new StrID_F (5239, 0, 1); }
	public static class Disconnect { public static readonly StrID_F RemoteCommand = new StrID_F (5240, 0, 1); }
	public static class Disconnecting_ { public static readonly StrID_F RemoteStatus = new StrID_F (5241, 0, 1); }
	public static class Connecting_to_diverter_PLC_ { public static readonly StrID_F RemoteStatus = new StrID_F (5242, 0, 1); }
	public static class Connected_to_diverter_PLC_ { public static readonly StrID_F RemoteStatus = new StrID_F (5243, 0, 1); }
	public static class PLC_Version { public static readonly StrID_F Caption = new StrID_F (5244, 0, 1); }
	public static class Product { public static readonly StrID_F Manufactured = new StrID_F (5245, 0, 1); }
	public static class Products { public static readonly StrID_F Manufactured = new StrID_F (5246, 0, 1); }
	/// <summary>
	/// The second and third numbers vary independently. Here one R token gives 1 as the second
	/// number, while the Manufactured field still adds a third number of 1, as Product does with 0
	/// tokens.
	/// </summary>
	public static class Product_R0_Description { public static readonly StrID_F Manufactured = new StrID_F (5247, 1, 1); }
	public static class Product_not_Valid { public static readonly StrID_F Manufactured = new StrID_F (5248, 0, 1); }
	public static class Current_Product { public static readonly StrID_F Manufactured = new StrID_F (5249, 0, 1); }
	public static class No_Product_Available { public static readonly StrID_F Manufactured = new StrID_F (5250, 0, 1); }
	/// <summary>
	/// This is a StrID_S, although the neighbouring RemoteStatus fields are StrID_F. The type is
	/// chosen entry by entry and does not follow the field name.
	/// </summary>
	public static class Not_connected_to_diverter_PLC_ { public static readonly StrID_S RemoteStatus = new StrID_S (5251, 0, 1); }
	public static class Edit_Product_Data { public static readonly StrID_F ManufacturedCommand = new StrID_F (5252, 0, 1); }
	public static class Select_Product { public static readonly StrID_F Instruction = new StrID_F (5253, 0, 1); }
	public static class Select_which_of_the_12_available_products_the_wizard_will_be_setting_up_ { public static readonly StrID_S Dflt = new StrID_S (5254, 0); }
	public static class Click_OK_to_accept_the_new_settings_for_this_product_ { public static readonly StrID_S Dflt = new StrID_S (5255, 0); }
	public static class Click_OK_to_exit_no_changes_have_been_made_to_the_settings_for_this_product_ { public static readonly StrID_S Dflt = new StrID_S (5256, 0); }
	/// <summary>
	/// Two tokens, R0 and R1, give a second number of 2. Title is a non-Dflt field, so a third
	/// number of 1 follows.
	/// </summary>
	public static class Setup_Product_R0_R1_ { public static readonly StrID_F Title = new StrID_F (5257, 2, 1); }
	public static class Enter_a_short_description_maximum_R0_characters_to_identify_this_product_ { public static readonly StrID_S Dflt = new StrID_S (5258, 1); }
	/// <summary>
	/// ProductNumber and OrdinalPound are declared in one statement. Both are static readonly
	/// StrID_F, share ID 5259 and the count 1, and differ only in the third number: 1 versus 2.
	/// OrdinalPound is the only entry here whose third number is not 1.
	/// </summary>
	public static class _R0 { public static readonly StrID_F ProductNumber = new StrID_F (5259, 1, 1), OrdinalPound = new StrID_F(5259, 1, 2);
							  /// <summary>
							  /// PartTracking is a StrID_S whose ID, 6978, lies outside the
							  /// 5203–5444 run used by the neighbouring entries. _R0 is the only
							  /// class in this part that mixes StrID_F and StrID_S fields.
							  /// </summary>
							  public static readonly StrID_S PartTracking = new StrID_S(6978, 1, 1); }
	public static class Diverter_Product_Setup_Wizard { public static readonly StrID_F Dflt = new StrID_F (5260, 0); }
	/// <summary>
	/// The name holds R0, R1 and R2, so the count is 3.
	/// </summary>
	public static class Product_R0_R1_is_the_current_product_for_part_program_R2_ { public static readonly StrID_S Dflt = new StrID_S (5261, 3); }
	public static class Setup_Wizard_ { public static readonly StrID_F Dflt = new StrID_F (5262, 0); }
	/// <summary>
	/// PLACEHOLDER_DONT_TRANSLATE_, its _minus_A, _minus_B and _minus_C variants each expose a
	/// Product field. Each has zero R tokens and its own ID: 5263, 5267, 5268 and 5302.
	/// </summary>
	public static class PLACEHOLDER_DONT_TRANSLATE_ { public static readonly StrID_F Product = new StrID_F (5263, 0, 1); }
	public static class Setup_for_product_R0_updated_by_Setup_Wizard_ { public static readonly StrID_S Dflt = new StrID_S (5264, 1); }
	public static class ERROR_minus_could_not_update_setup_for_product_R0_ { public static readonly StrID_S Dflt = new StrID_S (5265, 1); }
	public static class Handling_Dimensions { public static readonly StrID_F Product = new StrID_F (5266, 0, 1); }
	public static class PLACEHOLDER_DONT_TRANSLATE_minus_A { public static readonly StrID_F Product = new StrID_F (5267, 0, 1); }
	public static class PLACEHOLDER_DONT_TRANSLATE_minus_B { public static readonly StrID_F Product = new StrID_F (5268, 0, 1); }
	/// <summary>
	/// Dflt and HandlingDimensions share ID 5269 and the count 0. They differ only in that
	/// HandlingDimensions passes the third number 1, so the two fields are distinguished by
	/// argument count rather than by ID.
	/// </summary>
	public static class Product_Dimensions { public static readonly StrID_F Dflt = new StrID_F(5269, 0), HandlingDimensions = new StrID_F(5269, 0, 1); }
	public static class Measure_distance_and_width_for_product_R0_ { public static readonly StrID_S Dflt = new StrID_S (5270, 1); }
	/// <summary>
	/// The tokens R0, R1 and R2 give 3. The trailing m_min is ordinary name text, not a token.
	/// </summary>
	public static class Set_speed_of_product_R0_R1_to_R2_m_min_ { public static readonly StrID_S Dflt = new StrID_S (5271, 3); }
	public static class Speed { public static readonly StrID_F PartTransport = new StrID_F (5272, 0, 1); }
	public static class Start_Measurement { public static readonly StrID_F HandlingDimensions = new StrID_F (5273, 0, 1); }
	public static class Measurement_started_ { public static readonly StrID_F HandlingDimensions = new StrID_F (5274, 0, 1); }
	public static class Measurement_completed_ { public static readonly StrID_S HandlingDimensions = new StrID_S (5275, 0, 1); }
	public static class Measuring_distance_ { public static readonly StrID_F HandlingDimensions = new StrID_F (5276, 0, 1); }
	public static class Measuring_width_ { public static readonly StrID_F Product = new StrID_F (5277, 0, 1); }
	public static class Measurement_cancelled_ { public static readonly StrID_S HandlingDimensions = new StrID_S (5278, 0, 1); }
	public static class Measurement_Error { public static readonly StrID_F HandlingDimensions = new StrID_F (5279, 0, 1); }
	/// <summary>
	/// Three tokens (R0, R1, R2) give 3, combined with the HandlingDimensions third number of 1 in
	/// a StrID_S.
	/// </summary>
	public static class Product_R0_measurement_completed_Distance_R1_Width_R2_ { public static readonly StrID_S HandlingDimensions = new StrID_S (5280, 3, 1); }
	public static class Begin_Automatic_Measurement_ { public static readonly StrID_S HandlingDimensions = new StrID_S (5281, 0, 1); }
	/// <summary>
	/// Segment's two fields use IDs 5282 and 5797. IDs within one class need not be adjacent or
	/// fall inside this part's main run.
	/// </summary>
	public static class Segment { public static readonly StrID_F Diverter = new StrID_F (5282, 0, 1), FHSIndex = new StrID_F(5797, 0, 1); }
	public static class Segment_R0 { public static readonly StrID_F Diverter = new StrID_F (5283, 1, 1); }
	public static class Segment_R0_in { public static readonly StrID_F Diverter = new StrID_F (5284, 1, 1); }
	public static class Segment_R0_OUT { public static readonly StrID_F Diverter = new StrID_F (5285, 1, 1); }
	public static class All_in_ { public static readonly StrID_F SegmentCommand = new StrID_F (5286, 0, 1); }
	public static class All_OUT_ { public static readonly StrID_F SegmentCommand = new StrID_F (5287, 0, 1); }
	public static class Segment_Control { public static readonly StrID_F Diverter = new StrID_F (5288, 0, 1); }
	public static class Segment_Detected_ { public static readonly StrID_F Diverter = new StrID_F (5289, 0, 1); }
	public static class Segments_Out { public static readonly StrID_F DiverterCaption = new StrID_F (5290, 0, 1); }
	public static class Set_the_speeds_above_which_certain_segments_will_no_longer_be_used_to_divert_the_product_ { public static readonly StrID_S Dflt = new StrID_S (5291, 0); }
	public static class Use_Segment_Below_Speed { public static readonly StrID_F DiverterOption = new StrID_F (5292, 0, 1); }
	public static class Deactivation_Speeds { public static readonly StrID_F Diverter = new StrID_F (5293, 0, 1); }
	public static class Always_Use_Segment { public static readonly StrID_F DiverterOption = new StrID_F (5294, 0, 1); }
	public static class Never_Use_Segment { public static readonly StrID_F DiverterOption = new StrID_F (5295, 0, 1); }
	public static class Off { public static readonly StrID_F DiverterSegment = new StrID_F (5296, 0, 1); }
	/// <summary>
	/// The class name starts with an underscore and holds R0 and R1, so the count is 2. The field
	/// is a three-argument StrID_S named Diverter.
	/// </summary>
	public static class _R0_indicates_the_segment_will_always_be_used_while_R1_indicates_the_segment_will_never_be_used_ { public static readonly StrID_S Diverter = new StrID_S (5297, 2, 1); }
	public static class Current_Speed { public static readonly StrID_F Transport = new StrID_F (5298, 0, 1); }
	public static class Apply_Current_Speed { public static readonly StrID_F Transport = new StrID_F (5299, 0, 1); }
	public static class Max_Speed_R0 { public static readonly StrID_F DiverterSegment = new StrID_F (5300, 1, 1); }
	public static class Cancel_Measurement { public static readonly StrID_F HandlingDimensions = new StrID_F (5301, 0, 1); }
	public static class PLACEHOLDER_DONT_TRANSLATE_minus_C { public static readonly StrID_F Product = new StrID_F (5302, 0, 1); }
	/// <summary>
	/// Unlike Product_Dimensions, the Diverter and Dflt fields here have distinct IDs, 5303 and
	/// 5304. Diverter takes three arguments and Dflt takes two.
	/// </summary>
	public static class Calibrating_ { public static readonly StrID_F Diverter = new StrID_F(5303, 0, 1), Dflt = new StrID_F(5304, 0); }
	public static class Calibration_Required { public static readonly StrID_F Diverter = new StrID_F(5305, 0, 1), Dflt = new StrID_F(5306, 0); }
	/// <summary>
	/// Both fields are StrID_S, with IDs 5307 and 5310. Calibration_Required above follows the same
	/// Diverter/Dflt layout with StrID_F.
	/// </summary>
	public static class Calibration_completed_ { public static readonly StrID_S Diverter = new StrID_S(5307, 0, 1), Dflt = new StrID_S(5310, 0); }
	public static class Accept_Calibration { public static readonly StrID_F DiverterCommand = new StrID_F (5311, 0, 1); }
	public static class Cylinders { public static readonly StrID_F AppliesToHydraulic = new StrID_F (5312, 0, 1); }
	public static class Valves { public static readonly StrID_F AppliesToHydraulic = new StrID_F (5313, 0, 1); }
	public static class Max_Cycles { public static readonly StrID_F Mechanical = new StrID_F (5314, 0, 1); }
	public static class Maintenance_Required { public static readonly StrID_F Dflt = new StrID_F (5315, 0); }
	public static class Enable_Calibration { public static readonly StrID_F Diverter = new StrID_F (5316, 0, 1); }
	public static class Cycle_Count { public static readonly StrID_F Mechanical = new StrID_F (5317, 0, 1); }
	public static class Reset_Cylinder_Cycle_Counter_for_Segment_R0_to_zero_ { public static readonly StrID_S Dflt = new StrID_S (5318, 1); }
	public static class Reset_Valve_Cycle_Counter_for_Segment_R0_to_zero_ { public static readonly StrID_S Dflt = new StrID_S (5319, 1); }
	public static class Confirm_Counter_Reset { public static readonly StrID_F CycleCounter = new StrID_F (5320, 0, 1); }
	public static class Previous { public static readonly StrID_F ChangesFromPreviousCalibration = new StrID_F (5321, 0, 1); }
	public static class Make_Reference { public static readonly StrID_F DiverterCalibration = new StrID_F (5323, 0, 1); }
	public static class Air_Pressure_OK_ { public static readonly StrID_F Hydraulic = new StrID_F (5324, 0, 1); }
	public static class Low_Air_Pressure { public static readonly StrID_F Hydraulic = new StrID_F (5325, 0, 1); }
	public static class Bad_Part_Present_ { public static readonly StrID_F Dflt = new StrID_F (5327, 0); }
	public static class Good_Part_Present_ { public static readonly StrID_F Dflt = new StrID_F (5328, 0); }
	public static class Bottle_Detected_ { public static readonly StrID_S Dflt = new StrID_S (5329, 0); }
	public static class Alternate_Diverted_and_Straight { public static readonly StrID_F Dflt = new StrID_F (5330, 0); }
	public static class Parts_Diverted { public static readonly StrID_F CountCaption = new StrID_F (5331, 0, 1); }
	public static class Parts_Straight { public static readonly StrID_F CaptionCount = new StrID_F (5332, 0, 1); }
	public static class Divert_All { public static readonly StrID_F Dflt = new StrID_F (5333, 0); }
	public static class Divert_None { public static readonly StrID_F Dflt = new StrID_F (5334, 0); }
	public static class Automatic_Mode { public static readonly StrID_F DiverterOption = new StrID_F (5335, 0, 1); }
	public static class Max_speed_at_which_segment_will_be_used_ { public static readonly StrID_S DiverterCaption = new StrID_S (5336, 0, 1); }
	/// <summary>
	/// The name is split across two classes. The outer one ends in _at_the_ and has no fields of
	/// its own; the nested first_segment_ holds Dflt, reached as
	/// Str._R0_is_…_at_the_.first_segment_.Dflt. The R0 token sits in the outer name and still
	/// gives the count 1.
	/// </summary>
	public static class _R0_is_the_distance_between_receiving_the_signal_from_the_INTELLISPEC_and_the_product_arriving_at_the_ { public static
							class first_segment_ { public static readonly StrID_S Dflt = new StrID_S (5339, 1); } }
	public static class _R0_is_the_width_of_the_product_i_e_the_distance_from_beginning_to_end_of_product_detected_ { public static readonly StrID_S Dflt = new StrID_S (5340, 1); }
	public static class Distance_Correction { public static readonly StrID_F Diverter = new StrID_F (5341, 0, 1); }
	public static class Start_Delay_ms_ { public static readonly StrID_F DiverterSegment = new StrID_F (5342, 0, 1); }
	public static class Start_plus_Travel_ms_ { public static readonly StrID_F DiverterSegment = new StrID_F (5343, 0, 1); }
	public static class Early_Extension { public static readonly StrID_F DiverterSegment = new StrID_F (5344, 0, 1); }
	public static class Early_Retraction { public static readonly StrID_F DiverterSegment = new StrID_F (5345, 0, 1); }
	public static class Extension { public static readonly StrID_F DiverterAppliesTo = new StrID_F (5346, 0, 1); }
	public static class Retraction { public static readonly StrID_F DiverterAppliesTo = new StrID_F (5347, 0, 1); }
	public static class RESERVED_DONT_minus_TRANSLATE_ { public static readonly StrID_F HandlingDimensions = new StrID_F (5348, 0, 1); }
	public static class Anticipation_Distances { public static readonly StrID_F Diverter = new StrID_F (5349, 0, 1); }
	/// <summary>
	/// The same split layout is used: the outer name carries R0, and the nested
	/// bottle_is_being_diverted_ holds the field, so the count is 1.
	/// </summary>
	public static class _R0_is_the_distance_of_the_bottle_to_the_first_segment_at_which_the_segments_start_extending_when_the_ { public static
							class bottle_is_being_diverted_ { public static readonly StrID_S Dflt = new StrID_S (5350, 1); } }
	/// <summary>
	/// This differs from the previous pair in both the outer name (retracting instead of extending)
	/// and the nested name (bottle_is_not_being_diverted_). Each pair is a distinct path with its
	/// own ID, 5351 here.
	/// </summary>
	public static class _R0_is_the_distance_of_the_bottle_to_the_first_segment_at_which_the_segments_start_retracting_when_the_ { public static
							class bottle_is_not_being_diverted_ { public static readonly StrID_S Dflt = new StrID_S (5351, 1); } }
	public static class OPC_Server_ShutDown { public static readonly StrID_F Dflt = new StrID_F (5352, 0); }
	public static class No_signal_received_from_INTELLISPEC_ { public static readonly StrID_S RemoteStatus = new StrID_S (5353, 0, 1); }
	public static class Could_not_create_OPC_Server_object_ { public static readonly StrID_S Dflt = new StrID_S (5354, 0); }
	public static class Is_the_OPC_DA_Automation_Wrapper_installed_and_registered_ { public static readonly StrID_S Dflt = new StrID_S (5355, 0); }
	/// <summary>
	/// Manufactured and ManufacturedSequence each have one token and third number 1.
	/// ManufacturedSequence uses ID 6788, outside the surrounding run. Product_R0 and
	/// Product_R0_R1_ below are separate classes with counts 1 and 2.
	/// </summary>
	public static class Product_R0 { public static readonly StrID_F Manufactured = new StrID_F(5356, 1, 1), ManufacturedSequence = new StrID_F(6788, 1, 1); }
	public static class Product_R0_R1_ { public static readonly StrID_F Manufactured = new StrID_F (5357, 2, 1); }
	/// <summary>
	/// Worked example: the tokens are R0, R1, R2 and R3, four in all, matching the second number 4
	/// with ID 5358.
	/// </summary>
	public static class Don_t_use_segment_R0_for_product_R1_R2_at_transport_speeds_above_R3_m_min_ { public static readonly StrID_S Dflt = new StrID_S (5358, 4); }
	/// <summary>
	/// Unlike the four-token entry above, this name has R0, R1 and R2, so it passes 3.
	/// </summary>
	public static class Don_t_use_segment_R0_for_unnamed_product_R1_at_transport_speeds_above_R2_m_min_ { public static readonly StrID_S Dflt = new StrID_S (5359, 3); }
	public static class Update_using_current_speed_ { public static readonly StrID_S Transport = new StrID_S (5360, 0, 1); }
	public static class New_deactivation_speed_eq_R0_m_min { public static readonly StrID_F DiverterSegment = new StrID_F (5361, 1, 1); }
	public static class Monitoring_R0_Items { public static readonly StrID_F OPCStatus = new StrID_F (5362, 1, 1); }
	public static class Pulses_per_Shift { public static readonly StrID_F EncoderAndRegister = new StrID_F (5363, 0, 1); }
	/// <summary>
	/// A single token in a StrID_S with the OKButton field gives (5364, 1, 1).
	/// </summary>
	public static class Uncheck_R0_to_enable_ { public static readonly StrID_S OKButton = new StrID_S (5364, 1, 1); }
	public static class Not_an_Image { public static readonly StrID_F Dflt = new StrID_F (5365, 0); }
	public static class Not_Sensor_Data { public static readonly StrID_F Dflt = new StrID_F (5366, 0); }
	public static class UPS_power_switch_on_R0_appears_to_be_off_at_startup_ { public static readonly StrID_S Dflt = new StrID_S (5367, 1); }
	public static class System_is_shutting_down_because_the_power_switch_was_turned_off_ { public static readonly StrID_S Dflt = new StrID_S (5368, 0); }
	public static class Lane_R0_R1_has_missing_hardware_ { public static readonly StrID_S Dflt = new StrID_S (5369, 2); }
	public static class Part_tracker_with_MAC_address_R0_is_assigned_but_missing_ { public static readonly StrID_S Dflt = new StrID_S (5370, 1); }
	public static class Lighting_controller_with_MAC_address_R0_is_assigned_but_missing_ { public static readonly StrID_S Dflt = new StrID_S (5371, 1); }
	/// <summary>
	/// R0, R1 and R2 give 3. The other hardware entries nearby have a single R0 and pass 1.
	/// </summary>
	public static class Sensor_R0_R1_with_MAC_address_R2_is_missing_ { public static readonly StrID_S Dflt = new StrID_S (5372, 3); }
	public static class Servo_gateway_with_MAC_address_R0_is_assigned_but_missing_ { public static readonly StrID_S Dflt = new StrID_S (5373, 1); }
	public static class Camera_stepper_gateway_with_MAC_address_R0_is_assigned_but_missing_ { public static readonly StrID_S Dflt = new StrID_S (5374, 1); }
	public static class PDN_I_O_with_MAC_address_R0_is_assigned_but_missing_ { public static readonly StrID_S Dflt = new StrID_S (5375, 1); }
	public static class The_following_sensors_are_running_in_simulated_mode_ { public static readonly StrID_S Dflt = new StrID_S (5376, 0); }
	public static class Load_custom_configuration_ { public static readonly StrID_S Dflt = new StrID_S (5377, 0); }
	public static class Add_images_and_learned_data_to_package_ { public static readonly StrID_S SupportPackage = new StrID_S (5378, 0, 1); }
	public static class Image_and_Learn_Data_Configuration { public static readonly StrID_F SupportPackage = new StrID_F (5379, 0, 1); }
	public static class Add_image_files_ { public static readonly StrID_S SupportPackage = new StrID_S (5380, 0, 1); }
	public static class Add_template_files_ { public static readonly StrID_S SupportPackage = new StrID_S (5381, 0, 1); }
	public static class Add_BMID_files_ { public static readonly StrID_S Dflt = new StrID_S (5382, 0); }
	public static class Use_a_separate_zip_file_ { public static readonly StrID_S Dflt = new StrID_S (5383, 0); }
	public static class Do_not_remove_power_from_any_hardware_during_this_process_ { public static readonly StrID_S Dflt = new StrID_S (5384, 0); }
	public static class Operator_Action_Required { public static readonly StrID_F Dflt = new StrID_F (5385, 0); }
	/// <summary>
	/// This is another split name. The outer class carries the R0 token and ends at
	/// the_part_tracker_; the nested or_press_its_reset_button_now_ holds Dflt with count 1.
	/// </summary>
	public static class Part_Tracker_with_MAC_address_R0_must_be_manually_reset_before_continuing_Cycle_power_to_the_part_tracker_ { public static
							class or_press_its_reset_button_now_ { public static readonly StrID_S Dflt = new StrID_S (5386, 1); } }
	public static class Failed_to_write_to_file_R0_ { public static readonly StrID_S Dflt = new StrID_S (5387, 1); }
	public static class INTELLISPEC_Firmware_Upgrade_Log_File { public static readonly StrID_F Dflt = new StrID_F(5388, 0); }
	public static class Clear_All_ { public static readonly StrID_S Faults = new StrID_S (5389, 0, 1); }
	public static class No_Missed_Parts { public static readonly StrID_F Dflt = new StrID_F (5390, 0); }
	public static class Reject_Dwell_encoder_ticks_ { public static readonly StrID_F Dflt = new StrID_F (5391, 0); }
	public static class Encoder_Based_Dwell { public static readonly StrID_F Reject = new StrID_F (5392, 0, 1); }
	public static class Time_Based_Dwell { public static readonly StrID_F Reject = new StrID_F (5393, 0, 1); }
	public static class Turn_minus_on_Time_ms_ { public static readonly StrID_F Dflt = new StrID_F (5394, 0); }
	public static class Adaptive_Reject { public static readonly StrID_F Caption = new StrID_F (5395, 0, 1); }
	public static class Use_Adaptive_Reject { public static readonly StrID_F Option = new StrID_F (5396, 0, 1); }
	public static class Max_Encoder_Frequency { public static readonly StrID_F Dflt = new StrID_F (5397, 0); }
	public static class Classify_Failure { public static readonly StrID_F Inspection = new StrID_F (5398, 0, 1); }
	public static class Reject_Confirm_Delay_ms_ { public static readonly StrID_F Dflt = new StrID_F (5399, 0); }
	/// <summary>
	/// The token R0 at the end of the name still counts, so RejectConfirm gets (5400, 1, 1).
	/// Sensor_Noise_Filter_R0 below follows the same shape.
	/// </summary>
	public static class Gate_Size_R0 { public static readonly StrID_F RejectConfirm = new StrID_F (5400, 1, 1); }
	public static class Sensor_Noise_Filter_R0 { public static readonly StrID_F RejectConfirmSensor = new StrID_F (5401, 1, 1); }
	public static class Time_Based { public static readonly StrID_F RejectConfirm = new StrID_F (5402, 0, 1); }
	public static class Jam_Detection_Timeout { public static readonly StrID_F RejectConfirm = new StrID_F (5403, 0, 1); }
	public static class Simulate_Encoder { public static readonly StrID_F PartTracking = new StrID_F (5404, 0, 1); }
	public static class Simulate_Part_Present { public static readonly StrID_F PartTracking = new StrID_F (5405, 0, 1); }
	/// <summary>
	/// A single token gives 1.
	/// </summary>
	public static class The_following_lanes_have_more_than_the_maximum_number_R0_of_supported_sensors_ { public static readonly StrID_S Dflt = new StrID_S (5406, 1); }
	/// <summary>
	/// This entry and The_system_only_supports_… above are separate classes with separate IDs, 5407
	/// and 5213, each with one R token.
	/// </summary>
	public static class Recommended_system_maximum_is_eight_sensors_but_you_have_configured_a_total_of_R0_sensors_ { public static readonly StrID_S Dflt = new StrID_S (5407, 1); }
	public static class Slave_lanes_found_ { public static readonly StrID_S Correlation = new StrID_S (5408, 0, 1); }
	public static class Master_lanes_found_ { public static readonly StrID_S Correlation = new StrID_S (5409, 0, 1); }
	public static class Found_more_correlation_forwarding_masters_than_slaves_ { public static readonly StrID_S Dflt = new StrID_S (5410, 0); }
	public static class Found_more_correlation_forwarding_slaves_than_masters_ { public static readonly StrID_S Dflt = new StrID_S (5411, 0); }
	public static class Please_check_your_configuration_ { public static readonly StrID_S Dflt = new StrID_S (5412, 0); }
	public static class Not_a_Dual_Trigger_Lighting_Controller { public static readonly StrID_F Dflt = new StrID_F (5413, 0); }
	public static class Graph_Scale_Mode { public static readonly StrID_F Dflt = new StrID_F (5414, 0); }
	public static class Limits_and_Data { public static readonly StrID_F GraphScaleMode = new StrID_F (5415, 0, 1); }
	public static class Limits_Only { public static readonly StrID_F GraphScaleMode = new StrID_F (5416, 0, 1); }
	public static class Correction_Factor { public static readonly StrID_F Dflt = new StrID_F (5417, 0); }
	public static class Color_Lane_Indicator { public static readonly StrID_F Dflt = new StrID_F (5418, 0); }
	/// <summary>
	/// The enabled/disabled pair is two StrID_S classes with adjacent IDs and no tokens. The
	/// Asynchronous_Correlation pair at the end follows the same layout.
	/// </summary>
	public static class Color_Lane_Indicator_has_been_enabled_ { public static readonly StrID_S Dflt = new StrID_S (5419, 0); }
	public static class Color_Lane_Indicator_has_been_disabled_ { public static readonly StrID_S Dflt = new StrID_S (5420, 0); }
	public static class Do_you_want_to_setup_the_Color_Lane_Indicator_now_ { public static readonly StrID_S Dflt = new StrID_S (5421, 0); }
	public static class Color_Lane_Indicator_Configuration { public static readonly StrID_F Dflt = new StrID_F (5422, 0); }
	/// <summary>
	/// The AsyncCorr entries from here on use three-argument StrID_F fields named AsyncCorr.
	/// Auto_Reset_when_no_part_seen_in_path_for_ is a StrID_S instead.
	/// </summary>
	public static class Part_Detect_Separation { public static readonly StrID_F AsyncCorr = new StrID_F (5423, 0, 1); }
	public static class Calibrated_Length { public static readonly StrID_F AsyncCorr = new StrID_F (5424, 0, 1); }
	public static class Last_Part_Traveled_ { public static readonly StrID_F AsyncCorr = new StrID_F (5425, 0, 1); }
	public static class Empty_Length_for_Auto_Reset { public static readonly StrID_F AsyncCorr = new StrID_F (5426, 0, 1); }
	public static class Add_to_Calibrated_Length_ { public static readonly StrID_F AsyncCorr = new StrID_F (5427, 0, 1); }
	public static class Reset_when_Path_Empty_for_ { public static readonly StrID_F AsyncCorr = new StrID_F (5428, 0, 1); }
	public static class Measured_Part_Detect_Separation { public static readonly StrID_F AsyncCorr = new StrID_F (5429, 0, 1); }
	public static class Average_Part_Travel { public static readonly StrID_F AsyncCorr = new StrID_F (5430, 0, 1); }
	public static class Minimum_Part_Travel { public static readonly StrID_F AsyncCorr = new StrID_F (5431, 0, 1); }
	public static class Maximum_Part_Travel { public static readonly StrID_F AsyncCorr = new StrID_F (5432, 0, 1); }
	public static class Number_of_Parts_Averaged { public static readonly StrID_F Dflt = new StrID_F (5433, 0); }
	public static class Current_Calibrated_Length { public static readonly StrID_F AsyncCorr = new StrID_F (5434, 0, 1); }
	public static class New_Calibrated_Length { public static readonly StrID_F AsyncCorr = new StrID_F (5435, 0, 1); }
	public static class Old_Value { public static readonly StrID_F Dflt = new StrID_F (5436, 0); }
	public static class Calibrated_Part_Detect_Separation { public static readonly StrID_F AsyncCorr = new StrID_F (5437, 0, 1); }
	public static class Calibrate_Auto_Reset { public static readonly StrID_F AsyncCorr = new StrID_F (5438, 0, 1); }
	public static class Asynchronous_Correlation_Mode { public static readonly StrID_F Dflt = new StrID_F (5439, 0); }
	/// <summary>
	/// This is a StrID_S among StrID_F neighbours that share the AsyncCorr field name.
	/// </summary>
	public static class Auto_Reset_when_no_part_seen_in_path_for_ { public static readonly StrID_S AsyncCorr = new StrID_S (5440, 0, 1); }
	/// <summary>
	/// The leading R0 gives 1, with AsyncCorr adding the third number 1.
	/// </summary>
	public static class R0_percent_of_Calibrated_Part_Detect_Separation { public static readonly StrID_F AsyncCorr = new StrID_F (5441, 1, 1); }
	/// <summary>
	/// This two-argument Dflt entry has a nonzero count of 1. Like R0_feet_min, it shows that Dflt
	/// fields still carry the token count as their second number.
	/// </summary>
	public static class R0_Encoder_Ticks { public static readonly StrID_F Dflt = new StrID_F (5442, 1); }
	/// <summary>
	/// This closes the run at 5444. The disabled/enabled pair uses adjacent IDs 5443 and 5444, both
	/// Dflt with no tokens.
	/// </summary>
	public static class Asynchronous_Correlation_has_been_disabled_ { public static readonly StrID_S Dflt = new StrID_S (5443, 0); }
	public static class Asynchronous_Correlation_has_been_enabled_ { public static readonly StrID_S Dflt = new StrID_S (5444, 0); }
}
}

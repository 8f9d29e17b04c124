/*
 * Declares, inside the partial static class Str, a long run of nested static classes whose names
 * spell out interface texts. Each class holds one or more static readonly StrID_F or StrID_S
 * fields, each built from a number and one or two small integers. A caller reaches a text by
 * walking the nesting and then naming the field, for example Str.Torque_Angle.ClosureTorque. The
 * texts cover color conversion, SPC statistics, measure registration edges, angle and distance
 * dimensions, closure torque, a closure pinhole detector, feature clusters, a light meter and
 * finish location searches. No field reads another, so the fields can be accessed in any order.
 */
using Selmerix.Localization;
namespace Selmerix.Localization
{
	public static partial class Str
	{
		/// <summary>
		/// The class name is the text itself written as an identifier. The field beneath it
		/// separates entries that share that text, here EditCaption. Because every class sits
		/// directly in the partial class Str and none is declared partial, a class name can appear
		/// only once across all parts of Str. Declaring it a second time is a compile error.
		/// </summary>
		public static class Pocket_Display_Offset
		{
			/// <summary>
			/// Across this file the second argument equals the number of R-numbered tokens in the
			/// class name. It is zero when there is none, 1 when the name holds R0, and 2 when it
			/// holds both R0 and R1. The third argument, 1, is present on every field not named
			/// Dflt, and every Dflt field leaves it off.
			/// </summary>
			public static readonly StrID_F EditCaption = new StrID_F(6272, 0, 1);
		}
		public static class Color_Conversion
		{
			/// <summary>
			/// In this file StrID_F fields mostly sit under short, label-like names and StrID_S
			/// fields under names that read as sentences. Selecting_ and Unknown_Alarm_code_eq_R0
			/// are StrID_F despite reading like messages, so pick the type by matching a similar
			/// existing entry, not by the shape of the name.
			/// </summary>
			public static readonly StrID_F Enhancement = new StrID_F(6273, 0, 1);
		}
		/// <summary>
		/// A text too long for one class name continues in a nested class. This outer name holds
		/// the first part and for_color_variation_detection_ the rest, so the full text is the
		/// outer and inner names read in order. Only the innermost class carries a field.
		/// </summary>
		public static class Converts_RGB_Red_minus_Green_minus_Blue_color_coordinates_to_a_different_representation_more_suitable_
		{
			public static class for_color_variation_detection_
			{
				public static readonly StrID_S ColorConversion = new StrID_S(6274, 0, 1);
			}
		}
		/// <summary>
		/// Same split as above, but here the R0 token sits in the inner name. The field's second
		/// argument, 1, still counts it, so a token counts wherever it falls along the nested path.
		/// </summary>
		public static class It_is_recommended_to_apply_this_enhancement_before_inspections_that_rely_on_statistics_of_variations_
		{
			public static class between_pixels_such_as_enhancements_of_type_R0_
			{
				public static readonly StrID_S ColorConversion = new StrID_S(6275, 1, 1);
			}
		}
		/// <summary>
		/// This is the last of three sentences whose field is named ColorConversion (6274, 6275,
		/// 6276). The field name is shared, but each text keeps its own number, and 6278 and 6280
		/// below reuse the name too.
		/// </summary>
		public static class Do_NOT_add_this_when_followed_by_an_inspection_of_type_R0_
		{
			public static readonly StrID_S ColorConversion = new StrID_S(6276, 1, 1);
		}
		/// <summary>
		/// Conversion and Color_Conversion are distinct classes with distinct numbers, 6277 and
		/// 6273, and distinct field names, Color and Enhancement. Reordering the words of a name
		/// gives a different class.
		/// </summary>
		public static class Conversion
		{
			public static readonly StrID_F Color = new StrID_F(6277, 0, 1);
		}
		public static class RGB_to_IRY
		{
			public static readonly StrID_F ColorConversion = new StrID_F(6278, 0, 1);
		}
		/// <summary>
		/// This text is split across three nesting levels, and the number 6279 sits on Dflt in the
		/// innermost class. Reaching it takes the full chain of all three class names followed by
		/// Dflt.
		/// </summary>
		public static class Converts_RGB_Red_minus_Green_minus_Blue_to_Intensity_minus_Red_minus_Yellow_color_coordinates_Use_for_
		{
			public static class more_sensitivity_for_variations_in_hue_than_in_non_minus_color_intensity_for_example_if_you_want_to_detect_
			{
				public static class a_colored_smudge_on_an_area_that_is_normally_a_different_color_
				{
					public static readonly StrID_S Dflt = new StrID_S(6279, 0);
				}
			}
		}
		public static class RGB_to_L_a_b_
		{
			public static readonly StrID_F ColorConversion = new StrID_F(6280, 0, 1);
		}
		/// <summary>
		/// Two-level split again, ending in a Dflt field with number 6281 and no tokens, so the
		/// constructor takes only two arguments.
		/// </summary>
		public static class Provided_for_backwards_compatibility_only_prefer_RGB_to_IRY_instead_Converts_RGB_Red_minus_Green_minus_
		{
			public static class Blue_to_CIE_L_a_b_color_space_coordinates_
			{
				public static readonly StrID_S Dflt = new StrID_S(6281, 0);
			}
		}
		/// <summary>
		/// The label Record_SPC_Statistics is a StrID_F under Dflt. The SPC help sentences that
		/// follow, 6283 to 6287, are separate StrID_S entries, each in its own class, and none is
		/// nested under this label.
		/// </summary>
		public static class Record_SPC_Statistics
		{
			public static readonly StrID_F Dflt = new StrID_F(6282, 0);
		}
		public static class Records_statistics_of_the_primary_value_of_this_inspection_for_SPC_Graphing_
		{
			public static readonly StrID_S Dflt = new StrID_S(6283, 0);
		}
		public static class Records_statistics_of_the_primary_values_of_this_inspection_for_SPC_Graphing_
		{
			public static readonly StrID_S Dflt = new StrID_S(6284, 0);
		}
		/// <summary>
		/// This is the only SPC sentence with a token. Its single R0 is matched by the second
		/// argument 1, while the four other SPC sentences carry 0.
		/// </summary>
		public static class The_statistics_can_be_displayed_using_the_R0_button_in_the_Single_Sensor_View_
		{
			public static readonly StrID_S Dflt = new StrID_S(6285, 1);
		}
		public static class Records_statistics_of_the_selected_values_for_SPC_Graphing_
		{
			public static readonly StrID_S Dflt = new StrID_S(6286, 0);
		}
		public static class Records_statistics_of_this_value_for_SPC_Graphing_
		{
			public static readonly StrID_S Dflt = new StrID_S(6287, 0);
		}
		/// <summary>
		/// Four measurement labels, numbered 6288 to 6291, each hold a field named Measurement.
		/// Since each sits in its own class, Str.Cont_Lo.Measurement and Str.Cont_Hi.Measurement
		/// are separate objects with separate numbers.
		/// </summary>
		public static class Continuity_Lo_and_Hi
		{
			public static readonly StrID_F Measurement = new StrID_F(6288, 0, 1);
		}
		public static class Cont_Lo_and_Hi
		{
			public static readonly StrID_F Measurement = new StrID_F(6289, 0, 1);
		}
		public static class Cont_Lo
		{
			public static readonly StrID_F Measurement = new StrID_F(6290, 0, 1);
		}
		public static class Cont_Hi
		{
			public static readonly StrID_F Measurement = new StrID_F(6291, 0, 1);
		}
		/// <summary>
		/// The Minimum, Maximum and Average edge groups follow one layout from here to 6306. Each
		/// has a label with an Amount or EdgeAmount field, Dflt help sentences, and one closing
		/// sentence whose field names the setting, such as EdgesForMinimum.
		/// </summary>
		public static class Edges_for_Minimum
		{
			public static readonly StrID_F Amount = new StrID_F(6292, 0, 1);
		}
		public static class Increase_to_reduce_the_impact_of_extreme_positions_when_locating_the_Minimum_Position_
		{
			public static readonly StrID_S Dflt = new StrID_S(6293, 0);
		}
		/// <summary>
		/// Two-level split describing the Minimum Position as an average of the edges farthest
		/// back. Its Maximum counterpart at 6300 repeats the same inner class name,
		/// of_edges_included_in_this_average_is_given_by_this_percentage_of_search_vectors_. Such a
		/// repeat is allowed because each nested copy lives under a different outer class.
		/// </summary>
		public static class Locates_the_Minimum_Position_as_an_average_of_edges_farthest_back_along_the_search_direction_The_number_
		{
			public static class of_edges_included_in_this_average_is_given_by_this_percentage_of_search_vectors_
			{
				public static readonly StrID_S Dflt = new StrID_S(6294, 0);
			}
		}
		public static class When_set_to_zero_uses_the_edge_that_is_farthest_back_as_the_Minimum_Position_
		{
			public static readonly StrID_S Dflt = new StrID_S(6295, 0);
		}
		/// <summary>
		/// The R0 in this name is counted by the second argument 1, while the third argument 1 goes
		/// with the non-Dflt field SearchDirection.
		/// </summary>
		public static class Use_the_arrow_displayed_using_R0_
		{
			public static readonly StrID_S SearchDirection = new StrID_S(6296, 1, 1);
		}
		public static class Edges_are_farther_back_when_closer_to_the_arrow_s_tail_
		{
			public static readonly StrID_S EdgesForMinimum = new StrID_S(6297, 0, 1);
		}
		public static class Edges_for_Maximum
		{
			public static readonly StrID_F Amount = new StrID_F(6298, 0, 1);
		}
		public static class Increase_to_reduce_the_impact_of_extreme_positions_when_locating_the_Maximum_Position_
		{
			public static readonly StrID_S Dflt = new StrID_S(6299, 0);
		}
		public static class Locates_the_Maximum_Position_as_an_average_of_edges_farthest_forward_along_the_search_direction_The_number_
		{
			public static class of_edges_included_in_this_average_is_given_by_this_percentage_of_search_vectors_
			{
				public static readonly StrID_S Dflt = new StrID_S(6300, 0);
			}
		}
		public static class When_set_to_zero_uses_the_edge_that_is_farthest_forward_as_the_Maximum_Position_
		{
			public static readonly StrID_S Dflt = new StrID_S(6301, 0);
		}
		public static class Edges_are_farther_forward_when_closer_to_the_arrow_s_point_
		{
			public static readonly StrID_S EdgesForMaximum = new StrID_S(6302, 0, 1);
		}
		public static class Discard_for_Average
		{
			public static readonly StrID_F EdgeAmount = new StrID_F(6303, 0, 1);
		}
		public static class Increase_to_reduce_the_impact_of_extreme_positions_when_locating_the_Average_Position_
		{
			public static readonly StrID_S Dflt = new StrID_S(6304, 0);
		}
		/// <summary>
		/// The deepest split in the edge groups runs over three levels and ends in Dflt with number
		/// 6305, so the path is three class names long.
		/// </summary>
		public static class Discards_a_number_of_edges_both_from_the_edges_farthest_forward_and_farthest_back_along_the_search_direction_
		{
			public static class when_calculating_the_Average_Position_The_number_of_edges_discarded_from_each_is_given_by_this_percentage_
			{
				public static class of_search_vectors_
				{
					public static readonly StrID_S Dflt = new StrID_S(6305, 0);
				}
			}
		}
		public static class Edges_are_farther_forward_when_closer_to_the_arrow_s_point_farther_back_when_closer_to_its_tail_
		{
			public static readonly StrID_S EdgesDiscardedForAverage = new StrID_S(6306, 0, 1);
		}
		/// <summary>
		/// This field is named MeasureExtract, while the three Computes_the_center sentences below
		/// share the field name MeasureRegistration with Show_Measurement_Position.
		/// </summary>
		public static class Selects_which_result_to_use_as_this_registration_s_center_position_
		{
			public static readonly StrID_S MeasureExtract = new StrID_S(6307, 0, 1);
		}
		public static class Show_Measurement_Position
		{
			public static readonly StrID_F MeasureRegistration = new StrID_F(6309, 0, 1);
		}
		public static class Enable_to_show_the_edges_and_position_for_the_active_measurement_selected_by_R0_
		{
			public static readonly StrID_S Dflt = new StrID_S(6310, 1);
		}
		/// <summary>
		/// Three center-computation sentences follow, numbered 6312, 6314 and 6316. Their class
		/// names differ only in the words describing which edges are averaged: the remaining edges
		/// after discards, those farthest back, or those farthest forward.
		/// </summary>
		public static class Computes_the_center_as_the_average_over_the_edges_excluding_a_number_of_discarded_edges_
		{
			public static readonly StrID_S MeasureRegistration = new StrID_S(6312, 0, 1);
		}
		public static class Computes_the_center_as_the_average_over_a_number_of_edges_farthest_back_along_the_search_direction_
		{
			public static readonly StrID_S MeasureRegistration = new StrID_S(6314, 0, 1);
		}
		public static class Computes_the_center_as_the_average_over_a_number_of_edges_farthest_forward_along_the_search_direction_
		{
			public static readonly StrID_S MeasureRegistration = new StrID_S(6316, 0, 1);
		}
		public static class Selects_for_which_measurement_to_show_the_edges_and_positions_Select_individual_measurements_for_display_
		{
			public static class to_observe_the_effects_when_varying_their_percentage_
			{
				public static readonly StrID_S Dflt = new StrID_S(6317, 0);
			}
		}
		public static class Avg_Only
		{
			public static readonly StrID_F EdgesLocationDisplay = new StrID_F(6320, 0, 1);
		}
		public static class Measure_Registration
		{
			public static readonly StrID_F Inspection = new StrID_F(6323, 0, 1);
		}
		/// <summary>
		/// A label can carry a token too. Point_R0 is a StrID_F whose second argument 1 matches its
		/// single R0, alongside the third argument 1 for the field LocationTitle.
		/// </summary>
		public static class Point_R0
		{
			public static readonly StrID_F LocationTitle = new StrID_F(6324, 1, 1);
		}
		public static class Angle_Source
		{
			public static readonly StrID_F AngleDimension = new StrID_F(6325, 0, 1);
		}
		public static class Specifies_how_the_angle_is_determined_
		{
			public static readonly StrID_S AngleSource = new StrID_S(6326, 0, 1);
		}
		public static class The_angle_is_measured_as_the_difference_between_two_angles_for_example_between_two_orientation_angles_
		{
			public static readonly StrID_S Dflt = new StrID_S(6327, 0);
		}
		public static class Line_Tilt
		{
			public static readonly StrID_F AngleSource = new StrID_F(6328, 0, 1);
		}
		public static class The_angle_is_measured_as_the_clockwise_deviation_of_a_line_from_the_vertical_
		{
			public static readonly StrID_S Dflt = new StrID_S(6329, 0);
		}
		/// <summary>
		/// Source_Type holds two fields whose numbers are far apart, 6330 for Angle and 6341 for
		/// Distance. A class name may be declared only once within Str, so a later entry with the
		/// same text adds a field here rather than a new class.
		/// </summary>
		public static class Source_Type
		{
			public static readonly StrID_F Angle = new StrID_F(6330, 0, 1);
			public static readonly StrID_F Distance = new StrID_F(6341, 0, 1);
		}
		public static class Selects_what_type_of_source_to_get_the_angle_from_
		{
			public static readonly StrID_S Dflt = new StrID_S(6331, 0);
		}
		public static class Fixed_Angle
		{
			public static readonly StrID_F SourceType = new StrID_F(6332, 0, 1);
		}
		public static class This_angle_is_given_as_an_editable_value_
		{
			public static readonly StrID_S Dflt = new StrID_S(6333, 0);
		}
		public static class An_angle_given_in_degrees_clockwise_from_the_vertical_
		{
			public static readonly StrID_S Dflt = new StrID_S(6334, 0);
		}
		public static class Reported_Difference
		{
			public static readonly StrID_F AngleDimension = new StrID_F(6335, 0, 1);
		}
		public static class Select_whether_to_report_the_smaller_or_larger_of_the_two_possible_differences_between_the_two_angles_
		{
			public static readonly StrID_S Dflt = new StrID_S(6336, 0);
		}
		/// <summary>
		/// Smaller_Angle_0_degree_180_degree_ and Larger_Angle_180_degree_360_degree_ both use the
		/// field name AngleDifferenceReport. Callers tell them apart only by the class name.
		/// </summary>
		public static class Smaller_Angle_0_degree_180_degree_
		{
			public static readonly StrID_F AngleDifferenceReport = new StrID_F(6337, 0, 1);
		}
		public static class Larger_Angle_180_degree_360_degree_
		{
			public static readonly StrID_F AngleDifferenceReport = new StrID_F(6338, 0, 1);
		}
		public static class Reports_the_shorter_of_the_two_possible_differences_between_two_angles_which_is_between_0_degree_and_180_degree_
		{
			public static readonly StrID_S Dflt = new StrID_S(6339, 0);
		}
		public static class Reports_the_larger_of_the_two_possible_differences_between_two_angles_which_is_between_180_degree_and_360_degree_
		{
			public static readonly StrID_S Dflt = new StrID_S(6340, 0);
		}
		/// <summary>
		/// The distance end-point texts, 6342 to 6345, pair a Dflt sentence with an Image_Center
		/// label and two sentences under the field name DistanceSourceType.
		/// </summary>
		public static class Selects_what_type_of_source_to_use_for_this_end_point_of_the_distance_vector_
		{
			public static readonly StrID_S Dflt = new StrID_S(6342, 0);
		}
		public static class Image_Center
		{
			public static readonly StrID_F DistanceSourceType = new StrID_F(6343, 0, 1);
		}
		public static class This_end_point_is_provided_by_an_inspection_
		{
			public static readonly StrID_S DistanceSourceType = new StrID_S(6344, 0, 1);
		}
		public static class This_end_point_is_given_as_the_center_of_the_image_
		{
			public static readonly StrID_S DistanceSourceType = new StrID_S(6345, 0, 1);
		}
		public static class Use_Orientation_From
		{
			public static readonly StrID_F DistanceComponent = new StrID_F(6346, 0, 1);
		}
		public static class Selects_which_inspection_provides_the_orientation_for_the_R0_parameter_
		{
			public static readonly StrID_S DistanceComponent = new StrID_S(6347, 1, 1);
		}
		/// <summary>
		/// Two-level split whose inner class parent_is_not_oriented_ carries the field
		/// DistanceComponent. The field's second argument is 0 because neither name part holds a
		/// token.
		/// </summary>
		public static class The_actual_orientation_may_be_provided_by_the_extraction_s_parent_or_by_the_extraction_itself_if_the_
		{
			public static class parent_is_not_oriented_
			{
				public static readonly StrID_S DistanceComponent = new StrID_S(6348, 0, 1);
			}
		}
		public static class The_inspection_that_provides_Point_R0_
		{
			public static readonly StrID_S DistanceExtraction = new StrID_S(6349, 1, 1);
		}
		/// <summary>
		/// The parallel and perpendicular sentences, 6350 and 6351, use the same inner class name
		/// orientation_. This is allowed because each orientation_ is nested in a different outer
		/// class whose names differ only in parallel versus perpendicular.
		/// </summary>
		public static class The_distance_is_taken_as_the_length_of_the_component_of_the_distance_vector_parallel_to_the_selected_
		{
			public static class orientation_
			{
				public static readonly StrID_S DistanceComponent = new StrID_S(6350, 0, 1);
			}
		}
		public static class The_distance_is_taken_as_the_length_of_the_component_of_the_distance_vector_perpendicular_to_the_selected_
		{
			public static class orientation_
			{
				public static readonly StrID_S DistanceComponent = new StrID_S(6351, 0, 1);
			}
		}
		public static class Reports_the_distance_between_the_two_points_
		{
			public static readonly StrID_S DistanceComponent = new StrID_S(6352, 0, 1);
		}
		/// <summary>
		/// Five Extraction messages, numbered 6355 to 6359, each have exactly one R0 token and a
		/// field named Inspection. All of them carry a second argument of 1.
		/// </summary>
		public static class Extraction_R0_not_set_
		{
			public static readonly StrID_S Inspection = new StrID_S(6355, 1, 1);
		}
		public static class Extraction_R0_is_disabled_
		{
			public static readonly StrID_S Inspection = new StrID_S(6356, 1, 1);
		}
		public static class Extraction_R0_not_found_in_part_program_may_be_deleted_
		{
			public static readonly StrID_S Inspection = new StrID_S(6357, 1, 1);
		}
		public static class Extraction_R0_provides_no_location_
		{
			public static readonly StrID_S Inspection = new StrID_S(6358, 1, 1);
		}
		public static class Extraction_R0_provides_no_angle_
		{
			public static readonly StrID_S Inspection = new StrID_S(6359, 1, 1);
		}
		/// <summary>
		/// Five orientation state sentences, numbered 6360 to 6364, all use the field name Distance
		/// and carry no tokens.
		/// </summary>
		public static class Oriented_to_the_parent_of_the_first_extract_inspection_
		{
			public static readonly StrID_S Distance = new StrID_S(6360, 0, 1);
		}
		public static class Oriented_to_the_first_extract_inspection_
		{
			public static readonly StrID_S Distance = new StrID_S(6361, 0, 1);
		}
		public static class Oriented_to_the_parent_of_the_second_extract_inspection_
		{
			public static readonly StrID_S Distance = new StrID_S(6362, 0, 1);
		}
		public static class Oriented_to_the_second_extract_inspection_
		{
			public static readonly StrID_S Distance = new StrID_S(6363, 0, 1);
		}
		public static class No_available_orientation_or_not_being_used_
		{
			public static readonly StrID_S Distance = new StrID_S(6364, 0, 1);
		}
		public static class Flip_Angle_180_degree_
		{
			public static readonly StrID_F AngleOption = new StrID_F(6365, 0, 1);
		}
		public static class Adds_180_degree_to_this_angle_before_taking_the_difference_This_allows_aligning_the_angles_as_desired_
		{
			public static class for_example_to_have_them_pointing_in_the_same_direction_before_processing_
			{
				public static readonly StrID_S AngleOption = new StrID_S(6366, 0, 1);
			}
		}
		/// <summary>
		/// Angle_Provider_Type, Select_Angle_Provider and Selecting_ are StrID_F labels whose
		/// fields are named Inspection, Command and AngleState. Selecting_ ends with an underscore
		/// yet is still a StrID_F.
		/// </summary>
		public static class Angle_Provider_Type
		{
			public static readonly StrID_F Inspection = new StrID_F(6367, 0, 1);
		}
		public static class Select_Angle_Provider
		{
			public static readonly StrID_F Command = new StrID_F(6368, 0, 1);
		}
		public static class Selecting_
		{
			public static readonly StrID_F AngleState = new StrID_F(6369, 0, 1);
		}
		public static class The_type_of_the_assigned_inspection_
		{
			public static readonly StrID_S ProviderType = new StrID_S(6370, 0, 1);
		}
		public static class Closure_Torque
		{
			public static readonly StrID_F Inspection = new StrID_F(6371, 0, 1);
		}
		/// <summary>
		/// Like Source_Type, Neckring_Angle holds two fields, ClosureTorqueCategory at 6372 and
		/// ClosureTorqueInput at 6373. The single class serves both uses, and each field has its
		/// own number.
		/// </summary>
		public static class Neckring_Angle
		{
			public static readonly StrID_F ClosureTorqueCategory = new StrID_F(6372, 0, 1);
			public static readonly StrID_F ClosureTorqueInput = new StrID_F(6373, 0, 1);
		}
		public static class Torque_Angle
		{
			public static readonly StrID_F ClosureTorque = new StrID_F(6376, 0, 1);
		}
		public static class Cap_Prewinding_Angle
		{
			public static readonly StrID_F ClosureTorque = new StrID_F(6377, 0, 1);
		}
		/// <summary>
		/// A three-level split ending in Dflt with number 6378. It is the longest text in the
		/// closure torque group.
		/// </summary>
		public static class This_is_a_bias_angle_added_to_the_reported_Torque_Angle_It_accounts_for_the_cap_having_more_than_one_
		{
			public static class full_circle_of_rotation_when_correctly_placed_and_is_usually_set_to_the_total_rotation_applied_when_the_
			{
				public static class cap_marker_aligns_with_the_neckring_notch_
				{
					public static readonly StrID_S Dflt = new StrID_S(6378, 0);
				}
			}
		}
		public static class Max_Angle_Difference
		{
			public static readonly StrID_F ClosureTorque = new StrID_F(6379, 0, 1);
		}
		public static class The_maximum_angle_that_the_closure_marker_can_possibly_be_rotated_past_the_neckring_notch_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6380, 0, 1);
		}
		/// <summary>
		/// This name holds both R0 and R1, split across the outer and inner class, and the second
		/// argument is 2 to match.
		/// </summary>
		public static class If_the_angular_difference_between_the_closure_marker_reported_by_R0_and_the_neckring_notch_reported_by_
		{
			public static class R1_is_positive_and_larger_than_this_the_torque_angle_is_reported_one_full_rotation_less_tightly_torqued_
			{
				public static readonly StrID_S ClosureTorque = new StrID_S(6381, 2, 1);
			}
		}
		public static class Target_Torque_Angle
		{
			public static readonly StrID_F ClosureTorque = new StrID_F(6382, 0, 1);
		}
		public static class The_ideal_torque_angle_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6383, 0, 1);
		}
		public static class Torque_Angle_Limits
		{
			public static readonly StrID_F ClosureTorque = new StrID_F(6384, 0, 1);
		}
		public static class Defines_the_allowed_torque_angle_range_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6385, 0, 1);
		}
		/// <summary>
		/// The above and below messages, 6386 and 6387, each hold one R0 and carry 1.
		/// Torque_on_target_ at 6388 has no token and carries 0.
		/// </summary>
		public static class Torque_above_target_by_R0_degree_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6386, 1, 1);
		}
		public static class Torque_below_target_by_R0_degree_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6387, 1, 1);
		}
		public static class Torque_on_target_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6388, 0, 1);
		}
		/// <summary>
		/// Four click and assignment sentences, numbered 6389 to 6392, differ only in neckring
		/// notch versus closure marker and in click versus assigned. All four share the field name
		/// ClosureTorque, so take care to pick the right one.
		/// </summary>
		public static class Click_to_select_the_inspection_that_provides_the_angle_pointing_to_the_neckring_notch_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6389, 0, 1);
		}
		public static class Click_to_select_the_inspection_that_provides_the_angle_pointing_to_the_closure_marker_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6390, 0, 1);
		}
		public static class The_inspection_assigned_to_provide_the_angle_pointing_to_the_neckring_notch_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6391, 0, 1);
		}
		public static class The_inspection_assigned_to_provide_the_angle_pointing_to_the_closure_marker_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6392, 0, 1);
		}
		public static class Torque_Too_High
		{
			public static readonly StrID_F ClosureTorque = new StrID_F(6393, 0, 1);
		}
		public static class Torque_is_getting_too_high_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6394, 0, 1);
		}
		public static class Torque_Too_Low
		{
			public static readonly StrID_F ClosureTorque = new StrID_F(6395, 0, 1);
		}
		public static class Torque_is_getting_too_low_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6396, 0, 1);
		}
		public static class Can_t_determine_Neckring_Angle_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6397, 0, 1);
		}
		public static class Can_t_determine_Closure_Angle_
		{
			public static readonly StrID_S ClosureTorque = new StrID_S(6398, 0, 1);
		}
		public static class The_inspection_that_provides_input_angle_R0_
		{
			public static readonly StrID_S AngleExtraction = new StrID_S(6399, 1, 1);
		}
		/// <summary>
		/// File-in-use and folder-in-use sentences, 6400 and 6401, differ by one word and are both
		/// Dflt fields with two-argument constructors.
		/// </summary>
		public static class The_file_is_in_use_by_a_different_process_
		{
			public static readonly StrID_S Dflt = new StrID_S(6400, 0);
		}
		public static class The_folder_is_in_use_by_a_different_process_
		{
			public static readonly StrID_S Dflt = new StrID_S(6401, 0);
		}
		public static class Selmerix_Intellispec_Environment_settings_are_in_effect_These_settings_may_override_system_behavior_and_
		{
			public static class can_cause_unexpected_results_
			{
				public static readonly StrID_S Dflt = new StrID_S(6402, 0);
			}
		}
		public static class Show_Failed_Inspections
		{
			public static readonly StrID_F GraphicsOption = new StrID_F(6403, 0, 1);
		}
		public static class Show_Selected_Inspection
		{
			public static readonly StrID_F GraphicsOption = new StrID_F(6404, 0, 1);
		}
		public static class Inspection_will_be_removed_
		{
			public static readonly StrID_S Dflt = new StrID_S(6405, 0);
		}
		/// <summary>
		/// Name_of_Copied_Part_Program is a StrID_F stored under Dflt, not under a named field. It
		/// therefore takes only two arguments even though it is a label.
		/// </summary>
		public static class Name_of_Copied_Part_Program
		{
			public static readonly StrID_F Dflt = new StrID_F(6406, 0);
		}
		/// <summary>
		/// Three colour labels, numbered 6408 to 6410, share the field name HistogramNavigator.
		/// </summary>
		public static class Bin_Color
		{
			public static readonly StrID_F HistogramNavigator = new StrID_F(6408, 0, 1);
		}
		public static class Pixel_Replacement_Color
		{
			public static readonly StrID_F HistogramNavigator = new StrID_F(6409, 0, 1);
		}
		public static class Replacement_Color
		{
			public static readonly StrID_F HistogramNavigator = new StrID_F(6410, 0, 1);
		}
		public static class Show_Graphics_is_Off
		{
			public static readonly StrID_F OptionEcho = new StrID_F(6411, 0, 1);
		}
		public static class Select_an_inspection_to_use_as_a_provider_for_the_reference_angle_
		{
			public static readonly StrID_S Dflt = new StrID_S(6412, 0);
		}
		public static class This_angle_is_provided_by_an_inspection_value_
		{
			public static readonly StrID_S Dflt = new StrID_S(6413, 0);
		}
		public static class Closure_Pinhole_Detector
		{
			public static readonly StrID_F Sensor = new StrID_F(6414, 0, 1);
		}
		public static class This_is_an_invalid_operation_on_a_Closure_Pinhole_Detector_lane_
		{
			public static readonly StrID_S Dflt = new StrID_S(6415, 0);
		}
		public static class Air_Supply_Low
		{
			public static readonly StrID_F ClosurePinhole = new StrID_F(6416, 0, 1);
		}
		public static class Line_Jam
		{
			public static readonly StrID_F ClosurePinhole = new StrID_F(6417, 0, 1);
		}
		/// <summary>
		/// This message holds R0 and R1, and its Dflt field has second argument 2. It is the one
		/// Dflt entry in this file with two tokens.
		/// </summary>
		public static class Alarm_R0_was_triggered_for_sensor_R1_
		{
			public static readonly StrID_S Dflt = new StrID_S(6418, 2);
		}
		/// <summary>
		/// A StrID_F under Dflt with one token. Its second argument 1 counts the R0, and no third
		/// argument follows because the field is Dflt.
		/// </summary>
		public static class Unknown_Alarm_code_eq_R0
		{
			public static readonly StrID_F Dflt = new StrID_F(6419, 1);
		}
		public static class Closure_Pinhole_Detection_alarm_reporting_will_be_suspended_due_to_repeated_alarms_
		{
			public static readonly StrID_S Dflt = new StrID_S(6420, 0);
		}
		/// <summary>
		/// The feature detection group runs from 6421 to 6462. It covers pixel selection modes,
		/// center detection modes, gray ranges, cluster size and count, display options, and area
		/// validation texts.
		/// </summary>
		public static class Feature_Detect
		{
			public static readonly StrID_F Algorithm = new StrID_F(6421, 0, 1);
		}
		public static class Pixel_Selection
		{
			public static readonly StrID_F FeatureMode = new StrID_F(6422, 0, 1);
		}
		public static class Specifies_which_pixels_are_selected_as_candidates_for_the_feature_
		{
			public static readonly StrID_S FeatureMode = new StrID_S(6423, 0, 1);
		}
		public static class Gray_Range_Only
		{
			public static readonly StrID_F FeaturePixelSelection = new StrID_F(6424, 0, 1);
		}
		public static class All_pixels_are_used_as_long_as_they_fall_into_the_given_range_of_gray_shades_
		{
			public static readonly StrID_S FeaturePixelSelection = new StrID_S(6425, 0, 1);
		}
		public static class Clustered_Pixels
		{
			public static readonly StrID_F FeaturePixelSelection = new StrID_F(6426, 0, 1);
		}
		/// <summary>
		/// Two-level split whose inner class carries the field FeaturePixelSelection with number
		/// 6427.
		/// </summary>
		public static class Clusters_are_formed_by_pixels_that_fall_into_a_given_range_of_gray_shades_Pixels_are_used_only_if_they_
		{
			public static class belong_to_such_a_cluster_and_the_cluster_falls_into_a_given_size_range_
			{
				public static readonly StrID_S FeaturePixelSelection = new StrID_S(6427, 0, 1);
			}
		}
		public static class Specifies_how_the_registration_center_is_determined_from_the_pixels_that_meet_various_conditions_
		{
			public static readonly StrID_S FeatureCenterDetection = new StrID_S(6428, 0, 1);
		}
		public static class All_Pixels
		{
			public static readonly StrID_F FeatureCenterDetection = new StrID_F(6429, 0, 1);
		}
		public static class The_average_location_over_all_pixels_meeting_the_gray_range_condition_forms_the_registration_center_
		{
			public static readonly StrID_S FeatureCenterDetection = new StrID_S(6430, 0, 1);
		}
		public static class All_Clusters
		{
			public static readonly StrID_F FeatureCenterDetection = new StrID_F(6431, 0, 1);
		}
		public static class The_average_location_over_all_pixels_belonging_to_clusters_forms_the_registration_center_
		{
			public static readonly StrID_S FeatureCenterDetection = new StrID_S(6432, 0, 1);
		}
		public static class Largest_Cluster
		{
			public static readonly StrID_F FeatureCenterDetection = new StrID_F(6433, 0, 1);
		}
		public static class The_largest_cluster_found_forms_the_registration_center_
		{
			public static readonly StrID_S FeatureCenterDetection = new StrID_S(6434, 0, 1);
		}
		/// <summary>
		/// Pixel_Gray_Range, Use_Second_Gray_Range and Second_Pixel_Gray_Range are StrID_F labels
		/// that all name their field ParameterName.
		/// </summary>
		public static class Pixel_Gray_Range
		{
			public static readonly StrID_F ParameterName = new StrID_F(6435, 0, 1);
		}
		public static class Use_Second_Gray_Range
		{
			public static readonly StrID_F ParameterName = new StrID_F(6436, 0, 1);
		}
		public static class This_allows_you_to_define_a_second_gray_range_for_the_feature_Pixels_will_be_candidates_if_they_fall_
		{
			public static class into_either_of_both_gray_ranges_
			{
				public static readonly StrID_S Dflt = new StrID_S(6437, 0);
			}
		}
		public static class Second_Pixel_Gray_Range
		{
			public static readonly StrID_F ParameterName = new StrID_F(6438, 0, 1);
		}
		/// <summary>
		/// This sentence and the next, 6439 and 6440, differ only in "first" versus "second" inside
		/// the class name. Both are Dflt fields, so the class name alone selects between them.
		/// </summary>
		public static class A_pixel_s_gray_shade_must_fall_into_this_or_the_first_gray_range_to_be_eligible_for_being_part_of_the_feature_
		{
			public static readonly StrID_S Dflt = new StrID_S(6439, 0);
		}
		public static class A_pixel_s_gray_shade_must_fall_into_this_or_the_second_gray_range_to_be_eligible_for_being_part_of_the_feature_
		{
			public static readonly StrID_S Dflt = new StrID_S(6440, 0);
		}
		public static class Cluster_Size
		{
			public static readonly StrID_F FeaturePixelCluster = new StrID_F(6441, 0, 1);
		}
		public static class The_range_of_sizes_for_individual_clusters_Groups_of_connected_pixels_that_are_outside_this_range_are_
		{
			public static class not_considered_to_be_clusters_
			{
				public static readonly StrID_S Dflt = new StrID_S(6442, 0);
			}
		}
		public static class Show_Pixels
		{
			public static readonly StrID_F FeatureOption = new StrID_F(6443, 0, 1);
		}
		public static class Highlight_all_pixels_that_meet_the_gray_range_criterion_the_highlight_color_may_depend_on_additional_
		{
			public static class criteria_
			{
				public static readonly StrID_S Feature = new StrID_S(6444, 0, 1);
			}
		}
		public static class Show_Clusters
		{
			public static readonly StrID_F FeatureOption = new StrID_F(6445, 0, 1);
		}
		public static class Highlight_those_pixels_that_are_part_of_a_cluster_
		{
			public static readonly StrID_S Feature = new StrID_S(6446, 0, 1);
		}
		public static class Show_Cluster_Centers
		{
			public static readonly StrID_F FeatureOption = new StrID_F(6447, 0, 1);
		}
		public static class Enable_to_mark_the_center_of_each_cluster_
		{
			public static readonly StrID_S Feature = new StrID_S(6448, 0, 1);
		}
		/// <summary>
		/// Cluster_Count is a label under FeatureResult, while the Check_Cluster_Count option, its
		/// help sentence and the Allowed_Cluster_Counts label use the fields FeatureOption, Feature
		/// and FeatureParameter.
		/// </summary>
		public static class Cluster_Count
		{
			public static readonly StrID_F FeatureResult = new StrID_F(6449, 0, 1);
		}
		public static class Check_Cluster_Count
		{
			public static readonly StrID_F FeatureOption = new StrID_F(6450, 0, 1);
		}
		public static class Enable_to_restrict_the_number_of_allowed_clusters_
		{
			public static readonly StrID_S Feature = new StrID_S(6451, 0, 1);
		}
		public static class Allowed_Cluster_Counts
		{
			public static readonly StrID_F FeatureParameter = new StrID_F(6452, 0, 1);
		}
		public static class The_inspection_fails_if_the_number_of_clusters_is_outside_this_range_
		{
			public static readonly StrID_S Feature = new StrID_S(6453, 0, 1);
		}
		public static class Cluster_count_is_out_of_tolerance_
		{
			public static readonly StrID_S Feature = new StrID_S(6454, 0, 1);
		}
		public static class Enable_to_validate_the_area_of_the_feature_
		{
			public static readonly StrID_S Feature = new StrID_S(6455, 0, 1);
		}
		/// <summary>
		/// Two-level split under the field FeatureRegistration. The shorter sentence at 6457 uses
		/// the same field name and has no nesting.
		/// </summary>
		public static class The_registration_fails_if_the_area_falls_outside_this_range_The_area_is_the_number_of_pixels_meeting_
		{
			public static class all_applicable_conditions_
			{
				public static readonly StrID_S FeatureRegistration = new StrID_S(6456, 0, 1);
			}
		}
		public static class The_registration_fails_if_the_feature_area_falls_outside_this_range_
		{
			public static readonly StrID_S FeatureRegistration = new StrID_S(6457, 0, 1);
		}
		public static class With_the_current_settings_
		{
			public static readonly StrID_S FeatureArea = new StrID_S(6458, 0, 1);
		}
		/// <summary>
		/// Four sentences, numbered 6459 to 6462, describe the feature area for each selection
		/// mode. All of them name their field FeatureArea, as does With_the_current_settings_ just
		/// above.
		/// </summary>
		public static class The_feature_area_is_the_number_of_pixels_falling_into_the_selected_gray_range_
		{
			public static readonly StrID_S FeatureArea = new StrID_S(6459, 0, 1);
		}
		public static class The_feature_area_is_the_number_of_pixels_falling_into_either_of_the_selected_gray_ranges_
		{
			public static readonly StrID_S FeatureArea = new StrID_S(6460, 0, 1);
		}
		public static class The_feature_area_is_the_number_of_pixels_contained_in_clusters_
		{
			public static readonly StrID_S FeatureArea = new StrID_S(6461, 0, 1);
		}
		public static class The_feature_area_is_the_number_of_pixels_contained_in_the_largest_cluster_
		{
			public static readonly StrID_S FeatureArea = new StrID_S(6462, 0, 1);
		}
		public static class Stock_Change_Delta
		{
			public static readonly StrID_F LightMeter = new StrID_F(6463, 0, 1);
		}
		/// <summary>
		/// Two-level split ending in Dflt with number 6464. It belongs with the LightMeter label
		/// Stock_Change_Delta just above.
		/// </summary>
		public static class The_value_for_which_stock_change_is_detected_when_the_measured_ambient_value_differs_from_the_nominal_
		{
			public static class by_at_least_this_much_the_adjustment_to_lighting_will_be_more_drastic_
			{
				public static readonly StrID_S Dflt = new StrID_S(6464, 0);
			}
		}
		/// <summary>
		/// Field names must be written exactly as declared. Top_Search uses FinshLocation while
		/// Side_Search uses FinishLocation.
		/// </summary>
		public static class Top_Search
		{
			public static readonly StrID_F FinshLocation = new StrID_F(6466, 0, 1);
		}
		public static class Side_Search
		{
			public static readonly StrID_F FinishLocation = new StrID_F(6467, 0, 1);
		}
		/// <summary>
		/// Inward_Shift holds two fields, FinshTopSearch at 6468 and FinshSideSearch at 6469.
		/// Down_Shift declares its field as FinishSideSearch.
		/// </summary>
		public static class Inward_Shift
		{
			public static readonly StrID_F FinshTopSearch = new StrID_F(6468, 0, 1);
			public static readonly StrID_F FinshSideSearch = new StrID_F(6469, 0, 1);
		}
		public static class Down_Shift
		{
			public static readonly StrID_F FinishSideSearch = new StrID_F(6470, 0, 1);
		}
		public static class Edges_Used
		{
			public static readonly StrID_F PercentageFound = new StrID_F(6471, 0, 1);
		}
		/// <summary>
		/// This split sentence and the next, 6472 and 6473, are both Dflt help texts. Each
		/// continues in an inner class whose name ends the sentence.
		/// </summary>
		public static class Percentage_of_found_edges_to_use_in_locating_the_end_points_of_the_corners_of_the_finish_Helps_ignore_
		{
			public static class water_droplets_
			{
				public static readonly StrID_S Dflt = new StrID_S(6472, 0);
			}
		}
		public static class Number_of_search_vectors_to_use_in_locating_the_end_points_of_the_corners_of_the_finish_Using_more_vectors_
		{
			public static class can_help_avoid_water_droplets_
			{
				public static readonly StrID_S Dflt = new StrID_S(6473, 0);
			}
		}
		/// <summary>
		/// The last entry in this file is Vector_Length with field ScanVectorName and number 6474.
		/// No entry here uses a number above it.
		/// </summary>
		public static class Vector_Length
		{
			public static readonly StrID_F ScanVectorName = new StrID_F(6474, 0, 1);
		}
	}
}

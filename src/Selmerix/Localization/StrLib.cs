/*
 * Declares a catalogue of string identifiers as static readonly fields, each inside its own nested
 * static class of Str, so a caller reaches an entry by a dotted path such as
 * Str.Closure_Angle.Inspection. No method runs here. The only work is the field initializers, and
 * each nested class runs its own no later than the first access to one of its fields. Every
 * constructor call passes an integer id first, and most ids rise by one in declaration order from
 * 5678 to 5891. Long class names continue in nested classes, so some paths are three or four
 * classes deep before the field.
 */
namespace Selmerix.Localization
{
  /// <summary>
  /// This class provides localized string and structure definitions for all code that needs localization, including user interface displays.
  /// </summary>
  public static partial class Str
  {
    /// <summary>
    /// The nested class is only a naming scope: it declares no constructor or method, and its field
    /// is readonly. Any assignment to Str.Color_Name.Dflt outside the initializer fails to compile,
    /// so every caller reads the value built here.
    /// </summary>
    public static class Color_Name
    {
      /// <summary>
      /// Id 5678 is the lowest in this file. In every entry shown, the second argument equals the
      /// number of R-numbered tokens (R0, R1, R2, R3) in the whole class path. A name with no such
      /// token, like this one, gets 0.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(5678, 0);
    }

    public static class Color_Analysis_Mode
    {
      /// <summary>
      /// A field named something other than Dflt takes a third argument, here 1. Every Dflt field
      /// stops after two arguments. The only third arguments other than 1 are the two Angle fields
      /// under Apply_Reference and Cancel_Select.
      /// </summary>
      public static readonly StrID_F Selection = new StrID_F(5679, 0, 1);
    }

    public static class Select_one_of_the_available_analysis_options_
    {
      /// <summary>
      /// StrID_S is built with the same two-argument form as StrID_F. The choice of type decides
      /// which type the caller receives, not the shape of the constructor call.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(5680, 0);
    }

    public static class Custom_Colors
    {
      public static readonly StrID_F Dflt = new StrID_F(5681, 0);
    }

    public static class Edit_or_review_custom_colors_
    {
      public static readonly StrID_S Dflt = new StrID_S(5682, 0);
    }

    public static class Custom_Colors_Only
    {
      /// <summary>
      /// Custom_Colors_Only and All_Colors both name their field HistogramAnalysisMode, with ids
      /// 5683 and 5684. Code that picks between them uses the same member name and varies only the
      /// enclosing class.
      /// </summary>
      public static readonly StrID_F HistogramAnalysisMode = new StrID_F(5683, 0, 1);
    }

    public static class All_Colors
    {
      public static readonly StrID_F HistogramAnalysisMode = new StrID_F(5684, 0, 1);
    }

    public static class Display_Custom_Colors
    {
      public static readonly StrID_F Selection = new StrID_F(5685, 0, 1);
    }

    public static class Setup_Custom_Colors
    {
      public static readonly StrID_F Selection = new StrID_F(5686, 0, 1);
    }

    public static class Delta_E_Histogram
    {
      public static readonly StrID_F Dflt = new StrID_F(5687, 0);
    }

    public static class Histogram_Bin_R0
    {
      /// <summary>
      /// Worked case of the token rule: the class name contains one token, R0, so the second
      /// argument is 1, while its neighbours 5687 and 5689 have none and carry 0.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(5688, 1);
    }

    public static class Average_Color_in_Bin
    {
      public static readonly StrID_F Dflt = new StrID_F(5689, 0);
    }

    public static class The_average_colors_for_this_bin_and_this_part_are_not_representative_of_the_learned_population_sample_
    {
      /// <summary>
      /// The outer class declares no field of its own. The entry lives one level down and is
      /// reached as
      /// The_average_colors_..._sample_.Mapping_this_bin_may_lead_to_unexpected_results_.Dflt under
      /// Str.
      /// </summary>
      public static class Mapping_this_bin_may_lead_to_unexpected_results_
      {
        public static readonly StrID_S Dflt = new StrID_S(5690, 0);
      }
    }

    public static class Enter_the_L_a_b_color_space_coordinates_this_bin_maps_to_
    {
      public static readonly StrID_S Dflt = new StrID_S(5691, 0);
    }

    public static class R0_pixels
    {
      /// <summary>
      /// Both trailing arguments are 1 for different reasons. The second is 1 because the name
      /// holds the single token R0. The third is the 1 that nearly every non-Dflt field carries.
      /// </summary>
      public static readonly StrID_F Count = new StrID_F(5692, 1, 1);
    }

    public static class Calibration_Standard
    {
      public static readonly StrID_F Dflt = new StrID_F(5693, 0);
    }

    public static class Bin_maps_to_Custom_Color_R0_
    {
      /// <summary>
      /// A StrID_S entry follows the same token rule as StrID_F: one R0 in the name gives a second
      /// argument of 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(5694, 1);
    }

    public static class CIE_L_a_b_color_space_coordinates
    {
      public static readonly StrID_F Dflt = new StrID_F(5695, 0);
    }

    public static class R0W_x_R1H_R2_R3_
    {
      /// <summary>
      /// This is the largest second argument in the file. The name R0W_x_R1H_R2_R3_ holds four
      /// tokens, R0 through R3, so the value is 4. The extra 1 follows because the field is named
      /// Rectangle rather than Dflt.
      /// </summary>
      public static readonly StrID_F Rectangle = new StrID_F(5696, 4, 1);
    }

    public static class Sets_the_sensitivity_for_the_detection_of_the_nylon_barrier_
    {
      public static readonly StrID_S Dflt = new StrID_S(5697, 0);
    }

    public static class Set_R0_Bar_R1
    {
      /// <summary>
      /// R0 and R1 give a count of 2. As a Dflt field it takes no third argument, unlike Rectangle
      /// above with its four tokens.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(5698, 2);
    }

    public static class Feature_Indicator
    {
      public static readonly StrID_F FeatureCorrelation = new StrID_F(5699, 0, 1);
    }

    public static class Specifies_if_the_source_inspection_passing_or_failing_indicates_the_feature_
    {
      public static readonly StrID_S Dflt = new StrID_S(5700, 0);
    }

    public static class Failure_Mode
    {
      public static readonly StrID_F Inspection = new StrID_F(5701, 0, 1);
    }

    public static class Rejector_Number
    {
      public static readonly StrID_F Dflt = new StrID_F(5702, 0);
    }

    public static class Single_Snap_Error
    {
      public static readonly StrID_F Dflt = new StrID_F(5703, 0);
    }

    public static class Continuous_Snap_Error
    {
      public static readonly StrID_F Dflt = new StrID_F(5704, 0);
    }

    public static class Can_t_get_a_new_image_because_you_are_not_displaying_the_last_100_parts_in_dataset_R0_
    {
      /// <summary>
      /// The digits 100 in this class name are not an R-numbered token, so only the trailing R0
      /// counts and the second argument is 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(5705, 1);
    }

    public static class No_Results_Yet
    {
      /// <summary>
      /// StrID_S also takes the three-argument form when its field is not Dflt, as SensorInspection
      /// shows.
      /// </summary>
      public static readonly StrID_S SensorInspection = new StrID_S(5706, 0, 1);
    }

    public static class _0_5_Seconds
    {
      /// <summary>
      /// C# identifiers cannot begin with a digit, and each of these five class names starts with
      /// an underscore before its digits. Ids 5707 to 5711 follow their declaration order, and
      /// Snap_Interval takes 5712 after them.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(5707, 0);
    }

    public static class _1_5_Seconds
    {
      public static readonly StrID_F Dflt = new StrID_F(5708, 0);
    }

    public static class _2_5_Seconds
    {
      public static readonly StrID_F Dflt = new StrID_F(5709, 0);
    }

    public static class _3_5_Seconds
    {
      public static readonly StrID_F Dflt = new StrID_F(5710, 0);
    }

    public static class _4_5_Seconds
    {
      public static readonly StrID_F Dflt = new StrID_F(5711, 0);
    }

    public static class Snap_Interval
    {
      public static readonly StrID_F Dflt = new StrID_F(5712, 0);
    }

    public static class Building_Ribbon
    {
      public static readonly StrID_F Dflt = new StrID_F(5713, 0);
    }

    public static class Complete_New_Ribbon
    {
      public static readonly StrID_F Dflt = new StrID_F(5714, 0);
    }

    public static class View_at_Full_Resolution
    {
      /// <summary>
      /// Here ROI is a field name under View_at_Full_Resolution, id 5715. The next class uses a
      /// different field name, Caption, with 5716.
      /// </summary>
      public static readonly StrID_F ROI = new StrID_F(5715, 0, 1);
    }

    public static class ROI_minus_Full_Resolution
    {
      public static readonly StrID_F Caption = new StrID_F(5716, 0, 1);
    }

    public static class New_Ribbon
    {
      public static readonly StrID_F State = new StrID_F(5717, 0, 1);
    }

    public static class E1
    {
      /// <summary>
      /// E1 holds only a Ribbon field, id 5718, and E2 below holds a field of the same name with
      /// 5719. Callers tell the two apart by the class name alone.
      /// </summary>
      public static readonly StrID_F Ribbon = new StrID_F(5718, 0, 1);
    }

    public static class E2
    {
      public static readonly StrID_F Ribbon = new StrID_F(5719, 0, 1);
    }

    public static class H
    {
      /// <summary>
      /// H holds a single Rectangle field, id 5720. The same field name under R0W_x_R1H_R2_R3_ is a
      /// separate member with id 5696.
      /// </summary>
      public static readonly StrID_F Rectangle = new StrID_F(5720, 0, 1);
    }

    public static class Region_Height
    {
      public static readonly StrID_F Dflt = new StrID_F(5721, 0);
    }

    public static class The_width_of_the_region_the_distance_between_endpoints_E1_and_E2_
    {
      /// <summary>
      /// E1 and E2 in this name are not R-numbered tokens, so the second argument is 0. A longer
      /// class with the same opening words appears at 5730 as a distinct type.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(5722, 0);
    }

    public static class The_height_of_the_region_
    {
      public static readonly StrID_S Dflt = new StrID_S(5723, 0);
    }

    public static class The_orientation_angle_of_the_region_
    {
      public static readonly StrID_S Dflt = new StrID_S(5724, 0);
    }

    public static class Region_Angle
    {
      public static readonly StrID_F Dflt = new StrID_F(5725, 0);
    }

    public static class Center_Offset_X
    {
      public static readonly StrID_F Dflt = new StrID_F(5726, 0);
    }

    public static class Center_Offset_Y
    {
      public static readonly StrID_F Dflt = new StrID_F(5727, 0);
    }

    public static class The_x_offset_of_the_region_s_center_from_the_registered_center_
    {
      public static readonly StrID_S Dflt = new StrID_S(5728, 0);
    }

    public static class The_y_offset_of_the_region_s_center_from_the_registered_center_
    {
      public static readonly StrID_S Dflt = new StrID_S(5729, 0);
    }

    public static class The_width_of_the_region_the_distance_between_endpoints_E1_and_E2_This_should_be_made_to_extend_to_the_
    {
      /// <summary>
      /// This nested class continues the outer name. Its Dflt, id 5730, is separate from the 5722
      /// entry whose class name ends before _This_should.
      /// </summary>
      public static class visible_outside_edges_of_the_cylindrical_part_
      {
        public static readonly StrID_S Dflt = new StrID_S(5730, 0);
      }
    }

    public static class Cylindrical
    {
      /// <summary>
      /// Cylindrical is a class name here and also a field name under Sampling_Window,
      /// Part_Diameter and Height_Sampling. These live in different scopes, so they do not clash:
      /// Str.Cylindrical.Region and Str.Sampling_Window.Cylindrical are unrelated members.
      /// </summary>
      public static readonly StrID_F Region = new StrID_F(5731, 0, 1);
    }

    public static class Sampling_Window
    {
      public static readonly StrID_F Cylindrical = new StrID_F(5732, 0, 1);
    }

    public static class The_cylindrical_regions_s_width_needs_to_extend_to_the_visible_outside_edges_of_the_cylindrical_part_
    {
      public static class The_Sampling_Window_reduces_this_to_the_actually_inspected_part_of_the_region_
      {
        /// <summary>
        /// This is a second-level nested entry. The Dflt field is reached only through both class
        /// names, with id 5733.
        /// </summary>
        public static readonly StrID_S Dflt = new StrID_S(5733, 0);
      }
    }

    public static class Repeat_Ribbons
    {
      public static readonly StrID_F Option = new StrID_F(5734, 0, 1);
    }

    public static class Rotate_Ribbon
    {
      public static readonly StrID_F Dflt = new StrID_F(5735, 0);
    }

    public static class Ribbon_Style
    {
      public static readonly StrID_F Dflt = new StrID_F(5736, 0);
    }

    public static class The_type_of_ribbon_ribbon_or_loop_
    {
      /// <summary>
      /// This class is declared with StrID_F in the same two-argument form as the short labels
      /// around it, id 5737.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(5737, 0);
    }

    public static class Mirror_Ribbon
    {
      public static readonly StrID_F Dflt = new StrID_F(5738, 0);
    }

    public static class Camera_Distance
    {
      public static readonly StrID_F Object = new StrID_F(5739, 0, 1);
    }

    public static class The_distance_of_the_camera_lens_from_the_center_of_the_cylindrical_cross_minus_section_of_the_imaged_
    {
      /// <summary>
      /// The entry for the camera distance sentence and the one for the part diameter sentence
      /// (5742) each split their name into an outer class and one nested class holding Dflt.
      /// </summary>
      public static class part_in_the_same_units_as_the_part_diameter_
      {
        public static readonly StrID_S Dflt = new StrID_S(5740, 0);
      }
    }

    public static class Part_Diameter
    {
      public static readonly StrID_F Cylindrical = new StrID_F(5741, 0, 1);
    }

    public static class The_diameter_of_the_cylindrical_cross_minus_section_of_the_imaged_part_in_the_same_units_as_the_camera_
    {
      public static class distance_
      {
        public static readonly StrID_S Dflt = new StrID_S(5742, 0);
      }
    }

    public static class Height_Sampling
    {
      public static readonly StrID_F Cylindrical = new StrID_F(5743, 0, 1);
    }

    public static class The_frequency_of_sampling_along_the_Height_direction_a_value_of_1_0_samples_a_line_along_the_Width_direction_
    {
      public static class for_every_pixel_along_the_Height_direction_a_value_of_0_5_samples_a_line_every_second_pixel_etc_
      {
        /// <summary>
        /// The digits 1_0 and 0_5 inside the outer class name are not R-numbered tokens, so the
        /// nested Dflt carries 0.
        /// </summary>
        public static readonly StrID_S Dflt = new StrID_S(5744, 0);
      }
    }

    public static class Cylinder
    {
      public static readonly StrID_F CylindricalROI = new StrID_F(5745, 0, 1);
    }

    public static class A_rectangular_region_adjusting_to_a_part_that_in_three_dimensions_has_the_shape_of_a_cylinder_
    {
      public static readonly StrID_S Dflt = new StrID_S(5746, 0);
    }

    public static class _poundSign_
    {
      /// <summary>
      /// _poundSign_ holds a field spelled Ordindal. Callers must use that exact spelling to reach
      /// id 5747.
      /// </summary>
      public static readonly StrID_F Ordindal = new StrID_F(5747, 0, 1);
    }

    public static class Fill_Height_minus_Segmented
    {
      public static readonly StrID_F Inspection = new StrID_F(5748, 0, 1);
    }

    public static class Neckring_Registration
    {
      public static readonly StrID_F Dflt = new StrID_F(5749, 0);
    }

    public static class Closure_Angle
    {
      public static readonly StrID_F Inspection = new StrID_F(5750, 0, 1);
      /// <summary>
      /// Closure_Angle holds three fields. The two after Inspection take ids 6374 and 6375, far
      /// outside the run of 5750 to 5751 around them, so ids here do not rise with declaration
      /// order throughout.
      /// </summary>
      public static readonly StrID_F ClosureTorqueInput = new StrID_F(6374, 0, 1);
      public static readonly StrID_F ClosureTorqueCategory = new StrID_F(6375, 0, 1);
    }

    public static class Segmenting
    {
      public static readonly StrID_F FillHeightCategory = new StrID_F(5751, 0, 1);
    }

    public static class Show_Segment_Colors
    {
      /// <summary>
      /// From here, many entries name their field FHS. With one field name shared across many
      /// classes, only the enclosing class selects which id a caller gets.
      /// </summary>
      public static readonly StrID_F FHS = new StrID_F(5752, 0, 1);
    }

    public static class Shows_the_segments_color_coded_to_indicate_their_class_
    {
      /// <summary>
      /// This StrID_S uses the non-Dflt three-argument form, id 5753, matching the FHS fields of
      /// StrID_F beside it.
      /// </summary>
      public static readonly StrID_S FHS = new StrID_S(5753, 0, 1);
    }

    public static class Show_Segment_Highlights
    {
      public static readonly StrID_F FHS = new StrID_F(5754, 0, 1);
    }

    public static class Display_the_legend_for_details_click_the_results_window_then_the_legend_button_
    {
      public static readonly StrID_S Dflt = new StrID_S(5755, 0);
    }

    public static class Dense_Foam_Fill_Ratio
    {
      public static readonly StrID_F FillHeight = new StrID_F(5756, 0, 1);
    }

    public static class Light_Foam_Fill_Ratio
    {
      public static readonly StrID_F FillHeight = new StrID_F(5757, 0, 1);
    }

    public static class Gray_Scale_Range
    {
      public static readonly StrID_F Dflt = new StrID_F(5758, 0);
    }

    public static class Defines_the_average_gray_shade_range_for_this_classification_
    {
      public static readonly StrID_S FHS = new StrID_S(5759, 0, 1);
    }

    public static class Deviation_Range
    {
      public static readonly StrID_F GrayScaleSTD = new StrID_F(5760, 0, 1);
    }

    public static class Defines_the_expected_range_of_the_standard_deviation_of_gray_shades_for_each_segment_A_low_deviation_
    {
      public static class is_typical_for_an_area_that_has_very_little_change_in_gray_shades_
      {
        /// <summary>
        /// A nested continuation can hold a non-Dflt field. This FHS takes the third argument 1
        /// just as an unnested one would.
        /// </summary>
        public static readonly StrID_S FHS = new StrID_S(5761, 0, 1);
      }
    }

    public static class Classify_Segments
    {
      public static readonly StrID_F FHS = new StrID_F(5762, 0, 1);
    }

    public static class Number_of_Segments
    {
      public static readonly StrID_F FHS = new StrID_F(5763, 0, 1);
    }

    public static class Defines_how_many_classification_segments_the_region_is_divided_into_
    {
      public static readonly StrID_S Dflt = new StrID_S(5764, 0);
    }

    public static class Teaches_the_system_to_identify_segments_of_this_class_by_choosing_matching_segments_for_the_first_image_
    {
      public static readonly StrID_S Dflt = new StrID_S(5765, 0);
    }

    public static class Teaches_the_system_to_identify_segments_as_R0_by_choosing_matching_segments_for_the_first_image_
    {
      /// <summary>
      /// This entry and the one at 5765 differ only by the R0 token, and their second arguments
      /// differ the same way: 0 for the name without it, 1 for the name with it. The pair at 5767
      /// and 5768 repeats the pattern.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(5766, 1);
    }

    public static class Teaches_the_system_to_even_better_identify_segments_of_this_class_by_choosing_matching_segments_for_additional_images_
    {
      public static readonly StrID_S Dflt = new StrID_S(5767, 0);
    }

    public static class Teaches_the_system_to_even_better_identify_segments_as_R0_by_choosing_matching_segments_for_additional_images_
    {
      public static readonly StrID_S Dflt = new StrID_S(5768, 1);
    }

    public static class Using_the_current_image_click_on_all_segments_that_you_want_to_classify_as_R0_
    {
      /// <summary>
      /// This FHS field has both a token count of 1 and a third argument of 1, the same pair of
      /// values used at 5775 and 5791.
      /// </summary>
      public static readonly StrID_S FHS = new StrID_S(5769, 1, 1);
    }

    public static class Click_the_same_segment_again_to_unselect_
    {
      public static readonly StrID_S FHS = new StrID_S(5770, 0, 1);
    }

    public static class This_version_learns_the_first_image_and_resets_previously_learned_data_
    {
      public static readonly StrID_S Dflt = new StrID_S(5771, 0);
    }

    public static class This_version_learns_additional_images_Repeat_for_different_images_
    {
      public static readonly StrID_S Dflt = new StrID_S(5772, 0);
    }

    public static class Apply_Learned
    {
      public static readonly StrID_F Dflt = new StrID_F(5773, 0);
    }

    public static class Cancel_Learn
    {
      public static readonly StrID_F Dflt = new StrID_F(5774, 0);
    }

    public static class Do_you_want_to_apply_these_changes_for_the_R0_classification_
    {
      public static readonly StrID_S FHS = new StrID_S(5775, 1, 1);
    }

    public static class Liquid
    {
      /// <summary>
      /// Liquid through Light_Foam, then Fill_Edge, Nitrogen_Dose and Not_Identified, all name
      /// their field FHSClass, with ids 5776 to 5783 in declaration order except where the symbol
      /// entry interrupts.
      /// </summary>
      public static readonly StrID_F FHSClass = new StrID_F(5776, 0, 1);
    }

    public static class No_Liquid
    {
      public static readonly StrID_F FHSClass = new StrID_F(5777, 0, 1);
    }

    public static class Dense_Foam
    {
      public static readonly StrID_F FHSClass = new StrID_F(5778, 0, 1);
    }

    public static class Light_Foam
    {
      public static readonly StrID_F FHSClass = new StrID_F(5779, 0, 1);
    }

    public static class UNIQUE_minus_KEYS_NI_L_NL_N_FE_DF_LF_
    {
      /// <summary>
      /// This is the only StrID_Symbol in the file. It takes the same (id, 0, 1) form as its
      /// StrID_F neighbours, and its id 5780 falls in sequence between Light_Foam and Fill_Edge.
      /// </summary>
      public static readonly StrID_Symbol FHS = new StrID_Symbol(5780, 0, 1);
    }

    public static class Fill_Edge
    {
      public static readonly StrID_F FHSClass = new StrID_F(5781, 0, 1);
    }

    public static class Nitrogen_Dose
    {
      public static readonly StrID_F FHSClass = new StrID_F(5782, 0, 1);
    }

    public static class Not_Identified
    {
      public static readonly StrID_F FHSClass = new StrID_F(5783, 0, 1);
    }

    public static class Legend
    {
      public static readonly StrID_F Dflt = new StrID_F(5784, 0);
    }

    public static class Liquid_Classification
    {
      public static readonly StrID_F FHS = new StrID_F(5785, 0, 1);
    }

    public static class No_Liquid_Classification
    {
      public static readonly StrID_F FHS = new StrID_F(5786, 0, 1);
    }

    public static class Nitrogen_Dose_Classification
    {
      public static readonly StrID_F FHS = new StrID_F(5787, 0, 1);
    }

    public static class Fill_Edge_Classification
    {
      public static readonly StrID_F FHS = new StrID_F(5788, 0, 1);
    }

    public static class Dense_Foam_Classification
    {
      public static readonly StrID_F FHS = new StrID_F(5789, 0, 1);
    }

    public static class Light_Foam_Classification
    {
      public static readonly StrID_F FHS = new StrID_F(5790, 0, 1);
    }

    public static class Classify_Segments_as_R0_
    {
      public static readonly StrID_F FHS = new StrID_F(5791, 1, 1);
    }

    public static class Dense_Foam_Height
    {
      public static readonly StrID_F FHS = new StrID_F(5792, 0, 1);
    }

    public static class Dense_Foam_Liquid
    {
      public static readonly StrID_F FHS = new StrID_F(5793, 0, 1);
    }

    public static class Light_Foam_Liquid
    {
      public static readonly StrID_F FHS = new StrID_F(5794, 0, 1);
    }

    public static class Light_Foam_Height
    {
      public static readonly StrID_F FHS = new StrID_F(5795, 0, 1);
    }

    public static class Click_for_segment_details_
    {
      public static readonly StrID_S FHS = new StrID_S(5796, 0, 1);
    }

    public static class Candidates
    {
      /// <summary>
      /// Candidates takes 5799 after 5796, so ids 5797 and 5798 are not assigned anywhere in this
      /// file.
      /// </summary>
      public static readonly StrID_F FHSSegment = new StrID_F(5799, 0, 1);
    }

    public static class Fill_Height
    {
      public static readonly StrID_F Relative = new StrID_F(5800, 0, 1);
    }

    public static class Defines_the_fill_level_as_a_distance_from_the_reference_point_to_the_location_of_the_top_of_the_liquid_
    {
      public static readonly StrID_S Dflt = new StrID_S(5801, 0);
    }

    public static class Bottle_Fill_Height
    {
      public static readonly StrID_F Dflt = new StrID_F(5802, 0);
    }

    public static class Defines_the_fill_level_as_a_distance_from_the_bottom_of_the_bottle_to_the_location_of_the_top_of_the_liquid_
    {
      public static readonly StrID_S Dflt = new StrID_S(5803, 0);
    }

    public static class Fill_height_is_too_high_or_too_low_
    {
      public static readonly StrID_S Dflt = new StrID_S(5804, 0);
    }

    public static class Fill_height_is_getting_too_high_or_too_low_
    {
      public static readonly StrID_S Dflt = new StrID_S(5805, 0);
    }

    public static class OVERFILL_minus_All_segments_are_filled_
    {
      public static readonly StrID_S FHS = new StrID_S(5806, 0, 1);
    }

    public static class UNDERFILL_minus_All_segments_have_no_liquid_
    {
      public static readonly StrID_S FHS = new StrID_S(5807, 0, 1);
    }

    public static class No_Reference_Selected
    {
      public static readonly StrID_F FHS = new StrID_F(5808, 0, 1);
    }

    public static class You_are_getting_invalid_measurements_Please_make_sure_that_the_parameter_R0_is_properly_set_
    {
      /// <summary>
      /// The field here is named FillHeight rather than Dflt or FHS. R0 gives the second argument
      /// 1, and the third is 1.
      /// </summary>
      public static readonly StrID_S FillHeight = new StrID_S(5809, 1, 1);
    }

    public static class The_fill_height_measurement_has_not_yet_been_calibrated_or_you_have_chosen_the_scale_to_be_in_pixels_
    {
      public static readonly StrID_S Dflt = new StrID_S(5810, 0);
    }

    public static class Checked_Fill_Limits
    {
      public static readonly StrID_F FillHeight = new StrID_F(5811, 0, 1);
    }

    public static class Select_which_of_the_fill_height_limits_should_apply_
    {
      public static readonly StrID_S Dflt = new StrID_S(5812, 0);
    }

    public static class High_and_Low_Fill
    {
      /// <summary>
      /// From here to 5822, each option label with a FillHeight field is followed by a StrID_S Dflt
      /// whose id is one higher. For example, High_and_Low_Fill is 5813 and its sentence is 5814.
      /// </summary>
      public static readonly StrID_F FillHeight = new StrID_F(5813, 0, 1);
    }

    public static class Checks_both_if_the_fill_level_is_too_high_or_too_low_
    {
      public static readonly StrID_S Dflt = new StrID_S(5814, 0);
    }

    public static class Low_Fill_Only
    {
      public static readonly StrID_F FillHeight = new StrID_F(5815, 0, 1);
    }

    public static class Checks_only_if_the_fill_level_is_too_low_The_fill_level_can_be_arbitrary_high_without_failing_
    {
      public static readonly StrID_S Dflt = new StrID_S(5816, 0);
    }

    public static class High_Fill_Only
    {
      public static readonly StrID_F FillHeight = new StrID_F(5817, 0, 1);
    }

    public static class Checks_only_if_the_fill_level_is_too_high_The_fill_level_can_be_arbitrary_low_without_failing_
    {
      public static readonly StrID_S Dflt = new StrID_S(5818, 0);
    }

    public static class Low_Fill_Reject_Only
    {
      public static readonly StrID_F FillHeight = new StrID_F(5819, 0, 1);
    }

    public static class Checks_both_if_the_fill_level_is_too_high_or_too_low_counting_each_as_defect_but_only_rejects_if_the_
    {
      public static class fill_level_is_too_low_
      {
        /// <summary>
        /// The token rule does not count the word "too" or other plain words, only R-numbered
        /// tokens, so this nested Dflt carries 0.
        /// </summary>
        public static readonly StrID_S Dflt = new StrID_S(5820, 0);
      }
    }

    public static class High_Fill_Reject_Only
    {
      public static readonly StrID_F FillHeight = new StrID_F(5821, 0, 1);
    }

    public static class Checks_both_if_the_fill_level_is_too_high_or_too_low_but_only_rejects_if_the_fill_level_is_too_high_
    {
      public static readonly StrID_S Dflt = new StrID_S(5822, 0);
    }

    public static class Carbonated_Soft_Drink_CSD_
    {
      /// <summary>
      /// Carbonated_Soft_Drink_CSD_ takes 5825 after 5822, leaving 5823 and 5824 unused here. All
      /// four product entries share the field name FillProduct.
      /// </summary>
      public static readonly StrID_F FillProduct = new StrID_F(5825, 0, 1);
    }

    public static class Water
    {
      public static readonly StrID_F FillProduct = new StrID_F(5826, 0, 1);
    }

    public static class Generic_Product
    {
      public static readonly StrID_F FillProduct = new StrID_F(5827, 0, 1);
    }

    public static class Product_Type
    {
      public static readonly StrID_F FillProduct = new StrID_F(5828, 0, 1);
    }

    public static class Set_this_to_the_type_of_product_in_the_bottle_This_can_help_in_determining_the_fill_height_since_each_
    {
      public static class product_type_has_different_characteristics_
      {
        public static readonly StrID_S Dflt = new StrID_S(5829, 0);
      }
    }

    public static class Distance_to_Bottle_Bottom
    {
      public static readonly StrID_F Dflt = new StrID_F(5830, 0);
    }

    public static class Distance_between_reference_point_and_the_bottom_of_the_bottle_allows_reporting_the_fill_height_with_respect_
    {
      public static class to_the_bottom_of_the_bottle_A_value_of_R0_turns_this_option_off_
      {
        /// <summary>
        /// The R0 token sits in the nested class name, not the outer one. The count of 1 on this
        /// Dflt shows the rule spans the whole path, not only the innermost class.
        /// </summary>
        public static readonly StrID_S Dflt = new StrID_S(5831, 1);
      }
    }

    public static class This_is_a_normally_defined_region_minus_nothing_special_about_it_
    {
      /// <summary>
      /// This entry takes 5833 after 5831, so 5832 is not assigned in this file.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(5833, 0);
    }

    public static class Perimeter_Type
    {
      public static readonly StrID_F Region = new StrID_F(5834, 0, 1);
    }

    public static class Defines_the_way_regions_are_evaluated_and_combined_
    {
      public static readonly StrID_S Dflt = new StrID_S(5835, 0);
    }

    public static class Virtual
    {
      public static readonly StrID_F Region = new StrID_F(5836, 0, 1);
      /// <summary>
      /// Virtual holds Region, 5836, and DualSnapCamera, 6947. The second is another id far outside
      /// the surrounding run, like the two under Closure_Angle.
      /// </summary>
      public static readonly StrID_F DualSnapCamera = new StrID_F(6947, 0, 1);
    }

    public static class Mark_a_region_as_Virtual_to_allow_it_to_be_combined_into_an_Aggregate_region_allowing_for_the_creation_
    {
      public static class of_complex_shapes_You_cannot_add_an_inspection_to_a_Virtual_region_
      {
        public static readonly StrID_S Dflt = new StrID_S(5837, 0);
      }
    }

    public static class Aggregate
    {
      public static readonly StrID_F Region = new StrID_F(5838, 0, 1);
    }

    public static class An_Aggregate_region_combines_all_regions_marked_Virtual_that_are_located_between_the_Aggregate_s_registration_
    {
      public static class or_orientation_and_the_Aggregate_itself_Virtual_regions_are_combined_in_sequence_using_exlusive_minus_
      {
        public static class OR_creates_a_hole_where_the_added_region_and_the_aggregate_so_far_overlap_but_just_adds_the_new_region_
        {
          public static class where_there_is_nothing_yet_
          {
            /// <summary>
            /// This is the deepest path in the file: four nested class names before Dflt. A caller
            /// must spell every level, starting from An_Aggregate_region_combines_... under Str.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(5839, 0);
          }
        }
      }
    }

    public static class Select_an_inspection_to_use_as_a_provider_for_the_reference_location_
    {
      public static readonly StrID_S Dflt = new StrID_S(5840, 0);
    }

    public static class Suitable_candiates_are_highlighted_in_the_inspection_list_
    {
      public static readonly StrID_S Dflt = new StrID_S(5841, 0);
    }

    public static class Select_Reference
    {
      public static readonly StrID_F Location = new StrID_F(5842, 0, 1);
    }

    public static class Selecting_Reference
    {
      public static readonly StrID_F Location = new StrID_F(5843, 0, 1);
    }

    public static class Apply_Reference
    {
      public static readonly StrID_F Location = new StrID_F(5844, 0, 1);
      /// <summary>
      /// Location and Angle share id 5844 and differ only in the third argument, 1 versus 2. Two
      /// fields with the same id are therefore kept apart by that argument alone.
      /// </summary>
      public static readonly StrID_F Angle = new StrID_F(5844, 0, 2);
    }

    public static class Cancel_Select
    {
      public static readonly StrID_F Location = new StrID_F(5845, 0, 1);
      /// <summary>
      /// The same split appears here with id 5845: Location passes 1 and Angle passes 2.
      /// </summary>
      public static readonly StrID_F Angle = new StrID_F(5845, 0, 2);
    }

    public static class See_or_click_results_window_for_details_
    {
      public static readonly StrID_S Dflt = new StrID_S(5846, 0);
    }

    public static class Overfill
    {
      public static readonly StrID_F FillHeight = new StrID_F(5847, 0, 1);
    }

    public static class Underfill
    {
      public static readonly StrID_F FillHeight = new StrID_F(5848, 0, 1);
    }

    public static class Empty_Full_Check
    {
      public static readonly StrID_F FillHeight = new StrID_F(5849, 0, 1);
    }

    public static class Empty_Full
    {
      public static readonly StrID_F FillHeight = new StrID_F(5850, 0, 1);
    }

    public static class Setup_a_check_if_the_analyzed_area_is_completely_filled_with_R0_or_void_of_R1_liquid_Either_case_prevents_
    {
      public static class determining_a_fill_height_
      {
        /// <summary>
        /// The tokens R0 and R1 sit in the outer class name, while the nested class carrying the
        /// field has none. The value 2 here therefore counts tokens across the full path.
        /// </summary>
        public static readonly StrID_S Dflt = new StrID_S(5851, 2);
      }
    }

    public static class On_Overfill
    {
      public static readonly StrID_F FillHeight = new StrID_F(5852, 0, 1);
    }

    public static class Select_operation_on_overfill_Fill_Height_cannot_be_determined_under_overfill_condition_and_the_Fill_Height_
    {
      public static class limit_cannot_be_used_
      {
        public static readonly StrID_S Dflt = new StrID_S(5853, 0);
      }
    }

    public static class Foam_Height
    {
      public static readonly StrID_F FillHeight = new StrID_F(5854, 0, 1);
    }

    public static class Always_Fail
    {
      /// <summary>
      /// Always_Fail and Always_Pass both name their field OnFillHeightOverfill, with ids 5855 and
      /// 5857. The sentence between them, 5856, uses FillHeight as its field name.
      /// </summary>
      public static readonly StrID_F OnFillHeightOverfill = new StrID_F(5855, 0, 1);
    }

    public static class On_overfill_unconditionally_fail_the_inspection_regardless_of_any_other_results_
    {
      public static readonly StrID_S FillHeight = new StrID_S(5856, 0, 1);
    }

    public static class Always_Pass
    {
      public static readonly StrID_F OnFillHeightOverfill = new StrID_F(5857, 0, 1);
    }

    public static class On_overfill_unconditionally_pass_the_inspection_regardless_of_any_other_results_
    {
      public static readonly StrID_S FillHeight = new StrID_S(5858, 0, 1);
    }

    public static class Defines_the_Ambient_range_outside_of_which_an_Overfill_dark_below_lower_limit_or_Underfill_light_above_
    {
      public static class upper_limit_condition_will_be_detected_
      {
        /// <summary>
        /// This nested StrID_S uses the three-argument form with field name FillHeight, id 5859.
        /// Neither class name in its path contains a token, so the second argument is 0.
        /// </summary>
        public static readonly StrID_S FillHeight = new StrID_S(5859, 0, 1);
      }
    }

    public static class Clear_Last_minus_N_Statistics_Only
    {
      public static readonly StrID_F Dflt = new StrID_F(5860, 0);
    }

    public static class Last_minus_N_Statistics_cleared_by_R0_
    {
      /// <summary>
      /// One R0 token gives 1. The four clearing labels around it (5860, 5862, 5863, 5864) have
      /// none and carry 0.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(5861, 1);
    }

    public static class Clear_Lane_Last_minus_N_Statistics
    {
      public static readonly StrID_F Dflt = new StrID_F(5862, 0);
    }

    public static class Clear_Last_minus_N_Statistics_on_All_Lanes
    {
      public static readonly StrID_F Dflt = new StrID_F(5863, 0);
    }

    public static class Clear_Statistics_on_All_Lanes
    {
      public static readonly StrID_F Dflt = new StrID_F(5864, 0);
    }

    public static class OVERFILL_minus_region_is_darker_than_the_lower_limit_
    {
      public static readonly StrID_S Dflt = new StrID_S(5865, 0);
    }

    public static class UNDERFILL_minus_region_is_brighter_than_the_upper_limit_
    {
      public static readonly StrID_S Dflt = new StrID_S(5866, 0);
    }

    public static class Reject_on_overfill_is_turned_off_
    {
      public static readonly StrID_S Dflt = new StrID_S(5867, 0);
    }

    public static class Neckring_Point
    {
      public static readonly StrID_F Reference = new StrID_F(5868, 0, 1);
    }

    public static class Selects_which_point_on_the_neckring_to_use_as_the_end_point_of_the_distance_vector_
    {
      public static readonly StrID_S Dflt = new StrID_S(5869, 0);
    }

    public static class Measure_Extract_Point
    {
      public static readonly StrID_F Reference = new StrID_F(5870, 0, 1);
    }

    public static class Selects_which_result_point_of_the_Measure_Extract_inspection_to_use_as_the_end_point_of_the_distance_vector_
    {
      public static readonly StrID_S Dflt = new StrID_S(5871, 0);
    }

    public static class Jutting_Out
    {
      public static readonly StrID_F Neckring = new StrID_F(5872, 0, 1);
    }

    public static class Min_Jutting_Out
    {
      /// <summary>
      /// Min_Jutting_Out takes 5874 after 5872, so 5873 is not assigned in this file.
      /// </summary>
      public static readonly StrID_F Neckring = new StrID_F(5874, 0, 1);
    }

    public static class The_system_looks_for_a_neckring_that_juts_out_at_least_this_amount_from_the_bottle_
    {
      public static readonly StrID_S Dflt = new StrID_S(5875, 0);
    }

    public static class Min_Thickness
    {
      public static readonly StrID_F Neckring = new StrID_F(5876, 0, 1);
    }

    public static class The_system_looks_for_the_neckring_as_a_jutting_out_piece_of_at_least_this_thickness_
    {
      public static readonly StrID_S Dflt = new StrID_S(5877, 0);
    }

    public static class Bottle_Tilt
    {
      public static readonly StrID_F Dflt = new StrID_F(5878, 0);
    }

    public static class Show_Candidates
    {
      public static readonly StrID_F NeckringOption = new StrID_F(5879, 0, 1);
    }

    public static class Show_the_location_of_the_candidates_for_the_corner_edges_of_the_neckring_
    {
      public static readonly StrID_S Dflt = new StrID_S(5880, 0);
    }

    public static class Candidate_R0
    {
      /// <summary>
      /// Candidate_R0 and Candidate_for_side_R0_not_found_ both use the field name Neckring with
      /// arguments (1, 1), one as StrID_F and one as StrID_S.
      /// </summary>
      public static readonly StrID_F Neckring = new StrID_F(5881, 1, 1);
    }

    public static class Candidate_for_side_R0_not_found_
    {
      public static readonly StrID_S Neckring = new StrID_S(5882, 1, 1);
    }

    public static class Contour_Edges
    {
      public static readonly StrID_F NeckringCategory = new StrID_F(5883, 0, 1);
    }

    public static class Neckring_Edges
    {
      public static readonly StrID_F Category = new StrID_F(5884, 0, 1);
    }

    public static class Show_Neckring_Vectors
    {
      public static readonly StrID_F Option = new StrID_F(5885, 0, 1);
    }

    public static class Contour_Scan_Delta
    {
      public static readonly StrID_F Neckring = new StrID_F(5886, 0, 1);
    }

    public static class Increasing_this_value_decreases_the_curvature_for_which_the_transition_to_the_neckring_is_detected_Lower_
    {
      public static class values_look_for_angled_corners_higher_values_allow_for_sloped_corners_
      {
        public static readonly StrID_S Dflt = new StrID_S(5887, 0);
      }
    }

    public static class The_system_scans_the_bottle_contour_towards_the_closure_to_find_the_transition_to_the_neckring_This_parameter_
    {
      public static class defines_the_distance_between_two_edges_along_the_scan_direction_A_transition_to_a_candidate_is_found_
      {
        public static class if_the_distance_between_these_two_edges_perpendicular_to_the_scan_direction_exceeds_a_fixed_threshold_
        {
          /// <summary>
          /// The path has three class levels before Dflt. Each level continues the previous name
          /// mid-sentence, so no single class name here stands alone as an entry.
          /// </summary>
          public static readonly StrID_S Dflt = new StrID_S(5888, 0);
        }
      }
    }

    public static class Neckring_Vector_Length
    {
      public static readonly StrID_F Dflt = new StrID_F(5889, 0);
    }

    public static class The_length_of_the_vectors_used_to_try_and_locate_the_underside_of_the_neckring_
    {
      public static readonly StrID_S Dflt = new StrID_S(5890, 0);
    }

    public static class Neckring_Vectors
    {
      /// <summary>
      /// Neckring_Vectors.Count, id 5891, is the last and highest id in the ordered run. Apart from
      /// the out-of-band 6374, 6375 and 6947, every id in this file is below it.
      /// </summary>
      public static readonly StrID_F Count = new StrID_F(5891, 0, 1);
    }
  }
}

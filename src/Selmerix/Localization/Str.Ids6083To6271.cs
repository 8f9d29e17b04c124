/*
 * Declares, inside the partial static class Str, a nested static class for each text, each holding
 * one or more static readonly StrID_F or StrID_S fields built from a numeric id, a value count
 * and, for most entries, a third number. Callers reach a text by its full path: Str, then the
 * class name chain, then the field name, such as Str.Learn_Passes.Dflt. Renaming a class or field
 * therefore changes the path every caller compiles against, while the first constructor number
 * ties the entry to its stored text. The nested classes share no state. Each class's fields are
 * set by its own type initializer, no later than first use, and are never reassigned. Ids run from
 * 6083 to 6271 and each appears once, except 6134, which all three fields of Standard_Settings
 * use.
 */
using System.Resources;

namespace Selmerix.Localization
{
    public static partial class Str
    {
        /// <summary>
        /// Each holder class is named after its text, and each field is named after the context
        /// that text is used in. The first constructor argument is the numeric text id. The second
        /// argument matches how many R-numbered placeholders (R0, R1, …) appear in the class name.
        /// Labels use StrID_F and sentences use StrID_S.
        /// </summary>
        public static class View_Template_Failed
        {
            /// <summary>
            /// No R-placeholder appears in the name, so the value count is 0. Changing the id
            /// number makes this field point at a different text.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6083, 0, 1);
        }

        /// <summary>
        /// This sentence's field name, FeatureRegionTR, is shared with the entries at 6176 to 6180,
        /// so all of these are reached as Str, then the text class, then FeatureRegionTR.
        /// </summary>
        public static class Defines_where_we_attempt_to_locate_the_feature_that_the_inspection_is_looking_for_in_the_inspected_images_
        {
            /// <summary>
            /// Every three-argument entry in this file passes 1 as the third number, except
            /// Standard_Settings.ParameterName, which passes 2.
            /// </summary>
            public static readonly StrID_S FeatureRegionTR = new StrID_S(6084, 0, 1);
        }

        public static class Template_Seed_Image
        {
            /// <summary>
            /// Template_Seed_Image, Select_Seed_Image, Save_as_Seed_Image and Seed_Filename share
            /// words, but each has its own id (6085, 6093, 6094, 6141), so each wording is looked
            /// up and changed on its own.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6085, 0, 1);
        }

        public static class View_Seed_Failed
        {
            /// <summary>
            /// This failure label, 6086, is its own entry rather than being built from View_Seed at
            /// 6090, so editing one wording leaves the other as it is.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6086, 0, 1);
        }

        public static class Please_make_sure_that_you_have_selected_a_valid_seed_image_
        {
            /// <summary>
            /// Sentences 6087 and 6088 differ only in seed versus template. Both are fixed texts
            /// with count 0 under the same TemplateRegistration field name.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6087, 0, 1);
        }

        public static class Please_make_sure_that_you_have_created_a_valid_template_image_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6088, 0, 1);
        }

        public static class View_Seed
        {
            /// <summary>
            /// This label for the seed view, 6090, matches by wording the sentence
            /// Displays_the_seed_image_ at 6092. Both are filed under TemplateRegistration.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6090, 0, 1);
        }

        public static class Opens_the_feature_region_editor_
        {
            /// <summary>
            /// This sentence about the feature region editor is filed under TemplateRegistration,
            /// not FeatureRegionTR, so its path is
            /// Str.Opens_the_feature_region_editor_.TemplateRegistration.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6091, 0, 1);
        }

        public static class Displays_the_seed_image_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6092, 0, 1);
        }

        public static class Select_Seed_Image
        {
            /// <summary>
            /// Select_Seed_Image at 6093 is a label, and Please_select_a_seed_image_ at 6101 is a
            /// separate sentence. Neither takes values.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6093, 0, 1);
        }

        public static class Save_as_Seed_Image
        {
            /// <summary>
            /// This label for saving the current image as a seed, 6094, matches by wording the
            /// sentence at 6114, which is split over a nested class further down.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6094, 0, 1);
        }

        public static class Save_Seed
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6095, 0, 1);
        }

        public static class Save_Seed_Failed
        {
            /// <summary>
            /// Save_Seed (6095) and Save_Seed_Failed (6096) have consecutive ids. The failure label
            /// has the same shape as Creating_Template_Failed and Refining_Template_Failed at 6110
            /// and 6111.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6096, 0, 1);
        }

        public static class Overwrite_Seed_File_
        {
            /// <summary>
            /// Although this entry is short, it is typed StrID_S, like the question at 6098 that
            /// follows it. Neither takes values.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6097, 0, 1);
        }

        public static class Do_you_wish_to_overwrite_the_seed_image_file_
        {
            /// <summary>
            /// With count 0, the overwrite question carries no file name inside its text.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6098, 0, 1);
        }

        public static class Please_make_sure_you_have_selected_a_part_bar_
        {
            /// <summary>
            /// Unlike its neighbours, this sentence uses the field name RetroSpec, so it is reached
            /// as Str.Please_make_sure_you_have_selected_a_part_bar_.RetroSpec and not through
            /// TemplateRegistration.
            /// </summary>
            public static readonly StrID_S RetroSpec = new StrID_S(6099, 0, 1);
        }

        public static class The_seed_image_file_does_not_exist_
        {
            /// <summary>
            /// Sentences 6100 and 6101 take no values, so the seed file name is not part of either
            /// text.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6100, 0, 1);
        }

        public static class Please_select_a_seed_image_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6101, 0, 1);
        }

        public static class You_can_select_a_previously_saved_template_seed_image_from_this_list_
        {
            /// <summary>
            /// This list hint, 6102, is a plain one-level sentence with count 0 under
            /// TemplateRegistration.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6102, 0, 1);
        }

        /// <summary>
        /// The name contains one placeholder, R0, so the value count is 1. Callers must supply
        /// exactly one value, which fills the button name into the sentence.
        /// </summary>
        public static class Use_the_R0_button_to_create_a_new_seed_
        {
            /// <summary>
            /// The count is 1 here and 0 on the neighbouring entries, and the only cause is the R0
            /// in the class name. The third number stays 1, as on the other entries.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6103, 1, 1);
        }

        public static class Create_Template
        {
            /// <summary>
            /// Create_Template (6104) and Refine_Template (6106) are the two command labels. Each
            /// is followed by a one-value sentence (6105 and 6107) and a progress sentence (6108
            /// and 6109).
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6104, 0, 1);
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. The value fills in the dataset name.
        /// </summary>
        public static class Click_to_create_the_template_aggregate_image_from_the_images_in_dataset_R0_
        {
            /// <summary>
            /// A single value fills R0. For example, a dataset called Set A would appear in the
            /// text where R0 stands, right after the word dataset.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6105, 1, 1);
        }

        public static class Refine_Template
        {
            /// <summary>
            /// Refine_Template, 6106, is a plain label with count 0, the counterpart of
            /// Create_Template at 6104.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6106, 0, 1);
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. This sentence mirrors 6105 for the refine
        /// command.
        /// </summary>
        public static class Click_to_refine_the_template_aggregate_image_by_adding_the_images_in_dataset_R0_to_the_learned_set_
        {
            /// <summary>
            /// R0 stands in the middle of this sentence, after the word dataset, and it is still
            /// the only value, so the count stays 1.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6107, 1, 1);
        }

        public static class Creating_Template_
        {
            /// <summary>
            /// The progress texts 6108 and 6109 are StrID_S sentences with no values, unlike the
            /// StrID_F labels 6104 and 6106 they go with.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6108, 0, 1);
        }

        public static class Refining_Template_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6109, 0, 1);
        }

        public static class Creating_Template_Failed
        {
            /// <summary>
            /// The failure labels 6110 and 6111 are StrID_F, while the progress texts just before
            /// them are StrID_S. A new failure entry of the same kind would follow that split.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6110, 0, 1);
        }

        public static class Refining_Template_Failed
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6111, 0, 1);
        }

        /// <summary>
        /// This is a two-argument form with no third argument, unlike most entries here. One
        /// placeholder, R0, gives a count of 1.
        /// </summary>
        public static class Please_make_sure_that_you_have_enough_good_parts_in_set_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(6112, 1);
        }

        /// <summary>
        /// This extends 6112 with a second placeholder, R1, so the count rises to 2. Both values
        /// must be passed, in the order R0 then R1.
        /// </summary>
        public static class Please_make_sure_that_you_have_enough_good_parts_in_set_R0_at_least_R1_
        {
            /// <summary>
            /// For example, with a set named Good and a minimum of 20, R0 takes Good and R1 takes
            /// 20.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6113, 2);
        }

        /// <summary>
        /// Long sentences are split over nested classes. The full text is the outer class name
        /// followed by the inner one, and only the innermost class holds the field.
        /// </summary>
        public static class Allows_saving_the_current_selected_image_as_the_seed_image_If_you_have_not_yet_created_a_template_then_
        {
            /// <summary>
            /// This is the continuation of the sentence named by the enclosing class.
            /// </summary>
            public static class the_seed_image_will_be_used_as_the_template_
            {
                /// <summary>
                /// The outer class has no field of its own. Callers reach this text through both
                /// class names, ending in
                /// the_seed_image_will_be_used_as_the_template_.TemplateRegistration.
                /// </summary>
                public static readonly StrID_S TemplateRegistration = new StrID_S(6114, 0, 1);
            }
        }

        public static class The_seed_image_provides_initial_input_for_creating_the_template_Select_a_typical_image_for_a_good_part_
        {
            /// <summary>
            /// This text holds two sentences, but it fits in one class name, so it is not split
            /// over nested classes.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6115, 0, 1);
        }

        public static class Avoid_refining_on_the_same_images_again_or_on_the_images_the_template_was_originally_created_on_
        {
            /// <summary>
            /// This is a one-level sentence with no values, filed under TemplateRegistration like
            /// the refine texts it warns about.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6116, 0, 1);
        }

        /// <summary>
        /// This label takes no values and uses the two-argument form.
        /// </summary>
        public static class Learn_Passes
        {
            public static readonly StrID_F Dflt = new StrID_F(6117, 0);
        }

        /// <summary>
        /// Two placeholders, R0 and R1, give a count of 2. The values fill the two alternatives
        /// named in the sentence.
        /// </summary>
        public static class The_number_of_times_to_repeat_the_learn_process_for_either_R0_or_R1_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6118, 2, 1);
        }

        /// <summary>
        /// This sentence matches the Learn_Passes label at 6117 by wording, but the label is
        /// reached as Dflt and this sentence as TemplateRegistration.
        /// </summary>
        public static class Increasing_the_number_of_learn_passes_reduces_the_influence_of_the_seed_image_but_increases_the_learn_time_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6119, 0, 1);
        }

        public static class Template_Aggregate_Image
        {
            /// <summary>
            /// Template_Aggregate_Image, 6120, is a label. Sentences elsewhere in this file that
            /// mention the aggregate image have their own ids.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6120, 0, 1);
        }

        public static class The_template_has_not_been_loaded_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6121, 0, 1);
        }

        public static class Please_create_the_template_
        {
            /// <summary>
            /// 6121 and 6122 are separate entries, not one split sentence, because neither class is
            /// nested in the other. Each is fixed text without values.
            /// </summary>
            public static readonly StrID_S TemplateRegistration = new StrID_S(6122, 0, 1);
        }

        public static class Orientation_Strength
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6123, 0, 1);
        }

        public static class Registration_Strength
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6124, 0, 1);
        }

        public static class Image_Scale_Strength
        {
            /// <summary>
            /// The three strength labels 6123 to 6125 are consecutive StrID_F entries under
            /// TemplateRegistration. Only orientation and registration have too-low sentences, at
            /// 6126 and 6127.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6125, 0, 1);
        }

        public static class Orientation_strength_is_too_low_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6126, 0, 1);
        }

        public static class Registration_strength_is_too_low_
        {
            public static readonly StrID_S TemplateRegistration = new StrID_S(6127, 0, 1);
        }

        public static class View_Filtered_Region
        {
            /// <summary>
            /// View_Filtered_Region (6128) and Filtered_Region (6129) use the field name ROI.
            /// View_Filtered_Region_Failed at 6158 instead uses Dflt in the two-argument form.
            /// </summary>
            public static readonly StrID_F ROI = new StrID_F(6128, 0, 1);
        }

        public static class Filtered_Region
        {
            public static readonly StrID_F ROI = new StrID_F(6129, 0, 1);
        }


        /// <summary>
        /// These two prompts have no placeholder, so the count is 0, and they use the two-argument
        /// form.
        /// </summary>
        public static class Click_in_the_image_to_select_the_actual_registration_center_
        {
            public static readonly StrID_S Dflt = new StrID_S(6130, 0);
        }

        public static class Click_in_the_image_to_select_the_actual_orientation_angle_
        {
            public static readonly StrID_S Dflt = new StrID_S(6131, 0);
        }

        public static class Apply_Center
        {
            /// <summary>
            /// Apply_Center uses the field name CommandButton, while Apply_Angle at 6133 uses
            /// ButtonCaption, so these similar captions are reached through different field names.
            /// </summary>
            public static readonly StrID_F CommandButton = new StrID_F(6132, 0, 1);
        }

        public static class Apply_Angle
        {
            public static readonly StrID_F ButtonCaption = new StrID_F(6133, 0, 1);
        }

        /// <summary>
        /// The same id, 6134, appears twice here. The two fields differ only in the third argument,
        /// 1 and 2, so that argument tells apart two entries sharing one id. Keep the pair distinct
        /// when adding or moving either field.
        /// </summary>
        public static class Standard_Settings
        {
            /// <summary>
            /// Dflt also uses id 6134, in the two-argument form with no third number, making it the
            /// third field in this class with that id.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6134, 0);
            /// <summary>
            /// This is the button-caption entry for id 6134, marked with third argument 1.
            /// </summary>
            public static readonly StrID_F ButtonCaption = new StrID_F(6134, 0, 1);
            /// <summary>
            /// This is the parameter-name entry for the same id 6134, marked with third argument 2.
            /// </summary>
            public static readonly StrID_F ParameterName = new StrID_F(6134, 0, 2);
        }

        public static class Template_Orientation
        {
            /// <summary>
            /// Template_Orientation is filed under the field name Inspection, the same field name
            /// that Parameter_R0_is_set_to_R1_ uses at 6258.
            /// </summary>
            public static readonly StrID_F Inspection = new StrID_F(6135, 0, 1);
        }

        public static class Suggest_Samples
        {
            /// <summary>
            /// Suggest_Samples uses the field name Count, and Suggest at 6137 uses Command. Their
            /// describing sentence at 6138 takes two values.
            /// </summary>
            public static readonly StrID_F Count = new StrID_F(6136, 0, 1);
        }

        public static class Suggest
        {
            public static readonly StrID_F Command = new StrID_F(6137, 0, 1);
        }

        /// <summary>
        /// This sentence is split over two classes. Its two placeholders, R0 and R1, give a count
        /// of 2.
        /// </summary>
        public static class Sets_R0_and_R1_to_suggested_values_depending_on_the_current_context_such_as_the_settings_of_the_region_
        {
            /// <summary>
            /// The count follows the whole sentence, so splitting it at another word would leave
            /// the count at 2. Only adding or removing an R placeholder changes it.
            /// </summary>
            public static class this_inspection_is_attached_to_
            {
                /// <summary>
                /// The count of 2 covers R0 and R1, which appear in the outer part of the name.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(6138, 2);
            }
        }

        public static class Perform_Orientation
        {
            /// <summary>
            /// Perform_Orientation, 6139, is a plain label with count 0 under TemplateRegistration.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6139, 0, 1);
        }

        public static class Seed_Filename
        {
            /// <summary>
            /// Seed_Filename is a label under TemplateRegistration, while the confirmation label
            /// Saved_Seed at 6142 uses the separate field name FeedbackTR.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6141, 0, 1);
        }

        public static class Saved_Seed
        {
            public static readonly StrID_F FeedbackTR = new StrID_F(6142, 0, 1);
        }

        public static class Bandpass_Low
        {
            /// <summary>
            /// Bandpass_Low and its sentence at 6144 both use the two-argument form. The enable
            /// labels further on mix both forms: 6149 has two arguments and 6151 has three.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6143, 0);
        }

        /// <summary>
        /// This is a split sentence. The field sits in the inner class and takes no values.
        /// </summary>
        public static class Lower_limit_of_the_bandpass_filter_Increase_to_filter_out_aspects_of_an_image_that_vary_slowly_across_
        {
            /// <summary>
            /// The lookup goes through both class levels. The inner name picks up where the outer
            /// name stops, mid-sentence.
            /// </summary>
            public static class the_area_such_as_lighting_effects_
            {
                public static readonly StrID_S Dflt = new StrID_S(6144, 0);
            }
        }

        public static class Bandpass_High
        {
            /// <summary>
            /// Bandpass_High, 6145, mirrors Bandpass_Low at 6143. Its sentence at 6146 is likewise
            /// split over two classes and reached through Dflt.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6145, 0);
        }

        public static class Upper_limit_of_the_bandpass_filter_Decrease_to_filter_out_aspects_of_an_image_that_vary_sharply_across_
        {
            public static class a_small_area_such_as_edges_markings_or_scratches_
            {
                public static readonly StrID_S Dflt = new StrID_S(6146, 0);
            }
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. The value names the setting this parameter
        /// depends on.
        /// </summary>
        public static class This_parameter_applies_only_when_R0_is_enabled_
        {
            /// <summary>
            /// The field name Bandpass appears only on this entry in the file, so this one-value
            /// sentence is reached as Str.This_parameter_applies_only_when_R0_is_enabled_.Bandpass.
            /// </summary>
            public static readonly StrID_S Bandpass = new StrID_S(6147, 1, 1);
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. The value is the recommended setting shown to
        /// the user.
        /// </summary>
        public static class Normally_this_value_should_be_set_to_R0_
        {
            public static readonly StrID_S Dflt = new StrID_S(6148, 1);
        }

        public static class Enable_High_Pass_Filter
        {
            public static readonly StrID_F Dflt = new StrID_F(6149, 0);
        }

        public static class When_enabled_reduces_the_effect_of_shading_and_lighting_variations_accross_the_image_disable_to_allow_
        {
            public static class for_fuzzy_or_blurred_edges_for_the_actual_features_
            {
                /// <summary>
                /// The field name HighPassFilter ties this split sentence to the label at 6149, but
                /// the label itself is reached as Dflt.
                /// </summary>
                public static readonly StrID_S HighPassFilter = new StrID_S(6150, 0, 1);
            }
        }

        public static class Enable_Windowing
        {
            /// <summary>
            /// Enable_Windowing uses the field name SignalProcessing, while its describing sentence
            /// at 6152 and the longer explanation at 6153 both use Dflt.
            /// </summary>
            public static readonly StrID_F SignalProcessing = new StrID_F(6151, 0, 1);
        }

        public static class When_enabled_reduces_artifacts_due_to_the_internal_processing_at_the_edges_of_the_ROI_Disable_when_the_
        {
            public static class images_have_features_toward_the_outer_part_of_the_ROI_that_need_to_be_included_in_the_template_
            {
                public static readonly StrID_S Dflt = new StrID_S(6152, 0);
            }
        }

        /// <summary>
        /// This sentence is split over three nesting levels, and the field is in the innermost one.
        /// Read the class names outward to inward to get the full text.
        /// </summary>
        public static class Internally_the_image_is_wrapped_around_at_the_boundaries_attaching_the_left_to_the_right_and_bottom_to_
        {
            public static class top_Artifacts_occur_when_this_wrapping_creates_jumps_in_intensity_when_moving_across_the_boundary_Using_
            {
                public static class Windowing_suppresses_the_jumps_but_will_also_suppress_features_at_the_boundary_
                {
                    public static readonly StrID_S Dflt = new StrID_S(6153, 0);
                }
            }
        }

        public static class Displays_the_region_of_interest_after_signal_filters_have_been_applied_
        {
            /// <summary>
            /// 6154 and 6155 are separate one-level sentences with count 0. Since neither is nested
            /// in the other, each can be looked up on its own.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6154, 0);
        }

        public static class Some_filters_are_applied_after_an_internal_transformation_and_their_effect_cannot_be_seen_this_way_
        {
            public static readonly StrID_S Dflt = new StrID_S(6155, 0);
        }

        public static class Deco_V_minus_Tolerance
        {
            /// <summary>
            /// This label is the only entry in the file with the field name Decoration. Its
            /// sentence at 6157 is split over two classes and uses Dflt.
            /// </summary>
            public static readonly StrID_F Decoration = new StrID_F(6156, 0, 1);
        }

        public static class After_performing_an_orientation_allows_for_a_small_shift_of_the_decoration_along_the_primary_oriented_
        {
            public static class direction_which_is_often_chosen_to_be_the_vertical_direction_of_the_imaged_feature_
            {
                public static readonly StrID_S Dflt = new StrID_S(6157, 0);
            }
        }

        public static class View_Filtered_Region_Failed
        {
            public static readonly StrID_F Dflt = new StrID_F(6158, 0);
        }

        public static class Shadow_Reduction
        {
            /// <summary>
            /// The four reduction labels 6159, 6161, 6164 and 6166 all use the field name
            /// ImageProcessing. Each is followed by a sentence under its own field name or under
            /// Dflt.
            /// </summary>
            public static readonly StrID_F ImageProcessing = new StrID_F(6159, 0, 1);
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. The value names the "off" setting.
        /// </summary>
        public static class When_set_to_other_than_R0_reduces_the_effect_of_shadows_
        {
            public static readonly StrID_S ShadowReduction = new StrID_S(6160, 1, 1);
        }

        public static class Shadow_Reduction_Level
        {
            public static readonly StrID_F ImageProcessing = new StrID_F(6161, 0, 1);
        }

        public static class Increase_to_apply_more_Shadow_Reduction_
        {
            /// <summary>
            /// The level sentences 6162 and 6167 use the two-argument Dflt form, while the level
            /// labels they follow use three arguments.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6162, 0);
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. The value names the preview control.
        /// </summary>
        public static class Use_R0_to_preview_the_effect_
        {
            /// <summary>
            /// The field name SignalFilter appears only here. It differs from SignalProcessing at
            /// 6151, so the two cannot be swapped in a lookup.
            /// </summary>
            public static readonly StrID_S SignalFilter = new StrID_S(6163, 1, 1);
        }

        public static class Grain_Reduction
        {
            public static readonly StrID_F ImageProcessing = new StrID_F(6164, 0, 1);
        }

        /// <summary>
        /// This has the same structure as 6160, with one placeholder and a count of 1.
        /// </summary>
        public static class When_set_to_other_than_R0_reduces_the_effect_of_grain_
        {
            public static readonly StrID_S GrainReduction = new StrID_S(6165, 1, 1);
        }

        public static class Grain_Reduction_Level
        {
            public static readonly StrID_F ImageProcessing = new StrID_F(6166, 0, 1);
        }

        public static class Increase_to_apply_more_Grain_Reduction_
        {
            public static readonly StrID_S Dflt = new StrID_S(6167, 0);
        }

        public static class Location_Matching
        {
            /// <summary>
            /// Location_Matching (6168) and Orientation_Matching (6170) are parallel labels. Each
            /// is followed by a two-level split sentence, 6169 and 6171, reached through Dflt.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6168, 0, 1);
        }

        public static class Select_the_method_how_the_images_are_compared_to_the_template_to_locate_the_feature_we_register_on_in_
        {
            public static class the_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(6169, 0);
            }
        }

        public static class Orientation_Matching
        {
            public static readonly StrID_F TemplateRegistration = new StrID_F(6170, 0, 1);
        }

        public static class Select_the_method_how_the_images_are_compared_to_the_template_to_find_the_orientation_of_the_feature_
        {
            public static class in_the_image_
            {
                public static readonly StrID_S Dflt = new StrID_S(6171, 0);
            }
        }

        public static class Contrast_Dampening
        {
            /// <summary>
            /// Contrast_Dampening, 6172, follows the same order as the matching labels before it: a
            /// label, then its sentence split over two classes at 6173.
            /// </summary>
            public static readonly StrID_F TemplateRegistration = new StrID_F(6172, 0, 1);
        }

        public static class Increasing_this_value_reduces_the_impact_of_high_minus_contrast_features_when_comparing_the_template_
        {
            public static class against_the_inspected_image_This_can_be_used_for_example_when_you_want_to_match_against_weak_features_
            {
                public static readonly StrID_S Dflt = new StrID_S(6173, 0);
            }
        }

        public static class Separation_Ratio
        {
            /// <summary>
            /// This label is the only entry in the file with the field name BMID, so callers must
            /// use that exact name.
            /// </summary>
            public static readonly StrID_F BMID = new StrID_F(6174, 0, 1);
        }

        public static class You_may_have_to_try_which_method_best_suits_your_purpose_
        {
            /// <summary>
            /// 6175 is a general sentence with count 0 under Dflt, not tied by field name to any
            /// single setting.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6175, 0);
        }

        public static class All_of_ROI
        {
            public static readonly StrID_F FeatureRegionTR = new StrID_F(6176, 0, 1);
        }

        public static class Matches_the_ROI_of_the_image_against_the_template_aggregate_image_
        {
            public static readonly StrID_S FeatureRegionTR = new StrID_S(6177, 0, 1);
        }

        public static class Ring_Subregion
        {
            public static readonly StrID_F FeatureRegionTR = new StrID_F(6178, 0, 1);
        }

        public static class Polygon_Subregion
        {
            /// <summary>
            /// The labels 6176, 6178 and 6179 and the sentences 6177 and 6180 all use
            /// FeatureRegionTR. Of the sentences, 6177 matches All_of_ROI, and 6180 is split over
            /// two classes.
            /// </summary>
            public static readonly StrID_F FeatureRegionTR = new StrID_F(6179, 0, 1);
        }

        /// <summary>
        /// This is a split sentence. The field in the inner class takes no values.
        /// </summary>
        public static class Scans_the_ROI_of_the_image_for_a_match_with_this_subregion_of_the_seed_The_template_aggregate_image_is_
        {
            public static class not_used_
            {
                public static readonly StrID_S FeatureRegionTR = new StrID_S(6180, 0, 1);
            }
        }

        public static class Moving_Average
        {
            /// <summary>
            /// The smoothing texts from 6183 to 6186 use SmoothingFilter but are not strictly label
            /// then sentence. The center-weighted sentence at 6185 comes before its
            /// Weighted_Average label at 6186.
            /// </summary>
            public static readonly StrID_F SmoothingFilter = new StrID_F(6183, 0, 1);
        }

        public static class A_moving_average_with_all_elements_of_the_sliding_region_having_the_same_weight_
        {
            public static readonly StrID_S SmoothingFilter = new StrID_S(6184, 0, 1);
        }

        public static class A_moving_average_with_elements_of_the_sliding_region_having_higher_weight_at_its_center_
        {
            public static readonly StrID_S SmoothingFilter = new StrID_S(6185, 0, 1);
        }

        public static class Weighted_Average
        {
            public static readonly StrID_F SmoothingFilter = new StrID_F(6186, 0, 1);
        }

        public static class Global_Power
        {
            /// <summary>
            /// The three labels from 6187 to 6189 share the field name Fourier, each with count 0
            /// and third number 1.
            /// </summary>
            public static readonly StrID_F Fourier = new StrID_F(6187, 0, 1);
        }

        public static class Component_Power
        {
            public static readonly StrID_F Fourier = new StrID_F(6188, 0, 1);
        }

        public static class Component_Magnitude
        {
            public static readonly StrID_F Fourier = new StrID_F(6189, 0, 1);
        }

        public static class Obsolete_Mode
        {
            /// <summary>
            /// 6190 and 6191 are two-argument labels with count 0, reached through Dflt.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6190, 0);
        }

        public static class Template_Difference
        {
            public static readonly StrID_F Dflt = new StrID_F(6191, 0);
        }

        public static class Applies_the_difference_between_the_current_image_and_a_template_image_learned_aggregated_from_a_set_of_images_
        {
            /// <summary>
            /// 6192 and 6193 are consecutive one-level sentences under TemplateDifference. The
            /// detail sentence 6194 follows them, nested four levels deep.
            /// </summary>
            public static readonly StrID_S TemplateDifference = new StrID_S(6192, 0, 1);
        }

        public static class The_difference_is_adjusted_to_account_for_variations_in_the_learned_images_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6193, 0, 1);
        }

        /// <summary>
        /// This text is split over four nested classes, and the field is in the innermost. Any
        /// change to the text means renaming classes at every level.
        /// </summary>
        public static class For_a_given_pixel_the_gray_values_vary_over_the_learned_images_The_gray_value_difference_for_this_pixel_
        {
            public static class between_current_image_and_template_is_corrected_for_this_learned_variation_This_reduces_the_impact_of_
            {
                public static class a_large_difference_between_image_and_template_for_a_pixel_with_large_variation_compared_to_a_pixel_with_
                {
                    public static class little_variation_
                    {
                        /// <summary>
                        /// The lookup uses all four class names in order, ending with
                        /// little_variation_, and then the field TemplateDifference.
                        /// </summary>
                        public static readonly StrID_S TemplateDifference = new StrID_S(6194, 0, 1);
                    }
                }
            }
        }

        /// <summary>
        /// This class holds two different ids. 6195 is the template-difference label and 6244 is
        /// the caption. They share a class only because the text is the same.
        /// </summary>
        public static class Template_Source
        {
            public static readonly StrID_F TemplateDifference = new StrID_F(6195, 0, 1);
            /// <summary>
            /// The id here differs from the one above, so this entry can be translated separately
            /// from 6195.
            /// </summary>
            public static readonly StrID_F Caption = new StrID_F(6244, 0, 1);
        }

        public static class Use_External_Template
        {
            /// <summary>
            /// Use_External_Template (6196) and Use_Internal_Template (6198) are the two choices.
            /// Their describing sentences are at 6197 and 6199.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6196, 0, 1);
        }

        public static class The_template_is_taken_from_a_different_inspection_that_provides_a_template_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6197, 0, 1);
        }

        public static class Use_Internal_Template
        {
            public static readonly StrID_F TemplateDifference = new StrID_F(6198, 0, 1);
        }

        public static class This_enhancement_maintains_its_own_template_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6199, 0, 1);
        }

        public static class Show_Template_Source
        {
            /// <summary>
            /// Show_Template_Source, 6200, is described by the two-level sentence at 6201. Both are
            /// under TemplateDifference.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6200, 0, 1);
        }

        public static class Shows_name_and_type_of_the_external_template_source_If_available_highlights_the_current_template_source_
        {
            public static class in_the_inspection_list_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6201, 0, 1);
            }
        }

        public static class Difference_Amplification
        {
            /// <summary>
            /// By the wording of 6203, the difference is multiplied. For example, a difference of
            /// 10 with a multiplier of 3 would become 30.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6202, 0, 1);
        }

        public static class A_multiplier_applied_to_the_difference_between_inspected_image_and_template_Increase_to_make_differences_
        {
            public static class stand_out_more_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6203, 0, 1);
            }
        }

        public static class Difference_Mode
        {
            /// <summary>
            /// Difference_Mode has its describing sentence at 6205 and two choices at 6206 and
            /// 6207, which are explained at 6208 and 6209.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6204, 0, 1);
        }

        public static class Selects_how_pixel_values_are_determined_from_the_differences_between_pixel_values_at_the_same_location_
        {
            public static class in_inspected_and_template_image_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6205, 0, 1);
            }
        }

        public static class Absolute_Difference
        {
            public static readonly StrID_F TemplateDifference = new StrID_F(6206, 0, 1);
        }

        public static class Signed_Difference
        {
            public static readonly StrID_F TemplateDifference = new StrID_F(6207, 0, 1);
        }

        public static class The_bigger_the_difference_between_inspected_image_and_template_the_brighter_the_resulting_pixel_A_difference_
        {
            public static class of_zero_perfect_match_will_be_black_
            {
                /// <summary>
                /// By its wording, inspected 120 against template 100 and inspected 80 against 100
                /// both give a difference of 20 here, and equal values give black.
                /// </summary>
                public static readonly StrID_S TemplateDifference = new StrID_S(6208, 0, 1);
            }
        }

        public static class Pixels_darker_for_the_inspected_image_than_for_the_template_image_negative_difference_will_be_shown_darker_
        {
            public static class than_a_given_bias_gray_value_a_positive_difference_will_be_shown_lighter_than_the_bias_
            {
                /// <summary>
                /// By its wording, with a bias of 128, inspected 90 against template 100 is shown
                /// below 128, and inspected 110 against 100 is shown above it.
                /// </summary>
                public static readonly StrID_S TemplateDifference = new StrID_S(6209, 0, 1);
            }
        }

        public static class Gray_Value_at_Zero
        {
            /// <summary>
            /// Gray_Value_at_Zero, 6210, labels the bias. 6211 is its short description and 6212
            /// the longer three-level explanation.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6210, 0, 1);
        }

        public static class The_bias_gray_value_for_zero_difference_between_inspected_image_and_template_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6211, 0, 1);
        }

        public static class Set_this_value_to_the_gray_shade_that_should_be_used_when_the_difference_between_inspected_image_and_
        {
            public static class template_is_zero_perfect_match_Negative_differences_pixel_is_darker_for_inspected_image_than_for_template_
            {
                public static class will_be_darker_than_this_gray_shade_postive_differences_will_be_lighter_
                {
                    public static readonly StrID_S TemplateDifference = new StrID_S(6212, 0, 1);
                }
            }
        }

        /// <summary>
        /// This text states a clamp to the range 0 to 255. For example, a computed gray value of
        /// -12 is shown as 0, and 300 is shown as 255.
        /// </summary>
        public static class If_the_resulting_gray_value_is_less_than_zero_it_will_be_truncated_to_zero_if_it_is_higher_than_255_it_
        {
            public static class will_be_set_to_255_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6213, 0, 1);
            }
        }

        public static class Deviation_Measure
        {
            /// <summary>
            /// The two choice sentences 6215 and 6216 both have an inner class named
            /// learned_pixels_. They can coexist because each is nested in a different outer class,
            /// and the full path tells them apart.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6214, 0, 1);
        }

        public static class The_difference_between_inspected_image_and_template_is_scaled_in_terms_of_standard_deviations_of_the_
        {
            public static class learned_pixels_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6215, 0, 1);
            }
        }

        public static class The_difference_between_inspected_image_and_template_is_scaled_in_terms_of_the_gray_value_range_of_the_
        {
            public static class learned_pixels_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6216, 0, 1);
            }
        }

        public static class View_Learned_Mean
        {
            /// <summary>
            /// View_Learned_Mean uses TemplateDifference, while View_Mean_Image at 6219 uses
            /// AggregateImage. These similar labels are separate ids under separate field names.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6217, 0, 1);
        }

        public static class Displays_the_average_image_of_the_learned_template_Each_pixel_corresponds_to_the_gray_values_at_the_same_
        {
            public static class location_averaged_over_the_learned_images_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6218, 0, 1);
            }
        }

        public static class View_Mean_Image
        {
            public static readonly StrID_F AggregateImage = new StrID_F(6219, 0, 1);
        }

        public static class View_Learned_STD
        {
            /// <summary>
            /// View_Learned_STD (6220) and View_STD_Image (6222) are likewise separate ids, filed
            /// under TemplateDifference and AggregateImage.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6220, 0, 1);
        }

        public static class Displays_the_standard_deviation_image_of_the_learned_template_Each_pixel_reflects_the_variation_of_gray_
        {
            public static class values_at_the_same_location_over_the_learned_images_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6221, 0, 1);
            }
        }

        public static class View_STD_Image
        {
            public static readonly StrID_F AggregateImage = new StrID_F(6222, 0, 1);
        }

        public static class Selects_additional_processing_when_differences_between_image_and_template_are_determined_
        {
            /// <summary>
            /// 6224 describes the correction choice. Its options, Standard (6225) and
            /// Flat_Field_Correction (6227), are described at 6226 and 6228, all under
            /// CorrectionModeTDE.
            /// </summary>
            public static readonly StrID_S TemplateDifference = new StrID_S(6224, 0, 1);
        }

        public static class Standard
        {
            public static readonly StrID_F CorrectionModeTDE = new StrID_F(6225, 0, 1);
        }

        public static class Use_normally_Corrects_for_variations_in_the_images_from_which_the_template_was_learned_
        {
            public static readonly StrID_S CorrectionModeTDE = new StrID_S(6226, 0, 1);
        }

        public static class Flat_Field_Correction
        {
            public static readonly StrID_F CorrectionModeTDE = new StrID_F(6227, 0, 1);
        }

        public static class Use_when_illumination_of_the_images_is_highly_uneven_
        {
            public static readonly StrID_S CorrectionModeTDE = new StrID_S(6228, 0, 1);
        }

        public static class Correction_Processing
        {
            /// <summary>
            /// This label is the only entry in the file with the field name Category.
            /// </summary>
            public static readonly StrID_F Category = new StrID_F(6229, 0, 1);
        }

        public static class Learned_Pixels
        {
            /// <summary>
            /// Learned_Pixels uses AggregateImage, while Averages and Standard_Deviations at 6231
            /// and 6232 use AggregateViewPixels.
            /// </summary>
            public static readonly StrID_F AggregateImage = new StrID_F(6230, 0, 1);
        }

        public static class Averages
        {
            public static readonly StrID_F AggregateViewPixels = new StrID_F(6231, 0, 1);
        }

        public static class Standard_Deviations
        {
            public static readonly StrID_F AggregateViewPixels = new StrID_F(6232, 0, 1);
        }

        public static class Deviation_Floor
        {
            /// <summary>
            /// By the wording of 6234, with a floor of 5, a pixel whose learned deviation is 2 is
            /// corrected as if it were 5, while one at 8 stays 8.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6233, 0, 1);
        }

        public static class Adjusts_correction_for_when_the_learned_images_are_very_similar_to_each_other_If_the_standard_deviation_
        {
            public static class of_the_learned_gray_values_of_a_pixel_is_less_than_this_value_it_is_set_to_this_value_when_correcting_
            {
                public static readonly StrID_S TemplateDifference = new StrID_S(6234, 0, 1);
            }
        }

        public static class This_prevents_relatively_small_differences_of_pixel_gray_values_between_inspected_image_and_template_
        {
            public static class getting_magnified_out_of_proportion_during_correction_in_an_area_where_the_variation_over_the_learned_
            {
                public static class images_is_quite_small_
                {
                    public static readonly StrID_S TemplateDifference = new StrID_S(6235, 0, 1);
                }
            }
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. The value is the default setting quoted to the
        /// user.
        /// </summary>
        public static class Leave_this_at_the_default_value_R0_unless_instructed_by_Selmerix_
        {
            public static readonly StrID_S Parameter = new StrID_S(6236, 1, 1);
        }

        public static class Applies_to_Data
        {
            /// <summary>
            /// Applies_to_Data is described by 6238 and 6239. Its two choices, 6240 and 6242, and
            /// their sentences, 6241 and 6243, use the field name AppliesToData.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6237, 0, 1);
        }

        public static class Select_which_data_this_enhancement_uses_and_modifies_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6238, 0, 1);
        }

        public static class For_a_color_camera_the_inspection_system_manages_for_the_current_region_of_interest_two_sets_of_pixel_
        {
            public static class data_one_for_grayscale_intensity_and_another_one_for_color_Some_inspections_work_only_on_one_or_the_other_
            {
                public static class For_example_a_Distribution_analysis_works_only_on_color_data_a_Contrast_analysis_only_on_grayscale_
                {
                    /// <summary>
                    /// This three-level sentence is reached through three class names in order,
                    /// then TemplateDifference.
                    /// </summary>
                    public static readonly StrID_S TemplateDifference = new StrID_S(6239, 0, 1);
                }
            }
        }

        public static class Color_and_Grayscale
        {
            public static readonly StrID_F AppliesToData = new StrID_F(6240, 0, 1);
        }

        public static class Applies_this_enhancement_both_to_the_grayscale_and_the_color_data_
        {
            public static readonly StrID_S AppliesToData = new StrID_S(6241, 0, 1);
        }

        public static class Grayscale_Only
        {
            public static readonly StrID_F AppliesToData = new StrID_F(6242, 0, 1);
        }

        public static class Applies_this_enhancement_only_to_the_grayscale_data_and_does_not_use_or_modify_the_color_data_
        {
            public static readonly StrID_S AppliesToData = new StrID_S(6243, 0, 1);
        }

        public static class Template_Source_Changed
        {
            /// <summary>
            /// The captions 6245, 6253 and 6262 share the field name Caption with
            /// Template_Source.Caption at 6244.
            /// </summary>
            public static readonly StrID_F Caption = new StrID_F(6245, 0, 1);
        }

        public static class You_have_selected_to_use_an_external_template_source_
        {
            /// <summary>
            /// 6246 is in the two-argument Dflt form, unlike the TemplateDifference sentences 6247
            /// and 6248 that follow it.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6246, 0);
        }

        public static class The_external_template_source_has_changed_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6247, 0, 1);
        }

        public static class The_template_source_is_selected_according_to_the_current_Region_Extractions_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6248, 0, 1);
        }

        public static class No_Region_Extraction_Defined
        {
            /// <summary>
            /// 6249 to 6251 are three consecutive two-argument labels with count 0.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6249, 0);
        }

        public static class No_Grayscale_Region_Extraction_Defined
        {
            public static readonly StrID_F Dflt = new StrID_F(6250, 0);
        }

        public static class Required_Inspection_Type
        {
            public static readonly StrID_F Dflt = new StrID_F(6251, 0);
        }

        public static class No_template_source_of_this_type_is_available_
        {
            /// <summary>
            /// This sentence takes no values, so it does not name the type. 6260 is the form that
            /// takes the type as its one value.
            /// </summary>
            public static readonly StrID_S TemplateDifference = new StrID_S(6252, 0, 1);
        }

        public static class Template_Source_Found
        {
            public static readonly StrID_F Caption = new StrID_F(6253, 0, 1);
        }

        public static class No_Template_Source
        {
            /// <summary>
            /// No_Template_Source (6254) is a label, while 6255 and 6256 are sentences. None of
            /// them takes values.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6254, 0, 1);
        }

        public static class The_template_source_is_highlighted_in_the_inspection_list_on_the_left_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6255, 0, 1);
        }

        public static class No_template_source_can_be_selected_since_no_region_extraction_is_defined_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6256, 0, 1);
        }

        public static class This_enhancement_will_not_be_applied_
        {
            /// <summary>
            /// The field name ProblemMessage appears only on this entry in the file.
            /// </summary>
            public static readonly StrID_S ProblemMessage = new StrID_S(6257, 0, 1);
        }

        /// <summary>
        /// Two placeholders, R0 and R1, so the count is 2. R0 is the parameter name and R1 is its
        /// value, passed in that order.
        /// </summary>
        public static class Parameter_R0_is_set_to_R1_
        {
            /// <summary>
            /// For example, the values Learn Passes and 3 would fill R0 and R1 in that order.
            /// </summary>
            public static readonly StrID_S Inspection = new StrID_S(6258, 2, 1);
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. The value is the required inspection type.
        /// </summary>
        public static class The_external_source_must_be_of_type_R0_as_determined_by_the_region_extractions_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6259, 1, 1);
        }

        /// <summary>
        /// One placeholder, R0, so the count is 1. This sentence uses the same type value as 6259.
        /// </summary>
        public static class No_template_source_of_type_R0_is_running_before_this_enhancement_
        {
            public static readonly StrID_S TemplateDifference = new StrID_S(6260, 1, 1);
        }

        /// <summary>
        /// This sentence is split in two. Its single placeholder, R0, is in the inner part, and the
        /// count is 1.
        /// </summary>
        public static class You_have_modified_the_region_which_causes_the_learned_template_data_to_no_longer_be_valid_Please_click_
        {
            public static class R0_to_re_minus_learn_the_template_
            {
                /// <summary>
                /// The count of 1 covers R0, which names the command to click in order to re-learn.
                /// </summary>
                public static readonly StrID_S TemplateDifference = new StrID_S(6261, 1, 1);
            }
        }

        public static class Template_Invalidated
        {
            /// <summary>
            /// Template_Invalidated, 6262, is a Caption entry that matches by wording the re-learn
            /// sentence at 6261.
            /// </summary>
            public static readonly StrID_F Caption = new StrID_F(6262, 0, 1);
        }

        public static class Min_Samples_for_STD
        {
            /// <summary>
            /// Min_Samples_for_STD is the label, but the three sentences from 6265 to 6267 use the
            /// field name MinSamplesForSTD, not TemplateDifference.
            /// </summary>
            public static readonly StrID_F TemplateDifference = new StrID_F(6263, 0, 1);
        }

        public static class Template_Difference_Enhancement_Only
        {
            /// <summary>
            /// 6264 is a two-argument label with count 0, reached through Dflt.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6264, 0);
        }

        /// <summary>
        /// This field is named for the setting it describes, not for a screen or area of the
        /// program.
        /// </summary>
        public static class Applies_only_when_this_inspection_is_used_as_input_External_Template_for_a_Template_Difference_Enhancement_
        {
            public static readonly StrID_S MinSamplesForSTD = new StrID_S(6265, 0, 1);
        }

        public static class When_learning_some_pixels_ending_up_in_the_template_aggregate_image_may_not_be_in_the_ROI_for_all_images_
        {
            public static class from_which_the_template_was_created_
            {
                /// <summary>
                /// This two-level sentence at 6266 takes no values and uses the same
                /// MinSamplesForSTD field name as 6265 and 6267.
                /// </summary>
                public static readonly StrID_S MinSamplesForSTD = new StrID_S(6266, 0, 1);
            }
        }

        /// <summary>
        /// The text is split over three nested classes. The field in the innermost class takes no
        /// values.
        /// </summary>
        public static class Creating_the_standard_deviation_STD_template_for_the_Template_Difference_Enhancement_requires_that_the_
        {
            public static class pixel_in_the_template_aggregate_image_was_present_in_the_ROI_at_least_in_this_percentage_of_the_learned_
            {
                public static class images_otherwise_a_different_value_than_STD_is_used_to_estimate_the_deviation_range_for_the_pixel_
                {
                    /// <summary>
                    /// By its wording, with a setting of 50 and 10 learned images, a pixel present
                    /// in the ROI in 6 of them gets an STD, while one present in only 3 uses
                    /// another estimate.
                    /// </summary>
                    public static readonly StrID_S MinSamplesForSTD = new StrID_S(6267, 0, 1);
                }
            }
        }

        public static class The_file_may_be_in_use_
        {
            /// <summary>
            /// 6268 is a two-argument sentence with count 0, filed under Dflt rather than a context
            /// name.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6268, 0);
        }

        /// <summary>
        /// This label takes no values. The field name gives the context in which it is shown.
        /// </summary>
        public static class Apply_to_All
        {
            public static readonly StrID_F PocketDelayAdjustment = new StrID_F(6269, 0, 1);
        }

        public static class Click_to_Change
        {
            /// <summary>
            /// Click_to_Change is the only entry with the field name Markup, as Apply_to_All is the
            /// only one with PocketDelayAdjustment.
            /// </summary>
            public static readonly StrID_F Markup = new StrID_F(6270, 0, 1);
        }

        public static class Display_Offset
        {
            /// <summary>
            /// Display_Offset is the only entry with the field name Number, and its id, 6271, is
            /// the highest in the file.
            /// </summary>
            public static readonly StrID_F Number = new StrID_F(6271, 0, 1);
        }
    }
}

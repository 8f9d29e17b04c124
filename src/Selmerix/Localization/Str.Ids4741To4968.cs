/*
 * Declares identifier objects as static readonly fields inside the partial static class Str, with
 * one nested static class per entry. Each field is built by a StrID_F or StrID_S constructor from
 * a numeric id and a second integer, and every field not named Dflt passes a third integer as
 * well. Callers reach an entry by its nested path, such as Str.Image_Flip.Horizontal. There are no
 * methods and no mutable state; the only ordering is the runtime's static initialization of each
 * nested class before its fields are first read. In every entry, the second argument equals the
 * number of R-numbered tokens in the class name.
 */
using System;
namespace Selmerix.Localization {
  public static partial class Str {

    /// <summary>
    /// Each nested class is static and holds only readonly fields, so every field is assigned once
    /// during that class's type initialization. After that, every reader gets the same object
    /// reference, and no code can reassign it.
    /// </summary>
    public static class Correlation_Forwarding_Master {
      /// <summary>
      /// Entries whose names concern correlation forwarding use ids 4741 to 4745 here and resume at
      /// 4792 to 4798 further down. The declaration order in this file therefore does not follow
      /// one topic, but the ids still rise with it in most places.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4741, 0);
    }
    public static class Found_multiple_masters_for_correlation_forwarding_ {
      public static readonly StrID_S Dflt = new StrID_S(4742, 0);
    }
    public static class Found_multiple_slaves_for_correlation_forwarding_ {
      public static readonly StrID_S Dflt = new StrID_S(4743, 0);
    }
    public static class Found_a_correlation_forwarding_master_but_no_slave_ {
      public static readonly StrID_S Dflt = new StrID_S(4744, 0);
    }
    public static class Found_a_correlation_forwarding_slave_but_no_master_ {
      public static readonly StrID_S Dflt = new StrID_S(4745, 0);
    }
    public static class Lane_R0_R1_ {
      /// <summary>
      /// The name holds the two tokens R0 and R1, and the second argument is 2. By the same count,
      /// a name with no token, such as Camera_X_Offset below, gets 0.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4746, 2);
    }
    public static class Camera_X_Offset {
      public static readonly StrID_F Dflt = new StrID_F(4747, 0);
    }
    public static class Camera_Y_Offset {
      public static readonly StrID_F Dflt = new StrID_F(4748, 0);
    }
    public static class This_will_cause_improper_system_operation_ {
      public static readonly StrID_S Dflt = new StrID_S(4749, 0);
    }
    /// <summary>
    /// After 4749 the next id used is 4752. Ids are given explicitly to each constructor rather
    /// than derived from position, so inserting an entry between two others does not renumber
    /// anything.
    /// </summary>
    public static class Required_Setting_ {
      public static readonly StrID_S Dflt = new StrID_S(4752, 0);
    }
    public static class Current_Setting_ {
      public static readonly StrID_S Dflt = new StrID_S(4753, 0);
    }
    public static class OPC_Server_status_changed_from_R0_to_R1_ {
      /// <summary>
      /// This is a two-token StrID_S: R0 and R1 in the name give the second argument 2, matching
      /// the form used by the other two-token sentence entries in this file.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4754, 2);
    }
    public static class Image_Flip {
      /// <summary>
      /// Both variants sit in one nested class and are told apart by field name. Each uses the
      /// three-argument form with third argument 1, and their ids, 4756 and 4757, are consecutive.
      /// </summary>
      public static readonly StrID_F Horizontal = new StrID_F(4756, 0, 1);
      public static readonly StrID_F Vertical = new StrID_F(4757, 0, 1);
    }
    public static class Image_Flip_Camera_2 {
      /// <summary>
      /// The Camera_2 class repeats the Image_Flip shape with its own consecutive ids, 4758 and
      /// 4759, so none of its four flip fields shares an id with the first pair.
      /// </summary>
      public static readonly StrID_F Horizontal = new StrID_F(4758, 0, 1);
      public static readonly StrID_F Vertical = new StrID_F(4759, 0, 1);
    }
    public static class The_configuration_file_R0_for_camera_model_R1_is_missing_ {
      /// <summary>
      /// Two tokens, R0 and R1, give second argument 2. The single-token entries that follow, ids
      /// 4761 and 4762, give 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4760, 2);
    }
    public static class The_configuration_data_for_camera_model_R0_is_missing_ {
      public static readonly StrID_S Dflt = new StrID_S(4761, 1);
    }
    public static class Failed_to_load_features_onto_camera_R0_ {
      public static readonly StrID_S Dflt = new StrID_S(4762, 1);
    }
    public static class Device_Model_R0_ {
      /// <summary>
      /// This is a StrID_F with second argument 1, matching the single token R0 in its name. Most
      /// other StrID_F entries in this file pass 0.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4763, 1);
    }
    public static class The_system_is_ensuring_your_devices_have_their_required_firmware_revision_ {
      public static readonly StrID_S Dflt = new StrID_S(4764, 0);
    }
    public static class Checking_the_revisions_takes_typically_30_minus_60_seconds_ {
      public static readonly StrID_S Dflt = new StrID_S(4765, 0);
    }
    public static class Upgrading_all_devices_can_take_as_much_as_10_minus_15_minutes_ {
      public static readonly StrID_S Dflt = new StrID_S(4766, 0);
    }
    public static class Use_Counter_Rollover {
      /// <summary>
      /// A nested class may hold a field with a name other than Dflt. Here OpcCounter uses the
      /// three-argument form with third argument 1, as every non-Dflt field in this file does
      /// except AlternateProcessingReason and Mode.CorrelationForwarding, which pass 2.
      /// </summary>
      public static readonly StrID_F OpcCounter = new StrID_F(4767, 0, 1);
    }
    public static class Data_Items {
      public static readonly StrID_F Group = new StrID_F(4768, 0, 1);
    }
    public static class Attempted_Remote_Part_Program_Switching_while_the_editor_was_in_use_ {
      public static readonly StrID_S Dflt = new StrID_S(4769, 0);
    }
    public static class Extended_I_O_bits_are_used_in_two_or_more_places_ {
      public static readonly StrID_S Dflt = new StrID_S(4770, 0);
    }
    public static class Bits_R0_are_used_by_R1_and_R2_ {
      /// <summary>
      /// The name carries three tokens, R0, R1 and R2, so this is the only entry in the file with a
      /// second argument of 3.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4771, 3);
    }
    public static class Part_Program_R0 {
      /// <summary>
      /// This is one of two fields that combine a nonzero second argument with the three-argument
      /// form: (4772, 1, 1). The other is
      /// Do_you_want_to_remove_the_assignment_from_the_group_R0_.Priority at 4783.
      /// </summary>
      public static readonly StrID_F Index = new StrID_F(4772, 1, 1);
    }
    public static class Remote_Part_Switching_Program_R0_changed_to_R1_ {
      /// <summary>
      /// Two tokens give 2. Entries 4774 to 4779 that follow form a run of token-free entries, each
      /// passing 0.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4773, 2);
    }
    public static class Remote_Part_Program_Switching_Setup {
      public static readonly StrID_F Dflt = new StrID_F(4774, 0);
    }
    public static class Please_select_two_different_part_programs_ {
      public static readonly StrID_S Dflt = new StrID_S(4775, 0);
    }
    public static class Remote_Part_Program_Switching_has_been_enabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4776, 0);
    }
    public static class You_can_setup_Remote_Part_Program_Switching_in_the_Manage_Part_Programs_dialog_ {
      public static readonly StrID_S Dflt = new StrID_S(4777, 0);
    }
    public static class Go_to_Manage_Part_Programs_now_ {
      public static readonly StrID_S Dflt = new StrID_S(4778, 0);
    }
    public static class Remote_Part_Program_Switching_has_been_disabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4779, 0);
    }
    public static class Group_Priority_Level {
      public static readonly StrID_F StepTitle = new StrID_F(4780, 0, 1);
    }
    public static class Use_the_buttons_to_assign_a_priority_level_to_each_group_ {
      public static readonly StrID_S Dflt = new StrID_S(4781, 0);
    }
    public static class The_priority_level_you_selected_for_the_group_R0_is_already_in_use_by_the_group_R1_ {
      /// <summary>
      /// R0 and R1 both appear in the name, giving second argument 2. The entry right after it has
      /// one token and passes 1 with a third argument.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4782, 2);
    }
    public static class Do_you_want_to_remove_the_assignment_from_the_group_R0_ {
      /// <summary>
      /// This StrID_S uses all three arguments, (4783, 1, 1). The second argument 1 matches the
      /// single R0 token, and the third argument is 1 because the field is named Priority rather
      /// than Dflt.
      /// </summary>
      public static readonly StrID_S Priority = new StrID_S(4783, 1, 1);
    }
    public static class Group_Priority_Level_Conflict {
      public static readonly StrID_F Dflt = new StrID_F(4784, 0);
    }
    public static class Group_Priority_Level_Reporting_has_been_enabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4785, 0);
    }
    public static class You_can_setup_Group_Priority_Level_Reporting_in_the_Walk_minus_By_Groups_dialog_ {
      public static readonly StrID_S Dflt = new StrID_S(4786, 0);
    }
    public static class Do_you_want_to_go_to_Walk_minus_By_Groups_now_ {
      public static readonly StrID_S Dflt = new StrID_S(4787, 0);
    }
    public static class Group_Priority_Level_Reporting_has_been_disabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4788, 0);
    }
    public static class Inspection_Warnings {
      /// <summary>
      /// Inspection_Warnings.Feature is a StrID_F at 4789, while the enabled and disabled entries
      /// at 4790 and 4791 use StrID_S. All three share the field name Feature and third argument 1.
      /// </summary>
      public static readonly StrID_F Feature = new StrID_F(4789, 0, 1);
    }
    public static class Inspection_Warnings_have_been_enabled_ {
      public static readonly StrID_S Feature = new StrID_S(4790, 0, 1);
    }
    public static class Inspection_Warnings_have_been_disabled_ {
      public static readonly StrID_S Feature = new StrID_S(4791, 0, 1);
    }
    public static class Master {
      /// <summary>
      /// Master and Slave each hold a field named Correlation, at 4792 and 4793. The ordering
      /// entries at 4794 to 4797 follow them directly.
      /// </summary>
      public static readonly StrID_F Correlation = new StrID_F(4792, 0, 1);
    }
    public static class Slave {
      public static readonly StrID_F Correlation = new StrID_F(4793, 0, 1);
    }
    public static class Invalid_Ordering {
      public static readonly StrID_F Dflt = new StrID_F(4794, 0);
    }
    public static class The_correlation_forwarding_master_must_follow_the_slave_ {
      public static readonly StrID_S Dflt = new StrID_S(4795, 0);
    }
    public static class The_first_lane_cannot_be_the_correlation_forwarding_master_because_the_master_must_follow_the_slave_ {
      public static readonly StrID_S Dflt = new StrID_S(4796, 0);
    }
    public static class The_last_lane_cannot_be_the_correlation_forwarding_slave_because_the_master_must_follow_the_slave_ {
      public static readonly StrID_S Dflt = new StrID_S(4797, 0);
    }
    public static class Resync_Timeout {
      /// <summary>
      /// The field name CorrelationForwarding distinguishes this Resync_Timeout entry by name only.
      /// Its id 4798 is what the constructor receives, with third argument 1.
      /// </summary>
      public static readonly StrID_F CorrelationForwarding = new StrID_F(4798, 0, 1);
    }
    public static class Auto_minus_Learn_has_been_enabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4800, 0);
    }
    public static class Auto_minus_Learn_has_been_disabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4801, 0);
    }
    public static class Auto_minus_Learn_Configuration {
      /// <summary>
      /// A StrID_F with the two-argument form (4802, 0), like the other token-free Dflt entries of
      /// type StrID_F in this file.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4802, 0);
    }
    public static class You_can_setup_auto_minus_learn_in_the_Auto_minus_Learn_Configuration_dialog_ {
      public static readonly StrID_S Dflt = new StrID_S(4803, 0);
    }
    public static class Go_to_Auto_minus_Learn_Configuration_now_ {
      public static readonly StrID_S Dflt = new StrID_S(4804, 0);
    }
    public static class Enable_Auto_minus_Learn {
      public static readonly StrID_F Option = new StrID_F(4805, 0, 1);
    }
    public static class Extended_I_O_Mask {
      public static readonly StrID_F Bitmask = new StrID_F(4806, 0, 1);
    }
    public static class Auto_minus_Learn_extended_I_O_mask_changed_from_R0_to_R1_ {
      /// <summary>
      /// R0 and R1 give second argument 2. The id 4808 follows 4806 used by
      /// Extended_I_O_Mask.Bitmask just above.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4808, 2);
    }
    public static class Bits_are_already_used_elsewhere {
      public static readonly StrID_F Dflt = new StrID_F(4809, 0);
    }
    public static class Bits {
      /// <summary>
      /// Caption at 4810 and XIOTrigger at 4887 share the class name Bits although their ids are
      /// far apart. A field's place in this file follows its class name, not its id.
      /// </summary>
      public static readonly StrID_F Caption = new StrID_F(4810, 0, 1);
      public static readonly StrID_F XIOTrigger = new StrID_F(4887, 0, 1);
    }
    public static class Auto_minus_Learn_using_extended_I_O_trigger_requires_part_tracker_firmware_revision_0xR0R1_or_later_ {
      /// <summary>
      /// The tokens R0 and R1 stand adjacent with no separator between them, yet they still count
      /// as two, giving second argument 2.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4811, 2);
    }
    public static class Click {
      public static readonly StrID_F ButtonCaption = new StrID_F(4812, 0, 1);
    }
    public static class Extended_I_O_Default_Value {
      public static readonly StrID_F AutoLearn = new StrID_F(4814, 0, 1);
    }
    public static class Auto_minus_Learn_extended_I_O_default_value_changed_from_R0_to_R1_ {
      /// <summary>
      /// Two tokens give 2. This entry pairs with the StrID_F Extended_I_O_Default_Value.AutoLearn
      /// at 4814 just above.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4815, 2);
    }
    public static class You_cannot_edit_this_inspection_while_it_is_auto_minus_learning_ {
      public static readonly StrID_S Dflt = new StrID_S(4819, 0);
    }
    public static class You_cannot_edit_this_inspection_while_the_following_inspections_are_auto_minus_learning_ {
      public static readonly StrID_S Dflt = new StrID_S(4820, 0);
    }
    public static class You_cannot_disable_the_inspection_while_it_is_auto_minus_learning_ {
      public static readonly StrID_S Dflt = new StrID_S(4821, 0);
    }
    public static class Extended_I_O_Bits {
      public static readonly StrID_F Caption = new StrID_F(4822, 0, 1);
    }
    public static class Learn_clears_the_previously_learned_data_and_learns_everything_new_ {
      public static readonly StrID_S Dflt = new StrID_S(4823, 0);
    }
    public static class Learn_More_augments_the_previously_learned_data_with_new_information_ {
      public static readonly StrID_S Dflt = new StrID_S(4824, 0);
    }
    public static class User_has_started_auto_minus_learn_ {
      /// <summary>
      /// Ten AutoLearnReason fields follow, with ids 4825 to 4834, one per nested class. Each
      /// passes third argument 1.
      /// </summary>
      public static readonly StrID_S AutoLearnReason = new StrID_S(4825, 0, 1);
    }
    public static class Edit_was_applied_ {
      public static readonly StrID_S AutoLearnReason = new StrID_S(4826, 0, 1);
    }
    public static class Extended_I_O_has_triggered_ {
      /// <summary>
      /// AutoLearnReason and AlternateProcessingReason pass the same id, 4827, and differ only in
      /// the third argument, 1 versus 2. Here the id alone does not single out one field.
      /// </summary>
      public static readonly StrID_S AutoLearnReason = new StrID_S(4827, 0, 1);
      public static readonly StrID_S AlternateProcessingReason = new StrID_S(4827, 0, 2);
    }
    public static class Consecutive_failures {
      /// <summary>
      /// Unlike its nine AutoLearnReason siblings, which are StrID_S, this one is constructed as
      /// StrID_F. Code reading these fields must expect that type for this entry.
      /// </summary>
      public static readonly StrID_F AutoLearnReason = new StrID_F(4828, 0, 1);
    }
    public static class Recent_defect_rate_exceeded_threshold_ {
      public static readonly StrID_S AutoLearnReason = new StrID_S(4829, 0, 1);
    }
    public static class Trigger_part_interval_has_elapsed_ {
      public static readonly StrID_S AutoLearnReason = new StrID_S(4830, 0, 1);
    }
    public static class No_parts_were_seen_for_a_while_ {
      public static readonly StrID_S AutoLearnReason = new StrID_S(4831, 0, 1);
    }
    public static class Previous_learn_did_not_complete_ {
      public static readonly StrID_S AutoLearnReason = new StrID_S(4832, 0, 1);
    }
    public static class The_part_program_was_switched_ {
      public static readonly StrID_S AutoLearnReason = new StrID_S(4833, 0, 1);
    }
    public static class Another_inspection_has_triggered_auto_minus_learn_ {
      public static readonly StrID_S AutoLearnReason = new StrID_S(4834, 0, 1);
    }
    public static class This_inspection {
      /// <summary>
      /// TriggerTarget uses 4835, but DisplayedResults in the same class uses 6844, well beyond the
      /// ids around it. One nested class can gather fields from unrelated id ranges.
      /// </summary>
      public static readonly StrID_F TriggerTarget = new StrID_F(4835, 0, 1);
      public static readonly StrID_F DisplayedResults = new StrID_F(6844, 0, 1);
    }
    public static class The_trigger_will_start_auto_minus_learn_on_this_inspection_only_ {
      public static readonly StrID_S Dflt = new StrID_S(4836, 0);
    }
    public static class All_inspections {
      public static readonly StrID_F TriggerTarget = new StrID_F(4837, 0, 1);
    }
    public static class The_trigger_will_start_auto_minus_learn_on_all_inspections_of_the_same_type_that_also_have_auto_minus_ {
      /// <summary>
      /// The long name is split across two nested classes, so this field is reached as
      /// Str.The_trigger_will_start_auto_minus_learn_on_all_inspections_of_the_same_type_that_also_have_auto_minus_.learn_enabled_.Dflt.
      /// </summary>
      public static class learn_enabled_ {
        public static readonly StrID_S Dflt = new StrID_S(4838, 0);
      }
    }
    public static class Detect_Part_Change {
      public static readonly StrID_F AutoLearnMode = new StrID_F(4839, 0, 1);
    }
    public static class Attempts_to_detect_if_a_part_change_has_caused_the_trigger_to_fire_ {
      public static readonly StrID_S Dflt = new StrID_S(4840, 0);
    }
    public static class Detect_Part_Change_Past_ {
      public static readonly StrID_F AutoLearnMode = new StrID_F(4841, 0, 1);
    }
    public static class Attempts_to_detect_if_a_part_change_has_caused_the_trigger_to_fire_This_version_considers_the_parts_analyzed_ {
      /// <summary>
      /// Two inner classes share one outer prefix class, each holding its own Dflt. Their ids, 4842
      /// and 4844, bracket 4843, which belongs to Detect_Part_Change_Future_.AutoLearnMode declared
      /// after them.
      /// </summary>
      public static class immediately_before_the_trigger_to_make_the_selection_ {
        public static readonly StrID_S Dflt = new StrID_S(4842, 0);
      }
      public static class immediately_after_the_trigger_to_make_the_selection_ {
        public static readonly StrID_S Dflt = new StrID_S(4844, 0);
      }
    }
    public static class Detect_Part_Change_Future_ {
      /// <summary>
      /// Id 4843 is declared after 4844 above it. As everywhere else, nothing checks or needs that
      /// ids appear in ascending order.
      /// </summary>
      public static readonly StrID_F AutoLearnMode = new StrID_F(4843, 0, 1);
    }
    public static class Assume_Part_Change {
      public static readonly StrID_F AutoLearnMode = new StrID_F(4845, 0, 1);
    }
    public static class Specifies_that_firing_this_trigger_means_that_the_part_has_changed_ {
      public static readonly StrID_S Dflt = new StrID_S(4846, 0);
    }
    public static class Extended_I_O_Trigger {
      /// <summary>
      /// The trigger captions at 4847, 4848, 4851, 4853, 4855, 4857 and 4859 all use the field name
      /// AutoLearn and third argument 1. Each is followed by a StrID_S description entry with the
      /// next id in most cases.
      /// </summary>
      public static readonly StrID_F AutoLearn = new StrID_F(4847, 0, 1);
    }
    public static class Operator_Trigger {
      public static readonly StrID_F AutoLearn = new StrID_F(4848, 0, 1);
    }
    public static class Enable_auto_minus_learn_triggered_by_extended_i_o_ {
      public static readonly StrID_S Dflt = new StrID_S(4849, 0);
    }
    public static class Enable_auto_minus_learn_triggering_by_an_operator_ {
      public static readonly StrID_S Dflt = new StrID_S(4850, 0);
    }
    public static class Consecutive_Failures_Trigger {
      public static readonly StrID_F AutoLearn = new StrID_F(4851, 0, 1);
    }
    public static class Enable_auto_minus_learn_triggered_by_consecutive_failures_ {
      public static readonly StrID_S Dflt = new StrID_S(4852, 0);
    }
    public static class Defect_Rate_Trigger {
      public static readonly StrID_F AutoLearn = new StrID_F(4853, 0, 1);
    }
    public static class Enable_auto_minus_learn_triggered_when_the_recent_defect_rate_exceeds_a_given_value_ {
      public static readonly StrID_S Dflt = new StrID_S(4854, 0);
    }
    public static class Part_Interval_Trigger {
      public static readonly StrID_F AutoLearn = new StrID_F(4855, 0, 1);
    }
    public static class Enable_auto_minus_learn_triggered_when_a_defined_interval_of_inspected_parts_has_elapsed_ {
      public static readonly StrID_S Dflt = new StrID_S(4856, 0);
    }
    public static class No_Parts_Seen_Trigger {
      public static readonly StrID_F AutoLearn = new StrID_F(4857, 0, 1);
    }
    public static class Enable_auto_minus_learn_triggered_when_there_was_no_part_flow_for_some_time_ {
      public static readonly StrID_S Dflt = new StrID_S(4858, 0);
    }
    public static class Part_Program_Changed_Trigger {
      public static readonly StrID_F AutoLearn = new StrID_F(4859, 0, 1);
    }
    public static class Enables_auto_minus_learn_on_this_inspection_ {
      public static readonly StrID_S Dflt = new StrID_S(4860, 0);
    }
    public static class Setup_triggering_auto_minus_learn_using_extended_i_o_input_ {
      public static readonly StrID_S Dflt = new StrID_S(4861, 0);
    }
    public static class Setup_triggering_auto_minus_learn_when_invoked_by_an_operator_ {
      public static readonly StrID_S Dflt = new StrID_S(4862, 0);
    }
    public static class Setup_auto_minus_learn_triggered_by_consecutive_failures_ {
      public static readonly StrID_S Dflt = new StrID_S(4863, 0);
    }
    public static class Setup_auto_minus_learn_triggered_when_the_recent_defect_rate_exceeds_a_given_value_ {
      public static readonly StrID_S Dflt = new StrID_S(4864, 0);
    }
    public static class Setup_triggering_auto_minus_learn_every_given_number_of_inspected_parts_ {
      public static readonly StrID_S Dflt = new StrID_S(4865, 0);
    }
    public static class Setup_triggering_auto_minus_learn_when_there_was_no_part_flow_for_a_while_ {
      public static readonly StrID_S Dflt = new StrID_S(4866, 0);
    }
    public static class Setup_triggering_auto_minus_learn_when_the_part_program_selection_has_changed_ {
      public static readonly StrID_S Dflt = new StrID_S(4867, 0);
    }
    public static class Target {
      /// <summary>
      /// Target.AutoLearnTrigger at 4868 pairs with the description at 4871 below. Three other
      /// entries sit between them.
      /// </summary>
      public static readonly StrID_F AutoLearnTrigger = new StrID_F(4868, 0, 1);
    }
    public static class Mode {
      /// <summary>
      /// AutoLearnParameter and CorrelationForwarding share id 4869, with third arguments 1 and 2.
      /// AutoLearn uses the separate id 4928 with third argument 1, so within this class the pair
      /// of id and third argument is distinct for each field.
      /// </summary>
      public static readonly StrID_F AutoLearnParameter = new StrID_F(4869, 0, 1);
      public static readonly StrID_F CorrelationForwarding = new StrID_F(4869, 0, 2);
      public static readonly StrID_F AutoLearn = new StrID_F(4928, 0, 1);
    }
    public static class When_part_did_not_change_ {
      public static readonly StrID_S AutoLearn = new StrID_S(4870, 0, 1);
    }
    public static class Specifies_on_which_inspections_auto_minus_learn_will_be_triggered_ {
      public static readonly StrID_S Dflt = new StrID_S(4871, 0);
    }
    public static class Specifies_how_to_learn_after_a_trigger_ {
      public static readonly StrID_S Dflt = new StrID_S(4872, 0);
    }
    public static class Specifies_how_to_learn_if_automatic_part_change_detection_decided_that_the_part_has_not_changed_ {
      public static readonly StrID_S Dflt = new StrID_S(4873, 0);
    }
    public static class Minutes {
      public static readonly StrID_F TimeParameter = new StrID_F(4874, 0, 1);
    }
    public static class Specifies_the_time_in_minutes_after_which_auto_minus_learn_will_be_triggered_if_no_parts_have_been_seen_ {
      /// <summary>
      /// This is another split name: the trailing words form the inner class during_that_time_,
      /// which holds the Dflt field at 4875.
      /// </summary>
      public static class during_that_time_ {
        public static readonly StrID_S Dflt = new StrID_S(4875, 0);
      }
    }
    public static class Part_Count_to_Learn {
      public static readonly StrID_F AutoLearn = new StrID_F(4876, 0, 1);
    }
    public static class Auto_minus_learn_will_complete_after_it_has_learned_this_number_of_parts_after_the_trigger_ {
      public static readonly StrID_S Dflt = new StrID_S(4877, 0);
    }
    public static class Enable_auto_minus_learn_triggered_when_the_part_program_was_changed_ {
      public static readonly StrID_S Dflt = new StrID_S(4878, 0);
    }
    public static class Detect_Part_Change_Setup {
      public static readonly StrID_F AutoLearn = new StrID_F(4879, 0, 1);
    }
    public static class Configures_auto_minus_detection_of_part_change_when_the_corresponding_learn_mode_is_selected_ {
      public static readonly StrID_S Dflt = new StrID_S(4880, 0);
    }
    public static class Checked_Count {
      /// <summary>
      /// Checked_Count, Min_Failed_Count and Max_Consecutive_Tramps all use the field name
      /// PartChangeDetect with consecutive ids 4881 to 4883.
      /// </summary>
      public static readonly StrID_F PartChangeDetect = new StrID_F(4881, 0, 1);
    }
    public static class Min_Failed_Count {
      public static readonly StrID_F PartChangeDetect = new StrID_F(4882, 0, 1);
    }
    public static class Max_Consecutive_Tramps {
      public static readonly StrID_F PartChangeDetect = new StrID_F(4883, 0, 1);
    }
    public static class If_the_system_sees_more_than_this_number_of_consecutive_tramps_tramp_detection_will_be_disabled_for_the_ {
      /// <summary>
      /// The split here has a single inner class,
      /// current_learn_session_This_value_applies_to_all_inspections_of_the_same_type_, whose Dflt
      /// at 4884 is the only field under the outer name.
      /// </summary>
      public static class current_learn_session_This_value_applies_to_all_inspections_of_the_same_type_ {
        public static readonly StrID_S Dflt = new StrID_S(4884, 0);
      }
    }
    public static class Use_Bits {
      public static readonly StrID_F XIOTrigger = new StrID_F(4885, 0, 1);
    }
    public static class Specifies_which_bit_set_to_use_ {
      /// <summary>
      /// The field name XIOTrigger appears on StrID_S entries here and at 4888, as well as on
      /// StrID_F entries at 4885, 4887 and 4889. The same field name can carry either type.
      /// </summary>
      public static readonly StrID_S XIOTrigger = new StrID_S(4886, 0, 1);
    }
    public static class Specifies_the_bits_to_use_in_the_Explicit_mode_ {
      public static readonly StrID_S XIOTrigger = new StrID_S(4888, 0, 1);
    }
    public static class Explicit {
      /// <summary>
      /// XIOTrigger uses the three-argument form at 4889, while Dflt in the same class uses the
      /// two-argument form at 5060. A Dflt field can share a nested class with named fields.
      /// </summary>
      public static readonly StrID_F XIOTrigger = new StrID_F(4889, 0, 1);
      public static readonly StrID_F Dflt = new StrID_F(5060, 0);
    }
    public static class Failure_Count {
      public static readonly StrID_F Inspection = new StrID_F(4891, 0, 1);
    }
    public static class Specifies_the_number_of_consecutive_failures_on_this_inspection_that_will_trigger_an_auto_minus_learn_ {
      public static readonly StrID_S Dflt = new StrID_S(4892, 0);
    }
    public static class Max_Percent {
      public static readonly StrID_F DefectRate = new StrID_F(4893, 0, 1);
    }
    public static class Specifies_the_recent_defect_rate_which_when_exceeded_will_trigger_auto_minus_learn_ {
      public static readonly StrID_S Dflt = new StrID_S(4894, 0);
    }
    public static class Specifies_sliding_interval_over_which_to_determine_the_recent_defect_rate_ {
      public static readonly StrID_S Dflt = new StrID_S(4895, 0);
    }
    public static class Part_Interval {
      public static readonly StrID_F Dflt = new StrID_F(4896, 0);
    }
    public static class Text_must_be_a_non_minus_negative_integer_number_ {
      public static readonly StrID_S Dflt = new StrID_S(4897, 0);
    }
    public static class Text_must_be_an_integer_number_ {
      public static readonly StrID_S Dflt = new StrID_S(4898, 0);
    }
    public static class Text_must_be_a_floating_point_number_ {
      public static readonly StrID_S Dflt = new StrID_S(4899, 0);
    }
    public static class Text_must_be_a_non_minus_negative_floating_point_number_ {
      public static readonly StrID_S Dflt = new StrID_S(4900, 0);
    }
    public static class Number_must_be_between_R0_and_R1_ {
      /// <summary>
      /// The two tokens R0 and R1 give second argument 2. The four validation texts before it, 4897
      /// to 4900, have no tokens and pass 0.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4901, 2);
    }
    public static class The_path_is_not_absolute_such_as_C_abc_def_xyz_txt {
      public static readonly StrID_S Dflt = new StrID_S(4902, 0);
    }
    public static class The_name_R0_is_reserved_and_cannot_be_a_subdirectory_name_ {
      /// <summary>
      /// A single token gives 1. The next four entries, at ids 4904 to 4907, also have names about
      /// a name rule, and all except 4907 carry one token each.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4903, 1);
    }
    public static class The_name_must_not_contain_any_of_R0 {
      /// <summary>
      /// This single-token entry is a StrID_F, while 4905 and 4906 beside it, also single-token,
      /// are StrID_S. The second argument follows the token count whatever the type.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4904, 1);
    }
    public static class The_name_must_not_end_on_R0 {
      public static readonly StrID_S Dflt = new StrID_S(4905, 1);
    }
    public static class The_name_must_not_start_with_R0 {
      public static readonly StrID_S Dflt = new StrID_S(4906, 1);
    }
    public static class The_name_has_an_unspecified_error_ {
      public static readonly StrID_S Dflt = new StrID_S(4907, 0);
    }
    public static class The_directory_does_not_exist_ {
      public static readonly StrID_S Dflt = new StrID_S(4908, 0);
    }
    public static class The_directory_name_is_too_long_max_R0_characters_found_R1_characters_ {
      /// <summary>
      /// R0 and R1 give 2, the same count as the range entry at 4901.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4909, 2);
    }
    public static class Statistics_Cleared {
      /// <summary>
      /// Statistics_Cleared and Scheduled_Report both use the field name PseudoUser, at ids 4910
      /// and 4911 with third argument 1.
      /// </summary>
      public static readonly StrID_F PseudoUser = new StrID_F(4910, 0, 1);
    }
    public static class Scheduled_Report {
      public static readonly StrID_F PseudoUser = new StrID_F(4911, 0, 1);
    }
    public static class The_system_is_finding_the_aperture_range_ {
      public static readonly StrID_S Dflt = new StrID_S(4913, 0);
    }
    public static class The_system_is_finding_the_focus_range_ {
      public static readonly StrID_S Dflt = new StrID_S(4914, 0);
    }
    public static class The_system_is_finding_the_camera_s_Z_axis_range_ {
      public static readonly StrID_S Dflt = new StrID_S(4915, 0);
    }
    public static class Detected_camera_Z_axis_Range_eq_R0_R1 {
      /// <summary>
      /// Both tokens sit at the end of the name, after eq, and count as two, giving second argument
      /// 2.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4916, 2);
    }
    public static class Camera_Z_axis_range_was_not_determined_ {
      public static readonly StrID_S Dflt = new StrID_S(4917, 0);
    }
    public static class Z_axis {
      public static readonly StrID_F Camera = new StrID_F(4918, 0, 1);
    }
    public static class Detect_Z_axis_Range {
      public static readonly StrID_F Camera = new StrID_F(4919, 0, 1);
    }
    public static class Redetect_Z_axis_Range {
      /// <summary>
      /// Z_axis, Detect_Z_axis_Range and Redetect_Z_axis_Range share the field name Camera, with
      /// consecutive ids 4918 to 4920.
      /// </summary>
      public static readonly StrID_F Camera = new StrID_F(4920, 0, 1);
    }
    public static class Focus_Aperture_Z_axis {
      public static readonly StrID_F Title = new StrID_F(4921, 0, 1);
    }
    public static class Using_tramp_detection {
      public static readonly StrID_F AutoLearn = new StrID_F(4923, 0, 1);
    }
    public static class Auto_minus_learn_was_cancelled_for_inspection_R0_IDR1_ {
      /// <summary>
      /// R1 follows ID with no separator, yet it still counts. R0 and R1 give 2, and the same shape
      /// recurs at 4927.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4924, 2);
    }
    public static class Part_Change {
      public static readonly StrID_F AutoLearn = new StrID_F(4925, 0, 1);
    }
    public static class User_started_auto_minus_learn_for_inspection_R0_IDR1_ {
      public static readonly StrID_S Dflt = new StrID_S(4927, 2);
    }
    public static class Intellispec_is_unable_to_determine_why_this_inspection_is_disabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4929, 0);
    }
    public static class The_currently_selected_part_program_had_fatal_errors_ {
      public static readonly StrID_S Dflt = new StrID_S(4930, 0);
    }
    public static class The_part_program_file_R0_is_empty_ {
      /// <summary>
      /// The part program file entries at 4931 to 4933 each carry one token and pass 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4931, 1);
    }
    public static class The_part_program_file_R0_is_corrupt_ {
      public static readonly StrID_S Dflt = new StrID_S(4932, 1);
    }
    public static class Failed_loading_the_source_part_program_R0_ {
      public static readonly StrID_S Dflt = new StrID_S(4933, 1);
    }
    public static class The_part_program_you_attempted_to_load_had_fatal_errors_ {
      public static readonly StrID_S Dflt = new StrID_S(4934, 0);
    }
    public static class Some_data_may_not_be_saved_ {
      public static readonly StrID_S Dflt = new StrID_S(4935, 0);
    }
    public static class The_system_is_set_to_the_wrong_locale_R0_R1_minus_saving_would_lead_to_data_corruption_ {
      /// <summary>
      /// Two tokens give 2. The trailing minus segment in the name holds no token and adds nothing
      /// to the count.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4936, 2);
    }
    public static class Failed_to_create_inspection_R0_on_sensor_ID_R1_ {
      /// <summary>
      /// R0 and R1 give 2. The entries from 4938 onward return to token-free names and pass 0,
      /// apart from 4954.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4937, 2);
    }
    public static class The_system_is_positioning_stepper_motors_ {
      public static readonly StrID_S Dflt = new StrID_S(4938, 0);
    }
    public static class This_will_hide_all_default_inspections_and_show_only_application_templates_ {
      public static readonly StrID_S Dflt = new StrID_S(4939, 0);
    }
    public static class No_Template_Available {
      public static readonly StrID_F ApplicationTemplate = new StrID_F(4940, 0, 1);
    }
    public static class This_lane_is_setup_to_show_only_application_templates_No_template_of_the_selected_kind_was_found_ {
      public static readonly StrID_S Dflt = new StrID_S(4941, 0);
    }
    public static class Delete_Logical_Operation {
      public static readonly StrID_F Dflt = new StrID_F(4942, 0);
    }
    public static class Rejector_for_Inspection {
      public static readonly StrID_F Dflt = new StrID_F(4944, 0);
    }
    public static class Rename_Inspection {
      public static readonly StrID_F Dflt = new StrID_F(4945, 0);
    }
    public static class Is_Inspection_Enabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4946, 0);
    }
    public static class Is_Inspection_Reject_Enabled_ {
      public static readonly StrID_S Dflt = new StrID_S(4947, 0);
    }
    public static class Exclude_from_Statistics_ {
      public static readonly StrID_S Dflt = new StrID_S(4948, 0);
    }
    public static class Is_Correlation_Source {
      /// <summary>
      /// Is_Correlation_Source and Correlation_Source both use the field name FeatureCorrelation,
      /// at 4949 and 4950, while Feature_Correlation at 4951 uses Dflt.
      /// </summary>
      public static readonly StrID_F FeatureCorrelation = new StrID_F(4949, 0, 1);
    }
    public static class Correlation_Source {
      public static readonly StrID_F FeatureCorrelation = new StrID_F(4950, 0, 1);
    }
    public static class Feature_Correlation {
      public static readonly StrID_F Dflt = new StrID_F(4951, 0);
    }
    public static class The_source_inspection_can_t_be_this_inspection_ {
      public static readonly StrID_S Dflt = new StrID_S(4952, 0);
    }
    public static class The_source_inspection_must_be_a_valid_inspection_ {
      public static readonly StrID_S Dflt = new StrID_S(4953, 0);
    }
    public static class The_source_inspection_cannot_be_of_type_R0_ {
      /// <summary>
      /// This is the only entry with a token among the source inspection entries at 4952 to 4957;
      /// one token gives second argument 1.
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4954, 1);
    }
    public static class The_source_inspection_must_be_located_before_this_Feature_Correlation_inspection_ {
      public static readonly StrID_S Dflt = new StrID_S(4955, 0);
    }
    public static class Select_a_source_inspection_ {
      public static readonly StrID_S Dflt = new StrID_S(4956, 0);
    }
    public static class Invalid_source_inspection_ {
      public static readonly StrID_S Dflt = new StrID_S(4957, 0);
    }
    public static class Source_Inspection {
      public static readonly StrID_F Dflt = new StrID_F(4958, 0);
    }
    public static class Select_the_inspection_that_identifies_a_feature_by_clicking_on_the_inspection_tree_on_the_left_ {
      public static readonly StrID_S Dflt = new StrID_S(4959, 0);
    }
    public static class The_source_inspection_used_to_identify_the_feature_ {
      public static readonly StrID_S Dflt = new StrID_S(4960, 0);
    }
    public static class Selects_which_machine_part_is_used_for_feature_correlation_ {
      public static readonly StrID_S Dflt = new StrID_S(4961, 0);
    }
    public static class Invalid_Selection {
      public static readonly StrID_F Dflt = new StrID_F(4962, 0);
    }
    public static class Inspection_Passes {
      /// <summary>
      /// Inspection_Passes and Inspection_Fails use the field name Selection at 4963 and 4964. The
      /// two StrID_S entries at 4965 and 4966 follow in the same order.
      /// </summary>
      public static readonly StrID_F Selection = new StrID_F(4963, 0, 1);
    }
    public static class Inspection_Fails {
      public static readonly StrID_F Selection = new StrID_F(4964, 0, 1);
    }
    public static class Detects_the_feature_when_the_source_inspection_passes_ {
      public static readonly StrID_S Dflt = new StrID_S(4965, 0);
    }
    public static class Detects_the_feature_when_the_source_inspection_fails_ {
      public static readonly StrID_S Dflt = new StrID_S(4966, 0);
    }
    public static class Correlation_Value {
      /// <summary>
      /// Correlation_Value at 4967 and the entry after it at 4968 close this run of ids. Even so,
      /// ids such as 5060 and 6844 above show that a field declared here is not limited to the run.
      /// </summary>
      public static readonly StrID_F Dflt = new StrID_F(4967, 0);
    }
    public static class This_sets_the_correlation_value_the_assigned_feature_is_associated_with_ {
      /// <summary>
      /// This is the last entry in the file, a token-free StrID_S using the two-argument form
      /// (4968, 0).
      /// </summary>
      public static readonly StrID_S Dflt = new StrID_S(4968, 0);
    }
  }
}

/*
 * Declares a catalog of string identifiers as static readonly fields, each held in a nested class
 * whose name spells a phrase, with words joined by underscores and symbols spelled out as in
 * _minus_. Each field is built once from an integer id, running upward from 6953 to 7016 here,
 * plus one or two more small integers. Callers name an entry by path, such as Str.Belt.Conveyor,
 * instead of passing raw numbers. All the classes here but one are partial, so other declarations
 * of Str can add fields to the same phrase class.
 */
namespace Selmerix.Localization
{
    public static partial class Str
    {
        public static partial class Dual_Snap_Configuration_has_changed_
        {
            /// <summary>
            /// Fields named Dflt here take two arguments, while every other field name passes a
            /// third argument of 1. The second argument is 0 because this phrase holds no
            /// R-numbered token.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6953, 0);
        }

        public static partial class Dual_Snap_Delay_changed_for_Cameras_R0_R1_from_R2_to_R3_
        {
            /// <summary>
            /// The second argument is 4, matching the four tokens R0 through R3 in the class name.
            /// Throughout this file that argument equals the count of such tokens: MPR0 and MPR1
            /// give 2, a lone R0 gives 1, and none gives 0.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(6954, 4);
        }

        public static partial class Dual_Trigger_Lighting_Controller
        {
            /// <summary>
            /// The field type is picked per entry, as StrID_F here, StrID_S above and StrID_Symbol
            /// further down, so code reading a Dflt field gets whichever type is declared for it.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6955, 0);
        }

        public static partial class Make_Dual_Snap_Camera
        {
            /// <summary>
            /// Three-argument form with 6956, 0, 1. Naming the field DiscoveryOption rather than
            /// Dflt lets it sit beside other fields that partial declarations of this class may
            /// add.
            /// </summary>
            public static readonly StrID_F DiscoveryOption = new StrID_F(6956, 0, 1);
        }

        public static partial class Make_Single_Snap_Camera
        {
            public static readonly StrID_F DiscoveryOption = new StrID_F(6957, 0, 1);
        }

        public static partial class The_system_is_reprogramming_camera_firmware_
        {
            public static readonly StrID_S Dflt = new StrID_S(6958, 0);
        }

        public static partial class Camera_firmware_update_failed_to_finish_correctly_
        {
            public static readonly StrID_S Dflt = new StrID_S(6959, 0);
        }

        public static partial class Do_you_wish_to_reset_the_camera_
        {
            public static readonly StrID_S Dflt = new StrID_S(6960, 0);
        }

        public static partial class Camera_did_not_reset_correctly_
        {
            public static readonly StrID_S Dflt = new StrID_S(6961, 0);
        }

        public static partial class Going_on_minus_line_with_SIM_sensors_while_in_part_simulation_mode_can_result_in_part_tracker_errors_
        {
            public static class because_the_SIM_requires_encoder_pulses_
            {
                /// <summary>
                /// This class is nested in the one above and is not partial, so no other
                /// declaration can add members to it. Its full path joins both phrase parts:
                /// Str.Going_on_minus_line_with_SIM_sensors_while_in_part_simulation_mode_can_result_in_part_tracker_errors_.because_the_SIM_requires_encoder_pulses_.Dflt.
                /// </summary>
                public static readonly StrID_S Dflt = new StrID_S(6962, 0);
            }
        }

        public static partial class Do_you_want_to_go_on_minus_line_anyway_
        {
            public static readonly StrID_S Dflt = new StrID_S(6963, 0);
        }

        public static partial class Infeed_Linked_to_Outfeed_MPR0_to_MPR1_
        {
            /// <summary>
            /// MPR0 and MPR1 are the two tokens counted by the second argument, 2.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6964, 2);
        }

        public static partial class Transfer_Arm_Link_Mode
        {
            public static readonly StrID_F Dflt = new StrID_F(6965, 0);
        }

        public static partial class Transfer_Arm_Sequential_Counting
        {
            /// <summary>
            /// Ids jump from 6965 to 6967 and 6966 does not appear in this file, so a new entry
            /// cannot take the next id by assuming the ids here are contiguous.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(6967, 0);
        }

        public static partial class Multi_minus_Zone_Part_Tracking
        {
            public static readonly StrID_F Dflt = new StrID_F(6968, 0);
        }

        public static partial class Multi_minus_Zone_Part_Tracking_has_been_enabled_
        {
            public static readonly StrID_S Dflt = new StrID_S(6969, 0);
        }

        public static partial class Multi_minus_Zone_Part_Tracking_has_been_disabled_
        {
            public static readonly StrID_S Dflt = new StrID_S(6970, 0);
        }

        public static partial class Do_you_want_to_setup_Multi_minus_Zone_Part_Tracking_now_
        {
            public static readonly StrID_S Dflt = new StrID_S(6971, 0);
        }

        public static partial class Belt_Sync_
        {
            public static readonly StrID_F MultiZoneZone = new StrID_F(6972, 0, 1);
        }

        public static partial class Queue_Async_
        {
            public static readonly StrID_F MultiZoneZone = new StrID_F(6973, 0, 1);
        }

        public static partial class Belt
        {
            public static readonly StrID_F Conveyor = new StrID_F(6974, 0, 1);
        }

        public static partial class Queue
        {
            public static readonly StrID_F FIFO = new StrID_F(6975, 0, 1);
        }

        public static partial class Selected_Zone
        {
            /// <summary>
            /// Ids skip from 6975 to 6979 here, and again from 6980 to 6984 below.
            /// </summary>
            public static readonly StrID_F MultiZonePartTracking = new StrID_F(6979, 0, 1);
        }

        public static partial class Selected_Zones
        {
            public static readonly StrID_F MultiZonePartTracking = new StrID_F(6980, 0, 1);
        }

        public static partial class Select_Encoder
        {
            public static readonly StrID_F PlaceHolder = new StrID_F(6984, 0, 1);
        }

        public static partial class Select_Type
        {
            public static readonly StrID_F MultiZoneZone = new StrID_F(6985, 0, 1);
        }

        public static partial class Machine
        {
            public static readonly StrID_F Caption = new StrID_F(6986, 0, 1);
        }

        public static partial class Calibrate
        {
            public static readonly StrID_F StartCommand = new StrID_F(6988, 0, 1);
        }

        public static partial class Apply_Calibration
        {
            public static readonly StrID_F Command = new StrID_F(6989, 0, 1);
        }

        public static partial class Measured
        {
            /// <summary>
            /// One phrase class holds two fields, which differ only by field name and by id (6991
            /// and 6992), so the class name alone does not pick a single entry.
            /// </summary>
            public static readonly StrID_F Length = new StrID_F(6991, 0, 1);
            public static readonly StrID_F Width = new StrID_F(6992, 0, 1);
        }

        public static partial class Reset_Length
        {
            public static readonly StrID_F MultiZoneZone = new StrID_F(6993, 0, 1);
        }

        public static partial class Part_Width_Multiplier
        {
            public static readonly StrID_F Adjustment = new StrID_F(6994, 0, 1);
        }

        public static partial class Live_Correlation
        {
            public static readonly StrID_F Dflt = new StrID_F(6995, 0);
        }

        public static partial class Reset_Counters
        {
            public static readonly StrID_F PartTrackerInternal = new StrID_F(6996, 0, 1);
        }

        public static partial class Zone_Length
        {
            public static readonly StrID_F MultiZonePartTracking = new StrID_F(6997, 0, 1);
        }

        public static partial class Edit_Zone
        {
            public static readonly StrID_F MultiZonePartTracking = new StrID_F(6998, 0, 1);
        }

        public static partial class Slipped_Part
        {
            public static readonly StrID_F MultiZone = new StrID_F(6999, 0, 1);
        }

        public static partial class Slipped
        {
            public static readonly StrID_F MultiZonePart = new StrID_F(7000, 0, 1);
        }

        public static partial class Slipped_Backward
        {
            public static readonly StrID_F MultiZonePart = new StrID_F(7001, 0, 1);
        }

        public static partial class Slipped_Forward
        {
            public static readonly StrID_F MultiZonePart = new StrID_F(7002, 0, 1);
        }

        public static partial class Reject_Slipped_Parts
        {
            public static readonly StrID_F MultiZoneOption = new StrID_F(7003, 0, 1);
        }

        public static partial class Excessive_Slip
        {
            public static readonly StrID_F MultiZonePart = new StrID_F(7004, 0, 1);
        }

        public static partial class Fill_Height_HF_Cap_Present
        {
            public static readonly StrID_F Dflt = new StrID_F(7005, 0);
        }

        public static partial class Fill_Height_HF_Cap_Present_R0
        {
            /// <summary>
            /// Same phrase as the class above with a trailing R0, which raises the second argument
            /// from 0 to 1.
            /// </summary>
            public static readonly StrID_F Dflt = new StrID_F(7006, 1);
        }

        public static partial class Fill_Height_HF
        {
            public static readonly StrID_F Inspection = new StrID_F(7007, 0, 1);
        }

        public static partial class Cap_Present
        {
            public static readonly StrID_F Inspection = new StrID_F(7008, 0, 1);
        }

        public static partial class Invalid_Cameras
        {
            public static readonly StrID_F Dflt = new StrID_F(7009, 0);
        }

        public static partial class The_maximum_number_of_lanes_in_a_6i_system_is_R0_
        {
            /// <summary>
            /// The single R0 token gives a second argument of 1, here on a StrID_S rather than a
            /// StrID_F.
            /// </summary>
            public static readonly StrID_S Dflt = new StrID_S(7010, 1);
        }

        public static partial class Application_Templates
        {
            public static readonly StrID_F Dflt = new StrID_F(7011, 0);
        }

        public static partial class UNIQUE_minus_TOLERANCE_minus_TOKENS_N_G_W_E_
        {
            /// <summary>
            /// The only StrID_Symbol entry, built with the same two-argument pattern (id, then 0)
            /// that the other Dflt fields use.
            /// </summary>
            public static readonly StrID_Symbol Dflt = new StrID_Symbol(7012, 0);
        }

        public static partial class Remote_Computer
        {
            public static readonly StrID_F Dflt = new StrID_F(7013, 0);
        }

        public static partial class Window_Size
        {
            /// <summary>
            /// Ids here run past 7010 up to 7016, with 7014 and 7015 absent, so the numbers in the
            /// file name do not bound the ids declared in it.
            /// </summary>
            public static readonly StrID_F WindowsWindow = new StrID_F(7016, 0, 1);
        }
    }
}

/*
 * String names for synchronization events shared between the GUI and the top-level process; as
 * compile-time constants, each value is copied into every referencing assembly, so a change needs
 * all of them rebuilt.
 */
using System;

namespace ConstantsLib
{
    public static class SysGUISharedConstants
    {
        /**********************Synch Events******************/
        //GUI - TOP
        public const String GUI_PROCESS_STARTED_EVENT_NAME = "GUIProcessStartedEvent";
        public const String GUI_LANE_LOADED = "GUILaneLoadedEvent";
        /// <summary>
        /// The constant name says initialization failed but the value says startup failed; only the
        /// string value has to match when another process opens the event.
        /// </summary>
        public const String GUI_LANE_INITIALIZATION_FAILED = "GUILaneStartupFailed";
        public const string SYSTEM_SHUTDOWN = "Selmerix_IntellispecShutDown";
        public const string SYSTEM_ALERTS_STATE_CHANGED_EVENT_NAME = "SystemAlertStateChangedEvent";
        public const String LANE_LOGIN_REQUEST_EVENT_NAME = "LaneLoginRequestEvent";
        public const String LANE_ALARM_CHANGED_EVENT_NAME = "LaneAlarmChangedEvent";
        public const String LANE_NAME_CHANGE_EVENT_NAME = "LaneNameChangeEvent";
        public const String LANE_PART_PROGRAM_CHANGE_EVENT_NAME = "LanePartProgramChangeEvent";
        public const String LANE_LANGUAGE_CHANGED_EVENT_NAME = "LaneLanguageChangedEvent";
        public const String LANE_ONLINE_TRANSITION_COMPLETE = "LaneOnlineTransitionComplete";
    }
}

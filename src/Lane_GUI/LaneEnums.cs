// Added: the lane's own enumerations that no file of the first commit declares, written from their
// callers in Lane_GUI and System_Overview (which reaches the lane through LaneRemote).
using System;

namespace Lane_GUI
{
    /// <summary>Why a lane cannot go online now (LaneRemote.CanGoOnline, frmLane.CanGoOnline).</summary>
    public enum GoOnlineVetoReason
    {
        None = 0,
        NoVeto = None,
        AlreadyOnline,
        NoSensorsEnabled,
        PartTrackerNotCommunicating,
        LoadingPartProgram,
        NoPartProgramLoaded,
        EditSessionOpen,
        ADialogIsOpen,
        CommunicationsFailure,
        Lane_is_PerPartMonitor,
        Lane_is_currently_performing_a_background_process,
        Requested_online_mode_does_not_match_number_of_sensors_enabled
    }

    /// <summary>The conditions of the lane that Lane_GUI_SystemState checks for.</summary>
    [Flags]
    public enum SystemStateErrors
    {
        None = 0,
        PartTrackerClosedCommPort = 1 << 0,
        BackgroundProcess = 1 << 1
    }

    /// <summary>The statistics a reset or a report concerns.</summary>
    [Flags]
    public enum StatisticsTypes
    {
        None = 0,
        LaneContinuous = 1 << 0,
        LaneLastN = 1 << 1,
        LaneCorrelation = 1 << 2,
        SPCDisplay = 1 << 3,
        SPCReportContinuous = 1 << 4,
        SPCReportLastN = 1 << 5,
        Lane = LaneContinuous | LaneLastN | LaneCorrelation,
        SPCReport = SPCReportContinuous | SPCReportLastN
    }

    /// <summary>What a graph update redraws: its layout, its data or both.</summary>
    public enum GraphUpdateMode
    {
        Format,
        Content,
        FormatAndContent
    }

    /// <summary>Why the single sensor view is configured again.</summary>
    public enum ConfigureSensorViewCaller
    {
        Undefined,
        RepaintThumbnails,
        RepaintThumbnails_SetContent,
        SelectImageForMachinePart
    }

    /// <summary>The lane features whose selection frmLane is told of.</summary>
    public enum WhichFeature
    {
        ForcedReject,
        SnapshotSampling
    }

    /// <summary>The user actions that the lane's state may refuse (Lane_GUI_SystemState.IsAllowed).</summary>
    public enum UIAction
    {
        GoOnline
    }
}

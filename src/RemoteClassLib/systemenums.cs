namespace RemoteClassLib
{
    public enum ActionSource
    {
        User_LaneGUI,
        User_SystemOverview,
        // the names Lane_GUI's main window gives the lane's own actions
        Local = User_LaneGUI,
        LocalAction = User_LaneGUI
    };

    /// <summary>
    /// Values are implicit from zero and _undefined is 0, so an unset code reads as undefined
    /// rather than OK.
    /// </summary>
    public enum GetResultsReturnCode                                        // do not modify the order of these or there will be a problem with
    {                                                                       //  SOverviewPrepareForRun in TriggerRequestHandler.cpp.
        _undefined,
        OK,
        NoData,
        TruncatedData,
        Timeout_NoData,
        MutexError_NoData,
        Error_NoData
    };

    public enum WhichPainter
    {
        Image,
        ROI,
        Template
    }
    /// <summary>
    /// Chooses whether reject dwell is measured in encoder counts or in time.
    /// </summary>
    public enum RejectDwellBases
    {
        Encoder,
        Time,
        RejecterController = Encoder,
        PartTracker = Time,
    };
    public enum AdaptiveRejectDelayTypes
    {
        NonAdaptive,
        Adaptive,
    };
    public enum PartProgramChangeType
    {
        Selection = 0,
        Load,
        Rename,
        Delete,
        Add,
        // the names Lane_GUI's main window gives a selection
        Select = Selection,
        ChangedPart = Selection
    };

    /// <summary>
    /// Dark and light variants exist for good, warning and error; DCC_Normal is 0, so an unset
    /// value is shown as normal.
    /// </summary>
    public enum DataColorCodes                                          // see SetDataAppearance in InspectionSettings.cs
    {
        DCC_Normal,
        DCC_GoodDark,
        DCC_GoodLight,
        DCC_WarningDark,
        DCC_WarningLight,
        DCC_ErrorDark,
        DCC_ErrorLight
    };

    public enum HeartbeatState
    {
        HeartbeatUndefined,
        HeartbeatGood,
        HeartbeatWarning,
        HeartbeatError,
    };

    public enum RetroSpecViewMode
    {
        PopulationGraph,
        PartViewGraph
    };

    /// <summary>The lane's colour indicator (light tree) kinds.</summary>
    public static class ColorIndication
    {
        public enum ColorIndicatorTypes
        {
            None
        }
    }
}

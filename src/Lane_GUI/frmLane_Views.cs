// Added: the views of the lane's main window (lane details, all sensors, single sensor) and the
// punch panel positions that frmLane's setup assigns them, which no file of the first commit declares;
// written from their callers in frmLane.
namespace Lane_GUI
{
    public enum MainView
    {
        LaneDetails,
        AllSensors,
        SingleSensor
    }

    /// <summary>
    /// The segments of the lane details view. The top one is the normal one: it shows the reject images
    /// where the others show walk-by in that position (SetupLaneSelectionPanels).
    /// </summary>
    public enum LaneDetailsSegment
    {
        Top,
        Middle,
        Bottom,
        Normal = Top
    }

    public enum LaneDetailsViewItem
    {
        TrendGraphs,
        MachineParts,
        StatisticsGrid,
        RejectImages,
        WalkBy
    }

    public enum AllSensorsViewItem
    {
        TrendGraphs,
        RejectImages,
        MachinePart1,
        MachinePart2,
        MachinePart3,
        MachinePart4,
        Inspections,
        StatisticsGrid,
        FreezeOnDefect,
        WalkBy
    }

    public enum SingleSensorViewItem
    {
        TrendGraphs,
        RejectImages,
        MachineParts,
        TimingTrend,
        Inspections,
        StatisticsGrid,
        SPCGraphs,
        FreezeOnDefect
    }

    public partial class frmLane
    {
        /// <summary>
        /// The number of all-sensors views; a view's position set to it is no position of a punch panel
        /// (the view is not offered).
        /// </summary>
        private const int _AllSensorsView_COUNT = 10;

        // The punch panel positions of the views, set as the panels are set up.
        private int _LaneDetailsView_TrendGraphs, _LaneDetailsView_MachineParts, _LaneDetailsView_LaneStatisticsGrid,
                    _LaneDetailsView_LaneRejectImages, _LaneDetailsView_WalkBy;
        private int _SingleSensorView_TrendGraphs, _SingleSensorView_RejectImages, _SingleSensorView_MachineParts,
                    _SingleSensorView_TimingTrend, _SingleSensorView_Inspections, _SingleSensorView_StatisticsGrid,
                    _SingleSensorView_SPCGraphs, _SingleSensorView_FreezeOnDefect;
        private bool _AllSensorsView_PunchPanel_Setup, _SingleSensorView_PunchPanel_Setup;
    }
}

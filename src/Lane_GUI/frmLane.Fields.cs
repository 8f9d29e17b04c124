// Added: the state fields of frmLane that its partial files read and write and no file of the first commit
// declares, each of the type its uses give it (the ones whose class the tree has). The helpers and values the
// missing constructor would set up are listed in the part's report.
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using InspectionManagerLib;
using Misc.Intellispec;
using OverviewControlsLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>
        /// Created once with the form object; readonly keeps the reference fixed, though the
        /// dictionary's contents can still change.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        // views
        private MainView m_mainView = MainView.LaneDetails;
        /// <summary>
        /// These sub-view selectors are plain ints that all start at 0 until code assigns them.
        /// </summary>
        private int m_laneDetailsTopSubView;
        private int m_laneDetailsMiddleSubView;
        private int m_laneDetailsBottomSubView;
        private int m_allSensorsSubView;
        private int m_singleSensorSubView;
        private bool m_ShowSensorInformation;
        private bool m_ShowSpecificSensor;
        /// <summary>
        /// Starts at 0, like every int field here without an initializer.
        /// </summary>
        private int m_ctrSuspendConfigureSingleSensorView;

        // sensors
        private int m_ndxDisplayedSensor = -1;
        /// <summary>
        /// Holds 0 before any assignment, not the -1 that m_ndxDisplayedSensor above starts with.
        /// </summary>
        private int m_ndxSensorLastClicked;
        /// <summary>
        /// These per-sensor arrays stay null until assigned, so indexing one earlier throws
        /// NullReferenceException.
        /// </summary>
        private SensorButton[] m_SensorButton;
        private SensorThumbnailDisplay[] m_SensorThumbnails;
        private GraphControl[] m_SensorGraph;
        private StatisticsDataGrid[] m_SensorGrid;
        private ToolStripMenuItem[] m_tsmi_SensorRejectors;
        /// <summary>
        /// Allocated at construction with one false entry per possible sensor, so valid indices run
        /// from 0 to MaximumSensors - 1.
        /// </summary>
        private bool[] m_savedSensorRejectStates = new bool[ConstantsLib.SharedConstants.MaximumSensors];
        private bool m_sensorRejectersOverridden;
        private int m_SensorPanelScrollPosition;
        private int m_SensorScrollXPosition;
        /// <summary>
        /// The four SPC scroll positions, and the four data-element counts below, all start at 0.
        /// </summary>
        private int m_SensorScrollSPC1XPosition;
        private int m_SensorScrollSPC2XPosition;
        private int m_SensorScrollSPC3XPosition;
        private int m_SensorScrollSPC4XPosition;
        private int m_SPC1_DataElements;
        private int m_SPC2_DataElements;
        private int m_SPC3_DataElements;
        private int m_SPC4_DataElements;
        private int m_sensorButtonYOffset;
        private int m_sensorDividerYOffset;
        private int m_UBGtransPanelSensorsXOffset;
        private int m_UBGtransPanelSensorsYOffset;
        private int m_UBGtransPanelSensorViewYOffset;

        // lane charts and selections
        private ChartMenu[] m_chartMenusLaneHAxis;
        /// <summary>
        /// Like the array above, these chart-menu and label arrays are null until assigned.
        /// </summary>
        private ChartMenu[] m_chartMenusLaneVAxis;
        private ChartMenu[] m_chartMenusLaneInspections;
        private ChartMenu[] m_chartMenusLaneSeries;
        private TransLabel[] m_labelsLaneHAxis;
        private TransLabel[] m_labelsLaneVAxis;
        private TransLabel[] m_labelsLaneInspection;
        private TransLabel[] m_labelsLaneSeries;
        private GraphControl m_SelectedGraph;
        /// <summary>
        /// Defaults to 0 until a selection sets it.
        /// </summary>
        private long m_SelectedTimeStamp;
        private int m_SelectedPartID;
        /// <summary>
        /// Starts at MPJoseIndex.InvalidIndex, and the correlation value below starts at -1, rather
        /// than at their type defaults.
        /// </summary>
        private MPJoseIndex m_lastMachinePartSelected = MPJoseIndex.InvalidIndex;
        private int m_lastCorrelationValueSelected = -1;

        // the lane's helpers
        private Lane_GUI_SPC m_SPC = new Lane_GUI_SPC();
        /// <summary>
        /// Built with the form, like m_SPC above; the helpers below have no initializer and stay
        /// null until assigned.
        /// </summary>
        private Lane_GUI_WalkBy m_WalkBy = new Lane_GUI_WalkBy();
        private Lane_GUI_StatisticsGrid m_StatisticsGrid;
        private Lane_GUI_Reports m_Reports;
        private Lane_GUI_FreezeOnDefect m_FOD;
        private Lane_GUI_Graphs m_Graphs;
        private Lane_GUI_RejectImages m_RejectImages;
        private frmForcedReject m_ForcedRejectForm;
        private VncControl m_vncControl;

        // state
        private OnlineState m_onlineState = OnlineState.Offline;
        /// <summary>
        /// Both part-program references stay at their defaults until assigned.
        /// </summary>
        private PartProgramDescriptor m_ppdUpdating;
        private PartProgramID m_PPidAtOffline;
        private bool m_ModalFormIsOpen;
        private bool m_bEditing;
        private bool m_bIODiagnostics;
        private bool m_isStartupComplete;
        private bool m_cleanupCalled;
        private bool m_systemOverviewActiveOnce;
        private bool m_suspendDisplayTimer;
        private bool m_forceDisplayUpdateOnce;
        private bool m_AlarmFlashState;
        private bool m_FODSelectedFromLane;
        private bool m_FODSelectedFromSensor;
        private int m_UpdateCount;
        private int m_OfflineTimeoutCount;
        private int m_lastPartRate_ppm;
        private int m_lastBurstRate_ppm;
        /// <summary>
        /// A millisecond value that starts at 0.
        /// </summary>
        private long m_goOfflineTime_ms;
        /// <summary>
        /// Field initializers run before any constructor body, so this stopwatch is already running
        /// from the moment the form object is created. Readonly prevents replacing it, but not
        /// calling Restart or Stop on it.
        /// </summary>
        private readonly Stopwatch m_stopwatch = Stopwatch.StartNew();

        // listeners, events and threads
        private PermissionsListener m_permissionsListener;
        private ForcedRejectStateListener m_forcedRejectStateListener;
        private Misc.Computer.Computer.PrintScreenRequestListener m_printScreenRequestListener;
        /// <summary>
        /// The thread and the wait handles below are null until created.
        /// </summary>
        private Thread m_globalEventsThread;
        private EventWaitHandle m_shutDownGlobalEventsThread;
        private EventWaitHandle m_whShutDownThreads;
        private EventWaitHandle m_whSystemOverviewStartupComplete;
        private EventWaitHandle m_LanePartProgramChangeEvent;
    }
}

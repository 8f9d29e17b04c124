/*
 * Builds the lane form's controls and popup menus, wires menu click handlers, then hands the
 * remaining setup to InitializeComponentPart2 through Part7 in order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using Misc.Intellispec;
using ImageLib;
using PopupDialogLib;
using ModelViewLib;
using DefectDB;
using LidorSystems.IntegralUI;
using OverviewControlsLib;
using LidorSystems.IntegralUI.Lists;

using Misc;

using DiscoveryLib;

namespace Lane_GUI
{
	public partial class frmLane : System.Windows.Forms.Form, IView, IBackground, ISharedCaller, ILaneGUI
    {
        #region Component Designer generated code

        /// <summary>
        /// All controls are constructed before any property is set, because buttons reference popup
        /// menus created further down the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            LidorSystems.IntegralUI.Style.WatermarkImage watermarkImage1 = new LidorSystems.IntegralUI.Style.WatermarkImage();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lane_GUI.frmLane));
            this.treeViewPartProgram = new LidorSystems.IntegralUI.Lists.TreeView();
            this.imageListTreeImages = new System.Windows.Forms.ImageList(this.components);
            this.pushButtonHelp = new OverviewControlsLib.PushButton();
            this.pPopupMenuHelpMenu = new PopupDialogLib.PPopupMenu(this.components);
            this.tslHelpMenuTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssHelpMenu = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelpDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoteSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetPartRate = new System.Windows.Forms.ToolStripMenuItem();
            this.pushButtonBackupRestore = new OverviewControlsLib.PushButton();
            this.pPopupMenuBackupRestore = new PopupDialogLib.PPopupMenu(this.components);
            this.tslBackupRestoreTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssBackupRestore = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCreateSupportPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRestoreSupportPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaunchWindowsExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDiskImagingSoftware = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResolveConflicts = new System.Windows.Forms.ToolStripMenuItem();
            this.pushButtonFavorites = new OverviewControlsLib.AnimatedPushButton();
            this.pPopupMenuFavorites = new PopupDialogLib.PPopupMenu(this.components);
            this.tslFavoritesTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssFavorites = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSelectView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectAllSensorsView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectLaneDetailsView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectSingleSensorViewTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsmiPrintScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOPCTestClient = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackgroundProgressManager = new System.Windows.Forms.ToolStripMenuItem();
            this.pushButtonLanguage = new OverviewControlsLib.PushButton();
            this.pictureBoxDivider1 = new OverviewControlsLib.TransPictureBox();
            this.pictureBoxDivider2 = new OverviewControlsLib.TransPictureBox();
            this.pushButtonConfiguration = new OverviewControlsLib.PushButton();
            this.pPopupMenuToolbox = new PopupDialogLib.PPopupMenu(this.components);
            this.tslToolBoxTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssToolBox = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiReporting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneSummaryReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneDetailReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCorrelationReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCReports = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSnapshotSampling = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSnapshotSamplingConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSnapshotSamplingManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSnapshotSamplingStart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCCorrelationReportConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCCorrelationReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCCorrelationClearStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScheduleReports = new System.Windows.Forms.ToolStripMenuItem();
            this.tssReports = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLogReader = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartTrackerRejectStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorMissedStatistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeLineViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefectDataViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDefectDBViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdvancedEditLighting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBasicEditLighting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdjustServoSetpoints = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearAllDefectImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangePartType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCostPerPart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImageAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartWidthCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectInspections = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectMeasurements = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectFeatures = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeLaneName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeSensorName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImageDisplayConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMachinePartCorrelation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManagePartPrograms = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejecting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SmartCAL2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAutoLearnConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSkipNextPartsConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColorIndicatorConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOPTISPECConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReducedRetroSpecConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource2_FromSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource2_Simulated = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource2_SelectSimulatedLaneImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource2_ManageSimulatedLaneImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tssForcedReject = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStartForcedReject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStopForcedReject = new System.Windows.Forms.ToolStripMenuItem();
            this.tssStats2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiChartConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatsConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsGridConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWalkBy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHardwareSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIODiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExtendedIO = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDiverterInterface = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCorrelationDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOfflineImaging = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorDisableMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartPresentDelayCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorPartPresentDelay_WithEncoder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectDelayCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartTrackerSimulation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPDXConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDualSnapConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMissedPaccketException = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEncoderRateAlarmThreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.tss1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExitSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejecterEnableDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectMissedResults = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectFirstParts = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectSensorRejecter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCloseSensorRejectorMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ciColorIndicator = new PopupDialogLib.PGraphicButton();
            this.tsmiDefectRecording = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTreeViewConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tss2 = new System.Windows.Forms.ToolStripSeparator();
            this.tss3 = new System.Windows.Forms.ToolStripSeparator();
            this.pPopupMenuAlarms = new PopupDialogLib.PPopupMenu(this.components);
            this.tslAlarmsTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssAlarms = new System.Windows.Forms.ToolStripSeparator();
            this.tssReviewAlarms = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiViewClearAlarms = new System.Windows.Forms.ToolStripMenuItem();
            this.tssAlarms2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLaneAlarmConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorAlarmConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectorAlarmConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMachinePartAlarmConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewAllAlarmsConfigs = new System.Windows.Forms.ToolStripMenuItem();
            this.pPopupMenuImageSensor = new PopupDialogLib.PPopupMenu(this.components);
            this.tslSensorMenuSensorName = new System.Windows.Forms.ToolStripLabel();
            this.tssSensorMenuTitle = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSensorOfflineImaging = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorLighting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorBasicAdjustLighting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorAdvancedAdjustLighting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorPartTracking = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorPartWidthCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorPartPresentDelayCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorPartPresentDelayWithEncoder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectorOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejectEnabled = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejector1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejector2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejector3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejector4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejectDelayCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectConfirmCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRejectConfirmCalibration3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejectOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImageOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorImageAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveImages_Last100 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveImages_LatestDefects = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveImages_AutoSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SmartCAL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource_FromSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource_Simulated = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_ImageSource_SelectSimulatedLaneImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource_ManageSimulatedLaneImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImageSource_SelectSensorImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCameraOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorCameraFocus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorCameraGainAndOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCameraCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tslMassSensorMenuSensorName = new System.Windows.Forms.ToolStripLabel();
            this.tssMassSensorMenuTitle = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSensorPartWidthCalibration2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorMachinePartCorrelation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorMassPartTracking = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorScalarPartPresentDelayCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorScalarAdvancedPartPresentDelayCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.pPopupMenuScalarSensor = new PopupDialogLib.PPopupMenu(this.components);
            this.tsmiMassSensorRejectOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMassSensorRejectEnabled = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejectDelayCalibration2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorRejectOverviewForMass = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorOfflineDataDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdvancedSimConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiXRayControl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMassSensorCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMassValidationWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMassScaleRecorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMassScaleManager = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMassDataLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensorScalarLighting = new System.Windows.Forms.ToolStripMenuItem();
            this.pPopupMenuStatistics = new PopupDialogLib.PPopupMenu(this.components);
            this.tslStatisticsTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssStatistics = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStatisticsReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsResetAndClearDefectImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLastNStatisticsReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCStatisticsReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMachinePartStatisticsReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsPrintLaneReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatisticsLastReset = new System.Windows.Forms.ToolStripMenuItem();
            this.pPopupMenuLaneGraph = new PopupDialogLib.PPopupMenu(this.components);
            this.tslGraphTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssGraph = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLaneGraphConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneGraphStatisticsReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneGraphSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneGraphSortParetoAscending = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneGraphSortParetoDescending = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneGraphSortParetoMaximumError = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaneGraphSortSequential = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGraphPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.pPopupMenuSPCGraph = new PopupDialogLib.PPopupMenu(this.components);
            this.tslSPCGraphTitle = new System.Windows.Forms.ToolStripLabel();
            this.tssSPCGraph = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSPCGraphConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCGraphStatisticsReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCGraphSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCGraphSortParetoAscending = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCGraphSortParetoDescending = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCGraphSortParetoMaximumError = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCGraphSortSequential = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSPCGraphPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.pPopupMenuPartRate = new PopupDialogLib.PPopupMenu(this.components);
            this.pushButtonAlarms = new OverviewControlsLib.PushButton();
            this.pushButtonHome = new OverviewControlsLib.PushButton();
            this.labelHeader = new OverviewControlsLib.BitmapLabel();
            this.viewBarMoreLaneInformation = new OverviewControlsLib.BitmapLabel();
            this.punchPanel_AllSensorsView = new PopupDialogLib.ucVerticalPunchPanel();
            this.punchPanel_SingleSensorView = new PopupDialogLib.ucVerticalPunchPanel();
            this.trafficLight1 = new OverviewControlsLib.TrafficLight();
            this.transPictureBoxRejecter = new OverviewControlsLib.TransPictureBox();
            this.statisticsButton1 = new PopupDialogLib.ucStatisticsButton();
            this.walkByGraphicLane1 = new OverviewControlsLib.WalkByGraphic();
            this.loginControl = new OverviewControlsLib.LoginControl();
            this.laneButton1 = new OverviewControlsLib.LaneButtonV2();
            this.timerSchedule = new System.Windows.Forms.Timer(this.components);
            this.tmrVncConnect = new System.Windows.Forms.Timer(this.components);
            this.partProgramControl1 = new OverviewControlsLib.PartProgramControl();
            this.graphControlLane1 = new OverviewControlsLib.GraphControl();
            this.statisticsDataGridLane1 = new OverviewControlsLib.StatisticsDataGrid();
            this.defectImageViewerLane1 = new OverviewControlsLib.DefectImageViewer();
            this.labelLaneHAxis1 = new OverviewControlsLib.TransLabel();
            this.chartMenuLaneHAxis1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneSeries1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneVAxis1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneInspections1 = new OverviewControlsLib.ChartMenu();
            this.labelLaneVAxis1 = new OverviewControlsLib.TransLabel();
            this.labelLaneInspection1 = new OverviewControlsLib.TransLabel();
            this.labelLaneSeries1 = new OverviewControlsLib.TransLabel();
            this.punchPanel_LaneDetailsTopView = new PopupDialogLib.ucVerticalPunchPanel();
            this.punchPanel_LaneDetailsMiddleView = new PopupDialogLib.ucVerticalPunchPanel();
            this.punchPanel_LaneDetailsBottomView = new PopupDialogLib.ucVerticalPunchPanel();
            this.pictureBoxLaneInfoLine1 = new OverviewControlsLib.TransPictureBox();
            this.pictureBoxLaneInfoLine2 = new OverviewControlsLib.TransPictureBox();
            this.pictureBoxSensorInfoDivider = new OverviewControlsLib.TransPictureBox();
            this.viewBarSensorInformation = new OverviewControlsLib.BitmapLabel();
            this.chartMenuLaneSeries2 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneVAxis2 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneInspections2 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneHAxis2 = new OverviewControlsLib.ChartMenu();
            this.labelLaneInspection2 = new OverviewControlsLib.TransLabel();
            this.labelLaneSeries2 = new OverviewControlsLib.TransLabel();
            this.labelLaneVAxis2 = new OverviewControlsLib.TransLabel();
            this.labelLaneHAxis2 = new OverviewControlsLib.TransLabel();
            this.graphControlLane2 = new OverviewControlsLib.GraphControl();
            this.statisticsDataGridLane2 = new OverviewControlsLib.StatisticsDataGrid();
            this.chartMenuLaneSeries3 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneVAxis3 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneInspections3 = new OverviewControlsLib.ChartMenu();
            this.chartMenuLaneHAxis3 = new OverviewControlsLib.ChartMenu();
            this.labelLaneInspection3 = new OverviewControlsLib.TransLabel();
            this.labelLaneSeries3 = new OverviewControlsLib.TransLabel();
            this.labelLaneVAxis3 = new OverviewControlsLib.TransLabel();
            this.labelLaneHAxis3 = new OverviewControlsLib.TransLabel();
            this.graphControlLane3 = new OverviewControlsLib.GraphControl();
            this.statisticsDataGridLane3 = new OverviewControlsLib.StatisticsDataGrid();
            this.labelDateTime = new OverviewControlsLib.TransLabel();
            this.transPictureBoxLogAlert = new OverviewControlsLib.TransPictureBox();
            this.transPanelMoreLaneInfo = new OverviewControlsLib.TransPanel();
            this.graphScrollControlLane2 = new OverviewControlsLib.GraphScrollControl();
            this.graphScrollControlLane3 = new OverviewControlsLib.GraphScrollControl();
            this.transPanelSensorInfo = new OverviewControlsLib.TransPanel();
            this.tp_LaneWalkBy = new OverviewControlsLib.TransPanel();
            this.walkByGraphicLane2 = new OverviewControlsLib.WalkByGraphic();
            this.transPanelSensors = new OverviewControlsLib.TransPanel();
            this.pushButtonSensorFirst = new OverviewControlsLib.PushButton();
            this.pushButtonSensorUp = new OverviewControlsLib.PushButton();
            this.pushButtonSensorDown = new OverviewControlsLib.PushButton();
            this.pushButtonSensorLast = new OverviewControlsLib.PushButton();
            this.transPanelSensorView = new OverviewControlsLib.TransPanel();
            this.raisedPanelSensorImage = new PopupDialogLib.RaisedPanel();
            this.imageBoxSensorImage = new PopupDialogLib.ImageBox();
            this.massProfileBox = new PopupDialogLib.MassProfileBox();
            this.inspectionResultsGridSensor1 = new PopupDialogLib.InspectionResultsGrid();
            this.graphScrollControlSensor1 = new OverviewControlsLib.GraphScrollControl();
            this.labelSensorHAxis1 = new OverviewControlsLib.TransLabel();
            this.labelSensorVAxis1 = new OverviewControlsLib.TransLabel();
            this.labelSensorInspection1 = new OverviewControlsLib.TransLabel();
            this.labelSensorSeries1 = new OverviewControlsLib.TransLabel();
            this.chartMenuSensorHAxis1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSensorVAxis1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSensorInspection1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSensorSeries1 = new OverviewControlsLib.ChartMenu();
            this.graphControlSensor1 = new OverviewControlsLib.GraphControl();
            this.graphControlSensor2 = new OverviewControlsLib.GraphControl();
            this.graphControlSensor3 = new OverviewControlsLib.GraphControl();
            this.graphControlSensor4 = new OverviewControlsLib.GraphControl();
            this.graphScrollControlSPC1 = new OverviewControlsLib.GraphScrollControl();
            this.graphScrollControlSPC2 = new OverviewControlsLib.GraphScrollControl();
            this.graphScrollControlSPC3 = new OverviewControlsLib.GraphScrollControl();
            this.graphScrollControlSPC4 = new OverviewControlsLib.GraphScrollControl();
            this.labelSPCSource1 = new OverviewControlsLib.TransLabel();
            this.labelSPCType1 = new OverviewControlsLib.TransLabel();
            this.labelSPCSeries1 = new OverviewControlsLib.TransLabel();
            this.labelSPCSource2 = new OverviewControlsLib.TransLabel();
            this.labelSPCType2 = new OverviewControlsLib.TransLabel();
            this.labelSPCSeries2 = new OverviewControlsLib.TransLabel();
            this.labelSPCSource3 = new OverviewControlsLib.TransLabel();
            this.labelSPCType3 = new OverviewControlsLib.TransLabel();
            this.labelSPCSeries3 = new OverviewControlsLib.TransLabel();
            this.labelSPCSource4 = new OverviewControlsLib.TransLabel();
            this.labelSPCType4 = new OverviewControlsLib.TransLabel();
            this.labelSPCSeries4 = new OverviewControlsLib.TransLabel();
            this.pb_FOD_Setup = new PopupDialogLib.PTransTextButtonV2();
            this.pb_FOD_LockedState = new PopupDialogLib.PCommonControls.PButton();
            this.pb_FOD_ManualLock = new PopupDialogLib.PCommonControls.PButton();
            this.panel_FOD_ArrowToInspectionList = new PopupDialogLib.PTransPanel();
            this.panel_FOD_SensorImage = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_SensorImage = new PopupDialogLib.PaintlessImagePanel();
            this.lbl_FOD_ClickOnInspection = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_FreezeMode = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LockedState = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_ManualLock = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LockedReleaseTime = new PopupDialogLib.PTransLabelV2();
            this.chartMenuSPCSource1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCType1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCSeries1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCMachinePart1 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCSource2 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCType2 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCSeries2 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCMachinePart2 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCSource3 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCType3 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCSeries3 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCMachinePart3 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCSource4 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCType4 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCSeries4 = new OverviewControlsLib.ChartMenu();
            this.chartMenuSPCMachinePart4 = new OverviewControlsLib.ChartMenu();
            this.statisticsDataGridSensor1 = new OverviewControlsLib.StatisticsDataGrid();
            this.defectImageViewerSensor1 = new OverviewControlsLib.DefectImageViewer();
            this.pTransGroupBoxMachinePartLabel = new PopupDialogLib.PTransGroupBox();
            this.pTransLabelMachinePart = new PopupDialogLib.PTransLabel();
            this.tp_LaneFreezeOnDefect = new OverviewControlsLib.TransPanel();
            this.lbl_FOD_LaneFreezeMode = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneLockedState = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneLockedReleaseTime = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneManualLock = new PopupDialogLib.PTransLabelV2();
            this.pb_FOD_LaneLockedState = new PopupDialogLib.PCommonControls.PButton();
            this.pb_FOD_LaneManualLock = new PopupDialogLib.PCommonControls.PButton();
            this.pb_FOD_LaneSetup = new PopupDialogLib.PTransTextButtonV2();
            this.panel_FOD_LaneImage1 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage1 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock1 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock1 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer1 = new System.Windows.Forms.Button();
            this.panel_FOD_LaneImage2 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage2 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock2 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock2 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer2 = new System.Windows.Forms.Button();
            this.panel_FOD_LaneImage3 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage3 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock3 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock3 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer3 = new System.Windows.Forms.Button();
            this.panel_FOD_LaneImage4 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage4 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock4 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock4 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer4 = new System.Windows.Forms.Button();
            this.panel_FOD_LaneImage5 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage5 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock5 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock5 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer5 = new System.Windows.Forms.Button();
            this.panel_FOD_LaneImage6 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage6 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock6 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock6 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer6 = new System.Windows.Forms.Button();
            this.panel_FOD_LaneImage7 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage7 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock7 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock7 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer7 = new System.Windows.Forms.Button();
            this.panel_FOD_LaneImage8 = new OverviewControlsLib.FullyPaintlessPanel();
            this.pb_FOD_LaneImage8 = new PopupDialogLib.PaintlessImagePanel();
            this.pbut_FOD_LaneLock8 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneManualLock8 = new System.Windows.Forms.Button();
            this.pbut_FOD_LaneLockTimer8 = new System.Windows.Forms.Button();
            this.lbl_FOD_LaneImage1 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImage2 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImage3 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImage4 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImage5 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImage6 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImage7 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImage8 = new PopupDialogLib.PTransLabelV2();
            this.lbl_FOD_LaneImagePin = new PopupDialogLib.PTransLabelV2();
            this.graphScrollControlLane1 = new OverviewControlsLib.GraphScrollControl();
            this.transPictureBoxUPSAlarm = new OverviewControlsLib.TransPictureBox();
            this.transPictureBoxTemperatureAlarm = new OverviewControlsLib.TransPictureBox();
            this.transPictureExperimentalBomb = new OverviewControlsLib.TransPictureBox();
            this.tsmiRejectConfirmCalibration2 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewPartProgram)).BeginInit();
            this.pPopupMenuHelpMenu.SuspendLayout();
            this.pPopupMenuBackupRestore.SuspendLayout();
            this.pPopupMenuFavorites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDivider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDivider2)).BeginInit();
            this.pPopupMenuToolbox.SuspendLayout();
            this.pPopupMenuAlarms.SuspendLayout();
            this.pPopupMenuImageSensor.SuspendLayout();
            this.pPopupMenuScalarSensor.SuspendLayout();
            this.pPopupMenuStatistics.SuspendLayout();
            this.pPopupMenuLaneGraph.SuspendLayout();
            this.pPopupMenuSPCGraph.SuspendLayout();
            this.pPopupMenuPartRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trafficLight1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxRejecter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.laneButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaneInfoLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaneInfoLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSensorInfoDivider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxLogAlert)).BeginInit();
            this.transPanelMoreLaneInfo.SuspendLayout();
            this.transPanelSensorInfo.SuspendLayout();
            this.tp_LaneWalkBy.SuspendLayout();
            this.transPanelSensors.SuspendLayout();
            this.transPanelSensorView.SuspendLayout();
            this.raisedPanelSensorImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageBoxSensorImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.massProfileBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_Setup)).BeginInit();
            this.panel_FOD_SensorImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_SensorImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_ClickOnInspection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_FreezeMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LockedState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_ManualLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LockedReleaseTime)).BeginInit();
            this.pTransGroupBoxMachinePartLabel.SuspendLayout();
            this.tp_LaneFreezeOnDefect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneFreezeMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneLockedState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneLockedReleaseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneManualLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneSetup)).BeginInit();
            this.panel_FOD_LaneImage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage1)).BeginInit();
            this.panel_FOD_LaneImage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage2)).BeginInit();
            this.panel_FOD_LaneImage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage3)).BeginInit();
            this.panel_FOD_LaneImage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage4)).BeginInit();
            this.panel_FOD_LaneImage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage5)).BeginInit();
            this.panel_FOD_LaneImage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage6)).BeginInit();
            this.panel_FOD_LaneImage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage7)).BeginInit();
            this.panel_FOD_LaneImage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_FOD_LaneImage8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImage8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_FOD_LaneImagePin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxUPSAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxTemperatureAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureExperimentalBomb)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewPartProgram
            // 
            this.treeViewPartProgram.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.treeViewPartProgram.ContentPanel.Location = new System.Drawing.Point(3, 3);
            this.treeViewPartProgram.ContentPanel.Name = "";
            this.treeViewPartProgram.ContentPanel.Size = new System.Drawing.Size(354, 600);
            this.treeViewPartProgram.ContentPanel.TabIndex = 3;
            this.treeViewPartProgram.ContentPanel.TabStop = false;
            this.treeViewPartProgram.Cursor = System.Windows.Forms.Cursors.Hand;
            this.treeViewPartProgram.ImageIndex = 0;
            this.treeViewPartProgram.ImageList = this.imageListTreeImages;
            this.treeViewPartProgram.Location = new System.Drawing.Point(6, 174);
            this.treeViewPartProgram.Name = "treeViewPartProgram";
            this.treeViewPartProgram.SelectedImageIndex = 0;
            this.treeViewPartProgram.Size = new System.Drawing.Size(360, 606);
            this.treeViewPartProgram.TabIndex = 7;
            this.treeViewPartProgram.WatermarkImage = watermarkImage1;
            // 
            // imageListTreeImages
            // 
            this.imageListTreeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeImages.ImageStream")));
            this.imageListTreeImages.TransparentColor = System.Drawing.Color.White;
            this.imageListTreeImages.Images.SetKeyName(0, "Inspections.bmp");
            this.imageListTreeImages.Images.SetKeyName(1, "Regions.bmp");
            this.imageListTreeImages.Images.SetKeyName(2, "Enhancements.bmp");
            this.imageListTreeImages.Images.SetKeyName(3, "Registration.bmp");
            this.imageListTreeImages.Images.SetKeyName(4, "Orientation.bmp");
            this.imageListTreeImages.Images.SetKeyName(5, "Algorithm.bmp");
            this.imageListTreeImages.Images.SetKeyName(6, "InspectionCorrelation.bmp");
            this.imageListTreeImages.Images.SetKeyName(7, "Logical.bmp");
            // 
            // pushButtonHelp
            // 
            this.pushButtonHelp.ContextMenuStrip = this.pPopupMenuHelpMenu;
            this.pushButtonHelp.DisabledImage = null;
            this.pushButtonHelp.HoldDown = false;
            this.pushButtonHelp.IsPressed = false;
            this.pushButtonHelp.Location = new System.Drawing.Point(0, 0);
            this.pushButtonHelp.Name = "pushButtonHelp";
            this.pushButtonHelp.PressedImage = null;
            this.pushButtonHelp.Size = new System.Drawing.Size(64, 64);
            this.pushButtonHelp.TabIndex = 13;
            this.pushButtonHelp.UnpressedImage = null;
            this.pushButtonHelp.ButtonPressed += new System.EventHandler(this.Event_pushButtonHelp_ButtonPressed);
            // 
            // pPopupMenuHelpMenu
            // 
            this.pPopupMenuHelpMenu._Mode = PopupDialogLib.PPopupMenu.Mode.cursorCentric;
            this.pPopupMenuHelpMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuHelpMenu.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuHelpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslHelpMenuTitle,
            this.tssHelpMenu,
            this.tsmiHelpDocuments,
            this.tsmiRemoteSupport,
            this.tsmiHelpAbout});
            this.pPopupMenuHelpMenu.Name = "pPopupMenuHelpMenu";
            this.pPopupMenuHelpMenu.ShowImageMargin = false;
            this.pPopupMenuHelpMenu.Size = new System.Drawing.Size(240, 145);
            // 
            // tslHelpMenuTitle
            // 
            this.tslHelpMenuTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslHelpMenuTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.tslHelpMenuTitle.Name = "tslHelpMenuTitle";
            this.tslHelpMenuTitle.Size = new System.Drawing.Size(165, 36);
            this.tslHelpMenuTitle.Text = "`Help Menu";
            // 
            // tssHelpMenu
            // 
            this.tssHelpMenu.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssHelpMenu.Name = "tssHelpMenu";
            this.tssHelpMenu.Size = new System.Drawing.Size(236, 6);
            // 
            // tsmiHelpDocuments
            // 
            this.tsmiHelpDocuments.Name = "tsmiHelpDocuments";
            this.tsmiHelpDocuments.Size = new System.Drawing.Size(239, 32);
            this.tsmiHelpDocuments.Text = "`Help Documents";
            this.tsmiHelpDocuments.DropDownOpening += new System.EventHandler(this.Event_tsmiHelpDocuments_DropDownOpening);
            // 
            // tsmiRemoteSupport
            // 
            this.tsmiRemoteSupport.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRemoteSupport.ForeColor = System.Drawing.Color.Black;
            this.tsmiRemoteSupport.Name = "tsmiRemoteSupport";
            this.tsmiRemoteSupport.Size = new System.Drawing.Size(239, 32);
            this.tsmiRemoteSupport.Text = "`Remote Support";
            this.tsmiRemoteSupport.Click += new System.EventHandler(this.Event_tsmiRemoteSupport_Click);
            // 
            // tsmiHelpAbout
            // 
            this.tsmiHelpAbout.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiHelpAbout.ForeColor = System.Drawing.Color.Black;
            this.tsmiHelpAbout.Name = "tsmiHelpAbout";
            this.tsmiHelpAbout.Size = new System.Drawing.Size(239, 32);
            this.tsmiHelpAbout.Text = "`About";
            this.tsmiHelpAbout.Click += new System.EventHandler(this.Event_tsmiHelpAbout_Click);
            // 
            // tsmiResetPartRate
            // 
            this.tsmiResetPartRate.Name = "tsmiResetPartRate";
            this.tsmiResetPartRate.Size = new System.Drawing.Size(181, 32);
            this.tsmiResetPartRate.Text = "`Reset Text";
            this.tsmiResetPartRate.Click += new System.EventHandler(this.Event_tsmiResetPartRate_Click);
            // 
            // pushButtonBackupRestore
            // 
            this.pushButtonBackupRestore.ContextMenuStrip = this.pPopupMenuBackupRestore;
            this.pushButtonBackupRestore.DisabledImage = null;
            this.pushButtonBackupRestore.HoldDown = false;
            this.pushButtonBackupRestore.IsPressed = false;
            this.pushButtonBackupRestore.Location = new System.Drawing.Point(0, 0);
            this.pushButtonBackupRestore.Name = "pushButtonBackupRestore";
            this.pushButtonBackupRestore.PressedImage = null;
            this.pushButtonBackupRestore.Size = new System.Drawing.Size(64, 64);
            this.pushButtonBackupRestore.TabIndex = 13;
            this.pushButtonBackupRestore.UnpressedImage = null;
            this.pushButtonBackupRestore.ButtonPressed += new System.EventHandler(this.Event_pushButtonBackupRestore_ButtonPressed);
            // 
            // pPopupMenuBackupRestore
            // 
            this.pPopupMenuBackupRestore._Mode = PopupDialogLib.PPopupMenu.Mode.cursorCentric;
            this.pPopupMenuBackupRestore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuBackupRestore.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuBackupRestore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslBackupRestoreTitle,
            this.tssBackupRestore,
            this.tsmiCreateSupportPackage,
            this.tsmiRestoreSupportPackage,
            this.tsmiLaunchWindowsExplorer,
            this.tsmiDiskImagingSoftware});
            this.pPopupMenuBackupRestore.Name = "pPopupMenuWizard";
            this.pPopupMenuBackupRestore.ShowImageMargin = false;
            this.pPopupMenuBackupRestore.Size = new System.Drawing.Size(391, 177);
            // 
            // tslBackupRestoreTitle
            // 
            this.tslBackupRestoreTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslBackupRestoreTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.tslBackupRestoreTitle.Name = "tslBackupRestoreTitle";
            this.tslBackupRestoreTitle.Size = new System.Drawing.Size(323, 36);
            this.tslBackupRestoreTitle.Text = "`Backup & Restore Menu";
            // 
            // tssBackupRestore
            // 
            this.tssBackupRestore.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssBackupRestore.Name = "tssBackupRestore";
            this.tssBackupRestore.Size = new System.Drawing.Size(387, 6);
            // 
            // tsmiCreateSupportPackage
            // 
            this.tsmiCreateSupportPackage.Name = "tsmiCreateSupportPackage";
            this.tsmiCreateSupportPackage.Size = new System.Drawing.Size(390, 32);
            this.tsmiCreateSupportPackage.Text = "`Create Support Package";
            this.tsmiCreateSupportPackage.Click += new System.EventHandler(this.Event_tsmiCreateSupportPackage_Click);
            // 
            // tsmiRestoreSupportPackage
            // 
            this.tsmiRestoreSupportPackage.Name = "tsmiRestoreSupportPackage";
            this.tsmiRestoreSupportPackage.Size = new System.Drawing.Size(390, 32);
            this.tsmiRestoreSupportPackage.Text = "`Restore from Support Package";
            this.tsmiRestoreSupportPackage.Click += new System.EventHandler(this.Event_tsmiRestoreSupportPackage_Click);
            // 
            // tsmiLaunchWindowsExplorer
            // 
            this.tsmiLaunchWindowsExplorer.Name = "tsmiLaunchWindowsExplorer";
            this.tsmiLaunchWindowsExplorer.Size = new System.Drawing.Size(390, 32);
            this.tsmiLaunchWindowsExplorer.Text = "`Launch Windows Explorer";
            this.tsmiLaunchWindowsExplorer.Click += new System.EventHandler(this.Event_tsmiLaunchWindowsExplorer_Click);
            // 
            // tsmiDiskImagingSoftware
            // 
            this.tsmiDiskImagingSoftware.Name = "tsmiDiskImagingSoftware";
            this.tsmiDiskImagingSoftware.Size = new System.Drawing.Size(390, 32);
            this.tsmiDiskImagingSoftware.Text = "`Disk Imaging Software";
            this.tsmiDiskImagingSoftware.Click += new System.EventHandler(this.Event_tsmiDiskImagingSoftware_Click);
            // 
            // tsmiResolveConflicts
            // 
            this.tsmiResolveConflicts.Name = "tsmiResolveConflicts";
            this.tsmiResolveConflicts.Size = new System.Drawing.Size(390, 32);
            this.tsmiResolveConflicts.Text = "`Resolve Conflicts";
            this.tsmiResolveConflicts.Click += new System.EventHandler(this.Event_tsmiResolveConflicts_Click);
            // 
            // pushButtonFavorites
            // 
            this.pushButtonFavorites.AnimationEnabled = false;
            this.pushButtonFavorites.ContextMenuStrip = this.pPopupMenuFavorites;
            this.pushButtonFavorites.DisabledImage = null;
            this.pushButtonFavorites.HoldDown = false;
            this.pushButtonFavorites.IsPressed = false;
            this.pushButtonFavorites.Location = new System.Drawing.Point(0, 0);
            this.pushButtonFavorites.Name = "pushButtonFavorites";
            this.pushButtonFavorites.PressedImage = null;
            this.pushButtonFavorites.Size = new System.Drawing.Size(64, 64);
            this.pushButtonFavorites.TabIndex = 13;
            this.pushButtonFavorites.UnpressedImage = null;
            this.pushButtonFavorites.UpdateInterval = 100;
            this.pushButtonFavorites.ButtonPressed += new System.EventHandler(this.Event_pushButtonFavorites_ButtonPressed);
            // 
            // pPopupMenuFavorites
            // 
            this.pPopupMenuFavorites._Mode = PopupDialogLib.PPopupMenu.Mode.cursorCentric;
            this.pPopupMenuFavorites.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuFavorites.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuFavorites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslFavoritesTitle,
            this.tssFavorites,
            this.tsmiSelectView,
            this.tsmiPrintScreen,
            this.tsmiOPCTestClient,
            this.tsmiBackgroundProgressManager});
            this.pPopupMenuFavorites.Name = "pPopupMenuFavorites";
            this.pPopupMenuFavorites.ShowImageMargin = false;
            this.pPopupMenuFavorites.Size = new System.Drawing.Size(385, 145);
            // 
            // tslFavoritesTitle
            // 
            this.tslFavoritesTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslFavoritesTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.tslFavoritesTitle.Name = "tslFavoritesTitle";
            this.tslFavoritesTitle.Size = new System.Drawing.Size(227, 36);
            this.tslFavoritesTitle.Text = "`Favorites Menu";
            // 
            // tssFavorites
            // 
            this.tssFavorites.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssFavorites.Name = "tssFavorites";
            this.tssFavorites.Size = new System.Drawing.Size(381, 6);
            // 
            // tsmiSelectView
            // 
            this.tsmiSelectView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelectAllSensorsView,
            this.tsmiSelectLaneDetailsView,
            this.tsmiSelectSingleSensorViewTitle});
            this.tsmiSelectView.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectView.Name = "tsmiSelectView";
            this.tsmiSelectView.Size = new System.Drawing.Size(384, 32);
            this.tsmiSelectView.Text = "`Select View";
            // 
            // tsmiSelectAllSensorsView
            // 
            this.tsmiSelectAllSensorsView.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectAllSensorsView.Name = "tsmiSelectAllSensorsView";
            this.tsmiSelectAllSensorsView.Size = new System.Drawing.Size(278, 32);
            this.tsmiSelectAllSensorsView.Text = "`All Sensors View";
            // 
            // tsmiSelectLaneDetailsView
            // 
            this.tsmiSelectLaneDetailsView.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectLaneDetailsView.Name = "tsmiSelectLaneDetailsView";
            this.tsmiSelectLaneDetailsView.Size = new System.Drawing.Size(278, 32);
            this.tsmiSelectLaneDetailsView.Text = "`Lane Details View";
            // 
            // tsmiSelectSingleSensorViewTitle
            // 
            this.tsmiSelectSingleSensorViewTitle.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiSelectSingleSensorViewTitle.Name = "tsmiSelectSingleSensorViewTitle";
            this.tsmiSelectSingleSensorViewTitle.Size = new System.Drawing.Size(202, 28);
            this.tsmiSelectSingleSensorViewTitle.Text = "`Single Sensor View";
            // 
            // tsmiPrintScreen
            // 
            this.tsmiPrintScreen.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPrintScreen.Name = "tsmiPrintScreen";
            this.tsmiPrintScreen.Size = new System.Drawing.Size(384, 32);
            this.tsmiPrintScreen.Text = "`Print Screen";
            this.tsmiPrintScreen.Click += new System.EventHandler(this.Event_tsmiPrintScreen_Click);
            // 
            // tsmiOPCTestClient
            // 
            this.tsmiOPCTestClient.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiOPCTestClient.ForeColor = System.Drawing.Color.Black;
            this.tsmiOPCTestClient.Name = "tsmiOPCTestClient";
            this.tsmiOPCTestClient.Size = new System.Drawing.Size(239, 32);
            this.tsmiOPCTestClient.Text = "`OPC Test Client";
            this.tsmiOPCTestClient.Visible = false;
            this.tsmiOPCTestClient.Click += new System.EventHandler(this.Event_tsmiOPCTestClient_Click);
            // 
            // tsmiBackgroundProgressManager
            // 
            this.tsmiBackgroundProgressManager.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiBackgroundProgressManager.Name = "tsmiBackgroundProgressManager";
            this.tsmiBackgroundProgressManager.Size = new System.Drawing.Size(384, 32);
            this.tsmiBackgroundProgressManager.Text = "`Manage Background Progress";
            this.tsmiBackgroundProgressManager.Click += new System.EventHandler(this.Event_tsmiBackgroundProgressManager_Click);
            // 
            // pushButtonLanguage
            // 
            this.pushButtonLanguage.DisabledImage = null;
            this.pushButtonLanguage.HoldDown = false;
            this.pushButtonLanguage.IsPressed = false;
            this.pushButtonLanguage.Location = new System.Drawing.Point(0, 0);
            this.pushButtonLanguage.Name = "pushButtonLanguage";
            this.pushButtonLanguage.PressedImage = null;
            this.pushButtonLanguage.Size = new System.Drawing.Size(64, 64);
            this.pushButtonLanguage.TabIndex = 14;
            this.pushButtonLanguage.UnpressedImage = null;
            this.pushButtonLanguage.ButtonPressed += new System.EventHandler(this.Event_pushButtonLanguage_ButtonPressed);
            // 
            // pictureBoxDivider1
            // 
            this.pictureBoxDivider1.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDivider1.Name = "pictureBoxDivider1";
            this.pictureBoxDivider1.Size = new System.Drawing.Size(100, 50);
            this.pictureBoxDivider1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxDivider1.TabIndex = 15;
            this.pictureBoxDivider1.TabStop = false;
            // 
            // pictureBoxDivider2
            // 
            this.pictureBoxDivider2.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDivider2.Name = "pictureBoxDivider2";
            this.pictureBoxDivider2.Size = new System.Drawing.Size(100, 50);
            this.pictureBoxDivider2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxDivider2.TabIndex = 15;
            this.pictureBoxDivider2.TabStop = false;
            // 
            // pushButtonConfiguration
            // 
            this.pushButtonConfiguration.ContextMenuStrip = this.pPopupMenuToolbox;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
        }

        #endregion
    }
}

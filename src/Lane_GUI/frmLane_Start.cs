// Added: frmLane's constructor, its Load handler and its timers' start, which no file of the first commit
// declares; written from what Program (new frmLane(), FormLane_Loaded) and the form's own parts
// (InitializeComponent, InitDelegates, the help menu of Lane_GUI_Manuals, the timer methods of frmLane.DisplayUpdate and
// their shut-down) expect of them, as System_Overview's window sets them up.
using System;
using System.IO;
using System.Threading;
using Misc.Exceptions;
using Misc.GUI;

namespace Lane_GUI
{
    public partial class frmLane
    {
        public frmLane()
        {
            InitializeComponent();
            // The window is made enabled and the form disabled once it is shown, until SetUser: Mono makes the
            // window of Application.Run's form as its Enabled is then and changes it no more (the form's clicks).
            Enabled = true;
            InitDelegates();
            // the screen's layout for its resolution, and the tool bar's buttons laid out in the strip it gives
            System.Drawing.Rectangle rectMenuIcons;
            AdjustFor1080p(out rectMenuIcons);
            ConfigureMenuIconStrip(rectMenuIcons);
            SetText();
            // the lane's colour indicator and its menu item, as the lane's configuration sets them
            ConfigureColorIndicator();
            m_whShutDownThreads = new EventWaitHandle(false, EventResetMode.ManualReset);
            InitializeLane();
            Lane_GUI_Manuals.Instance().InitializeMenu(this, tsmiHelpDocuments);
            Load += Event_FormLoad;
        }

        private Misc.Intellispec.ActiveLaneListener m_activeLaneListener;

        /// <summary>
        /// The texts that the designer leaves as placeholders: the window's title with the lane's number, the lane's
        /// name on its button and in its header (until the part rates show there), as the lane's configuration names it,
        /// the titles of the tool bar's menus (as System_Overview's), of the sensor enable menu and of the reject missed results and
        /// first parts items; the other controls' and menu items' texts as the designer names them, translated.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@Lane {0} Overview", Selmerix.Localization.Str.Lane_R0_Overview.Dflt);
            m_text.Add("@Alarms Menu", Selmerix.Localization.Str.Alarms_Menu.Dflt);
            m_text.Add("@Tools Menu", Selmerix.Localization.Str.Tools_Menu.Dflt);
            m_text.Add("@Backup and Restore Menu", Selmerix.Localization.Str.Backup_and_Restore_Menu.Dflt);
            m_text.Add("@Help Menu", Selmerix.Localization.Str.Help_Menu.Dflt);
            m_text.Add("@Disable Sensor", Selmerix.Localization.Str.Disable_Sensor.Command);
            m_text.Add("@Reject Missed Results", Selmerix.Localization.Str.Reject_Missed_Results.Dflt);
            m_text.Add("@Reject First Parts", Selmerix.Localization.Str.Reject_First_Parts.Dflt);
            SetDesignerTexts(Controls);
            SetDesignerTexts(components.Components);
            // the Rejecting menu's items, which no menu holds until its opening puts them in (Event_tsmiRejecting_DropDownOpening)
            SetDesignerTexts(new System.Windows.Forms.ToolStripItem[] { tsmiRejectOverview, tsmiSelectSensorRejecter, tsmiRejecterEnableDisable, tsmiRejectMissedResults, tsmiRejectFirstParts, tsmiRejectConfirmCalibration3 });
            string name = LaneConfigurationLib.LaneConfiguration.Instance().Name;
            Text = GetText("@Lane {0} Overview", Misc.Intellispec.GlobalSettings.LaneID);
            laneButton1.Text = name;
            laneButton1._AlarmText = Selmerix.Localization.Msg.F_Caps(Selmerix.Localization.Str.Alarm.Notify).ToTranslatedString();   // (as System_Overview's lane buttons)
            labelHeader.Text = name;
            tslAlarmsTitle.Text = GetText("@Alarms Menu");
            tslToolBoxTitle.Text = GetText("@Tools Menu");
            tslBackupRestoreTitle.Text = GetText("@Backup and Restore Menu");
            tslHelpMenuTitle.Text = GetText("@Help Menu");
            tsmiSensorDisableMenu.Text = GetText("@Disable Sensor");
            // (the designer names these two by their code names)
            tsmiRejectMissedResults.Text = GetText("@Reject Missed Results");
            tsmiRejectFirstParts.Text = GetText("@Reject First Parts");
        }

        /// <summary>
        /// The designer's must-translate texts (Msg.MUST_TRANSLATE_TOKEN first) of the controls, the menus and their
        /// items, each translated through the text tables as a literal (TextHelper.Format).
        /// </summary>
        internal static void SetDesignerTexts(System.Collections.IEnumerable items)
        {
            foreach (object item in items)
            {
                System.Windows.Forms.Control control = item as System.Windows.Forms.Control;
                System.Windows.Forms.ToolStripItem menuItem = item as System.Windows.Forms.ToolStripItem;
                System.Windows.Forms.ToolStripDropDownItem subMenu = item as System.Windows.Forms.ToolStripDropDownItem;
                string text = control != null ? control.Text : menuItem != null ? menuItem.Text : null;
                if (text != null && text.StartsWith(Selmerix.Localization.Msg.MUST_TRANSLATE_TOKEN.ToString()))
                {
                    if (control != null) control.Text = Selmerix.Localization.TextHelper.Format(text);
                    else menuItem.Text = Selmerix.Localization.TextHelper.Format(text);
                }
                if (control != null)
                    SetDesignerTexts(control is System.Windows.Forms.ToolStrip ? (System.Collections.IEnumerable)((System.Windows.Forms.ToolStrip)control).Items : control.Controls);
                if (subMenu != null && subMenu.HasDropDownItems)
                    SetDesignerTexts(subMenu.DropDownItems);
            }
        }

        /// <summary>
        /// The window's own set-up after its designer's: the lane charts' menus and labels as the arrays its
        /// parts index, its helpers (statistics grid, freeze on defect, reports), its listeners and the named
        /// events it shares with System_Overview.
        /// </summary>
        private void InitializeLane()
        {
            m_chartMenusLaneHAxis = new[] { chartMenuLaneHAxis1, chartMenuLaneHAxis2, chartMenuLaneHAxis3 };
            m_chartMenusLaneVAxis = new[] { chartMenuLaneVAxis1, chartMenuLaneVAxis2, chartMenuLaneVAxis3 };
            m_chartMenusLaneInspections = new[] { chartMenuLaneInspections1, chartMenuLaneInspections2, chartMenuLaneInspections3 };
            m_chartMenusLaneSeries = new[] { chartMenuLaneSeries1, chartMenuLaneSeries2, chartMenuLaneSeries3 };
            m_labelsLaneHAxis = new[] { labelLaneHAxis1, labelLaneHAxis2, labelLaneHAxis3 };
            m_labelsLaneVAxis = new[] { labelLaneVAxis1, labelLaneVAxis2, labelLaneVAxis3 };
            m_labelsLaneInspection = new[] { labelLaneInspection1, labelLaneInspection2, labelLaneInspection3 };
            m_labelsLaneSeries = new[] { labelLaneSeries1, labelLaneSeries2, labelLaneSeries3 };

            m_StatisticsGrid = new Lane_GUI_StatisticsGrid();
            m_StatisticsGrid.SetLaneMenus(chartMenuLaneHAxis1, chartMenuLaneVAxis1, chartMenuLaneHAxis2, chartMenuLaneVAxis2, chartMenuLaneHAxis3, chartMenuLaneVAxis3);
            m_StatisticsGrid.SetLaneStatisticsGrids(statisticsDataGridLane1, statisticsDataGridLane2, statisticsDataGridLane3);
            m_Graphs = new Lane_GUI_Graphs(new[] { graphControlLane1, graphControlLane2, graphControlLane3 }, graphControlSensor1, m_chartMenusLaneHAxis, chartMenuSensorHAxis1);
            m_RejectImages = new Lane_GUI_RejectImages(defectImageViewerLane1, defectImageViewerSensor1);
            m_WalkBy.SetControls(walkByGraphicLane1, walkByGraphicLane2);
            Lane_GUI_AutoLearn.Instance().Initialize(tsmiAutoLearnConfiguration);
            m_FOD = new Lane_GUI_FreezeOnDefect(this);
            m_Reports = new Lane_GUI_Reports();

            m_permissionsListener = new Misc.Intellispec.PermissionsListener();
            m_permissionsListener.PermissionsChanged += Event_PermissionsChanged;
            m_forcedRejectStateListener = new Misc.Intellispec.ForcedRejectStateListener();
            m_forcedRejectStateListener.ForcedRejectStateChanged += Event_ForcedRejectStateChanged;
            InspectionManagerLib.InspectionManager.Instance().TreeStateChanged += Event_TreeStateChanged;
            m_activeLaneListener = new Misc.Intellispec.ActiveLaneListener();
            m_activeLaneListener.ActiveLaneChanged += Event_ActiveLaneChanged;
            m_printScreenRequestListener = new Misc.Computer.Computer.PrintScreenRequestListener();
            m_printScreenRequestListener.PrintScreenRequest += Event_PrintScreenRequest;

            CreateSensorDisableMenu();
            // the image sensor's menu is titled with its name, as the scalar sensor's (Event_pPopupMenuScalarSensor_Opening), and shows its rejecter
            pPopupMenuImageSensor.Opening += delegate { tslSensorMenuSensorName.Text = m_SensorButton[m_ndxSensorLastClicked].SensorName; ShowSensorRejecter(); };
            CreateSensorViewControls();
            // the sensor view's part program tree, as the tree view asks of its application
            TreeViewLib.PartTreeView.Instance().SetControl(this, treeViewPartProgram);

            m_whSystemOverviewStartupComplete = new EventWaitHandle(false, EventResetMode.ManualReset, "SystemOverviewStartupComplete");
            m_LanePartProgramChangeEvent = new EventWaitHandle(false, EventResetMode.AutoReset,
                ConstantsLib.SysGUISharedConstants.LANE_PART_PROGRAM_CHANGE_EVENT_NAME + Misc.Intellispec.GlobalSettings.LaneID);
        }

        /// <summary>The sensor enable menu's items, one a sensor in the sensors' order (Tag: the sensor's index).</summary>
        private readonly System.Collections.Generic.List<System.Windows.Forms.ToolStripMenuItem> tsmiSensorDisables = new System.Collections.Generic.List<System.Windows.Forms.ToolStripMenuItem>();

        /// <summary>One item a sensor under the sensor enable menu; a checked item is a disabled sensor (its drop-down sets them).</summary>
        private void CreateSensorDisableMenu()
        {
            LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();
            for (int iSensor = 0; iSensor < config.NumberOfSensors; iSensor++)
            {
                var tsmi = new System.Windows.Forms.ToolStripMenuItem(config.SensorConfiguration[iSensor].Name) { Tag = iSensor, CheckOnClick = true };
                tsmi.Click += Event_tsmiSensorEnables_Click;
                tsmiSensorDisables.Add(tsmi);
                tsmiSensorDisableMenu.DropDownItems.Add(tsmi);
            }
            tsmiSensorDisableMenu.DropDownOpening += Event_tsmiSensorDisableMenu_DropDownOpening;
        }

        /// <summary>The forced reject state changed (a setup dialog opened or closed, a forced reject ran): the screen shows it at once.</summary>
        private void Event_ForcedRejectStateChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(Event_ForcedRejectStateChanged), sender, e);
                return;
            }
            m_forceDisplayUpdateOnce = true;
            Invalidate(true);
        }

        /// <summary>The part program's inspection tree changed: the lane's and the sensor's chart menus list its inspections anew.</summary>
        private void Event_TreeStateChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(Event_TreeStateChanged), sender, e);
                return;
            }
            try
            {
                UpdateLaneMenus();
                if (m_ShowSpecificSensor) UpdateSensorMenus();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        // the window's timer methods (frmLane.DisplayUpdate), run on its thread by the timer manager, and the manager
        private TimerManager m_timerManager;
        private TimerManager.TimerState m_timerStateDisplay;
        private TimerManager.TimerState m_timerStateUpdate;
        private TimerManager.TimerState m_timerBackgroundRefresh;

        /// <summary>
        /// The timers start once the window is shown: update and background refresh run from then on; the
        /// display timer waits until the lane is the active one (ResumeDisplayUpdate).
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Enabled = m_Login.IsActive;
            try
            {
                m_timerManager = new TimerManager(this, m_whShutDownThreads, Path.Combine(GUIElementsLib.ProjectFileLocations.SystemLogDirectory, "Timing"),
                    Environment.SeriesV.UserInterface.TimerUIYieldMilliseconds.Value);
                m_timerStateDisplay = m_timerManager.AddTimer("Display", Event_timerDisplay_Tick);
                m_timerStateUpdate = m_timerManager.AddTimer("Update", Event_timerUpdate_Tick);
                m_timerBackgroundRefresh = m_timerManager.AddTimer("BackgroundRefresh", Event_timerBackgroundRefresh_Tick);
                m_timerStateUpdate.IsEnabled = true;
                m_timerBackgroundRefresh.IsEnabled = true;
                m_timerManager.Start();
                // the scheduled reports' check (every 20 s; the shut-down stops it)
                timerSchedule.Enabled = true;
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// The lane's window is loaded: the lane's part programs are found and its last-used one loaded and
        /// selected, its lighting adjustment starts, then Program finishes the lane's start (its events to
        /// System_Overview).
        /// </summary>
        private void Event_FormLoad(object sender, EventArgs e)
        {
            try
            {
                using (RemoteClassLib.EditLock editLock = RemoteClassLib.InspectionEditCommands.Instance().TryLockEditSession(RemoteClassLib.EditSessionCaller.GUI))
                {
                    InspectionManagerLib.InspectionManager.Instance().LoadOnStartup(editLock);
                    UpdatePartProgramControl();
                    Misc.Intellispec.PartProgramDescriptor last = InspectionManagerLib.InspectionManager.Instance().FindDiscoveredPartProgram(LaneConfigurationLib.LaneConfiguration.Instance().LastPartProgram);
                    if (editLock != null && last != null && last._IsLoaded)
                    {
                        partProgramControl1.PartProgram = last;
                        UpdatePart(editLock, true);
                    }
                }
                // its lighting adjustment thread (the update timer triggers it online; going offline pauses it)
                Lane_GUI_LightMeter.LightingAdjuster.Instance().Startup();
                // the window's first view: the lane's details on top (their selection panels and texts), its sensors
                // below; then view changes show themselves
                SetupLaneSelectionPanels();
                Event_LaneDetails_TopView_SelectionChanged(this, EventArgs.Empty);
                ReturnFromSensorView();
                EnsureMainViewVisible();
                m_isStartupComplete = true;
                Program.FormLane_Loaded();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }
    }
}

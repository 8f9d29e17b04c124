/*
 * Handles the lane window's View and Tools menu commands and the events raised by its statistics
 * grids. Most handlers follow one pattern: show a modal dialog through ShowModalForm, and only
 * when it returns DialogResult.OK read the new values back from the LaneConfiguration singleton
 * into the graph, grid and menu objects, then reformat whatever is on screen. Event_ReformatCharts
 * reformats only the panels whose punch-panel selection makes them visible, and the Pareto-chart
 * code and ConfigureSensorsSelectionPunchPanel share one button layout for the all-sensors punch
 * panel. Alarm changes, whether local or merged from another source, all end in
 * OnAlarmSettingsChanged, and cross-thread notifications are re-posted to the UI thread with
 * BeginInvoke. Every handler passes exceptions to DefaultExceptionHandler.Handle and rethrows only
 * when that call returns true.
 */
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.Serialization;
using ChromaPulseLib;
using DefectDB;
using Environment;
using static Environment.SeriesV;
using ISpecSharedMemory_GUI;
using Lane_GUI.Properties;
using LaneConfigurationLib;
using LimitsLib;
using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using ModelViewLib;
using OverviewControlsLib;
using PopupDialogLib;
using PermissionsLib;
using Selmerix.Localization;
using RemoteClassLib;
using BackgroundProgressHandling;
using InspectionManagerLib;
using SupportPackaging;
using RestoreSupportPackage;

namespace Lane_GUI
{
    public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI
    {
        //--- GUI Events --------------------------

        //--- View Menu Events --------------------
        private void Event_tsmiChartConfiguration_Click(object sender, EventArgs e)
        {
            // Users without the chart-configuration permission get a message and the method
            // returns before the dialog is ever created.
            try
            {
                // only users with permission can modify chart settings
                if (!PermissionsLib.Permissions.Instance().HasPermission(CurrentUser._User, Permission.SystemSetup_ChartConfiguration))
                {
                    PMessageBox.Show(Msg.S(Str.You_don_t_have_permission_to_do_this_.Dflt), Msg.F(Str.Permission_Required.Dflt));
                    return;
                }
                // diag starts as Cancel, so nothing below runs unless the dialog explicitly
                // returned OK; the form is disposed before any values are applied.
                DialogResult diag = DialogResult.Cancel;
                using (frmChartConfiguration form = new frmChartConfiguration())
                {
                    diag = ShowModalForm(form);
                }
                if (diag == DialogResult.OK)
                {
                    // change the number of trend points
                    m_Graphs._NumberOfTrendPoints = LaneConfiguration.Instance().NumberOfTrendPoints;
                    // The new point count is read from LaneConfiguration after the form closes,
                    // not from the form itself; the loop assumes m_SensorGraph holds at least
                    // NumberOfSensors entries.
                    for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
                    {
                        m_SensorGraph[i].PointCount = LaneConfiguration.Instance().NumberOfTrendPoints;
                    }
                    // Applied only after every sensor graph has its new PointCount, so the
                    // reformat draws with the updated counts.
                    Event_ReformatCharts();
                }
            }
            catch (Exception x)
            {
                // Handle decides whether the exception is rethrown with its original stack; when
                // it returns false the exception is swallowed and the click simply ends.
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        /// <summary>
        /// Opens the SPC parameter dialog for the sensor currently shown (m_ndxDisplayedSensor)
        /// and, on OK, resizes every sensor graph.
        /// </summary>
        private void Event_tsmiSPCChartConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult diag = DialogResult.Cancel;
                using (frmSPCParameterConfiguration form = new frmSPCParameterConfiguration(m_ndxDisplayedSensor))
                {
                    diag = ShowModalForm(form);
                }
                if (diag == DialogResult.OK)
                {
                    for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
                    {
                        // Sets PointCount to NumberOfChartPoints, whereas the chart-configuration
                        // handler uses NumberOfTrendPoints, so the last of the two dialogs
                        // accepted decides the sensor graphs' point count.
                        m_SensorGraph[i].PointCount = LaneConfiguration.Instance().NumberOfChartPoints;
                    }
                    Event_ReformatCharts();
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }

        /// <summary>
        /// Runs when warnings are enabled or disabled; before m_isStartupComplete is set it returns
        /// at once, so calls made during startup change nothing.
        /// </summary>
        private void Event_WarningsEnabledChanged()
        {
            try
            {
                // Preconditions
                if (!m_isStartupComplete) return;

                // Handler body
                Event_ReformatCharts();
                // The freeze-on-defect view is told about the change after charts are reformatted.
                m_FOD.WarningEnabledChanged();
                // These flags record which reject-image viewers are on screen, so only visible
                // viewers are rebuilt.
                bool isLane = false;
                bool isSensor = false;
                if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneRejectImages) isLane = true;
                if (m_mainView == MainView.SingleSensor)
                {
                    if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages) isSensor = true;
                }
                else
                {
                    // In the all-sensors view, punch-panel index 1 is the reject-images button,
                    // matching the fixed position ConfigureSensorsSelectionPunchPanel gives it.
                    if (m_mainView == MainView.AllSensors && punchPanel_AllSensorsView.SelectedIndex == 1) isSensor = true;
                }
                if (isLane) m_RejectImages.UpdateLaneDefectViewer(true);
                if (isSensor) m_RejectImages.UpdateSensorDefectViewer(true);
                for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
                {
                    m_SensorButton[i].Refresh(); // to update rejector warning LEDs
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }

        /// <summary>
        /// Reformats (GraphUpdateMode.Format) only the charts and grids that the current
        /// punch-panel selections show; lane chart indices 0, 1 and 2 belong to the top, middle and
        /// bottom lane panels.
        /// </summary>
        private void Event_ReformatCharts()
        {
            try
            {
                // update visible lane charts only
                if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs) m_Graphs.UpdateLaneTrendGraph(0, GraphUpdateMode.Format);
                else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts) m_Graphs.UpdateLaneParetoChart(0, GraphUpdateMode.Format);
                // When sensor information is shown, only the top lane panel is reformatted
                // alongside the sensor displays; otherwise the middle and bottom lane panels are
                // handled too.
                if (m_ShowSensorInformation)
                {
                    if (m_ShowSpecificSensor)
                    {
                        // The single-sensor view shows either four SPC charts, the statistics
                        // grid, or (for any other selection) the sensor graph.
                        if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_SPCGraphs)
                        {
                            // Each of the four SPC charts has its own menus and scroll control and
                            // writes its own data-element field, all for the displayed sensor.
                            m_SPC.UpdateSPCChart(graphControlSensor1, chartMenuSPCSource1, chartMenuSPCType1, chartMenuSPCSeries1, chartMenuSPCMachinePart1, graphScrollControlSPC1, out m_SPC1_DataElements, m_ndxDisplayedSensor, true);
                            m_SPC.UpdateSPCChart(graphControlSensor2, chartMenuSPCSource2, chartMenuSPCType2, chartMenuSPCSeries2, chartMenuSPCMachinePart2, graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
                            m_SPC.UpdateSPCChart(graphControlSensor3, chartMenuSPCSource3, chartMenuSPCType3, chartMenuSPCSeries3, chartMenuSPCMachinePart3, graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
                            m_SPC.UpdateSPCChart(graphControlSensor4, chartMenuSPCSource4, chartMenuSPCType4, chartMenuSPCSeries4, chartMenuSPCMachinePart4, graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
                        }
                        else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_StatisticsGrid)
                        {
                            m_StatisticsGrid.UpdateSensorStatisticsGrid(statisticsDataGridSensor1, m_ndxDisplayedSensor, true);
                        }
                        else UpdateSensorGraph();
                    }
                    else // update all the sensor charts
                    {
                        // The all-sensors view redraws every sensor display in format mode.
                        UpdateAllSensorsViewDisplay(GraphUpdateMode.Format);
                    }
                }
                else
                {
                    if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs) m_Graphs.UpdateLaneTrendGraph(1, GraphUpdateMode.Format);
                    else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts) m_Graphs.UpdateLaneParetoChart(1, GraphUpdateMode.Format);
                    if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs) m_Graphs.UpdateLaneTrendGraph(2, GraphUpdateMode.Format);
                    else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts) m_Graphs.UpdateLaneParetoChart(2, GraphUpdateMode.Format);
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }

        /// <summary>
        /// Updates all sensor Pareto charts.
        /// </summary>
        /// <param name="mode">Determines if the GUI is updated with information or reformatted.</param>
        private void UpdateSensorParetoCharts(GraphUpdateMode mode)
        {
            // With a MachineEncoder part tracker at most two machine-part buttons exist; this cap
            // matches ConfigureSensorsSelectionPunchPanel so the button indices agree.
            int numberOfMPs = LaneConfiguration.Instance().NumberOfMachineParts;
            if (LaneConfiguration.Instance().PartTrackerType == LaneConfiguration.PartTracker_t.MachineEncoder)
            {
                if (numberOfMPs > 2) numberOfMPs = 2;
            }
            // The inspections button sits at 6 + numberOfMPs - 4, i.e. numberOfMPs + 2; for
            // example with 2 machine parts it is index 4 (after trend graphs, reject images and
            // two part buttons).
            bool inspection = (punchPanel_AllSensorsView.SelectedIndex == 6 + numberOfMPs - 4);
            if (inspection)
            {
                m_Graphs.UpdateSensorInspectionParetoCharts(m_SensorGraph, mode);
            }
            else
            {
                // Any other selection is taken as a machine-part button; these start at index 2,
                // so index 3 gives MPNormalIndex 1, which is then mapped to its JOSE index for the
                // correlation charts.
                MPNormalIndex ndx = (MPNormalIndex)(punchPanel_AllSensorsView.SelectedIndex - 2);
                MPJoseIndex ndxJOSE = LaneConfiguration.Instance().MPJoseIndex(ndx);
                m_Graphs.UpdateSensorCorrelationParetoCharts(m_SensorGraph, mode, ndxJOSE);
            }

        }
        /// <summary>
        /// Pushes the current correlation setup, then every machine-part name, then the standard
        /// machine-part index list to RemoteCommands, in that order.
        /// </summary>
        private static void UpdateMachineCorrelationSettings()
        {
            // needs to be called after corrolation changes
            RemoteCommands.CorrelationSetup MCsetup = LaneConfiguration.Instance().GetBaseCorrelationSetup();
            RemoteCommands.Instance().SetCorrelation(MCsetup);
            // Walks every JOSE index from FirstIndex up to but not including EndIndex, not just
            // the configured number of machine parts.
            for (MPJoseIndex ndx = MPJoseIndex.FirstIndex; ndx < MPJoseIndex.EndIndex; ndx++)
            {
                string name = LaneConfiguration.Instance().GetMachinePartName(ndx);
                RemoteCommands.Instance().SetMachinePartName(ndx, name);
            }

            // -- Changes to the shortened list
            StandardMPIndices standardMachinePartIndices = LaneConfiguration.Instance().GetStandardMachinePartIndices();
            RemoteCommands.Instance().SetStandardMachinePartIndices(standardMachinePartIndices); // Send to Camera controls
        }
        private void Event_tsmiMachinePartCorrelation_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is refused outright while a forced reject is active, before the state
                // below is changed.
                if (CurrentForcedRejectState._State == ForcedRejectState.Active)
                {
                    // SetStationsToFormat aborts this form, which throws an OperationCancelledException, which
                    //  leaves the reject mode forced.  Avoid this condition.
                    PMessageBox.Show(Msg.S(Str.You_can_t_perform_this_operation_while_a_forced_reject_is_still_active_.Dflt), Msg.F_Caps(Str.Not_Allowed.Dflt));
                    return;
                }
                // The state stays HardwareSetupChangeInProg for the whole dialog; the reset after
                // the try/catch runs on OK, on Cancel and when an exception is swallowed, but not
                // when Handle makes it rethrow.
                CurrentForcedRejectState._State = ForcedRejectState.HardwareSetupChangeInProg; // provoke an immediate screen response
                DialogResult diag = DialogResult.Cancel;
                using (frmMachinePartCorrelation form = new frmMachinePartCorrelation())
                {
                    diag = ShowModalForm(form);
                }
                if (diag == DialogResult.OK)
                {
                    // On OK the display is refreshed first (names, lane and sensor selection
                    // panels, menus, thumbnails), then the settings are sent to the remote side
                    // and the part-program measure inspections are updated.
                    ChangeMachinePartNames();
                    SetupLaneSelectionPanels();
                    // The sensor selection panel is rebuilt with -1 only in the all-sensors view.
                    if (!m_ShowSpecificSensor) SetupSensorSelectionPanel(-1);
                    UpdateLaneMenus();
                    UpdateSensorMenus();
                    UpdateLaneThumbnails();
                    UpdateMachineCorrelationSettings();
                    UpdatePartProgramMeasureInspections();  // because could require degree offset change
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
            CurrentForcedRejectState._State = ForcedRejectState.ForcedInactive; // provoke an immediate screen response
        }
        private void Event_tsmiViewClearAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                // Viewing and clearing alarms is delegated entirely to the shared alarm helper.
                Alarms_CommonForControls.ShowViewClearAlarmsDialog();
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        /// <summary>
        /// Chooses the index the alarm dialog opens on: the displayed sensor (or -1 in the
        /// all-sensors view) for sensors, the first JOSE machine part cast through MPIndex for
        /// machine parts, and 0 for every other source type.
        /// </summary>
        private void ConfigureAlarm(AlarmSourceType alarm)
        {
            int ndx;
            switch (alarm)
            {
                case AlarmSourceType.Sensor:
                    ndx = m_ShowSpecificSensor ? m_ndxDisplayedSensor : -1;
                    break;
                case AlarmSourceType.MachinePart:
                    ndx = (int)(MPIndex)MPJoseIndex.FirstIndex;
                    break;
                default:
                    ndx = 0;
                    break;
            }
            AlarmSource source = new AlarmSource()
            {
                Type = alarm,
                Index = ndx
            };
            // The dialog returns the set of source types whose settings changed; that set,
            // possibly None, is handed straight to OnAlarmSettingsChanged.
            AlarmSourceTypes alarmsChanged = Alarms_CommonForControls.ShowAlarmConfiguration(source);
            OnAlarmSettingsChanged(alarmsChanged);
        }
        /// <summary>
        /// May be called from a non-UI thread; BeginInvoke re-posts the same call with the same
        /// arguments to the UI thread and returns without waiting, and the re-posted call then
        /// finds InvokeRequired false.
        /// </summary>
        internal void NotifySharedSettingsChanged(int ndxLaneCaller, SystemSharedLaneSettings appliesTo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<int, SystemSharedLaneSettings>(this.NotifySharedSettingsChanged), new object[] { ndxLaneCaller, appliesTo });
                return;
            }

            System_Overview.SystemConfiguration systemConfiguration = System_Overview.SystemConfiguration.Instance();
            systemConfiguration.Load(); // Merge settings from other lanes into the current system configuration loaded.

            LaneConfiguration targetLaneConfiguration = LaneConfiguration.Instance();


            // Load runs first so the merge copies the freshly loaded shared settings; only the
            // categories in appliesTo are merged into this lane's configuration.
            systemConfiguration.MergeSharedTo(targetLaneConfiguration, appliesTo);
        }
        /// <summary>
        /// Uses the same BeginInvoke re-posting as NotifySharedSettingsChanged; exceptions raised
        /// on the UI-thread pass go to the default handler.
        /// </summary>
        internal void NotifyMergeAlarmSettingsEditFile(AlarmSourceTypes sources)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<AlarmSourceTypes>(this.NotifyMergeAlarmSettingsEditFile), new object[] { sources });
                return;
            }
            try
            {
                Alarms_CommonForControls.MergeAlarmSettingsEditFile(sources);
                // Merged settings take the same refresh path as a change made in this lane's own
                // alarm dialog.
                OnAlarmSettingsChanged(sources);
            }
            catch (Exception x)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        /// <summary>
        /// alarmsChanged is a flag set; the Lane bit is tested with a bitwise AND so other bits set
        /// alongside it do not hide it.
        /// </summary>
        internal void OnAlarmSettingsChanged(AlarmSourceTypes alarmsChanged)
        {
            if ((alarmsChanged & AlarmSourceTypes.Lane) == AlarmSourceTypes.Lane)
            {
                m_Graphs.SetAlarmLevels();
                // Each lane trend graph is reformatted only when its scroll control does not
                // report IsActive.
                if (!graphScrollControlLane1.IsActive) m_Graphs.UpdateLaneTrendGraph(0, GraphUpdateMode.Format);
                if (!graphScrollControlLane2.IsActive) m_Graphs.UpdateLaneTrendGraph(1, GraphUpdateMode.Format);
                if (!graphScrollControlLane3.IsActive) m_Graphs.UpdateLaneTrendGraph(2, GraphUpdateMode.Format);
            }
            // Any non-None change, of any source type, triggers a hardware-conflict report.
            if (alarmsChanged != AlarmSourceTypes.None)
            {
                // Alarm settings currently don't have any hardware problems, not doing a specific check.  
                Lane_GUI_ReportProblems.Instance().ReportAnyHardwareConflicts();
            }

        }
        /// <summary>
        /// This handler and the three below differ only in the AlarmSourceType they pass to
        /// ConfigureAlarm.
        /// </summary>
        private void Event_tsmiLaneAlarmConfig_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigureAlarm(AlarmSourceType.Lane);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        private void Event_tsmiSensorAlarmConfig_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigureAlarm(AlarmSourceType.Sensor);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        private void Event_tsmiRejectorAlarmConfig_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigureAlarm(AlarmSourceType.Rejector);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        private void Event_tsmiMachinePartAlarmConfig_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigureAlarm(AlarmSourceType.MachinePart);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        private void Event_tsmiViewAllAlarmsConfigs_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the configurations of all alarm sources through the shared alarm helper.
                Alarms_CommonForControls.ShowAllAlarmConfigurations();
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        /// <summary>
        /// Window Capture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_tsmiPrintScreen_Click(object sender, EventArgs e)
        {
            try
            {
                // The favorites popup is closed and the form repainted synchronously with Update
                // so the popup does not appear in the captured image.
                pPopupMenuFavorites.Close(ToolStripDropDownCloseReason.ItemClicked);
                this.Update();
                // When the diagnostics switch is on, the shared statistics queue state is dumped
                // before the capture.
                if (Diagnostics.OnPrintScreenDumpPartRateExtractState.On)
                    m_sensorSharedStatisticsQueue.DumpFullState();
                ScreenCapture.CaptureScreen(this);
            }
            catch (Exception x)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x)) throw;
            }
        }

        //--- Tools Menu -------------------------
        private void Event_tsmiOPCTestClient_Click(object sender, EventArgs e)
        {
            try
            {
                // Delegated to the shared system-actions singleton.
                Lane_GUI_System_SharedActions.Instance().LaunchOPCTestClient();
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        private void Event_tsmiDefectDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                // Delegated to the defect-database singleton.
                Lane_GUI_DefectDB.Instance().OpenDefectDBViewer();
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        /// <summary>
        /// Update the display with new names for machine parts
        /// </summary>
        private void ChangeMachinePartNames()
        {
            // update the lane selection options
            SetupLaneSelectionPanels();
            // Only the all-sensors punch panel shows machine-part names, so it is rebuilt only
            // when no specific sensor is shown.
            if (!m_ShowSpecificSensor)
            {
                ConfigureSensorsSelectionPunchPanel();
            }
        }

        /// <summary>
        /// Helper for configuring the all sensors view punch panel.
        /// </summary>
        private void ConfigureSensorsSelectionPunchPanel()
        {
            // The setup flag is cleared while buttons are rebuilt and set again only after
            // EndUpdate.
            _AllSensorsView_PunchPanel_Setup = false;
            punchPanel_AllSensorsView.BeginUpdate();
            // The selected tag, not the index, is saved because button positions shift when the
            // machine-part count changes; with no selection, reject images is the default.
            object selectedTag = punchPanel_AllSensorsView.SelectedTag;
            if (selectedTag == null) selectedTag = AllSensorsViewItem.RejectImages;
            int numberOfMPs = LaneConfiguration.Instance().NumberOfMachineParts;
            if (LaneConfiguration.Instance().PartTrackerType == LaneConfiguration.PartTracker_t.MachineEncoder)
            {
                if (numberOfMPs > 2) numberOfMPs = 2;
            }
            // Buttons are trend graphs, reject images, one per machine part, then four fixed
            // views; e.g. 4 machine parts give 10 buttons and 2 give 8.
            punchPanel_AllSensorsView.NumberOfSelections = 6 + numberOfMPs;
            punchPanel_AllSensorsView.UpdateButton(0, GetText("@Trend Graphs"), AllSensorsViewItem.TrendGraphs);
            punchPanel_AllSensorsView.UpdateButton(1, GetText("@Reject Images"), AllSensorsViewItem.RejectImages);
            // m_allSensorsViewByPunchPanelSelectionIndex maps a button position to a fixed view
            // number 0 to 9; machine-part positions map to themselves.
            m_allSensorsViewByPunchPanelSelectionIndex[0] = 0;
            m_allSensorsViewByPunchPanelSelectionIndex[1] = 1;
            if (numberOfMPs > 0)
            {
                MPJoseIndex ndx = LaneConfiguration.Instance().MPJoseIndex(0);
                punchPanel_AllSensorsView.UpdateButton(2, LaneConfiguration.Instance().GetMachinePartName(ndx), AllSensorsViewItem.MachinePart1);
                m_allSensorsViewByPunchPanelSelectionIndex[2] = 2;
            }
            if (numberOfMPs > 1)
            {
                MPJoseIndex ndx = LaneConfiguration.Instance().MPJoseIndex(1);
                punchPanel_AllSensorsView.UpdateButton(3, LaneConfiguration.Instance().GetMachinePartName(ndx), AllSensorsViewItem.MachinePart2);
                m_allSensorsViewByPunchPanelSelectionIndex[3] = 3;
            }
            if (numberOfMPs > 2)
            {
                MPJoseIndex ndx = LaneConfiguration.Instance().MPJoseIndex(2);
                punchPanel_AllSensorsView.UpdateButton(4, LaneConfiguration.Instance().GetMachinePartName(ndx), AllSensorsViewItem.MachinePart3);
                m_allSensorsViewByPunchPanelSelectionIndex[4] = 4;
            }
            if (numberOfMPs > 3)
            {
                MPJoseIndex ndx = LaneConfiguration.Instance().MPJoseIndex(3);
                punchPanel_AllSensorsView.UpdateButton(5, LaneConfiguration.Instance().GetMachinePartName(ndx), AllSensorsViewItem.MachinePart4);
                m_allSensorsViewByPunchPanelSelectionIndex[5] = 5;
            }
            // The last four buttons follow the machine-part buttons; with 2 machine parts they
            // take positions 4 to 7.
            punchPanel_AllSensorsView.UpdateButton(6 + numberOfMPs - 4, GetText("@Inspections"), AllSensorsViewItem.Inspections);
            punchPanel_AllSensorsView.UpdateButton(7 + numberOfMPs - 4, GetText("@Statistics"), AllSensorsViewItem.StatisticsGrid);
            punchPanel_AllSensorsView.UpdateButton(8 + numberOfMPs - 4, GetText("@Freeze on Defect"), AllSensorsViewItem.FreezeOnDefect);
            punchPanel_AllSensorsView.UpdateButton(9 + numberOfMPs - 4, GetText("@Walk-By"), AllSensorsViewItem.WalkBy);
            // The trailing four positions always map to view numbers 6 to 9; with 2 machine parts,
            // positions 4, 5, 6 and 7 map to 6, 7, 8 and 9.
            m_allSensorsViewByPunchPanelSelectionIndex[6 + numberOfMPs - 4] = 6;
            m_allSensorsViewByPunchPanelSelectionIndex[7 + numberOfMPs - 4] = 7;
            m_allSensorsViewByPunchPanelSelectionIndex[8 + numberOfMPs - 4] = 8;
            m_allSensorsViewByPunchPanelSelectionIndex[9 + numberOfMPs - 4] = 9;
            // If the saved tag no longer exists, for example a machine-part button that was
            // removed, the selection falls back to index 0 (trend graphs).
            int ndxNewPanelIndex = punchPanel_AllSensorsView.FindIndexWithTag(selectedTag);
            if (ndxNewPanelIndex < 0) ndxNewPanelIndex = 0;
            punchPanel_AllSensorsView.SelectedIndex = ndxNewPanelIndex;
            punchPanel_AllSensorsView.EndUpdate();
            _AllSensorsView_PunchPanel_Setup = true;
        }
        private void Event_tsmiPartNotes_Click(object sender, EventArgs e)
        {
            try
            {
                // Part notes need a current part program; without one a message is shown and no
                // form opens.
                InspectionPartProgram partProgramSelected = InspectionManager.Instance()._CurrentPartProgram;
                if (partProgramSelected == null)
                {
                    PMessageBox.Show(Msg.S(Str.You_must_create_a_part_program_first_.Dflt));
                    return;
                }
                using (frmPartNotes frmPartNotes = new frmPartNotes())
                {
                    frmPartNotes.ShowDialog(this);
                }

            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        private void Event_tsmiSelectInspections_Click(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only if checkForPartProgram passes; GetSensorIndex returns -1 when the
                // selection is cancelled.
                if (checkForPartProgram())
                {
                    int ndxSelection = GetSensorIndex(SensorSelectionType.includeAllScalarAndCameras);
                    if (ndxSelection != -1)
                    {
                        DialogResult diag = DialogResult.Cancel;
                        using (frmSelectInspectionsForCharts form = new frmSelectInspectionsForCharts(ndxSelection))
                        {
                            diag = ShowModalForm(form);
                        }
                        if (diag == DialogResult.OK)
                        {
                            // On OK the chart inspections for the chosen sensor are reloaded, and
                            // sensor menus are refreshed only in single-sensor view.
                            m_Graphs.LoadChartInspections(ndxSelection);
                            if (m_ShowSpecificSensor) UpdateSensorMenus();
                        }
                    }
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        private void Event_tsmiSelectMeasurements_Click(object sender, EventArgs e)
        {
            // The under-construction notice is shown first, outside the try block, and the
            // measurement selection dialog still follows it.
            PMessageBox.Show(Msg.F(Str.Under_Construction));
            try
            {
                int ndxSelection = GetSensorIndex(SensorSelectionType.includeAllScalarAndCameras);
                if (ndxSelection != -1)  //test for cancel
                {
                    DialogResult diag = DialogResult.Cancel;
                    using (frmSelectMeasurementsForSPC form = new frmSelectMeasurementsForSPC(ndxSelection))
                    {
                        diag = ShowModalForm(form);
                    }
                    if (diag == DialogResult.OK)
                    {
                        if (m_ShowSpecificSensor) UpdateSensorMenus();
                    }
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }


        #region Embedded Events
        #region Event_statisticsDataGrid
        /// <summary>
        /// Saves the changed column visibility and updates the statistics grids.
        /// </summary>
        /// <param name="sender">To determine which statistics data grid context menu column item was acted on.</param>
        /// <param name="e"></param>
        void Event_statisticsDataGrid_ColumnVisibilityChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender must be a StatisticsDataGrid; its five column flags are copied into
                // the lane configuration and saved before the grids are changed.
                StatisticsDataGrid ctlSender = (StatisticsDataGrid)sender;

                // -- Save the configuration change in the per lane configuration.
                LaneConfiguration.Instance().ShowTotalParts = ctlSender._ShowTotalParts;
                LaneConfiguration.Instance().ShowDefectCount = ctlSender._ShowDefectCount;
                LaneConfiguration.Instance().ShowDefectPercent = ctlSender._ShowDefectPercent;
                LaneConfiguration.Instance().ShowLastNCount = ctlSender._ShowLastNCount;
                LaneConfiguration.Instance().ShowLastNPercent = ctlSender._ShowLastNPercent;
                LaneConfiguration.Instance().Save();

                // -- Show or hide the corresponding grid columns.
                ChangeStatisticsGridColumnVisibility();
                // Column visibility is applied first, then the grids are reformatted.
                UpdateStatisticsGridFormat();

            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }

        /// <summary>
        /// Saves the changed display options and applies them to all statistics grids.
        /// </summary>
        /// <param name="sender">To determine which statistics data grid context menu column item was acted on.</param>
        /// <param name="e"></param>
        void Event_statisticsDataGrid_DisplayOptionsChanged(object sender, EventArgs e)
        {
            try
            {
                // The four display-option flags are copied from the sender into the lane
                // configuration and saved before being applied to every statistics grid.
                StatisticsDataGrid ctlSender = (StatisticsDataGrid)sender;

                // -- Save the configuration change in the per lane configuration.
                LaneConfiguration.Instance().HideRegionsInGrids = ctlSender._HideRegions;
                LaneConfiguration.Instance().HideEnhancementsInGrids = ctlSender._HideEnhancements;
                LaneConfiguration.Instance().HideEmptyPocketsInStatistics = ctlSender._HideEmptyPockets;
                LaneConfiguration.Instance().ShowStatisticsExcludedInspectionsInStatistics = ctlSender._ShowStatisticsExcludedInspections;
                LaneConfiguration.Instance().Save();

                // All grids are collected once so the same set is suspended, changed and resumed.
                StatisticsDataGrid[] ctlStatisticsDataGrids = GetAllStatisticsDataGrids();

                // -- Suspend updating while the statistics data grids are updated.
                BeginUpdateStatisticsDataGrids(ctlStatisticsDataGrids);

                ChangeStatisticsGridDisplayOptions(ctlStatisticsDataGrids);
                UpdateStatisticsGridFormat();

                // -- Resume updating.
                EndUpdateStatisticsDataGrids(ctlStatisticsDataGrids);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }

        /// <summary>
        /// Applies the changed sort options to all sensor statistics grids.
        /// </summary>
        /// <param name="sender">To determine which statistics data grid context menu column item was acted on.</param>
        /// <param name="e"></param>
        void Event_statisticsDataGrid_SortOptionsChanged(object sender, EventArgs e)
        {
            try
            {
                // Sort options are not saved to the configuration; the sender's sort column and
                // mode are copied to each sensor grid, then all sensor grids are refreshed.
                StatisticsDataGrid ctlSender = (StatisticsDataGrid)sender;

                // -- Change the corresponding grids.
                for (int ndxSensor = 0; (ndxSensor < LaneConfiguration.Instance().NumberOfSensors); ndxSensor++)
                    m_SensorGrid[ndxSensor].SetSortingOptions(ctlSender._SortColumn, ctlSender._SortMode);

                m_StatisticsGrid.UpdateSensorStatisticsGrids(m_SensorGrid, true);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }





        /// <summary>
        /// This happens while the underlying data grid is being sorted.
        /// </summary>
        private void Event_statisticsDataGrid_UpdateContentsRequest(object sender, EventArgs e)
        {
            // Routes the request by reference identity of the sender: the sensor grid updates for
            // the displayed sensor, lane grids 1 to 3 use lane indices 0 to 2, and any other
            // sender is ignored.
            try
            {
                if (sender == this.statisticsDataGridSensor1)
                {
                    m_StatisticsGrid.UpdateSensorStatisticsGrid(statisticsDataGridSensor1, m_ndxDisplayedSensor, true);
                }
                else if (sender == this.statisticsDataGridLane1)
                {
                    m_StatisticsGrid.UpdateLaneStatisticsGrid(0, true);
                }
                else if (sender == this.statisticsDataGridLane2)
                {
                    m_StatisticsGrid.UpdateLaneStatisticsGrid(1, true);
                }
                else if (sender == this.statisticsDataGridLane3)
                {
                    m_StatisticsGrid.UpdateLaneStatisticsGrid(2, true);
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x)) throw;
            }
        }



        #endregion
        #endregion
    }
}

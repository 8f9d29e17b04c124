/*
 * Lays out the lane form's chart-menu rows and handles the statistics, defect-image and graph-sort
 * menu commands. DoLayout sizes each lane panel's menus and labels from their texts and places
 * them with LayoutHelper. The reset methods move onto the UI thread when needed and then ask
 * m_Reports to clear one kind of statistics; OnStatisticsCleared is the follow-up that redraws the
 * displays and clears statistic alarms. The sort handlers keep the sort menu check marks exclusive
 * and pass the chosen sort method to m_Graphs or m_SPC, redrawing the four SPC charts where they
 * are on screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Selmerix.Localization;      // <--- localization (core)
using Misc;
using Misc.Text;

using ModelViewLib;
using InspectionManagerLib;
using DefectDB;

using SmartPropertyGridExtendedLib;
using Misc.Collections;
using RemoteClassLib;
using OverviewControlsLib;
using LaneConfigurationLib;
using PopupDialogLib;
using Misc.Intellispec;
using Misc.GUI;
using GUIElementsLib;

namespace Lane_GUI
{
    public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI
    {
        #region Localization
        /// <summary>
        /// Looks up localized text through m_text, passing the key format and the arguments on
        /// unchanged.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion

        /// <summary>
        /// Lays out one row of chart menus, with their labels, for each lane panel, choosing a
        /// menu-only row or an alternating label and menu row from that panel's selected view. The
        /// profiler region is only entered and exited when profiling timing is on.
        /// </summary>
        private void DoLayout()
        {
            if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.Analysis_DoLayout);  // profiling

            #region == whole GUI layout boxes ==
            // One rectangle per lane panel, indexed by the loop counter below. If
            // m_labelsLaneHAxis has more than three entries, panelBounds[i] throws. The third
            // rectangle reads pictureBoxLaneInfoLine2.Bottom on 1080p, so that picture box must
            // already be positioned when this runs.
            List<Rectangle> panelBounds = new List<Rectangle>()
            {
                new Rectangle(334, is1080p? 70 : 100, 1017, 33),
                new Rectangle(361, 13, 1017, 33),
                new Rectangle(361, is1080p ? pictureBoxLaneInfoLine2.Bottom + 5 : 475, 1017, 33)
            };
            {
                // Label template: the height is fixed at 33, which matches the panel rectangles,
                // and the width may range from 30 to 500.
                var labelTextLayoutInfo = new TextLayoutInfo()
                {
                    MinSize = new Size(30, 33),
                    MaxSize = new Size(500, 33),
                    ExtraSpace = new Size(0, 0),
                    LayoutFont = ProjectFonts.SelmerixDefaultFont12
                };
                // Menu template: the height is fixed at 28 and the width may range from 200 to
                // 500, so a menu is never narrower than 200 even when its items are short.
                var menuTextLayoutInfo = new TextLayoutInfo()
                {
                    MinSize = new Size(200, 28),
                    MaxSize = new Size(500, 28),
                    ExtraSpace = new Size(31, 0), // These fonts have some extra blank space all the way around the choices
                    LayoutFont = ProjectFonts.SelmerixDefaultFont16
                };

                // Loops over the m_labelsLaneHAxis count. m_panelSelections and every per-panel
                // menu and label array are indexed with the same i, so each must have at least
                // that many entries.
                for (int i = 0; i < m_labelsLaneHAxis.Length; ++i)
                {
                    // In trend-graph and machine-part views, the four menus sit side by side and
                    // each label goes under its menu. In any other view, three labels and three
                    // menus alternate in a single row.
                    if (m_panelSelections[i].SelectedIndex == _LaneDetailsView_TrendGraphs ||
                        m_panelSelections[i].SelectedIndex == _LaneDetailsView_MachineParts)
                    {
                        // This group holds only the four menus, including the inspections menu;
                        // the labels are placed by hand once the layout has run.
                        var visibleControls = new List<Control>()
                    {
                        (Control)m_chartMenusLaneHAxis[i],
                        (Control)m_chartMenusLaneVAxis[i],
                        (Control)m_chartMenusLaneInspections[i],
                        (Control)m_chartMenusLaneSeries[i]
                    };
                        var bounds = panelBounds[i];
                        // Each menu gets its own TextLayoutInfo built from the menu template.
                        // Items are added to that copy, so the template stays empty for the next
                        // panel.
                        var textLayoutInfo = new List<TextLayoutInfo>() 
                    {
                        new TextLayoutInfo(menuTextLayoutInfo),
                        new TextLayoutInfo(menuTextLayoutInfo),
                        new TextLayoutInfo(menuTextLayoutInfo),
                        new TextLayoutInfo(menuTextLayoutInfo)
                    };
                        textLayoutInfo[0].AddTexts(m_chartMenusLaneHAxis[i].Items);
                        textLayoutInfo[1].AddTexts(m_chartMenusLaneVAxis[i].Items);
                        textLayoutInfo[2].AddTexts(m_chartMenusLaneInspections[i].Items);
                        textLayoutInfo[3].AddTexts(m_chartMenusLaneSeries[i].Items);
                        // There are five separators for four controls, and the else branch has
                        // seven for six, so each row has one more separator than it has controls.
                        // The first uses MatchHeight, the ones between menus use MatchCenter with
                        // no gap, and the last uses MinGap.
                        var controlSeparators = new List<ControlSeparator>()
                    {
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MatchHeight},
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MatchCenter },
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MatchCenter },
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MatchCenter },
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MinGap }
                    };
                        // Sets the menus' sizes and locations inside this panel's rectangle. The
                        // label placement below reads those results, so this call has to come
                        // first.
                        LayoutHelper.LayoutHorizontalGroup(visibleControls, textLayoutInfo, controlSeparators, bounds);

                        // Puts each label flush under its menu at the same X. For example, a menu
                        // at (400, 100) with a height of 28 puts its label at (400, 128).
                        m_labelsLaneHAxis[i].Location = new Point(m_chartMenusLaneHAxis[i].Location.X, m_chartMenusLaneHAxis[i].Location.Y + m_chartMenusLaneHAxis[i].Height);
                        m_labelsLaneVAxis[i].Location = new Point(m_chartMenusLaneVAxis[i].Location.X, m_chartMenusLaneVAxis[i].Location.Y + m_chartMenusLaneVAxis[i].Height);
                        m_labelsLaneInspection[i].Location = new Point(m_chartMenusLaneInspections[i].Location.X, m_chartMenusLaneInspections[i].Location.Y + m_chartMenusLaneInspections[i].Height);
                        m_labelsLaneSeries[i].Location = new Point(m_chartMenusLaneSeries[i].Location.X, m_chartMenusLaneSeries[i].Location.Y + m_chartMenusLaneSeries[i].Height);
                    }
                    else
                    {
                        // The inspection label and menu are not in this group, so this branch does
                        // not move them.
                        var visibleControls = new List<Control>()
                    {
                        (Control)m_labelsLaneHAxis[i],
                        (Control)m_chartMenusLaneHAxis[i],
                        (Control)m_labelsLaneVAxis[i],
                        (Control)m_chartMenusLaneVAxis[i],
                        (Control)m_labelsLaneSeries[i],
                        (Control)m_chartMenusLaneSeries[i]
                    };
                        var bounds = panelBounds[i];
                        var textLayoutInfo = new List<TextLayoutInfo>() 
                    {
                        new TextLayoutInfo(labelTextLayoutInfo),
                        new TextLayoutInfo(menuTextLayoutInfo),
                        new TextLayoutInfo(labelTextLayoutInfo),
                        new TextLayoutInfo(menuTextLayoutInfo),
                        new TextLayoutInfo(labelTextLayoutInfo),
                        new TextLayoutInfo(menuTextLayoutInfo)
                    };
                        // A label's width comes from its one current text, while a menu's width
                        // comes from all of its item texts. A label measured before its text is
                        // localized would therefore get the wrong width.
                        textLayoutInfo[0].TextSet.Add(m_labelsLaneHAxis[i].Text);
                        textLayoutInfo[1].AddTexts(m_chartMenusLaneHAxis[i].Items);
                        textLayoutInfo[2].TextSet.Add(m_labelsLaneVAxis[i].Text);
                        textLayoutInfo[3].AddTexts(m_chartMenusLaneVAxis[i].Items);
                        textLayoutInfo[4].TextSet.Add(m_labelsLaneSeries[i].Text);
                        textLayoutInfo[5].AddTexts(m_chartMenusLaneSeries[i].Items);
                        // Between a label and its own menu there is no gap and the centers are
                        // aligned. Before the next label there is a 5-pixel gap with height
                        // matching, which keeps each label visually tied to the menu that follows
                        // it.
                        var controlSeparators = new List<ControlSeparator>()
                    {
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MatchHeight},
                        new ControlSeparator { Gap_pix = 5, Mode = ControlSeparationMode.MatchHeight },
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MatchCenter },
                        new ControlSeparator { Gap_pix = 5, Mode = ControlSeparationMode.MatchHeight },
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MatchCenter },
                        new ControlSeparator { Gap_pix = 5, Mode = ControlSeparationMode.MatchHeight },
                        new ControlSeparator { Gap_pix = 0, Mode = ControlSeparationMode.MinGap }
                    };
                        LayoutHelper.LayoutHorizontalGroup(visibleControls, textLayoutInfo, controlSeparators, bounds);
                    }
                }
            }
            #endregion

            if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.Analysis_DoLayout);    // profiling
        }

        /// <summary>
        /// Clears lane statistics for the given user. If called from another thread, it queues
        /// itself onto the UI thread with BeginInvoke and returns at once, so the reset runs later
        /// and the caller cannot see any exception it throws.
        /// </summary>
        internal void ResetStatistics(User who)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<User>(this.ResetStatistics), new object[] { who });
                return;
            }

            // m_Reports does the actual clearing. The form's displays are refreshed only when
            // OnStatisticsCleared is called.
            m_Reports.ResetStatistics(StatisticsTypes.Lane, who);
        }
        /// <summary>
        /// Same marshaling pattern as ResetStatistics, but it clears the LaneLastN statistics.
        /// </summary>
        internal void ResetLastNStatistics(User who)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<User>(this.ResetLastNStatistics), new object[] { who });
                return;
            }

            m_Reports.ResetStatistics(StatisticsTypes.LaneLastN, who);
        }
        /// <summary>
        /// Same marshaling pattern, but it clears the SPCDisplay statistics.
        /// </summary>
        internal void ResetSPCStatistics(User who)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<User>(this.ResetSPCStatistics), new object[] { who });
                return;
            }

            m_Reports.ResetStatistics(StatisticsTypes.SPCDisplay, who);
        }
        /// <summary>
        /// Same marshaling pattern, but it clears the LaneCorrelation statistics, which are the
        /// ones behind the machine-part graphs.
        /// </summary>
        internal void ResetMachinePartStatistics(User who)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<User>(this.ResetMachinePartStatistics), new object[] { who });
                return;
            }

            m_Reports.ResetStatistics(StatisticsTypes.LaneCorrelation, who);
        }

        /// <summary>
        /// Redraws the statistics-driven views after a set of statistics has been cleared. It reads
        /// and changes controls directly without marshaling, so it must be called on the UI thread.
        /// </summary>
        internal void OnStatisticsCleared(StatisticsTypes whichStatistics)
        {
            switch (whichStatistics)
            {
                // These report-only statistics kinds do not feed anything on this form, so nothing
                // is redrawn and alarms stay as they are.
                case StatisticsTypes.None:
                case StatisticsTypes.SPCReportContinuous:
                case StatisticsTypes.SPCReportLastN:
                case StatisticsTypes.SPCReport:
                    return;              // ignore these scenarios because nothing we can do
            }
            // Every other kind, LaneLastN included, goes on to refresh the display, the graphs and
            // the alarms.
            UpdateStatisticsDisplay(false);

            // SPC Graph not updated but required each time it changes
            if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_SPCGraphs)
            {
                // The four SPC charts are redrawn only when the single-sensor view shows SPC
                // graphs. Each call replaces the matching m_SPCn_DataElements field with the
                // chart's new data elements.
                m_SPC.UpdateSPCChart(graphControlSensor1,
                                     chartMenuSPCSource1,
                                     chartMenuSPCType1,
                                     chartMenuSPCSeries1,
                                     chartMenuSPCMachinePart1,
                                     graphScrollControlSPC1,
                                     out m_SPC1_DataElements,
                                     m_ndxDisplayedSensor,
                                     true);

                m_SPC.UpdateSPCChart(graphControlSensor2,
                                     chartMenuSPCSource2,
                                     chartMenuSPCType2,
                                     chartMenuSPCSeries2,
                                     chartMenuSPCMachinePart2,
                                     graphScrollControlSPC2,
                                     out m_SPC2_DataElements,
                                     m_ndxDisplayedSensor,
                                     true);

                m_SPC.UpdateSPCChart(graphControlSensor3,
                                     chartMenuSPCSource3,
                                     chartMenuSPCType3,
                                     chartMenuSPCSeries3,
                                     chartMenuSPCMachinePart3,
                                     graphScrollControlSPC3,
                                     out m_SPC3_DataElements,
                                     m_ndxDisplayedSensor,
                                     true);

                m_SPC.UpdateSPCChart(graphControlSensor4,
                                     chartMenuSPCSource4,
                                     chartMenuSPCType4,
                                     chartMenuSPCSeries4,
                                     chartMenuSPCMachinePart4,
                                     graphScrollControlSPC4,
                                     out m_SPC4_DataElements,
                                     m_ndxDisplayedSensor,
                                     true);
            }


            // Refresh Sensor Graph
            UpdateSensorDisplayData(true);

            // Refresh Lane Graph
            UpdateLaneDisplayData(true);

            // Clear alarms
            m_Alarms.ClearStatisticBasedAlarms(User.AlarmStatisticsCleared.ID);
        }
        /// <summary>
        /// Gives other code access to the form's alarm handler.
        /// </summary>
        public Lane_GUI_Alarms Alarms
        {
            get { return m_Alarms; }
        }

        /// <summary>
        /// Clears the front-end defect and last-100 images, the thumbnail mass data and the generic
        /// sensor data, then resets each sensor thumbnail's scroll and repaints. Statistics are not
        /// touched.
        /// </summary>
        private void InternalClearDefectImages()
        {
            // Clear all the images from the front-end.
            ImageCommands.Instance().ClearAllDefectImages();
            ImageCommands.Instance().ClearLast100Images();

            // Clear Thumbnail Mass data
            InspectionEditCommands.Instance().ClearMassData();
            InspectionEditCommands.Instance().ClearGenericSensorData();
            // Runs once per configured sensor, so m_SensorThumbnails must have at least
            // NumberOfSensors entries.
            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; ++i)
            {
                m_SensorThumbnails[i].ResetScroll();
            }

            // Repaint defect images
            UpdateAllDefectImageDisplays();
        }

        /// <summary>
        /// Resets lane statistics, clears the defect images and thumbnail data, and clears the
        /// reject images, all on the UI thread.
        /// </summary>
        internal void ResetStatisticsAndClearDefectImages(User who)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<User>(this.ResetStatisticsAndClearDefectImages), new object[] { who });
                return;
            }

            // Clear statistics
            ResetStatistics(who);

            // Clear all the images from the front-end.
            ImageCommands.Instance().ClearAllDefectImages();
            ImageCommands.Instance().ClearLast100Images();

            // Clear Thumbnail Mass data
            InspectionEditCommands.Instance().ClearMassData();
            InspectionEditCommands.Instance().ClearGenericSensorData();
            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; ++i)
            {
                m_SensorThumbnails[i].ResetScroll();
            }

            // Repaint defect images
            UpdateAllDefectImageDisplays();

            // Clear reject images
            m_RejectImages.ClearLaneDefects();
            // The reject viewer is rebuilt only when it is the visible single-sensor page.
            // Otherwise only its lane defects are cleared, and the viewer is presumably refreshed
            // when it is next shown.
            if (m_ShowSensorInformation && m_ShowSpecificSensor && punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages)
            {
                // BeginUpdate and EndUpdate bracket the two refresh calls so they apply as one
                // batch; EndUpdate must follow every BeginUpdate.
                m_RejectImages.BeginUpdate();
                m_RejectImages.UpdateSensorDefectViewer(false);
                m_RejectImages.UpdateSensorSelection();
                m_RejectImages.EndUpdate();
            }
        }
        /// <summary>
        /// Reset started from this lane's own menu. It clears the statistics and then tells the
        /// system overview. When called off the UI thread, the reset is only queued, so the notice
        /// can go out before the reset runs.
        /// </summary>
        private void ResetStatistics_LaneOrigin(User who)
        {
            ResetStatistics(who);
            // For example, lane ID 1 is reported to the system overview as lane 0.
            SystemRemoteProxy.NotifySysOverviewStatsWereCleared(GlobalSettings.LaneID - 1); // System reporting use zero-based lane ids
        }
        /// <summary>
        /// Unlike the full reset, a last-N reset from this lane sends no notice to the system
        /// overview.
        /// </summary>
        private void ResetLastNStatistics_LaneOrigin(User who)
        {
            ResetLastNStatistics(who);
        }
        /// <summary>
        /// Full reset plus image clearing, followed by the same zero-based lane notice to the
        /// system overview.
        /// </summary>
        private void ResetStatisticsAndClearDefectImages_LaneOrigin(User who)
        {
            ResetStatisticsAndClearDefectImages(who);
            SystemRemoteProxy.NotifySysOverviewStatsWereCleared(GlobalSettings.LaneID - 1); // System reporting use zero-based lane ids
        }
        /// <summary>
        /// Menu handler for the lane statistics reset, done as the current user. Like every handler
        /// below, it hands exceptions to the default handler and rethrows only when that handler
        /// returns true.
        /// </summary>
        private void Event_tsmiStatisticsReset_Click(object sender, EventArgs e)
        {
            try
            {
                ResetStatistics_LaneOrigin(CurrentUser._User);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Clears SPC display statistics for the current user. No system overview notice is sent.
        /// </summary>
        private void Event_tsmiSPCStatisticsReset_Click(object sender, EventArgs e)
        {
            try
            {
                ResetSPCStatistics(CurrentUser._User);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Clears last-N statistics through the lane-origin path.
        /// </summary>
        private void Event_tsmiLastNStatisticsReset_Click(object sender, EventArgs e)
        {
            try
            {
                ResetLastNStatistics_LaneOrigin(CurrentUser._User);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Clears machine-part (lane correlation) statistics for the current user.
        /// </summary>
        private void Event_tsmiMachinePartStatisticsReset_Click(object sender, EventArgs e)
        {
            try
            {
                ResetMachinePartStatistics(CurrentUser._User);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Resets statistics and clears defect and reject images through the lane-origin path,
        /// which also notifies the system overview.
        /// </summary>
        private void Event_tsmiStatisticsResetAndClearDefectImages_Click(object sender, EventArgs e)
        {
            try
            {
                ResetStatisticsAndClearDefectImages_LaneOrigin(CurrentUser._User);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Builds the current lane summary report, with this form passed as the owner.
        /// </summary>
        private void Event_tsmiStatisticsPrintLaneReport_Click(object sender, EventArgs e)
        {
            try
            {
                m_Reports.CreateCurrentLaneSummaryReport(this);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Shows when lane statistics were last reset in an information box.
        /// </summary>
        private void Event_tsmiStatisticsLastReset_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime dtLastReset = GetStatisticsLastReset();
                // DateTime.MinValue marks statistics that have never been reset, and shows the
                // translated "never" text. Any other value is formatted as a time and date.
                string sLastReset = dtLastReset == DateTime.MinValue ? Msg.F(Str.Never.Dflt).ToTranslatedString() : TimeAndDate.Format(dtLastReset); 
                PMessageBox.Show(Msg.F(Str.Last_Reset_R0, (Name)sLastReset), Msg.F(Str.Last_Statistics_Reset.Time),
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }

        /// <summary>
        /// The lane graph context menu reuses the general chart configuration handler with the same
        /// sender and arguments.
        /// </summary>
        private void Event_tsmiLaneGraphConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                Event_tsmiChartConfiguration_Click(sender, e);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }

        /// <summary>
        /// Resetting from the lane graph menu clears the lane correlation statistics, the same set
        /// as the machine-part reset.
        /// </summary>
        private void Event_tsmiLaneGraphStatisticsReset_Click(object sender, EventArgs e)
        {
            try
            {
                ResetMachinePartStatistics(CurrentUser._User);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }

        /// <summary>
        /// Resetting from the SPC graph menu clears the SPC display statistics.
        /// </summary>
        private void Event_tsmiSPCGraphStatisticsReset_Click(object sender, EventArgs e)
        {
            try
            {
                ResetSPCStatistics(CurrentUser._User);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }

            /// <summary>
            /// Before the lane graph sort submenu opens, it enables the maximum-error sort only
            /// when the first sensor vertical-axis menu is at index 2.
            /// </summary>
            private void Event_tsmiLaneGraphSort_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // Only the menu check marks change here. Graph sorting changes only when a sort
                // item is clicked, so a graph already sorted by maximum error keeps that order for
                // now.
                if (chartMenuSensorVAxis1.SelectedMenuItem != 2)
                {
                    // Maximimum error mode not valid outside of defect pareto so reset to descending
                    if (tsmiLaneGraphSortParetoMaximumError.Checked)
                    {
                        tsmiLaneGraphSortParetoMaximumError.Checked = false;
                        tsmiLaneGraphSortParetoDescending.Checked = true;
                    }

                    tsmiLaneGraphSortParetoMaximumError.Enabled = false;
                }
                else
                {
                    tsmiLaneGraphSortParetoMaximumError.Enabled = true;
                }

            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Before the SPC graph menu opens, it shows the sort submenu only when at least one of the
        /// four SPC type menus is at index 5 or higher. For example, indexes 0, 3, 6 and 1 show it,
        /// and 0 to 4 on all four menus hide it.
        /// </summary>
        private void Event_pPopupMenuSPCGraph_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                bool visible = false;

                if (chartMenuSPCType1.SelectedMenuItem >= 5 ||
                    chartMenuSPCType2.SelectedMenuItem >= 5 ||
                    chartMenuSPCType3.SelectedMenuItem >= 5 ||
                    chartMenuSPCType4.SelectedMenuItem >= 5)
                {
                    visible = true;
                }
                
                if (visible)
                {
                    tsmiSPCGraphSort.Visible = true;
                }
                else
                {
                    tsmiSPCGraphSort.Visible = false;
                }

                // maximum error mode never valid
                tsmiSPCGraphSortParetoMaximumError.Visible = false;
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Makes the three pareto sort items act as radio choices and applies the chosen sort to
        /// the lane graph sort targets.
        /// </summary>
        private void Event_tsmiLaneGraphSortPareto_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                // Descending is the default. If the sender is not one of the three pareto items,
                // all three are left unchecked but descending is still applied.
                StatisticsCommands.CorrelationSortMethod corrSortMode = StatisticsCommands.CorrelationSortMethod.ParetoDescending;
                tsmiLaneGraphSortParetoAscending.Checked = false;
                tsmiLaneGraphSortParetoDescending.Checked = false;
                tsmiLaneGraphSortParetoMaximumError.Checked = false;

                if (item != null)
                {
                    if (item == tsmiLaneGraphSortParetoAscending)
                    {
                        tsmiLaneGraphSortParetoAscending.Checked = true;
                        corrSortMode = StatisticsCommands.CorrelationSortMethod.ParetoAscending;
                    }
                    else if (item == tsmiLaneGraphSortParetoDescending)
                    {
                        tsmiLaneGraphSortParetoDescending.Checked = true;
                    }
                    else if (item == tsmiLaneGraphSortParetoMaximumError)
                    {
                        tsmiLaneGraphSortParetoMaximumError.Checked = true;
                        corrSortMode = StatisticsCommands.CorrelationSortMethod.ParetoMaximumError;
                    }
                }

                // A pareto choice always clears the sequential check, so at most one sort item on
                // this menu shows as checked.
                tsmiLaneGraphSortSequential.Checked = false;

                // Panel indexes 0, 1 and 2 are the top, middle and bottom lane views. Only panels
                // showing machine parts get the new sort. For example, if only the top and bottom
                // panels show machine parts, indexes 0 and 2 are changed.
                if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationSort(0, corrSortMode);
                }
                if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationSort(1, corrSortMode);
                }
                if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationSort(2, corrSortMode);
                }

                // The single-sensor view is re-sorted for the displayed sensor only when it shows
                // machine parts.
                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
                {
                    m_Graphs.ChangeSensorCorrelationSort(m_ndxDisplayedSensor, corrSortMode);
                }
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }

        /// <summary>
        /// SPC version of the pareto sort handler, with the same radio-style checks and the same
        /// descending default.
        /// </summary>
        private void Event_tsmiSPCGraphSortPareto_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                StatisticsCommands.CorrelationSortMethod corrSortMode = StatisticsCommands.CorrelationSortMethod.ParetoDescending;
                tsmiSPCGraphSortParetoAscending.Checked = false;
                tsmiSPCGraphSortParetoDescending.Checked = false;
                tsmiSPCGraphSortParetoMaximumError.Checked = false;

                if (item != null)
                {
                    if (item == tsmiSPCGraphSortParetoAscending)
                    {
                        tsmiSPCGraphSortParetoAscending.Checked = true;
                        corrSortMode = StatisticsCommands.CorrelationSortMethod.ParetoAscending;
                    }
                    else if (item == tsmiSPCGraphSortParetoDescending)
                    {
                        tsmiSPCGraphSortParetoDescending.Checked = true;
                    }
                    else if (item == tsmiSPCGraphSortParetoMaximumError)
                    {
                        tsmiSPCGraphSortParetoMaximumError.Checked = true;
                        corrSortMode = StatisticsCommands.CorrelationSortMethod.ParetoMaximumError;
                    }
                }
                tsmiSPCGraphSortSequential.Checked = false;

                // The sort is stored only when a specific sensor is shown. Otherwise the check
                // marks change but no sort is applied.
                if (m_ShowSpecificSensor)
                {
                    m_SPC.ChangeCorrelationSort(m_ndxDisplayedSensor, corrSortMode);
                    // After the sort is stored, the four SPC charts are redrawn only if they are
                    // the visible single-sensor page. Each redraw refreshes its
                    // m_SPCn_DataElements field.
                    if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_SPCGraphs)
                    {
                        m_SPC.UpdateSPCChart(graphControlSensor1,
                                             chartMenuSPCSource1,
                                             chartMenuSPCType1,
                                             chartMenuSPCSeries1,
                                             chartMenuSPCMachinePart1,
                                             graphScrollControlSPC1,
                                             out m_SPC1_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);

                        m_SPC.UpdateSPCChart(graphControlSensor2,
                                             chartMenuSPCSource2,
                                             chartMenuSPCType2,
                                             chartMenuSPCSeries2,
                                             chartMenuSPCMachinePart2,
                                             graphScrollControlSPC2,
                                             out m_SPC2_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);

                        m_SPC.UpdateSPCChart(graphControlSensor3,
                                             chartMenuSPCSource3,
                                             chartMenuSPCType3,
                                             chartMenuSPCSeries3,
                                             chartMenuSPCMachinePart3,
                                             graphScrollControlSPC3,
                                             out m_SPC3_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);

                        m_SPC.UpdateSPCChart(graphControlSensor4,
                                             chartMenuSPCSource4,
                                             chartMenuSPCType4,
                                             chartMenuSPCSeries4,
                                             chartMenuSPCMachinePart4,
                                             graphScrollControlSPC4,
                                             out m_SPC4_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);
                    }
                }
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Switches SPC graphs to sequential order. Only the sequential item stays checked, and the
        /// same specific-sensor and visible-page rules apply as for the pareto handler.
        /// </summary>
        private void Event_tsmiSPCGraphSortSequential_Click(object sender, EventArgs e)
        {
            try
            {
                tsmiSPCGraphSortParetoAscending.Checked = false;
                tsmiSPCGraphSortParetoDescending.Checked = false;
                tsmiSPCGraphSortParetoMaximumError.Checked = false;
                tsmiSPCGraphSortSequential.Checked = true;
                if (m_ShowSpecificSensor)
                {
                    m_SPC.ChangeCorrelationSort(m_ndxDisplayedSensor, StatisticsCommands.CorrelationSortMethod.Sequential);
                    if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_SPCGraphs)
                    {
                        m_SPC.UpdateSPCChart(graphControlSensor1,
                                             chartMenuSPCSource1,
                                             chartMenuSPCType1,
                                             chartMenuSPCSeries1,
                                             chartMenuSPCMachinePart1,
                                             graphScrollControlSPC1,
                                             out m_SPC1_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);

                        m_SPC.UpdateSPCChart(graphControlSensor2,
                                             chartMenuSPCSource2,
                                             chartMenuSPCType2,
                                             chartMenuSPCSeries2,
                                             chartMenuSPCMachinePart2,
                                             graphScrollControlSPC2,
                                             out m_SPC2_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);

                        m_SPC.UpdateSPCChart(graphControlSensor3,
                                             chartMenuSPCSource3,
                                             chartMenuSPCType3,
                                             chartMenuSPCSeries3,
                                             chartMenuSPCMachinePart3,
                                             graphScrollControlSPC3,
                                             out m_SPC3_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);

                        m_SPC.UpdateSPCChart(graphControlSensor4,
                                             chartMenuSPCSource4,
                                             chartMenuSPCType4,
                                             chartMenuSPCSeries4,
                                             chartMenuSPCMachinePart4,
                                             graphScrollControlSPC4,
                                             out m_SPC4_DataElements,
                                             m_ndxDisplayedSensor,
                                             true);
                    }
                }
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Switches lane graphs to sequential order on each lane panel that shows machine parts,
        /// and on the single-sensor view when it shows machine parts.
        /// </summary>
        private void Event_tsmiLaneGraphSortSequential_Click(object sender, EventArgs e)
        {
            try
            {
                tsmiLaneGraphSortParetoAscending.Checked = false;
                tsmiLaneGraphSortParetoDescending.Checked = false;
                tsmiLaneGraphSortParetoMaximumError.Checked = false;
                tsmiLaneGraphSortSequential.Checked = true;

                if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationSort(0, StatisticsCommands.CorrelationSortMethod.Sequential);
                }
                if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationSort(1, StatisticsCommands.CorrelationSortMethod.Sequential);
                }
                if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationSort(2, StatisticsCommands.CorrelationSortMethod.Sequential);
                }

                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
                {
                    m_Graphs.ChangeSensorCorrelationSort(m_ndxDisplayedSensor, StatisticsCommands.CorrelationSortMethod.Sequential);
                }
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// The SPC graph menu reuses the SPC chart configuration handler with the same sender and
        /// arguments.
        /// </summary>
        private void Event_tsmiSPCGraphConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                Event_tsmiSPCChartConfiguration_Click(sender, e);
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
        /// <summary>
        /// Prints whichever graph m_SelectedGraph refers to. If it is null, the resulting exception
        /// goes to the default exception handler.
        /// </summary>
        private void Event_tsmiGraphPrint_Click(object sender, EventArgs e)
        {
            try
            {
                m_SelectedGraph.Print();
            }
            catch (Exception except)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(except)) throw;
            }
        }
    }
}

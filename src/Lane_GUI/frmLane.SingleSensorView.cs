/*
 * Lays out and fills the single-sensor area of the lane form for whichever tab of
 * punchPanel_SingleSensorView is selected. ConfigureSingleSensorView takes the sensor from
 * m_ndxDisplayedSensor and hides the controls the chosen tab does not use. It places the shared
 * graph, chart-menu and label controls at fixed pixel positions that change with is1080p, and
 * passes the data work to m_Graphs, m_SPC, m_RejectImages, m_StatisticsGrid and ImageCommands. The
 * FOD flags _FODSensorActive, _FODLaneActive, _FOD_SelectedSensor and _FODReinitializeSensor carry
 * sensor and lane freeze state between calls: leaving the FOD tab pauses the sensor freeze, and
 * entering it stops any lane freeze and then starts or resumes the sensor freeze. A counter makes
 * any nested call return at once while a configuration is running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

using Misc;
using Misc.Collections;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Timing;

using ModelViewLib;

using PopupDialogLib;
using PopupDialogLib.PCommonControls;

using OverviewControlsLib;

using ImageLib;
using GUIElementsLib;

using InspectionManagerLib;
using LaneConfigurationLib;
using RemoteClassLib;
using TreeViewLib;

using Selmerix.Localization;

using DefectDB;


namespace Lane_GUI
{
    public partial class frmLane : System.Windows.Forms.Form, IView, IBackground, ISharedCaller, ILaneGUI
    {
        /// <summary>
        /// Rebuilds the single-sensor view for the tab selected in punchPanel_SingleSensorView,
        /// running at most one branch of the if/else chain. caller matters only on the
        /// reject-images tab: when it is SelectImageForMachinePart, the correlation already set on
        /// m_RejectImages is kept instead of being cleared. If the selected index matches no tab
        /// constant, only three things happen: the walk-by page is hidden, the FOD pause check runs
        /// and the sensor view panel is resized.
        /// </summary>
        private void ConfigureSingleSensorView(ConfigureSensorViewCaller caller)
        {
            // Re-entrancy guard. While a configuration is in progress the counter is above zero,
            // so any call that reaches this method again from work done inside it returns without
            // touching the layout.
            if (m_ctrSuspendConfigureSingleSensorView > 0)
            {
                return;
            }

            // The early return above leaves the counter unchanged. Every later exit lowers it
            // once: the catch path before its rethrow, and the normal path at the end. The counter
            // therefore always returns to its value from before the call.
            m_ctrSuspendConfigureSingleSensorView++;

            // Opens the profiler region for the whole method; it is closed after the try/catch.
            if (ISpecProfiler.IsTiming) { ISpecProfiler.enterRegion(ProfRegion.ConfigureSingleSensorView); }

            try
            {
                // The walk-by tab page is sent back and hidden whatever tab is chosen, so the
                // single-sensor controls are in front.
                tp_LaneWalkBy.SendToBack();
                tp_LaneWalkBy.Visible = false;

                // Runs on every tab except freeze-on-defect. A sensor freeze left running from the
                // FOD tab is paused here so it does not keep going while another view is shown.
                if (punchPanel_SingleSensorView.SelectedIndex != _SingleSensorView_FreezeOnDefect)
                {
                    // One exception: on the reject-images tab, with freeze mode
                    // FS_DefectOnSensor_Pause or FS_DefectOnSensor_Unlock, the freeze keeps
                    // running and _FODSensorActive stays true. For example, going from FOD to
                    // trend graphs pauses the freeze, but going from FOD to reject images in one
                    // of those two modes does not.
                    bool ignore = punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages && (_FOD_FreezeMode == ImageCommands.FOD_FreezeMode.FS_DefectOnSensor_Pause || _FOD_FreezeMode == ImageCommands.FOD_FreezeMode.FS_DefectOnSensor_Unlock);
                    if (!ignore && _FODSensorActive)
                    {
                        // A negative index means no sensor is displayed, so there is nothing to
                        // pause, but the active flag is still cleared.
                        if (m_ndxDisplayedSensor >= 0)
                        {
                            ImageCommands.Instance().PauseSensorFreezeOnDefect(m_ndxDisplayedSensor, true);
                        }
                        _FODSensorActive = false;
                    }
                }

                // Trend-graph tab. Every image, grid and FOD control is hidden, and
                // graphControlSensor1 becomes one wide 1250x410 chart under the four chart menus.
                // The menus are rebuilt for the displayed sensor before the graph is formatted,
                // and the graph controls are made visible only after the layout is complete.
                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs)
                {
                    ShowSensorSPCControls(false);
                    ShowSensor_FOD_Controls(false);
                    
                    statisticsDataGridSensor1.Visible = false;
                    raisedPanelSensorImage.Visible = false;
                    inspectionResultsGridSensor1.Visible = false;
                    defectImageViewerSensor1.Visible = false;
                    panel_FOD_SensorImage.Visible = false;
                    panel_FOD_ArrowToInspectionList.Visible = false;
                    pTransGroupBoxMachinePartLabel.Visible = false;

                    // Configure the Trend Graph.
                    m_Graphs.RebuildSensorTrendMenus(m_ndxDisplayedSensor);
                    graphControlSensor1.Location = new System.Drawing.Point(5, 111);
                    graphControlSensor1.Size = new System.Drawing.Size(1250, 410);
                    // The SPC branch sets PointCount to 12, so each non-SPC branch sets it back to
                    // LaneConfiguration.NumberOfTrendPoints.
                    graphControlSensor1.PointCount = LaneConfiguration.Instance().NumberOfTrendPoints;
                    graphControlSensor1.IsSPC = false;
                    // All four graph controls get the lane graph popup menu. This replaces the SPC
                    // popup menu that the SPC branch gives them.
                    graphControlSensor1.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor2.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor3.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor4.SetMenu(this.pPopupMenuLaneGraph);
                    this.chartMenuSensorHAxis1.Location = new System.Drawing.Point(5, 56);
                    this.chartMenuSensorVAxis1.Location = new System.Drawing.Point(305, 56);
                    this.chartMenuSensorInspection1.Location = new System.Drawing.Point(605, 56);
                    this.chartMenuSensorSeries1.Location = new System.Drawing.Point(905, 56);
                    // Each label goes directly under its menu, at the same X and at the menu's top
                    // plus its height. For example, a menu at Y 56 that is 30 pixels tall puts its
                    // label at Y 86.
                    this.labelSensorHAxis1.Location = new System.Drawing.Point(this.chartMenuSensorHAxis1.Location.X, this.chartMenuSensorHAxis1.Location.Y + this.chartMenuSensorHAxis1.Height);
                    this.labelSensorVAxis1.Location = new System.Drawing.Point(this.chartMenuSensorVAxis1.Location.X, this.chartMenuSensorVAxis1.Location.Y + this.chartMenuSensorVAxis1.Height);
                    this.labelSensorInspection1.Location = new System.Drawing.Point(this.chartMenuSensorInspection1.Location.X, this.chartMenuSensorInspection1.Location.Y + this.chartMenuSensorInspection1.Height);
                    this.labelSensorSeries1.Location = new System.Drawing.Point(this.chartMenuSensorSeries1.Location.X, this.chartMenuSensorSeries1.Location.Y + this.chartMenuSensorSeries1.Height);
                    // Formatting runs only after the menus have been rebuilt for this same sensor
                    // index and the graph has been placed.
                    m_Graphs.UpdateSensorTrendGraph(m_ndxDisplayedSensor, GraphUpdateMode.Format);
                    ShowSensorGraphControls(true);
                    SetMenus();
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages)
                {
                    // Nested profiler region covering only the reject-images branch; it is closed
                    // at the end of the branch.
                    if (ISpecProfiler.IsTiming) { ISpecProfiler.enterRegion(ProfRegion.ConfigSingleSensorRejectImages); }
                    ShowSensorSPCControls(false);
                    ShowSensor_FOD_Controls(false);
                    ShowSensorGraphControls(false);
                    // The sensor scroll control is hidden with 1151, the same value every branch
                    // in this method uses when it hides this control.
                    m_Graphs.HideScrollControl(graphScrollControlSensor1, 1151);

                    // The defect viewer is pointed at the displayed sensor before the image box
                    // size is worked out and the viewer is refreshed.
                    defectImageViewerSensor1.SelectedSensor = m_ndxDisplayedSensor;
                    statisticsDataGridSensor1.Visible = false;
                    panel_FOD_SensorImage.Visible = false;
                    panel_FOD_ArrowToInspectionList.Visible = false;

                    // In this method only this branch sets ShowSensorImageAndResults to true; the
                    // machine-parts and statistics branches set it to false.
                    m_RejectImages.ShowSensorImageAndResults = true;
                    // For any caller except SelectImageForMachinePart, the machine-part
                    // correlation is cleared with (-1, -1), the same pair the statistics branch
                    // uses. With that caller, the correlation already set is kept.
                    if (caller != ConfigureSensorViewCaller.SelectImageForMachinePart)
                    {
                        m_RejectImages.SetCorrelation(-1, -1);
                    }

                    // The image box starts at 640x480, or 576x432 on a 1080p screen, both 4:3. tw
                    // is extra width, nonzero only for the large muxed case below.
                    int ww = is1080p ? 576 : 640, hh = is1080p ? 432 : 480, tw = 0;
                    // If the sensor data is not 4:3 and the height is nonzero, the width is
                    // rescaled to keep the data's aspect ratio at the default height. The 4:3 test
                    // uses integer math. For example, on a non-1080p screen, DataWidth 1024 and
                    // DataHeight 512 give 512*4/3 = 682, which is not 1024, so ww = 480*1024/512 =
                    // 960. A 640x480 sensor passes the test and keeps 640. The DataHeight check
                    // protects the division.
                    if (m_ndxDisplayedSensor >= 0 && LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataWidth != LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight * 4 / 3 && LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight != 0)
                    {
                        ww = hh * LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataWidth / LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight;
                    }
                    // For muxed cameras whose rescaled width is over 1020, the width is set to 600
                    // and the height is recomputed in floating point from the data ratio, then tw
                    // = 30. For example, DataWidth 2048 and DataHeight 512 give ww = 1920, so ww
                    // becomes 600, hh = 600*512/2048 = 150 and tw = 30.
                    if (m_ndxDisplayedSensor >= 0 && LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].MuxedCameraConfiguration > 0)
                    {
                        if (ww > 1020)
                        {
                            ww = 600;
                            hh = (int)((double)ww * LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight / LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataWidth);
                            tw = 30;
                        }
                    }

                    // The raised panel is 20 pixels larger than the image box in each direction.
                    // The default 640x480 box gives a 660x500 panel; the muxed example gives a
                    // 630x150 box in a 650x170 panel.
                    raisedPanelSensorImage.Size = new System.Drawing.Size(ww + 20 + tw, hh + 20);
                    imageBoxSensorImage.Size = new System.Drawing.Size(ww + tw, hh);
                    pTransGroupBoxMachinePartLabel.Visible = false;
                    // The inspection results grid is shown only when none of the sensor-type
                    // checks IsMass, IsSIM, IsFhXRay or IsFHCPHF returns true.
                    inspectionResultsGridSensor1.Visible = !IsMass(m_ndxDisplayedSensor) && !IsSIM(m_ndxSensorLastClicked) && !IsFhXRay(m_ndxSensorLastClicked) && !IsFHCPHF(m_ndxSensorLastClicked);
                    inspectionResultsGridSensor1.Size = new System.Drawing.Size(565, is1080p ? 445 : 495);
                    defectImageViewerSensor1.Visible = true;

                    // The defect viewer is refreshed with false, and then the sensor selection is
                    // pushed, once sizes and visibility are final. The statistics branch passes
                    // true to the same refresh.
                    m_RejectImages.UpdateSensorDefectViewer(false);
                    m_RejectImages.UpdateSensorSelection();
                    if (ISpecProfiler.IsTiming) { ISpecProfiler.exitRegion(ProfRegion.ConfigSingleSensorRejectImages); }
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
                {
                    // Machine-parts tab. It shows a Pareto chart for the displayed sensor together
                    // with the defect viewer, filtered by the machine part selected in the
                    // horizontal-axis menu and the last correlation value.
                    ShowSensorSPCControls(false);
                    ShowSensor_FOD_Controls(false);
                    ShowSensorGraphControls(false);
                    defectImageViewerSensor1.SelectedSensor = m_ndxDisplayedSensor;

                    m_RejectImages.ShowSensorImageAndResults = false;
                    // m_RejectImages is given the sensor index directly here. The statistics
                    // branch passes it through SetSelectionOnly instead.
                    m_RejectImages.CurrentSensorIndex = m_ndxDisplayedSensor;

                    statisticsDataGridSensor1.Visible = false;
                    raisedPanelSensorImage.Visible = false;
                    inspectionResultsGridSensor1.Visible = false;
                    panel_FOD_SensorImage.Visible = false;
                    panel_FOD_ArrowToInspectionList.Visible = false;

                    // Configure graph based on what sensor image was last clicked.
                    m_Graphs.RebuildSensorCorrelationMenus(m_ndxDisplayedSensor);

                    // Reset selections if needed.
                    StatisticsCommands.Instance().SelectGraphSensorAndInspection(m_ndxDisplayedSensor, -1);

                    // The graph sits lower and is shorter than on the trend tab: Y 380 and 390
                    // tall, or Y 360 and 360 tall at 1080p. The chart menus move to Y 325, or Y
                    // 310 at 1080p, to stay above it.
                    graphControlSensor1.Location = new System.Drawing.Point(5, is1080p ? 360 : 380);
                    graphControlSensor1.Size = new System.Drawing.Size(1250, is1080p ? 360 : 390);
                    graphControlSensor1.PointCount = LaneConfiguration.Instance().NumberOfTrendPoints;
                    graphControlSensor1.IsSPC = false;
                    graphControlSensor1.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor2.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor3.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor4.SetMenu(this.pPopupMenuLaneGraph);
                    this.chartMenuSensorHAxis1.Location = new System.Drawing.Point(5, is1080p ? 310 : 325);
                    this.chartMenuSensorVAxis1.Location = new System.Drawing.Point(305, is1080p ? 310 : 325);
                    this.chartMenuSensorInspection1.Location = new System.Drawing.Point(605, is1080p ? 310 : 325);
                    this.chartMenuSensorSeries1.Location = new System.Drawing.Point(905, is1080p ? 310 : 325);
                    this.labelSensorHAxis1.Location = new System.Drawing.Point(this.chartMenuSensorHAxis1.Location.X, this.chartMenuSensorHAxis1.Location.Y + this.chartMenuSensorHAxis1.Height);
                    this.labelSensorVAxis1.Location = new System.Drawing.Point(this.chartMenuSensorVAxis1.Location.X, this.chartMenuSensorVAxis1.Location.Y + this.chartMenuSensorVAxis1.Height);
                    this.labelSensorInspection1.Location = new System.Drawing.Point(this.chartMenuSensorInspection1.Location.X, this.chartMenuSensorInspection1.Location.Y + this.chartMenuSensorInspection1.Height);
                    this.labelSensorSeries1.Location = new System.Drawing.Point(this.chartMenuSensorSeries1.Location.X, this.chartMenuSensorSeries1.Location.Y + this.chartMenuSensorSeries1.Height);
                    // The Pareto chart is formatted for the same sensor the correlation menus were
                    // just rebuilt for.
                    m_Graphs.UpdateSensorParetoChart(m_ndxDisplayedSensor, GraphUpdateMode.Format);

                    // Configure the sensor image area, including the heading, label, and sensor image.
                    chartMenuSensorHAxis1.SelectedMenuItem = m_lastMachinePartSelected.IsValid ? (int)m_lastMachinePartSelected.NormalIndex : 0;
                    // The last machine-part selection makes a round trip through the
                    // horizontal-axis menu. The menu is set to the selection's NormalIndex if it
                    // is valid, otherwise to item 0, and m_lastMachinePartSelected is then read
                    // back from whatever item the menu holds, converted with MPJoseIndex. The
                    // stored selection therefore always matches the menu.
                    m_lastMachinePartSelected = LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)chartMenuSensorHAxis1.SelectedMenuItem);
                    // When a machine part is selected, the label shows its name followed by the
                    // correlation label for m_lastCorrelationValueSelected. Otherwise it shows
                    // only the name, and the correlation value is reset to -1 so SetCorrelation
                    // receives no correlation value.
                    if (MachinePartHasBeenSelected())
                    {
                        pTransLabelMachinePart.Text = LaneConfiguration.Instance().GetMachinePartName(m_lastMachinePartSelected) + TextHelper.Space + CorrelationLabels.Instance().GetLabelForCorrelationIndex(m_lastMachinePartSelected, m_lastCorrelationValueSelected);
                    }
                    else
                    {
                        pTransLabelMachinePart.Text = LaneConfiguration.Instance().GetMachinePartName(m_lastMachinePartSelected);
                        m_lastCorrelationValueSelected = -1;
                    }

                    // The machine-part index and correlation value are passed as ints; -1 is the
                    // same no-selection value used elsewhere in this method.
                    m_RejectImages.SetCorrelation((int)m_lastMachinePartSelected, m_lastCorrelationValueSelected);
                    m_RejectImages.UpdateSensorDefectViewer(false); //Always call this because if we are clicking through the sensors and the user selects the same correlation choice, we still need the display to be updated.

                    // Configure the Defect Viewer.
                    graphControlSensor1.Visible = true;
                    // Only these graph controls are shown again after the earlier
                    // ShowSensorGraphControls(false). The inspection label and menu stay hidden on
                    // this tab.
                    labelSensorHAxis1.Visible = true;
                    labelSensorVAxis1.Visible = true;
                    labelSensorSeries1.Visible = true;
                    chartMenuSensorHAxis1.Visible = true;
                    chartMenuSensorVAxis1.Visible = true;
                    chartMenuSensorSeries1.Visible = true;
                    defectImageViewerSensor1.Visible = true;
                    // SelectedSensor is set again after the defect viewer refresh, to the same
                    // index given at the start of the branch.
                    defectImageViewerSensor1.SelectedSensor = m_ndxDisplayedSensor;
                    pTransGroupBoxMachinePartLabel.Visible = true;
                    SetMenus();
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_SPCGraphs)
                {
                    // SPC tab: four graphs in a 2x2 grid, each with its own source, type, series
                    // and machine-part menus. The left column has graphs at X 5 with menus from X
                    // 75; the right column has graphs at X 650 with menus from X 720. The top row
                    // of graphs is at Y 95 and the bottom row at Y 495, or Y 465 at 1080p. Each
                    // graph is 625 wide and 285 tall, or 255 tall at 1080p.
                    ShowSensorGraphControls(false);
                    ShowSensor_FOD_Controls(false);
                    // The sensor scroll control is hidden because each SPC chart uses its own
                    // graphScrollControlSPC control when it is updated.
                    m_Graphs.HideScrollControl(graphScrollControlSensor1, 1151);

                    statisticsDataGridSensor1.Visible = false;
                    raisedPanelSensorImage.Visible = false;
                    pTransGroupBoxMachinePartLabel.Visible = false;
                    inspectionResultsGridSensor1.Visible = false;
                    defectImageViewerSensor1.Visible = false;
                    panel_FOD_SensorImage.Visible = false;
                    panel_FOD_ArrowToInspectionList.Visible = false;
                    
                    // Configure the SPC Graph.
                    graphControlSensor1.Location = new System.Drawing.Point(5, 100);
                    this.labelSPCSource1.Location = new System.Drawing.Point(5, 11);
                    this.labelSPCSource1.Size = new System.Drawing.Size(70, 20);
                    this.chartMenuSPCSource1.Location = new System.Drawing.Point(75, 5);
                    this.chartMenuSPCSource1.Size = new System.Drawing.Size(500, 33);
                    this.labelSPCType1.Location = new System.Drawing.Point(5, 56);
                    this.chartMenuSPCType1.Location = new System.Drawing.Point(75, 50);
                    this.labelSPCSeries1.Location = new System.Drawing.Point(290, 56);
                    this.chartMenuSPCSeries1.Location = new System.Drawing.Point(360, 50);
                    this.chartMenuSPCMachinePart1.Location = new System.Drawing.Point(540, 50);
                    graphControlSensor1.Location = new System.Drawing.Point(5, 95);
                    graphControlSensor1.Size = new System.Drawing.Size(625, is1080p ? 255 : 285);
                    // Each graph is repainted right after it is moved and resized.
                    graphControlSensor1.ForceRepaint();
                    this.labelSPCSource2.Location = new System.Drawing.Point(650, 11);
                    this.labelSPCSource2.Size = new System.Drawing.Size(70, 20);
                    this.chartMenuSPCSource2.Location = new System.Drawing.Point(720, 5);
                    this.chartMenuSPCSource2.Size = new System.Drawing.Size(500, 33);
                    this.labelSPCType2.Location = new System.Drawing.Point(650, 56);
                    this.chartMenuSPCType2.Location = new System.Drawing.Point(720, 50);
                    this.labelSPCSeries2.Location = new System.Drawing.Point(935, 56);
                    this.chartMenuSPCSeries2.Location = new System.Drawing.Point(1005, 50);
                    this.chartMenuSPCMachinePart2.Location = new System.Drawing.Point(1185, 50);
                    graphControlSensor2.Location = new System.Drawing.Point(650, 95);
                    graphControlSensor2.Size = new System.Drawing.Size(625, is1080p ? 255 : 285);
                    graphControlSensor2.ForceRepaint();
                    this.labelSPCSource3.Location = new System.Drawing.Point(5, is1080p ? 370 : 410);
                    this.labelSPCSource3.Size = new System.Drawing.Size(70, 20);
                    this.chartMenuSPCSource3.Location = new System.Drawing.Point(75, is1080p ? 365 : 400);
                    this.chartMenuSPCSource3.Size = new System.Drawing.Size(500, 33);
                    this.labelSPCType3.Location = new System.Drawing.Point(5, is1080p ? 420 : 455);
                    this.chartMenuSPCType3.Location = new System.Drawing.Point(75, is1080p ? 415 : 445);
                    this.labelSPCSeries3.Location = new System.Drawing.Point(290, is1080p ? 420 : 455);
                    this.chartMenuSPCSeries3.Location = new System.Drawing.Point(360, is1080p ? 415 : 445);
                    this.chartMenuSPCMachinePart3.Location = new System.Drawing.Point(540, is1080p ? 415 : 445);
                    graphControlSensor3.Location = new System.Drawing.Point(5, is1080p ? 465 : 495);
                    graphControlSensor3.Size = new System.Drawing.Size(625, is1080p ? 255 : 285);
                    graphControlSensor3.ForceRepaint();
                    this.labelSPCSource4.Location = new System.Drawing.Point(650, is1080p ? 370 : 410);
                    this.labelSPCSource4.Size = new System.Drawing.Size(70, 20);
                    this.chartMenuSPCSource4.Location = new System.Drawing.Point(720, is1080p ? 365 : 400);
                    this.chartMenuSPCSource4.Size = new System.Drawing.Size(500, 33);
                    this.labelSPCType4.Location = new System.Drawing.Point(650, is1080p ? 420 : 455);
                    this.chartMenuSPCType4.Location = new System.Drawing.Point(720, is1080p ? 415 : 445);
                    this.labelSPCSeries4.Location = new System.Drawing.Point(935, is1080p ? 420 : 455);
                    this.chartMenuSPCSeries4.Location = new System.Drawing.Point(1005, is1080p ? 415 : 445);
                    this.chartMenuSPCMachinePart4.Location = new System.Drawing.Point(1185, is1080p ? 415 : 445);
                    graphControlSensor4.Location = new System.Drawing.Point(650, is1080p ? 465 : 495);
                    graphControlSensor4.Size = new System.Drawing.Size(625, is1080p ? 255 : 285);
                    graphControlSensor4.ForceRepaint();
                    // Only graph 1 gets PointCount 12. All four graphs switch to SPC mode and get
                    // the SPC popup menu, which the other branches swap back to the lane graph
                    // menu.
                    graphControlSensor1.PointCount = 12;
                    graphControlSensor1.IsSPC = true;
                    graphControlSensor2.IsSPC = true;
                    graphControlSensor3.IsSPC = true;
                    graphControlSensor4.IsSPC = true;
                    graphControlSensor1.SetMenu(this.pPopupMenuSPCGraph);
                    graphControlSensor2.SetMenu(this.pPopupMenuSPCGraph);
                    graphControlSensor3.SetMenu(this.pPopupMenuSPCGraph);
                    graphControlSensor4.SetMenu(this.pPopupMenuSPCGraph);
                    // The SPC controls are made visible first. Then their menus are rebuilt for
                    // the displayed sensor, one set of source, type, series and machine-part menus
                    // per chart.
                    ShowSensorSPCControls(true);
                    m_SPC.RebuildSPCMenus(chartMenuSPCSource1, chartMenuSPCType1, chartMenuSPCSeries1, labelSPCSeries1, chartMenuSPCMachinePart1, m_ndxDisplayedSensor);
                    m_SPC.RebuildSPCMenus(chartMenuSPCSource2, chartMenuSPCType2, chartMenuSPCSeries2, labelSPCSeries2, chartMenuSPCMachinePart2, m_ndxDisplayedSensor);
                    m_SPC.RebuildSPCMenus(chartMenuSPCSource3, chartMenuSPCType3, chartMenuSPCSeries3, labelSPCSeries3, chartMenuSPCMachinePart3, m_ndxDisplayedSensor);
                    m_SPC.RebuildSPCMenus(chartMenuSPCSource4, chartMenuSPCType4, chartMenuSPCSeries4, labelSPCSeries4, chartMenuSPCMachinePart4, m_ndxDisplayedSensor);
                    // Each type menu's selection is set from SPCGraphType1 to SPCGraphType4 before
                    // RebuildSPCSeriesMenu receives that type menu, so the series menu is rebuilt
                    // against the configured graph type.
                    chartMenuSPCType1.SelectedMenuItem = LaneConfiguration.Instance().SPCGraphType1;
                    chartMenuSPCType2.SelectedMenuItem = LaneConfiguration.Instance().SPCGraphType2;
                    chartMenuSPCType3.SelectedMenuItem = LaneConfiguration.Instance().SPCGraphType3;
                    chartMenuSPCType4.SelectedMenuItem = LaneConfiguration.Instance().SPCGraphType4;
                    m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType1, chartMenuSPCSeries1, labelSPCSeries1, chartMenuSPCMachinePart1);
                    m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType2, chartMenuSPCSeries2, labelSPCSeries2, chartMenuSPCMachinePart2);
                    m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType3, chartMenuSPCSeries3, labelSPCSeries3, chartMenuSPCMachinePart3);
                    m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType4, chartMenuSPCSeries4, labelSPCSeries4, chartMenuSPCMachinePart4);
                    // After the series menus are rebuilt, the configured type and series indices
                    // are written straight into each menu's item list, so the rebuilt lists hold
                    // the values from LaneConfiguration.
                    chartMenuSPCType1.Items._SelectedIndex = LaneConfiguration.Instance().SPCGraphType1;
                    chartMenuSPCType2.Items._SelectedIndex = LaneConfiguration.Instance().SPCGraphType2;
                    chartMenuSPCType3.Items._SelectedIndex = LaneConfiguration.Instance().SPCGraphType3;
                    chartMenuSPCType4.Items._SelectedIndex = LaneConfiguration.Instance().SPCGraphType4;
                    chartMenuSPCSeries1.Items._SelectedIndex  = LaneConfiguration.Instance().SPCSeriesShow1;
                    chartMenuSPCSeries2.Items._SelectedIndex  = LaneConfiguration.Instance().SPCSeriesShow2;
                    chartMenuSPCSeries3.Items._SelectedIndex  = LaneConfiguration.Instance().SPCSeriesShow3;
                    chartMenuSPCSeries4.Items._SelectedIndex  = LaneConfiguration.Instance().SPCSeriesShow4;
                    // Each chart is drawn from its own menus and scroll control for the displayed
                    // sensor. The data elements it produces are stored in the form fields
                    // m_SPC1_DataElements to m_SPC4_DataElements.
                    m_SPC.UpdateSPCChart(graphControlSensor1, chartMenuSPCSource1, chartMenuSPCType1, chartMenuSPCSeries1, chartMenuSPCMachinePart1, graphScrollControlSPC1, out m_SPC1_DataElements, m_ndxDisplayedSensor, true);
                    m_SPC.UpdateSPCChart(graphControlSensor2, chartMenuSPCSource2, chartMenuSPCType2, chartMenuSPCSeries2, chartMenuSPCMachinePart2, graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
                    m_SPC.UpdateSPCChart(graphControlSensor3, chartMenuSPCSource3, chartMenuSPCType3, chartMenuSPCSeries3, chartMenuSPCMachinePart3, graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
                    m_SPC.UpdateSPCChart(graphControlSensor4, chartMenuSPCSource4, chartMenuSPCType4, chartMenuSPCSeries4, chartMenuSPCMachinePart4, graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
                    // Adds the three Pareto sort items and the sequential sort item under the SPC
                    // graph's sort menu item.
                    this.tsmiSPCGraphSort.DropDownItems.AddRange(new ToolStripItem[] { tsmiSPCGraphSortParetoAscending, tsmiSPCGraphSortParetoDescending, tsmiSPCGraphSortParetoMaximumError, tsmiSPCGraphSortSequential });
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TimingTrend)
                {
                    // Timing-trend tab: the same single wide graph as the trend tab, but formatted
                    // before its position and size are set. Labels sit to the left of their menus
                    // (label at X 5, menu at X 75) instead of under them. The inspection label and
                    // menu are hidden, and the horizontal-axis and series controls are shown.
                    ShowSensorSPCControls(false);
                    ShowSensor_FOD_Controls(false);
                    ShowSensorGraphControls(false);
                    m_Graphs.HideScrollControl(graphScrollControlSensor1, 1151);

                    statisticsDataGridSensor1.Visible = false;
                    raisedPanelSensorImage.Visible = false;
                    pTransGroupBoxMachinePartLabel.Visible = false;
                    inspectionResultsGridSensor1.Visible = false;
                    defectImageViewerSensor1.Visible = false;
                    panel_FOD_SensorImage.Visible = false;
                    panel_FOD_ArrowToInspectionList.Visible = false;

                    // Configure the Timing Trend Graph.
                    m_Graphs.RebuildSensorTimingTrendMenus(m_ndxDisplayedSensor);
                    m_Graphs.UpdateSensorTimingTrendGraph(m_ndxDisplayedSensor, GraphUpdateMode.Format);

                    graphControlSensor1.Location = new System.Drawing.Point(5, 101);
                    graphControlSensor1.Size = new System.Drawing.Size(1250, 410);
                    graphControlSensor1.PointCount = LaneConfiguration.Instance().NumberOfTrendPoints;
                    graphControlSensor1.IsSPC = false;
                    graphControlSensor1.Visible = true;
                    graphControlSensor1.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor2.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor3.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor4.SetMenu(this.pPopupMenuLaneGraph);
                    this.chartMenuSensorHAxis1.Location = new System.Drawing.Point(75, 56);
                    this.chartMenuSensorVAxis1.Location = new System.Drawing.Point(468, 56);
                    this.chartMenuSensorInspection1.Location = new System.Drawing.Point(468, 56);
                    this.chartMenuSensorSeries1.Location = new System.Drawing.Point(861, 56);
                    this.labelSensorHAxis1.Location = new System.Drawing.Point(5, 65);
                    this.labelSensorVAxis1.Location = new System.Drawing.Point(399, 65);
                    this.labelSensorInspection1.Location = new System.Drawing.Point(399, 65);
                    this.labelSensorSeries1.Location = new System.Drawing.Point(792, 65);
                    this.labelSensorHAxis1.Visible = true;
                    this.labelSensorSeries1.Visible = true;
                    this.chartMenuSensorHAxis1.Visible = true;
                    this.chartMenuSensorSeries1.Visible = true;
                    this.labelSensorInspection1.Visible = false;
                    this.chartMenuSensorInspection1.Visible = false;
                    SetMenus();
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_Inspections)
                {
                    // Inspections tab: the single-graph layout from the timing-trend tab. The
                    // inspections menus are rebuilt without a sensor index, and the graph
                    // selection is reset to the displayed sensor with inspection -1.
                    ShowSensorSPCControls(false);
                    ShowSensor_FOD_Controls(false);
                    ShowSensorGraphControls(false);
                    // Every control this tab does not use is hidden before the chart is rebuilt,
                    // as in the other graph branches.
                    m_Graphs.HideScrollControl(graphScrollControlSensor1, 1151);

                    statisticsDataGridSensor1.Visible = false;
                    raisedPanelSensorImage.Visible = false;
                    pTransGroupBoxMachinePartLabel.Visible = false;
                    inspectionResultsGridSensor1.Visible = false;
                    defectImageViewerSensor1.Visible = false;
                    panel_FOD_SensorImage.Visible = false;
                    panel_FOD_ArrowToInspectionList.Visible = false;

                    // Configure the Inspections chart.
                    m_Graphs.RebuildSensorInspectionsMenus();

                    // Reset selections if needed.
                    StatisticsCommands.Instance().SelectGraphSensorAndInspection(m_ndxDisplayedSensor, -1);

                    graphControlSensor1.Location = new System.Drawing.Point(5, 101);
                    graphControlSensor1.Size = new System.Drawing.Size(1250, 410);
                    graphControlSensor1.PointCount = LaneConfiguration.Instance().NumberOfTrendPoints;
                    graphControlSensor1.IsSPC = false;
                    graphControlSensor1.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor2.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor3.SetMenu(this.pPopupMenuLaneGraph);
                    graphControlSensor4.SetMenu(this.pPopupMenuLaneGraph);
                    this.chartMenuSensorHAxis1.Location = new System.Drawing.Point(75, 56);
                    this.chartMenuSensorVAxis1.Location = new System.Drawing.Point(468, 56);
                    this.chartMenuSensorInspection1.Location = new System.Drawing.Point(468, 56);
                    this.chartMenuSensorSeries1.Location = new System.Drawing.Point(861, 56);
                    this.labelSensorHAxis1.Location = new System.Drawing.Point(5, 65);
                    this.labelSensorVAxis1.Location = new System.Drawing.Point(399, 65);
                    this.labelSensorInspection1.Location = new System.Drawing.Point(399, 65);
                    this.labelSensorSeries1.Location = new System.Drawing.Point(792, 65);
                    // Here the chart is formatted after the layout is set, the reverse of the
                    // timing-trend order. Only the horizontal-axis label and menu are then shown.
                    m_Graphs.UpdateSensorInspectionsChart(m_ndxDisplayedSensor, GraphUpdateMode.Format);
                    graphControlSensor1.Visible = true;
                    this.labelSensorHAxis1.Visible = true;
                    this.chartMenuSensorHAxis1.Visible = true;
                    this.labelSensorInspection1.Visible = false;
                    this.chartMenuSensorInspection1.Visible = false;
                    SetMenus();
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_StatisticsGrid)
                {
                    // Statistics-grid tab: the defect viewer shows the displayed sensor with no
                    // time stamp, -1 as the third selection value and the correlation cleared. The
                    // statistics grid is filled for the same sensor.
                    ShowSensorSPCControls(false);
                    ShowSensor_FOD_Controls(false);
                    ShowSensorGraphControls(false);
                    m_Graphs.HideScrollControl(graphScrollControlSensor1, 1151);

                    raisedPanelSensorImage.Visible = false;
                    pTransGroupBoxMachinePartLabel.Visible = false;
                    inspectionResultsGridSensor1.Visible = false;
                    panel_FOD_SensorImage.Visible = false;
                    panel_FOD_ArrowToInspectionList.Visible = false;

                    // Configure the displays and update them with current data.
                    m_RejectImages.BeginUpdate();
                    // The part tree is moved to the root inspection. This happens inside the
                    // BeginUpdate/EndUpdate bracket on m_RejectImages, together with the
                    // selection, correlation and viewer settings that follow.
                    PartTreeView.Instance().SelectInspectionRequest(InspectionID.Root);
                    defectImageViewerSensor1.Visible = true;
                    m_RejectImages.ShowSensorImageAndResults = false;
                    m_RejectImages.SetSelectionOnly(m_ndxDisplayedSensor, TimeStampEx.InvalidTimeStamp, -1);
                    m_RejectImages.SetCorrelation(-1, -1);
                    // The defect viewer is refreshed with true here, unlike the false passed by
                    // the reject-images and machine-parts branches.
                    m_RejectImages.UpdateSensorDefectViewer(true);
                    m_RejectImages.EndUpdate();

                    // Configure statistics list.
                    m_StatisticsGrid.UpdateSensorStatisticsGrid(statisticsDataGridSensor1, m_ndxDisplayedSensor, true);
                    // The grid is filled with the sensor's data first, then shown at 1250 wide and
                    // 490 tall, or 440 tall at 1080p.
                    statisticsDataGridSensor1.Visible = true;
                    statisticsDataGridSensor1.Size = new System.Drawing.Size(1250, is1080p ? 440 : 490);
                    SetMenus();
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_FreezeOnDefect)
                {
                    if (_FODLaneActive) // If tab was not Sensor Freeze on Defect, and it was Lane Freeze on defect, turn off Lane Freeze ondefect.
                    {
                        // The lane freeze is stopped, its flag is cleared and it is then paused,
                        // all before the sensor freeze for this tab is set up.
                        ImageCommands.Instance().StopLaneFreezeOnDefect();
                        _FODLaneActive = false;
                        ImageCommands.Instance().PauseLaneFreezeOnDefect(true);
                    }

                    // The FOD controls are not hidden on this tab. They are shown once
                    // LoadFreezeOnDefectSettings has run.
                    ShowSensorSPCControls(false);
                    ShowSensorGraphControls(false);
                    m_Graphs.HideScrollControl(graphScrollControlSensor1, 1151);
                    statisticsDataGridSensor1.Visible = false;
                    raisedPanelSensorImage.Visible = false;
                    inspectionResultsGridSensor1.Visible = false;
                    defectImageViewerSensor1.Visible = false;
                    pTransGroupBoxMachinePartLabel.Visible = false;

                    // The FOD image starts at 960x720, or 900x675 on 1080p. Both are 4:3 and
                    // larger than the reject-images default.
                    int ww = is1080p ? 900 : 960, hh = is1080p ? 675 : 720, tw = 0;

                    LoadFreezeOnDefectSettings();
                    ShowSensor_FOD_Controls(true);

                    //Load Sensor Current Panel Size.
                    if (m_ndxDisplayedSensor >= 0 && LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataWidth != LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight * 4 / 3 && LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight != 0)
                    {
                        // Same aspect rule as the reject-images branch, at the larger default
                        // height. For example, DataWidth 1280 and DataHeight 1024 are not 4:3
                        // (1024*4/3 = 1365), so ww = 720*1280/1024 = 900. Here the muxed check is
                        // inside this block, so it is reached only for data that is not 4:3.
                        ww = hh * LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataWidth / LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight;
                        // Muxed sensors whose width is over 1020 are set to 900 wide, with the
                        // height taken from the data ratio and tw = 30 subtracted from both
                        // widths. For example, DataWidth 4096 and DataHeight 1024 give ww = 2880,
                        // then ww = 900 and hh = 225, for an 890x245 panel and an 870x225 picture
                        // box.
                        if (LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].MuxedCameraConfiguration > 0)
                        {
                            if (ww > 1020)
                            {
                                ww = 900;
                                hh = (int)((double)ww * LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataHeight / LaneConfiguration.Instance().SensorConfiguration[m_ndxDisplayedSensor].DataWidth);
                                tw = 30;
                            }
                        }
                    }
                    
                    panel_FOD_SensorImage.Size = new System.Drawing.Size(ww + 20 - tw, hh + 20);
                    pb_FOD_SensorImage.Size = new System.Drawing.Size(ww - tw, hh);
                    panel_FOD_SensorImage.Visible = true;
                    // The arrow to the inspection list is shown only when FOD_CanSelectInspections
                    // returns true.
                    panel_FOD_ArrowToInspectionList.Visible = FOD_CanSelectInspections();

                    // Locate controls depending on Panel Size (in this way the controls are module independent).
                    FOD_MoveSensorViewControls();

                    //Verify if last Sensor configured is different from current sensor. If it's, update the duration counters and recording status.
                    bool changed = (_FOD_SelectedSensor != m_ndxDisplayedSensor);
                    // When the view has moved to a different sensor, the freeze of the previously
                    // configured sensor is paused. -1 means no sensor has been configured on this
                    // tab yet.
                    if (changed && _FOD_SelectedSensor != -1)
                    {
                        ImageCommands.Instance().PauseSensorFreezeOnDefect(_FOD_SelectedSensor, true);
                    }

                    //Re-configure sensor if necessary
                    if (!_FODSelectedFromSensor || changed || _FODReinitializeSensor)
                    {
                        // Full restart path, taken when the tab was not reached from the sensor
                        // side, the sensor changed, or a reinitialize was requested. The lock
                        // buttons go inactive, the release-time label shows the unlocked text, and
                        // a new sensor freeze starts with settings read from the sensor-side
                        // controls. The reinitialize request is then cleared.
                        pb_FOD_LockedState._ButtonState = PButton.ButtonState.Inactiva;
                        pb_FOD_ManualLock._ButtonState = PButton.ButtonState.Inactiva;

                        FOD_SetTimedReleaseTag(lbl_FOD_LockedReleaseTime, false);
                        lbl_FOD_LockedReleaseTime.Text = GetText("@Unlocked");
                        lbl_FOD_LockedState._ShowText = ShowMode.OnNormal;
                        ImageCommands.FreezeOnDefectSetup fodFreezeSetup;
                        FOD_GetFreezeOnDefectSettings(out fodFreezeSetup, FODFrom.FODF_Sensor);
                        ImageCommands.Instance().StartSensorFreezeOnDefect(fodFreezeSetup);
                        _FODSensorActive = true;
                        _FODReinitializeSensor = false;
                    }
                    else
                    {
                        // Resume path for the same sensor: its last freeze setup is fetched, and
                        // the part tree reselects that setup's inspection in case the user changed
                        // it. The paused freeze is then unpaused and refreshed.
                        ImageCommands.FreezeOnDefectSetup fodFreezeSetup = ImageCommands.Instance().GetLastSensorFreezeOnDefectSetup(m_ndxDisplayedSensor);

                        //Select the same inspection in case the user changed it.
                        PartTreeView.Instance().SelectInspectionRequest((InspectionID)fodFreezeSetup.InspectionID, true);

                        ImageCommands.Instance().PauseSensorFreezeOnDefect(m_ndxDisplayedSensor, false);
                        ImageCommands.Instance().RefreshSensorFreezeOnDefect(m_ndxDisplayedSensor);
                        _FODSensorActive = true;
                    }
                    // The sensor is remembered so the next run of this branch can tell whether the
                    // sensor changed.
                    _FOD_SelectedSensor = m_ndxDisplayedSensor;
                    FOD_UnlockAll();
                }

                //Adjust Sensor image panel size
                transPanelSensorView.Size = new System.Drawing.Size(1290, is1080p ? 730 : 790);
            }
            catch (Exception ex)
            {
                // If DefaultExceptionHandler.Handle returns true, the counter is lowered before
                // the rethrow so the guard does not block later calls. If it returns false, the
                // exception goes no further and the method finishes through the normal exit.
                if (DefaultExceptionHandler.Handle(ex)) { m_ctrSuspendConfigureSingleSensorView--; throw; }
            }

            // Closes the profiler region opened at the start of the method.
            if (ISpecProfiler.IsTiming) { ISpecProfiler.exitRegion(ProfRegion.ConfigureSingleSensorView); }

            // The counter is lowered last, so the guard covers the whole run, including the
            // profiler exit.
            m_ctrSuspendConfigureSingleSensorView--;
        }
    }
}

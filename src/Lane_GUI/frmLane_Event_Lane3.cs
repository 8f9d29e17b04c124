/*
 * Handlers for the bottom lane-details panel, which the helpers address as slot 2. The view-switch
 * handler follows the same steps as the middle panel's for three views, trend graphs, machine
 * parts and statistics grid, with no walk-by branch and without touching the walk-by graphic or
 * m_vncControl. The H-axis menu handler dispatches on the bottom panel's current view.
 */
using System;
using System.Windows.Forms;
using Misc.Exceptions;

namespace Lane_GUI
{
    partial class frmLane
    {
        private void Event_LaneDetails_BottomView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Saved before OnViewChanging, which receives the new index, so OnViewChanged can
                // be given the index shown before the switch.
                int prevViewIndex = m_laneDetailsBottomSubView;
                int mvIndex = punchPanel_LaneDetailsBottomView.SelectedIndex;

                OnViewChanging(m_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, mvIndex }, m_allSensorsSubView, m_singleSensorSubView);

                // As in the middle panel, each branch hides the other views' controls, relabels
                // the axes, rebuilds the slot-2 menus and redraws before showing its own controls;
                // only the trend branch leaves graphScrollControlLane3 untouched.
                if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs)
                {
                    statisticsDataGridLane3.Visible = false;

                    labelLaneHAxis3.Text = GetText("@H-axis:");
                    labelLaneVAxis3.Text = GetText("@V-axis:");
                    
                    m_Graphs.RebuildLaneTrendMenus(2);
                    m_Graphs.UpdateLaneTrendGraph(2, GraphUpdateMode.Format);

                    chartMenuLaneHAxis3.Visible = true;
                    chartMenuLaneVAxis3.Visible = true;
                    chartMenuLaneSeries3.Visible = true;
                    labelLaneHAxis3.Visible = true;
                    labelLaneVAxis3.Visible = true;
                    labelLaneSeries3.Visible = true;

                    graphControlLane3.Visible = true;
                }
                else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    statisticsDataGridLane3.Visible = false;
                    m_Graphs.HideScrollControl(graphScrollControlLane3, 1408);

                    labelLaneHAxis3.Text = GetText("@H-axis:");
                    labelLaneVAxis3.Text = GetText("@V-axis:");
                    
                    m_Graphs.RebuildLaneCorrelationMenus(2);
                    // Machine parts uses the correlation menus and draws a Pareto chart for slot
                    // 2.
                    m_Graphs.UpdateLaneParetoChart(2, GraphUpdateMode.Format);

                    chartMenuLaneHAxis3.Visible = true;
                    chartMenuLaneVAxis3.Visible = true;
                    chartMenuLaneSeries3.Visible = true;
                    labelLaneHAxis3.Visible = true;
                    labelLaneVAxis3.Visible = true;
                    labelLaneSeries3.Visible = true;

                    graphControlLane3.Visible = true;
                }
                else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
                {
                    // The grid view hides the inspection and series menus and the chart, and
                    // relabels the H and V menus as Show and Detail with a colon appended.
                    chartMenuLaneInspections3.Visible = false;
                    chartMenuLaneSeries3.Visible = false;
                    labelLaneInspection3.Visible = false;
                    labelLaneSeries3.Visible = false;
                    graphControlLane3.Visible = false;
                    m_Graphs.HideScrollControl(graphScrollControlLane3, 1408);
                    
                    labelLaneHAxis3.Text = Selmerix.Localization.TextHelper.AppendColon(GetText("@Show"));
                    labelLaneVAxis3.Text = Selmerix.Localization.TextHelper.AppendColon(GetText("@Detail"));
                    
                    m_StatisticsGrid.RebuildLaneStatisticsMenus(2);
                    // The grid is filled before it becomes visible.
                    m_StatisticsGrid.UpdateLaneStatisticsGrid(2, true);
                    statisticsDataGridLane3.Visible = true;

                    chartMenuLaneHAxis3.Visible = true;
                    chartMenuLaneVAxis3.Visible = true;
                    labelLaneHAxis3.Visible = true;
                    labelLaneVAxis3.Visible = true;
                }

                // An index matching none of the three views changes no control, yet both
                // notifications and DoLayout still run.
                OnViewChanged(m_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, prevViewIndex }, m_allSensorsSubView, m_singleSensorSubView);
                DoLayout();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_chartMenuLaneHAxis3_MenuSelected(object sender, EventArgs e)
        {
            try
            {
                // Routes to the trend, correlation or statistics H-axis of slot 2 by the bottom
                // panel's view; any other index is ignored.
                if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs)
                {
                    m_Graphs.ChangeLaneTrendChartHAxis(2);
                }
                else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationHAxis(2);
                }
                else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
                {
                    m_StatisticsGrid.ChangeLaneHAxis(2);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }
    }
}

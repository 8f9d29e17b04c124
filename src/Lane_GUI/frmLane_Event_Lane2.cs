/*
 * Handlers for the middle lane-details panel, which the helpers address as slot 1. Its H-axis,
 * V-axis and series menus dispatch to m_Graphs or m_StatisticsGrid by the view selected in
 * punchPanel_LaneDetailsMiddleView, while the alarm-level, scroll-button and scroll handlers go to
 * m_Graphs and the lane configuration. The view-switch handler shows and hides the panel's
 * controls for four views: trend graphs, machine parts, statistics grid and walk-by. It calls
 * OnViewChanging with the new sub-view index, rebuilds the chosen view, then calls OnViewChanged
 * with the previous index and finishes with DoLayout.
 */
using System;
using System.Windows.Forms;
using Misc.Exceptions;
using LaneConfigurationLib;

namespace Lane_GUI
{
    partial class frmLane
    {
        private void Event_chartMenuLaneHAxis2_MenuSelected(object sender, EventArgs e)
        {
            try
            {
                // Dispatches on the middle panel's current view; in the walk-by view, or with any
                // other index, the menu selection is ignored.
                if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs)
                {
                    m_Graphs.ChangeLaneTrendChartHAxis(1);
                }
                else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationHAxis(1);
                }
                else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
                {
                    m_StatisticsGrid.ChangeLaneHAxis(1);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_chartMenuLaneVAxis2_MenuSelected(object sender, EventArgs e)
        {
            try
            {
                // Same dispatch as the H-axis handler, applied to the vertical axis of slot 1.
                if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs)
                {
                    m_Graphs.ChangeLaneTrendChartVAxis(1);
                }
                else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    m_Graphs.ChangeLaneCorrelationVAxis(1);
                }
                else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
                {
                    m_StatisticsGrid.ChangeLaneVAxis(1);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_chartMenuLaneSeries2_MenuSelected(object sender, EventArgs e)
        {
            try
            {
                // Every view other than trend graphs goes to the correlation series, including the
                // statistics grid and walk-by views, where the view switch hides this menu.
                if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs)
                {
                    m_Graphs.ChangeLaneTrendChartSeries(1);
                }
                else
                {
                    m_Graphs.ChangeLaneCorrelationSeries(1);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphControlLane2_AlarmLevelChanged(object sender, EventArgs e)
        {
            try
            {
                // The new trigger is written into the shared LaneConfiguration and saved before
                // the graphs' alarm levels are refreshed; if Save throws, SetAlarmLevels is
                // skipped.
                LaneConfiguration.Instance().AlarmConfiguration.PercentDefectsPercentTrigger = graphControlLane2.AlarmLevel;
                LaneConfiguration.Instance().Save();
                m_Graphs.SetAlarmLevels();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlLane2_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // Slot 1 with fixed numbers; 1408 is also the value passed to HideScrollControl
                // for this panel's scroll control.
                m_Graphs.LaneScrollButtonPressed(1, 262, 1408);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_graphScrollControlLane2_ScrollChart(object sender, EventArgs e)
        {
            try
            {
                m_Graphs.ScrollLaneTrendChart(1);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

        private void Event_LaneDetails_MiddleView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Captured before the switch: OnViewChanging receives the new index mvIndex and
                // OnViewChanged receives this previous one, with the top and bottom indices
                // unchanged.
                int prevViewIndex = m_laneDetailsMiddleSubView;
                int mvIndex = punchPanel_LaneDetailsMiddleView.SelectedIndex;
                
                OnViewChanging(m_mainView, new int[] { m_laneDetailsTopSubView, mvIndex, m_laneDetailsBottomSubView }, m_allSensorsSubView, m_singleSensorSubView);

                // Each branch first hides the other views' controls, sets the axis labels,
                // rebuilds the slot-1 menus and redraws, and only then makes its own controls
                // visible. The trend branch leaves graphScrollControlLane2 as it is, while the
                // other three views hide it.
                if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs)
                {
                    statisticsDataGridLane2.Visible = false;
                    walkByGraphicLane2.Visible = false;
                    // m_vncControl can be null and, when present, is hidden in every branch.
                    if (m_vncControl != null)
                    {
                        m_vncControl.Visible = false;
                    }

                    labelLaneHAxis2.Text = GetText("@H-axis:");
                    labelLaneVAxis2.Text = GetText("@V-axis:");
                    
                    m_Graphs.RebuildLaneTrendMenus(1);
                    m_Graphs.UpdateLaneTrendGraph(1, GraphUpdateMode.Format);

                    chartMenuLaneHAxis2.Visible = true;
                    chartMenuLaneVAxis2.Visible = true;
                    chartMenuLaneSeries2.Visible = true;
                    labelLaneHAxis2.Visible = true;
                    labelLaneVAxis2.Visible = true;
                    labelLaneSeries2.Visible = true;

                    graphControlLane2.Visible = true;
                }
                else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts)
                {
                    statisticsDataGridLane2.Visible = false;
                    m_Graphs.HideScrollControl(graphScrollControlLane2, 1408);
                    walkByGraphicLane2.Visible = false;
                    if (m_vncControl != null)
                    {
                        m_vncControl.Visible = false;
                    }

                    labelLaneHAxis2.Text = GetText("@H-axis:");
                    labelLaneVAxis2.Text = GetText("@V-axis:");
                    
                    m_Graphs.RebuildLaneCorrelationMenus(1);
                    // The machine-parts view rebuilds the correlation menus and draws a Pareto
                    // chart instead of the trend graph.
                    m_Graphs.UpdateLaneParetoChart(1, GraphUpdateMode.Format);

                    chartMenuLaneHAxis2.Visible = true;
                    chartMenuLaneVAxis2.Visible = true;
                    chartMenuLaneSeries2.Visible = true;
                    labelLaneHAxis2.Visible = true;
                    labelLaneVAxis2.Visible = true;
                    labelLaneSeries2.Visible = true;

                    graphControlLane2.Visible = true;
                }
                else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
                {
                    // The grid view has no inspection or series menu and no chart, and reuses the
                    // H and V axis menus under the labels Show and Detail, each with a colon
                    // appended.
                    chartMenuLaneInspections2.Visible = false;
                    chartMenuLaneSeries2.Visible = false;
                    labelLaneInspection2.Visible = false;
                    labelLaneSeries2.Visible = false;
                    graphControlLane2.Visible = false;
                    m_Graphs.HideScrollControl(graphScrollControlLane2, 1408);
                    walkByGraphicLane2.Visible = false;
                    if (m_vncControl != null)
                    {
                        m_vncControl.Visible = false;
                    }

                    labelLaneHAxis2.Text = Selmerix.Localization.TextHelper.AppendColon(GetText("@Show"));
                    labelLaneVAxis2.Text = Selmerix.Localization.TextHelper.AppendColon(GetText("@Detail"));
                    
                    m_StatisticsGrid.RebuildLaneStatisticsMenus(1);
                    // The grid is filled with the true flag before it is made visible.
                    m_StatisticsGrid.UpdateLaneStatisticsGrid(1, true);
                    statisticsDataGridLane2.Visible = true;

                    chartMenuLaneHAxis2.Visible = true;
                    chartMenuLaneVAxis2.Visible = true;
                    labelLaneHAxis2.Visible = true;
                    labelLaneVAxis2.Visible = true;
                }
                else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_WalkBy)
                {
                    // Walk-by uses none of the menus, labels, chart, scroll control or grid; the
                    // walk-by graphics are refreshed before walkByGraphicLane2 is shown.
                    chartMenuLaneHAxis2.Visible = false;
                    chartMenuLaneVAxis2.Visible = false;
                    chartMenuLaneInspections2.Visible = false;
                    chartMenuLaneSeries2.Visible = false;
                    labelLaneHAxis2.Visible = false;
                    labelLaneVAxis2.Visible = false;
                    labelLaneInspection2.Visible = false;
                    labelLaneSeries2.Visible = false;
                    graphControlLane2.Visible = false;
                    m_Graphs.HideScrollControl(graphScrollControlLane2, 1408);
                    statisticsDataGridLane2.Visible = false;
                    
                    m_WalkBy.UpdateWalkByGraphics(true);
                    walkByGraphicLane2.Visible = true;
                    if (m_vncControl != null)
                    {
                        m_vncControl.Visible = false;
                    }
                }

                // If the selected index matches none of the four views no control changes, but
                // both notifications and DoLayout still run, the layout because visibility may
                // have changed.
                OnViewChanged(m_mainView, new int[] { m_laneDetailsTopSubView, prevViewIndex, m_laneDetailsBottomSubView }, m_allSensorsSubView, m_singleSensorSubView);
                DoLayout();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex) == true) throw;
            }
        }

    }
}

/*
 * Handles frmLane's SPC chart menus, the reject-image viewer's events and the periodic timers that
 * refresh the lane display. Each SPC menu handler rebuilds the menus that depend on the changed
 * one, redraws that chart through m_SPC and writes the choice into the lane configuration, saving
 * it at once. Event_timerDisplay_Tick is the main refresh: it updates the clock, alarm flash and
 * thumbnails, re-reads defects and redraws only the panels currently selected, mostly once every
 * DefectRefreshRate ticks. Event_timerUpdate_Tick decides whether this lane is active and suspends
 * or resumes that refresh accordingly. Handlers pass exceptions to DefaultExceptionHandler.Handle
 * and rethrow only when it returns true.
 */
using System;
using MsgConnect;
using System.Drawing.Printing;
using System.Windows.Forms;
using RemoteClassLib;
using ModelViewLib;
using Misc.Statistics;
using MiscLib;
using PopupDialogLib;

using PermissionsLib;
using Selmerix.Localization;
using Misc.Intellispec;

using Misc.Exceptions;

namespace Lane_GUI
{
	public partial class frmLane : Form, IView, IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
    {
        /// <summary>
        /// Only the series of chart 2 changed, so no menu is rebuilt; the chart is redrawn and the
        /// chosen series is saved as SPCSeriesShow2.
        /// </summary>
        private void Event_chartMenuSPC2_MenuSelected(object sender, System.EventArgs e)
		{
			try
			{
                m_SPC.UpdateSPCChart(graphControlSensor2, this.chartMenuSPCSource2, this.chartMenuSPCType2, this.chartMenuSPCSeries2, this.chartMenuSPCMachinePart2, this.graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow2 = this.chartMenuSPCSeries2.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
			}
			catch (Exception exc)
			{
				// The bare throw keeps the original stack trace when the handler asks for the
				// exception to propagate.
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
        /// <summary>
        /// A new chart type changes which series and machine parts exist, so both menus are rebuilt
        /// before the redraw, so the chart is drawn from a series that belongs to the new type.
        /// </summary>
        private void Event_chartMenuSPCType2_MenuSelected(object sender, System.EventArgs e)
        {
			try
			{
                m_SPC.RebuildSPCSeriesMenu(this.chartMenuSPCType2, this.chartMenuSPCSeries2, this.labelSPCSeries2, this.chartMenuSPCMachinePart2);
                m_SPC.UpdateSPCChart(graphControlSensor2, this.chartMenuSPCSource2, this.chartMenuSPCType2, this.chartMenuSPCSeries2, this.chartMenuSPCMachinePart2, this.graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType2 = this.chartMenuSPCType2.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
            }
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
        }
        /// <summary>
        /// A series change only affects the machine-part menu, which is rebuilt before the redraw;
        /// the series is saved under the same setting as in the handler above.
        /// </summary>
        private void Event_chartMenuSPCSeries2_MenuSelected(object sender, System.EventArgs e)
		{
			try
			{
                m_SPC.RebuildSPCMachinePartMenu(this.chartMenuSPCType2, this.chartMenuSPCSeries2, this.chartMenuSPCMachinePart2);
                m_SPC.UpdateSPCChart(graphControlSensor2, this.chartMenuSPCSource2, this.chartMenuSPCType2, this.chartMenuSPCSeries2, this.chartMenuSPCMachinePart2, this.graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow2 = this.chartMenuSPCSeries2.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
		/// <summary>
		/// Same pattern as chart 2, for chart 3 and its own menus and settings.
		/// </summary>
		private void Event_chartMenuSPC3_MenuSelected(object sender, System.EventArgs e)
		{
			try
			{
                m_SPC.UpdateSPCChart(graphControlSensor3, this.chartMenuSPCSource3, this.chartMenuSPCType3, this.chartMenuSPCSeries3, this.chartMenuSPCMachinePart3, this.graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow3 = this.chartMenuSPCSeries3.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
        /// <summary>
        /// As the chart 2 type handler: rebuild the series and machine-part menus, redraw, then
        /// save SPCGraphType3.
        /// </summary>
        private void Event_chartMenuSPCType3_MenuSelected(object sender, System.EventArgs e)
        {
            try
            {
                m_SPC.RebuildSPCSeriesMenu(this.chartMenuSPCType3, this.chartMenuSPCSeries3, this.labelSPCSeries3, this.chartMenuSPCMachinePart3);
                m_SPC.UpdateSPCChart(graphControlSensor3, this.chartMenuSPCSource3, this.chartMenuSPCType3, this.chartMenuSPCSeries3, this.chartMenuSPCMachinePart3, this.graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType3 = this.chartMenuSPCType3.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }
        private void Event_chartMenuSPCSeries3_MenuSelected(object sender, System.EventArgs e)
        {
            try
            {
                m_SPC.RebuildSPCMachinePartMenu(this.chartMenuSPCType3, this.chartMenuSPCSeries3, this.chartMenuSPCMachinePart3);
                m_SPC.UpdateSPCChart(graphControlSensor3, this.chartMenuSPCSource3, this.chartMenuSPCType3, this.chartMenuSPCSeries3, this.chartMenuSPCMachinePart3, this.graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow3 = this.chartMenuSPCSeries3.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }
        /// <summary>
        /// Same pattern as chart 2, for chart 4.
        /// </summary>
        private void Event_chartMenuSPC4_MenuSelected(object sender, System.EventArgs e)
		{
			try
			{
                m_SPC.UpdateSPCChart(graphControlSensor4, this.chartMenuSPCSource4, this.chartMenuSPCType4, this.chartMenuSPCSeries4, this.chartMenuSPCMachinePart4, this.graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow4 = this.chartMenuSPCSeries4.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
        private void Event_chartMenuSPCType4_MenuSelected(object sender, System.EventArgs e)
        {
			try
			{
				m_SPC.RebuildSPCSeriesMenu(this.chartMenuSPCType4, this.chartMenuSPCSeries4, this.labelSPCSeries4, this.chartMenuSPCMachinePart4);
                m_SPC.UpdateSPCChart(graphControlSensor4, this.chartMenuSPCSource4, this.chartMenuSPCType4, this.chartMenuSPCSeries4, this.chartMenuSPCMachinePart4, this.graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType4 = this.chartMenuSPCType4.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
        }
        private void Event_chartMenuSPCSeries4_MenuSelected(object sender, System.EventArgs e)
        {
			try
			{
                m_SPC.RebuildSPCMachinePartMenu(this.chartMenuSPCType4, this.chartMenuSPCSeries4, this.chartMenuSPCMachinePart4);
                m_SPC.UpdateSPCChart(graphControlSensor4, this.chartMenuSPCSource4, this.chartMenuSPCType4, this.chartMenuSPCSeries4, this.chartMenuSPCMachinePart4, this.graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
                LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow4 = this.chartMenuSPCSeries4.SelectedMenuItem;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
        }
		/// <summary>
		/// The alarm level set on graph 1 becomes the percent-defects trigger of the sensor
		/// currently displayed and is saved straight away.
		/// </summary>
		private void Event_graphControlSensor1_AlarmLevelChanged(object sender, System.EventArgs e)
		{
			try
			{
				LaneConfigurationLib.LaneConfiguration.Instance().AlarmConfiguration.GetSensorAlarmConfiguration(m_ndxDisplayedSensor).PercentDefectsPercentTrigger = this.graphControlSensor1.AlarmLevel;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
		private void Event_defectImageViewerSensor1_PositionChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_RejectImages.SensorViewer_PositionChanged();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
		private bool MachinePartHasBeenSelected()
		{
			// A selection counts only when the machine-part index is valid and the correlation
			// value is above zero.
			return (((Misc.Intellispec.MPIndex)m_lastMachinePartSelected).IsValid && (m_lastCorrelationValueSelected > 0));
		}
		/// <summary>
		/// Does nothing without a machine-part selection; the correlation and the selected part
		/// must be set before visibilities are configured and inspections run, all inside
		/// BeginUpdate and EndUpdate.
		/// </summary>
		private void SelectImagesByMachinePart()
		{
			if (this.MachinePartHasBeenSelected())
			{
				m_RejectImages.BeginUpdate();
				
				m_RejectImages.SetCorrelation((int)(Misc.Intellispec.MPIndex)m_lastMachinePartSelected, m_lastCorrelationValueSelected);
				m_RejectImages.SetSelectionOnly(m_ndxDisplayedSensor, m_SelectedTimeStamp, m_SelectedPartID);

                m_RejectImages.ConfigureVisibilities();
				m_RejectImages.RunInspections();

				defectImageViewerSensor1.Refresh();
				
				m_RejectImages.EndUpdate();
				TraceLine("SelectImagesByMachinePart()");
			}
		}
        private void Event_defectImageViewerSensor1_ImageClick(object sender, System.EventArgs e)
        {
            try
            {
				m_RejectImages.ResetUpdate();
				m_RejectImages.BeginUpdate();

				bool wasOnLastPageOfImages = false;
                

				// In the machine-parts view the clicked thumbnail's part ID and time stamp become
				// the selection, and wasOnLastPageOfImages selects the SetContent repaint further
				// down.
				if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
				{
					wasOnLastPageOfImages = true;

					m_SelectedPartID = this.defectImageViewerSensor1.SelectedPartID;
					m_SelectedTimeStamp = this.defectImageViewerSensor1.SelectedTimeStamp;
					this.SelectImagesByMachinePart();
				}
                else
                {
                    m_RejectImages.OnSensorViewer_ImageClick();
                }

                if (punchPanel_SingleSensorView.SelectedIndex != _SingleSensorView_RejectImages)
                {
                    //Suppress ConfigureSingleSensorView from running (twice) for this item change.
                    m_ctrSuspendConfigureSingleSensorView++;   
                    try
                    {
                        punchPanel_SingleSensorView.SelectedIndex = _SingleSensorView_RejectImages;
                    }
                    catch (Exception exc)
                    {
                        // The suppression counter is lowered before rethrowing so it stays
                        // balanced; when Handle returns false, execution falls through to the
                        // decrement below instead.
                        if (DefaultExceptionHandler.Handle(exc)) { m_ctrSuspendConfigureSingleSensorView--; throw; }
                    }
                    //Reset this suppression counter and trigger the event  handler manually 
                    m_ctrSuspendConfigureSingleSensorView--;

                    // Done by hand because the suppressed page change above did not run it.
                    this.ConfigureSingleSensorView(wasOnLastPageOfImages
                        ? ConfigureSensorViewCaller.RepaintThumbnails_SetContent
                        : ConfigureSensorViewCaller.RepaintThumbnails);
                }
				m_RejectImages.EndUpdate();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
		private void Event_ResetDisplay_Selected(object sender, System.EventArgs e)
		{
			try
			{
				// Clears the correlation selection, then calls the selection-changed handler
				// directly with placeholder arguments so the view is rebuilt without it.
				this.ResetCorrelationSelections();
				this.Event_SingleSensorView_SelectionChanged(new object(), new EventArgs());
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
        private void Event_defectImageViewerSensor1_ImageRepaint(object sender, System.EventArgs e)
        {
			try
			{
				// A repaint request passes true to the viewer update; opening a scroll passes
				// false.
				m_RejectImages.UpdateSensorDefectViewer(true);
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
        }
		private void Event_defectImageViewerSensor1_OpenScrolling(object sender, System.EventArgs e)
		{
			try
			{
				m_RejectImages.UpdateSensorDefectViewer(false);
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
		private void Event_defectImageViewerSensor1_CloseScrolling(object sender, System.EventArgs e)
		{
			try
			{
				m_RejectImages.UserHasReleasedThumbnail();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}
		}
        /// <see cref="Misc.Intellispec.ILaneGUI"/>
        public bool  GetSelectedDefectImage(out int partID, out Misc.Timing.TimeStampEx timeStamp, out int sensorIndex)
        {
 	        // When sensor images are not shown, the outputs are set to -1 and the invalid time
 	        // stamp, and the method reports false.
 	        if (m_RejectImages.ShowSensorImageAndResults)
            {
                return defectImageViewerSensor1.GetSelectedThumbnail(out partID, out timeStamp, out sensorIndex);
            }
            else
            {
                partID = -1;
                timeStamp = Misc.Timing.TimeStampEx.InvalidTimeStamp;
                sensorIndex = -1;
                return false;
            }
        }
        /// <summary>
		/// Recalculates the Single and lane detail graphs.
		/// </summary>
		public void UpdateDisplayedGraphs()
		{
			// Sensor graphs first, then lane graphs, both forced whatever their time-trend state.
			this.UpdateSensorDisplayData(true);
			this.UpdateLaneDisplayData(true);
		}
        
		/// <summary>
		/// Tabs of the all-sensors panel are: 0 trends, 1 reject images, then one per machine part
		/// from index 2, then inspections, statistics grid and percent defective. With 3 machine
		/// parts, index 4 gives machine part 2, and 5, 6 and 7 are inspections, statistics and
		/// percent defective; whether an index is a machine part is left to IsValid.
		/// </summary>
		private void UpdateAllSensorsViewDisplay(GraphUpdateMode mode)
		{
			int numberOfMachineParts = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfMachineParts;

			Misc.Intellispec.MPNormalIndex mp = (Misc.Intellispec.MPNormalIndex)(punchPanel_AllSensorsView.SelectedIndex - 2);
			
			bool update_SensorTrends = (punchPanel_AllSensorsView.SelectedIndex == 0);
			bool update_Rejects = (punchPanel_AllSensorsView.SelectedIndex == 1);
			bool update_MachinePart = (((Misc.Intellispec.MPIndex)mp).IsValid);
			bool update_Inspections = (punchPanel_AllSensorsView.SelectedIndex == numberOfMachineParts + 2); 
			bool update_StatisticsGrid = (punchPanel_AllSensorsView.SelectedIndex == numberOfMachineParts + 3);
			bool update_PercentDefective = (punchPanel_AllSensorsView.SelectedIndex == numberOfMachineParts + 4);
			// Only the statistics grid uses format; the trend and pareto updates below always pass
			// Content whatever mode is given.
			bool format = ((mode == GraphUpdateMode.Format) || (mode == GraphUpdateMode.FormatAndContent));

			// The reject-image tab is refreshed by the display timer through
			// UpdateSensorsRejectImages, not here.
			if (update_Rejects)
				return;

			if (update_SensorTrends)
			{
				m_Graphs.UpdateSensorTrendGraphs(m_SensorGraph, GraphUpdateMode.Content);
				return;
			}

			if (update_Inspections)
			{
				m_Graphs.UpdateSensorInspectionParetoCharts(m_SensorGraph, GraphUpdateMode.Content);
				return;
			}

			if (update_MachinePart)
			{
				m_Graphs.UpdateSensorCorrelationParetoCharts(this.m_SensorGraph, GraphUpdateMode.Content, ((Misc.Intellispec.MPIndex)mp).JoseIndex);
				return;
			}
			if (update_StatisticsGrid)
			{
				this.m_StatisticsGrid.UpdateSensorStatisticsGrids(m_SensorGrid, format);
				return;
			}
			if (update_PercentDefective)
			{
				// The percent-defective tab is not redrawn here.
				return;
			}
		}
		private void UpdateSensorDisplayData(bool MustUpdate)
		{
			if (Misc.Intellispec.ISpecProfiler.IsTiming)
			{
				Misc.Intellispec.ISpecProfiler.enterRegion(Misc.Intellispec.ProfRegion.Lane_UpdateSensorDisplayData);
			}
			// A time-trend graph on the trend tab is redrawn on every call; the other views only
			// when MustUpdate is true.
			bool isTimeTrend = false;
			if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs)
			{
				isTimeTrend = m_Graphs.IsSensorTimeTrend(m_ndxDisplayedSensor);
			}
			if ((MustUpdate) || (isTimeTrend))
			{
				if (m_ShowSensorInformation)
				{
					if (m_ShowSpecificSensor)
					{
						if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs)
						{
							// The trend graph is left alone while its scroll control is active.
							if (!this.graphScrollControlSensor1.IsActive)
							{
								m_Graphs.UpdateSensorTrendGraph(m_ndxDisplayedSensor, GraphUpdateMode.Content);
							}
						}
						else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
						{
							m_Graphs.UpdateSensorParetoChart(m_ndxDisplayedSensor, GraphUpdateMode.Format);
						}
						else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_SPCGraphs)
						{
                            // The SPC tab shows four charts, and all are redrawn for the displayed
                            // sensor.
                            m_SPC.UpdateSPCChart(graphControlSensor1, this.chartMenuSPCSource1, this.chartMenuSPCType1, this.chartMenuSPCSeries1, this.chartMenuSPCMachinePart1, this.graphScrollControlSPC1, out m_SPC1_DataElements, m_ndxDisplayedSensor, true);
                            m_SPC.UpdateSPCChart(graphControlSensor2, this.chartMenuSPCSource2, this.chartMenuSPCType2, this.chartMenuSPCSeries2, this.chartMenuSPCMachinePart2, this.graphScrollControlSPC2, out m_SPC2_DataElements, m_ndxDisplayedSensor, true);
                            m_SPC.UpdateSPCChart(graphControlSensor3, this.chartMenuSPCSource3, this.chartMenuSPCType3, this.chartMenuSPCSeries3, this.chartMenuSPCMachinePart3, this.graphScrollControlSPC3, out m_SPC3_DataElements, m_ndxDisplayedSensor, true);
                            m_SPC.UpdateSPCChart(graphControlSensor4, this.chartMenuSPCSource4, this.chartMenuSPCType4, this.chartMenuSPCSeries4, this.chartMenuSPCMachinePart4, this.graphScrollControlSPC4, out m_SPC4_DataElements, m_ndxDisplayedSensor, true);
        				}
						else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TimingTrend)
						{
							m_Graphs.UpdateSensorTimingTrendGraph(m_ndxDisplayedSensor, GraphUpdateMode.Content);
						}
						else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_StatisticsGrid)
						{
							// The statistics-grid tab also refreshes the sensor's defect viewer.
							m_StatisticsGrid.UpdateSensorStatisticsGrid(this.statisticsDataGridSensor1, m_ndxDisplayedSensor, false);
							this.m_RejectImages.UpdateSensorDefectViewer(false);
						}
                        else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_Inspections)
                        {
                            m_Graphs.UpdateSensorInspectionsChart(m_ndxDisplayedSensor, GraphUpdateMode.Content);
                        }
					}
					else
					{
						// Without a specific sensor the all-sensors panel is refreshed instead.
						UpdateAllSensorsViewDisplay(GraphUpdateMode.Content);
					}
				}
			} 
			if (Misc.Intellispec.ISpecProfiler.IsTiming)
			{
				Misc.Intellispec.ISpecProfiler.exitRegion(Misc.Intellispec.ProfRegion.Lane_UpdateSensorDisplayData);
			}
		}
		private void UpdateLaneDisplayData(bool MustUpdate)
		{
			if (Misc.Intellispec.ISpecProfiler.IsTiming)
			{
				Misc.Intellispec.ISpecProfiler.enterRegion(Misc.Intellispec.ProfRegion.Lane_UpdateLaneDisplayData);
			}
			// Each of the three lane panels checks its own time-trend state; only the top panel is
			// refreshed while sensor information is shown, the middle and bottom ones only when it
			// is hidden.
			bool topIsTimeTrend = false;
			bool middleIsTimeTrend = false;
			bool bottomIsTimeTrend = false;
			if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs)
			{
				topIsTimeTrend = m_Graphs.IsLaneTimeTrend(0);
			}
			if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs)
			{
				middleIsTimeTrend = m_Graphs.IsLaneTimeTrend(1);
			}
			if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs)
			{
				bottomIsTimeTrend = m_Graphs.IsLaneTimeTrend(2);
			}

			if ((MustUpdate) || (topIsTimeTrend))
			{
				if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs)
				{
					if (!this.graphScrollControlLane1.IsActive)
					{
						// Lane trend graphs are updated in Format mode, pareto charts in Content
						// mode.
						m_Graphs.UpdateLaneTrendGraph(0, GraphUpdateMode.Format);
					}
				}
				else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts)
				{
					m_Graphs.UpdateLaneParetoChart(0, GraphUpdateMode.Content);
				}
				else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
				{
					m_StatisticsGrid.UpdateLaneStatisticsGrid(0, false);
				}
			}
			if (!(m_ShowSensorInformation))
			{
				if ((MustUpdate) || (middleIsTimeTrend))
				{
					if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs)
					{
						if (!this.graphScrollControlLane2.IsActive)
						{
							m_Graphs.UpdateLaneTrendGraph(1, GraphUpdateMode.Format);
						}
					}
					else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts)
					{
						m_Graphs.UpdateLaneParetoChart(1, GraphUpdateMode.Content);
					}
					else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
					{
						this.m_StatisticsGrid.UpdateLaneStatisticsGrid(1, false);
					}
				}
				if ((MustUpdate) || (bottomIsTimeTrend))
				{
					if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs)
					{
						if (!this.graphScrollControlLane3.IsActive)
						{
							m_Graphs.UpdateLaneTrendGraph(2, GraphUpdateMode.Format);
						}
					}
					else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts)
					{
						m_Graphs.UpdateLaneParetoChart(2, GraphUpdateMode.Content);
					}
					else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
					{
						this.m_StatisticsGrid.UpdateLaneStatisticsGrid(2, false);
					}
				}
			} 
			if (Misc.Intellispec.ISpecProfiler.IsTiming)
			{
				Misc.Intellispec.ISpecProfiler.exitRegion(Misc.Intellispec.ProfRegion.Lane_UpdateLaneDisplayData);
			}
		}
		private void Event_timerSchedule_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Each tick checks whether a scheduled report is due and acts on it.
				m_Reports.CheckForScheduledReportsAndAct();
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc)) throw;
			}

		}

		private void SuspendDisplayUpdate(bool forceUpdate)
		{
			// Acts only when not already suspended, unless forced; it stops the display timer and
			// the lane thumbnails.
			if ((!m_suspendDisplayTimer) || (forceUpdate))
			{
				TraceLine(TracingFlags.Activation, "Suspend Display Update");
				m_suspendDisplayTimer = true;
					EnableDisplayTimer(false);
				RemoteClassLib.ImageCommands.Instance().SuspendLaneThumbnails();
			}
		}
		private void ResumeDisplayUpdate(bool forceUpdate)
		{
			if ((m_suspendDisplayTimer) || (forceUpdate))
			{
				TraceLine(TracingFlags.Activation, "Resume Display Update");
				
				// Restarts thumbnails, forces one full update, resets the counter to 0 so the next
				// refresh-rate test passes, runs one tick at once, then re-enables the timer.
				Lane_GUI_HeartbeatImages.Instance().RestartLaneThumbnails();

				m_forceDisplayUpdateOnce = true;
				m_UpdateCount = 0;
				m_suspendDisplayTimer = false;
				this.Event_timerDisplay_Tick();
					EnableDisplayTimer(true);
			}
		}

		/// <param name="enabled"></param>
		private void EnableDisplayTimer(bool enabled)
		{
			m_timerStateDisplay.IsEnabled = enabled;
		}
		private void Event_timerBackgroundRefresh_Tick()
		{
			DateTime start = DateTime.Now;
			// Skips while this timer is still busy or while editing.
			if (m_timerBackgroundRefresh.IsTimerInUse || m_bEditing)
				return;

			try
			{
				if (!m_bIODiagnostics)
					m_WalkBy.UpdateWalkByGraphics(this.ContainsFocus);
			}
			catch (Exception exc)
			{
				// An exception marks this timer as disabled by error and logs a warning; the done
				// event below is still set.
				m_timerBackgroundRefresh.IsDisabledByError = true;
				Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Background Timer update was disabled because of an exception: " + exc.Message));
				TraceLine_Forced(exc.Message);
			}
			m_timerBackgroundRefresh.TimerMethodDoneEvent.Set();
			m_timerBackgroundRefresh.AddMethodTime((int)((DateTime.Now - start).TotalMilliseconds), _IsOnline);
		}

		private void Event_timerDisplay_Tick()
		{
			// Returns at once, without signalling the done event, when a previous tick is still
			// running.
			if (m_timerStateDisplay.IsTimerInUse)
				return;

			try
			{
				DateTime start = DateTime.Now;
				using (TimerEntryState tes = new TimerEntryState(this, TimerEntryState.WhichTimer.Display))
				{
					// Within 5000 ms of going offline, or when forced, the display keeps updating
					// as if online: going offline at 120000 ms and ticking at 124000 gives 4000,
					// so the update happens.
					bool updateDisplayOnceWithinGoOffline = (m_stopwatch.ElapsedMilliseconds - m_goOfflineTime_ms <= 5000L) ||
							m_forceDisplayUpdateOnce;

                    FOD_OnDisplayTimerTick();

					//Time of day, date, update is not ever critical - will go into 'offline' mode Iff machine power off
					labelDateTime.Text = Misc.Text.TimeAndDate.Format(DateTime.Now);				
	
					// Make the alarm flash
					if (m_Alarms.IsInAlarm)
					{
						// While in alarm the state toggles every tick, which makes the lane button
						// flash.
						laneButton1.UpdateAlarmState(m_AlarmFlashState);
						m_AlarmFlashState = !m_AlarmFlashState;
					}
					else
					{
						m_AlarmFlashState = false;
						laneButton1.UpdateAlarmState(false);
					}

					bool showImage2 = m_Alarms.OnlyCountOnlyAlarmsRaised;

					// Opens or creates a named manual-reset event; WaitOne(0) only tests it
					// without blocking, and a signalled event hides the count-only alarm image.
					using (System.Threading.EventWaitHandle wh = new System.Threading.EventWaitHandle(false,
						 System.Threading.EventResetMode.ManualReset, "ISPEC-DisableCountOnlyIndicator"))
					{
						if (wh.WaitOne(0)) // if it is signaled.
						{
							showImage2 = false;
						}
					}
					this.pushButtonAlarms._ShowImage2 = showImage2;

					this.pPopupMenuAlarms.ShowImageMargin = showImage2;

					UpdatePartRateDisplay();
					if (_IsOnline) ShowLaneThumbnails();
					OptionalTestDelay();

					// All defect and graph updates are skipped for a gate leak detector lane.
					if(!isGateLeakDetectorLane())
					{
						// With a rate of 5, ticks 0, 5, 10 and so on refresh defects; while
						// editing or offline past the grace period only a forced update gets
						// through.
						int defectRefreshRate = LaneConfigurationLib.LaneConfiguration.Instance().DefectRefreshRate;

						// Update the images and values.
						// Don't refresh the defect images every time, but when we do we must
						// make sure that we get all the data again so that the displays
						// remain acurate as the production mode changes.
						if (((((m_UpdateCount % defectRefreshRate) == 0) && (!m_bEditing)) && 
							(this._IsOnline || updateDisplayOnceWithinGoOffline)) ||
							m_forceDisplayUpdateOnce)
						{
							m_RejectImages.ResetUpdate();
							m_RejectImages.GetLaneDefects();

							if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneRejectImages)
							{
								m_RejectImages.UpdateLaneDefects();
								m_RejectImages.UpdateLaneDefectViewer(false);
							}

							if (m_ShowSensorInformation)
							{
								if (m_ShowSpecificSensor)
								{
									if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages)
									{
										m_RejectImages.UpdateSensorDefectViewer(false);
										m_RejectImages.UpdateSensorSelection();
									}
								}
								else
								{
									// Index 1 of the all-sensors panel is the reject-image tab.
									bool update_SensorRejectImages = punchPanel_AllSensorsView.SelectedIndex == 1;

									if (update_SensorRejectImages)
									{
										m_RejectImages.UpdateSensorsRejectImages(m_SensorThumbnails, false);
									}
								}
							}
						}

						try
						{
							// Only update the graphs at the defect refresh rate.
							if (((m_UpdateCount % defectRefreshRate) == 0) || (m_forceDisplayUpdateOnce))
							{
								// Lane defects are read at the refresh rate here even when the
								// reject-image branch above was skipped for editing or being
								// offline.
								m_RejectImages.GetLaneDefects();
							}

							bool MustUpdate = this._IsOnline || updateDisplayOnceWithinGoOffline;
							if (!m_bEditing)
							{
								UpdateSensorDisplayData(MustUpdate);
								UpdateLaneDisplayData(MustUpdate);
							}
						}
						catch (MCError exc)
						{
							// An MCError disables the display timer by error but lets the rest of
							// the tick run; other exceptions reach the outer catch.
							m_timerStateDisplay.IsDisabledByError = true;
							Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Display Timer update was disabled because of an exception: " + exc.Message));
							TraceLine_Forced(exc.ErrorCode.ToString());
							TraceLine_Forced(exc.Message);
						}
					}

					try
					{
						bool MustUpdate = this._IsOnline || updateDisplayOnceWithinGoOffline;
						if (MustUpdate)
						{
							// Statistics are refreshed for every lane type, online or within the
							// offline grace period.
							UpdateStatisticsDisplay(false);
						}
					}
					catch (MCError exc)
					{
						m_timerStateDisplay.IsDisabledByError = true;
						Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Display Timer update was disabled because of an exception: " + exc.Message));
						TraceLine_Forced(exc.ErrorCode.ToString());
						TraceLine_Forced(exc.Message);
					}

					// The force flag is cleared only at the end, so a forced update covers exactly
					// one whole tick.
					m_UpdateCount++;
					m_forceDisplayUpdateOnce = false;
				}
				m_timerStateDisplay.AddMethodTime((int)((DateTime.Now - start).TotalMilliseconds), _IsOnline);
			}
			catch (Exception exc)
			{
				// The warning is logged only when IncrementErrorCount returns true.
				if (m_timerStateDisplay.IncrementErrorCount())
				{
					Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Display Timer update was disabled because of multiple exceptions. Last message: " + exc.Message));
				}
				if (DefaultExceptionHandler.Handle(exc))
					throw;
			}
			m_timerStateDisplay.TimerMethodDoneEvent.Set();
		}


		private void Event_timerUpdate_Tick()
		{
			if (m_timerStateUpdate.IsTimerInUse)
				return;

			try
			{
				DateTime start = DateTime.Now;
				using (TimerEntryState tes = new TimerEntryState(this, TimerEntryState.WhichTimer.Update))
				{
					// (under Mono the named event is not shared between processes: System_Overview's LaneRemote.SetSystemStartupComplete says it too)
					if (GlobalSettings.IsLaneOnly || m_whSystemOverviewStartupComplete.WaitOne(0) || Misc.Intellispec.Startup.StartupInfo.Instance()._SystemStartupComplete)
					{
						// If this lane is the active one and the display timer is stopped, it is
						// resumed; otherwise the lane becomes active when its main window is on
						// top, and its display is suspended when it is not.
						if (GlobalSettings.ActiveLaneID == GlobalSettings.LaneID)
						{
							if (!m_timerStateDisplay.IsEnabled)
							{
								ResumeDisplayUpdate(true);
							}
						}
						else
						{
							bool topMost = Misc.Win32.Kernel32Dll.MainWindowIsOnTop();
							if (topMost)
							{
								TraceLine(TracingFlags.Activation, "Main Window is now on top - make active lane");
								SystemRemoteProxy.LaneWasActivated();
								GlobalSettings.ActiveLaneID = GlobalSettings.LaneID;
							}
							else
							{
								if (m_timerStateDisplay.IsEnabled)
								{
									SuspendDisplayUpdate(true);
								}
							}
						}
					}
					// The countdown stops at 0; offline, CompleteAllParts is sent only on the tick
					// where it reaches 2, so a count of 5 completes parts on the third tick.
					m_OfflineTimeoutCount--;

					if (m_OfflineTimeoutCount < 0)
						m_OfflineTimeoutCount = 0;

					if ((!this._IsOnline) && (m_OfflineTimeoutCount == 2))
					{
						RemoteClassLib.RemoteCommands.Instance().CompleteAllParts();
					}

					Lane_GUI_Alarms.Instance().TimerUpdate();
					// Lighting is adjusted only online, unless it is held off, and pending
					// lighting changes are saved on every online tick.
					if (this._IsOnline)
					{
						if (!Lane_GUI_LightMeter.LightingAdjuster.Instance().GetHoldoffProcessingLighting())
						{
							Lane_GUI_LightMeter.LightingAdjuster.Instance().TriggerAdjustLighting();
						}
						InspectionManagerLib.InspectionManager.Instance()._AutoLightingSaver.SavePendingLighting();
					}
				}
				m_timerStateUpdate.AddMethodTime((int)((DateTime.Now - start).TotalMilliseconds), _IsOnline);
			}
			catch (Exception exc)
			{
				if (m_timerStateUpdate.IncrementErrorCount())
				{
					Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Update Timer update was disabled because of multiple exceptions. Last message: " + exc.Message));
				}
				if (DefaultExceptionHandler.Handle(exc))
					throw;
			}

			m_timerStateUpdate.TimerMethodDoneEvent.Set();
		}


	}
}

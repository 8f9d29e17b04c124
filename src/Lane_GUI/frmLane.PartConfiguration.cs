/*
 * Part of the lane form that reacts to a change of the current part program.
 * UpdatePartConfiguration first pushes cost per part and the diverter product number, then drives
 * each configured servo to the matching setpoint in the part program. It then reloads graphs,
 * walk-by groups, statistics and menus, and re-registers SPC measurements with StatisticsCommands.
 * UpdatePartProgramMeasureInspections keeps the last forwarded measurement list in
 * _RetroSpecPlottedInspections and compares each new list against it to decide what to redraw. A
 * negative m_ndxDisplayedSensor means no single sensor is shown, and the sensor-specific menus and
 * graphs are then skipped.
 */
using System;
using ChromaPulseLib;
using System.Collections.Generic;
using System.Windows.Forms;
using PopupDialogLib;
using ModelViewLib;
using OverviewControlsLib;
using RemoteClassLib;
using InspectionManagerLib;
using Misc;
using Misc.Collections;
using LaneConfigurationLib;
using Misc.Intellispec;
using Selmerix.Localization;
using PermissionsLib;
using Misc.Exceptions;
using BackgroundProgressHandling;
using SupportPackaging;


namespace Lane_GUI
{
	public partial class frmLane : System.Windows.Forms.Form, IView, IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
	{
		#region Form Internal Functions

		/// <summary>
		/// Compares the current SPC measurements with the snapshot from the previous call and
		/// refreshes only what changed. Example: previous {A, B} and new {B, C} give one added and
		/// one removed, so the registered set counts as changed.
		/// </summary>
		private void UpdatePartProgramMeasureInspections()
		{
			var im = InspectionManager.Instance();
			var newInspections = im.GetSPCMeasurements(false);
			var prevInspections = _RetroSpecPlottedInspections;
			// These lookups rely on SPCMeasurement equality and hashing. The counts below only
			// need to be greater than zero, so duplicates in a list do no harm.
			var newInspectionsLookup = new HashSet<SPCMeasurement>(newInspections);
			var prevInspectionsLookup = new HashSet<SPCMeasurement>(prevInspections);

			bool changeInRegisteredMeasurements = false;
			bool changeInVisibleData = false;

			int numberOfAddeds = 0;
			foreach (var newInspection in newInspections) {
				if (!prevInspectionsLookup.Contains(newInspection))
					++numberOfAddeds;
			}
			int numberOfRemoveds = 0;
			foreach (var prevInspection in prevInspections) {
				if (!newInspectionsLookup.Contains(prevInspection))
					++numberOfRemoveds;
			}
			// Membership is the only test here. A change in order or in duplicate count leaves
			// this flag false.
			changeInRegisteredMeasurements = numberOfAddeds > 0 || numberOfRemoveds > 0;
			{
				// With the same membership, a measurement whose FullDisplayName differs from its
				// previous equal counterpart still calls for a graph redraw, though not a
				// re-registration.
				changeInVisibleData = changeInRegisteredMeasurements;
				if (!changeInVisibleData) {
					foreach (var newInspection in newInspectionsLookup){
						var ndx = prevInspections.IndexOf(newInspection);
						if (ndx < 0)
							changeInVisibleData = true;
						else{
							var prevCt = prevInspections[ndx];
							if (prevCt.FullDisplayName != newInspection.FullDisplayName)
								changeInVisibleData = true;
						}
						if (changeInVisibleData)
							break;
					}
				}
				// This list, fetched with argument true, is sent to the statistics server on every
				// call, whether or not a change was found above.
				var inspectionsWithXAxisValues = im.GetSPCMeasurements(true);

				StatisticsCommands.SPCRequestFilter statsListOfMeasurementIDsToSendToReceiver = new StatisticsCommands.SPCRequestFilter();

				foreach (SPCMeasurement inspection in inspectionsWithXAxisValues){
					statsListOfMeasurementIDsToSendToReceiver.Add(inspection.MeasurementID);
				}
				//begin forwarding all newly registered inspections to the SPC-data-reporting server.



                StatisticsCommands.Instance().ChangeSetOfRegisteredMeasurements(statsListOfMeasurementIDsToSendToReceiver);


				// prevInspections refers to this same list, so it can only be cleared after all
				// comparisons are done. The snapshot is replaced only when membership changed, and
				// it is the baseline for the next call.
				if (changeInRegisteredMeasurements){
					//we just forwarded the entire list to the SPC-data-receiving server.
					//Record that this was the last set of measurements we forwarded to the reciever.
					//2014-05-26 _RetroSpecPlottedInspections is now a Measurement-Info list.
					_RetroSpecPlottedInspections.Clear();
					_RetroSpecPlottedInspections.AddRange(newInspections);
				}
				if (changeInVisibleData){
					UpdateSPCGraphs();

				}
				// The sensor selection panel depends on which measurements exist, not on their
				// names, so it is rebuilt only for membership changes.
				if (changeInRegisteredMeasurements){
					SetupSensorSelectionPanel(m_ndxDisplayedSensor);

				}
				// Only the menus of whichever page each panel shows are rebuilt. The lane panels
				// map to indices 0, 1 and 2 (top, middle, bottom).
				if(changeInVisibleData || changeInRegisteredMeasurements){
					if (m_ndxDisplayedSensor >= 0){
						if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs) {
							m_Graphs.RebuildSensorTrendMenus(m_ndxDisplayedSensor);
						}
						if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts) {
							m_Graphs.RebuildSensorCorrelationMenus(m_ndxDisplayedSensor);
						}
					}

					if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs) {
                        m_Graphs.RebuildLaneTrendMenus(0);
					} else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts) {
                        m_Graphs.RebuildLaneCorrelationMenus(0);
					}
					if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs) {
                        m_Graphs.RebuildLaneTrendMenus(1);
					} else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts) {
                        m_Graphs.RebuildLaneCorrelationMenus(1);
					}
					if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs) {
                        m_Graphs.RebuildLaneTrendMenus(2);
					} else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts) {
                        m_Graphs.RebuildLaneCorrelationMenus(2);
					}
				}
			}
		}

		/// <summary>
		/// Four SPC chart slots each have a source, type and series menu, a series label and a
		/// machine-part menu. Slot 1 maps to array index 0, and so on.
		/// </summary>
		private void UpdateSPCGraphs()
        {
			OverviewControlsLib.ChartMenu[] menusSource = {chartMenuSPCSource1, chartMenuSPCSource2, chartMenuSPCSource3, chartMenuSPCSource4};
            bool[] buildGraph = new bool[menusSource.Length];
            // RebuildSPCMenus reports per slot whether its graph should be built. The results
            // drive the RaiseMenuSelected loop at the end.
            buildGraph[0] = m_SPC.RebuildSPCMenus(chartMenuSPCSource1, chartMenuSPCType1, chartMenuSPCSeries1, labelSPCSeries1, chartMenuSPCMachinePart1, m_ndxDisplayedSensor);
            buildGraph[1] = m_SPC.RebuildSPCMenus(chartMenuSPCSource2, chartMenuSPCType2, chartMenuSPCSeries2, labelSPCSeries2, chartMenuSPCMachinePart2, m_ndxDisplayedSensor);
            buildGraph[2] = m_SPC.RebuildSPCMenus(chartMenuSPCSource3, chartMenuSPCType3, chartMenuSPCSeries3, labelSPCSeries3, chartMenuSPCMachinePart3, m_ndxDisplayedSensor);
            buildGraph[3] = m_SPC.RebuildSPCMenus(chartMenuSPCSource4, chartMenuSPCType4, chartMenuSPCSeries4, labelSPCSeries4, chartMenuSPCMachinePart4, m_ndxDisplayedSensor);

            // The saved graph type is selected before the series menu is rebuilt, because
            // RebuildSPCSeriesMenu receives the type menu.
            chartMenuSPCType1.SelectedMenuItem = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType1;
            chartMenuSPCType2.SelectedMenuItem = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType2;
            chartMenuSPCType3.SelectedMenuItem = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType3;
            chartMenuSPCType4.SelectedMenuItem = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType4;

            m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType1, chartMenuSPCSeries1, labelSPCSeries1, chartMenuSPCMachinePart1);
            m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType2, chartMenuSPCSeries2, labelSPCSeries2, chartMenuSPCMachinePart2);
            m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType3, chartMenuSPCSeries3, labelSPCSeries3, chartMenuSPCMachinePart3);
            m_SPC.RebuildSPCSeriesMenu(chartMenuSPCType4, chartMenuSPCSeries4, labelSPCSeries4, chartMenuSPCMachinePart4);

            // After the series menus are rebuilt, the saved type and series selections from
            // LaneConfiguration are applied again through the item indices.
            chartMenuSPCType1.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType1;
            chartMenuSPCType2.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType2;
            chartMenuSPCType3.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType3;
            chartMenuSPCType4.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCGraphType4;

            chartMenuSPCSeries1.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow1;
            chartMenuSPCSeries2.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow2;
            chartMenuSPCSeries3.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow3;
            chartMenuSPCSeries4.Items._SelectedIndex = LaneConfigurationLib.LaneConfiguration.Instance().SPCSeriesShow4;

            // Source menus are re-raised only for slots whose rebuild returned true. This happens
            // only when a sensor is displayed and the single-sensor view is on the SPC graphs
            // page.
            for (int i = 0; i < buildGraph.Length; ++i)
            {
                if (buildGraph[i])
                {
                    if ((m_ndxDisplayedSensor >= 0) && (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_SPCGraphs))
                    {
                        menusSource[i].RaiseMenuSelected();
                    }
                }
            }
		}

        /// <summary>
        /// Copies samples per point and the every-Nth-part sampling rate from LaneConfiguration to
        /// StatisticsCommands, then reconfigures report statistics.
        /// </summary>
        private void OnSPCConfigurationChanged()
        {
            StatisticsCommands.Instance().SetSamplesPerPoint(LaneConfigurationLib.LaneConfiguration.Instance().SamplesPerPoint);
            StatisticsCommands.Instance().SetSampleEveryNthPart(LaneConfigurationLib.LaneConfiguration.Instance().SampleEveryNthPart);
			Lane_GUI_Reports.SPC_ConfigureStatistics();
        }
		public void UpdateWalkByGroups()
        {
			m_WalkBy.UpdateWalkByGroups();
		}
        /// <summary>
        /// Reads the group count from the walk-by helper's first lane graphic.
        /// </summary>
        public int GetNumberOfGroups()
        {
			return m_WalkBy._WalkByGraphicLane1.NumberOfGroups;
        }

		/// <summary>
		/// Runs after the part program changes; startupInitialization only suppresses the alarm
		/// ChangePart call. The servo section needs a current part program, while the display
		/// refresh after it runs either way.
		/// </summary>
		private void UpdatePartConfiguration(bool startupInitialization)
		{
			if(InspectionManager.Instance()._CurrentPartProgram != null)
			{
				StatisticsCommands.Instance().SetCostPerPart(InspectionManager.Instance()._CurrentPartProgram._CostPerPart);
				DiverterConfiguration config = LaneConfiguration.Instance().Diverter;
				//Passing the Diverter Product Number from PP top Diverter and Overview Screens 
				if (config.IsInstalled && config.Type == DiverterType.RainbowServo)
				{
					// Only product numbers 1 through 12 are passed on. A value such as 0 or 13
					// leaves the diverter product unchanged, with no message.
					int nextProductNumber = InspectionManager.Instance()._CurrentPartProgram._Diverter.CurrentProduct.Number;
					// make sure the number is valid and then take action
					if ((1 <= nextProductNumber) && (nextProductNumber <= 12))
					{
						FormDiverterInterface.SetCurrentProductNumber ( nextProductNumber );
					}
				}// End of If Condition for Diverter with Product Number Change
				UInt32 fanucGateway = LaneConfigurationLib.LaneConfiguration.Instance().Gateway_IPAddress;
				int numberOfFanucs = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfServos;
				// Servos are handled only when a gateway address is set and at least one servo is
				// configured. A single ServoDevice connection serves all servos and is disposed by
				// the using block.
				if ((fanucGateway != 0) && (numberOfFanucs > 0))
				{
					using (ServoDevice servoDriver = new ServoDevice())
					{
						bool success = servoDriver.Connect(fanucGateway);
						if (success)
						{
							bool partProgramWasChanged = false;
							InspectionPartProgram partProgram = InspectionManager.Instance()._CurrentPartProgram;
							for (int i = 0; i < numberOfFanucs; ++i)
							{
								// Servo configurations are indexed 0 to NumberOfServos - 1, and
								// each is matched to a part-program setpoint by name.
								ServoConfiguration fanucConfig = LaneConfigurationLib.LaneConfiguration.Instance().Servo[i];
								string setpointName = fanucConfig.Name;
								// A servo with no name is skipped entirely: it is neither driven
								// nor given a placeholder setpoint.
								if (!string.IsNullOrEmpty(setpointName))
								{
									bool foundSetpoint = false;
									// The first setpoint with a matching name is used, and the
									// break stops the search.
									foreach (Setpoint sp in partProgram._Setpoints)
									{
										if(sp.Name == setpointName)
										{
											int temporaryReading;
											// A valid setpoint must parse as an int. A value like
											// "12.5" is reported, reset to "0" and marked invalid,
											// so the check below skips driving, and the program is
											// flagged for saving.
											if(sp.IsValid && !int.TryParse(sp.Value, out temporaryReading))
											{
												ReportServoError(Msg.S(Str.Invalid_position_value_R0_of_servo_R1_found_in_the_current_part_program_.Servo, sp.LocalizedValue, fanucConfig.DisplayedName));
												sp.Value = "0";
												sp.IsValid = false;
												partProgramWasChanged = true;
											}
											if(sp.IsValid)
											{
												MsgS msg = Msg.S(Str.Driving_servo_R0_to_position_R1_.Dflt, fanucConfig.DisplayedName, sp.LocalizedValue);
												TraceLine(msg.ToEnglishString());
												// Communication settings are per servo, so they are
												// reloaded on the shared driver before each drive.
												servoDriver.CommGateway = fanucConfig.CommGateway;
												servoDriver.CommCircuit = fanucConfig.CommCircuit;
												servoDriver.CommSettings = fanucConfig.CommSettings;
												servoDriver.Driver = fanucConfig.Driver;
												servoDriver.Address1 = fanucConfig.Address1;
												servoDriver.Address2 = fanucConfig.Address2;

												// If the emergency stop can't be cleared, this servo
												// is skipped. Setting foundSetpoint keeps a
												// placeholder from being added, and the outer loop
												// moves on to the next servo.
												bool readyToDrive = ClearEmergencyStop(fanucConfig, servoDriver);

												if (!readyToDrive){
													foundSetpoint = true;
													break;
												}

												// A non-modal progress box stays visible while the
												// servo prepares and drives, and is closed
												// afterwards.
												PMessageBoxNonModal progressMessage = new PMessageBoxNonModal();
												progressMessage.SetPreferredTopOffset(50);
#pragma warning disable PossiblyMisusedParamValue
												progressMessage.Show(msg, Msg.F(Str.Please_Wait_.Dflt), MessageBoxIcon.Asterisk);
#pragma warning restore PossiblyMisusedParamValue
												readyToDrive = servoDriver.PrepareToDrive();
												if (readyToDrive)
												{
                                                    if(!servoDriver.DriveToSetpoint(sp.Value))
													{
														ReportServoError(Msg.S(Str.Could_not_drive_servo_to_position_R0_.Dflt, sp.LocalizedValue), fanucConfig, servoDriver);
													}
												}
												else
												{
													ReportServoError(Msg.S(Str.Could_not_prepare_to_drive_servo_.Dflt), fanucConfig, servoDriver);
												}

												progressMessage.Close();
											}
											// Invalid setpoints also count as found, so they are
											// not duplicated by the placeholder step.
											foundSetpoint = true;
											break;
										}// End of If Condition for setpoint.Name
									} // End of foreach
									// No setpoint has this servo's name, so an invalid placeholder
									// with value "0" is added. The servo isn't driven this time.
									if(!foundSetpoint)
									{
										Setpoint tempSetpoint = new Setpoint();
										tempSetpoint.Name = setpointName;
										tempSetpoint.Value = "0";
										tempSetpoint.IsValid = false;
										partProgram._Setpoints.Add(tempSetpoint);
										partProgramWasChanged = true;
									}// End of If Condition for foundsetpoint - is false
								}//End of If Condition for is Empty setpoint Name
							}// End of for - numberOfFanucs

							// The part program is saved once, after all servos, and only if a
							// setpoint was reset or added.
							if (partProgramWasChanged == true){
								InspectionManager.Instance().SaveCurrentPart();
							}
						}// End of If Condition for sp Success
						else{
							// If the connection fails, one error is reported and no servo is
							// driven or given a placeholder.
							ReportServoError(Msg.F(Str.Communication_Failure.Device));
						}
					}// End of Using Servo Device
				}// End of If Condition for Fanuc
			}// End of If Condition for Inspection Partprogram Instance

            
			// The display refresh runs even when no part program is loaded.
			m_Graphs.LoadAllChartInspections();

			m_WalkBy.Setup();
			m_WalkBy.UpdateWalkByGroups();

			// The group count is read only after the walk-by groups have been updated above, so
			// graphs and the statistics grid get the new count.
			m_Graphs._NumberOfGroups = walkByGraphicLane1.NumberOfGroups;
			m_StatisticsGrid._NumberOfGroups = walkByGraphicLane1.NumberOfGroups;

			UpdateLaneMenus();

            UpdateAllDefectImageDisplays();
			UpdateStatisticsDisplay(false);

            //Called only outside of startup,
            //to avoid excessive invocation of ChangePart when GUI has just been launched.
			if (!startupInitialization){
				m_Alarms.ChangePart();
			}

			// The single-sensor menus are rebuilt when one sensor is shown; otherwise the
			// all-sensors view is reformatted.
			if(m_ShowSpecificSensor)
			{
				UpdateSensorMenus();
			}
            else
            {
                UpdateAllSensorsViewDisplay(GraphUpdateMode.Format);
            }

			tsmiAdvancedEditLighting.Enabled = InspectionManager.Instance()._CurrentPartProgram != null;
			tsmiBasicEditLighting.Enabled = InspectionManager.Instance()._CurrentPartProgram != null && AnyCameras();
			tsmiSensorAdvancedAdjustLighting.Enabled = InspectionManager.Instance()._CurrentPartProgram != null && AnyCameras();
			{
                UserPermissions userPermissions = new UserPermissions(CurrentUser._User, Permissions.Instance());
				// Image analysis needs the manual pixel operations permission, the lane being
				// offline and at least one camera.
				tsmiSensorImageAnalysis.Enabled = userPermissions.HasPermission(Permission.manual_pixel_operations) && !_IsOnline && AnyCameras();
				tsmiSensorBasicAdjustLighting.Enabled = InspectionManager.Instance()._CurrentPartProgram != null;

				m_LanePartProgramChangeEvent.Set();
				
				// SPC re-registration comes after graph loading and is followed by pushing the SPC
				// sampling settings.
				UpdatePartProgramMeasureInspections();

                this.OnSPCConfigurationChanged();
			}
		}

		/// <summary>
		/// Rebuilds the menus of whichever page the single-sensor view shows, then redraws the
		/// sensor graph. It returns at once when no sensor is displayed.
		/// </summary>
		private void UpdateSensorMenus()
		{
			if (m_ndxDisplayedSensor < 0)
				return;
			m_Graphs.LoadAllChartInspections();

            //Hard-coded graph types
			if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs) {
                m_Graphs.RebuildSensorTrendMenus(m_ndxDisplayedSensor);
			}
			if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts) {
                m_Graphs.RebuildSensorCorrelationMenus(m_ndxDisplayedSensor);
			} 
			else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TimingTrend) {
                m_Graphs.RebuildSensorTimingTrendMenus(m_ndxDisplayedSensor);
			} 
			else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_StatisticsGrid) {
                m_StatisticsGrid.UpdateSensorStatisticsGrid(statisticsDataGridSensor1, m_ndxDisplayedSensor, true);
			}

			UpdateSensorGraph();
		}

        /// <summary>
        /// For each of the three lane detail panels (0 top, 1 middle, 2 bottom), rebuilds the menus
        /// of the selected page and redraws it in Format mode, then lays out the form again.
        /// </summary>
        private void UpdateLaneMenus()
        {
            if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs){
                m_Graphs.RebuildLaneTrendMenus(0);
                m_Graphs.UpdateLaneTrendGraph(0, GraphUpdateMode.Format);
            } 
            else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts) {
                m_Graphs.RebuildLaneCorrelationMenus(0);
                m_Graphs.UpdateLaneParetoChart(0, GraphUpdateMode.Format);
            } 
            else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid) {
                m_StatisticsGrid.RebuildLaneStatisticsMenus(0);
                m_StatisticsGrid.UpdateLaneStatisticsGrid(0, true);
            }
            if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs){
                m_Graphs.RebuildLaneTrendMenus(1);
                m_Graphs.UpdateLaneTrendGraph(1, GraphUpdateMode.Format);
            } 
            else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts) {
                m_Graphs.RebuildLaneCorrelationMenus(1);
                m_Graphs.UpdateLaneParetoChart(1, GraphUpdateMode.Format);
            } 
            else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid) {
                m_StatisticsGrid.RebuildLaneStatisticsMenus(1);
                m_StatisticsGrid.UpdateLaneStatisticsGrid(1, true);
            }
            if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs){
                m_Graphs.RebuildLaneTrendMenus(2);
                m_Graphs.UpdateLaneTrendGraph(2, GraphUpdateMode.Format);
            } 
            else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts) {
                m_Graphs.RebuildLaneCorrelationMenus(2);
                m_Graphs.UpdateLaneParetoChart(2, GraphUpdateMode.Format);
            } 
            else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid) {
                m_StatisticsGrid.RebuildLaneStatisticsMenus(2);
                m_StatisticsGrid.UpdateLaneStatisticsGrid(2, true);
            }
            DoLayout();
        }

		/// <summary>
		/// Called from another thread, it re-posts itself to the UI thread with BeginInvoke and
		/// returns without waiting for the notification.
		/// </summary>
		internal void TriggerPermissionsUpdateEvent()
		{
			if (InvokeRequired) {
				BeginInvoke(new Action(TriggerPermissionsUpdateEvent));
				return;
			}
			PermissionsState.Instance().TriggerNotifyAll();
		}

		/// <summary>
		/// Exceptions from UpdatePermissions go to DefaultExceptionHandler and are rethrown only
		/// when Handle returns true.
		/// </summary>
		private void Event_PermissionsChanged(object sender, EventArgs e)
		{
			try {
				UpdatePermissions();
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

        /// <summary>
        /// Returns true when every mass sensor reports calibrated, including when there are no mass
        /// sensors. The loop keeps going after a failure, but the result stays false.
        /// </summary>
        private bool allMassSensorsAreCalibrated()
        {
            bool cals_are_good = true;
            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; ++i)
                if (IsMass(i) && !LaneConfiguration.Instance().SensorConfiguration[i].massSensorCalibration._calibrated) { cals_are_good = false; }
            return cals_are_good;
        }

        private bool IsDualSnapSensors()
        {
            // Series versions below V5_7 always report false without looking at the sensors.
            // Otherwise any single dual-snap sensor makes the result true.
            if (SeriesVersion.Version < SeriesVersion.V5_7) return false;
            bool dualsnapexists = false;
            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; ++i)
                if (IsDualSnap(i)) { dualsnapexists = true; }
            return dualsnapexists;
        }

        #endregion Internal Functions
    }
}

/*
 * Handles the lane form's strip of sensor buttons and the menu items for a single sensor. A left
 * click on a sensor button toggles between the all-sensors overview and the single-sensor view,
 * and any other button opens a scalar or image popup menu. The index of the clicked button,
 * m_ndxSensorLastClicked, is shared state that each menu-item handler reads to know which sensor
 * to act on. The menu handlers open modal forms, some only while they hold an edit-session lock,
 * and then clear defect images so the display repaints. The scroll buttons move
 * m_SensorPanelScrollPosition between 0 and NumberOfSensors - 4. The selection handlers wrap each
 * sub-view change in OnViewChanging/OnViewChanged calls and in reject-image BeginUpdate/EndUpdate
 * batches.
 */
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Collections;
using Misc.Exceptions;
using Misc.File;
using Misc.Intellispec;
using Misc.Timing;
using ModelViewLib;
using OverviewControlsLib;
using PermissionsLib;
using PopupDialogLib;
using Selmerix.Localization;
using RemoteClassLib;
using TreeViewLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Lane_GUI
{
	public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI
	{
		/// <summary>
		/// Matches the sender against each sensor button by reference and records its index in
		/// m_ndxSensorLastClicked; if nothing matches, the previous index is kept. While m_bEditing
		/// is true, recording the index is all the click does.
		/// </summary>
		private void Event_SensorButton_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				// This reset and the one after the try/catch bracket the click, so the second also
				// runs after a swallowed exception; the early return for gate leak detector lanes
				// leaves before the second reset.
				m_RejectImages.ResetUpdate();
				if (isGateLeakDetectorLane())
				{
					TraceLine(TracingFlags.Chroma, "Skipping Event_SensorButton_MouseClick");
					return;
				}
				for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
				{
					if (ReferenceEquals(sender, m_SensorButton[i]))
						m_ndxSensorLastClicked = i;
				}
				if (m_bEditing == false)
				{
					if (e.Button == MouseButtons.Left)
					{
						if (ISpecProfiler.IsTiming)
							ISpecProfiler.enterRegion(ProfRegion.Event_SensorButtonMouseClick);

						m_RejectImages.BeginUpdate();

						// When a single sensor is already shown, a left click on any button
						// returns to the overview, sets the displayed index to -1 and stops
						// freeze-on-defect if it is running.
						if (m_ShowSpecificSensor)
						{
							ReturnFromSensorView();
							m_ShowSpecificSensor = false;

                            TraceLine("Event_SensorButton_MouseClick() - Setting m_ndxDisplayedSensor == -1");

                            m_ndxDisplayedSensor = -1;

                            if (_FODSensorActive)
							{
								ImageCommands.Instance().StopSensorFreezeOnDefect();
								// Clearing the flag after stopping means a later click does not
								// call StopSensorFreezeOnDefect a second time.
								_FODSensorActive = false;
							}
						}
						else
						{
                            // Fetches the clicked sensor's latest defect inspection and timestamp,
                            // narrows the reject-image selection to them and reruns inspections
                            // before OpenSensorView, so the view opens on that sensor's data.
                            int inspection;
                            TimeStampEx timeStamp;
                            m_RejectImages.QuerySensorDefects(m_ndxSensorLastClicked, out inspection, out timeStamp);
							m_RejectImages.SetSelectionOnly(m_ndxSensorLastClicked, timeStamp, inspection);
							m_RejectImages.RunInspections();

							defectImageViewerSensor1.SelectedSensor = m_ndxSensorLastClicked;

							// Mass, SIM, FhXRay and FHCPHF sensors are all treated as mass
							// (scalar) sensors; the same four-way test picks the scalar popup menu
							// for the other buttons.
							bool isMass = IsMass(m_ndxSensorLastClicked) || IsSIM(m_ndxSensorLastClicked) || IsFhXRay(m_ndxSensorLastClicked) || IsFHCPHF(m_ndxSensorLastClicked);
							defectImageViewerSensor1.SetSensorIsMass(m_ndxSensorLastClicked, isMass);

							OpenSensorView(m_ndxSensorLastClicked);

							// The range check keeps Invalidate from indexing outside
							// m_SensorButton.
							if (m_ndxSensorLastClicked >= 0 &&
									m_ndxSensorLastClicked < m_SensorButton.Length)
								m_SensorButton[m_ndxSensorLastClicked].Invalidate();
						}

						// Runs on both branches, so all four sensor graphs switch to a single
						// limit exactly when the clicked sensor is a nylon sensor, even when
						// returning to the overview.
						bool NylonSensor = IsNylonSensor(m_ndxSensorLastClicked);
						graphControlSensor1.SingleLimit = NylonSensor;
						graphControlSensor2.SingleLimit = NylonSensor;
						graphControlSensor3.SingleLimit = NylonSensor;
						graphControlSensor4.SingleLimit = NylonSensor;

						raisedPanelSensorImage.Invalidate();
						treeViewPartProgram.Invalidate();
						m_btnTreeView_ViewMode.Invalidate();
						defectImageViewerSensor1.Invalidate();
						imageBoxSensorImage.Invalidate();
						massProfileBox.Invalidate();

						// Update forces the invalidated controls to repaint at once, before
						// EndUpdate closes the reject-image batch opened by BeginUpdate above.
						Update();
						m_RejectImages.EndUpdate();

						if (ISpecProfiler.IsTiming)
							ISpecProfiler.exitRegion(ProfRegion.Event_SensorButtonMouseClick);
					}
					else
					{
						// Camera focus is enabled only if the sensor has focus, aperture or Z-axis
						// control, the traffic light reports online, and the current user holds
						// the live-sensor-image permission; the user is built under
						// Permissions.InstanceLock.
						lock (PermissionsLib.Permissions.InstanceLock)
						{
							UserPermissions currentUser = new UserPermissions(CurrentUser._User, Permissions.Instance());
							tsmiSensorCameraFocus.Enabled = (LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked].HasFocusControl || LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked].HasApertureControl || LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked].HasZaxisControl)
								&& (trafficLight1.OnLineState == OnlineState.OnLine)
								&& (currentUser.HasPermission(Permission.CameraSystem_LiveSensorImage) == true)
								&& m_bEditing == false;
						}

						PPopupMenu pPopupMenu;
						if (IsMass(m_ndxSensorLastClicked) || IsSIM(m_ndxSensorLastClicked) || IsFhXRay(m_ndxSensorLastClicked) || IsFHCPHF(m_ndxSensorLastClicked))
							pPopupMenu = pPopupMenuScalarSensor;
						else
							pPopupMenu = pPopupMenuImageSensor;
						// The tag carries the sensor ID so the handlers of the menu's items can
						// tell which sensor the menu was opened for; the menu appears at the click
						// point relative to the button.
						pPopupMenu.Tag = new SensorPopupMenuTag()
						{
							_SensorID = InspectionManagerLib.SensorID.FromIndex(m_ndxSensorLastClicked)
						};
						pPopupMenu.Show(m_SensorButton[m_ndxSensorLastClicked], new Point(e.X, e.Y));
					}

				}
			}
			catch (Exception e2)
			{
				// The exception is rethrown only when DefaultExceptionHandler.Handle returns true;
				// otherwise it is swallowed and the handler goes on. Every handler below uses the
				// same pattern.
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
			m_RejectImages.ResetUpdate();
		}

		private void Event_tsmiSensorOfflineImaging_Click(object sender, EventArgs e)
		{
			try
			{
				// The using block disposes the form once the modal dialog closes.
				using (frmOfflineImaging form = new frmOfflineImaging(m_ndxSensorLastClicked))
					ShowModalForm(form);
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_tsmiMassSensorCalibration_Click(object sender, EventArgs e)
		{
			try
			{

                // The calibration wizard runs only if CheckMassLighting passes for this sensor and
                // an edit-session lock is obtained; when TryLockEditSession yields null, nothing
                // opens and nothing is cleared.
                if (CheckMassLighting(m_ndxSensorLastClicked, true))
				{
					bool bDataLoaded = false;
					using (var editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.MassCalibration))
					{
						if (editLock != null)
						{
							using (frmMassCalibrationWizard form = new frmMassCalibrationWizard(editLock, m_ndxSensorLastClicked))
								ShowModalForm(form);
							// Set whenever the wizard was shown, whatever its dialog result; the
							// lock is released when the using block ends, before the
							// plot-standards form opens.
							bDataLoaded = true;
						}
					}
					if (bDataLoaded)
					{
						InternalClearDefectImages(); // This is here because the edit lock blocked SPC data repaints that should have occurred during the wizard
						using (frmPlotStandards form = new frmPlotStandards(m_ndxSensorLastClicked))
							ShowModalForm(form);
						InternalClearDefectImages(); // This is here because the edit lock blocked SPC data repaints that should have occurred during the wizard
						UpdatePermissions();
					}
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_tsmiMassValidationWizard_Click(object sender, EventArgs e)
		{
			try
			{
				// Same gating as calibration: the lighting check and then a MassCalibration edit
				// lock.
				if (CheckMassLighting(m_ndxSensorLastClicked, true))
				{
					bool bDataLoaded = false;
					using (var editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.MassCalibration))
					{
						if (editLock != null)
						{
							using (frmMassValidationWizard form = new frmMassValidationWizard(editLock, m_ndxSensorLastClicked))
							{
								ShowModalForm(form);
								// The PPD calibration alarm is cleared after the wizard closes,
								// whatever its dialog result.
								m_Alarms.ClearAllAlarms(User.AlarmPPDCalibration.ID);
							}
							bDataLoaded = true;
						}
					}
					if (bDataLoaded)
					{
						InternalClearDefectImages(); // This is here because the edit lock blocked SPC data repaints that should have occurred during the wizard
						UpdatePermissions();
					}
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_tsmiMassDataLog_Click(object sender, EventArgs e)
		{
			try
			{
				// Turns on logging for the last clicked sensor through a new sensorLogging
				// instance, passing true and 0 as given.
				sensorLogging Form = new sensorLogging();
				Form.SetLogging(m_ndxSensorLastClicked, true, 0);
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		/// <summary>
		/// Collects every mass sensor that is disabled; if there is any, shows a single error
		/// message listing each one, then returns true only when the list is empty.
		/// </summary>
		private bool CheckForAllMassSensorsEnabled()
		{
			List<int> sensorsMustBeEnabled = new List<int>();
			for (int sensorIndex = 0; sensorIndex < LaneConfiguration.Instance().NumberOfSensors; ++sensorIndex)
				if (IsMass(sensorIndex) && !SensorIsEnabled(sensorIndex))
					sensorsMustBeEnabled.Add(sensorIndex);

			if (sensorsMustBeEnabled.Count > 0)
			{
				RecursiveMsgList rml = new RecursiveMsgList();
				for (int i = 0; i < sensorsMustBeEnabled.Count; ++i)
				{
					int ndxSensor = sensorsMustBeEnabled[i];
					// Sensors are numbered from one in the message, so index 2 is reported as
					// sensor 3, followed by its configured name.
					rml.Add(Str.Sensor_R0_R1_is_disabled_.Dflt.Msg(ndxSensor + 1, (Name)LaneConfiguration.Instance().SensorConfiguration[ndxSensor].Name));
					rml.Add(SpacingMsg.NewLine);
				}

				// One disabled sensor gets the singular instruction; two or more, for example
				// indices 1 and 3, get the plural one after their two lines.
				if (sensorsMustBeEnabled.Count == 1)
					rml.Add(Str.Enable_sensor_to_allow_scaling_.Mass.Msg());
	
				else
					rml.Add(Str.Enable_all_mass_sensors_to_allow_scaling_.Dflt.Msg());
					
				PMessageBox.Show(rml, Str.Unable_to_Continue.Caption.Msg(), MessageBoxIcon.Error);
			}

			return sensorsMustBeEnabled.Count == 0;
		}

		private void Event_tsmiMassScaleRecorder_Click(object sender, EventArgs e)
		{
			try
			{
				// Both checks must pass: all mass sensors enabled and a current part program; each
				// shows its own message on failure.
				if (CheckForAllMassSensorsEnabled() && checkForPartProgram())
				{
					// switchedToEditMode is true when at least one machine part is configured;
					// with zero, only the configuration message is shown.
					bool switchedToEditMode = LaneConfiguration.Instance().NumberOfMachineParts > 0;
					if (!switchedToEditMode)
						PMessageBox.Show(Str.Please_configure_the_machine_part_correlation_before_using_this_wizard_.Dflt.Msg());
					else
					{
						// The online state is captured before the wizard so the check afterwards
						// uses the state as it was on opening.
						bool isOnline = _IsOnline;
						// The persistence field is passed by ref, so the wizard can replace the
						// form's m_massScalingPersistence.
						using (frmMassScalingRecorderWizard form = new frmMassScalingRecorderWizard(m_ndxSensorLastClicked, GlobalSettings.LaneID, ref m_massScalingPersistence, _IsOnline, this))
							ShowModalForm(form);
						if (!isOnline)
							InternalClearDefectImages();
					}
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_tsmiMassScaleManager_Click(object sender, EventArgs e)
		{
			try
			{
				if (CheckForAllMassSensorsEnabled() && checkForPartProgram())
				{
					// Stays false when no lock is obtained; otherwise becomes true when the
					// manager closes with Yes or OK.
					bool massScaleChanged = false;
					bool isOnline = _IsOnline;

					using (var editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.MassScaleManagerTool))
					{
						if (editLock != null)
						{
							using (frmMassScalingManager form = new frmMassScalingManager(editLock))
							{
								DialogResult result = ShowModalForm(form);
								massScaleChanged = result == DialogResult.Yes || result == DialogResult.OK;
							}
						}
					}

					// Defect images are cleared only if the lane was offline when the manager
					// opened and a change was reported.
					if (!isOnline)
					{
						if (massScaleChanged)
							InternalClearDefectImages(); // this is here because the edit lock blocked our snapshot data repaints
					}
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		/// <summary>
		/// Returns false after prompting for the missing requirement when the inspection manager
		/// has no current part program; otherwise it returns true.
		/// </summary>
		private bool checkForPartProgram()
		{
			bool checkedok = true;

			InspectionManager im = InspectionManager.Instance();
			InspectionPartProgram part = im._CurrentPartProgram;
			if (part == null)
			{
				ShowMissingInteractionRequirement(GUIInteractionRequirements.PartProgram);
				checkedok = false;
			}
			return checkedok;
		}

		private void Event_tsmiAdvancedSimConfiguration_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the advanced SIM configuration for the last clicked sensor as a modal
				// dialog.
				using (frmAdvancedSimConfig form = new frmAdvancedSimConfig(m_ndxSensorLastClicked))
					ShowModalForm(form);
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_tsmiSensorOfflineDataDisplay_Click(object sender, EventArgs e)
		{
			try
			{
				// Reads the DIAG/UseAdvancedOfflineDisplay flag from this lane's mass ini file,
				// with false as the default; it is read before the branch even for sensor types
				// that ignore it.
				iniFileIO ini = new iniFileIO(massCommon.massIniFilespec(LaneConfiguration.Instance().LaneNumber_0));
				bool useAdvancedOfflineDisplay = ini.readBool("DIAG", "UseAdvancedOfflineDisplay", false);

				// FhXRay, SIM and FHCPHF sensors always get the SIM offline view; for other
				// sensors the ini flag chooses between plot standards and the basic offline data
				// display.
				if (IsFhXRay(m_ndxSensorLastClicked) || IsSIM(m_ndxSensorLastClicked))
				{
					using (frmSimOfflineView form = new frmSimOfflineView(m_ndxSensorLastClicked))
					{
						ShowModalForm(form);
						InternalClearDefectImages();
					}
				}
				else if (IsFHCPHF(m_ndxSensorLastClicked))
				{
					using (frmSimOfflineView form = new frmSimOfflineView(m_ndxSensorLastClicked))
					{
						ShowModalForm(form);
						InternalClearDefectImages();
					}
				}
				else if (useAdvancedOfflineDisplay)
				{
					using (frmPlotStandards form = new frmPlotStandards(m_ndxSensorLastClicked))
						ShowModalForm(form);
				}
				else
				{
					using (frmOfflineDataDisplay form = new frmOfflineDataDisplay(m_ndxSensorLastClicked))
						ShowModalForm(form);
				}

				// Runs after every branch, so the SIM-view branches clear defect images twice.
				InternalClearDefectImages();
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_tsmiSensorImageAnalysis_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens image analysis for the last clicked sensor as a modal dialog.
				using (frmImageAnalyis form = new frmImageAnalyis(m_ndxSensorLastClicked))
					ShowModalForm(form);
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_SensorButton_ThumbnailRepaint(object sender, EventArgs e)
		{
			try
			{
				// A sender that is not a SensorButton makes the cast throw, which the catch block
				// handles; a matching button refreshes its own lane thumbnail.
				for (int n = 0; n < LaneConfiguration.Instance().NumberOfSensors; n++)
				{
					if ((SensorButton)sender == m_SensorButton[n])
					{
						Lane_GUI_HeartbeatImages.Instance().RefreshLaneThumbnail(n);
					}
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_pushButtonSensorFirst_ButtonPressed(object sender, EventArgs e)
		{
			try
			{
				// Scrolling to the top happens only if not already there, which avoids a needless
				// ScrollSensorPanel call.
				if (m_SensorPanelScrollPosition > 0)
				{
					m_SensorPanelScrollPosition = 0;
					ScrollSensorPanel();
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_pushButtonSensorUp_ButtonPressed(object sender, EventArgs e)
		{
			try
			{
				// Moves up one position and never below 0.
				if (m_SensorPanelScrollPosition > 0)
				{
					m_SensorPanelScrollPosition--;
					ScrollSensorPanel();
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_pushButtonSensorDown_ButtonPressed(object sender, EventArgs e)
		{
			try
			{
				// The upper bound is NumberOfSensors - 4: with 6 sensors the position runs from 0
				// to 2; with fewer than 4 the bound is negative and the button does nothing.
				if (m_SensorPanelScrollPosition < LaneConfiguration.Instance().NumberOfSensors - 4)
				{
					m_SensorPanelScrollPosition++;
					ScrollSensorPanel();
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_pushButtonSensorLast_ButtonPressed(object sender, EventArgs e)
		{
			try
			{
				if (m_SensorPanelScrollPosition < LaneConfiguration.Instance().NumberOfSensors - 4)
				{
					// Jumps straight to the bound, for example position 2 with 6 sensors.
					m_SensorPanelScrollPosition = LaneConfiguration.Instance().NumberOfSensors - 4;
					ScrollSensorPanel();
				}
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_ViewBar_MoreLaneInformation_Click(object sender, EventArgs e)
		{
			try
			{
				// Gate leak detector lanes do not switch to lane details.
				if (isGateLeakDetectorLane())
					return;

				MainView prev_mainView = m_mainView;
				MainView cur_mainView = MainView.LaneDetails;

				// OnViewChanging receives the target main view and OnViewChanged the previous one,
				// the same wrapping the selection handlers use for the sub-view they change.
				OnViewChanging(cur_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
					   m_allSensorsSubView, m_singleSensorSubView);

				m_ShowSensorInformation = false;

				EnsureMainViewVisible();

				OnViewChanged(prev_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
					   m_allSensorsSubView, m_singleSensorSubView);
			}
			catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}

		private void Event_AllSensorsView_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				int prev_allSensorsSubView = m_allSensorsSubView;
				// The newly selected index goes to OnViewChanging, and the previous index, kept
				// before anything changes, goes to OnViewChanged.
				int cur_allSensorsSubView = punchPanel_AllSensorsView.SelectedIndex;

				OnViewChanging(m_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
						   cur_allSensorsSubView, m_singleSensorSubView);

				// Slow layout (ConfigureAllSensorsView and then DoLayout) runs only when the punch
				// panel has been set up and no single sensor is shown.
				bool bParametersSpecifiedLayoutSlow = true;

                if (!_AllSensorsView_PunchPanel_Setup)
                {
                    bParametersSpecifiedLayoutSlow = false;
                }

                if (bParametersSpecifiedLayoutSlow)
                {
                    if (m_ShowSpecificSensor == true)
                    {
                        bParametersSpecifiedLayoutSlow = false;
                    }
                    else
                    {
                        ConfigureAllSensorsView();
                    }
                }

                OnViewChanged(m_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
                       prev_allSensorsSubView, m_singleSensorSubView);

                // DoLayout runs after OnViewChanged, so the layout follows the completed view
                // change.
                if (bParametersSpecifiedLayoutSlow)
                    DoLayout();
            }
            catch (Exception e2)
			{
				if (DefaultExceptionHandler.Handle(e2))
					throw;
			}
		}
        private void Event_SingleSensorView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (ISpecProfiler.IsTiming)
                    ISpecProfiler.enterRegion(ProfRegion.Event_SingleSensorView_SelectionChanged);

                int prev_singleSensorSubView = m_singleSensorSubView;
                int cur_singleSensorSubView = punchPanel_SingleSensorView.SelectedIndex;

                OnViewChanging(m_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
                       m_allSensorsSubView, cur_singleSensorSubView);
                // The reset comes before BeginUpdate, so a batch left open by an earlier call that
                // threw cannot carry over into this one.
                m_RejectImages.ResetUpdate();
                m_RejectImages.BeginUpdate();

                // Slow layout is skipped when the freeze-on-defect suppress flag is set, when the
                // punch panel has not been set up, or, below, when no single sensor is shown.
                bool bSlowLayout = true;

                if (_FODSuppressSensorSelectInterrupt)
                    bSlowLayout = false;
                if (bSlowLayout)
                {
                    if (_SingleSensorView_PunchPanel_Setup == false)
                        bSlowLayout = false;
                }
                if (bSlowLayout)
                {
                    // Choosing any tab other than freeze-on-defect clears both freeze-on-defect
                    // selection flags.
                    if (punchPanel_SingleSensorView.SelectedIndex != _SingleSensorView_FreezeOnDefect)
                    {
                        if (_FODSelectedFromLane)
                        {
                            _FODSelectedFromLane = false;
                        }
                        if (_FODSelectedFromSensor)
                        {
                            _FODSelectedFromSensor = false;
                        }
                    }
                }

                if (bSlowLayout)
                {
                    if (m_ShowSpecificSensor == true)
                    {
                        // Points the reject images at the displayed sensor; sensor image and
                        // results are shown only on the reject-images tab, and a chosen
                        // machine-part correlation is applied again.
                        m_RejectImages.CurrentSensorIndex = m_ndxDisplayedSensor;

                        m_RejectImages.ShowSensorImageAndResults = punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages;

                        if (MachinePartHasBeenSelected() == true)
                            m_RejectImages.SetCorrelation((int)(MPIndex)m_lastMachinePartSelected, m_lastCorrelationValueSelected);

                        // switchingToFreezeOnDefectView is true when the previous sub-view was the
                        // freeze-on-defect one.
                        bool switchingToFreezeOnDefectView = prev_singleSensorSubView == _SingleSensorView_FreezeOnDefect;

                        if (switchingToFreezeOnDefectView)
                        {
                            bool locked = true;
                            // The selected inspection goes back to Root unless this sensor's lock
                            // state is known to be unlocked; an index outside _FOD_LaneLockState
                            // counts as locked.
                            if ((m_ndxDisplayedSensor >= 0) && (m_ndxDisplayedSensor < _FOD_LaneLockState.Length))
								locked = _FOD_LaneLockState[m_ndxDisplayedSensor] != FODLockState.LS_Unlocked;
                            if (locked)
                                // if we are not sure that the lane is is locked or our sensor is unlocked,
                                // it would be more appropriate to leave this unchanged
                                m_RejectImages.ChangeSelectedInspection(InspectionID.Root);
                        }

                        // Opening the freeze-on-defect tab selects, in the part tree, the
                        // inspection from the sensor's last freeze-on-defect setup.
                        if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_FreezeOnDefect)
                        {
                            var settings = ImageCommands.Instance().GetLastSensorFreezeOnDefectSetup(m_ndxDisplayedSensor);
                            PartTreeView.Instance().SelectInspectionRequest((InspectionID)settings.InspectionID);
                        }

                        ConfigureSingleSensorView();
                        if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages)
                        {
                            m_RejectImages.ConfigureVisibilities();
                            m_RejectImages.RunInspections();
                            m_RejectImages.UpdateSensorDefectViewer(true);
                        }
                    }
                    else
                        bSlowLayout = false;
                }

                if (bSlowLayout && punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
                {
                    bool found = false;
                    // When the axis menu text differs from the graph's label, looks for the menu
                    // item matching the sensor graph's horizontal label and maps its normal index
                    // to a machine-part index.
                    if (chartMenuSensorHAxis1.Text != graphControlSensor1.HorizontalAxisLabel)
                    {
                        for (int n = 0; n < chartMenuSensorHAxis1.Items.Count; n++)
                        {
                            if (chartMenuSensorHAxis1.Items[n].ToString() == m_Graphs.GraphControlSensor.HorizontalAxisLabel)
                            {
                                found = true;
                                chartMenuSensorHAxis1.SelectedMenuItem = n;
                                m_lastMachinePartSelected = LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)n);
                                break;
                            }
                        }

                        if (!found)
                        {
                            // With no match, falls back to the first machine part with a
                            // correlation value of 1.
                            m_lastMachinePartSelected = MPJoseIndex.FirstIndex;
                            m_lastCorrelationValueSelected = 1;
                        }
                    }
                }

                if (bSlowLayout)
                {
                    // The trend-graphs tab puts the scroll control at a fixed point; the
                    // machine-parts tab puts it 15 pixels right of the series menu; other tabs
                    // leave it where it is. The scroll X positions are then recorded from the
                    // controls.
                    if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs)
                        graphScrollControlSensor1.Location = new Point(1151, 56);
                    else
                        if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
                            graphScrollControlSensor1.Location = new Point(chartMenuSensorSeries1.Location.X + chartMenuSensorSeries1.Width + 15, chartMenuSensorSeries1.Location.Y);
                    m_SensorScrollXPosition = graphScrollControlSensor1.Location.X;
                    m_SensorScrollSPC1XPosition = graphScrollControlSPC1.Location.X;
                    m_SensorScrollSPC2XPosition = graphScrollControlSPC2.Location.X;
                    m_SensorScrollSPC3XPosition = graphScrollControlSPC3.Location.X;
                    m_SensorScrollSPC4XPosition = graphScrollControlSPC4.Location.X;
                }

                // Runs even without slow layout: the machine-parts tab always releases a held
                // thumbnail and refreshes the defect viewer.
                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts)
                {
                    defectImageViewerSensor1.IsThumbnailHeld = false;
                    m_RejectImages.UpdateSensorDefectViewer(false);
                }

                OnViewChanged(m_mainView, new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
                       m_allSensorsSubView, prev_singleSensorSubView);

                if (bSlowLayout)
                    DoLayout();

                // Repaints the sensor image controls and closes the batch opened by BeginUpdate;
                // if an exception skips EndUpdate, the next call's ResetUpdate runs before its new
                // BeginUpdate.
                raisedPanelSensorImage.Invalidate();
                defectImageViewerSensor1.Invalidate();
                imageBoxSensorImage.Invalidate();
                Update();
                m_RejectImages.EndUpdate();

                if (ISpecProfiler.IsTiming)
                    ISpecProfiler.exitRegion(ProfRegion.Event_SingleSensorView_SelectionChanged);
            }
            catch (Exception e2)
            {
                if (DefaultExceptionHandler.Handle(e2))
                    throw;
            }
        }
	}
}

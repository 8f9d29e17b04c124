/*
 * Handles the lane form's statistics grids, inspection results grid and several menus (IO
 * diagnostics, part programs, defect data viewer, time line, image display, lane setup, rejecting,
 * forced reject, defect images, camera setup), mostly by forwarding to singleton managers or
 * opening dialogs. Edit requests first check the login, optimize permission and (for the results
 * grid) editing state as bit flags, and show the missing ones instead of acting. Grid and
 * defect-image refreshes touch only the punch panel views currently selected. The form keeps
 * shared state here: m_ModalFormIsOpen and m_bIODiagnostics around dialogs, m_ForcedRejectForm
 * reused across clicks, and m_savedSensorRejectStates captured from configuration. Each event
 * handler wraps its work in try/catch and rethrows only when DefaultExceptionHandler.Handle
 * returns true.
 */
namespace Lane_GUI {
	public partial class frmLane : System.Windows.Forms.Form, ModelViewLib.IView, PopupDialogLib.IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI {
		/// <summary>
		/// Edit request from any statistics grid: needs login and Optimize_Inspections permission,
		/// switches to the sensor view that owns the inspection unless the sender is
		/// statisticsDataGridSensor1, then asks the part tree to edit the grid's selected
		/// inspection.
		/// </summary>
		private void Event_statisticsDataGrid_EditSelectedInspection(object sender, System.EventArgs e) {
			try {
				Misc.Intellispec.GUIInteractionRequirements desired = Misc.Intellispec.GUIInteractionRequirements.loginActive | Misc.Intellispec.GUIInteractionRequirements.hasOptimizePermissions;
				// Starts with no flags set; each passed check below ORs in its own flag.
				Misc.Intellispec.GUIInteractionRequirements actual = 0;

				if (Misc.Intellispec.CurrentUser._User != Misc.Intellispec.User.NoUser)
					actual |= Misc.Intellispec.GUIInteractionRequirements.loginActive;

				if (PermissionsLib.Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, PermissionsLib.Permission.Optimize_Inspections))
					actual |= Misc.Intellispec.GUIInteractionRequirements.hasOptimizePermissions;

				// Keeps the required flags the user lacks, e.g. logged in without optimize
				// permission gives desired loginActive|hasOptimizePermissions, actual loginActive,
				// missing hasOptimizePermissions.
				Misc.Intellispec.GUIInteractionRequirements missing = desired & ~actual;

				if (missing == Misc.Intellispec.GUIInteractionRequirements.none) {
					// Remote command to open edit
					if (sender != statisticsDataGridSensor1) {
						// Stays 0 when no sensor matches or there is no current part program, so
						// the first sensor is used.
						int imageNdx = 0;

						// for the Lane image, figure out which sensor we need to open
						if (sender == this.statisticsDataGridLane1 || sender == this.statisticsDataGridLane2 || sender == this.statisticsDataGridLane3) {
							// finds the grid with the same selected inspectionID and gets the sensor for that inspection.
							if (InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram != null) {
								for (int sensorNdx = 0; sensorNdx < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; sensorNdx++) {
									// SensorID is the zero-based index offset by MIN_ID; the first
									// sensor whose part contains the selected inspection wins.
									if (InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram.GetSensorPart(new InspectionManagerLib.SensorID(sensorNdx + InspectionManagerLib.SensorID.MIN_ID)).InspectionExists(new InspectionManagerLib.InspectionID(((OverviewControlsLib.StatisticsDataGrid)sender)._SelectedInspectionID))) {
										imageNdx = sensorNdx;
										break;
									}
								}
							}
						} else
							for (int n = 0; n < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; n++)
								if (sender == m_SensorGrid[n]) {
									imageNdx = n;
									break;
								}

						// A disabled sensor ends the handler here, so no edit request is sent for
						// it.
						if (!SensorIsEnabled(imageNdx)) return;

						OpenSensorView(imageNdx);
					}

					TreeViewLib.PartTreeView.Instance().EditInspectionRequest((InspectionManagerLib.InspectionID)((OverviewControlsLib.StatisticsDataGrid)sender)._SelectedInspectionID);
				} else {
					ShowMissingInteractionRequirement(missing);
				}
			} catch (System.Exception ex) {
				// When Handle returns false the exception is swallowed and the form keeps running.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// Mirrors a grid's selection into the part tree so both show the same inspection.
		/// </summary>
		private void Event_statisticsDataGrid_SelectedInspectionChanged(object sender, System.EventArgs e) {
			try {
				OverviewControlsLib.StatisticsDataGrid g = (OverviewControlsLib.StatisticsDataGrid)sender;

				TreeViewLib.PartTreeView.Instance().SelectInspectionRequest((InspectionManagerLib.InspectionID)g._SelectedInspectionID);
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#region Statistics Grids
		/// <summary>
		/// Pushes the same five configuration flags to all three lane grids, the Sensor1 grid and
		/// the first NumberOfSensors entries of m_SensorGrid, which must be at least that long.
		/// </summary>
		private void ChangeStatisticsGridColumnVisibility() {
			// Set visibility globaly across all grids
			// Note: separate flags controll counts and percents but are still shown in a single column.
			statisticsDataGridLane1.SetColumnVisiblity(LaneConfigurationLib.LaneConfiguration.Instance().ShowTotalParts,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectPercent,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNPercent);
			statisticsDataGridLane2.SetColumnVisiblity(LaneConfigurationLib.LaneConfiguration.Instance().ShowTotalParts,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectPercent,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNPercent);
			statisticsDataGridLane3.SetColumnVisiblity(LaneConfigurationLib.LaneConfiguration.Instance().ShowTotalParts,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectPercent,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNPercent);
			statisticsDataGridSensor1.SetColumnVisiblity(LaneConfigurationLib.LaneConfiguration.Instance().ShowTotalParts,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectPercent,
				LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNPercent);
			for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i++)
				m_SensorGrid[i].SetColumnVisiblity(LaneConfigurationLib.LaneConfiguration.Instance().ShowTotalParts,
					LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectPercent,
					LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNCount, LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNPercent);
		}

		/// <summary>
		/// Returns the four fixed grids followed by the per-sensor grids; with 2 sensors the array
		/// has 6 entries and the sensor grids sit at 4 and 5.
		/// </summary>
		private OverviewControlsLib.StatisticsDataGrid[] GetAllStatisticsDataGrids() {
			var cfg = LaneConfigurationLib.LaneConfiguration.Instance();
			int nSensors = cfg.NumberOfSensors;
			var allGrids = new OverviewControlsLib.StatisticsDataGrid[4 + nSensors];
			int pos = 0;

			allGrids[pos++] = this.statisticsDataGridLane1;
			allGrids[pos++] = this.statisticsDataGridLane2;
			allGrids[pos++] = this.statisticsDataGridLane3;
			allGrids[pos++] = this.statisticsDataGridSensor1;
			// pos is not advanced in this loop, so pos + i addresses slots 4, 5, and so on.
			for (int i = 0; i < nSensors; i++)
				allGrids[pos + i] = m_SensorGrid[i];

			return allGrids;
		}

		/// <summary>
		/// Calls BeginUpdate on every grid; pair each call with EndUpdateStatisticsDataGrids on the
		/// same array.
		/// </summary>
		private static void BeginUpdateStatisticsDataGrids(OverviewControlsLib.StatisticsDataGrid[] grids) {
			foreach (var grid in grids) {
				grid.BeginUpdate();
			}
		}

		private static void EndUpdateStatisticsDataGrids(OverviewControlsLib.StatisticsDataGrid[] grids) {
			foreach (var grid in grids) {
				grid.EndUpdate();
			}
		}

		/// <summary>
		/// Copies the hide/show options from lane configuration into each grid, bracketing the four
		/// property changes between that grid's own BeginUpdate and EndUpdate.
		/// </summary>
		private static void ChangeStatisticsGridDisplayOptions(OverviewControlsLib.StatisticsDataGrid[] grids) {
			var cfg = LaneConfigurationLib.LaneConfiguration.Instance();

			foreach (var grid in grids) {
				grid.BeginUpdate();
				grid._HideRegions = cfg.HideRegionsInGrids;
				grid._HideEnhancements = cfg.HideEnhancementsInGrids;
				grid._HideEmptyPockets = cfg.HideEmptyPocketsInStatistics;
				grid._ShowStatisticsExcludedInspections = cfg.ShowStatisticsExcludedInspectionsInStatistics;
				grid.EndUpdate();
			}
		}

		/// <summary>
		/// Refreshes only the statistics grids that are visible: lanes 0, 1 and 2 follow the top,
		/// middle and bottom panels, then the single-sensor and all-sensors views.
		/// </summary>
		private void UpdateStatisticsGridFormat() {
			if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid) {
				m_StatisticsGrid.UpdateLaneStatisticsGrid(0, true);
			}
			if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid) {
				m_StatisticsGrid.UpdateLaneStatisticsGrid(1, true);
			}
			if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid) {
				m_StatisticsGrid.UpdateLaneStatisticsGrid(2, true);
			}

			// Only Sensor1 tab has this view 
			if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_StatisticsGrid) {
				m_StatisticsGrid.UpdateSensorStatisticsGrid(statisticsDataGridSensor1, m_ndxDisplayedSensor, true);
			}

			// Sensors Grid all sensors view only
			if (GetAllSensorsViewFromPunchPanelSelectionIndex(punchPanel_AllSensorsView.SelectedIndex) == (int)AllSensorsViewItem.StatisticsGrid) {
				m_StatisticsGrid.UpdateSensorStatisticsGrids(m_SensorGrid, true);
			}
		}
		#endregion
		#region Defect Images
		/// <summary>
		/// Edit request from the Sensor1 results grid; adds the requirement that the part tree is
		/// not already editing and, unlike the statistics grid handler, never switches sensor
		/// views.
		/// </summary>
		private void Event_inspectionResultsGridSensor1_EditSelectedInspection(object sender, System.EventArgs e) {
			try {
				Misc.Intellispec.GUIInteractionRequirements desired = Misc.Intellispec.GUIInteractionRequirements.loginActive | Misc.Intellispec.GUIInteractionRequirements.isNotEditing | Misc.Intellispec.GUIInteractionRequirements.hasOptimizePermissions;
				Misc.Intellispec.GUIInteractionRequirements actual = 0;

				if (Misc.Intellispec.CurrentUser._User != Misc.Intellispec.User.NoUser)
					actual |= Misc.Intellispec.GUIInteractionRequirements.loginActive;

				if (PermissionsLib.Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, PermissionsLib.Permission.Optimize_Inspections))
					actual |= Misc.Intellispec.GUIInteractionRequirements.hasOptimizePermissions;

				if (TreeViewLib.PartTreeView.Instance().Editing() == false)
					actual |= Misc.Intellispec.GUIInteractionRequirements.isNotEditing;

				Misc.Intellispec.GUIInteractionRequirements missing = desired & ~actual;

				if (missing == Misc.Intellispec.GUIInteractionRequirements.none) {
					TreeViewLib.PartTreeView.Instance().EditInspectionRequest((InspectionManagerLib.InspectionID)((PopupDialogLib.InspectionResultsGrid)sender)._SelectedInspectionID);
				} else {
					ShowMissingInteractionRequirement(missing);
				}
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		private void Event_inspectionResultsGridSensor1_SelectedInspectionChanged(object sender, System.EventArgs e) {
			try {
				// Selection handling for the results grid is delegated to m_RejectImages.
				m_RejectImages.OnSensorResultsGrid_SelectedInspectionChanged();
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		private void Event_inspectionResultsGridSensor1_ColumnVisibilityChanged(object sender, System.EventArgs e) {
			try {
				// Save settings
				m_RejectImages.OnSensorResultsGrid_ColumnVisibilityChanged();

			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		private void Event_inspectionResultsGridSensor1_DisplayOptionsChanged(object sender, System.EventArgs e) {
			try {
				// Display option changes are likewise handled by m_RejectImages.
				m_RejectImages.OnSensorResultsGrid_DisplayOptionsChanged();

			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		#endregion
		#region IO Diagnostics
		private void Event_tsmiIODiagnostics_Click(object sender, System.EventArgs e) {
			try {
				// Flag stays true only while the IO diagnostics dialog is open.
				m_bIODiagnostics = true;
				using (frmIODiagnostics IODiagnosticsForm = new frmIODiagnostics()) {
					ShowModalForm(IODiagnosticsForm);
				}
				m_bIODiagnostics = false;
			} catch (System.Exception ex) {
				// Cleared before the handler so the flag is not left set when the exception is
				// rethrown.
				m_bIODiagnostics = false;
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
		#region Part Programs
		/// <summary>
		/// Refreshes the part program control and configuration; only a non-null Part is put into
		/// the control and recorded by name as the last part program. Also serves as the
		/// manage-parts dialog callback.
		/// </summary>
		public void UpdatePartSelected(Misc.Intellispec.PartProgramDescriptor Part) {
			UpdatePartProgramControl();
			UpdatePartConfiguration(false);
			if (Part != null) {
				partProgramControl1.PartProgram = Part;
				LaneConfigurationLib.LaneConfiguration.Instance().SetLastPartProgram(Part._Name);
			}
		}

		public void LaunchManageParts() {
			try {
				// TryLockEditSession may return null, in which case no dialog opens; the using
				// block releases the lock after the dialog closes.
				using (var editLock = RemoteClassLib.InspectionEditCommands.Instance().TryLockEditSession(RemoteClassLib.EditSessionCaller.Lane_Manage_Parts)) {
					if (editLock != null) {
						using (frmManagePartPrograms f = new frmManagePartPrograms(editLock, partProgramControl1.PartProgram)) {
							// Lets the dialog push its chosen part program back into this form.
							f._UpdatePartProgram = UpdatePartSelected;
							ShowModalForm(f);
						}
					}
				}
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		private void Event_tsmiManagePartPrograms_Click(object sender, System.EventArgs e) {
			try {
				LaunchManageParts();
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		#endregion
		#region DefectDataViewer			
		private void Event_tsmiDefectDataViewer_Click(object sender, System.EventArgs e) {
			try {
				// ShowModalForm is passed as a delegate so the viewer opens through this form's
				// modal path.
				Lane_GUI_DefectDB.Instance().OpenDefectDataViewer(ShowModalForm);
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
		#region Time Line
		/// <summary>
		/// Menu click handler - opens the time line viewer.
		/// </summary>
		private void Event_tsmiTimeLineViewer_Click(object sender, System.EventArgs e) {
			try {
				// A new NameProvider is handed over on every open.
				TimeLine.Lane_GUI_TimeLine.Instance().OpenTimeLineViewer(this, new NameProvider());
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		#endregion
		#region Image Display Config
		/// <summary>
		/// The range check runs first so indexes such as -1 return false before SensorConfiguration
		/// is indexed; FHXRay sensors count as cameras.
		/// </summary>
		private bool IsCamera(int sensor) {
			return sensor >= 0 && sensor < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors &&
				(Misc.Intellispec.SensorTypeUtils.IsCamera(LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensor].SensorType) ||
				LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensor].SensorType == Misc.Intellispec.SensorTypes.FHXRay);
		}

		/// <summary>
		/// True when at least one sensor is both enabled and a camera.
		/// </summary>
		private bool AnyCameras() {
			int cameraSensorCount = 0;

			for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i++)
				if (SensorIsEnabled(i) && IsCamera(i))
					cameraSensorCount++;

			return cameraSensorCount > 0;
		}

		private void Event_tsmiImageDisplayConfig_Click(object sender, System.EventArgs e) {
			try {
				LaneConfigurationLib.LaneConfiguration LaneConfig = LaneConfigurationLib.LaneConfiguration.Instance();

				// Unlike AnyCameras, this counts configured cameras whether or not the sensor is
				// enabled.
				int AvailableCameraCount = 0;
				for (int n = 0; n < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; n++) {
					LaneConfigurationLib.SensorConfiguration sensorConfig = LaneConfig.SensorConfiguration[n];
					if (Misc.Intellispec.SensorTypeUtils.IsCamera(sensorConfig.SensorType) || sensorConfig.SensorType == Misc.Intellispec.SensorTypes.FHXRay) AvailableCameraCount++;
				}

				if (AvailableCameraCount > 0) { // Pops up message if no camera is configured
					using (FormImageDisplayConfiguration dlg = new FormImageDisplayConfiguration()) {
						System.Windows.Forms.DialogResult dlgResult = ShowModalForm(dlg);
						// Both OK and Yes count as accepted; the defect displays are redrawn and,
						// unless the system is lane-only, each sensor's heartbeat thumbnail is
						// refreshed.
						if (dlgResult == System.Windows.Forms.DialogResult.OK || dlgResult == System.Windows.Forms.DialogResult.Yes) {
							UpdateAllDefectImageDisplays();
							// Recover failed heartbeat thumbnails
							if (!Misc.Intellispec.GlobalSettings.IsLaneOnly)
								for (int i = 0, n = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i < n; ++i)
									Lane_GUI_HeartbeatImages.Instance().RefreshSystemThumbnail(i);
						}
					}
				} else {
					// Builds a table message: a heading row, a spacer, then one row per sensor
					// with its name and sensor type display name, so the user sees why no camera
					// was found.
					var msg = new Selmerix.Localization.TableMsg();

					msg.AddRemainingRow(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.This_dialog_requires_at_least_one_camera_but_no_camera_is_configured_for_this_lane_.Dflt));
					msg.AddRowSpacer(1f);
					for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; ++i) {
						var sc = LaneConfig.SensorConfiguration[i];
						var t = Misc.Enumerations.EnumGUITools.GetDisplayName(sc.SensorType);

						msg.Add(Selmerix.Localization.Msg.L(sc.Name));
						msg.AddColumnSpacer(1f);
						msg.AddRemainingRow(t);
					}

					PopupDialogLib.PMessageBoxV2.Show(msg, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.No_Camera_Found.MessageCaption));
				}
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
		#region Lane Setup
		/// <summary>
		/// True when the sensor's own DisableRejecter is set (proper sensors only) or, with
		/// inspection-based reject enabled, every applicable inspection has its rejector disabled:
		/// 3 applicable with 3 disabled gives true, 3 with 2 gives false, 0 applicable gives false.
		/// </summary>
		private bool IsSensorRejectingEffectivelyDisabled(InspectionManagerLib.SensorID sensorID) {
			LaneConfigurationLib.LaneConfiguration laneConfig = LaneConfigurationLib.LaneConfiguration.Instance();

			// Inspection based reject has extra logic.
			// If there are no rejectable inspections, disable count equals applicable count, reject stays enabled.
			var disableRejectStates = false;
			if (laneConfig.InspectionBasedRejectEnabled) {
				int countRejectableInspections = 0, countRejectableSetDisabled = 0;
				var inspections = InspectionManagerLib.InspectionManager.Instance().GetInspectionsOnSensor(sensorID);
				foreach (var k in inspections)
					if (k._IsRejectorDisabledApplicable) {
						++countRejectableInspections;
						if (k._RejectorDisabled) ++countRejectableSetDisabled;
					}
				disableRejectStates = countRejectableInspections > 0 && countRejectableSetDisabled == countRejectableInspections;
			}

			// Eiter state disables= disabled
			return (sensorID.isProperSensor() && LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorID.ToIndex()].DisableRejecter) || disableRejectStates;
		}

		/// <summary>
		/// Colors each sensor button Crimson when its rejecting is effectively disabled and White
		/// otherwise, and shows the rejecter picture when no sensor is still rejecting, which
		/// includes zero sensors.
		/// </summary>
		private void UpdateShowRejecterImage() {
			int numSensors = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;
			bool atLeastOne = false;
			for (int i = 0; i < numSensors; i++) {
				var effDisabled = IsSensorRejectingEffectivelyDisabled(InspectionManagerLib.SensorID.FromIndex(i));

				m_SensorButton[i].ForeColor = effDisabled ? System.Drawing.Color.Crimson : System.Drawing.Color.White;
				// Forces a repaint so the new color appears.
				m_SensorButton[i].Invalidate();

				if (!effDisabled) atLeastOne = true;
			}

			transPictureBoxRejecter.Visible = !atLeastOne;

			// The saved per-sensor DisableRejecter snapshot is refreshed only while rejecters are
			// not overridden.
			if (!m_sensorRejectersOverridden) {
				for (int i = 0; i < numSensors; ++i)
					m_savedSensorRejectStates[i] = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].DisableRejecter;
			}
		}
		#region Lane Setup Menu
		/// The Lane Setup menu.  Only show what applies.
		private void Event_tsmiLaneSetup_DropDownOpening(object sender, System.EventArgs e) {
			try {
				// Item visibility is recomputed each time the Lane Setup menu opens.
				LaneConfigurationLib.LaneConfiguration LaneConfig = LaneConfigurationLib.LaneConfiguration.Instance();
				Lane_GUI_AutoLearn.Instance().UpdateVisibilities();
				// Shown only when the skip-next-parts signal is enabled and SkipNextParts is set.
				tsmiSkipNextPartsConfig.Visible = LaneConfig.IsSkipNextNPartsUponEIOsignalEnabled() && LaneConfig.SkipNextParts;
				tsmiOPTISPECConfiguration.Visible = LaneConfig.OPTISPECEnabled;
				tsmiReducedRetroSpecConfig.Visible = LaneConfig.RetroSpecConfiguration.ReducedSizeAvailable;

				// No cameras, disable auto learning
				if (!AnyCameras()) {
					// With no enabled camera sensor, the three image-based items are disabled.
					tsmiAutoLearnConfiguration.Enabled = false;
					tsmi_ImageSource2.Enabled = false;
					tsmi_SmartCAL2.Enabled = false;
				}


			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		#region Lane Setup Configuration
		private void Event_tsmiRejectFirstParts_Click(object sender, System.EventArgs e) {
			try {
				// Marks the form as showing a modal dialog for the duration of ShowDialog.
				m_ModalFormIsOpen = true;
				using (frmRejectFirstPartsConfig rejectFirstPartsConfigForm = new frmRejectFirstPartsConfig()) {
					rejectFirstPartsConfigForm.ShowDialog(this);
				}
				m_ModalFormIsOpen = false;
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// Saves the checked state to configuration, passes it to the part tracker, sends each
		/// sensor the inverse flag for missed acquisitions, then logs and shows the matching
		/// message.
		/// </summary>
		private void Event_tsmiRejectMissedResults_CheckedChanged(object sender, System.EventArgs e) {
			try {
				var lc = LaneConfigurationLib.LaneConfiguration.Instance();

				lc.RejectMissedResults = tsmiRejectMissedResults.Checked;
				LaneConfigurationLib.LaneConfiguration.Instance().Save();
				PartTrackerCommandsHelpers.EnableRejectMissedResults(lc.RejectMissedResults);
				for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; ++i) {
					// Note the negation: enabling rejection of missed results sends false to every
					// sensor.
					RemoteClassLib.RemoteCommands.Instance().SetRejectMissedAcquisitions(i, !lc.RejectMissedResults);
				}

				var msg = lc.RejectMissedResults ? Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Rejecting_missed_results_has_been_enabled_.Dflt) : Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Rejecting_missed_results_has_been_disabled_Missed_acquisitions_will_still_be_rejected_.Dflt);

				Logging.Log.writeInfo(msg);

				PopupDialogLib.PMessageBoxV2.Show(msg, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Reject_Missed_Results.Dflt));
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		#endregion
		#region Rejecting Menu
		private void Event_tsmiRejecting_DropDownOpening(object sender, System.EventArgs e) {

			// Detached so setting Checked below does not fire the save-and-notify handler; it is
			// attached again after the try block.
			tsmiRejectMissedResults.CheckedChanged -= Event_tsmiRejectMissedResults_CheckedChanged;

			try {
				// The drop-down is rebuilt in a fixed order on every opening.
				tsmiRejecting.DropDownItems.Clear();
				tsmiRejecting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					tsmiRejectOverview,
					tsmiSelectSensorRejecter,
					tsmiRejecterEnableDisable,
					tsmiRejectMissedResults,
					tsmiRejectFirstParts,
					tsmiRejectConfirmCalibration3
				});

				Misc.GUI.ThemesHelper.ColorToolStripMenuItem(tsmiRejecting);
				// Reject-first-parts exists only from series version V5_5 on.
				tsmiRejectFirstParts.Visible = (Misc.Intellispec.SeriesVersion.Version >= Misc.Intellispec.SeriesVersion.V5_5);

				var userPermissions = new PermissionsLib.UserPermissions(Misc.Intellispec.CurrentUser._User, PermissionsLib.Permissions.Instance());

				tsmiRejectMissedResults.Checked = LaneConfigurationLib.LaneConfiguration.Instance().RejectMissedResults;
				tsmiRejectMissedResults.CheckOnClick = true;
				tsmiRejectMissedResults.Enabled = userPermissions.HasPermission(PermissionsLib.Permission.Disable_Rejecting_on_System);
				tsmiRejecterEnableDisable.Enabled = userPermissions.HasPermission(PermissionsLib.Permission.Disable_Rejecting_on_System);
				tsmiRejectFirstParts.Enabled = userPermissions.HasPermission(PermissionsLib.Permission.Disable_Rejecting_on_System);
				// Besides the permission, confirm-calibration requires the lane to be ONLINE.
				tsmiRejectConfirmCalibration3.Enabled = userPermissions.HasPermission(PermissionsLib.Permission.Disable_Rejecting_on_System) && GetOnline() == Misc.Intellispec.OnlineState.ONLINE;

				bool inspBasedEnabled = LaneConfigurationLib.LaneConfiguration.Instance().InspectionBasedRejectEnabled;
				tsmiRejectOverview.Visible = inspBasedEnabled;
				// The same item is labelled as the default rejector when inspection-based reject
				// is on.
				tsmiSelectSensorRejecter.Text = inspBasedEnabled ? GetText("@Default Sensor Rejector") : GetText("@Select Sensor Rejector");
				// Selecting a rejector only makes sense with more than one rejecter.
				tsmiSelectSensorRejecter.Visible = (LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters > 1);
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}

			tsmiRejectMissedResults.CheckedChanged += Event_tsmiRejectMissedResults_CheckedChanged;
		}
		#region Select Sensor Rejects
		/// <summary>
		/// Relabels each "tslSensorRejector" label with its sensor's zero-based rejector shown
		/// one-based, e.g. r = 0 shows "Rejector 1".
		/// </summary>
		private void UpdateSensorRejectorNames() {
			var lc = LaneConfigurationLib.LaneConfiguration.Instance();

			foreach (System.Windows.Forms.ToolStripItem t in tsmiSelectSensorRejecter.DropDownItems)
				if (t is System.Windows.Forms.ToolStripLabel && t.Name.StartsWith("tslSensorRejector")) {
					var s = FindAssociatedSensor(t);
					var r = lc.GetSensorRejector0(s.ToIndex(), 0);

					t.Text = GetText("@Rejector {0}", r + 1);
				}

		}

		/// <summary>
		/// Renames each "tsmiRejectSensor" item to its sensor's configured name, skipping items
		/// whose sensor is not a proper sensor.
		/// </summary>
		private void UpdateRejectSensorNames() {
			foreach (System.Windows.Forms.ToolStripItem t in tsmiSelectSensorRejecter.DropDownItems)
				if (t is System.Windows.Forms.ToolStripMenuItem && t.Name.StartsWith("tsmiRejectSensor")) {
					var sensorID = FindAssociatedSensor(t);

					if (sensorID.isProperSensor())
						t.Text = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorID.ToIndex()].Name;
				}
		}

		private void Event_tsmiSelectSensorRejecter_DropDownOpening(object sender, System.EventArgs e) {
			try {
				// Rejector labels are refreshed on every opening so configuration changes show up.
				UpdateSensorRejectorNames();
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
		#region Disable Dialog
		/// Disables rejecting for individual sensors.  Confirmation handled within the dialog.
		private void Event_tsmiRejecterEnable_Click(object sender, System.EventArgs e) {
			// The dialog handles its own confirmation; the rejecter indicators are refreshed after
			// it closes.
			try {
				m_ModalFormIsOpen = true;
				using (frmRejecterEnable RejecterEnableForm = new frmRejecterEnable()) {
					RejecterEnableForm.ShowDialog(this);

					UpdateShowRejecterImage();
				}
				m_ModalFormIsOpen = false;
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
		#region Forced Reject
		/// <summary>
		/// Keeps one modeless forced-reject form: the first click creates and shows it, later
		/// clicks prepare, show and focus the existing one.
		/// </summary>
		private void Event_tsmiStartForcedReject_Click(object sender, System.EventArgs e) {
			try {
				if (m_ForcedRejectForm == null) {
					m_ForcedRejectForm = new frmForcedReject();
					m_ForcedRejectForm.Show(this);
				} else {
					m_ForcedRejectForm.PreparePresentForm();
					m_ForcedRejectForm.Visible = true;
					m_ForcedRejectForm.Focus();
				}
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		private void Event_tsmiStopForcedReject_Click(object sender, System.EventArgs e) {
			try {
				// The remote stop is sent even when the form was never opened.
				RemoteClassLib.RemoteCommands.Instance().StopForcedReject();

				if (m_ForcedRejectForm != null) {
					m_ForcedRejectForm.StopForcedReject();
				}
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
		#endregion
		#endregion
		#endregion
		#region Defect Images
		/// <summary>
		/// Clears lane defect images and the camera's last-100 images, resets every sensor
		/// thumbnail's scroll, then redraws all defect displays.
		/// </summary>
		private void Event_tsmiClearAllDefectImages_Click(object sender, System.EventArgs e) {
			try {
				// Lane
				RemoteClassLib.ImageCommands.Instance().ClearAllDefectImages();

				// Camera
				RemoteClassLib.ImageCommands.Instance().ClearLast100Images();
				for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; ++i)
					m_SensorThumbnails[i].ResetScroll();

				UpdateAllDefectImageDisplays();
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// Lane defects are always fetched, but a viewer is redrawn only when its panel currently
		/// shows it.
		/// </summary>
		private void UpdateAllDefectImageDisplays() {
			// Lane
			m_RejectImages.GetLaneDefects();
			if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneRejectImages) {
				m_RejectImages.UpdateLaneDefects();
				m_RejectImages.UpdateLaneDefectViewer(true);
			}
			// Sensors
			if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages) {
				// A single selected sensor uses the defect viewer; otherwise all sensor thumbnails
				// are refreshed.
				if (m_ShowSpecificSensor)
					m_RejectImages.UpdateSensorDefectViewer(true);
				else
					m_RejectImages.UpdateSensorsRejectImages(m_SensorThumbnails, true);
			}
			// Inspection Grid showing dataviewer
			if ((punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_StatisticsGrid) && m_ShowSpecificSensor) {
				m_RejectImages.UpdateSensorDefectViewer(true);
			}
		}

		#endregion
		#region Camera Setup
		private void Event_tsmiCameraFocus_Click(object sender, System.EventArgs e) {
			try {
				// The index comes from a camera-only selection; SIM, FHCPHF and FhXRay sensors
				// return early, and -1 or mass sensors open no dialog.
				int sensor = GetSensorIndex(SensorSelectionType.includeJustCameras);

				if (IsSIM(sensor) || IsFHCPHF(sensor) || IsFhXRay(sensor)) return;
				if (sensor != -1 && !IsMass(sensor)) {
					using (frmFocusAperture camcontrolFrm = new frmFocusAperture(sensor)) {
						ShowModalForm(camcontrolFrm);
					}
				}
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		private void Event_tsmiAdjustServoSetpoints_Click(object sender, System.EventArgs e) {
			try {
				// Same sensor gating as camera focus, with the dialog title set before showing.
				int sensor = GetSensorIndex(SensorSelectionType.includeJustCameras);

				if (IsSIM(sensor) || IsFHCPHF(sensor) || IsFhXRay(sensor)) return;
				if (sensor != -1 && !IsMass(sensor)) {
					using (FormAdjustServoSetpoints camcontrolFrm = new FormAdjustServoSetpoints(sensor)) {
						camcontrolFrm.Text = GetText("@Adjust Motorized Positions");
						ShowModalForm(camcontrolFrm);
					}
				}
			} catch (System.Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
	}
}

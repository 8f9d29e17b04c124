/*
 * Handles the lane form's toolbox menu commands. Report items hand off to m_Reports, and snapshot
 * sampling items hand off to the Lane_GUI_SnapshotSampling singleton. Lighting, camera,
 * calibration and configuration items open modal dialogs for a chosen sensor. Switching to
 * simulated images disables every rejecter, and switching back restores them; the two handlers
 * share the m_sensorRejectersOverridden flag and the m_savedSensorRejectStates array for this. The
 * image auto-save window is created once in m_ImageAutoSaveForm and reused by both the menu
 * handler and the part tree request. Every event handler passes exceptions to
 * DefaultExceptionHandler.Handle and rethrows only when it returns true.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;

using GUIElementsLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using Lane_GUI;
using LimitsLib;
using Misc.Intellispec;
using ModelViewLib;
using OverviewControlsLib;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;
using SnapshotSampling;

namespace Lane_GUI
{
    public partial class frmLane : System.Windows.Forms.Form, IView, IBackground, ISharedCaller, ILaneGUI
    {
        #region event handlers

        /// <summary>
        /// Builds the lane summary report through m_Reports, passing this form so the report code
        /// can work against the current lane view.
        /// </summary>
        private void Event_tsmiLaneSummaryReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Reports.CreateCurrentLaneSummaryReport(this);
            }
            catch (Exception exc)
            {
                // The default handler decides the outcome: when Handle returns true the exception
                // is rethrown to the caller, otherwise the menu click just ends with the exception
                // absorbed. Every handler below follows this same pattern.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds the correlation report for the current lane; the report work itself is done by
        /// m_Reports.
        /// </summary>
        private void Event_tsmiCorrelationReport_Click(object sender, EventArgs e)
        {
            try
            {
                m_Reports.CreateCurrentCorrelationReport(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Builds the lane detail report through m_Reports, with the same exception handling as the
        /// summary report.
        /// </summary>
        private void Event_tsmiLaneDetailReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Reports.CreateCurrentLaneDetailReport(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Opens the SPC correlation report settings dialog; the report itself is produced
        /// separately by the SPC correlation report item.
        /// </summary>
        private void Event_tsmiSPCCorrelationReportConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                m_Reports.ShowSPCCorrelationReportConfigurationDialog(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Builds the SPC correlation report from the statistics m_Reports currently holds.
        /// </summary>
        private void Event_tsmiSPCCorrelationReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Reports.CreateCurrentSPCCorrelationReport(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Resets the statistics that the SPC correlation report is built from, through m_Reports.
        /// </summary>
        private void Event_tsmiSPCCorrelationClearStatistics_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Reports.ClearSPCReportStatistics(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Runs each time the snapshot sampling menu drops down, so the Manage item's text and
        /// enabled state match what is on disk at that moment rather than when the form was built.
        /// </summary>
        private void Event_tsmiSnapshotSampling_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // If the snapshot root folder does not exist, anyReady stays false and the Manage
                // item is disabled below.
                string root = SnapshotFileLocations.GetSnapshotSystemRoot();
                bool anyReady = false;
                if (System.IO.Directory.Exists(root))
                {
                    // look for anything that might appear to be a valid snapshot to process
                    string[] dirs = System.IO.Directory.GetDirectories(root, "Snapshot_L?_#*");
                    // Only the number of matching folders matters here; their contents are not
                    // checked. In the search pattern, '?' matches exactly one character and '*'
                    // matches any run of characters.
                    anyReady = dirs.Length > 0;
                }
                // Enabled follows the same flag as the text, so the manage dialog can only be
                // opened when at least one matching snapshot folder was found.
                tsmiSnapshotSamplingManage.Text = anyReady ? GetText("@Manage Snapshot Samples") : GetText("@No Snapshots Found");
                tsmiSnapshotSamplingManage.Enabled = anyReady;
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Shows the snapshot sampling configuration through the shared Lane_GUI_SnapshotSampling
        /// instance, with this form passed in.
        /// </summary>
        private void Event_tsmiSnapshotSamplingConfig_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_SnapshotSampling.Instance().ShowSnapshotSamplingConfig(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Starts a snapshot sampling session through the shared instance's start dialog.
        /// </summary>
        private void Event_tsmiSnapshotSamplingStart_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_SnapshotSampling.Instance().ShowSnapshotSamplingStart(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Reachable only when the drop-down check above found at least one snapshot folder and
        /// enabled this item.
        /// </summary>
        private void Event_tsmiSnapshotSamplingManage_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_SnapshotSampling.Instance().ShowSnapshotSamplingManage(this);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiScheduleReports_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The using block disposes the schedule dialog as soon as ShowModalForm returns,
                // whatever button closed it.
                using (FormScheduleReports frmScheduleReports = new FormScheduleReports())
                {
                    ShowModalForm(frmScheduleReports);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Opens the light settings editor in advanced mode for the selected camera. Mass sensors
        /// are sent to the scalar lighting calibration instead.
        /// </summary>
        private void Event_tsmiAdvancedEditLighting_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Without a part program loaded the handler stops here, before any sensor is
                // picked.
                if (!checkForPartProgram()) return;

                // get the selected sensor (array index not ID) 
                int ndxSensor = GetSensorIndex(frmLane.SensorSelectionType.includeJustCameras);
                // A result of -1 means no sensor was chosen, so nothing is opened.
                if (ndxSensor == -1) return;

                // SIM, FHCPHF and FhXRay sensors have no lighting editor here; clicking the item
                // for one of them does nothing.
                if (IsSIM(ndxSensor) || IsFHCPHF(ndxSensor) || IsFhXRay(ndxSensor)) return;
                if (IsMass(ndxSensor))
                {
                    // Mass sensors skip the enabled-sensor check that cameras go through below.
                    OpenScalarLightingCalibration(ndxSensor);
                }
                else
                {
                    // make sure the sensor is enabled
                    if (!checkForPartProgram() || !SensorIsEnabled(ndxSensor)) return;

                    // LaneID is converted to a zero-based index. The last argument is true here
                    // and false in the basic lighting handler, which is the only difference in how
                    // the two construct the dialog.
                    using (FormEditLightSettings dialog = new FormEditLightSettings(GlobalSettings.LaneID - 1, ndxSensor, true))
                    {
                        ShowModalForm(dialog);
                    }
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Same flow as the advanced lighting handler, but the selection includes mass sensors as
        /// well as cameras, and the editor opens in basic mode.
        /// </summary>
        private void Event_tsmiBasicEditLighting_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!checkForPartProgram()) return;

                // get the selected sensor (array index not ID) 
                int ndxSensor = GetSensorIndex(frmLane.SensorSelectionType.includeMassAndCameras);
                // As in the advanced handler, -1 means the user chose no sensor.
                if (ndxSensor == -1) return;

                if (IsSIM(ndxSensor) || IsFHCPHF(ndxSensor) || IsFhXRay(ndxSensor)) return;
                if (IsMass(ndxSensor))
                {
                    // Because the selection type here includes mass sensors, this is the usual
                    // path for them to reach the scalar lighting calibration.
                    OpenScalarLightingCalibration(ndxSensor);
                }
                else
                {
                    // make sure the sensor is enabled
                    if (!checkForPartProgram() || !SensorIsEnabled(ndxSensor)) return;

                    // Passing false opens the light settings editor in its basic mode, for the
                    // same zero-based lane and sensor index used above.
                    using (FormEditLightSettings dialog = new FormEditLightSettings(GlobalSettings.LaneID - 1, ndxSensor, false))
                    {
                        ShowModalForm(dialog);
                    }
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Edits cost-per-part settings for the loaded part program.
        /// </summary>
        private void Event_tsmiCostPerPart_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!checkForPartProgram()) return;

                using (FormCostPerPart dialog = new FormCostPerPart())
                {
                    ShowModalForm(dialog);
                }
                // Charts are reformatted after the dialog closes whatever its result, so any
                // change to the costs is reflected in the charts.
                Event_ReformatCharts();
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Changes the configured part type. The lane views are rebuilt only when the dialog
        /// returns OK.
        /// </summary>
        private void Event_tsmiChangePartType_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!checkForPartProgram()) return;

                DialogResult result = DialogResult.Cancel;

                using (FormChangePartType dialog = new FormChangePartType())
                {
                    // The dialog is disposed at the end of the using block, before the result is
                    // acted on, so ChangeConfiguredPartType never touches the dialog.
                    result = ShowModalForm(dialog);
                }

                if (result == DialogResult.OK)
                {
                    ChangeConfiguredPartType();
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        ///  Change the Part Type of the Config as currently saved
        /// </summary>
        private void ChangeConfiguredPartType()
        {
            m_WalkBy.Setup();
            m_Graphs._NumberOfGroups = walkByGraphicLane1.NumberOfGroups;
            m_StatisticsGrid._NumberOfGroups = walkByGraphicLane1.NumberOfGroups;

            m_WalkBy.UpdateWalkByGroups();
        }

        /// <summary>
        /// Opens offline imaging for the selected camera. Unlike the lighting items, this does not
        /// require a loaded part program.
        /// </summary>
        private void Event_tsmiOfflineImaging_Click(object sender, System.EventArgs e)
        {
            try
            {
                // get the selected sensor (array index not ID) 
                int ndxSensor = GetSensorIndex(frmLane.SensorSelectionType.includeJustCameras);
                if (ndxSensor == -1) return;

                if (IsSIM(ndxSensor) || IsFHCPHF(ndxSensor) || IsFhXRay(ndxSensor)) return;

                // A mass sensor index falls through here and nothing is shown.
                if (!IsMass(ndxSensor))
                {
                    using (frmOfflineImaging dialog = new frmOfflineImaging(ndxSensor))
                    {
                        ShowModalForm(dialog);
                    }
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Applies the statistics grid configuration. Nothing changes unless the dialog closes with
        /// OK.
        /// </summary>
        private void Event_tsmiStatisticsGridConfiguration_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult dialogResult = DialogResult.Cancel;

                using (FormStatisticsGridConfiguration dialog = new FormStatisticsGridConfiguration())
                {
                    dialogResult = ShowModalForm(dialog);
                }

                if (dialogResult == DialogResult.OK)
                {
                    // The grid list is fetched once and reused for both the begin and end update
                    // calls, so each grid is paired with its own end call.
                    StatisticsDataGrid[] grids = GetAllStatisticsDataGrids();
                    BeginUpdateStatisticsDataGrids(grids);

                    // The four update steps run between BeginUpdate and EndUpdate, so the grids
                    // redraw once at the end instead of after each step.
                    ChangeStatisticsGridColumnVisibility();
                    ChangeStatisticsGridDisplayOptions(grids);
                    ChangeStatisticsGridLimits();
                    UpdateStatisticsGridFormat();

                    EndUpdateStatisticsDataGrids(grids);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Change the limits used when displaying the statistics grid
        /// </summary>
        private void ChangeStatisticsGridLimits()
        {
            statisticsDataGridLane1.SetLimits(LaneConfiguration.Instance().UseGridErrorLimit,
                                              LaneConfiguration.Instance().UseGridWarningLimit,
                                              LaneConfiguration.Instance().GridErrorLimit,
                                              LaneConfiguration.Instance().GridWarningLimit);
            statisticsDataGridLane2.SetLimits(LaneConfiguration.Instance().UseGridErrorLimit,
                                              LaneConfiguration.Instance().UseGridWarningLimit,
                                              LaneConfiguration.Instance().GridErrorLimit,
                                              LaneConfiguration.Instance().GridWarningLimit);
            statisticsDataGridLane3.SetLimits(LaneConfiguration.Instance().UseGridErrorLimit,
                                              LaneConfiguration.Instance().UseGridWarningLimit,
                                              LaneConfiguration.Instance().GridErrorLimit,
                                              LaneConfiguration.Instance().GridWarningLimit);
            statisticsDataGridSensor1.SetLimits(LaneConfiguration.Instance().UseGridErrorLimit,
                                              LaneConfiguration.Instance().UseGridWarningLimit,
                                              LaneConfiguration.Instance().GridErrorLimit,
                                              LaneConfiguration.Instance().GridWarningLimit);
            // Indexes m_SensorGrid from 0 to NumberOfSensors - 1, so the array must hold at least
            // NumberOfSensors grids. For example, with 4 sensors, grids 0 to 3 are updated.
            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
            {
                m_SensorGrid[i].SetLimits(LaneConfiguration.Instance().UseGridErrorLimit,
                                          LaneConfiguration.Instance().UseGridWarningLimit,
                                          LaneConfiguration.Instance().GridErrorLimit,
                                              LaneConfiguration.Instance().GridWarningLimit);
            }
        }

        private void Event_tsmiDiverterInterface_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog is given the current part program's name before it is shown. This
                // reads InspectionManager's current part program directly.
                using (FormDiverterInterface dialog = new FormDiverterInterface())
                {
                    dialog.SetPartProgramName(InspectionManager.Instance()._CurrentPartProgram._PartProgramName);
                    ShowModalForm(dialog);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// The camera dialogs in this group all act on m_ndxSensorLastClicked, the index of the
        /// sensor most recently clicked on the form.
        /// </summary>
        private void Event_tsmiSensorCameraFocus_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (frmFocusAperture dialog = new frmFocusAperture(m_ndxSensorLastClicked))
                {
                    ShowModalForm(dialog);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Opens camera gain and offset for the last-clicked sensor index.
        /// </summary>
        private void Event_tsmiSensorCameraGainAndOffset_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (FormCameraGainAndOffset dialog = new FormCameraGainAndOffset(m_ndxSensorLastClicked))
                {
                    ShowModalForm(dialog);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Opens camera calibration for the last-clicked sensor index.
        /// </summary>
        private void Event_tsmiCameraCalibration_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (FormCameraCalibration dialog = new FormCameraCalibration(m_ndxSensorLastClicked))
                {
                    ShowModalForm(dialog);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Switches image acquisition back to the real sensors and restores any rejecter states
        /// that were saved when switching to simulated images.
        /// </summary>
        private void Event_tsmiImageSourceFromSensor_Click(object sender, EventArgs e)
        {
            try
            {
                // The simulation parameters are read, changed, configured and then applied;
                // ConfigureSimulationParameters runs before ApplySimulationParameters.
                PartTrackerSimulationParameters SimulationParms = SimulationParameters;
                SimulationParms.ImageSource = LaneConfiguration.ImageSource.FromIntelliSpec;
                PartTrackerCommandsLocal.ConfigureSimulationParameters(SimulationParms);
                PartTrackerCommandsLocal.ApplySimulationParameters();
                // Two menu item pairs show the image source, and both are updated so they stay in
                // step.
                tsmi_ImageSource_FromSensor.Checked = true;
                tsmi_ImageSource_Simulated.Checked = false;
                tsmi_ImageSource2_FromSensor.Checked = true;
                tsmi_ImageSource2_Simulated.Checked = false;

                // Rejecters are restored only when an earlier switch to simulated images overrode
                // them. Clearing the flag afterwards stops a second click from restoring again.
                if (m_sensorRejectersOverridden)
                {
                    // put the rejecters back to how they were before switching to simulated images
                    for (int n = 0; n < LaneConfiguration.Instance().NumberOfSensors; n++)
                    {
                        // Each sensor is updated both in the local configuration and through
                        // RemoteCommands, so the stored setting matches the command sent.
                        LaneConfiguration.Instance().SensorConfiguration[n].DisableRejecter = m_savedSensorRejectStates[n];
                        RemoteCommands.Instance().SetRejectorDisable(n, m_savedSensorRejectStates[n]);
                    }
                    // Saved once after the loop, so the restored rejecter settings persist across
                    // restarts.
                    LaneConfiguration.Instance().Save();
                    UpdateShowRejecterImage();

                    m_sensorRejectersOverridden = false;
                }

            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Asks for confirmation before switching to simulated images. A Yes switches the source
        /// and disables every rejecter, saving their previous states first.
        /// </summary>
        private void Event_tsmiImageSourceSimulated_Click(object sender, EventArgs e)
        {
            try
            {
                // The message is a question, blank lines, then three bulleted points. Each bullet
                // is a bullet mark, one space and a localized sentence.
                RecursiveMsgList MSG_SwitchingToSimulatedImages = new RecursiveMsgList();
                MSG_SwitchingToSimulatedImages.Add(Msg.S(Str.Do_you_wish_to_switch_to_running_simulated_images_.Dflt));
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.NewLine);
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.NewLine);
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.NewLine);
                MSG_SwitchingToSimulatedImages.Add(SeparatorMsg.BulletPoint);
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.Spaces(1));
                MSG_SwitchingToSimulatedImages.Add(Msg.S(Str.All_rejectors_will_be_disabled_for_safety_.Dflt));
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.NewLine);
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.NewLine);
                MSG_SwitchingToSimulatedImages.Add(SeparatorMsg.BulletPoint);
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.Spaces(1));
                MSG_SwitchingToSimulatedImages.Add(Msg.S(Str.The_system_will_stop_acquiring_from_the_connected_sensors_.Dflt));
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.NewLine);
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.NewLine);
                MSG_SwitchingToSimulatedImages.Add(SeparatorMsg.BulletPoint);
                MSG_SwitchingToSimulatedImages.Add(SpacingMsg.Spaces(1));
                MSG_SwitchingToSimulatedImages.Add(Msg.S(Str.Images_will_be_loaded_for_each_camera_from_the_specified_locations_see_R0_.Dflt, Msg.F(Str.Manage_Simulation_Image_Files.Dflt)));

                // With YesNo buttons, Button2 is No, so pressing Enter without choosing leaves the
                // image source unchanged.
                DialogResult result = PMessageBox.Show(MSG_SwitchingToSimulatedImages,
                                                       Msg.F(Str.Run_Simulated_Images__DialogTitle),
                                                       MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Warning,
                                                       MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    PartTrackerSimulationParameters SimulationParms = SimulationParameters;
                    SimulationParms.ImageSource = LaneConfiguration.ImageSource.Simulated;
                    PartTrackerCommandsLocal.ConfigureSimulationParameters(SimulationParms);
                    PartTrackerCommandsLocal.ApplySimulationParameters();
                    tsmi_ImageSource_FromSensor.Checked = false;
                    tsmi_ImageSource_Simulated.Checked = true;
                    tsmi_ImageSource2_FromSensor.Checked = false;
                    tsmi_ImageSource2_Simulated.Checked = true;

                    // Worked case: after switching to simulated twice without switching back, the
                    // flag is already true on the second pass. The states saved the first time are
                    // kept rather than being replaced by the all-disabled values.
                    for (int n = 0; n < LaneConfiguration.Instance().NumberOfSensors; n++)
                    {
                        // save current rejecter state, unless an earlier switch already saved it
                        if (!m_sensorRejectersOverridden)
                            m_savedSensorRejectStates[n] = LaneConfiguration.Instance().SensorConfiguration[n].DisableRejecter;
                        // disable rejecters for simulated images as an extra layer of protection
                        LaneConfiguration.Instance().SensorConfiguration[n].DisableRejecter = true;
                        // The disable is sent to the remote side for each sensor as well as stored
                        // locally, matching how the from-sensor handler restores them.
                        RemoteCommands.Instance().SetRejectorDisable(n, true);
                    }
                    LaneConfiguration.Instance().Save();
                    // The flag is set only after every sensor has been saved and disabled, so the
                    // from-sensor handler knows m_savedSensorRejectStates holds valid values.
                    m_sensorRejectersOverridden = true;
                    UpdateShowRejecterImage();
                }
                else
                {
                    // On No, the check marks are put back on the from-sensor items for both menu
                    // pairs.
                    tsmi_ImageSource_FromSensor.Checked = true;
                    tsmi_ImageSource_Simulated.Checked = false;
                    tsmi_ImageSource2_FromSensor.Checked = true;
                    tsmi_ImageSource2_Simulated.Checked = false;
                }

            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }


        /// <summary>
        /// Configure Lane SmartCAL settings
        /// </summary>
        private void Event_tsmiSmartCAL_Click(object sender, System.EventArgs e)
        {
            try
            {
                // SmartCAL calls a lot of functions that call InspectionEditCommands.  This function is used to make sure that the editing is enabled during those calls.
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.frmLane_SmartCAL))
                {
                    // A null lock means the edit session could not be taken, and SmartCAL is not
                    // opened. A using over null is allowed in C# and disposes nothing.
                    if (editLock == null)
                    {
                        return;
                    }
                    // The dialog is nested inside the lock's using block, so the edit lock stays
                    // held until SmartCAL closes and is disposed only after that.
                    using (Lane_GUI.frmSmartCAL dialog = new frmSmartCAL(GetText("@SmartCAL"), editLock))
                    {
                        ShowModalForm(dialog);

                    }
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Load Lane Simulation Image Files for all sensors
        /// </summary>
        private void Event_tsmiLoadLaneSimulatedImages_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both indexes are -1 because this selection is for the whole lane, not one sensor
                // or camera.
                int ndxSensor = -1;
                int ndxCamera = -1;
                bool allowMultiSelect = true;

                string message = GetText("@Select Simulation Image File (Lane)");
                string SimulationImagePath = ProjectFileLocations.BuildImagesPath();
                // read the lane simulation image list
                using (FormSelectImageFolder dialog = new FormSelectImageFolder(message,
                                                                                ndxSensor,
                                                                                ndxCamera,
                                                                                FolderType.Lane,
                                                                                SimulationImagePath,
                                                                                allowMultiSelect,
                                                                                FileSelectionMode.OnlyFiles))
                {
                    // The previously used list file is preselected so the user can reload it
                    // quickly.
                    dialog.AddSelectedFile(LaneConfiguration.Instance().LastImageFile);
                    DialogResult result = dialog.ShowDialog(this);
                    // Both OK and Yes are treated as acceptance of the selection.
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                    {
                        bool NoImageFilesDefined = false;
                        // The warning text is built in advance but shown only if at least one
                        // camera turns out to have no images.
                        RecursiveMsgList MSG_NoImagesDefined = new RecursiveMsgList();
                        MSG_NoImagesDefined.Add(Msg.S(Str.The_following_cameras_have_no_simulation_images_selected_.Dflt));
                        MSG_NoImagesDefined.Add(SpacingMsg.NewLine);
                        MSG_NoImagesDefined.Add(SpacingMsg.Spaces(4));
                        int sensorDataIndex = 0;
                        // If nothing was selected, the handler ends without clearing or loading
                        // any lists.
                        if (dialog.SelectedFiles.Count > 0)
                        {
                            // set lane simulation image list
                            SelmerixDataLists SimulationImageList = SelmerixDataLists.Instance();
                            // Although multi-select is allowed, only the first selected file is
                            // used as the lane list.
                            string imageFileListFilename = dialog.SelectedFiles[0];
                            // Sensor lists are cleared from 1 to NumberOfSensors inclusive, which
                            // is one-based numbering, before the new list is loaded.
                            for (int cam = 1; cam <= LaneConfiguration.Instance().NumberOfSensors; cam++)
                            {
                                SimulationImageList.ClearSensorDataFiles(cam);
                            }
                            // On a failed load the error box is shown, and LastImageFile is not
                            // updated.
                            if (SimulationImageList.LoadLaneDataFiles(imageFileListFilename))
                            {
                                int imageFileCount;
                                List<string> filesList = new List<string>();
                                foreach (KeyValuePair<int, List<string>> sensorfilelist in SimulationImageList._SensorDataFileList)
                                {
                                    filesList = sensorfilelist.Value;
                                    // Dictionary keys are one-based sensor numbers. For example,
                                    // key 3 gives index 2 into m_SensorButton for the sensor name.
                                    sensorDataIndex = sensorfilelist.Key - 1;
                                    imageFileCount = 0;
                                    // This loop only counts the list's entries; a count of zero
                                    // marks the sensor as having no images.
                                    foreach (string file in filesList)
                                    {
                                        imageFileCount++;
                                    }
                                    // Each sensor with an empty list adds one indented line with
                                    // its button's sensor name to the warning.
                                    if (imageFileCount == 0)
                                    {
                                        NoImageFilesDefined = true;
                                        MSG_NoImagesDefined.Add(SpacingMsg.Spaces(4));
                                        MSG_NoImagesDefined.Add(Msg.F(Str.R0.Dflt, (Name)m_SensorButton[sensorDataIndex].SensorName));
                                        MSG_NoImagesDefined.Add(SpacingMsg.NewLine);
                                    }
                                }
                                if (NoImageFilesDefined)
                                {
                                    PMessageBox.Show(MSG_NoImagesDefined, Msg.F(Str.No_Camera_Images_Defined__MessageCaption), MessageBoxIcon.Warning);
                                }
                                // The lists are transmitted even when some cameras have no images;
                                // the warning above only informs the user.
                                SimulationImageList.TransmitLaneDataFiles();
                                // Remembered and saved so the next load preselects this file.
                                LaneConfiguration.Instance().LastImageFile = imageFileListFilename;
                                LaneConfiguration.Instance().Save();
                            }
                            else
                            {
                                PMessageBox.Show(Msg.S(Str.Loading_the_requested_simulation_image_file_failed_.Dflt),
                                                                       Msg.F_Caps(Str.Error.Dflt),
                                                                       MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Load Lane Simulation Image Files for all sensors
        /// </summary>
        private void Event_tsmiManageLaneSimulatedImages_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (frmSensorImageFiles dialog = new frmSensorImageFiles(LaneConfiguration.Instance().LastImageFile))
                {
                    if (ShowModalForm(dialog) == DialogResult.OK)
                    {
                        LaneConfiguration.Instance().LastImageFile = dialog._LaneImageListFile;
                        LaneConfiguration.Instance().Save();
                    }
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Select simulation image files for a single sensor
        /// </summary>
        private void Event_tsmiSelectSensorImages_Click(object sender, EventArgs e)
        {
            try
            {
                int ndxSensor = -1;
                int ndxCamera = m_ndxSensorLastClicked;
                // With no sensor clicked the index is -1, and the handler does nothing.
                if (ndxCamera != -1)
                {
                    Name sensorName = (Name)LaneConfiguration.Instance().SensorConfiguration[ndxCamera].Name;
                    bool allowMultiSelect = true;
                    string message = GetText("@Select Simulated Images for '{0}'", sensorName);
                    string SimulationImagePath = ProjectFileLocations.BuildSensorImagesPath(ndxCamera);
                    using (FormSelectImageFolder dialog = new FormSelectImageFolder(message,
                                                                                    ndxSensor,
                                                                                    ndxCamera,
                                                                                    FolderType.Camera,
                                                                                    SimulationImagePath,
                                                                                    allowMultiSelect,
                                                                                    FileSelectionMode.FilesAndFolders))
                    {
                        DialogResult result = dialog.ShowDialog(this);
                        if (result == DialogResult.OK || result == DialogResult.Yes)
                        {
                            // The camera's existing file list is cleared and its file mode set
                            // before any new paths are added, so the new selection replaces the
                            // old one.
                            RemoteCommands.Instance().ClearSensorDataFiles(ndxCamera);
                            RemoteCommands.Instance().SetSensorFileMode(ndxCamera, 65536);

                            // When files were picked, each is split into directory and file name
                            // and sent in one batch. Otherwise the chosen folder is added with a
                            // filter.
                            if (dialog.SelectedFiles.Count > 0)
                            {
                                // multi-files were selected, add them each
                                RemoteClassBase.FileBatch batch = new RemoteClassBase.FileBatch();
                                foreach (string fileWithPath in dialog.SelectedFiles)
                                {
                                    batch.Add(Path.GetDirectoryName(fileWithPath), Path.GetFileName(fileWithPath));
                                }
                                RemoteCommands.Instance().AddSensorFilePaths(ndxCamera, batch);
                            }
                            else
                            {
                                // add the path and filter
                                string path = dialog.SelectedPath;
                                // Only files matching *.bmp in the chosen folder are added when a
                                // folder, rather than files, was selected.
                                string filter = "*.bmp";
                                RemoteCommands.Instance().AddSensorFilePath(ndxCamera, path, filter);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Saves the last 100 images of the last-clicked sensor under that sensor's button name. An
        /// index of -1 would fail when indexing m_SensorButton and go to the exception handler.
        /// </summary>
        private void Event_tsmiSaveLast100Images_Click(object sender, System.EventArgs e)
        {
            try
            {
                Lane_GUI_SaveImages.SaveLast100Images(m_ndxSensorLastClicked, m_SensorButton[m_ndxSensorLastClicked].SensorName, GetText("@Save Image"));
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Saves the latest defect images for the last-clicked sensor, with the same indexing as
        /// the save-last-100 handler.
        /// </summary>
        private void Event_tsmiSaveLatestDefects_Click(object sender, System.EventArgs e)
        {
            try
            {
                Lane_GUI_SaveImages.SaveLatestDefects(m_ndxSensorLastClicked, m_SensorButton[m_ndxSensorLastClicked].SensorName, GetText("@Save Image"));
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Opens the image auto-save window for the last-clicked sensor, with date-time file names
        /// and registration disabled.
        /// </summary>
        private void Event_tsmiAutoSaveImages_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The window is created once, shown as owned by this form, then hidden. Later
                // calls reuse the same instance and only reconfigure it.
                if (m_ImageAutoSaveForm == null)
                {
                    m_ImageAutoSaveForm = new frmImageAutoSave();
                    m_ImageAutoSaveForm.Show(this);
                    m_ImageAutoSaveForm.Visible = false;
                }

                if (m_ImageAutoSaveForm != null)
                {
                    // Settings are assigned while the window is hidden, and it is made visible and
                    // focused only after all of them are in place.
                    m_ImageAutoSaveForm._HideLocation = false;
                    m_ImageAutoSaveForm._SelectedSensor = m_ndxSensorLastClicked;
                    m_ImageAutoSaveForm._FilenameMode = RemoteCommands.AutoSaveFilenameMode.FilenameIncludesDateTime;
                    m_ImageAutoSaveForm.AssignRegisterMode(RemoteCommands.AutoSaveRegisterMode.Disabled);
                    m_ImageAutoSaveForm.Visible = true;
                    m_ImageAutoSaveForm.Focus();
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Opens the shared auto-save window preset from a part tree request: save location,
        /// quantity, file name root and online-image choice all come from the request.
        /// </summary>
        private void Event_PartTreeView_RequestImageAutoSave(TreeViewLib.PartTreeView.ImageAutoSaveSettings IASS)
        {
            try
            {
                if (m_ImageAutoSaveForm == null)
                {
                    m_ImageAutoSaveForm = new frmImageAutoSave();
                    m_ImageAutoSaveForm.Show(this);
                    m_ImageAutoSaveForm.Visible = false;
                }

                if (m_ImageAutoSaveForm != null)
                {
                    // SensorID in the request is one-based. For example, SensorID 3 becomes sensor
                    // index 2.
                    int nSensorID = IASS.SensorID - 1;
                    // The location is hidden here because the path comes from the request, unlike
                    // the menu handler, which shows it.
                    m_ImageAutoSaveForm._HideLocation = true;
                    m_ImageAutoSaveForm._SelectedSensor = nSensorID;
                    m_ImageAutoSaveForm._SaveOnlineImages = IASS.OnlineImages;
                    m_ImageAutoSaveForm._SetSavePath = IASS.DefaultPath;
                    m_ImageAutoSaveForm._InitialQuantity = IASS.Quantity;
                    m_ImageAutoSaveForm._AutoSaveFilenameRoot = IASS.DefaultRootName;
                    m_ImageAutoSaveForm._FilenameMode = RemoteCommands.AutoSaveFilenameMode.DefaultName;
                    // CenterImages selects sensor registration; otherwise registration is
                    // disabled, as in the menu handler.
                    if (IASS.CenterImages)
                    {
                        m_ImageAutoSaveForm.AssignRegisterMode(RemoteCommands.AutoSaveRegisterMode.SensorRegister);
                    }
                    else
                    {
                        m_ImageAutoSaveForm.AssignRegisterMode(RemoteCommands.AutoSaveRegisterMode.Disabled);
                    }
                    m_ImageAutoSaveForm.Visible = true;
                    m_ImageAutoSaveForm.Focus();
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        #endregion
    }
}

/*
 * Handles the preset editor dialog's module list, system tab and lighting configuration tab by
 * copying control values into the m_InspectionModule being edited and updating the dependent
 * controls. Most handlers wrap their work in SuspendUpdateButtonsEnabled and
 * ResumeUpdateButtonsEnabled and pass exceptions to DefaultExceptionHandler, which decides whether
 * to rethrow. The m_ctrSettingControlValues counter is raised while code fills controls, so the
 * extraction code ignores those programmatic changes. m_CurrentSensor selects which sensor's
 * CameraLighting, held in m_CameraLighting, the configuration, calibration and assignment views
 * show. Saves go through PresetDatabase, and m_originalValues holds a copy of the module as last
 * created or saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Misc;

using Selmerix;
using Selmerix.Localization;
using PopupDialogLib;
using Misc.GUI;
using Misc.Exceptions;
using Misc.Text;



namespace DiscoveryLib
{
	public partial class FormPresetEditor : PopupDialogLib.PShadowForm
	{
        /// <summary>
        /// Starts a new, unsaved module after the user agrees to drop any pending edits, then picks
        /// a preset name that passes validation.
        /// </summary>
        private void Event_btnNewPreset_ButtonPressed ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                // Declining the discard prompt leaves the current preset as it is; the resume is
                // done here because this early return skips the one at the end.
                if (!ConfirmDiscardChangesIfAny())
                {
                    ResumeUpdateButtonsEnabled();
                    return;
                }

                pTransPunchPanel1.Enabled = true;
                panelModule.Enabled = true;

                btnOK.Enabled = true;

                // With this flag false, Save and OK call SaveNewPreset instead of overwriting an
                // existing configuration number.
                m_editingExistingPreset = false;

                m_InspectionModule = new InspectionModuleDiscoveryConfiguration();
                // The camera-to-board assignment must be rebuilt for the new module before any
                // lighting view uses it.
                m_CameraLCBAssignment.Setup(m_InspectionModule);

                // Editing restarts at sensor 0, so m_CameraLighting must point at that sensor's
                // lighting before the controls are filled.
                m_CurrentSensor = 0;
                m_CameraLighting = m_InspectionModule.SensorConfiguration[0].CameraLighting;

                FillControlValues();

                btnSavePreset.Enabled = true;

                ChangeCameraLighting();

                lblEditing.Text = "(" + GetText("@New Module") + ")";

                // Save As New stays off because a module that has never been saved can only be
                // saved as new.
                btnSaveAsNewPreset.Enabled = false;

                // Come up with a not-yet-used preset name

                String strDefaultPresetName = GetText("@New Preset[DEFAULT-NAME]");

                String strNewPresetName = strDefaultPresetName;

                int ctr = 0;

                // ValidateName is called with -1, and a counter suffix is added until the name is
                // accepted; for example, if the default name and its "1" variant are taken, the
                // loop stops at the default name followed by " 2".
                while (ValidateName(strNewPresetName, -1)._Value != ValidationResult.Value.OK)
                    strNewPresetName = strDefaultPresetName + " " + (++ctr).ToString();

                txtConfigurationName.Text = strNewPresetName;

                m_InspectionModule.Name = strNewPresetName;

                // The baseline copy is taken after the name is set, so the generated name counts
                // as part of the starting state.
                m_originalValues = new InspectionModuleDiscoveryConfiguration(m_InspectionModule);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Saves the edited module: a never-saved module is inserted as a new preset and then
        /// reopened for editing, and an existing one is overwritten under its configuration number.
        /// </summary>
        private void Event_btnSavePreset_ButtonPressed ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                ExtractControlValues();
                // Whitespace in the name is normalized here before either save path runs.
                m_InspectionModule.Name = Misc.Text.Strings.NormalizeWS(m_InspectionModule.Name);

                if (!m_editingExistingPreset)
                {
                    PresetDatabase.SaveNewPreset(m_InspectionModule);

                    // The name list is reloaded before the preset is reopened, so
                    // ValidateConfigurationName checks against a list that includes the preset
                    // just saved.
                    m_existingPresetNames = PresetDatabase.GetExistingPresetNames();
                    // The ConfigurationNumber read after SaveNewPreset is the one passed to
                    // BeginEditExistingPreset.
                    BeginEditExistingPreset(m_InspectionModule.ConfigurationNumber);

                    ValidateConfigurationName();
                }
                else
                {
                    PresetDatabase.SavePreset(m_InspectionModule.ConfigurationNumber, m_InspectionModule);

                    // Resets the baseline after overwriting, so the saved state no longer counts
                    // as changed.
                    m_originalValues = new InspectionModuleDiscoveryConfiguration(m_InspectionModule);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Always inserts the current control values as a separate new preset, even when an
        /// existing one is open, and then switches editing to that new copy.
        /// </summary>
        private void Event_btnSaveAsNewPreset_ButtonPressed ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                ExtractControlValues();

                PresetDatabase.SaveNewPreset(m_InspectionModule);

                m_existingPresetNames = PresetDatabase.GetExistingPresetNames();
                BeginEditExistingPreset(m_InspectionModule.ConfigurationNumber);
                ValidateConfigurationName();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();                
        }

        /// <summary>
        /// Saves through the same new-or-existing choice as the Save button and then closes the
        /// dialog with OK. No button-update suspension is used here.
        /// </summary>
        private void Event_btnOK_ButtonPressed ( Object sender , EventArgs e )
        {
            try
            {
                ExtractControlValues();

                if (!m_editingExistingPreset)
                    PresetDatabase.SaveNewPreset(m_InspectionModule);
                else
                    PresetDatabase.SavePreset(m_InspectionModule.ConfigurationNumber, m_InspectionModule);

                // This line is reached only if the save did not throw, so a failed save leaves the
                // dialog open.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Closes with Cancel only if the user accepts discarding unsaved changes; otherwise the
        /// dialog stays open.
        /// </summary>
        private void Event_btnCancel_ButtonPressed ( Object sender , EventArgs e )
        {
            if (!ConfirmDiscardChangesIfAny())
                return;

            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Shows the panel that matches the selected tab and refreshes the data that tab depends
        /// on.
        /// </summary>
        private void Event_pTransPunchPanel1_SelectionChanged ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                // Array order must match the tab order: 0 module, 1 system, 2 configuration, 3
                // calibration, 4 controller board assignment.
                PTransPanel[] PanelArrayList = new PTransPanel[] { panelModule, panelSystem, panelConfiguration, panelCalibration, panelControllerBoardAssignment };
                int ndx = pTransPunchPanel1.SelectedIndex;
                // A negative index means no tab is selected, so every panel keeps its current
                // visibility.
                if (ndx < 0)
                {
                    ResumeUpdateButtonsEnabled();
                    return;
                }
                for (int i = 0; i < PanelArrayList.Length; ++i)
                    if (ndx != i)
                        PanelArrayList[i].Visible = false;
                PanelArrayList[ndx].Visible = true;
                // Entering the board assignment tab rebuilds its array list and resets the view to
                // array 0 of the current sensor.
                if (ndx == 4)
                {
                    UpdateBoardAssignmentArrayList();
                    m_CurrentArray = 0;
                    ChangeArray();
                }
                // The module tab reloads the existing preset names so name validation sees any
                // presets saved since the dialog opened.
                if (ndx == 0)
                {
                    m_existingPresetNames = PresetDatabase.GetExistingPresetNames();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Rebuilds the light array drawing for the current sensor and redraws every view that
        /// depends on it. Callers must update m_CurrentSensor and m_CameraLighting first.
        /// </summary>
        private void ChangeCameraLighting ()
        {
            m_LightArrayGraphics = new ChromaPulseLib.LightArrayGraphics(
                m_InspectionModule.SensorConfiguration[m_CurrentSensor].CameraLighting, false);
            DisplayConfiguration();
            DisplayCalibrationSettings();
            UpdateBoardAssignmentArrayList();
        }

        /// <summary>
        /// Fills all six sensor type combos with a single Camera entry, which is why the other code
        /// always uses index 0 and stores MonochromeCamera.
        /// </summary>
        private void InitializeSystemTab()
        {
            for (int sensorIdx = 0; sensorIdx < 6; ++sensorIdx)
            {
                m_cmbsSensorType[sensorIdx].Items.Clear();
                m_cmbsSensorType[sensorIdx].Items.Add(GetText("@Camera"));
            }
        }

        /// <summary>
        /// Applies a new sensor count, rebuilds the board assignment for it, shows or hides the
        /// sensor rows and refills all controls.
        /// </summary>
        private void Event_horizontalNumericSliderNumberOfSensors_ValueChanged ( Object sender , EventArgs e )
		{
            SuspendUpdateButtonsEnabled();
            try
            {
                m_InspectionModule.NumberOfSensors = horizontalNumericSliderNumberOfSensors.Value;
                m_CameraLCBAssignment.Setup(m_InspectionModule);
                ChangeNumberOfSensors();
                FillControlValues();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Only the board assignment is rebuilt when the controller board count changes; other
        /// controls are left as they are.
        /// </summary>
        private void Event_horizontalNumericSliderNumberOfLCBs_ValueChanged ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                m_InspectionModule.NumberOfLightingControllerBoards = horizontalNumericSliderNumberOfLCBs.Value;
                m_CameraLCBAssignment.Setup(m_InspectionModule);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Makes SensorNumber the current sensor and keeps the three sensor combos on the same
        /// index.
        /// </summary>
        private void ChangeSelectedSensor(int SensorNumber)
        {
            // Setting the combos' SelectedIndex below fires their change handlers, which call back
            // into this method; this counter makes those nested calls return at once.
            if (m_ctrUpdateSelectedSensor > 0)
                return;

            SuspendUpdateButtonsEnabled();

            m_ctrUpdateSelectedSensor++;
            // Raised so that any value extraction triggered while the combos and views change is
            // skipped.
            m_ctrSettingControlValues++;

            try
            {
                // Choosing the sensor that is already current does nothing, which also ends the
                // combos' echo events.
                if (SensorNumber != m_CurrentSensor)
                {
                    m_CurrentSensor = SensorNumber;
                    m_CameraLighting = m_InspectionModule.SensorConfiguration[SensorNumber].CameraLighting;
                    ChangeCameraLighting();
                    cmbCalibrationCamera.SelectedIndex = SensorNumber;
                    cmbConfigSensor.SelectedIndex = SensorNumber;
                    cmbAssignSensor.SelectedIndex = SensorNumber;                   
                }
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            // Both counters are lowered after the catch as well, so a handled exception does not
            // leave sensor switching blocked.
            m_ctrSettingControlValues--;
            m_ctrUpdateSelectedSensor--;
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Switching sensors on the assignment tab also rebuilds that sensor's array list and
        /// resets the view to array 0.
        /// </summary>
        private void Event_cmbAssignSensor_SelectedIndexChanged ( Object sender , EventArgs e )
        {
            ChangeSelectedSensor(cmbAssignSensor.SelectedIndex);
            UpdateBoardAssignmentArrayList();
            m_CurrentArray = 0;
            ChangeArray();
        }

        private void Event_cmbCalibrationCamera_SelectedIndexChanged ( Object sender , EventArgs e )
        {
            ChangeSelectedSensor(cmbCalibrationCamera.SelectedIndex);
        }

        private void Event_cmbConfigSensor_SelectedIndexChanged ( Object sender , EventArgs e )
        {
            ChangeSelectedSensor(cmbConfigSensor.SelectedIndex);
        }

        private void Event_picSensorName_Click ( Object sender , EventArgs e )
        {

        }

        /// <summary>
        /// The text box's Tag gives the sensor index, so one handler serves all six name boxes; the
        /// combos are rebuilt so they show the new name at once.
        /// </summary>
        private void Event_txtSensorName_TextChanged ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                TextBox txt = (TextBox)sender;
                SensorArrayTag Tag = (SensorArrayTag)txt.Tag;

                m_InspectionModule.SensorConfiguration[Tag._NdxSensor].Name = txt.Text;

                UpdateSensorCombos();
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Copies the module name and each active sensor's name, gateway flag and type into the
        /// system tab controls. The counter keeps the controls' change events from being read back
        /// into the module while this runs.
        /// </summary>
        private void FillInspectionModuleInformation()
        {
            m_ctrSettingControlValues++;
            
            txtConfigurationName.Text = m_InspectionModule.Name;
            
            // Only rows below NumberOfSensors are filled; the hidden rows keep their old values.
            for (int i = 0; i < m_InspectionModule.NumberOfSensors; i++)
            {
                m_txtsSensorName[i].Text = m_InspectionModule.SensorConfiguration[i].Name;
                m_chksGateway[i].Checked = m_InspectionModule.SensorConfiguration[i].UseGateway;
                m_cmbsSensorType[i].SelectedIndex = 0;
            }

            horizontalNumericSliderNumberOfLCBs.Value = m_InspectionModule.NumberOfLightingControllerBoards;
            horizontalNumericSliderNumberOfSensors.Value = m_InspectionModule.NumberOfSensors;
            ChangeNumberOfSensors();
            m_ctrSettingControlValues--;
        }

        /// <summary>
        /// Reads the module tab controls back into the module. Nothing is read while controls are
        /// being filled programmatically.
        /// </summary>
        private void ExtractInspectionModuleInformationValues()
        {
            if ( m_ctrSettingControlValues > 0 )
                return;

            m_InspectionModule.Name = txtConfigurationName.Text;
            for (int i = 0; i < m_InspectionModule.NumberOfSensors; i++)
            {
                m_InspectionModule.SensorConfiguration[i].Name = m_txtsSensorName[i].Text;
                // The sensor type is always stored as MonochromeCamera, whatever the combo shows,
                // because Camera is its only entry.
                m_InspectionModule.SensorConfiguration[i].SensorType = DeviceTypes.MonochromeCamera;
                m_InspectionModule.SensorConfiguration[i].UseGateway = m_chksGateway[i].Checked;
            }
        }

        /// <summary>
        /// Row i of the six sensor rows is visible only when i is below the sensor count; with 3
        /// sensors, rows 0 to 2 show and rows 3 to 5 are hidden.
        /// </summary>
        private void ChangeNumberOfSensors()
        {
            for (int i = 0; i < 6; i++)
            {
                m_lblsSensor[i].Visible = i < m_InspectionModule.NumberOfSensors;
                m_cmbsSensorType[i].Visible = i < m_InspectionModule.NumberOfSensors;
                m_chksGateway[i].Visible = i < m_InspectionModule.NumberOfSensors;
                m_txtsSensorName[i].Visible = i < m_InspectionModule.NumberOfSensors;
                m_picsSensorKeyboard[i].Visible = i < m_InspectionModule.NumberOfSensors;
            }
            UpdateSensorCombos();
        }

        /// <summary>
        /// Rebuilds the three sensor selectors from the active sensors' names and reselects the
        /// current sensor.
        /// </summary>
        private void UpdateSensorCombos()
        {
            cmbAssignSensor.Items.Clear();
            cmbCalibrationCamera.Items.Clear();
            cmbConfigSensor.Items.Clear();

            for (int i = 0; i < m_InspectionModule.NumberOfSensors; ++i)
            {
                cmbAssignSensor.Items.Add(m_InspectionModule.SensorConfiguration[i].Name);
                cmbCalibrationCamera.Items.Add(m_InspectionModule.SensorConfiguration[i].Name);
                cmbConfigSensor.Items.Add(m_InspectionModule.SensorConfiguration[i].Name);
            }

            // m_CurrentSensor must be below NumberOfSensors here, because a ComboBox rejects a
            // SelectedIndex past its last item.
            cmbAssignSensor.SelectedIndex = m_CurrentSensor;
            cmbCalibrationCamera.SelectedIndex = m_CurrentSensor;
            cmbConfigSensor.SelectedIndex = m_CurrentSensor;
        }

        /// <summary>
        /// Prepares the lighting configuration tab: the drawing for the current sensor, default
        /// intensities, one bitmap per array picture, tooltips, combo entries and the default
        /// color.
        /// </summary>
        private void InitializeConfigurationTab()
        {
            m_LightArrayGraphics = new ChromaPulseLib.LightArrayGraphics(
                m_InspectionModule.SensorConfiguration[m_CurrentSensor].CameraLighting, false);

            m_Intensities = new ChromaPulseLib.LightingIntensities();
            int r, a;
            // The grid of 8 arrays by 16 zones is filled with intensity 100 in every cell.
            for (r = 0; r < 8; ++r)
                for (a = 0; a < 16; ++a)
                    m_Intensities[r, a] = 100;
            for (r = 0; r < 8; ++r)
            {
                // Each picture gets a blank bitmap the same size as its box to draw the array on.
                Bitmap bmap = new Bitmap(m_picsArray[r].Width, m_picsArray[r].Height);
                m_picsArray[r].Image = bmap;
            }

            toolTip1.SetToolTip(btnConfigurationRed, GetText("@Red"));
            toolTip1.SetToolTip(btnConfigurationGreen, GetText("@Green"));
            toolTip1.SetToolTip(btnConfigurationBlue, GetText("@Blue"));
            toolTip1.SetToolTip(btnConfigurationNearInfrared, GetText("@Near Infrared"));
            toolTip1.SetToolTip(btnConfigurationWhite, GetText("@White"));
            toolTip1.SetToolTip(btnConfigurationMidInfrared, GetText("@Mid Infrared"));
            toolTip1.SetToolTip(btnConfigurationUltraviolet, GetText("@Ultraviolet"));
            toolTip1.SetToolTip(btnConfigurationCustom, GetText("@Custom"));

            int i, j;
            // Each of the eight array rows gets 16 type entries, and the entry's position is
            // stored as LightType; for example, index 7 is the Base entry.
            for (i = 0; i < 8; ++i)
            {
                m_cmbsArrayType[i].Items.Add(GetText("@None"));
                m_cmbsArrayType[i].Items.Add(GetText("@Fill"));
                m_cmbsArrayType[i].Items.Add(GetText("@Upper"));
                m_cmbsArrayType[i].Items.Add(GetText("@Middle"));
                m_cmbsArrayType[i].Items.Add(GetText("@Lower"));
                m_cmbsArrayType[i].Items.Add(GetText("@Bottom"));
                m_cmbsArrayType[i].Items.Add(GetText("@Ring"));
                m_cmbsArrayType[i].Items.Add(GetText("@Base"));
                m_cmbsArrayType[i].Items.Add(GetText("@Neck"));
                m_cmbsArrayType[i].Items.Add(GetText("@Seal"));
                m_cmbsArrayType[i].Items.Add(GetText("@Preform"));
                m_cmbsArrayType[i].Items.Add(GetText("@Back"));
                m_cmbsArrayType[i].Items.Add(GetText("@Upper Ring"));
                m_cmbsArrayType[i].Items.Add(GetText("@{0} Upper", (ArgBase)4400));
                m_cmbsArrayType[i].Items.Add(GetText("@{0} Middle", (ArgBase)4400));
                m_cmbsArrayType[i].Items.Add(GetText("@{0} Bottom", (ArgBase)4400));

                // Zone count entries run from "1" to "16", so a SelectedIndex plus one gives the
                // number of zones.
                for (j = 0; j < 16; ++j)
                    m_cmbsNumberOfZones[i].Items.Add((j + 1).ToString());
            }
            // The eight color buttons show colors 0 to 7, so a zone color value is the same index
            // that DisplayColors.Background takes.
            for (i = 0; i < 8; i++)
                m_btnsConfigurationColor[i].BackColor = ChromaPulseLib.DisplayColors.Background(i);
            m_ConfigurationColor = 0;
            btnSelectedColor.BackColor = ChromaPulseLib.DisplayColors.Background(m_ConfigurationColor);
            m_ContextMenuArrayNumber = 0;
            m_ContextMenuRow = 0;
            DisplayConfiguration();
        }

        /// <summary>
        /// The button's Tag gives the color index, which becomes the color used for later zone
        /// clicks and Set All.
        /// </summary>
        private void Event_btnConfigurationColor_Click ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                Button btn = (Button)sender;
                ColorArrayTag Tag = (ColorArrayTag)btn.Tag;
                SetConfigurationColor(Tag._NdxColor);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Stores the chosen array type and, for some types, loads a preset zone color pattern and
        /// zone count before redrawing the array.
        /// </summary>
        private void Event_cmbArrayType_SelectedIndexChanged ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                PTransComboBox cmb = (PTransComboBox)sender;
                ControlArrayTag Tag = (ControlArrayTag)cmb.Tag;
                // An index of -1 means the combo has no selection, so the stored LightType is left
                // unchanged.
                if (m_cmbsArrayType[Tag._NdxArray].SelectedIndex != -1)
                    m_CameraLighting.Arrays[Tag._NdxArray].LightType = m_cmbsArrayType[Tag._NdxArray].SelectedIndex;

                switch (m_cmbsArrayType[Tag._NdxArray].SelectedIndex)
                {
                    // Type indexes 7 and 8 load the same eight-zone pattern, and 9 loads four
                    // zones of color 2.
                    case 7:
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[0] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[1] = 4;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[2] = 0;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[3] = 0;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[4] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[5] = 4;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[6] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[7] = 4;
                        m_CameraLighting.Arrays[Tag._NdxArray].NumberOfActiveZones = 8;
                        break;
                    case 8:
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[0] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[1] = 4;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[2] = 0;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[3] = 0;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[4] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[5] = 4;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[6] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[7] = 4;
                        m_CameraLighting.Arrays[Tag._NdxArray].NumberOfActiveZones = 8;
                        break;
                    case 9:
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[0] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[1] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[2] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[3] = 2;
                        m_CameraLighting.Arrays[Tag._NdxArray].NumberOfActiveZones = 4;
                        break;
                    case 17:
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[0] = 2;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[1] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[2] = 0;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[3] = 0;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[4] = 2;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[5] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[6] = 2;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[7] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].NumberOfActiveZones = 8;
                        break;
                    case 18:
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[0] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[1] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[2] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[3] = 0;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[4] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[5] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[6] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[7] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].NumberOfActiveZones = 8;
                        break;
                    case 19:
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[0] = 0;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[1] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[2] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[3] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[4] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[5] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[6] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].ZoneColor[7] = 4;
                        m_CameraLighting.Arrays[m_CurrentArray].NumberOfActiveZones = 8;
                        break;
                    // Type index 10 forces 16 zones by selecting the last count entry, which also
                    // fires the zone count handler, and locks the count combo.
                    case 10:
                        m_cmbsNumberOfZones[Tag._NdxArray].SelectedIndex = 15;
                        m_cmbsNumberOfZones[Tag._NdxArray].Enabled = false;
                        break;
                    // Other types unlock the zone count combo. Types 7 to 9 leave its enabled
                    // state as it was.
                    default:
                        m_cmbsNumberOfZones[Tag._NdxArray].Enabled = true;
                        break;
                }
                DisplayZoneConfiguration(Tag._NdxArray);
                ShowArray(Tag._NdxArray);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// The check box's Tag gives the sensor index whose gateway flag is written directly to the
        /// module.
        /// </summary>
        private void Event_chkGateway_CheckedChanged ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                PTransCheckBox chk = (PTransCheckBox)sender;
                SensorArrayTag Tag = (SensorArrayTag)chk.Tag;

                m_InspectionModule.SensorConfiguration[Tag._NdxSensor].UseGateway = chk.Checked;
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Turns a lighting array on or off; turning it off also releases its assigned board
        /// outputs and resets the array.
        /// </summary>
        private void Event_chkConfigurationEnable ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                PTransCheckBox chk = (PTransCheckBox)sender;
                ControlArrayTag Tag = (ControlArrayTag)chk.Tag;

                if (m_chksConfigurationEnable[Tag._NdxArray].Checked)
                    m_CameraLighting.Arrays[Tag._NdxArray].Enabled = true;
                else
                {
                    m_CameraLighting.Arrays[Tag._NdxArray].Enabled = false;
                    // Only active zones are checked; a board number of -1 marks a zone with no
                    // output assigned.
                    for (int j = 0; j < m_CameraLighting.Arrays[Tag._NdxArray].NumberOfActiveZones; ++j)
                    {
                        if (m_CameraLighting.Arrays[Tag._NdxArray].ZoneBoardNumber[j] != -1)
                        {
                            // The board, strobe and output numbers are passed back to the
                            // assignment before Reset, so those outputs can be given to other
                            // zones.
                            m_CameraLCBAssignment.FreeOutput(m_CameraLighting.Arrays[Tag._NdxArray].ZoneBoardNumber[j],
                                m_CameraLighting.Arrays[Tag._NdxArray].ZoneStrobeNumber[j],
                                m_CameraLighting.Arrays[Tag._NdxArray].ZoneOutputNumber[j]);
                            m_CameraLighting.Arrays[Tag._NdxArray].ZoneBoardNumber[j] = -1;
                        }
                    }
                    m_CameraLighting.Arrays[Tag._NdxArray].Reset();
                }
                DisplayArrayConfiguration(Tag._NdxArray);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        private void Event_cmbNumberOfZones_SelectedIndexChanged(object sender, EventArgs e)
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                PTransComboBox cmb = (PTransComboBox)sender;
                ControlArrayTag Tag = (ControlArrayTag)cmb.Tag;
                // The combo index is zero-based, so index 7 sets 8 active zones.
                m_CameraLighting.Arrays[Tag._NdxArray].NumberOfActiveZones = m_cmbsNumberOfZones[Tag._NdxArray].SelectedIndex + 1;
                DisplayArrayConfiguration(Tag._NdxArray);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// Paints one zone with the selected color; the Tag carries both the array and zone index,
        /// and the model and the button are updated together.
        /// </summary>
        private void Event_ArrayButton_Click ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                Control btn = (Control)sender;
                ControlArrayTag Tag = (ControlArrayTag)btn.Tag;
                m_CameraLighting.Arrays[Tag._NdxArray].ZoneColor[Tag._NdxZone] = m_ConfigurationColor;
                m_btnsConfigurationZone[Tag._NdxArray, Tag._NdxZone].BackColor =
                    ChromaPulseLib.DisplayColors.Background(m_ConfigurationColor);
                ShowArray(Tag._NdxArray);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        private void Event_txtArrayName_TextChanged(object sender, EventArgs e)
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                TextBox txt = (TextBox)sender;
                ControlArrayTag Tag = (ControlArrayTag)txt.Tag;

                m_CameraLighting.Arrays[Tag._NdxArray].UserArrayName = m_txtsArrayName[Tag._NdxArray].Text;

                // Runs the button update directly, in addition to the call made by the resume at
                // the end.
                UpdateButtonsEnabled();
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        /// <summary>
        /// A right click on an array's color strip records which array and row the context menu
        /// acts on, then opens the menu at the click point.
        /// </summary>
        private void Event_panelArrayColors_MouseDown ( Object sender , MouseEventArgs e )
        {
            try
            {
                PTransPanel pnl = (PTransPanel)sender;
                ControlArrayTag Tag = (ControlArrayTag)pnl.Tag;
                if (e.Button == MouseButtons.Right)
                {
                    m_ContextMenuArrayNumber = Tag._NdxArray;
                    // Clicks less than 25 pixels from the top pick row 0, and lower clicks pick
                    // row 1; a click at Y = 30 therefore targets row 1.
                    if (e.Y < 25)
                        m_ContextMenuRow = 0;
                    else
                        m_ContextMenuRow = 1;
                    contextMenuStrip1.Show(m_panelsArrayColors[Tag._NdxArray], new System.Drawing.Point(e.X, e.Y));
                }
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
        }

        private void Event_MenuItemClearAll_Click ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                // Clearing passes -1 as the color for the whole range from 0 to 16 of the array
                // chosen by the last right click.
                SetZoneColor(m_ContextMenuArrayNumber, 0, 16, -1);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        private void Event_MenuItemClearRow_Click ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                // Row 0 clears the range from 0 to 8, and any other row clears the range from 8 to
                // 16.
                if (m_ContextMenuRow == 0)
                    SetZoneColor(m_ContextMenuArrayNumber, 0, 8, -1);

                if (m_ContextMenuRow != 0)
                    SetZoneColor(m_ContextMenuArrayNumber, 8, 16, -1);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }

        private void Event_MenuItemSetAll_Click ( Object sender , EventArgs e )
        {
            SuspendUpdateButtonsEnabled();
            try
            {
                // Set All fills the range from 0 to 16 of the right-clicked array with the
                // currently selected color.
                SetZoneColor(m_ContextMenuArrayNumber, 0, 16, m_ConfigurationColor);
            }
            catch ( Exception ex )
            {
                if ( DefaultExceptionHandler.Handle ( ex ) )
                    throw;
            }
            finally
            {
            }
            ResumeUpdateButtonsEnabled();
        }
    }
}

/*
 * Drives the form's camera-level and per-array lighting editors. It switches between a camera view
 * and an array view, rearranges up to three picture boxes so a chosen one becomes primary, and
 * turns up to eight color sliders plus one overall slider into per-zone intensities in
 * m_currentIntensities[0]. The array graphics are drawn from that same intensity set. A counter,
 * m_suspendCtr_FeedbackOverall, is raised around programmatic slider updates so the overall
 * slider's change handler ignores them, and each Suspend call here is paired with a Resume. Two
 * compare slots hold alternative intensity sets that are copied in and out of
 * m_currentIntensities[0]. In dual-snap setups, moving a different picture into the primary slot
 * swaps the paired intensities, delays and light-meter enables, and rebinds the lighting
 * controller.
 */
using Misc.Intellispec;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc;
using PopupDialogLib;
using RemoteClassLib;
using ChromaPulseLib;
using LaneConfigurationLib;
using Misc.Text;

namespace Lane_GUI
{
    public partial class FormEditLightSettings : PShadowForm
    {
        /// <summary>
        /// Returns from the array view to the camera view. What is recalculated depends on the
        /// mode. Overall mode recomputes the overall colors. In sections mode, colors are pulled
        /// again only when the array just edited is also the one selected on the camera panel;
        /// otherwise only that array's graphic is redrawn.
        /// </summary>
        private void Event_btnBackToCamera_Click(object sender, System.EventArgs e)
        {
            try
            {
                _CurrentView = View.Camera;

                // No array button stays pressed in camera view, so all eight are released.
                for (int ImageIndex = 0; ImageIndex < 8; ImageIndex++)
                {
                    m_btnsLightingArrays[ImageIndex]._IsPressed = false;
                }

                if (m_mode == Mode.Overall)
                {
                    CalculateOverallModeColors();
                }
                else
                {
                    if (m_selectedArrayIndex == m_currentArrayIndex)
                    {
                        PullColorsFromArray();
                    }
                    else
                    {
                        UpdateCameraArrayGraphic(m_currentArrayIndex);
                    }
                }

                // Redraws every enabled array, because intensities may have changed while in array
                // view.
                UpdateCameraGraphic();

                // These visibility settings are the inverse of those made by
                // Event_btnLightingArray_Click. PlaceControlButtons is called only after all of
                // them are set.
                panelArray.Visible = false;
                btnRenameLightingArray.Visible = false;
                btnBackToCamera.Visible = false;
                btnSetDelays.Visible = false;
                btnSetLightMeterEnables.Visible = false;
                panelCamera.Visible = true;
                PlaceControlButtons();
                UpdateTextInputText();
                // The next click in the numeric entry selects its whole text, so typing replaces
                // the value shown.
                ucValidatedNumberEntry._SelectAllOnNextClick = true;
            }
            catch (Exception Ex)
            {
                // The shared handler decides whether to rethrow, and the bare throw keeps the
                // original stack trace.
                bool isThrowable = DefaultExceptionHandler.Handle(Ex);
                if (isThrowable) throw;
            }
        }

        /// <summary>
        /// Moves the edit session to the other sensor of a dual-snap pair. A DU sensor's partner is
        /// the next index and any other type's partner is the previous one. In that second case,
        /// the lighting configuration comes from SharesSensor when it is not -1. Example: at 3 with
        /// DU, m_currentSelected and ccIndex become 4. At 3 otherwise, m_currentSelected becomes 2,
        /// and ccIndex becomes 5 if sensor 2 has SharesSensor 5.
        /// </summary>
        private void UpdateLightingEditSession()
        {
            int ccIndex = 0;
            if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_currentSelected].DualSnapType == DualSnapTypes.DU)
            {
                m_currentSelected++;
                ccIndex = m_currentSelected;
            }
            else //SL
            {
                m_currentSelected--;
                ccIndex = m_currentSelected;
                if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_currentSelected].CameraLighting.SharesSensor != -1)
                {
                    ccIndex = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_currentSelected].CameraLighting.SharesSensor;
                }
            }

            // Slots 0 and 1 are exchanged through copy constructors, so slot 0 afterwards holds
            // the partner's data. Slot 0 is the slot the rest of this file reads and edits.
            LightingIntensities temp = new LightingIntensities(m_currentIntensities[0]);
            m_currentIntensities[0] = new LightingIntensities(m_currentIntensities[1]);
            m_currentIntensities[1] = new LightingIntensities(temp);

            LightingDelays tempDelay = new LightingDelays(m_lightingDelays[0]);
            m_lightingDelays[0] = new LightingDelays(m_lightingDelays[1]);
            m_lightingDelays[1] = new LightingDelays(tempDelay);

            LightMeterEnables lmTemp = new LightMeterEnables(m_lightMeterEnables[0]);
            m_lightMeterEnables[0] = new LightMeterEnables(m_lightMeterEnables[1]);
            m_lightMeterEnables[1] = new LightMeterEnables(lmTemp);


            // This must follow the swaps: the controller is rebound to the partner's
            // CameraLighting and given the delays now in slot 0.
            m_lightingController.UpdateEditSession(LaneConfiguration.Instance().SensorConfiguration[ccIndex].CameraLighting);
            m_lightingController.SetDelays(m_lightingDelays[0]);

            // The compare state restarts. Both slots copy the new live intensities, but only slot
            // 0 is marked in use, so slot 1 is reseeded from the live set the first time it is
            // chosen.
            m_intensitiesByAlternative[0] = new LightingIntensities(m_currentIntensities[0]);
            m_intensitiesByAlternative[1] = new LightingIntensities(m_currentIntensities[0]);
            m_isAlternativeInUse[0] = true;
            m_isAlternativeInUse[1] = false;
            m_currentAlternative = 0;

            _IsUpdatePending = true;

            //check view 
            if (_CurrentView == View.Camera)
            {
                // Rebuilds whichever view is showing. Advanced mode replays the handler for the
                // checked color-control radio button, and simple mode enters overall mode. Array
                // view replays the click on the current array button.
                if (m_isAdvancedMode)
                {
                    if (rbColorControlByOverallColor.Checked)
                    {
                        Event_rbColorControlByOverallColor_Click(rbColorControlByOverallColor, null);
                    }
                    else
                    {
                        Event_rbColorControlBySection_Click(rbColorControlBySection, null);
                    }
                }
                else
                {
                    EnterOverallMode();
                }

            }
            else //array view
            {
                Event_btnLightingArray_Click(m_btnsLightingArrays[m_currentArrayIndex], null);
            }
        }

        /// <summary>
        /// Puts picture 1 in the primary slot (image index 0), picture 2 in slot 1 and picture 3 in
        /// slot 2. isSwap becomes true only if picture 1 or 2 actually changed size or position.
        /// Example: if picture 1 already fills slot 0 and picture 2 slot 1, isSwap stays false and
        /// the dual-snap lighting is untouched.
        /// </summary>
        private void Event_picImage1_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool isSwap = false;

                //primary picutre is at image index 0

                Size prevSize = picImage1.Size;
                Point prevLocation = picImage1.Location;
                picImage1.Size = m_sizeByImageIndex[0];
                picImage1.Location = m_locationByImageIndex[0];
                lblSensor1.Location = m_sensorLabelLocationByImageIndex[0];
                isSwap |= prevSize != picImage1.Size;
                isSwap |= prevLocation != picImage1.Location;


                Size secPrevSize = picImage2.Size;
                Point secPrevLocation = picImage2.Location;
                picImage2.Size = m_sizeByImageIndex[1];
                picImage2.Location = m_locationByImageIndex[1]; ;
                lblSensor2.Location = m_sensorLabelLocationByImageIndex[1];
                isSwap |= secPrevSize != picImage2.Size;
                isSwap |= secPrevLocation != picImage2.Location;

                picImage3.Size = m_sizeByImageIndex[2];
                picImage3.Location = m_locationByImageIndex[2]; ;
                lblSensor3.Location = m_sensorLabelLocationByImageIndex[2];

                // The boxes moved, so the offline image windows are bound to the picture handles
                // again.
                ResetImageWindows();

                //if is dual snap, lighting might need to be swapped
                if (_IsDualSnap)
                {
                    // Each real move flips _dsLightingSwap and exchanges the paired lighting data,
                    // so two moves restore the original pairing.
                    if (isSwap)
                    {
                        _dsLightingSwap = !_dsLightingSwap;
                        UpdateLightingEditSession();
                    }
                }
            }
            catch (Exception ex)
            {
                bool throwable = DefaultExceptionHandler.Handle(ex);
                if (throwable) throw;
            }
        }

        /// <summary>
        /// Mirrors Event_picImage1_Click with pictures 1 and 2 exchanged. Picture 2 goes to the
        /// primary slot, picture 1 to slot 1 and picture 3 to slot 2, with the same isSwap rule.
        /// </summary>
        private void Event_picImage2_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool isSwap = false;

                //moving picture 2 to 1's position, picture 2 known to have the lighting

                Size secPrevSize = picImage2.Size;
                Point secPrevLocation = picImage2.Location;
                picImage2.Size = m_sizeByImageIndex[0];
                picImage2.Location = m_locationByImageIndex[0]; ;
                lblSensor2.Location = m_sensorLabelLocationByImageIndex[0];
                isSwap |= secPrevSize != picImage2.Size;
                isSwap |= secPrevLocation != picImage2.Location;


                Size prevSize = picImage1.Size;
                Point prevLocation = picImage1.Location;
                picImage1.Size = m_sizeByImageIndex[1];
                picImage1.Location = m_locationByImageIndex[1];
                lblSensor1.Location = m_sensorLabelLocationByImageIndex[1];
                isSwap |= prevSize != picImage1.Size;
                isSwap |= prevLocation != picImage1.Location;


                picImage3.Size = m_sizeByImageIndex[2];
                picImage3.Location = m_locationByImageIndex[2]; ;
                lblSensor3.Location = m_sensorLabelLocationByImageIndex[2];



                ResetImageWindows();

                //if is dual snap, lighting might need to be swapped
                if (_IsDualSnap)
                {
                    if (isSwap)
                    {
                        _dsLightingSwap = !_dsLightingSwap;
                        UpdateLightingEditSession();
                    }
                }
            }
            catch (Exception ex)
            {
                bool throwable = DefaultExceptionHandler.Handle(ex);
                if (throwable) throw;
            }
        }

        /// <summary>
        /// Puts picture 3 in the primary slot, picture 1 in slot 1 and picture 2 in slot 2. No
        /// isSwap is tracked here, so this click never swaps dual-snap lighting.
        /// </summary>
        private void Event_picImage3_Click(object sender, System.EventArgs e)
        {
            try
            {

                //the biggest picutre is at image index 0 and is always on top

                picImage3.Size = m_sizeByImageIndex[0];
                picImage3.Location = m_locationByImageIndex[0];
                lblSensor3.Location = m_sensorLabelLocationByImageIndex[0];

                picImage1.Size = m_sizeByImageIndex[1];
                picImage1.Location = m_locationByImageIndex[1]; ;
                lblSensor1.Location = m_sensorLabelLocationByImageIndex[1];

                picImage2.Size = m_sizeByImageIndex[2];
                picImage2.Location = m_locationByImageIndex[2];
                lblSensor2.Location = m_sensorLabelLocationByImageIndex[2];

                ResetImageWindows();
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Binds sensors to picture windows by fixed pairs, whatever each box's current position.
        /// m_sensorIndexByImageIndex[0] goes with picImage1, [1] with picImage2 and [2] with
        /// picImage3. The second and third bindings are skipped when m_sensorIndex2 or
        /// m_sensorIndex3 is -1.
        /// </summary>
        private void ResetImageWindows()
        {
            ImageCommands.Instance().SetOfflineImageWindow(m_offlineImagingSession, m_sensorIndexByImageIndex[0], picImage1.Handle);
            if (m_sensorIndex2 != -1)
            {
                ImageCommands.Instance().SetOfflineImageWindow(m_offlineImagingSession, m_sensorIndexByImageIndex[1], picImage2.Handle);
            }
            if (m_sensorIndex3 != -1)
            {
                ImageCommands.Instance().SetOfflineImageWindow(m_offlineImagingSession, m_sensorIndexByImageIndex[2], picImage3.Handle);
            }
        }

        /// <summary>
        /// Compare A selects slot 0 and compare B selects slot 1. The suspend/resume bracket keeps
        /// slider updates made while the panel reloads from reaching the overall slider's handler.
        /// </summary>
        private void Event_btnCompareA_Click(System.Object sender, System.EventArgs e)
        {
            SuspendFeedbackFromOverall();
            Event_btnCompare_Click(0);
            ResumeFeedbackFromOverall();
        }
        private void Event_btnCompareB_Click(System.Object sender, System.EventArgs e)
        {
            SuspendFeedbackFromOverall();
            Event_btnCompare_Click(1);
            ResumeFeedbackFromOverall();
        }

        /// <summary>
        /// Opens the array view for the array named by the sender's LightingArrayTag. The sender
        /// must be a Control whose Tag is a LightingArrayTag, or a cast fails and goes to the
        /// exception handler. UpdateLightingEditSession also calls this directly, with a null
        /// EventArgs.
        /// </summary>
        private void Event_btnLightingArray_Click(System.Object sender,
                                                  System.EventArgs e)
        {
            try
            {
                _CurrentView = View.Arrays;
                Control TriggerControl = (Control)sender;
                LightingArrayTag ActiveTag = (LightingArrayTag)TriggerControl.Tag;

                SuspendFeedbackFromOverall();

                // Exactly one of the eight array buttons ends up pressed: the one whose index
                // matches the tag.
                for (int ImageIndex = 0; ImageIndex < 8; ImageIndex++)
                {
                    m_btnsLightingArrays[ImageIndex]._IsPressed = ActiveTag._ArrayIndex == ImageIndex;
                }

                m_currentArrayIndex = ActiveTag._ArrayIndex;

                // Array data always comes from m_cameraLighting[0], the lighting set being edited.
                m_currentArray = m_cameraLighting[0].Arrays[ActiveTag._ArrayIndex];

                // panelArray stays hidden while ChangeArray(true) runs. It is shown only after
                // panelCamera is hidden.
                panelArray.Visible = false;
                ChangeArray(true);
                panelCamera.Visible = false;
                panelArray.Visible = true;
                btnRenameLightingArray.Visible = false;
                btnBackToCamera.Visible = true;
                btnSetDelays.Visible = true;
                btnSetLightMeterEnables.Visible = true;
                PlaceControlButtons();

                ResumeFeedbackFromOverall();
                UpdateTextInputText();
                ucValidatedNumberEntry._SelectAllOnNextClick = true;
                // m_isArrayGroupShownOnce limits the explicit panel refresh to the first time the
                // array view opens.
                if (!m_isArrayGroupShownOnce)
                {
                    m_isArrayGroupShownOnce = true;
                    panelArray.Refresh();
                }
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Switches between compare slots 0 and 1. Before leaving the current slot, the live
        /// intensities are saved into it. A slot never used before is seeded from the live set, and
        /// then the chosen slot is copied into m_currentIntensities[0]. Example: editing on A, then
        /// clicking an unused B saves A and makes B equal to the live values. Editing and clicking
        /// A then saves B and restores A.
        /// </summary>
        private void Event_btnCompare_Click(int indexAlternative)
        {
            try
            {
                if (indexAlternative != m_currentAlternative)
                {
                    m_intensitiesByAlternative[m_currentAlternative] = new LightingIntensities(m_currentIntensities[0]);
                }

                m_currentAlternative = indexAlternative;
                if (!m_isAlternativeInUse[indexAlternative])
                {
                    m_intensitiesByAlternative[indexAlternative] = new LightingIntensities(m_currentIntensities[0]);
                    m_isAlternativeInUse[indexAlternative] = true;
                }
                m_currentIntensities[0] = new LightingIntensities(m_intensitiesByAlternative[indexAlternative]);

                // Only the button of the chosen slot shows as pressed.
                for (int EditSessionIndex = 0; EditSessionIndex < 2; EditSessionIndex++)
                {
                    m_btnsCompare[EditSessionIndex]._IsPressed = EditSessionIndex == indexAlternative;
                }

                _IsUpdatePending = true;

                // Reloads whichever panel is showing from the newly loaded intensities.
                if (panelArray.Visible)
                {
                    ChangeArray(false);
                }
                else
                {
                    ChangeCamera();
                }

                UpdateTextInputText();
                ucValidatedNumberEntry._SelectAllOnNextClick = true;
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Writes one zone's intensity into the live set after clamping it to 0..100. Example: 130
        /// is stored as 100 and -5 as 0.
        /// </summary>
        private void SetIntensityValue(int ArrayIndex,
                                       int ZoneIndex,
                                       int Value)
        {
            if (Value > 100)
            {
                Value = 100;
            }
            if (Value < 0)
            {
                Value = 0;
            }
            m_currentIntensities[0][ArrayIndex, ZoneIndex] = Value;
            TraceLine(TracingFlags.Calibration17, "Current Intensity: {0}", m_currentIntensities[0][ArrayIndex, ZoneIndex]);
        }

        /// <summary>
        /// A color slider stays visible only if at least one of the eight arrays has that color
        /// active. When exactly one color is visible, its grouping display is turned off. Nothing
        /// here turns it back on.
        /// </summary>
        private void HideUnusedColors()
        {
            List<int> ActiveIndices = new List<int>();

            for (int WhichColor = 0; WhichColor < 8; WhichColor++)
            {
                bool IsUsed = false;
                for (int WhichArray = 0; WhichArray < 8; WhichArray++)
                {
                    if (m_cameraLighting[0].Arrays[WhichArray].ActiveColor[WhichColor])
                    {
                        IsUsed = true;
                    }
                }
                m_cpVSlidersColor[WhichColor].Visible = IsUsed;
                if (IsUsed)
                {
                    ActiveIndices.Add(WhichColor);
                }
            }

            if (ActiveIndices.Count == 1)
            {
                m_cpVSlidersColor[ActiveIndices[0]]._ShowGrouped = false;
            }
        }

        /// <summary>
        /// Builds the array picture boxes and buttons, clears per-color state for all eight colors
        /// and starts in sections mode. No array is selected (-1) and the overall bounds are 1..99
        /// until UpdateOverall recomputes them.
        /// </summary>
        private void InitializeCameraPanel()
        {
            m_picsLightingArrays = CreateLightingArrayPictureBoxes();
            m_btnsLightingArrays = CreateLightingArrayButtons();

            for (int Color = 0; Color < 8; Color++)
            {
                m_relativeColorPercent[Color] = 0;
                m_trackingGroupContainsColor[Color] = false;
                m_activeColors[Color] = false;
            }

            rbColorControlBySection.Checked = true;
            rbColorControlByOverallColor.Checked = false;
            m_mode = Mode.Sections;
            m_lastOverallColorValue = 0;
            // -1 means no array is selected. UpdateCameraIntensities, UpdateCameraArrayGraphic and
            // the array picture click all test for it.
            m_selectedArrayIndex = -1;

            m_overallColorMin = 1;
            m_overallColorMax = 99;

            for (int ArrayIndex = 0; ArrayIndex < 8; ArrayIndex++)
            {
                m_isArrayOverallSelected[ArrayIndex] = false;
            }
        }

        /// <summary>
        /// Applies a move of the overall slider to every active color. It returns at once while the
        /// suspend counter is above zero. The m_entered flag blocks reentry, because this handler
        /// writes sliderColorOverall.Value itself.
        /// </summary>
        private void Event_sliderColorOverall_ValueChanged(System.Object sender,
                                                           System.EventArgs e)
        {
            if (m_suspendCtr_FeedbackOverall > 0)
            {
                return;
            }

            if (m_entered_sliderColorOverall_ValueChanged)
            {
                return;
            }

            m_entered_sliderColorOverall_ValueChanged = true;

            try
            {
                float FValue = sliderColorOverall.Value;
                // Equal mode clamps the overall value to the bounds from UpdateOverall, which keep
                // every color within range when all shift by the same step. Example: colors 20 and
                // 60 give average 40, max 40+(100-60)=80 and min 40-20=20.
                if (m_colorMode == ColorMode.Equal)
                {
                    if (FValue < m_overallColorMin)
                    {
                        FValue = m_overallColorMin;
                        sliderColorOverall.Value = m_overallColorMin;
                    }

                    if (FValue > m_overallColorMax)
                    {
                        FValue = m_overallColorMax;
                        sliderColorOverall.Value = m_overallColorMax;
                    }
                }

                // Equal mode applies the change since the last overall value. Example: moving from
                // 40 to 50 gives +10, so a color at 20 becomes 30, clamped to 1..99.
                int Increment = (int)FValue - m_lastOverallColorValue;

                for (int Color = 0; Color < 8; Color++)
                {
                    if (m_activeColors[Color])
                    {
                        if (m_colorMode == ColorMode.Equal)
                        {
                            // Colors whose relative percent is 0, meaning they were at 0 when
                            // UpdateOverall last ran, do not follow the overall slider.
                            if (m_relativeColorPercent[Color] > 0)
                            {
                                int Value = m_cpVSlidersColor[Color]._Value;
                                Value = Value + Increment;
                                if (Value < 1)
                                {
                                    Value = 1;
                                }

                                if (Value > 99)
                                {
                                    Value = 99;
                                }

                                m_cpVSlidersColor[Color]._Value = Value;
                                // In overall mode, each changed color is also passed to
                                // UpdateOverallModeColor.
                                if (m_mode == Mode.Overall)
                                {
                                    UpdateOverallModeColor(Color);
                                }
                            }
                        }
                        else
                        {
                            // Proportional mode scales each color by its ratio to the stored
                            // average. Example: a color at 60 with average 40 has ratio 1.5, so
                            // overall 50 gives 75. The result is clamped to 1..100 and truncated.
                            if (m_relativeColorPercent[Color] > 0)
                            {
                                float dValue = FValue * m_relativeColorPercent[Color];
                                if (dValue < 1)
                                {
                                    dValue = 1;
                                }

                                if (dValue > 100)
                                {
                                    dValue = 100;
                                }

                                m_cpVSlidersColor[Color]._Value = (int)dValue;
                                if (m_mode == Mode.Overall)
                                {
                                    UpdateOverallModeColor(Color);
                                }
                            }
                        }
                    }
                }

                // The value is read back from the slider because the clamping above may have
                // rewritten it. It becomes the base for the next increment.
                m_lastOverallColorValue = sliderColorOverall.Value;

                // After the sliders change, the swatch, the selected array's intensities and the
                // graphics are refreshed, and an update is flagged.
                UpdateColor();
                UpdateCameraIntensities();
                UpdateCameraGraphic();
                _IsUpdatePending = true;

                UpdateBOBValue();

                UpdateTextInputText();
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }

            // The guard is cleared after the try/catch, so an exception handled without rethrow
            // still releases it.
            m_entered_sliderColorOverall_ValueChanged = false;
        }

        /// <summary>
        /// Ignored until the form is initialized. The other radio button is unchecked explicitly.
        /// UpdateLightingEditSession also calls this directly, with a null EventArgs.
        /// </summary>
        private void Event_rbColorControlBySection_Click(System.Object sender,
                                                         System.EventArgs e)
        {
            if (!m_isInitialized)
            {
                return;
            }

            try
            {
                if (rbColorControlBySection.Checked)
                {
                    rbColorControlByOverallColor.Checked = false;

                    ReturnToSectionsMode();
                }
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Ignored until the form is initialized. It unchecks the sections radio button and enters
        /// overall mode. UpdateLightingEditSession also calls this directly.
        /// </summary>
        private void Event_rbColorControlByOverallColor_Click(System.Object sender,
                                                              System.EventArgs e)
        {
            if (!m_isInitialized)
            {
                return;
            }

            try
            {
                if (rbColorControlByOverallColor.Checked)
                {
                    rbColorControlBySection.Checked = false;

                    EnterOverallMode();
                }
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Left empty: Event_rbColorOverallEqual_CheckedChanged sets m_colorMode from the Equal
        /// radio's state, covering both modes.
        /// </summary>
        private void Event_rbColorOverallProportional_CheckedChanged(System.Object sender,
                                                                     System.EventArgs e)
        {
        }

        private void Event_rbColorOverallEqual_CheckedChanged(System.Object sender,
                                                              System.EventArgs e)
        {
            if (!m_isInitialized)
            {
                return;
            }

            try
            {
                // Both modes depend on the bounds and ratios that UpdateOverall recomputes.
                m_colorMode = rbColorOverallEqual.Checked ? ColorMode.Equal : ColorMode.Proportional;
                UpdateOverall();
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Sets _Grouped only on active colors not already grouped. m_trackingGroupContainsColor is
        /// changed by AddColorToTrackingGroup, which Event_cpvsColor_IsGroupedChanged calls when a
        /// slider's grouping changes.
        /// </summary>
        private void Event_tsmiAddAllColorsToGroup_Click(System.Object sender,
                                                         System.EventArgs e)
        {
            try
            {
                for (int ColorIndex = 0; ColorIndex < 8; ColorIndex++)
                {
                    if (m_activeColors[ColorIndex])
                    {
                        if (!m_trackingGroupContainsColor[ColorIndex])
                        {
                            m_cpVSlidersColor[ColorIndex]._Grouped = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Clears _Grouped on current group members. Membership itself is removed through
        /// Event_cpvsColor_IsGroupedChanged.
        /// </summary>
        private void Event_tsmiRemoveAllColorsFromGroup_Click(System.Object sender,
                                                              System.EventArgs e)
        {
            try
            {
                for (int ColorIndex = 0; ColorIndex < 8; ColorIndex++)
                {
                    if (m_trackingGroupContainsColor[ColorIndex])
                    {
                        m_cpVSlidersColor[ColorIndex]._Grouped = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// All eight sliders go to 0, inactive ones included. UpdateOverall then sets the overall
        /// slider to 0 and every relative percent to 1.
        /// </summary>
        private void Event_tsmiResetAllColors_Click(System.Object sender,
                                                    System.EventArgs e)
        {
            try
            {
                for (int Color = 0; Color < 8; Color++)
                {
                    m_cpVSlidersColor[Color]._Value = 0;
                }
                UpdateOverall();
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Slider values on a 0..100 scale are converted to 0..255 for the dialog and back, using
        /// integer division each way. Example: 50 becomes 127, and 127 comes back as 49.
        /// </summary>
        private void Event_btnSelectColor_Click(System.Object sender,
                                                System.EventArgs e)
        {
            try
            {
                ChromaPulseVSlider RedSlider = m_cpVSlidersColor[m_indexByLightingColor[LightingColor.Red]];
                ChromaPulseVSlider GreenSlider = m_cpVSlidersColor[m_indexByLightingColor[LightingColor.Green]];
                ChromaPulseVSlider BlueSlider = m_cpVSlidersColor[m_indexByLightingColor[LightingColor.Blue]];

                int red = (RedSlider._Value * 255) / 100;
                int green = (GreenSlider._Value * 255) / 100;
                int blue = (BlueSlider._Value * 255) / 100;

                colorDialog.Color = Color.FromArgb(red, green, blue);

                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // ToArgb packs the channels as AARRGGBB, so the masks and shifts extract red,
                    // green and blue.
                    int Value = colorDialog.Color.ToArgb();
                    red = ((Value & 0x00ff0000) >> 16) * 100 / 255;
                    green = ((Value & 0x0000ff00) >> 8) * 100 / 255;
                    blue = ((Value & 0x000000ff)) * 100 / 255;

                    // Every LightingColor starts at 0, so any active color other than red, green
                    // or blue is set to 0 by a dialog pick.
                    Dictionary<LightingColor, int> nextColor = new Dictionary<LightingColor, int>();
                    foreach (LightingColor MapIndex in Enum.GetValues(typeof(LightingColor)))
                    {
                        nextColor.Add(MapIndex, 0);
                    }

                    nextColor[LightingColor.Red] = red;
                    nextColor[LightingColor.Green] = green;
                    nextColor[LightingColor.Blue] = blue;

                    foreach (LightingColor MapIndex in Enum.GetValues(typeof(LightingColor)))
                    {
                        // Only active colors are written; inactive sliders keep their values.
                        int Color = m_indexByLightingColor[MapIndex];
                        if (m_activeColors[Color])
                        {
                            m_cpVSlidersColor[Color]._Value = nextColor[MapIndex];
                        }
                    }

                    UpdateOverall();
                }
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Calls nest: feedback is blocked while the counter is above zero, so each Suspend must be
        /// matched by one Resume.
        /// </summary>
        private void SuspendFeedbackFromOverall()
        {
            m_suspendCtr_FeedbackOverall = m_suspendCtr_FeedbackOverall + 1;
        }

        private void ResumeFeedbackFromOverall()
        {
            m_suspendCtr_FeedbackOverall = m_suspendCtr_FeedbackOverall - 1;
        }

        /// <summary>
        /// Handles dragging one color slider, with overall-slider feedback suspended for the whole
        /// call. In numeric-entry mode, only the dragged slider is shown as selected and the
        /// overall slider is deselected. Overall mode updates that color and then the overall
        /// slider. In sections mode, a grouped color pushes its value to every group member, which
        /// also runs UpdateOverall; an ungrouped color runs UpdateOverall directly.
        /// </summary>
        private void Event_sliderColor_Scroll(System.Object sender,
                                              EventArgs e)
        {
            SuspendFeedbackFromOverall();

            try
            {
                ColorTag ActiveTag = (ColorTag)((Control)sender).Tag;

                ucValidatedNumberEntry._InputText = "";
                if (m_isNumericEntryEnabled)
                {
                    for (int Color = 0; Color < 8; Color++)
                    {
                        m_cpVSlidersColor[Color]._ShowSelected = Color == ActiveTag._ColorIndex;
                    }
                    sliderColorOverall._Selected = false;
                }

                if (m_mode == Mode.Overall)
                {
                    UpdateOverallModeColor(ActiveTag._ColorIndex);
                    UpdateOverall();
                }
                else
                {
                    if (m_trackingGroupContainsColor[ActiveTag._ColorIndex])
                    {
                        SetColorInTrackingGroup(m_cpVSlidersColor[ActiveTag._ColorIndex]._Value);
                    }
                    else
                    {
                        UpdateOverall();
                    }
                }
                // The entry then shows the dragged slider's value, and the next key press clears
                // it.
                ucValidatedNumberEntry._InputText = Number.Format(m_cpVSlidersColor[ActiveTag._ColorIndex]._Value);
                ucValidatedNumberEntry._SelectAllOnNextClick = true;
                keypad.SetClearOnNextKey(true);
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }

            ResumeFeedbackFromOverall();
        }

        /// <summary>
        /// Keeps m_trackingGroupContainsColor in step with the slider's _Grouped flag for the color
        /// named by the sender's ColorTag.
        /// </summary>
        private void Event_cpvsColor_IsGroupedChanged(System.Object sender,
                                                      System.EventArgs e)
        {
            try
            {
                ColorTag ActiveTag = (ColorTag)((Control)sender).Tag;

                if (m_cpVSlidersColor[ActiveTag._ColorIndex]._Grouped)
                {
                    AddColorToTrackingGroup(ActiveTag._ColorIndex);
                }
                else
                {
                    RemoveColorFromTrackingGroup(ActiveTag._ColorIndex);
                }
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }
        }

        /// <summary>
        /// Array picture clicks act only while the camera panel is visible. Overall mode toggles
        /// the array in a multi-selection. Sections mode keeps at most one selected array: clicking
        /// it again clears the selection to -1, and clicking another array selects it and pulls its
        /// colors.
        /// </summary>
        private void Event_picLightingArray_Click(object sender, System.EventArgs e)
        {
            SuspendFeedbackFromOverall();

            try
            {
                Control TriggerControl = (Control)sender;
                LightingArrayTag ActiveTag = (LightingArrayTag)TriggerControl.Tag;

                if (panelCamera.Visible)
                {
                    if (m_mode == Mode.Overall)
                    {
                        m_isArrayOverallSelected[ActiveTag._ArrayIndex] = !m_isArrayOverallSelected[ActiveTag._ArrayIndex];
                        ChangeActiveColors();
                        CalculateOverallModeColors();
                        UpdateCameraArrayGraphic(ActiveTag._ArrayIndex);
                    }
                    else
                    {
                        if (ActiveTag._ArrayIndex == m_selectedArrayIndex)
                        {
                            m_selectedArrayIndex = -1;
                            ChangeActiveColors();
                            UpdateCameraArrayGraphic(ActiveTag._ArrayIndex);
                        }
                        else
                        {
                            // The previously selected array is redrawn so it loses its highlight,
                            // because UpdateCameraArrayGraphic decides highlighting from
                            // m_selectedArrayIndex.
                            int LastSelectedIndex = m_selectedArrayIndex;
                            m_selectedArrayIndex = ActiveTag._ArrayIndex;
                            if (LastSelectedIndex != -1)
                            {
                                UpdateCameraArrayGraphic(LastSelectedIndex);
                            }
                            ChangeActiveColors();
                            PullColorsFromArray();
                            UpdateCameraArrayGraphic(ActiveTag._ArrayIndex);
                        }
                    }
                }

                UpdateTextInputText();
            }
            catch (Exception Ex)
            {
                bool IsThrowable = DefaultExceptionHandler.Handle(Ex);
                if (IsThrowable) throw;
            }

            ResumeFeedbackFromOverall();
        }

        /// <summary>
        /// Adds the color to the group and copies the value of the lowest-indexed other member.
        /// Example: if colors 2 and 5 are grouped at 40, adding 6 sets 6 to 40. If the group was
        /// empty, the value is kept.
        /// </summary>
        private void AddColorToTrackingGroup(int ColorIndex)
        {
            m_trackingGroupContainsColor[ColorIndex] = true;
            for (int TrackingColorIndex = 0; TrackingColorIndex < 8; TrackingColorIndex++)
            {
                if (TrackingColorIndex != ColorIndex && m_trackingGroupContainsColor[TrackingColorIndex])
                {
                    m_cpVSlidersColor[ColorIndex]._Value = m_cpVSlidersColor[TrackingColorIndex]._Value;
                    return;
                }
            }
        }

        private void RemoveColorFromTrackingGroup(int ColorIndex)
        {
            m_trackingGroupContainsColor[ColorIndex] = false;
        }

        /// <summary>
        /// Gives every group member the same value, then recomputes the overall slider and
        /// intensities.
        /// </summary>
        private void SetColorInTrackingGroup(int Value)
        {
            for (int TrackingColorIndex = 0; TrackingColorIndex < 8; TrackingColorIndex++)
            {
                if (m_trackingGroupContainsColor[TrackingColorIndex])
                {
                    m_cpVSlidersColor[TrackingColorIndex]._Value = Value;
                }
            }
            UpdateOverall();
        }

        /// <summary>
        /// Recomputes the overall slider, its bounds and each color's ratio from the current color
        /// sliders, counting only colors above 0. MaxIncrease ends as the smallest counted value
        /// and MaxDecrease as the largest. Example: values 20 and 60 give slider 40, max 80, min
        /// 20, and ratios 0.5 and 1.5, while zero-valued colors get ratio 0. With no color above 0,
        /// every ratio is 1 and the bounds are 100 and -100.
        /// </summary>
        private void UpdateOverall()
        {
            SuspendFeedbackFromOverall();

            int SelectedColorCount = 0;
            int ColorTotal = 0;
            float ColorAverage;
            int MaxIncrease = 100;
            int MaxDecrease = 0;
            for (int Color = 0; Color < 8; Color++)
            {
                int Value = m_cpVSlidersColor[Color]._Value;
                if (Value > 0)
                {
                    SelectedColorCount++;
                    ColorTotal += Value;
                    if (Value < MaxIncrease)
                    {
                        MaxIncrease = Value;
                    }
                    if (Value > MaxDecrease)
                    {
                        MaxDecrease = Value;
                    }
                }
            }

            if (SelectedColorCount > 0)
            {
                ColorAverage = ColorTotal / (float)SelectedColorCount;
                // The slider gets the integer average while ColorAverage keeps the fraction.
                // Example: 20 and 25 give slider 22 and average 22.5, and the bounds use 22.
                sliderColorOverall.Value = ColorTotal / SelectedColorCount;
            }
            else
            {
                ColorAverage = 0;
                sliderColorOverall.Value = 0;
            }
            m_overallColorMax = ((int)ColorAverage + (100 - MaxDecrease));
            m_overallColorMin = ((int)ColorAverage - MaxIncrease);
            m_lastOverallColorValue = sliderColorOverall.Value;

            UpdateColor();
            for (int Color = 0; Color < 8; Color++)
            {
                if (ColorAverage > 0)
                {
                    // int divided by float gives a float ratio. Example: 25 / 22.5 is about 1.11.
                    m_relativeColorPercent[Color] = m_cpVSlidersColor[Color]._Value / ColorAverage;
                }
                else
                {
                    m_relativeColorPercent[Color] = 1;
                }
            }
            UpdateCameraIntensities();
            UpdateCameraGraphic();
            _IsUpdatePending = true;

            UpdateBOBValue();

            ResumeFeedbackFromOverall();
        }

        /// <summary>
        /// Shows the red, green and blue sliders as a preview swatch, scaling 0..100 to 0..255 with
        /// integer division.
        /// </summary>
        private void UpdateColor()
        {
            ChromaPulseVSlider RedSlider = m_cpVSlidersColor[m_indexByLightingColor[LightingColor.Red]];
            ChromaPulseVSlider GreenSlider = m_cpVSlidersColor[m_indexByLightingColor[LightingColor.Green]];
            ChromaPulseVSlider BlueSlider = m_cpVSlidersColor[m_indexByLightingColor[LightingColor.Blue]];

            int red = (RedSlider._Value * 255) / 100;
            int green = (GreenSlider._Value * 255) / 100;
            int blue = (BlueSlider._Value * 255) / 100;

            picSelectedColor.BackColor = Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Rebuilds the camera panel for the live intensities. HideUnusedColors reads the arrays'
        /// ActiveColor flags, so it runs after FindActiveColors.
        /// </summary>
        private void ChangeCamera()
        {
            ReconfigureCameraDisplay();

            m_cameraLighting[0].FindActiveColors();
            HideUnusedColors();
            ChangeActiveColors();

            if (m_mode == Mode.Overall)
            {
                CalculateOverallModeColors();
            }

            UpdateCameraGraphic();
        }

        /// <summary>
        /// Writes intensities only for the selected array and does nothing when it is -1. Each
        /// active zone whose ZoneColor matches an active color gets that slider's value times the
        /// zone's relative factor, truncated and clamped. Example: slider 40 with factor 1.25 gives
        /// 50.
        /// </summary>
        private void UpdateCameraIntensities()
        {
            if (m_selectedArrayIndex != -1)
            {
                for (int Color = 0; Color < 8; Color++)
                {
                    if (m_cameraLighting[0].Arrays[m_selectedArrayIndex].ActiveColor[Color])
                    {
                        for (int ZoneIndex = 0; ZoneIndex < m_cameraLighting[0].Arrays[m_selectedArrayIndex].NumberOfActiveZones; ZoneIndex++)
                        {
                            if (m_cameraLighting[0].Arrays[m_selectedArrayIndex].ZoneColor[ZoneIndex] == Color)
                            {
                                int value = (int)(m_cpVSlidersColor[Color]._Value * m_relativeColorPercentByZone[ZoneIndex]);
                                SetIntensityValue(m_selectedArrayIndex, ZoneIndex, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only enabled arrays are redrawn.
        /// </summary>
        private void UpdateCameraGraphic()
        {
            for (int ArrayIndex = 0; ArrayIndex < 8; ArrayIndex++)
            {
                if (m_cameraLighting[0].Arrays[ArrayIndex].Enabled)
                {
                    UpdateCameraArrayGraphic(ArrayIndex);
                }
            }
        }

        /// <summary>
        /// Highlighting follows the multi-selection in overall mode and the single selection
        /// otherwise. Drawing always uses m_currentIntensities[0].
        /// </summary>
        private void UpdateCameraArrayGraphic(int ArrayIndex)
        {
            bool IsSelected = false;
            if (m_mode == Mode.Overall)
            {
                IsSelected = m_isArrayOverallSelected[ArrayIndex];
            }
            else
            {
                IsSelected = ArrayIndex == m_selectedArrayIndex;
            }

            m_lightArrayGraphics.DrawArrayGraphic(m_picsLightingArrays[ArrayIndex], ArrayIndex, m_currentIntensities[0], IsSelected);
        }
    }
}

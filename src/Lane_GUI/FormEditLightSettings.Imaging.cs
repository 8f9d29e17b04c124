/*
 * Handles the runtime behaviour of the light-settings form. It builds the repeated lighting-array
 * buttons, picture boxes and zone and color sliders from one designer-placed template each, wires
 * their events, and reacts to user input. Handlers that set _IsUpdatePending leave the actual
 * lighting push to the timer tick, which calls m_lightingController.UpdateLighting with
 * m_currentIntensities[0]. Offline imaging runs in one of two modes chosen by chkBoxImmediateSnap:
 * triggered runs send remote start and stop commands under m_lockObj, while immediate runs use a
 * background thread that snaps repeatedly until m_whExitThread is signaled. Dispose closes the
 * imaging session and exit handle and releases picture images and form controls once, guarded by
 * the disposed flag.
 */
using Misc.Intellispec;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using ChromaPulseLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Collections;
using Misc.Enumerations;
using Misc.GUI;
using Misc.Serialization;
using Misc.Text;
using Misc.Exceptions;
using Misc.Timing;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
	#region public class FormEditLightSettings : PShadowForm

	public partial class FormEditLightSettings : PShadowForm
	{
        #region Event Code

        /// <summary>
        /// Lets the user edit which light meters are enabled for the current sensor's part program.
        /// The current value is read from the SensorPartProgram at m_sensorIndex. If any step of
        /// that lookup throws, a default LightMeterEnables is used instead, so the dialog can still
        /// open.
        /// </summary>
        private void Event_btnSetLightMeterEnables_Click(object sender, EventArgs e)
        {
            try
            {
                InspectionManager inspManager = InspectionManager.Instance();
                InspectionPartProgram partProgram = inspManager._CurrentPartProgram;

                // Slot 0 of m_lightMeterEnables holds the object handed to the dialog and later
                // written back, so editing and saving refer to the same instance.
                m_lightMeterEnables[0] = partProgram._SensorPartProgram[m_sensorIndex]._LightMeterEnables;
            }
            catch (Exception)
            {
                m_lightMeterEnables[0] = new LightMeterEnables();
            }
            if (m_lightMeterEnables == null)
            {
                m_lightMeterEnables[0] = new LightMeterEnables();
            }

            // The dialog gets the enables object, the selected array index and that array's active
            // zone count from m_cameraLighting[0], so its choices match the selected array.
            using (frmLightMeterEnable frmLightMeterEnables = new frmLightMeterEnable(m_lightMeterEnables[0], m_currentArrayIndex, m_cameraLighting[0].Arrays[m_currentArrayIndex].NumberOfActiveZones))
            {
                // Nothing is stored or saved unless the dialog returns OK.
                if (frmLightMeterEnables.ShowDialog(this) == DialogResult.OK)
                {
                    // Marks a pending lighting update; the next timer tick sends
                    // m_currentIntensities[0] to the lighting controller.
                    _IsUpdatePending = true;

                    // The manager and part program are fetched again here because the locals from
                    // the try block are out of scope, and that block may not have completed.
                    InspectionManager inspManager = InspectionManager.Instance();
                    InspectionPartProgram partProgram = inspManager._CurrentPartProgram;

                    SensorPartProgram sensorPartProg = partProgram._SensorPartProgram[m_sensorIndex];
                    sensorPartProg._LightMeterEnables = m_lightMeterEnables[0];
                    // Both the part program and the lane configuration are saved, so the new
                    // enables are written out by both stores.
                    inspManager.SaveCurrentPart();
                    LaneConfiguration.Instance().Save();
                }
            }
        }

        /// <summary>
        /// Run/Stop is a toggle. Its pressed state after the click chooses start or stop, and
        /// chkBoxImmediateSnap chooses immediate mode (background snap loop) or triggered mode
        /// (remote calibration commands). Each start disables the checkbox, so while a run is
        /// active the stop goes to the same mode that started it.
        /// </summary>
        private void btnRunStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkBoxImmediateSnap.Checked)
                {
                    if (btnRunStop._IsPressed)
                    {
                        StartRunImmediate();
                    }
                    else
                    {
                        StopRunImmediate();
                    }
                }
                else
                {
                    if (btnRunStop._IsPressed)
                    {
                        StartRunTriggered();
                    }
                    else
                    {
                        StopRunTriggered();
                    }
                }
                
            }
            catch (System.Exception ex)
            {
                // Exceptions go to the shared handler and are rethrown only when it returns true.
                if( Misc.Exceptions.DefaultExceptionHandler.Handle(ex) ) throw;
            }
        }

        /// <summary>
        /// Takes one offline image through m_offlineImagingSession. It uses
        /// ImmediateSnapOfflineImage when immediate mode is checked and SingleSnapOfflineImage
        /// otherwise. The button is disabled while a run in either mode is active.
        /// </summary>
        private void btnSingleSnap_Click(object sender, EventArgs e)
        {
            try
            {
                if(chkBoxImmediateSnap.Checked)
                {
                    RemoteClassLib.ImageCommands.Instance().ImmediateSnapOfflineImage(m_offlineImagingSession);
                }
                else
                {
                    RemoteClassLib.ImageCommands.Instance().SingleSnapOfflineImage(m_offlineImagingSession);
                }
                
            }
            catch (System.Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Pushes lighting on the tick that sees a pending change and once more on the next tick.
        /// Trace: with pending=true and previous=false, tick 1 sets previous=true, clears pending
        /// and updates. Tick 2 sees previous=true, sets it false and updates again. Tick 3 does
        /// nothing unless a new change has arrived.
        /// </summary>
        private void Event_tmr_Tick(object sender, EventArgs e)
        {
            if (_IsUpdatePending || _IsPreviousUpdatePending)
            {
                _IsPreviousUpdatePending = _IsUpdatePending;
                _IsUpdatePending = false;
                // Only slot 0 of m_currentIntensities is sent.
                m_lightingController.UpdateLighting(m_currentIntensities[0]);
            }
        }


        /// <summary>
        /// Selects the overall color slider for numeric entry and copies its value into the entry
        /// box.
        /// </summary>
        private void Event_sliderColorOverall_MouseDown( object sender, MouseEventArgs e )
        {
            try
            {
                // Highlighting changes only when numeric entry is enabled; the value is copied
                // into the entry box either way.
                if ( m_isNumericEntryEnabled )
                {
                    // Clears the highlight on color sliders 0 to 7, so only the overall slider
                    // shows as selected.
                    for ( int i = 0; i < 8; ++i ) m_cpVSlidersColor[i]._ShowSelected = false;

                    sliderColorOverall._Selected = true;
                }

                ucValidatedNumberEntry._InputText = Number.Format(sliderColorOverall.Value);
                // Select-all on the next click and clear-on-next-key make the next typed or keypad
                // input replace the shown value instead of appending to it.
                ucValidatedNumberEntry._SelectAllOnNextClick = true;
                keypad.SetClearOnNextKey( true );
            }
            catch (System.Exception ex)
            {
                if( Misc.Exceptions.DefaultExceptionHandler.Handle(ex) ) throw;
            }

        }


        /// <summary>
        /// Works like the overall color handler, but for the array-overall slider, and clears
        /// highlights on zone sliders 0 to 7.
        /// </summary>
        private void Event_sliderArrayOverall_MouseDown( object sender, MouseEventArgs e )
        {
            try
            {
                if ( m_isNumericEntryEnabled )
                {
                    for ( int i = 0; i < 8; ++i ) m_cpVSlidersZone[i]._ShowSelected = false;

                    sliderArrayOverall._Selected = true;
                }

				ucValidatedNumberEntry._InputText = Number.Format(sliderArrayOverall.Value);
				ucValidatedNumberEntry._SelectAllOnNextClick = true;
				keypad.SetClearOnNextKey(true);
            }
            catch (System.Exception ex)
            {
                if( Misc.Exceptions.DefaultExceptionHandler.Handle(ex) ) throw;
            }

        }

		/// <summary>
		/// Writes the checkbox state into NormalizationLocal of this sensor's lighting calibration
		/// in the lane configuration. A checked box stores true. It then resends
		/// m_currentIntensities[0] right away instead of waiting for the timer. The configuration
		/// is not saved here.
		/// </summary>
		private void Event_chkDisableNormalization_CheckedChanged(object sender, EventArgs e)
		{
			LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].CameraLighting.Calibration.NormalizationLocal = chkEnableNormalization.Checked;
			m_lightingController.UpdateLighting(m_currentIntensities[0]);
		}

        //======================================================================
        //	DATA CONVERSION HELPERS
        //======================================================================

		#region DATA CONVERSION HELPERS

		#region CreateLightingArrayButtons()

		private PTransTextButtonV2[] CreateLightingArrayButtons()
		{
			// Eight buttons in total: the designer-placed btnLightingArray0 plus seven created
			// here.
			PTransTextButtonV2[] controls = new PTransTextButtonV2[8];

			controls[0] = btnLightingArray0;

			Control parent = controls[0].Parent;
			// Button 0 is the template; ApplyAsControlTemplate copies its settings onto each new
			// button.
			ICanApplyAsControlTemplate template = controls[0];

			for (int i = 1; i < controls.Length; i++)
			{
				controls[i] = new PTransTextButtonV2();

				// Each new button is added to the template's parent before the template is
				// applied, so every button sits in the same container.
				parent.Controls.Add(controls[i]);

				template.ApplyAsControlTemplate(controls[i]);
			}

			// Tags are set in a separate pass so that button 0 also gets one; each
			// LightingArrayTag carries the button's position, 0 to 7.
			for (int i = 0; i < controls.Length; i++)
			{
				controls[i].Tag = new LightingArrayTag(i);
			}
			return controls;
		}

		#endregion CreateLightingArrayButtons()

		#region CreateLightingArrayPictureBoxes()

		/// <summary>
		/// Builds eight picture boxes the same way as the buttons, using picLightingArray0 as the
		/// template through ControlHelper.ApplyControlTemplate.
		/// </summary>
		private PictureBox[] CreateLightingArrayPictureBoxes()
		{
			PictureBox[] controls = new PictureBox[8];

			controls[0] = picLightingArray0;

			Control parent = controls[0].Parent;

			for (int i = 1; i < controls.Length; i++)
			{
				controls[i] = new PictureBox();

				parent.Controls.Add(controls[i]);

				ControlHelper.ApplyControlTemplate(controls[0], controls[i]);

				// BringToFront raises each new box above its earlier siblings in the parent's
				// z-order, so higher indexes draw on top where boxes overlap.
				controls[i].BringToFront();
			}

			for (int i = 0; i < controls.Length; i++)
			{
				controls[i].Tag = new LightingArrayTag(i);
			}

			return controls;
		}

		#endregion CreateLightingArrayPictureBoxes()

		#region CreateZoneSliders()

		/// <summary>
		/// Builds sixteen zone sliders from cpVSliderZone0. Each is added to the template's parent
		/// and tagged with a ZoneTag holding its index, 0 to 15.
		/// </summary>
		private ChromaPulseVSlider[] CreateZoneSliders()
		{
			ChromaPulseVSlider[] sliders = new ChromaPulseVSlider[16];

			sliders[0] = cpVSliderZone0;

			Control parent = sliders[0].Parent;

			for (int i = 1; i < sliders.Length; i++)
			{
				sliders[i] = new ChromaPulseVSlider();

				parent.Controls.Add(sliders[i]);

				sliders[0].ApplyAsControlTemplate(sliders[i]);
				sliders[i].BringToFront();
			}

			for (int i = 0; i < sliders.Length; i++)
			{
				sliders[i].Tag = new ZoneTag(i);
			}

			return sliders;
		}

		#endregion CreateZoneSliders()

		#region CreateColorSliders()

        /// <summary>
        /// Builds eight color sliders from cpVSliderColor0. Unlike the other builders, each
        /// slider's container depends on the color it is paired with.
        /// </summary>
        private ChromaPulseVSlider[] CreateColorSliders()
        {
			ChromaPulseVSlider[] sliders = new ChromaPulseVSlider[8];

			sliders[0] = cpVSliderColor0;

			// New sliders are only constructed here; they get a container in the next loop.
			for (int i = 1; i < sliders.Length; i++)
            {
				sliders[i] = new ChromaPulseVSlider();

			}

			// Slider i is paired with m_colorByIndex[i], so m_colorByIndex must have no more than
			// eight entries or sliders[i] goes out of range.
			for( int i = 0; i < m_colorByIndex.Length; i++ ) 
			{
				LightingColor c = m_colorByIndex[i];

				sliders[i].Tag = new ColorTag(c, i);
                // A color counts as visible when its enum value carries VisibleColorAttribute.
                // Visible colors go into groupVisible and the rest into groupNonVisible.
                bool isVisible = EnumGUITools.EnumGetItemAttribute<VisibleColorAttribute>(c) != null;

				if (isVisible)
				{
					// For i = 0 this moves the designer-placed template into the group that
					// matches its color, because a WinForms control has only one parent.
					groupVisible.Controls.Add(sliders[i]);
				}
				else
				{
					groupNonVisible.Controls.Add(sliders[i]);
				}

				// For i = 0 the template is applied to itself.
				sliders[0].ApplyAsControlTemplate(sliders[i]);

				sliders[i].BringToFront();
			}

            return sliders;
        }

		#endregion CreateColorSliders()

		#region RegisterEventHandlers()

		//----------------------------------------------------------------------
		private void RegisterEventHandlers()
		{

			// Must run after the button, picture-box and slider arrays are built, since it
			// iterates over them. Each kind of control shares one handler per event.
			foreach (PTransTextButtonV2 btn in m_btnsLightingArrays)
			{
				btn.Click += new EventHandler(Event_btnLightingArray_Click);
			}

			foreach (PictureBox pic in m_picsLightingArrays)
			{
				pic.Click += new EventHandler(Event_picLightingArray_Click);
			}

			foreach (ChromaPulseVSlider sliderZone in m_cpVSlidersZone)
			{
				sliderZone.IsTrackingChanged += new EventHandler(Event_cpvsZone_IsTrackingChanged);
				sliderZone.ValueChanged += new EventHandler(Event_cpvsZone_ValueChanged);
				sliderZone.IsGroupedChanged += new EventHandler(Event_cpvsZone_IsGroupedChanged);
			}

			foreach (ChromaPulseVSlider sliderColor in m_cpVSlidersColor)
			{
				sliderColor.IsTrackingChanged += new EventHandler(Event_cpvsColor_IsTrackingChanged);
				sliderColor.ValueChanged += new EventHandler(Event_cpvsColor_ValueChanged);
				sliderColor.IsGroupedChanged += new EventHandler(Event_cpvsColor_IsGroupedChanged);

			}

		}

		#endregion RegisterEventHandlers()

		#endregion DATA CONVERSION HELPERS


		private void Event_cpvsColor_ValueChanged(object sender, EventArgs e)
		{
			// The sender is cast to a slider, so this handler is meant only for the color sliders
			// it is registered on.
			ChromaPulseVSlider slider = (ChromaPulseVSlider)sender;
			// Value changes reach Event_sliderColor_Scroll only while the slider is tracking;
			// changes that arrive while it is not tracking are ignored here.
			if (slider._IsTracking)
			{
				Event_sliderColor_Scroll(sender, e);
			}
		}

		private void Event_cpvsColor_IsTrackingChanged(object sender, EventArgs e)
        {
			ChromaPulseVSlider slider = (ChromaPulseVSlider)sender;
			// Forwards only when tracking turns on, so the scroll logic also runs on the first
			// press, before any value change.
			if (slider._IsTracking)
			{
				Event_sliderColor_Scroll(sender, e);
			}

            
        }


		private void Event_cpvsZone_ValueChanged(object sender, EventArgs e)
		{

			ChromaPulseVSlider slider = (ChromaPulseVSlider)sender;

			// Same tracking filter as the color sliders: only changes made while tracking reach
			// Event_sliderZone_Scroll.
			if (slider._IsTracking)
			{
				Event_sliderZone_Scroll(sender, e);
			}
		}

		private void Event_cpvsZone_IsTrackingChanged( object sender, EventArgs e )
		{
			// Unlike the color version, this forwards on every tracking change, both when tracking
			// starts and when it ends.
			Event_sliderZone_Scroll(sender, e);
		}

        /// <summary>
        /// Maps OK and Cancel to OnOK and OnCancel. Any other button throws IllegalDefaultCase,
        /// which the catch below passes to the default exception handler like any other error.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    case ControlButton.OK:
                        OnOK();
                        break;

                    case ControlButton.Save:
                    case ControlButton.Print:
                    case ControlButton.PreviousPage:
                    case ControlButton.NextPage:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (System.Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        #endregion Event Code

        #region Dispose Code

        /// <summary>
        /// Releases resources only once: after the disposed flag is set, later calls skip straight
        /// to base.Dispose, which runs on every call. Owned objects are released only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    
                    // The exit wait handle and the imaging session are closed before the controls
                    // are released.
                    if (m_whExitThread != null)
                    {
                        m_whExitThread.Close();
                    }
                    

                    if (m_offlineImagingSession != null)
                    {
                        m_offlineImagingSession.Close();
                    }


                    // dispose picturebox images
                    for( int i = 0; i < m_picsLightingArrays.Length; i++ )
                    {
                        // Each image is disposed and its reference cleared, so the picture box no
                        // longer holds a disposed bitmap when the box itself is disposed.
                        if( m_picsLightingArrays[i].Image != null )
                        {
                            m_picsLightingArrays[i].Image.Dispose();
                            m_picsLightingArrays[i].Image = null;
                        }
                    }


                    #region Form Control Disposal

                    // Each field is null-checked before Dispose, so an unset field is skipped.
                    if (panelCamera != null)
                    {
                        panelCamera.Dispose();
                    }

                    if (panelArray != null)
                    {
                        panelArray.Dispose();
                    }

                    if (groupCameraOverall != null)
                    {
                        groupCameraOverall.Dispose();
                    }

                    if (sliderColorOverall != null)
                    {
                        sliderColorOverall.Dispose();
                    }

                    if (groupCameraColorControl != null)
                    {
                        groupCameraColorControl.Dispose();
                    }

                    if (groupArrayOverall != null)
                    {
                        groupArrayOverall.Dispose();
                    }

                    if (sliderArrayOverall != null)
                    {
                        sliderArrayOverall.Dispose();
                    }

                    if (toolTip1 != null)
                    {
                        toolTip1.Dispose();
                    }

                    if (cmsColor != null)
                    {
                        cmsColor.Dispose();
                    }

                    if (tsmiItemAddAllColorsToGroup != null)
                    {
                        tsmiItemAddAllColorsToGroup.Dispose();
                    }

                    if (tsmiRemoveAllColorsFromGroup != null)
                    {
                        tsmiRemoveAllColorsFromGroup.Dispose();
                    }

                    if (tsmiResetAllColors != null)
                    {
                        tsmiResetAllColors.Dispose();
                    }

                    if (cmsZone != null)
                    {
                        cmsZone.Dispose();
                    }

                    if (tsmiAddAllZonesToGroup != null)
                    {
                        tsmiAddAllZonesToGroup.Dispose();
                    }

                    if (tsmiRemoveAllZonesFromGroup != null)
                    {
                        tsmiRemoveAllZonesFromGroup.Dispose();
                    }

                    if (tsmiResetAllZones != null)
                    {
                        tsmiResetAllZones.Dispose();
                    }

                    if (picLightingArray0 != null)
                    {
                        picLightingArray0.Dispose();
                    }

                    if (lblIncrementalMode != null)
                    {
                        lblIncrementalMode.Dispose();
                    }

                    if (lblArrayIncrementalMode != null)
                    {
                        lblArrayIncrementalMode.Dispose();
                    }

                    if( btnCompareB != null )
                    {
                        btnCompareB.Dispose();
                    }

                    if( btnCompareA != null )
                    {
                        btnCompareA.Dispose();
                    }

                    if( groupZones != null )
                    {
                        groupZones.Dispose();
                    }

                    if( colorDialog != null )
                    {
                        colorDialog.Dispose();
                    }

                    if( groupNonVisible != null )
                    {
                        groupNonVisible.Dispose();
                    }

                    if( groupVisible != null )
                    {
                        groupVisible.Dispose();
                    }

                    if( groupBOBValue != null )
                    {
                        groupBOBValue.Dispose();
                    }

                    if( lblBOBValue != null )
                    {
                        lblBOBValue.Dispose();
                    }

                    if( groupMultiplier != null )
                    {
                        groupMultiplier.Dispose();
                    }

                    if (picImage1 != null)
                    {
                        picImage1.Dispose();
                    }

                    if( panelArrayButtons != null )
                    {
                        panelArrayButtons.Dispose();
                    }

                    if( btnLightingArray0 != null )
                    {
                        btnLightingArray0.Dispose();
                    }

                    
                    if( keypad != null )
                    {
                        keypad.Dispose();
                    }

                    if( rbZoneOverallEqual != null )
                    {
                        rbZoneOverallEqual.Dispose();
                    }

                    if( rbZoneOverallProportional != null )
                    {
                        rbZoneOverallProportional.Dispose();
                    }

                    if( rbColorOverallEqual != null )
                    {
                        rbColorOverallEqual.Dispose();
                    }

                    if( rbColorOverallProportional != null )
                    {
                        rbColorOverallProportional.Dispose();
                    }

                    if( rbColorControlByOverallColor != null )
                    {
                        rbColorControlByOverallColor.Dispose();
                    }

                    if( rbColorControlBySection != null )
                    {
                        rbColorControlBySection.Dispose();
                    }

                    if( btnBackToCamera != null )
                    {
                        btnBackToCamera.Dispose();
                    }

                    if( rbMultiplier2X != null )
                    {
                        rbMultiplier2X.Dispose();
                    }

                    if( rbMultiplier1X != null )
                    {
                        rbMultiplier1X.Dispose();
                    }

                    if( groupNumericEntry != null )
                    {
                        groupNumericEntry.Dispose();
                    }

                    if( btnSetDelays != null )
                    {
                        btnSetDelays.Dispose();
                    }

                    if( tmr != null )
                    {
                        tmr.Dispose();
                    }

                    if (picImage2 != null)
                    {
                        picImage2.Dispose();
                    }

                    if (picImage3 != null)
                    {
                        picImage3.Dispose();
                    }

                    if( lblPixelSmear != null )
                    {
                        lblPixelSmear.Dispose();
                    }

                    if( ucValidatedNumberEntry != null )
                    {
                        ucValidatedNumberEntry.Dispose();
                    }

                    if (lblInputErrorInfo != null)
                    {
                        lblInputErrorInfo.Dispose();
                    }

					if (chkEnableNormalization != null)
					{
						chkEnableNormalization.Dispose();
					}

					if (btnRenameLightingArray != null)
					{
						btnRenameLightingArray.Dispose();
					}
					if (groupCameraColor != null)
					{
						groupCameraColor.Dispose();
					}
					if (btnSelectColor != null)
					{
						btnSelectColor.Dispose();
					}
					if (picSelectedColor != null)
					{
						picSelectedColor.Dispose();
					}
					if (ucControlButtons != null)
					{
						ucControlButtons.Dispose();
					}
                    if (tlIncrementalMode != null)
                    {
                        tlIncrementalMode.Dispose();
                    }
                    if (tlArrayIncrementalMode != null)
                    {
                        tlArrayIncrementalMode.Dispose();
                    }

                    if (cpVSliderZone0 != null)
                    {
                        cpVSliderZone0.Dispose();
                    }

                    if (cpVSliderColor0 != null)
                    {
                        cpVSliderColor0.Dispose();
                    }

                    if (btnSetLightMeterEnables != null)
                    {
                        btnSetLightMeterEnables.Dispose();
                    }

                    if (btnRunStop != null)
                    {
                        btnRunStop.Dispose();
                    }

                    if (btnSingleSnap != null)
                    {
                        btnSingleSnap.Dispose();
                    }

                    if (chkBoxImmediateSnap != null)
                    {
                        chkBoxImmediateSnap.Dispose();
                    }

                    #endregion Form Control Disposal
                }

                // Set even when disposing is false, so a later Dispose(true) does not release
                // owned objects again.
                disposed = true;
            }

            // *** call base class implementation ***

            base.Dispose(disposing);
        }

		#endregion Dispose Code

		#region Thread Methods

		/// <summary>
		/// Starts a triggered run; the flag makes a repeated start a no-op. Under m_lockObj it
		/// starts offline imaging on whichever secondary sensors are set, where -1 means none, and
		/// then starts trigger calibration on the main sensor. Single snap and the mode checkbox
		/// stay disabled until StopRunTriggered.
		/// </summary>
		private void StartRunTriggered()
		{
			if (_IsTriggeredRunning)
				return;

			_IsTriggeredRunning = true;

			lock (m_lockObj)
			{
				
				// turn on camera
				if (m_sensorIndex2 != -1)
				{
					RemoteCommands.Instance().StartOfflineImaging(m_sensorIndex2);
				}

				if (m_sensorIndex3 != -1)
				{
					RemoteCommands.Instance().StartOfflineImaging(m_sensorIndex3);
				}
				RemoteCommands.Instance().StartOfflineTriggerCalibration(m_sensorIndex);
				// start calibraton

			}
			btnSingleSnap.Enabled = false;
			chkBoxImmediateSnap.Enabled = false;
		}

        /// <summary>
        /// Undoes StartRunTriggered in reverse order: trigger calibration on the main sensor stops
        /// first, then offline imaging on secondary sensors 2 and 3 where they are set. Single snap
        /// and the mode checkbox are enabled again afterwards.
        /// </summary>
        private void StopRunTriggered()
        {
            if (!_IsTriggeredRunning)
                return;

            _IsTriggeredRunning = false;

			lock (m_lockObj)
			{
				RemoteCommands.Instance().StopOfflineTriggerCalibration(m_sensorIndex);
				if (m_sensorIndex2 != -1)
				{
					RemoteCommands.Instance().StopOfflineImaging(m_sensorIndex2);
				}

				if (m_sensorIndex3 != -1)
				{
					RemoteCommands.Instance().StopOfflineImaging(m_sensorIndex3);
				}
			}
			btnSingleSnap.Enabled = true;
			chkBoxImmediateSnap.Enabled = true;
        }

        /// <summary>
        /// Starts the background snap loop. m_whExitThread is reset first, so a signal left over
        /// from the previous stop does not end the new thread at its first wait.
        /// </summary>
        private void StartRunImmediate()
        {
            if (_IsImmediateRunning)
                return;

            _IsImmediateRunning = true;
            // Cleared before the thread starts, so the loop condition sees a running state on its
            // first check.
            _StopImmediate = false;
            btnSingleSnap.Enabled = false;
            chkBoxImmediateSnap.Enabled = false;

            m_whExitThread.Reset();
            ImmediateRunThread = new Thread(ImmediateRunThreadProc);
            ImmediateRunThread.Start();
        }

        /// <summary>
        /// Asks the loop to end in two ways. The flag stops it at its next check, and Set on the
        /// exit handle wakes it if it is blocked in WaitAny.
        /// </summary>
        private void StopRunImmediate()
        {
            if (!_IsImmediateRunning)
                return;

            _StopImmediate = true;
            _IsImmediateRunning = false;
            m_whExitThread.Set();
            if (ImmediateRunThread != null)
            {
                // Blocks the UI thread until the worker returns. If the worker is in its 250 ms
                // sleep, Set does not wake it, so Join waits out the sleep, and then the flag ends
                // the loop. The worker's closing BeginInvoke only queues ImmediateRunThreadExit,
                // so this Join does not wait on the UI thread; the queued call runs afterwards and
                // repeats this cleanup.
                ImmediateRunThread.Join();
            }
            ImmediateRunThread = null;
            
			btnSingleSnap.Enabled = true;
			chkBoxImmediateSnap.Enabled = true;
        }

		/// <summary>
		/// Runs on the UI thread through BeginInvoke when the worker returns, whether it stopped
		/// normally or after a handled error. It restores the controls a run disables and also
		/// enables btnRunStop.
		/// </summary>
		private void ImmediateRunThreadExit()
		{
			ImmediateRunThread = null;
			_IsImmediateRunning = false;
			btnSingleSnap.Enabled = true;
			btnRunStop.Enabled = true;
			chkBoxImmediateSnap.Enabled = true;
		}

        /// <summary>
        /// Worker loop: request one immediate snap, then wait on the exit handle (index 0) or the
        /// session's image-arrived event (index 1). WaitAny reports the lowest signaled index, so
        /// an exit request wins when both handles are set.
        /// </summary>
        private void ImmediateRunThreadProc()
        {

            try
            {
                Thread.CurrentThread.Name = "ImmediateRunThread";

                TraceLine("ImmediateRunThread started.");

                // After each arrival the loop pauses 250 ms, so snap requests are spaced at least
                // that far apart plus capture time.
                const int delayInMS = 250;

                EventWaitHandle whNextImageArrived = m_offlineImagingSession.GetImageArrivedEvent();
                WaitHandle[] whs = new WaitHandle[2];

                whs[0] = m_whExitThread;
                whs[1] = whNextImageArrived;

                while (!_StopImmediate)
                {
                    
                    RemoteClassLib.ImageCommands.Instance().ImmediateSnapOfflineImage(m_offlineImagingSession);
					// No timeout is given: if no image arrives and no stop is requested, the
					// thread waits indefinitely.
					int valueSignalled = WaitHandle.WaitAny(whs);

					if (valueSignalled == 0)
					{
						break;
					}

					Thread.Sleep(delayInMS);
                }

                TraceLine("ImmediateRunThread returns.");
            }
            catch (ThreadAbortException)
            {
                TraceLine_Forced("ImmediateRunThread ABORTED!");
            }

            catch (Exception ex)
            {
                TraceLine_Forced("ImmediateRunThread ERROR: " + ex.Message);
                // If the handler asks for a rethrow, the exception leaves the method and the
                // BeginInvoke below is skipped.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
            
            // Cleanup is marshaled to the UI thread because the worker touches form controls only
            // through Invoke or BeginInvoke.
            this.BeginInvoke(new Action(ImmediateRunThreadExit));
			

        }
        #endregion

        /// <summary>
        /// Traces under the LightSettingsForm flag, so output appears only when that tracing flag
        /// is enabled.
        /// </summary>
        private void TraceLine(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.LightSettingsForm, fmt, args);
		}

		/// <summary>
		/// Forced traces skip the flag check and always print.
		/// </summary>
		private void TraceLine_Forced(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.Forced, fmt, args);
		}

		private void TraceLine(TracingFlags flags, string fmt, params object[] args)
		{
			// Prints when the given flags are enabled in Tracing or the flag is exactly Forced.
			// Each line is tagged with the form's name.
			if (Tracing.FlagsSet(flags) || flags == TracingFlags.Forced)
			{
				DebugOut.TraceLine("FormEditLightSettings", fmt, args);
			}
		}

        
	}

	#endregion public class FormEditLightSettings : PShadowForm 
}

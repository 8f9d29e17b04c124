/*
 * Handles the events and edit cycle of the alarm configuration dialog. Most control handlers wrap
 * a call to an On... method in a try/catch, where DefaultExceptionHandler decides whether the
 * exception is rethrown. Edited alarm configurations are kept per lane index next to the original
 * lane configurations. HasChanged compares the two alarm by alarm, ApplyUndo copies the originals
 * back, and SaveAllChanges writes each changed lane either to an edit file or into the live local
 * configuration. Suspension objects guard the re-entrant methods: while one is suspended, a call
 * only marks a hit and returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms.DataVisualization.Charting;

using Misc;
using Misc.Collections;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Intellispec.ColorSchemes;
using Misc.Math;
using Misc.UtilityClasses;

using static Environment.SeriesV.Debugging;

using IntellispecResources.Themes;
using PopupDialogLib;

using LaneConfigurationLib;
using RemoteClassLib;

using IntellispecResources;
using ThreadTiming;

using Lane_GUI.Alarms;

namespace Lane_GUI
{
	/// <summary>
	/// Summary description for FormAlarmConfigurationV2.
	/// </summary>
    public partial class FormAlarmConfigurationV2 : PopupDialogLib.PShadowForm
	{
        #region Apply Config/Dialog - for alarm settings passed in

        /// <summary>
        /// Shows one setting of a partition in its control. A null oValue means the control stays
        /// enabled and keeps its current value. A non-null value disables the control and loads
        /// that value into it. The value must box the exact type each case casts to, or the cast
        /// throws. Settings not listed in the switch are ignored.
        /// </summary>
        private void ApplyReadOnlySetting(AlarmSettings.SingleSetting setting,
                                          object oValue)
        {
            bool bPartitionHasDifferentValue = oValue == null;
            bool bPartitionHasThisValue = !bPartitionHasDifferentValue;

            switch (setting)
            {
                case LaneConfigurationLib.AlarmSettings.SingleSetting.Enabled:
                    // The checkbox can only be edited when the value is null and disabling is
                    // allowed. When _AllowDisableAlarm is false, the box is also shown unchecked
                    // whatever the value is.
                    bool bFinalVisibility = bPartitionHasDifferentValue && _AllowDisableAlarm;
                    chkAlarmEnabled.Enabled = bFinalVisibility;
                    if (bPartitionHasThisValue)
                        chkAlarmEnabled.Checked = (bool)oValue && _AllowDisableAlarm;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.DigitalOutput:
                    ucDigitalOut.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                        ucDigitalOut._BitSetValue = (int)oValue;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.AudibleEnabled:
                    chkAudibleEnabled.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                        chkAudibleEnabled.Checked = (bool)oValue;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.AudibleDurationInMilliSeconds:
                    sliderAudibleDuration.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                        sliderAudibleDuration.Value = (int)oValue;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.AudibleSustainDurationInMilliseconds:
                    cmbAudibleDuration.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                        cmbAudibleDuration.SelectedItem = (AlarmSettings.eDurationMode)oValue;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.VisualEnabled:
                    chkVisualEnabled.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                        chkVisualEnabled.Checked = (bool)oValue;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.VisualDurationInMilliseconds:
                    sliderVisualDuration.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                        sliderVisualDuration.Value = (int)oValue;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.VisualSustainDurationInMilliseconds:
                    cmbVisualDuration.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                        cmbVisualDuration.SelectedItem = (AlarmSettings.eDurationMode)oValue;
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.VisualColor:
                    tlVisualAlarmColor.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                    {
                        // Only the Default colour selects red; every other colour value selects
                        // yellow.
                        AlarmSettings.eVisualAlarmColor eColor = (AlarmSettings.eVisualAlarmColor)oValue;
                        if (eColor == AlarmSettings.eVisualAlarmColor.Default) // default setting - on startup this is what is seen
                            rbVisualAlarmRed.Checked = true;
                        else
                            rbVisualAlarmYellow.Checked = true;
                    }
                    break;

                case LaneConfigurationLib.AlarmSettings.SingleSetting.ReadyBitIfNotEnabled:
                    tlReadyBit.Enabled = bPartitionHasDifferentValue;
                    if (bPartitionHasThisValue)
                    {
                        // true selects the critical radio button and false selects the warning
                        // one.
                        bool bValue = (bool)oValue;
                        if (bValue)
                            rbReadyBitCritical.Checked = true;
                        else
                            rbReadyBitWarning.Checked = true;
                    }
                    break;
            }
        }

        #endregion // Apply Config/Dialog - for alarm settings passed in

        #region AlarmSelectionEvents - Selecting Alarm

        /// <summary>
        /// Runs when the displayed sharing links change. It applies the links to the partition,
        /// writes the dialog into the edited configuration, and then refreshes the change
        /// indicators, in that order.
        /// </summary>
        private void OnDisplayedSharingLinksChanged()
        {
            // While suspended, for example during ApplyUndo, the call is only recorded as a hit,
            // so a partial reset is never written back into the configuration.
            if (m_suspendDisplayedSharingLinksChanged.Suspended)
            {
                m_suspendDisplayedSharingLinksChanged.MarkHit();
                return;
            }

            ApplySharingLinksToPartition();

            ApplyDialogToConfig();
            UpdateIndicateChanges();
        }

		#endregion // AlarmSelectionEvents - Selecting Alarm

		#region UI Input Change Events

        /// <summary>
        /// Common end point for UI edits; the radio-group handlers reach it through
        /// OnOkayBitEnabledChanged and OnRadioBtnVisualAlarmChanged.
        /// </summary>
        private void OnUIInputChanged()
        {
            // A call that arrives while this method is already running is only marked as a hit.
            // This stops control changes made during the apply from starting a nested apply.
            if (m_suspendOnUIInputChanged.Suspended)
            {
                m_suspendOnUIInputChanged.MarkHit();
                return;
            }

            m_suspendOnUIInputChanged.Suspend();

            // Holds UpdateIndicateChanges so that calls triggered inside the apply only mark a hit
            // instead of recomputing HasChanged each time.
            m_suspendUpdateIndicateChanges.Suspend();

            // The Begin and End calls bracket the apply step and must stay paired.
            BeginApplyDialogToConfig();
            ApplyDialogToConfig();
            EndApplyDialogToConfig();
            
            // The suspension is still active at this point, so this call is only recorded as a
            // hit. The suspension ends with Resume on the next line, not with Resume_NoAction as
            // elsewhere.
            UpdateIndicateChanges();
            m_suspendUpdateIndicateChanges.Resume();

            // Ends the self-suspension taken at the start of the method.
            m_suspendOnUIInputChanged.Resume_NoAction();
        }

		#endregion // UI Input Change Events

        #region Update

        /// <summary>
        /// Refreshes the enabled state of the control buttons and then re-compares the sharing-link
        /// selections. While suspended, it records a hit and returns.
        /// </summary>
        private void UpdateIndicateChanges()
        {
            if (m_suspendUpdateIndicateChanges.Suspended)
            {
                m_suspendUpdateIndicateChanges.MarkHit();
                return;
            }

            UpdateControlButtonsEnabled();

            RecompareSharingLinkSelections();
        }

		/// <summary>
		/// Enables the default, cancel, undo and save buttons together when HasChanged finds any
		/// difference, and disables them all when it finds none.
		/// </summary>
		protected void UpdateControlButtonsEnabled()
		{
			bool bTracked = HasChanged();
			
			ucControlButtons.EnableButtons(ControlButtons.DefaultCancelUndoSave, bTracked);
		}

		#endregion // Update

		#region Apply Undo / Discard Changes
        
        /// <summary>
        /// Restores every lane's edited alarm configuration from the originals and redisplays it.
        /// </summary>
        private void ApplyUndo()
        {
            // The partition reset is done with the sharing-links handler suspended, so the reset
            // does not push the dialog into the configuration midway.
            m_suspendDisplayedSharingLinksChanged.Suspend();
            ResetAllPartitions();
            m_suspendDisplayedSharingLinksChanged.Resume_NoAction();

            // The edited and original lists are indexed the same way, by lane number minus one,
            // and must be the same length. Each edited object is overwritten in place with
            // CopyFrom, not replaced.
            for (int i = 0, iEnd = m_editedAlarmConfigurationByLaneIndex.Count; i < iEnd; i++)
            {
                LaneConfiguration laneConfig = m_originalLaneConfigurationByLaneIndex[i];
                AlarmConfiguration config = m_editedAlarmConfigurationByLaneIndex[i];
                config.CopyFrom(laneConfig.AlarmConfiguration);
            }

            // After the copy the edited settings equal the originals, so the following update can
            // turn the change buttons off.
            ApplyConfigToDialog();
            UpdateIndicateChanges();
        }

        /// <summary>
        /// Prompts only when there are changes; with nothing changed, Undo does nothing. Both OK
        /// and Yes count as confirming.
        /// </summary>
        private void OnUndo()
        {
            bool bHasChanged = HasChanged();

            if (bHasChanged)
            {
                DialogResult eResult = PMessageBox.DiscardChangesOnUndoAll();
                if (eResult == DialogResult.OK || eResult == DialogResult.Yes)
                    ApplyUndo();
            }
        }

		#endregion // Apply Undo / Discard Changes

        #region Save

        /// <summary>
        /// Save All Changes
        /// </summary>
        private void SaveAllChanges()
        {
            // Index i holds lane i + 1; for example, index 0 is lane 1.
            for (int i = 0; i < m_editedAlarmConfigurationByLaneIndex.Count; i++)
            {
                int iLane = i + 1;
                AlarmConfiguration config = m_editedAlarmConfigurationByLaneIndex[i];
                AlarmConfiguration pristineConfig = m_originalLaneConfigurationByLaneIndex[i].AlarmConfiguration;
                // Lanes whose edited configuration does not differ from the original under != are
                // skipped entirely.
                if (config != pristineConfig)
                {
                    // A lane other than the local one is saved to its edit file. A notification
                    // then goes out with the local lane index (LaneID - 1) and the converted
                    // source type.
                    if (iLane != GlobalSettings.LaneID)
                    {
                        config.SaveEditFile(iLane);
                        SystemRemoteProxy.NotifyMergeAlarmSettingsEditFile(GlobalSettings.LaneID - 1, AlarmSourceTypeHelpers.ConvertFrom(SourceType));

                        continue;
                    }

                    LaneConfiguration localLaneConfig = LaneConfiguration.Instance();
                    // Takes a snapshot of the pre-save settings for ClearChangedAlarms, so the
                    // later CopyFrom into the live local configuration cannot change it.
                    pristineConfig = pristineConfig.Copy();

                    // The steps run in order: copy the edits into the live configuration,
                    // reconfigure the alarms from it, save it, and then clear changed alarms.
                    localLaneConfig.AlarmConfiguration.CopyFrom( config );

                    // this will force the alarm paramter settings to overlay, any new settings
                    Lane_GUI_Alarms.Instance().ReConfigureAlarms(CurrentUser._ID);

                    localLaneConfig.Save();

                    // Fixed filter value that is passed unchanged to ClearChangedAlarms.
                    const AlarmSettings.Filter FILTER = (AlarmSettings.Filter)6147;
					AlarmConfiguration pendingConfig = localLaneConfig.AlarmConfiguration;

                    // Compares the snapshot with the now-saved configuration across all alarm
                    // sources, using the current user's ID.
                    Lane_GUI_Alarms.Instance().ClearChangedAlarms(pristineConfig, pendingConfig,
                                                                  AlarmSourceTypes.SourceAll,
                                                                  FILTER, CurrentUser._ID);

                    continue;
                }
            }
        }

		#endregion // Save

        #region Control Buttons - Cancel Button

        /// <summary>
        /// Saves unconditionally before closing with OK. SaveAllChanges itself skips lanes that
        /// were not edited.
        /// </summary>
        private void OnOK()
		{
			SaveAllChanges();

			DialogResult = DialogResult.OK;
			Close();
		}

        /// <summary>
        /// When there are changes, the user may still choose to save them. The dialog result is
        /// Cancel in every case, even after a save.
        /// </summary>
        private void OnCancel()
        { 
			if (HasChanged())
			{
                DialogResult eResult = PMessageBox.SaveChangesOnCancel();
                if (eResult == DialogResult.OK || eResult == DialogResult.Yes)
					SaveAllChanges();			
			}

			DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion // Control Buttons - Cancel Button

		#region HasChanged

		/// <summary>
		/// See if the edited settings differ from the original settings
		/// </summary>
		private bool HasChanged()
		{
            // Each source looks up its lane's original and edited configuration at LaneID - 1, so
            // LaneID is 1-based. The selectable alarms come from the original configuration. The
            // first differing alarm returns true, and with no sources or no selectable alarms the
            // result is false.
            foreach (AlarmSourceEx alarmSourceEx in m_allAlarmSources)
			{
                LaneConfiguration originalLaneConfig = m_originalLaneConfigurationByLaneIndex[alarmSourceEx.LaneID - 1];
                AlarmConfiguration originalAlarmConfig = originalLaneConfig.AlarmConfiguration;
                List<Enum> selectableAlarms = m_alarmSettingsTranslator.GetSelectableAlarms(alarmSourceEx, originalLaneConfig);

                foreach (Enum alarmType in selectableAlarms)
			    {
                    AlarmConfiguration editedAlarmConfig = m_editedAlarmConfigurationByLaneIndex[alarmSourceEx.LaneID - 1];
                    if (m_alarmSettingsTranslator.SettingsDiffer(alarmType, alarmSourceEx, originalAlarmConfig, editedAlarmConfig))
                        return true;
			    }
			}

			return false;
		}

		#endregion

		#region UI Input Event Handlers

        #region Individual Checkbox Handlers

		/// <summary>
		/// OnCheckedChanged - chkAlarmEnabled
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_chkAlarmEnabled_CheckedChanged(object sender, EventArgs e)
		{
			// The same pattern is used by the handlers below: an exception goes to
			// DefaultExceptionHandler.Handle, is rethrown only when that returns true, and is
			// swallowed otherwise.
			try
			{
                OnAlarmEnabledChanged();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

		/// <summary>
		/// OnCheckedChanged - chkAudibleEnabled
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_chkAudibleEnabled_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
                OnAudibleEnabledChanged();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

		/// <summary>
		/// OnCheckedChanged - chkVisualEnabled
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_chkVisualEnabled_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
                OnVisualEnabledChanged();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

        #endregion // Individual Checkbox Handlers

        #region ucHSlider Handlers

		/// <summary>
		/// OnValueChanged - sliders
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_slider_ValueChanged(object sender, EventArgs e)
		{
			try
            {
                // The sender is cast to ucHSlider, so this handler must only be attached to such
                // sliders.
                ucHSlider slider = (ucHSlider)sender;
                // Value changes made while the user is dragging or spinning are ignored. This
                // stops a drag from applying the settings at every step.
                if (slider._IsTrackingOrSpinning == false)
                    OnAnySliderValueChanged();
            }
            catch (Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

		private void Event_slider_IsTrackingOrSpinningChanged(object sender, EventArgs e)
		{
			try
            {
                ucHSlider slider = (ucHSlider)sender;
                // When tracking or spinning ends, the final value is applied once; this is the
                // counterpart to the check in Event_slider_ValueChanged.
                if (slider._IsTrackingOrSpinning == false)
                    OnAnySliderValueChanged();
            }
            catch (Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

        #endregion // ucHSlider Handlers

        #region Layout / Paint

        /// <summary>
        /// Paint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_tlSliders_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // A separator line is drawn above the Pelbezo exchange settings only when they are
                // in use.
                if (m_usingPelbezoExchange)
                {
                    // The line is 3 pixels wide and starts (int)(3.0 + 0.5) = 3 pixels above the
                    // label.
                    float fnWidth = 3.0F;

                    Point p1 = lblPelbezoExchangeSettings.Location;
                    p1.Y -= (int)(fnWidth + 0.5F);

                    Point p2 = p1;
                    // The end point mirrors the label's left margin. For example, a label at X =
                    // 10 in a 400-wide panel gives a line from X = 10 to X = 390.
                    p2.X = tlSliders.Width - p1.X;

                    // The colour comes from the theme's normal fore colour and falls back to blue
                    // when the theme returns null. The pen is disposed after drawing.
                    using (Pen pen = new Pen(ThemesManagerV2.Instance().GetForeColor_(ColorSchemeElement.PieceOfEquipment, ColorSchemeElementState.Normal) ?? Color.Blue, fnWidth))
                    {
                        e.Graphics.DrawLine(pen, p1, p2);
                    }
                }
            }
            catch (Exception er)
            {
                // Paint exceptions go to a separate handler together with the paint-debugging
                // flag, and are rethrown only when it returns true.
                if (DefaultExceptionHandler.HandlePaintException(er, PaintDebugging.On))
                    throw;
            }
        }


        #endregion // Layout / Paint

        #region btnApplyToAllAlarms Button Handler

        private void Event_btnApplyToAllAlarms_Click(object sender, EventArgs e)
		{
			try
			{
                OnOpenApplyToAllAlarms();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

        #endregion // btnApplyToAllAlarms Button Handler

        #region Alarm Selection Handlers

        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_cmbSelectedAlarm_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				OnSelectedAlarmChanged();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

		/// <summary>
		/// SelectedIndexChanging
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_cmbSelectedAlarm_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs e)
		{
			// The Changing event fires before the selection moves, and
			// Event_cmbSelectedAlarm_SelectedIndexChanged handles it afterwards.
			try
			{
				OnSelectedAlarmChanging();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}
		#endregion // Alarm Selection Handlers

        #region ucDigitalOut Handler

        /// <summary>
        /// OnValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ucDigitalOut_ValueChanged(object sender, ucBitSetSelector.ValueChangedEventArgs e)
		{
			try
			{
				// Any change to the digital-output bit set is forwarded without looking at the
				// event arguments.
				OnDigitalOutChanged();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

        #endregion // ucDigitalOut

        #region btnDetails Handler

        /// <summary>
        /// Event_btnDetails_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_btnDetails_Click(object sender, EventArgs e)
		{
			try
			{
				OnShowDetails();
			}
			catch(Exception er)
			{
				if (DefaultExceptionHandler.Handle(er))
					throw;
			}
		}

        #endregion // btnDetails

        #region Anything else

        /// <summary>
        /// cmbAudibleDuration_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_cmbAudibleDuration_SelectedIndexChanged(object sender, EventArgs e)
        { 
            try
            {
                // A change of duration mode takes the same path as toggling the audible checkbox.
                OnAudibleEnabledChanged();
            }
            catch(Exception er)
            {
                if (DefaultExceptionHandler.Handle(er))
                    throw;
            }
        }

        /// <summary>
        /// cmbVisualDuration_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_cmbVisualDuration_SelectedIndexChanged(object sender, EventArgs e)
        { 
            try
            {
                OnVisualEnabledChanged();
                // The visual duration slider is shown only in Manual duration mode and hidden for
                // every other mode.
                sliderVisualDuration._LayoutVisibility = _VisualDurationMode == AlarmSettings.eDurationMode.Manual ? LayoutVisibility.Visible : LayoutVisibility.Invisible;
            }
            catch(Exception er)
            {
                if (DefaultExceptionHandler.Handle(er))
                    throw;
            }
        }

        /// <summary>
        /// Okay bit radio btns.
        /// </summary>
        private void OnOkayBitEnabledChanged()
        {
            // Both radio groups end in OnUIInputChanged with no handling of their own.
            OnUIInputChanged();
        }

        private void OnRadioBtnVisualAlarmChanged()
        {
            OnUIInputChanged();
        }

        /// <summary>
        /// Radio Goup changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RadioButtonGroupHandler_SelectionChanged(object sender, RadioButtonGroupSelectionEventArgs e)
        {
            try
            {
                // The group is identified by its ID; selection changes in any other group are
                // ignored.
                if (e.IDGroup == m_rbGroupReadyBit)
                    OnOkayBitEnabledChanged();
                else if (e.IDGroup == m_rbGroupVisualColor)
                    OnRadioBtnVisualAlarmChanged();
            }
            catch(Exception er)
            {
                if (DefaultExceptionHandler.Handle(er))
                    throw;
            }
        }

        /// <summary>
        /// SelectedIndexChanging
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_cmbSelectedSource_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs e)
        {
            try
            {
                // Fires before the source selection changes, and
                // Event_cmbSelectedSource_SelectedIndexChanged handles it afterwards.
                OnSelectedAlarmSourceChanging();
            }
            catch (Exception er)
            {
                if (DefaultExceptionHandler.Handle(er))
                    throw;
            }
        }

        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_cmbSelectedSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                OnSelectedAlarmSourceChanged();
            }
            catch (Exception er)
            {
                if (DefaultExceptionHandler.Handle(er))
                    throw;
            }
        }

        /// <summary>
        /// SelectedIndexChanging
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_cmbSelectedLane_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs e)
        {
            try
            {
                // Fires before the lane selection changes, and
                // Event_cmbSelectedLane_SelectedIndexChanged handles it afterwards.
                OnSelectedLaneChanging();
            }
            catch (Exception er)
            {
                if (DefaultExceptionHandler.Handle(er))
                    throw;
            }
        }

        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_cmbSelectedLane_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                OnSelectedLaneChanged();
            }
            catch (Exception er)
            {
                if (DefaultExceptionHandler.Handle(er))
                    throw;
            }
        }
        #endregion

        #endregion // UI Input Event Handlers

        #region Control Button Strip - Ok, Cancel, Undo, Details

        /// <summary>
		/// Control button was pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{ 
			// This handler has no try/catch, so exceptions from OnCancel, OnOK or OnUndo propagate
			// to the caller.
			switch (e.ButtonClicked)
			{
				case ControlButton.Cancel:
					OnCancel();
					break;

				case ControlButton.OK:
					OnOK();
					break;

				case ControlButton.Undo:
					OnUndo();
					break;

				default:
					// Any button other than Cancel, OK or Undo throws, so new buttons must be
					// added to this switch.
					throw new IllegalDefaultCase(e.ButtonClicked);
			}
		}

        #endregion // Control Buttons Strip - Ok, Cancel, Undo, Details

        protected override void Dispose(bool disposing)
		{
			// Child components are released only on an explicit dispose, not from a finalizer; the
			// base class disposal runs in both cases.
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}

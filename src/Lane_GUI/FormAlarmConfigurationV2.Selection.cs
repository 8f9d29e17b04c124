/*
 * Handles lane, alarm source and alarm selection in the alarm configuration dialog, and sets up
 * its texts and the controls shown for each alarm. Each Changing handler writes the current
 * control values into the config being left. The matching Changed handler rebuilds the dependent
 * combo boxes, reloads the controls from the config and reconfigures what is shown. While combo
 * items or selections are set from code, the combo event handlers are detached so these handlers
 * do not fire again. Suspender objects hold off config writes, control reloads and display setup
 * during these sequences. Per-lane lists are indexed by lane ID minus one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using IntellispecResources;
using IntellispecResources.Themes;

using LaneConfigurationLib;

using Lane_GUI.Alarms;

using Misc;
using Misc.Collections;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.UtilityClasses;

using PopupDialogLib;

using Selmerix.Localization;

namespace Lane_GUI
{
	public partial class FormAlarmConfigurationV2 : PShadowForm
	{
		/// <summary>
		/// The details dialog edits a copy of the current config, so closing it any way other than
		/// Yes or OK leaves the config untouched. After copying back, the controls are reloaded and
		/// written back again, and the change indicator is refreshed.
		/// </summary>
		private void OnShowDetails()
		{
			AlarmSettingsContext context = GetEditContext();
			AlarmConfiguration tempAlarmConfiguration = context.Config.Copy();
			AlarmSettingsContext tempContext = new AlarmSettingsContext(context.Alarm, context.Source, tempAlarmConfiguration);
			using (FormSystemErrorAlarmConfigurationBase tempForm = m_alarmSettingsTranslator.CreateSystemErrorDetailsDialog(tempContext))
			{
				DialogResult result = tempForm.ShowDialog(this);
				if (result == DialogResult.Yes || result == DialogResult.OK)
				{
					context.Config.CopyFrom(tempContext.Config);
					ApplyConfigToDialog();
					ApplyDialogToConfig();
					UpdateIndicateChanges();
				}
			}
		}

		/// <summary>
		/// Saves the controls into the config of the alarm still selected; the reload in
		/// OnSelectedAlarmChanged would otherwise overwrite unsaved edits.
		/// </summary>
		private void OnSelectedAlarmChanging()
		{
			ApplyDialogToConfig();
		}

		private void OnSelectedAlarmChanged()
		{
			// Both directions are held off while the controls are reloaded for the new alarm; the
			// dialog-to-config suspender is released last, after the checked list has changed.
			m_suspendApplyDialogToConfig.Suspend();
			m_suspendApplyConfigToDialog.Suspend();
			// With no source selected, the first selectable source for the new alarm on the
			// selected lane is chosen; an out-of-range lane index yields no lane config and no
			// source.
			if (cmbSelectedSource.SelectedIndex < 0)
			{
				Enum alarm = _SelectedAlarm?._Alarm;
				LaneConfiguration laneConfig = (_SelectedLane.Index >= 0 && _SelectedLane.Index < m_originalLaneConfigurationByLaneIndex.Count) ? m_originalLaneConfigurationByLaneIndex[_SelectedLane.Index] : null;
				if (alarm != null && laneConfig != null)
				{
					List<AlarmSourceEx> sources = m_alarmSettingsTranslator.GetSelectableAlarmSources(alarm, laneConfig);
					if (sources.Count > 0)
					{
						PopulateAlarmSourceSelection(sources[0]);
					}
				}
			}
			ConfigureDisplayForSelectedAlarm();
			ApplyConfigToDialog();
			m_suspendApplyConfigToDialog.Resume();
			ChangeDisplayedCheckedList();
			m_suspendApplyDialogToConfig.Resume_NoAction();
		}

		private void OnSelectedAlarmSourceChanging()
		{
			ApplyDialogToConfig();
		}

		/// <summary>
		/// Display setup is suspended for this sequence, so the explicit
		/// ConfigureDisplayForSelectedAlarm call below only marks a hit and returns.
		/// </summary>
		private void OnSelectedAlarmSourceChanged()
		{
			m_suspendConfigureDisplayForSelectedAlarm.Suspend();
			// Rebuilds the alarm list for the new source, keeping the current alarm selected if
			// that source still offers it.
			PopulateAlarmSelection();
			ApplyConfigToDialog();
			ChangeDisplayedCheckedList();
			// Remembered per lane so that OnSelectedLaneChanged can restore this source when the
			// user returns to the lane.
			m_lastSelectedAlarmSourceByLaneIndex[_SelectedLane.Index] = _SelectedSource;
			ConfigureDisplayForSelectedAlarm();
			m_suspendConfigureDisplayForSelectedAlarm.Resume();
		}

		private void OnSelectedLaneChanging()
		{
		}

		/// <summary>
		/// The source remembered for the new lane is read first. The controls are then saved into
		/// the config of the source being left.
		/// </summary>
		private void OnSelectedLaneChanged()
		{
			m_suspendConfigureDisplayForSelectedAlarm.Suspend();
			AlarmSourceEx selectedAlarmSource = m_lastSelectedAlarmSourceByLaneIndex[_SelectedLane.Index];
			OnSelectedAlarmSourceChanging();
			// Lane IDs are one-based, so lane index 0 gives lane ID 1; with no lane the ID is 0.
			int selctedLaneId = (_SelectedLane != null) ? _SelectedLane.Index + 1 : 0;
			LaneConfiguration laneConfig = GetOriginalLaneConfig(selctedLaneId);
			if (laneConfig != null)
			{
				List<AlarmSourceEx> alarms = m_alarmSettingsTranslator.GetSelectableAlarmSources(_SelectedAlarm, laneConfig);
				// The selected alarm offers no source on this lane, so an alarm is taken from a
				// source of this lane that has alarms.
				if (alarms.Count == 0)
				{
					alarms = m_alarmSettingsTranslator.GetSelectableAlarmSources(laneConfig);
					//	Select the first one of the list. Set onto the cmbSelectedAlarm.
					foreach (AlarmSourceEx source in alarms)
					{
						List<Enum> alarmsInSource = m_alarmSettingsTranslator.GetSelectableAlarms(source, laneConfig);
						if (alarmsInSource.Count > 0)
						{
							// Handlers are detached so that setting the alarm from code does not
							// save controls into a config or run OnSelectedAlarmChanged.
							cmbSelectedAlarm.SelectedIndexChanging -= Event_cmbSelectedAlarm_SelectedIndexChanging;
							cmbSelectedAlarm.SelectedIndexChanged -= Event_cmbSelectedAlarm_SelectedIndexChanged;
							cmbSelectedAlarm.SelectedItem = alarmsInSource[0];
							cmbSelectedAlarm.SelectedIndexChanging += Event_cmbSelectedAlarm_SelectedIndexChanging;
							cmbSelectedAlarm.SelectedIndexChanged += Event_cmbSelectedAlarm_SelectedIndexChanged;
						}
					}
				}
			}
			// If the remembered source is not in the rebuilt list, PopulateAlarmSourceSelection
			// falls back to the first entry. The source-changed handler is called directly because
			// its events are detached during population.
			PopulateAlarmSourceSelection(selectedAlarmSource);
			OnSelectedAlarmSourceChanged();
			//	This will base what to show (visible/invisible) on the alarm source.
			ConfigureDisplayForSelectedAlarm();
			m_suspendConfigureDisplayForSelectedAlarm.Resume();
		}

		/// <summary>
		/// Slider moves go through the same path as any other input change.
		/// </summary>
		private void OnAnySliderValueChanged()
		{
			OnUIInputChanged();
		}

		private void PopulateAlarmSelection()
		{
			PopulateAlarmSelection(null);
		}

		/// <summary>
		/// Rebuilds the alarm combo from the alarms selectable for the edit context's source. It
		/// keeps the previously selected alarm, or initialAlarm when nothing was selected. Without
		/// a context or lane config it returns and leaves the list as it was.
		/// </summary>
		private void PopulateAlarmSelection(Enum initialAlarm)
		{
			AlarmSettingsContext context = GetEditContext();
			if (context == null)
			{
				return;
			}
			LaneConfiguration laneConfig = GetOriginalLaneConfig(context.Source.LaneID);
			if (laneConfig == null)
			{
				return;
			}
			cmbSelectedAlarm.SelectedIndexChanged -= Event_cmbSelectedAlarm_SelectedIndexChanged;
			cmbSelectedAlarm.SelectedIndexChanging -= Event_cmbSelectedAlarm_SelectedIndexChanging;
			try
			{
				AlarmSelection item = (AlarmSelection)cmbSelectedAlarm.SelectedItem;
				Enum selectedAlarm = item?._Alarm ?? initialAlarm;
				cmbSelectedAlarm.Items.Clear();
				List<Enum> availableAlarms = m_alarmSettingsTranslator.GetSelectableAlarms(context.Source, laneConfig);
				if (availableAlarms.Count > 0)
				{
					int selectedAlarmIndex = 0;
					foreach (Enum alarm in availableAlarms)
					{
						// When selectedAlarm is null, CompareTo returns nonzero, so index 0 is
						// kept. Example: alarms A, B, C with B selected gives index 1.
						if (alarm.CompareTo(selectedAlarm) == 0)
						{
							//	This SHOULD be the index of the item about to be added.
							selectedAlarmIndex = cmbSelectedAlarm.Items.Count;
						}
						item = new AlarmSelection(this, alarm);
						_ = cmbSelectedAlarm.Items.Add(item);
					}
					cmbSelectedAlarm.SelectedIndex = selectedAlarmIndex;
				}
			}
			catch (Exception ex) when (!DefaultExceptionHandler.Handle(ex))
			{
			}
			cmbSelectedAlarm.SelectedIndexChanged += Event_cmbSelectedAlarm_SelectedIndexChanged;
			cmbSelectedAlarm.SelectedIndexChanging += Event_cmbSelectedAlarm_SelectedIndexChanging;
		}

		/// <summary>
		/// Adds one item per lane, counting lanes from m_allAlarmSourcesByLaneIndex but naming them
		/// from m_originalLaneConfigurationByLaneIndex, so the two lists need the same length.
		/// </summary>
		private void PopulateLaneSelection(AlarmSourceEx source)
		{
			int laneCount = m_allAlarmSourcesByLaneIndex.Count;
			cmbSelectedLane.SelectedIndexChanged -= Event_cmbSelectedLane_SelectedIndexChanged;
			cmbSelectedLane.SelectedIndexChanging -= Event_cmbSelectedLane_SelectedIndexChanging;
			for (int i = 0; i < laneCount; i++)
			{
				LaneConfiguration laneConfig = m_originalLaneConfigurationByLaneIndex[i];
				LaneSelection item = new LaneSelection(i, laneConfig.Name);
				_ = cmbSelectedLane.Items.Add(item);
			}
			// Selection uses a new LaneSelection holding only the lane index and an empty name, so
			// the match depends on how LaneSelection compares items.
			cmbSelectedLane.SelectedItem = new LaneSelection(source.LaneID - 1, "");
			cmbSelectedLane.SelectedIndexChanged += Event_cmbSelectedLane_SelectedIndexChanged;
			cmbSelectedLane.SelectedIndexChanging += Event_cmbSelectedLane_SelectedIndexChanging;
		}

		/// <summary>
		/// Lists the sources on the given source's lane that offer the current alarm, or all of
		/// them when no alarm is selected. Then it selects the given source, or the first one when
		/// that source is absent. A null source leaves the list empty with nothing selected.
		/// </summary>
		private void PopulateAlarmSourceSelection(AlarmSourceEx source)
		{
			Enum selectedAlarm = _SelectedAlarm?._Alarm;
			tlSelectedSource.SuspendLayout();
			cmbSelectedSource.SelectedIndexChanging -= Event_cmbSelectedSource_SelectedIndexChanging;
			cmbSelectedSource.SelectedIndexChanged -= Event_cmbSelectedSource_SelectedIndexChanged;
			cmbSelectedSource.Items.Clear();
			if (source != null)
			{
				LaneConfiguration originalLaneConfig = m_originalLaneConfigurationByLaneIndex[source.LaneID - 1];
				List<AlarmSourceEx> availableSources = GetSelectableAlarmSources(selectedAlarm, originalLaneConfig);
				foreach (AlarmSourceEx availableSource in availableSources)
				{
					_ = cmbSelectedSource.Items.Add(availableSource);
				}
			}
			cmbSelectedSource.SelectedItem = source;
			if ((cmbSelectedSource.SelectedIndex < 0) && (cmbSelectedSource.Items.Count > 0))
			{
				cmbSelectedSource.SelectedIndex = 0;
			}
			UpdateNoSourceDisplay();
			cmbSelectedSource.SelectedIndexChanging += Event_cmbSelectedSource_SelectedIndexChanging;
			cmbSelectedSource.SelectedIndexChanged += Event_cmbSelectedSource_SelectedIndexChanged;
			cmbSelectedSource.Refresh();
			// A route defect counter dialog shows the source row only with two or more sources.
			// Other dialogs also show it when there is more than one lane; for example, one lane
			// with one source hides it.
			if (m_alarmSettingsTranslator.SourceType == AlarmSourceType.RouteDefectCounter)
			{	//	single source dialog.
				tlSelectedSource.Visible = cmbSelectedSource.Items.Count > 1;
			}
			else
			{
				tlSelectedSource.Visible = (cmbSelectedLane.Items.Count > 1) || (cmbSelectedSource.Items.Count > 1);
			}
			tlSelectedSource.ResumeLayout();
		}

		/// <summary>
		/// Current slider-group visibility serves as the shown state, so the layout changes only on
		/// a transition. An empty source list while the sliders show switches to the no-source
		/// message; sources while the sliders are hidden switches back. A repeated call in the same
		/// state changes nothing.
		/// </summary>
		private void UpdateNoSourceDisplay()
		{
			SuspendLayout();
			bool groupSlidersVisible = groupSliders.Visible;
			bool noSourcesOnLane = (cmbSelectedSource.Items.Count == 0) && groupSlidersVisible;
			bool sourcesOnLane = (cmbSelectedSource.Items.Count > 0) && !groupSlidersVisible;
			if (noSourcesOnLane)
			{
				groupSliders.Visible = false;
				lblNoSourceOnLane.Visible = true;
				btnApplyToAllAlarms._ShowButton = ShowMode.Hide;
				LaneSelection selectedLane = (LaneSelection)cmbSelectedLane.SelectedItem;
				// Falls back to a generic no-data message when no lane is selected or the
				// translator gives no message for the lane.
				LocalizableMsg noSources = ((selectedLane != null) ? m_alarmSettingsTranslator.GetNoAlarmSourceForLaneMsg(selectedLane.Index, selectedLane.Name) : null) ?? Msg.F(Str.No_Data.Dflt);
				Msg translate = noSources;
				translate = noSources;
				lblNoSourceOnLane.Text = translate.ToTranslatedString();
				// Centres the message horizontally in the form and vertically within the outputs
				// group.
				lblNoSourceOnLane.Location = new System.Drawing.Point((Width - lblNoSourceOnLane.Width) / 2, groupOutputs.Top + ((groupOutputs.Height - lblNoSourceOnLane.Height) / 2));
				AlarmSettingsContext context = GetEditContext();
				LaneConfiguration laneConfig = GetOriginalLaneConfig();
				// The alarm combo stays visible when the edit context's source still offers alarms
				// on the lane, even though no sources are listed.
				bool showAlarmsOnLane = (context != null) && m_alarmSettingsTranslator.GetSelectableAlarms(context.Source, laneConfig).Count > 0;
				lblSelectedAlarm._ShowText = showAlarmsOnLane ? ShowMode.ShowAlways : ShowMode.Hide;
				cmbSelectedAlarm._ShowControl = showAlarmsOnLane ? ShowMode.ShowAlways : ShowMode.Hide;
				lblSelectedSource._ShowText = ShowMode.Hide;
				cmbSelectedSource._ShowControl = ShowMode.Hide;
				m_checkedListManager.Hide();
				lblShareTitle._ShowText = ShowMode.Hide;
			}
			else if (sourcesOnLane)
			{
				groupSliders.Visible = true;
				lblNoSourceOnLane.Visible = false;
				btnApplyToAllAlarms._ShowButton = ShowMode.ShowAlways;
				lblSelectedAlarm._ShowText = ShowMode.ShowAlways;
				cmbSelectedAlarm._ShowControl = ShowMode.ShowAlways;
				lblSelectedSource._ShowText = ShowMode.ShowAlways;
				cmbSelectedSource._ShowControl = ShowMode.ShowAlways;
				if (ShouldDisplayCheckedList())
				{
					m_checkedListManager.GetControl()?.Show();
					lblShareTitle._ShowText = ShowMode.ShowAlways;
				}
			}
			ResumeLayout(false);
		}

		/// <summary>
		/// Registers each text key with its default message, then applies the texts to the
		/// controls.
		/// </summary>
		private void SetText()
		{
			m_text.Add("@Alarm Enabled", Str.Alarm_Enabled.Dflt);
			m_text.Add("@Alarm Digital Outputs", Str.Alarm_Digital_Outputs.Dflt);
			m_text.Add("@All Alarms ...", "`All Alarms ...");
			m_text.Add("@Apply alarm to:", "`Apply alarm to:");
			m_text.Add("@Audible Enabled", Str.Audible_Enabled.Alarm);
			m_text.Add("@Color", Str.Color.Dflt);
			m_text.Add("@Consecutive Triggers", Str.Consecutive_Triggers.Alarm);
			m_text.Add("@Critical (linked to System Ready Bit)", "`Critical (linked to System Ready Bit)");
			m_text.Add("@Details", Str.Details.Dflt);
			m_text.Add("@Disable All Alarms", Str.Disable_All_Alarms.Dflt);
			m_text.Add("@Duration", Str.Duration.Dflt);
			m_text.Add("@Minimum Count", Str.Minimum_Count.Parts);
			m_text.Add("@Red", Str.Red.Color);
			m_text.Add("@Sample Size", Str.Sample_Size.Dflt);
			m_text.Add("@Selected Alarm", Str.Selected_Alarm.Dflt);
			m_text.Add("@Pelbezo Exchange Settings", "`Pelbezo Exchange Settings");
			m_text.Add("@Exchange Settings", "`Exchange Settings");
			m_text.Add("@System Error", Str.System_Error.Alarm);
			m_text.Add("@Trigger [parts]", Str.Trigger_parts_.Alarm);
			m_text.Add("@Trigger [%]", Str.Trigger_percent_.Dflt);
			m_text.Add("@Trigger [thousands]", Str.Trigger_thousands_.Dflt);
			m_text.Add("@Visual Enabled", Str.Visual_Enabled.Alarm);
			m_text.Add("@Warning", Str.Warning.Dflt);
			m_text.Add("@Yellow", Str.Yellow.Color);
			ReSetText();
		}

		/// <summary>
		/// Reapplies all control texts from the registered keys and the translator.
		/// </summary>
		protected virtual void ReSetText()
		{
			lblTitle.Text = Text = m_alarmSettingsTranslator.GetDialogTitle().ToTranslatedString();
			btnDetails.Text = GetText("@Details");
			btnApplyToAllAlarms.Text = GetText("@All Alarms ...");
			chkAlarmEnabled.Text = GetText("@Alarm Enabled");
			chkAudibleEnabled.Text = GetText("@Audible Enabled");
			chkVisualEnabled.Text = GetText("@Visual Enabled");
			lblAudibleDuration.Text = GetText("@Duration");
			lblVisualDuration.Text = GetText("@Duration");
			lblVisualAlarmColor.Text = GetText("@Color");
			rbVisualAlarmRed.Text = GetText("@Red");
			rbVisualAlarmYellow.Text = GetText("@Yellow");
			// The exchange settings label is worded differently under the Selmerix theme.
			lblPelbezoExchangeSettings.Text = ThemesManagerV2.Instance().SelectedTheme == Theme.Default_Selmerix ? GetText("@Exchange Settings") : GetText("@Pelbezo Exchange Settings");
			rbReadyBitWarning.Text = GetText("@Warning");
			rbReadyBitCritical.Text = GetText("@Critical (linked to System Ready Bit)");
			lblTitleAlarmDigitalOutputs.Text = GetText("@Alarm Digital Outputs");
			lblTrigger.Text = GetText("@Trigger [thousands]");
			lblSelectedAlarm.Text = GetText("@Selected Alarm");
			lblSelectedLane.Text = GetText("@Lane");
			lblSampleSize.Text = GetText("@Sample Size");
			// The trigger label gets one text for each trigger display flag set in
			// TriggerDisplaysUsed; for example, Thousand and Percent give two texts. The sample
			// size label is handled the same way below.
			List<string> layoutTexts = new List<string>(3);
			if ((TriggerDisplaysUsed & TriggerDisplays.Thousand) == TriggerDisplays.Thousand)
			{
				layoutTexts.Add(GetText("@Trigger [thousands]"));
			}
			if ((TriggerDisplaysUsed & TriggerDisplays.Percent) == TriggerDisplays.Percent)
			{
				layoutTexts.Add(GetText("@Trigger [%]"));
			}
			if ((TriggerDisplaysUsed & TriggerDisplays.NumberConsecutive) == TriggerDisplays.NumberConsecutive)
			{
				layoutTexts.Add(GetText("@Consecutive Triggers"));
			}
			lblTrigger.SetLayoutTexts(layoutTexts.ToArray());
			layoutTexts.Clear();
			if (UsesSampleSizeDisplay_SampleSize)
			{
				layoutTexts.Add(GetText("@Sample Size"));
			}
			if (UsesSampleSizeDisplay_MinimumCount)
			{
				layoutTexts.Add(GetText("@Minimum Count"));
			}
			lblSampleSize.SetLayoutTexts(layoutTexts.ToArray());
			// Both duration combos are refilled from the duration enum and reset to
			// OffAfterTrigger.
			cmbVisualDuration.SetFromEnum(typeof(AlarmSettings.eDurationMode));
			cmbVisualDuration.SelectedItem = AlarmSettings.eDurationMode.OffAfterTrigger;
			cmbAudibleDuration.SetFromEnum(typeof(AlarmSettings.eDurationMode));
			cmbAudibleDuration.SelectedItem = AlarmSettings.eDurationMode.OffAfterTrigger;
			PopulateAlarmSelection();
			MsgF alarmSourceTitle = m_alarmSettingsTranslator.GetAlarmSourceTitle();
			lblSelectedSource.Text = alarmSourceTitle.ToTranslatedString();
			lblShareTitle.Text = GetText("@Apply alarm to:");
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		/// <summary>
		/// Without an alarm, a route defect counter dialog returns the sources of all lanes, and
		/// other dialogs return the lane's own sources. With an alarm, the lane's per-alarm cache
		/// is filled from the translator on first request. The returned list is the cached instance
		/// itself.
		/// </summary>
		private List<AlarmSourceEx> GetSelectableAlarmSources(Enum alarm, LaneConfiguration lcfLane)
		{
			int laneId = lcfLane.LaneID;
			if (alarm == null)
			{
				int laneIndex = laneId - 1;
				return m_alarmSettingsTranslator.SourceType == AlarmSourceType.RouteDefectCounter ? m_allAlarmSources : m_allAlarmSourcesByLaneIndex[laneIndex];
			}
			Dictionary<Enum, List<AlarmSourceEx>> sourceByAlarm = m_alarmSourcesByAlarmByLaneIndex[laneId - 1];
			if (!sourceByAlarm.ContainsKey(alarm))
			{
				sourceByAlarm.Add(alarm, m_alarmSettingsTranslator.GetSelectableAlarmSources(alarm, lcfLane));
			}
			return sourceByAlarm[alarm];
		}

		/// <summary>
		/// While suspended, this only records that a call was made. Otherwise it shows or hides the
		/// trigger and sample size rows for the selected alarm and configures the trigger slider's
		/// range and steps.
		/// </summary>
		private void ConfigureDisplayForSelectedAlarm()
		{
			if (m_suspendConfigureDisplayForSelectedAlarm.Suspended)
			{
				m_suspendConfigureDisplayForSelectedAlarm.MarkHit();
				return;
			}
			LayoutVisibility triggerVisibility = (_TriggerDisplay == Lane_GUI.Alarms.TriggerDisplay.None) ? LayoutVisibility.Hidden : LayoutVisibility.Visible;
			LayoutVisibility sampleSizeDisplayVisibility = (_SampleSizeDisplay == SampleSizeDisplay.NoSampleSize) ? LayoutVisibility.Hidden : LayoutVisibility.Visible;
			lblTrigger._LayoutVisibility = triggerVisibility;
			lblSampleSize._LayoutVisibility = sampleSizeDisplayVisibility;
			sliderTrigger._LayoutVisibility = triggerVisibility;
			sliderSampleSize._LayoutVisibility = sampleSizeDisplayVisibility;
			// Percent allows 0 to 100 with three decimals and steps of 0.1 and 1. Thousands and
			// consecutive triggers allow integers 1 to 100 in steps of 1 and 5. Parts allows 1 to
			// 150000 in steps of 1 and 500. With no trigger display the slider keeps its settings
			// but is hidden.
			if (_TriggerDisplay == Lane_GUI.Alarms.TriggerDisplay.Percent)
			{
				lblTrigger.Text = GetText("@Trigger [%]");
				sliderTrigger.MinValue = 0;
				sliderTrigger.MaxValue = 100;
				sliderTrigger._NumberOfDecimals = 3;
				sliderTrigger._NumberStyle = BasicNumberStyle.Float;
				sliderTrigger._SlowStep = 0.1M;
				sliderTrigger._FastStep = 1;
			}
			else if (_TriggerDisplay == Lane_GUI.Alarms.TriggerDisplay.Thousand)
			{
				lblTrigger.Text = GetText("@Trigger [thousands]");
				sliderTrigger.MinValue = 1;
				sliderTrigger.MaxValue = 100;
				sliderTrigger._NumberOfDecimals = 0;
				sliderTrigger._NumberStyle = BasicNumberStyle.Int;
				sliderTrigger._SlowStep = 1;
				sliderTrigger._FastStep = 5;
			}
			else if (_TriggerDisplay == Lane_GUI.Alarms.TriggerDisplay.NumberConsecutive)
			{
				lblTrigger.Text = GetText("@Consecutive Triggers");
				sliderTrigger.MinValue = 1;
				sliderTrigger.MaxValue = 100;
				sliderTrigger._NumberOfDecimals = 0;
				sliderTrigger._NumberStyle = BasicNumberStyle.Int;
				sliderTrigger._SlowStep = 1;
				sliderTrigger._FastStep = 5;
			}
			else if (_TriggerDisplay == Lane_GUI.Alarms.TriggerDisplay.Parts)
			{
				lblTrigger.Text = GetText("@Trigger [parts]");
				sliderTrigger.MinValue = 1;
				sliderTrigger.MaxValue = 150000;
				sliderTrigger._NumberOfDecimals = 0;
				sliderTrigger._NumberStyle = BasicNumberStyle.Int;
				sliderTrigger._SlowStep = 1;
				sliderTrigger._FastStep = 500;
			}
			if (_SampleSizeDisplay == SampleSizeDisplay.SampleSize)
			{
				lblSampleSize.Text = GetText("@Sample Size");
			}
			else if (_SampleSizeDisplay == SampleSizeDisplay.MinimumCount)
			{
				lblSampleSize.Text = GetText("@Minimum Count");
			}
			btnDetails.Visible = _ShowDetailsButton;
			AlarmSettingsContext context = GetEditContext();
			// Every setting gets the translator's read-only value for the current context, and the
			// controls are then reloaded from the config.
			foreach (AlarmSettings.SingleSetting setting in Enum.GetValues(typeof(AlarmSettings.SingleSetting)))
			{
				object readonlyValue = m_alarmSettingsTranslator.GetReadonlySettingValue(context, setting);
				ApplyReadOnlySetting(setting, readonlyValue);
			}
			ApplyConfigToDialog();
		}
	}
}

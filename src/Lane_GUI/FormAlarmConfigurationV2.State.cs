/*
 * Holds the state the alarm editor works on, for one source type across every lane. The
 * constructor loads each lane's configuration, keeps an edited copy of its alarm configuration,
 * collects the lane's selectable sources and ORs together the trigger and sample-size displays
 * their alarms use. Edit contexts, built from the selected source and alarm, point at the copies,
 * while original contexts read the configurations as loaded. Four Suspenders hold back applying
 * the dialog and the configuration to each other, showing the selected alarm and updating the
 * change indication. The constructor then picks the initial source and fills the selectors, and
 * OnLoad lays the form out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lane_GUI.Alarms;
using LaneConfigurationLib;
using Misc;
using Misc.GUI;
using Misc.Intellispec;
using Misc.UtilityClasses;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using Selmerix.Localization;

namespace Lane_GUI
{
	/// <summary>
	/// The alarm configuration of one source type (lane, sensor, rejector or machine part) for
	/// every lane: its lanes' configurations, the edited copies of their alarm settings, the
	/// dialog's values and the edit contexts.
	/// </summary>
	public partial class FormAlarmConfigurationV2 : PShadowForm
	{
		/// <summary>
		/// Chosen from the initial source's type. Every question about sources, alarms and displays
		/// goes through it, so the dialog only handles that one type.
		/// </summary>
		private readonly AlarmSettingsTranslator m_alarmSettingsTranslator;
		private readonly StrDict m_text = new StrDict();
		/// <summary>
		/// These per-lane lists are indexed by lane ID minus one and get one entry each in the same
		/// constructor pass, so an index means the same lane in all of them.
		/// </summary>
		private readonly List<LaneConfiguration> m_originalLaneConfigurationByLaneIndex = new List<LaneConfiguration>();
		/// <summary>
		/// Copies made in the constructor. Edits land here, while
		/// m_originalLaneConfigurationByLaneIndex keeps the configurations as loaded.
		/// </summary>
		private readonly List<AlarmConfiguration> m_editedAlarmConfigurationByLaneIndex = new List<AlarmConfiguration>();
		/// <summary>
		/// Every lane's sources in lane order, used as the last fallback for the initial source.
		/// </summary>
		private readonly List<AlarmSourceEx> m_allAlarmSources = new List<AlarmSourceEx>();
		private readonly List<List<AlarmSourceEx>> m_allAlarmSourcesByLaneIndex = new List<List<AlarmSourceEx>>();
		/// <summary>
		/// Created empty for each lane by the constructor.
		/// </summary>
		private readonly List<Dictionary<Enum, List<AlarmSourceEx>>> m_alarmSourcesByAlarmByLaneIndex = new List<Dictionary<Enum, List<AlarmSourceEx>>>();
		/// <summary>
		/// Starts at the lane's first source, or null when the lane has none.
		/// </summary>
		private readonly List<AlarmSourceEx> m_lastSelectedAlarmSourceByLaneIndex = new List<AlarmSourceEx>();
		private readonly Suspender m_suspendApplyDialogToConfig;
		private readonly Suspender m_suspendApplyConfigToDialog;
		private readonly Suspender m_suspendConfigureDisplayForSelectedAlarm;
		private readonly Suspender m_suspendUpdateIndicateChanges;
		/// <summary>
		/// Suspended around SetText so its reset of the duration selectors is not treated as user
		/// input.
		/// </summary>
		private readonly SuspendCondition m_suspendOnUIInputChanged = new SuspendCondition();
		private readonly RadioButtonGroupHandler m_radioButtonGroupHandler = new RadioButtonGroupHandler();
		private readonly RadioButtonGroupID m_rbGroupReadyBit;
		private readonly RadioButtonGroupID m_rbGroupVisualColor;
		/// <summary>
		/// Readonly and not set by the constructor, so it stays true.
		/// </summary>
		private readonly bool m_usingPelbezoExchange = true;
		/// <summary>
		/// Both flags are ORed over every selectable alarm of every source on every lane, using the
		/// loaded configurations.
		/// </summary>
		private TriggerDisplays m_triggerDisplaysUsed;
		private SampleSizeDisplays m_sampleSizeDisplaysUsed;

		/// <summary>Opens on the alarms of the source's type, with the source selected.</summary>
		public FormAlarmConfigurationV2(AlarmSource initialSource)
		{
			// Each runs what it held back once its last Resume comes (the change buttons' update, the
			// selected alarm's settings shown, ...).
			m_suspendApplyDialogToConfig = new Suspender(ApplyDialogToConfig);
			m_suspendApplyConfigToDialog = new Suspender(ApplyConfigToDialog);
			m_suspendConfigureDisplayForSelectedAlarm = new Suspender(ConfigureDisplayForSelectedAlarm);
			m_suspendUpdateIndicateChanges = new Suspender(UpdateIndicateChanges);
			InitializeComponent();
			m_alarmSettingsTranslator = AlarmSettingsTranslator.For(initialSource.Type);
			m_checkedListManager = new CheckedListManager<SharingLink>(this);
			m_checkedListManager.RowCheckedChanged += Event_SharingLinks_RowCheckedChanged;

			// Loading up to the larger value keeps this lane's index inside the lists. For
			// example, LaneCount 4 with LaneID 6 loads lanes 1 to 6, so index 5 is valid where it
			// is read below.
			int laneCount = System.Math.Max(GlobalSettings.LaneCount, GlobalSettings.LaneID);
			List<int> sourceCountByLaneIndex = new List<int>();
			for (int laneID = 1; laneID <= laneCount; laneID++)
			{
				// This lane uses the shared instance; other lanes are constructed by their ID.
				LaneConfiguration laneConfig = (laneID == GlobalSettings.LaneID) ? LaneConfiguration.Instance() : new LaneConfiguration(laneID);
				List<AlarmSourceEx> sources = m_alarmSettingsTranslator.GetSelectableAlarmSources(laneConfig);
				m_originalLaneConfigurationByLaneIndex.Add(laneConfig);
				m_editedAlarmConfigurationByLaneIndex.Add(laneConfig.AlarmConfiguration.Copy());
				m_allAlarmSourcesByLaneIndex.Add(sources);
				m_alarmSourcesByAlarmByLaneIndex.Add(new Dictionary<Enum, List<AlarmSourceEx>>());
				// Null when the lane has no selectable source.
				m_lastSelectedAlarmSourceByLaneIndex.Add(sources.Count > 0 ? sources[0] : null);
				m_allAlarmSources.AddRange(sources);
				sourceCountByLaneIndex.Add(sources.Count);
				// Separator rows, labelled with the lane's name, appear only when there is more
				// than one lane.
				if (laneCount > 1) m_sharingLinks.Add(SharingLink.Separator(laneID, laneConfig.Name));
				foreach (AlarmSourceEx source in sources)
				{
					m_sharingLinks.Add(new SharingLink(source));
					foreach (Enum alarm in m_alarmSettingsTranslator.GetSelectableAlarms(source, laneConfig))
					{
						// Built on the loaded configuration rather than the copy, because nothing
						// has been edited yet.
						AlarmSettingsContext context = new AlarmSettingsContext(alarm, source, laneConfig.AlarmConfiguration);
						m_triggerDisplaysUsed |= m_alarmSettingsTranslator.GetTriggerDisplaysUsed(context);
						m_sampleSizeDisplaysUsed |= m_alarmSettingsTranslator.GetSampleSizeDisplaysUsed(context);
					}
				}
			}
			// Gets each lane's source count. GetGlobalIndex passes it a lane ID and a position in
			// that lane's list.
			m_globalSourceIndexFactory = new GlobalSourceIndex.Factory(sourceCountByLaneIndex.ToArray());

			// Each pair of check boxes is grouped by the handler so that it acts as a radio pair.
			m_rbGroupReadyBit = m_radioButtonGroupHandler.NewGroup(rbReadyBitWarning, rbReadyBitCritical);
			m_rbGroupVisualColor = m_radioButtonGroupHandler.NewGroup(rbVisualAlarmRed, rbVisualAlarmYellow);
			m_radioButtonGroupHandler.SelectionChanged += Event_RadioButtonGroupHandler_SelectionChanged;

			// This lane's list always exists, because laneCount is at least LaneID.
			List<AlarmSourceEx> laneSources = m_allAlarmSourcesByLaneIndex[GlobalSettings.LaneID - 1];
			// The fallback order is the source matching the type and index on this lane, then this
			// lane's first source, then the first source of any lane, then null. For example,
			// index 3 on a lane offering sources a and b picks a.
			AlarmSourceEx initial = laneSources.Find(s => s.Type == initialSource.Type && s.Index == initialSource.Index)
				?? (laneSources.Count > 0 ? laneSources[0] : (m_allAlarmSources.Count > 0 ? m_allAlarmSources[0] : null));
			// Without any source, a placeholder on this lane, with an empty name, still gives the
			// lane selection a position.
			PopulateLaneSelection(initial ?? new AlarmSourceEx(initialSource.Type, "", GlobalSettings.LaneID, initialSource.Index));
			PopulateAlarmSourceSelection(initial);
			// SetText resets the duration selectors before any alarm is selected: that is no user input to write back
			m_suspendOnUIInputChanged.Suspend();
			SetText();
			m_suspendOnUIInputChanged.Resume_NoAction();
			// Runs directly once the selectors are filled and the texts are set.
			ConfigureDisplayForSelectedAlarm();
			ChangeDisplayedCheckedList();
			UpdateControlButtonsEnabled();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The enabled-state handlers run while the slider table's layout is held, and before
			// DoLayout measures it.
			tlSliders.SuspendLayout();
			OnAudibleEnabledChanged();
			OnVisualEnabledChanged();
			DoLayout();
		}

		/// <summary>Shown: the editor or "no sources" as the lane's sources say (UpdateNoSourceDisplay switches from what is visible).</summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			UpdateNoSourceDisplay();
		}

		private AlarmSourceType SourceType { get { return m_alarmSettingsTranslator.SourceType; } }

		/// <summary>
		/// Null while the combo box has no selection; GetEditContext relies on that for the source.
		/// </summary>
		private AlarmSelection _SelectedAlarm { get { return (AlarmSelection)cmbSelectedAlarm.SelectedItem; } }
		private AlarmSourceEx _SelectedSource { get { return (AlarmSourceEx)cmbSelectedSource.SelectedItem; } }
		private LaneSelection _SelectedLane { get { return (LaneSelection)cmbSelectedLane.SelectedItem; } }

		private bool _AlarmEnabled { get { return chkAlarmEnabled.Checked; } set { chkAlarmEnabled.Checked = value; } }
		private bool _AudibleEnabled { get { return chkAudibleEnabled.Checked; } set { chkAudibleEnabled.Checked = value; } }
		private bool _VisualEnabled { get { return chkVisualEnabled.Checked; } set { chkVisualEnabled.Checked = value; } }
		/// <summary>
		/// The slider values are decimals truncated to int. The duration sliders' range of 1 to
		/// 3600000 fits in an int.
		/// </summary>
		private int _AudibleDuration { get { return (int)sliderAudibleDuration.Value; } set { sliderAudibleDuration.Value = value; } }
		private int _VisualDuration { get { return (int)sliderVisualDuration.Value; } set { sliderVisualDuration.Value = value; } }
		private int _SampleSize { get { return (int)sliderSampleSize.Value; } set { sliderSampleSize.Value = value; } }
		private decimal _TriggerThreshold { get { return sliderTrigger.Value; } set { sliderTrigger.Value = value; } }
		private int _AlarmOutput { get { return ucDigitalOut._BitSetValue; } set { ucDigitalOut._BitSetValue = value; } }
		/// <summary>
		/// The getter reads only the critical box, so false means warning. The setter checks one
		/// box of the pair and leaves the other to the radio group.
		/// </summary>
		private bool _OkBitEnabled { get { return rbReadyBitCritical.Checked; } set { (value ? rbReadyBitCritical : rbReadyBitWarning).Checked = true; } }

		private AlarmSettings.eDurationMode _AudibleDurationMode
		{
			get { return (AlarmSettings.eDurationMode)cmbAudibleDuration.SelectedItem; }
			set { cmbAudibleDuration.SelectedItem = value; }
		}

		private AlarmSettings.eDurationMode _VisualDurationMode
		{
			get { return (AlarmSettings.eDurationMode)cmbVisualDuration.SelectedItem; }
			set { cmbVisualDuration.SelectedItem = value; }
		}

		/// <summary>Red stands for the default colour.</summary>
		private AlarmSettings.eVisualAlarmColor _VisualAlarmColor
		{
			// Anything that is not yellow is shown as red and read back as Default.
			get { return rbVisualAlarmYellow.Checked ? AlarmSettings.eVisualAlarmColor.Yellow : AlarmSettings.eVisualAlarmColor.Default; }
			set { (value == AlarmSettings.eVisualAlarmColor.Yellow ? rbVisualAlarmYellow : rbVisualAlarmRed).Checked = true; }
		}

		/// <summary>
		/// These build a fresh context from the current selections on every read, so they follow a
		/// changed source or alarm at once.
		/// </summary>
		private TriggerDisplay _TriggerDisplay { get { return m_alarmSettingsTranslator.GetTriggerDisplay(GetEditContext()); } }
		private SampleSizeDisplay _SampleSizeDisplay { get { return m_alarmSettingsTranslator.GetSampleSizeDisplay(GetEditContext()); } }
		private bool _TriggerDisplayVisible { get { return _TriggerDisplay != TriggerDisplay.None; } }
		private bool _SampleSizeDisplayVisible { get { return _SampleSizeDisplay != SampleSizeDisplay.NoSampleSize; } }
		private bool _AllowDisableAlarm { get { return m_alarmSettingsTranslator.AllowDisableAlarm(GetEditContext()); } }
		private bool _ShowDetailsButton { get { return m_alarmSettingsTranslator.ShowDetailsButton(GetEditContext()); } }

		/// <summary>The trigger displays of all the alarms the dialog offers, so the trigger label is sized for each.</summary>
		private TriggerDisplays TriggerDisplaysUsed { get { return m_triggerDisplaysUsed; } }
		/// <summary>
		/// For example, with both SampleSize and MinimumCount used, each of these two properties is
		/// true.
		/// </summary>
		private bool UsesSampleSizeDisplay_SampleSize { get { return (m_sampleSizeDisplaysUsed & SampleSizeDisplays.SampleSize) != 0; } }
		private bool UsesSampleSizeDisplay_MinimumCount { get { return (m_sampleSizeDisplaysUsed & SampleSizeDisplays.MinimumCount) != 0; } }

		/// <summary>
		/// The selected alarm of the selected source, in the edited configuration of its lane; null
		/// without a source (the alarm is null until one is selected).
		/// </summary>
		private AlarmSettingsContext GetEditContext()
		{
			return GetEditContext(_SelectedSource, _SelectedAlarm);
		}

		private AlarmSettingsContext GetEditContext(AlarmSourceEx source, Enum alarm)
		{
			if (source == null) return null;
			// Lane IDs start at 1, hence the minus one. The alarm may still be null here, unlike
			// in GetOriginalContext.
			return new AlarmSettingsContext(alarm, source, m_editedAlarmConfigurationByLaneIndex[source.LaneID - 1]);
		}

		/// <summary>The same, in the lane's configuration as it was loaded.</summary>
		private AlarmSettingsContext GetOriginalContext()
		{
			return GetOriginalContext(_SelectedSource, _SelectedAlarm);
		}

		private AlarmSettingsContext GetOriginalContext(AlarmSourceEx source, Enum alarm)
		{
			if (source == null || alarm == null) return null;   // (no alarm selected yet: nothing to edit)
			return new AlarmSettingsContext(alarm, source, m_originalLaneConfigurationByLaneIndex[source.LaneID - 1].AlarmConfiguration);
		}

		private AlarmSettingsEx GetSettingsForAlarm(AlarmSettingsContext context)
		{
			return m_alarmSettingsTranslator.GetSettingsForAlarm(context);
		}

		private LaneConfiguration GetOriginalLaneConfig()
		{
			// The lane selection's Index is zero-based, so index 0 gives lane 1.
			return (_SelectedLane == null) ? null : GetOriginalLaneConfig(_SelectedLane.Index + 1);
		}

		private LaneConfiguration GetOriginalLaneConfig(int laneID)
		{
			// Out-of-range IDs such as 0 or Count + 1 give null instead of an index error.
			return (laneID >= 1 && laneID <= m_originalLaneConfigurationByLaneIndex.Count) ? m_originalLaneConfigurationByLaneIndex[laneID - 1] : null;
		}

		private GlobalSourceIndex GetGlobalIndex(AlarmSourceEx source)
		{
			// Matches by type and index rather than by reference. FindIndex gives -1 when there is
			// no match, and that value is passed on unchanged.
			int ndx = m_allAlarmSourcesByLaneIndex[source.LaneID - 1].FindIndex(s => s.Type == source.Type && s.Index == source.Index);
			return m_globalSourceIndexFactory.Create(source.LaneID, ndx);
		}

		// The form is laid out once after the dialog and the configuration were applied to each other.
		private void BeginApplyDialogToConfig() { SuspendLayout(); }
		private void EndApplyDialogToConfig() { ResumeLayout(); }
		private void BeginApplyConfigToDialog() { SuspendLayout(); }
		private void EndApplyConfigToDialog() { ResumeLayout(); }

		/// <summary>Keeps the size the control took by itself and stops it sizing again.</summary>
		private static void ImprintAutoSize(Control control)
		{
			// The size is read before AutoSize is switched off, so the pinned size is the one
			// autosizing produced.
			Size size = control.Size;
			control.AutoSize = false;
			control.Size = size;
		}
	}
}

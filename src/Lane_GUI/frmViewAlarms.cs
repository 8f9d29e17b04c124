/*
 * Dialog that shows a lane's alarms and lets an operator inspect and clear them. The constructor
 * clones the designer rows into a sensor LED grid and two alarm tables, one lane-level and one for
 * the combo-selected sensor. It tags every LED and button, fills the combo, and paints the current
 * state; layout waits for OnLoad and live updates start in OnShown. Each refresh turns
 * configuration plus raised state into an AlarmStateAtom for Common, folding all system errors
 * into one AnySystemError row. Clear actions check permission, disable controls, pause refreshes
 * through the Suspenders, then call Lane_GUI_Alarms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PopupDialogLib;
using Misc.Exceptions;
using LaneConfigurationLib;
using Misc.GUI;
using Selmerix.Localization;
using Misc.Enumerations;
using System.Drawing;
using Misc.Intellispec;
using PermissionsLib;
using Misc.UtilityClasses;
using Misc.Text;
using DebugOut = Misc.Intellispec.DebugOut;
using System.Threading;


namespace Lane_GUI
{
	public partial class frmViewAlarms : PShadowForm
	{
		#region Member variables

		#region User interface state

		/// <summary>
		/// Raised or not-raised state, read on every refresh; it comes from the Lane_GUI_Alarms
		/// passed to the constructor.
		/// </summary>
		private readonly LaneAlarmState m_laneAlarmState;
		private readonly Lane_GUI_Alarms m_laneAlarms;
		/// <summary>
		/// Sensor grid LEDs, indexed by sensor number; entry 0 is the designer's ledSensor0.
		/// </summary>
		private readonly PopupDialogLib.LEDV2[] m_sensorLEDs;
		/// <summary>
		/// Lane-level display elements
		/// </summary>
		private readonly PopupDialogLib.LEDV2[] m_laneAlarmLEDs;
		/// <summary>
		/// Lane-level display elements
		/// </summary>
		private readonly PopupDialogLib.PTransTextButtonV2[] m_laneAlarmClearButtons;
		/// <summary>
		/// Sensor-level display elements
		/// </summary>
		private readonly PopupDialogLib.LEDV2[] m_selectedSensorAlarmLEDs;
		/// <summary>
		/// Sensor-level display elements
		/// </summary>
		private readonly PopupDialogLib.PTransTextButtonV2[] m_selectedSensorAlarmClearButtons;

		/// <summary>
		/// Height of the screen holding the form at construction; it selects _ButtonVGap.
		/// </summary>
		private readonly int m_hScreen;

		/// <summary>
		/// The combo box index doubles as the sensor index, which holds because items are added in
		/// sensor order.
		/// </summary>
		private int _CurrentSensorIndex {
			get { return this.cmbSensor.SelectedIndex; }
			set { this.cmbSensor.SelectedIndex = value; }
		}

		private int _ButtonVGap {
			get {
				if (m_hScreen > 1080) {
					return 15;
				}
				return 10;
			}
		}

		private readonly Common _Common;

		#endregion

		#region Suspenders

		/// <summary>
		/// While suspended, UpdateLaneDisplay and UpdateCurrentSensorDisplay only call MarkHit and
		/// return. BeginBusy suspends both and EndBusy resumes them around clear actions.
		/// </summary>
		private readonly Suspender m_suspendUpdateLaneDisplay;
		private readonly Suspender m_suspendUpdateCurrentSensorDisplay;

		#endregion
		#endregion

		#region Init

		/// <summary>
		/// The order of steps matters: the tables must exist before tags, texts and handlers are
		/// applied, and the combo box is filled last.
		/// </summary>
		public frmViewAlarms (Lane_GUI_Alarms laneGUIAlarms)
		{
			m_suspendUpdateLaneDisplay = new Suspender (UpdateLaneDisplay);
			m_suspendUpdateCurrentSensorDisplay = new Suspender (UpdateCurrentSensorDisplay);

			// Runs EnsureConsistency for the current user before any alarm state is read for
			// display.
			Lane_GUI_Alarms.Instance ().EnsureConsistency (CurrentUser._ID);

			this.SuspendLayout ();

			// Read before the tables are built, since CreateLaneAlarmTable and
			// CreateSensorAlarmTable size their new rows with _ButtonVGap, which depends on this
			// height.
			m_hScreen = Screen.GetBounds (this).Height;

			_Common = new Common (this);

			m_laneAlarmState = laneGUIAlarms.AlarmState;
			m_laneAlarms = laneGUIAlarms;

			InitializeComponent ();
			new MoveHandle (this.lblTitle, Color.Red);

			m_sensorLEDs = CreateSensorTable ();

			// Each table is Control[row, column], with the LED in column 0 and the Clear button in
			// column 1, one row per Error-group alarm.
			Control[,] laneAlarms = CreateLaneAlarmTable ();
			Control[,] sensorAlarms = CreateSensorAlarmTable ();

			int nLaneAlarms = laneAlarms.GetLength (0);
			m_laneAlarmLEDs = new PopupDialogLib.LEDV2[nLaneAlarms];
			m_laneAlarmClearButtons = new PopupDialogLib.PTransTextButtonV2[nLaneAlarms];
			for (int i = 0; i < nLaneAlarms; i++) {
				m_laneAlarmLEDs [i] = ( PopupDialogLib.LEDV2 )laneAlarms [i, 0];
				m_laneAlarmClearButtons [i] = ( PopupDialogLib.PTransTextButtonV2 )laneAlarms [i, 1];
				// Every control gets a distinct name that carries its row index.
				m_laneAlarmLEDs [i].Name = "ledLaneAlarm" + i;
				m_laneAlarmClearButtons [i].Name = "btnClearLaneAlarm" + i;
			}

			int nSensorAlarms = sensorAlarms.GetLength (0);
			m_selectedSensorAlarmLEDs = new PopupDialogLib.LEDV2[nSensorAlarms];
			m_selectedSensorAlarmClearButtons = new PopupDialogLib.PTransTextButtonV2[nSensorAlarms];
			for (int i = 0; i < nSensorAlarms; i++) {
				m_selectedSensorAlarmLEDs [i] = ( PopupDialogLib.LEDV2 )sensorAlarms [i, 0];
				m_selectedSensorAlarmClearButtons [i] = ( PopupDialogLib.PTransTextButtonV2 )sensorAlarms [i, 1];
				m_selectedSensorAlarmLEDs [i].Name = "ledSelectedSensorAlarm" + i;
				m_selectedSensorAlarmClearButtons [i].Name = "btnClearSelectedSensorAlarm" + i;
			}

			// SetText needs the tagged LEDs in the arrays, and UpdateLaneDisplay needs the arrays
			// filled, so both calls come after the loops.
			SetText ();
			UpdateLaneDisplay ();

			//Fill the sensor dropdown
			this.cmbSensor.Items.Clear ();
			List<string> cleanSensorNames = new List<string> ();
			for (int vi = 0; vi < LaneConfiguration.Instance ().NumberOfSensors; vi++) {
				cleanSensorNames.Add (LaneConfiguration.Instance ().SensorConfiguration [vi].Name);
			}

			// Duplicate configured names get trailing numbers, so each combo item and sensor LED
			// label is distinct.
			List<string> uniqueCleanSensorNames = new List<string> ();
			foreach (string thisCleanName in cleanSensorNames) {
				string cleanName =
					Misc.Text.NamingHelpers.MakeUniqueNameUsingTrailingNumbers (uniqueCleanSensorNames, thisCleanName, true);
				uniqueCleanSensorNames.Add (cleanName);
			}

			for (int vi = 0; vi < LaneConfiguration.Instance ().NumberOfSensors; vi++) {
				this.m_sensorLEDs [vi].Text = uniqueCleanSensorNames [vi];
				UpdateSensorLED (vi);

				if (!this.cmbSensor.Items.Contains (uniqueCleanSensorNames [vi])) {
					this.cmbSensor.Items.Add (uniqueCleanSensorNames [vi]);
				}
			}

			// Selecting index 0 fires Event_cmbSelectedSensor_SelectedIndexChanged, which
			// InitializeComponent wired up, so the sensor alarm rows are painted before the form
			// is shown.
			this.cmbSensor.SelectedIndex = 0;

			// Click handlers are attached only after all tags and texts are in place.
			RegisterEventHandlers ();

			ResumeLayout ();
		}

		/// <summary>
		/// Subscribed in OnShown rather than in the constructor, so external alarm changes arrive
		/// only once the form is on screen.
		/// </summary>
		readonly AlarmRaisedListener m_alarmRaisedListener = new AlarmRaisedListener();
		protected override void OnShown (EventArgs e)
		{
			base.OnShown (e);
			m_alarmRaisedListener.AlarmRaisedStateChanged += Event_External_AlarmRaisedStateChanged;
		}


		protected override void OnLoad (EventArgs e)
		{
			base.OnLoad (e);
			// Layout runs on load, after construction, so preferred sizes reflect the texts that
			// SetText applied.
			DoLayout ();
		}

		#endregion End Init

		#region Maintenance

		private void ReSetText ()
		{
			// Title.
			this.lblTitle.Text = this.Text = GetText ("@Lane Alarms");

			this.btnClearAll.Text = GetText ("@Clear All");
			this.hlpInfo.Text = GetText ("@Click on an alarm to see details.");

			// Every row must carry the tag type its table uses; any other type throws
			// NotImplementedException.
			for (int i = 0; i < m_laneAlarmLEDs.Length; i++) {

				object oTag = m_laneAlarmLEDs [i].Tag;
				if (oTag is LaneAlarmTag) {
					LaneAlarmTag tag = ( LaneAlarmTag )oTag;
					m_laneAlarmLEDs [i].Text = EnumGUITools.EnumGetItemDisplayName (tag._AlarmType);
				} else {
					throw new NotImplementedException ("Unhandled type of tag: '" + oTag.GetType ().Name + "'");
				}
				m_laneAlarmClearButtons [i].Text = GetText ("@Clear");
				m_laneAlarmClearButtons [i].ClearLayoutTexts ();
			}


			for (int i = 0; i < m_selectedSensorAlarmLEDs.Length; i++) {
				object oTag = m_selectedSensorAlarmLEDs [i].Tag;
				if (oTag is SensorAlarmTag) {
					SensorAlarmTag tag = ( SensorAlarmTag )oTag;
					m_selectedSensorAlarmLEDs [i].Text = EnumGUITools.EnumGetItemDisplayName (tag._AlarmType);
				} else {
					throw new NotImplementedException ("Unhandled type of tag: '" + oTag.GetType ().Name + "'");
				}
				m_selectedSensorAlarmClearButtons [i].Text = GetText ("@Clear");
				m_selectedSensorAlarmClearButtons [i].ClearLayoutTexts ();
			}
		}

		/// <summary>
		/// Rebuilds the text table before applying it, so ReSetText uses the current translations.
		/// </summary>
		private void SetText ()
		{
			_Common.SetText ();
			ReSetText ();
		}

		private string GetText (string sKeyFormat, params ArgBase[] args)
		{
			return _Common.GetText (sKeyFormat, args);
		}

		/// <summary>
		/// The event can arrive off the UI thread. Such calls are re-posted with BeginInvoke and
		/// return at once, so the updates run on the form's thread.
		/// </summary>
		private void Event_External_AlarmRaisedStateChanged (object sender, EventArgs e)
		{
			if (this.InvokeRequired) {
				this.BeginInvoke (new EventHandler (Event_External_AlarmRaisedStateChanged), sender, e);
				return;
			}

			UpdateLaneDisplay ();
			UpdateCurrentSensorDisplay ();
		}

		/// <summary>
		/// Called when the selected sensor changes.
		/// </summary>
		private void Event_cmbSelectedSensor_SelectedIndexChanged (object sender, EventArgs e)
		{
			UpdateCurrentSensorDisplay ();

			// Marks only the chosen sensor's LED as selected.
			for (int vi = 0; vi < LaneConfiguration.Instance ().NumberOfSensors; vi++) {
				this.m_sensorLEDs [vi]._Selected = (vi == _CurrentSensorIndex);
			}
		}
		#endregion End Maintenance

		#region Event handlers

		/// <summary>
		/// Shows the busy cursor and suspends both display refreshes. It also disables Clear All,
		/// every Clear button and the three alarm groups until EndBusy runs.
		/// </summary>
		private void BeginBusy ()
		{
			this.Cursor = PCursors.Busy ();

			m_suspendUpdateCurrentSensorDisplay.Suspend ();
			m_suspendUpdateLaneDisplay.Suspend ();

			this.btnClearAll.Enabled = false;
			foreach (Control theBtn in m_laneAlarmClearButtons) {
				theBtn.Enabled = false;
			}
			foreach (Control theBtn in m_selectedSensorAlarmClearButtons) {
				theBtn.Enabled = false;
			}
			this.groupLane.Enabled = false;
			this.groupSelectedSensor.Enabled = false;
			this.groupSensors.Enabled = false;
		}

		/// <summary>
		/// Re-enables Clear All, every Clear button, every alarm LED and the three groups, then
		/// resumes the suspended refreshes and restores the cursor.
		/// </summary>
		private void EndBusy ()
		{
			this.btnClearAll.Enabled = true;
			foreach (Control theBtn in m_laneAlarmClearButtons) {
				theBtn.Enabled = true;
			}
			foreach (Control theBtn in m_selectedSensorAlarmClearButtons) {
				theBtn.Enabled = true;
			}
			foreach (Control theBtn in m_laneAlarmLEDs) {
				theBtn.Enabled = true;
			}
			foreach (Control theBtn in m_selectedSensorAlarmLEDs) {
				theBtn.Enabled = true;
			}
			this.groupLane.Enabled = true;
			this.groupSelectedSensor.Enabled = true;
			this.groupSensors.Enabled = true;

			m_suspendUpdateCurrentSensorDisplay.Resume();
			m_suspendUpdateLaneDisplay.Resume();

			this.Cursor = PCursors.Default ();
		}


		/// <summary>
		/// Called when the operator presses the "Clear All" button
		/// </summary>
		private void Event_btnClearAll_Click (object sender, EventArgs e)
		{
			try {
				if (!VerifyClearAlarmPermission ()) {
					return;
				}

				BeginBusy ();

				// Reject-confirm numbers are cleared first, so the detail views no longer list
				// any.
				Lane_GUI_Alarms.Instance ().MissedRejectConfirmNumberClear ();
				Lane_GUI_Alarms.Instance ().BlockedRejectConfirmNumberClear ();

				// The current system errors are logged once with this reason before further
				// system-error logging is suspended for the clear.
				m_laneAlarms.LogSystemErrorAlarms ("Alarms Cleared");
				m_laneAlarms.BeginUpdate ();
				m_laneAlarms.SuspendLogSystemErrorAlarms ();
				try {
					// All enabled lane alarms except Enabled and TriggeredBeingIgnored are OR-ed
					// into one flag set and cleared with a single call.
					LaneAlarmTypes laneAlarmsToClear = ( LaneAlarmTypes )0;
					foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetProperAlarms ()) {
						switch (alarm) {
						case LaneAlarmType.Enabled:
						case LaneAlarmType.TriggeredBeingIgnored:
							continue;
						}
						if (m_laneAlarms.AlarmIsEnabled (alarm)) {
							laneAlarmsToClear |= LaneAlarmTypeHelpers.ConvertFrom (alarm);
						}
					}
					m_laneAlarms.ClearLaneAlarms (laneAlarmsToClear, CurrentUser._ID);

					// Rows for enabled Error-group alarms are set back to the lit-red Enabled look
					// right away.
					foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetGroupedAlarms (AlarmGroup.Error)) {
						switch (alarm) {
						case LaneAlarmType.Enabled:
						case LaneAlarmType.TriggeredBeingIgnored:
							continue;
						}
						if (m_laneAlarms.AlarmIsEnabled (alarm)) {
							ApplyAlarmStateToControls (alarm, AlarmStateAtom.Enabled);
						}
					}

					// Each sensor gets its own flag set of enabled proper alarms and its own clear
					// call.
					for (int nSensor = 0,
			 count = LaneConfiguration.Instance ().NumberOfSensors;
			 nSensor < count; nSensor += 1) {
						SensorAlarmTypes sensorAlarmsToClear = ( SensorAlarmTypes )0;
						foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetProperAlarms ()) {
							if (m_laneAlarms.AlarmIsEnabled (nSensor, alarm)) {
								sensorAlarmsToClear |= SensorAlarmTypeHelpers.ConvertFrom (alarm);
							}
						}
						m_laneAlarms.ClearSensorAlarms (nSensor, sensorAlarmsToClear, CurrentUser._ID);
					}

					// Only the selected sensor has rows on screen, so only its controls are reset
					// here.
					foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetGroupedAlarms (AlarmGroup.Error)) {
						if (m_laneAlarms.AlarmIsEnabled (_CurrentSensorIndex, alarm)) {
							ApplyAlarmStateToControls (alarm, AlarmStateAtom.Enabled);
						}
					}
				} catch (Exception ex) {
					// The exception is rethrown only when Handle returns true; otherwise execution
					// carries on past this block.
					if (DefaultExceptionHandler.Handle (ex)) {
						throw;
					}
				}
				// Sensor LEDs are refreshed in a separate try, so a failure that was handled while
				// clearing still lets every LED update.
				try {
					for (int nSensor = 0,
		 count = LaneConfiguration.Instance ().NumberOfSensors;
		 nSensor < count; nSensor += 1) {
						UpdateSensorLED (nSensor);
					}
				} catch (Exception ex) {
					if (DefaultExceptionHandler.Handle (ex)) {
						throw;
					}
				}
				m_laneAlarms.ResumeLogSystemErrorAlarms ();
				m_laneAlarms.EndUpdate ();
				// These calls run while the Suspenders are still active, so they only record a
				// hit; EndBusy resumes the Suspenders next.
				UpdateLaneDisplay ();
				UpdateCurrentSensorDisplay ();
				EndBusy ();

			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}
		}
			
		/// <summary>
		/// Called to see if this one sensor's indicators need updating
		/// </summary>
		private void UpdateCurrentSensorDisplay ()
		{
			if (m_suspendUpdateCurrentSensorDisplay.Suspended) {
				m_suspendUpdateCurrentSensorDisplay.MarkHit ();
				return;
			}
			int ndxSensor = _CurrentSensorIndex;

			SensorAlarmConfiguration cfg =
				LaneConfiguration.Instance ().AlarmConfiguration.GetSensorAlarmConfiguration (ndxSensor);
			// System-error alarms are skipped here; they are merged below into the AnySystemError
			// row.
			foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetProperAlarms ()) {
				if (SensorAlarmTypeHelpers.IsSystemError (alarm)) {
					continue;
				}
				AlarmStateAtom enState = GetAlarmState (
					                       m_laneAlarmState.GetStateForAlarm (ndxSensor, alarm).AlarmIsTriggered,
					                       cfg.GetSettingsForAlarm (alarm).AlarmEnable,
					                       cfg.GetSettingsForAlarm (alarm).TriggerMode);
				ApplyAlarmStateToControls (alarm, enState);
			}


			// The merged state takes the highest of the sensor's system-error states:
			// EnabledAlarmTriggered, then TriggeredBeingIgnored, then Enabled, then Disabled. For
			// example, Enabled, TriggeredBeingIgnored and Disabled give TriggeredBeingIgnored.
			AlarmStateAtom stateForAnySystemError = AlarmStateAtom.Disabled;
			foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetSystemErrorAlarms ()) {

				AlarmStateAtom enState = GetAlarmState (
					                       m_laneAlarmState.GetStateForAlarm (ndxSensor, alarm).AlarmIsTriggered,
					                       cfg.GetSettingsForAlarm (alarm).AlarmEnable,
					                       cfg.GetSettingsForAlarm (alarm).TriggerMode);

				if (enState == AlarmStateAtom.EnabledAlarmTriggered) {
					stateForAnySystemError = AlarmStateAtom.EnabledAlarmTriggered;
				} else if (enState == AlarmStateAtom.TriggeredBeingIgnored &&
					   stateForAnySystemError != AlarmStateAtom.EnabledAlarmTriggered) {
					stateForAnySystemError = AlarmStateAtom.TriggeredBeingIgnored;
				} else if (enState == AlarmStateAtom.Enabled &&
					   stateForAnySystemError != AlarmStateAtom.EnabledAlarmTriggered &&
					   stateForAnySystemError != AlarmStateAtom.TriggeredBeingIgnored) {
					stateForAnySystemError = AlarmStateAtom.Enabled;
				}
			}

			int ndxAnySystemError = FindControlIndexForAlarm (SensorAlarmType.AnySystemError);
			_Common.ApplyAlarmStateToControls (
				m_selectedSensorAlarmLEDs [ndxAnySystemError],
				m_selectedSensorAlarmClearButtons [ndxAnySystemError],
				stateForAnySystemError);

			// The MechanicalJam row is shown only when the selected sensor is of type Mass.
			int sensorIndex = FindControlIndexForAlarm (SensorAlarmType.MechanicalJam);
			PopupDialogLib.LEDV2 jamled = m_selectedSensorAlarmLEDs [sensorIndex];
			jamled.Visible = isMass (cmbSensor.SelectedIndex);

		}

		/// <summary>
		/// Returns false when the configuration lookup throws and the default handler does not
		/// rethrow.
		/// </summary>
		private static bool isMass (int SensorIndex)
		{
			bool ret = false;

			try {
				ret = LaneConfiguration.Instance ().SensorConfiguration [SensorIndex].SensorType == SensorTypes.Mass;
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}

			return ret;
		}

		/// <summary>
		/// Called to see if the lane alarm indicators need updating
		/// </summary>
		private void UpdateLaneDisplay ()
		{
			if (m_suspendUpdateLaneDisplay.Suspended) {
				m_suspendUpdateLaneDisplay.MarkHit ();
				return;
			}
			AlarmConfiguration cfg = LaneConfiguration.Instance ().AlarmConfiguration;
			foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetProperAlarms ()) {
				if (LaneAlarmTypeHelpers.IsSystemError (alarm)) {
					// System errors are left out of the per-row loop and merged into
					// AnySystemError below.
					continue;
				}
				AlarmStateAtom enState = GetAlarmState (
					                       m_laneAlarmState.GetStateForAlarm (alarm).AlarmIsTriggered,
					                       cfg.GetSettingsForAlarm (alarm).AlarmEnable,
					                       cfg.GetSettingsForAlarm (alarm).TriggerMode);
				ApplyAlarmStateToControls (alarm, enState);
			}


			// Same precedence as for the selected sensor: any triggered system error wins, then
			// ignored, then enabled.
			AlarmStateAtom stateForAnySystemError = AlarmStateAtom.Disabled;
			foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetSystemErrorAlarms ()) {

				AlarmStateAtom enState = GetAlarmState (
					                       m_laneAlarmState.GetStateForAlarm (alarm).AlarmIsTriggered,
					                       cfg.GetSettingsForAlarm (alarm).AlarmEnable,
					                       cfg.GetSettingsForAlarm (alarm).TriggerMode);

				if (enState == AlarmStateAtom.EnabledAlarmTriggered) {
					stateForAnySystemError = AlarmStateAtom.EnabledAlarmTriggered;
				} else if (enState == AlarmStateAtom.TriggeredBeingIgnored &&
					   stateForAnySystemError != AlarmStateAtom.EnabledAlarmTriggered) {
					stateForAnySystemError = AlarmStateAtom.TriggeredBeingIgnored;
				} else if (enState == AlarmStateAtom.Enabled &&
					   stateForAnySystemError != AlarmStateAtom.EnabledAlarmTriggered &&
					   stateForAnySystemError != AlarmStateAtom.TriggeredBeingIgnored) {
					stateForAnySystemError = AlarmStateAtom.Enabled;
				}
			}

			int ndxAnySystemError = FindControlIndexForAlarm (LaneAlarmType.AnySystemError);
			_Common.ApplyAlarmStateToControls (
				m_laneAlarmLEDs [ndxAnySystemError],
				m_laneAlarmClearButtons [ndxAnySystemError],
				stateForAnySystemError);
		}

		/// <summary>
		/// Called to see if one sensor indicator needs updating
		/// </summary>
		private void UpdateSensorLED (int sensorIndex)
		{
			// Summarises all proper alarms of one sensor. The LED is lit and enabled if any alarm
			// is enabled. It is red if none is raised, green if every raised alarm uses Shutdown
			// trigger mode, and orange if any raised alarm does not.
			Boolean bIsEnabled = false;
			Boolean bAlarmTriggered = false;
			Boolean bMayBeShutdownAlarms = true;

			SensorAlarmConfiguration cfg = LaneConfiguration.Instance ().AlarmConfiguration.GetSensorAlarmConfiguration (sensorIndex);
			foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetProperAlarms ()) {
				AlarmState Stat = m_laneAlarmState.GetStateForAlarm (sensorIndex, alarm);
				bAlarmTriggered |= Stat.AlarmIsTriggered;
				if (Stat.AlarmIsTriggered) {
					Boolean bIsShutdownAlarm =
						(cfg.GetSettingsForAlarm (alarm).TriggerMode ==
					AlarmSettings.eTriggerMode.Shutdown);
					// Once a raised alarm is not in Shutdown mode, the flag stays false for the
					// rest of the loop.
					bMayBeShutdownAlarms = (bMayBeShutdownAlarms && bIsShutdownAlarm);
				}
				bIsEnabled |= cfg.GetSettingsForAlarm (alarm).AlarmEnable;
			}
			m_sensorLEDs [sensorIndex]._Lit = bIsEnabled;
			m_sensorLEDs [sensorIndex]._Color = (bAlarmTriggered ? (bMayBeShutdownAlarms ? LED.LEDColor.Green : LED.LEDColor.Orange) : LED.LEDColor.Red);
			m_sensorLEDs [sensorIndex].Enabled = bIsEnabled;
			m_sensorLEDs [sensorIndex]._Selected = (sensorIndex == _CurrentSensorIndex);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Positions the sensor LEDs by hand inside groupSensors and sets the group's height; the
		/// group's width must already be set by DoLayout.
		/// </summary>
		private void LayoutSensorTable ()
		{
			//We will fill the group box with the correct number of LEDs arranged up to 5 across
			//(4 across when there are more than 5) with as many vertically as needed.
			int nSensors = LaneConfiguration.Instance ().NumberOfSensors;

			if (nSensors == 0) {
				return;
			}

			groupSensors.SuspendLayout();
			// For example, 3 sensors give 3 across and 1 down, while 7 sensors give 4 across and 1
			// + 6/4 = 2 down.
			int nSensorsAcross = (nSensors <= 5) ? nSensors : 4;
			int nSensorsDown = 1 + (nSensors - 1) / nSensorsAcross;

			// Row height comes from LED 0's margins and height. For the designer LED that is 20 +
			// 90 + 0 = 110, so two rows inside padding of 10 give a group 240 pixels high.
			int nLedHeight = this.m_sensorLEDs [0].Margin.Top + this.m_sensorLEDs [0].Height + this.m_sensorLEDs [0].Margin.Bottom;
			int nGroupBoxHeight = nLedHeight * (nSensorsDown) +
				this.groupSensors.Padding.Top + this.groupSensors.Padding.Bottom;

			//Width is constrained by the width of the above status and alarm group boxes.
			//The parent panel should keep that area the proper size.
			int nGroupBoxWidth = this.groupSensors.Width;

			int horizmargin = this.m_sensorLEDs [0].Margin.Left;
			int vertmargin = this.m_sensorLEDs [0].Margin.Right;

			int topmargin = this.m_sensorLEDs [0].Margin.Top;
			int bottommargin = this.m_sensorLEDs [0].Margin.Bottom;

			//Adjust the LED widths so there is room on the panel for the margins and box padding
			int gbWidth = nGroupBoxWidth - (this.groupSensors.Padding.Left + this.groupSensors.Padding.Right);
			int gbHeight = nGroupBoxHeight - (this.groupSensors.Padding.Top + this.groupSensors.Padding.Bottom);

			// Each LED's width limit is its share of the inner width after the gaps between
			// columns. With 681 inner pixels, 4 columns and a 40-pixel left margin, that is (681 −
			// 3 × 40) / 4 = 140.
			int nLedMaxWidth = gbWidth - ((nSensorsAcross - 1) * (horizmargin + vertmargin));
			nLedMaxWidth /= nSensorsAcross;

			int nLedMaxHeight = nLedHeight;

			//Now find the widest and tallest LED
			int biggestWidth = 0;
			int biggestHeight = 0;

			for (int vi = 0; vi < LaneConfiguration.Instance ().NumberOfSensors; vi++) {
				// MaximumSize is applied before measuring, and afterwards every LED gets the
				// largest measured width and height.
				this.m_sensorLEDs [vi].MaximumSize = new Size (nLedMaxWidth, nLedMaxHeight);

				Size sz = this.m_sensorLEDs [vi].GetPreferredSize (Size.Empty);
				int curwidth = sz.Width;
				int curHeight = sz.Height;

				if (curwidth > biggestWidth)
					biggestWidth = curwidth;
				if (curHeight > biggestHeight)
					biggestHeight = curHeight;
			}

			//now we can calculate the remaining margins based on the biggest dimensions
			int nLedBoxWidth = (nSensorsDown * biggestHeight) + ((nSensorsDown - 1) * (topmargin + bottommargin));
			int nLedBoxHeight = (nSensorsAcross * biggestWidth) + ((nSensorsAcross - 1) * (horizmargin + vertmargin));
			//extra room
			int extraWidth = 0;
			// Leftover width is split per column and added to each column step, with half of one
			// share placed before the first column. Continuing the example with 117-wide LEDs: 588
			// pixels are used, (681 − 588) / 4 = 23 extra, x0 = 10 + 11 = 21, and column j starts
			// at 21 + 180 j.
			extraWidth = (gbWidth - nLedBoxHeight) / nSensorsAcross;
			int x0, y0, x, y;
			x0 = this.groupSensors.Padding.Left + extraWidth / 2;
			// y0 centres the block of rows vertically within the inner height.
			y0 = this.groupSensors.Padding.Top + (gbHeight - nLedBoxWidth) / 2;

			for (int i = 0; i < nSensorsDown; i++) {
				for (int j = 0; j < nSensorsAcross; j++) {
					int k = j + i * nSensorsAcross;
					x = Convert.ToInt32 (x0 + j * (horizmargin + biggestWidth + vertmargin + extraWidth));
					y = Convert.ToInt32 (y0 + i * (topmargin + biggestHeight + bottommargin));
					// The last row may be partly empty; grid slots past nSensors get no LED.
					if (k < nSensors) {
						Size sz = new Size (biggestWidth, biggestHeight);
						Point p = new Point (x, y);
						this.m_sensorLEDs [k].MinimumSize = sz;
						this.m_sensorLEDs [k].MaximumSize = sz;
						this.m_sensorLEDs [k].Bounds = new Rectangle (p, sz);
					}
				}
			}

			// The group is made exactly as tall as the rows computed above plus its padding.
			this.groupSensors.Height = nGroupBoxHeight;

			groupSensors.ResumeLayout();
		}

		/// <summary>
		/// Gives the lane alarm LEDs the same equal-size treatment as LayoutSelectedSensorTable;
		/// DoLayout reads groupLane's width after this call.
		/// </summary>
		private void LayoutLaneTable ()
		{
			tlLaneAlarms.SuspendLayout ();

			//First find the biggest width and biggest height of the LED's
			int nMaxButtonWidth = 0;
			int nMaxButtonHeight = 0;

			for (int i = 0; i < this.m_laneAlarmLEDs.Length; i++) {
				Size sz = this.m_laneAlarmLEDs [i].GetPreferredSize (Size.Empty);
				if (nMaxButtonWidth < sz.Width)
					nMaxButtonWidth = sz.Width;
				if (nMaxButtonHeight < sz.Height)
					nMaxButtonHeight = sz.Height;
			}

			//Then set all LED's to the MAX size
			for (int i = 0; i < this.m_laneAlarmLEDs.Length; i++) {
				this.m_laneAlarmLEDs [i].AutoSize = false;
				Size sz = new Size (nMaxButtonWidth, nMaxButtonHeight);
				this.m_laneAlarmLEDs [i].MinimumSize = sz;
				this.m_laneAlarmLEDs [i].MaximumSize = sz;
				this.m_laneAlarmLEDs [i].Size = sz;
			}

			tlLaneAlarms.ResumeLayout ();
		}

		#endregion Layout

		#region Create dynamic table

		/// <summary>
		/// The designer LED is slot 0 and the template for the rest. Clones copy its settings
		/// through ApplyAsControlTemplate and are added to groupSensors, where LayoutSensorTable
		/// later positions them.
		/// </summary>
		private PopupDialogLib.LEDV2[] CreateSensorTable ()
		{
			this.groupSensors.SuspendLayout ();

			int nSensors = LaneConfiguration.Instance ().NumberOfSensors;
			PopupDialogLib.LEDV2[] result = new PopupDialogLib.LEDV2[nSensors];

			result [0] = this.ledSensor0;
			for (int i = 1; i < nSensors; i += 1) {
				PopupDialogLib.LEDV2 theLED = new PopupDialogLib.LEDV2 ();
				result [i] = theLED;
				ledSensor0.ApplyAsControlTemplate (theLED);
				this.groupSensors.Controls.Add (theLED);
				theLED.Visible = true;
				theLED.Name = "ledSensor" + i;
			}

			for (int i = 0; i < result.Length; i++) {
				// Every LED, including the designer one, gets a SensorTag with its index for
				// Event_ledSensor_Click.
				result [i].Tag = new SensorTag (i);
			}

			this.groupSensors.ResumeLayout ();

			return result;
		}

		private Control[,] CreateLaneAlarmTable ()
		{
			this.groupLane.SuspendLayout ();
			this.tlLaneAlarms.SuspendLayout ();

			var template = new TableLayoutTemplate ();

			var alarmsGroup = LaneAlarmTypeHelpers.GetGroupedAlarms (AlarmGroup.Error);
			int nAlarms = alarmsGroup.Count;

			// First used row = 0
			int nFirstRow = 0;

			// The designer row counts as the first alarm row, so only nAlarms − 1 rows are added,
			// using a row style sized by _ButtonVGap.
			Control[,] result = template.ExtendTableRows (
				                    tlLaneAlarms, 
				                    nAlarms - 1, 
				                    nFirstRow, 
				                    new ControlFactory (),
				                    new RowStyle (SizeType.Absolute, _ButtonVGap));

			for (int i = 0; i < alarmsGroup.Count; i += 1) {
				LaneAlarmTag tag = new LaneAlarmTag (alarmsGroup [i]);
				// The LED and Clear button of a row share one tag object, so both handlers resolve
				// the same alarm.
				result [i, 0].Tag = tag;
				result [i, 1].Tag = tag;
			}

			this.tlLaneAlarms.ResumeLayout ();
			this.groupLane.ResumeLayout ();

			return result;
		}

		private Control[,] CreateSensorAlarmTable ()
		{
			this.groupSelectedSensor.SuspendLayout ();
			this.tlSelectedSensorAlarms.SuspendLayout ();

			var template = new TableLayoutTemplate ();

			var alarmsGroup = SensorAlarmTypeHelpers.GetGroupedAlarms (AlarmGroup.Error);
			int nAlarms = alarmsGroup.Count;

			// First used row = 2
			int nFirstRow = 2;

			// Rows 0 and 1 of this table hold the combo box panel and a 15-pixel spacer, which is
			// why alarm rows start at 2.
			Control[,] result = template.ExtendTableRows (
				                    tlSelectedSensorAlarms, 
				                    nAlarms - 1, 
				                    nFirstRow, 
				                    new ControlFactory (),
				                    new RowStyle (SizeType.Absolute, _ButtonVGap));

			for (int i = 0; i < alarmsGroup.Count; i += 1) {
				var tag = new SensorAlarmTag (alarmsGroup [i]);
				result [i, 0].Tag = tag;
				result [i, 1].Tag = tag;
			}
			this.tlSelectedSensorAlarms.ResumeLayout ();
			this.groupSelectedSensor.ResumeLayout ();

			return result;
		}

		#endregion Create dynamic table

		#region LED Maintenance

		/// <summary>
		/// Linear search over the row tags. It returns -1 when no row shows the alarm, which the
		/// ApplyAlarmStateToControls overloads treat as nothing to update.
		/// </summary>
		private int FindControlIndexForAlarm (LaneAlarmType laneAlarm)
		{
			for (int i = 0; i < m_laneAlarmLEDs.Length; i++) {
				LaneAlarmTag tag = m_laneAlarmLEDs [i].Tag as LaneAlarmTag;
				if (tag != null && tag._AlarmType == laneAlarm)
					return i;
			}
			return -1;
		}

		private int FindControlIndexForAlarm (SensorAlarmType sensorAlarm)
		{
			for (int i = 0; i < m_selectedSensorAlarmLEDs.Length; i++) {
				SensorAlarmTag tag = m_selectedSensorAlarmLEDs [i].Tag as SensorAlarmTag;
				if (tag != null && tag._AlarmType == sensorAlarm)
					return i;
			}
			return -1;
		}

		private void ApplyAlarmStateToControls (LaneAlarmType laneAlarm, AlarmStateAtom state)
		{
			int index = FindControlIndexForAlarm (laneAlarm);
			if (index >= 0) {
				_Common.ApplyAlarmStateToControls (m_laneAlarmLEDs [index], m_laneAlarmClearButtons [index], state);
			}
		}

		private void ApplyAlarmStateToControls (SensorAlarmType sensorAlarm, AlarmStateAtom state)
		{
			int index = FindControlIndexForAlarm (sensorAlarm);
			if (index >= 0) {
				_Common.ApplyAlarmStateToControls (m_selectedSensorAlarmLEDs [index], m_selectedSensorAlarmClearButtons [index], state);
			}
		}

		/// <summary>
		/// Returns Disabled when the alarm is not enabled. Otherwise it returns Enabled if not
		/// raised, EnabledAlarmTriggered if raised, or TriggeredBeingIgnored when raised with
		/// Shutdown trigger mode. For example, raised, enabled and Shutdown give
		/// TriggeredBeingIgnored, which Common shows in green.
		/// </summary>
		internal AlarmStateAtom GetAlarmState (Boolean isRaised, bool isEnabled, AlarmSettings.eTriggerMode triggerMode)
		{
			if (!isEnabled) {
				return AlarmStateAtom.Disabled;
			} else {
				AlarmStateAtom st = isRaised ? AlarmStateAtom.EnabledAlarmTriggered : AlarmStateAtom.Enabled;
				if (st == AlarmStateAtom.EnabledAlarmTriggered && triggerMode == AlarmSettings.eTriggerMode.Shutdown) {
					st = AlarmStateAtom.TriggeredBeingIgnored;
				}
				return st;
			}
		}
		#endregion eof

		#region Event handling

		/// <summary>
		/// Each table's LED and button arrays have the same length, so one loop per table wires
		/// both.
		/// </summary>
		private void RegisterEventHandlers ()
		{
			//Lane alarm clear buttons
			for (int i = 0; i < this.m_laneAlarmClearButtons.Length; i++) {
				this.m_laneAlarmClearButtons [i].Click += this.Event_btnClearLaneAlarm_Click;
				this.m_laneAlarmLEDs [i].Click += this.Event_ledLaneAlarm_Click;
			}

			//Sensor alarm clear buttons
			for (int i = 0; i < this.m_selectedSensorAlarmClearButtons.Length; i++) {
				this.m_selectedSensorAlarmClearButtons [i].Click += this.Event_btnClearSelectedSensorAlarm_Click;
				this.m_selectedSensorAlarmLEDs [i].Click += Event_ledSelectedSensorAlarms_Click;
			}

			//Sensor LED's
			for (int i = 0; i < this.m_sensorLEDs.Length; i++) {
				this.m_sensorLEDs [i].Click += this.Event_ledSensor_Click;
			}
		}

		#endregion 

		#region Actions

		/// <summary>
		/// Ensure user has permission to clear this alarm
		/// </summary>
		private static bool VerifyClearAlarmPermission ()
		{
			// Returns true only when the current user holds Clear_Process_Alarms_at_Lane. Every
			// other path shows a message and returns false, so the clear is abandoned and must be
			// started again after login.
			User currentUser = CurrentUser._User;
			if (Permissions.Instance().HasPermission(currentUser, Permission.Clear_Process_Alarms_at_Lane))
			{
				return true;
			}

			if (currentUser == User.NoUser)
			{
				// Offer the alarm user a chance to log in
				RecursiveMsgList l;
				l = new RecursiveMsgList();
				l.Add(Msg.S(Str.You_must_login_before_using_this_function_.Dflt));
				l.Add(SpacingMsg.NewLine);
				l.Add(Msg.F(Str.Login_now_.Dflt));
				DialogResult dr;
				dr = PMessageBoxV2.Show (l, 
					Msg.F (Str.Permission_Required.Dflt), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				// Accepting sets a named auto-reset event whose name ends in the lane ID; any
				// process holding a handle with the same name sees the signal.
				if (dr == DialogResult.OK || dr == DialogResult.Yes)
				{
					bool created;
					using (EventWaitHandle e = new EventWaitHandle (false, EventResetMode.AutoReset, "LaneLoginRequestEvent" + GlobalSettings.LaneID, out created))
					{
						e.Set();	// Request a login
					}
				}
			}
			else
			{
				// Message should read -- e.g. 
				// XXX is the current user
				//
				// You don't have persmission to do this.
				// To continue, login as someone who does.
				RecursiveMsgList l;
				l = new RecursiveMsgList();

				l.Add(Msg.L(currentUser.Name));
				l.Add(SpacingMsg.NewLine);
				l.Add(SpacingMsg.NewLine);

				l.Add(Msg.S(Str.You_don_t_have_permission_to_do_this_.Dflt));
				PMessageBoxV2.Show(l,
					Msg.F(Str.Permission_Required.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			return false;
		}

		private void Event_ledSensor_Click (object sender, EventArgs e)
		{
			try {
				// Changing the combo selection fires SelectedIndexChanged, which repaints the
				// sensor alarm rows and the selection highlight.
				SensorTag tag = ( SensorTag )(( Control )sender).Tag;
				this.cmbSensor.SelectedIndex = tag._SensorIndex;
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}
		}

		/// <summary>
		/// Called when the operator presses an LED of an individual alarm
		/// </summary>
		private void OpenAlarmDetails (object oTag)
		{
			// The AnySystemError row opens the system-error dialog, sharing _Common and telling it
			// whether the tag was lane-level. Any other alarm shows the details message box.
			// Non-alarm tags throw NotImplementedException.
			if (oTag is AlarmTagBase) {
				LaneAlarmTag laneTag = oTag as LaneAlarmTag;
				SensorAlarmTag sensorTag = oTag as SensorAlarmTag;

				Boolean isLaneTag = laneTag != null;
				Boolean isSystemErrorAlarm = false;
				if (laneTag != null) {
					isSystemErrorAlarm = laneTag._AlarmType == LaneAlarmType.AnySystemError;
				} else if (sensorTag != null) {
					isSystemErrorAlarm = sensorTag._AlarmType == SensorAlarmType.AnySystemError;
				} else {
					throw new NotImplementedException("Unknow tag type: " + oTag.GetType().Name);
				}

				if (isSystemErrorAlarm) {
					// using disposes the modal dialog once it closes.
					using (frmViewSystemErrorAlarms frmSysErrs =
				       new frmViewSystemErrorAlarms (_Common, isLaneTag)) {
						frmSysErrs.ShowDialog (this);
					}
				} else {
					_Common.ShowAlarmDetails ((AlarmTagBase )oTag);
				}
			} else {
				throw new NotImplementedException (string.Format ("Unhandled type of tag: '" + (oTag != null ? oTag.GetType ().Name : "(null)") + "'"));
			}
		}

		/// <summary>
		/// Called when the operator presses an LED of an individual sensor alarm
		/// </summary>
		private void Event_ledSelectedSensorAlarms_Click (object sender, EventArgs e)
		{
			try {
				OpenAlarmDetails (((Control )sender).Tag);
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}
		}

		/// <summary>
		/// Called when the operator presses an LED of an individual lane alarm
		/// </summary>
		private void Event_ledLaneAlarm_Click (object sender, EventArgs e)
		{
			try {
				OpenAlarmDetails (((Control )sender).Tag);
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}
		}

		/// <summary>
		/// Called when the operator presses a Clear button of a sensor alarm
		/// </summary>
		private void Event_btnClearSelectedSensorAlarm_Click (object sender, EventArgs e)
		{
			try {
				if (!VerifyClearAlarmPermission ()) {
					return;
				}

				BeginBusy ();

				m_laneAlarms.LogSystemErrorAlarms ("Alarms Cleared");
				m_laneAlarms.BeginUpdate ();
				m_laneAlarms.SuspendLogSystemErrorAlarms ();

				try {
					object oTag = (( Control )sender).Tag;
					if (oTag is SensorAlarmTag) {
						SensorAlarmTag tag = ( SensorAlarmTag )((( Control )sender).Tag);
						// The merged row clears every system-error alarm of the selected sensor,
						// then shows the row as Enabled.
						if (tag._AlarmType == SensorAlarmType.AnySystemError) {
							foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetSystemErrorAlarms ()) {
								ClearSensorAlarm (_CurrentSensorIndex, alarm);
							}
							ApplyAlarmStateToControls (SensorAlarmType.AnySystemError, AlarmStateAtom.Enabled);
						} else {
							ClearSensorAlarm (_CurrentSensorIndex, tag._AlarmType);
						}
					} else {
						throw new NotImplementedException (string.Format ("Unhandled type of tag: '" + (oTag != null ? oTag.GetType ().Name : "(null)") + "'"));
					}
				} catch (Exception ex) {
					if (DefaultExceptionHandler.Handle (ex)) {
						throw;
					}
				}
				m_laneAlarms.ResumeLogSystemErrorAlarms ();
				m_laneAlarms.EndUpdate ();
				EndBusy ();
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}
		}


		/// <summary>
		/// Called when the operator presses a Clear button of a lane alarm
		/// </summary>
		private void Event_btnClearLaneAlarm_Click (object sender, EventArgs e)
		{
			try {
				if (!VerifyClearAlarmPermission ()) {
					return;
				}

				BeginBusy ();

				m_laneAlarms.LogSystemErrorAlarms ("Alarms Cleared");
				m_laneAlarms.SuspendLogSystemErrorAlarms ();

				try {
					object oTag = (( Control )sender).Tag;
					if (oTag is LaneAlarmTag) {
						LaneAlarmTag tag = ( LaneAlarmTag )((( Control )sender).Tag);
						// For the merged lane row, the reject-confirm numbers are cleared along
						// with their alarms before each ClearLaneAlarm call.
						if (tag._AlarmType == LaneAlarmType.AnySystemError) {
							foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetSystemErrorAlarms ()) {
								if(alarm == LaneAlarmType.MissedRejectConfirmNumber) {
									Lane_GUI_Alarms.Instance().MissedRejectConfirmNumberClear();
								}
								if(alarm == LaneAlarmType.BlockedRejectConfirmNumber) {
									Lane_GUI_Alarms.Instance().BlockedRejectConfirmNumberClear();
								}
								ClearLaneAlarm(alarm);
							}
							ApplyAlarmStateToControls(LaneAlarmType.AnySystemError, AlarmStateAtom.Enabled);
						} 
						else {
							if(tag._AlarmType == LaneAlarmType.MissedRejectConfirmNumber) {
								Lane_GUI_Alarms.Instance().MissedRejectConfirmNumberClear();
							}
							if(tag._AlarmType == LaneAlarmType.BlockedRejectConfirmNumber) {
								Lane_GUI_Alarms.Instance().BlockedRejectConfirmNumberClear();
							}
							ClearLaneAlarm(tag._AlarmType);
						}
					}
					else {
						throw new NotImplementedException (string.Format ("Unhandled type of tag: '" + (oTag != null ? oTag.GetType ().Name : "(null)") + "'"));
					}
				} catch (Exception ex) {
					if (DefaultExceptionHandler.Handle (ex)) {
						throw;
					}
				}
				m_laneAlarms.ResumeLogSystemErrorAlarms ();
				EndBusy ();
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}
		}

		/// <summary>
		/// Enabled and TriggeredBeingIgnored are never cleared here. Every other alarm is cleared
		/// for the current user and its row is set back to Enabled.
		/// </summary>
		private void ClearLaneAlarm (LaneAlarmType alarm)
		{
			if (alarm == LaneAlarmType.Enabled) {
				return;
			} else if (alarm == LaneAlarmType.TriggeredBeingIgnored) {
				return;
			}

			m_laneAlarms.ClearLaneAlarm (alarm, CurrentUser._ID);
			ApplyAlarmStateToControls (alarm, AlarmStateAtom.Enabled);

		}

		/// <summary>
		/// Clears one alarm of the given sensor, refreshes that sensor's grid LED, then resets the
		/// matching row.
		/// </summary>
		private void ClearSensorAlarm (int sensorIndex, SensorAlarmType alarm)
		{
			m_laneAlarms.ClearSensorAlarm (sensorIndex, alarm, CurrentUser._ID);
			UpdateSensorLED (sensorIndex);
			ApplyAlarmStateToControls (alarm, AlarmStateAtom.Enabled);

		}


		protected virtual void OnOK ()
		{
			DialogResult = DialogResult.OK;
		}

		private void Event_ucControlButtons_ButtonClicked (object sender, PopupDialogLib.ControlButtonClickedEventArgs e)
		{
			try {
				// Only ExitWithOk is handled; any other button, Help included, reaches
				// IllegalDefaultCase and then the default handler.
				switch (e.ButtonClicked) {
				case PopupDialogLib.ControlButton.ExitWithOk:
					OnOK ();
					break;
				default:
					throw new IllegalDefaultCase (e.ButtonClicked);
				}
			} catch (Exception ex) {
				if (DefaultExceptionHandler.Handle (ex)) {
					throw;
				}
			}
		}


		#endregion

		#region High-Density Debugging

		private void TraceLine (string fmt, params Object[] args)
		{
			TraceLine_Forced (fmt, args);
		}

		/// <summary>
		/// Int64.MaxValue acts as a force flag: lines traced with it are written whatever Tracing
		/// flags are set.
		/// </summary>
		private void TraceLine_Forced (string fmt, params Object[] args)
		{
			TraceLine (( TracingFlags )Int64.MaxValue, fmt, args);
		}

		private static void TraceLine (TracingFlags flags, string fmt, params Object[] args)
		{
			if (Tracing.FlagsSet (flags) || flags == ( TracingFlags )Int64.MaxValue) {
				DebugOut.TraceLine ("frmLane", fmt, args);
			}
		}

		#endregion
	}
}

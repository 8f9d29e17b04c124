/*
 * Nested helper types for the alarm dialog. A control factory clones the template LED and Clear
 * button when alarm tables gain rows. Tag classes tie each LED and button to a lane alarm, a
 * sensor alarm or a sensor index. Common holds the owning form and the localized text table, and
 * is also handed to frmViewSystemErrorAlarms. It maps an alarm state to LED colour and button
 * visibility, and builds the Alarm Details message box from trigger history in Lane_GUI_Alarms
 * plus, for statistics-based alarms, sample counts from StatisticsCommands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PopupDialogLib;
using Selmerix.Localization;
using Misc.Enumerations;
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.GUI;
using PermissionsLib;
using Misc.UtilityClasses;
using Misc.Text;
using RemoteClassLib;
using LaneConfigurationLib;
using System.Linq;

namespace Lane_GUI
{
	public partial class frmViewAlarms : PopupDialogLib.PShadowForm
	{
		/// <summary>
		/// ExtendTableRows calls NewControl for each new cell. It returns a fresh control of the
		/// template's type and throws NotImplementedException for any type other than
		/// PTransTextButtonV2 or LEDV2.
		/// </summary>
		internal class ControlFactory : ITemplateControlFactory
		{
			public ControlFactory ()
			{
			}

			public Control NewControl (int row, int column, Control ctrlTemplate)
			{
				if (( object )ctrlTemplate is PTransTextButtonV2)
					return new PTransTextButtonV2 ();
				if (( object )ctrlTemplate is LEDV2)
					return new LEDV2 ();
				throw new NotImplementedException (string.Format ("The type '{0}' is not handled.", (object )ctrlTemplate.GetType ().Name));
			}
		}

		//These tags are attached to the leds and the clear buttons in Create*Table
		internal abstract class AlarmTagBase
		{
			/// <summary>
			/// Lets shared code read the alarm as a plain Enum without knowing whether the tag is
			/// lane-level or sensor-level; ShowAlarmDetails casts it back.
			/// </summary>
			public abstract Enum _AlarmTypeObject { get; }
		}

		internal class SensorAlarmTag : AlarmTagBase
		{
			public readonly SensorAlarmType _AlarmType;
			public override Enum _AlarmTypeObject {
				get { return _AlarmType; }
			}

			public SensorAlarmTag (SensorAlarmType alarmType)
			{
				_AlarmType = alarmType;
			}
		}

		internal class LaneAlarmTag : AlarmTagBase
		{
			public readonly LaneAlarmType _AlarmType;
			public override Enum _AlarmTypeObject {
				get { return _AlarmType; }
			}

			public LaneAlarmTag (LaneAlarmType alarmType)
			{
				_AlarmType = alarmType;
			}
		}

		/// <summary>
		/// Tag on each LED in the sensor grid. The index is the sensor's position in the lane
		/// configuration and in cmbSensor.
		/// </summary>
		private class SensorTag
		{
			public readonly int _SensorIndex;

			public SensorTag (int sensorIndex)
			{
				_SensorIndex = sensorIndex;
			}
		}

		/// <summary>
		/// Its public members reach back into the owning form, and its sensor-level members act on
		/// the sensor currently selected in the combo box.
		/// </summary>
		internal class Common
		{
			private readonly frmViewAlarms m_owner;

			public frmViewAlarms _Owner {
				get { return m_owner; }
			}

			/// <summary>
			/// Reads the unique display name the constructor put on the sensor LED, not the raw
			/// configured name.
			/// </summary>
			public Name _SensorName {
				get { return (Name )m_owner.m_sensorLEDs [_NdxSensor].Text; }
			}

			/// <summary>
			/// This is -1 when cmbSensor has no selection.
			/// </summary>
			public int _NdxSensor {
				get { return m_owner._CurrentSensorIndex; }
			}

			private readonly StrDict m_text = new StrDict ();

			public Common (frmViewAlarms owner)
			{
				m_owner = owner;
			}

			public void SetText ()
			{
				// Clearing first means each call rebuilds the table from the current translations
				// instead of adding to it.
				m_text.Clear ();
				m_text.Add ("@Clear All", Str.Clear_All.Alarms);
				m_text.Add ("@Clear", Str.Clear.Alarm);
				m_text.Add ("@Click on an alarm to see details.", Str.Click_on_an_alarm_to_see_details_.Dflt);
				m_text.Add ("@Lane Alarms", Str.Lane_Alarms.Dflt);
			}

			public string GetText (string sKeyFormat, params ArgBase[] args)
			{
				return m_text.GetText (sKeyFormat, args);
			}

			/// <summary>
			/// Maps a state onto an LED and its Clear button. Disabled gives a dark red LED and
			/// Enabled a lit red one, both with the button hidden. EnabledAlarmTriggered lights
			/// orange and TriggeredBeingIgnored lights green, and either state shows an enabled
			/// Clear button.
			/// </summary>
			internal void ApplyAlarmStateToControls (LEDV2 led, PTransTextButtonV2 btn, AlarmStateAtom state)
			{
				switch (state) {
				case AlarmStateAtom.Disabled:
					led.Enabled = false;
					led._Color = LED.LEDColor.Red;
					led._Lit = false;
					btn.Enabled = false;
					btn._ShowButton = PopupDialogLib.ShowMode.Never;
					break;
				case AlarmStateAtom.Enabled:
					led.Enabled = true;
					led._Color = LED.LEDColor.Red;
					led._Lit = true;
					btn.Enabled = false;
					btn._ShowButton = PopupDialogLib.ShowMode.Never;
					break;
				case AlarmStateAtom.EnabledAlarmTriggered:
				case AlarmStateAtom.TriggeredBeingIgnored:
					led.Enabled = true;
					led._Color = (state == AlarmStateAtom.EnabledAlarmTriggered) ? LED.LEDColor.Orange : LED.LEDColor.Green;
					led._Lit = true;
					ShowMode mode = PopupDialogLib.ShowMode.Always;
					// Lane rows for the Enabled and TriggeredBeingIgnored alarm types keep their
					// button hidden even when triggered; ClearLaneAlarm also skips those two
					// types.
					if (led.Tag is frmViewAlarms.LaneAlarmTag) {
						frmViewAlarms.LaneAlarmTag ltag = ( frmViewAlarms.LaneAlarmTag )led.Tag;
						if (ltag._AlarmType == LaneAlarmType.Enabled ||
						    ltag._AlarmType == LaneAlarmType.TriggeredBeingIgnored) {
							mode = PopupDialogLib.ShowMode.Never;
						}
					}
					btn._ShowButton = mode;
					btn.Enabled = (mode == PopupDialogLib.ShowMode.Always);
					break;
				default:
					throw new IllegalDefaultCase (state);
				}
				// The button repaints at once only when it is both created and visible.
				if (btn.Visible && btn.Created) {
					btn.Refresh ();
				}
			}

			/// <summary>
			/// Builds the shared part of the details: when and by whom the alarm was last cleared,
			/// then its trigger history. The clearer's name comes from the user list. When no user
			/// matches, the ID is checked against the pseudo-user IDs in AlarmCommands, and any
			/// other ID is shown as unknown together with its number.
			/// </summary>
			private static IMsg GetAlarmDetails (Enum alarm, AlarmTriggerInfo2 triggerInfo)
			{
				MsgFList_ItemList l = new MsgFList_ItemList ();
				IMsg msg = alarm.GetNameInfo ().CreateMsgF ();
				string clearedByName = null;
				User clearedBy = Users.Instance ().FindUser (triggerInfo._ClearedBy_userID);
				if (clearedBy != null) {
					clearedByName = clearedBy.Name;
					// For the lane Enabled alarm, the user's name is wrapped in the went-online
					// message.
					if (alarm is LaneAlarmType && (LaneAlarmType )alarm == LaneAlarmType.Enabled) {
						clearedByName = ((Msg )Msg.S (Str.User_R0_went_online_.Dflt, (Name )clearedByName)).ToTranslatedString ();
					}
				} else {
					UserID id = triggerInfo._ClearedBy_userID;
					if (id == AlarmCommands.AlarmUserSystemStartup ||
					    id == AlarmCommands.AlarmUserPartProgramChange ||
					    id == AlarmCommands.AlarmUserExtendedIO ||
					    id == AlarmCommands.AlarmUserStatisticsCleared ||
					    id == AlarmCommands.AlarmUserPpdCalibration) {
						clearedByName = ((Msg )User.GetPseudoUserMsg (id)).ToTranslatedString ();
					} else if (triggerInfo._ClearedBy_userID == AlarmCommands.AlarmUserNoUser) {
						clearedByName = ((Msg )Msg.F (Str.No_User.Log)).ToTranslatedString ();
					} else if (triggerInfo._ClearedBy_userID == AlarmCommands.AlarmUserNormalOperationRestored) {
						clearedByName = ((Msg )Msg.S (Str.Normal_operation_was_restored_.Dflt)).ToTranslatedString ();
					} else {
						clearedByName = ((Msg )Msg.F (Str.Unknown_user_id_R0.Dflt, (ArgBase )triggerInfo._ClearedBy_userID.ID)).ToTranslatedString ();
					}
				}
				l.AddLine (Msg.F (Str.Cleared.Alarm), triggerInfo._TimeCleared);
				l.AddLine (Msg.F (Str.By.ChangeLog), (Name )clearedByName);
				// Zero triggers give a single not-triggered line. One trigger shows its time with
				// the date. More than one shows the first time with the date, the last time, and
				// the count.
				if (triggerInfo._TimesTriggered > 0) {
					if (triggerInfo._TimesTriggered == 1) {
						l.AddLine (Msg.F (Str.Alarm_raised_.When),
						           triggerInfo._TimeFirstTriggered,
						           ShowDate: true);
					} else {
						l.AddLine (Msg.F (Str.Alarm_first_raised_.When), triggerInfo._TimeFirstTriggered, true);
						l.AddLine (Msg.F (Str.Alarm_last_raised_.When), triggerInfo._TimeLastTriggered);
						l.AddLine (Msg.F (Str.Raised_times_.Count), triggerInfo._TimesTriggered);
					}
				} else {
					l.AddLine (
						Msg.F (Str.Alarm_not_Triggered.Dflt), 
						Msg.F_Empty (), 
						true);
				}
				return l;
			}

			private static IMsg GetGoodPartsDetailsMsg (StatisticsCommands.StatisticsAlarmCheckSampleInfo info)
			{
				MsgFList_ItemList l = new MsgFList_ItemList ();
				l.AddLine (Msg.F (Str.Current_Parts_.Dflt), info._CurrentCount);
				l.AddLine (Msg.F (Str.Current_Good_Parts_.Dflt), info._CurrentTriggers);
				l.AddLine (Msg.F (Str.Alarm_triggers_at_good_parts_.Condition), info._ThresholdInt);
				return l;
			}

			private static IMsg GetConsecutiveDefectsDetailsMsg (StatisticsCommands.StatisticsAlarmCheckSampleInfo info)
			{
				MsgFList_ItemList l = new MsgFList_ItemList ();
				l.AddLine (Msg.F (Str.Current_Consecutive_Defects_.Count), info._CurrentTriggers);
				l.AddLine (Msg.F (Str.Alarm_triggers_at_consecutive_defects_.Condition), info._ThresholdInt);
				return l;
			}

			private static IMsg GetPercentDefectsDetailsMsg (StatisticsCommands.StatisticsAlarmCheckSampleInfo info)
			{
				MsgFList_ItemList l = new MsgFList_ItemList ();
				l.AddLine (Msg.F (Str.Total_Parts_.Colon), info._CurrentCount);
				l.AddLine (Msg.F (Str.Failed_Parts_.Colon), info._CurrentTriggers);
				// A part count of zero yields 0% instead of dividing by zero. For example, 7
				// failures in 200 parts give 3.5 before rounding.
				double dCurrentTriggerPercent = (info._CurrentCount > 0) ? (100.0 * info._CurrentTriggers / info._CurrentCount) : 0.0;
				double dCurrentTriggerPercentRounded = Misc.Math.Rounding.RoundToDigits (dCurrentTriggerPercent, 3);
				double dTriggerThresholdRounded = Misc.Math.Rounding.RoundToDigits (info._ThresholdDouble, 3);
				l.AddLine (Msg.F (Str.Current_Percent_.Defects), dCurrentTriggerPercentRounded);
				l.AddLine (Msg.F (Str.Alarm_triggers_at_percent_.Condition), dTriggerThresholdRounded);
				l.AddLine (Msg.F (Str.Minimum_Parts_.Required), info._SampleSize);
				return l;
			}

			private static IMsg GetExcessiveTriggersDetailsMsg (StatisticsCommands.StatisticsAlarmCheckSampleInfo info, SensorAlarmType alarm)
			{
				MsgFList_ItemList l = new MsgFList_ItemList ();
				l.AddLine (Msg.F (Str.Sample_Size_.Statistics), info._SampleSize);
				l.AddLine (Msg.F (Str.Parts_.Colon), info._CurrentCount);
				// The trigger-count label depends on which excessive-triggers alarm is shown:
				// failed parts for reject, warnings for warning, plain triggers otherwise.
				if (alarm == SensorAlarmType.ExcessiveRejectTriggersBySensor) {
					l.AddLine (Msg.F (Str.Failed_Parts_.Colon), info._CurrentTriggers);
				} else if (alarm == SensorAlarmType.ExcessiveWarningTriggersBySensor) {
					l.AddLine (Msg.F (Str.Warnings_.Colon), info._CurrentTriggers);
				} else {
					l.AddLine (Msg.F (Str.Triggers_.Colon), info._CurrentTriggers);
				}
				double dCurrentTriggerPercent = (info._CurrentCount > 0) ? (100.0 * info._CurrentTriggers / info._CurrentCount) : 0.0;
				double dCurrentTriggerPercentRounded = Misc.Math.Rounding.RoundToDigits (dCurrentTriggerPercent, 3);
				double dTriggerThresholdRounded = Misc.Math.Rounding.RoundToDigits (info._ThresholdDouble, 3);
				if (alarm == SensorAlarmType.ExcessiveRejectTriggersBySensor) {
					l.AddLine (Msg.F (Str.Percent_Failed_.Parts), dCurrentTriggerPercentRounded);
				} else if (alarm == SensorAlarmType.ExcessiveWarningTriggersBySensor) {
					l.AddLine (Msg.F (Str.Percent_Warnings_.Parts), dCurrentTriggerPercentRounded);
				} else {
					l.AddLine (Msg.F (Str.Percent_Triggers_.Colon), dCurrentTriggerPercentRounded);
				}

				l.AddLine (Msg.F (Str.Alarm_triggers_at_percent_.Condition), dTriggerThresholdRounded);
				return l;
			}

			private IMsg GetDetailsMsg (LaneAlarmType alarm, StatisticsCommands.StatisticsAlarmCheckSampleInfo info)
			{
				// Only alarms with sample statistics map to a builder. The listed non-statistics
				// types throw InvalidOperationException and any other value throws
				// IllegalDefaultCase, so callers check IsStatisticsBased first.
				switch (alarm) {
				case LaneAlarmType.TooManyRejects:
					return GetPercentDefectsDetailsMsg (info);
				case LaneAlarmType.TooFewGoodParts:
					return GetGoodPartsDetailsMsg (info);
				case LaneAlarmType.ReloadDefectSettings:
				case LaneAlarmType.PpdCalibrationFailed:
				case LaneAlarmType.Enabled:
				case LaneAlarmType.TriggeredBeingIgnored:
				case LaneAlarmType.MissedRejectConfirmNumber:
				case LaneAlarmType.AnySystemError:
				case LaneAlarmType.MaxShotsPerDay:
					throw new InvalidOperationException ("Not a statistics-based alarm: " + alarm);
				default:
					throw new IllegalDefaultCase (alarm);
				}
			}
				
			private IMsg GetDetailsMsg (SensorAlarmType alarm, StatisticsCommands.StatisticsAlarmCheckSampleInfo info)
			{
				switch (alarm) {
				case SensorAlarmType.TooManyRejects:
					return GetPercentDefectsDetailsMsg (info);
				case SensorAlarmType.ExcessiveRejectTriggersBySensor:
				case SensorAlarmType.ExcessiveWarningTriggersBySensor:
					return GetExcessiveTriggersDetailsMsg (info, alarm);
				case SensorAlarmType.ConsecutiveDefects:
					return GetConsecutiveDefectsDetailsMsg (info);
				case SensorAlarmType.Enabled:
				case SensorAlarmType.TriggeredBeingIgnored:
				case SensorAlarmType.MechanicalJam:
				case SensorAlarmType.ExcessiveErrorTriggersBySensor:
				case SensorAlarmType.SensorNotTriggering:
				case SensorAlarmType.AnySystemError:
					throw new InvalidOperationException ("Not a statistics-based alarm: " + alarm);
				default:
					throw new IllegalDefaultCase (alarm);
				}
			}

			private IMsg GetAlarmCaption (LaneAlarmType alarm)
			{
				return LaneAlarmTypeHelpers.GetDisplayName (alarm);
			}

			/// <summary>
			/// The caption is the alarm's display name, two spaces, then the configured sensor name
			/// in parentheses, read from the lane configuration rather than from the LED text.
			/// </summary>
			private IMsg GetAlarmCaption (SensorAlarmType alarm, int sensorIndex)
			{
				RecursiveMsgList l = new RecursiveMsgList ();
				l.Add (SensorAlarmTypeHelpers.GetDisplayName (alarm));
				l.Add (SpacingMsg.Spaces (2));
				LaneConfiguration lcfg = LaneConfiguration.Instance ();
				Name sensor = (Name )lcfg.SensorConfiguration [sensorIndex].Name;
				l.Add (SurroundWith.Parens (
					Msg.F (Str.R0.Dflt, sensor)));
				return l;
			}

			private static void ShowDetailsMessageBox (IMsg msg, IMsg subcaption)
			{
				PMessageBoxV2.Show (new PMessageBoxV2.Settings (msg,
				                                                Msg.F (Str.Alarm_Details.Dflt),
				                                                subcaption)
                { _MaximumWidth = 1800 });
			}

			/// <summary>
			/// Lists the positions of the set bits, lowest bit first, numbering them from offset
			/// upward. For bits 10 (binary 1010) and offset 1 the result is {2, 4}; bits 0 gives an
			/// empty array.
			/// </summary>
			private static int[] ConvertBitsToIntArray (int bits, int offset)
			{
				List<int> l = new List<int> ();
				int i = offset;
				while (bits != 0) {
					if ((bits & 1) == 1) {
						l.Add (i);
					}
					i += 1;
					bits >>= 1;
				}
				return l.ToArray ();
			}

			/// <summary>
			/// Lane details stack several blocks, each after a blank line: the clear and trigger
			/// history, reject-confirm sensor numbers for BlockedRejectConfirmNumber, statistics
			/// for statistics-based alarms, and missed rejector numbers for
			/// MissedRejectConfirmNumber.
			/// </summary>
			private void ShowAlarmDetails (LaneAlarmType alarm)
			{
				RecursiveMsgList l = new RecursiveMsgList ();
				AlarmTriggerInfo2 triggerInfo = Lane_GUI_Alarms.Instance ().GetAlarmTriggerDetails (alarm);
				IMsg status = GetAlarmDetails (alarm, triggerInfo);
				l.Add (status);
				if(alarm == LaneAlarmType.BlockedRejectConfirmNumber) {
					// Offset 1 makes bit 0 of the mask report as number 1.
					int[] numbers = ConvertBitsToIntArray (Lane_GUI_Alarms.Instance ().BlockedRejectConfirmNumber, 1);
					if (numbers.Length > 0) {
						MsgFList_ItemList numberslist = new MsgFList_ItemList ();
						numberslist.AddLine (Msg.F (Str.Jam_at_reject_confirm_sensors_.Dflt),
						                     Msg.F (Str.R0.Dflt, (Literal )TextHelper.CreateList (numbers)));
						l.Add (SpacingMsg.NewLine);
						l.Add (SpacingMsg.NewLine);
						l.Add (numberslist);
					}
				}
				if (alarm.IsStatisticsBased ()) {
					StatisticsCommands.StatisticsAlarmCheckSampleInfo info;
					StatisticsCommands.Instance ().GetCurrentAlarmCheckSampleInfo (alarm, out info);
					IMsg details = GetDetailsMsg (alarm, info);
					if (details != null) {
						l.Add (SpacingMsg.NewLine);
						l.Add (SpacingMsg.NewLine);
						l.Add (details);
					}
				}
				if (alarm == LaneAlarmType.MissedRejectConfirmNumber && Lane_GUI_Alarms.Instance().MissedRejectConfirmNumber > 0) {
					int[] rejectors = ConvertBitsToIntArray (Lane_GUI_Alarms.Instance().MissedRejectConfirmNumber, 1);
					// Several rejectors get the plural message with a list. A single one gets the
					// singular message with its number; for example, mask 4 reports rejector 3.
					if (rejectors.Length > 1) {
						l.Add (SpacingMsg.NewLine);
						l.Add (SpacingMsg.NewLine);
						l.Add (Msg.S (Str.Rejects_were_not_confirmed_for_rejector_numbers_.Dflt));
						l.Add (SpacingMsg.Spaces (2));
						l.Add (Msg.L ("@" + TextHelper.CreateList (rejectors)));
					} else {
						l.Add (SpacingMsg.NewLine);
						l.Add (SpacingMsg.NewLine);
						l.Add (Msg.S (Str.Rejects_were_not_confirmed_for_rejector_number_R0_.Dflt, 
							rejectors[0]));

					}
				}

				ShowDetailsMessageBox (l, GetAlarmCaption (alarm));
			}

			private void ShowAlarmDetails (int sensorIndex, SensorAlarmType alarm)
			{
				AlarmTriggerInfo2 triggerInfo = Lane_GUI_Alarms.Instance ().GetAlarmTriggerDetails (sensorIndex, alarm);
				RecursiveMsgList l = new RecursiveMsgList ();
				IMsg status = GetAlarmDetails (alarm, triggerInfo);
				l.Add (status);

				// Sensor statistics are fetched for the given sensor index as well as for the
				// alarm.
				if (alarm.IsStatisticsBased ()) {
					StatisticsCommands.StatisticsAlarmCheckSampleInfo info;
					RemoteClassLib.StatisticsCommands.Instance ().GetCurrentAlarmCheckSampleInfo (alarm, sensorIndex, out info);
					IMsg details = GetDetailsMsg (alarm, info);
					if (details != null) {
						l.Add (SpacingMsg.NewLine);
						l.Add (SpacingMsg.NewLine);
						l.Add (details);
					}
				}

				ShowDetailsMessageBox (l, GetAlarmCaption (alarm, sensorIndex));
			}

			/// <summary>
			/// Lane tags go to the lane overload. Any other tag is cast to SensorAlarmTag and shown
			/// for the sensor currently chosen in the combo box.
			/// </summary>
			public void ShowAlarmDetails (AlarmTagBase tag)
			{
				if (tag is LaneAlarmTag) {
					ShowAlarmDetails (( LaneAlarmType )(( LaneAlarmTag )tag)._AlarmTypeObject);
				} else {
					ShowAlarmDetails (_NdxSensor, ( SensorAlarmType )(( SensorAlarmTag )tag)._AlarmTypeObject);
				}
			}

			public void UpdateLaneDisplay ()
			{
				_Owner.UpdateLaneDisplay ();
			}

			/// <summary>
			/// Refreshes the selected sensor's alarm rows, then that sensor's LED in the grid.
			/// </summary>
			public void UpdateSensorDisplay ()
			{
				_Owner.UpdateCurrentSensorDisplay ();
				_Owner.UpdateSensorLED (_NdxSensor);
			}
		}
	}
}

/*
 * Builds one row per system error alarm, for the lane or for the sensor in m_common, each with an
 * LED, a caption and a Clear button. UpdateDisplay reads each alarm's settings from the lane
 * configuration and its raised state from the owning frmViewAlarms, then applies the result
 * through m_common. Clear checks permission, clears the alarm in the owner, refreshes the owner's
 * display and then this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;

namespace Lane_GUI
{
	public partial class frmViewAlarms
	{
		/// <summary>
		/// The system error alarms that the alarm view folds into one row, one by one (of the lane
		/// or of the selected sensor): each one's state, its details (click its LED) and its Clear.
		/// </summary>
		internal class frmViewSystemErrorAlarms : PShadowForm
		{
			private readonly Common m_common;
			private readonly bool m_isLane;
			/// <summary>
			/// The three lists run in parallel: index i of each belongs to the same alarm.
			/// </summary>
			private readonly List<AlarmTagBase> m_tags = new List<AlarmTagBase>();
			private readonly List<LEDV2> m_leds = new List<LEDV2>();
			private readonly List<PTransTextButtonV2> m_clearButtons = new List<PTransTextButtonV2>();

			public frmViewSystemErrorAlarms(Common common, bool isLane)
			{
				m_common = common;
				m_isLane = isLane;
				// Either every tag is a LaneAlarmTag or every one is a SensorAlarmTag, and
				// UpdateDisplay casts by m_isLane on that basis.
				if (isLane) {
					foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetSystemErrorAlarms())
						m_tags.Add(new LaneAlarmTag(alarm));
				} else {
					foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetSystemErrorAlarms())
						m_tags.Add(new SensorAlarmTag(alarm));
				}
				Text = isLane ? m_common.GetText("@Lane Alarms") : m_common._SensorName.ToString();
				// Rows are 50 px apart from y = 20. With 3 alarms, y ends at 170, the OK strip
				// goes at 180 and the client height is 250.
				int y = 20;
				foreach (AlarmTagBase tag in m_tags) {
					// Tag holds the alarm so the click handlers can find it from the sender.
					LEDV2 led = new LEDV2 { Tag = tag, Bounds = new Rectangle(20, y, 40, 40) };
					led.Click += Event_led_Click;
					PTransLabelV2 label = new PTransLabelV2 { Text = EnumGUITools.EnumGetItemDisplayName(tag._AlarmTypeObject), Bounds = new Rectangle(80, y + 8, 560, 32) };
					PTransTextButtonV2 btn = new PTransTextButtonV2 { Tag = tag, Text = m_common.GetText("@Clear"), Bounds = new Rectangle(660, y, 160, 40) };
					btn.Click += Event_btnClear_Click;
					Controls.AddRange(new Control[] { led, label, btn });
					m_leds.Add(led);
					m_clearButtons.Add(btn);
					y += 50;
				}
				ucTransControlButtonStrip buttons = new ucTransControlButtonStrip { _ShowButtons = ControlButtons.OK, Location = new Point(660, y + 10) };
				buttons.ButtonClicked += (sender, e) => Close();
				Controls.Add(buttons);
				ClientSize = new Size(860, y + 80);
				UpdateDisplay();
			}

			private void UpdateDisplay()
			{
				frmViewAlarms owner = m_common._Owner;
				AlarmConfiguration cfg = LaneConfiguration.Instance().AlarmConfiguration;
				for (int i = 0; i < m_tags.Count; i++) {
					AlarmSettings settings;
					bool isRaised;
					if (m_isLane) {
						LaneAlarmType alarm = ((LaneAlarmTag)m_tags[i])._AlarmType;
						settings = cfg.GetSettingsForAlarm(alarm);
						isRaised = owner.m_laneAlarmState.GetStateForAlarm(alarm).AlarmIsTriggered;
					} else {
						SensorAlarmType alarm = ((SensorAlarmTag)m_tags[i])._AlarmType;
						settings = cfg.GetSensorAlarmConfiguration(m_common._NdxSensor).GetSettingsForAlarm(alarm);
						isRaised = owner.m_laneAlarmState.GetStateForAlarm(m_common._NdxSensor, alarm).AlarmIsTriggered;
					}
					// The state shown combines whether the alarm is raised with its enable flag
					// and trigger mode from the configuration.
					m_common.ApplyAlarmStateToControls(m_leds[i], m_clearButtons[i], owner.GetAlarmState(isRaised, settings.AlarmEnable, settings.TriggerMode));
				}
			}

			private void Event_led_Click(object sender, EventArgs e)
			{
				try {
					m_common.ShowAlarmDetails((AlarmTagBase)((Control)sender).Tag);
				} catch (Exception ex) {
					if (DefaultExceptionHandler.Handle(ex)) throw;
				}
			}

			private void Event_btnClear_Click(object sender, EventArgs e)
			{
				try {
					// Without permission nothing is cleared or redrawn.
					if (!VerifyClearAlarmPermission()) return;
					frmViewAlarms owner = m_common._Owner;
					object oTag = ((Control)sender).Tag;
					if (oTag is LaneAlarmTag) {
						LaneAlarmType alarm = ((LaneAlarmTag)oTag)._AlarmType;
						// These two alarms also get their own clear on Lane_GUI_Alarms before the
						// owner clears the alarm.
						if (alarm == LaneAlarmType.MissedRejectConfirmNumber) Lane_GUI_Alarms.Instance().MissedRejectConfirmNumberClear();
						if (alarm == LaneAlarmType.BlockedRejectConfirmNumber) Lane_GUI_Alarms.Instance().BlockedRejectConfirmNumberClear();
						owner.ClearLaneAlarm(alarm);
						m_common.UpdateLaneDisplay();
					} else {
						owner.ClearSensorAlarm(m_common._NdxSensor, ((SensorAlarmTag)oTag)._AlarmType);
						m_common.UpdateSensorDisplay();
					}
					// The state is re-read so each row shows the result of the clear.
					UpdateDisplay();
				} catch (Exception ex) {
					if (DefaultExceptionHandler.Handle(ex)) throw;
				}
			}
		}
	}
}

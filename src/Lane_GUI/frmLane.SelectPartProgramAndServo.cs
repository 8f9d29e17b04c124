/*
 * Selects a part program by name, tests part-tracker exception flags, walks the operator through
 * clearing a servo emergency stop, and reports servo errors. SelectPartProgram moves itself onto
 * the UI thread before it reads the control. ClearEmergencyStop re-reads the device status at each
 * step and sends every read failure to ReportServoError. The shorter ReportServoError overloads
 * pass nulls to the full one. Every overload shows nothing when GuiUtility.IsIntellitrainer()
 * returns true.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ChromaPulseLib;
using LaneConfigurationLib;
using LimitsLib;
using Misc.Collections;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Math;
using Misc.Serialization;
using ModelViewLib;
using OverviewControlsLib;
using Selmerix.Localization;
using PopupDialogLib;
using DiscoveryLib;
using GUIElementsLib;
using RemoteClassLib;
using static RemoteClassLib.PartTrackerCommands;
using Utility;
using System.Timers;

namespace Lane_GUI
{
	#region Interface Definition

	public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI
		{
		private PartProgramControl partProgramControl1;

		#region ILaneGUI Members

		public void SelectPartProgram(string PartProgramName)
		{
			try
			{
				if (InvokeRequired)
				{
					// BeginInvoke queues the call on the UI thread and returns at once, so the
					// selection happens later and the caller does not wait for it.
					BeginInvoke(new Action<string>(SelectPartProgram), PartProgramName);
					return;
				}

				var index = -1;
				// This is a linear search that stops at the first descriptor whose _Name matches.
				// A name with no match changes nothing and raises no error.
				for (var i = 0; i < partProgramControl1.Items.Count; ++i)
				{
					var ppd = (PartProgramDescriptor) partProgramControl1.Items[i];
					if (ppd._Name != PartProgramName) continue;
					index = i;
					break;
				}

				if (index != -1)
					RemoteSetPartProgramSelection(index);
			}
			catch (Exception ex)
			{
				// The exception is rethrown only when the default handler returns true. Otherwise
				// it is swallowed.
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		#endregion

		private static bool CheckException(PartTrackerExceptions type, PartTrackerExceptions value)
		{
			// The result is true only when the MSW parts of both values share a set bit and the
			// LSW parts also share one. A match in only one part gives false.
			return (Misc.Math.Math.MSW((int) (uint) type) & Misc.Math.Math.MSW((int) (uint) value)) != 0 &&
					(Misc.Math.Math.LSW((int) (uint) type) & Misc.Math.Math.LSW((int) (uint) value)) != 0;
		}

		/// <summary>
		/// Returns true when no emergency stop is active or the operator waits until it clears.
		/// Returns false if a status read fails or the operator answers No.
		/// </summary>
		private static bool ClearEmergencyStop(ServoConfiguration servoCfg, ServoDevice servoDevice)
		{
			if (!servoDevice.UpdateStatus())
			{
				ReportServoError(Msg.F(Str.Could_not_get_updated_status_.DeviceRead), servoCfg, servoDevice);
				return false;
			}

			if (servoDevice.IsEmergencyStop)
			{
				MsgF title = Msg.F(Str.Emergency_Stop_on_R0.Servo, servoCfg.DisplayedName);

				MsgS message = Msg.S(Str.Wait_for_the_emergency_stop_to_be_cleared_.Dflt);

				// Button2 (No) is the default, so pressing Enter declines to wait.
				DialogResult result = PMessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.No) return false;

				// The status is read again because the stop may have been cleared while the
				// question was open.
				if (!servoDevice.UpdateStatus())
				{
					ReportServoError(Msg.F(Str.Could_not_get_updated_status_.DeviceRead), servoCfg, servoDevice);
					return false;
				}

				if (!servoDevice.IsEmergencyStop)
				{
					return true;
				}

				// Show a non-modal dialog until the emergency stop is cleared, since we can't know at which 
				// point the operator will clear the emergency stop and thus get out of this loop. 
				var dlgStatus = new PMessageBoxNonModal();
				dlgStatus.SetPreferredTopOffset(150);
				dlgStatus.Show(Msg.S(Str.Please_clear_the_emergency_stop_condition_.Dflt), title, MessageBoxIcon.Asterisk);
				// Polls every 250 ms until the stop clears; window messages are processed between
				// polls so the non-modal dialog stays painted while waiting.
				while (servoDevice.IsEmergencyStop)
				{
					Application.DoEvents();
					Thread.Sleep(250);
					if (!servoDevice.UpdateStatus())
					{
						dlgStatus.Close();
						ReportServoError(Msg.F(Str.Could_not_get_updated_status_.DeviceRead), servoCfg, servoDevice);
						return false;
					}
				}
				// The loop exits only after a status read shows the stop cleared, so the dialog is
				// closed here.
				dlgStatus.Close();
			}

			return true;
		}

		public static void ReportServoError(LocalizableMsg ErrorMessage, ServoConfiguration servoCfg, ServoDevice servoDevice)
		{
			if (GuiUtility.IsIntellitrainer())
				return;

			// Without a configuration the title falls back to the generic wording.
			Name servoName = servoCfg == null ? null : servoCfg.DisplayedName;
			MsgF title = servoName != null ?
					Msg.F(Str.Error_Driving_R0.Servo, servoName) :
					Msg.F(Str.Error_Driving_Servo.Dflt);

			// Record details about the device state, if known.
			var message = new MsgList_ItemList();
			message.AddLine(ErrorMessage);

			if (servoDevice != null)
			{
				// A blank line separates the caller's message from the device flags listed after
				// it.
				message.AddLine(Msg.F_Empty(), true);
				if (!servoDevice.IsConnected) message.AddLine(Msg.S(Str.Device_is_not_connected_.Dflt));
				if (servoDevice.IsCommFailure) message.AddLine(Msg.F(Str.Communication_Failure.Device));
				if (servoDevice.IsEmergencyStop) message.AddLine(Msg.F(Str.Emergency_Stop_Triggered.Dflt));
				// servoCfg may be null here, because the two-argument overload passes a
				// device-less call through with a configuration but the device can be given
				// without one.
				if (servoDevice.IsForwardLimit) message.AddLine(ServoConfiguration.GetDisplayedForwardLimitText(servoCfg));
				if (servoDevice.IsReverseLimit) message.AddLine(ServoConfiguration.GetDisplayedReverseLimitText(servoCfg));
				if (servoDevice.IsAlarm) message.AddLine(Msg.S(Str.An_alarm_condition_exists_.Dflt));
				if (servoDevice.IsTimeout) message.AddLine(Msg.S(Str.Servo_timed_out_.Dflt));
				if (servoDevice.IsToleranceExceeded) message.AddLine(Msg.F(Str.Setpoint_Off_Track.Servo));
			}

			PMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private static void ReportServoError(LocalizableMsg ErrorMessage)
		{
			if (GuiUtility.IsIntellitrainer())
				return;

			// Both nulls give the generic title and no device-state lines.
			ReportServoError(ErrorMessage, null, null);
		}

		private static void ReportServoError(LocalizableMsg ErrorMessage, ServoConfiguration servoCfg)
		{
			if (GuiUtility.IsIntellitrainer())
				return;

			ReportServoError(ErrorMessage, servoCfg, null);
		}
		}
	#endregion
}

/*
 * Runs a dialog that calibrates one sensor's part-present delay and, in advanced mode, its strobe
 * and trigger delays, over a live offline image with a crosshair overlay. The constructor copies
 * every sensor's delays from the lane configuration into working arrays and groups camera sensors
 * into inspection modules as bitmasks. Each spin-box edit updates the arrays and sends all eight
 * sensors' delays to the part tracker at once; a part-present delay change is copied to every
 * sensor in the current module. OK writes the working values back and saves the configuration, and
 * Cancel with changes asks whether to save. A nested History keeps snapshots of the three spin
 * values for undo and redo, and edits push onto it.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ChromaPulseLib;
using ImageLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Undo;
using PopupDialogLib;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.ImageCommands;
using static RemoteClassLib.PartTrackerCommands;
using Screens;
using Str = Selmerix.Localization.Str;
using Font = System.Drawing.Font;

namespace Lane_GUI
{
	public class frmPartPresentDelayCalibration : PShadowForm
	{
		/// <summary>
		/// Length of every per-sensor array; the constructor reads this many SensorConfiguration
		/// entries, and FillStrobeTriggerDelays maps exactly eight slots by hand.
		/// </summary>
		const int MAX_SENSORS = 8;

		/// <summary>
		/// Working copies indexed by sensor number; they are sent to the part tracker on each edit
		/// but reach LaneConfiguration only in OnOK.
		/// </summary>
		int[] _ppdValues = new int[MAX_SENSORS];
		ushort[] _strobeDelays = new ushort[MAX_SENSORS];
		ushort[] _triggerDelays = new ushort[MAX_SENSORS];
		/// <summary>
		/// Indexed by module number; bit i is set when sensor i belongs to that module, e.g.
		/// sensors 2 and 3 give the value 12.
		/// </summary>
		int[] _sensorModuleIndexMask = new int[MAX_SENSORS];

		/// <summary>
		/// Module number whose mask holds this dialog's sensor; the PPD copy and save loops use
		/// only this mask.
		/// </summary>
		int _currentSensorModuleIndex;

		readonly int _sensorIndex;
		OverlayWindow _overlayWindow;
		Size _displaySize;

		/// <summary>
		/// Stays false while the constructor loads the spin boxes, so the value-changed handlers
		/// ignore those loads.
		/// </summary>
		bool m_initialized;
		readonly History m_history;

		readonly StrDict m_text = new StrDict();

		public frmPartPresentDelayCalibration(int SensorIndex)
		{
			LaneConfiguration C = LaneConfiguration.Instance();
			// The session is closed in Dispose.
			m_offlineImagingSession = OfflineImagingSession.Open(C.NumberOfSensors, SensorIndex, OfflineImagingSession.Caller.frmPPD);
			_displaySize = new Size();
			_sensorIndex = SensorIndex;

			// Module counter; it advances each time a further camera with
			// InspectionModuleSensorIndex 0 is met.
			int _sensorModuleIndex = 0;
			_currentSensorModuleIndex = 0;
			InitializeComponent();
			SetText();

			MassCommands massCommands = new MassCommands();
			// Paired with SetSensorTypes() in OnClosed.
			massCommands.SetSensorTypesEX(true);

			// Reads all eight slots, not just NumberOfSensors, so the tracker always gets a full
			// set of eight delays.
			for (int i = 0; i < MAX_SENSORS; i++)
			{
				_ppdValues[i] = C.SensorConfiguration[i].PartPresentDelay;
				_strobeDelays[i] = (ushort)C.SensorConfiguration[i].FireStrobeDelay;
				_triggerDelays[i] = (ushort)C.SensorConfiguration[i].TriggerDelay;
				_sensorModuleIndexMask[i] = 0;
			}

			// A new module starts at each camera whose InspectionModuleSensorIndex is 0, except
			// the first one met. Cameras 0–3 with indices 0,1,0,1 give mask[0] = 3 (sensors 0, 1)
			// and mask[1] = 12 (sensors 2, 3); any camera before the first index-0 camera falls
			// into module 0.
			bool _foundInspectionModuleZeroCamera = false;
			for (int i = 0; i < C.NumberOfSensors; i++)
			{
				if (SensorTypeUtils.IsCamera(C.SensorConfiguration[i].SensorType))
				{
					if (_foundInspectionModuleZeroCamera && C.SensorConfiguration[i].InspectionModuleSensorIndex == 0)
					{
						_foundInspectionModuleZeroCamera = false;
						_sensorModuleIndex++;
					}
					if (!_foundInspectionModuleZeroCamera && C.SensorConfiguration[i].InspectionModuleSensorIndex == 0)
						_foundInspectionModuleZeroCamera = true;
					if (i == _sensorIndex)
						_currentSensorModuleIndex = _sensorModuleIndex;
					// Non-camera sensors get no bit here, so a PPD change never spreads to them.
					_sensorModuleIndexMask[_sensorModuleIndex] |= 1 << i;
				}			
			}
			// A scalar sensor (a mass sensor …) is in no camera's module: its delay is its own.
			if (!SensorTypeUtils.IsCamera(C.SensorConfiguration[_sensorIndex].SensorType))
				_sensorModuleIndexMask[_currentSensorModuleIndex = _sensorModuleIndex + 1] = 1 << _sensorIndex;

			// These assignments happen before m_initialized is set, so the handlers push no
			// history and send nothing to the tracker.
			numPPD.Value = _ppdValues[_sensorIndex];
			numStrobeDelay.Value = _strobeDelays[_sensorIndex];
			numTriggerDelay.Value = _triggerDelays[_sensorIndex];
			
			// Routes the session's offline image for this sensor into the picture box's window
			// handle.
			RemoteClassLib.ImageCommands.Instance().SetOfflineImageWindow(m_offlineImagingSession,_sensorIndex, picImageWindow.Handle);

			// The overlay sits over the picture box to draw the crosshair; it is shown in OnShown
			// and closed in OnClosed.
			_overlayWindow = new OverlayWindow(picImageWindow);
			_overlayWindow.Paint += new PaintEventHandler(Event_overlayWindow_Paint);

			new MoveHandle(lblTitle, Color.Red);

			// Built after the spin boxes are loaded; GetStateFromGUI reads its snapshots from
			// those boxes.
			m_history = new History(this);

			// For a muxed camera, the picture box keeps its height and takes the image's aspect
			// ratio: 2048x1024 data at height 480 gives 960x480. The overlay paint uses the same
			// _displaySize.
			if (C.SensorConfiguration[SensorIndex].MuxedCameraConfiguration > 0)
			{
				double aspectRatio = (double)C.SensorConfiguration[SensorIndex].DataWidth / C.SensorConfiguration[SensorIndex].DataHeight;
				_displaySize = new Size((int)(picImageWindow.Size.Height * aspectRatio), picImageWindow.Height);
				picImageWindow.Size = _displaySize;
				_overlayWindow.Size = _displaySize;
			}

			m_initialized = true;
		}

		/// <summary>
		/// The first layout runs here rather than in the constructor. Passing false centres the
		/// dialog on the system screen.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			UpdateUI();
			DoLayout(false);
		}

		/// <summary>
		/// Sizes and places the whole dialog around its content. shownOnce=false centres it on the
		/// system screen; true keeps the current Left/Top, as used when the advanced box is
		/// toggled.
		/// </summary>
		private void DoLayout(bool shownOnce)
		{
			// The title's preferred height decides how far down tlMain starts, so a title that
			// wraps pushes the content down.
			Size prefSize = lblTitle.GetPreferredSize();

			tlMain.SuspendLayout();
			tlMain.Top = lblTitle.Top + prefSize.Height + lblTitle.Margin.Bottom + tlMain.Margin.Top;

			tlControls.SuspendLayout();

			// Hiding these rows shrinks the auto-sized tlControls, which changes the width that
			// the centring below uses.
			bool advanced = chkAdvanced.Checked;
			numStrobeDelay.Visible = advanced;
			lblStrobeDelay.Visible = advanced;
			numTriggerDelay.Visible = advanced;
			lblTriggerDelay.Visible = advanced;
			panelSeparatorBottom.Visible = advanced;

			tlControls.ResumeLayout(true); // force layout now to update Width
			tlMain.ResumeLayout();

			// set horz alignment of image window and tlControls within tlMain
			tlMain.SuspendLayout();
			tlControls.SuspendLayout();
			
			int cImageWidth = picImageWindow.Width;
			int cControlsWidth = tlControls.Width;

			// Gives the narrower of image and controls a left margin of half the difference:
			// controls 706 wide over a 640 image give the image a 33 px margin.
			if (cControlsWidth > cImageWidth)
			{
				int left = (cControlsWidth - cImageWidth) / 2;
				Padding m = picImageWindow.Margin;
				m.Left = left;
				picImageWindow.Margin = m;
			}
			else
			{
				int left = (cImageWidth - cControlsWidth) / 2;
				Padding m = tlControls.Margin;
				m.Left = left;
				tlControls.Margin = m;
			}

			tlControls.ResumeLayout(true); // force layout now to update Right
			tlMain.ResumeLayout();

			// set size of whole dialog
			int totalWidth = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
			// tlMain.Bottom already includes its top offset, so the height runs from the form top
			// down through the button strip.
			int totalHeight = tlMain.Bottom + tlMain.Margin.Bottom + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom;


			// -------------------------------------------------------------
			// calc dialog position w.r.t. main form of workstation/workstation
			int left_ = Left;
			// These keep the form's current position when shownOnce is true.
			int top_ = Top;

			// -------------------------------------------------------------
			// OR: calc to center form within the system screen
			if (!shownOnce)
			{
				// Centres inside the system screen's bounds, which can have a non-zero origin.
				var r = SystemScreen.GetSystemScreen().Bounds;
				left_ = r.X + (r.Width - totalWidth) / 2;
				top_ = r.Y + (r.Height - totalHeight) / 2;
			}

			// -------------------------------------------------------------
			// set new bounds and tell the dialog to refresh itself in response to change of size
			Bounds = new Rectangle(left_, top_, totalWidth, totalHeight);
			Refresh();
		}


		#region Text and Localization

		/// <summary>
		/// Fills the key-to-localized-text table; ReSetText then applies it to the controls, and
		/// GetText looks keys up in it.
		/// </summary>
		void SetText()
		{
			// Source text -> ID conversion code:
			//
			// regex find:					^[ \t]*Source_(.*) = "([^"]*)"
			// regex replace:	m_text.Add("@\2", Str.\1.Dflt);
			//
			// Select all the m_text.Add() statements in this file and sort

			m_text.Clear();
			m_text.Add("@Advanced", Str.Advanced.Dialog);
			m_text.Add("@Encoder Ticks", Str.Encoder_Ticks.Dflt);
			m_text.Add("@Part Present Delay", Str.Part_minus_Present_Delay.Dflt);
			m_text.Add("@Start Calibration", Str.Start_Calibration.Dflt);
			m_text.Add("@Strobe Delay [10µs]", Str.Strobe_Delay_10us_.Dflt);
			m_text.Add("@Stop Calibration", Str.Stop_Calibration.Dflt);
			m_text.Add("@Trigger Delay [10µs]", Str.Trigger_Delay_10us_.Dflt);

			ReSetText();
		}

		void ReSetText()
		{
			// Source text -> ID conversion code:
			//
			// regex find:					^[ \t]*__ = GetText\("(.*)"\);
			// regex replace:	<<<leave pattern alone; this code comment serves as documentation of the find/replace>>>
			//
			// regex find:					^[ \t]*__ = GetText\("(.*)".*;[ \t]*(//.*)?$
			// regex replace:	\1 = GetText("@\2");				\3			//  \1 --> \2 
			// 
			// Select all the __ = GetText(...) statements in this function and sort

			lblTitle.Text = this.Text = "(" + LaneConfiguration.Instance().SensorConfiguration[_sensorIndex].Name + ") " + GetText("@Part Present Delay");
			// The title and form caption above are prefixed with the configured sensor name in
			// parentheses.
			lblUnitsPartPresentDelay.Text = "(" + GetText("@Encoder Ticks") + ")";
			lblTriggerDelay.Text = GetText("@Trigger Delay [10µs]");
			lblStrobeDelay.Text = GetText("@Strobe Delay [10µs]");
			chkAdvanced.Text = GetText("@Advanced");
			btnStartCalibration.Text = GetText("@Start Calibration");
			// A latching button shows this text while pressed, i.e. while calibration runs.
			btnStartCalibration._PressedText = GetText("@Stop Calibration");
			lblSeparatorBottom.Text = "";
		}

		/// <summary>
		/// Looks up sKeyFormat in m_text, passing args on for formatting.
		/// </summary>
		string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		#endregion



		/// <summary>
		/// Draws a red crosshair through the window centre plus tick marks every 75 px along both
		/// axes: blue at ±75, then yellow at ±150, ±225 and ±300. The window is assumed to be
		/// 640x480 (centre 320,240) unless the camera is muxed.
		/// </summary>
		void Event_overlayWindow_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				int width = 640;
				int height = 480;
				int centerX = 320;
				int centerY = 240;
				// Muxed cameras use the size computed in the constructor, e.g. 960x480 puts the
				// centre at 480,240.
				if (LaneConfiguration.Instance().SensorConfiguration[_sensorIndex].MuxedCameraConfiguration > 0)
				{
					width = _displaySize.Width;
					centerX = width / 2;
					height = _displaySize.Height;
					centerY = height / 2;
				}
				Graphics g = e.Graphics;

				g.DrawLine(Pens.Red, centerX, height, centerX, 0);
				g.DrawLine(Pens.Red, 0, centerY, width, centerY);

				g.DrawLine(Pens.Blue, centerX - 75, centerY - 8, centerX - 75, centerY + 8);
				g.DrawLine(Pens.Blue, centerX + 75, centerY - 8, centerX + 75, centerY + 8);
				g.DrawLine(Pens.Blue, centerX - 8, centerY - 75, centerX + 8, centerY - 75);
				g.DrawLine(Pens.Blue, centerX - 8, centerY + 75, centerX + 8, centerY + 75);

				for (int c = 2; c < 5; c++)
				{
					g.DrawLine(Pens.Yellow, centerX - (c * 75), centerY - 8, centerX - (c * 75), centerY + 8);
					g.DrawLine(Pens.Yellow, centerX + (c * 75), centerY - 8, centerX + (c * 75), centerY + 8);
					g.DrawLine(Pens.Yellow, centerX - 8, centerY - (c * 75), centerX + 8, centerY - (c * 75));
					g.DrawLine(Pens.Yellow, centerX - 8, centerY + (c * 75), centerX + 8, centerY + (c * 75));
				}
			}
			catch (Exception ex)
			{
				// The exception is rethrown only when the handler returns true; otherwise the
				// paint carries on.
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Copies this sensor's PPD to every sensor in the current module mask, so all cameras of
		/// one inspection module share one delay. With mask 12 and sensor 2 at 500, sensor 3 also
		/// becomes 500.
		/// </summary>
		void SetActivePpdsForCamerasInspectionModule()
		{			
			int ppdValue = _ppdValues[_sensorIndex];
			for (int sensor = 0; sensor < LaneConfiguration.Instance().NumberOfSensors; sensor++)
			{
				if ((_sensorModuleIndexMask[_currentSensorModuleIndex] & (1 << sensor)) != 0)
				{
					_ppdValues[sensor] = ppdValue;
				}
			}
		}

		/// <summary>
		/// Only sensors in the current module are written, which matches the set that
		/// SetActivePpdsForCamerasInspectionModule can have changed.
		/// </summary>
		void SaveInspectionModuleActiveCamerasPpdsToLaneConfig()
		{			
			for (int sensor = 0; sensor < LaneConfiguration.Instance().NumberOfSensors; sensor++)
			{
				if ((_sensorModuleIndexMask[_currentSensorModuleIndex] & (1 << sensor)) != 0)
				{
					LaneConfiguration.Instance().SensorConfiguration[sensor].PartPresentDelay = _ppdValues[sensor];
				}
			}
		}

		/// <summary>
		/// Also wired to IsSpinningChanged: while a spin is in progress it returns early, and when
		/// spinning stops the settled value is applied once.
		/// </summary>
		void Event_numPPD_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_initialized)
					return;
				if (numPPD._IsSpinning)
					return;

				// History is pushed before the working arrays and the tracker change.
				m_history.Push();

				_ppdValues[_sensorIndex] = (int)numPPD.Value;
				SetActivePpdsForCamerasInspectionModule();

				EncoderDelays encoderDelays = new EncoderDelays();
				for (int i = 0; i < MAX_SENSORS; i++)
				{
					// Sensor types of 200 and above get half the current part width added: PPD
					// 1000 with part width 301 sends 1000 + 150 = 1150 (integer division). Other
					// types send the bare PPD.
					if ((int)LaneConfiguration.Instance().SensorConfiguration[i].SensorType >= 200 ) // adjust PPDs of cameras by the part width so sensor will be located where the camera's lines are
					{
						encoderDelays.SetDelay(i, _ppdValues[i] + InspectionManager.Instance()._CurrentPartProgram._PartWidth / 2);
					}
					else
						encoderDelays.SetDelay(i, _ppdValues[i]);
				}
				// All eight delays go out together, including sensors outside this module at their
				// loaded values.
				PartTrackerCommands.Instance().SetPartPresentDelays(encoderDelays);

				UpdateUI();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}// Event_numPPD_ValueChanged()

		/// <summary>
		/// Same spin guard and flow as the PPD handler, but it touches only this sensor's strobe
		/// slot and sends nothing for the PPDs.
		/// </summary>
		void Event_numStrobeDelay_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_initialized)
					return;
				if (numStrobeDelay._IsSpinning)
					return;

				m_history.Push();

				_strobeDelays[_sensorIndex] = (ushort)numStrobeDelay.Value;

				StrobeTriggerDelays std;
				FillStrobeTriggerDelays(out std);
				// The struct carries both strobe and trigger delays, so both sets are resent.
				PartTrackerCommands.Instance().SetFireStrobeDelays(std);

				UpdateUI();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}// Event_numStrobeDelay_ValueChanged()

		/// <summary>
		/// Mirrors the strobe handler; trigger delays are sent through the same SetFireStrobeDelays
		/// call.
		/// </summary>
		void Event_numTriggerDelay_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_initialized)
					return;
				if (numTriggerDelay._IsSpinning)
					return;

				m_history.Push();

                _triggerDelays[_sensorIndex] = (ushort)numTriggerDelay.Value;

				StrobeTriggerDelays std;
				FillStrobeTriggerDelays(out std);
				PartTrackerCommands.Instance().SetFireStrobeDelays(std);

				UpdateUI();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}// Event_numTriggerDelay_ValueChanged()

		/// <summary>
		/// Slot i of each array goes to Strobe{i}Delay and Trigger{i}Delay, for i = 0 to 7.
		/// </summary>
		void FillStrobeTriggerDelays(out StrobeTriggerDelays std)
		{
            std.Strobe0Delay = _strobeDelays[0];
            std.Strobe1Delay = _strobeDelays[1];
            std.Strobe2Delay = _strobeDelays[2];
            std.Strobe3Delay = _strobeDelays[3];
            std.Strobe4Delay = _strobeDelays[4];
            std.Strobe5Delay = _strobeDelays[5];
            std.Strobe6Delay = _strobeDelays[6];
            std.Strobe7Delay = _strobeDelays[7];

            std.Trigger0Delay = _triggerDelays[0];
            std.Trigger1Delay = _triggerDelays[1];
            std.Trigger2Delay = _triggerDelays[2];
            std.Trigger3Delay = _triggerDelays[3];
            std.Trigger4Delay = _triggerDelays[4];
            std.Trigger5Delay = _triggerDelays[5];
            std.Trigger6Delay = _triggerDelays[6];
            std.Trigger7Delay = _triggerDelays[7];
		}

		/// <summary>
		/// One undo/redo snapshot of the three spin-box values as shown in the GUI, not of the
		/// per-sensor arrays.
		/// </summary>
		private class HistoryItem : HistoryItemBase
		{
			public readonly int _PPDTicks;
			public readonly int _StrobeDelay_10us;
			public readonly int _TriggerDelay_10us;

			/// <summary>
			/// Private, so snapshots are only created by FromGUI.
			/// </summary>
			HistoryItem(int ppdTicks, int strobeDelay_us, int triggerDelay_us)
			{
				_PPDTicks = ppdTicks;
				_StrobeDelay_10us = strobeDelay_us;
				_TriggerDelay_10us = triggerDelay_us;
			}

			/// <summary>
			/// Ignores the PPD. It is true when strobe or trigger differ, which lets undo/redo
			/// reveal the hidden advanced rows before changing them.
			/// </summary>
			public bool IsAdvancedChangeFrom(HistoryItem rhs)
			{
				if (_StrobeDelay_10us != rhs._StrobeDelay_10us) return true;
				if (_TriggerDelay_10us != rhs._TriggerDelay_10us) return true;
				return false;
			}

			// === Change State Interface ===

			public static HistoryItem FromGUI(frmPartPresentDelayCalibration outer)
			{
				int ppdTicks = (int)outer.numPPD.Value;
				int pfgd = (int)(outer.numStrobeDelay.Value);
				int tgd = (int)(outer.numTriggerDelay.Value);
				return new HistoryItem(ppdTicks, pfgd, tgd);
			}

			/// <summary>
			/// If setting Value raises ValueChanged, the handlers above send the restored delays to
			/// the part tracker. Callers wrap this in BeginUndo/EndUndo or BeginRedo/EndRedo.
			/// </summary>
			public void ApplyToGUI(frmPartPresentDelayCalibration outer)
			{
				outer.numPPD.Value = _PPDTicks;
				outer.numStrobeDelay.Value = _StrobeDelay_10us;
				outer.numTriggerDelay.Value = _TriggerDelay_10us;
			}

			/// <summary>
			/// The cast assumes rhs is also a HistoryItem; all three fields must match.
			/// </summary>
			protected override bool Equals(HistoryItemBase rhs_)
			{
				HistoryItem rhs = (HistoryItem)rhs_;

				if (_PPDTicks != rhs._PPDTicks) return false;
				if (_StrobeDelay_10us != rhs._StrobeDelay_10us) return false;
				if (_TriggerDelay_10us != rhs._TriggerDelay_10us) return false;

				return true;
			}

			public override string ToString()
			{
				return "PPD: " + _PPDTicks + " ticks; SD[10us]: " + _StrobeDelay_10us + "; TD[10us]: " + _TriggerDelay_10us;
			}
		}

		/// <summary>
		/// Binds HistoryBase to this form so that snapshots come from its spin boxes.
		/// </summary>
		private class History : HistoryBase
		{
			private readonly frmPartPresentDelayCalibration m_outer;

			public History(frmPartPresentDelayCalibration outer)
			{
				m_outer = outer;
				Clear();
			}

			protected override HistoryItemBase GetStateFromGUI()
			{
				return HistoryItem.FromGUI(m_outer);
			}
		}

		/// <summary>
		/// PPDs are saved for the whole current module, but strobe and trigger delays only for this
		/// sensor. Save then persists the configuration.
		/// </summary>
		protected virtual void OnOK()
		{
			int PartPresentDelay = (int)numPPD.Value;
			int pfgd = (int)(numStrobeDelay.Value);
			int tgd = (int)(numTriggerDelay.Value);
			SaveInspectionModuleActiveCamerasPpdsToLaneConfig();
			LaneConfiguration.Instance().SensorConfiguration[_sensorIndex].FireStrobeDelay = _strobeDelays[_sensorIndex];
			LaneConfiguration.Instance().SensorConfiguration[_sensorIndex].TriggerDelay = _triggerDelays[_sensorIndex];
			LaneConfiguration.Instance().Save();
			DialogResult = DialogResult.OK;
		}

		protected virtual void OnCancel()
		{
			// When the state differs from the original, No or Cancel on the prompt discards the
			// edits. The tracker is reloaded through UpdatePartTracker, and this sensor's strobe
			// and trigger are restored from configuration and resent. Yes saves through OnOK.
			if (m_history._Current != m_history._OriginalState)
			{
				var res = PMessageBox.SaveChangesOnCancel();
				if (res == DialogResult.No || res == DialogResult.Cancel)
				{
					InspectionManager.Instance().UpdatePartTracker();
					_strobeDelays[_sensorIndex] = (ushort)LaneConfiguration.Instance().SensorConfiguration[_sensorIndex].FireStrobeDelay;
                    _triggerDelays[_sensorIndex] = (ushort)LaneConfiguration.Instance().SensorConfiguration[_sensorIndex].TriggerDelay;
					StrobeTriggerDelays std;
					FillStrobeTriggerDelays(out std);
					PartTrackerCommands.Instance().SetFireStrobeDelays(std);
				}
				else
					OnOK();
			}
			// This runs on every path, including after OnOK.
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Undo may take two presses. If the next state changes strobe or trigger while the
		/// advanced rows are hidden, the first press only checks chkAdvanced (laying the form out
		/// again), and the second press applies the undo.
		/// </summary>
		protected virtual void OnUndo()
		{
			m_history.BeginUndo();

			// this historyItem reflects what is currently in the GUI (i.e. so we can perform a "redo" if things are not as other historyItems expected)
			HistoryItem currItem = (HistoryItem)m_history._Current;
			// Peeks at the state the next undo would restore, without moving the history.
			HistoryItem nextItem = (HistoryItem)m_history.GetNextUndoState();

			bool advancedChanged = nextItem.IsAdvancedChangeFrom(currItem);

			bool doAction = true;

			if (advancedChanged) // "advanced" settings are about to be modified by next item...
			{
				if (!chkAdvanced.Checked) // and GUI isn't current reflecting "advanced" settings...
				{
					chkAdvanced.Checked = true; // reveal advanced settings in GUI
					doAction = false; // don't apply the undo action this iteration, just redo this iteration to show the GUI change; next iteration, actual undo will be applied
				}
			}

			if (doAction)
			{
				// Undo moves the history position; ApplyToGUI then writes that state into the spin
				// boxes.
				nextItem = (HistoryItem)m_history.Undo();
				nextItem.ApplyToGUI(this);
			}

			m_history.EndUndo();

			UpdateUI();
		}

		/// <summary>
		/// Mirrors OnUndo, including the extra press that reveals the advanced rows before a strobe
		/// or trigger redo.
		/// </summary>
		protected virtual void OnRedo()
		{
			m_history.BeginRedo();

			// this historyItem reflects what is currently in the GUI (i.e. so we can perform a "redo" if things are not as other historyItems expected)
			HistoryItem currItem = (HistoryItem)m_history._Current;
			HistoryItem nextItem = (HistoryItem)m_history.GetNextRedoState();

			bool advancedChanged = nextItem.IsAdvancedChangeFrom(currItem);

			bool doAction = true;

			if (advancedChanged) // "advanced" settings are about to be modified by next item...
			{
				if (!chkAdvanced.Checked) // and GUI isn't current reflecting "advanced" settings...
				{
					chkAdvanced.Checked = true; // reveal advanced settings in GUI
					doAction = false; // don't apply the redo action this iteration, just show the GUI change; next iteration, actual redo will be applied
				}
			}

			if (doAction)
			{
				nextItem = (HistoryItem)m_history.Redo();
				nextItem.ApplyToGUI(this);
			}

			m_history.EndRedo();

			UpdateUI();
		}

		protected override void OnShown(EventArgs e)
		{
			// Owned by this form; it is shown only now that the form has a window.
			_overlayWindow.Show(this);
			base.OnShown(e);
		}

		/// <summary>
		/// Restores sensor types through SetSensorTypes(), which pairs with SetSensorTypesEX(true)
		/// in the constructor. Nulling the overlay makes a second pass skip it.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			MassCommands massCommands = new MassCommands();
			massCommands.SetSensorTypes();
			if (_overlayWindow != null)
			{
				_overlayWindow.Close();
				_overlayWindow.Dispose();
				_overlayWindow = null;
			}
			base.OnClosed(e);
		}

		/// <summary>
		/// OK needs a changed state and no running calibration; Cancel is disabled during
		/// calibration. Undo and Redo follow the history.
		/// </summary>
		void UpdateUI()
		{
			bool isCalibrating = btnStartCalibration._IsPressed;

			ucControlButtons.EnableButton(ControlButton.OK, !isCalibrating && m_history._OriginalState != m_history._Current);
			ucControlButtons.EnableButton(ControlButton.Cancel, !isCalibrating);

			ucControlButtons.EnableButton(ControlButton.Undo, m_history._CanUndo);
			ucControlButtons.EnableButton(ControlButton.Redo, m_history._CanRedo);
		}

		/// <summary>
		/// The latching button's pressed state chooses the call: pressed starts offline trigger
		/// calibration for this sensor, released stops it.
		/// </summary>
		void Event_btnCalibration_Click(object sender, EventArgs e)
		{
			try
			{
				if (btnStartCalibration._IsPressed)
				{
					RemoteCommands.Instance().StartOfflineTriggerCalibration(_sensorIndex);
				}
				else
				{
					RemoteCommands.Instance().StopOfflineTriggerCalibration(_sensorIndex);
				}

				UpdateUI();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		void Event_chkAdvanced_CheckedChanged(object sender, EventArgs e)
		{
			// Ignored until the constructor finishes; OnLoad performs the first layout.
			if (!m_initialized)
				return;
			try
			{
				// true keeps the dialog where the user placed it instead of recentring it.
				DoLayout(true);
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Any button outside the four handled ones throws IllegalDefaultCase, which goes through
		/// the same exception handler.
		/// </summary>
		void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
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
					case ControlButton.Undo:
						OnUndo();
						break;
					case ControlButton.Redo:
						OnRedo();
						break;
					default:
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		void Event_numUpDown_DropDownClosed(object sender, EventArgs e)
		{
			try
			{
				// Repaints the button strip once a spin box's drop-down closes.
				ucControlButtons.Refresh();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}// Event_numUpDown_DropDownClosed()

		#region IDisposable Implementation

		/// <summary>
		/// Keeps the disposing branch from running twice.
		/// </summary>
		bool disposed = false;
		readonly OfflineImagingSession m_offlineImagingSession;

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

					if (m_offlineImagingSession != null)
						m_offlineImagingSession.Close();
				}
				disposed = true;
			}
			base.Dispose(disposing);
		}
		
		#endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the spin-box ranges: PPD 1 to 750000 ticks, strobe and trigger 0 to 255. Each spin
        /// box has ValueChanged and IsSpinningChanged wired to the same handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnStartCalibration = new PopupDialogLib.PTransTextButtonV2();
            this.numPPD = new PopupDialogLib.PNumericUpDownV2();
            this.lblUnitsPartPresentDelay = new PopupDialogLib.PTransLabelV2();
            this.picImageWindow = new System.Windows.Forms.PictureBox();
            this.chkAdvanced = new PopupDialogLib.PTransCheckBoxV2();
            this.numStrobeDelay = new PopupDialogLib.PNumericUpDownV2();
            this.lblStrobeDelay = new PopupDialogLib.PTransLabelV2();
            this.lblTriggerDelay = new PopupDialogLib.PTransLabelV2();
            this.numTriggerDelay = new PopupDialogLib.PNumericUpDownV2();
            this.lblSeparatorTop = new System.Windows.Forms.Label();
            this.tlControls = new PopupDialogLib.PTransTableLayoutPanel();
            this.panelSeparatorBottom = new PopupDialogLib.PTransPanel();
            this.lblSeparatorBottom = new System.Windows.Forms.Label();
            this.panelSeparatorTop = new PopupDialogLib.PTransPanel();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartCalibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPPD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnitsPartPresentDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStrobeDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStrobeDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTriggerDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTriggerDelay)).BeginInit();
            this.tlControls.SuspendLayout();
            this.panelSeparatorBottom.SuspendLayout();
            this.panelSeparatorTop.SuspendLayout();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStartCalibration
            // 
            this.btnStartCalibration._Behavior = PopupDialogLib.ButtonBehavior.LatchingControl;
            this.btnStartCalibration._CreateSuspended = Misc.GUI.SuspendedCreationMode.Default;
            this.btnStartCalibration._IsPressed = false;
            this.btnStartCalibration._ShowButton = PopupDialogLib.ShowMode.Always;
            this.btnStartCalibration._UnpressedText = "btnStartCalibration";
            this.btnStartCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartCalibration.Location = new System.Drawing.Point(3, 7);
            this.btnStartCalibration.Margin = new System.Windows.Forms.Padding(3, 7, 30, 3);
            this.btnStartCalibration.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnStartCalibration.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnStartCalibration.Name = "btnStartCalibration";
            this.btnStartCalibration.Padding = new System.Windows.Forms.Padding(14);
            this.btnStartCalibration.Size = new System.Drawing.Size(231, 47);
            this.btnStartCalibration.TabIndex = 0;
            this.btnStartCalibration.Click += new System.EventHandler(this.Event_btnCalibration_Click);
            // 
            // numPPD
            // 
            this.numPPD._AllowKeypad = true;
            this.numPPD._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Limit;
            this.numPPD._DesignShowValidatedNumberEntry = false;
            this.numPPD._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPPD._NumberOfDecimals = ((uint)(0u));
            this.numPPD._NumberStyle = Misc.GUI.BasicNumberStyle.General;
            this.numPPD._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPPD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numPPD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numPPD.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numPPD.Location = new System.Drawing.Point(264, 0);
            this.numPPD.Margin = new System.Windows.Forms.Padding(0);
            this.numPPD.MaxValue = new decimal(new int[] {
            750000,
            0,
            0,
            0});
            this.numPPD.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPPD.Name = "numPPD";
            this.numPPD.Size = new System.Drawing.Size(166, 57);
            this.numPPD.TabIndex = 1;
            this.numPPD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPPD.ValueChanged += new System.EventHandler(this.Event_numPPD_ValueChanged);
            this.numPPD.IsSpinningChanged += new System.EventHandler(this.Event_numPPD_ValueChanged);
            this.numPPD.DropDownClosed += new System.EventHandler(this.Event_numUpDown_DropDownClosed);
            // 
            // lblUnitsPartPresentDelay
            // 
            this.lblUnitsPartPresentDelay._AutoAdjustFontSize = false;
            this.lblUnitsPartPresentDelay._LineSkip_em = 0.1F;
            this.lblUnitsPartPresentDelay.AutoSize = true;
            this.lblUnitsPartPresentDelay.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitsPartPresentDelay.Location = new System.Drawing.Point(450, 18);
            this.lblUnitsPartPresentDelay.Margin = new System.Windows.Forms.Padding(20, 18, 3, 3);
            this.lblUnitsPartPresentDelay.Name = "lblUnitsPartPresentDelay";
            this.lblUnitsPartPresentDelay.Size = new System.Drawing.Size(253, 19);
            this.lblUnitsPartPresentDelay.TabIndex = 9;
            this.lblUnitsPartPresentDelay.TabStop = false;
            this.lblUnitsPartPresentDelay.Text = "lblUnitsPartPresentDelay";
            this.lblUnitsPartPresentDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picImageWindow
            // 
            this.picImageWindow.BackColor = System.Drawing.Color.Black;
            this.picImageWindow.Location = new System.Drawing.Point(3, 3);
            this.picImageWindow.Name = "picImageWindow";
            this.picImageWindow.Size = new System.Drawing.Size(640, 480);
            this.picImageWindow.TabIndex = 1;
            this.picImageWindow.TabStop = false;
            // 
            // chkAdvanced
            // 
            this.chkAdvanced._AutoAdjustFontSize = false;
            this.chkAdvanced._BoxToTextGap = 10;
            this.chkAdvanced._CheckBoxMode = Misc.GUI.CheckBoxMode.Default;
            this.chkAdvanced._CheckboxSize = 41;
            this.chkAdvanced._CreateSuspended = Misc.GUI.SuspendedCreationMode.Default;
            this.chkAdvanced._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkAdvanced._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkAdvanced._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckboxCheckedDisabled;
            this.chkAdvanced._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckboxCheckedEnabled;
            this.chkAdvanced._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckboxUncheckedDisabled;
            this.chkAdvanced._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckboxUncheckedEnabled;
            this.chkAdvanced._LineSkip_em = 0.1F;
            this.chkAdvanced._MinFontSize_points = 8F;
            this.chkAdvanced.AutoSize = true;
            this.chkAdvanced.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkAdvanced.Checked = false;
            this.chkAdvanced.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAdvanced.Location = new System.Drawing.Point(0, 87);
            this.chkAdvanced.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.chkAdvanced.Name = "chkAdvanced";
            this.chkAdvanced.Padding = new System.Windows.Forms.Padding(1);
            this.chkAdvanced.Size = new System.Drawing.Size(185, 47);
            this.chkAdvanced.TabIndex = 10;
            this.chkAdvanced.Text = "chkAdvanced";
            this.chkAdvanced.CheckedChanged += new System.EventHandler(this.Event_chkAdvanced_CheckedChanged);
            // 
            // numStrobeDelay
            // 
            this.numStrobeDelay._AllowKeypad = true;
            this.numStrobeDelay._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Limit;
            this.numStrobeDelay._DesignShowValidatedNumberEntry = false;
            this.numStrobeDelay._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStrobeDelay._NumberOfDecimals = ((uint)(0u));
            this.numStrobeDelay._NumberStyle = Misc.GUI.BasicNumberStyle.General;
            this.numStrobeDelay._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStrobeDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numStrobeDelay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numStrobeDelay.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numStrobeDelay.Location = new System.Drawing.Point(264, 84);
            this.numStrobeDelay.Margin = new System.Windows.Forms.Padding(0);
            this.numStrobeDelay.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numStrobeDelay.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numStrobeDelay.Name = "numStrobeDelay";
            this.numStrobeDelay.Size = new System.Drawing.Size(166, 57);
            this.numStrobeDelay.TabIndex = 11;
            this.numStrobeDelay.Value = new decimal(new int[] {
            123,
            0,
            0,
            0});
            this.numStrobeDelay.ValueChanged += new System.EventHandler(this.Event_numStrobeDelay_ValueChanged);
            this.numStrobeDelay.IsSpinningChanged += new System.EventHandler(this.Event_numStrobeDelay_ValueChanged);
            this.numStrobeDelay.DropDownClosed += new System.EventHandler(this.Event_numUpDown_DropDownClosed);
            // 
            // lblStrobeDelay
            // 
            this.lblStrobeDelay._AutoAdjustFontSize = false;
            this.lblStrobeDelay._LineSkip_em = 0.1F;
            this.lblStrobeDelay.AutoSize = true;
            this.lblStrobeDelay.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStrobeDelay.Location = new System.Drawing.Point(450, 102);
            this.lblStrobeDelay.Margin = new System.Windows.Forms.Padding(20, 18, 3, 3);
            this.lblStrobeDelay.Name = "lblStrobeDelay";
            this.lblStrobeDelay.Size = new System.Drawing.Size(150, 19);
            this.lblStrobeDelay.TabIndex = 12;
            this.lblStrobeDelay.TabStop = false;
            this.lblStrobeDelay.Text = "lblStrobeDelay";
            this.lblStrobeDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTriggerDelay
            // 
            this.lblTriggerDelay._AutoAdjustFontSize = false;
            this.lblTriggerDelay._LineSkip_em = 0.1F;
            this.lblTriggerDelay.AutoSize = true;
            this.lblTriggerDelay.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggerDelay.Location = new System.Drawing.Point(450, 179);
            this.lblTriggerDelay.Margin = new System.Windows.Forms.Padding(20, 18, 3, 3);
            this.lblTriggerDelay.Name = "lblTriggerDelay";
            this.lblTriggerDelay.Size = new System.Drawing.Size(155, 19);
            this.lblTriggerDelay.TabIndex = 14;
            this.lblTriggerDelay.TabStop = false;
            this.lblTriggerDelay.Text = "lblTriggerDelay";
            this.lblTriggerDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numTriggerDelay
            // 
            this.numTriggerDelay._AllowKeypad = true;
            this.numTriggerDelay._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Limit;
            this.numTriggerDelay._DesignShowValidatedNumberEntry = false;
            this.numTriggerDelay._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTriggerDelay._NumberOfDecimals = ((uint)(0u));
            this.numTriggerDelay._NumberStyle = Misc.GUI.BasicNumberStyle.General;
            this.numTriggerDelay._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTriggerDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numTriggerDelay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numTriggerDelay.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numTriggerDelay.Location = new System.Drawing.Point(264, 161);
            this.numTriggerDelay.Margin = new System.Windows.Forms.Padding(0);
            this.numTriggerDelay.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numTriggerDelay.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTriggerDelay.Name = "numTriggerDelay";
            this.numTriggerDelay.Size = new System.Drawing.Size(166, 57);
            this.numTriggerDelay.TabIndex = 13;
            this.numTriggerDelay.Value = new decimal(new int[] {
            123,
            0,
            0,
            0});
            this.numTriggerDelay.ValueChanged += new System.EventHandler(this.Event_numTriggerDelay_ValueChanged);
            this.numTriggerDelay.IsSpinningChanged += new System.EventHandler(this.Event_numTriggerDelay_ValueChanged);
            this.numTriggerDelay.DropDownClosed += new System.EventHandler(this.Event_numUpDown_DropDownClosed);
            // 
            // lblSeparatorTop
            // 
            this.lblSeparatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparatorTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparatorTop.Location = new System.Drawing.Point(0, 11);
            this.lblSeparatorTop.Margin = new System.Windows.Forms.Padding(3, 30, 3, 0);
            this.lblSeparatorTop.Name = "lblSeparatorTop";
            this.lblSeparatorTop.Size = new System.Drawing.Size(701, 2);
            this.lblSeparatorTop.TabIndex = 15;
            // 
            // tlControls
            // 
            this.tlControls._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            this.tlControls._ShowBorder = PopupDialogLib.ShowMode.Never;
            this.tlControls.AutoSize = true;
            this.tlControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlControls.ColumnCount = 3;
            this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlControls.Controls.Add(this.panelSeparatorBottom, 0, 6);
            this.tlControls.Controls.Add(this.btnStartCalibration, 0, 0);
            this.tlControls.Controls.Add(this.numPPD, 1, 0);
            this.tlControls.Controls.Add(this.lblUnitsPartPresentDelay, 2, 0);
            this.tlControls.Controls.Add(this.lblTriggerDelay, 2, 4);
            this.tlControls.Controls.Add(this.chkAdvanced, 0, 2);
            this.tlControls.Controls.Add(this.numTriggerDelay, 1, 4);
            this.tlControls.Controls.Add(this.numStrobeDelay, 1, 2);
            this.tlControls.Controls.Add(this.lblStrobeDelay, 2, 2);
            this.tlControls.Controls.Add(this.panelSeparatorTop, 0, 1);
            this.tlControls.Location = new System.Drawing.Point(3, 509);
            this.tlControls.Name = "tlControls";
            this.tlControls.RowCount = 7;
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.Size = new System.Drawing.Size(706, 233);
            this.tlControls.TabIndex = 16;
            // 
            // panelSeparatorBottom
            // 
            this.panelSeparatorBottom._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            this.panelSeparatorBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlControls.SetColumnSpan(this.panelSeparatorBottom, 3);
            this.panelSeparatorBottom.Controls.Add(this.lblSeparatorBottom);
            this.panelSeparatorBottom.Location = new System.Drawing.Point(0, 218);
            this.panelSeparatorBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelSeparatorBottom.Name = "panelSeparatorBottom";
            this.panelSeparatorBottom.Size = new System.Drawing.Size(700, 15);
            this.panelSeparatorBottom.TabIndex = 25;
            // 
            // lblSeparatorBottom
            // 
            this.lblSeparatorBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparatorBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparatorBottom.Location = new System.Drawing.Point(0, 11);
            this.lblSeparatorBottom.Margin = new System.Windows.Forms.Padding(3, 30, 3, 0);
            this.lblSeparatorBottom.Name = "lblSeparatorBottom";
            this.lblSeparatorBottom.Size = new System.Drawing.Size(698, 2);
            this.lblSeparatorBottom.TabIndex = 15;
            // 
            // panelSeparatorTop
            // 
            this.panelSeparatorTop._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            this.panelSeparatorTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlControls.SetColumnSpan(this.panelSeparatorTop, 3);
            this.panelSeparatorTop.Controls.Add(this.lblSeparatorTop);
            this.panelSeparatorTop.Location = new System.Drawing.Point(0, 57);
            this.panelSeparatorTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelSeparatorTop.Name = "panelSeparatorTop";
            this.panelSeparatorTop.Size = new System.Drawing.Size(703, 27);
            this.panelSeparatorTop.TabIndex = 24;
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            this.tlMain._ShowBorder = PopupDialogLib.ShowMode.Never;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 1;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.picImageWindow, 0, 0);
            this.tlMain.Controls.Add(this.tlControls, 0, 2);
            this.tlMain.Location = new System.Drawing.Point(42, 67);
            this.tlMain.Margin = new System.Windows.Forms.Padding(42, 6, 45, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 3;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(712, 745);
            this.tlMain.TabIndex = 17;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK) 
            | PopupDialogLib.ControlButtons.Undo) 
            | PopupDialogLib.ControlButtons.Redo) 
            | PopupDialogLib.ControlButtons.Last2)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK) 
            | PopupDialogLib.ControlButtons.Last2) 
            | PopupDialogLib.ControlButtons.Last1)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(387, 842);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 20, 3, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(394, 88);
            this.ucControlButtons.TabIndex = 22;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
            this.lblTitle.MaximumSize = new System.Drawing.Size(761, 0);
            this.lblTitle.MinimumSize = new System.Drawing.Size(761, 49);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblTitle.Size = new System.Drawing.Size(761, 49);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmPartPresentDelayCalibration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(793, 942);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.tlMain);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmPartPresentDelayCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "`frmPartPresentDelayCalibration";
            ((System.ComponentModel.ISupportInitialize)(this.btnStartCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPPD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnitsPartPresentDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStrobeDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStrobeDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTriggerDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTriggerDelay)).EndInit();
            this.tlControls.ResumeLayout(false);
            this.tlControls.PerformLayout();
            this.panelSeparatorBottom.ResumeLayout(false);
            this.panelSeparatorTop.ResumeLayout(false);
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// May be null; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PictureBox picImageWindow;
        private PTransTextButtonV2 btnStartCalibration;
        private PNumericUpDownV2 numPPD;
        private PTransLabelV2 lblUnitsPartPresentDelay;
        private PTransCheckBoxV2 chkAdvanced;
        private PNumericUpDownV2 numStrobeDelay;
        private PTransLabelV2 lblStrobeDelay;
        private PTransLabelV2 lblTriggerDelay;
        private PNumericUpDownV2 numTriggerDelay;
        private System.Windows.Forms.Label lblSeparatorTop;
        private PTransTableLayoutPanel tlControls;
        private PTransTableLayoutPanel tlMain;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;
        private PTransPanel panelSeparatorTop;
        private PTransPanel panelSeparatorBottom;
        private System.Windows.Forms.Label lblSeparatorBottom;

        #endregion
    }
}

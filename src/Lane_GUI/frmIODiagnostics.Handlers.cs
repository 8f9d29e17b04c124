// The handlers of the I/O diagnostics screen (written for the build: the first commit wires them
// without holding them).
using System;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
	public partial class frmIODiagnostics
	{
		private void SetText()
		{
			lblTitle.Text = "I/O Diagnostics";
			lblTitleInputs.Text = "Inputs";
			lblTitleOutputs.Text = "Outputs";
			lblCaptPartRate.Text = "Part Rate (ppm)";
			lblCaptEncoderRate.Text = "Encoder Rate (Hz)";
			lblEncoderCounts.Text = "Encoder Counts";
			lblEncoderCountValue.Text = "0";
			btnReset._UnpressedText = "Reset";
			btnStartStop._UnpressedText = "Start";
			btnStartStop._PressedText = "Stop";
			lblSimulatedMode.Text = "Simulated";
		}

		/// <summary>The designer's form is 1108 px high: on a lower screen (1080p) it is the screen's height, at its top, so the
		/// rates (ending at 1071) and the control buttons (anchored to its bottom) are on it.</summary>
		private void DoLayout()
		{
			System.Drawing.Rectangle screen = System.Windows.Forms.Screen.FromControl(this).Bounds;
			if (Height > screen.Height)
				Bounds = new System.Drawing.Rectangle(Left, screen.Top, Width, screen.Height);
			PerformLayout();
		}

		/// <summary>Shows the inputs, the encoder rate, its count since Reset while started and the part rate.</summary>
		private void Event_timerInputs_Tick(object sender, EventArgs e)
		{
			PartTrackerCommands.InputOutputStates states;
			if (m_isSimulated)
			{
				states = new PartTrackerCommands.InputOutputStates();
				states.Inputs0 = (uint)m_random.Next();
				states.EncoderRate_Hz = m_simulatedEncoderRate_Hz;
				states.PartRate_ppm = m_simulatedPartRate_ppm;
				states.EncoderCount = (uint)(m_swSimulation.Elapsed.TotalSeconds * m_simulatedEncoderRate_Hz);
			}
			else
				PartTrackerCommands.Instance().GetInputs(out states);
			for (int nIndex = 0; nIndex < NUM_OF_INPUTS; ++nIndex)
				_InputLED[nIndex].IsOn = (states.Inputs0 & (1u << nIndex)) != 0;
			m_lastEncoderCountReported = states.EncoderCount;
			lblEncoderRateValue.Text = states.EncoderRate_Hz.ToString();
			if (m_displayEncoderPulses)
				lblEncoderCountValue.Text = unchecked(states.EncoderCount - m_encoderCountOffset).ToString();
			lblPartRateValue.Text = states.PartRate_ppm.ToString();
		}

		private void Event_buttonResetEncoderCounts_Click(object sender, EventArgs e)
		{
			m_encoderCountOffset = m_lastEncoderCountReported;
		}

		private void Event_btnStartStop_ButtonPressedChanged(object sender, ButtonPressedChangedEventArgs e)
		{
			m_displayEncoderPulses = btnStartStop._IsPressed;
			m_encoderCountOffset = m_lastEncoderCountReported;
		}

		/// <summary>A light-tree LED toggles its output (bit 20 + n of the outputs, active low).</summary>
		private void Event_outputLED_CheckedChanged(object sender, EventArgs e)
		{
			ToggleOutput((LED)sender, NUM_OF_SENSOR_REJ_OUTPUTS);
		}

		/// <summary>A sensor, strobe or rejecter LED toggles its output (bit n of the outputs).</summary>
		private void Event_sensorsRejecters_CheckedChanged(object sender, EventArgs e)
		{
			ToggleOutput((LED)sender, 0);
		}

		private void ToggleOutput(LED led, int firstBit)
		{
			lock (lockTransfers)
			{
				_shadowTriggersStrobesRejecters ^= 1u << (((LEDTag)led.Tag)._Index + firstBit);
				PartTrackerCommands.Instance().SetOutputs(_shadowTriggersStrobesRejecters);
			}
			led.IsOn = !led.IsOn;
		}

		/// <summary>Closing puts the outputs back as they were when the screen opened.</summary>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			timerInputs.Enabled = false;
			if (_shadowTriggersStrobesRejecters != _initialTriggersStrobesRejecters)
				PartTrackerCommands.Instance().SetOutputs(_initialTriggersStrobesRejecters);
			Close();
		}
	}
}

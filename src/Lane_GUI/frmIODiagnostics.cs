/*
 * Runs a diagnostics window that shows the part tracker's 32 inputs and 26 outputs as LED and
 * label pairs, and lets the user click output LEDs. The constructor reads the tracker
 * configuration and the current I/O states, then builds arrays that map each designer LED and
 * label to a bit position. Each LED gets a row and column tag, and inputs and outputs that a
 * non-eight-channel tracker lacks are disabled. If the tracker returns an all-zero state, the form
 * either switches to simulation or warns and slows polling; in every case it then starts the
 * polling timer.
 */
#region Namespaces...

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using static Environment.SeriesV.Debugging;
using Misc.GUI;
using PopupDialogLib;
using Selmerix.Localization;
using RemoteClassLib;
using Utility;

#endregion

namespace Lane_GUI
{
	public partial class frmIODiagnostics : PShadowForm
	{
		#region Member Data...

		/// <summary>
		/// The number of inputs to display on the screen. 
		/// Currently, never more than 32.
		/// </summary>
		private const int NUM_OF_INPUTS = 32;
		/// <summary>
		/// The number of light tree outputs. 
		/// Currently, never more than 6.
		/// </summary>
		private const int NUM_OF_LT_OUTPUTS = 6;
		/// <summary>
		/// The number of sensors, strobes, and rejecters. 
		/// Currently, never more than 20.
		/// </summary>
		private const int NUM_OF_SENSOR_REJ_OUTPUTS = 20;
		/// <summary>
		/// Grid shapes used to tag LEDs: 4 rows of 8 give the 32 inputs, and outputs are laid out 8
		/// columns wide, with one light-tree row followed by three rows for sensors, strobes and
		/// rejecters.
		/// </summary>
		private const int nRowsInput = 4, nColumnsInput = 8;
		private const int nRowsLightTreeOutput = 1;
		private const int nRowsOutputOther = 3;
		private const int nRowsOutput = 4, nColumnsOutput = 8;
		/// <summary>
		/// Set in the constructor: when the lane's PartTracker_IPAddress is 0 it comes from the
		/// lane configuration, otherwise it is true when the tracker's MotherboardType is 1.
		/// </summary>
		private readonly bool m_is8ChannelPartTracker;
		private readonly bool m_asynCorrelationInternal;

		private readonly object lockTransfers = new object();
		/// <summary>
		/// Output word as read from the tracker: bits 0 to 19 hold the sensor, strobe and rejecter
		/// outputs in _OutputLED order, and bits 20 to 25 hold the six light-tree outputs.
		/// </summary>
		private uint _shadowTriggersStrobesRejecters;
		private uint _initialTriggersStrobesRejecters;
		/// <summary>
		/// Light-tree bits, all ones (0xFFFF) until the constructor replaces them with bits 20 to
		/// 25 of the output word read from the tracker.
		/// </summary>
		private ushort _shadowOuputLightTree = unchecked((ushort)(~0));
		private ushort _initialOuputLightTree = unchecked((ushort)(~0));
		private readonly StrDict m_text = new StrDict();

		private LED[] _InputLED;
		private LED[] _LightTreeLED;
		private LED[] _OutputLED;
		private PTransLabelV2[] _InputLabel;
		private PTransLabelV2[] _LightTreeLabel;
		private PTransLabelV2[] _OutputLabel;

		private bool m_displayEncoderPulses;
		private uint m_lastEncoderCountReported;
		private uint m_encoderCountOffset;
		private bool m_isSimulated;
		private Stopwatch m_swSimulation;
		private Random m_random;
		/// <summary>
		/// These defaults are replaced in the constructor by the configured simulation rates, cast
		/// to ushort, which keeps only the low 16 bits of larger values.
		/// </summary>
		private ushort m_simulatedEncoderRate_Hz = 10000;
		private ushort m_simulatedPartRate_ppm = 200;

		#endregion

		#region Controls...

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerInputs;
		private PTransLabelV2 lblCaptPartRate;
		private PTransLabelV2 lblPartRateValue;
		private PTransLabelV2 lblCaptEncoderRate;
		private PTransLabelV2 lblEncoderRateValue;
		private PTransGroupBox groupOutput;
		private PTransLabelV2 lblOut17;
		private PTransLabelV2 lblOut16;
		private PTransLabelV2 lblOut15;
		private PTransLabelV2 lblOut14;
		private PTransLabelV2 lblOut13;
		private PTransLabelV2 lblOut12;
		private PTransLabelV2 lblOut11;
		private PTransLabelV2 lblOut10;
		private LED ledOut17;
		private LED ledOut16;
		private LED ledOut15;
		private LED ledOut14;
		private LED ledOut13;
		private LED ledOut12;
		private LED ledOut11;
		private LED ledOut10;
		private PTransLabelV2 lblOut33;
		private PTransLabelV2 lblOut32;
		private PTransLabelV2 lblOut31;
		private PTransLabelV2 lblOut30;
		private LED ledOut33;
		private LED ledOut32;
		private LED ledOut31;
		private LED ledOut30;
		private PTransLabelV2 lblOut27;
		private PTransLabelV2 lblOut26;
		private PTransLabelV2 lblOut25;
		private PTransLabelV2 lblOut24;
		private PTransLabelV2 lblOut23;
		private PTransLabelV2 lblOut22;
		private PTransLabelV2 lblOut21;
		private PTransLabelV2 lblOut20;
		private LED ledOut27;
		private LED ledOut26;
		private LED ledOut25;
		private LED ledOut24;
		private LED ledOut23;
		private LED ledOut22;
		private LED ledOut21;
		private LED ledOut20;
		private LED ledIn00;
		private LED ledIn01;
		private LED ledIn02;
		private LED ledIn03;
		private LED ledIn04;
		private LED ledIn05;
		private LED ledIn06;
		private LED ledIn07;
		private PTransLabelV2 lblIn00;
		private PTransLabelV2 lblIn01;
		private PTransLabelV2 lblIn02;
		private PTransLabelV2 lblIn03;
		private PTransLabelV2 lblIn04;
		private PTransLabelV2 lblIn05;
		private PTransLabelV2 lblIn06;
		private PTransLabelV2 lblIn07;
		private LED ledIn10;
		private LED ledIn11;
		private LED ledIn12;
		private LED ledIn13;
		private LED ledIn14;
		private LED ledIn15;
		private LED ledIn16;
		private LED ledIn17;
		private PTransLabelV2 lblIn10;
		private PTransLabelV2 lblIn11;
		private PTransLabelV2 lblIn12;
		private PTransLabelV2 lblIn13;
		private PTransLabelV2 lblIn14;
		private PTransLabelV2 lblIn15;
		private PTransLabelV2 lblIn16;
		private PTransLabelV2 lblIn17;
		private LED ledIn20;
		private LED ledIn21;
		private LED ledIn22;
		private LED ledIn23;
		private LED ledIn24;
		private LED ledIn25;
		private LED ledIn26;
		private LED ledIn27;
		private PTransLabelV2 lblIn20;
		private PTransLabelV2 lblIn21;
		private PTransLabelV2 lblIn22;
		private PTransLabelV2 lblIn23;
		private PTransLabelV2 lblIn24;
		private PTransLabelV2 lblIn25;
		private PTransLabelV2 lblIn26;
		private PTransLabelV2 lblIn27;
		private LED ledIn30;
		private LED ledIn31;
		private LED ledIn32;
		private LED ledIn33;
		private LED ledIn34;
		private LED ledIn35;
		private LED ledIn36;
		private LED ledIn37;
		private PTransLabelV2 lblIn30;
		private PTransLabelV2 lblIn31;
		private PTransLabelV2 lblIn32;
		private PTransLabelV2 lblIn33;
		private PTransLabelV2 lblIn34;
		private PTransLabelV2 lblIn35;
		private PTransLabelV2 lblIn36;
		private PTransLabelV2 lblIn37;
		private PTransGroupBox groupInput;
		private PTransLabelV2 lblOut05;
		private PTransLabelV2 lblOut04;
		private PTransLabelV2 lblOut03;
		private PTransLabelV2 lblOut02;
		private PTransLabelV2 lblOut01;
		private PTransLabelV2 lblOut00;
		private LED ledOut05;
		private LED ledOut04;
		private LED ledOut03;
		private LED ledOut02;
		private LED ledOut01;
		private LED ledOut00;
		private PTransLabelV2 lblTitleOutputs;
		private PTransLabelV2 lblTitleInputs;
		private PTransTableLayoutPanel tlRates;
		private PTransLabelV2 lblTitle;
		private ucTransControlButtonStrip ucControlButtons;
		private PTransTextButtonV2 btnReset;
		private PTransLabelV2 lblEncoderCounts;
		private PTransLabelV2 lblEncoderCountValue;
		private PTransTextButtonV2 btnStartStop;
		private PTransLabelV2 lblSimulatedMode;

		#endregion

		#region Construction...

		/// <summary>
		/// constructor
		/// </summary>
		public frmIODiagnostics()
		{
			PartTrackerCommands.DPTConfiguration config;
			// The configuration is read before InitializeComponent because it decides the channel
			// count, which is used later to disable controls.
			PartTrackerCommands.Instance().GetConfiguration(out config);
			m_displayEncoderPulses = false;
			m_is8ChannelPartTracker = LaneConfigurationLib.LaneConfiguration.Instance().PartTracker_IPAddress == 0 ?
				LaneConfigurationLib.LaneConfiguration.Instance().IsEightChannelTracker() :
				config.MotherboardType == 1;
			m_asynCorrelationInternal =
				LaneConfigurationLib.LaneConfiguration.Instance().AsyncCorrelationMode ==
					LaneConfigurationLib.LaneConfiguration.AsyncCorrelationMode_t.Internal;
			m_simulatedEncoderRate_Hz = (ushort)LaneConfigurationLib.LaneConfiguration.Instance().PartTrackerSimulatedEncoderRate;
			m_simulatedPartRate_ppm = (ushort)LaneConfigurationLib.LaneConfiguration.Instance().PartTrackerSimulatedPartRate;
			// Must run before any of the arrays below are built, because the LED and label fields
			// are null until the designer code creates them.
			InitializeComponent();
			lblSimulatedMode.SetForcedForeColor(System.Drawing.Color.Goldenrod);

			//Create an array of the LEDs that will display present input state values.
			_InputLED = new LED[]
                { ledIn00, ledIn01, ledIn02, ledIn03, ledIn04, ledIn05, ledIn06, ledIn07,
                  ledIn10, ledIn11, ledIn12, ledIn13, ledIn14, ledIn15, ledIn16, ledIn17,
                  ledIn20, ledIn21, ledIn22, ledIn23, ledIn24, ledIn25, ledIn26, ledIn27,
                  ledIn30, ledIn31, ledIn32, ledIn33, ledIn34, ledIn35, ledIn36, ledIn37 };

			//Tag each LED with the row/column it represents.
			int ledIndex = 0;
			// With ledIndex 0, each tag's row is just nRow; for example, ledIn13 sits at index 11
			// and gets tag (11, 1, 3), matching the digits in its name.
			for (int nRow = 0; nRow < nRowsInput; ++nRow)
			{
				for (int nCol = 0; nCol < nColumnsInput; ++nCol)
				{
					int nIndex = (nRow * nColumnsInput) + nCol;

					if (nIndex < _InputLED.Length)
						_InputLED[nIndex].Tag = new LEDTag(nIndex, ledIndex + nRow, nCol);
				}
			}

			//Create an array of the labels that correspond the to LED inputs.
			_InputLabel = new PTransLabelV2[]
                { lblIn00, lblIn01, lblIn02, lblIn03, lblIn04, lblIn05, lblIn06, lblIn07,
                  lblIn10, lblIn11, lblIn12, lblIn13, lblIn14, lblIn15, lblIn16, lblIn17,
                  lblIn20, lblIn21, lblIn22, lblIn23, lblIn24, lblIn25, lblIn26, lblIn27,
                  lblIn30, lblIn31, lblIn32, lblIn33, lblIn34, lblIn35, lblIn36, lblIn37 };

			//Create an array of the LEDs that display present output state values for the light tree.
			_LightTreeLED = new LED[]
             { ledOut00, ledOut01, ledOut02, ledOut03, ledOut04, ledOut05 };

			//Create an array of the labels that correspond the to LED light tree outputs.
			_LightTreeLabel = new PTransLabelV2[]
                { lblOut00, lblOut01, lblOut02, lblOut03, lblOut04, lblOut05 };


			//Tag each LED with the row/column it represents.
			ledIndex = 0;
			// The light-tree row has 8 columns but only 6 LEDs, so the length check skips columns
			// 6 and 7; all six tags use row 0.
			for (int nRow = 0; nRow < nRowsLightTreeOutput; ++nRow)
			{
				for (int nCol = 0; nCol < nColumnsOutput; ++nCol)
				{
					int nIndex = (nRow * nColumnsOutput) + nCol;
					if (nIndex < _LightTreeLED.Length)
						_LightTreeLED[nIndex].Tag = new LEDTag(nIndex, ledIndex + nRow, nCol);
				}
			}

			//Create an array of the LEDs that display present output state values.
			_OutputLED = new LED[]
                { ledOut10, ledOut11, ledOut12, ledOut13, ledOut14, ledOut15, ledOut16, ledOut17,
                  ledOut20, ledOut21, ledOut22, ledOut23, ledOut24, ledOut25, ledOut26, ledOut27,
                  ledOut30, ledOut31, ledOut32, ledOut33 };

			//Create an array of the labels that correspond the to LED outputs.
			_OutputLabel = new PTransLabelV2[]
                { lblOut10, lblOut11, lblOut12, lblOut13, lblOut14, lblOut15, lblOut16, lblOut17,
                  lblOut20, lblOut21, lblOut22, lblOut23, lblOut24, lblOut25, lblOut26, lblOut27,
                  lblOut30, lblOut31, lblOut32, lblOut33 };

			//Tag each LED with the row/column it represents.
			ledIndex = 1;
			// ledIndex starts at 1 so these rows are tagged 1 to 3, below light-tree row 0;
			// ledOut10 at index 0 gets (0, 1, 0), and ledOut33 at index 19 gets (19, 3, 3). The
			// length check skips the last four of the 24 grid slots.
			for (int nRow = 0; nRow < nRowsOutputOther; ++nRow)
			{
				for (int nCol = 0; nCol < nColumnsOutput; ++nCol)
				{
					int nIndex = (nRow * nColumnsOutput) + nCol;

					if (nIndex < _OutputLED.Length)
						_OutputLED[nIndex].Tag = new LEDTag(nIndex, ledIndex + nRow, nCol);
				}
			}
			// Runs before the names below are assigned, so the I/O label texts set next take the
			// place of anything SetText gives those labels.
			SetText();
            // Exactly 32 names, indexed in the same order as _InputLED and _InputLabel; the loop
            // below reads one per input, so the count must stay equal to NUM_OF_INPUTS.
            string[] inputNames = new string[]
            {
                "ENC_AIN", "ENC_BIN", "ENV_ZIN", 
                "PDE(0)", "PDE(1)", "PDE(2)", "PDE(3)", "PDE(4)", "PKT_IN", 
                "MP1", "MP2", "MP3", "MP4",
                "REJ_CNFM_SNS(0)", "REJ_CNFM_SNS(1)", "REJ_CNFM_SNS(2)", "REJ_CNFM_SNS(3)",
                "GENERIC_IN(0)", "GENERIC_IN(1)", "GENERIC_IN(2)", "GENERIC_IN(3)", "GENERIC_IN(4)", "GENERIC_IN(5)", "GENERIC_IN(6)", "GENERIC_IN(7)",
                "CHUTE_FULL_SNS(0)", "CHUTE_FULL_SNS(1)", "CHUTE_FULL_SNS(2)", "CHUTE_FULL_SNS(3)",
                "E_STOP", "SPARE(0)", "SPARE(1)"
            };
			// Every input LED starts in blinking mode until the first state update arrives.
			for (int nIndex = 0; nIndex < NUM_OF_INPUTS; ++nIndex)
			{
				_InputLED[nIndex].LedColor = LED.LEDColor.Blinking;
				_InputLabel[nIndex].Text = inputNames[nIndex];
				if (!m_is8ChannelPartTracker) //Simulated 8-channel.
				{
					// On a non-eight-channel tracker this leaves only indices 0 to 3, 8, 10, 11,
					// 13 and 14 enabled, plus index 4 when async correlation is Internal; indices
					// 15 to 31 are all disabled.
					if ((nIndex == 4 && !m_asynCorrelationInternal) ||
						(nIndex >= 5 && nIndex <= 7) ||
						nIndex == 9 || nIndex == 12 ||
						nIndex >= 15)
					{
						_InputLED[nIndex].Enabled = false;
						_InputLabel[nIndex].Enabled = false;
					}
				}
			}

			//Get the initial state values of the outputs
			PartTrackerCommands.InputOutputStates inputs;
			PartTrackerCommands.Instance().GetInputs(out inputs);
			// The shadow copy starts equal to the initial word, so the form can later tell how far
			// the outputs have moved from the state at opening.
			_shadowTriggersStrobesRejecters = _initialTriggersStrobesRejecters = inputs.Outputs0;
			// Shifting right by 20 and masking with 0x3f isolates the six light-tree bits, for
			// example bits 20 to 25 become bits 0 to 5.
			_shadowOuputLightTree = unchecked((ushort)((_shadowTriggersStrobesRejecters >>
				NUM_OF_SENSOR_REJ_OUTPUTS) & 0x3f));
			_initialOuputLightTree = _shadowOuputLightTree;
			string[] lightTreeNames = new string[]  { "LT Blue", "LT Red", "LT Yellow", "LT Green", "LT White", "LT Horn (Inverted)" };
			for (int nIndex = 0; nIndex < NUM_OF_LT_OUTPUTS; ++nIndex)
			{
				_LightTreeLED[nIndex].LedColor = LED.LEDColor.LowIsOnLED;
				_LightTreeLED[nIndex].Cursor = PCursors.Clickable();
				// Light-tree LEDs are lit when their bit is clear, because the word is inverted
				// before the test; for example, if bit 21 is 0, "LT Red" shows on. The sensor and
				// rejecter LEDs below test the bit without inverting it.
				_LightTreeLED[nIndex].IsOn =
					((~_shadowTriggersStrobesRejecters & (1 << (nIndex + NUM_OF_SENSOR_REJ_OUTPUTS))) != 0);

				// Light-tree and sensor or rejecter LEDs use different click handlers, since their
				// bits sit in different parts of the output word.
				_LightTreeLED[nIndex].Click += new EventHandler(Event_outputLED_CheckedChanged);
				_LightTreeLabel[nIndex].Text = lightTreeNames[nIndex];
			}

            string[] outputNames = new string[]
            {
                "SENSOR(1)", "SENSOR(2)", "SENSOR(3)", "SENSOR(4)", "SENSOR(5)", "SENSOR(6)", "SENSOR(7)", "SENSOR(8)",
                "STROBE(1)", "STROBE(2)", "STROBE(3)", "STROBE(4)", "STROBE(5)", "STROBE(6)", "STROBE(7)", "STROBE(8)",
                "REJECTOR(1)", "REJECTOR(2)", "REJECTOR(3)", "REJECTOR(4)"
            };

            for (int nIndex = 0; nIndex < NUM_OF_SENSOR_REJ_OUTPUTS; ++nIndex)
			{
				_OutputLED[nIndex].LedColor = LED.LEDColor.LowIsOnLED;
				_OutputLED[nIndex].Cursor = PCursors.Clickable();
				_OutputLED[nIndex].IsOn =
					((_shadowTriggersStrobesRejecters & (1 << nIndex)) != 0);

				_OutputLED[nIndex].Click += new EventHandler(Event_sensorsRejecters_CheckedChanged);

				_OutputLabel[nIndex].Text = outputNames[nIndex];
                if (!m_is8ChannelPartTracker) //Simulated 8-channel.
				{
					// && binds tighter than ||, so on a non-eight-channel tracker indices 2 to 7,
					// 10 to 15 and 18 to 19 are disabled, leaving SENSOR(1) and (2), STROBE(1) and
					// (2), and REJECTOR(1) and (2).
					if (nIndex >= 2 && nIndex <= 7 ||
						nIndex >= 10 && nIndex <= 15 ||
						nIndex >= 18)
					{
						_OutputLED[nIndex].Enabled = false;
						_OutputLabel[nIndex].Enabled = false;
					}
				}
			}

			//Setup and test the timer used to continuously update state values.
			timerInputs.Interval = 33;
            // A board temperature and timestamp that are both zero are taken as no reply from the
            // tracker; the 33 ms interval set just above gives roughly 30 updates a second
            // otherwise.
            if (inputs.BoardTemperature == 0 && inputs.TimeStamp == 0)
            {
                // Simulation is used when ForcePartSimulation is on or the GUI reports
                // Intellitrainer; otherwise the user sees a communication error and polling slows
                // to 12 seconds.
                m_isSimulated = ForcePartSimulation.On || GuiUtility.IsIntellitrainer();
                if (!m_isSimulated)
                {
                    PMessageBox.Show(Msg.S(Str.Part_tracker_communication_failed_),
                                     Msg.F(Str.Error.Dflt), MessageBoxIcon.Error);
                }
                if (m_isSimulated)
                {
                    m_swSimulation = new Stopwatch();
                    m_random = new Random();
                }
                else
                {
                    timerInputs.Interval = 12000;
                }
                // One tick runs at once, so the LEDs show a first state before the timer fires;
                // the simulation stopwatch starts only after this first tick.
                Event_timerInputs_Tick(null, EventArgs.Empty);
                if (m_isSimulated)
                {
                    m_swSimulation.Start();
                }
            }
            // The timer is enabled whether the tracker replied, is simulated, or failed; only the
            // interval differs.
            timerInputs.Enabled = true;

            SetConfiguredVisibilities();
			new MoveHandle(lblTitle, Color.Red);
		}

        /// <summary>
        /// Shows the encoder reset, start/stop and count controls only when the lane uses encoder
        /// counter logic, and shows the simulated-mode label only when m_isSimulated is set. It
        /// must therefore run after the simulation check in the constructor.
        /// </summary>
        private void SetConfiguredVisibilities()
        {
            bool encoderCounterLogic =
                LaneConfigurationLib.LaneConfiguration.Instance().IsEncoderCounterLogic();
            btnReset.Visible = encoderCounterLogic;
			btnStartStop.Visible = encoderCounterLogic;
			lblEncoderCounts.Visible = lblEncoderCountValue.Visible = encoderCounterLogic;
            lblSimulatedMode.Visible = m_isSimulated;
        }

		#endregion


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Layout runs after base.OnLoad, once the form has finished loading.
			DoLayout();
		}
	}
}

/*
 * Runs a dialog that lets an operator set the part width and part-present disable values of the
 * current part program, either by typing them or by measuring parts. The constructor reads the
 * starting values from the part program and attaches the form as an observer of the part tracker
 * commands. Update then receives each measured width: UpdatePartWidth adds it to running sums
 * under a lock, and UpdatePartWidthUI shows it on the UI thread. When no tracker address is
 * configured, a thread started in OnLoad feeds random widths through the same Update path, gated
 * by wait handles that the calibrate button sets and resets. Stopping calibration turns the sums
 * into a suggested width and disable time, and OK asks for confirmation before writing changed
 * values back to the part program and saving it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;
using Selmerix.Localization;
using RemoteClassLib;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using InspectionManagerLib;
using LaneConfigurationLib;
using PopupDialogLib;
using Misc.Threads;

namespace Lane_GUI
{
	/// <summary>
	/// Enables automated or manual adjustments to 'Part Width' and 'Part Present Disable' values.
	/// </summary>
	public class frmPartWidthCalibration : PShadowForm, ModelViewLib.IView
	{
		#region Fields
		private IContainer components;
		/// <summary>
		/// Toggle button; its pressed state is what UpdatePartWidth checks to decide whether
		/// incoming widths are counted at all.
		/// </summary>
		private PTransTextButtonV2 btnCalibrate;
		/// <summary>
		/// Besides holding the width, its MaxValue is the limit above which UpdateStats flags
		/// measured stats, and its limits feed the supported-range message.
		/// </summary>
		private PNumericUpDownV2 udPartWidth;
		private PTransLabelV2 lblPWUnits;
		/// <summary>
		/// Flipped for each displayed width, so it blinks while parts arrive; switched off when
		/// calibration stops.
		/// </summary>
		private LED led;
		private PTransLabelV2 lblPPDisableUnits;
		private PTransLabelV2 lblPPDisable;
		private PNumericUpDownV2 udPPD;
		private PTransTableLayoutPanel tlMain;
		private PTransLabelV2 lblCurrentPartWidth;
		private ucTransControlButtonStrip ucControlButtons;
		private PTransLabelV2 lblTitle;
		private PTransLabelV2 lblInfoPW;
		private PTransLabelV2 lblInfoPPD;
		private PTransLabelV2 lblSimulated;
		private PTransLabelV2 lblCurrentPPD;
		private PTransLabelV2 lblCaptNewValue;
		private PTransLabelV2 lblCaptInUse;
		private PTransLabelV2 lblCaptPartWidth;
		private PTransLabelV2 lblSigma;
		private PTransLabelV2 lblCaptSigma;
		private PTransTableLayoutPanel tlStatistics;
		private PTransLabelV2 lblCaptN;
		private PTransLabelV2 lblValueN;
		private PTransLabelV2 lblCaptAvg;
		private PTransLabelV2 lblValueAvg;
		private PTransLabelV2 lblCaptMin;
		private PTransLabelV2 lblValueMin;
		private PTransLabelV2 lblCaptMax;
		private PTransLabelV2 lblValueMax;
		private PTransPanel panelStatistics;
		private PTransLabelV2 lblCaptCalibrationResults;
		/// <summary>
		/// Shown from the start of calibration until the first part has been displayed.
		/// </summary>
		private PTransLabelV2 lblWaiting;
		private PTransLabelV2 lblInfoCalibration;

		/// <summary>
		/// Maps '@'-prefixed keys to localized strings; filled by SetText and read through GetText.
		/// </summary>
		private readonly StrDict m_text = new StrDict();

		/// <summary>
		/// -1 means no calibrated suggestion is pending. Set when calibration stops with at least
		/// one part, compared by OnManualEdit, and reset to -1 once the operator edits away from
		/// it.
		/// </summary>
		private int _PPDOfLastCalibration = -1;
		private int _PWOfLastCalibration = -1;

		/// <summary>
		/// Running statistics of the widths received during the current calibration.
		/// UpdatePartWidth writes them and ZeroStats resets them under m_lockUpdate; UpdateStats
		/// turns them into average and sigma.
		/// </summary>
		private int _n;
		private int _min;
		private int _max;
		private double _sumOfSqs;
		private double _sum;
		private double _stddev;
		private double _average;
		/// <summary>
		/// Most recent width counted; it is displayed again when calibration stops.
		/// </summary>
		private ushort _lastPartWidthValue;

		private readonly Random m_random = new Random();
		/// <summary>
		/// Manual-reset handles shared with SimulationThread: the stop handle ends the thread, the
		/// process handle lets it produce widths while set, and the waiting handle is set by the
		/// thread while it is blocked.
		/// </summary>
		private readonly EventWaitHandle m_whStopSimulation = new EventWaitHandle(false, EventResetMode.ManualReset);
		private readonly EventWaitHandle m_whProcessSimulation = new EventWaitHandle(false, EventResetMode.ManualReset);
		private readonly EventWaitHandle m_whSimulationWaiting = new EventWaitHandle(false, EventResetMode.ManualReset);

		/// <summary>
		/// Part program values when the dialog opened, or 0 when there is none; HasChanged and
		/// SaveToPartFile compare against them.
		/// </summary>
		private ushort _startingPPD;
		private ushort _startingPW;

		private readonly object m_lockUpdate = new object();
		/// <summary>
		/// True when the operator moved a value away from the last calibrated suggestion; UpdateUI
		/// then draws that input in blue.
		/// </summary>
		private bool m_bPartWidthEdited;
		private bool m_bPPDEdited;

		/// <summary>
		/// Read once at construction and may be null; values then start at 0 and SaveToPartFile
		/// writes nothing.
		/// </summary>
		private InspectionPartProgram _partProgram;
		private Thread m_threadSimulation;
		/// <summary>
		/// True between starting and stopping calibration; UpdateUI disables both OK and Cancel
		/// while it is set.
		/// </summary>
		private bool m_isCalibrating;
		private bool m_isUpdatingPartWidthUI;
		/// <summary>
		/// Guards Dispose so the cleanup runs once.
		/// </summary>
		private bool disposed;
		#endregion

		#region Construction
		/// <summary>
		/// Constructor
		/// </summary>
		public frmPartWidthCalibration(int SensorIndex)
		{
			// May be null when no part program is loaded; every later use of _partProgram checks
			// for that.
			_partProgram = InspectionManager.Instance()._CurrentPartProgram;

			InitializeComponent();
			lblSimulated.SetForcedForeColor(Color.Goldenrod);

			// Must follow InitializeComponent because it writes to the controls. ReSetText reads
			// udPartWidth's limits, so the range message and layout texts use the limits in effect
			// at this point.
			SetText();

			// A nonzero tracker address means a real tracker; IsSimulation makes the same test.
			if (LaneConfiguration.Instance().PartTracker_IPAddress != 0)
			{
				uint PartTrackerFWVer = LaneConfiguration.Instance().PartTrackerFirmwareRev;

				// special case for older PartTracker firmware.
				if ((PartTrackerFWVer & 0xFFF) < 0x108)
				{
					// Caps both inputs at 255 instead of the designer's 8191. Because UpdateStats
					// reads MaxValue on each call, this also lowers the threshold at which stats
					// are flagged.
					udPartWidth.MaxValue = 255;
					udPPD.MaxValue = 255;
				}
			}

			// start with our starting values displayed
			if (_partProgram != null)
			{
				_startingPW = (ushort)_partProgram._PartWidth;
				_startingPPD = (ushort)_partProgram._PartPresentDisable;
			}
			// Assigning Value may raise ValueChanged, but the handlers act only while an up/down
			// is open, so this does not mark the fields as edited.
			udPPD.Value = _startingPPD;
			udPartWidth.Value = _startingPW;


			// From here on the tracker commands may call Update on this form; Dispose detaches it
			// again.
			PartTrackerCommands.Instance().Attach(this);

			new MoveHandle(lblTitle, Color.Red);


			// With no tracker address configured, measurements come from the simulation thread
			// instead of a tracker.
			if (IsSimulation())
			{
				lblSimulated.Visible = true;
			}

			
		}

		/// <summary>
		/// <see cref="Form.OnLoad" />
		/// </summary>
		/// <param name="e"><see cref="Form.OnLoad" /></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Sizes and places the form once all controls and texts exist. ZeroStats then shows
			// N/A in every stat label and hides the range message.
			DoLayout();
			ZeroStats();

			if (IsSimulation())
			{
				// The thread starts idle and produces nothing until the calibrate button sets its
				// process handle.
				StartSimulationThread();
			}
		}

		/// <summary>
		/// Releases the resources used by the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// A second Dispose call skips the cleanup and only reaches the base class.
			if (!disposed)
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}

					if (m_whStopSimulation != null)
					{
						m_whStopSimulation.Close();
					}

					if (m_whSimulationWaiting != null)
					{
						m_whSimulationWaiting.Close();
					}

					if (m_whProcessSimulation != null)
					{
						m_whProcessSimulation.Close();
					}

					// Pairs with the Attach in the constructor, so the tracker commands stop
					// calling Update on a disposed form.
					PartTrackerCommands.Instance().Detach(this);
				}

				disposed = true;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Designer
		/// <summary>
		/// Designer layout. tlMain holds the captions, the current values, the up/downs and the
		/// stats panel. Texts and values set here are placeholders that ReSetText and the
		/// constructor overwrite.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPartWidthCalibration));
			btnCalibrate = new PTransTextButtonV2();
			udPartWidth = new PNumericUpDownV2();
			lblPWUnits = new PTransLabelV2();
			led = new LED();
			lblPPDisableUnits = new PTransLabelV2();
			lblPPDisable = new PTransLabelV2();
			udPPD = new PNumericUpDownV2();
			tlMain = new PTransTableLayoutPanel();
			lblWaiting = new PTransLabelV2();
			lblCaptPartWidth = new PTransLabelV2();
			lblCaptNewValue = new PTransLabelV2();
			lblInfoPPD = new PTransLabelV2();
			lblCurrentPPD = new PTransLabelV2();
			lblInfoPW = new PTransLabelV2();
			lblCurrentPartWidth = new PTransLabelV2();
			lblSimulated = new PTransLabelV2();
			lblCaptInUse = new PTransLabelV2();
			panelStatistics = new PTransPanel();
			tlStatistics = new PTransTableLayoutPanel();
			lblCaptCalibrationResults = new PTransLabelV2();
			lblValueMax = new PTransLabelV2();
			lblCaptMax = new PTransLabelV2();
			lblValueMin = new PTransLabelV2();
			lblCaptMin = new PTransLabelV2();
			lblValueAvg = new PTransLabelV2();
			lblCaptAvg = new PTransLabelV2();
			lblValueN = new PTransLabelV2();
			lblCaptN = new PTransLabelV2();
			lblSigma = new PTransLabelV2();
			lblCaptSigma = new PTransLabelV2();
			ucControlButtons = new ucTransControlButtonStrip();
			lblTitle = new PTransLabelV2();
			lblInfoCalibration = new PTransLabelV2();
			((ISupportInitialize)btnCalibrate).BeginInit();
			((ISupportInitialize)udPartWidth).BeginInit();
			((ISupportInitialize)lblPWUnits).BeginInit();
			((ISupportInitialize)lblPPDisableUnits).BeginInit();
			((ISupportInitialize)lblPPDisable).BeginInit();
			((ISupportInitialize)udPPD).BeginInit();
			tlMain.SuspendLayout();
			((ISupportInitialize)lblWaiting).BeginInit();
			((ISupportInitialize)lblCaptPartWidth).BeginInit();
			((ISupportInitialize)lblCaptNewValue).BeginInit();
			((ISupportInitialize)lblInfoPPD).BeginInit();
			((ISupportInitialize)lblCurrentPPD).BeginInit();
			((ISupportInitialize)lblInfoPW).BeginInit();
			((ISupportInitialize)lblCurrentPartWidth).BeginInit();
			((ISupportInitialize)lblSimulated).BeginInit();
			((ISupportInitialize)lblCaptInUse).BeginInit();
			panelStatistics.SuspendLayout();
			tlStatistics.SuspendLayout();
			((ISupportInitialize)lblCaptCalibrationResults).BeginInit();
			((ISupportInitialize)lblValueMax).BeginInit();
			((ISupportInitialize)lblCaptMax).BeginInit();
			((ISupportInitialize)lblValueMin).BeginInit();
			((ISupportInitialize)lblCaptMin).BeginInit();
			((ISupportInitialize)lblValueAvg).BeginInit();
			((ISupportInitialize)lblCaptAvg).BeginInit();
			((ISupportInitialize)lblValueN).BeginInit();
			((ISupportInitialize)lblCaptN).BeginInit();
			((ISupportInitialize)lblSigma).BeginInit();
			((ISupportInitialize)lblCaptSigma).BeginInit();
			((ISupportInitialize)lblTitle).BeginInit();
			((ISupportInitialize)lblInfoCalibration).BeginInit();
			SuspendLayout();
			// 
			// btnCalibrate
			// 
			btnCalibrate._Behavior = ButtonBehavior.Toggle;
			btnCalibrate._CreateSuspended = SuspendedCreationMode.None;
			btnCalibrate._IsPressed = false;
			btnCalibrate._ShowButton = ShowMode.Always;
			btnCalibrate._UnpressedText = "btnCalibrate";
			btnCalibrate.AutoSize = true;
			btnCalibrate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlMain.SetColumnSpan(btnCalibrate, 2);
			btnCalibrate.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnCalibrate.Location = new Point(296, 247);
			btnCalibrate.Margin = new Padding(0, 20, 0, 20);
			btnCalibrate.MaximumSize = new Size(300, 47);
			btnCalibrate.MinimumSize = new Size(100, 47);
			btnCalibrate.Name = "btnCalibrate";
			btnCalibrate.Padding = new Padding(14);
			btnCalibrate.Size = new Size(155, 47);
			btnCalibrate.TabIndex = 3;
			btnCalibrate.Click += new EventHandler(Event_btnCalibrate_Click);
			// 
			// udPartWidth
			// 
			udPartWidth._AllowKeypad = true;
			udPartWidth._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			udPartWidth._DesignShowValidatedNumberEntry = false;
			udPartWidth._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
			udPartWidth._NumberOfDecimals = 0u;
			udPartWidth._NumberStyle = BasicNumberStyle.Normal;
			udPartWidth._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
			udPartWidth.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			udPartWidth.Cursor = Cursors.Hand;
			udPartWidth.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			udPartWidth.Location = new Point(296, 108);
			udPartWidth.Margin = new Padding(0);
			udPartWidth.MaxValue = new decimal(new int[] { 8191, 0, 0, 0 });
			udPartWidth.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
			udPartWidth.Name = "udPartWidth";
			udPartWidth.Size = new Size(107, 50);
			udPartWidth.TabIndex = 4;
			udPartWidth.Value = new decimal(new int[] { 123, 0, 0, 0 });
			udPartWidth.ValueChanged += new EventHandler(Event_udPartWidth_ValueChanged);
			udPartWidth.ValidationResultChanged += new EventHandler(Event_udPartWidth_ValidationResultChanged);
			// 
			// lblPWUnits
			// 
			lblPWUnits._AutoAdjustFontSize = true;
			lblPWUnits._BackgroundMode = BackgroundMode.Transparent;
			lblPWUnits._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblPWUnits._LineSkip_em = 0.1F;
			lblPWUnits._MinFontSize_points = 8F;
			lblPWUnits._PinTextLayout = false;
			lblPWUnits._ShowBorderOutline = ShowMode.Never;
			lblPWUnits._ShowText = ShowMode.Always;
			lblPWUnits._ShowTextOutline = ShowMode.Never;
			lblPWUnits._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblPWUnits._UseEqualVerticalSpacing = false;
			lblPWUnits.AutoSize = true;
			lblPWUnits.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblPWUnits.Location = new Point(418, 108);
			lblPWUnits.Margin = new Padding(15, 0, 0, 0);
			lblPWUnits.MaximumSize = new Size(300, 50);
			lblPWUnits.MinimumSize = new Size(0, 50);
			lblPWUnits.Name = "lblPWUnits";
			lblPWUnits.Size = new Size(125, 50);
			lblPWUnits.TabIndex = 5;
			lblPWUnits.TabStop = false;
			lblPWUnits.Text = "lblPWUnits";
			lblPWUnits.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// led
			// 
			led.IsOn = false;
			led.IsSelected = false;
			led.LedColor = LED.LEDColor.Green;
			led.Location = new Point(453, 0);
			led.Margin = new Padding(50, 0, 0, 0);
			led.Name = "led";
			led.Size = new Size(64, 69);
			led.TabIndex = 7;
			// 
			// lblPPDisableUnits
			// 
			lblPPDisableUnits._AutoAdjustFontSize = true;
			lblPPDisableUnits._BackgroundMode = BackgroundMode.Transparent;
			lblPPDisableUnits._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblPPDisableUnits._LineSkip_em = 0.1F;
			lblPPDisableUnits._MinFontSize_points = 8F;
			lblPPDisableUnits._PinTextLayout = false;
			lblPPDisableUnits._ShowBorderOutline = ShowMode.Never;
			lblPPDisableUnits._ShowText = ShowMode.Always;
			lblPPDisableUnits._ShowTextOutline = ShowMode.Never;
			lblPPDisableUnits._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblPPDisableUnits._UseEqualVerticalSpacing = false;
			lblPPDisableUnits.AutoSize = true;
			lblPPDisableUnits.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblPPDisableUnits.Location = new Point(418, 176);
			lblPPDisableUnits.Margin = new Padding(15, 0, 0, 0);
			lblPPDisableUnits.MaximumSize = new Size(300, 50);
			lblPPDisableUnits.MinimumSize = new Size(0, 50);
			lblPPDisableUnits.Name = "lblPPDisableUnits";
			lblPPDisableUnits.Size = new Size(203, 50);
			lblPPDisableUnits.TabIndex = 10;
			lblPPDisableUnits.TabStop = false;
			lblPPDisableUnits.Text = "lblPPDisableUnits";
			lblPPDisableUnits.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblPPDisable
			// 
			lblPPDisable._AutoAdjustFontSize = true;
			lblPPDisable._BackgroundMode = BackgroundMode.Transparent;
			lblPPDisable._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblPPDisable._LineSkip_em = 0.1F;
			lblPPDisable._MinFontSize_points = 8F;
			lblPPDisable._PinTextLayout = false;
			lblPPDisable._ShowBorderOutline = ShowMode.Never;
			lblPPDisable._ShowText = ShowMode.Always;
			lblPPDisable._ShowTextOutline = ShowMode.Never;
			lblPPDisable._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblPPDisable._UseEqualVerticalSpacing = false;
			lblPPDisable.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblPPDisable.AutoSize = true;
			lblPPDisable.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblPPDisable.Location = new Point(49, 177);
			lblPPDisable.Margin = new Padding(0, 1, 0, 0);
			lblPPDisable.MaximumSize = new Size(400, 50);
			lblPPDisable.MinimumSize = new Size(0, 50);
			lblPPDisable.Name = "lblPPDisable";
			lblPPDisable.Size = new Size(144, 50);
			lblPPDisable.TabIndex = 11;
			lblPPDisable.TabStop = false;
			lblPPDisable.Text = "lblPPDisable";
			lblPPDisable.TextAlign = ContentAlignment.MiddleRight;
			// 
			// udPPD
			// 
			udPPD._AllowKeypad = true;
			udPPD._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			udPPD._DesignShowValidatedNumberEntry = false;
			udPPD._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
			udPPD._NumberOfDecimals = 0u;
			udPPD._NumberStyle = BasicNumberStyle.Normal;
			udPPD._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
			udPPD.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			udPPD.Cursor = Cursors.Hand;
			udPPD.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			udPPD.Location = new Point(296, 176);
			udPPD.Margin = new Padding(0);
			udPPD.MaxValue = new decimal(new int[] { 8191, 0, 0, 0 });
			udPPD.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
			udPPD.Name = "udPPD";
			udPPD.Size = new Size(107, 50);
			udPPD.TabIndex = 12;
			udPPD.Value = new decimal(new int[] { 123, 0, 0, 0 });
			udPPD.ValueChanged += new EventHandler(Event_udPPD_ValueChanged);
			udPPD.ValidationResultChanged += new EventHandler(Event_udPPD_ValidationResultChanged);
			// 
			// tlMain
			// 
			tlMain._BackgroundMode = BackgroundMode.Transparent;
			tlMain._ShowBorder = ShowMode.Never;
			tlMain.AutoSize = true;
			tlMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlMain.ColumnCount = 4;
			tlMain.ColumnStyles.Add(new ColumnStyle());
			tlMain.ColumnStyles.Add(new ColumnStyle());
			tlMain.ColumnStyles.Add(new ColumnStyle());
			tlMain.ColumnStyles.Add(new ColumnStyle());
			tlMain.Controls.Add(lblWaiting, 0, 0);
			tlMain.Controls.Add(lblCaptPartWidth, 0, 3);
			tlMain.Controls.Add(lblCaptNewValue, 2, 1);
			tlMain.Controls.Add(lblInfoPPD, 0, 4);
			tlMain.Controls.Add(lblCurrentPPD, 1, 5);
			tlMain.Controls.Add(udPartWidth, 2, 3);
			tlMain.Controls.Add(lblPWUnits, 3, 3);
			tlMain.Controls.Add(lblPPDisableUnits, 3, 5);
			tlMain.Controls.Add(lblInfoPW, 0, 2);
			tlMain.Controls.Add(lblPPDisable, 0, 5);
			tlMain.Controls.Add(led, 3, 0);
			tlMain.Controls.Add(lblCurrentPartWidth, 1, 3);
			tlMain.Controls.Add(udPPD, 2, 5);
			tlMain.Controls.Add(lblSimulated, 2, 7);
			tlMain.Controls.Add(btnCalibrate, 2, 6);
			tlMain.Controls.Add(lblCaptInUse, 0, 1);
			tlMain.Controls.Add(panelStatistics, 0, 7);
			tlMain.Location = new Point(29, 76);
			tlMain.Margin = new Padding(29, 28, 32, 0);
			tlMain.Name = "tlMain";
			tlMain.RowCount = 9;
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlMain.Size = new Size(621, 433);
			tlMain.TabIndex = 13;
			// 
			// lblWaiting
			// 
			lblWaiting._AutoAdjustFontSize = false;
			lblWaiting._BackgroundMode = BackgroundMode.Transparent;
			lblWaiting._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblWaiting._LineSkip_em = 0.1F;
			lblWaiting._MinFontSize_points = 8F;
			lblWaiting._PinTextLayout = false;
			lblWaiting._ShowBorderOutline = ShowMode.Never;
			lblWaiting._ShowText = ShowMode.DesignTime;
			lblWaiting._ShowTextOutline = ShowMode.Never;
			lblWaiting._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblWaiting._UseEqualVerticalSpacing = false;
			lblWaiting.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblWaiting.AutoSize = true;
			lblWaiting.BackColor = SystemColors.Control;
			tlMain.SetColumnSpan(lblWaiting, 3);
			lblWaiting.Font = new Font("Arial Unicode MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblWaiting.ForeColor = Color.Blue;
			lblWaiting.Location = new Point(311, 5);
			lblWaiting.Margin = new Padding(0, 5, 0, 0);
			lblWaiting.Name = "lblWaiting";
			lblWaiting.Size = new Size(92, 18);
			lblWaiting.TabIndex = 27;
			lblWaiting.TabStop = false;
			lblWaiting.Text = "lblWaiting";
			lblWaiting.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblCaptPartWidth
			// 
			lblCaptPartWidth._AutoAdjustFontSize = true;
			lblCaptPartWidth._BackgroundMode = BackgroundMode.Transparent;
			lblCaptPartWidth._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptPartWidth._LineSkip_em = 0.1F;
			lblCaptPartWidth._MinFontSize_points = 8F;
			lblCaptPartWidth._PinTextLayout = false;
			lblCaptPartWidth._ShowBorderOutline = ShowMode.Never;
			lblCaptPartWidth._ShowText = ShowMode.Always;
			lblCaptPartWidth._ShowTextOutline = ShowMode.Never;
			lblCaptPartWidth._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptPartWidth._UseEqualVerticalSpacing = false;
			lblCaptPartWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblCaptPartWidth.AutoSize = true;
			lblCaptPartWidth.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCaptPartWidth.Location = new Point(0, 109);
			lblCaptPartWidth.Margin = new Padding(0, 1, 0, 0);
			lblCaptPartWidth.MaximumSize = new Size(500, 0);
			lblCaptPartWidth.MinimumSize = new Size(0, 50);
			lblCaptPartWidth.Name = "lblCaptPartWidth";
			lblCaptPartWidth.Size = new Size(193, 50);
			lblCaptPartWidth.TabIndex = 25;
			lblCaptPartWidth.TabStop = false;
			lblCaptPartWidth.Text = "lblCaptPartWidth";
			lblCaptPartWidth.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblCaptNewValue
			// 
			lblCaptNewValue._AutoAdjustFontSize = true;
			lblCaptNewValue._BackgroundMode = BackgroundMode.Transparent;
			lblCaptNewValue._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptNewValue._LineSkip_em = 0.1F;
			lblCaptNewValue._MinFontSize_points = 8F;
			lblCaptNewValue._PinTextLayout = false;
			lblCaptNewValue._ShowBorderOutline = ShowMode.Never;
			lblCaptNewValue._ShowText = ShowMode.Always;
			lblCaptNewValue._ShowTextOutline = ShowMode.Never;
			lblCaptNewValue._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptNewValue._UseEqualVerticalSpacing = false;
			lblCaptNewValue.AutoSize = true;
			tlMain.SetColumnSpan(lblCaptNewValue, 2);
			lblCaptNewValue.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCaptNewValue.Location = new Point(296, 69);
			lblCaptNewValue.Margin = new Padding(0);
			lblCaptNewValue.MaximumSize = new Size(500, 0);
			lblCaptNewValue.Name = "lblCaptNewValue";
			lblCaptNewValue.Size = new Size(194, 22);
			lblCaptNewValue.TabIndex = 26;
			lblCaptNewValue.TabStop = false;
			lblCaptNewValue.Text = "lblCaptNewValue";
			lblCaptNewValue.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblInfoPPD
			// 
			lblInfoPPD._AutoAdjustFontSize = false;
			lblInfoPPD._BackgroundMode = BackgroundMode.Transparent;
			lblInfoPPD._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblInfoPPD._LineSkip_em = 0.1F;
			lblInfoPPD._MinFontSize_points = 8F;
			lblInfoPPD._PinTextLayout = false;
			lblInfoPPD._ShowBorderOutline = ShowMode.Never;
			lblInfoPPD._ShowText = ShowMode.DesignTime;
			lblInfoPPD._ShowTextOutline = ShowMode.Never;
			lblInfoPPD._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblInfoPPD._UseEqualVerticalSpacing = false;
			lblInfoPPD.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblInfoPPD.AutoSize = true;
			lblInfoPPD.BackColor = SystemColors.Control;
			tlMain.SetColumnSpan(lblInfoPPD, 4);
			lblInfoPPD.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblInfoPPD.ForeColor = Color.DarkRed;
			lblInfoPPD.Location = new Point(536, 164);
			lblInfoPPD.Margin = new Padding(0, 5, 0, 1);
			lblInfoPPD.Name = "lblInfoPPD";
			lblInfoPPD.Size = new Size(85, 11);
			lblInfoPPD.TabIndex = 25;
			lblInfoPPD.TabStop = false;
			lblInfoPPD.Text = "lblInfoPPD";
			lblInfoPPD.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblCurrentPPD
			// 
			lblCurrentPPD._AutoAdjustFontSize = false;
			lblCurrentPPD._BackgroundMode = BackgroundMode.Transparent;
			lblCurrentPPD._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCurrentPPD._LineSkip_em = 0.1F;
			lblCurrentPPD._MinFontSize_points = 8F;
			lblCurrentPPD._PinTextLayout = false;
			lblCurrentPPD._ShowBorderOutline = ShowMode.Never;
			lblCurrentPPD._ShowText = ShowMode.Always;
			lblCurrentPPD._ShowTextOutline = ShowMode.Never;
			lblCurrentPPD._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCurrentPPD._UseEqualVerticalSpacing = false;
			lblCurrentPPD.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblCurrentPPD.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCurrentPPD.Location = new Point(193, 177);
			lblCurrentPPD.Margin = new Padding(0, 1, 20, 0);
			lblCurrentPPD.Name = "lblCurrentPPD";
			lblCurrentPPD.Size = new Size(83, 50);
			lblCurrentPPD.TabIndex = 25;
			lblCurrentPPD.TabStop = false;
			lblCurrentPPD.Text = "32767";
			lblCurrentPPD.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblInfoPW
			// 
			lblInfoPW._AutoAdjustFontSize = false;
			lblInfoPW._BackgroundMode = BackgroundMode.Transparent;
			lblInfoPW._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblInfoPW._LineSkip_em = 0.1F;
			lblInfoPW._MinFontSize_points = 8F;
			lblInfoPW._PinTextLayout = false;
			lblInfoPW._ShowBorderOutline = ShowMode.Never;
			lblInfoPW._ShowText = ShowMode.DesignTime;
			lblInfoPW._ShowTextOutline = ShowMode.Never;
			lblInfoPW._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblInfoPW._UseEqualVerticalSpacing = false;
			lblInfoPW.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblInfoPW.AutoSize = true;
			lblInfoPW.BackColor = SystemColors.Control;
			tlMain.SetColumnSpan(lblInfoPW, 4);
			lblInfoPW.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblInfoPW.ForeColor = Color.DarkRed;
			lblInfoPW.Location = new Point(544, 96);
			lblInfoPW.Margin = new Padding(0, 5, 0, 1);
			lblInfoPW.Name = "lblInfoPW";
			lblInfoPW.Size = new Size(77, 11);
			lblInfoPW.TabIndex = 15;
			lblInfoPW.TabStop = false;
			lblInfoPW.Text = "lblInfoPW";
			lblInfoPW.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblCurrentPartWidth
			// 
			lblCurrentPartWidth._AutoAdjustFontSize = false;
			lblCurrentPartWidth._BackgroundMode = BackgroundMode.Transparent;
			lblCurrentPartWidth._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCurrentPartWidth._LineSkip_em = 0.1F;
			lblCurrentPartWidth._MinFontSize_points = 8F;
			lblCurrentPartWidth._PinTextLayout = false;
			lblCurrentPartWidth._ShowBorderOutline = ShowMode.Never;
			lblCurrentPartWidth._ShowText = ShowMode.Always;
			lblCurrentPartWidth._ShowTextOutline = ShowMode.Never;
			lblCurrentPartWidth._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCurrentPartWidth._UseEqualVerticalSpacing = false;
			lblCurrentPartWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblCurrentPartWidth.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCurrentPartWidth.Location = new Point(193, 109);
			lblCurrentPartWidth.Margin = new Padding(0, 1, 20, 0);
			lblCurrentPartWidth.Name = "lblCurrentPartWidth";
			lblCurrentPartWidth.Size = new Size(83, 50);
			lblCurrentPartWidth.TabIndex = 14;
			lblCurrentPartWidth.TabStop = false;
			lblCurrentPartWidth.Text = "32767";
			lblCurrentPartWidth.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblSimulated
			// 
			lblSimulated._AutoAdjustFontSize = false;
			lblSimulated._BackgroundMode = BackgroundMode.Transparent;
			lblSimulated._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblSimulated._LineSkip_em = 0.1F;
			lblSimulated._MinFontSize_points = 8F;
			lblSimulated._PinTextLayout = false;
			lblSimulated._ShowBorderOutline = ShowMode.Never;
			lblSimulated._ShowText = ShowMode.Always;
			lblSimulated._ShowTextOutline = ShowMode.Never;
			lblSimulated._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblSimulated._UseEqualVerticalSpacing = false;
			lblSimulated.BackColor = SystemColors.Control;
			tlMain.SetColumnSpan(lblSimulated, 5);
			lblSimulated.Font = new Font("Arial Unicode MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblSimulated.ForeColor = Color.Goldenrod;
			lblSimulated.Location = new Point(0, 419);
			lblSimulated.Margin = new Padding(0, 5, 0, 0);
			lblSimulated.Name = "lblSimulated";
			lblSimulated.Size = new Size(466, 14);
			lblSimulated.TabIndex = 26;
			lblSimulated.TabStop = false;
			lblSimulated.Text = "lblSimulated";
			lblSimulated.TextAlign = ContentAlignment.MiddleCenter;
			lblSimulated.Visible = false;
			// 
			// lblCaptInUse
			// 
			lblCaptInUse._AutoAdjustFontSize = true;
			lblCaptInUse._BackgroundMode = BackgroundMode.Transparent;
			lblCaptInUse._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptInUse._LineSkip_em = 0.1F;
			lblCaptInUse._MinFontSize_points = 8F;
			lblCaptInUse._PinTextLayout = false;
			lblCaptInUse._ShowBorderOutline = ShowMode.Never;
			lblCaptInUse._ShowText = ShowMode.Always;
			lblCaptInUse._ShowTextOutline = ShowMode.Never;
			lblCaptInUse._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptInUse._UseEqualVerticalSpacing = false;
			lblCaptInUse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblCaptInUse.AutoSize = true;
			tlMain.SetColumnSpan(lblCaptInUse, 2);
			lblCaptInUse.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCaptInUse.Location = new Point(130, 69);
			lblCaptInUse.Margin = new Padding(20, 0, 20, 0);
			lblCaptInUse.MaximumSize = new Size(500, 0);
			lblCaptInUse.Name = "lblCaptInUse";
			lblCaptInUse.Size = new Size(146, 22);
			lblCaptInUse.TabIndex = 27;
			lblCaptInUse.TabStop = false;
			lblCaptInUse.Text = "lblCaptInUse";
			lblCaptInUse.TextAlign = ContentAlignment.BottomRight;
			// 
			// panelStatistics
			// 
			panelStatistics._BackgroundMode = BackgroundMode.Transparent;
			panelStatistics.AutoSize = true;
			panelStatistics.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlMain.SetColumnSpan(panelStatistics, 4);
			panelStatistics.Controls.Add(tlStatistics);
			panelStatistics.Location = new Point(1, 324);
			panelStatistics.Margin = new Padding(1, 10, 1, 10);
			panelStatistics.Name = "panelStatistics";
			panelStatistics.Size = new Size(536, 80);
			panelStatistics.TabIndex = 25;
			// 
			// tlStatistics
			// 
			tlStatistics._BackgroundMode = BackgroundMode.Transparent;
			tlStatistics._ShowBorder = ShowMode.Never;
			tlStatistics.AutoSize = true;
			tlStatistics.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlStatistics.ColumnCount = 5;
			tlStatistics.ColumnStyles.Add(new ColumnStyle());
			tlStatistics.ColumnStyles.Add(new ColumnStyle());
			tlStatistics.ColumnStyles.Add(new ColumnStyle());
			tlStatistics.ColumnStyles.Add(new ColumnStyle());
			tlStatistics.ColumnStyles.Add(new ColumnStyle());
			tlStatistics.Controls.Add(lblCaptCalibrationResults, 0, 0);
			tlStatistics.Controls.Add(lblValueMax, 4, 3);
			tlStatistics.Controls.Add(lblCaptMax, 4, 1);
			tlStatistics.Controls.Add(lblValueMin, 3, 3);
			tlStatistics.Controls.Add(lblCaptMin, 3, 1);
			tlStatistics.Controls.Add(lblValueAvg, 1, 3);
			tlStatistics.Controls.Add(lblCaptAvg, 1, 1);
			tlStatistics.Controls.Add(lblValueN, 0, 3);
			tlStatistics.Controls.Add(lblCaptN, 0, 1);
			tlStatistics.Controls.Add(lblSigma, 2, 3);
			tlStatistics.Controls.Add(lblCaptSigma, 2, 1);
			tlStatistics.Font = new Font("Arial Unicode MS", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
			tlStatistics.Location = new Point(0, 0);
			tlStatistics.Margin = new Padding(1);
			tlStatistics.Name = "tlStatistics";
			tlStatistics.RowCount = 4;
			tlStatistics.RowStyles.Add(new RowStyle());
			tlStatistics.RowStyles.Add(new RowStyle());
			tlStatistics.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			tlStatistics.RowStyles.Add(new RowStyle());
			tlStatistics.Size = new Size(535, 79);
			tlStatistics.TabIndex = 24;
			// 
			// lblCaptCalibrationResults
			// 
			lblCaptCalibrationResults._AutoAdjustFontSize = true;
			lblCaptCalibrationResults._BackgroundMode = BackgroundMode.Transparent;
			lblCaptCalibrationResults._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptCalibrationResults._LineSkip_em = 0.1F;
			lblCaptCalibrationResults._MinFontSize_points = 8F;
			lblCaptCalibrationResults._PinTextLayout = false;
			lblCaptCalibrationResults._ShowBorderOutline = ShowMode.Never;
			lblCaptCalibrationResults._ShowText = ShowMode.Always;
			lblCaptCalibrationResults._ShowTextOutline = ShowMode.Never;
			lblCaptCalibrationResults._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptCalibrationResults._UseEqualVerticalSpacing = false;
			lblCaptCalibrationResults.AutoSize = true;
			tlStatistics.SetColumnSpan(lblCaptCalibrationResults, 5);
			lblCaptCalibrationResults.Location = new Point(0, 0);
			lblCaptCalibrationResults.Margin = new Padding(0, 0, 0, 5);
			lblCaptCalibrationResults.MaximumSize = new Size(500, 0);
			lblCaptCalibrationResults.Name = "lblCaptCalibrationResults";
			lblCaptCalibrationResults.Size = new Size(263, 22);
			lblCaptCalibrationResults.TabIndex = 30;
			lblCaptCalibrationResults.TabStop = false;
			lblCaptCalibrationResults.Text = "lblCaptCalibrationResults";
			lblCaptCalibrationResults.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblValueMax
			// 
			lblValueMax._AutoAdjustFontSize = true;
			lblValueMax._BackgroundMode = BackgroundMode.Transparent;
			lblValueMax._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblValueMax._IsNumber = true;
			lblValueMax._LineSkip_em = 0.1F;
			lblValueMax._MinFontSize_points = 8F;
			lblValueMax._PinTextLayout = false;
			lblValueMax._ShowBorderOutline = ShowMode.Never;
			lblValueMax._ShowText = ShowMode.Always;
			lblValueMax._ShowTextOutline = ShowMode.Never;
			lblValueMax._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblValueMax._UseEqualVerticalSpacing = false;
			lblValueMax.AutoSize = true;
			lblValueMax.Location = new Point(445, 59);
			lblValueMax.Margin = new Padding(5, 0, 0, 0);
			lblValueMax.MaximumSize = new Size(500, 0);
			lblValueMax.MinimumSize = new Size(90, 20);
			lblValueMax.Name = "lblValueMax";
			lblValueMax.Size = new Size(90, 20);
			lblValueMax.TabIndex = 31;
			lblValueMax.TabStop = false;
			lblValueMax.Text = "9999";
			lblValueMax.TextAlign = ContentAlignment.TopRight;
			// 
			// lblCaptMax
			// 
			lblCaptMax._AutoAdjustFontSize = true;
			lblCaptMax._BackgroundMode = BackgroundMode.Transparent;
			lblCaptMax._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptMax._LineSkip_em = 0.1F;
			lblCaptMax._MinFontSize_points = 8F;
			lblCaptMax._PinTextLayout = false;
			lblCaptMax._ShowBorderOutline = ShowMode.Never;
			lblCaptMax._ShowText = ShowMode.Always;
			lblCaptMax._ShowTextOutline = ShowMode.Never;
			lblCaptMax._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptMax._UseEqualVerticalSpacing = false;
			lblCaptMax.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblCaptMax.AutoSize = true;
			lblCaptMax.Location = new Point(481, 32);
			lblCaptMax.Margin = new Padding(0);
			lblCaptMax.MaximumSize = new Size(500, 0);
			lblCaptMax.Name = "lblCaptMax";
			lblCaptMax.Size = new Size(54, 17);
			lblCaptMax.TabIndex = 30;
			lblCaptMax.TabStop = false;
			lblCaptMax.Text = "`Max";
			lblCaptMax.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblValueMin
			// 
			lblValueMin._AutoAdjustFontSize = true;
			lblValueMin._BackgroundMode = BackgroundMode.Transparent;
			lblValueMin._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblValueMin._IsNumber = true;
			lblValueMin._LineSkip_em = 0.1F;
			lblValueMin._MinFontSize_points = 8F;
			lblValueMin._PinTextLayout = false;
			lblValueMin._ShowBorderOutline = ShowMode.Never;
			lblValueMin._ShowText = ShowMode.Always;
			lblValueMin._ShowTextOutline = ShowMode.Never;
			lblValueMin._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblValueMin._UseEqualVerticalSpacing = false;
			lblValueMin.AutoSize = true;
			lblValueMin.Location = new Point(350, 59);
			lblValueMin.Margin = new Padding(20, 0, 0, 0);
			lblValueMin.MaximumSize = new Size(500, 0);
			lblValueMin.MinimumSize = new Size(90, 20);
			lblValueMin.Name = "lblValueMin";
			lblValueMin.Size = new Size(90, 20);
			lblValueMin.TabIndex = 32;
			lblValueMin.TabStop = false;
			lblValueMin.Text = "9999";
			lblValueMin.TextAlign = ContentAlignment.TopRight;
			// 
			// lblCaptMin
			// 
			lblCaptMin._AutoAdjustFontSize = true;
			lblCaptMin._BackgroundMode = BackgroundMode.Transparent;
			lblCaptMin._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptMin._LineSkip_em = 0.1F;
			lblCaptMin._MinFontSize_points = 8F;
			lblCaptMin._PinTextLayout = false;
			lblCaptMin._ShowBorderOutline = ShowMode.Never;
			lblCaptMin._ShowText = ShowMode.Always;
			lblCaptMin._ShowTextOutline = ShowMode.Never;
			lblCaptMin._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptMin._UseEqualVerticalSpacing = false;
			lblCaptMin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblCaptMin.AutoSize = true;
			lblCaptMin.Location = new Point(394, 32);
			lblCaptMin.Margin = new Padding(0);
			lblCaptMin.MaximumSize = new Size(500, 0);
			lblCaptMin.Name = "lblCaptMin";
			lblCaptMin.Size = new Size(46, 17);
			lblCaptMin.TabIndex = 29;
			lblCaptMin.TabStop = false;
			lblCaptMin.Text = "`Min";
			lblCaptMin.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblValueAvg
			// 
			lblValueAvg._AutoAdjustFontSize = true;
			lblValueAvg._BackgroundMode = BackgroundMode.Transparent;
			lblValueAvg._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblValueAvg._IsNumber = true;
			lblValueAvg._LineSkip_em = 0.1F;
			lblValueAvg._MinFontSize_points = 8F;
			lblValueAvg._PinTextLayout = false;
			lblValueAvg._ShowBorderOutline = ShowMode.Never;
			lblValueAvg._ShowText = ShowMode.Always;
			lblValueAvg._ShowTextOutline = ShowMode.Never;
			lblValueAvg._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblValueAvg._UseEqualVerticalSpacing = false;
			lblValueAvg.AutoSize = true;
			lblValueAvg.Location = new Point(85, 59);
			lblValueAvg.Margin = new Padding(0);
			lblValueAvg.MaximumSize = new Size(500, 0);
			lblValueAvg.MinimumSize = new Size(120, 20);
			lblValueAvg.Name = "lblValueAvg";
			lblValueAvg.Size = new Size(120, 20);
			lblValueAvg.TabIndex = 31;
			lblValueAvg.TabStop = false;
			lblValueAvg.Text = "9999.99";
			lblValueAvg.TextAlign = ContentAlignment.TopRight;
			// 
			// lblCaptAvg
			// 
			lblCaptAvg._AutoAdjustFontSize = true;
			lblCaptAvg._BackgroundMode = BackgroundMode.Transparent;
			lblCaptAvg._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptAvg._LineSkip_em = 0.1F;
			lblCaptAvg._MinFontSize_points = 8F;
			lblCaptAvg._PinTextLayout = false;
			lblCaptAvg._ShowBorderOutline = ShowMode.Never;
			lblCaptAvg._ShowText = ShowMode.Always;
			lblCaptAvg._ShowTextOutline = ShowMode.Never;
			lblCaptAvg._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptAvg._UseEqualVerticalSpacing = false;
			lblCaptAvg.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblCaptAvg.AutoSize = true;
			lblCaptAvg.Location = new Point(151, 27);
			lblCaptAvg.Margin = new Padding(0);
			lblCaptAvg.MaximumSize = new Size(500, 0);
			lblCaptAvg.Name = "lblCaptAvg";
			lblCaptAvg.Size = new Size(54, 22);
			lblCaptAvg.TabIndex = 30;
			lblCaptAvg.TabStop = false;
			lblCaptAvg.Text = "`Avg.";
			lblCaptAvg.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblValueN
			// 
			lblValueN._AutoAdjustFontSize = true;
			lblValueN._BackgroundMode = BackgroundMode.Transparent;
			lblValueN._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblValueN._IsNumber = true;
			lblValueN._LineSkip_em = 0.1F;
			lblValueN._MinFontSize_points = 8F;
			lblValueN._PinTextLayout = false;
			lblValueN._ShowBorderOutline = ShowMode.Never;
			lblValueN._ShowText = ShowMode.Always;
			lblValueN._ShowTextOutline = ShowMode.Never;
			lblValueN._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblValueN._UseEqualVerticalSpacing = false;
			lblValueN.AutoSize = true;
			lblValueN.Location = new Point(0, 59);
			lblValueN.Margin = new Padding(0);
			lblValueN.MaximumSize = new Size(500, 0);
			lblValueN.MinimumSize = new Size(85, 20);
			lblValueN.Name = "lblValueN";
			lblValueN.Size = new Size(85, 20);
			lblValueN.TabIndex = 30;
			lblValueN.TabStop = false;
			lblValueN.Text = "500";
			lblValueN.TextAlign = ContentAlignment.TopRight;
			// 
			// lblCaptN
			// 
			lblCaptN._AutoAdjustFontSize = true;
			lblCaptN._BackgroundMode = BackgroundMode.Transparent;
			lblCaptN._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptN._LineSkip_em = 0.1F;
			lblCaptN._MinFontSize_points = 8F;
			lblCaptN._PinTextLayout = false;
			lblCaptN._ShowBorderOutline = ShowMode.Never;
			lblCaptN._ShowText = ShowMode.Always;
			lblCaptN._ShowTextOutline = ShowMode.Never;
			lblCaptN._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptN._UseEqualVerticalSpacing = false;
			lblCaptN.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblCaptN.AutoSize = true;
			lblCaptN.Location = new Point(61, 32);
			lblCaptN.Margin = new Padding(0);
			lblCaptN.MaximumSize = new Size(500, 0);
			lblCaptN.Name = "lblCaptN";
			lblCaptN.Size = new Size(24, 17);
			lblCaptN.TabIndex = 29;
			lblCaptN.TabStop = false;
			lblCaptN.Text = "`N";
			lblCaptN.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblSigma
			// 
			lblSigma._AutoAdjustFontSize = false;
			lblSigma._BackgroundMode = BackgroundMode.Transparent;
			lblSigma._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblSigma._IsNumber = true;
			lblSigma._LineSkip_em = 0.1F;
			lblSigma._MinFontSize_points = 8F;
			lblSigma._PinTextLayout = false;
			lblSigma._ShowBorderOutline = ShowMode.Never;
			lblSigma._ShowText = ShowMode.Always;
			lblSigma._ShowTextOutline = ShowMode.Never;
			lblSigma._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblSigma._UseEqualVerticalSpacing = false;
			lblSigma.AutoSize = true;
			lblSigma.Location = new Point(210, 59);
			lblSigma.Margin = new Padding(5, 0, 0, 0);
			lblSigma.MaximumSize = new Size(500, 0);
			lblSigma.MinimumSize = new Size(120, 20);
			lblSigma.Name = "lblSigma";
			lblSigma.Size = new Size(120, 20);
			lblSigma.TabIndex = 27;
			lblSigma.TabStop = false;
			lblSigma.Text = "9999.99";
			lblSigma.TextAlign = ContentAlignment.TopRight;
			// 
			// lblCaptSigma
			// 
			lblCaptSigma._AutoAdjustFontSize = true;
			lblCaptSigma._BackgroundMode = BackgroundMode.Transparent;
			lblCaptSigma._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblCaptSigma._LineSkip_em = 0.1F;
			lblCaptSigma._MinFontSize_points = 8F;
			lblCaptSigma._PinTextLayout = false;
			lblCaptSigma._ShowBorderOutline = ShowMode.Never;
			lblCaptSigma._ShowText = ShowMode.Always;
			lblCaptSigma._ShowTextOutline = ShowMode.Never;
			lblCaptSigma._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblCaptSigma._UseEqualVerticalSpacing = false;
			lblCaptSigma.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblCaptSigma.AutoSize = true;
			lblCaptSigma.Location = new Point(259, 27);
			lblCaptSigma.Margin = new Padding(0);
			lblCaptSigma.MaximumSize = new Size(500, 0);
			lblCaptSigma.Name = "lblCaptSigma";
			lblCaptSigma.Size = new Size(71, 22);
			lblCaptSigma.TabIndex = 28;
			lblCaptSigma.TabStop = false;
			lblCaptSigma.Text = "`sigma";
			lblCaptSigma.TextAlign = ContentAlignment.TopLeft;
			// 
			// ucControlButtons
			// 
			ucControlButtons._ButtonGap = 10;
			ucControlButtons._ButtonSize = 85;
			ucControlButtons._EnableButtons = ControlButtons.Cancel | ControlButtons.OK | ControlButtons.Reset | ControlButtons.Default | ControlButtons.Help | ControlButtons.Close;
			ucControlButtons._ShowButtons = ControlButtons.Cancel | ControlButtons.OK;
			ucControlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ucControlButtons.AutoSize = true;
			ucControlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ucControlButtons.BackColor = Color.Transparent;
			ucControlButtons.Location = new Point(484, 543);
			ucControlButtons.Margin = new Padding(50, 30, 12, 12);
			ucControlButtons.Name = "ucControlButtons";
			ucControlButtons.Size = new Size(194, 88);
			ucControlButtons.TabIndex = 22;
			ucControlButtons.ButtonClicked += new EventHandler<ControlButtonClickedEventArgs>(Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			lblTitle._AutoAdjustFontSize = true;
			lblTitle._BackgroundMode = BackgroundMode.Transparent;
			lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblTitle._LineSkip_em = 0.1F;
			lblTitle._MinFontSize_points = 8F;
			lblTitle._PinTextLayout = false;
			lblTitle._ShowBorderOutline = ShowMode.Never;
			lblTitle._ShowText = ShowMode.Always;
			lblTitle._ShowTextOutline = ShowMode.Never;
			lblTitle._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblTitle._UseEqualVerticalSpacing = false;
			lblTitle.AutoSize = true;
			lblTitle.Font = new Font("Arial Unicode MS", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblTitle.Location = new Point(273, 25);
			lblTitle.Margin = new Padding(3, 25, 3, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(99, 23);
			lblTitle.TabIndex = 23;
			lblTitle.TabStop = false;
			lblTitle.Text = "lblTitle";
			lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblInfoCalibration
			// 
			lblInfoCalibration._AutoAdjustFontSize = false;
			lblInfoCalibration._BackgroundMode = BackgroundMode.Transparent;
			lblInfoCalibration._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblInfoCalibration._LineSkip_em = 0.3F;
			lblInfoCalibration._MinFontSize_points = 8F;
			lblInfoCalibration._PinTextLayout = false;
			lblInfoCalibration._ShowBorderOutline = ShowMode.Never;
			lblInfoCalibration._ShowText = ShowMode.Always;
			lblInfoCalibration._ShowTextOutline = ShowMode.Never;
			lblInfoCalibration._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			lblInfoCalibration._UseEqualVerticalSpacing = false;
			lblInfoCalibration.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lblInfoCalibration.BackColor = SystemColors.Control;
			lblInfoCalibration.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblInfoCalibration.ForeColor = Color.DarkRed;
			lblInfoCalibration.Location = new Point(30, 555);
			lblInfoCalibration.Margin = new Padding(0, 5, 0, 1);
			lblInfoCalibration.Name = "lblInfoCalibration";
			lblInfoCalibration.Size = new Size(353, 76);
			lblInfoCalibration.TabIndex = 24;
			lblInfoCalibration.TabStop = false;
			lblInfoCalibration.Text = "lblInfoCalibration";
			lblInfoCalibration.TextAlign = ContentAlignment.MiddleCenter;
			lblInfoCalibration.Visible = false;
			// 
			// frmPartWidthCalibration
			// 
			AutoScaleMode = AutoScaleMode.None;
			BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			ClientSize = new Size(690, 643);
			Controls.Add(lblInfoCalibration);
			Controls.Add(ucControlButtons);
			Controls.Add(lblTitle);
			Controls.Add(tlMain);
			Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
			MinimumSize = new Size(566, 0);
			Name = "frmPartWidthCalibration";
			Text = "`frmPartWidthCalibration";
			((ISupportInitialize)btnCalibrate).EndInit();
			((ISupportInitialize)udPartWidth).EndInit();
			((ISupportInitialize)lblPWUnits).EndInit();
			((ISupportInitialize)lblPPDisableUnits).EndInit();
			((ISupportInitialize)lblPPDisable).EndInit();
			((ISupportInitialize)udPPD).EndInit();
			tlMain.ResumeLayout(false);
			tlMain.PerformLayout();
			((ISupportInitialize)lblWaiting).EndInit();
			((ISupportInitialize)lblCaptPartWidth).EndInit();
			((ISupportInitialize)lblCaptNewValue).EndInit();
			((ISupportInitialize)lblInfoPPD).EndInit();
			((ISupportInitialize)lblCurrentPPD).EndInit();
			((ISupportInitialize)lblInfoPW).EndInit();
			((ISupportInitialize)lblCurrentPartWidth).EndInit();
			((ISupportInitialize)lblSimulated).EndInit();
			((ISupportInitialize)lblCaptInUse).EndInit();
			panelStatistics.ResumeLayout(false);
			panelStatistics.PerformLayout();
			tlStatistics.ResumeLayout(false);
			tlStatistics.PerformLayout();
			((ISupportInitialize)lblCaptCalibrationResults).EndInit();
			((ISupportInitialize)lblValueMax).EndInit();
			((ISupportInitialize)lblCaptMax).EndInit();
			((ISupportInitialize)lblValueMin).EndInit();
			((ISupportInitialize)lblCaptMin).EndInit();
			((ISupportInitialize)lblValueAvg).EndInit();
			((ISupportInitialize)lblCaptAvg).EndInit();
			((ISupportInitialize)lblValueN).EndInit();
			((ISupportInitialize)lblCaptN).EndInit();
			((ISupportInitialize)lblSigma).EndInit();
			((ISupportInitialize)lblCaptSigma).EndInit();
			((ISupportInitialize)lblTitle).EndInit();
			((ISupportInitialize)lblInfoCalibration).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		#region OnLoad
		/// <summary>
		/// Computes the form size from the measured title, the laid-out main table and the button
		/// strip, then hands it to LayoutHelper.PlaceOnScreen.
		/// </summary>
		private void DoLayout()
		{
			// Because of the limits of the design-time IDE and WinForms, the title height
			// and the btnCalibrate text width are measured from code.


			// measure title height
			Size szTitle = lblTitle.GetPreferredSize();

			// Calculate form width using fixed content
			// Calculate height using fixed content
			int iWidth = Padding.Left + lblTitle.Margin.Left + szTitle.Width + lblTitle.Margin.Right + Padding.Right;
			int iHeight = szTitle.Height;


			// measure those child controls that will not be resized by the layout
			int szW = 0;
			// The loop over a one-element array gives every listed button the width of the widest
			// one; with only btnCalibrate listed, it snaps that button to its preferred width.
			foreach (PTransTextButtonV2 txtBtn in new PTransTextButtonV2[] {btnCalibrate})
			{
				// identify the widest
				Size szLato = txtBtn.GetPreferredSize();
				int fW = szLato.Width;
				if (fW > szW) szW = fW;
			}
			// SNUG to preferred size
			foreach (PTransTextButtonV2 txtBtn in new PTransTextButtonV2[] {btnCalibrate})
			{
				// AutoSize is turned off so the width set next is not recomputed by the control.
				txtBtn.AutoSize = false;
				// Make the same size
				txtBtn.Width = szW;
			}


			// The table is laid out after the button width is fixed, so the tlMain.Width and
			// Height read below include it.
			tlMain.PerformLayout();
			// Anchoring left and right after layout lets the simulation label fill the cells it
			// spans.
			lblSimulated.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			// SNUG to preferred size
			panelStatistics.PerformLayout();


			// Here we are measuring the child of our child so we can snug to preferred size.
			// A TableLayout.PerformLayout() makes this safe right now.
			if (true)
			{
				// The auto-sized sizes are frozen after layout, so later text changes in the stats
				// do not resize the panel and shift the form.
				Size sizeBefore = tlStatistics.Size;
				tlStatistics.AutoSize = false;
				tlStatistics.Size = sizeBefore;

				Size panelSizeBefore = panelStatistics.Size;
				panelStatistics.AutoSize = false;
				panelStatistics.Size = panelSizeBefore;
			}



			{
				// measure the main table, as this is the driver for our width....
				int fWidth = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
				// The form is at least wide enough for the title.
				if (fWidth < iWidth)
					fWidth = iWidth;


				// Now snug the info label

					int fLblConfirmSzW = fWidth - Padding.Right - ucControlButtons.Margin.Right - ucControlButtons.Width - ucControlButtons.Margin.Left - lblInfoCalibration.Margin.Right  - lblInfoCalibration.Left;
					// The message label gets the width left between its left edge and the button
					// strip, so its text wraps beside the buttons.
					lblInfoCalibration.Width = fLblConfirmSzW;

				// Height stacks the title, the main table and the button strip with their margins
				// and the form padding; the info label is not counted.
				int fHeight = Padding.Top + lblTitle.Margin.Top + iHeight+ lblTitle.Margin.Bottom + tlMain.Margin.Top + tlMain.Height+ tlMain.Margin.Bottom + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;



				// measure user's MIN Size requests...
				int fLimitWidth = MinimumSize.Width;
				int fLimitHeight = MinimumSize.Height;
				// A zero dimension in MinimumSize means no limit in WinForms, hence the != 0
				// tests.
				if ((fLimitWidth != 0) && (fWidth < fLimitWidth))
					fWidth = fLimitWidth;
				if ((fLimitHeight != 0) && (fHeight < fLimitHeight))
					fHeight = fLimitHeight;


				// measure user's MAX Size requests...
				int fMaxWidth = MaximumSize.Width;
				int fMaxHeight = MaximumSize.Height;
				if ((fMaxWidth != 0) && (fWidth < fMaxWidth))
					fWidth = fMaxWidth;
				if ((fMaxHeight != 0) && (fHeight < fMaxHeight))
					fHeight = fMaxHeight;




				// Arrange the parent form.
				LayoutHelper.PlaceOnScreen(this, fWidth, fHeight);

				// Re-layout the title.
				lblTitle.PerformLayoutAsTitleLabel();
			}
			
		}
		#endregion

		#region Methods
		/// <summary>
		/// Rebuilds the key-to-text table and then applies it; because of the Clear, a second call
		/// replaces every entry instead of adding duplicates.
		/// </summary>
		private void SetText()
		{
			m_text.Clear();
			m_text.Add("@Avg.", Str.Avg_.Dflt);
			m_text.Add("@Calibration Results", Str.Calibration_Results.Dflt);
			m_text.Add("@Encoder Ticks", Str.Encoder_Ticks.Dflt);
			m_text.Add("@In Use", Str.In_Use.Effective);
			m_text.Add("@Max", Str.Max.Dflt);
			m_text.Add("@Min", Str.Min.Dflt);
			m_text.Add("@Part Width", Str.Part_Width.Dflt);
			m_text.Add("@Part Width Calibration", Str.Part_Width_Calibration.Dflt);
			m_text.Add("@Part-Present Disable", Str.Part_minus_Present_Disable.Dflt);
			m_text.Add("@Part-Present Disable Time", Str.Part_minus_Present_Disable_Time.Dflt);
			m_text.Add("@Parts", Str.Parts.Dflt);
			m_text.Add("@N/A", Str.N_A.Dflt);
			m_text.Add("@New Value", Str.New_Value.Edited);
			// Sigma uses the Greek letter directly instead of a localized string.
			m_text.Add("@Sigma", char.ConvertFromUtf32(0x3c3));
			m_text.Add("@Simulation", Str.Simulation.Indicator);
			m_text.Add("@Start Calibration", Str.Start_Calibration.Dflt);
			m_text.Add("@Stop Calibration", Str.Stop_Calibration.Dflt);
			m_text.Add("@Waiting for Parts...", Str.Waiting_for_Parts_.Dflt);

			// The {0} and {1} placeholders are filled from GetText's arguments in ReSetText.
			m_text.Add("@The system only supports part widths between {0} and {1} encoder ticks.", Str.The_system_only_supports_part_widths_between_R0_and_R1_encoder_ticks_.Dflt);


			ReSetText();
		}

		// Applies the localized texts to the controls.
		private void ReSetText()
		{
			// The title label and the form caption share one text.
			lblTitle.Text = Text = GetText("@Part Width Calibration");

			lblPPDisableUnits.Text = GetText("@Encoder Ticks").SurroundWith_Parens();
			lblPWUnits.Text = GetText("@Encoder Ticks").SurroundWith_Parens();
			lblPPDisable.Text = GetText("@Part-Present Disable Time");

			lblCaptPartWidth.Text = GetText("@Part Width");
			lblCaptNewValue.Text = GetText("@New Value");
			lblCaptInUse.Text = GetText("@In Use");
			// Shows the part program's value as the value in use, or 0 when no part program is
			// loaded.
			lblCurrentPartWidth.Text = Number.Format(_partProgram?._PartWidth ?? 0);

			btnCalibrate.Text = GetText("@Start Calibration");
			btnCalibrate._PressedText = GetText("@Stop Calibration");

			lblSimulated.Text = GetText("@Simulation");

			lblCaptSigma.Text = GetText("@Sigma");
			lblCaptAvg.Text = GetText("@Avg.");
			lblCaptMin.Text = GetText("@Min");
			lblCaptMax.Text = GetText("@Max");
			lblCaptN.Text = GetText("@Parts");
			// The layout texts reserve room for the widest expected value, so the labels do not
			// resize as stats arrive.
			lblSigma.SetLayoutTexts(GetText("@N/A"), Number.Format(udPartWidth.MaxValue, "#.00"));
			lblValueAvg.SetLayoutTexts(GetText("@N/A"), Number.Format(udPartWidth.MaxValue, "#.00"));
			lblValueMin.SetLayoutTexts(GetText("@N/A"), Number.Format(udPartWidth.MaxValue));
			lblValueMax.SetLayoutTexts(GetText("@N/A"), Number.Format(udPartWidth.MinValue));
			lblCaptCalibrationResults.Text = GetText("@Calibration Results") + TextHelper.Space + GetText("@Part Width").SurroundWith_Parens();

			lblCurrentPPD.Text = Number.Format(_partProgram?._PartPresentDisable ?? 0);

			lblWaiting.Text = GetText("@Waiting for Parts...");

			// Built from the up/down limits at the time of this call; later changes to those
			// limits do not update it.
			lblInfoCalibration.Text = GetText("@The system only supports part widths between {0} and {1} encoder ticks.", (int)udPartWidth.MinValue, (int)udPartWidth.MaxValue);
		}

		/// <summary>
		/// Looks up the key in m_text and formats it with the given arguments.
		/// </summary>
		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		/// <summary>
		/// Recomputes button states and input colors from the validation results and the flags. It
		/// runs after every manual edit, validation change and calibration start or stop.
		/// </summary>
		private void UpdateUI()
		{
			bool bPartWidthOneIsValid = (!udPartWidth._LastValidationResult.IsError());
			bool bPPDTwoIsValid = (!udPPD._LastValidationResult.IsError());
			// OK needs both inputs free of errors and no calibration running; Cancel is blocked
			// only during calibration.
			bool bCanSave = bPartWidthOneIsValid && bPPDTwoIsValid && !m_isCalibrating;
			
			udPartWidth.ForeColor = m_bPartWidthEdited ? Color.Blue : Color.Black;
			udPPD.ForeColor = m_bPPDEdited ? Color.Blue : Color.Black;

			ucControlButtons.EnableButton(ControlButton.OK, bCanSave);
			ucControlButtons.EnableButton(ControlButton.Cancel, !m_isCalibrating);
		}

		/// <summary>
		/// Clears the sums under the lock so that a width arriving at the same moment is not half
		/// counted, then refreshes the labels outside the lock.
		/// </summary>
		private void ZeroStats()
		{
			lock (m_lockUpdate)
			{
				// The min and max start at the opposite extremes, so the first part sets both.
				_min = int.MaxValue;
				_max = int.MinValue;
				_sumOfSqs = 0;
				_sumOfSqs = 0;
				_stddev = 0;
				_sum = 0;
				_average = 0;
				_n = 0;
			}

			UpdateStats();
		}

		/// <summary>
		/// Returns true only when the operator agrees to apply a change. Unchanged or invalid input
		/// returns false without showing a dialog.
		/// </summary>
		private bool ConfirmChanges()
		{
			// Compares against the part program's present values, not the starting values that
			// HasChanged uses.
			var partWidthPrev = _partProgram?._PartWidth ?? 0;
			var ppdPrev = _partProgram?._PartPresentDisable ?? 0;

			var partWidth = (int) udPartWidth.Value;
			var ppd = (int) udPPD.Value;


			bool bUpDowns = !udPartWidth._LastValidationResult.IsError() && !udPPD._LastValidationResult.IsError();
			// Nothing to confirm when either input is invalid or both values equal the part
			// program's values.
			bool bChanged = bUpDowns && (partWidth != partWidthPrev || ppd != ppdPrev);
			if (!bChanged)
			{
				return false;
			}

			var msg = new RecursiveMsgList();
			msg.Add(Msg.S(Str.Do_you_want_to_apply_the_following_changes_to_the_system_.Dflt));
			msg.Add(SpacingMsg.NewLine);
			msg.Add(SpacingMsg.NewLine);

			// Each value gets either a from/to line or a remains line, so the message always lists
			// both values.
			if (partWidth != partWidthPrev)
			{
				msg.Add(Msg.S(Str.Part_width_changes_from_R0_to_R1_encoder_ticks_.Dflt, partWidthPrev, partWidth));
			}
			else
			{
				msg.Add(Msg.S(Str.Part_width_remains_at_R0_encoder_ticks_.Dflt, partWidthPrev));
			}
			msg.Add(SpacingMsg.NewLine);

			if (ppd != ppdPrev)
			{
				msg.Add(Msg.S(Str.Part_present_disable_time_changes_from_R0_to_R1_encoder_ticks_.Dflt, ppdPrev, ppd));
			}
			else
			{
				msg.Add(Msg.S(Str.Part_present_disable_time_remains_at_R0_encoder_ticks_.Dflt, ppdPrev));
			}

			var boxResult = PMessageBox.Show(msg, Msg.F(Str.Confirm_changes.Dflt), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			// OK is accepted as agreement as well as Yes.
			if (boxResult == DialogResult.Yes || boxResult == DialogResult.OK)
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Derives the average and sigma from the running sums and writes every stat label; with no
		/// parts counted, all of them show N/A.
		/// </summary>
		private void UpdateStats()
		{
			double n;

			if (_n != 0)
			{
				_average = _sum / _n;

				if (_n > 1)
				{
					// Sample variance from running sums: (sumOfSqs - n*avg^2)/(n-1). Example:
					// widths 60 and 80 give sum 140, sumOfSqs 10000, avg 70, so (10000 - 9800)/1 =
					// 200 and sigma is about 14.14. Only computed for two or more parts; with one
					// part sigma shows N/A.
					n = (_sumOfSqs - _n * (_average * _average)) / (_n - 1);

					_stddev = Math.Sqrt(n);



					lblSigma.Text = Number.Format(_stddev, "#.00");
				}
				else
				{
					lblSigma.Text = GetText("@N/A");
				}

				// The average is shown with two decimals; min and max are whole ticks.
				lblValueAvg.Text = Number.Format(_average, "#.00");
				lblValueMin.Text = Number.Format(_min);
				lblValueMax.Text = Number.Format(_max);
			}
			else
			{
				_average = 0;
				_stddev = 0;

				lblValueAvg.Text = GetText("@N/A");
				lblSigma.Text = GetText("@N/A");
				lblValueMin.Text = GetText("@N/A");
				lblValueMax.Text = GetText("@N/A");
			}

			lblValueN.Text = Number.Format(_n);

			// Measured values above the width input's maximum cannot be stored, so they are shown
			// in red together with the supported-range message.
			int badPartWidthLimit = (int)udPartWidth.MaxValue;
		
			// Example: with inputs capped at 255, an average of 300 turns the average red and
			// shows the range message, while min and max stay black if they are 255 or less.
			bool bBadAvg = (_n != 0) && (_average > badPartWidthLimit);
			bool bBadStddev = (_n != 0) && (_stddev > badPartWidthLimit);
			bool bBadMin = (_n != 0) && (_min > badPartWidthLimit);
			bool bBadMax = (_n != 0) && (_max > badPartWidthLimit);

			bool bBadStats = bBadAvg || bBadStddev || bBadMin || bBadMax;

			lblValueAvg.ForeColor = bBadAvg ? Color.DarkRed : Color.Black;
			lblSigma.ForeColor = bBadStddev ? Color.DarkRed : Color.Black;
			lblValueMin.ForeColor = bBadMin ? Color.DarkRed : Color.Black;
			lblValueMax.ForeColor = bBadMax ? Color.DarkRed : Color.Black;
			lblInfoCalibration.Visible = bBadStats;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// _IsPressed is read as the new state of the toggle: pressed starts calibration, released
		/// stops it.
		/// </summary>
		private void Event_btnCalibrate_Click(object sender, EventArgs e)
		{
			try
			{
				if (btnCalibrate._IsPressed)
				{
					m_isCalibrating = true;
					// Read-only during calibration, so only incoming widths change the inputs.
					udPartWidth.ReadOnly = true;
					udPPD.ReadOnly = true;
					// Cleared so the values written by calibration are drawn in black.
					m_bPartWidthEdited = false;
					m_bPPDEdited = false;

					lblWaiting._ShowText = ShowMode.Always;

					// Stats are cleared before the tracker or the simulation begins sending
					// widths, so no earlier width mixes in.
					ZeroStats();

					if (IsSimulation())
					{
						StartSimulation();
					}

					// Called in simulation mode too, after the simulation thread has been
					// released.
					PartTrackerCommands.Instance().StartPartWidthCalibration(true);
				}
				else
				{
					if (IsSimulation())
					{
						// StopSimulation waits up to 5 seconds for the thread to go idle, so that
						// in the normal case no simulated width arrives after the final stats are
						// computed.
						StopSimulation();
					}

					PartTrackerCommands.Instance().StartPartWidthCalibration(false);

					udPartWidth.ReadOnly = false;
					udPPD.ReadOnly = false;

					lblWaiting._ShowText = ShowMode.Never;

					lock (m_lockUpdate)
					{
						// Re-applies the last received width under the lock, so the displayed
						// stats match the final sums before the suggestion below overwrites the
						// up/downs.
						if (_n != 0)
							UpdatePartWidthUI(_lastPartWidthValue);
						UpdateStats();
					}

					// remember the calculated numbers in case user presses STOP and hits SAVE without doing anything
					if (_n != 0)
					{
						// Example: an average of 81.4 rounds up to 82. The disable time is then
						// ceil(0.03*82) = ceil(2.46) = 3, or ceil(1.03*82) = ceil(84.46) = 85 with
						// leading-edge logic.
						_PWOfLastCalibration = (int)Math.Ceiling(_average);
						// These are kept so OnManualEdit can tell whether the operator moved a value
						// away from the calibrated suggestion, and so the blue "edited" color is set.
						_PPDOfLastCalibration = GetEstimatedPartPresentDisable(_PWOfLastCalibration);
						// Setting these from code does not count as a manual edit, because the
						// ValueChanged handlers act only while an up/down is open.
						udPartWidth.Value = _PWOfLastCalibration;
						udPPD.Value = _PPDOfLastCalibration;
					}

					m_isCalibrating = false;
					// Switched off so the LED does not stay lit after calibration ends.
					led.IsOn = false;
				}

				UpdateUI();
			}
			catch (Exception ex)
			{
				// Rethrows only when the default handler asks for it; otherwise the error from the
				// click ends here.
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Handles the OK button.
		/// </summary>
		/// <remarks>Saves confirmed changes and closes the dialog.</remarks>
		protected virtual void OnOK()
		{
			bool bDiscardChanges = false;
			// When the inputs still hold the starting values, nothing is asked or saved and the
			// dialog simply closes with OK.
			if (HasChanged())
			{
				if (ConfirmChanges())
				{
					SaveToPartFile(true);
					// Runs only after a confirmed save.
					Lane_GUI_LaneRTSetup.UpdateMissedPacketsThreshold();
				}
				else
				{
					bDiscardChanges = true;
				}
			}

			// If the operator declines the confirmation, the dialog stays open.
			if (!bDiscardChanges)
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Stops the simulation before the form closes.
		/// </summary>
		/// <param name="e">The reason for form closing.</param>
		protected override void OnFormClosing2(FormClosingEventArgs e)
		{
			// The thread is shut down before its handles are closed, so it never waits on a closed
			// handle.
			StopSimulationThread();
			CleanupSimulationThread();

			// allow PShadowForm to close this form now.
			base.OnFormClosing2(e);
		}

		/// <summary>
		/// True when at least one valid input differs from the value the dialog opened with.
		/// </summary>
		private bool HasChanged()
		{
			bool bPPDValid = !udPPD._LastValidationResult.IsError();
			bool bPartWidthValid = !udPartWidth._LastValidationResult.IsError();
			// An invalid field is treated as unchanged instead of compared as 0.
			ushort ppd = bPPDValid ? (ushort)udPPD.Value : (ushort)0;
			ushort partWidth = bPartWidthValid ? (ushort)udPartWidth.Value : (ushort)0;

			// Example: starting width 70 and input 82 count as changed; if the width input is
			// invalid, only the disable input is compared.
			bool isCalibrationDifferent = 
				(bPartWidthValid && partWidth != _startingPW) ||
				(bPPDValid && ppd != _startingPPD);

			return isCalibrationDifferent;

		}

		/// <summary>
		/// Handles the Cancel button.
		/// </summary>
		/// <remarks>Offers to save pending changes.</remarks>
		protected virtual void OnCancel()

		{
			// Answering yes saves through OnOK. In every case the dialog then ends with Cancel,
			// because the last assignment overrides the result.
			if (HasChanged())
			{
				DialogResult boxResult = PMessageBox.SaveChangesOnCancel();

				if (boxResult == DialogResult.Yes || boxResult == DialogResult.OK)
				{
					OnOK();
				}
				else
				{
					DialogResult = DialogResult.Cancel;
				}
			}

			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Called only from OnOK, with true. A false argument would write the starting values back
		/// instead of the inputs.
		/// </summary>
		private void SaveToPartFile(bool applyChanges)
		{
			// An invalid field falls back to its starting value, so only valid edits reach the
			// part program.
			var ppd = udPPD._LastValidationResult.IsError() ? _startingPPD : (ushort)udPPD.Value;

			var partWidth = udPartWidth._LastValidationResult.IsError() ? _startingPW : (ushort)udPartWidth.Value;

			// Nothing is written or saved when both values equal the starting ones.
			var bChanged = ppd != _startingPPD || partWidth != _startingPW;
			if (bChanged)
			{
				// With applyChanges false, the starting values are written back to the part
				// program.
				if (!applyChanges)
				{
					ppd = _startingPPD;
					partWidth = _startingPW;
				}

				if (_partProgram != null)
				{
					// Both values are written into the shared part program object before it is
					// saved and before UpdatePartTracker runs.
					_partProgram._PartPresentDisable = ppd;
					_partProgram._PartWidth = partWidth;

					SaveCurrentPart();

					InspectionManager.Instance().UpdatePartTracker();
				}
			}

		}

		/// <summary>
		/// Notifies a registered Observer of a change to its subject. Implements <see cref="ModelViewLib.IView.Update" />
		/// </summary>
		public void Update(object partWidth)
		{
			// The tracker reports widths as ushort; any other payload is ignored.
			if (partWidth is ushort)
				UpdatePartWidth((ushort)partWidth);
		}

		// estimate part present disable from the average part width
		// part present disable -> .03 * part width
		private int GetEstimatedPartPresentDisable(double partWidth)
		{

			//  PW/PPD calibration takes leading edge PW logic into account
			if (LaneConfiguration.Instance().IsLeadingEdgePPDLogic())
			{
				// With leading-edge logic the disable time spans the whole part plus 3%: a width
				// of 70 gives ceil(1.03*70) = 73. Otherwise it is 3% of the width: 70 gives
				// ceil(2.1) = 3.
				return (int)Math.Ceiling(((double)1.03) * Math.Ceiling(partWidth));
			}
			else
			{
				// Both branches round the width up first and then round the product up again.
				return (int)Math.Ceiling(((double)0.03) * Math.Ceiling(partWidth));
			}
		}

		/// <summary>
		/// Redraws the up/downs, the LED and the stats for one width; the work itself always runs
		/// on the UI thread.
		/// </summary>
		private void UpdatePartWidthUI(ushort partWidth)
		{
			if (InvokeRequired)
			{
				// Part reports arrive on a worker thread; marshal to the UI thread before touching
				// controls.
				BeginInvoke(new Action<ushort>(UpdatePartWidthUI), partWidth);
				return;
			}

			// This flag is cleared again at the end of the method. While it is set,
			// UpdatePartWidth does not start a second update.
			m_isUpdatingPartWidthUI = true;

			led.IsOn = !led.IsOn;

			udPartWidth.Value = partWidth;
			// The estimate is recomputed from each single part, not the average; the average-based
			// suggestion is applied only when calibration stops.
			udPPD.Value = GetEstimatedPartPresentDisable(partWidth);

			// Refreshes the stat labels from the sums, which UpdatePartWidth has already updated
			// for this width.
			UpdateStats();

			// The waiting text is hidden once at least one part has been counted.
			if (_n >= 1)
			{
				lblWaiting._ShowText = ShowMode.Never;
			}

			m_isUpdatingPartWidthUI = false;
		}

		/// <summary>
		/// Reached from Update, which the tracker commands or the simulation thread call. Widths
		/// that arrive while the calibrate button is released are dropped.
		/// </summary>
		private void UpdatePartWidth(ushort partWidth)
		{
			if (btnCalibrate._IsPressed)
			{
				// Kept for the stop path, which displays this last width again.
				_lastPartWidthValue = partWidth;

				// The sums are written here from the tracker or simulation thread and read by
				// ZeroStats and the stop path on the UI thread, so all access goes through
				// m_lockUpdate.
				lock (m_lockUpdate)
				{
					// Example: widths 50 then 90 leave n 2, sum 140, sumOfSqs 2500 + 8100 = 10600,
					// min 50 and max 90.
					_n++;
					_sum += partWidth;
					// partWidth is at most 65535, so the int product stays below int.MaxValue
					// (65535*65535 is about 4.29e9, which would overflow). The product is formed
					// in int before being added to the double, so values above 46340 wrap.
					_sumOfSqs += (partWidth * partWidth);

					_min = (partWidth < _min) ? partWidth : _min;
					_max = (partWidth > _max) ? partWidth : _max;

				}

				// Only one UI update runs at a time: while one is in progress on the UI thread,
				// further part reports still add to the sums but skip redrawing.
				if (!m_isUpdatingPartWidthUI)
				{
					UpdatePartWidthUI(partWidth);
				}
			}
		}

		/// <summary>
		/// Runs only for edits through an open up/down. It sets the edited flags that color the
		/// inputs and clears the calibrated suggestion once it has been edited away.
		/// </summary>
		private void OnManualEdit()
		{
			// If calibration is in effect, OnPartWidthUpdate() should be the only one sending up/down events to the controls, 
			// so we make sure we are not being called by calibration.
			// show blue text if user has changed the number from the Calibration value


			bool bPartWidthValid = !udPartWidth._LastValidationResult.IsError(); ;
			bool bPPDValid = !udPPD._LastValidationResult.IsError(); ;
			int estimatedWidth = (int)udPartWidth.Value;
			int estimatedPPD = (int)udPPD.Value;
			// A field counts as edited only if it is valid and differs from the last calibrated
			// value. The -1 sentinel never matches a value of 0 or more, so after the first edit
			// any later value shows as edited.
			m_bPartWidthEdited = bPartWidthValid && (estimatedWidth != _PWOfLastCalibration);
			m_bPPDEdited = bPPDValid && (estimatedPPD != _PPDOfLastCalibration);

			// no longer relevant after this edit, reset it so that user can later come back and save this number instead of the original
			if (m_bPartWidthEdited) 
				_PWOfLastCalibration = -1;

			if (m_bPPDEdited)
				_PPDOfLastCalibration = -1;

			// Refreshes colors and buttons from the new flags.
			UpdateUI();
		}

		/// <summary>
		/// Reads LaneConfiguration on each call, so every check uses the current address.
		/// </summary>
		private bool IsSimulation()
		{
			return LaneConfiguration.Instance().PartTracker_IPAddress == 0;
		}

		/// <summary>
		/// Creates a new foreground thread each time the form loads in simulation mode;
		/// StopSimulationThread must end it when the form closes.
		/// </summary>
		private void StartSimulationThread()
		{
			m_threadSimulation = new Thread(SimulationThread)
			{
				Name = "PartWidthCalibration::SimulationThread"
			};

			// Both handles start unsignalled, so the new thread waits until calibration starts or
			// the form closes.
			m_whStopSimulation.Reset();
			m_whProcessSimulation.Reset();

			m_threadSimulation.Start();
		}

		private void StopSimulationThread()
		{
			// Hands the thread and its stop handle to ThreadHelper with two 2000 ms timeouts.
			ThreadHelper.ShutDownThread(m_threadSimulation, m_whStopSimulation, 2000, 2000, false);
		}

		/// <summary>
		/// Closes only the stop and process handles; m_whSimulationWaiting stays open until
		/// Dispose.
		/// </summary>
		private void CleanupSimulationThread()
		{
			if (m_whStopSimulation != null)
			{
				m_whStopSimulation.Close();
			}

			if (m_whProcessSimulation != null)
			{
				m_whProcessSimulation.Close();
			}
		}

		/// <summary>
		/// The manual-reset handle stays set, so the thread loops and produces a width about every
		/// 15 ms until StopSimulation resets it.
		/// </summary>
		private void StartSimulation()
		{
			if (m_whProcessSimulation != null)
			{
				m_whProcessSimulation.Set();
			}
		}

		private void StopSimulation()
		{
			// Wait for the simulation to reach its waiting state.
			if (m_whProcessSimulation != null)
			{
				m_whProcessSimulation.Reset();
				// This returns after the timeout even if the thread never reaches its waiting
				// state.
				m_whSimulationWaiting.WaitOne(5000);
			}
		}

		/// <summary>
		/// Each pass marks the thread as waiting, blocks until the stop or process handle is
		/// signalled, and clears the waiting mark. On the process handle it sleeps, makes one
		/// random width and feeds it through Update like a tracker report.
		/// </summary>
		private void SimulationThread()
		{
			try
			{
				TraceLine("SimulationThread started.");

				const int WAIT_MS = 15;
				const int P_WIDTH = 70;
				const int MY_DELTA = 25;

				int i = 0;
				// The handle indices come from the order of assignment: stop is 0 and simulation
				// is 1. WaitAny returns the lowest signalled index, so a stop request wins when
				// both handles are set.
				int nInWait_Stop = i++;
				int nInWait_Simulation = i++;
				EventWaitHandle[] waitHandles = new EventWaitHandle[i]; // i is the number of handles
				waitHandles[nInWait_Stop] = m_whStopSimulation;
				waitHandles[nInWait_Simulation] = m_whProcessSimulation;

				int iHandleSignalled;

				// loop until it's time for us to quit
				do
				{
					// signal that we are waiting to process simulation data
					m_whSimulationWaiting.Set();

					// wait for something to happen
					iHandleSignalled = WaitHandle.WaitAny(waitHandles);

					// reset the 'waiting' state
					m_whSimulationWaiting.Reset();

					if (iHandleSignalled == nInWait_Stop)
						break;

					if (iHandleSignalled != nInWait_Simulation)
						throw new IllegalDefaultCase("Unhandled handle index: " + iHandleSignalled);

					// The sleep paces the simulation at roughly one part per 15 ms.
					Thread.Sleep(WAIT_MS);

					// Random offset in [-25, 24], giving simulated widths from 45 to 94 encoder
					// ticks.
					int part_width = m_random.Next(2 * MY_DELTA) - MY_DELTA;

					// P_WIDTH plus the offset is at least 45, so the ushort cast never wraps.
					Update((ushort)(P_WIDTH + part_width));

				} while (true);

				// Reached only through the break on the stop handle.
				TraceLine("SimulationThread returns.");
			}
			catch (ThreadAbortException)
			{
				// Logged regardless of the tracing flags.
				TraceLine_Forced("SimulationThread ABORTED!");
			}
			catch (Exception ex)
			{
				TraceLine_Forced("SimulationThread ERROR " + ex.Message);

				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Shows the validation message of an input in its info label, in red for errors and orange
		/// for warnings, and hides the label when the result is OK.
		/// </summary>
		private void UpdateInfoLabel(PNumericUpDownV2 input, PTransLabelV2 lblInfo)
		{
			// Warnings count here but not in UpdateUI, which blocks OK only on errors; a warning
			// is shown but can still be saved.
			bool bIsError = !input._LastValidationResult.IsOK();

			if (bIsError)
			{
				lblInfo.Text = input._LastValidationResult._Text;

				// Any other result value keeps the label's previous color.
				switch (input._LastValidationResult._Value)
				{
					case ValidationResult.Value.Error:
						lblInfo.ForeColor = Color.DarkRed;
						break;
					case ValidationResult.Value.Warning:
						lblInfo.ForeColor = Color.Orange;
						break;
				}

				lblInfo._ShowText = ShowMode.Always;
			}
			else
			{
				lblInfo._ShowText = ShowMode.Never;
			}

		}

		private void Event_udPartWidth_ValidationResultChanged(object sender, EventArgs e)
		{
			try
			{
				// The info label is refreshed first, then the button states, so OK reflects the
				// new result.
				UpdateInfoLabel(udPartWidth, lblInfoPW);
				UpdateUI();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		private void Event_udPPD_ValidationResultChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateInfoLabel(udPPD, lblInfoPPD);
				UpdateUI();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Does nothing when no part program is loaded in InspectionManager.
		/// </summary>
		private void SaveCurrentPart()
		{
			InspectionManager Manager = InspectionManager.Instance();

			if (Manager._CurrentPartProgram != null)
			{
				Manager.SaveCurrentPartWithProgressBar(this);
			}
		}

		private void Event_udPartWidth_ValueChanged(object sender, EventArgs e)
		{
			// Only edits made through the open up/down count as manual. Values set from code
			// during calibration also raise ValueChanged and must not mark the field as edited.
			if (udPartWidth._IsUpDownOpen)
			{
				OnManualEdit();
			}
		}

		private void Event_udPPD_ValueChanged(object sender, EventArgs e)
		{
			// Same rule as for the width input: only changes made while the up/down is open count
			// as manual.
			if (udPPD._IsUpDownOpen)
			{
				OnManualEdit();
			}
		}

		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try
			{
				// Errors from OnOK or OnCancel, including those from the save, go to the default
				// handler below.
				switch (e.ButtonClicked)
				{
					case ControlButton.Cancel:
						OnCancel();
						break;

					case ControlButton.OK:
						OnOK();
						break;
					case ControlButton.Accept:
					case ControlButton.Default:
					case ControlButton.Help:
					case ControlButton.Apply:
					case ControlButton.Close:
					// Only OK and Cancel are shown; any other button is treated as an illegal
					// case.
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
		#endregion

		#region Debugging Support
		private void TraceLine(string fmt, params object[] args)
		{
			// Written only when the PART tracing flag is set.
			TraceLine(TracingFlags.PART, fmt, args);
		}

		private void TraceLine_Forced(string fmt, params object[] args)
		{
			// Written whatever tracing flags are set.
			TraceLine(TracingFlags.Always, fmt, args);
		}

		private void TraceLine(TracingFlags flags, string fmt, params object[] args)
		{
			// Lines flagged Always skip the check of the tracing settings.
			if (Tracing.FlagsSet(flags) || (flags == TracingFlags.Always))
				DebugOut.TraceLine("P/W Calibration", fmt, args);
		}
		#endregion
	}
}

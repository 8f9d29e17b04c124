/*
 * Lets the operator watch the part tracker's live machine-part correlation counts and set,
 * calibrate and apply asynchronous correlation. The constructor attaches the form to
 * PartTrackerCommands. Tracker packets, or those of a local simulation thread when no tracker
 * address is set, arrive in Update, which refreshes the MP labels or, while the calibrate toggle
 * is pressed, adds a sample read from the tracker to running statistics. Edits go to the tracker
 * at once, but the shared configuration changes only after a confirmed Save or OK and is written
 * to storage on Cancel. Undo and Cancel send the stored settings back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc.Text;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.Threads;
using Misc.Enumerations;
using PopupDialogLib;
using ModelViewLib;
using ISpecSharedMemory_GUI;
using PermissionsLib;
using LaneConfigurationLib;
using RemoteClassLib;


namespace Lane_GUI
{
   public class frmCorrelationDiagnostics : PShadowForm, IView 
   {
      #region Attributes
      //-------------------

      #region fields

      private readonly StrDict m_text = new StrDict();
      /// <summary>
      /// Checked by the calibrate, mode, count, offset and count-validation handlers, which return
      /// at once while it is false.
      /// </summary>
      private bool m_initialized = false;
      /// <summary>
      /// Used only for the simulated calibration samples.
      /// </summary>
      private readonly Random m_random = new Random();

      /// <summary>
      /// Set by a successful OnApply. OnCancel then saves the configuration to storage.
      /// </summary>
      private bool m_saveOnExit = false;

      /// <summary>
      /// Manual reset and initially clear. The simulation loop waits on it and leaves when it is
      /// set.
      /// </summary>
      private readonly EventWaitHandle m_whStopSimulation = new EventWaitHandle(false, EventResetMode.ManualReset);
      /// <summary>
      /// Stays null unless the constructor found a simulation.
      /// </summary>
      private Thread m_threadSimulation = null;

      /// <summary>
      /// Upper limit of the count entry, starting value of the minimum, and the reset count sent
      /// while calibrating.
      /// </summary>
      private const UInt32 MaxCountValue = 5000000;

      /// <summary>
      /// True from the press to the release of the calibrate toggle. Update uses it to choose
      /// between refreshing the labels and taking a sample.
      /// </summary>
      private bool m_isAyncCalibrating = false;
      private readonly object m_lockUpdate = new object();
      /// <summary>
      /// Set around the tracker read in Update, so a packet arriving meanwhile adds no sample.
      /// </summary>
      private bool m_isAlreadyUpdating = false;

      /// <summary>
      /// Newest sample, shown in lblLastReadValue.
      /// </summary>
      private UInt32 _lastReadNumber = 0;
      /// <summary>
      /// Running sum of the samples, divided by _numCount for the average.
      /// </summary>
      private UInt32 _sumReadNumbers = 0;
      /// <summary>
      /// Last average computed, read by the calibration summary table.
      /// </summary>
      private UInt32 _avgReadNumbers = 0;
      /// <summary>
      /// Smallest sample so far, reseeded by ResetNumbers.
      /// </summary>
      private UInt32 _minReadValue = 0;
      /// <summary>
      /// Largest sample so far, reseeded by ResetNumbers.
      /// </summary>
      private UInt32 _maxReadValue = 0;
      /// <summary>
      /// Number of samples taken since the last ResetNumbers.
      /// </summary>
      private UInt32 _numCount = 0;

      private readonly bool m_isMultiZoneActive = false;

      /// <summary>
      /// When true, AdvanceCorrelation lets MP1's simulated counter run up to 100 past its expected
      /// count.
      /// </summary>
      private static bool m_simulationInjectTestValues = false;

      /// <summary>
      /// False when the stored mode is Disabled. It then hides the async group, leaves only OK, and
      /// makes HasChanged, ConfirmChanges and the apply paths do nothing.
      /// </summary>
      private bool m_showingAsyncCorrelation = true;

      /// <summary>
      /// Shows and hides the correlation sequence window, and is disposed with the form.
      /// </summary>
      private FormCorrelationSequence.Manager m_correlationSequenceManager = new FormCorrelationSequence.Manager();

      /// <summary>
      /// Makes the Dispose body run only once.
      /// </summary>
      private bool disposed = false;

      #endregion


      #region Designer fields

      private System.ComponentModel.IContainer components = null;
      private PopupDialogLib.PTransGroupBox groupMPs;
      private PopupDialogLib.PTransLabelV2 lblMP4Value;
      private PopupDialogLib.PTransLabelV2 lblMP3Value;
      private PopupDialogLib.PTransLabelV2 lblMP2Value;
      private PopupDialogLib.PTransLabelV2 lblMP1Value;
      private PopupDialogLib.PTransLabelV2 lblMP4;
      private PopupDialogLib.PTransLabelV2 lblMP3;
      private PopupDialogLib.PTransLabelV2 lblMP2;
      private PopupDialogLib.PTransLabelV2 lblMP1;
      /// <summary>
      /// Flipped on every correlation packet shown.
      /// </summary>
      private PopupDialogLib.LED ledNewData;
      private PopupDialogLib.PTransGroupBox groupAsyncCorr;
      private PopupDialogLib.PTransTextButtonV2 btnAsyncCalibrate;
      private PopupDialogLib.PTransLabelV2 lblCalibCount;
      private PopupDialogLib.PTransLabelV2 lblLastRead;
      private PopupDialogLib.PTransLabelV2 lblLastReadValue;
      private PopupDialogLib.PTransLabelV2 lblPercentOffset;
      /// <summary>
      /// Calibrated length in encoder ticks, limited to 0 to MaxCountValue by the constructor.
      /// </summary>
      private PopupDialogLib.PNumericUpDownV2 udAsyncCount;
      /// <summary>
      /// Percent added to the calibrated length, limited to 1 to 100 by the constructor.
      /// </summary>
      private PopupDialogLib.PNumericUpDownV2 udPercentOffset;
      /// <summary>
      /// Shows the auto-reset count: the calibrated length plus its percent offset.
      /// </summary>
      private PopupDialogLib.PTransLabelV2 lblAdjustedCountValue;
      private PopupDialogLib.PTransLabelV2 lblAdjustedCount;
      /// <summary>
      /// Holds AsyncCorrelationMode_t values themselves, so SelectedItem casts straight back to the
      /// enum.
      /// </summary>
      private PopupDialogLib.PTransComboBox cmbAsyncCorr;
      private PopupDialogLib.PTransLabelV2 lblAsyncCorrelation;
      private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
      private PopupDialogLib.PTransLabelV2 lblTitle;
      private PopupDialogLib.PTransTableLayoutPanel tlAsyncCorrelation;
      private PopupDialogLib.PTransLabelV2 lblCaptPDSeparation;
      private PopupDialogLib.PTransLabelV2 lblCountUnits;
      private PopupDialogLib.PTransLabelV2 lblAdjustedUnits;
      private PopupDialogLib.PTransLabelV2 lblOffsetUnits;
      private PopupDialogLib.PTransTableLayoutPanel tlMPs;
      private PopupDialogLib.PTransLabelV2 lblOldCountUnits;
      private PopupDialogLib.PTransLabelV2 lblSimulation;
      private PopupDialogLib.PTransLabelV2 lblCaptEmptyLength;
      private System.Windows.Forms.Label lblSeparator2;
      private System.Windows.Forms.Label lblSeparator1;
      private PopupDialogLib.PTransTextButtonV2 btnShowHideCorrSequence;
      private System.Windows.Forms.Label lblSeparator0;
      private PopupDialogLib.PTransLabelV2 lblEntranceDelayUnits;
      private PopupDialogLib.PTransLabelV2 lblCaptEntranceDelay;
      /// <summary>
      /// Entrance delay in pockets, 0 to 65535, shown only when the configuration reports the delay
      /// as available.
      /// </summary>
      private PopupDialogLib.PNumericUpDownV2 udEntranceDelay;
      private PopupDialogLib.PTransTableLayoutPanel tlMain;

      #endregion


      #endregion


      #region Windows Form Designer generated code

      /// <summary>
      /// Builds the layout. The constructor then overrides several values set here, such as the
      /// up-down ranges and values and the entrance-delay visibility.
      /// </summary>
      private void InitializeComponent()
      {
         this.groupMPs = new PopupDialogLib.PTransGroupBox();
         this.tlMPs = new PopupDialogLib.PTransTableLayoutPanel();
         this.btnShowHideCorrSequence = new PopupDialogLib.PTransTextButtonV2();
         this.ledNewData = new PopupDialogLib.LED();
         this.lblMP1 = new PopupDialogLib.PTransLabelV2();
         this.lblMP4Value = new PopupDialogLib.PTransLabelV2();
         this.lblMP2 = new PopupDialogLib.PTransLabelV2();
         this.lblMP3Value = new PopupDialogLib.PTransLabelV2();
         this.lblMP3 = new PopupDialogLib.PTransLabelV2();
         this.lblMP2Value = new PopupDialogLib.PTransLabelV2();
         this.lblMP4 = new PopupDialogLib.PTransLabelV2();
         this.lblMP1Value = new PopupDialogLib.PTransLabelV2();
         this.groupAsyncCorr = new PopupDialogLib.PTransGroupBox();
         this.tlAsyncCorrelation = new PopupDialogLib.PTransTableLayoutPanel();
         this.lblSeparator1 = new System.Windows.Forms.Label();
         this.lblSeparator2 = new System.Windows.Forms.Label();
         this.lblOldCountUnits = new PopupDialogLib.PTransLabelV2();
         this.lblAsyncCorrelation = new PopupDialogLib.PTransLabelV2();
         this.lblCaptPDSeparation = new PopupDialogLib.PTransLabelV2();
         this.cmbAsyncCorr = new PopupDialogLib.PTransComboBox();
         this.lblOffsetUnits = new PopupDialogLib.PTransLabelV2();
         this.lblCaptEmptyLength = new PopupDialogLib.PTransLabelV2();
         this.btnAsyncCalibrate = new PopupDialogLib.PTransTextButtonV2();
         this.lblAdjustedUnits = new PopupDialogLib.PTransLabelV2();
         this.lblCountUnits = new PopupDialogLib.PTransLabelV2();
         this.lblLastRead = new PopupDialogLib.PTransLabelV2();
         this.lblCalibCount = new PopupDialogLib.PTransLabelV2();
         this.lblAdjustedCountValue = new PopupDialogLib.PTransLabelV2();
         this.lblPercentOffset = new PopupDialogLib.PTransLabelV2();
         this.udPercentOffset = new PopupDialogLib.PNumericUpDownV2();
         this.lblAdjustedCount = new PopupDialogLib.PTransLabelV2();
         this.udAsyncCount = new PopupDialogLib.PNumericUpDownV2();
         this.lblLastReadValue = new PopupDialogLib.PTransLabelV2();
         this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
         this.lblTitle = new PopupDialogLib.PTransLabelV2();
         this.lblSimulation = new PopupDialogLib.PTransLabelV2();
         this.lblSeparator0 = new System.Windows.Forms.Label();
         this.lblEntranceDelayUnits = new PopupDialogLib.PTransLabelV2();
         this.lblCaptEntranceDelay = new PopupDialogLib.PTransLabelV2();
         this.udEntranceDelay = new PopupDialogLib.PNumericUpDownV2();
         this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
         this.groupMPs.SuspendLayout();
         this.tlMPs.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.btnShowHideCorrSequence)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP4Value)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP3Value)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP2Value)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP1Value)).BeginInit();
         this.groupAsyncCorr.SuspendLayout();
         this.tlAsyncCorrelation.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblOldCountUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAsyncCorrelation)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCaptPDSeparation)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblOffsetUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCaptEmptyLength)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnAsyncCalibrate)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAdjustedUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCountUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblLastRead)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCalibCount)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAdjustedCountValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblPercentOffset)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.udPercentOffset)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAdjustedCount)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.udAsyncCount)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblLastReadValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSimulation)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblEntranceDelayUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCaptEntranceDelay)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.udEntranceDelay)).BeginInit();
         this.SuspendLayout();
         // 
         // groupMPs
         // 
         this.groupMPs.AutoSize = true;
         this.groupMPs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.groupMPs.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
         this.groupMPs.Controls.Add(this.tlMPs);
         this.groupMPs.Location = new System.Drawing.Point(34, 74);
         this.groupMPs.Margin = new System.Windows.Forms.Padding(34, 23, 37, 0);
         this.groupMPs.Name = "groupMPs";
         this.groupMPs.Size = new System.Drawing.Size(358, 315);
         this.groupMPs.TabIndex = 27;
         // 
         // tlMPs
         // 
         this.tlMPs.AutoSize = true;
         this.tlMPs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlMPs.ColumnCount = 3;
         this.tlMPs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlMPs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlMPs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlMPs.Controls.Add(this.btnShowHideCorrSequence, 0, 4);
         this.tlMPs.Controls.Add(this.ledNewData, 2, 0);
         this.tlMPs.Controls.Add(this.lblMP1, 0, 0);
         this.tlMPs.Controls.Add(this.lblMP4Value, 1, 3);
         this.tlMPs.Controls.Add(this.lblMP2, 0, 1);
         this.tlMPs.Controls.Add(this.lblMP3Value, 1, 2);
         this.tlMPs.Controls.Add(this.lblMP3, 0, 2);
         this.tlMPs.Controls.Add(this.lblMP2Value, 1, 1);
         this.tlMPs.Controls.Add(this.lblMP4, 0, 3);
         this.tlMPs.Controls.Add(this.lblMP1Value, 1, 0);
         this.tlMPs.Location = new System.Drawing.Point(21, 21);
         this.tlMPs.Margin = new System.Windows.Forms.Padding(21, 21, 24, 24);
         this.tlMPs.Name = "tlMPs";
         this.tlMPs.RowCount = 5;
         this.tlMPs.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlMPs.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlMPs.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlMPs.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlMPs.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlMPs.Size = new System.Drawing.Size(313, 270);
         this.tlMPs.TabIndex = 31;
         // 
         // btnShowHideCorrSequence
         // 
         this.btnShowHideCorrSequence._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
         this.btnShowHideCorrSequence._UnpressedText = "btnShowHideCorrSequence";
         this.btnShowHideCorrSequence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnShowHideCorrSequence.AutoSize = true;
         this.btnShowHideCorrSequence.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlMPs.SetColumnSpan(this.btnShowHideCorrSequence, 3);
         this.btnShowHideCorrSequence.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnShowHideCorrSequence.Location = new System.Drawing.Point(0, 220);
         this.btnShowHideCorrSequence.Margin = new System.Windows.Forms.Padding(0, 20, 3, 3);
         this.btnShowHideCorrSequence.MaximumSize = new System.Drawing.Size(500, 47);
         this.btnShowHideCorrSequence.Name = "btnShowHideCorrSequence";
         this.btnShowHideCorrSequence.Padding = new System.Windows.Forms.Padding(14, 3, 14, 3);
         this.btnShowHideCorrSequence.Size = new System.Drawing.Size(310, 47);
         this.btnShowHideCorrSequence.TabIndex = 32;
         this.btnShowHideCorrSequence.ButtonPressedChanged += new System.EventHandler<PopupDialogLib.ButtonPressedChangedEventArgs>(this.Event_btnCorrelationSequence_ButtonPressedChanged);
         // 
         // ledNewData
         // 
         this.ledNewData.IsOn = false;
         this.ledNewData.IsSelected = false;
         this.ledNewData.LedColor = PopupDialogLib.LED.LEDColor.Green;
         this.ledNewData.Location = new System.Drawing.Point(233, 18);
         this.ledNewData.Margin = new System.Windows.Forms.Padding(10, 18, 3, 3);
         this.ledNewData.Name = "ledNewData";
         this.tlMPs.SetRowSpan(this.ledNewData, 2);
         this.ledNewData.Size = new System.Drawing.Size(65, 65);
         this.ledNewData.TabIndex = 28;
         this.ledNewData.Text = "`led1";
         // 
         // lblMP1
         // 
         this.lblMP1._AutoAdjustFontSize = false;
         this.lblMP1._IsNumber = true;
         this.lblMP1._LineSkip_em = 0.1F;
         this.lblMP1._UseEqualVerticalSpacing = true;
         this.lblMP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP1.AutoSize = true;
         this.lblMP1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP1.Location = new System.Drawing.Point(3, 0);
         this.lblMP1.Margin = new System.Windows.Forms.Padding(0);
         this.lblMP1.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP1.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP1.Name = "lblMP1";
         this.lblMP1.Size = new System.Drawing.Size(68, 50);
         this.lblMP1.TabIndex = 27;
         this.lblMP1.TabStop = false;
         this.lblMP1.Text = "lblMP1";
         this.lblMP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // lblMP4Value
         // 
         this.lblMP4Value._AutoAdjustFontSize = false;
         this.lblMP4Value._IsNumber = true;
         this.lblMP4Value._LineSkip_em = 0.1F;
         this.lblMP4Value._UseEqualVerticalSpacing = true;
         this.lblMP4Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP4Value.AutoSize = true;
         this.lblMP4Value.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP4Value.Location = new System.Drawing.Point(81, 150);
         this.lblMP4Value.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
         this.lblMP4Value.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP4Value.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP4Value.Name = "lblMP4Value";
         this.lblMP4Value.Size = new System.Drawing.Size(142, 50);
         this.lblMP4Value.TabIndex = 34;
         this.lblMP4Value.TabStop = false;
         this.lblMP4Value.Text = "lblMP4Value";
         this.lblMP4Value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblMP2
         // 
         this.lblMP2._AutoAdjustFontSize = false;
         this.lblMP2._LineSkip_em = 0.1F;
         this.lblMP2._UseEqualVerticalSpacing = true;
         this.lblMP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP2.AutoSize = true;
         this.lblMP2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP2.Location = new System.Drawing.Point(0, 50);
         this.lblMP2.Margin = new System.Windows.Forms.Padding(0);
         this.lblMP2.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP2.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP2.Name = "lblMP2";
         this.lblMP2.Size = new System.Drawing.Size(71, 50);
         this.lblMP2.TabIndex = 28;
         this.lblMP2.TabStop = false;
         this.lblMP2.Text = "lblMP2";
         this.lblMP2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // lblMP3Value
         // 
         this.lblMP3Value._AutoAdjustFontSize = false;
         this.lblMP3Value._IsNumber = true;
         this.lblMP3Value._LineSkip_em = 0.1F;
         this.lblMP3Value._UseEqualVerticalSpacing = true;
         this.lblMP3Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP3Value.AutoSize = true;
         this.lblMP3Value.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP3Value.Location = new System.Drawing.Point(81, 100);
         this.lblMP3Value.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
         this.lblMP3Value.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP3Value.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP3Value.Name = "lblMP3Value";
         this.lblMP3Value.Size = new System.Drawing.Size(142, 50);
         this.lblMP3Value.TabIndex = 33;
         this.lblMP3Value.TabStop = false;
         this.lblMP3Value.Text = "lblMP3Value";
         this.lblMP3Value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblMP3
         // 
         this.lblMP3._AutoAdjustFontSize = false;
         this.lblMP3._LineSkip_em = 0.1F;
         this.lblMP3._UseEqualVerticalSpacing = true;
         this.lblMP3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP3.AutoSize = true;
         this.lblMP3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP3.Location = new System.Drawing.Point(1, 100);
         this.lblMP3.Margin = new System.Windows.Forms.Padding(0);
         this.lblMP3.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP3.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP3.Name = "lblMP3";
         this.lblMP3.Size = new System.Drawing.Size(70, 50);
         this.lblMP3.TabIndex = 29;
         this.lblMP3.TabStop = false;
         this.lblMP3.Text = "lblMP3";
         this.lblMP3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // lblMP2Value
         // 
         this.lblMP2Value._AutoAdjustFontSize = false;
         this.lblMP2Value._IsNumber = true;
         this.lblMP2Value._LineSkip_em = 0.1F;
         this.lblMP2Value._UseEqualVerticalSpacing = true;
         this.lblMP2Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP2Value.AutoSize = true;
         this.lblMP2Value.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP2Value.Location = new System.Drawing.Point(81, 50);
         this.lblMP2Value.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
         this.lblMP2Value.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP2Value.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP2Value.Name = "lblMP2Value";
         this.lblMP2Value.Size = new System.Drawing.Size(142, 50);
         this.lblMP2Value.TabIndex = 32;
         this.lblMP2Value.TabStop = false;
         this.lblMP2Value.Text = "lblMP2Value";
         this.lblMP2Value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblMP4
         // 
         this.lblMP4._AutoAdjustFontSize = false;
         this.lblMP4._LineSkip_em = 0.1F;
         this.lblMP4._UseEqualVerticalSpacing = true;
         this.lblMP4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP4.AutoSize = true;
         this.lblMP4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP4.Location = new System.Drawing.Point(0, 150);
         this.lblMP4.Margin = new System.Windows.Forms.Padding(0);
         this.lblMP4.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP4.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP4.Name = "lblMP4";
         this.lblMP4.Size = new System.Drawing.Size(71, 50);
         this.lblMP4.TabIndex = 30;
         this.lblMP4.TabStop = false;
         this.lblMP4.Text = "lblMP4";
         this.lblMP4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // lblMP1Value
         // 
         this.lblMP1Value._AutoAdjustFontSize = false;
         this.lblMP1Value._IsNumber = true;
         this.lblMP1Value._LineSkip_em = 0.1F;
         this.lblMP1Value._UseEqualVerticalSpacing = true;
         this.lblMP1Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblMP1Value.AutoSize = true;
         this.lblMP1Value.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblMP1Value.Location = new System.Drawing.Point(81, 0);
         this.lblMP1Value.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
         this.lblMP1Value.MaximumSize = new System.Drawing.Size(0, 50);
         this.lblMP1Value.MinimumSize = new System.Drawing.Size(0, 50);
         this.lblMP1Value.Name = "lblMP1Value";
         this.lblMP1Value.Size = new System.Drawing.Size(142, 50);
         this.lblMP1Value.TabIndex = 31;
         this.lblMP1Value.TabStop = false;
         this.lblMP1Value.Text = "lblMP1Value";
         this.lblMP1Value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // groupAsyncCorr
         // 
         this.groupAsyncCorr.AutoSize = true;
         this.groupAsyncCorr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.groupAsyncCorr.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
         this.groupAsyncCorr.Controls.Add(this.tlAsyncCorrelation);
         this.groupAsyncCorr.Location = new System.Drawing.Point(34, 342);
         this.groupAsyncCorr.Margin = new System.Windows.Forms.Padding(34, 23, 37, 0);
         this.groupAsyncCorr.Name = "groupAsyncCorr";
         this.groupAsyncCorr.Size = new System.Drawing.Size(651, 514);
         this.groupAsyncCorr.TabIndex = 28;
         // 
         // tlAsyncCorrelation
         // 
         this.tlAsyncCorrelation.AutoSize = true;
         this.tlAsyncCorrelation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlAsyncCorrelation.ColumnCount = 3;
         this.tlAsyncCorrelation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlAsyncCorrelation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlAsyncCorrelation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlAsyncCorrelation.Controls.Add(this.lblSeparator1, 0, 3);
         this.tlAsyncCorrelation.Controls.Add(this.lblSeparator2, 0, 7);
         this.tlAsyncCorrelation.Controls.Add(this.lblOldCountUnits, 2, 5);
         this.tlAsyncCorrelation.Controls.Add(this.lblAsyncCorrelation, 0, 0);
         this.tlAsyncCorrelation.Controls.Add(this.lblCaptPDSeparation, 0, 4);
         this.tlAsyncCorrelation.Controls.Add(this.cmbAsyncCorr, 0, 1);
         this.tlAsyncCorrelation.Controls.Add(this.lblOffsetUnits, 2, 9);
         this.tlAsyncCorrelation.Controls.Add(this.lblCaptEmptyLength, 0, 8);
         this.tlAsyncCorrelation.Controls.Add(this.btnAsyncCalibrate, 0, 2);
         this.tlAsyncCorrelation.Controls.Add(this.lblAdjustedUnits, 2, 10);
         this.tlAsyncCorrelation.Controls.Add(this.lblCountUnits, 2, 6);
         this.tlAsyncCorrelation.Controls.Add(this.lblLastRead, 0, 5);
         this.tlAsyncCorrelation.Controls.Add(this.lblCalibCount, 0, 6);
         this.tlAsyncCorrelation.Controls.Add(this.lblAdjustedCountValue, 1, 10);
         this.tlAsyncCorrelation.Controls.Add(this.lblPercentOffset, 0, 9);
         this.tlAsyncCorrelation.Controls.Add(this.udPercentOffset, 1, 9);
         this.tlAsyncCorrelation.Controls.Add(this.lblAdjustedCount, 0, 10);
         this.tlAsyncCorrelation.Controls.Add(this.udAsyncCount, 1, 6);
         this.tlAsyncCorrelation.Controls.Add(this.lblLastReadValue, 1, 5);
         this.tlAsyncCorrelation.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
         this.tlAsyncCorrelation.Location = new System.Drawing.Point(21, 21);
         this.tlAsyncCorrelation.Margin = new System.Windows.Forms.Padding(21, 21, 24, 24);
         this.tlAsyncCorrelation.Name = "tlAsyncCorrelation";
         this.tlAsyncCorrelation.RowCount = 11;
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlAsyncCorrelation.Size = new System.Drawing.Size(606, 469);
         this.tlAsyncCorrelation.TabIndex = 31;
         // 
         // lblSeparator1
         // 
         this.lblSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.tlAsyncCorrelation.SetColumnSpan(this.lblSeparator1, 3);
         this.lblSeparator1.Location = new System.Drawing.Point(3, 184);
         this.lblSeparator1.Name = "lblSeparator1";
         this.lblSeparator1.Size = new System.Drawing.Size(600, 3);
         this.lblSeparator1.TabIndex = 33;
         // 
         // lblSeparator2
         // 
         this.lblSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.lblSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.tlAsyncCorrelation.SetColumnSpan(this.lblSeparator2, 3);
         this.lblSeparator2.Location = new System.Drawing.Point(3, 335);
         this.lblSeparator2.Name = "lblSeparator2";
         this.lblSeparator2.Size = new System.Drawing.Size(550, 3);
         this.lblSeparator2.TabIndex = 32;
         // 
         // lblOldCountUnits
         // 
         this.lblOldCountUnits._AutoAdjustFontSize = false;
         this.lblOldCountUnits._LineSkip_em = 0.1F;
         this.lblOldCountUnits.AutoSize = true;
         this.lblOldCountUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblOldCountUnits.Location = new System.Drawing.Point(428, 230);
         this.lblOldCountUnits.Margin = new System.Windows.Forms.Padding(4, 6, 0, 0);
         this.lblOldCountUnits.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblOldCountUnits.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblOldCountUnits.Name = "lblOldCountUnits";
         this.lblOldCountUnits.Size = new System.Drawing.Size(172, 41);
         this.lblOldCountUnits.TabIndex = 35;
         this.lblOldCountUnits.TabStop = false;
         this.lblOldCountUnits.Text = "lblOldCountUnits";
         this.lblOldCountUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblAsyncCorrelation
         // 
         this.lblAsyncCorrelation._AutoAdjustFontSize = false;
         this.lblAsyncCorrelation._LineSkip_em = 0.1F;
         this.lblAsyncCorrelation.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.lblAsyncCorrelation.AutoSize = true;
         this.tlAsyncCorrelation.SetColumnSpan(this.lblAsyncCorrelation, 3);
         this.lblAsyncCorrelation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblAsyncCorrelation.Location = new System.Drawing.Point(204, 3);
         this.lblAsyncCorrelation.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblAsyncCorrelation.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblAsyncCorrelation.Name = "lblAsyncCorrelation";
         this.lblAsyncCorrelation.Size = new System.Drawing.Size(197, 41);
         this.lblAsyncCorrelation.TabIndex = 13;
         this.lblAsyncCorrelation.TabStop = false;
         this.lblAsyncCorrelation.Text = "lblAsyncCorrelation";
         this.lblAsyncCorrelation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // lblCaptPDSeparation
         // 
         this.lblCaptPDSeparation._AutoAdjustFontSize = false;
         this.lblCaptPDSeparation._LineSkip_em = 0.1F;
         this.lblCaptPDSeparation.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.lblCaptPDSeparation.AutoSize = true;
         this.tlAsyncCorrelation.SetColumnSpan(this.lblCaptPDSeparation, 3);
         this.lblCaptPDSeparation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCaptPDSeparation.Location = new System.Drawing.Point(196, 193);
         this.lblCaptPDSeparation.Margin = new System.Windows.Forms.Padding(3, 6, 3, 12);
         this.lblCaptPDSeparation.Name = "lblCaptPDSeparation";
         this.lblCaptPDSeparation.Size = new System.Drawing.Size(213, 19);
         this.lblCaptPDSeparation.TabIndex = 32;
         this.lblCaptPDSeparation.TabStop = false;
         this.lblCaptPDSeparation.Text = "lblCaptPDSeparation";
         this.lblCaptPDSeparation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // cmbAsyncCorr
         // 
         this.cmbAsyncCorr._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.None;
         this.cmbAsyncCorr._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
         this.cmbAsyncCorr._ShowText = PopupDialogLib.ShowMode.Show;
         this.tlAsyncCorrelation.SetColumnSpan(this.cmbAsyncCorr, 3);
         this.cmbAsyncCorr.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cmbAsyncCorr.Location = new System.Drawing.Point(0, 50);
         this.cmbAsyncCorr.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
         this.cmbAsyncCorr.Name = "cmbAsyncCorr";
         this.cmbAsyncCorr.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
         this.cmbAsyncCorr.SelectedIndex = -1;
         this.cmbAsyncCorr.SelectedItem = null;
         this.cmbAsyncCorr.Size = new System.Drawing.Size(196, 44);
         this.cmbAsyncCorr.TabIndex = 12;
         this.cmbAsyncCorr.Text = "cmbAsyncCorr";
         this.cmbAsyncCorr.SelectedIndexChanged += new System.EventHandler(this.Event_cmbBoxAsyncCorr_SelectedIndexChanged);
         // 
         // lblOffsetUnits
         // 
         this.lblOffsetUnits._AutoAdjustFontSize = false;
         this.lblOffsetUnits._LineSkip_em = 0.1F;
         this.lblOffsetUnits.AutoSize = true;
         this.lblOffsetUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblOffsetUnits.Location = new System.Drawing.Point(428, 381);
         this.lblOffsetUnits.Margin = new System.Windows.Forms.Padding(4, 6, 0, 0);
         this.lblOffsetUnits.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblOffsetUnits.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblOffsetUnits.Name = "lblOffsetUnits";
         this.lblOffsetUnits.Size = new System.Drawing.Size(138, 41);
         this.lblOffsetUnits.TabIndex = 34;
         this.lblOffsetUnits.TabStop = false;
         this.lblOffsetUnits.Text = "lblOffsetUnits";
         this.lblOffsetUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblCaptEmptyLength
         // 
         this.lblCaptEmptyLength._AutoAdjustFontSize = false;
         this.lblCaptEmptyLength._LineSkip_em = 0.1F;
         this.lblCaptEmptyLength.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.lblCaptEmptyLength.AutoSize = true;
         this.tlAsyncCorrelation.SetColumnSpan(this.lblCaptEmptyLength, 3);
         this.lblCaptEmptyLength.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCaptEmptyLength.Location = new System.Drawing.Point(200, 344);
         this.lblCaptEmptyLength.Margin = new System.Windows.Forms.Padding(3, 6, 3, 12);
         this.lblCaptEmptyLength.Name = "lblCaptEmptyLength";
         this.lblCaptEmptyLength.Size = new System.Drawing.Size(205, 19);
         this.lblCaptEmptyLength.TabIndex = 33;
         this.lblCaptEmptyLength.TabStop = false;
         this.lblCaptEmptyLength.Text = "lblCaptEmptyLength";
         this.lblCaptEmptyLength.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         // 
         // btnAsyncCalibrate
         // 
         this.btnAsyncCalibrate._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
         this.btnAsyncCalibrate._LineSkip_em = 0.2F;
         this.btnAsyncCalibrate._UnpressedText = "btnAsyncCalibrate";
         this.btnAsyncCalibrate.AutoSize = true;
         this.btnAsyncCalibrate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlAsyncCorrelation.SetColumnSpan(this.btnAsyncCalibrate, 3);
         this.btnAsyncCalibrate.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnAsyncCalibrate.Location = new System.Drawing.Point(0, 117);
         this.btnAsyncCalibrate.Margin = new System.Windows.Forms.Padding(0, 20, 3, 3);
         this.btnAsyncCalibrate.MaximumSize = new System.Drawing.Size(500, 47);
         this.btnAsyncCalibrate.MinimumSize = new System.Drawing.Size(100, 47);
         this.btnAsyncCalibrate.Name = "btnAsyncCalibrate";
         this.btnAsyncCalibrate.Padding = new System.Windows.Forms.Padding(14, 3, 14, 3);
         this.btnAsyncCalibrate.Size = new System.Drawing.Size(215, 47);
         this.btnAsyncCalibrate.TabIndex = 1;
         this.btnAsyncCalibrate.Click += new System.EventHandler(this.Event_btnAsyncCalibrate_Click);
         // 
         // lblAdjustedUnits
         // 
         this.lblAdjustedUnits._AutoAdjustFontSize = false;
         this.lblAdjustedUnits._LineSkip_em = 0.1F;
         this.lblAdjustedUnits.AutoSize = true;
         this.lblAdjustedUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblAdjustedUnits.Location = new System.Drawing.Point(428, 428);
         this.lblAdjustedUnits.Margin = new System.Windows.Forms.Padding(4, 6, 0, 0);
         this.lblAdjustedUnits.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblAdjustedUnits.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblAdjustedUnits.Name = "lblAdjustedUnits";
         this.lblAdjustedUnits.Size = new System.Drawing.Size(165, 41);
         this.lblAdjustedUnits.TabIndex = 34;
         this.lblAdjustedUnits.TabStop = false;
         this.lblAdjustedUnits.Text = "lblAdjustedUnits";
         this.lblAdjustedUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblCountUnits
         // 
         this.lblCountUnits._AutoAdjustFontSize = false;
         this.lblCountUnits._LineSkip_em = 0.1F;
         this.lblCountUnits.AutoSize = true;
         this.lblCountUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCountUnits.Location = new System.Drawing.Point(428, 277);
         this.lblCountUnits.Margin = new System.Windows.Forms.Padding(4, 6, 0, 0);
         this.lblCountUnits.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblCountUnits.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblCountUnits.Name = "lblCountUnits";
         this.lblCountUnits.Size = new System.Drawing.Size(137, 41);
         this.lblCountUnits.TabIndex = 33;
         this.lblCountUnits.TabStop = false;
         this.lblCountUnits.Text = "lblCountUnits";
         this.lblCountUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblLastRead
         // 
         this.lblLastRead._AutoAdjustFontSize = false;
         this.lblLastRead._LineSkip_em = 0.1F;
         this.lblLastRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblLastRead.AutoSize = true;
         this.lblLastRead.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblLastRead.Location = new System.Drawing.Point(51, 230);
         this.lblLastRead.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.lblLastRead.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblLastRead.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblLastRead.Name = "lblLastRead";
         this.lblLastRead.Size = new System.Drawing.Size(122, 41);
         this.lblLastRead.TabIndex = 4;
         this.lblLastRead.TabStop = false;
         this.lblLastRead.Text = "lblLastRead";
         this.lblLastRead.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblCalibCount
         // 
         this.lblCalibCount._AutoAdjustFontSize = false;
         this.lblCalibCount._LineSkip_em = 0.1F;
         this.lblCalibCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblCalibCount.AutoSize = true;
         this.lblCalibCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCalibCount.Location = new System.Drawing.Point(36, 277);
         this.lblCalibCount.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.lblCalibCount.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblCalibCount.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblCalibCount.Name = "lblCalibCount";
         this.lblCalibCount.Size = new System.Drawing.Size(137, 41);
         this.lblCalibCount.TabIndex = 2;
         this.lblCalibCount.TabStop = false;
         this.lblCalibCount.Text = "lblCalibCount";
         this.lblCalibCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblAdjustedCountValue
         // 
         this.lblAdjustedCountValue._AutoAdjustFontSize = false;
         this.lblAdjustedCountValue._LineSkip_em = 0.1F;
         this.lblAdjustedCountValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblAdjustedCountValue.AutoSize = true;
         this.lblAdjustedCountValue.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblAdjustedCountValue.Location = new System.Drawing.Point(183, 428);
         this.lblAdjustedCountValue.Margin = new System.Windows.Forms.Padding(10, 6, 9, 0);
         this.lblAdjustedCountValue.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblAdjustedCountValue.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblAdjustedCountValue.Name = "lblAdjustedCountValue";
         this.lblAdjustedCountValue.Size = new System.Drawing.Size(232, 41);
         this.lblAdjustedCountValue.TabIndex = 11;
         this.lblAdjustedCountValue.TabStop = false;
         this.lblAdjustedCountValue.Text = "lblAdjustedCountValue";
         this.lblAdjustedCountValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblPercentOffset
         // 
         this.lblPercentOffset._AutoAdjustFontSize = false;
         this.lblPercentOffset._LineSkip_em = 0.1F;
         this.lblPercentOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblPercentOffset.AutoSize = true;
         this.lblPercentOffset.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblPercentOffset.Location = new System.Drawing.Point(9, 381);
         this.lblPercentOffset.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.lblPercentOffset.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblPercentOffset.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblPercentOffset.Name = "lblPercentOffset";
         this.lblPercentOffset.Size = new System.Drawing.Size(164, 41);
         this.lblPercentOffset.TabIndex = 6;
         this.lblPercentOffset.TabStop = false;
         this.lblPercentOffset.Text = "lblPercentOffset";
         this.lblPercentOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // udPercentOffset
         // 
         this.udPercentOffset._AllowKeypad = true;
         this.udPercentOffset._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
         this.udPercentOffset._DesignShowValidatedNumberEntry = false;
         this.udPercentOffset._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
         this.udPercentOffset._NumberOfDecimals = ((uint)(0u));
         this.udPercentOffset._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
         this.udPercentOffset._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
         this.udPercentOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.udPercentOffset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.udPercentOffset.Cursor = System.Windows.Forms.Cursors.Hand;
         this.udPercentOffset.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.udPercentOffset.Location = new System.Drawing.Point(287, 381);
         this.udPercentOffset.Margin = new System.Windows.Forms.Padding(10, 6, 0, 0);
         this.udPercentOffset.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
         this.udPercentOffset.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
         this.udPercentOffset.Name = "udPercentOffset";
         this.udPercentOffset.Size = new System.Drawing.Size(137, 41);
         this.udPercentOffset.TabIndex = 9;
         this.udPercentOffset.Value = new decimal(new int[] { 123, 0, 0, 0 });
         this.udPercentOffset.ValueChanged += new System.EventHandler(this.Event_udAsyncOffset_ValueChanged);
         // 
         // lblAdjustedCount
         // 
         this.lblAdjustedCount._AutoAdjustFontSize = false;
         this.lblAdjustedCount._LineSkip_em = 0.1F;
         this.lblAdjustedCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblAdjustedCount.AutoSize = true;
         this.lblAdjustedCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblAdjustedCount.Location = new System.Drawing.Point(0, 428);
         this.lblAdjustedCount.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.lblAdjustedCount.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblAdjustedCount.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblAdjustedCount.Name = "lblAdjustedCount";
         this.lblAdjustedCount.Size = new System.Drawing.Size(173, 41);
         this.lblAdjustedCount.TabIndex = 10;
         this.lblAdjustedCount.TabStop = false;
         this.lblAdjustedCount.Text = "lblAdjustedCount";
         this.lblAdjustedCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // udAsyncCount
         // 
         this.udAsyncCount._AllowKeypad = true;
         this.udAsyncCount._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
         this.udAsyncCount._DesignShowValidatedNumberEntry = false;
         this.udAsyncCount._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
         this.udAsyncCount._NumberOfDecimals = ((uint)(0u));
         this.udAsyncCount._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
         this.udAsyncCount._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
         this.udAsyncCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.udAsyncCount.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.udAsyncCount.Cursor = System.Windows.Forms.Cursors.Hand;
         this.udAsyncCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.udAsyncCount.Location = new System.Drawing.Point(287, 277);
         this.udAsyncCount.Margin = new System.Windows.Forms.Padding(10, 6, 0, 0);
         this.udAsyncCount.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
         this.udAsyncCount.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
         this.udAsyncCount.Name = "udAsyncCount";
         this.udAsyncCount.Size = new System.Drawing.Size(137, 41);
         this.udAsyncCount.TabIndex = 8;
         this.udAsyncCount.Value = new decimal(new int[] { 123, 0, 0, 0 });
         this.udAsyncCount.ValueChanged += new System.EventHandler(this.Event_udAsyncCount_ValueChanged);
         this.udAsyncCount.ValidationResultChanged += new System.EventHandler(this.Event_udAsyncCount_ValidationResultChanged);
         // 
         // lblLastReadValue
         // 
         this.lblLastReadValue._AutoAdjustFontSize = false;
         this.lblLastReadValue._LineSkip_em = 0.1F;
         this.lblLastReadValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblLastReadValue.AutoSize = true;
         this.lblLastReadValue.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblLastReadValue.Location = new System.Drawing.Point(235, 230);
         this.lblLastReadValue.Margin = new System.Windows.Forms.Padding(10, 6, 9, 0);
         this.lblLastReadValue.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblLastReadValue.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblLastReadValue.Name = "lblLastReadValue";
         this.lblLastReadValue.Size = new System.Drawing.Size(180, 41);
         this.lblLastReadValue.TabIndex = 5;
         this.lblLastReadValue.TabStop = false;
         this.lblLastReadValue.Text = "lblLastReadValue";
         this.lblLastReadValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // ucControlButtons
         // 
         this.ucControlButtons._ButtonGap = 10;
         this.ucControlButtons._ButtonSize = 85;
         this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Save | PopupDialogLib.ControlButtons.Undo;
         this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.ucControlButtons.AutoSize = true;
         this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
         this.ucControlButtons.Location = new System.Drawing.Point(607, 849);
         this.ucControlButtons.Margin = new System.Windows.Forms.Padding(5, 16, 8, 8);
         this.ucControlButtons.Name = "ucControlButtons";
         this.ucControlButtons.Size = new System.Drawing.Size(294, 88);
         this.ucControlButtons.TabIndex = 29;
         this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
         // 
         // lblTitle
         // 
         this.lblTitle._AutoAdjustFontSize = false;
         this.lblTitle._LineSkip_em = 0.1F;
         this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblTitle.Location = new System.Drawing.Point(12, 12);
         this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
         this.lblTitle.Size = new System.Drawing.Size(889, 39);
         this.lblTitle.TabIndex = 30;
         this.lblTitle.TabStop = false;
         this.lblTitle.Text = "lblTitle";
         this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // lblSimulation
         // 
         this.lblSimulation._AutoAdjustFontSize = false;
         this.lblSimulation._LineSkip_em = 0.1F;
         this.lblSimulation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.lblSimulation.AutoSize = true;
         this.lblSimulation.BackColor = System.Drawing.SystemColors.Control;
         this.lblSimulation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSimulation.ForeColor = System.Drawing.Color.Goldenrod;
         this.lblSimulation.Location = new System.Drawing.Point(34, 864);
         this.lblSimulation.Margin = new System.Windows.Forms.Padding(34, 0, 10, 0);
         this.lblSimulation.MaximumSize = new System.Drawing.Size(0, 58);
         this.lblSimulation.MinimumSize = new System.Drawing.Size(0, 58);
         this.lblSimulation.Name = "lblSimulation";
         this.lblSimulation.Size = new System.Drawing.Size(131, 58);
         this.lblSimulation.TabIndex = 31;
         this.lblSimulation.TabStop = false;
         this.lblSimulation.Text = "lblSimulation";
         this.lblSimulation.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         this.lblSimulation.Visible = false;
         // 
         // lblSeparator0
         // 
         this.lblSeparator0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.lblSeparator0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.lblSeparator0.Location = new System.Drawing.Point(695, 232);
         this.lblSeparator0.Name = "lblSeparator0";
         this.lblSeparator0.Size = new System.Drawing.Size(100, 3);
         this.lblSeparator0.TabIndex = 37;
         this.lblSeparator0.Visible = false;
         // 
         // lblEntranceDelayUnits
         // 
         this.lblEntranceDelayUnits._AutoAdjustFontSize = false;
         this.lblEntranceDelayUnits._LineSkip_em = 0.1F;
         this.lblEntranceDelayUnits.AutoSize = true;
         this.lblEntranceDelayUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblEntranceDelayUnits.Location = new System.Drawing.Point(529, 137);
         this.lblEntranceDelayUnits.Margin = new System.Windows.Forms.Padding(4, 6, 0, 0);
         this.lblEntranceDelayUnits.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblEntranceDelayUnits.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblEntranceDelayUnits.Name = "lblEntranceDelayUnits";
         this.lblEntranceDelayUnits.Size = new System.Drawing.Size(225, 41);
         this.lblEntranceDelayUnits.TabIndex = 38;
         this.lblEntranceDelayUnits.TabStop = false;
         this.lblEntranceDelayUnits.Text = "lblEntranceDelayUnits";
         this.lblEntranceDelayUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.lblEntranceDelayUnits.Visible = false;
         // 
         // lblCaptEntranceDelay
         // 
         this.lblCaptEntranceDelay._AutoAdjustFontSize = false;
         this.lblCaptEntranceDelay._LineSkip_em = 0.1F;
         this.lblCaptEntranceDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblCaptEntranceDelay.AutoSize = true;
         this.lblCaptEntranceDelay.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCaptEntranceDelay.Location = new System.Drawing.Point(529, 172);
         this.lblCaptEntranceDelay.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
         this.lblCaptEntranceDelay.MaximumSize = new System.Drawing.Size(0, 41);
         this.lblCaptEntranceDelay.MinimumSize = new System.Drawing.Size(0, 41);
         this.lblCaptEntranceDelay.Name = "lblCaptEntranceDelay";
         this.lblCaptEntranceDelay.Size = new System.Drawing.Size(221, 41);
         this.lblCaptEntranceDelay.TabIndex = 35;
         this.lblCaptEntranceDelay.TabStop = false;
         this.lblCaptEntranceDelay.Text = "lblCaptEntranceDelay";
         this.lblCaptEntranceDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.lblCaptEntranceDelay.Visible = false;
         // 
         // udEntranceDelay
         // 
         this.udEntranceDelay._AllowKeypad = true;
         this.udEntranceDelay._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
         this.udEntranceDelay._DesignShowValidatedNumberEntry = false;
         this.udEntranceDelay._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
         this.udEntranceDelay._NumberOfDecimals = ((uint)(0u));
         this.udEntranceDelay._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
         this.udEntranceDelay._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
         this.udEntranceDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.udEntranceDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.udEntranceDelay.Cursor = System.Windows.Forms.Cursors.Hand;
         this.udEntranceDelay.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.udEntranceDelay.Location = new System.Drawing.Point(521, 219);
         this.udEntranceDelay.Margin = new System.Windows.Forms.Padding(10, 6, 0, 0);
         this.udEntranceDelay.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
         this.udEntranceDelay.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
         this.udEntranceDelay.Name = "udEntranceDelay";
         this.udEntranceDelay.Size = new System.Drawing.Size(137, 41);
         this.udEntranceDelay.TabIndex = 36;
         this.udEntranceDelay.Value = new decimal(new int[] { 123, 0, 0, 0 });
         this.udEntranceDelay.Visible = false;
         // 
         // tlMain
         // 
         this.tlMain._BorderThickness = 1F;
         this.tlMain._ShowBorder = PopupDialogLib.ShowMode.Show;
         this.tlMain.ColumnCount = 2;
         this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tlMain.Location = new System.Drawing.Point(775, 145);
         this.tlMain.Name = "tlMain";
         this.tlMain.RowCount = 2;
         this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tlMain.Size = new System.Drawing.Size(100, 50);
         this.tlMain.TabIndex = 39;
         // 
         // frmCorrelationDiagnostics
         // 
         this.ClientSize = new System.Drawing.Size(909, 945);
         this.Controls.Add(this.tlMain);
         this.Controls.Add(this.lblSeparator0);
         this.Controls.Add(this.lblEntranceDelayUnits);
         this.Controls.Add(this.lblCaptEntranceDelay);
         this.Controls.Add(this.udEntranceDelay);
         this.Controls.Add(this.lblSimulation);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.ucControlButtons);
         this.Controls.Add(this.groupAsyncCorr);
         this.Controls.Add(this.groupMPs);
         this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "frmCorrelationDiagnostics";
         this.Text = "`frmCorrelationDiagnostics";
         this.groupMPs.ResumeLayout(false);
         this.groupMPs.PerformLayout();
         this.tlMPs.ResumeLayout(false);
         this.tlMPs.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.btnShowHideCorrSequence)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP4Value)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP3Value)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP2Value)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblMP1Value)).EndInit();
         this.groupAsyncCorr.ResumeLayout(false);
         this.groupAsyncCorr.PerformLayout();
         this.tlAsyncCorrelation.ResumeLayout(false);
         this.tlAsyncCorrelation.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblOldCountUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAsyncCorrelation)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCaptPDSeparation)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblOffsetUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCaptEmptyLength)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnAsyncCalibrate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAdjustedUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCountUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblLastRead)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCalibCount)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAdjustedCountValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblPercentOffset)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.udPercentOffset)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblAdjustedCount)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.udAsyncCount)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblLastReadValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSimulation)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblEntranceDelayUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblCaptEntranceDelay)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.udEntranceDelay)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion


      #region Constructor
      //-------------------
      public frmCorrelationDiagnostics()
      {
         // The multi-zone flag is taken once at construction. The simulation thread reads it
         // through the readonly field.
         LaneConfiguration sharedObject = LaneConfiguration.Instance();
         m_isMultiZoneActive = (sharedObject.MultiZonePartTracking.Enabled &&
                                sharedObject.MultiZonePartTracking.ZoneCount > 0);

         // Must run before any control is used below.
         InitializeComponent();

         lblSimulation.SetForcedForeColor(Color.Goldenrod);

         // Fills the string table and applies it to the labels before the controls get their
         // values.
         SetText();

         // Only External and Internal are offered normally. Disabled is listed only when the
         // stored mode is Disabled, so it can be displayed.
         cmbAsyncCorr.Items.Clear();
         // External is added first and Internal second, which fixes their positions in the combo
         // box.
         cmbAsyncCorr.Items.Add(LaneConfiguration.AsyncCorrelationMode_t.External);
         cmbAsyncCorr.Items.Add(LaneConfiguration.AsyncCorrelationMode_t.Internal);
         
         if (sharedObject.AsyncCorrelationMode == LaneConfiguration.AsyncCorrelationMode_t.Disabled)
         {
            cmbAsyncCorr.Items.Add(LaneConfiguration.AsyncCorrelationMode_t.Disabled);
            // With correlation disabled, the async group is hidden and the dialog offers only OK
            // (see below).
            m_showingAsyncCorrelation = false;
         }

         // Without configure permission, the whole async group is disabled but still shown.
         if (!Permissions.Instance().HasPermission(CurrentUser._User,
                                                   Permission.AsyncCorr_IwConfigure))
         {
            groupAsyncCorr.Enabled = false;
         }

         // The entrance delay controls appear only when the configuration reports the delay as
         // available.
         lblCaptEntranceDelay.Visible = sharedObject.AsyncCorrelation_IsPDE1DelayAvailable;
         lblEntranceDelayUnits.Visible = sharedObject.AsyncCorrelation_IsPDE1DelayAvailable;
         udEntranceDelay.Visible = sharedObject.AsyncCorrelation_IsPDE1DelayAvailable;
         lblSeparator0.Visible = sharedObject.AsyncCorrelation_IsPDE1DelayAvailable;
         // The configured delay is assigned before MinValue and MaxValue are set here. The
         // designer already gives the same 0 to 65535 range.
         udEntranceDelay.Value = sharedObject.AsyncCorrelationPDE1Delay_pockets;
         udEntranceDelay.MinValue = 0;
         udEntranceDelay.MaxValue = 65535;

         // m_initialized is still false here. The SelectedIndexChanged handler returns early, so
         // loading the stored values sends nothing to the tracker.
         cmbAsyncCorr.SelectedItem = sharedObject.AsyncCorrelationMode;

         // The range is set before Value, because the designer left both limits at 0 and a stored
         // count up to 5,000,000 must fit.
         udAsyncCount.MaxValue = MaxCountValue;
         udAsyncCount.MinValue = 0;
         udAsyncCount.Value = sharedObject.AsyncCorrelationCalibratedAutoResetCount;
         // Offset range is 1 to 100 percent. The designer values are overwritten here.
         udPercentOffset.MinValue = 1;
         udPercentOffset.MaxValue = 100;
         // The offset is assigned after its 1 to 100 range is set.
         udPercentOffset.Value = sharedObject.AsyncCorrelationPercentOffset; 
         // Shown from the configuration's own adjusted count rather than recomputed from the
         // controls.
         lblAdjustedCountValue.Text = Number.Format(sharedObject.AsyncCorrelation_GetPercentOffsetAdjustedAutoResetCount());

         // Undo, Save and Cancel appear when the async group is shown. Otherwise only OK appears.
         ucControlButtons._ShowButtons = m_showingAsyncCorrelation ? ControlButtons.Undo | ControlButtons.Save | ControlButtons.Cancel : ControlButtons.OK;
         // With Disabled stored and selected, the calibration and count controls start greyed.
         UpdateAsyncCorrControlsEnabled();

         // Called for its side effect: it sets the Undo and Save buttons to match the loaded
         // values.
         HasChanged();

         // Attaching makes this form receive tracker packets through Update. OnFormClosing2
         // detaches it and ends the width calibration.
         PartTrackerCommands.Instance().Attach(this);
         // Paired with StartPartWidthCalibration(false) in OnFormClosing2.
         PartTrackerCommands.Instance().StartPartWidthCalibration(true);

         // Simulation means no tracker IP address is configured (IsSimulation checks for 0).
         if (IsSimulation())
         {
            lblSimulation.Visible = true;
            // Only a simulation gets the thread. A real tracker delivers its packets through
            // Attach.
            StartSimulationThread();
         }
         groupAsyncCorr.Visible = m_showingAsyncCorrelation;

         // Subscribed once here. The show/hide button handler unhooks and rehooks it around each
         // change.
         m_correlationSequenceManager.DisplayStateChanged += new EventHandler(Event_CorrelationSequence_DisplayStateChanged);

         new MoveHandle(lblTitle, Color.Red);

         // Set last, so event handlers ignore changes made while the constructor fills the
         // controls.
         m_initialized = true;
      }
      #endregion


      #region Public and Protected members
      //--------------------

      #region Misc methods
      //--------------------

      private void SetText()
      {
         // Cleared first, so the table holds only the entries added below.
         m_text.Clear();
         m_text.Add("@{0} pockets", "`{0} pockets");
         m_text.Add("@Add to Calibrated Length:", Str.Add_to_Calibrated_Length_.AsyncCorr);
         m_text.Add("@Asynchronous Correlation", Str.Asynchronous_Correlation.PartTracking);
         m_text.Add("@Calibrate Auto Reset", Str.Calibrate_Auto_Reset.AsyncCorr);
         m_text.Add("@Calibrated Length", Str.Calibrated_Length.AsyncCorr);
         m_text.Add("@Correlation Diagnostics", Str.Correlation_Diagnostics.Dflt);
         m_text.Add("@Disabled", Str.Disabled.AsyncCorr);
         m_text.Add("@Empty Length for Auto Reset", Str.Empty_Length_for_Auto_Reset.AsyncCorr);
         m_text.Add("@Encoder Ticks", Str.Encoder_Ticks.Dflt);
         m_text.Add("@Entrance Delay", "`Entrance Delay");
         m_text.Add("@External", Str.External.AsyncCorr);
         m_text.Add("@Internal", Str.Internal.AsyncCorr);
         m_text.Add("@Last Part Traveled:", Str.Last_Part_Traveled_.AsyncCorr);
         m_text.Add("@MP{0}", Str.MPR0.Dflt);
         m_text.Add("@Part Detect Separation", Str.Part_Detect_Separation.AsyncCorr);
         m_text.Add("@Pockets", Str.Pockets.Unit);
         m_text.Add("@Reset when Path Empty for:", Str.Reset_when_Path_Empty_for_.AsyncCorr);
         m_text.Add("@Simulation", Str.Simulation.Indicator);
         m_text.Add("@Show Sequence", Str.Show_Sequence.Correlation);
         // Applies the table to every label and button.
         ReSetText();
      }

      private void ReSetText()
      {
         // The title label and the window caption get the same text.
         lblTitle.Text = this.Text = GetText("@Correlation Diagnostics");

         // The labels are first filled with wide sample text, then AutoSize is turned off, so
         // their width stays fixed when real values arrive.
         string defaultValue = FormatCorrelationValue(0, 65535);
         lblMP1Value.Text = defaultValue;
         lblMP2Value.Text = defaultValue;
         lblMP3Value.Text = defaultValue;
         lblMP4Value.Text = defaultValue;
         lblMP1Value.AutoSize = false;
         lblMP2Value.AutoSize = false;
         lblMP3Value.AutoSize = false;
         lblMP4Value.AutoSize = false;
         lblAdjustedCountValue.Text = Number.Format(99999);
         lblLastReadValue.Text = Number.Format(99999);
         lblAdjustedCountValue.AutoSize = false;
         lblLastReadValue.AutoSize = false;
         // Clears the LED's designer placeholder text.
         ledNewData.Text = "";

         // Each MP number is formatted first, then passed as the name argument of the MP{0} key.
         lblMP1.Text = GetText("@MP{0}", (Selmerix.Localization.Name)Number.Format(1));
         lblMP2.Text = GetText("@MP{0}", (Selmerix.Localization.Name)Number.Format(2));
         lblMP3.Text = GetText("@MP{0}", (Selmerix.Localization.Name)Number.Format(3));
         lblMP4.Text = GetText("@MP{0}", (Selmerix.Localization.Name)Number.Format(4));

         LaneConfiguration lc = LaneConfiguration.Instance();
         bool isLegacy = (lc.PartTrackerType == LaneConfiguration.PartTracker_t.Legacy3601);
         if (isLegacy)
         {
            lblMP1.Visible = false;
            lblMP1Value.Visible = false;
            // Machine-part rows are enabled by count: for example, with 2 parts, MP1 and MP2 are
            // enabled on a normal tracker, or MP2 and MP3 on a legacy one.
            lblMP2.Enabled = (lc.NumberOfMachineParts > 0);
            lblMP2Value.Enabled = (lc.NumberOfMachineParts > 0);
            lblMP3.Enabled = (lc.NumberOfMachineParts > 1);
            lblMP3Value.Enabled = (lc.NumberOfMachineParts > 1);
            lblMP4.Visible = false;
            lblMP4Value.Visible = false;
         }
         else
         {
            // On a normal tracker, rows are enabled by count. For example, with 3 parts MP1 to MP3
            // are enabled, and MP4 stays visible but greyed.
            lblMP1.Enabled = (lc.NumberOfMachineParts > 0);
            lblMP1Value.Enabled = (lc.NumberOfMachineParts > 0);
            lblMP2.Enabled = (lc.NumberOfMachineParts > 1);
            lblMP2Value.Enabled = (lc.NumberOfMachineParts > 1);
            lblMP3.Enabled = (lc.NumberOfMachineParts > 2);
            lblMP3Value.Enabled = (lc.NumberOfMachineParts > 2);
            lblMP4.Enabled = (lc.NumberOfMachineParts > 3);
            lblMP4Value.Enabled = (lc.NumberOfMachineParts > 3);
         }

         lblAsyncCorrelation.Text = GetText("@Asynchronous Correlation");
         lblCaptEntranceDelay.Text = GetText("@Entrance Delay");
         lblEntranceDelayUnits.Text = GetText("@Pockets");
         btnAsyncCalibrate.Text = GetText("@Calibrate Auto Reset");
         lblCaptPDSeparation.Text = GetText("@Part Detect Separation");
         lblLastRead.Text = GetText("@Last Part Traveled:");
         lblOldCountUnits.Text = GetText("@Encoder Ticks");
         lblCalibCount.Text = TextHelper.AppendColon(GetText("@Calibrated Length"));
         lblCountUnits.Text = GetText("@Encoder Ticks");
         lblCaptEmptyLength.Text = GetText("@Empty Length for Auto Reset");
         lblPercentOffset.Text = GetText("@Add to Calibrated Length:");
         // The offset units come from the units helper rather than from the string table.
         lblOffsetUnits.Text = UniversalUnitsHelper.GetUnits(Units.PartTrackerOffsetUnits,
                                                             UnitsDisplay.Abbrev);
         lblAdjustedCount.Text = GetText("@Reset when Path Empty for:");
         lblAdjustedUnits.Text = GetText("@Encoder Ticks");

         lblSimulation.Text = GetText("@Simulation");
         btnShowHideCorrSequence.Text = GetText("@Show Sequence");
      }

      /// <summary>
      /// Called from OnLoad and on each calibrate press. It clears the labels and all sample
      /// statistics together.
      /// </summary>
      private void ResetNumbers()
      {
         // The MP labels show 0 until the next packet arrives.
         lblMP1Value.Text = Number.Format(0);
         lblMP2Value.Text = Number.Format(0);
         lblMP3Value.Text = Number.Format(0);
         lblMP4Value.Text = Number.Format(0);
         _lastReadNumber = 0;
         _sumReadNumbers = 0;
         _avgReadNumbers = 0;
         // "N/A" is shown until a reading arrives. UpdateAsyncCorrelationCounters also shows N/A
         // for a reading of 0.
         lblLastReadValue.Text = Msg.F(Str.N_A.Dflt).ToTranslatedString();
         _numCount = 0;
         // The minimum starts at the 5,000,000 ceiling and the maximum at 0, so the first reading
         // sets both.
         _minReadValue = MaxCountValue;
         _maxReadValue = 0;
      }

      /// <summary>
      /// Looks the key up in m_text and formats it with the given arguments.
      /// </summary>
      private string GetText(string sKeyFormat,
                             params ArgBase[] args)
      {
         return (m_text.GetText(sKeyFormat,
                                args));
      }

      /// <summary>
      /// Layout runs on load, after the constructor has set texts and visibility, so the sizes
      /// reflect the final content.
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // The zero values of ResetNumbers replace the wide sample texts only after the layout has
         // been measured with them.
         DoLayout();
         ResetNumbers();
      }

      /// <summary>
      /// Computes the form's minimum width and total height from the title, the MP group, the async
      /// group if shown, and the button row, then hands both to LayoutHelper.PlaceOnScreen.
      /// </summary>
      private void DoLayout()
      {
         tlMain.SuspendLayout();

         // The preferred size is measured before anything else, as the starting width depends on
         // it.
         Size size_title = lblTitle.GetPreferredSize();

         // The minimum width starts as the width the title needs. Each group that is shown can
         // only widen it.
         int nMinWidth = (Padding.Left + lblTitle.Margin.Left + size_title.Width + lblTitle.Margin.Right + Padding.Right);

         // The separators are shrunk and unanchored so they do not force a width during
         // measurement. Docking at the bottom afterwards stretches them to the group.
         lblSeparator0.Anchor = AnchorStyles.None; lblSeparator0.Width = 10;
         lblSeparator1.Anchor = AnchorStyles.None; lblSeparator1.Width = 10;
         lblSeparator2.Anchor = AnchorStyles.None; lblSeparator2.Width = 10;

         // Laid out first, so the auto-sized group reports its real width.
         groupMPs.PerformLayout();
         {
            // For example, with no form padding, margins of 34 and 37 and a group width of 358,
            // the group needs 429.
            int nRequiredWidth = Padding.Left + groupMPs.Margin.Left + groupMPs.Width + groupMPs.Margin.Right + Padding.Right;
            if (nRequiredWidth > nMinWidth)
            {
               nMinWidth = nRequiredWidth;
            }
            // The MP group goes below the title, separated by both margins.
            int y = lblTitle.Bottom + lblTitle.Margin.Bottom + groupMPs.Margin.Top;
            groupMPs.Location = new Point(Padding.Left + groupMPs.Margin.Left, y);
            y = groupMPs.Bottom + groupMPs.Margin.Bottom;
            // A hidden async group is neither measured nor placed, so it cannot widen the form.
            if (m_showingAsyncCorrelation)
            {
               groupAsyncCorr.PerformLayout();
               {
                  int nRequiredWidth2 = Padding.Left + groupAsyncCorr.Margin.Left + groupAsyncCorr.Width + groupAsyncCorr.Margin.Right + Padding.Right;
                  if (nRequiredWidth2 > nMinWidth)
                  {
                     nMinWidth = nRequiredWidth2;
                  }

                  lblSeparator1.Dock = DockStyle.Bottom;
                  lblSeparator2.Dock = DockStyle.Bottom;
               }
            }
            // In simulation, the label shares the bottom row with the button strip, so that row's
            // width is checked too.
            if (IsSimulation())
            {
               int nRequiredWidth2 = Padding.Left + lblSimulation.Margin.Left + lblSimulation.Margin.Right +
                                     ucControlButtons.Margin.Left + ucControlButtons.Width + ucControlButtons.Margin.Right + Padding.Right;
               if (nRequiredWidth2 > nMinWidth)
               {
                  nMinWidth = nRequiredWidth2;
               }
            }

            // Resumes the layout suspended at the start of DoLayout.
            tlMain.PerformLayout();
            tlMain.ResumeLayout();

            // y is recomputed after tlMain resumes layout, because groupMPs may have moved.
            y = groupMPs.Bottom + groupMPs.Margin.Bottom;
            // Only a shown async group is placed below the MP group and adds to the height.
            if (m_showingAsyncCorrelation)
            {
               y += groupAsyncCorr.Margin.Top;
               groupAsyncCorr.Location = new Point(Padding.Left + groupAsyncCorr.Margin.Left, y);
               y = groupAsyncCorr.Bottom + groupAsyncCorr.Margin.Bottom;
            }

            // y now holds the total height, ending with the button strip and the bottom padding.
            y += ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;

            // A configured MinimumSize wins over the computed width.
            if (MinimumSize.Width > nMinWidth)
            {
               nMinWidth = MinimumSize.Width;
            }
            // The width and height computed above are handed to LayoutHelper.PlaceOnScreen.
            LayoutHelper.PlaceOnScreen(this, nMinWidth, y);
            lblTitle.PerformLayoutAsTitleLabel();
         }
      }


      #endregion
      #region Form related methods
      //--------------------

      private LaneConfiguration.AsyncCorrelationMode_t GetModeInput() => (LaneConfiguration.AsyncCorrelationMode_t)cmbAsyncCorr.SelectedItem;

      /// <summary>
      /// The up-down range is 0 to 65535, so the cast to UInt16 keeps the value.
      /// </summary>
      private UInt16 GetEntranceDelayInput()
      {
         LaneConfiguration lc = LaneConfiguration.Instance();

         // An invalid entry falls back to the stored configuration value. Otherwise HasChanged and
         // ConfirmChanges would treat an invalid entry as a change.
         if (udEntranceDelay._LastValidationResult.IsError())
         {
            return (lc.AsyncCorrelationPDE1Delay_pockets);
         }
         return ((UInt16)udEntranceDelay.Value);
      }

      private UInt32 GetAsyncCountInput()
      {
         LaneConfiguration lc = LaneConfiguration.Instance();

         // Same fallback as for the entrance delay: an invalid entry reads as the stored
         // calibrated count.
         if (udAsyncCount._LastValidationResult.IsError())
         {
            return (lc.AsyncCorrelationCalibratedAutoResetCount);
         }
         return ((UInt32)udAsyncCount.Value);
      }

      private UInt32 GetPercentOffsetInput()
      {
         LaneConfiguration lc = LaneConfiguration.Instance();
         
         // Same fallback: an invalid entry reads as the stored percent offset.
         if (udPercentOffset._LastValidationResult.IsError())
         {
            return (lc.AsyncCorrelationPercentOffset);
         }
         return ((UInt32)udPercentOffset.Value);
      }

      /// <summary>
      /// Used for every setup sent while editing and for the adjusted-count label.
      /// </summary>
      private UInt32 GetAdjustedAutoResetCount()
      {
         LaneConfiguration lc = LaneConfiguration.Instance();

         bool isBothInputsValid = !udAsyncCount._LastValidationResult.IsError() &&
                                  !udPercentOffset._LastValidationResult.IsError();
         if (!isBothInputsValid)
         {
            // If either entry is invalid, the stored configuration supplies the value, so the
            // tracker never receives a value built from half-valid input.
            return (lc.AsyncCorrelation_GetPercentOffsetAdjustedAutoResetCount());
         }
         // When both entries are valid, the result is computed from them through the static
         // overload.
         return (GetAdjustedAutoResetCount(GetAsyncCountInput(), GetPercentOffsetInput()));
      }

      /// <summary>
      /// The largest inputs, 5,000,000 ticks at 100 percent, give 10,000,000, well inside UInt32.
      /// </summary>
      private static UInt32 GetAdjustedAutoResetCount(UInt32 calibratedCount, UInt32 percentOffset)
      {
         // Rounds to the nearest tick. For example, 1000 ticks with a 10 percent offset gives
         // Math.Round(1000 * 1.10) = 1100, and 1005 ticks with 5 percent gives Math.Round(1055.25)
         // = 1055.
         return ((UInt32)Math.Round(calibratedCount * (1.0 + percentOffset / 100.0)));
      }

      /// <summary>
      /// Restores the controls and the tracker from the stored configuration, offering to save the
      /// edits first.
      /// </summary>
      private void OnUndo()
      {
         // With nothing changed, Undo does nothing and sends nothing.
         if (HasChanged())
         {
            DialogResult result = PMessageBox.SaveChangesOnCancel();
            // Yes or OK saves the edits first. In both cases the controls are then reset from the
            // configuration.
            if (result == DialogResult.Yes || result == DialogResult.OK)
            {
               // OnOK also sets the form's DialogResult to OK.
               OnOK();
            }

            // The assignments below can trigger change handlers that send setups of their own. The
            // explicit setup after them runs last, so the tracker ends on the stored values.
            if (m_showingAsyncCorrelation)
            {
               LaneConfiguration lc = LaneConfiguration.Instance();
               udEntranceDelay.Value = lc.AsyncCorrelationPDE1Delay_pockets;
               udAsyncCount.Value = lc.AsyncCorrelationCalibratedAutoResetCount;
               cmbAsyncCorr.SelectedItem = lc.AsyncCorrelationMode;
               udPercentOffset.Value = lc.AsyncCorrelationPercentOffset;

               PartTrackerCommands.AsyncCorrelationParameters ascp;
               // Undo also sends the stored settings back to the tracker, since live edits had
               // already been sent to it.
               ascp.Mode = lc.AsyncCorrelationModeBits;
               ascp.calibratedAutoResetCount = lc.AsyncCorrelation_GetPercentOffsetAdjustedAutoResetCount();
               ascp.PDE1Delay_pockets = lc.AsyncCorrelationPDE1Delay_pockets;
               PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);
               // Recomputed from the restored entries, which now match the configuration.
               lblAdjustedCountValue.Text = Number.Format(GetAdjustedAutoResetCount());
               // Nothing differs any more, so Undo and Save are disabled.
               ucControlButtons.EnableButtons(ControlButtons.Undo | ControlButtons.Save,
                                              false);
            }
         }
      }

      /// <summary>
      /// Offers to save any edits, resends the stored settings, and saves the configuration if an
      /// Apply happened.
      /// </summary>
      private void OnCancel()
      {
         if (HasChanged())
         {
            DialogResult result = PMessageBox.SaveChangesOnCancel();
            if (result == DialogResult.Yes || result == DialogResult.OK)
            {
               // A confirmed save can set m_saveOnExit, so the configuration is then written
               // below.
               OnOK();
            }
         }

         // Cancel always sends the stored settings to the tracker, because every edit was sent
         // live.
         if (m_showingAsyncCorrelation)
         {
            // Restore asynch. system to this lane's shared object settings.
            LaneConfiguration lc = LaneConfiguration.Instance();
            
            PartTrackerCommands.AsyncCorrelationParameters ascp;
            ascp.Mode = lc.AsyncCorrelationModeBits;
            ascp.calibratedAutoResetCount = lc.AsyncCorrelation_GetPercentOffsetAdjustedAutoResetCount();
            ascp.PDE1Delay_pockets = lc.AsyncCorrelationPDE1Delay_pockets;
            PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);

            // Set only while the async group is shown. Otherwise the strip offers only OK and no
            // Cancel.
            DialogResult = DialogResult.Cancel;
         }

         // Persists the configuration only if an Apply happened during this dialog session.
         if (m_saveOnExit)
         {
            LaneConfiguration.Instance().Save();
         }
      }

      /// <summary>
      /// Copies the entries into the shared configuration after confirmation, reconfigures the
      /// extended IO, and sends the new settings to the tracker.
      /// </summary>
      private void OnApply()
      {
         bool applied = false;
         LaneConfiguration lc = LaneConfiguration.Instance();
         // HasChanged runs first, so the confirmation box appears only when something differs.
         if (HasChanged() &&
             ConfirmChanges() && 
             m_showingAsyncCorrelation)
         {
            // The getters fall back to the stored values, so an invalid field keeps its stored
            // value while the valid fields are applied.
            lc.AsyncCorrelationCalibratedAutoResetCount = GetAsyncCountInput();
            lc.AsyncCorrelationMode = (LaneConfiguration.AsyncCorrelationMode_t)cmbAsyncCorr.SelectedItem;
            lc.AsyncCorrelationPercentOffset = GetPercentOffsetInput();
            lc.AsyncCorrelationPDE1Delay_pockets = GetEntranceDelayInput();
            applied = true;
         }

         if (applied)
         {
            // The extended IO is reconfigured before the tracker setup is sent.
            Lane_GUI_ExtendedIO.Instance().Configure();

            PartTrackerCommands.AsyncCorrelationParameters ascp;
            ascp.Mode = lc.AsyncCorrelationModeBits;
            // The count sent is computed by the configuration from the values just stored.
            ascp.calibratedAutoResetCount = lc.AsyncCorrelation_GetPercentOffsetAdjustedAutoResetCount();
            ascp.PDE1Delay_pockets = lc.AsyncCorrelationPDE1Delay_pockets;
            PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);

            // Undo and Save are disabled, since the controls now match the configuration.
            ucControlButtons.EnableButtons(ControlButtons.Undo | ControlButtons.Save, false);
            // The save to storage is deferred until the dialog closes through Cancel.
            m_saveOnExit = true;
         }
      }

      /// <summary>
      /// With the async group hidden, nothing is applied and only the dialog result is set.
      /// </summary>
      private void OnOK()
      {
         if (m_showingAsyncCorrelation)
         {
            OnApply();
         }

         this.DialogResult = DialogResult.OK;
      }

      /// <summary>
      /// Builds one table block for each field that differs and asks Yes or No. True means the
      /// changes may be applied.
      /// </summary>
      private bool ConfirmChanges()
      {
         // Returns false when the async group is hidden, so nothing is ever applied in that state.
         if (!m_showingAsyncCorrelation)
         {
            return (false);
         }
         LaneConfiguration lc = LaneConfiguration.Instance();
         UInt16 entranceDelayDatabase = lc.AsyncCorrelationPDE1Delay_pockets;
         UInt32 asyncCountDatabase = lc.AsyncCorrelationCalibratedAutoResetCount;
         UInt32 percentOffset = lc.AsyncCorrelationPercentOffset;
         LaneConfiguration.AsyncCorrelationMode_t dbAsyncMode = lc.AsyncCorrelationMode;

         // The inputs are read through the fallback getters, so an invalid entry equals its stored
         // value.
         UInt16 entranceDelayCtlMapped = GetEntranceDelayInput();
         UInt32 asyncCountCtlMapped = GetAsyncCountInput();
         UInt32 percentOffsetMapped = GetPercentOffsetInput();
         LaneConfiguration.AsyncCorrelationMode_t ctlMode = GetModeInput();

         bool validDelayInput = !udEntranceDelay._LastValidationResult.IsError();
         bool validCountInput = !udAsyncCount._LastValidationResult.IsError();
         bool validPercentInput = !udPercentOffset._LastValidationResult.IsError();

         // An invalid entry is not counted as a difference. A mode change always is.
         if ((validDelayInput && entranceDelayCtlMapped != entranceDelayDatabase) ||
             (validCountInput && asyncCountCtlMapped != asyncCountDatabase) ||
             (validPercentInput && percentOffsetMapped != percentOffset) ||
             ctlMode != dbAsyncMode)
         {
            // Gather message
            RecursiveMsgList reason = new RecursiveMsgList();

            // First, indicate affected scale
            reason.Add(Msg.S(Str.Do_you_want_to_apply_the_following_changes_to_the_system_.Dflt));
            reason.Add(SpacingMsg.NewLine);
            reason.Add(SpacingMsg.NewLine);

            // Messages details
            TableMsg t = new TableMsg();
            MsgAppearance appr_center = new MsgAppearance() { Alignment = ContentAlignment.TopCenter };
            int newCount;
            int newAutoReset;
            // Because an invalid entry reads as its stored value, these inner checks agree with
            // the validity tests above.
            if (entranceDelayCtlMapped != entranceDelayDatabase)
            {
               t.AddRowSpacer();
               t.AddRemainingRow(LineSeparatorMsg.FullWidth);
               t.AddRemainingRow(Msg.F("`Entrance Delay"), 0, appr_center);
               t.AddRowSpacer(0.3f);

               t.Add(Msg.F(Str.Old_Value.Dflt));
               t.AddColumnSpacer();
               t.AddRemainingRow(Msg.F("`{0} pockets", (Int32)entranceDelayDatabase));

               t.Add(Msg.F(Str.New_Value.Edited));
               t.AddColumnSpacer();
               t.AddRemainingRow(Msg.F("`{0} pockets", (Int32)entranceDelayCtlMapped));
            }
            // The count block shows the old and new calibrated lengths in encoder ticks.
            if (asyncCountCtlMapped != asyncCountDatabase)
            {
               t.AddRowSpacer();
               t.AddRemainingRow(LineSeparatorMsg.FullWidth);
               t.AddRemainingRow(Msg.F(Str.Calibrated_Part_Detect_Separation.AsyncCorr), 0, appr_center);
               t.AddRowSpacer(0.3f);

               t.Add(Msg.F(Str.Old_Value.Dflt));
               t.AddColumnSpacer();
               t.AddRemainingRow(Msg.F(Str.R0_Encoder_Ticks.Dflt, (Int64)asyncCountDatabase));

               t.Add(Msg.F(Str.New_Value.Edited));
               t.AddColumnSpacer();
               t.AddRemainingRow(Msg.F(Str.R0_Encoder_Ticks.Dflt, (Int64)asyncCountCtlMapped));
            }
            if (percentOffsetMapped != percentOffset)
            {
               // These display values use a plain cast, which truncates: 1000 ticks at 10 percent
               // gives 1100.
               newCount = (int)((double)asyncCountCtlMapped * (1.0 + percentOffsetMapped / 100.0));
               // The old auto-reset count comes from the stored values and the new one from the
               // entries.
               newAutoReset = (int)((double)asyncCountDatabase * (1.0 + percentOffset / 100.0));
               t.AddRowSpacer();
               t.AddRemainingRow(LineSeparatorMsg.FullWidth);
               t.AddRemainingRow(Msg.S(Str.Auto_Reset_when_no_part_seen_in_path_for_.AsyncCorr), 0, appr_center);
               t.AddRowSpacer(0.3f);

               t.Add(Msg.F(Str.Old_Value.Dflt));
               t.AddColumnSpacer();
               // The percentage shown is 100 plus the offset; for example, an offset of 10 shows
               // as 110 percent.
               t.AddRemainingRow(Msg.F(Str.R0_percent_of_Calibrated_Part_Detect_Separation.AsyncCorr, (Int64)(100 + percentOffset)));
               t.Skip();
               t.AddColumnSpacer();
               t.AddRemainingRow(Msg.F(Str.R0_Encoder_Ticks.Dflt, (Int32)newAutoReset));

               t.AddRowSpacer(0.2f);
               t.Add(Msg.F(Str.New_Value.Edited));
               t.AddColumnSpacer();
               t.AddRemainingRow(Msg.F(Str.R0_percent_of_Calibrated_Part_Detect_Separation.AsyncCorr, (Int64)(100 + percentOffsetMapped)));
               t.Skip();
               t.AddColumnSpacer();
               t.AddRemainingRow(Msg.F(Str.R0_Encoder_Ticks.Dflt, (Int32)newCount));
            }

            // Both mode names come from EnumGUITools.
            if (ctlMode != dbAsyncMode)
            {
               t.AddRowSpacer();
               t.AddRemainingRow(LineSeparatorMsg.FullWidth);
               t.AddRemainingRow(Msg.F(Str.Asynchronous_Correlation_Mode.Dflt), 0, appr_center);
               t.AddRowSpacer(0.3f);

               t.Add(Msg.F(Str.Old_Value.Dflt));
               t.AddColumnSpacer();
               t.AddRemainingRow(EnumGUITools.GetDisplayName(dbAsyncMode));

               t.Add(Msg.F(Str.New_Value.Edited));
               t.AddColumnSpacer();
               t.AddRemainingRow(EnumGUITools.GetDisplayName(ctlMode));
            }

            t.Complete();
            reason.Add(t);

            DialogResult result = PMessageBoxV2.Show(reason,
                                                     Msg.F(Str.Confirm_changes.Dflt),
                                                     MessageBoxButtons.YesNo,
                                                     MessageBoxIcon.Question);
            // Yes or OK both confirm.
            return (result == DialogResult.Yes || result == DialogResult.OK);
         }
         // When nothing differs, no box is shown and nothing is applied.
         return (false);
      }

      #endregion


      #region Misc utility methods
      //--------------------

      private void UpdateStats(UInt32 asyncCount)
      {
         // The count, sum, last value and min/max are updated together. GetAveragedAsyncCount and
         // the calibration summary depend on them being consistent.
         _numCount++;
         // For example, samples 1000, 1020 and 990 give a count of 3, a sum of 3010, a minimum of
         // 990 and a maximum of 1020.
         _sumReadNumbers += asyncCount;
         _lastReadNumber = asyncCount;

         if (_lastReadNumber > _maxReadValue)
         {
            _maxReadValue = _lastReadNumber;
         }
         if (_lastReadNumber < _minReadValue)
         {
            _minReadValue = _lastReadNumber;
         }
      }

      /// <summary>
      /// Reads the count entry, not the configuration, so simulated samples follow what the
      /// operator typed.
      /// </summary>
      private UInt32 GetSimulatedAutoResetCount()
      {
         // For example, an entry of 1000 gives samples from 980 to 1019, and an entry of 50 is
         // raised to 200 and gives 180 to 219.
         Int32 base_value = (Int32)udAsyncCount.Value;
         // Counts below 200 are raised to 200, which keeps base_value - 20 positive. Random.Next
         // excludes its upper bound, so results run from base - 20 to base + 19.
         if (base_value < 200) base_value = 200;
         return ((UInt32)m_random.Next(base_value - 20, base_value + 20));
      }

      #endregion


      #region Display information & update members
      //--------------------

      public void Update(object cpd)
      {
         // Packets from the part tracker and from the simulation thread both arrive here, possibly
         // off the UI thread.
         if (cpd is PartTrackerCommands.CorrelationPacketData)
         {
            // The PID is used only in the trace lines.
            UInt16 pid = ((PartTrackerCommands.CorrelationPacketData)cpd).PID;

            // The CorrelationPacketData structure only
            // gives the correlation counts of machined parts.
            // It does not include Async Correlation Counts.

            if (!m_isAyncCalibrating)
            {
               // Outside calibration, packets only refresh the machine-part counters.
               UpdateCorrelationCounters((PartTrackerCommands.CorrelationPacketData)cpd);
               return;
            }

            // Skips a packet if the previous one is still being processed, so one request to the
            // tracker runs at a time. Skipped packets add no sample.
            if (m_isAlreadyUpdating)
            {
               TraceLine("Already Updating Async Calibration PID: " + pid);
               return;
            }
            // Set before the tracker request and cleared after the labels are queued.
            m_isAlreadyUpdating = true;

            TraceLine("request Async Calibration PID: " + pid);

            PartTrackerCommands.AsyncCorrelationParameters paramsAsync;
            // Reads the tracker's current async-correlation settings. Their
            // calibratedAutoResetCount becomes the sample below.
            PartTrackerCommands.Instance().GetAsyncCorrelationConfig(out paramsAsync);
            
            TraceLine("receive Async Calibration PID: " + pid + " Count: " + paramsAsync.calibratedAutoResetCount);
            TraceLine("");

            // In simulation, the value read from the tracker is replaced by a random one near the
            // entered count.
            if (IsSimulation())
            {
               paramsAsync.calibratedAutoResetCount = GetSimulatedAutoResetCount();
            }
            // One sample per packet handled.
            UpdateStats(paramsAsync.calibratedAutoResetCount);

            // Only the last-read label changes during calibration. The MP labels are not refreshed
            // while sampling.
            UpdateAsyncCorrelationCounters();

            m_isAlreadyUpdating = false;
         }
      }

      private void UpdateAsyncCorrelationCounters()
      {
         // Called from the thread that delivers packets, so the label update is marshalled to the
         // UI thread.
         if (InvokeRequired)
         {
            // BeginInvoke only queues the call, so the packet thread goes on without waiting for
            // the UI.
            BeginInvoke(new MethodInvoker(UpdateAsyncCorrelationCounters));
            return;
         }
         // Shows the newest sample when the call runs, which may be newer than the one that queued
         // it.
         lblLastReadValue.Text = (_lastReadNumber > 0) ? Number.Format(_lastReadNumber) : Msg.F(Str.N_A.Dflt).ToTranslatedString();
      }

      /// <summary>
      /// A nonzero count is shown alone, such as 17. ReSetText uses a count of 0 with a raw value
      /// of 65535 as its widest sample.
      /// </summary>
      private string FormatCorrelationValue(UInt16 corrValue, UInt16 corrRawValue)
      {
         string result = Number.Format(corrValue);

         if (corrValue == 0)
         {
            // A zero count is shown with its raw value in front, for example "(1023)  0".
            result = TextHelper.SurroundWith_Parens(Number.Format(corrRawValue)) + TextHelper.Spaces(2) + result;
         }
         return (result);
      }
      private void UpdateCorrelationCounters(PartTrackerCommands.CorrelationPacketData cpd)
      {
         // Re-posts itself, with the same packet, onto the UI thread before touching any label.
         if (InvokeRequired)
         {
            BeginInvoke(new MethodInvoker(() => UpdateCorrelationCounters(cpd)));
            return;
         }
         LaneConfiguration lc = LaneConfiguration.Instance();

         bool isLegacy = (lc.PartTrackerType == LaneConfiguration.PartTracker_t.Legacy3601);
         // A legacy tracker shows its two machine parts in the MP2 and MP3 rows, fed from the X
         // and Y counts. MP1 and MP4 are hidden in ReSetText.
         if (isLegacy)
         {
            if (lc.NumberOfMachineParts > 0)
            {
               // On a legacy tracker, X feeds MP2 and Y feeds MP3.
               lblMP2Value.Text = FormatCorrelationValue(cpd.CorrelationX, cpd.CorrelationRawX);
            }
            if (lc.NumberOfMachineParts > 1)
            {
               lblMP3Value.Text = FormatCorrelationValue(cpd.CorrelationY, cpd.CorrelationRawY);
            }
         }
         else
         {
            if (lc.NumberOfMachineParts > 0)
            {
               // On a normal tracker, W, X, Y and Z feed MP1 to MP4. Rows past
               // NumberOfMachineParts keep their last text.
               lblMP1Value.Text = FormatCorrelationValue(cpd.CorrelationW, cpd.CorrelationRawW);
            }
            if (lc.NumberOfMachineParts > 1)
            {
               lblMP2Value.Text = FormatCorrelationValue(cpd.CorrelationX, cpd.CorrelationRawX);
            }
            if (lc.NumberOfMachineParts > 2)
            {
               lblMP3Value.Text = FormatCorrelationValue(cpd.CorrelationY, cpd.CorrelationRawY);
            }
            if (lc.NumberOfMachineParts > 3)
            {
               lblMP4Value.Text = FormatCorrelationValue(cpd.CorrelationZ, cpd.CorrelationRawZ);
            }
         }
         // Toggled on every packet so the LED visibly blinks while data keeps arriving.
         ledNewData.IsOn = !ledNewData.IsOn;
      }

      #endregion


      #region Asynch. mode trace methods
      //--------------------

      private void TraceLine(string fmt, params object[] args)
      {
         // Written only when Async_Correlation tracing is on.
         TraceLine(TracingFlags.Async_Correlation, fmt, args);
      }

      private void TraceLine_Forced(string fmt, params object[] args)
      {
         TraceLine(TracingFlags.ForceWrite, fmt, args);
      }

      private void TraceLine(TracingFlags flags, string fmt, params object[] args)
      {
         // ForceWrite bypasses the tracing-flag check.
         if (Tracing.FlagsSet(flags) || flags == TracingFlags.ForceWrite)
         {
            // Every line is written under the "Corr. Diagnostics" category.
            DebugOut.TraceLine("Corr. Diagnostics", fmt, args);
         }
      }

      #endregion


      #region Event related methods
      //--------------------

      private UInt32 GetAveragedAsyncCount()
      {
         // Returns 0 when no part was measured, which avoids dividing by zero.
         if (_numCount == 0)
         {
            _avgReadNumbers = 0;
         }
         else
         {
            // Integer division truncates. For example, a sum of 3002 over 3 parts gives 1000.
            _avgReadNumbers = (UInt32)(_sumReadNumbers / _numCount);
         }
         // The result is also kept in _avgReadNumbers, which the summary table reads.
         return (_avgReadNumbers);
      }


      /// <summary>
      /// A toggle: the press starts sampling, and the release ends it and offers the averaged
      /// result.
      /// </summary>
      private void Event_btnAsyncCalibrate_Click(object sender, EventArgs e)
      {
         if (!m_initialized)
         {
            return;
         }

         try
         {
            var controller = LaneConfiguration.Instance();
            // _IsPressed already holds the new toggle state when the click arrives.
            if (btnAsyncCalibrate._IsPressed)
            {
               PartTrackerCommands.AsyncCorrelationParameters ascp;
               // The stored mode bits are sent, not the combo selection.
               ascp.Mode = LaneConfiguration.Instance().AsyncCorrelationModeBits;
               // While calibrating, the tracker's reset count is set to the 5,000,000-tick
               // ceiling. The setup sent when the button is released (see below) replaces it with
               // the adjusted count.
               ascp.calibratedAutoResetCount = MaxCountValue;
               // The entrance delay comes from its control, falling back to the stored value when
               // the entry is invalid.
               ascp.PDE1Delay_pockets = GetEntranceDelayInput();
               PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);

               // Count and offset stay read-only during calibration so the averaged result and the
               // offset it is combined with cannot shift while samples are taken.
               udAsyncCount.ReadOnly = true;
               udPercentOffset.ReadOnly = true;

               // All four buttons are disabled, so the dialog cannot be applied, undone or closed
               // while sampling. The release re-enables Cancel, and HasChanged then sets Undo and
               // Save.
               ucControlButtons.EnableButtons(ControlButtons.Undo | ControlButtons.Cancel | ControlButtons.OK | ControlButtons.Save,
                                              false);
               // Clears the statistics before sampling starts. Each calibration therefore averages
               // only the parts measured during this press.
               ResetNumbers();
               
               // Set last so that Update starts collecting only once the tracker has been
               // reconfigured and the counters are cleared.
               m_isAyncCalibrating = true;
            }
            else
            {
               // Cleared first, so packets arriving while the confirmation box is open are no
               // longer added to the statistics being reported.
               m_isAyncCalibrating = false;

               // A calibration with no parts measured gives an average of 0.
               UInt32 newCount = GetAveragedAsyncCount();
               // For example, an average of 1000 ticks with a 10 percent offset gives an
               // auto-reset count of 1100.
               UInt32 autoReset = GetAdjustedAutoResetCount(newCount,
                                                            GetPercentOffsetInput());

               RecursiveMsgList reason = new RecursiveMsgList();

               reason.Add(Msg.S(Str.Do_you_want_to_apply_the_following_changes_to_the_system_.Dflt));
               reason.Add(SpacingMsg.NewLine);
               reason.Add(SpacingMsg.NewLine);

               // The confirmation appears only when the average differs from the stored calibrated
               // length. If they are equal, nothing is proposed.
               if (newCount != controller.AsyncCorrelationCalibratedAutoResetCount)
               {
                  TableMsg t = new TableMsg();
                  MsgAppearance appr_right = new MsgAppearance() { Alignment = ContentAlignment.TopRight },
                                appr_center = new MsgAppearance() { Alignment = ContentAlignment.TopCenter };
                  t.AddRemainingRow(LineSeparatorMsg.FullWidth);
                  t.AddRemainingRow(Msg.F(Str.Measured_Part_Detect_Separation.AsyncCorr), 1000, appr_center);
                  t.AddRowSpacer(0.5f);

                  t.Add(Msg.F(Str.Number_of_Parts_Averaged.Dflt));
                  t.AddColumnSpacer();
                  t.Add(Msg.F(Str.R0.Dflt, (Int64)_numCount), appr_right);

                  t.AddRowSpacer(0.2f);
                  t.Add(Msg.F(Str.Average_Part_Travel.AsyncCorr));
                  t.AddColumnSpacer();
                  t.Add(Msg.F(Str.R0.Dflt, (Int64)_avgReadNumbers), appr_right);
                  t.AddColumnSpacer();
                  t.AddRemainingRow(Msg.F(Str.Encoder_Ticks.Dflt));

                  t.Add(Msg.F(Str.Minimum_Part_Travel.AsyncCorr));
                  t.Skip();
                  t.Add(Msg.F(Str.R0.Dflt, (Int64)_minReadValue), appr_right);
                  t.Skip();
                  t.AddRemainingRow(Msg.F(Str.Encoder_Ticks.Dflt));

                  t.Add(Msg.F(Str.Maximum_Part_Travel.AsyncCorr));
                  t.Skip();
                  t.Add(Msg.F(Str.R0.Dflt, (Int64)_maxReadValue), appr_right);
                  t.Skip();
                  t.AddRemainingRow(Msg.F(Str.Encoder_Ticks.Dflt));

                  t.AddRowSpacer(1.0f);
                  t.AddRemainingRow(LineSeparatorMsg.FullWidth);
                  t.AddRemainingRow(Msg.F(Str.Applied_Results.Dflt), 0, appr_center);
                  t.AddRowSpacer(0.5f);

                  t.Add(Msg.F(Str.Current_Calibrated_Length.AsyncCorr));
                  t.Skip();
                  t.Add(Msg.F(Str.R0.Dflt, (Int64)controller.AsyncCorrelationCalibratedAutoResetCount), appr_right);
                  t.Skip();
                  t.AddRemainingRow(Msg.F(Str.Encoder_Ticks.Dflt));

                  t.Add(Msg.F(Str.New_Calibrated_Length.AsyncCorr));
                  t.Skip();
                  t.Add(Msg.F(Str.R0.Dflt, (Int64)newCount), appr_right);
                  t.Skip();
                  t.AddRemainingRow(Msg.F(Str.Encoder_Ticks.Dflt));

                  t.Add(Msg.F(Str.Reset_when_Path_Empty_for_.AsyncCorr));
                  t.Skip();
                  t.Add(Msg.F(Str.R0.Dflt, (Int64)autoReset), appr_right);
                  t.Skip();
                  t.AddRemainingRow(Msg.F(Str.Encoder_Ticks.Dflt));

                  t.Complete();
                  reason.Add(t);

                  DialogResult result = PMessageBoxV2.Show(t,
                                                           Msg.F(Str.Confirm_changes.Dflt),
                                                           MessageBoxButtons.YesNo,
                                                           MessageBoxIcon.Question);
                  if (result == DialogResult.Yes ||
                      result == DialogResult.OK)
                  {
                     // Accepting only fills in the count control. The configuration is written
                     // later through Save, OK or the Cancel prompt.
                     udAsyncCount.Value = newCount;
                     lblAdjustedCountValue.Text = Number.Format(autoReset);
                  }
               }

               // The entries can be edited again.
               udAsyncCount.ReadOnly = false;
               udPercentOffset.ReadOnly = false;
               // Undo and Save follow whatever now differs from the configuration.
               HasChanged();
               ucControlButtons.EnableButton(ControlButton.Cancel, true);

               // Always re-sent after calibration ends, whether or not the result was accepted.
               // This replaces the 5,000,000-tick ceiling with the count adjusted from the current
               // entries.
               PartTrackerCommands.AsyncCorrelationParameters ascp;
               ascp.Mode = controller.AsyncCorrelationModeBits;
               // Built from the entries, which may now hold the new count.
               ascp.calibratedAutoResetCount = GetAdjustedAutoResetCount();
               ascp.PDE1Delay_pockets = GetEntranceDelayInput();
               PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);
            }
         }
         catch (Exception ex)
         {
            // When Handle returns true, the exception is rethrown with throw, keeping its stack
            // trace. Otherwise it ends here.
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Compares every input with the stored configuration and enables Undo and Save to match.
      /// With the async group hidden, it returns false and leaves the buttons alone.
      /// </summary>
      private bool HasChanged()
      {
         bool changed = false;

         if (m_showingAsyncCorrelation)
         {
            LaneConfiguration lc = LaneConfiguration.Instance();
            // Each comparison uses the fallback getters, so invalid entries count as unchanged.
            bool delayChanged = (GetEntranceDelayInput() != lc.AsyncCorrelationPDE1Delay_pockets);
            bool countChanged = (GetAsyncCountInput() != lc.AsyncCorrelationCalibratedAutoResetCount);
            bool offsetChanged = (GetPercentOffsetInput() != lc.AsyncCorrelationPercentOffset);
            // The mode is compared through the combo box's selected item.
            bool modeChanged = (GetModeInput() != lc.AsyncCorrelationMode);
            changed = delayChanged ||
                      countChanged ||
                      offsetChanged ||
                      modeChanged;

            // Undo and Save are enabled only while something differs from the stored
            // configuration.
            ucControlButtons.EnableButtons(ControlButtons.Undo | ControlButtons.Save, changed);
         }
         return (changed);
      }

      /// <summary>
      /// Disabled greys every calibration and count control but leaves the mode combo usable, so
      /// the mode can be changed back.
      /// </summary>
      private void UpdateAsyncCorrControlsEnabled()
      {
         bool enabled = (LaneConfiguration.AsyncCorrelationMode_t)cmbAsyncCorr.SelectedItem != LaneConfiguration.AsyncCorrelationMode_t.Disabled;
         btnAsyncCalibrate.Enabled = enabled;
         lblCaptPDSeparation.Enabled = enabled;
         lblLastRead.Enabled = enabled;
         lblLastReadValue.Enabled = enabled;
         lblOldCountUnits.Enabled = enabled;
         lblCalibCount.Enabled = enabled;
         udAsyncCount.Enabled = enabled;
         lblCountUnits.Enabled = enabled;
         lblCaptEmptyLength.Enabled = enabled;
         lblPercentOffset.Enabled = enabled;
         udPercentOffset.Enabled = enabled;
         lblOffsetUnits.Enabled = enabled;
         lblAdjustedCount.Enabled = enabled;
         lblAdjustedCountValue.Enabled = enabled;
         lblAdjustedUnits.Enabled = enabled;
      }

      /// <summary>
      /// Sets the enabled state and the buttons first, then sends the newly selected mode to the
      /// tracker.
      /// </summary>
      private void Event_cmbBoxAsyncCorr_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!m_initialized)
         {
            return;
         }

         try
         {
            UpdateAsyncCorrControlsEnabled();
            HasChanged();

            PartTrackerCommands.AsyncCorrelationParameters ascp;
            LaneConfiguration.AsyncCorrelationMode_t currentMode =
               (LaneConfiguration.AsyncCorrelationMode_t)cmbAsyncCorr.SelectedItem;
            // The tracker gets the mode selected in the combo box, not the stored mode bits.
            ascp.Mode = (UInt16)currentMode;
            // The count sent is built from the entries through the fallback rules.
            ascp.calibratedAutoResetCount = GetAdjustedAutoResetCount();
            ascp.PDE1Delay_pockets = GetEntranceDelayInput();
            PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }
      /// <summary>
      /// A count edit reaches the tracker at once, though the configuration changes only through
      /// Apply.
      /// </summary>
      private void Event_udAsyncCount_ValueChanged(object sender, EventArgs e)
      {
         if (!m_initialized)
         {
            return;
         }

         try
         {
            // The tracker is updated only while the entries differ from the configuration.
            // Returning to the stored value sends nothing.
            if (HasChanged())
            {
               LaneConfiguration lc = LaneConfiguration.Instance();

               PartTrackerCommands.AsyncCorrelationParameters ascp;
               ascp.Mode = lc.AsyncCorrelationModeBits;
               ascp.calibratedAutoResetCount = GetAdjustedAutoResetCount();
               ascp.PDE1Delay_pockets = GetEntranceDelayInput();
               PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);

               // The label shows exactly the count just sent.
               lblAdjustedCountValue.Text = Number.Format(ascp.calibratedAutoResetCount);
            }
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// For example, a count of 1000 with the offset raised to 20 sends 1200 and shows it.
      /// </summary>
      private void Event_udAsyncOffset_ValueChanged(object sender, EventArgs e)
      {
         if (!m_initialized)
         {
            return;
         }

         try
         {
            // Same as the count handler: the tracker is updated only while the entries differ from
            // the configuration.
            if (HasChanged())
            {
               LaneConfiguration lc = LaneConfiguration.Instance();

               PartTrackerCommands.AsyncCorrelationParameters ascp;
               ascp.Mode = lc.AsyncCorrelationModeBits;
               ascp.calibratedAutoResetCount = GetAdjustedAutoResetCount();
               ascp.PDE1Delay_pockets = GetEntranceDelayInput();
               PartTrackerCommands.Instance().AsyncCorrelationSetup(ascp);

               lblAdjustedCountValue.Text = Number.Format(ascp.calibratedAutoResetCount);
            }
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Only refreshes Undo and Save. An invalid entry reads as its stored value, so it can turn
      /// HasChanged back to false.
      /// </summary>
      private void Event_udAsyncCount_ValidationResultChanged(object sender, EventArgs e)
      {
         if (!m_initialized)
         {
            return;
         }

         try
         {
            HasChanged();
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Only refreshes Undo and Save.
      /// </summary>
      private void Event_udEntranceDelay_ValueChanged(object sender, EventArgs e)
      {
         try
         {
            HasChanged();
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Only refreshes Undo and Save.
      /// </summary>
      private void Event_udEntranceDelay_ValidationResultChanged(object sender, EventArgs e)
      {
         try
         {
            HasChanged();
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      #endregion


      #region Simulation methods
      //--------------------
      private bool IsSimulation() => (LaneConfiguration.Instance().PartTracker_IPAddress == 0);

      /// <summary>
      /// A new Thread is a foreground thread by default, so it keeps running until
      /// StopSimulationThread ends it.
      /// </summary>
      private void StartSimulationThread()
      {
         m_threadSimulation = new Thread(new ThreadStart(SimulationThread));
         m_threadSimulation.Name = "PartWidthCalibration::SimulationThread";
         m_threadSimulation.Start();
      }

      /// <summary>
      /// Hands the thread and its stop event to ThreadHelper.ShutDownThread. The loop sees the
      /// event within its 150 ms wait.
      /// </summary>
      private void StopSimulationThread()
      {
         ThreadHelper.ShutDownThread(m_threadSimulation, m_whStopSimulation,
                                     2000, 2000, false);
      }


      #endregion


      #region Form life-cycle methods
      //--------------------
      protected override void OnFormClosing2(FormClosingEventArgs e)
      {
         // The simulation thread is stopped before detaching, so it cannot deliver a packet after
         // this form has detached.
         if (IsSimulation())
         {
            StopSimulationThread();
         }

         // After Detach, the tracker delivers no more packets to Update.
         PartTrackerCommands.Instance().Detach(this);
         // Ends the width calibration started in the constructor.
         PartTrackerCommands.Instance().StartPartWidthCalibration(false);

         base.OnFormClosing2(e);
      }

      /// <summary>
      /// The body runs once. base.Dispose is called on every call.
      /// </summary>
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
               // The stop event is closed only on disposal, after OnFormClosing2 has used it to
               // end the thread.
               if (m_whStopSimulation != null) m_whStopSimulation.Close();
               if (groupMPs != null) groupMPs.Dispose();
               if (lblMP4Value != null) lblMP4Value.Dispose();
               if (lblMP3Value != null) lblMP3Value.Dispose();
               if (lblMP2Value != null) lblMP2Value.Dispose();
               if (lblMP1Value != null) lblMP1Value.Dispose();
               if (lblMP4 != null) lblMP4.Dispose();
               if (lblMP3 != null) lblMP3.Dispose();
               if (lblMP2 != null) lblMP2.Dispose();
               if (lblMP1 != null) lblMP1.Dispose();
               if (ledNewData != null) ledNewData.Dispose();
               if (groupAsyncCorr != null) groupAsyncCorr.Dispose();
               if (btnAsyncCalibrate != null) btnAsyncCalibrate.Dispose();
               if (lblCalibCount != null) lblCalibCount.Dispose();
               if (lblLastRead != null) lblLastRead.Dispose();
               if (lblLastReadValue != null) lblLastReadValue.Dispose();
               if (lblPercentOffset != null) lblPercentOffset.Dispose();
               if (udAsyncCount != null) udAsyncCount.Dispose();
               if (udPercentOffset != null) udPercentOffset.Dispose();
               if (lblAdjustedCountValue != null) lblAdjustedCountValue.Dispose();
               if (lblAdjustedCount != null) lblAdjustedCount.Dispose();
               if (cmbAsyncCorr != null) cmbAsyncCorr.Dispose();
               if (lblAsyncCorrelation != null) lblAsyncCorrelation.Dispose();
               if (m_correlationSequenceManager != null) m_correlationSequenceManager.Dispose();
            }
            disposed = true;
         }
         base.Dispose(disposing);
      }

      #endregion
      #region Simulation related methods
      //---------

      private static void AdvanceCorrelation(UInt16[] mps,
                                             UInt16[] mpsRaw)
      {
         // Each counter's expected count comes from the lane configuration.
         LaneConfiguration lc = LaneConfiguration.Instance();

         for (MPJoseIndex index = MPJoseIndex.FirstIndex;
              index < MPJoseIndex.EndIndex;
              index++)
         {
            UInt16 expectedCount = (UInt16)(lc.GetCorrelationCount(index));

            UInt16 testCount = mpsRaw[index.Index];
            // For example, with an expected count of 5, a raw value of 5 steps to 6 and wraps to
            // 1, so the counters cycle from 1 to 5.
            testCount++;

            bool inTestingMode = false;                                        
            if (m_simulationInjectTestValues &&                              
                index.NormalIndex == MPNormalIndex.MP1)
            {                                                                  
               // In test mode, MP1's counter may run up to 100 past the expected count before
               // wrapping to 1. While it is past the expected count, its reported count is 0.
               if (testCount > expectedCount + 100)
               {
                  testCount = 1;                           // <<-- LANE TESTING!
               }                                                               
               // In test mode with an expected count of 5, MP1's raw value climbs to 105 before
               // wrapping, and 6 to 105 are reported as 0.
               inTestingMode = true;                                         
            }

            // Outside test mode, the raw counter wraps back to 1 as soon as it passes the expected
            // count.
            if (!inTestingMode &&
                testCount > expectedCount)
            {
               testCount = 1;
            }

            // The raw value is kept in the array for the next call.
            mpsRaw[index.Index] = testCount;
            // A raw value above the expected count is reported as 0. FormatCorrelationValue then
            // shows it as "(raw)  0".
            mps[index.Index] = (testCount <= expectedCount) ?
                                  testCount :
                                  (UInt16)0;
         }
      }

      /// <summary>
      /// Shows the sequence window with the current configuration's counts and names, or hides it.
      /// </summary>
      private void ShowCorrelationSequence(bool show)
      {
         if (show)
         {
            LaneConfiguration lc = LaneConfiguration.Instance();

            // The arrays are sized by NumberOfMachineParts, and the loop stops at that count
            // (never past MPIndex.MPCount).
            int[] correlationCounts = new int[lc.NumberOfMachineParts];
            string[] mpNames = new string[lc.NumberOfMachineParts];
            for (MPNormalIndex nindex = MPNormalIndex.FirstIndex;
                 nindex < MPIndex.MPCount && (int)nindex.NormalIndex < correlationCounts.Length;
                 nindex++)
            {
               // Each normal MP index is mapped to its configuration index to read its count,
               // while its name is read by the normal index.
               correlationCounts[nindex.NormalIndex] = (int)lc.GetCorrelationCount(nindex.JoseIndex);
               mpNames[nindex.NormalIndex] = lc.GetMachinePartName(nindex);
            }

            string[] sensorNames = new string[lc.NumberOfSensors];
            for (int index = 0; index < sensorNames.Length; index++)
            {
               sensorNames[index] = lc.SensorConfiguration[index].Name;
            }

            // Multi-zone is passed only when the feature is available and enabled.
            bool hasMultizoneCapability = (MultiZonePartTrackingConfiguration.IsThisFeatureAvailable &&
                                           LaneConfiguration.Instance().MultiZonePartTracking.Enabled);

            FormCorrelationSequence.Settings newSettings =
               new FormCorrelationSequence.Settings(hasMultizoneCapability,
                                                    IsSimulation(),
                                                    ISpecSharedMemory_GUI.SharedLaneObjects.GENERIC_SHARED_STRUCTURE,
                                                    correlationCounts,
                                                    mpNames,
                                                    sensorNames);
            // This form is passed as the owner of the sequence window.
            m_correlationSequenceManager.Show(newSettings, this);
         }
         else
         {
            m_correlationSequenceManager.Hide();
         }
      }

      #endregion


      #region Internal Event Handlers
      // =================

      private void Event_btnCorrelationSequence_ButtonPressedChanged(object sender, ButtonPressedChangedEventArgs e)
      {
         // Detached while the sequence window is shown or hidden. The DisplayStateChanged this
         // raises would otherwise set _IsPressed again from inside this handler.
         m_correlationSequenceManager.DisplayStateChanged -= new EventHandler(Event_CorrelationSequence_DisplayStateChanged);
         // A pressed button shows the window and an unpressed one hides it.
         ShowCorrelationSequence(btnShowHideCorrSequence._IsPressed);
         m_correlationSequenceManager.DisplayStateChanged += new EventHandler(Event_CorrelationSequence_DisplayStateChanged);
      }


      private void Event_CorrelationSequence_DisplayStateChanged(object sender, EventArgs e)
      {
         try
         {
            // Keeps the toggle button in step when the sequence window changes state on its own,
            // for example when it is closed directly.
            btnShowHideCorrSequence._IsPressed = m_correlationSequenceManager._DisplayState == FormCorrelationSequence.Manager.DisplayState.Shown;
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Stands in for the tracker. Every 150 ms it advances the counters and feeds a packet to
      /// Update on this thread.
      /// </summary>
      private void SimulationThread()
      {
         try
         {
            TraceLine("SimulationThread started.");
            int delay = 150;

            // Four counters, in the order W, X, Y, Z.
            UInt16[] mps = new UInt16[4];
            UInt16[] mpsRaw = new UInt16[mps.Length];
            LaneConfiguration lc = LaneConfiguration.Instance();
            for (MPJoseIndex index = MPJoseIndex.FirstIndex;
                 index < MPJoseIndex.EndIndex;
                 index++)
            {
               // The counters start one past each part's correlation offset.
               mpsRaw[index.Index] = (UInt16)(1 + lc.GetCorrelationOffset(index));
               // mps starts as a copy of the raw value. The first AdvanceCorrelation call
               // recomputes both.
               mps[index.Index] = mpsRaw[index.Index];
            }

            // Handle indices are assigned by incrementing h, so more wait handles can be added
            // before the array is sized. TT_STOP is 0 and the array holds one handle.
            int h = 0;
            int TT_STOP = h++;
            EventWaitHandle[] heventsWH = new EventWaitHandle[h];
            heventsWH[TT_STOP] = m_whStopSimulation;

            while (true)
            {
               // Waits up to 150 ms. A timeout produces one simulated packet; the stop event ends
               // the loop.
               int index = WaitHandle.WaitAny(heventsWH, delay);

               if (index == TT_STOP)
               {
                  break;
               }
               else if (index == WaitHandle.WaitTimeout)
               {
                  var cpd = new PartTrackerCommands.CorrelationPacketData();
                  AdvanceCorrelation(mps, mpsRaw);
                  // Counter 0 fills W, 1 fills X, 2 fills Y and 3 fills Z.
                  cpd.CorrelationW = mps[0];
                  cpd.CorrelationX = mps[1];
                  cpd.CorrelationY = mps[2];
                  cpd.CorrelationZ = mps[3];
                  cpd.CorrelationRawW = mpsRaw[0];
                  cpd.CorrelationRawX = mpsRaw[1];
                  cpd.CorrelationRawY = mpsRaw[2];
                  cpd.CorrelationRawZ = mpsRaw[3];
                  cpd.SpecialCorrelation = SpecialCorrelation.None;
                  // With multi-zone tracking active, raw values of 1023 on all four counters turn
                  // the packet into a DeregisterMachine packet.
                  if (m_isMultiZoneActive &&
                      mpsRaw[0] == 1023 && mpsRaw[1] == 1023 &&
                      mpsRaw[2] == 1023 && mpsRaw[3] == 1023)
                  {
                     cpd.SpecialCorrelation = SpecialCorrelation.DeregisterMachine;
                  }
                  // Called on this thread. The label updates that follow are posted to the UI
                  // thread by the BeginInvoke calls on the Update path.
                  Update(cpd);
               }
               else
               {
                  // With one handle, any other index is unexpected and ends the thread through the
                  // catch below.
                  throw new IllegalDefaultCase("Unhandled handle index: " + index);
               }
            }
            TraceLine("SimulationThread returns.");
         }
         catch (ThreadAbortException)
         {
            // Aborts and errors are traced with ForceWrite so they are logged even when async
            // correlation tracing is off.
            TraceLine_Forced("SimulationThread ABORTED!");
         }
         catch (Exception ex)
         {
            TraceLine_Forced("SimulationThread ERROR " + ex.Message);
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Dispatches the strip's buttons. Save and OK share one path.
      /// </summary>
      private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
      {
         try
         {
            switch (e.ButtonClicked)
            {
               case ControlButton.Cancel:
                  OnCancel();
                  break;
               case ControlButton.OK:
               case ControlButton.Save:
                  // When the "Async Correlation" support is not shown
                  // (see .ctor) the current configuration does not want
                  // this feature, so the commitment button represents
                  // completion (and not Save).
                  if (m_showingAsyncCorrelation)
                  {
                     // With the group shown, the commit button applies and the dialog stays open.
                     OnApply();
                  }
                  else
                  {
                     // With the group hidden, the commit button only sets DialogResult to OK.
                     OnOK();
                  }
                  break;
               case ControlButton.Undo:
                  OnUndo();
                  break;
               default:
                  // Any other button throws, and the catch below passes it to
                  // DefaultExceptionHandler.
                  throw new IllegalDefaultCase(e.ButtonClicked);
            }
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex))
            {
               throw;
            }
         }
      }


      #endregion


      #endregion
   }


}

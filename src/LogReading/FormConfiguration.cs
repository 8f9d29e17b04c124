/*
 * Runs a modal dialog that edits working copies of the global view and reader configuration
 * settings. The constructor copies both settings objects, fills the column list, the combo boxes
 * and the slider from those copies, and sets the translated texts. Event handlers write each user
 * change back into the copies and call UpdateOKEnabled, so OK is enabled only while a copy differs
 * from its global instance. OnOK checks that at least one checked column is visible at user level
 * before closing. The caller then reads the edited copies through _ViewConfiguration and
 * _ReaderConfiguration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Data;
using System.Windows.Forms;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.GUI;
using PopupDialogLib;
using PopupDialogLib.ListViewHandling;
using Selmerix.Localization;
using Selmerix.Tables;
using GUIElementsLib;
using LidorSystems.IntegralUI.Lists;
namespace LogReading
{
    class FormConfiguration : PShadowForm
    {
        private IContainer components;
        private PTransLabelV2 lblTitle;
        private ucTransControlButtonStrip ucControlButtons;
        private ucTransMultiPanel ucMultiPanel;
        private PTransPanel panelColumns;
        private ucListViewWithUpDown ucSelectColumns;
        private PTransTextButtonV2 btnColumns;
        private PTransTextButtonV2 btnDiagnostics;
        private PTransTextButtonV2 btnReader;
        private PTransPanel panelReader;
        private PTransLabelV2 lblReader;
        private PTransPanel panelDiagnostics;
        private PTransLabelV2 lblDiagnostics;
        private PTransTableLayoutPanel tlButtons;
        private PTransLabelV2 lblDisplayLevel;
        private PTransComboBox cmbDisplayLevel;
        private HorizontalNumericSlider sliderReadAmount;
        private PTransLabelV2 lblDays;
        private PTransComboBox cmbReadAmount;
        private PTransLabelV2 lblExplainDays;
        private PTransPanel panelReaderDefaultAmount;
        private PTransTextButtonV2 btnRestoreDefaults;
        private PTransLabelV2 lblExplainReadAll;
        private PTransLabelV2 lblReadAmount;

        /// <summary>
        /// The column set whose DataColumns become the list entries; RePopulate maps each one to
        /// its LogColumn through GetColumnIndexer.
        /// </summary>
        private readonly ColumnSet m_columns;
        private readonly ViewConfiguration m_viewConfiguration;
        private readonly ReaderConfiguration m_readerConfiguration;
        /// <summary>
        /// Stays false until OnLoad, so control events raised while the constructor fills the
        /// controls skip their handler logic.
        /// </summary>
        private bool m_initialized;
        private readonly ToolTips m_toolTips = new ToolTips();
        private readonly StrDict m_text = new StrDict();
        /// <summary>
        /// Returns a fresh copy on every read, so the caller cannot change the form's working state
        /// through the returned object.
        /// </summary>
        public ViewConfiguration _ViewConfiguration { get { return m_viewConfiguration.GetCopy(); } }
        public ReaderConfiguration _ReaderConfiguration { get { return m_readerConfiguration.GetCopy(); } }
        /// <summary>
        /// Stored in each list item's Tag so that checked items can be mapped back to their
        /// LogColumn.
        /// </summary>
        class ListItemTag { public LogColumn _LogColumn; }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblTitle = new PTransLabelV2();
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.ucMultiPanel = new ucTransMultiPanel();
            this.panelColumns = new PTransPanel();
            this.ucSelectColumns = new ucListViewWithUpDown();
            this.panelReader = new PTransPanel();
            this.lblReadAmount = new PTransLabelV2();
            this.panelReaderDefaultAmount = new PTransPanel();
            this.lblDays = new PTransLabelV2();
            this.lblExplainDays = new PTransLabelV2();
            this.sliderReadAmount = new HorizontalNumericSlider();
            this.cmbReadAmount = new PTransComboBox();
            this.lblReader = new PTransLabelV2();
            this.lblExplainReadAll = new PTransLabelV2();
            this.panelDiagnostics = new PTransPanel();
            this.lblDisplayLevel = new PTransLabelV2();
            this.cmbDisplayLevel = new PTransComboBox();
            this.lblDiagnostics = new PTransLabelV2();
            this.btnColumns = new PTransTextButtonV2();
            this.btnDiagnostics = new PTransTextButtonV2();
            this.btnReader = new PTransTextButtonV2();
            this.tlButtons = new PTransTableLayoutPanel();
            this.btnRestoreDefaults = new PTransTextButtonV2();
            ((ISupportInitialize)(this.lblTitle)).BeginInit();
            this.ucMultiPanel.SuspendLayout();
            this.panelColumns.SuspendLayout();
            this.panelReader.SuspendLayout();
            ((ISupportInitialize)(this.lblReadAmount)).BeginInit();
            this.panelReaderDefaultAmount.SuspendLayout();
            ((ISupportInitialize)(this.lblDays)).BeginInit();
            ((ISupportInitialize)(this.lblExplainDays)).BeginInit();
            ((ISupportInitialize)(this.lblReader)).BeginInit();
            ((ISupportInitialize)(this.lblExplainReadAll)).BeginInit();
            this.panelDiagnostics.SuspendLayout();
            ((ISupportInitialize)(this.lblDisplayLevel)).BeginInit();
            ((ISupportInitialize)(this.lblDiagnostics)).BeginInit();
            ((ISupportInitialize)(this.btnColumns)).BeginInit();
            ((ISupportInitialize)(this.btnDiagnostics)).BeginInit();
            ((ISupportInitialize)(this.btnReader)).BeginInit();
            this.tlButtons.SuspendLayout();
            ((ISupportInitialize)(this.btnRestoreDefaults)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = BackgroundMode.Transparent;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = ShowMode.Never;
            this.lblTitle._ShowText = ShowMode.Always;
            this.lblTitle._ShowTextOutline = ShowMode.Never;
            this.lblTitle._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblTitle.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(816, 45);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = BackgroundMode.Transparent;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ((ControlButtons)(((((ControlButtons.Cancel | ControlButtons.Ok) | ControlButtons.Next) | ControlButtons.Help) | ControlButtons.Options)));
            this.ucControlButtons._ShowButtons = ((ControlButtons)((ControlButtons.Cancel | ControlButtons.Ok)));
            this.ucControlButtons._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ucControlButtons.Location = new Point(667, 648);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new Size(164, 73);
            this.ucControlButtons.TabIndex = 1;
            this.ucControlButtons.ButtonClicked += new EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // ucMultiPanel
            // 
            this.ucMultiPanel._BackgroundMode = BackgroundMode.Transparent;
            this.ucMultiPanel._DefaultPanelColor = Color.Empty;
            this.ucMultiPanel._SelectedPanel = 1;
            this.ucMultiPanel._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.ucMultiPanel._UserPaint = false;
            this.ucMultiPanel.BorderStyle = BorderStyle.FixedSingle;
            this.ucMultiPanel.Controls.Add(this.panelColumns);
            this.ucMultiPanel.Controls.Add(this.panelReader);
            this.ucMultiPanel.Controls.Add(this.panelDiagnostics);
            this.ucMultiPanel.Location = new Point(18, 106);
            this.ucMultiPanel.Name = "ucMultiPanel";
            this.ucMultiPanel.Size = new Size(799, 536);
            this.ucMultiPanel.TabIndex = 2;
            // 
            // panelColumns
            // 
            this.panelColumns._BackgroundMode = BackgroundMode.Transparent;
            this.panelColumns.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panelColumns.BorderStyle = BorderStyle.FixedSingle;
            this.panelColumns.Controls.Add(this.ucSelectColumns);
            this.panelColumns.Location = new Point(10, 10);
            this.panelColumns.Name = "panelColumns";
            this.panelColumns.Size = new Size(779, 516);
            this.panelColumns.TabIndex = 0;
            // 
            // ucSelectColumns
            // 
            this.ucSelectColumns._AskEnableMoveButton = null;
            this.ucSelectColumns._BackgroundMode = BackgroundMode.Transparent;
            this.ucSelectColumns._IsItemTextUnique = false;
            this.ucSelectColumns._ItemSpacing = 5;
            this.ucSelectColumns._MovingManually = false;
            this.ucSelectColumns._SelectionMode = SelectionMode.One;
            this.ucSelectColumns._ShowUpDown = false;
            this.ucSelectColumns._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.ucSelectColumns._UserPaint = false;
            this.ucSelectColumns.Dock = DockStyle.Fill;
            this.ucSelectColumns.Location = new Point(0, 0);
            this.ucSelectColumns.MinimumSize = new Size(215, 208);
            this.ucSelectColumns.Name = "ucSelectColumns";
            this.ucSelectColumns.Padding = new Padding(1);
            this.ucSelectColumns.Size = new Size(777, 514);
            this.ucSelectColumns.TabIndex = 4;
            this.ucSelectColumns.CheckedSetChanged += new EventHandler(this.Event_ucSelectColumns_CheckedSetChanged);
            // 
            // panelReader
            // 
            this.panelReader._BackgroundMode = BackgroundMode.Transparent;
            this.panelReader.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panelReader.BorderStyle = BorderStyle.FixedSingle;
            this.panelReader.Controls.Add(this.lblReadAmount);
            this.panelReader.Controls.Add(this.panelReaderDefaultAmount);
            this.panelReader.Controls.Add(this.cmbReadAmount);
            this.panelReader.Controls.Add(this.lblReader);
            this.panelReader.Controls.Add(this.lblExplainReadAll);
            this.panelReader.Location = new Point(10, 10);
            this.panelReader.Name = "panelReader";
            this.panelReader.Size = new Size(779, 516);
            this.panelReader.TabIndex = 1;
            // 
            // lblReadAmount
            // 
            this.lblReadAmount._AutoAdjustFontSize = false;
            this.lblReadAmount._BackgroundMode = BackgroundMode.Transparent;
            this.lblReadAmount._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblReadAmount._LineSkip_em = 0.1F;
            this.lblReadAmount._MinFontSize_points = 8F;
            this.lblReadAmount._PinTextLayout = false;
            this.lblReadAmount._ShowBorderOutline = ShowMode.Never;
            this.lblReadAmount._ShowText = ShowMode.Always;
            this.lblReadAmount._ShowTextOutline = ShowMode.Never;
            this.lblReadAmount._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.lblReadAmount._UseEqualVerticalSpacing = false;
            this.lblReadAmount.AutoSize = true;
            this.lblReadAmount.Location = new Point(74, 60);
            this.lblReadAmount.Name = "lblReadAmount";
            this.lblReadAmount.Size = new Size(126, 12);
            this.lblReadAmount.TabIndex = 6;
            this.lblReadAmount.TabStop = false;
            this.lblReadAmount.Text = "`lblReadAmount";
            this.lblReadAmount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelReaderDefaultAmount
            // 
            this.panelReaderDefaultAmount._BackgroundMode = BackgroundMode.Transparent;
            this.panelReaderDefaultAmount.Controls.Add(this.lblDays);
            this.panelReaderDefaultAmount.Controls.Add(this.lblExplainDays);
            this.panelReaderDefaultAmount.Controls.Add(this.sliderReadAmount);
            this.panelReaderDefaultAmount.Location = new Point(4, 154);
            this.panelReaderDefaultAmount.Name = "panelReaderDefaultAmount";
            this.panelReaderDefaultAmount.Size = new Size(770, 209);
            this.panelReaderDefaultAmount.TabIndex = 5;
            // 
            // lblDays
            // 
            this.lblDays._AutoAdjustFontSize = false;
            this.lblDays._BackgroundMode = BackgroundMode.Transparent;
            this.lblDays._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblDays._LineSkip_em = 0.1F;
            this.lblDays._MinFontSize_points = 8F;
            this.lblDays._PinTextLayout = false;
            this.lblDays._ShowBorderOutline = ShowMode.Never;
            this.lblDays._ShowText = ShowMode.Always;
            this.lblDays._ShowTextOutline = ShowMode.Never;
            this.lblDays._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.lblDays._UseEqualVerticalSpacing = false;
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new Point(14, 11);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new Size(65, 15);
            this.lblDays.TabIndex = 3;
            this.lblDays.TabStop = false;
            this.lblDays.Text = "`lblDays";
            this.lblDays.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblExplainDays
            // 
            this.lblExplainDays._AutoAdjustFontSize = false;
            this.lblExplainDays._BackgroundMode = BackgroundMode.Transparent;
            this.lblExplainDays._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblExplainDays._LineSkip_em = 0.3F;
            this.lblExplainDays._MinFontSize_points = 8F;
            this.lblExplainDays._PinTextLayout = false;
            this.lblExplainDays._ShowBorderOutline = ShowMode.Never;
            this.lblExplainDays._ShowText = ShowMode.Always;
            this.lblExplainDays._ShowTextOutline = ShowMode.Never;
            this.lblExplainDays._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.lblExplainDays._UseEqualVerticalSpacing = false;
            this.lblExplainDays.Location = new Point(14, 101);
            this.lblExplainDays.Name = "lblExplainDays";
            this.lblExplainDays.Size = new Size(688, 74);
            this.lblExplainDays.TabIndex = 4;
            this.lblExplainDays.TabStop = false;
            this.lblExplainDays.Text = "`lblExplainDays";
            this.lblExplainDays.TextAlign = ContentAlignment.TopLeft;
            // 
            // sliderReadAmount
            // 
            this.sliderReadAmount._BackgroundMode = BackgroundMode.Transparent;
            this.sliderReadAmount._Selected = false;
            this.sliderReadAmount._ShowBounds = ShowMode.Never;
            this.sliderReadAmount._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.sliderReadAmount.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderReadAmount.ExternalMax = new decimal(new int[] { 90, 0, 0, 0 });
            this.sliderReadAmount.ExternalMin = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderReadAmount.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderReadAmount.ExternalValue = new decimal(new int[] { 7, 0, 0, 0 });
            this.sliderReadAmount.FixedPoint = 0;
            this.sliderReadAmount.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sliderReadAmount.Increment = 1;
            this.sliderReadAmount.Location = new Point(18, 35);
            this.sliderReadAmount.Maximum = 90;
            this.sliderReadAmount.Minimum = 1;
            this.sliderReadAmount.Name = "sliderReadAmount";
            this.sliderReadAmount.Precision = 1;
            this.sliderReadAmount.Size = new Size(741, 40);
            this.sliderReadAmount.TabIndex = 1;
            this.sliderReadAmount.Value = 7;
            this.sliderReadAmount.MouseUp += new MouseEventHandler(this.Event_sliderReadAmount_MouseUp);
            // 
            // cmbReadAmount
            // 
            this.cmbReadAmount._AutoSizeMode = ComboBoxSizeMode.None;
            this.cmbReadAmount._BackgroundMode = BackgroundMode.Transparent;
            this.cmbReadAmount._ShowText = ShowMode.DesignTime;
            this.cmbReadAmount.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cmbReadAmount.Location = new Point(109, 90);
            this.cmbReadAmount.Name = "cmbReadAmount";
            this.cmbReadAmount.Padding = new Padding(0, 0, 42, 0);
            this.cmbReadAmount.SelectedIndex = -1;
            this.cmbReadAmount.SelectedItem = null;
            this.cmbReadAmount.Size = new Size(180, 36);
            this.cmbReadAmount.TabIndex = 2;
            this.cmbReadAmount.SelectedIndexChanged += new EventHandler(this.Event_cmbReadAmount_SelectedIndexChanged);
            // 
            // lblReader
            // 
            this.lblReader._AutoAdjustFontSize = false;
            this.lblReader._BackgroundMode = BackgroundMode.Transparent;
            this.lblReader._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblReader._LineSkip_em = 0.1F;
            this.lblReader._MinFontSize_points = 8F;
            this.lblReader._PinTextLayout = false;
            this.lblReader._ShowBorderOutline = ShowMode.Never;
            this.lblReader._ShowText = ShowMode.Always;
            this.lblReader._ShowTextOutline = ShowMode.Never;
            this.lblReader._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.lblReader._UseEqualVerticalSpacing = false;
            this.lblReader.AutoSize = true;
            this.lblReader.Location = new Point(0, 0);
            this.lblReader.Name = "lblReader";
            this.lblReader.Size = new Size(82, 12);
            this.lblReader.TabIndex = 0;
            this.lblReader.TabStop = false;
            this.lblReader.Text = "`lblReader";
            this.lblReader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblReader.Visible = false;
            // 
            // lblExplainReadAll
            // 
            this.lblExplainReadAll._AutoAdjustFontSize = false;
            this.lblExplainReadAll._BackgroundMode = BackgroundMode.Transparent;
            this.lblExplainReadAll._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblExplainReadAll._LineSkip_em = 0.1F;
            this.lblExplainReadAll._MinFontSize_points = 8F;
            this.lblExplainReadAll._PinTextLayout = false;
            this.lblExplainReadAll._ShowBorderOutline = ShowMode.Never;
            this.lblExplainReadAll._ShowText = ShowMode.Always;
            this.lblExplainReadAll._ShowTextOutline = ShowMode.Never;
            this.lblExplainReadAll._TextRenderingHint = TextRenderingHint.SystemDefault;
            this.lblExplainReadAll._UseEqualVerticalSpacing = false;
            this.lblExplainReadAll.Location = new Point(18, 129);
            this.lblExplainReadAll.Name = "lblExplainReadAll";
            this.lblExplainReadAll.Size = new Size(688, 117);
            this.lblExplainReadAll.TabIndex = 7;
            this.lblExplainReadAll.TabStop = false;
            this.lblExplainReadAll.Text = "`lblExplainReadAll";
            this.lblExplainReadAll.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelDiagnostics
            // 
            this.panelDiagnostics._BackgroundMode = BackgroundMode.Transparent;
            this.panelDiagnostics.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panelDiagnostics.BorderStyle = BorderStyle.FixedSingle;
            this.panelDiagnostics.Controls.Add(this.lblDisplayLevel);
            this.panelDiagnostics.Controls.Add(this.cmbDisplayLevel);
            this.panelDiagnostics.Controls.Add(this.lblDiagnostics);
            this.panelDiagnostics.Location = new Point(10, 10);
            this.panelDiagnostics.Name = "panelDiagnostics";
            this.panelDiagnostics.Size = new Size(779, 516);
            this.panelDiagnostics.TabIndex = 2;
            // 
            // lblDisplayLevel
            // 
            this.lblDisplayLevel._AutoAdjustFontSize = false;
            this.lblDisplayLevel._BackgroundMode = BackgroundMode.Transparent;
            this.lblDisplayLevel._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblDisplayLevel._LineSkip_em = 0.1F;
            this.lblDisplayLevel._MinFontSize_points = 8F;
            this.lblDisplayLevel._PinTextLayout = false;
            this.lblDisplayLevel._ShowBorderOutline = ShowMode.Never;
            this.lblDisplayLevel._ShowText = ShowMode.Always;
            this.lblDisplayLevel._ShowTextOutline = ShowMode.Never;
            this.lblDisplayLevel._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.lblDisplayLevel._UseEqualVerticalSpacing = false;
            this.lblDisplayLevel.AutoSize = true;
            this.lblDisplayLevel.Location = new Point(192, 159);
            this.lblDisplayLevel.Name = "lblDisplayLevel";
            this.lblDisplayLevel.Size = new Size(123, 15);
            this.lblDisplayLevel.TabIndex = 2;
            this.lblDisplayLevel.TabStop = false;
            this.lblDisplayLevel.Text = "`lblDisplayLevel";
            this.lblDisplayLevel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbDisplayLevel
            // 
            this.cmbDisplayLevel._AutoSizeMode = ComboBoxSizeMode.None;
            this.cmbDisplayLevel._BackgroundMode = BackgroundMode.Transparent;
            this.cmbDisplayLevel._ShowText = ShowMode.DesignTime;
            this.cmbDisplayLevel.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cmbDisplayLevel.Location = new Point(194, 189);
            this.cmbDisplayLevel.Name = "cmbDisplayLevel";
            this.cmbDisplayLevel.Padding = new Padding(0, 0, 42, 0);
            this.cmbDisplayLevel.SelectedIndex = -1;
            this.cmbDisplayLevel.SelectedItem = null;
            this.cmbDisplayLevel.Size = new Size(227, 35);
            this.cmbDisplayLevel.TabIndex = 1;
            this.cmbDisplayLevel.SelectedIndexChanged += new EventHandler(this.Event_cmbDisplayLevel_SelectedIndexChanged);
            // 
            // lblDiagnostics
            // 
            this.lblDiagnostics._AutoAdjustFontSize = false;
            this.lblDiagnostics._BackgroundMode = BackgroundMode.Transparent;
            this.lblDiagnostics._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblDiagnostics._LineSkip_em = 0.1F;
            this.lblDiagnostics._MinFontSize_points = 8F;
            this.lblDiagnostics._PinTextLayout = false;
            this.lblDiagnostics._ShowBorderOutline = ShowMode.Never;
            this.lblDiagnostics._ShowText = ShowMode.Always;
            this.lblDiagnostics._ShowTextOutline = ShowMode.Never;
            this.lblDiagnostics._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.lblDiagnostics._UseEqualVerticalSpacing = false;
            this.lblDiagnostics.AutoSize = true;
            this.lblDiagnostics.Location = new Point(0, 0);
            this.lblDiagnostics.Name = "lblDiagnostics";
            this.lblDiagnostics.Size = new Size(97, 15);
            this.lblDiagnostics.TabIndex = 0;
            this.lblDiagnostics.TabStop = false;
            this.lblDiagnostics.Text = "`Diagnostics";
            this.lblDiagnostics.TextAlign = ContentAlignment.MiddleCenter;
            this.lblDiagnostics.Visible = false;
            // 
            // btnColumns
            // 
            this.btnColumns._BackgroundMode = BackgroundMode.Transparent;
            this.btnColumns._Behavior = ButtonBehavior.Radio;
            this.btnColumns._CreateSuspended = SuspendedCreationMode.AutoResume;
            this.btnColumns._IsPressed = true;
            this.btnColumns._ShowButton = ShowMode.Always;
            this.btnColumns._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.btnColumns._UnpressedText = "`btnColumns";
            this.btnColumns._UserPaint = false;
            this.btnColumns.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnColumns.Location = new Point(3, 0);
            this.btnColumns.Margin = new Padding(3, 0, 20, 0);
            this.btnColumns.MaximumSize = new Size(300, 0);
            this.btnColumns.MinimumSize = new Size(1, 0);
            this.btnColumns.Name = "btnColumns";
            this.btnColumns.Padding = new Padding(14, 0, 14, 0);
            this.btnColumns.Size = new Size(200, 30);
            this.btnColumns.TabIndex = 3;
            this.btnColumns.Click += new EventHandler(this.Event_btnColumns_Click);
            // 
            // btnDiagnostics
            // 
            this.btnDiagnostics._BackgroundMode = BackgroundMode.Transparent;
            this.btnDiagnostics._Behavior = ButtonBehavior.Radio;
            this.btnDiagnostics._CreateSuspended = SuspendedCreationMode.AutoResume;
            this.btnDiagnostics._IsPressed = false;
            this.btnDiagnostics._ShowButton = ShowMode.Always;
            this.btnDiagnostics._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.btnDiagnostics._UnpressedText = "`btnDiagnostics";
            this.btnDiagnostics._UserPaint = false;
            this.btnDiagnostics.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDiagnostics.Location = new Point(449, 0);
            this.btnDiagnostics.Margin = new Padding(3, 0, 0, 0);
            this.btnDiagnostics.MaximumSize = new Size(300, 0);
            this.btnDiagnostics.MinimumSize = new Size(1, 0);
            this.btnDiagnostics.Name = "btnDiagnostics";
            this.btnDiagnostics.Padding = new Padding(14, 0, 14, 0);
            this.btnDiagnostics.Size = new Size(200, 30);
            this.btnDiagnostics.TabIndex = 4;
            this.btnDiagnostics.Click += new EventHandler(this.Event_btnDiagnostics_Click);
            // 
            // btnReader
            // 
            this.btnReader._BackgroundMode = BackgroundMode.Transparent;
            this.btnReader._Behavior = ButtonBehavior.Radio;
            this.btnReader._CreateSuspended = SuspendedCreationMode.AutoResume;
            this.btnReader._IsPressed = false;
            this.btnReader._ShowButton = ShowMode.Always;
            this.btnReader._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.btnReader._UnpressedText = "`btnReader";
            this.btnReader._UserPaint = false;
            this.btnReader.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnReader.Location = new Point(226, 0);
            this.btnReader.Margin = new Padding(3, 0, 20, 0);
            this.btnReader.MaximumSize = new Size(300, 0);
            this.btnReader.MinimumSize = new Size(1, 0);
            this.btnReader.Name = "btnReader";
            this.btnReader.Padding = new Padding(14, 0, 14, 0);
            this.btnReader.Size = new Size(200, 30);
            this.btnReader.TabIndex = 5;
            this.btnReader.Click += new EventHandler(this.Event_btnReader_Click);
            // 
            // tlButtons
            // 
            this.tlButtons._BackgroundMode = BackgroundMode.Transparent;
            this.tlButtons._ShowBorder = ShowMode.Never;
            this.tlButtons.AutoSize = true;
            this.tlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlButtons.ColumnCount = 3;
            this.tlButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlButtons.Controls.Add(this.btnColumns, 0, 0);
            this.tlButtons.Controls.Add(this.btnDiagnostics, 2, 0);
            this.tlButtons.Controls.Add(this.btnReader, 1, 0);
            this.tlButtons.Location = new Point(18, 67);
            this.tlButtons.Name = "tlButtons";
            this.tlButtons.RowCount = 1;
            this.tlButtons.RowStyles.Add(new RowStyle());
            this.tlButtons.Size = new Size(649, 30);
            this.tlButtons.TabIndex = 6;
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults._BackgroundMode = BackgroundMode.Transparent;
            this.btnRestoreDefaults._Behavior = ButtonBehavior.Push;
            this.btnRestoreDefaults._CreateSuspended = SuspendedCreationMode.AutoResume;
            this.btnRestoreDefaults._IsPressed = false;
            this.btnRestoreDefaults._ShowButton = ShowMode.Always;
            this.btnRestoreDefaults._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.btnRestoreDefaults._UnpressedText = "`btnRestoreDefaults";
            this.btnRestoreDefaults._UserPaint = false;
            this.btnRestoreDefaults.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnRestoreDefaults.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRestoreDefaults.Location = new Point(271, 663);
            this.btnRestoreDefaults.MaximumSize = new Size(999, 0);
            this.btnRestoreDefaults.MinimumSize = new Size(1, 0);
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Padding = new Padding(14, 0, 14, 0);
            this.btnRestoreDefaults.Size = new Size(262, 30);
            this.btnRestoreDefaults.TabIndex = 7;
            this.btnRestoreDefaults.Click += new EventHandler(this.Event_btnRestoreDefaults_Click);
            // 
            // FormConfiguration
            // 
            this._SmallBorder = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(840, 731);
            this.Controls.Add(this.btnRestoreDefaults);
            this.Controls.Add(this.tlButtons);
            this.Controls.Add(this.ucMultiPanel);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormConfiguration";
            this.Text = "`FormConfiguration";
            ((ISupportInitialize)(this.lblTitle)).EndInit();
            this.ucMultiPanel.ResumeLayout(false);
            this.panelColumns.ResumeLayout(false);
            this.panelReader.ResumeLayout(false);
            this.panelReader.PerformLayout();
            ((ISupportInitialize)(this.lblReadAmount)).EndInit();
            this.panelReaderDefaultAmount.ResumeLayout(false);
            this.panelReaderDefaultAmount.PerformLayout();
            ((ISupportInitialize)(this.lblDays)).EndInit();
            ((ISupportInitialize)(this.lblExplainDays)).EndInit();
            ((ISupportInitialize)(this.lblReader)).EndInit();
            ((ISupportInitialize)(this.lblExplainReadAll)).EndInit();
            this.panelDiagnostics.ResumeLayout(false);
            this.panelDiagnostics.PerformLayout();
            ((ISupportInitialize)(this.lblDisplayLevel)).EndInit();
            ((ISupportInitialize)(this.lblDiagnostics)).EndInit();
            ((ISupportInitialize)(this.btnColumns)).EndInit();
            ((ISupportInitialize)(this.btnDiagnostics)).EndInit();
            ((ISupportInitialize)(this.btnReader)).EndInit();
            this.tlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.btnRestoreDefaults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The fields must be assigned after InitializeComponent and before Init, because
        /// RePopulate reads m_columns and both working copies.
        /// </summary>
        public FormConfiguration(ColumnSet columns)
        {
          InitializeComponent();
          m_columns = columns;
          // The dialog edits copies, so the global instances stay unchanged until the caller takes
          // over the result.
          m_viewConfiguration = ViewConfiguration.Instance().GetCopy();
          m_readerConfiguration = ReaderConfiguration.Instance().GetCopy();
          // *** Move by lblTitle ***
          new MoveHandle(lblTitle, Color.Red);
          // *** Init ***
          Init();
          btnDiagnostics.ForeColor = ProjectColors.SelmerixTechOnlyColor_Light;
          // *** Set Text ***
          SetText();
          // The Columns tab starts pressed, matching the panel that Init selects.
          btnColumns._IsPressed = true;
          
          
          foreach(Panel p in ucMultiPanel._Panels)
          {
            p.BorderStyle = BorderStyle.None;
          }
          
          // Under this theme each tab button and the restore button gets an alpha background,
          // resized from the theme's text button image to the button's size.
          if(ThemesHelper.Is6i)
          {
            PTransTextButtonV2[] buttons = new PTransTextButtonV2[]{ this.btnColumns, this.btnReader, this.btnDiagnostics, this.btnRestoreDefaults};
            foreach(PTransTextButtonV2 button in buttons)
            {
              if(button == null) continue;
              button._BackgroundMode = BackgroundMode.AlphaBackground;
              if(button.BackgroundImage == null)
              {
                // With no existing background image, a blank bitmap of the button's size gives the
                // resize call its target size.
                Bitmap map = new Bitmap(button.Width, button.Height);
                button.BackgroundImage = ThemesHelper.GetSixiImageResized("TextButton", map);
              }
              else
              {
                button.BackgroundImage = ThemesHelper.GetSixiImageResized("TextButton",button.BackgroundImage);
              }
            }
          }
          // The Diagnostics tab, which holds the display level combo, is shown only when support
          // mode is allowed.
          btnDiagnostics.Visible = ViewConfiguration._AllowSupportMode;
        }
        /// <summary>
        /// The flag is set before base.OnLoad, so the handlers are already active for any events
        /// raised during loading.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
          m_initialized = true;
          base.OnLoad(e);
          DoLayout();
        }
        private void DoLayout()
        {
          LayoutHelper.PlaceOnScreen(this,this.Width,this.Height);
        }
        /// <summary>
        /// Fills the key table first; ReSetText looks every label text up in that table by key.
        /// </summary>
        void SetText()
        {
            Msg.Mode msgMode = ViewConfiguration.Instance()._MsgMode;

            
            // String table
            m_text.Clear();
            m_text.Add("@Log Reader Configuration", Str.Log_Reader_Configuration.Dflt);
            m_text.Add("@Columns", Str.Columns.Dflt);
            m_text.Add("@Days", Str.Days.Unit);
            m_text.Add("@Diagnostics", Str.Diagnostics.Dflt);
            m_text.Add("@Display Level", Str.Display_Level.Dflt);
            m_text.Add("@Reader", Str.Reader.LogReader);
            m_text.Add("@Restore Defaults", Str.Restore_Defaults.Dflt);
            m_text.Add("@Restores all values to the initial defaults.", Str.Restores_all_values_to_the_initial_defaults_.Dflt);
            m_text.Add("@Read Amount:", Str.Read_Amount_.Dflt);
            m_text.Add("@The reader reads all entries not more than {0} days older than the last entry. A smaller number leads to faster reading.", Str.The_reader_reads_all_entries_not_more_than_R0_days_older_than_the_last_entry_A_smaller_number_leads_to_.faster_reading_.Dflt);
            m_text.Add("@The reader reads all available entries. For faster reading use the '{0}' option instead.", Str.The_reader_reads_all_available_entries_For_faster_reading_use_the_R0_option_instead_.Dflt);
            

            ReSetText();
        }
        /// <summary>
        /// Pressed and unpressed texts are set equal so a tab button keeps its text when its state
        /// changes; the sizes depend on the text, so LayoutButtons must run last.
        /// </summary>
        void ReSetText()
        {
          lblTitle.Text = this.Text = GetText("@Log Reader Configuration");
          btnColumns.Text = btnColumns._PressedText = btnColumns._UnpressedText = GetText("@Columns");
          btnReader.Text = btnReader._PressedText = btnReader._UnpressedText = GetText("@Reader");
          btnDiagnostics.Text = btnDiagnostics._PressedText = btnDiagnostics._UnpressedText = GetText("@Diagnostics");
          btnRestoreDefaults.Text = GetText("@Restore Defaults");
          m_toolTips.SetToolTipText(btnRestoreDefaults, GetText("@Restores all values to the initial defaults."));
          
          lblDays.Text = GetText("@Days");
          // The {0} in the explanation is filled with the Days unit string.
          lblExplainDays.Text = GetText("@The reader reads all entries not more than {0} days older than the last entry. A smaller number leads to faster reading.", (StrID)Str.Days.Unit);
          // The {0} here is filled with the display name of ReadAmount.Default, the option the
          // text points to.
          lblExplainReadAll.Text = GetText("@The reader reads all available entries. For faster reading use the '{0}' option instead.", Misc.Enumerations.EnumGUITools.GetDisplayName(ReadAmount.Default));
          lblReadAmount.Text = GetText("@Read Amount:");
          
          lblDisplayLevel.Text = GetText("@Display Level");
          
          LayoutButtons();
        }
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
          return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// The dialog stays open when the check fails, because DialogResult is then left unset.
        /// </summary>
        void OnOK()
        {
            bool hasVisibleItemAtUserLevel = false;
            // Stops at the first checked column that is shown at User details level; an empty
            // checked set fails the check.
            foreach(BasicListViewItem item in ucSelectColumns.GetCheckedItems<BasicListViewItem>())
            {
                ListItemTag tag = (ListItemTag)item.Tag;

                if(LogColumnHelper.IsShownAtDetailsLevel(tag._LogColumn, DetailsLevel.User))
                {
                    hasVisibleItemAtUserLevel = true;
                    break;
                }
            }

            if(!hasVisibleItemAtUserLevel)
            {
                MsgF title = Msg.F_Caps(Str.Not_Allowed.Dflt);
                MsgS msg;
                // In support mode the message names the user level explicitly, since columns can
                // also be shown at higher levels.
                if(ViewConfiguration._AllowSupportMode)
                  msg = Msg.S(Str.At_least_one_column_must_be_visible_at_the_user_level_.Dflt);
                else
                  msg = Msg.S(Str.At_least_one_column_must_be_visible_.Dflt);

                PMessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return;
            }

            DialogResult = DialogResult.OK;
        }

        #region *** Event Handlers ***
            /// <summary>
            /// The designer shows only the Cancel and Ok buttons, so any other button value throws
            /// IllegalDefaultCase.
            /// </summary>
            private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
            {
                switch(e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    case ControlButton.Ok:
                        OnOK();
                        break;
                    case ControlButton.Help:
                    case ControlButton.Options:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
        #endregion
        /// <summary>
        /// The combos are filled from their enums before RePopulate sets their SelectedItem from
        /// the configuration values. The item factory is set before RePopulate adds items.
        /// UpdateOKEnabled then disables OK, since the fresh copies match the global instances.
        /// </summary>
        private void Init()
        {
            ucMultiPanel.SelectPanel(panelColumns);

            cmbDisplayLevel.SetFromEnum(typeof(DetailsLevel));
            cmbReadAmount.SetFromEnum(typeof(ReadAmount));


            ucSelectColumns._Factory = new BasicListViewItem.Factory(this);
            RePopulate();
            UpdateOKEnabled();

        }
        /// <summary>
        /// All three tab buttons share one size taken from the widest and tallest text. For
        /// example, a largest text of 120x20 with padding 14+14 gives 158x27, and a restore text of
        /// 200x20 gives 238x27. Both heights are then set to the larger of the two.
        /// </summary>
        private void LayoutButtons()
        {
          tlButtons.SuspendLayout();
          
          Size size = LayoutHelper.FindMaxSizeByText(new List<Control>(){
                                                       this.btnColumns,
                                                       this.btnReader,
                                                       this.btnDiagnostics
                                                       }, this.btnColumns.Font);

          int padY = 7;
          int padX = 10;
          size.Width += padX + btnColumns.Padding.Left + btnColumns.Padding.Right;
          size.Height += padY;
          Size size2 = LayoutHelper.FindMaxSizeByText(new List<Control>(){
                                                       this.btnRestoreDefaults},
                                                        btnRestoreDefaults.Font);
          size2.Width += padX + btnRestoreDefaults.Padding.Left + btnRestoreDefaults.Padding.Right;
          size2.Height += padY;
          int height = size.Height;
          if(height < size2.Height)
            height = size2.Height;
          size.Height = height;
          size2.Height = height;
          this.btnColumns.Size = size;
          this.btnReader.Size = size;
          this.btnDiagnostics.Size = size;
          this.btnRestoreDefaults.Size = size2;
          tlButtons.ResumeLayout();
          
          // Centers the restore button horizontally on the form; with a width of 840 and a button
          // width of 238, Left becomes 301.
          this.btnRestoreDefaults.Left = (this.Width - this.btnRestoreDefaults.Width)/2;
        }
        /// <summary>
        /// Rebuilds the whole list from the working copies. This is called after a display level
        /// change or a restore, so the checked state always comes from _ColumnsShown and not from
        /// the old items.
        /// </summary>
        private void RePopulate()
        {
            ucSelectColumns.Clear();
            LogColumns shownColumns = m_viewConfiguration._ColumnsShown;
            DetailsLevel detailsLevel = m_viewConfiguration._DetailsLevel;
            
            foreach(DataColumn column in m_columns)
            {
                LogColumn logColumn = m_columns.GetColumnIndexer(column);
                ListViewItemBase item = ucSelectColumns.AddItem(column.Caption);
                item.Tag = new ListItemTag(){ _LogColumn = logColumn};

                DetailsLevel columnLevel = LogColumnHelper.GetDetailsLevel(logColumn);
                item.Checked = LogColumnHelper.Contains(shownColumns,logColumn);
                // Relies on DetailsLevel being ordered, so a column appears only when its level is
                // at or below the chosen level.
                item.Visible = columnLevel <= detailsLevel; // show
                // Every column not at User level gets the tech-only color in all item states.
                if(columnLevel != DetailsLevel.User)
                {
                  item.NormalStyle.TextColor = ProjectColors.SelmerixTechOnlyColor;
                  item.HoverStyle.TextColor = ProjectColors.SelmerixTechOnlyColor;
                  item.SelectedStyle.TextColor = ProjectColors.SelmerixTechOnlyColor;
                  item.FocusedStyle.TextColor = ProjectColors.SelmerixTechOnlyColor;
                }
                
            }


            // TimeSpan.Days keeps only whole days, so 36 hours gives a slider value of 1.
            int maxTimeBeforeLatest = m_readerConfiguration._MaxTimeBeforeLatestEntry.Days;
            this.sliderReadAmount.Value = maxTimeBeforeLatest;
            this.sliderReadAmount.Invalidate();

            this.cmbReadAmount.SelectedItem = m_readerConfiguration._ReadAmount;
            this.cmbDisplayLevel.SelectedItem = m_viewConfiguration._DetailsLevel;

            // Read-amount modes other than Default and All hide both the days panel and the
            // read-all text.
            this.panelReaderDefaultAmount.Visible = m_readerConfiguration._ReadAmount == ReadAmount.Default;
            this.panelReaderDefaultAmount.Invalidate();
            this.lblExplainReadAll.Visible = m_readerConfiguration._ReadAmount == ReadAmount.All;
            this.lblExplainReadAll.Invalidate();
        }
        
        // *** UI Events ***
        
        #region Ui
        private void Event_btnReader_Click(object sender, EventArgs e)
        {
            // The three tab handlers each select their panel and keep exactly one tab button
            // pressed.
            if(!m_initialized) return;
            ucMultiPanel.SelectPanel(panelReader);
            btnColumns._IsPressed = false;
            btnReader._IsPressed = true;
            btnDiagnostics._IsPressed = false;
        }
        private void Event_btnDiagnostics_Click(object sender, EventArgs e)
        {
            if(!m_initialized) return;
            ucMultiPanel.SelectPanel(panelDiagnostics);
            btnColumns._IsPressed = false;
            btnReader._IsPressed = false;
            btnDiagnostics._IsPressed = true;
        }
        private void Event_btnColumns_Click(object sender, EventArgs e)
        {
            if(!m_initialized) return;
            ucMultiPanel.SelectPanel(panelColumns);
            btnColumns._IsPressed = true;
            btnReader._IsPressed = false;
            btnDiagnostics._IsPressed = false;
        }
        private void Event_cmbDisplayLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_initialized) return;
            // The list is rebuilt so columns above the new level are hidden; their checked state
            // is kept in _ColumnsShown.
            m_viewConfiguration._DetailsLevel = (DetailsLevel)cmbDisplayLevel.SelectedItem;
            RePopulate();
            UpdateOKEnabled();
        }
        private void Event_cmbReadAmount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_initialized) return;
            m_readerConfiguration._ReadAmount = (ReadAmount)cmbReadAmount.SelectedItem;

            // Same visibility rule as in RePopulate, applied directly so the list is not rebuilt.
            this.panelReaderDefaultAmount.Visible = m_readerConfiguration._ReadAmount == ReadAmount.Default;
            this.lblExplainReadAll.Visible = m_readerConfiguration._ReadAmount == ReadAmount.All;
            this.panelReader.Invalidate();
            UpdateOKEnabled();
        }
        private void Event_ucSelectColumns_CheckedSetChanged(object sender, EventArgs e)
        {
            if(!m_initialized) return;

            // _ColumnsShown is replaced with the full checked set each time, not changed one item
            // at a time.
            List<LogColumn> checkedItems = new List<LogColumn>();
            foreach(BasicListViewItem item in ucSelectColumns.GetCheckedItems<BasicListViewItem>())
            {
                ListItemTag tag = (ListItemTag)item.Tag;
                checkedItems.Add(tag._LogColumn);
            }

            m_viewConfiguration._ColumnsShown = LogColumnHelper.ToLogColumns(checkedItems.ToArray());

            UpdateOKEnabled();
        }
        /// <summary>
        /// OK is enabled only while a working copy differs from its global instance, so undoing
        /// every change disables OK again.
        /// </summary>
        private void UpdateOKEnabled()
        {
          bool anyChanges = false;
            ViewConfiguration.Items viewChanges = m_viewConfiguration.FindDifferences(ViewConfiguration.Instance());
            if(viewChanges != ViewConfiguration.Items.None)
            {
              anyChanges = true;
            }

            ReaderConfiguration.Items readerChanges = m_readerConfiguration.FindDifferences(ReaderConfiguration.Instance());
            if(readerChanges != ReaderConfiguration.Items.None)
            {
              anyChanges = true;
            }

            this.ucControlButtons.EnableButton(ControlButton.Ok, anyChanges);

            
        }
        /// <summary>
        /// Resets only the working copies; the controls are then refilled from them, and OK becomes
        /// enabled if the defaults differ from the current global settings.
        /// </summary>
        private void Event_btnRestoreDefaults_Click(object sender, EventArgs e)
        {
          m_viewConfiguration.RestoreDefaults();
          m_readerConfiguration.RestoreDefaults();
          this.RePopulate();
          UpdateOKEnabled();
          this.Update();
        }
        /// <summary>
        /// The value is taken when the mouse button is released and stored as whole days, so a
        /// value of 7 becomes a TimeSpan of 7 days.
        /// </summary>
        private void Event_sliderReadAmount_MouseUp(object sender, MouseEventArgs e)
        {
          int maxDays = this.sliderReadAmount.Value;
          m_readerConfiguration._MaxTimeBeforeLatestEntry = new TimeSpan(maxDays, 0, 0, 0);

          UpdateOKEnabled();
        }
        #endregion
    }
}

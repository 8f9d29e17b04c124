namespace Lane_GUI
{
    using System.Drawing;
    using System.Windows.Forms;
    using Misc.Text;
    using Misc.GUI;
    using PopupDialogLib;
    using PopupDialogLib.PCommonControls;

    public partial class FormMultiZonePTMachineConfiguration
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiZonePTMachineConfiguration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.btnSetTestData = new PopupDialogLib.PTransTextButtonV2();
            this.cmbZoneEncoder = new PopupDialogLib.PTransComboBox();
            this.lblCaptZoneEncoder = new PopupDialogLib.PTransLabelV2();
            this.panelEncoderLock = new PopupDialogLib.PTransPanel();
            this.tabControl = new PopupDialogLib.ucTransTabControl();
            this.tabTools = new PopupDialogLib.ucTransTabPage();
            this.ucPanelTools = new PopupDialogLib.ucTransMultiPanel();
            this.panelDiagnostics = new PopupDialogLib.PTransPanel();
            this.btnClearDiagnostics = new PopupDialogLib.PTransTextButtonV2();
            this.tlDataTimes = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblTimeResetToGet = new PopupDialogLib.PTransLabelV2();
            this.lblCaptLastCounterReset = new PopupDialogLib.PTransLabelV2();
            this.lblLastGetData = new PopupDialogLib.PTransLabelV2();
            this.lblCaptLastGetData = new PopupDialogLib.PTransLabelV2();
            this.lblLastCounterReset = new PopupDialogLib.PTransLabelV2();
            this.cmbToolsMode = new PopupDialogLib.PTransComboBox();
            this.lblDiagnostics = new PopupDialogLib.PTransLabel();
            this.dgvCorrelation = new PopupDialogLib.PTransDataGridView();
            this.btnGetDiagnosticsData = new PopupDialogLib.PTransTextButtonV2();
            this.panelDebug = new PopupDialogLib.PTransPanel();
            this.btnResetCounters = new PopupDialogLib.PTransTextButtonV2();
            this.btnDumpDiagnostics = new PopupDialogLib.PTransTextButtonV2();
            this.btnClearDebugLog = new PopupDialogLib.PTransTextButtonV2();
            this.chkEnableDebugLog = new PopupDialogLib.PTransCheckBoxV2();
            this.txtDebugLog = new System.Windows.Forms.TextBox();
            this.lblCaptPartWidth_mm = new PopupDialogLib.PTransLabelV2();
            this.txtInputPartWidthMM = new PopupDialogLib.ucValidatedNumberEntry();
            this.btnDumpPT = new PopupDialogLib.PTransTextButtonV2();
            this.lblDebug = new PopupDialogLib.PTransLabel();
            this.tabMachine = new PopupDialogLib.ucTransTabPage();
            this.tlZoneSetup = new PopupDialogLib.PTransTableLayoutPanel();
            this.cmbZoneType = new PopupDialogLib.PTransComboBox();
            this.lblCaptZoneType = new PopupDialogLib.PTransLabelV2();
            this.txtZoneName = new System.Windows.Forms.TextBox();
            this.lblCaptZone = new PopupDialogLib.PTransLabelV2();
            this.lblCaptZoneCount = new PopupDialogLib.PTransLabelV2();
            this.btnPinUnpin = new PopupDialogLib.PCommonControls.PButton();
            this.dgv = new PopupDialogLib.PTransDataGridView();
            this.udZoneCount = new PopupDialogLib.PNumericUpDownV2();
            this.btnEditLock = new PopupDialogLib.PCommonControls.PButton();
            this.tabCalibration = new PopupDialogLib.ucTransTabPage();
            this.tlTextInputs = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblEntranceDelayUnits = new PopupDialogLib.PTransLabelV2();
            this.lblCaptPartWidthMultiplier = new PopupDialogLib.PTransLabelV2();
            this.lblCaptEntranceDelay = new PopupDialogLib.PTransLabelV2();
            this.txtInputEntranceDelay = new PopupDialogLib.ucValidatedNumberEntry();
            this.txtInputPartWidthMultipler = new PopupDialogLib.ucValidatedNumberEntry();
            this.btnEditZone = new PopupDialogLib.PTransTextButtonV2();
            this.btnApplyCalibration = new PopupDialogLib.PTransTextButtonV2();
            this.btnCalibrate = new PopupDialogLib.PTransTextButtonV2();
            this.lblPollingFrequencyUnits = new PopupDialogLib.PTransLabelV2();
            this.lblCaptPollingFrequency = new PopupDialogLib.PTransLabelV2();
            this.ucPollsPerSecond = new PopupDialogLib.ucHSlider();
            this.btnShowHideCorrSequence = new PopupDialogLib.PTransTextButtonV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetTestData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneEncoder)).BeginInit();
            this.panelEncoderLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabTools.SuspendLayout();
            this.ucPanelTools.SuspendLayout();
            this.panelDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearDiagnostics)).BeginInit();
            this.tlDataTimes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTimeResetToGet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptLastCounterReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastGetData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptLastGetData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastCounterReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCorrelation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetDiagnosticsData)).BeginInit();
            this.panelDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetCounters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDumpDiagnostics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearDebugLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartWidth_mm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDumpPT)).BeginInit();
            this.tabMachine.SuspendLayout();
            this.tlZoneSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udZoneCount)).BeginInit();
            this.tabCalibration.SuspendLayout();
            this.tlTextInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntranceDelayUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartWidthMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptEntranceDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditZone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyCalibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPollingFrequencyUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPollingFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowHideCorrSequence)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Accept;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Apply | PopupDialogLib.ControlButtons.Options | PopupDialogLib.ControlButtons.Restore | PopupDialogLib.ControlButtons.Exit;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(1183, 812);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1363, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSetTestData
            // 
            this.btnSetTestData._UnpressedText = "btnSetTestData";
            this.btnSetTestData.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetTestData.Location = new System.Drawing.Point(1140, 601);
            this.btnSetTestData.Name = "btnSetTestData";
            this.btnSetTestData.Padding = new System.Windows.Forms.Padding(14);
            this.btnSetTestData.Size = new System.Drawing.Size(155, 47);
            this.btnSetTestData.TabIndex = 10;
            this.btnSetTestData.Visible = false;
            this.btnSetTestData.Click += new System.EventHandler(this.Event_btnSetTestData_Click);
            // 
            // cmbZoneEncoder
            // 
            this.cmbZoneEncoder._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.FitToDropDown;
            this.cmbZoneEncoder._BackgroundMode = PopupDialogLib.BackgroundMode.Solid;
            this.cmbZoneEncoder._ShowText = PopupDialogLib.ShowMode.Overline;
            this.cmbZoneEncoder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmbZoneEncoder.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbZoneEncoder.Location = new System.Drawing.Point(0, 8);
            this.cmbZoneEncoder.Margin = new System.Windows.Forms.Padding(0);
            this.cmbZoneEncoder.Name = "cmbZoneEncoder";
            this.cmbZoneEncoder.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbZoneEncoder.SelectedIndex = -1;
            this.cmbZoneEncoder.SelectedItem = null;
            this.cmbZoneEncoder.Size = new System.Drawing.Size(176, 40);
            this.cmbZoneEncoder.TabIndex = 18;
            this.cmbZoneEncoder.Text = "cmbZoneEncoder";
            this.cmbZoneEncoder.SelectedIndexChanged += new System.EventHandler(this.Event_cmbZoneEncoder_SelectedIndexChanged);
            // 
            // lblCaptZoneEncoder
            // 
            this.lblCaptZoneEncoder._AutoAdjustFontSize = false;
            this.lblCaptZoneEncoder._LineSkip_em = 0.1F;
            this.lblCaptZoneEncoder.AutoSize = true;
            this.lblCaptZoneEncoder.Location = new System.Drawing.Point(0, 75);
            this.lblCaptZoneEncoder.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaptZoneEncoder.Name = "lblCaptZoneEncoder";
            this.lblCaptZoneEncoder.Size = new System.Drawing.Size(159, 14);
            this.lblCaptZoneEncoder.TabIndex = 19;
            this.lblCaptZoneEncoder.TabStop = false;
            this.lblCaptZoneEncoder.Text = "lblCaptZoneEncoder";
            this.lblCaptZoneEncoder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panelEncoderLock
            // 
            this.panelEncoderLock._ShowBorder = PopupDialogLib.ShowMode.Outline;
            this.panelEncoderLock.AutoSize = true;
            this.panelEncoderLock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelEncoderLock.Controls.Add(this.cmbZoneEncoder);
            this.panelEncoderLock.Location = new System.Drawing.Point(20, 92);
            this.panelEncoderLock.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.panelEncoderLock.Name = "panelEncoderLock";
            this.panelEncoderLock.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
            this.panelEncoderLock.Size = new System.Drawing.Size(186, 51);
            this.panelEncoderLock.TabIndex = 21;
            // 
            // tabControl
            // 
            this.tabControl._OutlineColor = System.Drawing.Color.Empty;
            this.tabControl.Controls.Add(this.tabMachine);
            this.tabControl.Controls.Add(this.tabTools);
            this.tabControl.Controls.Add(this.tabCalibration);
            this.tabControl.Location = new System.Drawing.Point(32, 65);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTab = this.tabMachine;
            this.tabControl.Size = new System.Drawing.Size(1318, 735);
            this.tabControl.TabIndex = 26;
            this.tabControl.SelectedPageChanging += new System.EventHandler<Misc.Collections.SelectedIndexChangingEventArgs>(this.Event_tabControl_SelectedPageChanging);
            // 
            // tabTools
            // 
            this.tabTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabTools.Controls.Add(this.ucPanelTools);
            this.tabTools.InternalPageIndex = 2;
            this.tabTools.Location = new System.Drawing.Point(0, 65);
            this.tabTools.Name = "tabTools";
            this.tabTools.Size = new System.Drawing.Size(1318, 670);
            this.tabTools.TabIndex = 5;
            this.tabTools.Text = "tabTools";
            // 
            // ucPanelTools
            // 
            this.ucPanelTools._DefaultPanelColor = System.Drawing.Color.Empty;
            this.ucPanelTools._SelectedPanel = -1;
            this.ucPanelTools.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucPanelTools.Controls.Add(this.panelDiagnostics);
            this.ucPanelTools.Controls.Add(this.panelDebug);
            this.ucPanelTools.Location = new System.Drawing.Point(8, 7);
            this.ucPanelTools.Name = "ucPanelTools";
            this.ucPanelTools.Size = new System.Drawing.Size(1300, 655);
            this.ucPanelTools.TabIndex = 1;
            this.ucPanelTools.SelectedPanelChanged += new System.EventHandler(this.Event_ucPanelTools_SelectedPanelChanged);
            // 
            // panelDiagnostics
            // 
            this.panelDiagnostics._ShowBorder = PopupDialogLib.ShowMode.Outline;
            this.panelDiagnostics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDiagnostics.Controls.Add(this.btnClearDiagnostics);
            this.panelDiagnostics.Controls.Add(this.tlDataTimes);
            this.panelDiagnostics.Controls.Add(this.cmbToolsMode);
            this.panelDiagnostics.Controls.Add(this.lblDiagnostics);
            this.panelDiagnostics.Controls.Add(this.dgvCorrelation);
            this.panelDiagnostics.Controls.Add(this.btnGetDiagnosticsData);
            this.panelDiagnostics.Location = new System.Drawing.Point(5, 5);
            this.panelDiagnostics.Name = "panelDiagnostics";
            this.panelDiagnostics.Size = new System.Drawing.Size(1288, 648);
            this.panelDiagnostics.TabIndex = 0;
            // 
            // btnClearDiagnostics
            // 
            this.btnClearDiagnostics._UnpressedText = "btnClearDiagnostics";
            this.btnClearDiagnostics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearDiagnostics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClearDiagnostics.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearDiagnostics.Location = new System.Drawing.Point(1012, 525);
            this.btnClearDiagnostics.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnClearDiagnostics.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnClearDiagnostics.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnClearDiagnostics.Name = "btnClearDiagnostics";
            this.btnClearDiagnostics.Padding = new System.Windows.Forms.Padding(14);
            this.btnClearDiagnostics.Size = new System.Drawing.Size(270, 47);
            this.btnClearDiagnostics.TabIndex = 58;
            this.btnClearDiagnostics.Click += new System.EventHandler(this.Event_btnClearDiagnostics_Click);
            // 
            // tlDataTimes
            // 
            this.tlDataTimes.AutoSize = true;
            this.tlDataTimes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlDataTimes.ColumnCount = 2;
            this.tlDataTimes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDataTimes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDataTimes.Controls.Add(this.lblTimeResetToGet, 0, 4);
            this.tlDataTimes.Controls.Add(this.lblCaptLastCounterReset, 0, 0);
            this.tlDataTimes.Controls.Add(this.lblLastGetData, 1, 3);
            this.tlDataTimes.Controls.Add(this.lblCaptLastGetData, 0, 2);
            this.tlDataTimes.Controls.Add(this.lblLastCounterReset, 1, 1);
            this.tlDataTimes.Location = new System.Drawing.Point(809, 531);
            this.tlDataTimes.Name = "tlDataTimes";
            this.tlDataTimes.RowCount = 5;
            this.tlDataTimes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDataTimes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDataTimes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDataTimes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDataTimes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDataTimes.Size = new System.Drawing.Size(181, 121);
            this.tlDataTimes.TabIndex = 57;
            // 
            // lblTimeResetToGet
            // 
            this.lblTimeResetToGet._AutoAdjustFontSize = false;
            this.lblTimeResetToGet._LineSkip_em = 0.1F;
            this.lblTimeResetToGet._UseEqualVerticalSpacing = true;
            this.lblTimeResetToGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tlDataTimes.SetColumnSpan(this.lblTimeResetToGet, 2);
            this.lblTimeResetToGet.Location = new System.Drawing.Point(31, 104);
            this.lblTimeResetToGet.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblTimeResetToGet.Name = "lblTimeResetToGet";
            this.lblTimeResetToGet.Size = new System.Drawing.Size(150, 17);
            this.lblTimeResetToGet.TabIndex = 59;
            this.lblTimeResetToGet.TabStop = false;
            this.lblTimeResetToGet.Text = "lblTimeResetToGet";
            this.lblTimeResetToGet.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCaptLastCounterReset
            // 
            this.lblCaptLastCounterReset._AutoAdjustFontSize = false;
            this.lblCaptLastCounterReset._LineSkip_em = 0.1F;
            this.lblCaptLastCounterReset._UseEqualVerticalSpacing = true;
            this.lblCaptLastCounterReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tlDataTimes.SetColumnSpan(this.lblCaptLastCounterReset, 2);
            this.lblCaptLastCounterReset.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptLastCounterReset.Location = new System.Drawing.Point(0, 0);
            this.lblCaptLastCounterReset.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaptLastCounterReset.Name = "lblCaptLastCounterReset";
            this.lblCaptLastCounterReset.Size = new System.Drawing.Size(181, 17);
            this.lblCaptLastCounterReset.TabIndex = 57;
            this.lblCaptLastCounterReset.TabStop = false;
            this.lblCaptLastCounterReset.Text = "lblCaptLastCounterReset";
            this.lblCaptLastCounterReset.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLastGetData
            // 
            this.lblLastGetData._AutoAdjustFontSize = false;
            this.lblLastGetData._IsNumber = true;
            this.lblLastGetData._LineSkip_em = 0.1F;
            this.lblLastGetData._UseEqualVerticalSpacing = true;
            this.lblLastGetData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastGetData.Location = new System.Drawing.Point(69, 77);
            this.lblLastGetData.Margin = new System.Windows.Forms.Padding(0);
            this.lblLastGetData.Name = "lblLastGetData";
            this.lblLastGetData.Size = new System.Drawing.Size(112, 17);
            this.lblLastGetData.TabIndex = 55;
            this.lblLastGetData.TabStop = false;
            this.lblLastGetData.Text = "lblLastGetData";
            this.lblLastGetData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCaptLastGetData
            // 
            this.lblCaptLastGetData._AutoAdjustFontSize = false;
            this.lblCaptLastGetData._LineSkip_em = 0.1F;
            this.lblCaptLastGetData._UseEqualVerticalSpacing = true;
            this.lblCaptLastGetData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tlDataTimes.SetColumnSpan(this.lblCaptLastGetData, 2);
            this.lblCaptLastGetData.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptLastGetData.Location = new System.Drawing.Point(41, 60);
            this.lblCaptLastGetData.Margin = new System.Windows.Forms.Padding(0, 21, 0, 0);
            this.lblCaptLastGetData.Name = "lblCaptLastGetData";
            this.lblCaptLastGetData.Size = new System.Drawing.Size(140, 17);
            this.lblCaptLastGetData.TabIndex = 58;
            this.lblCaptLastGetData.TabStop = false;
            this.lblCaptLastGetData.Text = "lblCaptLastGetData";
            this.lblCaptLastGetData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLastCounterReset
            // 
            this.lblLastCounterReset._AutoAdjustFontSize = false;
            this.lblLastCounterReset._IsNumber = true;
            this.lblLastCounterReset._LineSkip_em = 0.1F;
            this.lblLastCounterReset._UseEqualVerticalSpacing = true;
            this.lblLastCounterReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastCounterReset.Location = new System.Drawing.Point(28, 22);
            this.lblLastCounterReset.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblLastCounterReset.Name = "lblLastCounterReset";
            this.lblLastCounterReset.Size = new System.Drawing.Size(153, 17);
            this.lblLastCounterReset.TabIndex = 54;
            this.lblLastCounterReset.TabStop = false;
            this.lblLastCounterReset.Text = "lblLastCounterReset";
            this.lblLastCounterReset.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbToolsMode
            // 
            this.cmbToolsMode._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.FitToDropDown;
            this.cmbToolsMode._BackgroundMode = PopupDialogLib.BackgroundMode.Solid;
            this.cmbToolsMode._ShowText = PopupDialogLib.ShowMode.Outline;
            this.cmbToolsMode.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbToolsMode.Location = new System.Drawing.Point(1105, 9);
            this.cmbToolsMode.Name = "cmbToolsMode";
            this.cmbToolsMode.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbToolsMode.SelectedIndex = -1;
            this.cmbToolsMode.SelectedItem = null;
            this.cmbToolsMode.Size = new System.Drawing.Size(171, 40);
            this.cmbToolsMode.TabIndex = 52;
            this.cmbToolsMode.Text = "cmbToolsMode";
            this.cmbToolsMode.SelectedIndexChanged += new System.EventHandler(this.Event_cmbToolsMode_SelectedIndexChanged);
            // 
            // lblDiagnostics
            // 
            this.lblDiagnostics._BackgroundMode = PopupDialogLib.BackgroundMode.Solid;
            this.lblDiagnostics.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiagnostics.Location = new System.Drawing.Point(2, 2);
            this.lblDiagnostics.Name = "lblDiagnostics";
            this.lblDiagnostics.Size = new System.Drawing.Size(108, 23);
            this.lblDiagnostics.TabIndex = 0;
            this.lblDiagnostics.Text = "Diagnostics";
            this.lblDiagnostics.Visible = false;
            // 
            // dgvCorrelation
            // 
            this.dgvCorrelation._HighlighColumnHeaders = false;
            this.dgvCorrelation._ShowBorder = PopupDialogLib.ShowMode.Overline;
            this.dgvCorrelation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCorrelation.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCorrelation.ColumnHeadersHeight = 38;
            this.dgvCorrelation.Location = new System.Drawing.Point(56, 440);
            this.dgvCorrelation.MultiSelect = true;
            this.dgvCorrelation.Name = "dgvCorrelation";
            this.dgvCorrelation.ReadOnly = true;
            this.dgvCorrelation.RowTemplate.Height = 38;
            this.dgvCorrelation.Size = new System.Drawing.Size(546, 208);
            this.dgvCorrelation.TabIndex = 43;
            this.dgvCorrelation.CellTextNeeded += new System.EventHandler<PopupDialogLib.PTransDataGridView.CellTextRequestArgs>(this.Event_dgvCorrelation_CellTextNeeded);
            // 
            // btnGetDiagnosticsData
            // 
            this.btnGetDiagnosticsData._UnpressedText = "btnGetDiagnosticsData";
            this.btnGetDiagnosticsData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetDiagnosticsData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnGetDiagnosticsData.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetDiagnosticsData.Location = new System.Drawing.Point(1013, 589);
            this.btnGetDiagnosticsData.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnGetDiagnosticsData.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnGetDiagnosticsData.Name = "btnGetDiagnosticsData";
            this.btnGetDiagnosticsData.Padding = new System.Windows.Forms.Padding(14);
            this.btnGetDiagnosticsData.Size = new System.Drawing.Size(270, 47);
            this.btnGetDiagnosticsData.TabIndex = 42;
            this.btnGetDiagnosticsData.Click += new System.EventHandler(this.Event_btnGetDiagnosticsData_Click);
            // 
            // panelDebug
            // 
            this.panelDebug._ShowBorder = PopupDialogLib.ShowMode.Outline;
            this.panelDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDebug.Controls.Add(this.btnResetCounters);
            this.panelDebug.Controls.Add(this.btnDumpDiagnostics);
            this.panelDebug.Controls.Add(this.btnClearDebugLog);
            this.panelDebug.Controls.Add(this.chkEnableDebugLog);
            this.panelDebug.Controls.Add(this.txtDebugLog);
            this.panelDebug.Controls.Add(this.lblCaptPartWidth_mm);
            this.panelDebug.Controls.Add(this.txtInputPartWidthMM);
            this.panelDebug.Controls.Add(this.btnDumpPT);
            this.panelDebug.Controls.Add(this.lblDebug);
            this.panelDebug.Location = new System.Drawing.Point(5, 5);
            this.panelDebug.Name = "panelDebug";
            this.panelDebug.Size = new System.Drawing.Size(1288, 648);
            this.panelDebug.TabIndex = 1;
            // 
            // btnResetCounters
            // 
            this.btnResetCounters._UnpressedText = "btnResetCounters";
            this.btnResetCounters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetCounters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnResetCounters.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetCounters.Location = new System.Drawing.Point(11, 262);
            this.btnResetCounters.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnResetCounters.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnResetCounters.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnResetCounters.Name = "btnResetCounters";
            this.btnResetCounters.Padding = new System.Windows.Forms.Padding(14);
            this.btnResetCounters.Size = new System.Drawing.Size(270, 47);
            this.btnResetCounters.TabIndex = 54;
            this.btnResetCounters.Click += new System.EventHandler(this.Event_btnResetCounters_Click);
            // 
            // btnDumpDiagnostics
            // 
            this.btnDumpDiagnostics._UnpressedText = "btnDumpDiagnostics";
            this.btnDumpDiagnostics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDumpDiagnostics.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDumpDiagnostics.Location = new System.Drawing.Point(12, 199);
            this.btnDumpDiagnostics.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnDumpDiagnostics.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnDumpDiagnostics.Name = "btnDumpDiagnostics";
            this.btnDumpDiagnostics.Padding = new System.Windows.Forms.Padding(14);
            this.btnDumpDiagnostics.Size = new System.Drawing.Size(270, 47);
            this.btnDumpDiagnostics.TabIndex = 49;
            this.btnDumpDiagnostics.Click += new System.EventHandler(this.Event_btnDumpDiagnostics_Click);
            // 
            // btnClearDebugLog
            // 
            this.btnClearDebugLog._UnpressedText = "btnClearDebugLog";
            this.btnClearDebugLog.AutoSize = true;
            this.btnClearDebugLog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClearDebugLog.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearDebugLog.Location = new System.Drawing.Point(584, 20);
            this.btnClearDebugLog.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnClearDebugLog.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnClearDebugLog.Name = "btnClearDebugLog";
            this.btnClearDebugLog.Padding = new System.Windows.Forms.Padding(14);
            this.btnClearDebugLog.Size = new System.Drawing.Size(222, 47);
            this.btnClearDebugLog.TabIndex = 48;
            this.btnClearDebugLog.Click += new System.EventHandler(this.Event_btnClearDebugLog_Click);
            // 
            // chkEnableDebugLog
            // 
            this.chkEnableDebugLog._AutoAdjustFontSize = false;
            this.chkEnableDebugLog.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableDebugLog.Location = new System.Drawing.Point(322, 24);
            this.chkEnableDebugLog.Name = "chkEnableDebugLog";
            this.chkEnableDebugLog.Size = new System.Drawing.Size(218, 43);
            this.chkEnableDebugLog.TabIndex = 47;
            this.chkEnableDebugLog.Text = "chkEnableDebugLog";
            // 
            // txtDebugLog
            // 
            this.txtDebugLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDebugLog.Location = new System.Drawing.Point(322, 73);
            this.txtDebugLog.Multiline = true;
            this.txtDebugLog.Name = "txtDebugLog";
            this.txtDebugLog.Size = new System.Drawing.Size(948, 543);
            this.txtDebugLog.TabIndex = 46;
            this.txtDebugLog.Text = "txtDebugLog";
            // 
            // lblCaptPartWidth_mm
            // 
            this.lblCaptPartWidth_mm._AutoAdjustFontSize = false;
            this.lblCaptPartWidth_mm._LineSkip_em = 0.1F;
            this.lblCaptPartWidth_mm.AutoSize = true;
            this.lblCaptPartWidth_mm.Location = new System.Drawing.Point(41, 508);
            this.lblCaptPartWidth_mm.Name = "lblCaptPartWidth_mm";
            this.lblCaptPartWidth_mm.Size = new System.Drawing.Size(169, 14);
            this.lblCaptPartWidth_mm.TabIndex = 45;
            this.lblCaptPartWidth_mm.TabStop = false;
            this.lblCaptPartWidth_mm.Text = "lblCaptPartWidth_mm";
            this.lblCaptPartWidth_mm.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCaptPartWidth_mm.Visible = false;
            // 
            // txtInputPartWidthMM
            // 
            this.txtInputPartWidthMM._InputText = "txtInput";
            this.txtInputPartWidthMM._Max = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtInputPartWidthMM._Min = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtInputPartWidthMM._NumberStyle = Misc.GUI.BasicNumberStyle.Basic;
            this.txtInputPartWidthMM._NumberType = Misc.Text.SelectableNumberType.SignedInteger;
            this.txtInputPartWidthMM._SelectAllOnNextClick = true;
            this.txtInputPartWidthMM._ShowInfoToolTip = false;
            this.txtInputPartWidthMM.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInputPartWidthMM.Location = new System.Drawing.Point(41, 524);
            this.txtInputPartWidthMM.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtInputPartWidthMM.Name = "txtInputPartWidthMM";
            this.txtInputPartWidthMM.Size = new System.Drawing.Size(162, 41);
            this.txtInputPartWidthMM.TabIndex = 44;
            this.txtInputPartWidthMM.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtInputPartWidthMM.Visible = false;
            this.txtInputPartWidthMM.EnterPressedOrLostFocus += new System.EventHandler(Event_txtInputPartWidthMM_EnterPressedOrLostFocus);
            this.txtInputPartWidthMM.Click += new System.EventHandler(Event_txtInputPartWidthMM_Click);
            // 
            // btnDumpPT
            // 
            this.btnDumpPT._UnpressedText = "btnDumpPT";
            this.btnDumpPT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDumpPT.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDumpPT.Location = new System.Drawing.Point(12, 136);
            this.btnDumpPT.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnDumpPT.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnDumpPT.Name = "btnDumpPT";
            this.btnDumpPT.Padding = new System.Windows.Forms.Padding(14);
            this.btnDumpPT.Size = new System.Drawing.Size(270, 47);
            this.btnDumpPT.TabIndex = 43;
            this.btnDumpPT.Click += new System.EventHandler(Event_btnDumpPT_Click);
            // 
            // lblDebug
            // 
            this.lblDebug._BackgroundMode = PopupDialogLib.BackgroundMode.Solid;
            this.lblDebug.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDebug.Location = new System.Drawing.Point(4, 3);
            this.lblDebug.Name = "lblDebug";
            this.lblDebug.Size = new System.Drawing.Size(63, 21);
            this.lblDebug.TabIndex = 0;
            this.lblDebug.Text = "Debug";
            this.lblDebug.Visible = false;
            // 
            // tabMachine
            // 
            this.tabMachine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMachine.Controls.Add(this.tlZoneSetup);
            this.tabMachine.Controls.Add(this.btnSetTestData);
            this.tabMachine.Controls.Add(this.lblCaptZoneCount);
            this.tabMachine.Controls.Add(this.btnPinUnpin);
            this.tabMachine.Controls.Add(this.dgv);
            this.tabMachine.Controls.Add(this.udZoneCount);
            this.tabMachine.Controls.Add(this.btnEditLock);
            this.tabMachine.InternalPageIndex = 0;
            this.tabMachine.Location = new System.Drawing.Point(0, 65);
            this.tabMachine.Name = "tabMachine";
            this.tabMachine.Size = new System.Drawing.Size(1318, 670);
            this.tabMachine.TabIndex = 0;
            this.tabMachine.Text = "tabMachine";
            // 
            // tlZoneSetup
            // 
            this.tlZoneSetup.AutoSize = true;
            this.tlZoneSetup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlZoneSetup.ColumnCount = 2;
            this.tlZoneSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlZoneSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlZoneSetup.Controls.Add(this.cmbZoneType, 1, 3);
            this.tlZoneSetup.Controls.Add(this.lblCaptZoneType, 1, 2);
            this.tlZoneSetup.Controls.Add(this.panelEncoderLock, 0, 3);
            this.tlZoneSetup.Controls.Add(this.lblCaptZoneEncoder, 0, 2);
            this.tlZoneSetup.Controls.Add(this.txtZoneName, 0, 1);
            this.tlZoneSetup.Controls.Add(this.lblCaptZone, 0, 0);
            this.tlZoneSetup.Location = new System.Drawing.Point(72, 500);
            this.tlZoneSetup.Name = "tlZoneSetup";
            this.tlZoneSetup.RowCount = 4;
            this.tlZoneSetup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlZoneSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlZoneSetup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlZoneSetup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlZoneSetup.Size = new System.Drawing.Size(397, 146);
            this.tlZoneSetup.TabIndex = 36;
            // 
            // cmbZoneType
            // 
            this.cmbZoneType._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.FitToLargestItem;
            this.cmbZoneType._BackgroundMode = PopupDialogLib.BackgroundMode.Solid;
            this.cmbZoneType._ShowText = PopupDialogLib.ShowMode.Overline;
            this.cmbZoneType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmbZoneType.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbZoneType.Location = new System.Drawing.Point(229, 100);
            this.cmbZoneType.Margin = new System.Windows.Forms.Padding(20, 11, 0, 0);
            this.cmbZoneType.Name = "cmbZoneType";
            this.cmbZoneType.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbZoneType.SelectedIndex = -1;
            this.cmbZoneType.SelectedItem = null;
            this.cmbZoneType.Size = new System.Drawing.Size(168, 40);
            this.cmbZoneType.TabIndex = 34;
            this.cmbZoneType.Text = "cmbZoneType";
            this.cmbZoneType.SelectedIndexChanged += new System.EventHandler(this.Event_cmbZoneType_SelectedIndexChanged);
            // 
            // lblCaptZoneType
            // 
            this.lblCaptZoneType._AutoAdjustFontSize = false;
            this.lblCaptZoneType._LineSkip_em = 0.1F;
            this.lblCaptZoneType.AutoSize = true;
            this.lblCaptZoneType.Location = new System.Drawing.Point(209, 75);
            this.lblCaptZoneType.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaptZoneType.Name = "lblCaptZoneType";
            this.lblCaptZoneType.Size = new System.Drawing.Size(133, 14);
            this.lblCaptZoneType.TabIndex = 35;
            this.lblCaptZoneType.TabStop = false;
            this.lblCaptZoneType.Text = "lblCaptZoneType";
            this.lblCaptZoneType.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtZoneName
            // 
            this.tlZoneSetup.SetColumnSpan(this.txtZoneName, 2);
            this.txtZoneName.Location = new System.Drawing.Point(3, 23);
            this.txtZoneName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.txtZoneName.Name = "txtZoneName";
            this.txtZoneName.ReadOnly = true;
            this.txtZoneName.Size = new System.Drawing.Size(311, 29);
            this.txtZoneName.TabIndex = 31;
            this.txtZoneName.Click += new System.EventHandler(this.Event_txtZoneName_Click);
            // 
            // lblCaptZone
            // 
            this.lblCaptZone._AutoAdjustFontSize = false;
            this.lblCaptZone._LineSkip_em = 0.1F;
            this.lblCaptZone.AutoSize = true;
            this.tlZoneSetup.SetColumnSpan(this.lblCaptZone, 2);
            this.lblCaptZone.Location = new System.Drawing.Point(3, 3);
            this.lblCaptZone.Name = "lblCaptZone";
            this.lblCaptZone.Size = new System.Drawing.Size(95, 14);
            this.lblCaptZone.TabIndex = 29;
            this.lblCaptZone.TabStop = false;
            this.lblCaptZone.Text = "lblCaptZone";
            this.lblCaptZone.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCaptZoneCount
            // 
            this.lblCaptZoneCount._AutoAdjustFontSize = false;
            this.lblCaptZoneCount._LineSkip_em = 0.1F;
            this.lblCaptZoneCount.AutoSize = true;
            this.lblCaptZoneCount.Location = new System.Drawing.Point(72, 17);
            this.lblCaptZoneCount.Name = "lblCaptZoneCount";
            this.lblCaptZoneCount.Size = new System.Drawing.Size(141, 14);
            this.lblCaptZoneCount.TabIndex = 28;
            this.lblCaptZoneCount.TabStop = false;
            this.lblCaptZoneCount.Text = "lblCaptZoneCount";
            this.lblCaptZoneCount.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnPinUnpin
            // 
            this.btnPinUnpin._BackgroundImage_Disabled = IntellispecResources.PoolIcon.Toggle_PinUnpin_Su18_s40_c800;
            this.btnPinUnpin._BackgroundImage_Pressed = IntellispecResources.PoolIcon.Toggle_PinUnpin_Re18_s40_c800;
            this.btnPinUnpin._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.Toggle_PinUnpin_Gr18_s40_c800;
            this.btnPinUnpin._OperationMode = PopupDialogLib.PCommonControls.PButton.OperationMode.Toggle;
            this.btnPinUnpin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPinUnpin.BackgroundImage")));
            this.btnPinUnpin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPinUnpin.Location = new System.Drawing.Point(13, 411);
            this.btnPinUnpin.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.btnPinUnpin.Name = "btnPinUnpin";
            this.btnPinUnpin.Size = new System.Drawing.Size(51, 51);
            this.btnPinUnpin.TabIndex = 32;
            this.btnPinUnpin.Click += new System.EventHandler(Event_btnPinUnpin_Click);
            // 
            // dgv
            // 
            this.dgv._HighlighColumnHeaders = false;
            this.dgv._ShowBorder = PopupDialogLib.ShowMode.Overline;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.ColumnHeadersHeight = 38;
            this.dgv.Location = new System.Drawing.Point(72, 86);
            this.dgv.MultiSelect = true;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowTemplate.Height = 38;
            this.dgv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv.Size = new System.Drawing.Size(1082, 360);
            this.dgv.TabIndex = 26;
            this.dgv.ParentChanged += new System.EventHandler(this.Event_dgv_ParentChanged);
            this.dgv.ForeColorNeeded += new System.EventHandler<PopupDialogLib.PTransDataGridView.CellColorRequestArgs>(this.Event_dgv_ForeColorNeeded);
            this.dgv.CellTextNeeded += new System.EventHandler<PopupDialogLib.PTransDataGridView.CellTextRequestArgs>(this.Event_dgv_CellTextNeeded);
            this.dgv.PreCellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Event_dgv_PreCellMouseDown);
            this.dgv.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.Event_dgv_DataBindingComplete);
            this.dgv.SelectionChanged += new System.EventHandler(this.Event_dgv_SelectionChanged);
            // 
            // udZoneCount
            // 
            this.udZoneCount._AllowKeypad = true;
            this.udZoneCount._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Undefined;
            this.udZoneCount._DesignShowValidatedNumberEntry = false;
            this.udZoneCount._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udZoneCount._NumberOfDecimals = ((uint)(0u));
            this.udZoneCount._NumberStyle = Misc.GUI.BasicNumberStyle.Basic;
            this.udZoneCount._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udZoneCount.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udZoneCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udZoneCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udZoneCount.Location = new System.Drawing.Point(72, 34);
            this.udZoneCount.Margin = new System.Windows.Forms.Padding(0);
            this.udZoneCount.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.udZoneCount.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.udZoneCount.Name = "udZoneCount";
            this.udZoneCount.ScaleMapping = null;
            this.udZoneCount.Size = new System.Drawing.Size(104, 45);
            this.udZoneCount.TabIndex = 27;
            this.udZoneCount.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.udZoneCount.ValueChanged += new System.EventHandler(this.Event_udZoneCount_ValueChanged);
            // 
            // btnEditLock
            // 
            this.btnEditLock._BackgroundImage_Disabled = IntellispecResources.PoolIcon.Toggle_EditLock_Su18_s40_c800;
            this.btnEditLock._BackgroundImage_Pressed = IntellispecResources.PoolIcon.Toggle_EditLock_Re18_s40_c800;
            this.btnEditLock._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.Toggle_EditLock_Gr18_s40_c800;
            this.btnEditLock._OperationMode = PopupDialogLib.PCommonControls.PButton.OperationMode.Toggle;
            this.btnEditLock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditLock.BackgroundImage")));
            this.btnEditLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditLock.Location = new System.Drawing.Point(1093, 17);
            this.btnEditLock.Name = "btnEditLock";
            this.btnEditLock.Size = new System.Drawing.Size(61, 54);
            this.btnEditLock.TabIndex = 30;
            this.btnEditLock.Click += new System.EventHandler(this.Event_btnEditLock_Click);
            // 
            // tabCalibration
            // 
            this.tabCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCalibration.Controls.Add(this.tlTextInputs);
            this.tabCalibration.Controls.Add(this.btnEditZone);
            this.tabCalibration.Controls.Add(this.btnApplyCalibration);
            this.tabCalibration.Controls.Add(this.btnCalibrate);
            this.tabCalibration.Controls.Add(this.lblPollingFrequencyUnits);
            this.tabCalibration.Controls.Add(this.lblCaptPollingFrequency);
            this.tabCalibration.Controls.Add(this.ucPollsPerSecond);
            this.tabCalibration.InternalPageIndex = 1;
            this.tabCalibration.Location = new System.Drawing.Point(0, 65);
            this.tabCalibration.Name = "tabCalibration";
            this.tabCalibration.Size = new System.Drawing.Size(1318, 670);
            this.tabCalibration.TabIndex = 2;
            this.tabCalibration.Text = "tabCalibration";
            this.tabCalibration.UserPaint = true;
            // 
            // tlTextInputs
            // 
            this.tlTextInputs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tlTextInputs.AutoSize = true;
            this.tlTextInputs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlTextInputs.ColumnCount = 3;
            this.tlTextInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTextInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTextInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTextInputs.Controls.Add(this.lblEntranceDelayUnits, 2, 1);
            this.tlTextInputs.Controls.Add(this.lblCaptPartWidthMultiplier, 0, 0);
            this.tlTextInputs.Controls.Add(this.lblCaptEntranceDelay, 1, 0);
            this.tlTextInputs.Controls.Add(this.txtInputEntranceDelay, 1, 1);
            this.tlTextInputs.Controls.Add(this.txtInputPartWidthMultipler, 0, 1);
            this.tlTextInputs.Location = new System.Drawing.Point(15, 584);
            this.tlTextInputs.Name = "tlTextInputs";
            this.tlTextInputs.RowCount = 2;
            this.tlTextInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlTextInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlTextInputs.Size = new System.Drawing.Size(581, 71);
            this.tlTextInputs.TabIndex = 41;
            // 
            // lblEntranceDelayUnits
            // 
            this.lblEntranceDelayUnits._AutoAdjustFontSize = false;
            this.lblEntranceDelayUnits._LineSkip_em = 0.1F;
            this.lblEntranceDelayUnits.AutoSize = true;
            this.lblEntranceDelayUnits.Location = new System.Drawing.Point(406, 40);
            this.lblEntranceDelayUnits.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.lblEntranceDelayUnits.Name = "lblEntranceDelayUnits";
            this.lblEntranceDelayUnits.Size = new System.Drawing.Size(172, 14);
            this.lblEntranceDelayUnits.TabIndex = 41;
            this.lblEntranceDelayUnits.TabStop = false;
            this.lblEntranceDelayUnits.Text = "lblEntranceDelayUnits";
            this.lblEntranceDelayUnits.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblEntranceDelayUnits.Visible = false;
            // 
            // lblCaptPartWidthMultiplier
            // 
            this.lblCaptPartWidthMultiplier._AutoAdjustFontSize = false;
            this.lblCaptPartWidthMultiplier._LineSkip_em = 0.1F;
            this.lblCaptPartWidthMultiplier.AutoSize = true;
            this.lblCaptPartWidthMultiplier.Location = new System.Drawing.Point(3, 3);
            this.lblCaptPartWidthMultiplier.Name = "lblCaptPartWidthMultiplier";
            this.lblCaptPartWidthMultiplier.Size = new System.Drawing.Size(201, 14);
            this.lblCaptPartWidthMultiplier.TabIndex = 37;
            this.lblCaptPartWidthMultiplier.TabStop = false;
            this.lblCaptPartWidthMultiplier.Text = "lblCaptPartWidthMultiplier";
            this.lblCaptPartWidthMultiplier.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCaptEntranceDelay
            // 
            this.lblCaptEntranceDelay._AutoAdjustFontSize = false;
            this.lblCaptEntranceDelay._LineSkip_em = 0.1F;
            this.lblCaptEntranceDelay.AutoSize = true;
            this.tlTextInputs.SetColumnSpan(this.lblCaptEntranceDelay, 2);
            this.lblCaptEntranceDelay.Location = new System.Drawing.Point(237, 3);
            this.lblCaptEntranceDelay.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.lblCaptEntranceDelay.Name = "lblCaptEntranceDelay";
            this.lblCaptEntranceDelay.Size = new System.Drawing.Size(170, 14);
            this.lblCaptEntranceDelay.TabIndex = 40;
            this.lblCaptEntranceDelay.TabStop = false;
            this.lblCaptEntranceDelay.Text = "lblCaptEntranceDelay";
            this.lblCaptEntranceDelay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCaptEntranceDelay.Visible = false;
            // 
            // txtInputEntranceDelay
            // 
            this.txtInputEntranceDelay._InputText = "0";
            this.txtInputEntranceDelay._Max = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.txtInputEntranceDelay._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtInputEntranceDelay._NumberStyle = Misc.GUI.BasicNumberStyle.Basic;
            this.txtInputEntranceDelay._NumberType = Misc.Text.SelectableNumberType.SignedInteger;
            this.txtInputEntranceDelay._SelectAllOnNextClick = true;
            this.txtInputEntranceDelay._ShowInfoToolTip = false;
            this.txtInputEntranceDelay.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInputEntranceDelay.Location = new System.Drawing.Point(237, 25);
            this.txtInputEntranceDelay.Margin = new System.Windows.Forms.Padding(30, 5, 4, 5);
            this.txtInputEntranceDelay.Name = "txtInputEntranceDelay";
            this.txtInputEntranceDelay.Size = new System.Drawing.Size(162, 41);
            this.txtInputEntranceDelay.TabIndex = 39;
            this.txtInputEntranceDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtInputEntranceDelay.Visible = false;
            this.txtInputEntranceDelay.EnterPressedOrLostFocus += new System.EventHandler(Event_txtInputEntranceDelay_EnterPressedOrLostFocus);
            this.txtInputEntranceDelay.Click += new System.EventHandler(Event_txtInputEntranceDelay_Click);
            // 
            // txtInputPartWidthMultipler
            // 
            this.txtInputPartWidthMultipler._InputText = "txtInput";
            this.txtInputPartWidthMultipler._Max = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtInputPartWidthMultipler._Min = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtInputPartWidthMultipler._NumberStyle = Misc.GUI.BasicNumberStyle.ScientificNotation;
            this.txtInputPartWidthMultipler._NumberType = Misc.Text.SelectableNumberType.DecimalT;
            this.txtInputPartWidthMultipler._SelectAllOnNextClick = true;
            this.txtInputPartWidthMultipler._ShowInfoToolTip = false;
            this.txtInputPartWidthMultipler.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInputPartWidthMultipler.Location = new System.Drawing.Point(4, 25);
            this.txtInputPartWidthMultipler.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtInputPartWidthMultipler.Name = "txtInputPartWidthMultipler";
            this.txtInputPartWidthMultipler.Size = new System.Drawing.Size(162, 41);
            this.txtInputPartWidthMultipler.TabIndex = 36;
            this.txtInputPartWidthMultipler.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtInputPartWidthMultipler.EnterPressedOrLostFocus += new System.EventHandler(Event_txtInputPartWidthMultipler_EnterPressedOrLostFocus);
            this.txtInputPartWidthMultipler.Click += new System.EventHandler(Event_txtInputPartWidthMultipler_Click);
            // 
            // btnEditZone
            // 
            this.btnEditZone._UnpressedText = "btnEditZone";
            this.btnEditZone.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditZone.Location = new System.Drawing.Point(17, 450);
            this.btnEditZone.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.btnEditZone.Name = "btnEditZone";
            this.btnEditZone.Padding = new System.Windows.Forms.Padding(14);
            this.btnEditZone.Size = new System.Drawing.Size(140, 47);
            this.btnEditZone.TabIndex = 38;
            this.btnEditZone.Click += new System.EventHandler(this.Event_btnEditZone_Click);
            // 
            // btnApplyCalibration
            // 
            this.btnApplyCalibration._UnpressedText = "btnApplyCalibration";
            this.btnApplyCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyCalibration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnApplyCalibration.Enabled = false;
            this.btnApplyCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyCalibration.Location = new System.Drawing.Point(1029, 540);
            this.btnApplyCalibration.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnApplyCalibration.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnApplyCalibration.Name = "btnApplyCalibration";
            this.btnApplyCalibration.Padding = new System.Windows.Forms.Padding(14);
            this.btnApplyCalibration.Size = new System.Drawing.Size(270, 47);
            this.btnApplyCalibration.TabIndex = 32;
            this.btnApplyCalibration.Click += new System.EventHandler(this.Event_btnApplyCalibration_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnCalibrate._UnpressedText = "btnCalibrate";
            this.btnCalibrate.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrate.Location = new System.Drawing.Point(1029, 603);
            this.btnCalibrate.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnCalibrate.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Padding = new System.Windows.Forms.Padding(14);
            this.btnCalibrate.Size = new System.Drawing.Size(270, 47);
            this.btnCalibrate.TabIndex = 31;
            this.btnCalibrate.ButtonPressedChanged += new System.EventHandler<PopupDialogLib.ButtonPressedChangedEventArgs>(this.Event_btnCalibrate_ButtonPressedChanged);
            // 
            // lblPollingFrequencyUnits
            // 
            this.lblPollingFrequencyUnits._AutoAdjustFontSize = false;
            this.lblPollingFrequencyUnits._LineSkip_em = 0.1F;
            this.lblPollingFrequencyUnits._ShowBorderOutline = PopupDialogLib.ShowMode.Outline;
            this.lblPollingFrequencyUnits.Location = new System.Drawing.Point(637, 529);
            this.lblPollingFrequencyUnits.Name = "lblPollingFrequencyUnits";
            this.lblPollingFrequencyUnits.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblPollingFrequencyUnits.Size = new System.Drawing.Size(51, 36);
            this.lblPollingFrequencyUnits.TabIndex = 30;
            this.lblPollingFrequencyUnits.TabStop = false;
            this.lblPollingFrequencyUnits.Text = "`Hz";
            this.lblPollingFrequencyUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPollingFrequencyUnits.Visible = false;
            // 
            // lblCaptPollingFrequency
            // 
            this.lblCaptPollingFrequency._AutoAdjustFontSize = false;
            this.lblCaptPollingFrequency._LineSkip_em = 0.1F;
            this.lblCaptPollingFrequency.AutoSize = true;
            this.lblCaptPollingFrequency.Location = new System.Drawing.Point(13, 508);
            this.lblCaptPollingFrequency.Name = "lblCaptPollingFrequency";
            this.lblCaptPollingFrequency.Size = new System.Drawing.Size(190, 14);
            this.lblCaptPollingFrequency.TabIndex = 29;
            this.lblCaptPollingFrequency.TabStop = false;
            this.lblCaptPollingFrequency.Text = "lblCaptPollingFrequency";
            this.lblCaptPollingFrequency.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCaptPollingFrequency.Visible = false;
            // 
            // ucPollsPerSecond
            // 
            this.ucPollsPerSecond._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ucPollsPerSecond._LayoutVisibility = PopupDialogLib.LayoutVisibility.Auto;
            this.ucPollsPerSecond._NumberOfDecimals = ((uint)(0u));
            this.ucPollsPerSecond._NumberStyle = Misc.GUI.BasicNumberStyle.Basic;
            this.ucPollsPerSecond._PinSliderWidth = false;
            this.ucPollsPerSecond._ShowBounds = PopupDialogLib.ShowMode.None;
            this.ucPollsPerSecond._SliderToUpDownGap = 30;
            this.ucPollsPerSecond._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ucPollsPerSecond.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucPollsPerSecond.Location = new System.Drawing.Point(13, 528);
            this.ucPollsPerSecond.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ucPollsPerSecond.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ucPollsPerSecond.Name = "ucPollsPerSecond";
            this.ucPollsPerSecond.ScaleMapping = null;
            this.ucPollsPerSecond.Size = new System.Drawing.Size(624, 47);
            this.ucPollsPerSecond.TabIndex = 0;
            this.ucPollsPerSecond.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.ucPollsPerSecond.Visible = false;
            this.ucPollsPerSecond.ValueChanged += new System.EventHandler(Event_ucPollsPerSecond_ValueChanged);
            // 
            // btnShowHideCorrSequence
            // 
            this.btnShowHideCorrSequence._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnShowHideCorrSequence._UnpressedText = "btnShowHideCorrSequence";
            this.btnShowHideCorrSequence.AutoSize = true;
            this.btnShowHideCorrSequence.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnShowHideCorrSequence.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowHideCorrSequence.Location = new System.Drawing.Point(32, 812);
            this.btnShowHideCorrSequence.MaximumSize = new System.Drawing.Size(375, 47);
            this.btnShowHideCorrSequence.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnShowHideCorrSequence.Name = "btnShowHideCorrSequence";
            this.btnShowHideCorrSequence.Padding = new System.Windows.Forms.Padding(14);
            this.btnShowHideCorrSequence.Size = new System.Drawing.Size(315, 47);
            this.btnShowHideCorrSequence.TabIndex = 38;
            this.btnShowHideCorrSequence.ButtonPressedChanged += new System.EventHandler<PopupDialogLib.ButtonPressedChangedEventArgs>(this.Event_btnShowHideCorrSequence_ButtonPressedChanged);
            // 
            // FormMultiZonePTMachineConfiguration
            // 
            this.ClientSize = new System.Drawing.Size(1387, 910);
            this.Controls.Add( this.btnShowHideCorrSequence );
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormMultiZonePTMachineConfiguration";
            this.Text = "FormMultiZonePTDiagnostics";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetTestData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneEncoder)).EndInit();
            this.panelEncoderLock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.tabTools.ResumeLayout(false);
            this.ucPanelTools.ResumeLayout(false);
            this.panelDiagnostics.ResumeLayout(false);
            this.panelDiagnostics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearDiagnostics)).EndInit();
            this.tlDataTimes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTimeResetToGet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptLastCounterReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastGetData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptLastGetData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastCounterReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCorrelation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetDiagnosticsData)).EndInit();
            this.panelDebug.ResumeLayout(false);
            this.panelDebug.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetCounters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDumpDiagnostics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearDebugLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartWidth_mm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDumpPT)).EndInit();
            this.tabMachine.ResumeLayout(false);
            this.tabMachine.PerformLayout();
            this.tlZoneSetup.ResumeLayout(false);
            this.tlZoneSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udZoneCount)).EndInit();
            this.tabCalibration.ResumeLayout(false);
            this.tabCalibration.PerformLayout();
            this.tlTextInputs.ResumeLayout(false);
            this.tlTextInputs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntranceDelayUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartWidthMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptEntranceDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditZone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPollingFrequencyUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPollingFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowHideCorrSequence)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    	private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
    	private PopupDialogLib.PTransLabelV2 lblTitle;
    	private PopupDialogLib.PTransTextButtonV2 btnSetTestData;
    	private PopupDialogLib.PTransComboBox cmbZoneEncoder;
    	private PopupDialogLib.PTransLabelV2 lblCaptZoneEncoder;
    	private PopupDialogLib.PTransPanel panelEncoderLock;
    	private PopupDialogLib.ucTransTabControl tabControl;
    	private PopupDialogLib.ucTransTabPage tabTools;
    	private PopupDialogLib.ucTransMultiPanel ucPanelTools;
    	private PopupDialogLib.PTransPanel panelDiagnostics;
    	private PopupDialogLib.PTransTextButtonV2 btnClearDiagnostics;
    	private PopupDialogLib.PTransTableLayoutPanel tlDataTimes;
    	private PopupDialogLib.PTransLabelV2 lblTimeResetToGet;
    	private PopupDialogLib.PTransLabelV2 lblCaptLastCounterReset;
    	private PopupDialogLib.PTransLabelV2 lblLastGetData;
    	private PopupDialogLib.PTransLabelV2 lblCaptLastGetData;
    	private PopupDialogLib.PTransLabelV2 lblLastCounterReset;
    	private PopupDialogLib.PTransComboBox cmbToolsMode;
    	private PopupDialogLib.PTransLabel lblDiagnostics;
    	private PopupDialogLib.PTransDataGridView dgvCorrelation;
    	private PopupDialogLib.PTransTextButtonV2 btnGetDiagnosticsData;
    	private PopupDialogLib.PTransPanel panelDebug;
    	private PopupDialogLib.PTransTextButtonV2 btnResetCounters;
    	private PopupDialogLib.PTransTextButtonV2 btnDumpDiagnostics;
    	private PopupDialogLib.PTransTextButtonV2 btnClearDebugLog;
    	private PopupDialogLib.PTransCheckBoxV2 chkEnableDebugLog;
    	private System.Windows.Forms.TextBox txtDebugLog;
    	private PopupDialogLib.PTransLabelV2 lblCaptPartWidth_mm;
    	private PopupDialogLib.ucValidatedNumberEntry txtInputPartWidthMM;
    	private PopupDialogLib.PTransTextButtonV2 btnDumpPT;
    	private PopupDialogLib.PTransLabel lblDebug;
    	private PopupDialogLib.ucTransTabPage tabMachine;
    	private PopupDialogLib.PTransTableLayoutPanel tlZoneSetup;
    	private PopupDialogLib.PTransComboBox cmbZoneType;
    	private PopupDialogLib.PTransLabelV2 lblCaptZoneType;
    	private System.Windows.Forms.TextBox txtZoneName;
    	private PopupDialogLib.PTransLabelV2 lblCaptZone;
    	private PopupDialogLib.PTransLabelV2 lblCaptZoneCount;
    	private PopupDialogLib.PCommonControls.PButton btnPinUnpin;
    	private PopupDialogLib.PTransDataGridView dgv;
    	private PopupDialogLib.PNumericUpDownV2 udZoneCount;
    	private PopupDialogLib.PCommonControls.PButton btnEditLock;
    	private PopupDialogLib.ucTransTabPage tabCalibration;
    	private PopupDialogLib.PTransTableLayoutPanel tlTextInputs;
    	private PopupDialogLib.PTransLabelV2 lblEntranceDelayUnits;
    	private PopupDialogLib.PTransLabelV2 lblCaptPartWidthMultiplier;
    	private PopupDialogLib.PTransLabelV2 lblCaptEntranceDelay;
    	private PopupDialogLib.ucValidatedNumberEntry txtInputEntranceDelay;
    	private PopupDialogLib.ucValidatedNumberEntry txtInputPartWidthMultipler;
    	private PopupDialogLib.PTransTextButtonV2 btnEditZone;
    	private PopupDialogLib.PTransTextButtonV2 btnApplyCalibration;
    	private PopupDialogLib.PTransTextButtonV2 btnCalibrate;
    	private PopupDialogLib.PTransLabelV2 lblPollingFrequencyUnits;
    	private PopupDialogLib.PTransLabelV2 lblCaptPollingFrequency;
    	private PopupDialogLib.ucHSlider ucPollsPerSecond;
    	private PopupDialogLib.PTransTextButtonV2 btnShowHideCorrSequence;
    }
}

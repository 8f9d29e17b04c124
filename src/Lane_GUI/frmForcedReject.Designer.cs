namespace Lane_GUI {
    partial class frmForcedReject {
               #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmForcedReject));
            this.cmbRejectFrequency = new PopupDialogLib.PTransComboBox();
            this.txtCount = new PopupDialogLib.ucValidatedNumberEntry();
            this.chkIntervalBetweenParts = new PopupDialogLib.PTransCheckBoxV2();
            this.txtIntervalBetweenParts = new PopupDialogLib.ucValidatedNumberEntry();
            this.groupMachineParts = new PopupDialogLib.PTransGroupBox();
            this.lblStatusMP0 = new PopupDialogLib.PTransLabelV2();
            this.tlCombinedMachineParts = new PopupDialogLib.PTransTableLayoutPanel();
            this.chkMP0 = new PopupDialogLib.PTransCheckBoxV2();
            this.tlMPControls0 = new PopupDialogLib.PTransTableLayoutPanel();
            this.btnMPCombined0 = new PopupDialogLib.PTransTextButtonV2();
            this.lblMPSet0 = new PopupDialogLib.PTransLabelV2();
            this.lblMPRange0 = new PopupDialogLib.PTransLabelV2();
            this.txtMachinePart0 = new PopupDialogLib.ucValidatedNumberEntry();
            this.groupRejectors = new PopupDialogLib.PTransGroupBox();
            this.tlRejectors = new PopupDialogLib.PTransTableLayoutPanel();
            this.rbRejector3 = new PopupDialogLib.PTransRadioButton();
            this.rbRejector0 = new PopupDialogLib.PTransRadioButton();
            this.rbRejector2 = new PopupDialogLib.PTransRadioButton();
            this.rbRejector1 = new PopupDialogLib.PTransRadioButton();
            this.lblRejector = new PopupDialogLib.PTransLabelV2();
            this.btnStartStop = new PopupDialogLib.PTransTextButtonV2();
            this.groupStatus = new PopupDialogLib.PTransGroupBox();
            this.rtbStatus = new System.Windows.Forms.RichTextBox();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblCombinedMPWarning = new PopupDialogLib.PTransLabelV2();
            this.cmbRejectMode = new PopupDialogLib.PTransComboBox();
            this.btnSelectSamplingInspections = new PopupDialogLib.PTransTextButtonV2();
            this.chkForcedRejectPartComplete = new PopupDialogLib.PTransCheckBoxV2();
            this.groupSingleMachinePart = new PopupDialogLib.PTransGroupBox();
            this.tlSingleMP = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblStatusMP = new PopupDialogLib.PTransLabelV2();
            this.btnMPSingle = new PopupDialogLib.PTransTextButtonV2();
            this.lblMPSet_Single = new PopupDialogLib.PTransLabelV2();
            this.lblMPRange = new PopupDialogLib.PTransLabelV2();
            this.cmbMachinePart = new PopupDialogLib.PTransComboBox();
            this.txtMachinePartNums = new PopupDialogLib.ucValidatedNumberEntry();
            this.lblExampleMPEntry = new PopupDialogLib.PTransLabelV2();
            this.paneltxtIntervalBetweenParts = new PopupDialogLib.PTransPanel();
            this.lblInfo = new PopupDialogLib.PTransLabelV2();
            this.lblRejectWarning = new PopupDialogLib.PTransLabelV2();
            this.lblCaptStatus = new PopupDialogLib.PTransLabelV2();
            this.tlRight = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblUnitsCount = new PopupDialogLib.PTransLabelV2();
            this.lblUnitsInterval = new PopupDialogLib.PTransLabelV2();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.chkEnableDiverter = new PopupDialogLib.PTransCheckBoxV2();
            this.lblInfoClickToEdit = new PopupDialogLib.PTransLabelV2();
            this.lblStatusError = new PopupDialogLib.PTransLabelV2();
            this.groupMachineParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusMP0)).BeginInit();
            this.tlCombinedMachineParts.SuspendLayout();
            this.tlMPControls0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMPCombined0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPSet0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPRange0)).BeginInit();
            this.groupRejectors.SuspendLayout();
            this.tlRejectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartStop)).BeginInit();
            this.groupStatus.SuspendLayout();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCombinedMPWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectSamplingInspections)).BeginInit();
            this.groupSingleMachinePart.SuspendLayout();
            this.tlSingleMP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusMP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMPSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPSet_Single)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExampleMPEntry)).BeginInit();
            this.paneltxtIntervalBetweenParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejectWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptStatus)).BeginInit();
            this.tlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnitsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnitsInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoClickToEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusError)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbRejectFrequency
            // 
            this.cmbRejectFrequency.AutoSize = true;
            this.cmbRejectFrequency.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmbRejectFrequency.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbRejectFrequency.BackgroundImage")));
            this.cmbRejectFrequency._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.RESIZE_TO_FIT;
            this.cmbRejectFrequency._BackgroundMode = PopupDialogLib.BackgroundMode.STANDARD;
            this.cmbRejectFrequency._ShowText = PopupDialogLib.ShowMode.SHOW;
            this.cmbRejectFrequency.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRejectFrequency.Location = new System.Drawing.Point(33, 65);
            this.cmbRejectFrequency.Margin = new System.Windows.Forms.Padding(33, 3, 3, 7);
            this.cmbRejectFrequency.MinimumSize = new System.Drawing.Size(368, 40);
            this.cmbRejectFrequency.Name = "cmbRejectFrequency";
            this.cmbRejectFrequency.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbRejectFrequency.SelectedIndex = -1;
            this.cmbRejectFrequency.SelectedItem = null;
            this.cmbRejectFrequency.Size = new System.Drawing.Size(368, 40);
            this.cmbRejectFrequency.TabIndex = 3;
            this.cmbRejectFrequency.Text = "cmbRejectFrequency";
            this.cmbRejectFrequency.SelectedIndexChanged += new System.EventHandler(this.Event_cmbRejectFrequency_SelectedIndexChanged);
            // 
            // txtCount
            // 
            this.txtCount._InputText = "txtInput";
            this.txtCount._Max = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtCount._Min = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtCount._NumberStyle = Misc.GUI.BasicNumberStyle.WHOLE_NUMBERS;
            this.txtCount._NumberType = Misc.Text.SelectableNumberType.POSITIVE;
            this.txtCount._SelectAllOnNextClick = true;
            this.txtCount._ShowInfoToolTip = true;
            this.txtCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCount.Location = new System.Drawing.Point(451, 69);
            this.txtCount.Margin = new System.Windows.Forms.Padding(47, 7, 70, 7);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(100, 36);
            this.txtCount.TabIndex = 5;
            this.txtCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // chkIntervalBetweenParts
            // 
            this.chkIntervalBetweenParts._AutoAdjustFontSize = false;
            this.chkIntervalBetweenParts.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIntervalBetweenParts.Location = new System.Drawing.Point(30, 127);
            this.chkIntervalBetweenParts.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.chkIntervalBetweenParts.Name = "chkIntervalBetweenParts";
            this.chkIntervalBetweenParts.Size = new System.Drawing.Size(309, 43);
            this.chkIntervalBetweenParts.TabIndex = 6;
            this.chkIntervalBetweenParts.Text = "chkIntervalBetweenParts";
            this.chkIntervalBetweenParts.CheckedChanged += new System.EventHandler(this.Event_chkIntervalBetweenParts_CheckedChanged);
            // 
            // txtIntervalBetweenParts
            // 
            this.txtIntervalBetweenParts._InputText = "txtInput";
            this.txtIntervalBetweenParts._Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtIntervalBetweenParts._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtIntervalBetweenParts._NumberStyle = Misc.GUI.BasicNumberStyle.WHOLE_NUMBERS;
            this.txtIntervalBetweenParts._NumberType = Misc.Text.SelectableNumberType.POSITIVE;
            this.txtIntervalBetweenParts._SelectAllOnNextClick = true;
            this.txtIntervalBetweenParts._ShowInfoToolTip = true;
            this.txtIntervalBetweenParts.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIntervalBetweenParts.Location = new System.Drawing.Point(40, 7);
            this.txtIntervalBetweenParts.Margin = new System.Windows.Forms.Padding(0);
            this.txtIntervalBetweenParts.Name = "txtIntervalBetweenParts";
            this.txtIntervalBetweenParts.Size = new System.Drawing.Size(100, 36);
            this.txtIntervalBetweenParts.TabIndex = 7;
            this.txtIntervalBetweenParts.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // groupMachineParts
            // 
            this.groupMachineParts.AutoSize = true;
            this.groupMachineParts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupMachineParts.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Aqua;
            this.groupMachineParts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupMachineParts.BackgroundImage")));
            this.groupMachineParts.Controls.Add(this.lblStatusMP0);
            this.groupMachineParts.Controls.Add(this.tlCombinedMachineParts);
            this.groupMachineParts.Location = new System.Drawing.Point(3, 189);
            this.groupMachineParts.Name = "groupMachineParts";
            this.tlMain.SetColumnSpan(this.groupMachineParts, 2);
            this.groupMachineParts.Size = new System.Drawing.Size(715, 165);
            this.groupMachineParts.TabIndex = 9;
            // 
            // lblStatusMP0
            // 
            this.lblStatusMP0._AutoAdjustFontSize = true;
            this.lblStatusMP0._LineSkip_em = 0.1F;
            this.lblStatusMP0._ShowText = PopupDialogLib.ShowMode.SHOW;
            this.lblStatusMP0.AutoSize = true;
            this.lblStatusMP0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusMP0.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblStatusMP0.Location = new System.Drawing.Point(17, 125);
            this.lblStatusMP0.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatusMP0.MaximumSize = new System.Drawing.Size(700, 40);
            this.lblStatusMP0.MinimumSize = new System.Drawing.Size(0, 40);
            this.lblStatusMP0.Name = "lblStatusMP0";
            this.lblStatusMP0.Size = new System.Drawing.Size(136, 40);
            this.lblStatusMP0.TabIndex = 29;
            this.lblStatusMP0.TabStop = false;
            this.lblStatusMP0.Text = "lblStatusMP0";
            this.lblStatusMP0.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tlCombinedMachineParts
            // 
            this.tlCombinedMachineParts.AutoSize = true;
            this.tlCombinedMachineParts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlCombinedMachineParts.ColumnCount = 2;
            this.tlCombinedMachineParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCombinedMachineParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCombinedMachineParts.Controls.Add(this.chkMP0, 0, 0);
            this.tlCombinedMachineParts.Controls.Add(this.tlMPControls0, 1, 0);
            this.tlCombinedMachineParts.Location = new System.Drawing.Point(12, 12);
            this.tlCombinedMachineParts.Margin = new System.Windows.Forms.Padding(12, 12, 15, 15);
            this.tlCombinedMachineParts.Name = "tlCombinedMachineParts";
            this.tlCombinedMachineParts.RowCount = 1;
            this.tlCombinedMachineParts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlCombinedMachineParts.Size = new System.Drawing.Size(688, 106);
            this.tlCombinedMachineParts.TabIndex = 14;
            // 
            // chkMP0
            // 
            this.chkMP0._AutoAdjustFontSize = false;
            this.chkMP0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMP0.Location = new System.Drawing.Point(0, 0);
            this.chkMP0.Margin = new System.Windows.Forms.Padding(0);
            this.chkMP0.MaximumSize = new System.Drawing.Size(400, 0);
            this.chkMP0.MinimumSize = new System.Drawing.Size(200, 0);
            this.chkMP0.Name = "chkMP0";
            this.chkMP0.Size = new System.Drawing.Size(200, 43);
            this.chkMP0.TabIndex = 0;
            this.chkMP0.Text = "chkMP0";
            // 
            // tlMPControls0
            // 
            this.tlMPControls0.AutoSize = true;
            this.tlMPControls0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMPControls0.ColumnCount = 2;
            this.tlMPControls0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMPControls0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMPControls0.Controls.Add(this.btnMPCombined0, 1, 1);
            this.tlMPControls0.Controls.Add(this.lblMPSet0, 0, 1);
            this.tlMPControls0.Controls.Add(this.lblMPRange0, 1, 0);
            this.tlMPControls0.Controls.Add(this.txtMachinePart0, 0, 0);
            this.tlMPControls0.Location = new System.Drawing.Point(203, 3);
            this.tlMPControls0.Name = "tlMPControls0";
            this.tlMPControls0.RowCount = 2;
            this.tlMPControls0.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMPControls0.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMPControls0.Size = new System.Drawing.Size(482, 100);
            this.tlMPControls0.TabIndex = 27;
            // 
            // btnMPCombined0
            // 
            this.btnMPCombined0._UnpressedText = "btnMPCombined0";
            this.btnMPCombined0.AutoSize = true;
            this.btnMPCombined0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnMPCombined0.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMPCombined0.Location = new System.Drawing.Point(267, 50);
            this.btnMPCombined0.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.btnMPCombined0.Name = "btnMPCombined0";
            this.btnMPCombined0.Padding = new System.Windows.Forms.Padding(14);
            this.btnMPCombined0.Size = new System.Drawing.Size(212, 47);
            this.btnMPCombined0.TabIndex = 26;
            // 
            // lblMPSet0
            // 
            this.lblMPSet0._AutoAdjustFontSize = false;
            this.lblMPSet0._LineSkip_em = 0.1F;
            this.lblMPSet0.AutoSize = true;
            this.lblMPSet0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMPSet0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMPSet0.Location = new System.Drawing.Point(8, 55);
            this.lblMPSet0.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.lblMPSet0.MinimumSize = new System.Drawing.Size(247, 36);
            this.lblMPSet0.Name = "lblMPSet0";
            this.lblMPSet0.Size = new System.Drawing.Size(247, 36);
            this.lblMPSet0.TabIndex = 30;
            this.lblMPSet0.TabStop = false;
            this.lblMPSet0.Text = "lblMPSet0";
            this.lblMPSet0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMPRange0
            // 
            this.lblMPRange0._AutoAdjustFontSize = false;
            this.lblMPRange0._LineSkip_em = 0.1F;
            this.lblMPRange0.AutoSize = true;
            this.lblMPRange0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMPRange0.Location = new System.Drawing.Point(267, 8);
            this.lblMPRange0.Margin = new System.Windows.Forms.Padding(8, 8, 3, 3);
            this.lblMPRange0.MinimumSize = new System.Drawing.Size(0, 36);
            this.lblMPRange0.Name = "lblMPRange0";
            this.lblMPRange0.Size = new System.Drawing.Size(126, 36);
            this.lblMPRange0.TabIndex = 22;
            this.lblMPRange0.TabStop = false;
            this.lblMPRange0.Text = "lblMPRange0";
            this.lblMPRange0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMachinePart0
            // 
            this.txtMachinePart0._InputText = "txtInput";
            this.txtMachinePart0._Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMachinePart0._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMachinePart0._NumberStyle = Misc.GUI.BasicNumberStyle.WHOLE_NUMBERS;
            this.txtMachinePart0._NumberType = Misc.Text.SelectableNumberType.POSITIVE;
            this.txtMachinePart0._SelectAllOnNextClick = true;
            this.txtMachinePart0._ShowInfoToolTip = true;
            this.txtMachinePart0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMachinePart0.Location = new System.Drawing.Point(8, 5);
            this.txtMachinePart0.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.txtMachinePart0.Name = "txtMachinePart0";
            this.txtMachinePart0.Size = new System.Drawing.Size(247, 36);
            this.txtMachinePart0.TabIndex = 1;
            this.txtMachinePart0.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // groupRejectors
            // 
            this.groupRejectors.AutoSize = true;
            this.groupRejectors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupRejectors.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Aqua;
            this.groupRejectors.Controls.Add(this.tlRejectors);
            this.groupRejectors.Location = new System.Drawing.Point(3, 645);
            this.groupRejectors.Name = "groupRejectors";
            this.tlMain.SetColumnSpan(this.groupRejectors, 2);
            this.groupRejectors.Size = new System.Drawing.Size(569, 112);
            this.groupRejectors.TabIndex = 8;
            this.groupRejectors.RadioButtonsUpdated += new System.EventHandler(this.Event_groupRejectors_RadioButtonsUpdated);
            // 
            // tlRejectors
            // 
            this.tlRejectors.AutoSize = true;
            this.tlRejectors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlRejectors.ColumnCount = 4;
            this.tlRejectors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRejectors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRejectors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRejectors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRejectors.Controls.Add(this.rbRejector3, 3, 1);
            this.tlRejectors.Controls.Add(this.rbRejector0, 0, 1);
            this.tlRejectors.Controls.Add(this.rbRejector2, 2, 1);
            this.tlRejectors.Controls.Add(this.rbRejector1, 1, 1);
            this.tlRejectors.Controls.Add(this.lblRejector, 0, 0);
            this.tlRejectors.Location = new System.Drawing.Point(27, 12);
            this.tlRejectors.Margin = new System.Windows.Forms.Padding(27, 12, 30, 18);
            this.tlRejectors.Name = "tlRejectors";
            this.tlRejectors.RowCount = 2;
            this.tlRejectors.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectors.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectors.Size = new System.Drawing.Size(512, 82);
            this.tlRejectors.TabIndex = 15;
            // 
            // rbRejector3
            // 
            this.rbRejector3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRejector3.Location = new System.Drawing.Point(406, 37);
            this.rbRejector3.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.rbRejector3.Name = "rbRejector3";
            this.rbRejector3.Size = new System.Drawing.Size(103, 42);
            this.rbRejector3.TabIndex = 4;
            this.rbRejector3.TabStop = true;
            this.rbRejector3.Text = "rbR3";
            this.rbRejector3.UseVisualStyleBackColor = true;
            // 
            // rbRejector0
            // 
            this.rbRejector0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRejector0.Location = new System.Drawing.Point(3, 37);
            this.rbRejector0.Name = "rbRejector0";
            this.rbRejector0.Size = new System.Drawing.Size(114, 42);
            this.rbRejector0.TabIndex = 1;
            this.rbRejector0.TabStop = true;
            this.rbRejector0.Text = "rbR0";
            this.rbRejector0.UseVisualStyleBackColor = true;
            // 
            // rbRejector2
            // 
            this.rbRejector2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRejector2.Location = new System.Drawing.Point(285, 37);
            this.rbRejector2.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.rbRejector2.Name = "rbRejector2";
            this.rbRejector2.Size = new System.Drawing.Size(98, 42);
            this.rbRejector2.TabIndex = 3;
            this.rbRejector2.TabStop = true;
            this.rbRejector2.Text = "rbR2";
            this.rbRejector2.UseVisualStyleBackColor = true;
            // 
            // rbRejector1
            // 
            this.rbRejector1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRejector1.Location = new System.Drawing.Point(140, 37);
            this.rbRejector1.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.rbRejector1.Name = "rbRejector1";
            this.rbRejector1.Size = new System.Drawing.Size(122, 42);
            this.rbRejector1.TabIndex = 2;
            this.rbRejector1.TabStop = true;
            this.rbRejector1.Text = "rbR1";
            this.rbRejector1.UseVisualStyleBackColor = true;
            // 
            // lblRejector
            // 
            this.lblRejector._AutoAdjustFontSize = false;
            this.lblRejector._LineSkip_em = 0.1F;
            this.lblRejector.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblRejector.AutoSize = true;
            this.tlRejectors.SetColumnSpan(this.lblRejector, 4);
            this.lblRejector.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRejector.Location = new System.Drawing.Point(201, 3);
            this.lblRejector.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.lblRejector.Name = "lblRejector";
            this.lblRejector.Size = new System.Drawing.Size(110, 19);
            this.lblRejector.TabIndex = 0;
            this.lblRejector.TabStop = false;
            this.lblRejector.Text = "lblRejector";
            this.lblRejector.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStartStop
            // 
            this.btnStartStop._Behavior = PopupDialogLib.ButtonBehavior.HOLD;
            this.btnStartStop._UnpressedText = "btnStartStop";
            this.btnStartStop.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnStartStop.AutoSize = true;
            this.btnStartStop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.SetColumnSpan(this.btnStartStop, 2);
            this.btnStartStop.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartStop.Location = new System.Drawing.Point(276, 898);
            this.btnStartStop.Margin = new System.Windows.Forms.Padding(3, 40, 3, 3);
            this.btnStartStop.MinimumSize = new System.Drawing.Size(200, 47);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Padding = new System.Windows.Forms.Padding(14);
            this.btnStartStop.Size = new System.Drawing.Size(200, 47);
            this.btnStartStop.TabIndex = 12;
            this.btnStartStop.ButtonPressedChanged += new System.EventHandler<PopupDialogLib.ButtonPressedChangedEventArgs>(this.Event_btnStartStop_ButtonPressedChanged);
            this.btnStartStop.Click += new System.EventHandler(this.Event_btnStartStop_Click);
            // 
            // groupStatus
            // 
            this.groupStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupStatus.AutoSize = true;
            this.groupStatus.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Aqua;
            this.groupStatus.Controls.Add(this.rtbStatus);
            this.groupStatus.Location = new System.Drawing.Point(3, 23);
            this.groupStatus.Name = "groupStatus";
            this.groupStatus.Size = new System.Drawing.Size(771, 755);
            this.groupStatus.TabIndex = 13;
            // 
            // rtbStatus
            // 
            this.rtbStatus.BackColor = System.Drawing.Color.Honeydew;
            this.rtbStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbStatus.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbStatus.Location = new System.Drawing.Point(9, 9);
            this.rtbStatus.Margin = new System.Windows.Forms.Padding(9, 9, 12, 12);
            this.rtbStatus.MinimumSize = new System.Drawing.Size(500, 734);
            this.rtbStatus.Name = "rtbStatus";
            this.rtbStatus.ReadOnly = true;
            this.rtbStatus.Size = new System.Drawing.Size(750, 734);
            this.rtbStatus.TabIndex = 0;
            this.rtbStatus.Text = "600";
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 2;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.btnStartStop, 0, 16);
            this.tlMain.Controls.Add(this.lblCombinedMPWarning, 0, 8);
            this.tlMain.Controls.Add(this.cmbRejectMode, 0, 0);
            this.tlMain.Controls.Add(this.btnSelectSamplingInspections, 1, 0);
            this.tlMain.Controls.Add(this.chkForcedRejectPartComplete, 0, 14);
            this.tlMain.Controls.Add(this.cmbRejectFrequency, 0, 2);
            this.tlMain.Controls.Add(this.groupSingleMachinePart, 0, 9);
            this.tlMain.Controls.Add(this.chkIntervalBetweenParts, 0, 4);
            this.tlMain.Controls.Add(this.groupMachineParts, 0, 8);
            this.tlMain.Controls.Add(this.groupRejectors, 0, 12);
            this.tlMain.Controls.Add(this.paneltxtIntervalBetweenParts, 1, 4);
            this.tlMain.Controls.Add(this.lblInfo, 0, 17);
            this.tlMain.Controls.Add(this.lblRejectWarning, 0, 15);
            this.tlMain.Controls.Add(this.txtCount, 1, 2);
            this.tlMain.Location = new System.Drawing.Point(27, 61);
            this.tlMain.Margin = new System.Windows.Forms.Padding(12, 12, 15, 15);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 18;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.Size = new System.Drawing.Size(752, 966);
            this.tlMain.TabIndex = 14;
            // 
            // lblCombinedMPWarning
            // 
            this.lblCombinedMPWarning._AutoAdjustFontSize = false;
            this.lblCombinedMPWarning._LineSkip_em = 0.1F;
            this.tlMain.SetColumnSpan(this.lblCombinedMPWarning, 2);
            this.lblCombinedMPWarning.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCombinedMPWarning.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblCombinedMPWarning.Location = new System.Drawing.Point(0, 611);
            this.lblCombinedMPWarning.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblCombinedMPWarning.MaximumSize = new System.Drawing.Size(700, 0);
            this.lblCombinedMPWarning.Name = "lblCombinedMPWarning";
            this.lblCombinedMPWarning.Size = new System.Drawing.Size(700, 19);
            this.lblCombinedMPWarning.TabIndex = 29;
            this.lblCombinedMPWarning.TabStop = false;
            this.lblCombinedMPWarning.Text = "lblCombinedMPWarning";
            this.lblCombinedMPWarning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cmbRejectMode
            // 
            this.cmbRejectMode.AutoSize = true;
            this.cmbRejectMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmbRejectMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbRejectMode.BackgroundImage")));
            this.cmbRejectMode._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.RESIZE_TO_FIT;
            this.cmbRejectMode._BackgroundMode = PopupDialogLib.BackgroundMode.STANDARD;
            this.cmbRejectMode._ShowText = PopupDialogLib.ShowMode.SHOW;
            this.cmbRejectMode.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRejectMode.Location = new System.Drawing.Point(33, 3);
            this.cmbRejectMode.Margin = new System.Windows.Forms.Padding(33, 3, 3, 7);
            this.cmbRejectMode.MinimumSize = new System.Drawing.Size(368, 40);
            this.cmbRejectMode.Name = "cmbRejectMode";
            this.cmbRejectMode.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbRejectMode.SelectedIndex = -1;
            this.cmbRejectMode.SelectedItem = null;
            this.cmbRejectMode.Size = new System.Drawing.Size(368, 40);
            this.cmbRejectMode.TabIndex = 25;
            this.cmbRejectMode.Text = "cmbRejectMode";
            this.cmbRejectMode.SelectedIndexChanged += new System.EventHandler(this.Event_cmbRejectMode_SelectedIndexChanged);
            // 
            // btnSelectSamplingInspections
            // 
            this.btnSelectSamplingInspections._Behavior = PopupDialogLib.ButtonBehavior.HOLD;
            this.btnSelectSamplingInspections._UnpressedText = "btnSelectSamplingInspections";
            this.btnSelectSamplingInspections.AutoSize = true;
            this.btnSelectSamplingInspections.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSelectSamplingInspections.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectSamplingInspections.Location = new System.Drawing.Point(414, 5);
            this.btnSelectSamplingInspections.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.btnSelectSamplingInspections.MinimumSize = new System.Drawing.Size(160, 47);
            this.btnSelectSamplingInspections.Name = "btnSelectSamplingInspections";
            this.btnSelectSamplingInspections.Padding = new System.Windows.Forms.Padding(14);
            this.btnSelectSamplingInspections.Size = new System.Drawing.Size(338, 47);
            this.btnSelectSamplingInspections.TabIndex = 25;
            this.btnSelectSamplingInspections.ButtonPressedChanged += new System.EventHandler<PopupDialogLib.ButtonPressedChangedEventArgs>(this.Event_btnSelectSamplingInspections_ButtonPressedChanged);
            // 
            // chkForcedRejectPartComplete
            // 
            this.chkForcedRejectPartComplete._AutoAdjustFontSize = false;
            this.tlMain.SetColumnSpan(this.chkForcedRejectPartComplete, 2);
            this.chkForcedRejectPartComplete.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkForcedRejectPartComplete.Location = new System.Drawing.Point(3, 783);
            this.chkForcedRejectPartComplete.Name = "chkForcedRejectPartComplete";
            this.chkForcedRejectPartComplete.Size = new System.Drawing.Size(367, 43);
            this.chkForcedRejectPartComplete.TabIndex = 26;
            this.chkForcedRejectPartComplete.Text = "chkForcedRejectPartComplete";
            this.chkForcedRejectPartComplete.CheckedChanged += new System.EventHandler(this.Event_chkForcedRejectPartComplete_CheckedChanged);
            // 
            // groupSingleMachinePart
            // 
            this.groupSingleMachinePart.AutoSize = true;
            this.groupSingleMachinePart.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Aqua;
            this.tlMain.SetColumnSpan(this.groupSingleMachinePart, 2);
            this.groupSingleMachinePart.Controls.Add(this.tlSingleMP);
            this.groupSingleMachinePart.Location = new System.Drawing.Point(3, 360);
            this.groupSingleMachinePart.Name = "groupSingleMachinePart";
            this.groupSingleMachinePart.Size = new System.Drawing.Size(444, 238);
            this.groupSingleMachinePart.TabIndex = 25;
            // 
            // tlSingleMP
            // 
            this.tlSingleMP.AutoSize = true;
            this.tlSingleMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSingleMP.ColumnCount = 2;
            this.tlSingleMP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSingleMP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSingleMP.Controls.Add(this.lblStatusMP, 0, 4);
            this.tlSingleMP.Controls.Add(this.btnMPSingle, 1, 2);
            this.tlSingleMP.Controls.Add(this.lblMPSet_Single, 0, 2);
            this.tlSingleMP.Controls.Add(this.lblMPRange, 1, 1);
            this.tlSingleMP.Controls.Add(this.cmbMachinePart, 0, 0);
            this.tlSingleMP.Controls.Add(this.txtMachinePartNums, 0, 1);
            this.tlSingleMP.Controls.Add(this.lblExampleMPEntry, 0, 3);
            this.tlSingleMP.Location = new System.Drawing.Point(12, 12);
            this.tlSingleMP.Margin = new System.Windows.Forms.Padding(12, 12, 15, 15);
            this.tlSingleMP.Name = "tlSingleMP";
            this.tlSingleMP.RowCount = 5;
            this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSingleMP.Size = new System.Drawing.Size(417, 211);
            this.tlSingleMP.TabIndex = 26;
            // 
            // lblStatusMP
            // 
            this.lblStatusMP._AutoAdjustFontSize = true;
            this.lblStatusMP._LineSkip_em = 0.1F;
            this.lblStatusMP._ShowText = PopupDialogLib.ShowMode.SHOW;
            this.lblStatusMP.AutoSize = true;
            this.tlSingleMP.SetColumnSpan(this.lblStatusMP, 2);
            this.lblStatusMP.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusMP.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblStatusMP.Location = new System.Drawing.Point(0, 191);
            this.lblStatusMP.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatusMP.MaximumSize = new System.Drawing.Size(700, 40);
            this.lblStatusMP.MinimumSize = new System.Drawing.Size(0, 20);
            this.lblStatusMP.Name = "lblStatusMP";
            this.lblStatusMP.Size = new System.Drawing.Size(124, 20);
            this.lblStatusMP.TabIndex = 30;
            this.lblStatusMP.TabStop = false;
            this.lblStatusMP.Text = "lblStatusMP";
            this.lblStatusMP.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnMPSingle
            // 
            this.btnMPSingle._UnpressedText = "btnMPSingle";
            this.btnMPSingle.AutoSize = true;
            this.btnMPSingle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnMPSingle.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMPSingle.Location = new System.Drawing.Point(257, 103);
            this.btnMPSingle.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.btnMPSingle.MinimumSize = new System.Drawing.Size(160, 47);
            this.btnMPSingle.Name = "btnMPSingle";
            this.btnMPSingle.Padding = new System.Windows.Forms.Padding(14);
            this.btnMPSingle.Size = new System.Drawing.Size(160, 47);
            this.btnMPSingle.TabIndex = 25;
            this.btnMPSingle.Click += new System.EventHandler(this.Event_btnMPSingle_Click);
            // 
            // lblMPSet_Single
            // 
            this.lblMPSet_Single._AutoAdjustFontSize = false;
            this.lblMPSet_Single._LineSkip_em = 0.1F;
            this.lblMPSet_Single.AutoSize = true;
            this.lblMPSet_Single.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMPSet_Single.Location = new System.Drawing.Point(0, 106);
            this.lblMPSet_Single.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblMPSet_Single.MinimumSize = new System.Drawing.Size(247, 36);
            this.lblMPSet_Single.Name = "lblMPSet_Single";
            this.lblMPSet_Single.Size = new System.Drawing.Size(247, 36);
            this.lblMPSet_Single.TabIndex = 28;
            this.lblMPSet_Single.TabStop = false;
            this.lblMPSet_Single.Text = "lblMPSet_Single";
            this.lblMPSet_Single.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMPRange
            // 
            this.lblMPRange._AutoAdjustFontSize = false;
            this.lblMPRange._LineSkip_em = 0.1F;
            this.lblMPRange.AutoSize = true;
            this.lblMPRange.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMPRange.Location = new System.Drawing.Point(257, 51);
            this.lblMPRange.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.lblMPRange.MinimumSize = new System.Drawing.Size(160, 47);
            this.lblMPRange.Name = "lblMPRange";
            this.lblMPRange.Size = new System.Drawing.Size(160, 47);
            this.lblMPRange.TabIndex = 24;
            this.lblMPRange.TabStop = false;
            this.lblMPRange.Text = "lblMPRange";
            this.lblMPRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbMachinePart
            // 
            this.cmbMachinePart._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.RESIZE_TO_FIT;
            this.cmbMachinePart._BackgroundMode = PopupDialogLib.BackgroundMode.STANDARD;
            this.cmbMachinePart._ShowText = PopupDialogLib.ShowMode.SHOW;
            this.tlSingleMP.SetColumnSpan(this.cmbMachinePart, 2);
            this.cmbMachinePart.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMachinePart.Location = new System.Drawing.Point(3, 3);
            this.cmbMachinePart.MinimumSize = new System.Drawing.Size(300, 40);
            this.cmbMachinePart.Name = "cmbMachinePart";
            this.cmbMachinePart.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbMachinePart.SelectedIndex = -1;
            this.cmbMachinePart.SelectedItem = null;
            this.cmbMachinePart.Size = new System.Drawing.Size(300, 40);
            this.cmbMachinePart.TabIndex = 0;
            this.cmbMachinePart.Text = "cmbMachinePart";
            this.cmbMachinePart.SelectedIndexChanged += new System.EventHandler(this.Event_cmbMachinePart_SelectedIndexChanged);
            // 
            // txtMachinePartNums
            // 
            this.txtMachinePartNums._InputText = "txtInput";
            this.txtMachinePartNums._Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMachinePartNums._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMachinePartNums._NumberStyle = Misc.GUI.BasicNumberStyle.COMMA_SEPARATED_WHOLE_NUMBERS;
            this.txtMachinePartNums._NumberType = Misc.Text.SelectableNumberType.POSITIVE;
            this.txtMachinePartNums._SelectAllOnNextClick = true;
            this.txtMachinePartNums._ShowInfoToolTip = true;
            this.txtMachinePartNums.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMachinePartNums.Location = new System.Drawing.Point(0, 54);
            this.txtMachinePartNums.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.txtMachinePartNums.Name = "txtMachinePartNums";
            this.txtMachinePartNums.Size = new System.Drawing.Size(247, 36);
            this.txtMachinePartNums.TabIndex = 23;
            this.txtMachinePartNums.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblExampleMPEntry
            // 
            this.lblExampleMPEntry._AutoAdjustFontSize = false;
            this.lblExampleMPEntry._LineSkip_em = 0.1F;
            this.lblExampleMPEntry._ShowText = PopupDialogLib.ShowMode.SHOW;
            this.lblExampleMPEntry.AutoSize = true;
            this.tlSingleMP.SetColumnSpan(this.lblExampleMPEntry, 2);
            this.lblExampleMPEntry.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExampleMPEntry.ForeColor = System.Drawing.Color.Gray;
            this.lblExampleMPEntry.Location = new System.Drawing.Point(0, 151);
            this.lblExampleMPEntry.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lblExampleMPEntry.MaximumSize = new System.Drawing.Size(500, 40);
            this.lblExampleMPEntry.MinimumSize = new System.Drawing.Size(0, 40);
            this.lblExampleMPEntry.Name = "lblExampleMPEntry";
            this.lblExampleMPEntry.Size = new System.Drawing.Size(181, 40);
            this.lblExampleMPEntry.TabIndex = 25;
            this.lblExampleMPEntry.TabStop = false;
            this.lblExampleMPEntry.Text = "lblExampleMPEntry";
            this.lblExampleMPEntry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // paneltxtIntervalBetweenParts
            // 
            this.paneltxtIntervalBetweenParts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paneltxtIntervalBetweenParts.Controls.Add(this.txtIntervalBetweenParts);
            this.paneltxtIntervalBetweenParts.Location = new System.Drawing.Point(409, 124);
            this.paneltxtIntervalBetweenParts.Margin = new System.Windows.Forms.Padding(5, 0, 70, 0);
            this.paneltxtIntervalBetweenParts.Name = "paneltxtIntervalBetweenParts";
            this.paneltxtIntervalBetweenParts.Size = new System.Drawing.Size(140, 50);
            this.paneltxtIntervalBetweenParts.TabIndex = 23;
            // 
            // lblInfo
            // 
            this.lblInfo._AutoAdjustFontSize = false;
            this.lblInfo._LineSkip_em = 0.1F;
            this.lblInfo.AutoSize = true;
            this.tlMain.SetColumnSpan(this.lblInfo, 2);
            this.lblInfo.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblInfo.Location = new System.Drawing.Point(0, 951);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblInfo.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(64, 15);
            this.lblInfo.TabIndex = 25;
            this.lblInfo.TabStop = false;
            this.lblInfo.Text = "lblInfo";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblRejectWarning
            // 
            this.lblRejectWarning._AutoAdjustFontSize = false;
            this.lblRejectWarning._LineSkip_em = 0.1F;
            this.lblRejectWarning.AutoSize = true;
            this.tlMain.SetColumnSpan(this.lblRejectWarning, 2);
            this.lblRejectWarning.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRejectWarning.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblRejectWarning.Location = new System.Drawing.Point(0, 839);
            this.lblRejectWarning.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblRejectWarning.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblRejectWarning.Name = "lblRejectWarning";
            this.lblRejectWarning.Size = new System.Drawing.Size(173, 19);
            this.lblRejectWarning.TabIndex = 27;
            this.lblRejectWarning.TabStop = false;
            this.lblRejectWarning.Text = "lblRejectWarning";
            this.lblRejectWarning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCaptStatus
            // 
            this.lblCaptStatus._AutoAdjustFontSize = false;
            this.lblCaptStatus._LineSkip_em = 0.1F;
            this.lblCaptStatus.AutoSize = true;
            this.lblCaptStatus.Location = new System.Drawing.Point(3, 3);
            this.lblCaptStatus.Name = "lblCaptStatus";
            this.lblCaptStatus.Size = new System.Drawing.Size(105, 14);
            this.lblCaptStatus.TabIndex = 15;
            this.lblCaptStatus.TabStop = false;
            this.lblCaptStatus.Text = "lblCaptStatus";
            this.lblCaptStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlRight
            // 
            this.tlRight.AutoSize = true;
            this.tlRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlRight.ColumnCount = 1;
            this.tlRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRight.Controls.Add(this.lblCaptStatus, 0, 0);
            this.tlRight.Controls.Add(this.groupStatus, 0, 1);
            this.tlRight.Location = new System.Drawing.Point(915, 64);
            this.tlRight.Name = "tlRight";
            this.tlRight.RowCount = 3;
            this.tlRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRight.Size = new System.Drawing.Size(777, 781);
            this.tlRight.TabIndex = 22;
            // 
            // lblUnitsCount
            // 
            this.lblUnitsCount._AutoAdjustFontSize = false;
            this.lblUnitsCount._LineSkip_em = 0.1F;
            this.lblUnitsCount.AutoSize = true;
            this.lblUnitsCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitsCount.Location = new System.Drawing.Point(849, 869);
            this.lblUnitsCount.Margin = new System.Windows.Forms.Padding(3, 17, 3, 3);
            this.lblUnitsCount.Name = "lblUnitsCount";
            this.lblUnitsCount.Size = new System.Drawing.Size(137, 15);
            this.lblUnitsCount.TabIndex = 23;
            this.lblUnitsCount.TabStop = false;
            this.lblUnitsCount.Text = "lblUnitsCount";
            this.lblUnitsCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUnitsCount.Visible = false;
            // 
            // lblUnitsInterval
            // 
            this.lblUnitsInterval._AutoAdjustFontSize = false;
            this.lblUnitsInterval._LineSkip_em = 0.1F;
            this.lblUnitsInterval.AutoSize = true;
            this.lblUnitsInterval.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitsInterval.Location = new System.Drawing.Point(849, 904);
            this.lblUnitsInterval.Margin = new System.Windows.Forms.Padding(3, 17, 3, 3);
            this.lblUnitsInterval.Name = "lblUnitsInterval";
            this.lblUnitsInterval.Size = new System.Drawing.Size(152, 15);
            this.lblUnitsInterval.TabIndex = 24;
            this.lblUnitsInterval.TabStop = false;
            this.lblUnitsInterval.Text = "lblUnitsInterval";
            this.lblUnitsInterval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUnitsInterval.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1473, 36);
            this.lblTitle.TabIndex = 25;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(1391, 1073);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 20, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons._ButtonGap = 8;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.OK_Cancel;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK;
            this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex = 26;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // chkEnableDiverter
            // 
            this.chkEnableDiverter._AutoAdjustFontSize = false;
            this.chkEnableDiverter.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableDiverter.Location = new System.Drawing.Point(24, 1073);
            this.chkEnableDiverter.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.chkEnableDiverter.Name = "chkEnableDiverter";
            this.chkEnableDiverter.Size = new System.Drawing.Size(244, 43);
            this.chkEnableDiverter.TabIndex = 0;
            this.chkEnableDiverter.Text = "chkEnableDiverter";
            this.chkEnableDiverter.CheckedChanged += new System.EventHandler(this.Event_chkEnableDiverter_CheckedChanged);
            // 
            // lblInfoClickToEdit
            // 
            this.lblInfoClickToEdit._AutoAdjustFontSize = true;
            this.lblInfoClickToEdit._LineSkip_em = 0.1F;
            this.lblInfoClickToEdit._ShowBorderOutline = PopupDialogLib.ShowMode.SHOW;
            this.lblInfoClickToEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoClickToEdit.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoClickToEdit.Location = new System.Drawing.Point(24, 1123);
            this.lblInfoClickToEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.lblInfoClickToEdit.Name = "lblInfoClickToEdit";
            this.lblInfoClickToEdit.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblInfoClickToEdit.Size = new System.Drawing.Size(801, 38);
            this.lblInfoClickToEdit.TabIndex = 47;
            this.lblInfoClickToEdit.TabStop = false;
            this.lblInfoClickToEdit.Text = "lblInfoClickToEdit";
            this.lblInfoClickToEdit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblStatusError
            // 
            this.lblStatusError._AutoAdjustFontSize = true;
            this.lblStatusError._LineSkip_em = 0.1F;
            this.lblStatusError._ShowBorderOutline = PopupDialogLib.ShowMode.SHOW;
            this.lblStatusError._ShowText = PopupDialogLib.ShowMode.SHOW;
            this.lblStatusError._UseEqualVerticalSpacing = true;
            this.lblStatusError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusError.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusError.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblStatusError.Location = new System.Drawing.Point(831, 1073);
            this.lblStatusError.Name = "lblStatusError";
            this.lblStatusError.Size = new System.Drawing.Size(555, 88);
            this.lblStatusError.TabIndex = 48;
            this.lblStatusError.TabStop = false;
            this.lblStatusError.Text = "lblStatusError";
            this.lblStatusError.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // frmForcedReject
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1497, 1176);
            this.Controls.Add(this.lblStatusError);
            this.Controls.Add(this.lblInfoClickToEdit);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUnitsInterval);
            this.Controls.Add(this.lblUnitsCount);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.tlRight);
            this.Controls.Add(this.chkEnableDiverter);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmForcedReject";
            this.Text = "`frmForcedReject";
            this.groupMachineParts.ResumeLayout(false);
            this.groupMachineParts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusMP0)).EndInit();
            this.tlCombinedMachineParts.ResumeLayout(false);
            this.tlCombinedMachineParts.PerformLayout();
            this.tlMPControls0.ResumeLayout(false);
            this.tlMPControls0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMPCombined0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPSet0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPRange0)).EndInit();
            this.groupRejectors.ResumeLayout(false);
            this.groupRejectors.PerformLayout();
            this.tlRejectors.ResumeLayout(false);
            this.tlRejectors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartStop)).EndInit();
            this.groupStatus.ResumeLayout(false);
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCombinedMPWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectSamplingInspections)).EndInit();
            this.groupSingleMachinePart.ResumeLayout(false);
            this.groupSingleMachinePart.PerformLayout();
            this.tlSingleMP.ResumeLayout(false);
            this.tlSingleMP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusMP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMPSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPSet_Single)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExampleMPEntry)).EndInit();
            this.paneltxtIntervalBetweenParts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejectWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptStatus)).EndInit();
            this.tlRight.ResumeLayout(false);
            this.tlRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnitsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnitsInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoClickToEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

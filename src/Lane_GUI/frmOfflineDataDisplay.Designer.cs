namespace Lane_GUI
{
    partial class frmOfflineDataDisplay
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOfflineDataDisplay));
            this.groupData = new PopupDialogLib.PTransGroupBox();
            this.lblDiagnosticData = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblBacklight = new PopupDialogLib.PTransLabelV2();
            this.lblBottle = new PopupDialogLib.PTransLabelV2();
            this.dataBoxBottle = new PopupDialogLib.PTransDataBoxV2();
            this.dataBoxBacklight = new PopupDialogLib.PTransDataBoxV2();
            this.cmbBacklightGainSelect = new PopupDialogLib.PTransComboBox();
            this.cmbBottleGainSelect = new PopupDialogLib.PTransComboBox();
            this.lblRatio = new PopupDialogLib.PTransLabelV2();
            this.cmbSampleRate = new PopupDialogLib.PTransComboBox();
            this.lblSampleRate = new PopupDialogLib.PTransLabelV2();
            this.tmrSnap = new System.Windows.Forms.Timer(this.components);
            this.lblSensorName = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblBacklight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBottle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSampleRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // groupData
            // 
            this.groupData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupData.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
            this.groupData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupData.BackgroundImage")));
            this.groupData.Controls.Add(this.textBox1);
            this.groupData.Controls.Add(this.lblDiagnosticData);
            this.groupData.Controls.Add(this.btnPause);
            this.groupData.Controls.Add(this.btnReset);
            this.groupData.Controls.Add(this.lblBacklight);
            this.groupData.Controls.Add(this.lblBottle);
            this.groupData.Controls.Add(this.dataBoxBottle);
            this.groupData.Controls.Add(this.dataBoxBacklight);
            this.groupData.Location = new System.Drawing.Point(28, 121);
            this.groupData.Margin = new System.Windows.Forms.Padding(28, 20, 31, 0);
            this.groupData.Name = "groupData";
            this.groupData.Size = new System.Drawing.Size(679, 398);
            this.groupData.TabIndex = 4;
            // 
            // lblDiagnosticData
            // 
            this.lblDiagnosticData.Location = new System.Drawing.Point(89, 321);
            this.lblDiagnosticData.Name = "lblDiagnosticData";
            this.lblDiagnosticData.Size = new System.Drawing.Size(441, 23);
            this.lblDiagnosticData.TabIndex = 9;
            this.lblDiagnosticData.Text = "lblDiagnosticData";
            // 
            // btnPause
            // 
            this.btnPause.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPause.Location = new System.Drawing.Point(541, 356);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 28);
            this.btnPause.TabIndex = 8;
            this.btnPause.Text = "btnPause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.Location = new System.Drawing.Point(541, 316);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 28);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblBacklight
            // 
            this.lblBacklight._AutoAdjustFontSize = true;
            this.lblBacklight._LineSkip_em = 0.1F;
            this.lblBacklight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBacklight.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBacklight.Location = new System.Drawing.Point(18, 178);
            this.lblBacklight.Name = "lblBacklight";
            this.lblBacklight.Size = new System.Drawing.Size(182, 116);
            this.lblBacklight.TabIndex = 6;
            this.lblBacklight.TabStop = false;
            this.lblBacklight.Text = "lblBacklight";
            this.lblBacklight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBottle
            // 
            this.lblBottle._AutoAdjustFontSize = true;
            this.lblBottle._LineSkip_em = 0.1F;
            this.lblBottle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBottle.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBottle.Location = new System.Drawing.Point(18, 30);
            this.lblBottle.Name = "lblBottle";
            this.lblBottle.Size = new System.Drawing.Size(182, 116);
            this.lblBottle.TabIndex = 5;
            this.lblBottle.TabStop = false;
            this.lblBottle.Text = "lblBottle";
            this.lblBottle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataBoxBottle
            // 
            this.dataBoxBottle._CornerSize_pix = 20;
            this.dataBoxBottle._IsNumber = false;
            this.dataBoxBottle._LineSkip_em = 0.1F;
            this.dataBoxBottle._NumberTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dataBoxBottle._PinTextLayout = false;
            this.dataBoxBottle._TextTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dataBoxBottle._WidestNumberString = "0";
            this.dataBoxBottle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataBoxBottle.BackColor = System.Drawing.Color.White;
            this.dataBoxBottle.Font = new System.Drawing.Font("Arial Unicode MS", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataBoxBottle.Location = new System.Drawing.Point(241, 30);
            this.dataBoxBottle.Margin = new System.Windows.Forms.Padding(5);
            this.dataBoxBottle.Name = "dataBoxBottle";
            this.dataBoxBottle.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.dataBoxBottle.Size = new System.Drawing.Size(289, 116);
            this.dataBoxBottle.TabIndex = 0;
            this.dataBoxBottle.Text = "`dataBox Bottle";
            // 
            // dataBoxBacklight
            // 
            this.dataBoxBacklight._CornerSize_pix = 20;
            this.dataBoxBacklight._IsNumber = false;
            this.dataBoxBacklight._LineSkip_em = 0.1F;
            this.dataBoxBacklight._NumberTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dataBoxBacklight._PinTextLayout = false;
            this.dataBoxBacklight._TextTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dataBoxBacklight._WidestNumberString = "0";
            this.dataBoxBacklight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataBoxBacklight.BackColor = System.Drawing.Color.White;
            this.dataBoxBacklight.Font = new System.Drawing.Font("Arial Unicode MS", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataBoxBacklight.Location = new System.Drawing.Point(241, 178);
            this.dataBoxBacklight.Margin = new System.Windows.Forms.Padding(5);
            this.dataBoxBacklight.Name = "dataBoxBacklight";
            this.dataBoxBacklight.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.dataBoxBacklight.Size = new System.Drawing.Size(289, 116);
            this.dataBoxBacklight.TabIndex = 1;
            this.dataBoxBacklight.Text = "`dataBox Backlight";
            // 
            // cmbBacklightGainSelect
            // 
            this.cmbBacklightGainSelect._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.None;
            this.cmbBacklightGainSelect._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbBacklightGainSelect._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbBacklightGainSelect.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbBacklightGainSelect.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.cmbBacklightGainSelect.Location = new System.Drawing.Point(212, 601);
            this.cmbBacklightGainSelect.Name = "cmbBacklightGainSelect";
            this.cmbBacklightGainSelect.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbBacklightGainSelect.SelectedIndex = -1;
            this.cmbBacklightGainSelect.SelectedItem = null;
            this.cmbBacklightGainSelect.Size = new System.Drawing.Size(255, 29);
            this.cmbBacklightGainSelect.TabIndex = 54;
            this.cmbBacklightGainSelect.Text = "cmbBacklightGainSelect";
            this.cmbBacklightGainSelect.Visible = false;
            this.cmbBacklightGainSelect.SelectedIndexChanged += new System.EventHandler(this.Event_cmbBacklightGainSelect_SelectedIndexChanged);
            // 
            // cmbBottleGainSelect
            // 
            this.cmbBottleGainSelect._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.None;
            this.cmbBottleGainSelect._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbBottleGainSelect._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbBottleGainSelect.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbBottleGainSelect.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.cmbBottleGainSelect.Location = new System.Drawing.Point(212, 566);
            this.cmbBottleGainSelect.Name = "cmbBottleGainSelect";
            this.cmbBottleGainSelect.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbBottleGainSelect.SelectedIndex = -1;
            this.cmbBottleGainSelect.SelectedItem = null;
            this.cmbBottleGainSelect.Size = new System.Drawing.Size(226, 29);
            this.cmbBottleGainSelect.TabIndex = 54;
            this.cmbBottleGainSelect.Text = "cmbBottleGainSelect";
            this.cmbBottleGainSelect.Visible = false;
            this.cmbBottleGainSelect.SelectedIndexChanged += new System.EventHandler(this.Event_cmbBottleGainSelect_SelectedIndexChanged);
            // 
            // lblRatio
            // 
            this.lblRatio._AutoAdjustFontSize = false;
            this.lblRatio._LineSkip_em = 0.1F;
            this.lblRatio.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRatio.AutoSize = true;
            this.lblRatio.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRatio.Location = new System.Drawing.Point(28, 566);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(72, 14);
            this.lblRatio.TabIndex = 7;
            this.lblRatio.TabStop = false;
            this.lblRatio.Text = "lblRatio";
            this.lblRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRatio.Visible = false;
            // 
            // cmbSampleRate
            // 
            this.cmbSampleRate._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.None;
            this.cmbSampleRate._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbSampleRate._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbSampleRate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbSampleRate.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.cmbSampleRate.Location = new System.Drawing.Point(212, 531);
            this.cmbSampleRate.Name = "cmbSampleRate";
            this.cmbSampleRate.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSampleRate.SelectedIndex = -1;
            this.cmbSampleRate.SelectedItem = null;
            this.cmbSampleRate.Size = new System.Drawing.Size(187, 29);
            this.cmbSampleRate.TabIndex = 54;
            this.cmbSampleRate.Text = "cmbSampleRate";
            this.cmbSampleRate.Visible = false;
            this.cmbSampleRate.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSampleRate_SelectedIndexChanged);
            // 
            // lblSampleRate
            // 
            this.lblSampleRate._AutoAdjustFontSize = false;
            this.lblSampleRate._LineSkip_em = 0.1F;
            this.lblSampleRate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSampleRate.AutoSize = true;
            this.lblSampleRate.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSampleRate.Location = new System.Drawing.Point(28, 542);
            this.lblSampleRate.Name = "lblSampleRate";
            this.lblSampleRate.Size = new System.Drawing.Size(137, 18);
            this.lblSampleRate.TabIndex = 5;
            this.lblSampleRate.TabStop = false;
            this.lblSampleRate.Text = "lblSampleRate";
            this.lblSampleRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSampleRate.Visible = false;
            // 
            // tmrSnap
            // 
            this.tmrSnap.Tick += new System.EventHandler(this.Event_tmrSnap_Tick);
            // 
            // lblSensorName
            // 
            this.lblSensorName._AutoAdjustFontSize = false;
            this.lblSensorName._LineSkip_em = 0.1F;
            this.lblSensorName._ShowBorderOutline = PopupDialogLib.ShowMode.Always;
            this.lblSensorName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSensorName.AutoSize = true;
            this.lblSensorName.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorName.Location = new System.Drawing.Point(12, 64);
            this.lblSensorName.Margin = new System.Windows.Forms.Padding(12, 8, 15, 0);
            this.lblSensorName.MaximumSize = new System.Drawing.Size(711, 46);
            this.lblSensorName.MinimumSize = new System.Drawing.Size(711, 0);
            this.lblSensorName.Name = "lblSensorName";
            this.lblSensorName.Size = new System.Drawing.Size(711, 14);
            this.lblSensorName.TabIndex = 56;
            this.lblSensorName.TabStop = false;
            this.lblSensorName.Text = "`lblSensorName";
            this.lblSensorName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK) 
            | PopupDialogLib.ControlButtons.Apply) 
            | PopupDialogLib.ControlButtons.Help) 
            | PopupDialogLib.ControlButtons.Reset) 
            | PopupDialogLib.ControlButtons.Close)));
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Cancel;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(632, 543);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 24, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex = 57;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Always;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 21);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 21, 15, 0);
            this.lblTitle.MaximumSize = new System.Drawing.Size(711, 60);
            this.lblTitle.MinimumSize = new System.Drawing.Size(711, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(711, 23);
            this.lblTitle.TabIndex = 58;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(93, 356);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(437, 24);
            this.textBox1.TabIndex = 10;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // frmOfflineDataDisplay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(735, 642);
            this.Controls.Add(this.cmbBottleGainSelect);
            this.Controls.Add(this.cmbBacklightGainSelect);
            this.Controls.Add(this.lblSampleRate);
            this.Controls.Add(this.lblRatio);
            this.Controls.Add(this.cmbSampleRate);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblSensorName);
            this.Controls.Add(this.groupData);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmOfflineDataDisplay";
            this.Text = "`frmOfflineDataDisplay";
            this.Shown += new System.EventHandler(this.Event_frmOfflineDataDisplay_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Event_frmOfflineDataDisplay_FormClosing);
            this.groupData.ResumeLayout(false);
            this.groupData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblBacklight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBottle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSampleRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PopupDialogLib.PTransGroupBox groupData;
        private PopupDialogLib.PTransDataBoxV2 dataBoxBottle;
        private PopupDialogLib.PTransDataBoxV2 dataBoxBacklight;
        private PopupDialogLib.PTransLabelV2 lblRatio;
        private PopupDialogLib.PTransLabelV2 lblBacklight;
        private PopupDialogLib.PTransLabelV2 lblBottle;
        private PopupDialogLib.PTransLabelV2 lblSampleRate;
        private PopupDialogLib.PTransComboBox cmbBacklightGainSelect;
        private PopupDialogLib.PTransComboBox cmbBottleGainSelect;
        private PopupDialogLib.PTransComboBox cmbSampleRate;
        private System.Windows.Forms.Timer tmrSnap;
        private PopupDialogLib.PTransLabelV2 lblSensorName;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private System.Windows.Forms.Label lblDiagnosticData;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.TextBox textBox1;
    }
}

namespace Lane_GUI
{
    partial class frmRejecterEnable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRejecterEnable));
            this.chkEnableRejectSensor0 = new PopupDialogLib.PTransCheckBoxV2();
            this.btnSelectAll = new PopupDialogLib.PTransTextButtonV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.lblInfo = new PopupDialogLib.PTransLabelV2();
            this.btnSelectNone = new PopupDialogLib.PTransTextButtonV2();
            this.tlCheckBoxes = new PopupDialogLib.PTransTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNone)).BeginInit();
            this.tlCheckBoxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnableRejectSensor0
            // 
            this.chkEnableRejectSensor0._AutoAdjustFontSize = false;
            this.chkEnableRejectSensor0._BoxToTextGap = 10;
            this.chkEnableRejectSensor0._CheckBoxMode = Misc.GUI.CheckBoxMode.Transparent;
            this.chkEnableRejectSensor0._CheckboxSize = 41;
            this.chkEnableRejectSensor0._CreateSuspended = Misc.GUI.SuspendedCreationMode.Readonly;
            this.chkEnableRejectSensor0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkEnableRejectSensor0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkEnableRejectSensor0._ImageCheckedDisabled = IntellispecResources.PoolIcon.Smart_large_green_enabled_checked;
            this.chkEnableRejectSensor0._ImageCheckedEnabled = IntellispecResources.PoolIcon.Smart_large_red_enabled_checked;
            this.chkEnableRejectSensor0._ImageUncheckedDisabled = IntellispecResources.PoolIcon.Smart_large_green_enabled_unchecked;
            this.chkEnableRejectSensor0._ImageUncheckedEnabled = IntellispecResources.PoolIcon.Smart_large_red_enabled_unchecked;
            this.chkEnableRejectSensor0._LineSkip_em = 0.1F;
            this.chkEnableRejectSensor0._MinFontSize_points = 8F;
            this.chkEnableRejectSensor0.AutoSize = true;
            this.chkEnableRejectSensor0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkEnableRejectSensor0.Checked = false;
            this.chkEnableRejectSensor0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableRejectSensor0.Location = new System.Drawing.Point(3, 3);
            this.chkEnableRejectSensor0.Name = "chkEnableRejectSensor0";
            this.chkEnableRejectSensor0.Padding = new System.Windows.Forms.Padding(1);
            this.chkEnableRejectSensor0.Size = new System.Drawing.Size(315, 47);
            this.chkEnableRejectSensor0.TabIndex = 3;
            this.chkEnableRejectSensor0.Text = "chkEnableRejectSensor0";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll._UnpressedText = "`btnSelectAll";
            this.btnSelectAll.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAll.Location = new System.Drawing.Point(46, 215);
            this.btnSelectAll.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnSelectAll.MinimumSize = new System.Drawing.Size(120, 47);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Padding = new System.Windows.Forms.Padding(14);
            this.btnSelectAll.Size = new System.Drawing.Size(180, 47);
            this.btnSelectAll.TabIndex = 11;
            this.btnSelectAll.Click += new System.EventHandler(this.Event_btnSelectAll_Click);
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK) 
            | PopupDialogLib.ControlButtons.Exit) 
            | PopupDialogLib.ControlButtons.Help) 
            | PopupDialogLib.ControlButtons.Print)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(233, 297);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(70, 3, 3, 3);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(164, 73);
            this.ucControlButtons.TabIndex = 12;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(3);
            this.lblTitle.Size = new System.Drawing.Size(385, 53);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo
            // 
            this.lblInfo._AutoAdjustFontSize = true;
            this.lblInfo._LineSkip_em = 0.1F;
            this.lblInfo.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(12, 148);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(385, 49);
            this.lblInfo.TabIndex = 14;
            this.lblInfo.TabStop = false;
            this.lblInfo.Text = "`lblInfo";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInfo.Visible = false;
            // 
            // btnSelectNone
            // 
            this.btnSelectNone._UnpressedText = "`btnSelectNone";
            this.btnSelectNone.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectNone.Location = new System.Drawing.Point(46, 275);
            this.btnSelectNone.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnSelectNone.MinimumSize = new System.Drawing.Size(120, 47);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Padding = new System.Windows.Forms.Padding(14);
            this.btnSelectNone.Size = new System.Drawing.Size(180, 47);
            this.btnSelectNone.TabIndex = 15;
            this.btnSelectNone.Click += new System.EventHandler(this.Event_btnSelectNone_Click);
            // 
            // tlCheckBoxes
            // 
            this.tlCheckBoxes._BackgroundMode = PopupDialogLib.BackgroundMode.ParentsHighestLevel;
            this.tlCheckBoxes._BorderColor = System.Drawing.Color.Empty;
            this.tlCheckBoxes.AutoSize = true;
            this.tlCheckBoxes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlCheckBoxes.ColumnCount = 1;
            this.tlCheckBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCheckBoxes.Controls.Add(this.chkEnableRejectSensor0, 0, 0);
            this.tlCheckBoxes.Location = new System.Drawing.Point(46, 96);
            this.tlCheckBoxes.Margin = new System.Windows.Forms.Padding(46, 50, 49, 0);
            this.tlCheckBoxes.Name = "tlCheckBoxes";
            this.tlCheckBoxes.RowCount = 1;
            this.tlCheckBoxes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlCheckBoxes.Size = new System.Drawing.Size(321, 53);
            this.tlCheckBoxes.TabIndex = 16;
            // 
            // frmRejecterEnable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(409, 382);
            this.Controls.Add(this.tlCheckBoxes);
            this.Controls.Add(this.btnSelectNone);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.btnSelectAll);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "frmRejecterEnable";
            this.Text = "`FormRejecterDisable";
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNone)).EndInit();
            this.tlCheckBoxes.ResumeLayout(false);
            this.tlCheckBoxes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PopupDialogLib.PTransCheckBoxV2 chkEnableRejectSensor0;
        private PopupDialogLib.PTransTextButtonV2 btnSelectAll;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransLabelV2 lblInfo;
        private PopupDialogLib.PTransTextButtonV2 btnSelectNone;
        private PopupDialogLib.PTransTableLayoutPanel tlCheckBoxes;
    }
}

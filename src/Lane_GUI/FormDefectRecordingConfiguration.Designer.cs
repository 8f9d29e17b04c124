namespace Lane_GUI
{
    partial class FormDefectRecordingConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransCheckBoxV2 chkEnableDefectRecording;
        private PopupDialogLib.PTransCheckBoxV2 chkEnableDefectDB;
        private PopupDialogLib.PTransLabelV2 lblDefectRecordingStatus;
        private PopupDialogLib.PTransLabelV2 lblDDFileAccessStatus;
        private PopupDialogLib.PTransLabelV2 lblDDBAccessStatus;
        private PopupDialogLib.PTransLabelV2 lblCapacity;

        private void InitializeComponent()
        {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.chkEnableDefectRecording = new PopupDialogLib.PTransCheckBoxV2();
            this.chkEnableDefectDB = new PopupDialogLib.PTransCheckBoxV2();
            this.lblDefectRecordingStatus = new PopupDialogLib.PTransLabelV2();
            this.lblDDFileAccessStatus = new PopupDialogLib.PTransLabelV2();
            this.lblDDBAccessStatus = new PopupDialogLib.PTransLabelV2();
            this.lblCapacity = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDefectRecordingStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDDFileAccessStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDDBAccessStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCapacity)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Help | PopupDialogLib.ControlButtons.Load | PopupDialogLib.ControlButtons.New | PopupDialogLib.ControlButtons.Save;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK;
            this.ucControlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(567, 416);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(747, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkEnableDefectRecording
            // 
            this.chkEnableDefectRecording._AutoAdjustFontSize = false;
            this.chkEnableDefectRecording._BoxToTextGap = 5;
            this.chkEnableDefectRecording._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkEnableDefectRecording._CheckboxSize = 41;
            this.chkEnableDefectRecording._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.chkEnableDefectRecording._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkEnableDefectRecording._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkEnableDefectRecording._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkEnableDefectRecording._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkEnableDefectRecording._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkEnableDefectRecording._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkEnableDefectRecording._LineSkip_em = 0.1F;
            this.chkEnableDefectRecording._MinFontSize_points = 8F;
            this.chkEnableDefectRecording.AutoSize = true;
            this.chkEnableDefectRecording.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkEnableDefectRecording.Checked = false;
            this.chkEnableDefectRecording.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableDefectRecording.Location = new System.Drawing.Point(65, 82);
            this.chkEnableDefectRecording.Name = "chkEnableDefectRecording";
            this.chkEnableDefectRecording.Padding = new System.Windows.Forms.Padding(1);
            this.chkEnableDefectRecording.Size = new System.Drawing.Size(330, 47);
            this.chkEnableDefectRecording.TabIndex = 23;
            this.chkEnableDefectRecording.Tag = "";
            this.chkEnableDefectRecording.Text = "chkEnableDefectRecording";
            this.chkEnableDefectRecording.CheckedChanged += new System.EventHandler(this.Event_chkEnableDefectRecording_CheckedChanged);
            // 
            // chkEnableDefectDB
            // 
            this.chkEnableDefectDB._AutoAdjustFontSize = false;
            this.chkEnableDefectDB._BoxToTextGap = 5;
            this.chkEnableDefectDB._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkEnableDefectDB._CheckboxSize = 41;
            this.chkEnableDefectDB._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.chkEnableDefectDB._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkEnableDefectDB._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkEnableDefectDB._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkEnableDefectDB._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkEnableDefectDB._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkEnableDefectDB._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkEnableDefectDB._LineSkip_em = 0.1F;
            this.chkEnableDefectDB._MinFontSize_points = 8F;
            this.chkEnableDefectDB.AutoSize = true;
            this.chkEnableDefectDB.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkEnableDefectDB.Checked = false;
            this.chkEnableDefectDB.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableDefectDB.Location = new System.Drawing.Point(65, 273);
            this.chkEnableDefectDB.Name = "chkEnableDefectDB";
            this.chkEnableDefectDB.Padding = new System.Windows.Forms.Padding(1);
            this.chkEnableDefectDB.Size = new System.Drawing.Size(260, 47);
            this.chkEnableDefectDB.TabIndex = 24;
            this.chkEnableDefectDB.Tag = "";
            this.chkEnableDefectDB.Text = "chkEnableDefectDB";
            this.chkEnableDefectDB.CheckedChanged += new System.EventHandler(this.Event_chkEnableDefectDB_CheckedChanged);
            // 
            // lblDefectRecordingStatus
            // 
            this.lblDefectRecordingStatus._AutoAdjustFontSize = false;
            this.lblDefectRecordingStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblDefectRecordingStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblDefectRecordingStatus._LineSkip_em = 0.1F;
            this.lblDefectRecordingStatus._MinFontSize_points = 8F;
            this.lblDefectRecordingStatus._PinTextLayout = false;
            this.lblDefectRecordingStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblDefectRecordingStatus._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblDefectRecordingStatus._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblDefectRecordingStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblDefectRecordingStatus._UseEqualVerticalSpacing = false;
            this.lblDefectRecordingStatus.AutoSize = true;
            this.lblDefectRecordingStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblDefectRecordingStatus.Location = new System.Drawing.Point(65, 135);
            this.lblDefectRecordingStatus.Name = "lblDefectRecordingStatus";
            this.lblDefectRecordingStatus.Size = new System.Drawing.Size(257, 19);
            this.lblDefectRecordingStatus.TabIndex = 27;
            this.lblDefectRecordingStatus.TabStop = false;
            this.lblDefectRecordingStatus.Text = "lblDefectRecordingStatus";
            this.lblDefectRecordingStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblDDFileAccessStatus
            // 
            this.lblDDFileAccessStatus._AutoAdjustFontSize = false;
            this.lblDDFileAccessStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblDDFileAccessStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblDDFileAccessStatus._LineSkip_em = 0.1F;
            this.lblDDFileAccessStatus._MinFontSize_points = 8F;
            this.lblDDFileAccessStatus._PinTextLayout = false;
            this.lblDDFileAccessStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblDDFileAccessStatus._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblDDFileAccessStatus._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblDDFileAccessStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblDDFileAccessStatus._UseEqualVerticalSpacing = false;
            this.lblDDFileAccessStatus.AutoSize = true;
            this.lblDDFileAccessStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblDDFileAccessStatus.Location = new System.Drawing.Point(65, 157);
            this.lblDDFileAccessStatus.MaximumSize = new System.Drawing.Size(700, 0);
            this.lblDDFileAccessStatus.Name = "lblDDFileAccessStatus";
            this.lblDDFileAccessStatus.Size = new System.Drawing.Size(231, 15);
            this.lblDDFileAccessStatus.TabIndex = 28;
            this.lblDDFileAccessStatus.TabStop = false;
            this.lblDDFileAccessStatus.Text = "lblDDFileAccessStatus";
            this.lblDDFileAccessStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblDDBAccessStatus
            // 
            this.lblDDBAccessStatus._AutoAdjustFontSize = false;
            this.lblDDBAccessStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblDDBAccessStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblDDBAccessStatus._LineSkip_em = 0.1F;
            this.lblDDBAccessStatus._MinFontSize_points = 8F;
            this.lblDDBAccessStatus._PinTextLayout = false;
            this.lblDDBAccessStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblDDBAccessStatus._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblDDBAccessStatus._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblDDBAccessStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblDDBAccessStatus._UseEqualVerticalSpacing = false;
            this.lblDDBAccessStatus.AutoSize = true;
            this.lblDDBAccessStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblDDBAccessStatus.Location = new System.Drawing.Point(65, 326);
            this.lblDDBAccessStatus.MaximumSize = new System.Drawing.Size(700, 0);
            this.lblDDBAccessStatus.Name = "lblDDBAccessStatus";
            this.lblDDBAccessStatus.Size = new System.Drawing.Size(209, 15);
            this.lblDDBAccessStatus.TabIndex = 29;
            this.lblDDBAccessStatus.TabStop = false;
            this.lblDDBAccessStatus.Text = "lblDDBAccessStatus";
            this.lblDDBAccessStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCapacity
            // 
            this.lblCapacity._AutoAdjustFontSize = false;
            this.lblCapacity._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCapacity._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCapacity._LineSkip_em = 0.2F;
            this.lblCapacity._MinFontSize_points = 8F;
            this.lblCapacity._PinTextLayout = false;
            this.lblCapacity._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblCapacity._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblCapacity._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblCapacity._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCapacity._UseEqualVerticalSpacing = true;
            this.lblCapacity.AutoSize = true;
            this.lblCapacity.ForeColor = System.Drawing.Color.Blue;
            this.lblCapacity.Location = new System.Drawing.Point(65, 178);
            this.lblCapacity.Name = "lblCapacity";
            this.lblCapacity.Size = new System.Drawing.Size(113, 22);
            this.lblCapacity.TabIndex = 30;
            this.lblCapacity.TabStop = false;
            this.lblCapacity.Text = "lblCapacity";
            this.lblCapacity.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // FormDefectRecordingConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(771, 514);
            this.Controls.Add(this.lblCapacity);
            this.Controls.Add(this.lblDDBAccessStatus);
            this.Controls.Add(this.lblDDFileAccessStatus);
            this.Controls.Add(this.lblDefectRecordingStatus);
            this.Controls.Add(this.chkEnableDefectDB);
            this.Controls.Add(this.chkEnableDefectRecording);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormDefectRecordingConfiguration";
            this.Text = "FormDefectRecordingConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDefectRecordingStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDDFileAccessStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDDBAccessStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCapacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

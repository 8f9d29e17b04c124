namespace Lane_GUI
{
    partial class frmRemotePartProgramSwitching
    {
        private System.ComponentModel.IContainer components = null;
        private PopupDialogLib.PTransComboBox cmbPartProgramOne;
        private PopupDialogLib.PTransComboBox cmbPartProgramTwo;
        private PopupDialogLib.PTransLabelV2 lblCaptPP1;
        private PopupDialogLib.PTransLabelV2 lblCaptPP2;
        private PopupDialogLib.PTransLabelV2 lblStatus;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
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
            this.cmbPartProgramOne = new PopupDialogLib.PTransComboBox();
            this.cmbPartProgramTwo = new PopupDialogLib.PTransComboBox();
            this.lblCaptPP1 = new PopupDialogLib.PTransLabelV2();
            this.lblCaptPP2 = new PopupDialogLib.PTransLabelV2();
            this.lblStatus = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbPartProgramOne
            // 
            this.cmbPartProgramOne._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.UseFixedSize;
            this.cmbPartProgramOne._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.cmbPartProgramOne._ShowText = PopupDialogLib.ShowMode.ShowTextAndBorder;
            this.cmbPartProgramOne.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.cmbPartProgramOne.Location = new System.Drawing.Point(90, 146);
            this.cmbPartProgramOne.MinimumSize = new System.Drawing.Size(612, 48);
            this.cmbPartProgramOne.Name = "cmbPartProgramOne";
            this.cmbPartProgramOne.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbPartProgramOne.SelectedIndex = -1;
            this.cmbPartProgramOne.SelectedItem = null;
            this.cmbPartProgramOne.Size = new System.Drawing.Size(612, 48);
            this.cmbPartProgramOne.TabIndex = 7;
            this.cmbPartProgramOne.Text = "cmbPartProgramOne";
            this.cmbPartProgramOne.SelectedIndexChanged += new System.EventHandler(this.Event_cmbPartProgramOne_SelectedIndexChanged);
            // 
            // cmbPartProgramTwo
            // 
            this.cmbPartProgramTwo._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.UseFixedSize;
            this.cmbPartProgramTwo._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.cmbPartProgramTwo._ShowText = PopupDialogLib.ShowMode.ShowTextAndBorder;
            this.cmbPartProgramTwo.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.cmbPartProgramTwo.Location = new System.Drawing.Point(90, 260);
            this.cmbPartProgramTwo.MinimumSize = new System.Drawing.Size(612, 48);
            this.cmbPartProgramTwo.Name = "cmbPartProgramTwo";
            this.cmbPartProgramTwo.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbPartProgramTwo.SelectedIndex = -1;
            this.cmbPartProgramTwo.SelectedItem = null;
            this.cmbPartProgramTwo.Size = new System.Drawing.Size(612, 48);
            this.cmbPartProgramTwo.TabIndex = 7;
            this.cmbPartProgramTwo.Text = "cmbPartProgramTwo";
            this.cmbPartProgramTwo.SelectedIndexChanged += new System.EventHandler(this.Event_cmbPartProgramTwo_SelectedIndexChanged);
            // 
            // lblCaptPP1
            // 
            this.lblCaptPP1._AutoAdjustFontSize = true;
            this.lblCaptPP1._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.lblCaptPP1._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptPP1._LineSkip_em = 0.1F;
            this.lblCaptPP1._MinFontSize_points = 8F;
            this.lblCaptPP1._PinTextLayout = false;
            this.lblCaptPP1._ShowBorderOutline = PopupDialogLib.ShowMode.ShowTextAndBorder;
            this.lblCaptPP1._ShowText = PopupDialogLib.ShowMode.ShowTextAndOutline;
            this.lblCaptPP1._ShowTextOutline = PopupDialogLib.ShowMode.ShowIfTextShowing;
            this.lblCaptPP1._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptPP1._UseEqualVerticalSpacing = false;
            this.lblCaptPP1.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblCaptPP1.Location = new System.Drawing.Point(90, 103);
            this.lblCaptPP1.Name = "lblCaptPP1";
            this.lblCaptPP1.Size = new System.Drawing.Size(666, 33);
            this.lblCaptPP1.TabIndex = 8;
            this.lblCaptPP1.TabStop = false;
            this.lblCaptPP1.Text = "lblCaptPP1";
            this.lblCaptPP1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptPP2
            // 
            this.lblCaptPP2._AutoAdjustFontSize = true;
            this.lblCaptPP2._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.lblCaptPP2._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptPP2._LineSkip_em = 0.1F;
            this.lblCaptPP2._MinFontSize_points = 8F;
            this.lblCaptPP2._PinTextLayout = false;
            this.lblCaptPP2._ShowBorderOutline = PopupDialogLib.ShowMode.ShowTextAndBorder;
            this.lblCaptPP2._ShowText = PopupDialogLib.ShowMode.ShowTextAndOutline;
            this.lblCaptPP2._ShowTextOutline = PopupDialogLib.ShowMode.ShowIfTextShowing;
            this.lblCaptPP2._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptPP2._UseEqualVerticalSpacing = false;
            this.lblCaptPP2.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblCaptPP2.Location = new System.Drawing.Point(90, 215);
            this.lblCaptPP2.Name = "lblCaptPP2";
            this.lblCaptPP2.Size = new System.Drawing.Size(666, 33);
            this.lblCaptPP2.TabIndex = 9;
            this.lblCaptPP2.TabStop = false;
            this.lblCaptPP2.Text = "lblCaptPP2";
            this.lblCaptPP2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatus
            // 
            this.lblStatus._AutoAdjustFontSize = false;
            this.lblStatus._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.lblStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblStatus._LineSkip_em = 0.1F;
            this.lblStatus._MinFontSize_points = 8F;
            this.lblStatus._PinTextLayout = false;
            this.lblStatus._ShowBorderOutline = PopupDialogLib.ShowMode.ShowTextAndBorder;
            this.lblStatus._ShowText = PopupDialogLib.ShowMode.ShowTextAndOutline;
            this.lblStatus._ShowTextOutline = PopupDialogLib.ShowMode.ShowIfTextShowing;
            this.lblStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblStatus._UseEqualVerticalSpacing = false;
            this.lblStatus.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(41, 332);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(715, 73);
            this.lblStatus.TabIndex = 11;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "lblStatus";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(((PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel) 
            | PopupDialogLib.ControlButtons.Undo)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(490, 410);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(294, 88);
            this.ucControlButtons.TabIndex = 12;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.ShowIfTextShowing;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.ShowTextAndOutline;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.ShowIfTextShowing;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(772, 50);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmRemotePartProgramSwitching
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(796, 510);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblCaptPP1);
            this.Controls.Add(this.cmbPartProgramOne);
            this.Controls.Add(this.cmbPartProgramTwo);
            this.Controls.Add(this.lblCaptPP2);
            this.Controls.Add(this.lblStatus);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.Name = "frmRemotePartProgramSwitching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "`frmPartProgramSwitching";
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

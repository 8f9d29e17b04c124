namespace Lane_GUI
{
    partial class frmMissedPacketsException
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #region Windows Form Designer generated code

        private PopupDialogLib.PTransLabelV2 lblCaption;
        private PopupDialogLib.PNumericUpDownV2 numExceptionThreshold;
        private PopupDialogLib.PTransTableLayoutPanel tlMain;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransComboBox cmbMode;
        private PopupDialogLib.PTransLabelV2 lblEffective;
        private PopupDialogLib.PTransLabelV2 lblPartProgram;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCaption = new PopupDialogLib.PTransLabelV2();
            this.numExceptionThreshold = new PopupDialogLib.PNumericUpDownV2();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblPartProgram = new PopupDialogLib.PTransLabelV2();
            this.cmbMode = new PopupDialogLib.PTransComboBox();
            this.lblEffective = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExceptionThreshold)).BeginInit();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartProgram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEffective)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption._AutoAdjustFontSize = false;
            this.lblCaption._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.lblCaption._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaption._LineSkip_em = 0.1F;
            this.lblCaption._MinFontSize_points = 8F;
            this.lblCaption._PinTextLayout = false;
            this.lblCaption._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblCaption._ShowText = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblCaption._ShowTextOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblCaption._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaption._UseEqualVerticalSpacing = false;
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(3, 66);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(95, 18);
            this.lblCaption.TabIndex = 3;
            this.lblCaption.TabStop = false;
            this.lblCaption.Text = "lblCaption";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numExceptionThreshold
            // 
            this.numExceptionThreshold._AllowKeypad = true;
            this.numExceptionThreshold._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.ObeyMinAndMax;
            this.numExceptionThreshold._DesignShowValidatedNumberEntry = false;
            this.numExceptionThreshold._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numExceptionThreshold._NumberOfDecimals = ((uint)(0u));
            this.numExceptionThreshold._NumberStyle = Misc.GUI.BasicNumberStyle.Plain;
            this.numExceptionThreshold._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numExceptionThreshold.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numExceptionThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numExceptionThreshold.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numExceptionThreshold.Location = new System.Drawing.Point(0, 88);
            this.numExceptionThreshold.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.numExceptionThreshold.MaxValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numExceptionThreshold.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numExceptionThreshold.Name = "numExceptionThreshold";
            this.numExceptionThreshold.Size = new System.Drawing.Size(135, 49);
            this.numExceptionThreshold.TabIndex = 4;
            this.numExceptionThreshold.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numExceptionThreshold.ValueChanged += new System.EventHandler(this.Event_numExceptionThreshold_ValueChanged);
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.tlMain._ShowBorder = PopupDialogLib.ShowMode.AlwaysHide;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 1;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.lblPartProgram, 0, 4);
            this.tlMain.Controls.Add(this.cmbMode, 0, 0);
            this.tlMain.Controls.Add(this.numExceptionThreshold, 0, 2);
            this.tlMain.Controls.Add(this.lblCaption, 0, 1);
            this.tlMain.Controls.Add(this.lblEffective, 0, 3);
            this.tlMain.Location = new System.Drawing.Point(46, 63);
            this.tlMain.Margin = new System.Windows.Forms.Padding(64, 10, 66, 70);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 5;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(243, 237);
            this.tlMain.TabIndex = 6;
            // 
            // lblPartProgram
            // 
            this.lblPartProgram._AutoAdjustFontSize = false;
            this.lblPartProgram._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.lblPartProgram._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblPartProgram._LineSkip_em = 0.1F;
            this.lblPartProgram._MinFontSize_points = 8F;
            this.lblPartProgram._PinTextLayout = false;
            this.lblPartProgram._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblPartProgram._ShowText = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblPartProgram._ShowTextOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblPartProgram._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblPartProgram._UseEqualVerticalSpacing = false;
            this.lblPartProgram.AutoSize = true;
            this.lblPartProgram.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPartProgram.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblPartProgram.Location = new System.Drawing.Point(75, 216);
            this.lblPartProgram.Margin = new System.Windows.Forms.Padding(75, 3, 3, 3);
            this.lblPartProgram.Name = "lblPartProgram";
            this.lblPartProgram.Size = new System.Drawing.Size(140, 18);
            this.lblPartProgram.TabIndex = 11;
            this.lblPartProgram.TabStop = false;
            this.lblPartProgram.Text = "lblPartProgram";
            this.lblPartProgram.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cmbMode
            // 
            this.cmbMode._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.AutoSizeWidthForSelectedValue;
            this.cmbMode._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.cmbMode._ShowText = PopupDialogLib.ShowMode.ShowOnDesigner;
            this.cmbMode.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMode.Location = new System.Drawing.Point(3, 3);
            this.cmbMode.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbMode.SelectedIndex = -1;
            this.cmbMode.SelectedItem = null;
            this.cmbMode.Size = new System.Drawing.Size(150, 45);
            this.cmbMode.TabIndex = 9;
            this.cmbMode.Text = "cmbMode";
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.Event_cmbMode_SelectedIndexChanged);
            // 
            // lblEffective
            // 
            this.lblEffective._AutoAdjustFontSize = false;
            this.lblEffective._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.lblEffective._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblEffective._LineSkip_em = 0.1F;
            this.lblEffective._MinFontSize_points = 8F;
            this.lblEffective._PinTextLayout = false;
            this.lblEffective._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblEffective._ShowText = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblEffective._ShowTextOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblEffective._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblEffective._UseEqualVerticalSpacing = false;
            this.lblEffective.AutoSize = true;
            this.lblEffective.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffective.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblEffective.Location = new System.Drawing.Point(75, 187);
            this.lblEffective.Margin = new System.Windows.Forms.Padding(75, 50, 3, 3);
            this.lblEffective.Name = "lblEffective";
            this.lblEffective.Size = new System.Drawing.Size(165, 23);
            this.lblEffective.TabIndex = 10;
            this.lblEffective.TabStop = false;
            this.lblEffective.Text = "lblEffective";
            this.lblEffective.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Default_OK_Cancel;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK_Cancel;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(224, 353);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 7;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.AlwaysHide;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(406, 38);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmMissedPacketsException
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(430, 453);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.tlMain);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmMissedPacketsException";
            this.Text = "`frmMissedPacketsException";
            ((System.ComponentModel.ISupportInitialize)(this.lblCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExceptionThreshold)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartProgram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEffective)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
	}
}

namespace PopupDialogLib
{
    partial class FormEditYear
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.lblYear = new PTransLabelV2();
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.udYear = new PNumericUpDownV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udYear)).BeginInit();
            this.SuspendLayout();
            // 
            // lblYear
            // 
            this.lblYear._AutoAdjustFontSize = false;
            this.lblYear._BackgroundMode = BackgroundMode.Transparent;
            this.lblYear._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblYear._LineSkip_em = 0.1F;
            this.lblYear._MinFontSize_points = 8F;
            this.lblYear._PinTextLayout = false;
            this.lblYear._ShowBorderOutline = ShowMode.DontShow;
            this.lblYear._ShowText = ShowMode.DesignerAndRuntime;
            this.lblYear._ShowTextOutline = ShowMode.DontShow;
            this.lblYear._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblYear._UseEqualVerticalSpacing = false;
            this.lblYear.Location = new System.Drawing.Point(12, 8);
            this.lblYear.Name = "lblYear";
            this.lblYear.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblYear.Size = new System.Drawing.Size(315, 50);
            this.lblYear.TabIndex = 2;
            this.lblYear.TabStop = false;
            this.lblYear.Text = "lblYear";
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = BackgroundMode.Transparent;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 80;
            this.ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelpWorld;
            this.ucControlButtons._ShowButtons = ControlButtons.OKCancel;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(148, 58);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(184, 83);
            this.ucControlButtons.TabIndex = 1;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // udYear
            // 
            this.udYear._AllowKeypad = true;
            this.udYear._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
            this.udYear._DesignShowValidatedNumberEntry = false;
            this.udYear._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udYear._NumberOfDecimals = ((uint)(0u));
            this.udYear._NumberStyle = Misc.GUI.BasicNumberStyle.UnsignedInteger;
            this.udYear._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udYear.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udYear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udYear.Font = new System.Drawing.Font("Arial Unicode MS", 26F, System.Drawing.FontStyle.Bold);
            this.udYear.Location = new System.Drawing.Point(18, 72);
            this.udYear.Margin = new System.Windows.Forms.Padding(0);
            this.udYear.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.udYear.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.udYear.Name = "udYear";
            this.udYear.Size = new System.Drawing.Size(112, 53);
            this.udYear.TabIndex = 0;
            this.udYear.Value = new decimal(new int[] {
            2013,
            0,
            0,
            0});
            this.udYear.ValueChanged += new System.EventHandler(this.Event_udYear_ValueChanged);
            // 
            // FormEditYear
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.SeaGreen;
            this.ClientSize = new System.Drawing.Size(339, 149);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.udYear);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 26F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormEditYear";
            ((System.ComponentModel.ISupportInitialize)(this.lblYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PTransLabelV2 lblYear;
        private ucTransControlButtonStrip ucControlButtons;
        private PNumericUpDownV2 udYear;
    }
}

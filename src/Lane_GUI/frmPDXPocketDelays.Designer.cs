namespace Lane_GUI
{
    partial class frmPDXPocketDelays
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
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.dgv = new PopupDialogLib.PTransDataGridView();
            this.chkUseCorrections = new PopupDialogLib.PTransCheckBoxV2();
            this.ucTTDisplaySelected = new PopupDialogLib.ucTableText();
            this.lblCaptCorrection = new PopupDialogLib.PTransLabelV2();
            this.sliderCorrection = new PopupDialogLib.ucHSlider();
            this.btnApplyToAll = new PopupDialogLib.PTransTextButtonV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptCorrection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyToAll)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(626, 766);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(70, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(14, 0, 14, 0);
            this.lblTitle.Size = new System.Drawing.Size(806, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgv
            // 
            this.dgv._HighlighColumnHeaders = false;
            this.dgv._ShowTestData = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(69, 154);
            this.dgv.Margin = new System.Windows.Forms.Padding(69, 58, 72, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowTemplate.Height = 38;
            this.dgv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv.Size = new System.Drawing.Size(703, 396);
            this.dgv.TabIndex = 5;
            this.dgv.ColumnGroupSelectionChanged += new System.EventHandler(this.Event_dgv_ColumnGroupSelectionChanged);
            this.dgv.CellTextNeeded += new System.EventHandler<PopupDialogLib.PTransDataGridView.CellTextRequestArgs>(this.Event_dgv_CellTextNeeded);
            this.dgv.SelectionChanged += new System.EventHandler(this.Event_dgv_SelectionChanged);
            // 
            // chkUseCorrections
            // 
            this.chkUseCorrections._AutoAdjustFontSize = false;
            this.chkUseCorrections.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseCorrections.Location = new System.Drawing.Point(55, 73);
            this.chkUseCorrections.Margin = new System.Windows.Forms.Padding(55, 21, 58, 0);
            this.chkUseCorrections.Name = "chkUseCorrections";
            this.chkUseCorrections.Size = new System.Drawing.Size(204, 43);
            this.chkUseCorrections.TabIndex = 6;
            this.chkUseCorrections.Text = "chkUseCorrections";
            this.chkUseCorrections.CheckedChanged += new System.EventHandler(this.Event_chkUseCorrections_CheckedChanged);
            // 
            // ucTTDisplaySelected
            // 
            this.ucTTDisplaySelected._CreateSuspended = Misc.GUI.SuspendedCreationMode.None;
            this.ucTTDisplaySelected._ShowBorder = PopupDialogLib.ShowMode.Show;
            this.ucTTDisplaySelected._ShowTestText = PopupDialogLib.ShowMode.Hide;
            this.ucTTDisplaySelected.AutoSize = true;
            this.ucTTDisplaySelected.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucTTDisplaySelected.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTTDisplaySelected.Location = new System.Drawing.Point(69, 580);
            this.ucTTDisplaySelected.Margin = new System.Windows.Forms.Padding(69, 30, 30, 0);
            this.ucTTDisplaySelected.MinimumSize = new System.Drawing.Size(100, 80);
            this.ucTTDisplaySelected.Name = "ucTTDisplaySelected";
            this.ucTTDisplaySelected.Size = new System.Drawing.Size(100, 80);
            this.ucTTDisplaySelected.TabIndex = 7;
            this.ucTTDisplaySelected.NavigationLinkClicked += new System.EventHandler<PopupDialogLib.NavigationLinkEventArgs>(this.Event_ucTTDisplaySelected_NavigationLinkClicked);
            // 
            // lblCaptCorrection
            // 
            this.lblCaptCorrection._AutoAdjustFontSize = false;
            this.lblCaptCorrection._LineSkip_em = 0.1F;
            this.lblCaptCorrection.AutoSize = true;
            this.lblCaptCorrection.Location = new System.Drawing.Point(69, 681);
            this.lblCaptCorrection.Margin = new System.Windows.Forms.Padding(69, 33, 3, 0);
            this.lblCaptCorrection.Name = "lblCaptCorrection";
            this.lblCaptCorrection.Size = new System.Drawing.Size(177, 19);
            this.lblCaptCorrection.TabIndex = 10;
            this.lblCaptCorrection.TabStop = false;
            this.lblCaptCorrection.Text = "lblCaptCorrection";
            this.lblCaptCorrection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sliderCorrection
            // 
            this.sliderCorrection._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.sliderCorrection._LayoutVisibility = PopupDialogLib.LayoutVisibility.Visible;
            this.sliderCorrection._NumberOfDecimals = ((uint)(0u));
            this.sliderCorrection._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
            this.sliderCorrection._PinSliderWidth = true;
            this.sliderCorrection._ShowBounds = PopupDialogLib.ShowMode.Hide;
            this.sliderCorrection._SliderToUpDownGap = 63;
            this.sliderCorrection._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderCorrection.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderCorrection.Location = new System.Drawing.Point(69, 720);
            this.sliderCorrection.Margin = new System.Windows.Forms.Padding(69, 6, 0, 0);
            this.sliderCorrection.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderCorrection.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.sliderCorrection.Name = "sliderCorrection";
            this.sliderCorrection.Size = new System.Drawing.Size(514, 54);
            this.sliderCorrection.TabIndex = 11;
            this.sliderCorrection.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderCorrection.ValueChanged += new System.EventHandler(this.Event_sliderCorrection_ValueChanged);
            // 
            // btnApplyToAll
            // 
            this.btnApplyToAll._UnpressedText = "btnApplyToAll";
            this.btnApplyToAll.AutoSize = true;
            this.btnApplyToAll.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnApplyToAll.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyToAll.Location = new System.Drawing.Point(411, 779);
            this.btnApplyToAll.Margin = new System.Windows.Forms.Padding(0, 5, 0, 38);
            this.btnApplyToAll.MaximumSize = new System.Drawing.Size(700, 47);
            this.btnApplyToAll.MinimumSize = new System.Drawing.Size(73, 47);
            this.btnApplyToAll.Name = "btnApplyToAll";
            this.btnApplyToAll.Padding = new System.Windows.Forms.Padding(14);
            this.btnApplyToAll.Size = new System.Drawing.Size(172, 47);
            this.btnApplyToAll.TabIndex = 12;
            this.btnApplyToAll.Click += new System.EventHandler(this.Event_btnApplyToAll_Click);
            // 
            // frmPDXPocketDelays
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(830, 864);
            this.Controls.Add(this.btnApplyToAll);
            this.Controls.Add(this.sliderCorrection);
            this.Controls.Add(this.lblCaptCorrection);
            this.Controls.Add(this.ucTTDisplaySelected);
            this.Controls.Add(this.chkUseCorrections);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmPDXPocketDelays";
            this.Text = "frmPDXPocketDelays";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptCorrection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyToAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransDataGridView dgv;
        private PopupDialogLib.PTransCheckBoxV2 chkUseCorrections;
        private PopupDialogLib.ucTableText ucTTDisplaySelected;
        private PopupDialogLib.PTransLabelV2 lblCaptCorrection;
        private PopupDialogLib.ucHSlider sliderCorrection;
        private PopupDialogLib.PTransTextButtonV2 btnApplyToAll;
    }
}

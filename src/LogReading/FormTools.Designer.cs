namespace LogReading {
    partial class FormTools {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent() {
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.btnLoadFrom = new PopupDialogLib.PTransTextButtonV2();
			this.btnLoad = new PopupDialogLib.PTransTextButtonV2();
			this.cmbLoadAmount = new PopupDialogLib.PTransComboBox();
			this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnLoadFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnLoad)).BeginInit();
			this.tlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.2F;
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 9);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.lblTitle.MinimumSize = new System.Drawing.Size(369, 45);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
			this.lblTitle.Size = new System.Drawing.Size(369, 45);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "`lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 70;
			this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Help | PopupDialogLib.ControlButtons.Back | PopupDialogLib.ControlButtons.NoChange;
			this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK;
			this.ucControlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
			this.ucControlButtons.Location = new System.Drawing.Point(302, 243);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(20, 3, 8, 8);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(79, 73);
			this.ucControlButtons.TabIndex = 1;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// btnLoadFrom
			// 
			this.btnLoadFrom._UnpressedText = "`btnLoadFrom";
			this.btnLoadFrom.AutoSize = true;
			this.btnLoadFrom.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLoadFrom.Location = new System.Drawing.Point(3, 144);
			this.btnLoadFrom.Margin = new System.Windows.Forms.Padding(3, 30, 3, 0);
			this.btnLoadFrom.MaximumSize = new System.Drawing.Size(600, 0);
			this.btnLoadFrom.MinimumSize = new System.Drawing.Size(150, 43);
			this.btnLoadFrom.Name = "btnLoadFrom";
			this.btnLoadFrom.Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
			this.btnLoadFrom.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.btnLoadFrom.Size = new System.Drawing.Size(174, 43);
			this.btnLoadFrom.TabIndex = 3;
			this.btnLoadFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLoadFrom.Click += new System.EventHandler(this.Event_btnLoadFrom_Click);
			// 
			// btnLoad
			// 
			this.btnLoad._UnpressedText = "`btnLoad";
			this.btnLoad.AutoSize = true;
			this.btnLoad.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLoad.Location = new System.Drawing.Point(3, 71);
			this.btnLoad.Margin = new System.Windows.Forms.Padding(3, 25, 3, 0);
			this.btnLoad.MaximumSize = new System.Drawing.Size(600, 0);
			this.btnLoad.MinimumSize = new System.Drawing.Size(150, 43);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
			this.btnLoad.Size = new System.Drawing.Size(150, 43);
			this.btnLoad.TabIndex = 4;
			this.btnLoad.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLoad.Click += new System.EventHandler(this.Event_btnLoad_Click);
			// 
			// cmbLoadAmount
			// 
			this.cmbLoadAmount._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.RigidPanelSize;
			this.cmbLoadAmount._BackgroundMode = PopupDialogLib.BackgroundMode.WhiteOpaque;
			this.cmbLoadAmount._ShowText = PopupDialogLib.ShowMode.HighlightBackground;
			this.cmbLoadAmount.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbLoadAmount.Location = new System.Drawing.Point(3, 3);
			this.cmbLoadAmount.Name = "cmbLoadAmount";
			this.cmbLoadAmount.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbLoadAmount.SelectedIndex = -1;
			this.cmbLoadAmount.SelectedItem = null;
			this.cmbLoadAmount.Size = new System.Drawing.Size(189, 40);
			this.cmbLoadAmount.TabIndex = 5;
			// 
			// tlMain
			// 
			this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.WhiteOpaque;
			this.tlMain._BorderColor = System.Drawing.Color.Empty;
			this.tlMain.AutoSize = true;
			this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlMain.ColumnCount = 1;
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.Controls.Add(this.cmbLoadAmount, 0, 0);
			this.tlMain.Controls.Add(this.btnLoadFrom, 0, 2);
			this.tlMain.Controls.Add(this.btnLoad, 0, 1);
			this.tlMain.Location = new System.Drawing.Point(40, 72);
			this.tlMain.Margin = new System.Windows.Forms.Padding(40, 15, 43, 67);
			this.tlMain.Name = "tlMain";
			this.tlMain.RowCount = 3;
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.Size = new System.Drawing.Size(195, 187);
			this.tlMain.TabIndex = 6;
			// 
			// FormTools
			// 
			this._SmallBorder = true;
			this.ClientSize = new System.Drawing.Size(390, 326);
			this.Controls.Add(this.tlMain);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MinimumSize = new System.Drawing.Size(390, 326);
			this.Name = "FormTools";
			this.Text = "`FormTools";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnLoadFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnLoad)).EndInit();
			this.tlMain.ResumeLayout(false);
			this.tlMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransTextButtonV2 btnLoadFrom;
        private PopupDialogLib.PTransTextButtonV2 btnLoad;
        private PopupDialogLib.PTransComboBox cmbLoadAmount;
		private PopupDialogLib.PTransTableLayoutPanel tlMain;
    }
}

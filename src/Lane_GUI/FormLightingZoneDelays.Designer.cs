namespace Lane_GUI
{
    partial class FormLightingZoneDelays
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLightingZoneDelays));
            this.lblCaptUnits = new PopupDialogLib.PTransLabel();
            this.keypadControl1 = new PopupDialogLib.KeypadControl();
            this.ucValidatedNumberEntry0 = new PopupDialogLib.ucValidatedNumberEntry();
            this.lblZoneIndex0 = new PopupDialogLib.PTransLabel();
            this.tlDelays = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblCaptZone = new PopupDialogLib.PTransLabel();
            this.lblInfo = new PopupDialogLib.PTransLabel();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            this.tlDelays.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
            this.buttonOK.Location = new System.Drawing.Point(666, 523);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.Location = new System.Drawing.Point(766, 523);
            // 
            // buttonUndo
            // 
            this.buttonUndo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUndo.BackgroundImage")));
            this.buttonUndo.Location = new System.Drawing.Point(566, 523);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(866, 40);
            // 
            // lblCaptUnits
            // 
            this.lblCaptUnits._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
            this.lblCaptUnits.AutoSize = true;
            this.lblCaptUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptUnits.Location = new System.Drawing.Point(168, 3);
            this.lblCaptUnits.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.lblCaptUnits.Name = "lblCaptUnits";
            this.lblCaptUnits.Size = new System.Drawing.Size(137, 28);
            this.lblCaptUnits.TabIndex = 4;
            this.lblCaptUnits.Text = "lblCaptUnits";
            // 
            // keypadControl1
            // 
            this.keypadControl1._BackColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.keypadControl1._ClearKeyIsCancel = false;
            this.keypadControl1._NumberStyle = Misc.GUI.BasicNumberStyle.Normal;
            this.keypadControl1._OffsetX = 14;
            this.keypadControl1._OffsetY = 33;
            this.keypadControl1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.keypadControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keypadControl1.BackgroundImage")));
            this.keypadControl1.ClearSelected = false;
            this.keypadControl1.Location = new System.Drawing.Point(507, 116);
            this.keypadControl1.Name = "keypadControl1";
            this.keypadControl1.Size = new System.Drawing.Size(324, 350);
            this.keypadControl1.TabIndex = 51;
            this.keypadControl1.TargetControl = null;
            // 
            // ucValidatedNumberEntry0
            // 
            this.ucValidatedNumberEntry0._InputText = "0";
            this.ucValidatedNumberEntry0._Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ucValidatedNumberEntry0._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ucValidatedNumberEntry0._NumberStyle = Misc.GUI.BasicNumberStyle.Normal;
            this.ucValidatedNumberEntry0._NumberType = Misc.Text.SelectableNumberType.Int;
            this.ucValidatedNumberEntry0._SelectAllOnNextClick = true;
            this.ucValidatedNumberEntry0._ShowInfoToolTip = false;
            this.ucValidatedNumberEntry0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucValidatedNumberEntry0.Location = new System.Drawing.Point(175, 51);
            this.ucValidatedNumberEntry0.Margin = new System.Windows.Forms.Padding(10, 0, 0, 4);
            this.ucValidatedNumberEntry0.Name = "ucValidatedNumberEntry0";
            this.ucValidatedNumberEntry0.Size = new System.Drawing.Size(113, 36);
            this.ucValidatedNumberEntry0.TabIndex = 53;
            this.ucValidatedNumberEntry0.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblZoneIndex0
            // 
            this.lblZoneIndex0._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
            this.lblZoneIndex0.AutoSize = true;
            this.lblZoneIndex0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoneIndex0.Location = new System.Drawing.Point(3, 54);
            this.lblZoneIndex0.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.lblZoneIndex0.Name = "lblZoneIndex0";
            this.lblZoneIndex0.Size = new System.Drawing.Size(159, 28);
            this.lblZoneIndex0.TabIndex = 54;
            this.lblZoneIndex0.Text = "lblZoneIndex0";
            // 
            // tlDelays
            // 
            this.tlDelays._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
            this.tlDelays._BorderColor = System.Drawing.Color.Empty;
            this.tlDelays.AutoSize = true;
            this.tlDelays.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlDelays.ColumnCount = 2;
            this.tlDelays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDelays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDelays.Controls.Add(this.lblCaptZone, 0, 0);
            this.tlDelays.Controls.Add(this.lblZoneIndex0, 0, 1);
            this.tlDelays.Controls.Add(this.ucValidatedNumberEntry0, 1, 1);
            this.tlDelays.Controls.Add(this.lblCaptUnits, 1, 0);
            this.tlDelays.Location = new System.Drawing.Point(63, 124);
            this.tlDelays.Name = "tlDelays";
            this.tlDelays.RowCount = 2;
            this.tlDelays.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDelays.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDelays.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlDelays.Size = new System.Drawing.Size(308, 91);
            this.tlDelays.TabIndex = 52;
            // 
            // lblCaptZone
            // 
            this.lblCaptZone._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
            this.lblCaptZone.AutoSize = true;
            this.lblCaptZone.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptZone.Location = new System.Drawing.Point(3, 3);
            this.lblCaptZone.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.lblCaptZone.Name = "lblCaptZone";
            this.lblCaptZone.Size = new System.Drawing.Size(137, 28);
            this.lblCaptZone.TabIndex = 55;
            this.lblCaptZone.Text = "lblCaptZone";
            // 
            // lblInfo
            // 
            this.lblInfo._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.Red;
            this.lblInfo.Location = new System.Drawing.Point(67, 489);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(59, 21);
            this.lblInfo.TabIndex = 53;
            this.lblInfo.Text = "lblInfo";
            this.lblInfo.Visible = false;
            // 
            // FormLightingZoneDelays
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(866, 623);
            this.Controls.Add(this.keypadControl1);
            this.Controls.Add(this.tlDelays);
            this.Controls.Add(this.lblInfo);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormLightingZoneDelays";
            this.Text = "`FormLightingZoneDelays";
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.tlDelays, 0);
            this.Controls.SetChildIndex(this.keypadControl1, 0);
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            this.tlDelays.ResumeLayout(false);
            this.tlDelays.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PopupDialogLib.PTransLabel lblCaptUnits;
        private PopupDialogLib.KeypadControl keypadControl1;
        private PopupDialogLib.ucValidatedNumberEntry ucValidatedNumberEntry0;
        private PopupDialogLib.PTransLabel lblZoneIndex0;
        private PopupDialogLib.PTransTableLayoutPanel tlDelays;
        private PopupDialogLib.PTransLabel lblCaptZone;
        private PopupDialogLib.PTransLabel lblInfo;

    }
}

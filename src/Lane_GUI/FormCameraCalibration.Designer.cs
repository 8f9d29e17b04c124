namespace Lane_GUI
{
    partial class FormCameraCalibration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCameraCalibration));
            this.lblCalibrationUnits = new PopupDialogLib.PTransLabelV2();
            this.lblScale = new PopupDialogLib.PTransLabelV2();
            this.btnResetScale = new PopupDialogLib.PTransTextButtonV2();
            this.lblScaleValue = new PopupDialogLib.PTransLabelV2();
            this.cmbCalibrationUnits = new PopupDialogLib.PTransComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCalibrationUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScaleValue)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(483, 325);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(583, 325);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(383, 325);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(683, 40);
            // 
            // lblCalibrationUnits
            // 
            this.lblCalibrationUnits._AutoAdjustFontSize = false;
            this.lblCalibrationUnits._LineSkip_em = 0.1F;
            this.lblCalibrationUnits.AutoSize = true;
            this.lblCalibrationUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationUnits.Location = new System.Drawing.Point(70, 77);
            this.lblCalibrationUnits.Name = "lblCalibrationUnits";
            this.lblCalibrationUnits.Size = new System.Drawing.Size(177, 15);
            this.lblCalibrationUnits.TabIndex = 14;
            this.lblCalibrationUnits.TabStop = false;
            this.lblCalibrationUnits.Text = "`Calibration Units";
            this.lblCalibrationUnits.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblScale
            // 
            this.lblScale._AutoAdjustFontSize = false;
            this.lblScale._LineSkip_em = 0.1F;
            this.lblScale.AutoSize = true;
            this.lblScale.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScale.Location = new System.Drawing.Point(69, 165);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(183, 15);
            this.lblScale.TabIndex = 16;
            this.lblScale.TabStop = false;
            this.lblScale.Text = "`Calibration Scale";
            this.lblScale.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnResetScale
            // 
            this.btnResetScale._UnpressedText = "`Reset Scale";
            this.btnResetScale.AutoSize = true;
            this.btnResetScale.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetScale.Location = new System.Drawing.Point(23, 347);
            this.btnResetScale.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnResetScale.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnResetScale.Name = "btnResetScale";
            this.btnResetScale.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
            this.btnResetScale.Size = new System.Drawing.Size(227, 47);
            this.btnResetScale.TabIndex = 23;
            this.btnResetScale.Click += new System.EventHandler(this.Event_btnResetScale_Click);
            // 
            // lblScaleValue
            // 
            this.lblScaleValue._AutoAdjustFontSize = false;
            this.lblScaleValue._LineSkip_em = 0.1F;
            this.lblScaleValue.AutoSize = true;
            this.lblScaleValue.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleValue.Location = new System.Drawing.Point(70, 193);
            this.lblScaleValue.Name = "lblScaleValue";
            this.lblScaleValue.Size = new System.Drawing.Size(67, 15);
            this.lblScaleValue.TabIndex = 24;
            this.lblScaleValue.TabStop = false;
            this.lblScaleValue.Text = "`Scale";
            this.lblScaleValue.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cmbCalibrationUnits
            // 
            this.cmbCalibrationUnits._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.GrowOnly;
            this.cmbCalibrationUnits._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
            this.cmbCalibrationUnits._ShowText = PopupDialogLib.ShowMode.Always;
            this.cmbCalibrationUnits.AutoSize = true;
            this.cmbCalibrationUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbCalibrationUnits.BackgroundImage")));
            this.cmbCalibrationUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCalibrationUnits.Location = new System.Drawing.Point(75, 108);
            this.cmbCalibrationUnits.Name = "cmbCalibrationUnits";
            this.cmbCalibrationUnits.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbCalibrationUnits.SelectedIndex = -1;
            this.cmbCalibrationUnits.SelectedItem = null;
            this.cmbCalibrationUnits.Size = new System.Drawing.Size(273, 40);
            this.cmbCalibrationUnits.TabIndex = 25;
            this.cmbCalibrationUnits.Text = "cmbCalibrationUnits";
            this.cmbCalibrationUnits.SelectedIndexChanged += new System.EventHandler(this.Event_cmbCalibrationUnits_SelectedIndexChanged);
            // 
            // FormCameraCalibration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(683, 425);
            this.Controls.Add(this.cmbCalibrationUnits);
            this.Controls.Add(this.lblScaleValue);
            this.Controls.Add(this.btnResetScale);
            this.Controls.Add(this.lblScale);
            this.Controls.Add(this.lblCalibrationUnits);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormCameraCalibration";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.Text = "`FormCameraCalibration";
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.lblCalibrationUnits, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.lblScale, 0);
            this.Controls.SetChildIndex(this.btnResetScale, 0);
            this.Controls.SetChildIndex(this.lblScaleValue, 0);
            this.Controls.SetChildIndex(this.cmbCalibrationUnits, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCalibrationUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScaleValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PopupDialogLib.PTransLabelV2 lblCalibrationUnits;
        private PopupDialogLib.PTransLabelV2 lblScale;
        private PopupDialogLib.PTransTextButtonV2 btnResetScale;
        private PopupDialogLib.PTransLabelV2 lblScaleValue;
        private PopupDialogLib.PTransComboBox cmbCalibrationUnits;
    }
}

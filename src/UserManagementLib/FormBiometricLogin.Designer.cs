namespace UserManagementLib
{
    partial class FormBiometricLogin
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.picFingerPrint = new System.Windows.Forms.PictureBox();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.panelBorder = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picFingerPrint)).BeginInit();
            this.panelBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // picFingerPrint
            // 
            this.picFingerPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picFingerPrint.Location = new System.Drawing.Point(15, 15);
            this.picFingerPrint.Name = "picFingerPrint";
            this.picFingerPrint.Size = new System.Drawing.Size(400, 400);
            this.picFingerPrint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFingerPrint.TabIndex = 3;
            this.picFingerPrint.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = true;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Blended;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Off;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.Auto;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Off;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(446, 38);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBorder
            // 
            this.panelBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBorder.BackColor = System.Drawing.Color.DodgerBlue;
            this.panelBorder.Controls.Add(this.picFingerPrint);
            this.panelBorder.Location = new System.Drawing.Point(20, 58);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Padding = new System.Windows.Forms.Padding(15);
            this.panelBorder.Size = new System.Drawing.Size(430, 430);
            this.panelBorder.TabIndex = 5;
            // 
            // FormBiometricLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(470, 509);
            this.Controls.Add(this.panelBorder);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBiometricLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "`FormBiometricLogin";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picFingerPrint)).EndInit();
            this.panelBorder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.PictureBox FingerImage { get { return picFingerPrint; } }

        public System.Drawing.Color BorderColor
        {
            get
            {
                return panelBorder.BackColor;
            }

            set
            {
                panelBorder.BackColor = value;
            }
        }

        #endregion

        private System.Windows.Forms.PictureBox picFingerPrint;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private System.Windows.Forms.Panel panelBorder;
    }
}

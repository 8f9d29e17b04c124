namespace PopupDialogLib
{
    partial class FormStatusMessage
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
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.lblStatus = new PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 75;
            this.ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelpWorld;
            this.ucControlButtons._ShowButtons = ControlButtons.OK;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(273, 9);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 9, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(84, 78);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblStatus
            // 
            this.lblStatus._AutoAdjustFontSize = false;
            this.lblStatus._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblStatus._LineSkip_em = 0.1F;
            this.lblStatus._MinFontSize_points = 8F;
            this.lblStatus._PinTextLayout = false;
            this.lblStatus._ShowBorderOutline = ShowMode.DontShow;
            this.lblStatus._ShowText = ShowMode.DesignerAndRuntime;
            this.lblStatus._ShowTextOutline = ShowMode.DontShow;
            this.lblStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblStatus._UseEqualVerticalSpacing = false;
            this.lblStatus.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(12, 12, 15, 15);
            this.lblStatus.MaximumSize = new System.Drawing.Size(0, 73);
            this.lblStatus.MinimumSize = new System.Drawing.Size(50, 73);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(258, 73);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "lblStatus";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormStatusMessage
            // 
            this._SmallBorder = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(367, 97);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormStatusMessage";
            this.Text = "FormStatusMessage";
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblStatus;
    }
}

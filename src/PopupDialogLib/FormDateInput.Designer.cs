namespace PopupDialogLib
{
    partial class FormDateInput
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
            this.lblTitle = new PTransLabelV2();
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.ucDateInput = new PopupDialogLib.ucDateInput();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = ShowMode.DontShow;
            this.lblTitle._ShowText = ShowMode.DesignerAndRuntime;
            this.lblTitle._ShowTextOutline = ShowMode.DontShow;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(7, 6);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(444, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = BackgroundMode.Transparent;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelp;
            this.ucControlButtons._ShowButtons = ControlButtons.OKCancel;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(289, 312);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(2);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(164, 73);
            this.ucControlButtons.TabIndex = 1;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // ucDateInput
            // 
            this.ucDateInput._EditedDate = new System.DateTime(2010, 10, 1, 0, 0, 0, 0);
            this.ucDateInput._LongFormat = true;
            this.ucDateInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ucDateInput.AutoSize = true;
            this.ucDateInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucDateInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ucDateInput.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucDateInput.Location = new System.Drawing.Point(14, 117);
            this.ucDateInput.Margin = new System.Windows.Forms.Padding(2);
            this.ucDateInput.Name = "ucDateInput";
            this.ucDateInput.Size = new System.Drawing.Size(430, 188);
            this.ucDateInput.TabIndex = 2;
            // 
            // FormDateInput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(459, 391);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.ucDateInput);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FormDateInput";
            this._SmallBorder = true;
            this.Text = "`FormDateInput";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PTransLabelV2 lblTitle;
        private ucTransControlButtonStrip ucControlButtons;
        private ucDateInput ucDateInput;

    }
}

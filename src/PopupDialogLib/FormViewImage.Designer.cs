using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
    public partial class FormViewImage
    {
        /// <summary>
        /// Disposes resources used by the control.
        /// </summary>
        /// <param name="disposing">
        /// true if the control is being <see cref="Dispose()">disposed</see>, false if the control is being <see cref="System.Object.Finalize()">finalized</see>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support. Modify the properties of
        /// any child controls using the form designer or manually in
        /// InitializeComponent. Do not modify it using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.picImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            ucControlButtons._BackgroundMode = BackgroundMode.UseParentImage;
            ucControlButtons._ButtonGap = 10;
            ucControlButtons._ButtonSize = 85;
            ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelpWorld;
            ucControlButtons._ShowButtons = ControlButtons.OK;
            ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(685, 487);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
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
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(765, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picImage
            // 
            this.picImage.Location = new System.Drawing.Point(34, 68);
            this.picImage.Margin = new System.Windows.Forms.Padding(34, 5, 3, 37);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(640, 480);
            this.picImage.TabIndex = 5;
            this.picImage.TabStop = false;
            // 
            // FormViewImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(789, 585);
            this.Controls.Add(this.picImage);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormViewImage";
            this.Text = "FormViewImage";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ucTransControlButtonStrip ucControlButtons;

        private PTransLabelV2 lblTitle;
        private System.Windows.Forms.PictureBox picImage;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}

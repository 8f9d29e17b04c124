using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Text;

namespace PopupDialogLib
{
    partial class KeypadPopup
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

        private void InitializeComponent()
        {
            this.lblTitle = new PTransLabelV2();
            this.kpdEntry = new KeypadControl();
            this.txtEnteredNumber = new ucValidatedNumberEntry();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.2F;
            this.lblTitle._ShowBorderOutline = ShowMode.DesignerOnly;
            this.lblTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Margin = new Padding(12, 9, 15, 0);
            this.lblTitle.MaximumSize = new Size(343, 0);
            this.lblTitle.MinimumSize = new Size(343, 45);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(14, 7, 14, 0);
            this.lblTitle.Size = new Size(343, 45);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // kpdEntry
            // 
            this.kpdEntry._BackColor = PTransGroupBox.BackColors.LightBlue;
            this.kpdEntry._ClearKeyIsCancel = true;
            this.kpdEntry._NumberStyle = BasicNumberStyle.FloatingPoint;
            this.kpdEntry._OffsetX = 14;
            this.kpdEntry._OffsetY = 33;
            this.kpdEntry.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.kpdEntry.BackGroundColor = PTransGroupBox.BackColors.LightBlue;
            this.kpdEntry.ClearSelected = false;
            this.kpdEntry.Location = new Point(18, 118);
            this.kpdEntry.Margin = new Padding(18, 10, 33, 22);
            this.kpdEntry.MaximumSize = new Size(316, 355);
            this.kpdEntry.MinimumSize = new Size(316, 355);
            this.kpdEntry.Name = "kpdEntry";
            this.kpdEntry.Size = new Size(316, 355);
            this.kpdEntry.TabIndex = 9;
            this.kpdEntry.TargetControl = null;
            this.kpdEntry.KeyPressed += new EventHandler<KeypadKeyEventArgs>(this.Event_keypad_KeyPressed);
            // 
            // txtEnteredNumber
            // 
            this.txtEnteredNumber._InputText = "txtInput";
            this.txtEnteredNumber._Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtEnteredNumber._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtEnteredNumber._NumberStyle = BasicNumberStyle.SignedInteger;
            this.txtEnteredNumber._NumberType = SelectableNumberType.Int32T;
            this.txtEnteredNumber._SelectAllOnNextClick = true;
            this.txtEnteredNumber._ShowInfoToolTip = true;
            this.txtEnteredNumber.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtEnteredNumber.Location = new Point(18, 72);
            this.txtEnteredNumber.Margin = new Padding(21, 18, 18, 0);
            this.txtEnteredNumber.Name = "txtEnteredNumber";
            this.txtEnteredNumber.Size = new Size(153, 36);
            this.txtEnteredNumber.TabIndex = 11;
            this.txtEnteredNumber.TextAlign = HorizontalAlignment.Right;
            // 
            // KeypadPopup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(367, 495);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtEnteredNumber);
            this.Controls.Add(this.kpdEntry);
            this.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold);
            this.Name = "KeypadPopup";
            this.Text = "KeypadPopup";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PTransLabelV2 lblTitle;
        private KeypadControl kpdEntry;
        private ucValidatedNumberEntry txtEnteredNumber;
    }
}

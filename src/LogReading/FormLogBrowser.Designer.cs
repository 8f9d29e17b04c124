using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using PopupDialogLib;

namespace LogReading
{
    partial class FormLogBrowser
    {
        private IContainer components = null;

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
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.ucFolderSelector = new PopupDialogLib.ucFolderSelector();
            this.lbFiles = new System.Windows.Forms.ListBox();
            this.lblStatus = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(433, 45);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK) 
            | PopupDialogLib.ControlButtons.Yes) 
            | PopupDialogLib.ControlButtons.No) 
            | PopupDialogLib.ControlButtons.Help)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK)));
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ucControlButtons.Location = new System.Drawing.Point(281, 155);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(164, 73);
            this.ucControlButtons.TabIndex = 1;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // ucFolderSelector
            // 
            this.ucFolderSelector._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.ucFolderSelector._SensorIndex = -1;
            this.ucFolderSelector._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucFolderSelector._UserPaint = false;
            this.ucFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.ucFolderSelector.Location = new System.Drawing.Point(18, 61);
            this.ucFolderSelector.Name = "ucFolderSelector";
            this.ucFolderSelector.Size = new System.Drawing.Size(427, 54);
            this.ucFolderSelector.TabIndex = 3;
            this.ucFolderSelector.SelectedFolderAvailableChanged += new System.Action<PopupDialogLib.ucFolderSelector>(this.Event_ucFolderSelector_SelectedFolderAvailableChanged);
            this.ucFolderSelector.SelectedFolderChanged += new System.Action<PopupDialogLib.ucFolderSelector, string>(this.Event_ucFolderSelector_SelectedFolderChanged);
            // 
            // lbFiles
            // 
            this.lbFiles.FormattingEnabled = true;
            this.lbFiles.ItemHeight = 21;
            this.lbFiles.Items.AddRange(new object[] {
            "lbFiles"});
            this.lbFiles.Location = new System.Drawing.Point(18, 133);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new System.Drawing.Size(242, 88);
            this.lbFiles.TabIndex = 4;
            this.lbFiles.SelectedIndexChanged += new System.EventHandler(this.Event_lbFiles_SelectedIndexChanged);
            // 
            // lblStatus
            // 
            this.lblStatus._AutoAdjustFontSize = false;
            this.lblStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblStatus._LineSkip_em = 0.1F;
            this.lblStatus._MinFontSize_points = 8F;
            this.lblStatus._PinTextLayout = false;
            this.lblStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblStatus._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblStatus._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblStatus._UseEqualVerticalSpacing = false;
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(23, 109);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(75, 12);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "`lblStatus";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormLogBrowser
            // 
            this._SmallBorder = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(457, 240);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lbFiles);
            this.Controls.Add(this.ucFolderSelector);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormLogBrowser";
            this.Text = "`FormLogBrowser";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.ucFolderSelector ucFolderSelector;
        private System.Windows.Forms.ListBox lbFiles;
        private PopupDialogLib.PTransLabelV2 lblStatus;
    }
}

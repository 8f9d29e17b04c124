/*
 * Edits four bit words of the lane configuration through one control per bit: the static bits of
 * the extended I/O config word, the part-present mask, and rejector masks A and B. The constructor
 * builds the controls, decides whether the tracker has eight channels, and fills the control
 * arrays whose index is the bit number. It then sets the texts, sets which controls are enabled
 * and copies the stored words into the controls. OnLoad sizes and places the form, and OnShown
 * centres it on its screen. OK copies the controls back into LaneConfiguration, may send them to
 * the tracker, saves and closes, while Cancel only closes.
 */
using LaneConfigurationLib;
using Misc.Bool;
using Misc.Exceptions;
using Misc.GUI;
using PopupDialogLib;
using Selmerix.Localization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lane_GUI
{
    /// <summary>
    /// A dialog built on PShadowForm. Its control arrays are shared state that every display, data
    /// and text method walks by index.
    /// </summary>
    public class frmExtIOConfig : PShadowForm
    {
        private System.ComponentModel.IContainer components;
        private PTransGroupBox groupInterrupts;
        private PTransCheckBoxV2 chkUnused;
        private PTransCheckBoxV2 chkPrintStatisticsInterrupt;
        private PTransCheckBoxV2 chkClearStatisticsInterrupt;
        private PTransCheckBoxV2 chkClearAlarmsInterrupt;
        private PTransLabelV2 lblInputInterrupts;
        private PTransGroupBox groupPartDetect;
        private PTransLabelV2 lblPartDetectMask;
        private PTransCheckBoxV2 chkPartDetect;
        private PTransCheckBoxV2 chkInputEvent3;
        private PTransCheckBoxV2 chkInputEvent2;
        private PTransCheckBoxV2 chkInputEvent1;
        private PTransCheckBoxV2 chkInputEvent4;
        private PTransLabelV2 lblOutputInterrupts;
        private PTransTableLayoutPanel tlInterrupts;
        private PTransTableLayoutPanel tlPartDetect;
        private PTransLabelV2 lblPartGoodPartBadPartAtRejector;
        private PTransTableLayoutPanel tlRejectSetA;
        private PTransRadioButtonV2 radioBtnReject1a;
        private PTransRadioButtonV2 radioBtnReject2a;
        private PTransRadioButtonV2 radioBtnReject3a;
        private PTransRadioButtonV2 radioBtnReject4a;
        private PTransLabelV2 lblGroupA;
        private PTransLabelV2 lblGroupB;
        private PTransTableLayoutPanel tlRejectSetB;
        private PTransRadioButtonV2 radioBtnReject4b;
        private PTransRadioButtonV2 radioBtnReject3b;
        private PTransRadioButtonV2 radioBtnReject2b;
        private PTransRadioButtonV2 radioBtnReject1b;
        private PTransGroupBox groupRejectGroupB;
        private PTransGroupBox groupRejectGroupA;
        private PTransGroupBox groupPartGoodBadAtReject;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;
        private PTransTableLayoutPanel tlGoodBadAtRejector;
        private PTransTableLayoutPanel tlMain;

        /// <summary>
        /// Filled once in the constructor and read by UpdateDisplay and UpdateData. It is null
        /// before that point, so no method that reads it may run earlier.
        /// </summary>
        private PTransCheckBoxV2[] _configChkBoxes;
        private PTransCheckBoxV2[] _partPresentMaskChkBoxes;
        /// <summary>
        /// Read by ReSetText, InitializeDisplay, UpdateDisplay and UpdateData. Those loops index
        /// the B array with the same counter as this one.
        /// </summary>
        private PTransRadioButtonV2[] _partGoodBadAtRejectMaskAButtons;
        private PTransRadioButtonV2[] _partGoodBadAtRejectMaskBButtons;
        /// <summary>
        /// Fixed in the constructor. InitializeDisplay reads it to decide whether Input Events 1 to
        /// 4 can be edited.
        /// </summary>
        private readonly bool m_is8ChannelPartTracker;

        /// <summary>
        /// SetText fills this key-to-text table, and GetText formats entries from it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// The designer container is disposed only on an explicit dispose and only when it exists.
        /// The base form is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. tlMain has one row with three columns: interrupts, part detect,
        /// and the good or bad rejector groups. chkUnused is hidden and chkPrintStatisticsInterrupt
        /// is disabled, yet both still map to bits, so their stored values are read in and written
        /// back unchanged. The sizes set here are only starting values, because DoLayout changes
        /// heights and margins when the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupInterrupts = new PTransGroupBox();
            this.tlInterrupts = new PTransTableLayoutPanel();
            this.chkUnused = new PTransCheckBoxV2();
            this.lblOutputInterrupts = new PTransLabelV2();
            this.lblInputInterrupts = new PTransLabelV2();
            this.chkClearAlarmsInterrupt = new PTransCheckBoxV2();
            this.chkPrintStatisticsInterrupt = new PTransCheckBoxV2();
            this.chkClearStatisticsInterrupt = new PTransCheckBoxV2();
            this.groupPartDetect = new PTransGroupBox();
            this.tlPartDetect = new PTransTableLayoutPanel();
            this.chkInputEvent4 = new PTransCheckBoxV2();
            this.lblPartDetectMask = new PTransLabelV2();
            this.chkInputEvent3 = new PTransCheckBoxV2();
            this.chkPartDetect = new PTransCheckBoxV2();
            this.chkInputEvent2 = new PTransCheckBoxV2();
            this.chkInputEvent1 = new PTransCheckBoxV2();
            this.lblPartGoodPartBadPartAtRejector = new PTransLabelV2();
            this.tlRejectSetA = new PTransTableLayoutPanel();
            this.radioBtnReject1a = new PTransRadioButtonV2();
            this.radioBtnReject2a = new PTransRadioButtonV2();
            this.radioBtnReject3a = new PTransRadioButtonV2();
            this.radioBtnReject4a = new PTransRadioButtonV2();
            this.lblGroupA = new PTransLabelV2();
            this.lblGroupB = new PTransLabelV2();
            this.tlRejectSetB = new PTransTableLayoutPanel();
            this.radioBtnReject4b = new PTransRadioButtonV2();
            this.radioBtnReject3b = new PTransRadioButtonV2();
            this.radioBtnReject2b = new PTransRadioButtonV2();
            this.radioBtnReject1b = new PTransRadioButtonV2();
            this.groupRejectGroupA = new PTransGroupBox();
            this.groupRejectGroupB = new PTransGroupBox();
            this.groupPartGoodBadAtReject = new PTransGroupBox();
            this.tlGoodBadAtRejector = new PTransTableLayoutPanel();
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.lblTitle = new PTransLabelV2();
            this.tlMain = new PTransTableLayoutPanel();
            this.groupInterrupts.SuspendLayout();
            this.tlInterrupts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputInterrupts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputInterrupts)).BeginInit();
            this.groupPartDetect.SuspendLayout();
            this.tlPartDetect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartDetectMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartGoodPartBadPartAtRejector)).BeginInit();
            this.tlRejectSetA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblGroupA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGroupB)).BeginInit();
            this.tlRejectSetB.SuspendLayout();
            this.groupRejectGroupA.SuspendLayout();
            this.groupRejectGroupB.SuspendLayout();
            this.groupPartGoodBadAtReject.SuspendLayout();
            this.tlGoodBadAtRejector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.tlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupInterrupts
            // 
            this.groupInterrupts.AutoSize = true;
            this.groupInterrupts.BackGroundColor = ((PTransGroupBox.BackColors)(0));
            this.groupInterrupts.Controls.Add(this.tlInterrupts);
            this.groupInterrupts.Location = new System.Drawing.Point(3, 3);
            this.groupInterrupts.MinimumSize = new System.Drawing.Size(150, 0);
            this.groupInterrupts.Name = "groupInterrupts";
            this.groupInterrupts.Size = new System.Drawing.Size(299, 380);
            this.groupInterrupts.TabIndex = 7;
            // 
            // tlInterrupts
            // 
            this.tlInterrupts._BackgroundMode = ((BackgroundMode)(1));
            this.tlInterrupts._BorderColor = System.Drawing.Color.Empty;
            this.tlInterrupts.AutoSize = true;
            this.tlInterrupts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlInterrupts.ColumnCount = 1;
            this.tlInterrupts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlInterrupts.Controls.Add(this.chkUnused, 0, 7);
            this.tlInterrupts.Controls.Add(this.lblOutputInterrupts, 0, 6);
            this.tlInterrupts.Controls.Add(this.lblInputInterrupts, 0, 0);
            this.tlInterrupts.Controls.Add(this.chkClearAlarmsInterrupt, 0, 2);
            this.tlInterrupts.Controls.Add(this.chkPrintStatisticsInterrupt, 0, 4);
            this.tlInterrupts.Controls.Add(this.chkClearStatisticsInterrupt, 0, 3);
            this.tlInterrupts.Location = new System.Drawing.Point(15, 15);
            this.tlInterrupts.Margin = new System.Windows.Forms.Padding(15, 15, 18, 32);
            this.tlInterrupts.Name = "tlInterrupts";
            this.tlInterrupts.RowCount = 8;
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlInterrupts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlInterrupts.Size = new System.Drawing.Size(266, 333);
            this.tlInterrupts.TabIndex = 14;
            // 
            // chkUnused
            // 
            this.chkUnused._AutoAdjustFontSize = false;
            this.chkUnused._LineSkip_em = 0.2F;
            this.chkUnused.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUnused.Location = new System.Drawing.Point(3, 287);
            this.chkUnused.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkUnused.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkUnused.Name = "chkUnused";
            this.chkUnused.Size = new System.Drawing.Size(145, 43);
            this.chkUnused.TabIndex = 10;
            this.chkUnused.Text = "chkUnused";
            this.chkUnused.Visible = false;
            // 
            // lblOutputInterrupts
            // 
            this.lblOutputInterrupts._AutoAdjustFontSize = false;
            this.lblOutputInterrupts._LineSkip_em = 0.2F;
            this.lblOutputInterrupts._ShowBorderOutline = ((ShowMode)(1));
            this.lblOutputInterrupts._ShowText = ((ShowMode)(0));
            this.lblOutputInterrupts.AutoSize = true;
            this.lblOutputInterrupts.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutputInterrupts.Location = new System.Drawing.Point(3, 252);
            this.lblOutputInterrupts.Name = "lblOutputInterrupts";
            this.lblOutputInterrupts.Size = new System.Drawing.Size(214, 22);
            this.lblOutputInterrupts.TabIndex = 11;
            this.lblOutputInterrupts.TabStop = false;
            this.lblOutputInterrupts.Text = "lblOutputInterrupts";
            this.lblOutputInterrupts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInputInterrupts
            // 
            this.lblInputInterrupts._AutoAdjustFontSize = false;
            this.lblInputInterrupts._LineSkip_em = 0.2F;
            this.lblInputInterrupts.AutoSize = true;
            this.lblInputInterrupts.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInputInterrupts.Location = new System.Drawing.Point(3, 3);
            this.lblInputInterrupts.MaximumSize = new System.Drawing.Size(302, 0);
            this.lblInputInterrupts.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblInputInterrupts.Name = "lblInputInterrupts";
            this.lblInputInterrupts.Size = new System.Drawing.Size(194, 25);
            this.lblInputInterrupts.TabIndex = 8;
            this.lblInputInterrupts.TabStop = false;
            this.lblInputInterrupts.Text = "lblInputInterrupts";
            this.lblInputInterrupts.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkClearAlarmsInterrupt
            // 
            this.chkClearAlarmsInterrupt._AutoAdjustFontSize = false;
            this.chkClearAlarmsInterrupt._LineSkip_em = 0.2F;
            this.chkClearAlarmsInterrupt.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkClearAlarmsInterrupt.Location = new System.Drawing.Point(3, 61);
            this.chkClearAlarmsInterrupt.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkClearAlarmsInterrupt.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkClearAlarmsInterrupt.Name = "chkClearAlarmsInterrupt";
            this.chkClearAlarmsInterrupt.Size = new System.Drawing.Size(244, 43);
            this.chkClearAlarmsInterrupt.TabIndex = 7;
            this.chkClearAlarmsInterrupt.Text = "chkClearAlarmsInterrupt";
            // 
            // chkPrintStatisticsInterrupt
            // 
            this.chkPrintStatisticsInterrupt._AutoAdjustFontSize = false;
            this.chkPrintStatisticsInterrupt._LineSkip_em = 0.2F;
            this.chkPrintStatisticsInterrupt.Enabled = false;
            this.chkPrintStatisticsInterrupt.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintStatisticsInterrupt.Location = new System.Drawing.Point(3, 173);
            this.chkPrintStatisticsInterrupt.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkPrintStatisticsInterrupt.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkPrintStatisticsInterrupt.Name = "chkPrintStatisticsInterrupt";
            this.chkPrintStatisticsInterrupt.Size = new System.Drawing.Size(254, 43);
            this.chkPrintStatisticsInterrupt.TabIndex = 9;
            this.chkPrintStatisticsInterrupt.Text = "chkPrintStatisticsInterrupt";
            // 
            // chkClearStatisticsInterrupt
            // 
            this.chkClearStatisticsInterrupt._AutoAdjustFontSize = false;
            this.chkClearStatisticsInterrupt._LineSkip_em = 0.2F;
            this.chkClearStatisticsInterrupt.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkClearStatisticsInterrupt.Location = new System.Drawing.Point(3, 117);
            this.chkClearStatisticsInterrupt.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkClearStatisticsInterrupt.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkClearStatisticsInterrupt.Name = "chkClearStatisticsInterrupt";
            this.chkClearStatisticsInterrupt.Size = new System.Drawing.Size(260, 43);
            this.chkClearStatisticsInterrupt.TabIndex = 8;
            this.chkClearStatisticsInterrupt.Text = "chkClearStatisticsInterrupt";
            // 
            // groupPartDetect
            // 
            this.groupPartDetect.AutoSize = true;
            this.groupPartDetect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupPartDetect.BackGroundColor = ((PTransGroupBox.BackColors)(0));
            this.groupPartDetect.Controls.Add(this.tlPartDetect);
            this.groupPartDetect.Location = new System.Drawing.Point(315, 3);
            this.groupPartDetect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.groupPartDetect.MinimumSize = new System.Drawing.Size(150, 0);
            this.groupPartDetect.Name = "groupPartDetect";
            this.groupPartDetect.Size = new System.Drawing.Size(249, 378);
            this.groupPartDetect.TabIndex = 11;
            // 
            // tlPartDetect
            // 
            this.tlPartDetect._BackgroundMode = ((BackgroundMode)(1));
            this.tlPartDetect._BorderColor = System.Drawing.Color.Empty;
            this.tlPartDetect.AutoSize = true;
            this.tlPartDetect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlPartDetect.ColumnCount = 1;
            this.tlPartDetect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlPartDetect.Controls.Add(this.chkInputEvent4, 0, 6);
            this.tlPartDetect.Controls.Add(this.lblPartDetectMask, 0, 0);
            this.tlPartDetect.Controls.Add(this.chkInputEvent3, 0, 5);
            this.tlPartDetect.Controls.Add(this.chkPartDetect, 0, 2);
            this.tlPartDetect.Controls.Add(this.chkInputEvent2, 0, 4);
            this.tlPartDetect.Controls.Add(this.chkInputEvent1, 0, 3);
            this.tlPartDetect.Location = new System.Drawing.Point(15, 15);
            this.tlPartDetect.Margin = new System.Windows.Forms.Padding(15, 15, 18, 32);
            this.tlPartDetect.Name = "tlPartDetect";
            this.tlPartDetect.RowCount = 7;
            this.tlPartDetect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPartDetect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlPartDetect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPartDetect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPartDetect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPartDetect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPartDetect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPartDetect.Size = new System.Drawing.Size(216, 331);
            this.tlPartDetect.TabIndex = 6;
            // 
            // chkInputEvent4
            // 
            this.chkInputEvent4._AutoAdjustFontSize = false;
            this.chkInputEvent4._LineSkip_em = 0.2F;
            this.chkInputEvent4.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkInputEvent4.Location = new System.Drawing.Point(3, 285);
            this.chkInputEvent4.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkInputEvent4.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkInputEvent4.Name = "chkInputEvent4";
            this.chkInputEvent4.Size = new System.Drawing.Size(177, 43);
            this.chkInputEvent4.TabIndex = 11;
            this.chkInputEvent4.Text = "chkInputEvent4";
            // 
            // lblPartDetectMask
            // 
            this.lblPartDetectMask._AutoAdjustFontSize = false;
            this.lblPartDetectMask._LineSkip_em = 0.2F;
            this.lblPartDetectMask.AutoSize = true;
            this.lblPartDetectMask.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPartDetectMask.Location = new System.Drawing.Point(3, 3);
            this.lblPartDetectMask.MaximumSize = new System.Drawing.Size(302, 0);
            this.lblPartDetectMask.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblPartDetectMask.Name = "lblPartDetectMask";
            this.lblPartDetectMask.Size = new System.Drawing.Size(210, 25);
            this.lblPartDetectMask.TabIndex = 8;
            this.lblPartDetectMask.TabStop = false;
            this.lblPartDetectMask.Text = "lblPartDetectMask";
            this.lblPartDetectMask.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkInputEvent3
            // 
            this.chkInputEvent3._AutoAdjustFontSize = false;
            this.chkInputEvent3._LineSkip_em = 0.2F;
            this.chkInputEvent3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkInputEvent3.Location = new System.Drawing.Point(3, 229);
            this.chkInputEvent3.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkInputEvent3.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkInputEvent3.Name = "chkInputEvent3";
            this.chkInputEvent3.Size = new System.Drawing.Size(177, 43);
            this.chkInputEvent3.TabIndex = 9;
            this.chkInputEvent3.Text = "chkInputEvent3";
            // 
            // chkPartDetect
            // 
            this.chkPartDetect._AutoAdjustFontSize = false;
            this.chkPartDetect._LineSkip_em = 0.2F;
            this.chkPartDetect.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPartDetect.Location = new System.Drawing.Point(3, 61);
            this.chkPartDetect.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkPartDetect.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkPartDetect.Name = "chkPartDetect";
            this.chkPartDetect.Size = new System.Drawing.Size(167, 43);
            this.chkPartDetect.TabIndex = 10;
            this.chkPartDetect.Text = "chkPartDetect";
            // 
            // chkInputEvent2
            // 
            this.chkInputEvent2._AutoAdjustFontSize = false;
            this.chkInputEvent2._LineSkip_em = 0.2F;
            this.chkInputEvent2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkInputEvent2.Location = new System.Drawing.Point(3, 173);
            this.chkInputEvent2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkInputEvent2.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkInputEvent2.Name = "chkInputEvent2";
            this.chkInputEvent2.Size = new System.Drawing.Size(178, 43);
            this.chkInputEvent2.TabIndex = 8;
            this.chkInputEvent2.Text = "chkInputEvent2";
            // 
            // chkInputEvent1
            // 
            this.chkInputEvent1._AutoAdjustFontSize = false;
            this.chkInputEvent1._LineSkip_em = 0.2F;
            this.chkInputEvent1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkInputEvent1.Location = new System.Drawing.Point(3, 117);
            this.chkInputEvent1.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkInputEvent1.MaximumSize = new System.Drawing.Size(302, 0);
            this.chkInputEvent1.Name = "chkInputEvent1";
            this.chkInputEvent1.Size = new System.Drawing.Size(178, 43);
            this.chkInputEvent1.TabIndex = 7;
            this.chkInputEvent1.Text = "chkInputEvent1";
            // 
            // lblPartGoodPartBadPartAtRejector
            // 
            this.lblPartGoodPartBadPartAtRejector._AutoAdjustFontSize = false;
            this.lblPartGoodPartBadPartAtRejector._LineSkip_em = 0.2F;
            this.lblPartGoodPartBadPartAtRejector.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPartGoodPartBadPartAtRejector.AutoSize = true;
            this.tlGoodBadAtRejector.SetColumnSpan(this.lblPartGoodPartBadPartAtRejector, 2);
            this.lblPartGoodPartBadPartAtRejector.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold);
            this.lblPartGoodPartBadPartAtRejector.Location = new System.Drawing.Point(109, 3);
            this.lblPartGoodPartBadPartAtRejector.MaximumSize = new System.Drawing.Size(800, 0);
            this.lblPartGoodPartBadPartAtRejector.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblPartGoodPartBadPartAtRejector.Name = "lblPartGoodPartBadPartAtRejector";
            this.lblPartGoodPartBadPartAtRejector.Size = new System.Drawing.Size(398, 25);
            this.lblPartGoodPartBadPartAtRejector.TabIndex = 0;
            this.lblPartGoodPartBadPartAtRejector.TabStop = false;
            this.lblPartGoodPartBadPartAtRejector.Text = "lblPartGoodPartBadPartAtRejector";
            this.lblPartGoodPartBadPartAtRejector.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlRejectSetA
            // 
            this.tlRejectSetA._BackgroundMode = ((BackgroundMode)(1));
            this.tlRejectSetA._BorderColor = System.Drawing.Color.Empty;
            this.tlRejectSetA.AutoSize = true;
            this.tlRejectSetA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlRejectSetA.ColumnCount = 1;
            this.tlRejectSetA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRejectSetA.Controls.Add(this.radioBtnReject1a, 0, 1);
            this.tlRejectSetA.Controls.Add(this.radioBtnReject2a, 0, 2);
            this.tlRejectSetA.Controls.Add(this.radioBtnReject3a, 0, 3);
            this.tlRejectSetA.Controls.Add(this.radioBtnReject4a, 0, 4);
            this.tlRejectSetA.Controls.Add(this.lblGroupA, 0, 0);
            this.tlRejectSetA.Location = new System.Drawing.Point(15, 15);
            this.tlRejectSetA.Margin = new System.Windows.Forms.Padding(15, 15, 18, 18);
            this.tlRejectSetA.Name = "tlRejectSetA";
            this.tlRejectSetA.RowCount = 5;
            this.tlRejectSetA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetA.Size = new System.Drawing.Size(269, 280);
            this.tlRejectSetA.TabIndex = 4;
            // 
            // radioBtnReject1a
            // 
            this.radioBtnReject1a._AutoAdjustFontSize = false;
            this.radioBtnReject1a._LineSkip_em = 0.2F;
            this.radioBtnReject1a.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject1a.Location = new System.Drawing.Point(3, 66);
            this.radioBtnReject1a.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject1a.Name = "radioBtnReject1a";
            this.radioBtnReject1a.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject1a.TabIndex = 0;
            this.radioBtnReject1a.Text = "radioBtnReject1a";
            // 
            // radioBtnReject2a
            // 
            this.radioBtnReject2a._AutoAdjustFontSize = false;
            this.radioBtnReject2a._LineSkip_em = 0.2F;
            this.radioBtnReject2a.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject2a.Location = new System.Drawing.Point(3, 122);
            this.radioBtnReject2a.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject2a.Name = "radioBtnReject2a";
            this.radioBtnReject2a.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject2a.TabIndex = 1;
            this.radioBtnReject2a.Text = "radioBtnReject2a";
            // 
            // radioBtnReject3a
            // 
            this.radioBtnReject3a._AutoAdjustFontSize = false;
            this.radioBtnReject3a._LineSkip_em = 0.2F;
            this.radioBtnReject3a.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject3a.Location = new System.Drawing.Point(3, 178);
            this.radioBtnReject3a.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject3a.Name = "radioBtnReject3a";
            this.radioBtnReject3a.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject3a.TabIndex = 2;
            this.radioBtnReject3a.Text = "radioBtnReject3a";
            // 
            // radioBtnReject4a
            // 
            this.radioBtnReject4a._AutoAdjustFontSize = false;
            this.radioBtnReject4a._LineSkip_em = 0.2F;
            this.radioBtnReject4a.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject4a.Location = new System.Drawing.Point(3, 234);
            this.radioBtnReject4a.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject4a.Name = "radioBtnReject4a";
            this.radioBtnReject4a.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject4a.TabIndex = 3;
            this.radioBtnReject4a.Text = "radioBtnReject4a";
            // 
            // lblGroupA
            // 
            this.lblGroupA._AutoAdjustFontSize = false;
            this.lblGroupA._LineSkip_em = 0.2F;
            this.lblGroupA.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
            this.lblGroupA.Location = new System.Drawing.Point(3, 3);
            this.lblGroupA.Name = "lblGroupA";
            this.lblGroupA.Size = new System.Drawing.Size(263, 50);
            this.lblGroupA.TabIndex = 2;
            this.lblGroupA.TabStop = false;
            this.lblGroupA.Text = "lblGroupA";
            this.lblGroupA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGroupB
            // 
            this.lblGroupB._AutoAdjustFontSize = false;
            this.lblGroupB._LineSkip_em = 0.2F;
            this.lblGroupB.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
            this.lblGroupB.Location = new System.Drawing.Point(3, 3);
            this.lblGroupB.Name = "lblGroupB";
            this.lblGroupB.Size = new System.Drawing.Size(251, 50);
            this.lblGroupB.TabIndex = 3;
            this.lblGroupB.TabStop = false;
            this.lblGroupB.Text = "lblGroupB";
            this.lblGroupB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlRejectSetB
            // 
            this.tlRejectSetB._BackgroundMode = ((BackgroundMode)(1));
            this.tlRejectSetB._BorderColor = System.Drawing.Color.Empty;
            this.tlRejectSetB.AutoSize = true;
            this.tlRejectSetB.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlRejectSetB.ColumnCount = 1;
            this.tlRejectSetB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRejectSetB.Controls.Add(this.radioBtnReject4b, 0, 4);
            this.tlRejectSetB.Controls.Add(this.radioBtnReject3b, 0, 3);
            this.tlRejectSetB.Controls.Add(this.radioBtnReject2b, 0, 2);
            this.tlRejectSetB.Controls.Add(this.radioBtnReject1b, 0, 1);
            this.tlRejectSetB.Controls.Add(this.lblGroupB, 0, 0);
            this.tlRejectSetB.Location = new System.Drawing.Point(15, 15);
            this.tlRejectSetB.Margin = new System.Windows.Forms.Padding(15, 15, 18, 18);
            this.tlRejectSetB.Name = "tlRejectSetB";
            this.tlRejectSetB.RowCount = 5;
            this.tlRejectSetB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRejectSetB.Size = new System.Drawing.Size(257, 280);
            this.tlRejectSetB.TabIndex = 5;
            // 
            // radioBtnReject4b
            // 
            this.radioBtnReject4b._AutoAdjustFontSize = false;
            this.radioBtnReject4b._LineSkip_em = 0.2F;
            this.radioBtnReject4b.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject4b.Location = new System.Drawing.Point(3, 234);
            this.radioBtnReject4b.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject4b.Name = "radioBtnReject4b";
            this.radioBtnReject4b.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject4b.TabIndex = 4;
            this.radioBtnReject4b.Text = "radioBtnReject4b";
            // 
            // radioBtnReject3b
            // 
            this.radioBtnReject3b._AutoAdjustFontSize = false;
            this.radioBtnReject3b._LineSkip_em = 0.2F;
            this.radioBtnReject3b.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject3b.Location = new System.Drawing.Point(3, 178);
            this.radioBtnReject3b.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject3b.Name = "radioBtnReject3b";
            this.radioBtnReject3b.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject3b.TabIndex = 3;
            this.radioBtnReject3b.Text = "radioBtnReject3b";
            // 
            // radioBtnReject2b
            // 
            this.radioBtnReject2b._AutoAdjustFontSize = false;
            this.radioBtnReject2b._LineSkip_em = 0.2F;
            this.radioBtnReject2b.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject2b.Location = new System.Drawing.Point(3, 122);
            this.radioBtnReject2b.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject2b.Name = "radioBtnReject2b";
            this.radioBtnReject2b.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject2b.TabIndex = 2;
            this.radioBtnReject2b.Text = "radioBtnReject2b";
            // 
            // radioBtnReject1b
            // 
            this.radioBtnReject1b._AutoAdjustFontSize = false;
            this.radioBtnReject1b._LineSkip_em = 0.2F;
            this.radioBtnReject1b.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnReject1b.Location = new System.Drawing.Point(3, 66);
            this.radioBtnReject1b.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.radioBtnReject1b.Name = "radioBtnReject1b";
            this.radioBtnReject1b.Size = new System.Drawing.Size(190, 43);
            this.radioBtnReject1b.TabIndex = 1;
            this.radioBtnReject1b.Text = "radioBtnReject1b";
            // 
            // groupRejectGroupA
            // 
            this.groupRejectGroupA.AutoSize = true;
            this.groupRejectGroupA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupRejectGroupA.BackGroundColor = ((PTransGroupBox.BackColors)(0));
            this.groupRejectGroupA.Controls.Add(this.tlRejectSetA);
            this.groupRejectGroupA.Location = new System.Drawing.Point(3, 39);
            this.groupRejectGroupA.Margin = new System.Windows.Forms.Padding(3, 8, 9, 3);
            this.groupRejectGroupA.MinimumSize = new System.Drawing.Size(150, 0);
            this.groupRejectGroupA.Name = "groupRejectGroupA";
            this.groupRejectGroupA.Size = new System.Drawing.Size(302, 313);
            this.groupRejectGroupA.TabIndex = 1;
            // 
            // groupRejectGroupB
            // 
            this.groupRejectGroupB.AutoSize = true;
            this.groupRejectGroupB.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupRejectGroupB.BackGroundColor = ((PTransGroupBox.BackColors)(0));
            this.groupRejectGroupB.Controls.Add(this.tlRejectSetB);
            this.groupRejectGroupB.Location = new System.Drawing.Point(323, 39);
            this.groupRejectGroupB.Margin = new System.Windows.Forms.Padding(9, 8, 3, 3);
            this.groupRejectGroupB.MinimumSize = new System.Drawing.Size(150, 0);
            this.groupRejectGroupB.Name = "groupRejectGroupB";
            this.groupRejectGroupB.Size = new System.Drawing.Size(290, 313);
            this.groupRejectGroupB.TabIndex = 2;
            // 
            // groupPartGoodBadAtReject
            // 
            this.groupPartGoodBadAtReject.AutoSize = true;
            this.groupPartGoodBadAtReject.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupPartGoodBadAtReject.BackGroundColor = ((PTransGroupBox.BackColors)(0));
            this.groupPartGoodBadAtReject.Controls.Add(this.tlGoodBadAtRejector);
            this.groupPartGoodBadAtReject.Location = new System.Drawing.Point(597, 3);
            this.groupPartGoodBadAtReject.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.groupPartGoodBadAtReject.Name = "groupPartGoodBadAtReject";
            this.groupPartGoodBadAtReject.Size = new System.Drawing.Size(656, 382);
            this.groupPartGoodBadAtReject.TabIndex = 12;
            // 
            // tlGoodBadAtRejector
            // 
            this.tlGoodBadAtRejector._BackgroundMode = ((BackgroundMode)(1));
            this.tlGoodBadAtRejector._BorderColor = System.Drawing.Color.Empty;
            this.tlGoodBadAtRejector.AutoSize = true;
            this.tlGoodBadAtRejector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlGoodBadAtRejector.ColumnCount = 2;
            this.tlGoodBadAtRejector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlGoodBadAtRejector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlGoodBadAtRejector.Controls.Add(this.lblPartGoodPartBadPartAtRejector, 0, 0);
            this.tlGoodBadAtRejector.Controls.Add(this.groupRejectGroupB, 1, 1);
            this.tlGoodBadAtRejector.Controls.Add(this.groupRejectGroupA, 0, 1);
            this.tlGoodBadAtRejector.Location = new System.Drawing.Point(20, 15);
            this.tlGoodBadAtRejector.Margin = new System.Windows.Forms.Padding(20, 15, 20, 12);
            this.tlGoodBadAtRejector.Name = "tlGoodBadAtRejector";
            this.tlGoodBadAtRejector.RowCount = 2;
            this.tlGoodBadAtRejector.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlGoodBadAtRejector.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlGoodBadAtRejector.Size = new System.Drawing.Size(616, 355);
            this.tlGoodBadAtRejector.TabIndex = 15;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((ControlButtons)(187));
            this.ucControlButtons._ShowButtons = ((ControlButtons)(3));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(1115, 508);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(0, 27, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 13;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 15, 15, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblTitle.Size = new System.Drawing.Size(1284, 43);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = ((BackgroundMode)(1));
            this.tlMain._BorderColor = System.Drawing.Color.Empty;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 3;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.groupInterrupts, 0, 0);
            this.tlMain.Controls.Add(this.groupPartGoodBadAtReject, 2, 0);
            this.tlMain.Controls.Add(this.groupPartDetect, 1, 0);
            this.tlMain.Location = new System.Drawing.Point(30, 77);
            this.tlMain.Margin = new System.Windows.Forms.Padding(30, 19, 33, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 1;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(1256, 388);
            this.tlMain.TabIndex = 15;
            // 
            // frmExtIOConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1321, 608);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmExtIOConfig";
            this.Text = "`frmExtIOConfig";
            this.groupInterrupts.ResumeLayout(false);
            this.groupInterrupts.PerformLayout();
            this.tlInterrupts.ResumeLayout(false);
            this.tlInterrupts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputInterrupts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputInterrupts)).EndInit();
            this.groupPartDetect.ResumeLayout(false);
            this.groupPartDetect.PerformLayout();
            this.tlPartDetect.ResumeLayout(false);
            this.tlPartDetect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartDetectMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartGoodPartBadPartAtRejector)).EndInit();
            this.tlRejectSetA.ResumeLayout(false);
            this.tlRejectSetA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblGroupA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGroupB)).EndInit();
            this.tlRejectSetB.ResumeLayout(false);
            this.tlRejectSetB.PerformLayout();
            this.groupRejectGroupA.ResumeLayout(false);
            this.groupRejectGroupA.PerformLayout();
            this.groupRejectGroupB.ResumeLayout(false);
            this.groupRejectGroupB.PerformLayout();
            this.groupPartGoodBadAtReject.ResumeLayout(false);
            this.groupPartGoodBadAtReject.PerformLayout();
            this.tlGoodBadAtRejector.ResumeLayout(false);
            this.tlGoodBadAtRejector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The order of the steps matters. The controls must exist before the arrays reference
        /// them, and the arrays must exist before SetText and InitializeDisplay index them.
        /// </summary>
        public frmExtIOConfig()
        {
            InitializeComponent();

            RemoteClassLib.PartTrackerCommands.DPTConfiguration config;

            // The tracker configuration is always fetched, but its MotherboardType is read only
            // when the machine is not an Intellitrainer.
            RemoteClassLib.PartTrackerCommands.Instance().GetConfiguration(out config);

            // On an Intellitrainer the channel count comes from the lane configuration. Otherwise
            // it is read from the tracker's reported MotherboardType, where 1 means eight
            // channels.
            m_is8ChannelPartTracker = Utility.GuiUtility.IsIntellitrainer() ?
                LaneConfiguration.Instance().IsEightChannelTracker() :
                config.MotherboardType == 1;

            // The position in this array is the bit position in XIOConfigWord_StaticBits, both
            // when reading and when writing. Bit 0 is chkUnused, bit 1 is clear alarms, bit 2 is
            // clear statistics and bit 3 is print statistics. For example, clear alarms plus clear
            // statistics gives 2 + 4 = 6. Reordering the array remaps the bits.
            _configChkBoxes = new PTransCheckBoxV2[]{
                chkUnused, chkClearAlarmsInterrupt, chkClearStatisticsInterrupt,
                chkPrintStatisticsInterrupt
            };

            // Bit 0 of PartPresentMask is Part Detect, and bits 1 to 4 are Input Events 1 to 4.
            // For example, Part Detect plus Input Event 2 gives 1 + 4 = 5.
            _partPresentMaskChkBoxes = new PTransCheckBoxV2[]{
                chkPartDetect, chkInputEvent1, chkInputEvent2, chkInputEvent3, chkInputEvent4
            };

            // Rejector 1 is bit 0 of PartGoodBadAtRejectSetMaskA, and rejector 4 is bit 3.
            _partGoodBadAtRejectMaskAButtons = new PTransRadioButtonV2[]{
                radioBtnReject1a, radioBtnReject2a, radioBtnReject3a, radioBtnReject4a
            };

            // This array uses the same bit layout as group A, but for PartGoodBadAtRejectSetMaskB.
            // Both arrays must stay the same length, because ReSetText and InitializeDisplay index
            // them with one shared counter.
            _partGoodBadAtRejectMaskBButtons = new PTransRadioButtonV2[]{
                radioBtnReject1b, radioBtnReject2b, radioBtnReject3b, radioBtnReject4b
            };

            // SetText fills m_text and the captions. InitializeDisplay then sets the enabled
            // states and copies the stored bits into the controls.
            SetText();
            InitializeDisplay();

            // A MoveHandle is created on lblTitle with the colour red. The instance is not stored
            // in a field.
            new Misc.GUI.MoveHandle(lblTitle, System.Drawing.Color.Red);
        }

        /// <summary>
        /// DoLayout runs after base.OnLoad, once the designer layout exists, so the form is sized
        /// before it is first shown.
        /// </summary>
        protected override void OnLoad( System.EventArgs e )
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Runs in four steps: it equalises the header heights, equalises the group box heights,
        /// centres the two rejector groups, and then computes the form size and places tlMain.
        /// </summary>
        private void DoLayout()
        {
            // The form is never narrower than the title's preferred width plus its margins and the
            // form padding.
            System.Drawing.Size titlePreferredSize = lblTitle.GetPreferredSize();
            // For example, with zero form padding, the designer title margins of 12 and 15 and a
            // preferred width of 1284 give a minimum of 1311.
            int minimumWidth = (
                this.Padding.Left +
                lblTitle.Margin.Left +
                titlePreferredSize.Width +
                lblTitle.Margin.Right +
                this.Padding.Right
                );

            {
                // Starts at 0 and ends as the largest preferred height. For example, preferred
                // heights of 25, 25 and 50 set all three minimums to 50.
                int maxHeaderHeight = 0;

                var labels = new List<PTransLabelV2>()
                {
                    lblInputInterrupts,
                    lblPartDetectMask,
                    lblPartGoodPartBadPartAtRejector,
                };

                {
                    // The three column headers are given the tallest preferred height, so the
                    // content below each header starts at the same row.
                    foreach (PTransLabelV2 label in labels)
                    {
                        System.Drawing.Size preferredSize = label.GetPreferredSize();
                        if (preferredSize.Height > maxHeaderHeight)
                        {
                            maxHeaderHeight = preferredSize.Height;
                        }
                    }
                }

                // Only the height of MinimumSize is changed and its width is kept. All three
                // labels are AutoSize, so a raised minimum makes the shorter ones grow.
                foreach (PTransLabelV2 label in labels)
                {
                    System.Drawing.Size minimumSize = label.MinimumSize;
                    minimumSize.Height = maxHeaderHeight;
                    label.MinimumSize = minimumSize;
                }
            }

            {
                var groupBoxes = new List<PTransGroupBox>()
                {
                    groupInterrupts,
                    groupPartDetect,
                    groupPartGoodBadAtReject
                };

                var tablePanels = new List<PTransTableLayoutPanel>()
                {
                    tlInterrupts,
                    tlPartDetect,
                    tlGoodBadAtRejector
                };

                {
                    // All three group boxes are stretched to the tallest one, so their bottoms
                    // line up in the single row of tlMain.
                    int maxHeight = 0;

                    // The maximum is taken from the current heights. For example, the designer
                    // heights of 380, 378 and 382 give 382 for all three boxes.
                    foreach (PTransGroupBox groupBox in groupBoxes)
                    {
                        if (groupBox.Height > maxHeight)
                        {
                            maxHeight = groupBox.Height;
                        }
                    }

                    foreach (PTransGroupBox groupBox in groupBoxes)
                    {
                        // PerformLayout settles the group box's own size before AutoSize is
                        // switched off. AutoSize must be off, or the box would shrink back from
                        // the shared height.
                        groupBox.PerformLayout();
                        System.Drawing.Size groupBoxSize = groupBox.Size;
                        groupBox.AutoSize = false;
                        groupBoxSize.Height = maxHeight;
                        groupBox.Size = groupBoxSize;
                    }

                    // This lays out the resized boxes again, so the edge values read next reflect
                    // the new positions.
                    tlMain.PerformLayout();

                    int groupRejectGroupAWidth = groupRejectGroupA.Width;
                    int tlGoodBadAtRejectorWidth = tlGoodBadAtRejector.Width;

                    // These values are read after tlMain.PerformLayout, so they reflect the
                    // equalised sizes. The width runs from group A's left edge to group B's right
                    // edge.
                    int partGoodBadAtRoundedSpace = (groupRejectGroupB.Right - groupRejectGroupA.Left);
                    // This is the left offset that centres both groups inside tlGoodBadAtRejector.
                    // With the designer sizes, a width of 616 and a span of 613 - 3 = 610 give an
                    // offset of 3, so the target margin is 3 - 3 = 0.
                    int desiredCenter = (tlGoodBadAtRejectorWidth - partGoodBadAtRoundedSpace) / 2;
                    int targetLeftMargin = (
                        desiredCenter - groupRejectGroupA.Left
                    );

                    // If the groups are wider than the table, the margin is clamped to 0 rather
                    // than going negative.
                    if (targetLeftMargin < 0)
                    {
                        targetLeftMargin = 0;
                    }

                    {
                        // Padding is a struct, so it is copied, changed and assigned back. Setting
                        // Margin.Left directly on the property would not compile.
                        System.Windows.Forms.Padding m = groupRejectGroupA.Margin;
                        m.Left = targetLeftMargin;
                        groupRejectGroupA.Margin = m;
                    }

                    // For example, with zero padding, tlMain margins of 30 and 33 and a width of
                    // 1256 give 1319. That is above the minimum of 1311, so 1319 is kept.
                    int formWidth = (
                        Padding.Left +
                        tlMain.Margin.Left +
                        tlMain.Width +
                        tlMain.Margin.Right +
                        Padding.Right
                    );

                    if (formWidth < minimumWidth)
                    {
                        formWidth = minimumWidth;
                    }

                    int titleBottom = lblTitle.Bottom;

                    // For example, with zero padding and the left margin of 30 on tlMain, this is
                    // 30. It serves as the lower bound for tlMain.Left.
                    int titleLeft = (
                        Padding.Left +
                        tlMain.Margin.Left
                        );

                    int titleHeight = lblTitle.Height;

                    // The preferred title height is used here because lblTitle may not have been
                    // laid out at its final height yet.
                    int formHeight = (
                        lblTitle.Top +
                        titlePreferredSize.Height +
                        lblTitle.Margin.Bottom +
                        tlMain.Margin.Top +
                        tlMain.Height +
                        tlMain.Margin.Bottom +
                        ucControlButtons.Margin.Top +
                        ucControlButtons.Height +
                        ucControlButtons.Margin.Bottom +
                        Padding.Bottom
                    );

                    // The computed size goes to LayoutHelper.PlaceOnScreen. tlMain is placed
                    // afterwards from formWidth, not from the width the form ends up with.
                    LayoutHelper.PlaceOnScreen(this, formWidth, formHeight);

                    // tlMain is centred in the form but never starts left of the title's left
                    // edge.
                    int mainLeft = (formWidth - tlMain.Width) / 2;
                    // For example, (1319 - 1256) / 2 is 31 with integer division. Since 31 is not
                    // below 30, tlMain.Left becomes 31.
                    if (mainLeft < titleLeft)
                    {
                        mainLeft = titleLeft;
                    }
                    tlMain.Left = mainLeft;
                    // This is called last, after the form width and tlMain's position are settled.
                    lblTitle.PerformLayoutAsTitleLabel();
                }
            }
        }

        /// <summary>
        /// The location is set before base.OnShown, so Shown handlers see the final position. For
        /// example, on a screen 1920 wide starting at 0, a form 1321 wide gets left = (1920 - 1321)
        /// / 2 = 299.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            // This recentres the form on the screen that holds it, after PlaceOnScreen has already
            // sized it.
            System.Drawing.Rectangle screenBounds = System.Windows.Forms.Screen.FromControl(this).Bounds;
            int left = screenBounds.Left + (screenBounds.Width - this.Width) / 2;
            int top = screenBounds.Top + (screenBounds.Height - this.Height) / 2;
            this.Location = new System.Drawing.Point(left, top);
            base.OnShown(e);
        }

        /// <summary>
        /// Each key maps to its default string. The part good/bad header is the only one that takes
        /// the XIOGroup variant instead of Dflt.
        /// </summary>
        private void SetText()
        {
            // The text table is rebuilt from empty on every call before ReSetText reads it.
            m_text.Clear();

            m_text.Add("@Clear Alarms Interrupt", Str.Clear_Alarms_Interrupt.Dflt);
            m_text.Add("@Clear Statistics Interrupt", Str.Clear_Statistics_Interrupt.Dflt);
            m_text.Add("@Extended I/O Configuration", Str.Extended_I_O_Configuration.Dflt);
            m_text.Add("@Group A", Str.Group_A.Dflt);
            m_text.Add("@Group B", Str.Group_B.Dflt);
            m_text.Add("@Input Event {0}", Str.Input_Event_R0.Dflt);
            m_text.Add("@Input Interrupts", Str.Input_Interrupts.Dflt);
            m_text.Add("@Output", Str.Output.Dflt);
            m_text.Add("@Part Bad at Rejector {0}", Str.Part_Bad_at_Rejector_R0.Dflt);
            m_text.Add("@Part Bad Mask", Str.Part_Bad_Mask.Dflt);
            m_text.Add("@Part Detect Mask", Str.Part_Detect_Mask.Dflt);
            m_text.Add("@Part Detect", Str.Part_Detect.Dflt);
            m_text.Add("@Part Good / Part Bad / Part at Rejector", Str.Part_Good_Part_Bad_Part_at_Rejector.XIOGroup);
            m_text.Add("@Part Good at Rejector {0}", Str.Part_Good_at_Rejector_R0.Dflt);
            m_text.Add("@Part Good Mask", Str.Part_Good_Mask.Dflt);
            m_text.Add("@Print Statistics Interrupt", Str.Print_Statistics_Interrupt.Dflt);
            m_text.Add("@Rejector {0}", Str.Rejector_R0.Dflt);
            m_text.Add("@System State", Str.System_State.Dflt);

            ReSetText();
        }

        /// <summary>
        /// Every key read here must already be in m_text, so this runs only after SetText has
        /// filled the table. The "{0}" keys are formatted with the numbers 1 to 4.
        /// </summary>
        private void ReSetText()
        {
            this.Text = lblTitle.Text = GetText("@Extended I/O Configuration");
            lblOutputInterrupts.Text = GetText("@Output");
            chkInputEvent1.Text = GetText("@Input Event {0}", 1);
            chkInputEvent2.Text = GetText("@Input Event {0}", 2);
            chkInputEvent3.Text = GetText("@Input Event {0}", 3);
            chkInputEvent4.Text = GetText("@Input Event {0}", 4);
            chkPartDetect.Text = GetText("@Part Detect");
            lblPartDetectMask.Text = GetText("@Part Detect Mask");
            chkClearAlarmsInterrupt.Text = GetText("@Clear Alarms Interrupt");
            chkClearStatisticsInterrupt.Text = GetText("@Clear Statistics Interrupt");
            chkPrintStatisticsInterrupt.Text = GetText("@Print Statistics Interrupt");
            lblInputInterrupts.Text = GetText("@Input Interrupts");
            lblPartGoodPartBadPartAtRejector.Text = GetText("@Part Good / Part Bad / Part at Rejector");
            lblGroupA.Text = GetText("@Group A");
            lblGroupB.Text = GetText("@Group B");

            // Groups A and B share the same "Rejector n" labels, where n is the index plus 1.
            for (int ii = 0; ii < _partGoodBadAtRejectMaskAButtons.Length; ii++)
            {
                PTransRadioButtonV2 b = _partGoodBadAtRejectMaskBButtons[ii];
                PTransRadioButtonV2 a = _partGoodBadAtRejectMaskAButtons[ii];
                // For ii = 0, the "@Rejector {0}" entry is formatted with 1, and both rejector 1
                // buttons get that text.
                string sRejectText = GetText("@Rejector {0}", ii + 1);

                a.Text = b.Text = sRejectText;
            }
        }

        /// <summary>
        /// The callers pass plain ints, which reach this params ArgBase array through an implicit
        /// conversion to ArgBase.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Enabled states are set before UpdateDisplay loads the values, so disabled controls still
        /// show the stored bits.
        /// </summary>
        private void InitializeDisplay()
        {
            // For example, with NumberOfRejecters at 2, rejectors 1 and 2 are enabled and 3 and 4
            // are disabled in both groups. Any value of 4 or more enables all four.
            int iMaxRejecters = LaneConfiguration.Instance().NumberOfRejecters;

            for (int ii = 0; ii < _partGoodBadAtRejectMaskAButtons.Length; ii++)
            {
                // Buttons for rejectors at or beyond NumberOfRejecters are disabled. With zero
                // rejecters every button in both groups is disabled.
                _partGoodBadAtRejectMaskAButtons[ii].Enabled = ii < iMaxRejecters;
                _partGoodBadAtRejectMaskBButtons[ii].Enabled = ii < iMaxRejecters;
            }

            for (int ii = 0; ii < _partPresentMaskChkBoxes.Length; ii++)
            {
                PTransCheckBoxV2 chk = _partPresentMaskChkBoxes[ii];
                // Without an eight-channel tracker only Part Detect (index 0) can be changed.
                // Input Events 1 to 4 stay disabled but still show and save their stored bits.
                chk.Enabled = m_is8ChannelPartTracker ? true : ii == 0 ? true : false;
            }

            UpdateDisplay();
        }

        /// <summary>
        /// Copies four words from LaneConfiguration into the controls. One BitArray32 is reused,
        /// and each word is loaded by reassigning Value.
        /// </summary>
        private void UpdateDisplay()
        {
            int iBitOffset;
            BitArray32 arry = new BitArray32();

            // Each checkbox takes the bit at its array index. Bits beyond the array length are
            // ignored.
            arry.Value = LaneConfiguration.Instance().XIOConfigWord_StaticBits;
            // The offset is reset to 0 before each word, so bit 0 always lines up with index 0 of
            // the next array.
            iBitOffset = 0;
            foreach (PTransCheckBoxV2 chk in _configChkBoxes)
            {
                chk.Checked = arry.Get(iBitOffset++);
            }

            // For example, a PartPresentMask of 5 checks Part Detect and Input Event 2 and clears
            // the rest.
            arry.Value = LaneConfiguration.Instance().PartPresentMask;
            iBitOffset = 0;
            foreach (PTransCheckBoxV2 chk in _partPresentMaskChkBoxes)
            {
                chk.Checked = arry.Get(iBitOffset++);
            }

            // For example, a mask of 4 selects rejector 3 in group A.
            arry.Value = LaneConfiguration.Instance().PartGoodBadAtRejectSetMaskA;
            iBitOffset = 0;
            foreach (PTransRadioButtonV2 chk in _partGoodBadAtRejectMaskAButtons)
            {
                chk.Checked = arry.Get(iBitOffset++);
            }

            arry.Value = LaneConfiguration.Instance().PartGoodBadAtRejectSetMaskB;
            iBitOffset = 0;
            foreach (PTransRadioButtonV2 chk in _partGoodBadAtRejectMaskBButtons)
            {
                chk.Checked = arry.Get(iBitOffset++);
            }
        }

        /// <summary>
        /// Mirrors UpdateDisplay in reverse: each word is rebuilt from zero out of the controls in
        /// the same index order. It only changes the in-memory LaneConfiguration, and OnOK calls
        /// Save separately.
        /// </summary>
        private void UpdateData()
        {
            LaneConfiguration config = LaneConfiguration.Instance();
            int iBitOffset;

            {
                BitArray32 arry = new BitArray32();
                // The word starts from zero, so any bit without a control is written back as
                // cleared.
                arry.Value = 0;
                iBitOffset = 0;
                foreach (PTransCheckBoxV2 chk in _configChkBoxes)
                {
                    arry.Set(iBitOffset++, chk.Checked);
                }
                // Only the low 16 bits are kept. At most four bits are set here, so the cast never
                // drops a set bit.
                config.XIOConfigWord_StaticBits = (UInt16)arry.Value;
            }

            {
                BitArray32 arry = new BitArray32();
                arry.Value = 0;
                iBitOffset = 0;
                foreach (PTransCheckBoxV2 chk in _partPresentMaskChkBoxes)
                {
                    arry.Set(iBitOffset++, chk.Checked);
                }
                // Five controls set at most bits 0 to 4, so the value is at most 31 and fits in 16
                // bits.
                config.PartPresentMask = (UInt16)arry.Value;
            }

            {
                BitArray32 arry = new BitArray32();
                arry.Value = 0;
                iBitOffset = 0;
                foreach (PTransRadioButtonV2 radio in _partGoodBadAtRejectMaskAButtons)
                {
                    arry.Set(iBitOffset++, radio.Checked);
                }
                // For example, with rejector 3 checked, the value is 4.
                config.PartGoodBadAtRejectSetMaskA = (UInt16)arry.Value;
            }

            {
                BitArray32 arry = new BitArray32();
                arry.Value = 0;
                iBitOffset = 0;
                foreach (PTransRadioButtonV2 radio in _partGoodBadAtRejectMaskBButtons)
                {
                    arry.Set(iBitOffset++, radio.Checked);
                }
                config.PartGoodBadAtRejectSetMaskB = (UInt16)arry.Value;
            }
        }

        /// <summary>
        /// UpdateData must run first, because the extended I/O message is built from the lane
        /// configuration rather than from the controls. The message is sent before Save, so if
        /// ConfigExtIO throws, Save and Close are skipped and the exception goes to the handler in
        /// Event_ucControlButtons_ButtonClicked.
        /// </summary>
        protected virtual void OnOK()
        {
            // The same Instance that UpdateData writes to is used for the message and for Save.
            LaneConfiguration config = LaneConfiguration.Instance();
            UpdateData();

            // The settings are sent to the tracker only when extended I/O is allowed. They are
            // saved locally in either case.
            if (config.PartTracker_AllowExtendedIO)
            {
                // The message is built from the configuration just updated, so it carries the
                // values from the controls.
                RemoteClassLib.StatisticsCommands.ConfigExtendedIOMSG m = config.CreateExtendedIOConfigMsg();
                RemoteClassLib.StatisticsCommands.Instance().ConfigExtIO(m);
            }

            // Save runs whether or not the message was sent.
            config.Save();

            // DialogResult is set before Close, so the caller reads OK once the dialog returns.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// UpdateData is not called, so edits made in the controls are discarded and
        /// LaneConfiguration is left as it was.
        /// </summary>
        protected virtual void OnCancel()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Exceptions from OnOK and OnCancel end up here. If Handle returns false the exception is
        /// swallowed, and when OnOK threw before Close the dialog stays open with its edits.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked( object sender, PopupDialogLib.ControlButtonClickedEventArgs e )
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case PopupDialogLib.ControlButton.Cancel: OnCancel(); break;
                    case PopupDialogLib.ControlButton.OK: OnOK(); break;

                    case PopupDialogLib.ControlButton.Apply:
                    case PopupDialogLib.ControlButton.Help:
                    case PopupDialogLib.ControlButton.Case:
                    case PopupDialogLib.ControlButton.ForceChassisTrigger:
                    case PopupDialogLib.ControlButton.ForceHeadTrigger:
                    // Only OK and Cancel are expected from the button strip, so any other button
                    // throws. The exception is passed to DefaultExceptionHandler and is rethrown
                    // only when Handle returns true.
                    default: throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    // The bare throw rethrows the caught exception with its original stack trace.
                    throw;
                }
            }
        }
    }
}

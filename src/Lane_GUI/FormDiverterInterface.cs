/*
 * Sets the layout, fonts, values and event handlers for part of the diverter form's controls,
 * putting many labels into initialization mode and suspending layout first; matching EndInit and
 * ResumeLayout calls must follow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Misc.GUI;


using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using System.Diagnostics.CodeAnalysis;

namespace Lane_GUI
{
    public partial class FormDiverterInterface : PShadowForm
    {
		#region InitializeComponent
		/// <summary>
		/// Handlers are wired here, so the methods they name must exist on this form.
		/// </summary>
		private void InitializeComponentPart2()
		{
			((System.ComponentModel.ISupportInitialize)this.lblSegment5TimingTravelAverage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblCalibrationColStartMinimum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment4TimingStartReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingStartMaximum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment5TimingTravelPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingStartAverage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingStartPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingStartReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment5TimingTravelReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment4TimingTravelMinimum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment3TimingStartPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingTravelMinimum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingStartAverage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingTravelMaximum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment4TimingTravelMaximum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingTravelAverage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingTravelPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment3TimingStartReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment1TimingTravelReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment4TimingTravelAverage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingStartPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingStartReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingTravelMinimum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingTravelMaximum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment4TimingTravelPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment3TimingTravelMinimum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingTravelAverage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingTravelPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment2TimingTravelReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment4TimingTravelReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment3TimingTravelMaximum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment3TimingTravelAverage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment3TimingTravelPrevious).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblSegment3TimingTravelReference).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblCalibrationColSegment).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.btnResetSegmentCounts).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblTitle).BeginInit();
			this.tlTopControls.SuspendLayout();
			this.tlSpeed.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.lblOKButtonDisabledReason).BeginInit();
			this.SuspendLayout();
			// 
			// btnConnect
			// 
			this.btnConnect._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.btnConnect._UnpressedText = "`Connect";
			this.btnConnect.AutoSize = true;
			this.btnConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnConnect.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnConnect.Location = new System.Drawing.Point(3, 3);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
			this.btnConnect.Size = new System.Drawing.Size(115, 47);
			this.btnConnect.TabIndex = 0;
			this.btnConnect.Click += new System.EventHandler(this.Event_btnConnect_Click);
			// 
			// chkAutomaticMode
			// 
			this.chkAutomaticMode._AutoAdjustFontSize = true;
			this.chkAutomaticMode._BoxToTextGap = 5;
			this.chkAutomaticMode._CheckboxSize = 40;
			this.chkAutomaticMode._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.chkAutomaticMode.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAutomaticMode.Location = new System.Drawing.Point(519, 0);
			this.chkAutomaticMode.Margin = new System.Windows.Forms.Padding(0);
			this.chkAutomaticMode.MinimumSize = new System.Drawing.Size(5, 5);
			this.chkAutomaticMode.Name = "chkAutomaticMode";
			this.chkAutomaticMode.Size = new System.Drawing.Size(225, 42);
			this.chkAutomaticMode.TabIndex = 0;
			this.chkAutomaticMode.Text = "`Automatic Mode";
			this.chkAutomaticMode.CheckedChanged += new System.EventHandler(this.Event_chkAutomaticMode_CheckedChanged);
			// 
			// lblSpeed
			// 
			this.lblSpeed._AutoAdjustFontSize = false;
			this.lblSpeed._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblSpeed._LineSkip_em = 0.1F;
			this.lblSpeed._UseEqualVerticalSpacing = true;
			this.lblSpeed.AutoSize = true;
			this.lblSpeed.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSpeed.Location = new System.Drawing.Point(3, 3);
			this.lblSpeed.MinimumSize = new System.Drawing.Size(0, 25);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Size = new System.Drawing.Size(81, 25);
			this.lblSpeed.TabIndex = 0;
			this.lblSpeed.TabStop = false;
			this.lblSpeed.Text = "`Speed:";
			this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSpeedFPM
			// 
			this.lblSpeedFPM._AutoAdjustFontSize = false;
			this.lblSpeedFPM._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblSpeedFPM._LineSkip_em = 0.1F;
			this.lblSpeedFPM._ShowBorderOutline = PopupDialogLib.ShowMode.Hidden;
			this.lblSpeedFPM._UseEqualVerticalSpacing = true;
			this.lblSpeedFPM.AutoSize = true;
			this.lblSpeedFPM.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSpeedFPM.Location = new System.Drawing.Point(271, 3);
			this.lblSpeedFPM.MinimumSize = new System.Drawing.Size(175, 25);
			this.lblSpeedFPM.Name = "lblSpeedFPM";
			this.lblSpeedFPM.Size = new System.Drawing.Size(175, 25);
			this.lblSpeedFPM.TabIndex = 0;
			this.lblSpeedFPM.TabStop = false;
			this.lblSpeedFPM.Text = "`329.1 feet/min";
			this.lblSpeedFPM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSpeedMPM
			// 
			this.lblSpeedMPM._AutoAdjustFontSize = false;
			this.lblSpeedMPM._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblSpeedMPM._LineSkip_em = 0.1F;
			this.lblSpeedMPM._ShowBorderOutline = PopupDialogLib.ShowMode.Hidden;
			this.lblSpeedMPM._UseEqualVerticalSpacing = true;
			this.lblSpeedMPM.AutoSize = true;
			this.lblSpeedMPM.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSpeedMPM.Location = new System.Drawing.Point(90, 3);
			this.lblSpeedMPM.MinimumSize = new System.Drawing.Size(175, 25);
			this.lblSpeedMPM.Name = "lblSpeedMPM";
			this.lblSpeedMPM.Size = new System.Drawing.Size(175, 25);
			this.lblSpeedMPM.TabIndex = 0;
			this.lblSpeedMPM.TabStop = false;
			this.lblSpeedMPM.Text = "`100.3 m/min";
			this.lblSpeedMPM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCurrentProduct
			// 
			this.lblCurrentProduct._AutoAdjustFontSize = false;
			this.lblCurrentProduct._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblCurrentProduct._LineSkip_em = 0.1F;
			this.lblCurrentProduct.AutoSize = true;
			this.lblCurrentProduct.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurrentProduct.Location = new System.Drawing.Point(1062, 65);
			this.lblCurrentProduct.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
			this.lblCurrentProduct.Name = "lblCurrentProduct";
			this.lblCurrentProduct.Size = new System.Drawing.Size(178, 15);
			this.lblCurrentProduct.TabIndex = 0;
			this.lblCurrentProduct.TabStop = false;
			this.lblCurrentProduct.Text = "`Current Product:";
			this.lblCurrentProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbCurrentProduct
			// 
			this.cmbCurrentProduct._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Full;
			this.cmbCurrentProduct._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.cmbCurrentProduct._ShowText = PopupDialogLib.ShowMode.Shown;
			this.cmbCurrentProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbCurrentProduct.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCurrentProduct.Location = new System.Drawing.Point(1041, 3);
			this.cmbCurrentProduct.MaximumSize = new System.Drawing.Size(550, 100);
			this.cmbCurrentProduct.MinimumSize = new System.Drawing.Size(150, 0);
			this.cmbCurrentProduct.Name = "cmbCurrentProduct";
			this.cmbCurrentProduct.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbCurrentProduct.SelectedIndex = -1;
			this.cmbCurrentProduct.SelectedItem = null;
			this.cmbCurrentProduct.Size = new System.Drawing.Size(266, 44);
			this.cmbCurrentProduct.TabIndex = 0;
			this.cmbCurrentProduct.Text = "cmbCurrentProduct";
			this.cmbCurrentProduct.SelectedIndexChanged += new System.EventHandler(this.Event_cmbCurrentProduct_SelectedIndexChanged);
			// 
			// lblPartProgramName
			// 
			this.lblPartProgramName._AutoAdjustFontSize = false;
			this.lblPartProgramName._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblPartProgramName._LineSkip_em = 0.1F;
			this.lblPartProgramName.AutoSize = true;
			this.lblPartProgramName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPartProgramName.Location = new System.Drawing.Point(1118, 142);
			this.lblPartProgramName.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
			this.lblPartProgramName.Name = "lblPartProgramName";
			this.lblPartProgramName.Size = new System.Drawing.Size(213, 19);
			this.lblPartProgramName.TabIndex = 0;
			this.lblPartProgramName.TabStop = false;
			this.lblPartProgramName.Text = "lblPartProgramName";
			this.lblPartProgramName.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblStatus
			// 
			this.lblStatus._AutoAdjustFontSize = true;
			this.lblStatus._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblStatus._LineSkip_em = 0.1F;
			this.lblStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Hidden;
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.Location = new System.Drawing.Point(20, 170);
			this.lblStatus.Margin = new System.Windows.Forms.Padding(20, 3, 23, 0);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(1311, 30);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.TabStop = false;
			this.lblStatus.Text = "lblStatus";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(20, 200);
			this.tabControl1.Margin = new System.Windows.Forms.Padding(20, 3, 23, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTab = this.tabPage1;
			this.tabControl1.Size = new System.Drawing.Size(1310, 800);
			this.tabControl1.TabIndex = 4;
			// 
			// tabPage1
			// 
			this.tabPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabPage1.Controls.Add(this.tlAlternate);
			this.tabPage1.Controls.Add(this.lblCycleCount);
			this.tabPage1.Controls.Add(this.tlSegmentControl);
			this.tabPage1.Controls.Add(this.tlSegmentsDiagnostics);
			this.tabPage1.Controls.Add(this.tlGeneralDiagnostics);
			this.tabPage1.Controls.Add(this.chkCycleSegments);
			this.tabPage1.Controls.Add(this.lblCyclesPerMinute);
			this.tabPage1.Controls.Add(this.txtCyclesPerMinute);
			this.tabPage1.Controls.Add(this.lblCyclesRemaining);
			this.tabPage1.Controls.Add(this.txtCyclesRemaining);
			this.tabPage1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tabPage1.InternalPageIndex = 0;
			this.tabPage1.Location = new System.Drawing.Point(0, 65);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(1310, 735);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "`Diagnostics";
			// 
			// tlAlternate
			// 
			this.tlAlternate._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.tlAlternate._BorderColor = System.Drawing.Color.Empty;
			this.tlAlternate.AutoSize = true;
			this.tlAlternate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlAlternate.ColumnCount = 3;
			this.tlAlternate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tlAlternate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlAlternate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlAlternate.Controls.Add(this.chkAlternateEnabled, 0, 0);
			this.tlAlternate.Controls.Add(this.chkAlternateDivertAll, 1, 3);
			this.tlAlternate.Controls.Add(this.tlDivertedStraight, 1, 1);
			this.tlAlternate.Controls.Add(this.chkAlternateDivertNone, 2, 3);
			this.tlAlternate.Location = new System.Drawing.Point(818, 438);
			this.tlAlternate.Margin = new System.Windows.Forms.Padding(50, 3, 33, 3);
			this.tlAlternate.Name = "tlAlternate";
			this.tlAlternate.RowCount = 4;
			this.tlAlternate.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlAlternate.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlAlternate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlAlternate.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlAlternate.Size = new System.Drawing.Size(460, 232);
			this.tlAlternate.TabIndex = 72;
			// 
			// chkAlternateEnabled
			// 
			this.chkAlternateEnabled._AutoAdjustFontSize = true;
			this.chkAlternateEnabled._BoxToTextGap = 5;
			this.chkAlternateEnabled._CheckboxSize = 40;
			this.chkAlternateEnabled._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.tlAlternate.SetColumnSpan(this.chkAlternateEnabled, 3);
			this.chkAlternateEnabled.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAlternateEnabled.Location = new System.Drawing.Point(0, 0);
			this.chkAlternateEnabled.Margin = new System.Windows.Forms.Padding(0);
			this.chkAlternateEnabled.MinimumSize = new System.Drawing.Size(5, 5);
			this.chkAlternateEnabled.Name = "chkAlternateEnabled";
			this.chkAlternateEnabled.Size = new System.Drawing.Size(370, 42);
			this.chkAlternateEnabled.TabIndex = 52;
			this.chkAlternateEnabled.Text = "`Alternate Diverted and Straight";
			this.chkAlternateEnabled.CheckedChanged += new System.EventHandler(this.Event_chkAlternateEnabled_CheckedChanged);
			// 
			// chkAlternateDivertAll
			// 
			this.chkAlternateDivertAll._AutoAdjustFontSize = true;
			this.chkAlternateDivertAll._BoxToTextGap = 5;
			this.chkAlternateDivertAll._CheckboxSize = 40;
			this.chkAlternateDivertAll._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.chkAlternateDivertAll.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAlternateDivertAll.Location = new System.Drawing.Point(50, 190);
			this.chkAlternateDivertAll.Margin = new System.Windows.Forms.Padding(0);
			this.chkAlternateDivertAll.MaximumSize = new System.Drawing.Size(250, 70);
			this.chkAlternateDivertAll.MinimumSize = new System.Drawing.Size(5, 5);
			this.chkAlternateDivertAll.Name = "chkAlternateDivertAll";
			this.chkAlternateDivertAll.Size = new System.Drawing.Size(152, 42);
			this.chkAlternateDivertAll.TabIndex = 61;
			this.chkAlternateDivertAll.Text = "`Divert All";
			this.chkAlternateDivertAll.CheckedChanged += new System.EventHandler(this.Event_chkAlternateDivertAll_CheckedChanged);
			// 
			// tlDivertedStraight
			// 
			this.tlDivertedStraight._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.tlDivertedStraight._BorderColor = System.Drawing.Color.Empty;
			this.tlDivertedStraight.AutoSize = true;
			this.tlDivertedStraight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlDivertedStraight.ColumnCount = 4;
			this.tlAlternate.SetColumnSpan(this.tlDivertedStraight, 2);
			this.tlDivertedStraight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlDivertedStraight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlDivertedStraight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlDivertedStraight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlDivertedStraight.Controls.Add(this.lblAlternateNumberDiverted, 0, 0);
			this.tlDivertedStraight.Controls.Add(this.lblAlternateNumberStraight, 0, 2);
			this.tlDivertedStraight.Controls.Add(this.txtAlternateNumberDiverted, 1, 0);
			this.tlDivertedStraight.Controls.Add(this.txtAlternateNumberStraight, 1, 2);
			this.tlDivertedStraight.Controls.Add(this.btnAlternateAddDiverted, 2, 0);
			this.tlDivertedStraight.Controls.Add(this.txtAlternateAddStraight, 3, 2);
			this.tlDivertedStraight.Controls.Add(this.txtAlternateAddDiverted, 3, 0);
			this.tlDivertedStraight.Controls.Add(this.btnAlternateAddStraight, 2, 2);
			this.tlDivertedStraight.Location = new System.Drawing.Point(53, 45);
			this.tlDivertedStraight.Name = "tlDivertedStraight";
			this.tlDivertedStraight.RowCount = 3;
			this.tlDivertedStraight.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlDivertedStraight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlDivertedStraight.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlDivertedStraight.Size = new System.Drawing.Size(404, 122);
			this.tlDivertedStraight.TabIndex = 71;
			// 
			// lblAlternateNumberDiverted
			// 
			this.lblAlternateNumberDiverted._AutoAdjustFontSize = false;
			this.lblAlternateNumberDiverted._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblAlternateNumberDiverted._LineSkip_em = 0.1F;
			this.lblAlternateNumberDiverted._ShowBorderOutline = PopupDialogLib.ShowMode.Hidden;
			this.lblAlternateNumberDiverted.AutoSize = true;
			this.lblAlternateNumberDiverted.Location = new System.Drawing.Point(3, 3);
			this.lblAlternateNumberDiverted.MinimumSize = new System.Drawing.Size(0, 45);
			this.lblAlternateNumberDiverted.Name = "lblAlternateNumberDiverted";
			this.lblAlternateNumberDiverted.Size = new System.Drawing.Size(162, 45);
			this.lblAlternateNumberDiverted.TabIndex = 53;
			this.lblAlternateNumberDiverted.TabStop = false;
			this.lblAlternateNumberDiverted.Text = "`Parts Diverted:";
			this.lblAlternateNumberDiverted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAlternateNumberStraight
			// 
			this.lblAlternateNumberStraight._AutoAdjustFontSize = false;
			this.lblAlternateNumberStraight._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblAlternateNumberStraight._LineSkip_em = 0.1F;
			this.lblAlternateNumberStraight._ShowBorderOutline = PopupDialogLib.ShowMode.Hidden;
			this.lblAlternateNumberStraight.AutoSize = true;
			this.lblAlternateNumberStraight.Location = new System.Drawing.Point(3, 74);
			this.lblAlternateNumberStraight.MinimumSize = new System.Drawing.Size(0, 45);
			this.lblAlternateNumberStraight.Name = "lblAlternateNumberStraight";
			this.lblAlternateNumberStraight.Size = new System.Drawing.Size(156, 45);
			this.lblAlternateNumberStraight.TabIndex = 57;
			this.lblAlternateNumberStraight.TabStop = false;
			this.lblAlternateNumberStraight.Text = "`Parts Straight:";
			this.lblAlternateNumberStraight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtAlternateNumberDiverted
			// 
			this.txtAlternateNumberDiverted._AllowKeypad = true;
			this.txtAlternateNumberDiverted._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Clamp;
			this.txtAlternateNumberDiverted._DesignShowValidatedNumberEntry = false;
			this.txtAlternateNumberDiverted._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateNumberDiverted._NumberOfDecimals = ((uint)(0u));
			this.txtAlternateNumberDiverted._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.txtAlternateNumberDiverted._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateNumberDiverted.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.txtAlternateNumberDiverted.Cursor = System.Windows.Forms.Cursors.Hand;
			this.txtAlternateNumberDiverted.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAlternateNumberDiverted.Location = new System.Drawing.Point(171, 0);
			this.txtAlternateNumberDiverted.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.txtAlternateNumberDiverted.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.txtAlternateNumberDiverted.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtAlternateNumberDiverted.Name = "txtAlternateNumberDiverted";
			this.txtAlternateNumberDiverted.Size = new System.Drawing.Size(60, 45);
			this.txtAlternateNumberDiverted.TabIndex = 54;
			this.txtAlternateNumberDiverted.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
			// 
			// txtAlternateNumberStraight
			// 
			this.txtAlternateNumberStraight._AllowKeypad = true;
			this.txtAlternateNumberStraight._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Clamp;
			this.txtAlternateNumberStraight._DesignShowValidatedNumberEntry = false;
			this.txtAlternateNumberStraight._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateNumberStraight._NumberOfDecimals = ((uint)(0u));
			this.txtAlternateNumberStraight._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.txtAlternateNumberStraight._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateNumberStraight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.txtAlternateNumberStraight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.txtAlternateNumberStraight.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAlternateNumberStraight.Location = new System.Drawing.Point(171, 71);
			this.txtAlternateNumberStraight.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.txtAlternateNumberStraight.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.txtAlternateNumberStraight.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtAlternateNumberStraight.Name = "txtAlternateNumberStraight";
			this.txtAlternateNumberStraight.Size = new System.Drawing.Size(60, 45);
			this.txtAlternateNumberStraight.TabIndex = 58;
			this.txtAlternateNumberStraight.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
			// 
			// btnAlternateAddDiverted
			// 
			this.btnAlternateAddDiverted._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.btnAlternateAddDiverted._UnpressedText = "`ADD:";
			this.btnAlternateAddDiverted.AutoSize = true;
			this.btnAlternateAddDiverted.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnAlternateAddDiverted.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAlternateAddDiverted.Location = new System.Drawing.Point(256, 3);
			this.btnAlternateAddDiverted.Margin = new System.Windows.Forms.Padding(25, 3, 0, 0);
			this.btnAlternateAddDiverted.MaximumSize = new System.Drawing.Size(160, 36);
			this.btnAlternateAddDiverted.MinimumSize = new System.Drawing.Size(80, 45);
			this.btnAlternateAddDiverted.Name = "btnAlternateAddDiverted";
			this.btnAlternateAddDiverted.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
			this.btnAlternateAddDiverted.Size = new System.Drawing.Size(81, 45);
			this.btnAlternateAddDiverted.TabIndex = 55;
			this.btnAlternateAddDiverted.Click += new System.EventHandler(this.Event_btnAlternateAddDiverted_Click);
			// 
			// txtAlternateAddStraight
			// 
			this.txtAlternateAddStraight._AllowKeypad = true;
			this.txtAlternateAddStraight._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Clamp;
			this.txtAlternateAddStraight._DesignShowValidatedNumberEntry = false;
			this.txtAlternateAddStraight._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateAddStraight._NumberOfDecimals = ((uint)(0u));
			this.txtAlternateAddStraight._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.txtAlternateAddStraight._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateAddStraight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.txtAlternateAddStraight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.txtAlternateAddStraight.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAlternateAddStraight.Location = new System.Drawing.Point(344, 71);
			this.txtAlternateAddStraight.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
			this.txtAlternateAddStraight.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.txtAlternateAddStraight.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtAlternateAddStraight.Name = "txtAlternateAddStraight";
			this.txtAlternateAddStraight.Size = new System.Drawing.Size(60, 45);
			this.txtAlternateAddStraight.TabIndex = 60;
			this.txtAlternateAddStraight.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.txtAlternateAddStraight.DropDownClosed += new System.EventHandler(this.Event_txtAlternateAddStraight_DropDownClosed);
			// 
			// txtAlternateAddDiverted
			// 
			this.txtAlternateAddDiverted._AllowKeypad = true;
			this.txtAlternateAddDiverted._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Clamp;
			this.txtAlternateAddDiverted._DesignShowValidatedNumberEntry = false;
			this.txtAlternateAddDiverted._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateAddDiverted._NumberOfDecimals = ((uint)(0u));
			this.txtAlternateAddDiverted._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.txtAlternateAddDiverted._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtAlternateAddDiverted.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.txtAlternateAddDiverted.Cursor = System.Windows.Forms.Cursors.Hand;
			this.txtAlternateAddDiverted.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAlternateAddDiverted.Location = new System.Drawing.Point(344, 0);
			this.txtAlternateAddDiverted.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
			this.txtAlternateAddDiverted.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.txtAlternateAddDiverted.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtAlternateAddDiverted.Name = "txtAlternateAddDiverted";
			this.txtAlternateAddDiverted.Size = new System.Drawing.Size(60, 45);
			this.txtAlternateAddDiverted.TabIndex = 56;
			this.txtAlternateAddDiverted.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.txtAlternateAddDiverted.DropDownClosed += new System.EventHandler(this.Event_txtAlternateAddDiverted_DropDownClosed);
			// 
			// btnAlternateAddStraight
			// 
			this.btnAlternateAddStraight._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.btnAlternateAddStraight._UnpressedText = "`ADD:";
			this.btnAlternateAddStraight.AutoSize = true;
			this.btnAlternateAddStraight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnAlternateAddStraight.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAlternateAddStraight.Location = new System.Drawing.Point(256, 74);
			this.btnAlternateAddStraight.Margin = new System.Windows.Forms.Padding(25, 3, 0, 0);
			this.btnAlternateAddStraight.MaximumSize = new System.Drawing.Size(160, 36);
			this.btnAlternateAddStraight.MinimumSize = new System.Drawing.Size(80, 45);
			this.btnAlternateAddStraight.Name = "btnAlternateAddStraight";
			this.btnAlternateAddStraight.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
			this.btnAlternateAddStraight.Size = new System.Drawing.Size(81, 45);
			this.btnAlternateAddStraight.TabIndex = 59;
			this.btnAlternateAddStraight.Click += new System.EventHandler(this.Event_btnAlternateAddStraight_Click);
			// 
			// chkAlternateDivertNone
			// 
			this.chkAlternateDivertNone._AutoAdjustFontSize = true;
			this.chkAlternateDivertNone._BoxToTextGap = 5;
			this.chkAlternateDivertNone._CheckboxSize = 40;
			this.chkAlternateDivertNone._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.chkAlternateDivertNone._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Checked;
			this.chkAlternateDivertNone.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAlternateDivertNone.Location = new System.Drawing.Point(232, 190);
			this.chkAlternateDivertNone.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
			this.chkAlternateDivertNone.MaximumSize = new System.Drawing.Size(250, 70);
			this.chkAlternateDivertNone.MinimumSize = new System.Drawing.Size(5, 5);
			this.chkAlternateDivertNone.Name = "chkAlternateDivertNone";
			this.chkAlternateDivertNone.Size = new System.Drawing.Size(181, 42);
			this.chkAlternateDivertNone.TabIndex = 62;
			this.chkAlternateDivertNone.Text = "`Divert None";
			this.chkAlternateDivertNone.CheckedChanged += new System.EventHandler(this.Event_chkAlternateDivertNone_CheckedChanged);
			// 
			// lblCycleCount
			// 
			this.lblCycleCount._AutoAdjustFontSize = true;
			this.lblCycleCount._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.lblCycleCount._LineSkip_em = 0.1F;
			this.lblCycleCount._ShowBorderOutline = PopupDialogLib.ShowMode.Hidden;
			this.lblCycleCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCycleCount.Location = new System.Drawing.Point(132, 81);
			this.lblCycleCount.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.lblCycleCount.MaximumSize = new System.Drawing.Size(550, 50);
			this.lblCycleCount.Name = "lblCycleCount";
			this.lblCycleCount.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
			this.lblCycleCount.Size = new System.Drawing.Size(550, 50);
			this.lblCycleCount.TabIndex = 11;
			this.lblCycleCount.TabStop = false;
			this.lblCycleCount.Text = "`Cycle Count";
			this.lblCycleCount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tlSegmentControl
			// 
			this.tlSegmentControl._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.tlSegmentControl._BorderColor = System.Drawing.Color.Empty;
			this.tlSegmentControl.AutoSize = true;
			this.tlSegmentControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlSegmentControl.ColumnCount = 4;
			this.tlSegmentControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentControl.Controls.Add(this.chkManualSegmentsActive, 0, 0);
			this.tlSegmentControl.Controls.Add(this.btnAllOut, 1, 0);
			this.tlSegmentControl.Controls.Add(this.btnAllIn, 2, 0);
			this.tlSegmentControl.Location = new System.Drawing.Point(15, 16);
			this.tlSegmentControl.Margin = new System.Windows.Forms.Padding(15, 3, 33, 3);
			this.tlSegmentControl.Name = "tlSegmentControl";
			this.tlSegmentControl.RowCount = 1;
			this.tlSegmentControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentControl.Size = new System.Drawing.Size(531, 53);
			this.tlSegmentControl.TabIndex = 70;
			// 
			// chkManualSegmentsActive
			// 
			this.chkManualSegmentsActive._AutoAdjustFontSize = true;
			this.chkManualSegmentsActive._BoxToTextGap = 5;
			this.chkManualSegmentsActive._CheckboxSize = 40;
			this.chkManualSegmentsActive._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.chkManualSegmentsActive.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkManualSegmentsActive.Location = new System.Drawing.Point(0, 0);
			this.chkManualSegmentsActive.Margin = new System.Windows.Forms.Padding(0);
			this.chkManualSegmentsActive.MinimumSize = new System.Drawing.Size(5, 5);
			this.chkManualSegmentsActive.Name = "chkManualSegmentsActive";
			this.chkManualSegmentsActive.Size = new System.Drawing.Size(230, 42);
			this.chkManualSegmentsActive.TabIndex = 1;
			this.chkManualSegmentsActive.Text = "`Segment Control";
			this.chkManualSegmentsActive.CheckedChanged += new System.EventHandler(this.Event_chkManualSegmentsActive_CheckedChanged);
			// 
			// btnAllOut
			// 
			this.btnAllOut._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.btnAllOut._UnpressedText = "`All (OUT)";
			this.btnAllOut.AutoSize = true;
			this.btnAllOut.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAllOut.Location = new System.Drawing.Point(245, 3);
			this.btnAllOut.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
			this.btnAllOut.Name = "btnAllOut";
			this.btnAllOut.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
			this.btnAllOut.Size = new System.Drawing.Size(125, 47);
			this.btnAllOut.TabIndex = 44;
			this.btnAllOut.Click += new System.EventHandler(this.Event_btnAllOut_Click);
			// 
			// btnAllIn
			// 
			this.btnAllIn._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.btnAllIn._UnpressedText = "`All (in)";
			this.btnAllIn.AutoSize = true;
			this.btnAllIn.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAllIn.Location = new System.Drawing.Point(403, 3);
			this.btnAllIn.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
			this.btnAllIn.MinimumSize = new System.Drawing.Size(125, 47);
			this.btnAllIn.Name = "btnAllIn";
			this.btnAllIn.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
			this.btnAllIn.Size = new System.Drawing.Size(125, 47);
			this.btnAllIn.TabIndex = 45;
			this.btnAllIn.Click += new System.EventHandler(this.Event_btnAllIn_Click);
			// 
			// tlSegmentsDiagnostics
			// 
			this.tlSegmentsDiagnostics._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.tlSegmentsDiagnostics._BorderColor = System.Drawing.Color.Empty;
			this.tlSegmentsDiagnostics.AutoSize = true;
			this.tlSegmentsDiagnostics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlSegmentsDiagnostics.ColumnCount = 5;
			this.tlSegmentsDiagnostics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentsDiagnostics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentsDiagnostics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentsDiagnostics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlSegmentsDiagnostics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegmentColCylinders, 2, 0);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegmentColValves, 4, 0);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtMaxValveCycles, 4, 11);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment9Extended, 1, 9);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment9CylinderCycles, 2, 9);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment9ValveCycles, 4, 9);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment9Manual, 0, 9);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment8Manual, 0, 8);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment8Extended, 1, 8);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment7Manual, 0, 7);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment8CylinderCycles, 2, 8);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment6Manual, 0, 6);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment8ValveCycles, 4, 8);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment7Extended, 1, 7);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment5Manual, 0, 5);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment4Manual, 0, 4);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment7CylinderCycles, 2, 7);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment6Extended, 1, 6);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment3Manual, 0, 3);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment7ValveCycles, 4, 7);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment2Manual, 0, 2);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment5Extended, 1, 5);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment6CylinderCycles, 2, 6);
			this.tlSegmentsDiagnostics.Controls.Add(this.chkSegment1Manual, 0, 1);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment1Extended, 1, 1);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment4Extended, 1, 4);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment6ValveCycles, 4, 6);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment1CylinderCycles, 2, 1);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment5CylinderCycles, 2, 5);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment1ValveCycles, 4, 1);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment3Extended, 1, 3);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblSegment2Extended, 1, 2);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment2CylinderCycles, 2, 2);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment5ValveCycles, 4, 5);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment4CylinderCycles, 2, 4);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment2ValveCycles, 4, 2);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment3CylinderCycles, 2, 3);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment3ValveCycles, 4, 3);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtSegment4ValveCycles, 4, 4);
			this.tlSegmentsDiagnostics.Controls.Add(this.txtMaxCylinderCycles, 2, 11);
			this.tlSegmentsDiagnostics.Controls.Add(this.lblMaxCycles, 1, 11);
			this.tlSegmentsDiagnostics.Location = new System.Drawing.Point(15, 138);
			this.tlSegmentsDiagnostics.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
			this.tlSegmentsDiagnostics.MinimumSize = new System.Drawing.Size(0, 45);
			this.tlSegmentsDiagnostics.Name = "tlSegmentsDiagnostics";
			this.tlSegmentsDiagnostics.RowCount = 12;
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlSegmentsDiagnostics.RowStyles.Add(new System.Windows.Forms.RowStyle());
		}
		#endregion
	}
}

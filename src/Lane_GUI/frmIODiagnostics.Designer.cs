using System;
using System.Windows.Forms;

using Misc;

using GUIElementsLib;
using RemoteClassLib;
using PopupDialogLib;
using System.Threading;

namespace Lane_GUI
{
    public partial class frmIODiagnostics : PShadowForm
    {
        /// <summary>
        /// Builds the layout; every indicator starts off and the simulated-mode notice starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIODiagnostics));
            this.timerInputs = new System.Windows.Forms.Timer(this.components);
            this.lblCaptPartRate = new PopupDialogLib.PTransLabelV2();
            this.lblPartRateValue = new PopupDialogLib.PTransLabelV2();
            this.lblCaptEncoderRate = new PopupDialogLib.PTransLabelV2();
            this.lblEncoderRateValue = new PopupDialogLib.PTransLabelV2();
            this.groupOutput = new PopupDialogLib.PTransGroupBox();
            this.lblTitleOutputs = new PopupDialogLib.PTransLabelV2();
            this.lblOut05 = new PopupDialogLib.PTransLabelV2();
            this.lblOut04 = new PopupDialogLib.PTransLabelV2();
            this.lblOut03 = new PopupDialogLib.PTransLabelV2();
            this.lblOut02 = new PopupDialogLib.PTransLabelV2();
            this.lblOut01 = new PopupDialogLib.PTransLabelV2();
            this.lblOut00 = new PopupDialogLib.PTransLabelV2();
            this.ledOut05 = new PopupDialogLib.LED();
            this.ledOut04 = new PopupDialogLib.LED();
            this.ledOut03 = new PopupDialogLib.LED();
            this.ledOut02 = new PopupDialogLib.LED();
            this.ledOut01 = new PopupDialogLib.LED();
            this.ledOut00 = new PopupDialogLib.LED();
            this.lblOut33 = new PopupDialogLib.PTransLabelV2();
            this.lblOut32 = new PopupDialogLib.PTransLabelV2();
            this.lblOut31 = new PopupDialogLib.PTransLabelV2();
            this.lblOut30 = new PopupDialogLib.PTransLabelV2();
            this.ledOut33 = new PopupDialogLib.LED();
            this.ledOut32 = new PopupDialogLib.LED();
            this.ledOut31 = new PopupDialogLib.LED();
            this.ledOut30 = new PopupDialogLib.LED();
            this.lblOut27 = new PopupDialogLib.PTransLabelV2();
            this.lblOut26 = new PopupDialogLib.PTransLabelV2();
            this.lblOut25 = new PopupDialogLib.PTransLabelV2();
            this.lblOut24 = new PopupDialogLib.PTransLabelV2();
            this.lblOut23 = new PopupDialogLib.PTransLabelV2();
            this.lblOut22 = new PopupDialogLib.PTransLabelV2();
            this.lblOut21 = new PopupDialogLib.PTransLabelV2();
            this.lblOut20 = new PopupDialogLib.PTransLabelV2();
            this.ledOut27 = new PopupDialogLib.LED();
            this.ledOut26 = new PopupDialogLib.LED();
            this.ledOut25 = new PopupDialogLib.LED();
            this.ledOut24 = new PopupDialogLib.LED();
            this.ledOut23 = new PopupDialogLib.LED();
            this.ledOut22 = new PopupDialogLib.LED();
            this.ledOut21 = new PopupDialogLib.LED();
            this.ledOut20 = new PopupDialogLib.LED();
            this.lblOut17 = new PopupDialogLib.PTransLabelV2();
            this.lblOut16 = new PopupDialogLib.PTransLabelV2();
            this.lblOut15 = new PopupDialogLib.PTransLabelV2();
            this.lblOut14 = new PopupDialogLib.PTransLabelV2();
            this.lblOut13 = new PopupDialogLib.PTransLabelV2();
            this.lblOut12 = new PopupDialogLib.PTransLabelV2();
            this.lblOut11 = new PopupDialogLib.PTransLabelV2();
            this.lblOut10 = new PopupDialogLib.PTransLabelV2();
            this.ledOut17 = new PopupDialogLib.LED();
            this.ledOut16 = new PopupDialogLib.LED();
            this.ledOut15 = new PopupDialogLib.LED();
            this.ledOut14 = new PopupDialogLib.LED();
            this.ledOut13 = new PopupDialogLib.LED();
            this.ledOut12 = new PopupDialogLib.LED();
            this.ledOut11 = new PopupDialogLib.LED();
            this.ledOut10 = new PopupDialogLib.LED();
            this.ledIn00 = new PopupDialogLib.LED();
            this.ledIn01 = new PopupDialogLib.LED();
            this.ledIn02 = new PopupDialogLib.LED();
            this.ledIn03 = new PopupDialogLib.LED();
            this.ledIn04 = new PopupDialogLib.LED();
            this.ledIn05 = new PopupDialogLib.LED();
            this.ledIn06 = new PopupDialogLib.LED();
            this.ledIn07 = new PopupDialogLib.LED();
            this.lblIn00 = new PopupDialogLib.PTransLabelV2();
            this.lblIn01 = new PopupDialogLib.PTransLabelV2();
            this.lblIn02 = new PopupDialogLib.PTransLabelV2();
            this.lblIn03 = new PopupDialogLib.PTransLabelV2();
            this.lblIn04 = new PopupDialogLib.PTransLabelV2();
            this.lblIn05 = new PopupDialogLib.PTransLabelV2();
            this.lblIn06 = new PopupDialogLib.PTransLabelV2();
            this.lblIn07 = new PopupDialogLib.PTransLabelV2();
            this.ledIn10 = new PopupDialogLib.LED();
            this.ledIn11 = new PopupDialogLib.LED();
            this.ledIn12 = new PopupDialogLib.LED();
            this.ledIn13 = new PopupDialogLib.LED();
            this.ledIn14 = new PopupDialogLib.LED();
            this.ledIn15 = new PopupDialogLib.LED();
            this.ledIn16 = new PopupDialogLib.LED();
            this.ledIn17 = new PopupDialogLib.LED();
            this.lblIn10 = new PopupDialogLib.PTransLabelV2();
            this.lblIn11 = new PopupDialogLib.PTransLabelV2();
            this.lblIn12 = new PopupDialogLib.PTransLabelV2();
            this.lblIn13 = new PopupDialogLib.PTransLabelV2();
            this.lblIn14 = new PopupDialogLib.PTransLabelV2();
            this.lblIn15 = new PopupDialogLib.PTransLabelV2();
            this.lblIn16 = new PopupDialogLib.PTransLabelV2();
            this.lblIn17 = new PopupDialogLib.PTransLabelV2();
            this.ledIn20 = new PopupDialogLib.LED();
            this.ledIn21 = new PopupDialogLib.LED();
            this.ledIn22 = new PopupDialogLib.LED();
            this.ledIn23 = new PopupDialogLib.LED();
            this.ledIn24 = new PopupDialogLib.LED();
            this.ledIn25 = new PopupDialogLib.LED();
            this.ledIn26 = new PopupDialogLib.LED();
            this.ledIn27 = new PopupDialogLib.LED();
            this.lblIn20 = new PopupDialogLib.PTransLabelV2();
            this.lblIn21 = new PopupDialogLib.PTransLabelV2();
            this.lblIn22 = new PopupDialogLib.PTransLabelV2();
            this.lblIn23 = new PopupDialogLib.PTransLabelV2();
            this.lblIn24 = new PopupDialogLib.PTransLabelV2();
            this.lblIn25 = new PopupDialogLib.PTransLabelV2();
            this.lblIn26 = new PopupDialogLib.PTransLabelV2();
            this.lblIn27 = new PopupDialogLib.PTransLabelV2();
            this.ledIn30 = new PopupDialogLib.LED();
            this.ledIn31 = new PopupDialogLib.LED();
            this.ledIn32 = new PopupDialogLib.LED();
            this.ledIn33 = new PopupDialogLib.LED();
            this.ledIn34 = new PopupDialogLib.LED();
            this.ledIn35 = new PopupDialogLib.LED();
            this.ledIn36 = new PopupDialogLib.LED();
            this.ledIn37 = new PopupDialogLib.LED();
            this.lblIn30 = new PopupDialogLib.PTransLabelV2();
            this.lblIn31 = new PopupDialogLib.PTransLabelV2();
            this.lblIn32 = new PopupDialogLib.PTransLabelV2();
            this.lblIn33 = new PopupDialogLib.PTransLabelV2();
            this.lblIn34 = new PopupDialogLib.PTransLabelV2();
            this.lblIn35 = new PopupDialogLib.PTransLabelV2();
            this.lblIn36 = new PopupDialogLib.PTransLabelV2();
            this.lblIn37 = new PopupDialogLib.PTransLabelV2();
            this.groupInput = new PopupDialogLib.PTransGroupBox();
            this.lblTitleInputs = new PopupDialogLib.PTransLabelV2();
            this.tlRates = new PopupDialogLib.PTransTableLayoutPanel();
            this.btnReset = new PopupDialogLib.PTransTextButtonV2();
            this.btnStartStop = new PopupDialogLib.PTransTextButtonV2();
            this.lblEncoderCounts = new PopupDialogLib.PTransLabelV2();
            this.lblEncoderCountValue = new PopupDialogLib.PTransLabelV2();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblSimulatedMode = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartRateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptEncoderRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncoderRateValue)).BeginInit();
            this.groupOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleOutputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn37)).BeginInit();
            this.groupInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleInputs)).BeginInit();
            this.tlRates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncoderCounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncoderCountValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSimulatedMode)).BeginInit();
            this.SuspendLayout();
            // 
            // timerInputs
            // 
            this.timerInputs.Tick += new System.EventHandler(this.Event_timerInputs_Tick);
            // 
            // lblCaptPartRate
            // 
            this.lblCaptPartRate._AutoAdjustFontSize = false;
            this.lblCaptPartRate._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptPartRate._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptPartRate._LineSkip_em = 0.1F;
            this.lblCaptPartRate._MinFontSize_points = 8F;
            this.lblCaptPartRate._PinTextLayout = false;
            this.lblCaptPartRate._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptPartRate._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblCaptPartRate._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptPartRate._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptPartRate._UseEqualVerticalSpacing = false;
            this.lblCaptPartRate.AutoSize = true;
            this.lblCaptPartRate.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptPartRate.Location = new System.Drawing.Point(3, 3);
            this.lblCaptPartRate.Name = "lblCaptPartRate";
            this.lblCaptPartRate.Size = new System.Drawing.Size(149, 18);
            this.lblCaptPartRate.TabIndex = 5;
            this.lblCaptPartRate.TabStop = false;
            this.lblCaptPartRate.Text = "lblCaptPartRate";
            this.lblCaptPartRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPartRateValue
            // 
            this.lblPartRateValue._AutoAdjustFontSize = false;
            this.lblPartRateValue._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblPartRateValue._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblPartRateValue._LineSkip_em = 0.1F;
            this.lblPartRateValue._MinFontSize_points = 8F;
            this.lblPartRateValue._PinTextLayout = false;
            this.lblPartRateValue._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblPartRateValue._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblPartRateValue._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblPartRateValue._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblPartRateValue._UseEqualVerticalSpacing = false;
            this.lblPartRateValue.AutoSize = true;
            this.lblPartRateValue.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPartRateValue.Location = new System.Drawing.Point(189, 3);
            this.lblPartRateValue.Name = "lblPartRateValue";
            this.lblPartRateValue.Padding = new System.Windows.Forms.Padding(2, 0, 4, 0);
            this.lblPartRateValue.Size = new System.Drawing.Size(164, 14);
            this.lblPartRateValue.TabIndex = 6;
            this.lblPartRateValue.TabStop = false;
            this.lblPartRateValue.Text = "lblPartRateValue";
            this.lblPartRateValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCaptEncoderRate
            // 
            this.lblCaptEncoderRate._AutoAdjustFontSize = false;
            this.lblCaptEncoderRate._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptEncoderRate._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptEncoderRate._LineSkip_em = 0.1F;
            this.lblCaptEncoderRate._MinFontSize_points = 8F;
            this.lblCaptEncoderRate._PinTextLayout = false;
            this.lblCaptEncoderRate._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptEncoderRate._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblCaptEncoderRate._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptEncoderRate._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptEncoderRate._UseEqualVerticalSpacing = false;
            this.lblCaptEncoderRate.AutoSize = true;
            this.lblCaptEncoderRate.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptEncoderRate.Location = new System.Drawing.Point(3, 34);
            this.lblCaptEncoderRate.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lblCaptEncoderRate.Name = "lblCaptEncoderRate";
            this.lblCaptEncoderRate.Size = new System.Drawing.Size(180, 18);
            this.lblCaptEncoderRate.TabIndex = 7;
            this.lblCaptEncoderRate.TabStop = false;
            this.lblCaptEncoderRate.Text = "lblCaptEncodeRate";
            this.lblCaptEncoderRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEncoderRateValue
            // 
            this.lblEncoderRateValue._AutoAdjustFontSize = false;
            this.lblEncoderRateValue._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblEncoderRateValue._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblEncoderRateValue._LineSkip_em = 0.1F;
            this.lblEncoderRateValue._MinFontSize_points = 8F;
            this.lblEncoderRateValue._PinTextLayout = false;
            this.lblEncoderRateValue._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblEncoderRateValue._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblEncoderRateValue._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblEncoderRateValue._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblEncoderRateValue._UseEqualVerticalSpacing = false;
            this.lblEncoderRateValue.AutoSize = true;
            this.lblEncoderRateValue.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncoderRateValue.Location = new System.Drawing.Point(189, 34);
            this.lblEncoderRateValue.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lblEncoderRateValue.Name = "lblEncoderRateValue";
            this.lblEncoderRateValue.Padding = new System.Windows.Forms.Padding(2, 0, 4, 0);
            this.lblEncoderRateValue.Size = new System.Drawing.Size(202, 14);
            this.lblEncoderRateValue.TabIndex = 8;
            this.lblEncoderRateValue.TabStop = false;
            this.lblEncoderRateValue.Text = "lblEncoderRateValue";
            this.lblEncoderRateValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupOutput
            // 
            this.groupOutput.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.groupOutput.Controls.Add(this.lblTitleOutputs);
            this.groupOutput.Controls.Add(this.lblOut05);
            this.groupOutput.Controls.Add(this.lblOut04);
            this.groupOutput.Controls.Add(this.lblOut03);
            this.groupOutput.Controls.Add(this.lblOut02);
            this.groupOutput.Controls.Add(this.lblOut01);
            this.groupOutput.Controls.Add(this.lblOut00);
            this.groupOutput.Controls.Add(this.ledOut05);
            this.groupOutput.Controls.Add(this.ledOut04);
            this.groupOutput.Controls.Add(this.ledOut03);
            this.groupOutput.Controls.Add(this.ledOut02);
            this.groupOutput.Controls.Add(this.ledOut01);
            this.groupOutput.Controls.Add(this.ledOut00);
            this.groupOutput.Controls.Add(this.lblOut33);
            this.groupOutput.Controls.Add(this.lblOut32);
            this.groupOutput.Controls.Add(this.lblOut31);
            this.groupOutput.Controls.Add(this.lblOut30);
            this.groupOutput.Controls.Add(this.ledOut33);
            this.groupOutput.Controls.Add(this.ledOut32);
            this.groupOutput.Controls.Add(this.ledOut31);
            this.groupOutput.Controls.Add(this.ledOut30);
            this.groupOutput.Controls.Add(this.lblOut27);
            this.groupOutput.Controls.Add(this.lblOut26);
            this.groupOutput.Controls.Add(this.lblOut25);
            this.groupOutput.Controls.Add(this.lblOut24);
            this.groupOutput.Controls.Add(this.lblOut23);
            this.groupOutput.Controls.Add(this.lblOut22);
            this.groupOutput.Controls.Add(this.lblOut21);
            this.groupOutput.Controls.Add(this.lblOut20);
            this.groupOutput.Controls.Add(this.ledOut27);
            this.groupOutput.Controls.Add(this.ledOut26);
            this.groupOutput.Controls.Add(this.ledOut25);
            this.groupOutput.Controls.Add(this.ledOut24);
            this.groupOutput.Controls.Add(this.ledOut23);
            this.groupOutput.Controls.Add(this.ledOut22);
            this.groupOutput.Controls.Add(this.ledOut21);
            this.groupOutput.Controls.Add(this.ledOut20);
            this.groupOutput.Controls.Add(this.lblOut17);
            this.groupOutput.Controls.Add(this.lblOut16);
            this.groupOutput.Controls.Add(this.lblOut15);
            this.groupOutput.Controls.Add(this.lblOut14);
            this.groupOutput.Controls.Add(this.lblOut13);
            this.groupOutput.Controls.Add(this.lblOut12);
            this.groupOutput.Controls.Add(this.lblOut11);
            this.groupOutput.Controls.Add(this.lblOut10);
            this.groupOutput.Controls.Add(this.ledOut17);
            this.groupOutput.Controls.Add(this.ledOut16);
            this.groupOutput.Controls.Add(this.ledOut15);
            this.groupOutput.Controls.Add(this.ledOut14);
            this.groupOutput.Controls.Add(this.ledOut13);
            this.groupOutput.Controls.Add(this.ledOut12);
            this.groupOutput.Controls.Add(this.ledOut11);
            this.groupOutput.Controls.Add(this.ledOut10);
            this.groupOutput.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupOutput.Location = new System.Drawing.Point(22, 534);
            this.groupOutput.Margin = new System.Windows.Forms.Padding(22, 15, 25, 3);
            this.groupOutput.Name = "groupOutput";
            this.groupOutput.Padding = new System.Windows.Forms.Padding(4, 10, 23, 17);
            this.groupOutput.Size = new System.Drawing.Size(1017, 449);
            this.groupOutput.TabIndex = 10;
            // 
            // lblTitleOutputs
            // 
            this.lblTitleOutputs._AutoAdjustFontSize = false;
            this.lblTitleOutputs._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitleOutputs._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitleOutputs._LineSkip_em = 0.1F;
            this.lblTitleOutputs._MinFontSize_points = 8F;
            this.lblTitleOutputs._PinTextLayout = false;
            this.lblTitleOutputs._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitleOutputs._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblTitleOutputs._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitleOutputs._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitleOutputs._UseEqualVerticalSpacing = false;
            this.lblTitleOutputs.Location = new System.Drawing.Point(24, 11);
            this.lblTitleOutputs.Name = "lblTitleOutputs";
            this.lblTitleOutputs.Size = new System.Drawing.Size(973, 25);
            this.lblTitleOutputs.TabIndex = 72;
            this.lblTitleOutputs.TabStop = false;
            this.lblTitleOutputs.Text = "lblTitleOutputs";
            this.lblTitleOutputs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut05
            // 
            this.lblOut05._AutoAdjustFontSize = false;
            this.lblOut05._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut05._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut05._LineSkip_em = 0.1F;
            this.lblOut05._MinFontSize_points = 8F;
            this.lblOut05._PinTextLayout = false;
            this.lblOut05._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut05._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut05._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut05._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut05._UseEqualVerticalSpacing = false;
            this.lblOut05.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut05.Location = new System.Drawing.Point(624, 115);
            this.lblOut05.Name = "lblOut05";
            this.lblOut05.Size = new System.Drawing.Size(220, 19);
            this.lblOut05.TabIndex = 71;
            this.lblOut05.TabStop = false;
            this.lblOut05.Text = "lblOut05";
            this.lblOut05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOut04
            // 
            this.lblOut04._AutoAdjustFontSize = false;
            this.lblOut04._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut04._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut04._LineSkip_em = 0.1F;
            this.lblOut04._MinFontSize_points = 8F;
            this.lblOut04._PinTextLayout = false;
            this.lblOut04._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut04._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut04._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut04._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut04._UseEqualVerticalSpacing = false;
            this.lblOut04.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut04.Location = new System.Drawing.Point(504, 115);
            this.lblOut04.Name = "lblOut04";
            this.lblOut04.Size = new System.Drawing.Size(112, 19);
            this.lblOut04.TabIndex = 70;
            this.lblOut04.TabStop = false;
            this.lblOut04.Text = "lblOut04";
            this.lblOut04.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut03
            // 
            this.lblOut03._AutoAdjustFontSize = false;
            this.lblOut03._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut03._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut03._LineSkip_em = 0.1F;
            this.lblOut03._MinFontSize_points = 8F;
            this.lblOut03._PinTextLayout = false;
            this.lblOut03._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut03._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut03._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut03._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut03._UseEqualVerticalSpacing = false;
            this.lblOut03.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut03.Location = new System.Drawing.Point(384, 115);
            this.lblOut03.Name = "lblOut03";
            this.lblOut03.Size = new System.Drawing.Size(112, 19);
            this.lblOut03.TabIndex = 69;
            this.lblOut03.TabStop = false;
            this.lblOut03.Text = "lblOut03";
            this.lblOut03.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut02
            // 
            this.lblOut02._AutoAdjustFontSize = false;
            this.lblOut02._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut02._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut02._LineSkip_em = 0.1F;
            this.lblOut02._MinFontSize_points = 8F;
            this.lblOut02._PinTextLayout = false;
            this.lblOut02._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut02._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut02._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut02._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut02._UseEqualVerticalSpacing = false;
            this.lblOut02.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut02.Location = new System.Drawing.Point(264, 115);
            this.lblOut02.Name = "lblOut02";
            this.lblOut02.Size = new System.Drawing.Size(112, 19);
            this.lblOut02.TabIndex = 68;
            this.lblOut02.TabStop = false;
            this.lblOut02.Text = "lblOut02";
            this.lblOut02.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut01
            // 
            this.lblOut01._AutoAdjustFontSize = false;
            this.lblOut01._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut01._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut01._LineSkip_em = 0.1F;
            this.lblOut01._MinFontSize_points = 8F;
            this.lblOut01._PinTextLayout = false;
            this.lblOut01._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut01._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut01._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut01._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut01._UseEqualVerticalSpacing = false;
            this.lblOut01.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut01.Location = new System.Drawing.Point(144, 115);
            this.lblOut01.Name = "lblOut01";
            this.lblOut01.Size = new System.Drawing.Size(112, 19);
            this.lblOut01.TabIndex = 67;
            this.lblOut01.TabStop = false;
            this.lblOut01.Text = "lblOut01";
            this.lblOut01.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut00
            // 
            this.lblOut00._AutoAdjustFontSize = false;
            this.lblOut00._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut00._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut00._LineSkip_em = 0.1F;
            this.lblOut00._MinFontSize_points = 8F;
            this.lblOut00._PinTextLayout = false;
            this.lblOut00._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut00._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut00._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut00._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut00._UseEqualVerticalSpacing = false;
            this.lblOut00.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut00.Location = new System.Drawing.Point(24, 115);
            this.lblOut00.Name = "lblOut00";
            this.lblOut00.Size = new System.Drawing.Size(112, 19);
            this.lblOut00.TabIndex = 66;
            this.lblOut00.TabStop = false;
            this.lblOut00.Text = "lblOut00";
            this.lblOut00.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledOut05
            // 
            this.ledOut05.IsOn = false;
            this.ledOut05.IsSelected = false;
            this.ledOut05.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut05.Location = new System.Drawing.Point(649, 48);
            this.ledOut05.Name = "ledOut05";
            this.ledOut05.Size = new System.Drawing.Size(65, 65);
            this.ledOut05.TabIndex = 65;
            this.ledOut05.Text = "led35";
            // 
            // ledOut04
            // 
            this.ledOut04.IsOn = false;
            this.ledOut04.IsSelected = false;
            this.ledOut04.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut04.Location = new System.Drawing.Point(529, 48);
            this.ledOut04.Name = "ledOut04";
            this.ledOut04.Size = new System.Drawing.Size(65, 65);
            this.ledOut04.TabIndex = 64;
            this.ledOut04.Text = "led36";
            // 
            // ledOut03
            // 
            this.ledOut03.IsOn = false;
            this.ledOut03.IsSelected = false;
            this.ledOut03.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut03.Location = new System.Drawing.Point(409, 48);
            this.ledOut03.Name = "ledOut03";
            this.ledOut03.Size = new System.Drawing.Size(65, 65);
            this.ledOut03.TabIndex = 63;
            this.ledOut03.Text = "led37";
            // 
            // ledOut02
            // 
            this.ledOut02.IsOn = false;
            this.ledOut02.IsSelected = false;
            this.ledOut02.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut02.Location = new System.Drawing.Point(289, 48);
            this.ledOut02.Name = "ledOut02";
            this.ledOut02.Size = new System.Drawing.Size(65, 65);
            this.ledOut02.TabIndex = 62;
            this.ledOut02.Text = "led38";
            // 
            // ledOut01
            // 
            this.ledOut01.IsOn = false;
            this.ledOut01.IsSelected = false;
            this.ledOut01.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut01.Location = new System.Drawing.Point(169, 48);
            this.ledOut01.Name = "ledOut01";
            this.ledOut01.Size = new System.Drawing.Size(65, 65);
            this.ledOut01.TabIndex = 61;
            this.ledOut01.Text = "led39";
            // 
            // ledOut00
            // 
            this.ledOut00.IsOn = false;
            this.ledOut00.IsSelected = false;
            this.ledOut00.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut00.Location = new System.Drawing.Point(49, 48);
            this.ledOut00.Name = "ledOut00";
            this.ledOut00.Size = new System.Drawing.Size(65, 65);
            this.ledOut00.TabIndex = 60;
            this.ledOut00.Text = "led40";
            // 
            // lblOut33
            // 
            this.lblOut33._AutoAdjustFontSize = false;
            this.lblOut33._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut33._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut33._LineSkip_em = 0.1F;
            this.lblOut33._MinFontSize_points = 8F;
            this.lblOut33._PinTextLayout = false;
            this.lblOut33._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut33._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut33._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut33._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut33._UseEqualVerticalSpacing = false;
            this.lblOut33.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut33.Location = new System.Drawing.Point(384, 416);
            this.lblOut33.Name = "lblOut33";
            this.lblOut33.Size = new System.Drawing.Size(112, 19);
            this.lblOut33.TabIndex = 59;
            this.lblOut33.TabStop = false;
            this.lblOut33.Text = "lblOut33";
            this.lblOut33.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut32
            // 
            this.lblOut32._AutoAdjustFontSize = false;
            this.lblOut32._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut32._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut32._LineSkip_em = 0.1F;
            this.lblOut32._MinFontSize_points = 8F;
            this.lblOut32._PinTextLayout = false;
            this.lblOut32._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut32._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut32._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut32._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut32._UseEqualVerticalSpacing = false;
            this.lblOut32.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut32.Location = new System.Drawing.Point(264, 416);
            this.lblOut32.Name = "lblOut32";
            this.lblOut32.Size = new System.Drawing.Size(112, 19);
            this.lblOut32.TabIndex = 58;
            this.lblOut32.TabStop = false;
            this.lblOut32.Text = "lblOut32";
            this.lblOut32.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut31
            // 
            this.lblOut31._AutoAdjustFontSize = false;
            this.lblOut31._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut31._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut31._LineSkip_em = 0.1F;
            this.lblOut31._MinFontSize_points = 8F;
            this.lblOut31._PinTextLayout = false;
            this.lblOut31._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut31._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut31._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut31._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut31._UseEqualVerticalSpacing = false;
            this.lblOut31.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut31.Location = new System.Drawing.Point(144, 416);
            this.lblOut31.Name = "lblOut31";
            this.lblOut31.Size = new System.Drawing.Size(112, 19);
            this.lblOut31.TabIndex = 57;
            this.lblOut31.TabStop = false;
            this.lblOut31.Text = "lblOut31";
            this.lblOut31.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut30
            // 
            this.lblOut30._AutoAdjustFontSize = false;
            this.lblOut30._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut30._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut30._LineSkip_em = 0.1F;
            this.lblOut30._MinFontSize_points = 8F;
            this.lblOut30._PinTextLayout = false;
            this.lblOut30._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut30._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut30._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut30._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut30._UseEqualVerticalSpacing = false;
            this.lblOut30.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut30.Location = new System.Drawing.Point(24, 416);
            this.lblOut30.Name = "lblOut30";
            this.lblOut30.Size = new System.Drawing.Size(112, 19);
            this.lblOut30.TabIndex = 56;
            this.lblOut30.TabStop = false;
            this.lblOut30.Text = "lblOut30";
            this.lblOut30.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledOut33
            // 
            this.ledOut33.IsOn = false;
            this.ledOut33.IsSelected = false;
            this.ledOut33.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut33.Location = new System.Drawing.Point(409, 349);
            this.ledOut33.Name = "ledOut33";
            this.ledOut33.Size = new System.Drawing.Size(65, 65);
            this.ledOut33.TabIndex = 51;
            this.ledOut33.Text = "led53";
            // 
            // ledOut32
            // 
            this.ledOut32.IsOn = false;
            this.ledOut32.IsSelected = false;
            this.ledOut32.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut32.Location = new System.Drawing.Point(289, 349);
            this.ledOut32.Name = "ledOut32";
            this.ledOut32.Size = new System.Drawing.Size(65, 65);
            this.ledOut32.TabIndex = 50;
            this.ledOut32.Text = "led54";
            // 
            // ledOut31
            // 
            this.ledOut31.IsOn = false;
            this.ledOut31.IsSelected = false;
            this.ledOut31.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut31.Location = new System.Drawing.Point(169, 349);
            this.ledOut31.Name = "ledOut31";
            this.ledOut31.Size = new System.Drawing.Size(65, 65);
            this.ledOut31.TabIndex = 49;
            this.ledOut31.Text = "led55";
            // 
            // ledOut30
            // 
            this.ledOut30.IsOn = false;
            this.ledOut30.IsSelected = false;
            this.ledOut30.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut30.Location = new System.Drawing.Point(49, 349);
            this.ledOut30.Name = "ledOut30";
            this.ledOut30.Size = new System.Drawing.Size(65, 65);
            this.ledOut30.TabIndex = 48;
            this.ledOut30.Text = "led56";
            // 
            // lblOut27
            // 
            this.lblOut27._AutoAdjustFontSize = false;
            this.lblOut27._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut27._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut27._LineSkip_em = 0.1F;
            this.lblOut27._MinFontSize_points = 8F;
            this.lblOut27._PinTextLayout = false;
            this.lblOut27._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut27._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut27._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut27._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut27._UseEqualVerticalSpacing = false;
            this.lblOut27.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut27.Location = new System.Drawing.Point(864, 315);
            this.lblOut27.Name = "lblOut27";
            this.lblOut27.Size = new System.Drawing.Size(112, 19);
            this.lblOut27.TabIndex = 47;
            this.lblOut27.TabStop = false;
            this.lblOut27.Text = "lblOut27";
            this.lblOut27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut26
            // 
            this.lblOut26._AutoAdjustFontSize = false;
            this.lblOut26._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut26._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut26._LineSkip_em = 0.1F;
            this.lblOut26._MinFontSize_points = 8F;
            this.lblOut26._PinTextLayout = false;
            this.lblOut26._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut26._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut26._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut26._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut26._UseEqualVerticalSpacing = false;
            this.lblOut26.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut26.Location = new System.Drawing.Point(744, 315);
            this.lblOut26.Name = "lblOut26";
            this.lblOut26.Size = new System.Drawing.Size(112, 19);
            this.lblOut26.TabIndex = 46;
            this.lblOut26.TabStop = false;
            this.lblOut26.Text = "lblOut26";
            this.lblOut26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut25
            // 
            this.lblOut25._AutoAdjustFontSize = false;
            this.lblOut25._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut25._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut25._LineSkip_em = 0.1F;
            this.lblOut25._MinFontSize_points = 8F;
            this.lblOut25._PinTextLayout = false;
            this.lblOut25._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut25._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut25._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut25._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut25._UseEqualVerticalSpacing = false;
            this.lblOut25.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut25.Location = new System.Drawing.Point(624, 315);
            this.lblOut25.Name = "lblOut25";
            this.lblOut25.Size = new System.Drawing.Size(112, 19);
            this.lblOut25.TabIndex = 45;
            this.lblOut25.TabStop = false;
            this.lblOut25.Text = "lblOut25";
            this.lblOut25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut24
            // 
            this.lblOut24._AutoAdjustFontSize = false;
            this.lblOut24._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut24._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut24._LineSkip_em = 0.1F;
            this.lblOut24._MinFontSize_points = 8F;
            this.lblOut24._PinTextLayout = false;
            this.lblOut24._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut24._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut24._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut24._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut24._UseEqualVerticalSpacing = false;
            this.lblOut24.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut24.Location = new System.Drawing.Point(504, 315);
            this.lblOut24.Name = "lblOut24";
            this.lblOut24.Size = new System.Drawing.Size(112, 19);
            this.lblOut24.TabIndex = 44;
            this.lblOut24.TabStop = false;
            this.lblOut24.Text = "lblOut24";
            this.lblOut24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut23
            // 
            this.lblOut23._AutoAdjustFontSize = false;
            this.lblOut23._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut23._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut23._LineSkip_em = 0.1F;
            this.lblOut23._MinFontSize_points = 8F;
            this.lblOut23._PinTextLayout = false;
            this.lblOut23._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut23._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut23._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut23._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut23._UseEqualVerticalSpacing = false;
            this.lblOut23.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut23.Location = new System.Drawing.Point(384, 315);
            this.lblOut23.Name = "lblOut23";
            this.lblOut23.Size = new System.Drawing.Size(112, 19);
            this.lblOut23.TabIndex = 43;
            this.lblOut23.TabStop = false;
            this.lblOut23.Text = "lblOut23";
            this.lblOut23.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut22
            // 
            this.lblOut22._AutoAdjustFontSize = false;
            this.lblOut22._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut22._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut22._LineSkip_em = 0.1F;
            this.lblOut22._MinFontSize_points = 8F;
            this.lblOut22._PinTextLayout = false;
            this.lblOut22._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut22._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut22._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut22._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut22._UseEqualVerticalSpacing = false;
            this.lblOut22.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut22.Location = new System.Drawing.Point(264, 315);
            this.lblOut22.Name = "lblOut22";
            this.lblOut22.Size = new System.Drawing.Size(112, 19);
            this.lblOut22.TabIndex = 42;
            this.lblOut22.TabStop = false;
            this.lblOut22.Text = "lblOut22";
            this.lblOut22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut21
            // 
            this.lblOut21._AutoAdjustFontSize = false;
            this.lblOut21._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut21._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut21._LineSkip_em = 0.1F;
            this.lblOut21._MinFontSize_points = 8F;
            this.lblOut21._PinTextLayout = false;
            this.lblOut21._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut21._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut21._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut21._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut21._UseEqualVerticalSpacing = false;
            this.lblOut21.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut21.Location = new System.Drawing.Point(144, 315);
            this.lblOut21.Name = "lblOut21";
            this.lblOut21.Size = new System.Drawing.Size(112, 19);
            this.lblOut21.TabIndex = 41;
            this.lblOut21.TabStop = false;
            this.lblOut21.Text = "lblOut21";
            this.lblOut21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut20
            // 
            this.lblOut20._AutoAdjustFontSize = false;
            this.lblOut20._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut20._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut20._LineSkip_em = 0.1F;
            this.lblOut20._MinFontSize_points = 8F;
            this.lblOut20._PinTextLayout = false;
            this.lblOut20._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut20._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut20._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut20._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut20._UseEqualVerticalSpacing = false;
            this.lblOut20.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut20.Location = new System.Drawing.Point(24, 315);
            this.lblOut20.Name = "lblOut20";
            this.lblOut20.Size = new System.Drawing.Size(112, 19);
            this.lblOut20.TabIndex = 40;
            this.lblOut20.TabStop = false;
            this.lblOut20.Text = "lblOut20";
            this.lblOut20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledOut27
            // 
            this.ledOut27.IsOn = false;
            this.ledOut27.IsSelected = false;
            this.ledOut27.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut27.Location = new System.Drawing.Point(889, 248);
            this.ledOut27.Name = "ledOut27";
            this.ledOut27.Size = new System.Drawing.Size(65, 65);
            this.ledOut27.TabIndex = 39;
            this.ledOut27.Text = "led41";
            // 
            // ledOut26
            // 
            this.ledOut26.IsOn = false;
            this.ledOut26.IsSelected = false;
            this.ledOut26.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut26.Location = new System.Drawing.Point(769, 248);
            this.ledOut26.Name = "ledOut26";
            this.ledOut26.Size = new System.Drawing.Size(65, 65);
            this.ledOut26.TabIndex = 38;
            this.ledOut26.Text = "led42";
            // 
            // ledOut25
            // 
            this.ledOut25.IsOn = false;
            this.ledOut25.IsSelected = false;
            this.ledOut25.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut25.Location = new System.Drawing.Point(649, 248);
            this.ledOut25.Name = "ledOut25";
            this.ledOut25.Size = new System.Drawing.Size(65, 65);
            this.ledOut25.TabIndex = 37;
            this.ledOut25.Text = "led43";
            // 
            // ledOut24
            // 
            this.ledOut24.IsOn = false;
            this.ledOut24.IsSelected = false;
            this.ledOut24.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut24.Location = new System.Drawing.Point(529, 248);
            this.ledOut24.Name = "ledOut24";
            this.ledOut24.Size = new System.Drawing.Size(65, 65);
            this.ledOut24.TabIndex = 36;
            this.ledOut24.Text = "led44";
            // 
            // ledOut23
            // 
            this.ledOut23.IsOn = false;
            this.ledOut23.IsSelected = false;
            this.ledOut23.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut23.Location = new System.Drawing.Point(409, 248);
            this.ledOut23.Name = "ledOut23";
            this.ledOut23.Size = new System.Drawing.Size(65, 65);
            this.ledOut23.TabIndex = 35;
            this.ledOut23.Text = "led45";
            // 
            // ledOut22
            // 
            this.ledOut22.IsOn = false;
            this.ledOut22.IsSelected = false;
            this.ledOut22.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut22.Location = new System.Drawing.Point(289, 248);
            this.ledOut22.Name = "ledOut22";
            this.ledOut22.Size = new System.Drawing.Size(65, 65);
            this.ledOut22.TabIndex = 34;
            this.ledOut22.Text = "led46";
            // 
            // ledOut21
            // 
            this.ledOut21.IsOn = false;
            this.ledOut21.IsSelected = false;
            this.ledOut21.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut21.Location = new System.Drawing.Point(169, 248);
            this.ledOut21.Name = "ledOut21";
            this.ledOut21.Size = new System.Drawing.Size(65, 65);
            this.ledOut21.TabIndex = 33;
            this.ledOut21.Text = "led47";
            // 
            // ledOut20
            // 
            this.ledOut20.IsOn = false;
            this.ledOut20.IsSelected = false;
            this.ledOut20.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut20.Location = new System.Drawing.Point(49, 248);
            this.ledOut20.Name = "ledOut20";
            this.ledOut20.Size = new System.Drawing.Size(65, 65);
            this.ledOut20.TabIndex = 32;
            this.ledOut20.Text = "led48";
            // 
            // lblOut17
            // 
            this.lblOut17._AutoAdjustFontSize = false;
            this.lblOut17._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut17._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut17._LineSkip_em = 0.1F;
            this.lblOut17._MinFontSize_points = 8F;
            this.lblOut17._PinTextLayout = false;
            this.lblOut17._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut17._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut17._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut17._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut17._UseEqualVerticalSpacing = false;
            this.lblOut17.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut17.Location = new System.Drawing.Point(864, 215);
            this.lblOut17.Name = "lblOut17";
            this.lblOut17.Size = new System.Drawing.Size(112, 19);
            this.lblOut17.TabIndex = 31;
            this.lblOut17.TabStop = false;
            this.lblOut17.Text = "lblOut17";
            this.lblOut17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut16
            // 
            this.lblOut16._AutoAdjustFontSize = false;
            this.lblOut16._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut16._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut16._LineSkip_em = 0.1F;
            this.lblOut16._MinFontSize_points = 8F;
            this.lblOut16._PinTextLayout = false;
            this.lblOut16._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut16._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut16._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut16._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut16._UseEqualVerticalSpacing = false;
            this.lblOut16.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut16.Location = new System.Drawing.Point(744, 215);
            this.lblOut16.Name = "lblOut16";
            this.lblOut16.Size = new System.Drawing.Size(112, 19);
            this.lblOut16.TabIndex = 30;
            this.lblOut16.TabStop = false;
            this.lblOut16.Text = "lblOut16";
            this.lblOut16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut15
            // 
            this.lblOut15._AutoAdjustFontSize = false;
            this.lblOut15._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut15._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut15._LineSkip_em = 0.1F;
            this.lblOut15._MinFontSize_points = 8F;
            this.lblOut15._PinTextLayout = false;
            this.lblOut15._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut15._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut15._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut15._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut15._UseEqualVerticalSpacing = false;
            this.lblOut15.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut15.Location = new System.Drawing.Point(624, 215);
            this.lblOut15.Name = "lblOut15";
            this.lblOut15.Size = new System.Drawing.Size(112, 19);
            this.lblOut15.TabIndex = 29;
            this.lblOut15.TabStop = false;
            this.lblOut15.Text = "lblOut15";
            this.lblOut15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut14
            // 
            this.lblOut14._AutoAdjustFontSize = false;
            this.lblOut14._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut14._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut14._LineSkip_em = 0.1F;
            this.lblOut14._MinFontSize_points = 8F;
            this.lblOut14._PinTextLayout = false;
            this.lblOut14._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut14._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut14._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut14._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut14._UseEqualVerticalSpacing = false;
            this.lblOut14.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut14.Location = new System.Drawing.Point(504, 215);
            this.lblOut14.Name = "lblOut14";
            this.lblOut14.Size = new System.Drawing.Size(112, 19);
            this.lblOut14.TabIndex = 28;
            this.lblOut14.TabStop = false;
            this.lblOut14.Text = "lblOut14";
            this.lblOut14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut13
            // 
            this.lblOut13._AutoAdjustFontSize = false;
            this.lblOut13._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut13._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut13._LineSkip_em = 0.1F;
            this.lblOut13._MinFontSize_points = 8F;
            this.lblOut13._PinTextLayout = false;
            this.lblOut13._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut13._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut13._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut13._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut13._UseEqualVerticalSpacing = false;
            this.lblOut13.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut13.Location = new System.Drawing.Point(384, 215);
            this.lblOut13.Name = "lblOut13";
            this.lblOut13.Size = new System.Drawing.Size(112, 19);
            this.lblOut13.TabIndex = 27;
            this.lblOut13.TabStop = false;
            this.lblOut13.Text = "lblOut13";
            this.lblOut13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut12
            // 
            this.lblOut12._AutoAdjustFontSize = false;
            this.lblOut12._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut12._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut12._LineSkip_em = 0.1F;
            this.lblOut12._MinFontSize_points = 8F;
            this.lblOut12._PinTextLayout = false;
            this.lblOut12._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut12._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut12._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut12._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut12._UseEqualVerticalSpacing = false;
            this.lblOut12.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut12.Location = new System.Drawing.Point(264, 215);
            this.lblOut12.Name = "lblOut12";
            this.lblOut12.Size = new System.Drawing.Size(112, 19);
            this.lblOut12.TabIndex = 26;
            this.lblOut12.TabStop = false;
            this.lblOut12.Text = "lblOut12";
            this.lblOut12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut11
            // 
            this.lblOut11._AutoAdjustFontSize = false;
            this.lblOut11._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut11._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut11._LineSkip_em = 0.1F;
            this.lblOut11._MinFontSize_points = 8F;
            this.lblOut11._PinTextLayout = false;
            this.lblOut11._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut11._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut11._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut11._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut11._UseEqualVerticalSpacing = false;
            this.lblOut11.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut11.Location = new System.Drawing.Point(144, 215);
            this.lblOut11.Name = "lblOut11";
            this.lblOut11.Size = new System.Drawing.Size(112, 19);
            this.lblOut11.TabIndex = 25;
            this.lblOut11.TabStop = false;
            this.lblOut11.Text = "lblOut11";
            this.lblOut11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut10
            // 
            this.lblOut10._AutoAdjustFontSize = false;
            this.lblOut10._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblOut10._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblOut10._LineSkip_em = 0.1F;
            this.lblOut10._MinFontSize_points = 8F;
            this.lblOut10._PinTextLayout = false;
            this.lblOut10._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut10._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblOut10._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblOut10._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblOut10._UseEqualVerticalSpacing = false;
            this.lblOut10.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOut10.Location = new System.Drawing.Point(24, 215);
            this.lblOut10.Name = "lblOut10";
            this.lblOut10.Size = new System.Drawing.Size(112, 19);
            this.lblOut10.TabIndex = 24;
            this.lblOut10.TabStop = false;
            this.lblOut10.Text = "lblOut10";
            this.lblOut10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledOut17
            // 
            this.ledOut17.IsOn = false;
            this.ledOut17.IsSelected = false;
            this.ledOut17.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut17.Location = new System.Drawing.Point(889, 148);
            this.ledOut17.Name = "ledOut17";
            this.ledOut17.Size = new System.Drawing.Size(65, 65);
            this.ledOut17.TabIndex = 23;
            this.ledOut17.Text = "led33";
            // 
            // ledOut16
            // 
            this.ledOut16.IsOn = false;
            this.ledOut16.IsSelected = false;
            this.ledOut16.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut16.Location = new System.Drawing.Point(769, 148);
            this.ledOut16.Name = "ledOut16";
            this.ledOut16.Size = new System.Drawing.Size(65, 65);
            this.ledOut16.TabIndex = 22;
            this.ledOut16.Text = "led34";
            // 
            // ledOut15
            // 
            this.ledOut15.IsOn = false;
            this.ledOut15.IsSelected = false;
            this.ledOut15.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut15.Location = new System.Drawing.Point(649, 148);
            this.ledOut15.Name = "ledOut15";
            this.ledOut15.Size = new System.Drawing.Size(65, 65);
            this.ledOut15.TabIndex = 21;
            this.ledOut15.Text = "led35";
            // 
            // ledOut14
            // 
            this.ledOut14.IsOn = false;
            this.ledOut14.IsSelected = false;
            this.ledOut14.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut14.Location = new System.Drawing.Point(529, 148);
            this.ledOut14.Name = "ledOut14";
            this.ledOut14.Size = new System.Drawing.Size(65, 65);
            this.ledOut14.TabIndex = 20;
            this.ledOut14.Text = "led36";
            // 
            // ledOut13
            // 
            this.ledOut13.IsOn = false;
            this.ledOut13.IsSelected = false;
            this.ledOut13.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut13.Location = new System.Drawing.Point(409, 148);
            this.ledOut13.Name = "ledOut13";
            this.ledOut13.Size = new System.Drawing.Size(65, 65);
            this.ledOut13.TabIndex = 19;
            this.ledOut13.Text = "led37";
            // 
            // ledOut12
            // 
            this.ledOut12.IsOn = false;
            this.ledOut12.IsSelected = false;
            this.ledOut12.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut12.Location = new System.Drawing.Point(289, 148);
            this.ledOut12.Name = "ledOut12";
            this.ledOut12.Size = new System.Drawing.Size(65, 65);
            this.ledOut12.TabIndex = 18;
            this.ledOut12.Text = "led38";
            // 
            // ledOut11
            // 
            this.ledOut11.IsOn = false;
            this.ledOut11.IsSelected = false;
            this.ledOut11.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut11.Location = new System.Drawing.Point(169, 148);
            this.ledOut11.Name = "ledOut11";
            this.ledOut11.Size = new System.Drawing.Size(65, 65);
            this.ledOut11.TabIndex = 17;
            this.ledOut11.Text = "led39";
            // 
            // ledOut10
            // 
            this.ledOut10.IsOn = false;
            this.ledOut10.IsSelected = false;
            this.ledOut10.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledOut10.Location = new System.Drawing.Point(49, 148);
            this.ledOut10.Name = "ledOut10";
            this.ledOut10.Size = new System.Drawing.Size(65, 65);
            this.ledOut10.TabIndex = 16;
            this.ledOut10.Text = "led40";
            // 
            // ledIn00
            // 
            this.ledIn00.IsOn = false;
            this.ledIn00.IsSelected = false;
            this.ledIn00.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn00.Location = new System.Drawing.Point(49, 48);
            this.ledIn00.Name = "ledIn00";
            this.ledIn00.Size = new System.Drawing.Size(65, 65);
            this.ledIn00.TabIndex = 0;
            this.ledIn00.Text = "led1";
            // 
            // ledIn01
            // 
            this.ledIn01.IsOn = false;
            this.ledIn01.IsSelected = false;
            this.ledIn01.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn01.Location = new System.Drawing.Point(169, 48);
            this.ledIn01.Name = "ledIn01";
            this.ledIn01.Size = new System.Drawing.Size(65, 65);
            this.ledIn01.TabIndex = 1;
            this.ledIn01.Text = "led2";
            // 
            // ledIn02
            // 
            this.ledIn02.IsOn = false;
            this.ledIn02.IsSelected = false;
            this.ledIn02.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn02.Location = new System.Drawing.Point(289, 48);
            this.ledIn02.Name = "ledIn02";
            this.ledIn02.Size = new System.Drawing.Size(65, 65);
            this.ledIn02.TabIndex = 2;
            this.ledIn02.Text = "led3";
            // 
            // ledIn03
            // 
            this.ledIn03.IsOn = false;
            this.ledIn03.IsSelected = false;
            this.ledIn03.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn03.Location = new System.Drawing.Point(409, 48);
            this.ledIn03.Name = "ledIn03";
            this.ledIn03.Size = new System.Drawing.Size(65, 65);
            this.ledIn03.TabIndex = 3;
            this.ledIn03.Text = "led4";
            // 
            // ledIn04
            // 
            this.ledIn04.IsOn = false;
            this.ledIn04.IsSelected = false;
            this.ledIn04.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn04.Location = new System.Drawing.Point(529, 48);
            this.ledIn04.Name = "ledIn04";
            this.ledIn04.Size = new System.Drawing.Size(65, 65);
            this.ledIn04.TabIndex = 4;
            this.ledIn04.Text = "led5";
            // 
            // ledIn05
            // 
            this.ledIn05.IsOn = false;
            this.ledIn05.IsSelected = false;
            this.ledIn05.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn05.Location = new System.Drawing.Point(649, 48);
            this.ledIn05.Name = "ledIn05";
            this.ledIn05.Size = new System.Drawing.Size(65, 65);
            this.ledIn05.TabIndex = 5;
            this.ledIn05.Text = "led6";
            // 
            // ledIn06
            // 
            this.ledIn06.IsOn = false;
            this.ledIn06.IsSelected = false;
            this.ledIn06.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn06.Location = new System.Drawing.Point(769, 48);
            this.ledIn06.Name = "ledIn06";
            this.ledIn06.Size = new System.Drawing.Size(65, 65);
            this.ledIn06.TabIndex = 6;
            this.ledIn06.Text = "led7";
            // 
            // ledIn07
            // 
            this.ledIn07.IsOn = false;
            this.ledIn07.IsSelected = false;
            this.ledIn07.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn07.Location = new System.Drawing.Point(889, 48);
            this.ledIn07.Name = "ledIn07";
            this.ledIn07.Size = new System.Drawing.Size(65, 65);
            this.ledIn07.TabIndex = 7;
            this.ledIn07.Text = "led8";
            // 
            // lblIn00
            // 
            this.lblIn00._AutoAdjustFontSize = false;
            this.lblIn00._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn00._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn00._LineSkip_em = 0.1F;
            this.lblIn00._MinFontSize_points = 8F;
            this.lblIn00._PinTextLayout = false;
            this.lblIn00._ShowBorderOutline = PopupDialogLib.ShowMode.ShowInDesignMode;
            this.lblIn00._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn00._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn00._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn00._UseEqualVerticalSpacing = false;
            this.lblIn00.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn00.Location = new System.Drawing.Point(24, 115);
            this.lblIn00.Name = "lblIn00";
            this.lblIn00.Size = new System.Drawing.Size(112, 19);
            this.lblIn00.TabIndex = 8;
            this.lblIn00.TabStop = false;
            this.lblIn00.Text = "lblIn00";
            this.lblIn00.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn01
            // 
            this.lblIn01._AutoAdjustFontSize = false;
            this.lblIn01._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn01._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn01._LineSkip_em = 0.1F;
            this.lblIn01._MinFontSize_points = 8F;
            this.lblIn01._PinTextLayout = false;
            this.lblIn01._ShowBorderOutline = PopupDialogLib.ShowMode.ShowInDesignMode;
            this.lblIn01._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn01._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn01._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn01._UseEqualVerticalSpacing = false;
            this.lblIn01.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn01.Location = new System.Drawing.Point(144, 115);
            this.lblIn01.Name = "lblIn01";
            this.lblIn01.Size = new System.Drawing.Size(112, 19);
            this.lblIn01.TabIndex = 9;
            this.lblIn01.TabStop = false;
            this.lblIn01.Text = "lblIn01";
            this.lblIn01.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn02
            // 
            this.lblIn02._AutoAdjustFontSize = false;
            this.lblIn02._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn02._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn02._LineSkip_em = 0.1F;
            this.lblIn02._MinFontSize_points = 8F;
            this.lblIn02._PinTextLayout = false;
            this.lblIn02._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn02._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn02._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn02._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn02._UseEqualVerticalSpacing = false;
            this.lblIn02.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn02.Location = new System.Drawing.Point(264, 115);
            this.lblIn02.Name = "lblIn02";
            this.lblIn02.Size = new System.Drawing.Size(112, 19);
            this.lblIn02.TabIndex = 10;
            this.lblIn02.TabStop = false;
            this.lblIn02.Text = "lblIn02";
            this.lblIn02.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn03
            // 
            this.lblIn03._AutoAdjustFontSize = false;
            this.lblIn03._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn03._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn03._LineSkip_em = 0.1F;
            this.lblIn03._MinFontSize_points = 8F;
            this.lblIn03._PinTextLayout = false;
            this.lblIn03._ShowBorderOutline = PopupDialogLib.ShowMode.ShowInDesignMode;
            this.lblIn03._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn03._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn03._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn03._UseEqualVerticalSpacing = false;
            this.lblIn03.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn03.Location = new System.Drawing.Point(384, 115);
            this.lblIn03.Name = "lblIn03";
            this.lblIn03.Size = new System.Drawing.Size(112, 19);
            this.lblIn03.TabIndex = 11;
            this.lblIn03.TabStop = false;
            this.lblIn03.Text = "lblIn03";
            this.lblIn03.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn04
            // 
            this.lblIn04._AutoAdjustFontSize = false;
            this.lblIn04._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn04._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn04._LineSkip_em = 0.1F;
            this.lblIn04._MinFontSize_points = 8F;
            this.lblIn04._PinTextLayout = false;
            this.lblIn04._ShowBorderOutline = PopupDialogLib.ShowMode.ShowInDesignMode;
            this.lblIn04._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn04._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn04._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn04._UseEqualVerticalSpacing = false;
            this.lblIn04.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn04.Location = new System.Drawing.Point(504, 115);
            this.lblIn04.Name = "lblIn04";
            this.lblIn04.Size = new System.Drawing.Size(112, 19);
            this.lblIn04.TabIndex = 12;
            this.lblIn04.TabStop = false;
            this.lblIn04.Text = "lblIn04";
            this.lblIn04.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn05
            // 
            this.lblIn05._AutoAdjustFontSize = false;
            this.lblIn05._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn05._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn05._LineSkip_em = 0.1F;
            this.lblIn05._MinFontSize_points = 8F;
            this.lblIn05._PinTextLayout = false;
            this.lblIn05._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn05._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn05._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn05._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn05._UseEqualVerticalSpacing = false;
            this.lblIn05.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn05.Location = new System.Drawing.Point(624, 115);
            this.lblIn05.Name = "lblIn05";
            this.lblIn05.Size = new System.Drawing.Size(112, 19);
            this.lblIn05.TabIndex = 13;
            this.lblIn05.TabStop = false;
            this.lblIn05.Text = "lblIn05";
            this.lblIn05.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn06
            // 
            this.lblIn06._AutoAdjustFontSize = false;
            this.lblIn06._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn06._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn06._LineSkip_em = 0.1F;
            this.lblIn06._MinFontSize_points = 8F;
            this.lblIn06._PinTextLayout = false;
            this.lblIn06._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn06._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn06._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn06._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn06._UseEqualVerticalSpacing = false;
            this.lblIn06.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn06.Location = new System.Drawing.Point(744, 115);
            this.lblIn06.Name = "lblIn06";
            this.lblIn06.Size = new System.Drawing.Size(112, 19);
            this.lblIn06.TabIndex = 14;
            this.lblIn06.TabStop = false;
            this.lblIn06.Text = "lblIn06";
            this.lblIn06.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn07
            // 
            this.lblIn07._AutoAdjustFontSize = false;
            this.lblIn07._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn07._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn07._LineSkip_em = 0.1F;
            this.lblIn07._MinFontSize_points = 8F;
            this.lblIn07._PinTextLayout = false;
            this.lblIn07._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn07._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn07._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn07._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn07._UseEqualVerticalSpacing = false;
            this.lblIn07.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn07.Location = new System.Drawing.Point(864, 115);
            this.lblIn07.Name = "lblIn07";
            this.lblIn07.Size = new System.Drawing.Size(112, 19);
            this.lblIn07.TabIndex = 15;
            this.lblIn07.TabStop = false;
            this.lblIn07.Text = "lblIn07";
            this.lblIn07.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledIn10
            // 
            this.ledIn10.IsOn = false;
            this.ledIn10.IsSelected = false;
            this.ledIn10.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn10.Location = new System.Drawing.Point(49, 149);
            this.ledIn10.Name = "ledIn10";
            this.ledIn10.Size = new System.Drawing.Size(65, 65);
            this.ledIn10.TabIndex = 16;
            this.ledIn10.Text = "led16";
            // 
            // ledIn11
            // 
            this.ledIn11.IsOn = false;
            this.ledIn11.IsSelected = false;
            this.ledIn11.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn11.Location = new System.Drawing.Point(169, 149);
            this.ledIn11.Name = "ledIn11";
            this.ledIn11.Size = new System.Drawing.Size(65, 65);
            this.ledIn11.TabIndex = 17;
            this.ledIn11.Text = "led15";
            // 
            // ledIn12
            // 
            this.ledIn12.IsOn = false;
            this.ledIn12.IsSelected = false;
            this.ledIn12.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn12.Location = new System.Drawing.Point(289, 149);
            this.ledIn12.Name = "ledIn12";
            this.ledIn12.Size = new System.Drawing.Size(65, 65);
            this.ledIn12.TabIndex = 18;
            this.ledIn12.Text = "led14";
            // 
            // ledIn13
            // 
            this.ledIn13.IsOn = false;
            this.ledIn13.IsSelected = false;
            this.ledIn13.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn13.Location = new System.Drawing.Point(409, 149);
            this.ledIn13.Name = "ledIn13";
            this.ledIn13.Size = new System.Drawing.Size(65, 65);
            this.ledIn13.TabIndex = 19;
            this.ledIn13.Text = "led13";
            // 
            // ledIn14
            // 
            this.ledIn14.IsOn = false;
            this.ledIn14.IsSelected = false;
            this.ledIn14.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn14.Location = new System.Drawing.Point(529, 149);
            this.ledIn14.Name = "ledIn14";
            this.ledIn14.Size = new System.Drawing.Size(65, 65);
            this.ledIn14.TabIndex = 20;
            this.ledIn14.Text = "led12";
            // 
            // ledIn15
            // 
            this.ledIn15.IsOn = false;
            this.ledIn15.IsSelected = false;
            this.ledIn15.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn15.Location = new System.Drawing.Point(649, 149);
            this.ledIn15.Name = "ledIn15";
            this.ledIn15.Size = new System.Drawing.Size(65, 65);
            this.ledIn15.TabIndex = 21;
            this.ledIn15.Text = "led11";
            // 
            // ledIn16
            // 
            this.ledIn16.IsOn = false;
            this.ledIn16.IsSelected = false;
            this.ledIn16.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn16.Location = new System.Drawing.Point(769, 149);
            this.ledIn16.Name = "ledIn16";
            this.ledIn16.Size = new System.Drawing.Size(65, 65);
            this.ledIn16.TabIndex = 22;
            this.ledIn16.Text = "led10";
            // 
            // ledIn17
            // 
            this.ledIn17.IsOn = false;
            this.ledIn17.IsSelected = false;
            this.ledIn17.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn17.Location = new System.Drawing.Point(889, 149);
            this.ledIn17.Name = "ledIn17";
            this.ledIn17.Size = new System.Drawing.Size(65, 65);
            this.ledIn17.TabIndex = 23;
            this.ledIn17.Text = "led9";
            // 
            // lblIn10
            // 
            this.lblIn10._AutoAdjustFontSize = false;
            this.lblIn10._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn10._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn10._LineSkip_em = 0.1F;
            this.lblIn10._MinFontSize_points = 8F;
            this.lblIn10._PinTextLayout = false;
            this.lblIn10._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn10._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn10._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn10._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn10._UseEqualVerticalSpacing = false;
            this.lblIn10.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn10.Location = new System.Drawing.Point(24, 216);
            this.lblIn10.Name = "lblIn10";
            this.lblIn10.Size = new System.Drawing.Size(112, 19);
            this.lblIn10.TabIndex = 24;
            this.lblIn10.TabStop = false;
            this.lblIn10.Text = "lblIn10";
            this.lblIn10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn11
            // 
            this.lblIn11._AutoAdjustFontSize = false;
            this.lblIn11._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn11._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn11._LineSkip_em = 0.1F;
            this.lblIn11._MinFontSize_points = 8F;
            this.lblIn11._PinTextLayout = false;
            this.lblIn11._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn11._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn11._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn11._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn11._UseEqualVerticalSpacing = false;
            this.lblIn11.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn11.Location = new System.Drawing.Point(144, 216);
            this.lblIn11.Name = "lblIn11";
            this.lblIn11.Size = new System.Drawing.Size(112, 19);
            this.lblIn11.TabIndex = 25;
            this.lblIn11.TabStop = false;
            this.lblIn11.Text = "lblIn11";
            this.lblIn11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn12
            // 
            this.lblIn12._AutoAdjustFontSize = false;
            this.lblIn12._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn12._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn12._LineSkip_em = 0.1F;
            this.lblIn12._MinFontSize_points = 8F;
            this.lblIn12._PinTextLayout = false;
            this.lblIn12._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn12._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn12._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn12._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn12._UseEqualVerticalSpacing = false;
            this.lblIn12.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn12.Location = new System.Drawing.Point(264, 216);
            this.lblIn12.Name = "lblIn12";
            this.lblIn12.Size = new System.Drawing.Size(112, 19);
            this.lblIn12.TabIndex = 26;
            this.lblIn12.TabStop = false;
            this.lblIn12.Text = "lblIn12";
            this.lblIn12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn13
            // 
            this.lblIn13._AutoAdjustFontSize = false;
            this.lblIn13._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn13._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn13._LineSkip_em = 0.1F;
            this.lblIn13._MinFontSize_points = 8F;
            this.lblIn13._PinTextLayout = false;
            this.lblIn13._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn13._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn13._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn13._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn13._UseEqualVerticalSpacing = false;
            this.lblIn13.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn13.Location = new System.Drawing.Point(384, 216);
            this.lblIn13.Name = "lblIn13";
            this.lblIn13.Size = new System.Drawing.Size(112, 19);
            this.lblIn13.TabIndex = 27;
            this.lblIn13.TabStop = false;
            this.lblIn13.Text = "lblIn13";
            this.lblIn13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn14
            // 
            this.lblIn14._AutoAdjustFontSize = false;
            this.lblIn14._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn14._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn14._LineSkip_em = 0.1F;
            this.lblIn14._MinFontSize_points = 8F;
            this.lblIn14._PinTextLayout = false;
            this.lblIn14._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn14._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn14._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn14._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn14._UseEqualVerticalSpacing = false;
            this.lblIn14.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn14.Location = new System.Drawing.Point(504, 216);
            this.lblIn14.Name = "lblIn14";
            this.lblIn14.Size = new System.Drawing.Size(112, 19);
            this.lblIn14.TabIndex = 28;
            this.lblIn14.TabStop = false;
            this.lblIn14.Text = "lblIn14";
            this.lblIn14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn15
            // 
            this.lblIn15._AutoAdjustFontSize = false;
            this.lblIn15._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn15._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn15._LineSkip_em = 0.1F;
            this.lblIn15._MinFontSize_points = 8F;
            this.lblIn15._PinTextLayout = false;
            this.lblIn15._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn15._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn15._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn15._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn15._UseEqualVerticalSpacing = false;
            this.lblIn15.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn15.Location = new System.Drawing.Point(624, 216);
            this.lblIn15.Name = "lblIn15";
            this.lblIn15.Size = new System.Drawing.Size(112, 19);
            this.lblIn15.TabIndex = 29;
            this.lblIn15.TabStop = false;
            this.lblIn15.Text = "lblIn15";
            this.lblIn15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn16
            // 
            this.lblIn16._AutoAdjustFontSize = false;
            this.lblIn16._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn16._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn16._LineSkip_em = 0.1F;
            this.lblIn16._MinFontSize_points = 8F;
            this.lblIn16._PinTextLayout = false;
            this.lblIn16._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn16._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn16._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn16._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn16._UseEqualVerticalSpacing = false;
            this.lblIn16.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn16.Location = new System.Drawing.Point(744, 216);
            this.lblIn16.Name = "lblIn16";
            this.lblIn16.Size = new System.Drawing.Size(112, 19);
            this.lblIn16.TabIndex = 30;
            this.lblIn16.TabStop = false;
            this.lblIn16.Text = "lblIn16";
            this.lblIn16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn17
            // 
            this.lblIn17._AutoAdjustFontSize = false;
            this.lblIn17._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn17._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn17._LineSkip_em = 0.1F;
            this.lblIn17._MinFontSize_points = 8F;
            this.lblIn17._PinTextLayout = false;
            this.lblIn17._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn17._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn17._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn17._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn17._UseEqualVerticalSpacing = false;
            this.lblIn17.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn17.Location = new System.Drawing.Point(864, 216);
            this.lblIn17.Name = "lblIn17";
            this.lblIn17.Size = new System.Drawing.Size(112, 19);
            this.lblIn17.TabIndex = 31;
            this.lblIn17.TabStop = false;
            this.lblIn17.Text = "lblIn17";
            this.lblIn17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledIn20
            // 
            this.ledIn20.IsOn = false;
            this.ledIn20.IsSelected = false;
            this.ledIn20.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn20.Location = new System.Drawing.Point(49, 249);
            this.ledIn20.Name = "ledIn20";
            this.ledIn20.Size = new System.Drawing.Size(65, 65);
            this.ledIn20.TabIndex = 32;
            this.ledIn20.Text = "led24";
            // 
            // ledIn21
            // 
            this.ledIn21.IsOn = false;
            this.ledIn21.IsSelected = false;
            this.ledIn21.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn21.Location = new System.Drawing.Point(169, 249);
            this.ledIn21.Name = "ledIn21";
            this.ledIn21.Size = new System.Drawing.Size(65, 65);
            this.ledIn21.TabIndex = 33;
            this.ledIn21.Text = "led23";
            // 
            // ledIn22
            // 
            this.ledIn22.IsOn = false;
            this.ledIn22.IsSelected = false;
            this.ledIn22.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn22.Location = new System.Drawing.Point(289, 249);
            this.ledIn22.Name = "ledIn22";
            this.ledIn22.Size = new System.Drawing.Size(65, 65);
            this.ledIn22.TabIndex = 34;
            this.ledIn22.Text = "led22";
            // 
            // ledIn23
            // 
            this.ledIn23.IsOn = false;
            this.ledIn23.IsSelected = false;
            this.ledIn23.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn23.Location = new System.Drawing.Point(409, 249);
            this.ledIn23.Name = "ledIn23";
            this.ledIn23.Size = new System.Drawing.Size(65, 65);
            this.ledIn23.TabIndex = 35;
            this.ledIn23.Text = "led21";
            // 
            // ledIn24
            // 
            this.ledIn24.IsOn = false;
            this.ledIn24.IsSelected = false;
            this.ledIn24.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn24.Location = new System.Drawing.Point(529, 249);
            this.ledIn24.Name = "ledIn24";
            this.ledIn24.Size = new System.Drawing.Size(65, 65);
            this.ledIn24.TabIndex = 36;
            this.ledIn24.Text = "led20";
            // 
            // ledIn25
            // 
            this.ledIn25.IsOn = false;
            this.ledIn25.IsSelected = false;
            this.ledIn25.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn25.Location = new System.Drawing.Point(649, 249);
            this.ledIn25.Name = "ledIn25";
            this.ledIn25.Size = new System.Drawing.Size(65, 65);
            this.ledIn25.TabIndex = 37;
            this.ledIn25.Text = "led19";
            // 
            // ledIn26
            // 
            this.ledIn26.IsOn = false;
            this.ledIn26.IsSelected = false;
            this.ledIn26.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn26.Location = new System.Drawing.Point(769, 249);
            this.ledIn26.Name = "ledIn26";
            this.ledIn26.Size = new System.Drawing.Size(65, 65);
            this.ledIn26.TabIndex = 38;
            this.ledIn26.Text = "led18";
            // 
            // ledIn27
            // 
            this.ledIn27.IsOn = false;
            this.ledIn27.IsSelected = false;
            this.ledIn27.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn27.Location = new System.Drawing.Point(889, 249);
            this.ledIn27.Name = "ledIn27";
            this.ledIn27.Size = new System.Drawing.Size(65, 65);
            this.ledIn27.TabIndex = 39;
            this.ledIn27.Text = "led17";
            // 
            // lblIn20
            // 
            this.lblIn20._AutoAdjustFontSize = false;
            this.lblIn20._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn20._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn20._LineSkip_em = 0.1F;
            this.lblIn20._MinFontSize_points = 8F;
            this.lblIn20._PinTextLayout = false;
            this.lblIn20._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn20._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn20._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn20._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn20._UseEqualVerticalSpacing = false;
            this.lblIn20.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn20.Location = new System.Drawing.Point(24, 316);
            this.lblIn20.Name = "lblIn20";
            this.lblIn20.Size = new System.Drawing.Size(112, 19);
            this.lblIn20.TabIndex = 40;
            this.lblIn20.TabStop = false;
            this.lblIn20.Text = "lblIn20";
            this.lblIn20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn21
            // 
            this.lblIn21._AutoAdjustFontSize = false;
            this.lblIn21._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn21._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn21._LineSkip_em = 0.1F;
            this.lblIn21._MinFontSize_points = 8F;
            this.lblIn21._PinTextLayout = false;
            this.lblIn21._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn21._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn21._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn21._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn21._UseEqualVerticalSpacing = false;
            this.lblIn21.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn21.Location = new System.Drawing.Point(144, 316);
            this.lblIn21.Name = "lblIn21";
            this.lblIn21.Size = new System.Drawing.Size(112, 19);
            this.lblIn21.TabIndex = 41;
            this.lblIn21.TabStop = false;
            this.lblIn21.Text = "lblIn21";
            this.lblIn21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn22
            // 
            this.lblIn22._AutoAdjustFontSize = false;
            this.lblIn22._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn22._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn22._LineSkip_em = 0.1F;
            this.lblIn22._MinFontSize_points = 8F;
            this.lblIn22._PinTextLayout = false;
            this.lblIn22._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn22._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn22._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn22._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn22._UseEqualVerticalSpacing = false;
            this.lblIn22.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn22.Location = new System.Drawing.Point(264, 316);
            this.lblIn22.Name = "lblIn22";
            this.lblIn22.Size = new System.Drawing.Size(112, 19);
            this.lblIn22.TabIndex = 42;
            this.lblIn22.TabStop = false;
            this.lblIn22.Text = "lblIn22";
            this.lblIn22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn23
            // 
            this.lblIn23._AutoAdjustFontSize = false;
            this.lblIn23._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn23._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn23._LineSkip_em = 0.1F;
            this.lblIn23._MinFontSize_points = 8F;
            this.lblIn23._PinTextLayout = false;
            this.lblIn23._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn23._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn23._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn23._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn23._UseEqualVerticalSpacing = false;
            this.lblIn23.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn23.Location = new System.Drawing.Point(384, 316);
            this.lblIn23.Name = "lblIn23";
            this.lblIn23.Size = new System.Drawing.Size(112, 19);
            this.lblIn23.TabIndex = 43;
            this.lblIn23.TabStop = false;
            this.lblIn23.Text = "lblIn23";
            this.lblIn23.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn24
            // 
            this.lblIn24._AutoAdjustFontSize = false;
            this.lblIn24._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn24._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn24._LineSkip_em = 0.1F;
            this.lblIn24._MinFontSize_points = 8F;
            this.lblIn24._PinTextLayout = false;
            this.lblIn24._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn24._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn24._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn24._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn24._UseEqualVerticalSpacing = false;
            this.lblIn24.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn24.Location = new System.Drawing.Point(504, 316);
            this.lblIn24.Name = "lblIn24";
            this.lblIn24.Size = new System.Drawing.Size(112, 19);
            this.lblIn24.TabIndex = 44;
            this.lblIn24.TabStop = false;
            this.lblIn24.Text = "lblIn24";
            this.lblIn24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn25
            // 
            this.lblIn25._AutoAdjustFontSize = false;
            this.lblIn25._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn25._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn25._LineSkip_em = 0.1F;
            this.lblIn25._MinFontSize_points = 8F;
            this.lblIn25._PinTextLayout = false;
            this.lblIn25._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn25._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn25._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn25._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn25._UseEqualVerticalSpacing = false;
            this.lblIn25.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn25.Location = new System.Drawing.Point(624, 316);
            this.lblIn25.Name = "lblIn25";
            this.lblIn25.Size = new System.Drawing.Size(112, 19);
            this.lblIn25.TabIndex = 45;
            this.lblIn25.TabStop = false;
            this.lblIn25.Text = "lblIn25";
            this.lblIn25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn26
            // 
            this.lblIn26._AutoAdjustFontSize = false;
            this.lblIn26._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn26._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn26._LineSkip_em = 0.1F;
            this.lblIn26._MinFontSize_points = 8F;
            this.lblIn26._PinTextLayout = false;
            this.lblIn26._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn26._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn26._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn26._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn26._UseEqualVerticalSpacing = false;
            this.lblIn26.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn26.Location = new System.Drawing.Point(744, 316);
            this.lblIn26.Name = "lblIn26";
            this.lblIn26.Size = new System.Drawing.Size(112, 19);
            this.lblIn26.TabIndex = 46;
            this.lblIn26.TabStop = false;
            this.lblIn26.Text = "lblIn26";
            this.lblIn26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn27
            // 
            this.lblIn27._AutoAdjustFontSize = false;
            this.lblIn27._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn27._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn27._LineSkip_em = 0.1F;
            this.lblIn27._MinFontSize_points = 8F;
            this.lblIn27._PinTextLayout = false;
            this.lblIn27._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn27._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn27._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn27._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn27._UseEqualVerticalSpacing = false;
            this.lblIn27.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn27.Location = new System.Drawing.Point(864, 316);
            this.lblIn27.Name = "lblIn27";
            this.lblIn27.Size = new System.Drawing.Size(112, 19);
            this.lblIn27.TabIndex = 47;
            this.lblIn27.TabStop = false;
            this.lblIn27.Text = "lblIn27";
            this.lblIn27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledIn30
            // 
            this.ledIn30.IsOn = false;
            this.ledIn30.IsSelected = false;
            this.ledIn30.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn30.Location = new System.Drawing.Point(49, 349);
            this.ledIn30.Name = "ledIn30";
            this.ledIn30.Size = new System.Drawing.Size(65, 65);
            this.ledIn30.TabIndex = 48;
            this.ledIn30.Text = "led32";
            // 
            // ledIn31
            // 
            this.ledIn31.IsOn = false;
            this.ledIn31.IsSelected = false;
            this.ledIn31.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn31.Location = new System.Drawing.Point(169, 349);
            this.ledIn31.Name = "ledIn31";
            this.ledIn31.Size = new System.Drawing.Size(65, 65);
            this.ledIn31.TabIndex = 49;
            this.ledIn31.Text = "led31";
            // 
            // ledIn32
            // 
            this.ledIn32.IsOn = false;
            this.ledIn32.IsSelected = false;
            this.ledIn32.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn32.Location = new System.Drawing.Point(289, 349);
            this.ledIn32.Name = "ledIn32";
            this.ledIn32.Size = new System.Drawing.Size(65, 65);
            this.ledIn32.TabIndex = 50;
            this.ledIn32.Text = "led30";
            // 
            // ledIn33
            // 
            this.ledIn33.IsOn = false;
            this.ledIn33.IsSelected = false;
            this.ledIn33.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn33.Location = new System.Drawing.Point(409, 349);
            this.ledIn33.Name = "ledIn33";
            this.ledIn33.Size = new System.Drawing.Size(65, 65);
            this.ledIn33.TabIndex = 51;
            this.ledIn33.Text = "led29";
            // 
            // ledIn34
            // 
            this.ledIn34.IsOn = false;
            this.ledIn34.IsSelected = false;
            this.ledIn34.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn34.Location = new System.Drawing.Point(529, 349);
            this.ledIn34.Name = "ledIn34";
            this.ledIn34.Size = new System.Drawing.Size(65, 65);
            this.ledIn34.TabIndex = 52;
            this.ledIn34.Text = "led28";
            // 
            // ledIn35
            // 
            this.ledIn35.IsOn = false;
            this.ledIn35.IsSelected = false;
            this.ledIn35.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn35.Location = new System.Drawing.Point(649, 349);
            this.ledIn35.Name = "ledIn35";
            this.ledIn35.Size = new System.Drawing.Size(65, 65);
            this.ledIn35.TabIndex = 53;
            this.ledIn35.Text = "led27";
            // 
            // ledIn36
            // 
            this.ledIn36.IsOn = false;
            this.ledIn36.IsSelected = false;
            this.ledIn36.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn36.Location = new System.Drawing.Point(769, 349);
            this.ledIn36.Name = "ledIn36";
            this.ledIn36.Size = new System.Drawing.Size(65, 65);
            this.ledIn36.TabIndex = 54;
            this.ledIn36.Text = "led26";
            // 
            // ledIn37
            // 
            this.ledIn37.IsOn = false;
            this.ledIn37.IsSelected = false;
            this.ledIn37.LedColor = PopupDialogLib.LED.LEDColor.Green;
            this.ledIn37.Location = new System.Drawing.Point(889, 349);
            this.ledIn37.Name = "ledIn37";
            this.ledIn37.Size = new System.Drawing.Size(65, 65);
            this.ledIn37.TabIndex = 55;
            this.ledIn37.Text = "led25";
            // 
            // lblIn30
            // 
            this.lblIn30._AutoAdjustFontSize = false;
            this.lblIn30._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn30._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn30._LineSkip_em = 0.1F;
            this.lblIn30._MinFontSize_points = 8F;
            this.lblIn30._PinTextLayout = false;
            this.lblIn30._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn30._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn30._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn30._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn30._UseEqualVerticalSpacing = false;
            this.lblIn30.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn30.Location = new System.Drawing.Point(24, 416);
            this.lblIn30.Name = "lblIn30";
            this.lblIn30.Size = new System.Drawing.Size(112, 19);
            this.lblIn30.TabIndex = 56;
            this.lblIn30.TabStop = false;
            this.lblIn30.Text = "lblIn30";
            this.lblIn30.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn31
            // 
            this.lblIn31._AutoAdjustFontSize = false;
            this.lblIn31._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn31._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn31._LineSkip_em = 0.1F;
            this.lblIn31._MinFontSize_points = 8F;
            this.lblIn31._PinTextLayout = false;
            this.lblIn31._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn31._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn31._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn31._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn31._UseEqualVerticalSpacing = false;
            this.lblIn31.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn31.Location = new System.Drawing.Point(144, 416);
            this.lblIn31.Name = "lblIn31";
            this.lblIn31.Size = new System.Drawing.Size(112, 19);
            this.lblIn31.TabIndex = 57;
            this.lblIn31.TabStop = false;
            this.lblIn31.Text = "lblIn31";
            this.lblIn31.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn32
            // 
            this.lblIn32._AutoAdjustFontSize = false;
            this.lblIn32._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn32._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn32._LineSkip_em = 0.1F;
            this.lblIn32._MinFontSize_points = 8F;
            this.lblIn32._PinTextLayout = false;
            this.lblIn32._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn32._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn32._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn32._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn32._UseEqualVerticalSpacing = false;
            this.lblIn32.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn32.Location = new System.Drawing.Point(264, 416);
            this.lblIn32.Name = "lblIn32";
            this.lblIn32.Size = new System.Drawing.Size(112, 19);
            this.lblIn32.TabIndex = 58;
            this.lblIn32.TabStop = false;
            this.lblIn32.Text = "lblIn32";
            this.lblIn32.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn33
            // 
            this.lblIn33._AutoAdjustFontSize = false;
            this.lblIn33._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn33._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn33._LineSkip_em = 0.1F;
            this.lblIn33._MinFontSize_points = 8F;
            this.lblIn33._PinTextLayout = false;
            this.lblIn33._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn33._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn33._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn33._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn33._UseEqualVerticalSpacing = false;
            this.lblIn33.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn33.Location = new System.Drawing.Point(384, 416);
            this.lblIn33.Name = "lblIn33";
            this.lblIn33.Size = new System.Drawing.Size(112, 19);
            this.lblIn33.TabIndex = 59;
            this.lblIn33.TabStop = false;
            this.lblIn33.Text = "lblIn33";
            this.lblIn33.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn34
            // 
            this.lblIn34._AutoAdjustFontSize = false;
            this.lblIn34._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn34._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn34._LineSkip_em = 0.1F;
            this.lblIn34._MinFontSize_points = 8F;
            this.lblIn34._PinTextLayout = false;
            this.lblIn34._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn34._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn34._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn34._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn34._UseEqualVerticalSpacing = false;
            this.lblIn34.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn34.Location = new System.Drawing.Point(504, 416);
            this.lblIn34.Name = "lblIn34";
            this.lblIn34.Size = new System.Drawing.Size(112, 19);
            this.lblIn34.TabIndex = 60;
            this.lblIn34.TabStop = false;
            this.lblIn34.Text = "lblIn34";
            this.lblIn34.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn35
            // 
            this.lblIn35._AutoAdjustFontSize = false;
            this.lblIn35._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn35._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn35._LineSkip_em = 0.1F;
            this.lblIn35._MinFontSize_points = 8F;
            this.lblIn35._PinTextLayout = false;
            this.lblIn35._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn35._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn35._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn35._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn35._UseEqualVerticalSpacing = false;
            this.lblIn35.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn35.Location = new System.Drawing.Point(624, 416);
            this.lblIn35.Name = "lblIn35";
            this.lblIn35.Size = new System.Drawing.Size(112, 19);
            this.lblIn35.TabIndex = 61;
            this.lblIn35.TabStop = false;
            this.lblIn35.Text = "lblIn35";
            this.lblIn35.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn36
            // 
            this.lblIn36._AutoAdjustFontSize = false;
            this.lblIn36._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn36._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn36._LineSkip_em = 0.1F;
            this.lblIn36._MinFontSize_points = 8F;
            this.lblIn36._PinTextLayout = false;
            this.lblIn36._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn36._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn36._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn36._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn36._UseEqualVerticalSpacing = false;
            this.lblIn36.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn36.Location = new System.Drawing.Point(744, 416);
            this.lblIn36.Name = "lblIn36";
            this.lblIn36.Size = new System.Drawing.Size(112, 19);
            this.lblIn36.TabIndex = 62;
            this.lblIn36.TabStop = false;
            this.lblIn36.Text = "lblIn36";
            this.lblIn36.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblIn37
            // 
            this.lblIn37._AutoAdjustFontSize = false;
            this.lblIn37._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblIn37._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblIn37._LineSkip_em = 0.1F;
            this.lblIn37._MinFontSize_points = 8F;
            this.lblIn37._PinTextLayout = false;
            this.lblIn37._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn37._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblIn37._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblIn37._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblIn37._UseEqualVerticalSpacing = false;
            this.lblIn37.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn37.Location = new System.Drawing.Point(864, 416);
            this.lblIn37.Name = "lblIn37";
            this.lblIn37.Size = new System.Drawing.Size(112, 19);
            this.lblIn37.TabIndex = 63;
            this.lblIn37.TabStop = false;
            this.lblIn37.Text = "lblIn37";
            this.lblIn37.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupInput
            // 
            this.groupInput.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.groupInput.Controls.Add(this.lblTitleInputs);
            this.groupInput.Controls.Add(this.lblIn37);
            this.groupInput.Controls.Add(this.lblIn36);
            this.groupInput.Controls.Add(this.lblIn35);
            this.groupInput.Controls.Add(this.lblIn34);
            this.groupInput.Controls.Add(this.lblIn33);
            this.groupInput.Controls.Add(this.lblIn32);
            this.groupInput.Controls.Add(this.lblIn31);
            this.groupInput.Controls.Add(this.lblIn30);
            this.groupInput.Controls.Add(this.ledIn37);
            this.groupInput.Controls.Add(this.ledIn36);
            this.groupInput.Controls.Add(this.ledIn35);
            this.groupInput.Controls.Add(this.ledIn34);
            this.groupInput.Controls.Add(this.ledIn33);
            this.groupInput.Controls.Add(this.ledIn32);
            this.groupInput.Controls.Add(this.ledIn31);
            this.groupInput.Controls.Add(this.ledIn30);
            this.groupInput.Controls.Add(this.lblIn27);
            this.groupInput.Controls.Add(this.lblIn26);
            this.groupInput.Controls.Add(this.lblIn25);
            this.groupInput.Controls.Add(this.lblIn24);
            this.groupInput.Controls.Add(this.lblIn23);
            this.groupInput.Controls.Add(this.lblIn22);
            this.groupInput.Controls.Add(this.lblIn21);
            this.groupInput.Controls.Add(this.lblIn20);
            this.groupInput.Controls.Add(this.ledIn27);
            this.groupInput.Controls.Add(this.ledIn26);
            this.groupInput.Controls.Add(this.ledIn25);
            this.groupInput.Controls.Add(this.ledIn24);
            this.groupInput.Controls.Add(this.ledIn23);
            this.groupInput.Controls.Add(this.ledIn22);
            this.groupInput.Controls.Add(this.ledIn21);
            this.groupInput.Controls.Add(this.ledIn20);
            this.groupInput.Controls.Add(this.lblIn17);
            this.groupInput.Controls.Add(this.lblIn16);
            this.groupInput.Controls.Add(this.lblIn15);
            this.groupInput.Controls.Add(this.lblIn14);
            this.groupInput.Controls.Add(this.lblIn13);
            this.groupInput.Controls.Add(this.lblIn12);
            this.groupInput.Controls.Add(this.lblIn11);
            this.groupInput.Controls.Add(this.lblIn10);
            this.groupInput.Controls.Add(this.ledIn17);
            this.groupInput.Controls.Add(this.ledIn16);
            this.groupInput.Controls.Add(this.ledIn15);
            this.groupInput.Controls.Add(this.ledIn14);
            this.groupInput.Controls.Add(this.ledIn13);
            this.groupInput.Controls.Add(this.ledIn12);
            this.groupInput.Controls.Add(this.ledIn11);
            this.groupInput.Controls.Add(this.ledIn10);
            this.groupInput.Controls.Add(this.lblIn07);
            this.groupInput.Controls.Add(this.lblIn06);
            this.groupInput.Controls.Add(this.lblIn05);
            this.groupInput.Controls.Add(this.lblIn04);
            this.groupInput.Controls.Add(this.lblIn03);
            this.groupInput.Controls.Add(this.lblIn02);
            this.groupInput.Controls.Add(this.lblIn01);
            this.groupInput.Controls.Add(this.lblIn00);
            this.groupInput.Controls.Add(this.ledIn07);
            this.groupInput.Controls.Add(this.ledIn06);
            this.groupInput.Controls.Add(this.ledIn05);
            this.groupInput.Controls.Add(this.ledIn04);
            this.groupInput.Controls.Add(this.ledIn03);
            this.groupInput.Controls.Add(this.ledIn02);
            this.groupInput.Controls.Add(this.ledIn01);
            this.groupInput.Controls.Add(this.ledIn00);
            this.groupInput.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupInput.Location = new System.Drawing.Point(22, 67);
            this.groupInput.Margin = new System.Windows.Forms.Padding(22, 15, 25, 3);
            this.groupInput.Name = "groupInput";
            this.groupInput.Padding = new System.Windows.Forms.Padding(4, 10, 23, 17);
            this.groupInput.Size = new System.Drawing.Size(1017, 452);
            this.groupInput.TabIndex = 9;
            // 
            // lblTitleInputs
            // 
            this.lblTitleInputs._AutoAdjustFontSize = false;
            this.lblTitleInputs._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitleInputs._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitleInputs._LineSkip_em = 0.1F;
            this.lblTitleInputs._MinFontSize_points = 8F;
            this.lblTitleInputs._PinTextLayout = false;
            this.lblTitleInputs._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitleInputs._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblTitleInputs._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitleInputs._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitleInputs._UseEqualVerticalSpacing = false;
            this.lblTitleInputs.Location = new System.Drawing.Point(24, 10);
            this.lblTitleInputs.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitleInputs.Name = "lblTitleInputs";
            this.lblTitleInputs.Size = new System.Drawing.Size(973, 25);
            this.lblTitleInputs.TabIndex = 64;
            this.lblTitleInputs.TabStop = false;
            this.lblTitleInputs.Text = "lblTitleInputs";
            this.lblTitleInputs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tlRates
            // 
            this.tlRates._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlRates._ShowBorder = PopupDialogLib.ShowMode.Hide;
            this.tlRates.AutoSize = true;
            this.tlRates.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlRates.ColumnCount = 6;
            this.tlRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlRates.Controls.Add(this.btnReset, 5, 0);
            this.tlRates.Controls.Add(this.btnStartStop, 4, 0);
            this.tlRates.Controls.Add(this.lblEncoderCounts, 3, 0);
            this.tlRates.Controls.Add(this.lblCaptPartRate, 0, 0);
            this.tlRates.Controls.Add(this.lblPartRateValue, 1, 0);
            this.tlRates.Controls.Add(this.lblCaptEncoderRate, 0, 1);
            this.tlRates.Controls.Add(this.lblEncoderRateValue, 1, 1);
            this.tlRates.Controls.Add(this.lblEncoderCountValue, 3, 1);
            this.tlRates.Location = new System.Drawing.Point(22, 1019);
            this.tlRates.Margin = new System.Windows.Forms.Padding(22, 33, 3, 3);
            this.tlRates.Name = "tlRates";
            this.tlRates.RowCount = 2;
            this.tlRates.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRates.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlRates.Size = new System.Drawing.Size(1072, 52);
            this.tlRates.TabIndex = 11;
            // 
            // btnReset
            // 
            this.btnReset._Behavior = PopupDialogLib.ButtonBehavior.SingleUseButton;
            this.btnReset._CreateSuspended = Misc.GUI.SuspendedCreationMode.CheckGlobalSetting;
            this.btnReset._IsPressed = false;
            this.btnReset._ShowButton = PopupDialogLib.ShowMode.ShowAlways;
            this.btnReset._UnpressedText = "btnReset";
            this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReset.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.Location = new System.Drawing.Point(911, 2);
            this.btnReset.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.btnReset.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnReset.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnReset.Name = "btnReset";
            this.btnReset.Padding = new System.Windows.Forms.Padding(14);
            this.tlRates.SetRowSpan(this.btnReset, 2);
            this.btnReset.Size = new System.Drawing.Size(161, 47);
            this.btnReset.TabIndex = 23;
            this.btnReset.Click += new System.EventHandler(this.Event_buttonResetEncoderCounts_Click);
            // 
            // btnStartStop
            // 
            this.btnStartStop._Behavior = PopupDialogLib.ButtonBehavior.ToggleButton;
            this.btnStartStop._CreateSuspended = Misc.GUI.SuspendedCreationMode.CheckGlobalSetting;
            this.btnStartStop._IsPressed = false;
            this.btnStartStop._ShowButton = PopupDialogLib.ShowMode.ShowAlways;
            this.btnStartStop._UnpressedText = "btnStartStop";
            this.btnStartStop.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnStartStop.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartStop.Location = new System.Drawing.Point(720, 2);
            this.btnStartStop.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.btnStartStop.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnStartStop.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Padding = new System.Windows.Forms.Padding(14);
            this.tlRates.SetRowSpan(this.btnStartStop, 2);
            this.btnStartStop.Size = new System.Drawing.Size(161, 47);
            this.btnStartStop.TabIndex = 25;
            this.btnStartStop.ButtonPressedChanged += new System.EventHandler<PopupDialogLib.ButtonPressedChangedEventArgs>(this.Event_btnStartStop_ButtonPressedChanged);
            // 
            // lblEncoderCounts
            // 
            this.lblEncoderCounts._AutoAdjustFontSize = false;
            this.lblEncoderCounts._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblEncoderCounts._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblEncoderCounts._LineSkip_em = 0.1F;
            this.lblEncoderCounts._MinFontSize_points = 8F;
            this.lblEncoderCounts._PinTextLayout = false;
            this.lblEncoderCounts._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblEncoderCounts._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblEncoderCounts._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblEncoderCounts._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblEncoderCounts._UseEqualVerticalSpacing = false;
            this.lblEncoderCounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEncoderCounts.AutoSize = true;
            this.lblEncoderCounts.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncoderCounts.Location = new System.Drawing.Point(518, 3);
            this.lblEncoderCounts.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblEncoderCounts.Name = "lblEncoderCounts";
            this.lblEncoderCounts.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblEncoderCounts.Size = new System.Drawing.Size(169, 14);
            this.lblEncoderCounts.TabIndex = 5;
            this.lblEncoderCounts.TabStop = false;
            this.lblEncoderCounts.Text = "lblEncoderCounts";
            this.lblEncoderCounts.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblEncoderCountValue
            // 
            this.lblEncoderCountValue._AutoAdjustFontSize = false;
            this.lblEncoderCountValue._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblEncoderCountValue._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblEncoderCountValue._LineSkip_em = 0.1F;
            this.lblEncoderCountValue._MinFontSize_points = 8F;
            this.lblEncoderCountValue._PinTextLayout = false;
            this.lblEncoderCountValue._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblEncoderCountValue._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblEncoderCountValue._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblEncoderCountValue._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblEncoderCountValue._UseEqualVerticalSpacing = false;
            this.lblEncoderCountValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEncoderCountValue.AutoSize = true;
            this.lblEncoderCountValue.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncoderCountValue.Location = new System.Drawing.Point(474, 27);
            this.lblEncoderCountValue.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblEncoderCountValue.Name = "lblEncoderCountValue";
            this.lblEncoderCountValue.Padding = new System.Windows.Forms.Padding(2, 0, 4, 0);
            this.lblEncoderCountValue.Size = new System.Drawing.Size(213, 14);
            this.lblEncoderCountValue.TabIndex = 6;
            this.lblEncoderCountValue.TabStop = false;
            this.lblEncoderCountValue.Text = "lblEncoderCountValue";
            this.lblEncoderCountValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1041, 37);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.FirstButton | PopupDialogLib.ControlButtons.SecondButton | PopupDialogLib.ControlButtons.FourthButton | PopupDialogLib.ControlButtons.FifthButton | PopupDialogLib.ControlButtons.SixthButton | PopupDialogLib.ControlButtons.EighthButton;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.FirstButton;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(1309, 1008);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 22, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex = 22;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblSimulatedMode
            // 
            this.lblSimulatedMode._AutoAdjustFontSize = false;
            this.lblSimulatedMode._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSimulatedMode._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSimulatedMode._LineSkip_em = 0.1F;
            this.lblSimulatedMode._MinFontSize_points = 8F;
            this.lblSimulatedMode._PinTextLayout = false;
            this.lblSimulatedMode._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblSimulatedMode._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblSimulatedMode._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblSimulatedMode._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSimulatedMode._UseEqualVerticalSpacing = false;
            this.lblSimulatedMode.AutoSize = true;
            this.lblSimulatedMode.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSimulatedMode.ForeColor = System.Drawing.Color.DarkRed;
            this.lblSimulatedMode.Location = new System.Drawing.Point(22, 989);
            this.lblSimulatedMode.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.lblSimulatedMode.Name = "lblSimulatedMode";
            this.lblSimulatedMode.Size = new System.Drawing.Size(167, 14);
            this.lblSimulatedMode.TabIndex = 23;
            this.lblSimulatedMode.TabStop = false;
            this.lblSimulatedMode.Text = "lblSimulatedMode";
            this.lblSimulatedMode.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblSimulatedMode.Visible = false;
            // 
            // frmIODiagnostics
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1415, 1108);
            this.Controls.Add(this.lblSimulatedMode);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tlRates);
            this.Controls.Add(this.groupOutput);
            this.Controls.Add(this.groupInput);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmIODiagnostics";
            this.Text = "frmIODiagnostics";
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartRateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptEncoderRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncoderRateValue)).EndInit();
            this.groupOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleOutputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOut10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIn37)).EndInit();
            this.groupInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleInputs)).EndInit();
            this.tlRates.ResumeLayout(false);
            this.tlRates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncoderCounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncoderCountValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSimulatedMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

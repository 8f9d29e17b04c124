namespace Lane_GUI 
{
    public partial class FormDiverterInterface : PopupDialogLib.PShadowForm
    {
        
        private void InitializeComponentPart9()
        {
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment3TimingStartReference, 5, 4);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment1TimingTravelReference, 11, 2);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment4TimingTravelAverage, 9, 5);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment2TimingStartPrevious, 4, 3);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment2TimingStartReference, 5, 3);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment2TimingTravelMinimum, 7, 3);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment2TimingTravelMaximum, 8, 3);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment4TimingTravelPrevious, 10, 5);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment3TimingTravelMinimum, 7, 4);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment2TimingTravelAverage, 9, 3);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment2TimingTravelPrevious, 10, 3);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment2TimingTravelReference, 11, 3);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment4TimingTravelReference, 11, 5);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment3TimingTravelMaximum, 8, 4);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment3TimingTravelAverage, 9, 4);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment3TimingTravelPrevious, 10, 4);
            this.tlStartDelayAndTravel.Controls.Add(this.lblSegment3TimingTravelReference, 11, 4);
            this.tlStartDelayAndTravel.Controls.Add(this.lblCalibrationColSegment, 0, 1);
            this.tlStartDelayAndTravel.Location = new System.Drawing.Point(17, 72);
            this.tlStartDelayAndTravel.Margin = new System.Windows.Forms.Padding(17, 3, 17, 3);
            this.tlStartDelayAndTravel.Name = "tlStartDelayAndTravel";
            this.tlStartDelayAndTravel.RowCount = 11;
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlStartDelayAndTravel.Size = new System.Drawing.Size(1218, 505);
            this.tlStartDelayAndTravel.TabIndex = 125;
            // 
            // lblCalibrationStartTime
            // 
            this.lblCalibrationStartTime._AutoAdjustFontSize = true;
            this.lblCalibrationStartTime._LineSkip_em = 0.1F;
            this.lblCalibrationStartTime._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationStartTime._UseEqualVerticalSpacing = true;
            this.lblCalibrationStartTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tlStartDelayAndTravel.SetColumnSpan(this.lblCalibrationStartTime, 5);
            this.lblCalibrationStartTime.Location = new System.Drawing.Point(139, 3);
            this.lblCalibrationStartTime.Name = "lblCalibrationStartTime";
            this.lblCalibrationStartTime.Size = new System.Drawing.Size(480, 40);
            this.lblCalibrationStartTime.TabIndex = 9;
            this.lblCalibrationStartTime.TabStop = false;
            this.lblCalibrationStartTime.Text = "`START DELAY [ms]";
            this.lblCalibrationStartTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblSegment9TimingTravelReference
            // 
            this.lblSegment9TimingTravelReference._AutoAdjustFontSize = false;
            this.lblSegment9TimingTravelReference._LineSkip_em = 0.1F;
            this.lblSegment9TimingTravelReference._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingTravelReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingTravelReference.Location = new System.Drawing.Point(1128, 464);
            this.lblSegment9TimingTravelReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingTravelReference.Name = "lblSegment9TimingTravelReference";
            this.lblSegment9TimingTravelReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingTravelReference.TabIndex = 119;
            this.lblSegment9TimingTravelReference.TabStop = false;
            this.lblSegment9TimingTravelReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingTravelPrevious
            // 
            this.lblSegment9TimingTravelPrevious._AutoAdjustFontSize = false;
            this.lblSegment9TimingTravelPrevious._LineSkip_em = 0.1F;
            this.lblSegment9TimingTravelPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingTravelPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingTravelPrevious.Location = new System.Drawing.Point(1007, 464);
            this.lblSegment9TimingTravelPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingTravelPrevious.Name = "lblSegment9TimingTravelPrevious";
            this.lblSegment9TimingTravelPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingTravelPrevious.TabIndex = 109;
            this.lblSegment9TimingTravelPrevious.TabStop = false;
            this.lblSegment9TimingTravelPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingTravelAverage
            // 
            this.lblSegment9TimingTravelAverage._AutoAdjustFontSize = false;
            this.lblSegment9TimingTravelAverage._LineSkip_em = 0.1F;
            this.lblSegment9TimingTravelAverage._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingTravelAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingTravelAverage.Location = new System.Drawing.Point(896, 464);
            this.lblSegment9TimingTravelAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingTravelAverage.Name = "lblSegment9TimingTravelAverage";
            this.lblSegment9TimingTravelAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingTravelAverage.TabIndex = 99;
            this.lblSegment9TimingTravelAverage.TabStop = false;
            this.lblSegment9TimingTravelAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingTravelMaximum
            // 
            this.lblSegment9TimingTravelMaximum._AutoAdjustFontSize = false;
            this.lblSegment9TimingTravelMaximum._LineSkip_em = 0.1F;
            this.lblSegment9TimingTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingTravelMaximum.Location = new System.Drawing.Point(794, 464);
            this.lblSegment9TimingTravelMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingTravelMaximum.Name = "lblSegment9TimingTravelMaximum";
            this.lblSegment9TimingTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingTravelMaximum.TabIndex = 89;
            this.lblSegment9TimingTravelMaximum.TabStop = false;
            this.lblSegment9TimingTravelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingTravelMinimum
            // 
            this.lblSegment9TimingTravelMinimum._AutoAdjustFontSize = false;
            this.lblSegment9TimingTravelMinimum._LineSkip_em = 0.1F;
            this.lblSegment9TimingTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingTravelMinimum.Location = new System.Drawing.Point(692, 464);
            this.lblSegment9TimingTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingTravelMinimum.Name = "lblSegment9TimingTravelMinimum";
            this.lblSegment9TimingTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingTravelMinimum.TabIndex = 79;
            this.lblSegment9TimingTravelMinimum.TabStop = false;
            this.lblSegment9TimingTravelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingStartReference
            // 
            this.lblSegment9TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment9TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment9TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingStartReference.Location = new System.Drawing.Point(564, 464);
            this.lblSegment9TimingStartReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingStartReference.Name = "lblSegment9TimingStartReference";
            this.lblSegment9TimingStartReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingStartReference.TabIndex = 69;
            this.lblSegment9TimingStartReference.TabStop = false;
            this.lblSegment9TimingStartReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingStartPrevious
            // 
            this.lblSegment9TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment9TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment9TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingStartPrevious.Location = new System.Drawing.Point(437, 464);
            this.lblSegment9TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingStartPrevious.Name = "lblSegment9TimingStartPrevious";
            this.lblSegment9TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingStartPrevious.TabIndex = 59;
            this.lblSegment9TimingStartPrevious.TabStop = false;
            this.lblSegment9TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingStartAverage
            // 
            this.lblSegment9TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment9TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment9TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingStartAverage.Location = new System.Drawing.Point(320, 464);
            this.lblSegment9TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingStartAverage.Name = "lblSegment9TimingStartAverage";
            this.lblSegment9TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingStartAverage.TabIndex = 49;
            this.lblSegment9TimingStartAverage.TabStop = false;
            this.lblSegment9TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingStartMaximum
            // 
            this.lblSegment9TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment9TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment9TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingStartMaximum.Location = new System.Drawing.Point(218, 464);
            this.lblSegment9TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingStartMaximum.Name = "lblSegment9TimingStartMaximum";
            this.lblSegment9TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingStartMaximum.TabIndex = 39;
            this.lblSegment9TimingStartMaximum.TabStop = false;
            this.lblSegment9TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment9TimingStartMinimum
            // 
            this.lblSegment9TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment9TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment9TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment9TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment9TimingStartMinimum.Location = new System.Drawing.Point(116, 464);
            this.lblSegment9TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment9TimingStartMinimum.Name = "lblSegment9TimingStartMinimum";
            this.lblSegment9TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment9TimingStartMinimum.TabIndex = 29;
            this.lblSegment9TimingStartMinimum.TabStop = false;
            this.lblSegment9TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationRow9
            // 
            this.lblCalibrationRow9._AutoAdjustFontSize = false;
            this.lblCalibrationRow9._LineSkip_em = 0.1F;
            this.lblCalibrationRow9._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow9.Location = new System.Drawing.Point(3, 462);
            this.lblCalibrationRow9.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow9.Name = "lblCalibrationRow9";
            this.lblCalibrationRow9.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow9.TabIndex = 8;
            this.lblCalibrationRow9.TabStop = false;
            this.lblCalibrationRow9.Text = "`9";
            this.lblCalibrationRow9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCalibrationRow8
            // 
            this.lblCalibrationRow8._AutoAdjustFontSize = false;
            this.lblCalibrationRow8._LineSkip_em = 0.1F;
            this.lblCalibrationRow8._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow8.Location = new System.Drawing.Point(3, 416);
            this.lblCalibrationRow8.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow8.Name = "lblCalibrationRow8";
            this.lblCalibrationRow8.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow8.TabIndex = 7;
            this.lblCalibrationRow8.TabStop = false;
            this.lblCalibrationRow8.Text = "`8";
            this.lblCalibrationRow8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegment8TimingStartMinimum
            // 
            this.lblSegment8TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment8TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment8TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingStartMinimum.Location = new System.Drawing.Point(116, 418);
            this.lblSegment8TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingStartMinimum.Name = "lblSegment8TimingStartMinimum";
            this.lblSegment8TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingStartMinimum.TabIndex = 28;
            this.lblSegment8TimingStartMinimum.TabStop = false;
            this.lblSegment8TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingStartMaximum
            // 
            this.lblSegment8TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment8TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment8TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingStartMaximum.Location = new System.Drawing.Point(218, 418);
            this.lblSegment8TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingStartMaximum.Name = "lblSegment8TimingStartMaximum";
            this.lblSegment8TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingStartMaximum.TabIndex = 38;
            this.lblSegment8TimingStartMaximum.TabStop = false;
            this.lblSegment8TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingStartAverage
            // 
            this.lblSegment8TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment8TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment8TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingStartAverage.Location = new System.Drawing.Point(320, 418);
            this.lblSegment8TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingStartAverage.Name = "lblSegment8TimingStartAverage";
            this.lblSegment8TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingStartAverage.TabIndex = 48;
            this.lblSegment8TimingStartAverage.TabStop = false;
            this.lblSegment8TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingStartPrevious
            // 
            this.lblSegment8TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment8TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment8TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingStartPrevious.Location = new System.Drawing.Point(437, 418);
            this.lblSegment8TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingStartPrevious.Name = "lblSegment8TimingStartPrevious";
            this.lblSegment8TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingStartPrevious.TabIndex = 58;
            this.lblSegment8TimingStartPrevious.TabStop = false;
            this.lblSegment8TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingStartReference
            // 
            this.lblSegment8TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment8TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment8TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingStartReference.Location = new System.Drawing.Point(564, 418);
            this.lblSegment8TimingStartReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingStartReference.Name = "lblSegment8TimingStartReference";
            this.lblSegment8TimingStartReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingStartReference.TabIndex = 68;
            this.lblSegment8TimingStartReference.TabStop = false;
            this.lblSegment8TimingStartReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingTravelMinimum
            // 
            this.lblSegment8TimingTravelMinimum._AutoAdjustFontSize = false;
            this.lblSegment8TimingTravelMinimum._LineSkip_em = 0.1F;
            this.lblSegment8TimingTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingTravelMinimum.Location = new System.Drawing.Point(692, 418);
            this.lblSegment8TimingTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingTravelMinimum.Name = "lblSegment8TimingTravelMinimum";
            this.lblSegment8TimingTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingTravelMinimum.TabIndex = 78;
            this.lblSegment8TimingTravelMinimum.TabStop = false;
            this.lblSegment8TimingTravelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingTravelMaximum
            // 
            this.lblSegment8TimingTravelMaximum._AutoAdjustFontSize = false;
            this.lblSegment8TimingTravelMaximum._LineSkip_em = 0.1F;
            this.lblSegment8TimingTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingTravelMaximum.Location = new System.Drawing.Point(794, 418);
            this.lblSegment8TimingTravelMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingTravelMaximum.Name = "lblSegment8TimingTravelMaximum";
            this.lblSegment8TimingTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingTravelMaximum.TabIndex = 88;
            this.lblSegment8TimingTravelMaximum.TabStop = false;
            this.lblSegment8TimingTravelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingTravelAverage
            // 
            this.lblSegment8TimingTravelAverage._AutoAdjustFontSize = false;
            this.lblSegment8TimingTravelAverage._LineSkip_em = 0.1F;
            this.lblSegment8TimingTravelAverage._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingTravelAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingTravelAverage.Location = new System.Drawing.Point(896, 418);
            this.lblSegment8TimingTravelAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingTravelAverage.Name = "lblSegment8TimingTravelAverage";
            this.lblSegment8TimingTravelAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingTravelAverage.TabIndex = 98;
            this.lblSegment8TimingTravelAverage.TabStop = false;
            this.lblSegment8TimingTravelAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingTravelPrevious
            // 
            this.lblSegment8TimingTravelPrevious._AutoAdjustFontSize = false;
            this.lblSegment8TimingTravelPrevious._LineSkip_em = 0.1F;
            this.lblSegment8TimingTravelPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingTravelPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingTravelPrevious.Location = new System.Drawing.Point(1007, 418);
            this.lblSegment8TimingTravelPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingTravelPrevious.Name = "lblSegment8TimingTravelPrevious";
            this.lblSegment8TimingTravelPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingTravelPrevious.TabIndex = 108;
            this.lblSegment8TimingTravelPrevious.TabStop = false;
            this.lblSegment8TimingTravelPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment8TimingTravelReference
            // 
            this.lblSegment8TimingTravelReference._AutoAdjustFontSize = false;
            this.lblSegment8TimingTravelReference._LineSkip_em = 0.1F;
            this.lblSegment8TimingTravelReference._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment8TimingTravelReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment8TimingTravelReference.Location = new System.Drawing.Point(1128, 418);
            this.lblSegment8TimingTravelReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment8TimingTravelReference.Name = "lblSegment8TimingTravelReference";
            this.lblSegment8TimingTravelReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment8TimingTravelReference.TabIndex = 118;
            this.lblSegment8TimingTravelReference.TabStop = false;
            this.lblSegment8TimingTravelReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationRow7
            // 
            this.lblCalibrationRow7._AutoAdjustFontSize = false;
            this.lblCalibrationRow7._LineSkip_em = 0.1F;
            this.lblCalibrationRow7._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow7.Location = new System.Drawing.Point(3, 370);
            this.lblCalibrationRow7.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow7.Name = "lblCalibrationRow7";
            this.lblCalibrationRow7.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow7.TabIndex = 6;
            this.lblCalibrationRow7.TabStop = false;
            this.lblCalibrationRow7.Text = "`7";
            this.lblCalibrationRow7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCalibrationRow6
            // 
            this.lblCalibrationRow6._AutoAdjustFontSize = false;
            this.lblCalibrationRow6._LineSkip_em = 0.1F;
            this.lblCalibrationRow6._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow6.Location = new System.Drawing.Point(3, 324);
            this.lblCalibrationRow6.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow6.Name = "lblCalibrationRow6";
            this.lblCalibrationRow6.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow6.TabIndex = 5;
            this.lblCalibrationRow6.TabStop = false;
            this.lblCalibrationRow6.Text = "`6";
            this.lblCalibrationRow6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegment7TimingStartMinimum
            // 
            this.lblSegment7TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment7TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment7TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingStartMinimum.Location = new System.Drawing.Point(116, 372);
            this.lblSegment7TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingStartMinimum.Name = "lblSegment7TimingStartMinimum";
            this.lblSegment7TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingStartMinimum.TabIndex = 27;
            this.lblSegment7TimingStartMinimum.TabStop = false;
            this.lblSegment7TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationRow5
            // 
            this.lblCalibrationRow5._AutoAdjustFontSize = false;
            this.lblCalibrationRow5._LineSkip_em = 0.1F;
            this.lblCalibrationRow5._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow5.Location = new System.Drawing.Point(3, 278);
            this.lblCalibrationRow5.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow5.Name = "lblCalibrationRow5";
            this.lblCalibrationRow5.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow5.TabIndex = 4;
            this.lblCalibrationRow5.TabStop = false;
            this.lblCalibrationRow5.Text = "`5";
            this.lblCalibrationRow5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegment7TimingStartMaximum
            // 
            this.lblSegment7TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment7TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment7TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingStartMaximum.Location = new System.Drawing.Point(218, 372);
            this.lblSegment7TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingStartMaximum.Name = "lblSegment7TimingStartMaximum";
            this.lblSegment7TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingStartMaximum.TabIndex = 37;
            this.lblSegment7TimingStartMaximum.TabStop = false;
            this.lblSegment7TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationRow4
            // 
            this.lblCalibrationRow4._AutoAdjustFontSize = false;
            this.lblCalibrationRow4._LineSkip_em = 0.1F;
            this.lblCalibrationRow4._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow4.Location = new System.Drawing.Point(3, 232);
            this.lblCalibrationRow4.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow4.Name = "lblCalibrationRow4";
            this.lblCalibrationRow4.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow4.TabIndex = 3;
            this.lblCalibrationRow4.TabStop = false;
            this.lblCalibrationRow4.Text = "`4";
            this.lblCalibrationRow4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegment7TimingStartAverage
            // 
            this.lblSegment7TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment7TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment7TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingStartAverage.Location = new System.Drawing.Point(320, 372);
            this.lblSegment7TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingStartAverage.Name = "lblSegment7TimingStartAverage";
            this.lblSegment7TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingStartAverage.TabIndex = 47;
            this.lblSegment7TimingStartAverage.TabStop = false;
            this.lblSegment7TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment6TimingStartMinimum
            // 
            this.lblSegment6TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment6TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment6TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment6TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingStartMinimum.Location = new System.Drawing.Point(116, 326);
            this.lblSegment6TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingStartMinimum.Name = "lblSegment6TimingStartMinimum";
            this.lblSegment6TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingStartMinimum.TabIndex = 26;
            this.lblSegment6TimingStartMinimum.TabStop = false;
            this.lblSegment6TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment7TimingStartPrevious
            // 
            this.lblSegment7TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment7TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment7TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingStartPrevious.Location = new System.Drawing.Point(437, 372);
            this.lblSegment7TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingStartPrevious.Name = "lblSegment7TimingStartPrevious";
            this.lblSegment7TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingStartPrevious.TabIndex = 57;
            this.lblSegment7TimingStartPrevious.TabStop = false;
            this.lblSegment7TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationRow3
            // 
            this.lblCalibrationRow3._AutoAdjustFontSize = false;
            this.lblCalibrationRow3._LineSkip_em = 0.1F;
            this.lblCalibrationRow3._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow3.Location = new System.Drawing.Point(3, 186);
            this.lblCalibrationRow3.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow3.Name = "lblCalibrationRow3";
            this.lblCalibrationRow3.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow3.TabIndex = 2;
            this.lblCalibrationRow3.TabStop = false;
            this.lblCalibrationRow3.Text = "`3";
            this.lblCalibrationRow3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegment7TimingStartReference
            // 
            this.lblSegment7TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment7TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment7TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingStartReference.Location = new System.Drawing.Point(564, 372);
            this.lblSegment7TimingStartReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingStartReference.Name = "lblSegment7TimingStartReference";
            this.lblSegment7TimingStartReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingStartReference.TabIndex = 67;
            this.lblSegment7TimingStartReference.TabStop = false;
            this.lblSegment7TimingStartReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationRow2
            // 
            this.lblCalibrationRow2._AutoAdjustFontSize = false;
            this.lblCalibrationRow2._LineSkip_em = 0.1F;
            this.lblCalibrationRow2._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow2.Location = new System.Drawing.Point(3, 140);
            this.lblCalibrationRow2.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow2.Name = "lblCalibrationRow2";
            this.lblCalibrationRow2.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow2.TabIndex = 1;
            this.lblCalibrationRow2.TabStop = false;
            this.lblCalibrationRow2.Text = "`2";
            this.lblCalibrationRow2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegment7TimingTravelMinimum
            // 
            this.lblSegment7TimingTravelMinimum._AutoAdjustFontSize = false;
            this.lblSegment7TimingTravelMinimum._LineSkip_em = 0.1F;
            this.lblSegment7TimingTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingTravelMinimum.Location = new System.Drawing.Point(692, 372);
            this.lblSegment7TimingTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingTravelMinimum.Name = "lblSegment7TimingTravelMinimum";
            this.lblSegment7TimingTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingTravelMinimum.TabIndex = 77;
            this.lblSegment7TimingTravelMinimum.TabStop = false;
            this.lblSegment7TimingTravelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment6TimingStartMaximum
            // 
            this.lblSegment6TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment6TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment6TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment6TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingStartMaximum.Location = new System.Drawing.Point(218, 326);
            this.lblSegment6TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingStartMaximum.Name = "lblSegment6TimingStartMaximum";
            this.lblSegment6TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingStartMaximum.TabIndex = 36;
            this.lblSegment6TimingStartMaximum.TabStop = false;
            this.lblSegment6TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment7TimingTravelMaximum
            // 
            this.lblSegment7TimingTravelMaximum._AutoAdjustFontSize = false;
            this.lblSegment7TimingTravelMaximum._LineSkip_em = 0.1F;
            this.lblSegment7TimingTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingTravelMaximum.Location = new System.Drawing.Point(794, 372);
            this.lblSegment7TimingTravelMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingTravelMaximum.Name = "lblSegment7TimingTravelMaximum";
            this.lblSegment7TimingTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingTravelMaximum.TabIndex = 87;
            this.lblSegment7TimingTravelMaximum.TabStop = false;
            this.lblSegment7TimingTravelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingStartMinimum
            // 
            this.lblSegment5TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment5TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment5TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment5TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingStartMinimum.Location = new System.Drawing.Point(116, 280);
            this.lblSegment5TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingStartMinimum.Name = "lblSegment5TimingStartMinimum";
            this.lblSegment5TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingStartMinimum.TabIndex = 25;
            this.lblSegment5TimingStartMinimum.TabStop = false;
            this.lblSegment5TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment7TimingTravelAverage
            // 
            this.lblSegment7TimingTravelAverage._AutoAdjustFontSize = false;
            this.lblSegment7TimingTravelAverage._LineSkip_em = 0.1F;
            this.lblSegment7TimingTravelAverage._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingTravelAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingTravelAverage.Location = new System.Drawing.Point(896, 372);
            this.lblSegment7TimingTravelAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingTravelAverage.Name = "lblSegment7TimingTravelAverage";
            this.lblSegment7TimingTravelAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingTravelAverage.TabIndex = 97;
            this.lblSegment7TimingTravelAverage.TabStop = false;
            this.lblSegment7TimingTravelAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationRow1
            // 
            this.lblCalibrationRow1._AutoAdjustFontSize = false;
            this.lblCalibrationRow1._LineSkip_em = 0.1F;
            this.lblCalibrationRow1._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationRow1.Location = new System.Drawing.Point(3, 94);
            this.lblCalibrationRow1.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.lblCalibrationRow1.Name = "lblCalibrationRow1";
            this.lblCalibrationRow1.Size = new System.Drawing.Size(40, 40);
            this.lblCalibrationRow1.TabIndex = 0;
            this.lblCalibrationRow1.TabStop = false;
            this.lblCalibrationRow1.Text = "`1";
            this.lblCalibrationRow1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSegment7TimingTravelPrevious
            // 
            this.lblSegment7TimingTravelPrevious._AutoAdjustFontSize = false;
            this.lblSegment7TimingTravelPrevious._LineSkip_em = 0.1F;
            this.lblSegment7TimingTravelPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingTravelPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingTravelPrevious.Location = new System.Drawing.Point(1007, 372);
            this.lblSegment7TimingTravelPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingTravelPrevious.Name = "lblSegment7TimingTravelPrevious";
            this.lblSegment7TimingTravelPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingTravelPrevious.TabIndex = 107;
            this.lblSegment7TimingTravelPrevious.TabStop = false;
            this.lblSegment7TimingTravelPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment6TimingStartAverage
            // 
            this.lblSegment6TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment6TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment6TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment6TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingStartAverage.Location = new System.Drawing.Point(320, 326);
            this.lblSegment6TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingStartAverage.Name = "lblSegment6TimingStartAverage";
            this.lblSegment6TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingStartAverage.TabIndex = 46;
            this.lblSegment6TimingStartAverage.TabStop = false;
            this.lblSegment6TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment7TimingTravelReference
            // 
            this.lblSegment7TimingTravelReference._AutoAdjustFontSize = false;
            this.lblSegment7TimingTravelReference._LineSkip_em = 0.1F;
            this.lblSegment7TimingTravelReference._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment7TimingTravelReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment7TimingTravelReference.Location = new System.Drawing.Point(1128, 372);
            this.lblSegment7TimingTravelReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment7TimingTravelReference.Name = "lblSegment7TimingTravelReference";
            this.lblSegment7TimingTravelReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment7TimingTravelReference.TabIndex = 117;
            this.lblSegment7TimingTravelReference.TabStop = false;
            this.lblSegment7TimingTravelReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationTravelTime
            // 
            this.lblCalibrationTravelTime._AutoAdjustFontSize = true;
            this.lblCalibrationTravelTime._LineSkip_em = 0.1F;
            this.lblCalibrationTravelTime._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationTravelTime._UseEqualVerticalSpacing = true;
            this.lblCalibrationTravelTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tlStartDelayAndTravel.SetColumnSpan(this.lblCalibrationTravelTime, 5);
            this.lblCalibrationTravelTime.Location = new System.Drawing.Point(726, 3);
            this.lblCalibrationTravelTime.Name = "lblCalibrationTravelTime";
            this.lblCalibrationTravelTime.Size = new System.Drawing.Size(454, 40);
            this.lblCalibrationTravelTime.TabIndex = 15;
            this.lblCalibrationTravelTime.TabStop = false;
            this.lblCalibrationTravelTime.Text = "`START + TRAVEL [ms]";
            this.lblCalibrationTravelTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblSegment4TimingStartMinimum
            // 
            this.lblSegment4TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment4TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment4TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment4TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment4TimingStartMinimum.Location = new System.Drawing.Point(116, 234);
            this.lblSegment4TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment4TimingStartMinimum.Name = "lblSegment4TimingStartMinimum";
            this.lblSegment4TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment4TimingStartMinimum.TabIndex = 24;
            this.lblSegment4TimingStartMinimum.TabStop = false;
            this.lblSegment4TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment6TimingStartPrevious
            // 
            this.lblSegment6TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment6TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment6TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment6TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingStartPrevious.Location = new System.Drawing.Point(437, 326);
            this.lblSegment6TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingStartPrevious.Name = "lblSegment6TimingStartPrevious";
            this.lblSegment6TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingStartPrevious.TabIndex = 56;
            this.lblSegment6TimingStartPrevious.TabStop = false;
            this.lblSegment6TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingStartMaximum
            // 
            this.lblSegment5TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment5TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment5TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblSegment5TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingStartMaximum.Location = new System.Drawing.Point(218, 280);
            this.lblSegment5TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingStartMaximum.Name = "lblSegment5TimingStartMaximum";
            this.lblSegment5TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingStartMaximum.TabIndex = 35;
            this.lblSegment5TimingStartMaximum.TabStop = false;
            this.lblSegment5TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColTravelReference
            // 
            this.lblCalibrationColTravelReference._AutoAdjustFontSize = true;
            this.lblCalibrationColTravelReference._CreateSuspended = Misc.GUI.SuspendedCreationMode.ExplicitResume;
            this.lblCalibrationColTravelReference._LineSkip_em = 0.1F;
            this.lblCalibrationColTravelReference._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.lblCalibrationColTravelReference._UseEqualVerticalSpacing = true;
            this.lblCalibrationColTravelReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColTravelReference.AutoSize = true;
            this.lblCalibrationColTravelReference.Location = new System.Drawing.Point(1109, 51);
            this.lblCalibrationColTravelReference.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
        }
    }
}

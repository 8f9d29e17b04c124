namespace Lane_GUI
{
    public partial class FormDiverterInterface : PopupDialogLib.PShadowForm
    {
        private void InitializeComponentPart10()
        {
            this.lblCalibrationColTravelReference.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColTravelReference.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelReference.Name = "lblCalibrationColTravelReference";
            this.lblCalibrationColTravelReference.Size = new System.Drawing.Size(109, 40);
            this.lblCalibrationColTravelReference.TabIndex = 20;
            this.lblCalibrationColTravelReference.TabStop = false;
            this.lblCalibrationColTravelReference.Text = "`Reference";
            this.lblCalibrationColTravelReference.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment6TimingStartReference
            // 
            this.lblSegment6TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment6TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment6TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment6TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingStartReference.Location = new System.Drawing.Point(564, 326);
            this.lblSegment6TimingStartReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingStartReference.Name = "lblSegment6TimingStartReference";
            this.lblSegment6TimingStartReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingStartReference.TabIndex = 66;
            this.lblSegment6TimingStartReference.TabStop = false;
            this.lblSegment6TimingStartReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColTravelPrevious
            // 
            this.lblCalibrationColTravelPrevious._AutoAdjustFontSize = true;
            this.lblCalibrationColTravelPrevious._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColTravelPrevious._LineSkip_em = 0.1F;
            this.lblCalibrationColTravelPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColTravelPrevious._UseEqualVerticalSpacing = true;
            this.lblCalibrationColTravelPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColTravelPrevious.AutoSize = true;
            this.lblCalibrationColTravelPrevious.Location = new System.Drawing.Point(998, 51);
            this.lblCalibrationColTravelPrevious.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColTravelPrevious.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColTravelPrevious.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelPrevious.Name = "lblCalibrationColTravelPrevious";
            this.lblCalibrationColTravelPrevious.Size = new System.Drawing.Size(99, 40);
            this.lblCalibrationColTravelPrevious.TabIndex = 19;
            this.lblCalibrationColTravelPrevious.TabStop = false;
            this.lblCalibrationColTravelPrevious.Text = "`Previous";
            this.lblCalibrationColTravelPrevious.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment3TimingStartMinimum
            // 
            this.lblSegment3TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment3TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment3TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment3TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment3TimingStartMinimum.Location = new System.Drawing.Point(116, 188);
            this.lblSegment3TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment3TimingStartMinimum.Name = "lblSegment3TimingStartMinimum";
            this.lblSegment3TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment3TimingStartMinimum.TabIndex = 23;
            this.lblSegment3TimingStartMinimum.TabStop = false;
            this.lblSegment3TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment6TimingTravelMinimum
            // 
            this.lblSegment6TimingTravelMinimum._AutoAdjustFontSize = false;
            this.lblSegment6TimingTravelMinimum._LineSkip_em = 0.1F;
            this.lblSegment6TimingTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment6TimingTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingTravelMinimum.Location = new System.Drawing.Point(692, 326);
            this.lblSegment6TimingTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingTravelMinimum.Name = "lblSegment6TimingTravelMinimum";
            this.lblSegment6TimingTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingTravelMinimum.TabIndex = 76;
            this.lblSegment6TimingTravelMinimum.TabStop = false;
            this.lblSegment6TimingTravelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingStartAverage
            // 
            this.lblSegment5TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment5TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment5TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingStartAverage.Location = new System.Drawing.Point(320, 280);
            this.lblSegment5TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingStartAverage.Name = "lblSegment5TimingStartAverage";
            this.lblSegment5TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingStartAverage.TabIndex = 45;
            this.lblSegment5TimingStartAverage.TabStop = false;
            this.lblSegment5TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColTravelAverage
            // 
            this.lblCalibrationColTravelAverage._AutoAdjustFontSize = true;
            this.lblCalibrationColTravelAverage._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColTravelAverage._LineSkip_em = 0.1F;
            this.lblCalibrationColTravelAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColTravelAverage._UseEqualVerticalSpacing = true;
            this.lblCalibrationColTravelAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColTravelAverage.AutoSize = true;
            this.lblCalibrationColTravelAverage.Location = new System.Drawing.Point(896, 51);
            this.lblCalibrationColTravelAverage.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColTravelAverage.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColTravelAverage.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelAverage.Name = "lblCalibrationColTravelAverage";
            this.lblCalibrationColTravelAverage.Size = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelAverage.TabIndex = 18;
            this.lblCalibrationColTravelAverage.TabStop = false;
            this.lblCalibrationColTravelAverage.Text = "`Avg";
            this.lblCalibrationColTravelAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment6TimingTravelMaximum
            // 
            this.lblSegment6TimingTravelMaximum._AutoAdjustFontSize = false;
            this.lblSegment6TimingTravelMaximum._LineSkip_em = 0.1F;
            this.lblSegment6TimingTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment6TimingTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingTravelMaximum.Location = new System.Drawing.Point(794, 326);
            this.lblSegment6TimingTravelMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingTravelMaximum.Name = "lblSegment6TimingTravelMaximum";
            this.lblSegment6TimingTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingTravelMaximum.TabIndex = 86;
            this.lblSegment6TimingTravelMaximum.TabStop = false;
            this.lblSegment6TimingTravelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment4TimingStartMaximum
            // 
            this.lblSegment4TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment4TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment4TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment4TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment4TimingStartMaximum.Location = new System.Drawing.Point(218, 234);
            this.lblSegment4TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment4TimingStartMaximum.Name = "lblSegment4TimingStartMaximum";
            this.lblSegment4TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment4TimingStartMaximum.TabIndex = 34;
            this.lblSegment4TimingStartMaximum.TabStop = false;
            this.lblSegment4TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColTravelMaximum
            // 
            this.lblCalibrationColTravelMaximum._AutoAdjustFontSize = true;
            this.lblCalibrationColTravelMaximum._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColTravelMaximum._LineSkip_em = 0.1F;
            this.lblCalibrationColTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColTravelMaximum._UseEqualVerticalSpacing = true;
            this.lblCalibrationColTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColTravelMaximum.AutoSize = true;
            this.lblCalibrationColTravelMaximum.Location = new System.Drawing.Point(794, 51);
            this.lblCalibrationColTravelMaximum.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColTravelMaximum.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColTravelMaximum.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelMaximum.Name = "lblCalibrationColTravelMaximum";
            this.lblCalibrationColTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelMaximum.TabIndex = 17;
            this.lblCalibrationColTravelMaximum.TabStop = false;
            this.lblCalibrationColTravelMaximum.Text = "`Max";
            this.lblCalibrationColTravelMaximum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment6TimingTravelAverage
            // 
            this.lblSegment6TimingTravelAverage._AutoAdjustFontSize = false;
            this.lblSegment6TimingTravelAverage._LineSkip_em = 0.1F;
            this.lblSegment6TimingTravelAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment6TimingTravelAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingTravelAverage.Location = new System.Drawing.Point(896, 326);
            this.lblSegment6TimingTravelAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingTravelAverage.Name = "lblSegment6TimingTravelAverage";
            this.lblSegment6TimingTravelAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingTravelAverage.TabIndex = 96;
            this.lblSegment6TimingTravelAverage.TabStop = false;
            this.lblSegment6TimingTravelAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingStartPrevious
            // 
            this.lblSegment5TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment5TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment5TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingStartPrevious.Location = new System.Drawing.Point(437, 280);
            this.lblSegment5TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingStartPrevious.Name = "lblSegment5TimingStartPrevious";
            this.lblSegment5TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingStartPrevious.TabIndex = 55;
            this.lblSegment5TimingStartPrevious.TabStop = false;
            this.lblSegment5TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment2TimingStartMinimum
            // 
            this.lblSegment2TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment2TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment2TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment2TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment2TimingStartMinimum.Location = new System.Drawing.Point(116, 142);
            this.lblSegment2TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment2TimingStartMinimum.Name = "lblSegment2TimingStartMinimum";
            this.lblSegment2TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment2TimingStartMinimum.TabIndex = 22;
            this.lblSegment2TimingStartMinimum.TabStop = false;
            this.lblSegment2TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment6TimingTravelPrevious
            // 
            this.lblSegment6TimingTravelPrevious._AutoAdjustFontSize = false;
            this.lblSegment6TimingTravelPrevious._LineSkip_em = 0.1F;
            this.lblSegment6TimingTravelPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment6TimingTravelPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingTravelPrevious.Location = new System.Drawing.Point(1007, 326);
            this.lblSegment6TimingTravelPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingTravelPrevious.Name = "lblSegment6TimingTravelPrevious";
            this.lblSegment6TimingTravelPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingTravelPrevious.TabIndex = 106;
            this.lblSegment6TimingTravelPrevious.TabStop = false;
            this.lblSegment6TimingTravelPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColTravelMinimum
            // 
            this.lblCalibrationColTravelMinimum._AutoAdjustFontSize = true;
            this.lblCalibrationColTravelMinimum._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColTravelMinimum._LineSkip_em = 0.1F;
            this.lblCalibrationColTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColTravelMinimum._UseEqualVerticalSpacing = true;
            this.lblCalibrationColTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColTravelMinimum.AutoSize = true;
            this.lblCalibrationColTravelMinimum.Location = new System.Drawing.Point(692, 51);
            this.lblCalibrationColTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblCalibrationColTravelMinimum.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColTravelMinimum.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelMinimum.Name = "lblCalibrationColTravelMinimum";
            this.lblCalibrationColTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblCalibrationColTravelMinimum.TabIndex = 16;
            this.lblCalibrationColTravelMinimum.TabStop = false;
            this.lblCalibrationColTravelMinimum.Text = "`Min";
            this.lblCalibrationColTravelMinimum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCalibrationColStartReference
            // 
            this.lblCalibrationColStartReference._AutoAdjustFontSize = true;
            this.lblCalibrationColStartReference._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColStartReference._LineSkip_em = 0.1F;
            this.lblCalibrationColStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColStartReference._UseEqualVerticalSpacing = true;
            this.lblCalibrationColStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColStartReference.AutoSize = true;
            this.lblCalibrationColStartReference.Location = new System.Drawing.Point(539, 51);
            this.lblCalibrationColStartReference.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColStartReference.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColStartReference.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartReference.Name = "lblCalibrationColStartReference";
            this.lblCalibrationColStartReference.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblCalibrationColStartReference.Size = new System.Drawing.Size(115, 40);
            this.lblCalibrationColStartReference.TabIndex = 14;
            this.lblCalibrationColStartReference.TabStop = false;
            this.lblCalibrationColStartReference.Text = "`Reference";
            this.lblCalibrationColStartReference.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment6TimingTravelReference
            // 
            this.lblSegment6TimingTravelReference._AutoAdjustFontSize = false;
            this.lblSegment6TimingTravelReference._LineSkip_em = 0.1F;
            this.lblSegment6TimingTravelReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment6TimingTravelReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment6TimingTravelReference.Location = new System.Drawing.Point(1128, 326);
            this.lblSegment6TimingTravelReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment6TimingTravelReference.Name = "lblSegment6TimingTravelReference";
            this.lblSegment6TimingTravelReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment6TimingTravelReference.TabIndex = 116;
            this.lblSegment6TimingTravelReference.TabStop = false;
            this.lblSegment6TimingTravelReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingStartReference
            // 
            this.lblSegment5TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment5TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment5TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingStartReference.Location = new System.Drawing.Point(564, 280);
            this.lblSegment5TimingStartReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingStartReference.Name = "lblSegment5TimingStartReference";
            this.lblSegment5TimingStartReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingStartReference.TabIndex = 65;
            this.lblSegment5TimingStartReference.TabStop = false;
            this.lblSegment5TimingStartReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment4TimingStartAverage
            // 
            this.lblSegment4TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment4TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment4TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment4TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment4TimingStartAverage.Location = new System.Drawing.Point(320, 234);
            this.lblSegment4TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment4TimingStartAverage.Name = "lblSegment4TimingStartAverage";
            this.lblSegment4TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment4TimingStartAverage.TabIndex = 44;
            this.lblSegment4TimingStartAverage.TabStop = false;
            this.lblSegment4TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment3TimingStartMaximum
            // 
            this.lblSegment3TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment3TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment3TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment3TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment3TimingStartMaximum.Location = new System.Drawing.Point(218, 188);
            this.lblSegment3TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment3TimingStartMaximum.Name = "lblSegment3TimingStartMaximum";
            this.lblSegment3TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment3TimingStartMaximum.TabIndex = 33;
            this.lblSegment3TimingStartMaximum.TabStop = false;
            this.lblSegment3TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingStartMinimum
            // 
            this.lblSegment1TimingStartMinimum._AutoAdjustFontSize = false;
            this.lblSegment1TimingStartMinimum._LineSkip_em = 0.1F;
            this.lblSegment1TimingStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingStartMinimum.Location = new System.Drawing.Point(116, 96);
            this.lblSegment1TimingStartMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingStartMinimum.Name = "lblSegment1TimingStartMinimum";
            this.lblSegment1TimingStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingStartMinimum.TabIndex = 21;
            this.lblSegment1TimingStartMinimum.TabStop = false;
            this.lblSegment1TimingStartMinimum.Text = "`8888";
            this.lblSegment1TimingStartMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingTravelMinimum
            // 
            this.lblSegment5TimingTravelMinimum._AutoAdjustFontSize = false;
            this.lblSegment5TimingTravelMinimum._LineSkip_em = 0.1F;
            this.lblSegment5TimingTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingTravelMinimum.Location = new System.Drawing.Point(692, 280);
            this.lblSegment5TimingTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingTravelMinimum.Name = "lblSegment5TimingTravelMinimum";
            this.lblSegment5TimingTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingTravelMinimum.TabIndex = 75;
            this.lblSegment5TimingTravelMinimum.TabStop = false;
            this.lblSegment5TimingTravelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColStartPrevious
            // 
            this.lblCalibrationColStartPrevious._AutoAdjustFontSize = true;
            this.lblCalibrationColStartPrevious._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColStartPrevious._LineSkip_em = 0.1F;
            this.lblCalibrationColStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColStartPrevious._UseEqualVerticalSpacing = true;
            this.lblCalibrationColStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColStartPrevious.AutoSize = true;
            this.lblCalibrationColStartPrevious.Location = new System.Drawing.Point(422, 51);
            this.lblCalibrationColStartPrevious.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColStartPrevious.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColStartPrevious.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartPrevious.Name = "lblCalibrationColStartPrevious";
            this.lblCalibrationColStartPrevious.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblCalibrationColStartPrevious.Size = new System.Drawing.Size(105, 40);
            this.lblCalibrationColStartPrevious.TabIndex = EditProductHandleOffset;
            this.lblCalibrationColStartPrevious.TabStop = false;
            this.lblCalibrationColStartPrevious.Text = "`Previous";
            this.lblCalibrationColStartPrevious.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCalibrationColStartAverage
            // 
            this.lblCalibrationColStartAverage._AutoAdjustFontSize = true;
            this.lblCalibrationColStartAverage._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColStartAverage._LineSkip_em = 0.1F;
            this.lblCalibrationColStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColStartAverage._UseEqualVerticalSpacing = true;
            this.lblCalibrationColStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColStartAverage.AutoSize = true;
            this.lblCalibrationColStartAverage.Location = new System.Drawing.Point(320, 51);
            this.lblCalibrationColStartAverage.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColStartAverage.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColStartAverage.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartAverage.Name = "lblCalibrationColStartAverage";
            this.lblCalibrationColStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartAverage.TabIndex = 12;
            this.lblCalibrationColStartAverage.TabStop = false;
            this.lblCalibrationColStartAverage.Text = "`Avg";
            this.lblCalibrationColStartAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment4TimingStartPrevious
            // 
            this.lblSegment4TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment4TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment4TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment4TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment4TimingStartPrevious.Location = new System.Drawing.Point(437, 234);
            this.lblSegment4TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment4TimingStartPrevious.Name = "lblSegment4TimingStartPrevious";
            this.lblSegment4TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment4TimingStartPrevious.TabIndex = 54;
            this.lblSegment4TimingStartPrevious.TabStop = false;
            this.lblSegment4TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingTravelMaximum
            // 
            this.lblSegment5TimingTravelMaximum._AutoAdjustFontSize = false;
            this.lblSegment5TimingTravelMaximum._LineSkip_em = 0.1F;
            this.lblSegment5TimingTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingTravelMaximum.Location = new System.Drawing.Point(794, 280);
            this.lblSegment5TimingTravelMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingTravelMaximum.Name = "lblSegment5TimingTravelMaximum";
            this.lblSegment5TimingTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingTravelMaximum.TabIndex = 85;
            this.lblSegment5TimingTravelMaximum.TabStop = false;
            this.lblSegment5TimingTravelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColStartMaximum
            // 
            this.lblCalibrationColStartMaximum._AutoAdjustFontSize = true;
            this.lblCalibrationColStartMaximum._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColStartMaximum._LineSkip_em = 0.1F;
            this.lblCalibrationColStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColStartMaximum._UseEqualVerticalSpacing = true;
            this.lblCalibrationColStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColStartMaximum.AutoSize = true;
            this.lblCalibrationColStartMaximum.Location = new System.Drawing.Point(218, 51);
            this.lblCalibrationColStartMaximum.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColStartMaximum.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColStartMaximum.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartMaximum.Name = "lblCalibrationColStartMaximum";
            this.lblCalibrationColStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartMaximum.TabIndex = 11;
            this.lblCalibrationColStartMaximum.TabStop = false;
            this.lblCalibrationColStartMaximum.Text = "`Max";
            this.lblCalibrationColStartMaximum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment2TimingStartMaximum
            // 
            this.lblSegment2TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment2TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment2TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment2TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment2TimingStartMaximum.Location = new System.Drawing.Point(218, 142);
            this.lblSegment2TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment2TimingStartMaximum.Name = "lblSegment2TimingStartMaximum";
            this.lblSegment2TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment2TimingStartMaximum.TabIndex = 32;
            this.lblSegment2TimingStartMaximum.TabStop = false;
            this.lblSegment2TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment3TimingStartAverage
            // 
            this.lblSegment3TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment3TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment3TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment3TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment3TimingStartAverage.Location = new System.Drawing.Point(320, 188);
            this.lblSegment3TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment3TimingStartAverage.Name = "lblSegment3TimingStartAverage";
            this.lblSegment3TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment3TimingStartAverage.TabIndex = 43;
            this.lblSegment3TimingStartAverage.TabStop = false;
            this.lblSegment3TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingTravelAverage
            // 
            this.lblSegment5TimingTravelAverage._AutoAdjustFontSize = false;
            this.lblSegment5TimingTravelAverage._LineSkip_em = 0.1F;
            this.lblSegment5TimingTravelAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingTravelAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingTravelAverage.Location = new System.Drawing.Point(896, 280);
            this.lblSegment5TimingTravelAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingTravelAverage.Name = "lblSegment5TimingTravelAverage";
            this.lblSegment5TimingTravelAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingTravelAverage.TabIndex = 95;
            this.lblSegment5TimingTravelAverage.TabStop = false;
            this.lblSegment5TimingTravelAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalibrationColStartMinimum
            // 
            this.lblCalibrationColStartMinimum._AutoAdjustFontSize = true;
            this.lblCalibrationColStartMinimum._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.lblCalibrationColStartMinimum._LineSkip_em = 0.1F;
            this.lblCalibrationColStartMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblCalibrationColStartMinimum._UseEqualVerticalSpacing = true;
            this.lblCalibrationColStartMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalibrationColStartMinimum.AutoSize = true;
            this.lblCalibrationColStartMinimum.Location = new System.Drawing.Point(116, 51);
            this.lblCalibrationColStartMinimum.Margin = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.lblCalibrationColStartMinimum.MaximumSize = new System.Drawing.Size(115, 40);
            this.lblCalibrationColStartMinimum.MinimumSize = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartMinimum.Name = "lblCalibrationColStartMinimum";
            this.lblCalibrationColStartMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblCalibrationColStartMinimum.TabIndex = 10;
            this.lblCalibrationColStartMinimum.TabStop = false;
            this.lblCalibrationColStartMinimum.Text = "`Min";
            this.lblCalibrationColStartMinimum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSegment4TimingStartReference
            // 
            this.lblSegment4TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment4TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment4TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment4TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment4TimingStartReference.Location = new System.Drawing.Point(564, 234);
            this.lblSegment4TimingStartReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment4TimingStartReference.Name = "lblSegment4TimingStartReference";
            this.lblSegment4TimingStartReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment4TimingStartReference.TabIndex = 64;
            this.lblSegment4TimingStartReference.TabStop = false;
            this.lblSegment4TimingStartReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingStartMaximum
            // 
            this.lblSegment1TimingStartMaximum._AutoAdjustFontSize = false;
            this.lblSegment1TimingStartMaximum._LineSkip_em = 0.1F;
            this.lblSegment1TimingStartMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingStartMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingStartMaximum.Location = new System.Drawing.Point(218, 96);
            this.lblSegment1TimingStartMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingStartMaximum.Name = "lblSegment1TimingStartMaximum";
            this.lblSegment1TimingStartMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingStartMaximum.TabIndex = 31;
            this.lblSegment1TimingStartMaximum.TabStop = false;
            this.lblSegment1TimingStartMaximum.Text = "`9999";
            this.lblSegment1TimingStartMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingTravelPrevious
            // 
            this.lblSegment5TimingTravelPrevious._AutoAdjustFontSize = false;
            this.lblSegment5TimingTravelPrevious._LineSkip_em = 0.1F;
            this.lblSegment5TimingTravelPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingTravelPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingTravelPrevious.Location = new System.Drawing.Point(1007, 280);
            this.lblSegment5TimingTravelPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingTravelPrevious.Name = "lblSegment5TimingTravelPrevious";
            this.lblSegment5TimingTravelPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingTravelPrevious.TabIndex = 105;
            this.lblSegment5TimingTravelPrevious.TabStop = false;
            this.lblSegment5TimingTravelPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingStartAverage
            // 
            this.lblSegment1TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment1TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment1TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingStartAverage.Location = new System.Drawing.Point(320, 96);
            this.lblSegment1TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingStartAverage.Name = "lblSegment1TimingStartAverage";
            this.lblSegment1TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingStartAverage.TabIndex = 41;
            this.lblSegment1TimingStartAverage.TabStop = false;
            this.lblSegment1TimingStartAverage.Text = "`9000.9";
            this.lblSegment1TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingStartPrevious
            // 
            this.lblSegment1TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment1TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment1TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingStartPrevious.Location = new System.Drawing.Point(437, 96);
            this.lblSegment1TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingStartPrevious.Name = "lblSegment1TimingStartPrevious";
            this.lblSegment1TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingStartPrevious.TabIndex = 51;
            this.lblSegment1TimingStartPrevious.TabStop = false;
            this.lblSegment1TimingStartPrevious.Text = "`100%";
            this.lblSegment1TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingStartReference
            // 
            this.lblSegment1TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment1TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment1TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingStartReference.Location = new System.Drawing.Point(564, 96);
            this.lblSegment1TimingStartReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingStartReference.Name = "lblSegment1TimingStartReference";
            this.lblSegment1TimingStartReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingStartReference.TabIndex = 61;
            this.lblSegment1TimingStartReference.TabStop = false;
            this.lblSegment1TimingStartReference.Text = "`103%";
            this.lblSegment1TimingStartReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment5TimingTravelReference
            // 
            this.lblSegment5TimingTravelReference._AutoAdjustFontSize = false;
            this.lblSegment5TimingTravelReference._LineSkip_em = 0.1F;
            this.lblSegment5TimingTravelReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment5TimingTravelReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment5TimingTravelReference.Location = new System.Drawing.Point(1128, 280);
            this.lblSegment5TimingTravelReference.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment5TimingTravelReference.Name = "lblSegment5TimingTravelReference";
            this.lblSegment5TimingTravelReference.Size = new System.Drawing.Size(90, 40);
            this.lblSegment5TimingTravelReference.TabIndex = 115;
            this.lblSegment5TimingTravelReference.TabStop = false;
            this.lblSegment5TimingTravelReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment4TimingTravelMinimum
            // 
            this.lblSegment4TimingTravelMinimum._AutoAdjustFontSize = false;
            this.lblSegment4TimingTravelMinimum._LineSkip_em = 0.1F;
            this.lblSegment4TimingTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment4TimingTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment4TimingTravelMinimum.Location = new System.Drawing.Point(692, 234);
            this.lblSegment4TimingTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment4TimingTravelMinimum.Name = "lblSegment4TimingTravelMinimum";
            this.lblSegment4TimingTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment4TimingTravelMinimum.TabIndex = 74;
            this.lblSegment4TimingTravelMinimum.TabStop = false;
            this.lblSegment4TimingTravelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment3TimingStartPrevious
            // 
            this.lblSegment3TimingStartPrevious._AutoAdjustFontSize = false;
            this.lblSegment3TimingStartPrevious._LineSkip_em = 0.1F;
            this.lblSegment3TimingStartPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment3TimingStartPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment3TimingStartPrevious.Location = new System.Drawing.Point(437, 188);
            this.lblSegment3TimingStartPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment3TimingStartPrevious.Name = "lblSegment3TimingStartPrevious";
            this.lblSegment3TimingStartPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment3TimingStartPrevious.TabIndex = 53;
            this.lblSegment3TimingStartPrevious.TabStop = false;
            this.lblSegment3TimingStartPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingTravelMinimum
            // 
            this.lblSegment1TimingTravelMinimum._AutoAdjustFontSize = false;
            this.lblSegment1TimingTravelMinimum._LineSkip_em = 0.1F;
            this.lblSegment1TimingTravelMinimum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingTravelMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingTravelMinimum.Location = new System.Drawing.Point(692, 96);
            this.lblSegment1TimingTravelMinimum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingTravelMinimum.Name = "lblSegment1TimingTravelMinimum";
            this.lblSegment1TimingTravelMinimum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingTravelMinimum.TabIndex = 71;
            this.lblSegment1TimingTravelMinimum.TabStop = false;
            this.lblSegment1TimingTravelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment2TimingStartAverage
            // 
            this.lblSegment2TimingStartAverage._AutoAdjustFontSize = false;
            this.lblSegment2TimingStartAverage._LineSkip_em = 0.1F;
            this.lblSegment2TimingStartAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment2TimingStartAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment2TimingStartAverage.Location = new System.Drawing.Point(320, 142);
            this.lblSegment2TimingStartAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment2TimingStartAverage.Name = "lblSegment2TimingStartAverage";
            this.lblSegment2TimingStartAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment2TimingStartAverage.TabIndex = 42;
            this.lblSegment2TimingStartAverage.TabStop = false;
            this.lblSegment2TimingStartAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingTravelMaximum
            // 
            this.lblSegment1TimingTravelMaximum._AutoAdjustFontSize = false;
            this.lblSegment1TimingTravelMaximum._LineSkip_em = 0.1F;
            this.lblSegment1TimingTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingTravelMaximum.Location = new System.Drawing.Point(794, 96);
            this.lblSegment1TimingTravelMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingTravelMaximum.Name = "lblSegment1TimingTravelMaximum";
            this.lblSegment1TimingTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingTravelMaximum.TabIndex = 81;
            this.lblSegment1TimingTravelMaximum.TabStop = false;
            this.lblSegment1TimingTravelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment4TimingTravelMaximum
            // 
            this.lblSegment4TimingTravelMaximum._AutoAdjustFontSize = false;
            this.lblSegment4TimingTravelMaximum._LineSkip_em = 0.1F;
            this.lblSegment4TimingTravelMaximum._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment4TimingTravelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment4TimingTravelMaximum.Location = new System.Drawing.Point(794, 234);
            this.lblSegment4TimingTravelMaximum.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment4TimingTravelMaximum.Name = "lblSegment4TimingTravelMaximum";
            this.lblSegment4TimingTravelMaximum.Size = new System.Drawing.Size(90, 40);
            this.lblSegment4TimingTravelMaximum.TabIndex = 84;
            this.lblSegment4TimingTravelMaximum.TabStop = false;
            this.lblSegment4TimingTravelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingTravelAverage
            // 
            this.lblSegment1TimingTravelAverage._AutoAdjustFontSize = false;
            this.lblSegment1TimingTravelAverage._LineSkip_em = 0.1F;
            this.lblSegment1TimingTravelAverage._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingTravelAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingTravelAverage.Location = new System.Drawing.Point(896, 96);
            this.lblSegment1TimingTravelAverage.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingTravelAverage.Name = "lblSegment1TimingTravelAverage";
            this.lblSegment1TimingTravelAverage.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingTravelAverage.TabIndex = 91;
            this.lblSegment1TimingTravelAverage.TabStop = false;
            this.lblSegment1TimingTravelAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment1TimingTravelPrevious
            // 
            this.lblSegment1TimingTravelPrevious._AutoAdjustFontSize = false;
            this.lblSegment1TimingTravelPrevious._LineSkip_em = 0.1F;
            this.lblSegment1TimingTravelPrevious._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment1TimingTravelPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSegment1TimingTravelPrevious.Location = new System.Drawing.Point(1007, 96);
            this.lblSegment1TimingTravelPrevious.Margin = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lblSegment1TimingTravelPrevious.Name = "lblSegment1TimingTravelPrevious";
            this.lblSegment1TimingTravelPrevious.Size = new System.Drawing.Size(90, 40);
            this.lblSegment1TimingTravelPrevious.TabIndex = 101;
            this.lblSegment1TimingTravelPrevious.TabStop = false;
            this.lblSegment1TimingTravelPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSegment3TimingStartReference
            // 
            this.lblSegment3TimingStartReference._AutoAdjustFontSize = false;
            this.lblSegment3TimingStartReference._LineSkip_em = 0.1F;
            this.lblSegment3TimingStartReference._ShowBorderOutline = PopupDialogLib.ShowMode.NEVER;
            this.lblSegment3TimingStartReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        }
    }
}

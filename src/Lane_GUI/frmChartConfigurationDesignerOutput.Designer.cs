namespace Lane_GUI
{
	partial class frmChartConfiguration
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		private bool disposed = false;
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (components != null)
						components.Dispose();

					if (groupNumberOfPoints != null)
						groupNumberOfPoints.Dispose();

					if (hsliderNumberOfPoints != null)
						hsliderNumberOfPoints.Dispose();

					if (lblCaptNumberOfPoints != null)
						lblCaptNumberOfPoints.Dispose();

					if (groupCurrency != null)
						groupCurrency.Dispose();

					if (lblCaptCurrencyLabel != null)
						lblCaptCurrencyLabel.Dispose();

					if (listBoxCurrencyUnit != null)
						listBoxCurrencyUnit.Dispose();

					if (groupPartsPerUpdate != null)
						groupPartsPerUpdate.Dispose();

					if (hsliderPartsPerUpdate != null)
						hsliderPartsPerUpdate.Dispose();

					if (lblCaptPartsPerUpdate != null)
						lblCaptPartsPerUpdate.Dispose();

					if (groupTimePerUpdate != null)
						groupTimePerUpdate.Dispose();

					if (hsliderTimePerUpdate_minutes != null)
						hsliderTimePerUpdate_minutes.Dispose();

					if (lblCaptTimePerUpdate_minutes != null)
						lblCaptTimePerUpdate_minutes.Dispose();

					if (groupInspectionSamplesPerPoint != null)
						groupInspectionSamplesPerPoint.Dispose();

					if (udInspectionSamplesPerPoint != null)
						udInspectionSamplesPerPoint.Dispose();

					if (sliderInspectionSamplesPerPoint != null)
						sliderInspectionSamplesPerPoint.Dispose();

					if (lblInspectionSamplesPerPoint != null)
						lblInspectionSamplesPerPoint.Dispose();

					if (chkInspectionSamplesPerPoint != null)
						chkInspectionSamplesPerPoint.Dispose();

					if (udNumberOfPoints != null)
						udNumberOfPoints.Dispose();

					if (udPartsPerUpdate != null)
						udPartsPerUpdate.Dispose();

					if (udTimePerUpdate_minutes != null)
						udTimePerUpdate_minutes.Dispose();

					if (niccNumberOfPoints != null)
						niccNumberOfPoints.Dispose();

					if (niccPartsPerUpdate != null)
						niccPartsPerUpdate.Dispose();

					if (niccTimePerUpdate_minutes != null)
						niccTimePerUpdate_minutes.Dispose();

					if (niccInspectionSamplesPerPoint != null)
						niccInspectionSamplesPerPoint.Dispose();
				}
				disposed = true;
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartConfiguration));
			this.groupNumberOfPoints = new PopupDialogLib.PTransGroupBox();
			this.udNumberOfPoints = new PopupDialogLib.PNumericUpDownV2();
			this.hsliderNumberOfPoints = new PopupDialogLib.HorizontalNumericSlider();
			this.lblCaptNumberOfPoints = new PopupDialogLib.PTransLabelV2();
			this.groupCurrency = new PopupDialogLib.PTransGroupBox();
			this.listBoxCurrencyUnit = new System.Windows.Forms.ListBox();
			this.lblCaptCurrencyLabel = new PopupDialogLib.PTransLabelV2();
			this.groupPartsPerUpdate = new PopupDialogLib.PTransGroupBox();
			this.udPartsPerUpdate = new PopupDialogLib.PNumericUpDownV2();
			this.hsliderPartsPerUpdate = new PopupDialogLib.HorizontalNumericSlider();
			this.lblCaptPartsPerUpdate = new PopupDialogLib.PTransLabelV2();
			this.groupTimePerUpdate = new PopupDialogLib.PTransGroupBox();
			this.udTimePerUpdate_minutes = new PopupDialogLib.PNumericUpDownV2();
			this.hsliderTimePerUpdate_minutes = new PopupDialogLib.HorizontalNumericSlider();
			this.lblCaptTimePerUpdate_minutes = new PopupDialogLib.PTransLabelV2();
			this.groupInspectionSamplesPerPoint = new PopupDialogLib.PTransGroupBox();
			this.chkInspectionSamplesPerPoint = new PopupDialogLib.PTransCheckBoxV2();
			this.udInspectionSamplesPerPoint = new PopupDialogLib.PNumericUpDownV2();
			this.sliderInspectionSamplesPerPoint = new PopupDialogLib.HorizontalNumericSlider();
			this.lblInspectionSamplesPerPoint = new PopupDialogLib.PTransLabelV2();
			this.niccNumberOfPoints = new PopupDialogLib.NumericInputControlConnector(this.components);
			this.niccPartsPerUpdate = new PopupDialogLib.NumericInputControlConnector(this.components);
			this.niccTimePerUpdate_minutes = new PopupDialogLib.NumericInputControlConnector(this.components);
			this.niccInspectionSamplesPerPoint = new PopupDialogLib.NumericInputControlConnector(this.components);
			((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
			this.groupNumberOfPoints.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udNumberOfPoints)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptNumberOfPoints)).BeginInit();
			this.groupCurrency.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptCurrencyLabel)).BeginInit();
			this.groupPartsPerUpdate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udPartsPerUpdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptPartsPerUpdate)).BeginInit();
			this.groupTimePerUpdate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udTimePerUpdate_minutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptTimePerUpdate_minutes)).BeginInit();
			this.groupInspectionSamplesPerPoint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udInspectionSamplesPerPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInspectionSamplesPerPoint)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			this.buttonOK.Location = new System.Drawing.Point(1183, 696);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.Location = new System.Drawing.Point(1283, 696);
			// 
			// buttonUndo
			// 
			this.buttonUndo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUndo.BackgroundImage")));
			this.buttonUndo.Location = new System.Drawing.Point(1083, 696);
			this.buttonUndo.Visible = false;
			// 
			// transLabelHeader
			// 
			this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
			this.transLabelHeader.Size = new System.Drawing.Size(1383, 40);
			// 
			// groupNumberOfPoints
			// 
			this.groupNumberOfPoints.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.NotSet;
			this.groupNumberOfPoints.Controls.Add(this.udNumberOfPoints);
			this.groupNumberOfPoints.Controls.Add(this.hsliderNumberOfPoints);
			this.groupNumberOfPoints.Controls.Add(this.lblCaptNumberOfPoints);
			this.groupNumberOfPoints.Location = new System.Drawing.Point(21, 76);
			this.groupNumberOfPoints.Name = "groupNumberOfPoints";
			this.groupNumberOfPoints.Size = new System.Drawing.Size(1030, 134);
			this.groupNumberOfPoints.TabIndex = 7;
			// 
			// udNumberOfPoints
			// 
			this.udNumberOfPoints._AllowKeypad = true;
			this.udNumberOfPoints._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.WrapAround;
			this.udNumberOfPoints._DesignShowValidatedNumberEntry = false;
			this.udNumberOfPoints._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udNumberOfPoints._NumberOfDecimals = ((uint)(0u));
			this.udNumberOfPoints._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.udNumberOfPoints._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udNumberOfPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.udNumberOfPoints.BackColor = System.Drawing.Color.White;
			this.udNumberOfPoints.Cursor = System.Windows.Forms.Cursors.Hand;
			this.udNumberOfPoints.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.udNumberOfPoints.Location = new System.Drawing.Point(911, 73);
			this.udNumberOfPoints.Margin = new System.Windows.Forms.Padding(0);
			this.udNumberOfPoints.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.udNumberOfPoints.MinValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.udNumberOfPoints.Name = "udNumberOfPoints";
			this.udNumberOfPoints.Size = new System.Drawing.Size(103, 40);
			this.udNumberOfPoints.TabIndex = 61;
			this.udNumberOfPoints.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
			// 
			// hsliderNumberOfPoints
			// 
			this.hsliderNumberOfPoints._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.hsliderNumberOfPoints._Selected = false;
			this.hsliderNumberOfPoints._ShowBounds = PopupDialogLib.ShowMode.No;
			this.hsliderNumberOfPoints._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.hsliderNumberOfPoints.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hsliderNumberOfPoints.ExternalMax = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.hsliderNumberOfPoints.ExternalMin = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.hsliderNumberOfPoints.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hsliderNumberOfPoints.ExternalValue = new decimal(new int[] {
            13,
            0,
            0,
            0});
			this.hsliderNumberOfPoints.FixedPoint = 0;
			this.hsliderNumberOfPoints.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.hsliderNumberOfPoints.Increment = 1;
			this.hsliderNumberOfPoints.Location = new System.Drawing.Point(22, 77);
			this.hsliderNumberOfPoints.Maximum = 60;
			this.hsliderNumberOfPoints.Minimum = 12;
			this.hsliderNumberOfPoints.Name = "hsliderNumberOfPoints";
			this.hsliderNumberOfPoints.Precision = 1;
			this.hsliderNumberOfPoints.Size = new System.Drawing.Size(886, 36);
			this.hsliderNumberOfPoints.TabIndex = 7;
			this.hsliderNumberOfPoints.Value = 13;
			// 
			// lblCaptNumberOfPoints
			// 
			this.lblCaptNumberOfPoints._AutoAdjustFontSize = false;
			this.lblCaptNumberOfPoints._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.lblCaptNumberOfPoints._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptNumberOfPoints._LineSkip_em = 0.1F;
			this.lblCaptNumberOfPoints._MinFontSize_points = 8F;
			this.lblCaptNumberOfPoints._PinTextLayout = false;
			this.lblCaptNumberOfPoints._ShowBorderOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptNumberOfPoints._ShowText = PopupDialogLib.ShowMode.Yes;
			this.lblCaptNumberOfPoints._ShowTextOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptNumberOfPoints._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lblCaptNumberOfPoints._UseEqualVerticalSpacing = false;
			this.lblCaptNumberOfPoints.AutoSize = true;
			this.lblCaptNumberOfPoints.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaptNumberOfPoints.Location = new System.Drawing.Point(408, 28);
			this.lblCaptNumberOfPoints.Name = "lblCaptNumberOfPoints";
			this.lblCaptNumberOfPoints.Size = new System.Drawing.Size(239, 19);
			this.lblCaptNumberOfPoints.TabIndex = 6;
			this.lblCaptNumberOfPoints.TabStop = false;
			this.lblCaptNumberOfPoints.Text = "lblCaptNumberOfPoints";
			this.lblCaptNumberOfPoints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupCurrency
			// 
			this.groupCurrency.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.NotSet;
			this.groupCurrency.Controls.Add(this.listBoxCurrencyUnit);
			this.groupCurrency.Controls.Add(this.lblCaptCurrencyLabel);
			this.groupCurrency.Location = new System.Drawing.Point(1072, 76);
			this.groupCurrency.Name = "groupCurrency";
			this.groupCurrency.Size = new System.Drawing.Size(288, 354);
			this.groupCurrency.TabIndex = 9;
			// 
			// listBoxCurrencyUnit
			// 
			this.listBoxCurrencyUnit.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBoxCurrencyUnit.FormattingEnabled = true;
			this.listBoxCurrencyUnit.ItemHeight = 28;
			this.listBoxCurrencyUnit.Location = new System.Drawing.Point(83, 65);
			this.listBoxCurrencyUnit.Name = "listBoxCurrencyUnit";
			this.listBoxCurrencyUnit.Size = new System.Drawing.Size(123, 200);
			this.listBoxCurrencyUnit.TabIndex = 8;
			// 
			// lblCaptCurrencyLabel
			// 
			this.lblCaptCurrencyLabel._AutoAdjustFontSize = false;
			this.lblCaptCurrencyLabel._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.lblCaptCurrencyLabel._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptCurrencyLabel._LineSkip_em = 0.1F;
			this.lblCaptCurrencyLabel._MinFontSize_points = 8F;
			this.lblCaptCurrencyLabel._PinTextLayout = false;
			this.lblCaptCurrencyLabel._ShowBorderOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptCurrencyLabel._ShowText = PopupDialogLib.ShowMode.Yes;
			this.lblCaptCurrencyLabel._ShowTextOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptCurrencyLabel._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lblCaptCurrencyLabel._UseEqualVerticalSpacing = false;
			this.lblCaptCurrencyLabel.AutoSize = true;
			this.lblCaptCurrencyLabel.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaptCurrencyLabel.Location = new System.Drawing.Point(57, 21);
			this.lblCaptCurrencyLabel.Name = "lblCaptCurrencyLabel";
			this.lblCaptCurrencyLabel.Size = new System.Drawing.Size(219, 19);
			this.lblCaptCurrencyLabel.TabIndex = 7;
			this.lblCaptCurrencyLabel.TabStop = false;
			this.lblCaptCurrencyLabel.Text = "lblCaptCurrencyLabel";
			this.lblCaptCurrencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupPartsPerUpdate
			// 
			this.groupPartsPerUpdate.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.NotSet;
			this.groupPartsPerUpdate.Controls.Add(this.udPartsPerUpdate);
			this.groupPartsPerUpdate.Controls.Add(this.hsliderPartsPerUpdate);
			this.groupPartsPerUpdate.Controls.Add(this.lblCaptPartsPerUpdate);
			this.groupPartsPerUpdate.Location = new System.Drawing.Point(21, 226);
			this.groupPartsPerUpdate.Name = "groupPartsPerUpdate";
			this.groupPartsPerUpdate.Size = new System.Drawing.Size(1030, 134);
			this.groupPartsPerUpdate.TabIndex = 10;
			// 
			// udPartsPerUpdate
			// 
			this.udPartsPerUpdate._AllowKeypad = true;
			this.udPartsPerUpdate._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.WrapAround;
			this.udPartsPerUpdate._DesignShowValidatedNumberEntry = false;
			this.udPartsPerUpdate._FastStep = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.udPartsPerUpdate._NumberOfDecimals = ((uint)(0u));
			this.udPartsPerUpdate._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.udPartsPerUpdate._SlowStep = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.udPartsPerUpdate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.udPartsPerUpdate.BackColor = System.Drawing.Color.White;
			this.udPartsPerUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.udPartsPerUpdate.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.udPartsPerUpdate.Location = new System.Drawing.Point(911, 73);
			this.udPartsPerUpdate.Margin = new System.Windows.Forms.Padding(0);
			this.udPartsPerUpdate.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.udPartsPerUpdate.MinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.udPartsPerUpdate.Name = "udPartsPerUpdate";
			this.udPartsPerUpdate.Size = new System.Drawing.Size(103, 40);
			this.udPartsPerUpdate.TabIndex = 62;
			this.udPartsPerUpdate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// hsliderPartsPerUpdate
			// 
			this.hsliderPartsPerUpdate._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.hsliderPartsPerUpdate._Selected = false;
			this.hsliderPartsPerUpdate._ShowBounds = PopupDialogLib.ShowMode.No;
			this.hsliderPartsPerUpdate._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.hsliderPartsPerUpdate.ExternalIncrement = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.hsliderPartsPerUpdate.ExternalMax = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.hsliderPartsPerUpdate.ExternalMin = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.hsliderPartsPerUpdate.ExternalPrecision = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.hsliderPartsPerUpdate.ExternalValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.hsliderPartsPerUpdate.FixedPoint = 0;
			this.hsliderPartsPerUpdate.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.hsliderPartsPerUpdate.Increment = 100;
			this.hsliderPartsPerUpdate.Location = new System.Drawing.Point(22, 77);
			this.hsliderPartsPerUpdate.Maximum = 10000;
			this.hsliderPartsPerUpdate.Minimum = 500;
			this.hsliderPartsPerUpdate.Name = "hsliderPartsPerUpdate";
			this.hsliderPartsPerUpdate.Precision = 100;
			this.hsliderPartsPerUpdate.Size = new System.Drawing.Size(886, 36);
			this.hsliderPartsPerUpdate.TabIndex = 7;
			this.hsliderPartsPerUpdate.Value = 1000;
			// 
			// lblCaptPartsPerUpdate
			// 
			this.lblCaptPartsPerUpdate._AutoAdjustFontSize = false;
			this.lblCaptPartsPerUpdate._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.lblCaptPartsPerUpdate._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptPartsPerUpdate._LineSkip_em = 0.1F;
			this.lblCaptPartsPerUpdate._MinFontSize_points = 8F;
			this.lblCaptPartsPerUpdate._PinTextLayout = false;
			this.lblCaptPartsPerUpdate._ShowBorderOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptPartsPerUpdate._ShowText = PopupDialogLib.ShowMode.Yes;
			this.lblCaptPartsPerUpdate._ShowTextOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptPartsPerUpdate._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lblCaptPartsPerUpdate._UseEqualVerticalSpacing = false;
			this.lblCaptPartsPerUpdate.AutoSize = true;
			this.lblCaptPartsPerUpdate.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaptPartsPerUpdate.Location = new System.Drawing.Point(348, 28);
			this.lblCaptPartsPerUpdate.Name = "lblCaptPartsPerUpdate";
			this.lblCaptPartsPerUpdate.Size = new System.Drawing.Size(234, 19);
			this.lblCaptPartsPerUpdate.TabIndex = 6;
			this.lblCaptPartsPerUpdate.TabStop = false;
			this.lblCaptPartsPerUpdate.Text = "lblCaptPartsPerUpdate";
			this.lblCaptPartsPerUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupTimePerUpdate
			// 
			this.groupTimePerUpdate.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.NotSet;
			this.groupTimePerUpdate.Controls.Add(this.udTimePerUpdate_minutes);
			this.groupTimePerUpdate.Controls.Add(this.hsliderTimePerUpdate_minutes);
			this.groupTimePerUpdate.Controls.Add(this.lblCaptTimePerUpdate_minutes);
			this.groupTimePerUpdate.Location = new System.Drawing.Point(21, 376);
			this.groupTimePerUpdate.Name = "groupTimePerUpdate";
			this.groupTimePerUpdate.Size = new System.Drawing.Size(1030, 134);
			this.groupTimePerUpdate.TabIndex = 11;
			// 
			// udTimePerUpdate_minutes
			// 
			this.udTimePerUpdate_minutes._AllowKeypad = true;
			this.udTimePerUpdate_minutes._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.WrapAround;
			this.udTimePerUpdate_minutes._DesignShowValidatedNumberEntry = false;
			this.udTimePerUpdate_minutes._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udTimePerUpdate_minutes._NumberOfDecimals = ((uint)(0u));
			this.udTimePerUpdate_minutes._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.udTimePerUpdate_minutes._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udTimePerUpdate_minutes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.udTimePerUpdate_minutes.BackColor = System.Drawing.Color.White;
			this.udTimePerUpdate_minutes.Cursor = System.Windows.Forms.Cursors.Hand;
			this.udTimePerUpdate_minutes.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.udTimePerUpdate_minutes.Location = new System.Drawing.Point(911, 73);
			this.udTimePerUpdate_minutes.Margin = new System.Windows.Forms.Padding(0);
			this.udTimePerUpdate_minutes.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.udTimePerUpdate_minutes.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udTimePerUpdate_minutes.Name = "udTimePerUpdate_minutes";
			this.udTimePerUpdate_minutes.Size = new System.Drawing.Size(103, 40);
			this.udTimePerUpdate_minutes.TabIndex = 63;
			this.udTimePerUpdate_minutes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// hsliderTimePerUpdate_minutes
			// 
			this.hsliderTimePerUpdate_minutes._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.hsliderTimePerUpdate_minutes._Selected = false;
			this.hsliderTimePerUpdate_minutes._ShowBounds = PopupDialogLib.ShowMode.No;
			this.hsliderTimePerUpdate_minutes._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.hsliderTimePerUpdate_minutes.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hsliderTimePerUpdate_minutes.ExternalMax = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.hsliderTimePerUpdate_minutes.ExternalMin = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hsliderTimePerUpdate_minutes.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hsliderTimePerUpdate_minutes.ExternalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hsliderTimePerUpdate_minutes.FixedPoint = 0;
			this.hsliderTimePerUpdate_minutes.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.hsliderTimePerUpdate_minutes.Increment = 1;
			this.hsliderTimePerUpdate_minutes.Location = new System.Drawing.Point(22, 77);
			this.hsliderTimePerUpdate_minutes.Maximum = 60;
			this.hsliderTimePerUpdate_minutes.Minimum = 1;
			this.hsliderTimePerUpdate_minutes.Name = "hsliderTimePerUpdate_minutes";
			this.hsliderTimePerUpdate_minutes.Precision = 1;
			this.hsliderTimePerUpdate_minutes.Size = new System.Drawing.Size(886, 36);
			this.hsliderTimePerUpdate_minutes.TabIndex = 7;
			this.hsliderTimePerUpdate_minutes.Value = 1;
			// 
			// lblCaptTimePerUpdate_minutes
			// 
			this.lblCaptTimePerUpdate_minutes._AutoAdjustFontSize = false;
			this.lblCaptTimePerUpdate_minutes._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.lblCaptTimePerUpdate_minutes._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptTimePerUpdate_minutes._LineSkip_em = 0.1F;
			this.lblCaptTimePerUpdate_minutes._MinFontSize_points = 8F;
			this.lblCaptTimePerUpdate_minutes._PinTextLayout = false;
			this.lblCaptTimePerUpdate_minutes._ShowBorderOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptTimePerUpdate_minutes._ShowText = PopupDialogLib.ShowMode.Yes;
			this.lblCaptTimePerUpdate_minutes._ShowTextOutline = PopupDialogLib.ShowMode.No;
			this.lblCaptTimePerUpdate_minutes._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lblCaptTimePerUpdate_minutes._UseEqualVerticalSpacing = false;
			this.lblCaptTimePerUpdate_minutes.AutoSize = true;
			this.lblCaptTimePerUpdate_minutes.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaptTimePerUpdate_minutes.Location = new System.Drawing.Point(293, 28);
			this.lblCaptTimePerUpdate_minutes.Name = "lblCaptTimePerUpdate_minutes";
			this.lblCaptTimePerUpdate_minutes.Size = new System.Drawing.Size(320, 19);
			this.lblCaptTimePerUpdate_minutes.TabIndex = 6;
			this.lblCaptTimePerUpdate_minutes.TabStop = false;
			this.lblCaptTimePerUpdate_minutes.Text = "lblCaptTimePerUpdate_minutes";
			this.lblCaptTimePerUpdate_minutes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupInspectionSamplesPerPoint
			// 
			this.groupInspectionSamplesPerPoint.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.NotSet;
			this.groupInspectionSamplesPerPoint.Controls.Add(this.chkInspectionSamplesPerPoint);
			this.groupInspectionSamplesPerPoint.Controls.Add(this.udInspectionSamplesPerPoint);
			this.groupInspectionSamplesPerPoint.Controls.Add(this.sliderInspectionSamplesPerPoint);
			this.groupInspectionSamplesPerPoint.Controls.Add(this.lblInspectionSamplesPerPoint);
			this.groupInspectionSamplesPerPoint.Location = new System.Drawing.Point(21, 530);
			this.groupInspectionSamplesPerPoint.Name = "groupInspectionSamplesPerPoint";
			this.groupInspectionSamplesPerPoint.Size = new System.Drawing.Size(1030, 158);
			this.groupInspectionSamplesPerPoint.TabIndex = 12;
			// 
			// chkInspectionSamplesPerPoint
			// 
			this.chkInspectionSamplesPerPoint._AutoAdjustFontSize = false;
			this.chkInspectionSamplesPerPoint._BoxToTextGap = 10;
			this.chkInspectionSamplesPerPoint._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
			this.chkInspectionSamplesPerPoint._CheckboxSize = 41;
			this.chkInspectionSamplesPerPoint._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.chkInspectionSamplesPerPoint._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
			this.chkInspectionSamplesPerPoint._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.chkInspectionSamplesPerPoint._ImageCheckedDisabled = IntellispecResources.PoolIcon.Checkbox_Checked_Disabled;
			this.chkInspectionSamplesPerPoint._ImageCheckedEnabled = IntellispecResources.PoolIcon.Checkbox_Checked_Enabled;
			this.chkInspectionSamplesPerPoint._ImageUncheckedDisabled = IntellispecResources.PoolIcon.Checkbox_Unchecked_Disabled;
			this.chkInspectionSamplesPerPoint._ImageUncheckedEnabled = IntellispecResources.PoolIcon.Checkbox_Unchecked_Enabled;
			this.chkInspectionSamplesPerPoint._LineSkip_em = 0.1F;
			this.chkInspectionSamplesPerPoint._MinFontSize_points = 8F;
			this.chkInspectionSamplesPerPoint.AutoSize = true;
			this.chkInspectionSamplesPerPoint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.chkInspectionSamplesPerPoint.Checked = true;
			this.chkInspectionSamplesPerPoint.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkInspectionSamplesPerPoint.Location = new System.Drawing.Point(22, 53);
			this.chkInspectionSamplesPerPoint.Name = "chkInspectionSamplesPerPoint";
			this.chkInspectionSamplesPerPoint.Padding = new System.Windows.Forms.Padding(1);
			this.chkInspectionSamplesPerPoint.Size = new System.Drawing.Size(299, 47);
			this.chkInspectionSamplesPerPoint.TabIndex = 61;
			this.chkInspectionSamplesPerPoint.Text = "chkInspectionSamplesPerPoint";
			this.chkInspectionSamplesPerPoint.CheckedChanged += new System.EventHandler(this.Event_chkInspectionSamplesPerPoint_CheckedChanged);
			// 
			// udInspectionSamplesPerPoint
			// 
			this.udInspectionSamplesPerPoint._AllowKeypad = true;
			this.udInspectionSamplesPerPoint._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.WrapAround;
			this.udInspectionSamplesPerPoint._DesignShowValidatedNumberEntry = false;
			this.udInspectionSamplesPerPoint._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udInspectionSamplesPerPoint._NumberOfDecimals = ((uint)(0u));
			this.udInspectionSamplesPerPoint._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
			this.udInspectionSamplesPerPoint._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udInspectionSamplesPerPoint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.udInspectionSamplesPerPoint.BackColor = System.Drawing.Color.White;
			this.udInspectionSamplesPerPoint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.udInspectionSamplesPerPoint.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.udInspectionSamplesPerPoint.Location = new System.Drawing.Point(911, 102);
			this.udInspectionSamplesPerPoint.Margin = new System.Windows.Forms.Padding(0);
			this.udInspectionSamplesPerPoint.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.udInspectionSamplesPerPoint.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udInspectionSamplesPerPoint.Name = "udInspectionSamplesPerPoint";
			this.udInspectionSamplesPerPoint.Size = new System.Drawing.Size(103, 40);
			this.udInspectionSamplesPerPoint.TabIndex = 60;
			this.udInspectionSamplesPerPoint.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// sliderInspectionSamplesPerPoint
			// 
			this.sliderInspectionSamplesPerPoint._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.sliderInspectionSamplesPerPoint._Selected = false;
			this.sliderInspectionSamplesPerPoint._ShowBounds = PopupDialogLib.ShowMode.No;
			this.sliderInspectionSamplesPerPoint._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.sliderInspectionSamplesPerPoint.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.sliderInspectionSamplesPerPoint.ExternalMax = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.sliderInspectionSamplesPerPoint.ExternalMin = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.sliderInspectionSamplesPerPoint.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.sliderInspectionSamplesPerPoint.ExternalValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.sliderInspectionSamplesPerPoint.FixedPoint = 0;
			this.sliderInspectionSamplesPerPoint.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sliderInspectionSamplesPerPoint.Increment = 1;
			this.sliderInspectionSamplesPerPoint.Location = new System.Drawing.Point(22, 106);
			this.sliderInspectionSamplesPerPoint.Maximum = 100;
			this.sliderInspectionSamplesPerPoint.Minimum = 1;
			this.sliderInspectionSamplesPerPoint.Name = "sliderInspectionSamplesPerPoint";
			this.sliderInspectionSamplesPerPoint.Precision = 1;
			this.sliderInspectionSamplesPerPoint.Size = new System.Drawing.Size(886, 36);
			this.sliderInspectionSamplesPerPoint.TabIndex = 7;
			this.sliderInspectionSamplesPerPoint.Value = 20;
			// 
			// lblInspectionSamplesPerPoint
			// 
			this.lblInspectionSamplesPerPoint._AutoAdjustFontSize = true;
			this.lblInspectionSamplesPerPoint._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.lblInspectionSamplesPerPoint._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblInspectionSamplesPerPoint._LineSkip_em = 0.1F;
			this.lblInspectionSamplesPerPoint._MinFontSize_points = 8F;
			this.lblInspectionSamplesPerPoint._PinTextLayout = false;
			this.lblInspectionSamplesPerPoint._ShowBorderOutline = PopupDialogLib.ShowMode.No;
			this.lblInspectionSamplesPerPoint._ShowText = PopupDialogLib.ShowMode.Yes;
			this.lblInspectionSamplesPerPoint._ShowTextOutline = PopupDialogLib.ShowMode.No;
			this.lblInspectionSamplesPerPoint._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblInspectionSamplesPerPoint._UseEqualVerticalSpacing = false;
			this.lblInspectionSamplesPerPoint.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInspectionSamplesPerPoint.Location = new System.Drawing.Point(21, 11);
			this.lblInspectionSamplesPerPoint.Name = "lblInspectionSamplesPerPoint";
			this.lblInspectionSamplesPerPoint.Size = new System.Drawing.Size(980, 37);
			this.lblInspectionSamplesPerPoint.TabIndex = 6;
			this.lblInspectionSamplesPerPoint.TabStop = false;
			this.lblInspectionSamplesPerPoint.Text = "lblInspectionSamplesPerPoint";
			this.lblInspectionSamplesPerPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// niccNumberOfPoints
			// 
			this.niccNumberOfPoints._InputControl1 = this.hsliderNumberOfPoints;
			this.niccNumberOfPoints._InputControl2 = this.udNumberOfPoints;
			this.niccNumberOfPoints._InputControl3 = null;
			this.niccNumberOfPoints._InputControl4 = null;
			// 
			// niccPartsPerUpdate
			// 
			this.niccPartsPerUpdate._InputControl1 = this.hsliderPartsPerUpdate;
			this.niccPartsPerUpdate._InputControl2 = this.udPartsPerUpdate;
			this.niccPartsPerUpdate._InputControl3 = null;
			this.niccPartsPerUpdate._InputControl4 = null;
			// 
			// niccTimePerUpdate_minutes
			// 
			this.niccTimePerUpdate_minutes._InputControl1 = this.hsliderTimePerUpdate_minutes;
			this.niccTimePerUpdate_minutes._InputControl2 = this.udTimePerUpdate_minutes;
			this.niccTimePerUpdate_minutes._InputControl3 = null;
			this.niccTimePerUpdate_minutes._InputControl4 = null;
			// 
			// niccInspectionSamplesPerPoint
			// 
			this.niccInspectionSamplesPerPoint._InputControl1 = this.sliderInspectionSamplesPerPoint;
			this.niccInspectionSamplesPerPoint._InputControl2 = this.udInspectionSamplesPerPoint;
			this.niccInspectionSamplesPerPoint._InputControl3 = null;
			this.niccInspectionSamplesPerPoint._InputControl4 = null;
			// 
			// frmChartConfiguration
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(1383, 796);
			this.Controls.Add(this.groupInspectionSamplesPerPoint);
			this.Controls.Add(this.groupTimePerUpdate);
			this.Controls.Add(this.groupPartsPerUpdate);
			this.Controls.Add(this.groupCurrency);
			this.Controls.Add(this.groupNumberOfPoints);
			this.EnableUndo = true;
			this.Name = "frmChartConfiguration";
			this.Text = "`frmChartConfiguration";
			this.Controls.SetChildIndex(this.transLabelHeader, 0);
			this.Controls.SetChildIndex(this.buttonUndo, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.groupNumberOfPoints, 0);
			this.Controls.SetChildIndex(this.groupCurrency, 0);
			this.Controls.SetChildIndex(this.groupPartsPerUpdate, 0);
			this.Controls.SetChildIndex(this.groupTimePerUpdate, 0);
			this.Controls.SetChildIndex(this.groupInspectionSamplesPerPoint, 0);
			((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
			this.groupNumberOfPoints.ResumeLayout(false);
			this.groupNumberOfPoints.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udNumberOfPoints)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptNumberOfPoints)).EndInit();
			this.groupCurrency.ResumeLayout(false);
			this.groupCurrency.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptCurrencyLabel)).EndInit();
			this.groupPartsPerUpdate.ResumeLayout(false);
			this.groupPartsPerUpdate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udPartsPerUpdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptPartsPerUpdate)).EndInit();
			this.groupTimePerUpdate.ResumeLayout(false);
			this.groupTimePerUpdate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udTimePerUpdate_minutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptTimePerUpdate_minutes)).EndInit();
			this.groupInspectionSamplesPerPoint.ResumeLayout(false);
			this.groupInspectionSamplesPerPoint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udInspectionSamplesPerPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInspectionSamplesPerPoint)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private PopupDialogLib.PTransGroupBox groupNumberOfPoints;
		private PopupDialogLib.HorizontalNumericSlider hsliderNumberOfPoints;
		private PopupDialogLib.PTransLabelV2 lblCaptNumberOfPoints;
		private PopupDialogLib.PTransGroupBox groupCurrency;
		private PopupDialogLib.PTransLabelV2 lblCaptCurrencyLabel;
		private System.Windows.Forms.ListBox listBoxCurrencyUnit;
		private PopupDialogLib.PTransGroupBox groupPartsPerUpdate;
		private PopupDialogLib.HorizontalNumericSlider hsliderPartsPerUpdate;
		private PopupDialogLib.PTransLabelV2 lblCaptPartsPerUpdate;
		private PopupDialogLib.PTransGroupBox groupTimePerUpdate;
		private PopupDialogLib.HorizontalNumericSlider hsliderTimePerUpdate_minutes;
		private PopupDialogLib.PTransLabelV2 lblCaptTimePerUpdate_minutes;
		private PopupDialogLib.PTransGroupBox groupInspectionSamplesPerPoint;
		private PopupDialogLib.PNumericUpDownV2 udInspectionSamplesPerPoint;
		private PopupDialogLib.HorizontalNumericSlider sliderInspectionSamplesPerPoint;
		private PopupDialogLib.PTransLabelV2 lblInspectionSamplesPerPoint;
		private PopupDialogLib.PTransCheckBoxV2 chkInspectionSamplesPerPoint;
		private PopupDialogLib.PNumericUpDownV2 udNumberOfPoints;
		private PopupDialogLib.PNumericUpDownV2 udPartsPerUpdate;
		private PopupDialogLib.PNumericUpDownV2 udTimePerUpdate_minutes;
		private PopupDialogLib.NumericInputControlConnector niccNumberOfPoints;
		private PopupDialogLib.NumericInputControlConnector niccPartsPerUpdate;
		private PopupDialogLib.NumericInputControlConnector niccTimePerUpdate_minutes;
		private PopupDialogLib.NumericInputControlConnector niccInspectionSamplesPerPoint;

	} // class

} // namespace

namespace Lane_GUI
{
    partial class FormCameraGainAndOffset
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picDynamicImage = new System.Windows.Forms.PictureBox();
            this.sliderGain = new PopupDialogLib.HorizontalNumericSlider();
            this.lblGain = new PopupDialogLib.PTransLabelV2();
            this.lblOffset = new PopupDialogLib.PTransLabelV2();
            this.sliderOffset = new PopupDialogLib.HorizontalNumericSlider();
            this.lblRedGain = new PopupDialogLib.PTransLabelV2();
            this.sliderRedGain = new PopupDialogLib.HorizontalNumericSlider();
            this.lblGreenGain = new PopupDialogLib.PTransLabelV2();
            this.sliderGreenGain = new PopupDialogLib.HorizontalNumericSlider();
            this.lblBlueGain = new PopupDialogLib.PTransLabelV2();
            this.sliderBlueGain = new PopupDialogLib.HorizontalNumericSlider();
            this.btnWhiteBalance = new PopupDialogLib.PTransTextButtonV2();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.udExposureTime = new PopupDialogLib.PNumericUpDownV2();
            this.lblCaptExposureTime = new PopupDialogLib.PTransLabelV2();
            this.tlExposureTime = new PopupDialogLib.PTransTableLayoutPanel();
            this.lbExposureUnits = new PopupDialogLib.PTransLabelV2();
            this.lblExposureStatus = new PopupDialogLib.PTransLabelV2();
            this.lblEllipsis = new PopupDialogLib.PTransLabelV2();
            this.lblExposureMax = new PopupDialogLib.PTransLabelV2();
            this.lblExposureMin = new PopupDialogLib.PTransLabelV2();
            this.groupRadioButtons = new PopupDialogLib.PTransGroupBox();
            this.tlCheckboxGroup = new PopupDialogLib.PTransTableLayoutPanel();
            this.rbCamera2 = new PopupDialogLib.PTransRadioButtonV2();
            this.rbCamera1 = new PopupDialogLib.PTransRadioButtonV2();
            this.btnRunStop = new PopupDialogLib.PTransTextButtonV3();
            this.btnSingleSnap = new PopupDialogLib.PTransTextButtonV3();
            this.chkBoxImmediate = new PopupDialogLib.PTransCheckBoxV2();
            this.lblSensorName = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.picDynamicImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRedGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGreenGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBlueGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWhiteBalance)).BeginInit();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udExposureTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptExposureTime)).BeginInit();
            this.tlExposureTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbExposureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExposureStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEllipsis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExposureMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExposureMin)).BeginInit();
            this.groupRadioButtons.SuspendLayout();
            this.tlCheckboxGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSingleSnap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorName)).BeginInit();
            this.SuspendLayout();
            // 
            // picDynamicImage
            // 
            this.picDynamicImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.picDynamicImage.BackColor = System.Drawing.Color.Black;
            this.picDynamicImage.Location = new System.Drawing.Point(49, 416);
            this.picDynamicImage.Margin = new System.Windows.Forms.Padding(46, 3, 23, 23);
            this.picDynamicImage.Name = "picDynamicImage";
            this.picDynamicImage.Size = new System.Drawing.Size(640, 480);
            this.picDynamicImage.TabIndex = 10;
            this.picDynamicImage.TabStop = false;
            // 
            // sliderGain
            // 
            this.sliderGain._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderGain._Selected = false;
            this.sliderGain._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderGain._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderGain.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderGain.ExternalMax = new decimal(new int[] { 100, 0, 0, 0 });
            this.sliderGain.ExternalMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderGain.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderGain.ExternalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderGain.FixedPoint = 0;
            this.sliderGain.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderGain.Increment = 1;
            this.sliderGain.Location = new System.Drawing.Point(151, 3);
            this.sliderGain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.sliderGain.Maximum = 100;
            this.sliderGain.Minimum = 0;
            this.sliderGain.Name = "sliderGain";
            this.sliderGain.Precision = 1;
            this.sliderGain.Size = new System.Drawing.Size(800, 36);
            this.sliderGain.TabIndex = 13;
            this.sliderGain.Value = 0;
            this.sliderGain.ValueChanged += new System.EventHandler(this.Event_sliderGain_ValueChanged);
            // 
            // lblGain
            // 
            this.lblGain._AutoAdjustFontSize = false;
            this.lblGain._LineSkip_em = 0.1F;
            this.lblGain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblGain.AutoSize = true;
            this.lblGain.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGain.Location = new System.Drawing.Point(66, 12);
            this.lblGain.Margin = new System.Windows.Forms.Padding(3, 12, 10, 3);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(72, 15);
            this.lblGain.TabIndex = 14;
            this.lblGain.TabStop = false;
            this.lblGain.Text = "lblGain";
            this.lblGain.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOffset
            // 
            this.lblOffset._AutoAdjustFontSize = false;
            this.lblOffset._LineSkip_em = 0.1F;
            this.lblOffset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblOffset.AutoSize = true;
            this.lblOffset.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOffset.Location = new System.Drawing.Point(52, 61);
            this.lblOffset.Margin = new System.Windows.Forms.Padding(3, 12, 10, 3);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(86, 15);
            this.lblOffset.TabIndex = 16;
            this.lblOffset.TabStop = false;
            this.lblOffset.Text = "lblOffset";
            this.lblOffset.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // sliderOffset
            // 
            this.sliderOffset._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderOffset._Selected = false;
            this.sliderOffset._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderOffset._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderOffset.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderOffset.ExternalMax = new decimal(new int[] { 100, 0, 0, 0 });
            this.sliderOffset.ExternalMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderOffset.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderOffset.ExternalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderOffset.FixedPoint = 0;
            this.sliderOffset.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderOffset.Increment = 1;
            this.sliderOffset.Location = new System.Drawing.Point(151, 52);
            this.sliderOffset.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.sliderOffset.Maximum = 100;
            this.sliderOffset.Minimum = 0;
            this.sliderOffset.Name = "sliderOffset";
            this.sliderOffset.Precision = 1;
            this.sliderOffset.Size = new System.Drawing.Size(800, 36);
            this.sliderOffset.TabIndex = 15;
            this.sliderOffset.Value = 0;
            this.sliderOffset.ValueChanged += new System.EventHandler(this.Event_sliderOffset_ValueChanged);
            // 
            // lblRedGain
            // 
            this.lblRedGain._AutoAdjustFontSize = false;
            this.lblRedGain._LineSkip_em = 0.1F;
            this.lblRedGain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblRedGain.AutoSize = true;
            this.lblRedGain.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRedGain.Location = new System.Drawing.Point(24, 110);
            this.lblRedGain.Margin = new System.Windows.Forms.Padding(3, 12, 10, 3);
            this.lblRedGain.Name = "lblRedGain";
            this.lblRedGain.Size = new System.Drawing.Size(114, 15);
            this.lblRedGain.TabIndex = 18;
            this.lblRedGain.TabStop = false;
            this.lblRedGain.Text = "lblRedGain";
            this.lblRedGain.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // sliderRedGain
            // 
            this.sliderRedGain._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderRedGain._Selected = false;
            this.sliderRedGain._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderRedGain._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderRedGain.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sliderRedGain.ExternalMax = new decimal(new int[] { 12, 0, 0, 0 });
            this.sliderRedGain.ExternalMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderRedGain.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sliderRedGain.ExternalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderRedGain.FixedPoint = 1;
            this.sliderRedGain.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderRedGain.Increment = 1;
            this.sliderRedGain.Location = new System.Drawing.Point(151, 101);
            this.sliderRedGain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.sliderRedGain.Maximum = 120;
            this.sliderRedGain.Minimum = 0;
            this.sliderRedGain.Name = "sliderRedGain";
            this.sliderRedGain.Precision = 1;
            this.sliderRedGain.Size = new System.Drawing.Size(800, 33);
            this.sliderRedGain.TabIndex = 17;
            this.sliderRedGain.Value = 0;
            this.sliderRedGain.ValueChanged += new System.EventHandler(this.Event_sliderRedGain_ValueChanged);
            // 
            // lblGreenGain
            // 
            this.lblGreenGain._AutoAdjustFontSize = false;
            this.lblGreenGain._LineSkip_em = 0.1F;
            this.lblGreenGain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblGreenGain.AutoSize = true;
            this.lblGreenGain.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGreenGain.Location = new System.Drawing.Point(3, 156);
            this.lblGreenGain.Margin = new System.Windows.Forms.Padding(3, 12, 10, 3);
            this.lblGreenGain.Name = "lblGreenGain";
            this.lblGreenGain.Size = new System.Drawing.Size(135, 15);
            this.lblGreenGain.TabIndex = 20;
            this.lblGreenGain.TabStop = false;
            this.lblGreenGain.Text = "lblGreenGain";
            this.lblGreenGain.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // sliderGreenGain
            // 
            this.sliderGreenGain._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderGreenGain._Selected = false;
            this.sliderGreenGain._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderGreenGain._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderGreenGain.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sliderGreenGain.ExternalMax = new decimal(new int[] { 12, 0, 0, 0 });
            this.sliderGreenGain.ExternalMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderGreenGain.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sliderGreenGain.ExternalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderGreenGain.FixedPoint = 1;
            this.sliderGreenGain.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderGreenGain.Increment = 1;
            this.sliderGreenGain.Location = new System.Drawing.Point(151, 147);
            this.sliderGreenGain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.sliderGreenGain.Maximum = 120;
            this.sliderGreenGain.Minimum = 0;
            this.sliderGreenGain.Name = "sliderGreenGain";
            this.sliderGreenGain.Precision = 1;
            this.sliderGreenGain.Size = new System.Drawing.Size(800, 36);
            this.sliderGreenGain.TabIndex = 19;
            this.sliderGreenGain.Value = 0;
            this.sliderGreenGain.ValueChanged += new System.EventHandler(this.Event_sliderGreenGain_ValueChanged);
            // 
            // lblBlueGain
            // 
            this.lblBlueGain._AutoAdjustFontSize = false;
            this.lblBlueGain._LineSkip_em = 0.1F;
            this.lblBlueGain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblBlueGain.AutoSize = true;
            this.lblBlueGain.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlueGain.Location = new System.Drawing.Point(20, 205);
            this.lblBlueGain.Margin = new System.Windows.Forms.Padding(3, 12, 10, 3);
            this.lblBlueGain.Name = "lblBlueGain";
            this.lblBlueGain.Size = new System.Drawing.Size(118, 15);
            this.lblBlueGain.TabIndex = 22;
            this.lblBlueGain.TabStop = false;
            this.lblBlueGain.Text = "lblBlueGain";
            this.lblBlueGain.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // sliderBlueGain
            // 
            this.sliderBlueGain._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderBlueGain._Selected = false;
            this.sliderBlueGain._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderBlueGain._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderBlueGain.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sliderBlueGain.ExternalMax = new decimal(new int[] { 12, 0, 0, 0 });
            this.sliderBlueGain.ExternalMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderBlueGain.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sliderBlueGain.ExternalValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sliderBlueGain.FixedPoint = 1;
            this.sliderBlueGain.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderBlueGain.Increment = 1;
            this.sliderBlueGain.Location = new System.Drawing.Point(151, 196);
            this.sliderBlueGain.Maximum = 120;
            this.sliderBlueGain.Minimum = 0;
            this.sliderBlueGain.Name = "sliderBlueGain";
            this.sliderBlueGain.Precision = 1;
            this.sliderBlueGain.Size = new System.Drawing.Size(800, 36);
            this.sliderBlueGain.TabIndex = 21;
            this.sliderBlueGain.Value = 0;
            this.sliderBlueGain.ValueChanged += new System.EventHandler(this.Event_sliderBlueGain_ValueChanged);
            // 
            // btnWhiteBalance
            // 
            this.btnWhiteBalance._UnpressedText = "btnWhiteBalance";
            this.btnWhiteBalance.AutoSize = true;
            this.btnWhiteBalance.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWhiteBalance.Location = new System.Drawing.Point(730, 363);
            this.btnWhiteBalance.Margin = new System.Windows.Forms.Padding(50, 3, 50, 3);
            this.btnWhiteBalance.MinimumSize = new System.Drawing.Size(176, 47);
            this.btnWhiteBalance.Name = "btnWhiteBalance";
            this.btnWhiteBalance.Padding = new System.Windows.Forms.Padding(14);
            this.btnWhiteBalance.Size = new System.Drawing.Size(205, 47);
            this.btnWhiteBalance.TabIndex = 23;
            this.btnWhiteBalance.Click += new System.EventHandler(this.Event_btnWhiteBalance_Click);
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlMain._BorderColor = System.Drawing.Color.Empty;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 2;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.lblGain, 0, 0);
            this.tlMain.Controls.Add(this.lblOffset, 0, 1);
            this.tlMain.Controls.Add(this.sliderBlueGain, 1, 4);
            this.tlMain.Controls.Add(this.lblBlueGain, 0, 4);
            this.tlMain.Controls.Add(this.sliderGreenGain, 1, 3);
            this.tlMain.Controls.Add(this.lblRedGain, 0, 2);
            this.tlMain.Controls.Add(this.sliderRedGain, 1, 2);
            this.tlMain.Controls.Add(this.sliderGain, 1, 0);
            this.tlMain.Controls.Add(this.lblGreenGain, 0, 3);
            this.tlMain.Controls.Add(this.sliderOffset, 1, 1);
            this.tlMain.Location = new System.Drawing.Point(52, 81);
            this.tlMain.Margin = new System.Windows.Forms.Padding(50, 3, 50, 3);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 5;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(954, 235);
            this.tlMain.TabIndex = 24;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 90;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Apply | PopupDialogLib.ControlButtons.Undo | PopupDialogLib.ControlButtons.Redo | PopupDialogLib.ControlButtons.Help;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK;
            this.ucControlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(908, 838);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(204, 93);
            this.ucControlButtons.TabIndex = 25;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblTitle.Size = new System.Drawing.Size(1029, 45);
            this.lblTitle.TabIndex = 26;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udExposureTime
            // 
            this.udExposureTime._AllowKeypad = true;
            this.udExposureTime._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udExposureTime._DesignShowValidatedNumberEntry = false;
            this.udExposureTime._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udExposureTime._NumberOfDecimals = ((uint)(0u));
            this.udExposureTime._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
            this.udExposureTime._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udExposureTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlExposureTime.SetColumnSpan(this.udExposureTime, 3);
            this.udExposureTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udExposureTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.udExposureTime.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udExposureTime.Location = new System.Drawing.Point(0, 113);
            this.udExposureTime.Margin = new System.Windows.Forms.Padding(0);
            this.udExposureTime.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udExposureTime.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udExposureTime.Name = "udExposureTime";
            this.udExposureTime.Size = new System.Drawing.Size(357, 41);
            this.udExposureTime.TabIndex = 28;
            this.udExposureTime.Value = new decimal(new int[] { 123, 0, 0, 0 });
            this.udExposureTime.ValueChanged += new System.EventHandler(this.Event_udExposureTime_ValueChanged);
            // 
            // lblCaptExposureTime
            // 
            this.lblCaptExposureTime._AutoAdjustFontSize = false;
            this.lblCaptExposureTime._LineSkip_em = 0.1F;
            this.lblCaptExposureTime.AutoSize = true;
            this.tlExposureTime.SetColumnSpan(this.lblCaptExposureTime, 3);
            this.lblCaptExposureTime.Location = new System.Drawing.Point(3, 66);
            this.lblCaptExposureTime.Name = "lblCaptExposureTime";
            this.lblCaptExposureTime.Size = new System.Drawing.Size(219, 19);
            this.lblCaptExposureTime.TabIndex = 29;
            this.lblCaptExposureTime.TabStop = false;
            this.lblCaptExposureTime.Text = "lblCaptExposureTime";
            this.lblCaptExposureTime.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tlExposureTime
            // 
            this.tlExposureTime._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlExposureTime._BorderColor = System.Drawing.Color.Empty;
            this.tlExposureTime.AutoSize = true;
            this.tlExposureTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlExposureTime.ColumnCount = 4;
            this.tlExposureTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlExposureTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlExposureTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlExposureTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlExposureTime.Controls.Add(this.lbExposureUnits, 3, 3);
            this.tlExposureTime.Controls.Add(this.lblExposureStatus, 0, 0);
            this.tlExposureTime.Controls.Add(this.lblEllipsis, 1, 2);
            this.tlExposureTime.Controls.Add(this.lblExposureMax, 2, 2);
            this.tlExposureTime.Controls.Add(this.udExposureTime, 0, 3);
            this.tlExposureTime.Controls.Add(this.lblCaptExposureTime, 0, 1);
            this.tlExposureTime.Controls.Add(this.lblExposureMin, 0, 2);
            this.tlExposureTime.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlExposureTime.ForeColor = System.Drawing.Color.Violet;
            this.tlExposureTime.Location = new System.Drawing.Point(713, 417);
            this.tlExposureTime.Margin = new System.Windows.Forms.Padding(2, 2, 20, 3);
            this.tlExposureTime.Name = "tlExposureTime";
            this.tlExposureTime.RowCount = 4;
            this.tlExposureTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlExposureTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlExposureTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlExposureTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlExposureTime.Size = new System.Drawing.Size(389, 160);
            this.tlExposureTime.TabIndex = 30;
            // 
            // lbExposureUnits
            // 
            this.lbExposureUnits._AutoAdjustFontSize = false;
            this.lbExposureUnits._LineSkip_em = 0.1F;
            this.lbExposureUnits.AutoSize = true;
            this.lbExposureUnits.Location = new System.Drawing.Point(360, 116);
            this.lbExposureUnits.MinimumSize = new System.Drawing.Size(0, 41);
            this.lbExposureUnits.Name = "lbExposureUnits";
            this.lbExposureUnits.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbExposureUnits.Size = new System.Drawing.Size(26, 41);
            this.lbExposureUnits.TabIndex = 33;
            this.lbExposureUnits.TabStop = false;
            this.lbExposureUnits.Text = "us";
            this.lbExposureUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExposureStatus
            // 
            this.lblExposureStatus._AutoAdjustFontSize = false;
            this.lblExposureStatus._LineSkip_em = 0.1F;
            this.lblExposureStatus.AutoSize = true;
            this.tlExposureTime.SetColumnSpan(this.lblExposureStatus, 3);
            this.lblExposureStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblExposureStatus.Location = new System.Drawing.Point(3, 3);
            this.lblExposureStatus.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.lblExposureStatus.MinimumSize = new System.Drawing.Size(200, 50);
            this.lblExposureStatus.Name = "lblExposureStatus";
            this.lblExposureStatus.Size = new System.Drawing.Size(200, 50);
            this.lblExposureStatus.TabIndex = 31;
            this.lblExposureStatus.TabStop = false;
            this.lblExposureStatus.Text = "lblExposureStatus";
            this.lblExposureStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblEllipsis
            // 
            this.lblEllipsis._AutoAdjustFontSize = false;
            this.lblEllipsis._LineSkip_em = 0.1F;
            this.lblEllipsis.AutoSize = true;
            this.lblEllipsis.Location = new System.Drawing.Point(166, 106);
            this.lblEllipsis.Margin = new System.Windows.Forms.Padding(3, 18, 3, 3);
            this.lblEllipsis.Name = "lblEllipsis";
            this.lblEllipsis.Size = new System.Drawing.Size(19, 2);
            this.lblEllipsis.TabIndex = 32;
            this.lblEllipsis.TabStop = false;
            this.lblEllipsis.Text = "...";
            this.lblEllipsis.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblExposureMax
            // 
            this.lblExposureMax._AutoAdjustFontSize = false;
            this.lblExposureMax._LineSkip_em = 0.1F;
            this.lblExposureMax.AutoSize = true;
            this.lblExposureMax.Location = new System.Drawing.Point(191, 91);
            this.lblExposureMax.Name = "lblExposureMax";
            this.lblExposureMax.Size = new System.Drawing.Size(163, 19);
            this.lblExposureMax.TabIndex = 32;
            this.lblExposureMax.TabStop = false;
            this.lblExposureMax.Text = "lblExposureMax";
            this.lblExposureMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblExposureMin
            // 
            this.lblExposureMin._AutoAdjustFontSize = false;
            this.lblExposureMin._LineSkip_em = 0.1F;
            this.lblExposureMin.AutoSize = true;
            this.lblExposureMin.Location = new System.Drawing.Point(3, 91);
            this.lblExposureMin.Name = "lblExposureMin";
            this.lblExposureMin.Size = new System.Drawing.Size(157, 19);
            this.lblExposureMin.TabIndex = 31;
            this.lblExposureMin.TabStop = false;
            this.lblExposureMin.Text = "lblExposureMin";
            this.lblExposureMin.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // groupRadioButtons
            // 
            this.groupRadioButtons.AutoSize = true;
            this.groupRadioButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupRadioButtons.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
            this.groupRadioButtons.Controls.Add(this.tlCheckboxGroup);
            this.groupRadioButtons.Location = new System.Drawing.Point(713, 597);
            this.groupRadioButtons.Margin = new System.Windows.Forms.Padding(3, 20, 50, 3);
            this.groupRadioButtons.Name = "groupRadioButtons";
            this.groupRadioButtons.Size = new System.Drawing.Size(244, 175);
            this.groupRadioButtons.TabIndex = 31;
            // 
            // tlCheckboxGroup
            // 
            this.tlCheckboxGroup._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlCheckboxGroup._BorderColor = System.Drawing.Color.Empty;
            this.tlCheckboxGroup.AutoSize = true;
            this.tlCheckboxGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlCheckboxGroup.ColumnCount = 1;
            this.tlCheckboxGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCheckboxGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlCheckboxGroup.Controls.Add(this.rbCamera2, 0, 1);
            this.tlCheckboxGroup.Controls.Add(this.rbCamera1, 0, 0);
            this.tlCheckboxGroup.Location = new System.Drawing.Point(37, 37);
            this.tlCheckboxGroup.Margin = new System.Windows.Forms.Padding(37, 37, 40, 40);
            this.tlCheckboxGroup.Name = "tlCheckboxGroup";
            this.tlCheckboxGroup.RowCount = 2;
            this.tlCheckboxGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlCheckboxGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlCheckboxGroup.Size = new System.Drawing.Size(167, 98);
            this.tlCheckboxGroup.TabIndex = 23;
            // 
            // rbCamera2
            // 
            this.rbCamera2._AutoAdjustFontSize = false;
            this.rbCamera2.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCamera2.Location = new System.Drawing.Point(3, 52);
            this.rbCamera2.Name = "rbCamera2";
            this.rbCamera2.Size = new System.Drawing.Size(161, 43);
            this.rbCamera2.TabIndex = 0;
            this.rbCamera2.Text = "rbCamera2";
            this.rbCamera2.CheckedChanged += new System.EventHandler(this.Event_rbCamera2_CheckedChanged);
            // 
            // rbCamera1
            // 
            this.rbCamera1._AutoAdjustFontSize = false;
            this.rbCamera1.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCamera1.Location = new System.Drawing.Point(3, 3);
            this.rbCamera1.Name = "rbCamera1";
            this.rbCamera1.Size = new System.Drawing.Size(159, 43);
            this.rbCamera1.TabIndex = 5;
            this.rbCamera1.Text = "rbCamera1";
            this.rbCamera1.CheckedChanged += new System.EventHandler(this.Event_rbCamera1_CheckedChanged);
            // 
            // btnRunStop
            // 
            this.btnRunStop._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnRunStop._UnpressedText = "btnRunStop";
            this.btnRunStop.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunStop.Location = new System.Drawing.Point(49, 363);
            this.btnRunStop.Name = "btnRunStop";
            this.btnRunStop.Padding = new System.Windows.Forms.Padding(14);
            this.btnRunStop.Size = new System.Drawing.Size(200, 47);
            this.btnRunStop.TabIndex = 32;
            this.btnRunStop.Click += new System.EventHandler(this.btnRunStop_Click);
            // 
            // btnSingleSnap
            // 
            this.btnSingleSnap._UnpressedText = "btnSingleSnap";
            this.btnSingleSnap.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSingleSnap.Location = new System.Drawing.Point(268, 363);
            this.btnSingleSnap.Name = "btnSingleSnap";
            this.btnSingleSnap.Padding = new System.Windows.Forms.Padding(14);
            this.btnSingleSnap.Size = new System.Drawing.Size(200, 47);
            this.btnSingleSnap.TabIndex = 33;
            this.btnSingleSnap.Click += new System.EventHandler(this.btnSingleSnap_Click);
            // 
            // chkBoxImmediate
            // 
            this.chkBoxImmediate._AutoAdjustFontSize = false;
            this.chkBoxImmediate.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxImmediate.Location = new System.Drawing.Point(485, 363);
            this.chkBoxImmediate.Name = "chkBoxImmediate";
            this.chkBoxImmediate.Size = new System.Drawing.Size(201, 43);
            this.chkBoxImmediate.TabIndex = 34;
            this.chkBoxImmediate.Text = "`chkBoxImmediate";
            // 
            // lblSensorName
            // 
            this.lblSensorName._AutoAdjustFontSize = false;
            this.lblSensorName._LineSkip_em = 0.1F;
            this.lblSensorName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorName.Location = new System.Drawing.Point(49, 906);
            this.lblSensorName.Name = "lblSensorName";
            this.lblSensorName.Size = new System.Drawing.Size(419, 23);
            this.lblSensorName.TabIndex = 35;
            this.lblSensorName.TabStop = false;
            this.lblSensorName.Text = "lblSensorName";
            this.lblSensorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormCameraGainAndOffset
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1127, 944);
            this.Controls.Add(this.lblSensorName);
            this.Controls.Add(this.chkBoxImmediate);
            this.Controls.Add(this.btnSingleSnap);
            this.Controls.Add(this.btnRunStop);
            this.Controls.Add(this.groupRadioButtons);
            this.Controls.Add(this.tlExposureTime);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.btnWhiteBalance);
            this.Controls.Add(this.picDynamicImage);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormCameraGainAndOffset";
            this.Padding = new System.Windows.Forms.Padding(3, 3, 5, 5);
            this.Text = "`FormCameraGainAndOffset";
            ((System.ComponentModel.ISupportInitialize)(this.picDynamicImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRedGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGreenGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBlueGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWhiteBalance)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udExposureTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptExposureTime)).EndInit();
            this.tlExposureTime.ResumeLayout(false);
            this.tlExposureTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbExposureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExposureStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEllipsis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExposureMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExposureMin)).EndInit();
            this.groupRadioButtons.ResumeLayout(false);
            this.groupRadioButtons.PerformLayout();
            this.tlCheckboxGroup.ResumeLayout(false);
            this.tlCheckboxGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSingleSnap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox picDynamicImage;
        private PopupDialogLib.HorizontalNumericSlider sliderGain;
        private PopupDialogLib.PTransLabelV2 lblGain;
        private PopupDialogLib.PTransLabelV2 lblOffset;
        private PopupDialogLib.HorizontalNumericSlider sliderOffset;
        private PopupDialogLib.PTransLabelV2 lblRedGain;
        private PopupDialogLib.HorizontalNumericSlider sliderRedGain;
        private PopupDialogLib.PTransLabelV2 lblGreenGain;
        private PopupDialogLib.HorizontalNumericSlider sliderGreenGain;
        private PopupDialogLib.PTransLabelV2 lblBlueGain;
        private PopupDialogLib.HorizontalNumericSlider sliderBlueGain;
        private PopupDialogLib.PTransTextButtonV2 btnWhiteBalance;
        private PopupDialogLib.PTransTableLayoutPanel tlMain;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PNumericUpDownV2 udExposureTime;
        private PopupDialogLib.PTransLabelV2 lblCaptExposureTime;
        private PopupDialogLib.PTransTableLayoutPanel tlExposureTime;
        private PopupDialogLib.PTransLabelV2 lblExposureMin;
        private PopupDialogLib.PTransLabelV2 lblExposureMax;
        private PopupDialogLib.PTransLabelV2 lblEllipsis;
        private PopupDialogLib.PTransLabelV2 lblExposureStatus;
        private PopupDialogLib.PTransLabelV2 lbExposureUnits;
        private PopupDialogLib.PTransGroupBox groupRadioButtons;
        private PopupDialogLib.PTransTableLayoutPanel tlCheckboxGroup;
        private PopupDialogLib.PTransRadioButtonV2 rbCamera2;
        private PopupDialogLib.PTransRadioButtonV2 rbCamera1;
        private PopupDialogLib.PTransTextButtonV3 btnRunStop;
        private PopupDialogLib.PTransTextButtonV3 btnSingleSnap;
        private PopupDialogLib.PTransCheckBoxV2 chkBoxImmediate;
        private PopupDialogLib.PTransLabelV2 lblSensorName;
    }
}

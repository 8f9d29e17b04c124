namespace ThreadTiming
{
	partial class FormRTThreadTimingV2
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
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.lblStatus = new PopupDialogLib.PTransLabelV2();
			this.panelGraph = new PopupDialogLib.DoubleBufferedPanel();
			this.sliderTimeOffset = new PopupDialogLib.HorizontalNumericSlider();
			this.lblCaptTimeScale = new PopupDialogLib.PTransLabelV2();
			this.sliderScale = new PopupDialogLib.HorizontalNumericSlider();
			this.cmbTimeUnits = new PopupDialogLib.PTransComboBox();
			this.lblInfo = new PopupDialogLib.PTransLabelV2();
			this.btnPrev = new PopupDialogLib.PTransTextButtonV2();
			this.btnNext = new PopupDialogLib.PTransTextButtonV2();
			this.lblDataSource = new PopupDialogLib.PTransLabelV2();
			this.lblMouseTime = new PopupDialogLib.PTransLabelV2();
			this.btnDown = new PopupDialogLib.PTransTextButtonV2();
			this.btnUp = new PopupDialogLib.PTransTextButtonV2();
			this.lblCaptOffset = new PopupDialogLib.PTransLabelV2();
			this.btnData = new PopupDialogLib.PTransTextButtonV2();
			this.btnView = new PopupDialogLib.PTransTextButtonV2();
			this.btnFixedPoint = new PopupDialogLib.PTransTextButtonV2();
			this.btnCenter = new PopupDialogLib.PTransTextButtonV2();
			this.btnTest = new PopupDialogLib.PTransTextButtonV2();
			this.btnInfo = new PopupDialogLib.PTransTextButtonV2();
			this.btnCodeAsRefTime = new PopupDialogLib.PTransTextButtonV2();
			this.lblFromManualRefTime = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptTimeScale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDataSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMouseTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFixedPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnTest)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCodeAsRefTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblFromManualRefTime)).BeginInit();
			this.SuspendLayout();
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Apply | PopupDialogLib.ControlButtons.Print | PopupDialogLib.ControlButtons.Help | PopupDialogLib.ControlButtons.Custom;
			this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Help;
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(1106, 595);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
			this.ucControlButtons.TabIndex = 3;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1286, 40);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStatus
			// 
			this.lblStatus._AutoAdjustFontSize = true;
			this.lblStatus._LineSkip_em = 0.1F;
			this.lblStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
			this.lblStatus.Location = new System.Drawing.Point(239, 548);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(428, 47);
			this.lblStatus.TabIndex = 6;
			this.lblStatus.TabStop = false;
			this.lblStatus.Text = "lblStatus";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblStatus.Visible = false;
			// 
			// panelGraph
			// 
			this.panelGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panelGraph.Location = new System.Drawing.Point(11, 219);
			this.panelGraph.Name = "panelGraph";
			this.panelGraph.Size = new System.Drawing.Size(1287, 323);
			this.panelGraph.TabIndex = 11;
			this.panelGraph.MouseLeave += new System.EventHandler(this.Event_panelGraph_MouseLeave);
			this.panelGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_panelGraph_Paint);
			this.panelGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Event_panelGraph_MouseMove);
			this.panelGraph.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Event_panelGraph_MouseClick);
			this.panelGraph.MouseEnter += new System.EventHandler(this.Event_panelGraph_MouseEnter);
			// 
			// sliderTimeOffset
			// 
			this.sliderTimeOffset._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.sliderTimeOffset._Selected = false;
			this.sliderTimeOffset._ShowBounds = PopupDialogLib.ShowMode.Hide;
			this.sliderTimeOffset._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.sliderTimeOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sliderTimeOffset.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.sliderTimeOffset.ExternalMax = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.sliderTimeOffset.ExternalMin = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
			this.sliderTimeOffset.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.sliderTimeOffset.ExternalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.sliderTimeOffset.FixedPoint = 3;
			this.sliderTimeOffset.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sliderTimeOffset.Increment = 1;
			this.sliderTimeOffset.Location = new System.Drawing.Point(296, 140);
			this.sliderTimeOffset.Maximum = 5000;
			this.sliderTimeOffset.Minimum = -5000;
			this.sliderTimeOffset.Name = "sliderTimeOffset";
			this.sliderTimeOffset.Precision = 1;
			this.sliderTimeOffset.Size = new System.Drawing.Size(747, 39);
			this.sliderTimeOffset.TabIndex = 22;
			this.sliderTimeOffset.Value = 0;
			this.sliderTimeOffset.ValueChanged += new System.EventHandler(this.Event_sliderTimeOffset_ValueChanged);
			// 
			// lblCaptTimeScale
			// 
			this.lblCaptTimeScale._AutoAdjustFontSize = false;
			this.lblCaptTimeScale._LineSkip_em = 0.1F;
			this.lblCaptTimeScale.Location = new System.Drawing.Point(81, 99);
			this.lblCaptTimeScale.Name = "lblCaptTimeScale";
			this.lblCaptTimeScale.Size = new System.Drawing.Size(206, 38);
			this.lblCaptTimeScale.TabIndex = 20;
			this.lblCaptTimeScale.TabStop = false;
			this.lblCaptTimeScale.Text = "lblCaptTimeScale";
			this.lblCaptTimeScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sliderScale
			// 
			this.sliderScale._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.sliderScale._Selected = false;
			this.sliderScale._ShowBounds = PopupDialogLib.ShowMode.Hide;
			this.sliderScale._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.sliderScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sliderScale.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sliderScale.ExternalMax = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.sliderScale.ExternalMin = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sliderScale.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.sliderScale.ExternalValue = new decimal(new int[] {
            4,
            0,
            0,
            65536});
			this.sliderScale.FixedPoint = 3;
			this.sliderScale.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sliderScale.Increment = 100;
			this.sliderScale.Location = new System.Drawing.Point(296, 100);
			this.sliderScale.Maximum = 10000;
			this.sliderScale.Minimum = 100;
			this.sliderScale.Name = "sliderScale";
			this.sliderScale.Precision = 100;
			this.sliderScale.Size = new System.Drawing.Size(747, 38);
			this.sliderScale.TabIndex = 19;
			this.sliderScale.Value = 400;
			this.sliderScale.ValueChanged += new System.EventHandler(this.Event_sliderScale_ValueChanged);
			// 
			// cmbTimeUnits
			// 
			this.cmbTimeUnits._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.None;
			this.cmbTimeUnits._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
			this.cmbTimeUnits._ShowText = PopupDialogLib.ShowMode.Show;
			this.cmbTimeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbTimeUnits.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbTimeUnits.Location = new System.Drawing.Point(1049, 100);
			this.cmbTimeUnits.Name = "cmbTimeUnits";
			this.cmbTimeUnits.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbTimeUnits.SelectedIndex = -1;
			this.cmbTimeUnits.SelectedItem = null;
			this.cmbTimeUnits.Size = new System.Drawing.Size(131, 38);
			this.cmbTimeUnits.TabIndex = 24;
			this.cmbTimeUnits.Text = "cmbTimeUnits";
			this.cmbTimeUnits.SelectedIndexChanged += new System.EventHandler(this.Event_cmbTimeUnits_SelectedIndexChanged);
			// 
			// lblInfo
			// 
			this.lblInfo._AutoAdjustFontSize = false;
			this.lblInfo._LineSkip_em = 0.1F;
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.Location = new System.Drawing.Point(28, 601);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(43, 11);
			this.lblInfo.TabIndex = 25;
			this.lblInfo.TabStop = false;
			this.lblInfo.Text = "lblInfo";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// btnPrev
			// 
			this.btnPrev._UnpressedText = "<";
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrev.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrev.Location = new System.Drawing.Point(12, 548);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Padding = new System.Windows.Forms.Padding(14);
			this.btnPrev.Size = new System.Drawing.Size(45, 47);
			this.btnPrev.TabIndex = 26;
			this.btnPrev.Click += new System.EventHandler(this.Event_btnPrevNext_Click);
			// 
			// btnNext
			// 
			this.btnNext._UnpressedText = ">";
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNext.Location = new System.Drawing.Point(63, 548);
			this.btnNext.Name = "btnNext";
			this.btnNext.Padding = new System.Windows.Forms.Padding(14);
			this.btnNext.Size = new System.Drawing.Size(45, 47);
			this.btnNext.TabIndex = 27;
			this.btnNext.Click += new System.EventHandler(this.Event_btnPrevNext_Click);
			// 
			// lblDataSource
			// 
			this.lblDataSource._AutoAdjustFontSize = false;
			this.lblDataSource._LineSkip_em = 0.1F;
			this.lblDataSource.AutoSize = true;
			this.lblDataSource.Location = new System.Drawing.Point(11, 67);
			this.lblDataSource.Name = "lblDataSource";
			this.lblDataSource.Size = new System.Drawing.Size(111, 11);
			this.lblDataSource.TabIndex = 30;
			this.lblDataSource.TabStop = false;
			this.lblDataSource.Text = "lblDataSource";
			this.lblDataSource.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblMouseTime
			// 
			this.lblMouseTime._AutoAdjustFontSize = false;
			this.lblMouseTime._LineSkip_em = 0.1F;
			this.lblMouseTime.AutoSize = true;
			this.lblMouseTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMouseTime.Location = new System.Drawing.Point(12, 202);
			this.lblMouseTime.Name = "lblMouseTime";
			this.lblMouseTime.Size = new System.Drawing.Size(101, 11);
			this.lblMouseTime.TabIndex = 31;
			this.lblMouseTime.TabStop = false;
			this.lblMouseTime.Text = "lblMouseTime";
			this.lblMouseTime.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblMouseTime.Visible = false;
			// 
			// btnDown
			// 
			this.btnDown._UnpressedText = "\\/";
			this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDown.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDown.Location = new System.Drawing.Point(1253, 543);
			this.btnDown.Name = "btnDown";
			this.btnDown.Padding = new System.Windows.Forms.Padding(3, 14, 3, 14);
			this.btnDown.Size = new System.Drawing.Size(45, 47);
			this.btnDown.TabIndex = 33;
			this.btnDown.Click += new System.EventHandler(this.Event_btnUpDown_Click);
			// 
			// btnUp
			// 
			this.btnUp._UnpressedText = "/\\";
			this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUp.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUp.Location = new System.Drawing.Point(1253, 172);
			this.btnUp.Name = "btnUp";
			this.btnUp.Padding = new System.Windows.Forms.Padding(3, 14, 3, 14);
			this.btnUp.Size = new System.Drawing.Size(45, 47);
			this.btnUp.TabIndex = 34;
			this.btnUp.Click += new System.EventHandler(this.Event_btnUpDown_Click);
			// 
			// lblCaptOffset
			// 
			this.lblCaptOffset._AutoAdjustFontSize = false;
			this.lblCaptOffset._LineSkip_em = 0.1F;
			this.lblCaptOffset.Location = new System.Drawing.Point(84, 140);
			this.lblCaptOffset.Name = "lblCaptOffset";
			this.lblCaptOffset.Size = new System.Drawing.Size(206, 38);
			this.lblCaptOffset.TabIndex = 35;
			this.lblCaptOffset.TabStop = false;
			this.lblCaptOffset.Text = "lblCaptOffset";
			this.lblCaptOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnData
			// 
			this.btnData._UnpressedText = "btnData";
			this.btnData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnData.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnData.Location = new System.Drawing.Point(890, 565);
			this.btnData.Name = "btnData";
			this.btnData.Padding = new System.Windows.Forms.Padding(14);
			this.btnData.Size = new System.Drawing.Size(189, 47);
			this.btnData.TabIndex = 36;
			this.btnData.Click += new System.EventHandler(this.Event_btnData_Click);
			// 
			// btnView
			// 
			this.btnView._UnpressedText = "btnView";
			this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnView.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnView.Location = new System.Drawing.Point(890, 630);
			this.btnView.Name = "btnView";
			this.btnView.Padding = new System.Windows.Forms.Padding(14);
			this.btnView.Size = new System.Drawing.Size(189, 47);
			this.btnView.TabIndex = 37;
			this.btnView.Click += new System.EventHandler(this.Event_btnView_Click);
			// 
			// btnFixedPoint
			// 
			this.btnFixedPoint._UnpressedText = "⍛";
			this.btnFixedPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnFixedPoint.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFixedPoint.Location = new System.Drawing.Point(126, 548);
			this.btnFixedPoint.Name = "btnFixedPoint";
			this.btnFixedPoint.Padding = new System.Windows.Forms.Padding(3);
			this.btnFixedPoint.Size = new System.Drawing.Size(45, 47);
			this.btnFixedPoint.TabIndex = 38;
			this.btnFixedPoint.Click += new System.EventHandler(this.Event_btnFixedPoint_Click);
			// 
			// btnCenter
			// 
			this.btnCenter._UnpressedText = "|";
			this.btnCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCenter.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCenter.Location = new System.Drawing.Point(1202, 172);
			this.btnCenter.Name = "btnCenter";
			this.btnCenter.Padding = new System.Windows.Forms.Padding(3, 14, 3, 14);
			this.btnCenter.Size = new System.Drawing.Size(45, 47);
			this.btnCenter.TabIndex = 39;
			this.btnCenter.Click += new System.EventHandler(this.Event_btnCenter_Click);
			// 
			// btnTest
			// 
			this.btnTest._UnpressedText = "btnTest";
			this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTest.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnTest.Location = new System.Drawing.Point(680, 630);
			this.btnTest.Name = "btnTest";
			this.btnTest.Padding = new System.Windows.Forms.Padding(14);
			this.btnTest.Size = new System.Drawing.Size(189, 47);
			this.btnTest.TabIndex = 40;
			this.btnTest.Click += new System.EventHandler(this.Event_btnTest_Click);
			// 
			// btnInfo
			// 
			this.btnInfo._UnpressedText = "btnInfo";
			this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInfo.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnInfo.Location = new System.Drawing.Point(680, 565);
			this.btnInfo.Name = "btnInfo";
			this.btnInfo.Padding = new System.Windows.Forms.Padding(14);
			this.btnInfo.Size = new System.Drawing.Size(189, 47);
			this.btnInfo.TabIndex = 41;
			this.btnInfo.Click += new System.EventHandler(this.Event_btnInfo_Click);
			// 
			// btnCodeAsRefTime
			// 
			this.btnCodeAsRefTime._UnpressedText = "⌚";
			this.btnCodeAsRefTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCodeAsRefTime.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCodeAsRefTime.Location = new System.Drawing.Point(177, 548);
			this.btnCodeAsRefTime.Name = "btnCodeAsRefTime";
			this.btnCodeAsRefTime.Padding = new System.Windows.Forms.Padding(3);
			this.btnCodeAsRefTime.Size = new System.Drawing.Size(45, 47);
			this.btnCodeAsRefTime.TabIndex = 42;
			this.btnCodeAsRefTime.Click += new System.EventHandler(this.Event_btnCodeAsRefTime_Click);
			// 
			// lblFromManualRefTime
			// 
			this.lblFromManualRefTime._AutoAdjustFontSize = false;
			this.lblFromManualRefTime._LineSkip_em = 0.1F;
			this.lblFromManualRefTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFromManualRefTime.AutoSize = true;
			this.lblFromManualRefTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFromManualRefTime.Location = new System.Drawing.Point(1028, 202);
			this.lblFromManualRefTime.Name = "lblFromManualRefTime";
			this.lblFromManualRefTime.Size = new System.Drawing.Size(168, 11);
			this.lblFromManualRefTime.TabIndex = 43;
			this.lblFromManualRefTime.TabStop = false;
			this.lblFromManualRefTime.Text = "lblFromManualRefTime";
			this.lblFromManualRefTime.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblFromManualRefTime.Visible = false;
			// 
			// FormRTThreadTimingV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1310, 693);
			this.Controls.Add(this.lblFromManualRefTime);
			this.Controls.Add(this.btnCodeAsRefTime);
			this.Controls.Add(this.btnInfo);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnCenter);
			this.Controls.Add(this.btnFixedPoint);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnData);
			this.Controls.Add(this.lblCaptOffset);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.lblMouseTime);
			this.Controls.Add(this.lblDataSource);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.cmbTimeUnits);
			this.Controls.Add(this.sliderTimeOffset);
			this.Controls.Add(this.lblCaptTimeScale);
			this.Controls.Add(this.sliderScale);
			this.Controls.Add(this.panelGraph);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ucControlButtons);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormRTThreadTimingV2";
			this.Text = "FormRTThreadTimingV2";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptTimeScale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMouseTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFixedPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnTest)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCodeAsRefTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblFromManualRefTime)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.PTransLabelV2 lblStatus;
		private PopupDialogLib.DoubleBufferedPanel panelGraph;
		private PopupDialogLib.HorizontalNumericSlider sliderTimeOffset;
		private PopupDialogLib.PTransLabelV2 lblCaptTimeScale;
		private PopupDialogLib.HorizontalNumericSlider sliderScale;
		private PopupDialogLib.PTransComboBox cmbTimeUnits;
		private PopupDialogLib.PTransLabelV2 lblInfo;
		private PopupDialogLib.PTransTextButtonV2 btnPrev;
		private PopupDialogLib.PTransTextButtonV2 btnNext;
		private PopupDialogLib.PTransLabelV2 lblDataSource;
		private PopupDialogLib.PTransLabelV2 lblMouseTime;
		private PopupDialogLib.PTransTextButtonV2 btnDown;
		private PopupDialogLib.PTransTextButtonV2 btnUp;
		private PopupDialogLib.PTransLabelV2 lblCaptOffset;
		private PopupDialogLib.PTransTextButtonV2 btnData;
		private PopupDialogLib.PTransTextButtonV2 btnView;
		private PopupDialogLib.PTransTextButtonV2 btnFixedPoint;
		private PopupDialogLib.PTransTextButtonV2 btnCenter;
		private PopupDialogLib.PTransTextButtonV2 btnTest;
		private PopupDialogLib.PTransTextButtonV2 btnInfo;
		private PopupDialogLib.PTransTextButtonV2 btnCodeAsRefTime;
		private PopupDialogLib.PTransLabelV2 lblFromManualRefTime;
	}
}

using JalronexResources = IntellispecResources;   // the resources under their other version's name
namespace Lane_GUI {
    public partial class FormRTSimulateInspectionFailure {
        private global::System.ComponentModel.IContainer components;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransTextButtonV2 btnForceNow;
        private PopupDialogLib.ucHSlider sliderStartDelayParts;
        private PopupDialogLib.PTransLabelV2 lblStartDelayParts;
        private PopupDialogLib.PTransTableLayoutPanel tlMain;
        private PopupDialogLib.PTransLabelV2 lblDwellCount;
        private PopupDialogLib.ucHSlider sliderDwellCount;
        private PopupDialogLib.PTransLabelV2 lblDwellParts;
        private PopupDialogLib.PTransLabelV2 lblDelayParts;
        private PopupDialogLib.ucHSlider sliderDwellParts;
        private PopupDialogLib.PTransLabelV2 lblFrequencyParts;
        private PopupDialogLib.ucHSlider sliderDelayParts;
        private PopupDialogLib.ucHSlider sliderFrequencyParts;
        private PopupDialogLib.PTransCheckBoxV2 chkInspectionNodeType0;
        private PopupDialogLib.PTransTableLayoutPanel tlInspections;
        private PopupDialogLib.PTransCheckBoxV2 chkEnableTracing;
	    protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
	        this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
	        this.lblTitle = new PopupDialogLib.PTransLabelV2();
	        this.btnForceNow = new PopupDialogLib.PTransTextButtonV2();
	        this.sliderStartDelayParts = new PopupDialogLib.ucHSlider();
	        this.lblStartDelayParts = new PopupDialogLib.PTransLabelV2();
	        this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
	        this.lblFrequencyParts = new PopupDialogLib.PTransLabelV2();
	        this.lblDelayParts = new PopupDialogLib.PTransLabelV2();
	        this.sliderDwellCount = new PopupDialogLib.ucHSlider();
	        this.lblDwellCount = new PopupDialogLib.PTransLabelV2();
	        this.lblDwellParts = new PopupDialogLib.PTransLabelV2();
	        this.sliderDwellParts = new PopupDialogLib.ucHSlider();
	        this.sliderDelayParts = new PopupDialogLib.ucHSlider();
	        this.sliderFrequencyParts = new PopupDialogLib.ucHSlider();
	        this.chkInspectionNodeType0 = new PopupDialogLib.PTransCheckBoxV2();
	        this.tlInspections = new PopupDialogLib.PTransTableLayoutPanel();
	        this.chkEnableTracing = new PopupDialogLib.PTransCheckBoxV2();
	        ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.btnForceNow)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblStartDelayParts)).BeginInit();
	        this.tlMain.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.lblFrequencyParts)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblDelayParts)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblDwellCount)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblDwellParts)).BeginInit();
	        this.tlInspections.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // ucControlButtons
	        // 
	        this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.ucControlButtons._ButtonGap = 10;
	        this.ucControlButtons._ButtonSize = 85;
	        this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.ButtonAccept | PopupDialogLib.ControlButtons.ButtonCancel | PopupDialogLib.ControlButtons.Button3 | PopupDialogLib.ControlButtons.Button4 | PopupDialogLib.ControlButtons.Button5 | PopupDialogLib.ControlButtons.Button7;
	        this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.ButtonAccept;
	        this.ucControlButtons._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.ucControlButtons._UserPaint = false;
	        this.ucControlButtons.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
	        this.ucControlButtons.AutoSize = true;
	        this.ucControlButtons.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	        this.ucControlButtons.BackColor = global::System.Drawing.Color.Transparent;
	        this.ucControlButtons.Location = new global::System.Drawing.Point(1068, 414);
	        this.ucControlButtons.Margin = new global::System.Windows.Forms.Padding(50, 40, 12, 12);
	        this.ucControlButtons.Name = "ucControlButtons";
	        this.ucControlButtons.Size = new global::System.Drawing.Size(94, 88);
	        this.ucControlButtons.TabIndex = 3;
	        this.ucControlButtons.ButtonClicked += new global::System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
	        // 
	        // lblTitle
	        // 
	        this.lblTitle._AutoAdjustFontSize = false;
	        this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.lblTitle._LineSkip_em = 0.1F;
	        this.lblTitle._MinFontSize_points = 8F;
	        this.lblTitle._PinTextLayout = false;
	        this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblTitle._ShowText = PopupDialogLib.ShowMode.ShowAlways;
	        this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblTitle._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.lblTitle._UseEqualVerticalSpacing = false;
	        this.lblTitle.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
	                    | global::System.Windows.Forms.AnchorStyles.Right)));
	        this.lblTitle.Font = new global::System.Drawing.Font("Arial Unicode MS", 24F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.lblTitle.ForeColor = global::System.Drawing.Color.Black;
	        this.lblTitle.Location = new global::System.Drawing.Point(12, 12);
	        this.lblTitle.Name = "lblTitle";
	        this.lblTitle.Size = new global::System.Drawing.Size(1148, 40);
	        this.lblTitle.TabIndex = 4;
	        this.lblTitle.TabStop = false;
	        this.lblTitle.Text = "lblTitle";
	        this.lblTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
	        // 
	        // btnForceNow
	        // 
	        this.btnForceNow._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.btnForceNow._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
	        this.btnForceNow._CreateSuspended = Misc.GUI.SuspendedCreationMode.Never;
	        this.btnForceNow._IsPressed = false;
	        this.btnForceNow._ShowButton = PopupDialogLib.ShowMode.ShowAlways;
	        this.btnForceNow._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.btnForceNow._UnpressedText = "btnForceNow";
	        this.btnForceNow._UserPaint = false;
	        this.btnForceNow.Font = new global::System.Drawing.Font("Arial Unicode MS", 16F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.btnForceNow.Location = new global::System.Drawing.Point(406, 433);
	        this.btnForceNow.MaximumSize = new global::System.Drawing.Size(0, 47);
	        this.btnForceNow.MinimumSize = new global::System.Drawing.Size(0, 47);
	        this.btnForceNow.Name = "btnForceNow";
	        this.btnForceNow.Padding = new global::System.Windows.Forms.Padding(14);
	        this.btnForceNow.Size = new global::System.Drawing.Size(158, 47);
	        this.btnForceNow.TabIndex = 5;
	        this.btnForceNow.Click += new global::System.EventHandler(this.Event_btnForceNow_Click);
	        // 
	        // sliderStartDelayParts
	        // 
	        this.sliderStartDelayParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.sliderStartDelayParts._FastStep = new decimal(new int[] {
	                5,
	                0,
	                0,
	                0});
	        this.sliderStartDelayParts._LayoutVisibility = PopupDialogLib.LayoutVisibility.LabelFill;
	        this.sliderStartDelayParts._NumberOfDecimals = ((uint)(0u));
	        this.sliderStartDelayParts._NumberStyle = Misc.GUI.BasicNumberStyle.Default;
	        this.sliderStartDelayParts._PinSliderWidth = false;
	        this.sliderStartDelayParts._ShowBounds = PopupDialogLib.ShowMode.DontShow;
	        this.sliderStartDelayParts._SliderToUpDownGap = 30;
	        this.sliderStartDelayParts._SlowStep = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderStartDelayParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.sliderStartDelayParts._UserPaint = false;
	        this.sliderStartDelayParts.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.sliderStartDelayParts.Location = new global::System.Drawing.Point(161, 0);
	        this.sliderStartDelayParts.Margin = new global::System.Windows.Forms.Padding(20, 0, 3, 3);
	        this.sliderStartDelayParts.MaxValue = new decimal(new int[] {
	                10000,
	                0,
	                0,
	                0});
	        this.sliderStartDelayParts.MinValue = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderStartDelayParts.Name = "sliderStartDelayParts";
	        this.sliderStartDelayParts.Size = new global::System.Drawing.Size(563, 44);
	        this.sliderStartDelayParts.TabIndex = 6;
	        this.sliderStartDelayParts.Value = new decimal(new int[] {
	                200,
	                0,
	                0,
	                0});
	        // 
	        // lblStartDelayParts
	        // 
	        this.lblStartDelayParts._AutoAdjustFontSize = false;
	        this.lblStartDelayParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.lblStartDelayParts._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.lblStartDelayParts._LineSkip_em = 0.1F;
	        this.lblStartDelayParts._MinFontSize_points = 8F;
	        this.lblStartDelayParts._PinTextLayout = false;
	        this.lblStartDelayParts._ShowBorderOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblStartDelayParts._ShowText = PopupDialogLib.ShowMode.ShowAlways;
	        this.lblStartDelayParts._ShowTextOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblStartDelayParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.lblStartDelayParts._UseEqualVerticalSpacing = false;
	        this.lblStartDelayParts.AutoSize = true;
	        this.lblStartDelayParts.Location = new global::System.Drawing.Point(0, 15);
	        this.lblStartDelayParts.Margin = new global::System.Windows.Forms.Padding(0, 15, 0, 0);
	        this.lblStartDelayParts.Name = "lblStartDelayParts";
	        this.lblStartDelayParts.Size = new global::System.Drawing.Size(141, 14);
	        this.lblStartDelayParts.TabIndex = 7;
	        this.lblStartDelayParts.TabStop = false;
	        this.lblStartDelayParts.Text = "lblStartDelayParts";
	        this.lblStartDelayParts.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
	        // 
	        // tlMain
	        // 
	        this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.tlMain._ShowBorder = PopupDialogLib.ShowMode.DontShow;
	        this.tlMain.AutoSize = true;
	        this.tlMain.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	        this.tlMain.ColumnCount = 2;
	        this.tlMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
	        this.tlMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
	        this.tlMain.Controls.Add(this.lblFrequencyParts, 0, 4);
	        this.tlMain.Controls.Add(this.lblDelayParts, 0, 3);
	        this.tlMain.Controls.Add(this.sliderDwellCount, 1, 1);
	        this.tlMain.Controls.Add(this.lblDwellCount, 0, 1);
	        this.tlMain.Controls.Add(this.lblStartDelayParts, 0, 0);
	        this.tlMain.Controls.Add(this.sliderStartDelayParts, 1, 0);
	        this.tlMain.Controls.Add(this.lblDwellParts, 0, 2);
	        this.tlMain.Controls.Add(this.sliderDwellParts, 1, 2);
	        this.tlMain.Controls.Add(this.sliderDelayParts, 1, 3);
	        this.tlMain.Controls.Add(this.sliderFrequencyParts, 1, 4);
	        this.tlMain.Location = new global::System.Drawing.Point(56, 68);
	        this.tlMain.Name = "tlMain";
	        this.tlMain.RowCount = 5;
	        this.tlMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
	        this.tlMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
	        this.tlMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
	        this.tlMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
	        this.tlMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
	        this.tlMain.Size = new global::System.Drawing.Size(727, 315);
	        this.tlMain.TabIndex = 8;
	        // 
	        // lblFrequencyParts
	        // 
	        this.lblFrequencyParts._AutoAdjustFontSize = false;
	        this.lblFrequencyParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.lblFrequencyParts._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.lblFrequencyParts._LineSkip_em = 0.1F;
	        this.lblFrequencyParts._MinFontSize_points = 8F;
	        this.lblFrequencyParts._PinTextLayout = false;
	        this.lblFrequencyParts._ShowBorderOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblFrequencyParts._ShowText = PopupDialogLib.ShowMode.ShowAlways;
	        this.lblFrequencyParts._ShowTextOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblFrequencyParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.lblFrequencyParts._UseEqualVerticalSpacing = false;
	        this.lblFrequencyParts.AutoSize = true;
	        this.lblFrequencyParts.Location = new global::System.Drawing.Point(0, 283);
	        this.lblFrequencyParts.Margin = new global::System.Windows.Forms.Padding(0, 35, 0, 0);
	        this.lblFrequencyParts.Name = "lblFrequencyParts";
	        this.lblFrequencyParts.Size = new global::System.Drawing.Size(141, 14);
	        this.lblFrequencyParts.TabIndex = 14;
	        this.lblFrequencyParts.TabStop = false;
	        this.lblFrequencyParts.Text = "lblFrequencyParts";
	        this.lblFrequencyParts.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
	        // 
	        // lblDelayParts
	        // 
	        this.lblDelayParts._AutoAdjustFontSize = false;
	        this.lblDelayParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.lblDelayParts._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.lblDelayParts._LineSkip_em = 0.1F;
	        this.lblDelayParts._MinFontSize_points = 8F;
	        this.lblDelayParts._PinTextLayout = false;
	        this.lblDelayParts._ShowBorderOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblDelayParts._ShowText = PopupDialogLib.ShowMode.ShowAlways;
	        this.lblDelayParts._ShowTextOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblDelayParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.lblDelayParts._UseEqualVerticalSpacing = false;
	        this.lblDelayParts.AutoSize = true;
	        this.lblDelayParts.Location = new global::System.Drawing.Point(0, 216);
	        this.lblDelayParts.Margin = new global::System.Windows.Forms.Padding(0, 35, 0, 0);
	        this.lblDelayParts.Name = "lblDelayParts";
	        this.lblDelayParts.Size = new global::System.Drawing.Size(104, 14);
	        this.lblDelayParts.TabIndex = 12;
	        this.lblDelayParts.TabStop = false;
	        this.lblDelayParts.Text = "lblDelayParts";
	        this.lblDelayParts.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
	        // 
	        // sliderDwellCount
	        // 
	        this.sliderDwellCount._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.sliderDwellCount._FastStep = new decimal(new int[] {
	                5,
	                0,
	                0,
	                0});
	        this.sliderDwellCount._LayoutVisibility = PopupDialogLib.LayoutVisibility.LabelFill;
	        this.sliderDwellCount._NumberOfDecimals = ((uint)(0u));
	        this.sliderDwellCount._NumberStyle = Misc.GUI.BasicNumberStyle.Default;
	        this.sliderDwellCount._PinSliderWidth = false;
	        this.sliderDwellCount._ShowBounds = PopupDialogLib.ShowMode.DontShow;
	        this.sliderDwellCount._SliderToUpDownGap = 30;
	        this.sliderDwellCount._SlowStep = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderDwellCount._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.sliderDwellCount._UserPaint = false;
	        this.sliderDwellCount.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.sliderDwellCount.Location = new global::System.Drawing.Point(161, 67);
	        this.sliderDwellCount.Margin = new global::System.Windows.Forms.Padding(20, 20, 3, 3);
	        this.sliderDwellCount.MaxValue = new decimal(new int[] {
	                100000,
	                0,
	                0,
	                0});
	        this.sliderDwellCount.MinValue = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderDwellCount.Name = "sliderDwellCount";
	        this.sliderDwellCount.Size = new global::System.Drawing.Size(563, 44);
	        this.sliderDwellCount.TabIndex = 9;
	        this.sliderDwellCount.Value = new decimal(new int[] {
	                200,
	                0,
	                0,
	                0});
	        // 
	        // lblDwellCount
	        // 
	        this.lblDwellCount._AutoAdjustFontSize = false;
	        this.lblDwellCount._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.lblDwellCount._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.lblDwellCount._LineSkip_em = 0.1F;
	        this.lblDwellCount._MinFontSize_points = 8F;
	        this.lblDwellCount._PinTextLayout = false;
	        this.lblDwellCount._ShowBorderOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblDwellCount._ShowText = PopupDialogLib.ShowMode.ShowAlways;
	        this.lblDwellCount._ShowTextOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblDwellCount._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.lblDwellCount._UseEqualVerticalSpacing = false;
	        this.lblDwellCount.AutoSize = true;
	        this.lblDwellCount.Location = new global::System.Drawing.Point(0, 82);
	        this.lblDwellCount.Margin = new global::System.Windows.Forms.Padding(0, 35, 0, 0);
	        this.lblDwellCount.Name = "lblDwellCount";
	        this.lblDwellCount.Size = new global::System.Drawing.Size(108, 11);
	        this.lblDwellCount.TabIndex = 8;
	        this.lblDwellCount.TabStop = false;
	        this.lblDwellCount.Text = "lblDwellCount";
	        this.lblDwellCount.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
	        // 
	        // lblDwellParts
	        // 
	        this.lblDwellParts._AutoAdjustFontSize = false;
	        this.lblDwellParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.lblDwellParts._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.lblDwellParts._LineSkip_em = 0.1F;
	        this.lblDwellParts._MinFontSize_points = 8F;
	        this.lblDwellParts._PinTextLayout = false;
	        this.lblDwellParts._ShowBorderOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblDwellParts._ShowText = PopupDialogLib.ShowMode.ShowAlways;
	        this.lblDwellParts._ShowTextOutline = PopupDialogLib.ShowMode.DontShow;
	        this.lblDwellParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.lblDwellParts._UseEqualVerticalSpacing = false;
	        this.lblDwellParts.AutoSize = true;
	        this.lblDwellParts.Location = new global::System.Drawing.Point(0, 149);
	        this.lblDwellParts.Margin = new global::System.Windows.Forms.Padding(0, 35, 0, 0);
	        this.lblDwellParts.Name = "lblDwellParts";
	        this.lblDwellParts.Size = new global::System.Drawing.Size(102, 11);
	        this.lblDwellParts.TabIndex = 10;
	        this.lblDwellParts.TabStop = false;
	        this.lblDwellParts.Text = "lblDwellParts";
	        this.lblDwellParts.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
	        // 
	        // sliderDwellParts
	        // 
	        this.sliderDwellParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.sliderDwellParts._FastStep = new decimal(new int[] {
	                5,
	                0,
	                0,
	                0});
	        this.sliderDwellParts._LayoutVisibility = PopupDialogLib.LayoutVisibility.LabelFill;
	        this.sliderDwellParts._NumberOfDecimals = ((uint)(0u));
	        this.sliderDwellParts._NumberStyle = Misc.GUI.BasicNumberStyle.Default;
	        this.sliderDwellParts._PinSliderWidth = false;
	        this.sliderDwellParts._ShowBounds = PopupDialogLib.ShowMode.DontShow;
	        this.sliderDwellParts._SliderToUpDownGap = 30;
	        this.sliderDwellParts._SlowStep = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderDwellParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.sliderDwellParts._UserPaint = false;
	        this.sliderDwellParts.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.sliderDwellParts.Location = new global::System.Drawing.Point(161, 134);
	        this.sliderDwellParts.Margin = new global::System.Windows.Forms.Padding(20, 20, 3, 3);
	        this.sliderDwellParts.MaxValue = new decimal(new int[] {
	                100000,
	                0,
	                0,
	                0});
	        this.sliderDwellParts.MinValue = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderDwellParts.Name = "sliderDwellParts";
	        this.sliderDwellParts.Size = new global::System.Drawing.Size(563, 44);
	        this.sliderDwellParts.TabIndex = 11;
	        this.sliderDwellParts.Value = new decimal(new int[] {
	                10,
	                0,
	                0,
	                0});
	        // 
	        // sliderDelayParts
	        // 
	        this.sliderDelayParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.sliderDelayParts._FastStep = new decimal(new int[] {
	                5,
	                0,
	                0,
	                0});
	        this.sliderDelayParts._LayoutVisibility = PopupDialogLib.LayoutVisibility.LabelFill;
	        this.sliderDelayParts._NumberOfDecimals = ((uint)(0u));
	        this.sliderDelayParts._NumberStyle = Misc.GUI.BasicNumberStyle.Default;
	        this.sliderDelayParts._PinSliderWidth = false;
	        this.sliderDelayParts._ShowBounds = PopupDialogLib.ShowMode.DontShow;
	        this.sliderDelayParts._SliderToUpDownGap = 30;
	        this.sliderDelayParts._SlowStep = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderDelayParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.sliderDelayParts._UserPaint = false;
	        this.sliderDelayParts.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.sliderDelayParts.Location = new global::System.Drawing.Point(161, 201);
	        this.sliderDelayParts.Margin = new global::System.Windows.Forms.Padding(20, 20, 3, 3);
	        this.sliderDelayParts.MaxValue = new decimal(new int[] {
	                100000,
	                0,
	                0,
	                0});
	        this.sliderDelayParts.MinValue = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderDelayParts.Name = "sliderDelayParts";
	        this.sliderDelayParts.Size = new global::System.Drawing.Size(563, 44);
	        this.sliderDelayParts.TabIndex = 13;
	        this.sliderDelayParts.Value = new decimal(new int[] {
	                50,
	                0,
	                0,
	                0});
	        // 
	        // sliderFrequencyParts
	        // 
	        this.sliderFrequencyParts._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.sliderFrequencyParts._FastStep = new decimal(new int[] {
	                5,
	                0,
	                0,
	                0});
	        this.sliderFrequencyParts._LayoutVisibility = PopupDialogLib.LayoutVisibility.LabelFill;
	        this.sliderFrequencyParts._NumberOfDecimals = ((uint)(0u));
	        this.sliderFrequencyParts._NumberStyle = Misc.GUI.BasicNumberStyle.Default;
	        this.sliderFrequencyParts._PinSliderWidth = false;
	        this.sliderFrequencyParts._ShowBounds = PopupDialogLib.ShowMode.DontShow;
	        this.sliderFrequencyParts._SliderToUpDownGap = 30;
	        this.sliderFrequencyParts._SlowStep = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderFrequencyParts._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.sliderFrequencyParts._UserPaint = false;
	        this.sliderFrequencyParts.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.sliderFrequencyParts.Location = new global::System.Drawing.Point(161, 268);
	        this.sliderFrequencyParts.Margin = new global::System.Windows.Forms.Padding(20, 20, 3, 3);
	        this.sliderFrequencyParts.MaxValue = new decimal(new int[] {
	                100,
	                0,
	                0,
	                0});
	        this.sliderFrequencyParts.MinValue = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        this.sliderFrequencyParts.Name = "sliderFrequencyParts";
	        this.sliderFrequencyParts.Size = new global::System.Drawing.Size(563, 44);
	        this.sliderFrequencyParts.TabIndex = 15;
	        this.sliderFrequencyParts.Value = new decimal(new int[] {
	                1,
	                0,
	                0,
	                0});
	        // 
	        // chkInspectionNodeType0
	        // 
	        this.chkInspectionNodeType0._AutoAdjustFontSize = false;
	        this.chkInspectionNodeType0._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.chkInspectionNodeType0._BoxToTextGap = 10;
	        this.chkInspectionNodeType0._CheckBoxMode = Misc.GUI.CheckBoxMode.Default;
	        this.chkInspectionNodeType0._CheckboxSize = 41;
	        this.chkInspectionNodeType0._CreateSuspended = Misc.GUI.SuspendedCreationMode.Never;
	        this.chkInspectionNodeType0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked_Enabled;
	        this.chkInspectionNodeType0._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.chkInspectionNodeType0._ImageCheckedDisabled = JalronexResources.PoolIcon.CheckBoxChecked_DisabledWhite;
	        this.chkInspectionNodeType0._ImageCheckedEnabled = JalronexResources.PoolIcon.CheckBoxChecked_Black;
	        this.chkInspectionNodeType0._ImageUncheckedDisabled = JalronexResources.PoolIcon.CheckBoxUnchecked_DisabledWhite;
	        this.chkInspectionNodeType0._ImageUncheckedEnabled = JalronexResources.PoolIcon.CheckBoxUnchecked_Black;
	        this.chkInspectionNodeType0._LineSkip_em = 0.1F;
	        this.chkInspectionNodeType0._MinFontSize_points = 8F;
	        this.chkInspectionNodeType0._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.chkInspectionNodeType0._UserPaint = false;
	        this.chkInspectionNodeType0.AutoSize = true;
	        this.chkInspectionNodeType0.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	        this.chkInspectionNodeType0.Checked = false;
	        this.chkInspectionNodeType0.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.chkInspectionNodeType0.Location = new global::System.Drawing.Point(3, 3);
	        this.chkInspectionNodeType0.Name = "chkInspectionNodeType0";
	        this.chkInspectionNodeType0.Padding = new global::System.Windows.Forms.Padding(1);
	        this.chkInspectionNodeType0.Size = new global::System.Drawing.Size(255, 47);
	        this.chkInspectionNodeType0.TabIndex = 10;
	        this.chkInspectionNodeType0.Text = "chkInspectionNodeType0";
	        // 
	        // tlInspections
	        // 
	        this.tlInspections._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.tlInspections._ShowBorder = PopupDialogLib.ShowMode.DontShow;
	        this.tlInspections.AutoSize = true;
	        this.tlInspections.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	        this.tlInspections.ColumnCount = 1;
	        this.tlInspections.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
	        this.tlInspections.Controls.Add(this.chkInspectionNodeType0, 0, 0);
	        this.tlInspections.Location = new global::System.Drawing.Point(814, 100);
	        this.tlInspections.Name = "tlInspections";
	        this.tlInspections.RowCount = 1;
	        this.tlInspections.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
	        this.tlInspections.Size = new global::System.Drawing.Size(261, 53);
	        this.tlInspections.TabIndex = 11;
	        // 
	        // chkEnableTracing
	        // 
	        this.chkEnableTracing._AutoAdjustFontSize = false;
	        this.chkEnableTracing._BackgroundMode = PopupDialogLib.BackgroundMode.ParentBackColor;
	        this.chkEnableTracing._BoxToTextGap = 10;
	        this.chkEnableTracing._CheckBoxMode = Misc.GUI.CheckBoxMode.Default;
	        this.chkEnableTracing._CheckboxSize = 41;
	        this.chkEnableTracing._CreateSuspended = Misc.GUI.SuspendedCreationMode.Never;
	        this.chkEnableTracing._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked_Enabled;
	        this.chkEnableTracing._FontSizeAtWhichToUseRegularStyle_points = 8F;
	        this.chkEnableTracing._ImageCheckedDisabled = JalronexResources.PoolIcon.CheckBoxChecked_DisabledWhite;
	        this.chkEnableTracing._ImageCheckedEnabled = JalronexResources.PoolIcon.CheckBoxChecked_Black;
	        this.chkEnableTracing._ImageUncheckedDisabled = JalronexResources.PoolIcon.CheckBoxUnchecked_DisabledWhite;
	        this.chkEnableTracing._ImageUncheckedEnabled = JalronexResources.PoolIcon.CheckBoxUnchecked_Black;
	        this.chkEnableTracing._LineSkip_em = 0.1F;
	        this.chkEnableTracing._MinFontSize_points = 8F;
	        this.chkEnableTracing._TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
	        this.chkEnableTracing._UserPaint = false;
	        this.chkEnableTracing.AutoSize = true;
	        this.chkEnableTracing.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	        this.chkEnableTracing.Checked = false;
	        this.chkEnableTracing.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.chkEnableTracing.Location = new global::System.Drawing.Point(74, 417);
	        this.chkEnableTracing.Name = "chkEnableTracing";
	        this.chkEnableTracing.Padding = new global::System.Windows.Forms.Padding(1);
	        this.chkEnableTracing.Size = new global::System.Drawing.Size(200, 47);
	        this.chkEnableTracing.TabIndex = 12;
	        this.chkEnableTracing.Text = "chkEnableTracing";
	        // 
	        // FormRTSimulateInspectionFailure
	        // 
	        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
	        this.ClientSize = new global::System.Drawing.Size(1172, 512);
	        this.Controls.Add(this.chkEnableTracing);
	        this.Controls.Add(this.tlInspections);
	        this.Controls.Add(this.tlMain);
	        this.Controls.Add(this.btnForceNow);
	        this.Controls.Add(this.lblTitle);
	        this.Controls.Add(this.ucControlButtons);
	        this.Font = new global::System.Drawing.Font("Arial Unicode MS", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.Name = "FormRTSimulateInspectionFailure";
	        this.Text = "FormRTSimulateInspectionFailure";
	        ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.btnForceNow)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblStartDelayParts)).EndInit();
	        this.tlMain.ResumeLayout(false);
	        this.tlMain.PerformLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.lblFrequencyParts)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblDelayParts)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblDwellCount)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.lblDwellParts)).EndInit();
	        this.tlInspections.ResumeLayout(false);
	        this.tlInspections.PerformLayout();
	        this.ResumeLayout(false);
	        this.PerformLayout();
        }
    }
}

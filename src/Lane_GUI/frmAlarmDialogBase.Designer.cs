namespace Lane_GUI
{
    partial class frmAlarmDialogBase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarmDialogBase));
            this.tlSelectAlarm = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblSelectedAlarm = new PopupDialogLib.PTransLabelV2();
            this.cmbSelectedAlarm = new PopupDialogLib.PTransComboBox();
            this.groupSliders = new PopupDialogLib.PTransGroupBox();
            this.tlSliders = new PopupDialogLib.PTransTableLayoutPanel();
            this.tlVisualDuration = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblVisualDuration = new PopupDialogLib.PTransLabelV2();
            this.cmbVisualDuration = new PopupDialogLib.PTransComboBox();
            this.tlAudibleDuration = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblAudibleDuration = new PopupDialogLib.PTransLabelV2();
            this.cmbAudibleDuration = new PopupDialogLib.PTransComboBox();
            this.btnDetails = new PopupDialogLib.PTransTextButtonV2();
            this.sliderTrigger = new PopupDialogLib.ucHSlider();
            this.panelSpacer = new PopupDialogLib.PTransPanel();
            this.lblTrigger = new PopupDialogLib.PTransLabelV2();
            this.groupOutputs = new PopupDialogLib.PTransGroupBox();
            this.lblTitleAlarmDigitalOutputs = new PopupDialogLib.PTransLabelV2();
            this.btnDigitalOut0 = new PopupDialogLib.PTransTextButtonV2();
            this.chkAlarmEnabled = new PopupDialogLib.PTransCheckBoxV2();
            this.chkAudibleEnabled = new PopupDialogLib.PTransCheckBoxV2();
            this.lblSampleSize = new PopupDialogLib.PTransLabelV2();
            this.sliderSampleSize = new PopupDialogLib.ucHSlider();
            this.chkVisualEnabled = new PopupDialogLib.PTransCheckBoxV2();
            this.sliderAudibleDuration = new PopupDialogLib.ucHSlider();
            this.sliderVisualDuration = new PopupDialogLib.ucHSlider();
            this.btnDisableAllAlarms = new PopupDialogLib.PTransTextButtonV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.tlTop = new PopupDialogLib.PTransTableLayoutPanel();
            this.tlSelectAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectedAlarm)).BeginInit();
            this.groupSliders.SuspendLayout();
            this.tlSliders.SuspendLayout();
            this.tlVisualDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblVisualDuration)).BeginInit();
            this.tlAudibleDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblAudibleDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrigger)).BeginInit();
            this.groupOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleAlarmDigitalOutputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDigitalOut0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSampleSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisableAllAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.tlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlSelectAlarm
            // 
            this.tlSelectAlarm._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSelectAlarm._ShowBorder = PopupDialogLib.ShowMode.Never;
            this.tlSelectAlarm.AutoSize = true;
            this.tlSelectAlarm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSelectAlarm.ColumnCount = 2;
            this.tlSelectAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSelectAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSelectAlarm.Controls.Add(this.lblSelectedAlarm, 0, 0);
            this.tlSelectAlarm.Controls.Add(this.cmbSelectedAlarm, 1, 0);
            this.tlSelectAlarm.Location = new System.Drawing.Point(0, 5);
            this.tlSelectAlarm.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.tlSelectAlarm.Name = "tlSelectAlarm";
            this.tlSelectAlarm.RowCount = 1;
            this.tlSelectAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSelectAlarm.Size = new System.Drawing.Size(450, 37);
            this.tlSelectAlarm.TabIndex = 10;
            // 
            // lblSelectedAlarm
            // 
            this.lblSelectedAlarm._AutoAdjustFontSize = false;
            this.lblSelectedAlarm._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSelectedAlarm._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSelectedAlarm._LineSkip_em = 0.1F;
            this.lblSelectedAlarm._MinFontSize_points = 8F;
            this.lblSelectedAlarm._PinTextLayout = false;
            this.lblSelectedAlarm._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblSelectedAlarm._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblSelectedAlarm._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblSelectedAlarm._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSelectedAlarm._UseEqualVerticalSpacing = false;
            this.lblSelectedAlarm.AutoSize = true;
            this.lblSelectedAlarm.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedAlarm.Location = new System.Drawing.Point(0, 11);
            this.lblSelectedAlarm.Margin = new System.Windows.Forms.Padding(0, 11, 0, 3);
            this.lblSelectedAlarm.Name = "lblSelectedAlarm";
            this.lblSelectedAlarm.Size = new System.Drawing.Size(172, 15);
            this.lblSelectedAlarm.TabIndex = 3;
            this.lblSelectedAlarm.TabStop = false;
            this.lblSelectedAlarm.Text = "lblSelectedAlarm";
            this.lblSelectedAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbSelectedAlarm
            // 
            this.cmbSelectedAlarm._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Logarithmic;
            this.cmbSelectedAlarm._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbSelectedAlarm._ShowText = PopupDialogLib.ShowMode.WhenEnabled;
            this.cmbSelectedAlarm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbSelectedAlarm.BackgroundImage")));
            this.cmbSelectedAlarm.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSelectedAlarm.Location = new System.Drawing.Point(192, 0);
            this.cmbSelectedAlarm.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.cmbSelectedAlarm.Name = "cmbSelectedAlarm";
            this.cmbSelectedAlarm.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSelectedAlarm.SelectedIndex = -1;
            this.cmbSelectedAlarm.SelectedItem = null;
            this.cmbSelectedAlarm.Size = new System.Drawing.Size(258, 37);
            this.cmbSelectedAlarm.TabIndex = 4;
            this.cmbSelectedAlarm.Text = "cmbSelectedAlarm";
            this.cmbSelectedAlarm.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSelectedAlarm_SelectedIndexChanged);
            // 
            // groupSliders
            // 
            this.groupSliders.AutoSize = true;
            this.groupSliders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupSliders.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Dark;
            this.groupSliders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupSliders.BackgroundImage")));
            this.groupSliders.Controls.Add(this.tlSliders);
            this.groupSliders.Location = new System.Drawing.Point(23, 152);
            this.groupSliders.Margin = new System.Windows.Forms.Padding(27, 3, 30, 0);
            this.groupSliders.MaximumSize = new System.Drawing.Size(1400, 0);
            this.groupSliders.Name = "groupSliders";
            this.groupSliders.Size = new System.Drawing.Size(1193, 631);
            this.groupSliders.TabIndex = 8;
            // 
            // tlSliders
            // 
            this.tlSliders._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSliders._ShowBorder = PopupDialogLib.ShowMode.Never;
            this.tlSliders.AutoSize = true;
            this.tlSliders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSliders.ColumnCount = 2;
            this.tlSliders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSliders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSliders.Controls.Add(this.tlVisualDuration, 1, 5);
            this.tlSliders.Controls.Add(this.tlAudibleDuration, 1, 3);
            this.tlSliders.Controls.Add(this.btnDetails, 1, 0);
            this.tlSliders.Controls.Add(this.sliderTrigger, 1, 2);
            this.tlSliders.Controls.Add(this.panelSpacer, 0, 7);
            this.tlSliders.Controls.Add(this.lblTrigger, 0, 2);
            this.tlSliders.Controls.Add(this.groupOutputs, 0, 8);
            this.tlSliders.Controls.Add(this.chkAlarmEnabled, 0, 0);
            this.tlSliders.Controls.Add(this.chkAudibleEnabled, 0, 3);
            this.tlSliders.Controls.Add(this.lblSampleSize, 0, 1);
            this.tlSliders.Controls.Add(this.sliderSampleSize, 1, 1);
            this.tlSliders.Controls.Add(this.chkVisualEnabled, 0, 5);
            this.tlSliders.Controls.Add(this.sliderAudibleDuration, 1, 4);
            this.tlSliders.Controls.Add(this.sliderVisualDuration, 1, 6);
            this.tlSliders.Location = new System.Drawing.Point(22, 22);
            this.tlSliders.Margin = new System.Windows.Forms.Padding(22);
            this.tlSliders.Name = "tlSliders";
            this.tlSliders.RowCount = 9;
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSliders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlSliders.Size = new System.Drawing.Size(1149, 587);
            this.tlSliders.TabIndex = 7;
            // 
            // tlVisualDuration
            // 
            this.tlVisualDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlVisualDuration._ShowBorder = PopupDialogLib.ShowMode.Never;
            this.tlVisualDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tlVisualDuration.AutoSize = true;
            this.tlVisualDuration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlVisualDuration.ColumnCount = 2;
            this.tlVisualDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlVisualDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlVisualDuration.Controls.Add(this.lblVisualDuration, 0, 0);
            this.tlVisualDuration.Controls.Add(this.cmbVisualDuration, 1, 0);
            this.tlVisualDuration.Location = new System.Drawing.Point(305, 363);
            this.tlVisualDuration.Margin = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.tlVisualDuration.Name = "tlVisualDuration";
            this.tlVisualDuration.RowCount = 1;
            this.tlVisualDuration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlVisualDuration.Size = new System.Drawing.Size(442, 37);
            this.tlVisualDuration.TabIndex = 25;
            // 
            // lblVisualDuration
            // 
            this.lblVisualDuration._AutoAdjustFontSize = true;
            this.lblVisualDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblVisualDuration._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblVisualDuration._LineSkip_em = 0.1F;
            this.lblVisualDuration._MinFontSize_points = 8F;
            this.lblVisualDuration._PinTextLayout = false;
            this.lblVisualDuration._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblVisualDuration._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblVisualDuration._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblVisualDuration._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblVisualDuration._UseEqualVerticalSpacing = false;
            this.lblVisualDuration.AutoSize = true;
            this.lblVisualDuration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVisualDuration.Location = new System.Drawing.Point(0, 10);
            this.lblVisualDuration.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblVisualDuration.MaximumSize = new System.Drawing.Size(0, 35);
            this.lblVisualDuration.Name = "lblVisualDuration";
            this.lblVisualDuration.Size = new System.Drawing.Size(172, 15);
            this.lblVisualDuration.TabIndex = 7;
            this.lblVisualDuration.TabStop = false;
            this.lblVisualDuration.Text = "lblVisualDuration";
            this.lblVisualDuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbVisualDuration
            // 
            this.cmbVisualDuration._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Logarithmic;
            this.cmbVisualDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbVisualDuration._ShowText = PopupDialogLib.ShowMode.WhenEnabled;
            this.cmbVisualDuration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbVisualDuration.BackgroundImage")));
            this.cmbVisualDuration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbVisualDuration.Location = new System.Drawing.Point(182, 0);
            this.cmbVisualDuration.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmbVisualDuration.MinimumSize = new System.Drawing.Size(260, 37);
            this.cmbVisualDuration.Name = "cmbVisualDuration";
            this.cmbVisualDuration.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbVisualDuration.SelectedIndex = -1;
            this.cmbVisualDuration.SelectedItem = null;
            this.cmbVisualDuration.Size = new System.Drawing.Size(260, 37);
            this.cmbVisualDuration.TabIndex = 26;
            this.cmbVisualDuration.Text = "cmbVisualDuration";
            this.cmbVisualDuration.SelectedIndexChanged += new System.EventHandler(this.Event_cmbVisualDuration_SelectedIndexChanged);
            // 
            // tlAudibleDuration
            // 
            this.tlAudibleDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlAudibleDuration._ShowBorder = PopupDialogLib.ShowMode.Never;
            this.tlAudibleDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tlAudibleDuration.AutoSize = true;
            this.tlAudibleDuration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlAudibleDuration.ColumnCount = 2;
            this.tlAudibleDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlAudibleDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlAudibleDuration.Controls.Add(this.lblAudibleDuration, 0, 0);
            this.tlAudibleDuration.Controls.Add(this.cmbAudibleDuration, 1, 0);
            this.tlAudibleDuration.Location = new System.Drawing.Point(305, 253);
            this.tlAudibleDuration.Margin = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.tlAudibleDuration.Name = "tlAudibleDuration";
            this.tlAudibleDuration.RowCount = 1;
            this.tlAudibleDuration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlAudibleDuration.Size = new System.Drawing.Size(470, 37);
            this.tlAudibleDuration.TabIndex = 25;
            // 
            // lblAudibleDuration
            // 
            this.lblAudibleDuration._AutoAdjustFontSize = true;
            this.lblAudibleDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblAudibleDuration._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblAudibleDuration._LineSkip_em = 0.1F;
            this.lblAudibleDuration._MinFontSize_points = 8F;
            this.lblAudibleDuration._PinTextLayout = false;
            this.lblAudibleDuration._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblAudibleDuration._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblAudibleDuration._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblAudibleDuration._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblAudibleDuration._UseEqualVerticalSpacing = false;
            this.lblAudibleDuration.AutoSize = true;
            this.lblAudibleDuration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAudibleDuration.Location = new System.Drawing.Point(0, 10);
            this.lblAudibleDuration.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblAudibleDuration.MaximumSize = new System.Drawing.Size(0, 35);
            this.lblAudibleDuration.Name = "lblAudibleDuration";
            this.lblAudibleDuration.Size = new System.Drawing.Size(186, 15);
            this.lblAudibleDuration.TabIndex = 5;
            this.lblAudibleDuration.TabStop = false;
            this.lblAudibleDuration.Text = "lblAudibleDuration";
            this.lblAudibleDuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbAudibleDuration
            // 
            this.cmbAudibleDuration._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Logarithmic;
            this.cmbAudibleDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbAudibleDuration._ShowText = PopupDialogLib.ShowMode.WhenEnabled;
            this.cmbAudibleDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbAudibleDuration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbAudibleDuration.BackgroundImage")));
            this.cmbAudibleDuration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAudibleDuration.Location = new System.Drawing.Point(196, 0);
            this.cmbAudibleDuration.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cmbAudibleDuration.MinimumSize = new System.Drawing.Size(260, 37);
            this.cmbAudibleDuration.Name = "cmbAudibleDuration";
            this.cmbAudibleDuration.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbAudibleDuration.SelectedIndex = -1;
            this.cmbAudibleDuration.SelectedItem = null;
            this.cmbAudibleDuration.Size = new System.Drawing.Size(274, 37);
            this.cmbAudibleDuration.TabIndex = 25;
            this.cmbAudibleDuration.Text = "cmbAudibleDuration";
            this.cmbAudibleDuration.SelectedIndexChanged += new System.EventHandler(this.Event_cmbAudibleDuration_SelectedIndexChanged);
            // 
            // btnDetails
            // 
            this.btnDetails._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.btnDetails._Behavior = PopupDialogLib.ButtonBehavior.Push;
            this.btnDetails._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnDetails._IsPressed = false;
            this.btnDetails._ShowButton = PopupDialogLib.ShowMode.Always;
            this.btnDetails._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDetails._UnpressedText = "btnDetails";
            this.btnDetails._UserPaint = false;
            this.btnDetails.AutoSize = true;
            this.btnDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDetails.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDetails.ForeColor = System.Drawing.Color.White;
            this.btnDetails.Location = new System.Drawing.Point(255, 0);
            this.btnDetails.Margin = new System.Windows.Forms.Padding(0);
            this.btnDetails.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnDetails.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Padding = new System.Windows.Forms.Padding(14);
            this.btnDetails.Size = new System.Drawing.Size(132, 47);
            this.btnDetails.TabIndex = 27;
            this.btnDetails.Visible = false;
            this.btnDetails.Click += new System.EventHandler(this.Event_btnDetails_Click);
            // 
            // sliderTrigger
            // 
            this.sliderTrigger._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderTrigger._FastStep = new decimal(new int[] { 5, 0, 0, 0 });
            this.sliderTrigger._LayoutVisibility = PopupDialogLib.LayoutVisibility.Show;
            this.sliderTrigger._NumberOfDecimals = ((uint)(0u));
            this.sliderTrigger._NumberStyle = Misc.GUI.BasicNumberStyle.SignedInteger;
            this.sliderTrigger._PinSliderWidth = true;
            this.sliderTrigger._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderTrigger._SliderToUpDownGap = 60;
            this.sliderTrigger._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderTrigger._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderTrigger._UserPaint = false;
            this.sliderTrigger.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sliderTrigger.BackgroundImage")));
            this.sliderTrigger.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderTrigger.Location = new System.Drawing.Point(305, 183);
            this.sliderTrigger.Margin = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.sliderTrigger.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.sliderTrigger.MinimumSize = new System.Drawing.Size(555, 36);
            this.sliderTrigger.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.sliderTrigger.Name = "sliderTrigger";
            this.sliderTrigger.Size = new System.Drawing.Size(844, 40);
            this.sliderTrigger.TabIndex = 25;
            this.sliderTrigger.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.sliderTrigger.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
            this.sliderTrigger.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
            // 
            // panelSpacer
            // 
            this.panelSpacer._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.panelSpacer.AutoSize = true;
            this.panelSpacer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSpacer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlSliders.SetColumnSpan(this.panelSpacer, 2);
            this.panelSpacer.Location = new System.Drawing.Point(0, 440);
            this.panelSpacer.Margin = new System.Windows.Forms.Padding(0);
            this.panelSpacer.MinimumSize = new System.Drawing.Size(1020, 20);
            this.panelSpacer.Name = "panelSpacer";
            this.panelSpacer.Size = new System.Drawing.Size(1020, 20);
            this.panelSpacer.TabIndex = 25;
            // 
            // lblTrigger
            // 
            this.lblTrigger._AutoAdjustFontSize = true;
            this.lblTrigger._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTrigger._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTrigger._LineSkip_em = 0.1F;
            this.lblTrigger._MinFontSize_points = 8F;
            this.lblTrigger._PinTextLayout = false;
            this.lblTrigger._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblTrigger._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblTrigger._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblTrigger._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTrigger._UseEqualVerticalSpacing = false;
            this.lblTrigger.AutoSize = true;
            this.lblTrigger.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrigger.Location = new System.Drawing.Point(50, 190);
            this.lblTrigger.Margin = new System.Windows.Forms.Padding(50, 7, 0, 0);
            this.lblTrigger.MaximumSize = new System.Drawing.Size(0, 35);
            this.lblTrigger.Name = "lblTrigger";
            this.lblTrigger.Size = new System.Drawing.Size(97, 19);
            this.lblTrigger.TabIndex = 15;
            this.lblTrigger.TabStop = false;
            this.lblTrigger.Text = "lblTrigger";
            this.lblTrigger.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // groupOutputs
            // 
            this.groupOutputs.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Light;
            this.groupOutputs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupOutputs.BackgroundImage")));
            this.tlSliders.SetColumnSpan(this.groupOutputs, 2);
            this.groupOutputs.Controls.Add(this.lblTitleAlarmDigitalOutputs);
            this.groupOutputs.Controls.Add(this.btnDigitalOut0);
            this.groupOutputs.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupOutputs.Location = new System.Drawing.Point(9, 460);
            this.groupOutputs.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.groupOutputs.Name = "groupOutputs";
            this.groupOutputs.Size = new System.Drawing.Size(1024, 127);
            this.groupOutputs.TabIndex = 11;
            // 
            // lblTitleAlarmDigitalOutputs
            // 
            this.lblTitleAlarmDigitalOutputs._AutoAdjustFontSize = true;
            this.lblTitleAlarmDigitalOutputs._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitleAlarmDigitalOutputs._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitleAlarmDigitalOutputs._LineSkip_em = 0.1F;
            this.lblTitleAlarmDigitalOutputs._MinFontSize_points = 8F;
            this.lblTitleAlarmDigitalOutputs._PinTextLayout = false;
            this.lblTitleAlarmDigitalOutputs._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitleAlarmDigitalOutputs._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblTitleAlarmDigitalOutputs._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitleAlarmDigitalOutputs._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitleAlarmDigitalOutputs._UseEqualVerticalSpacing = false;
            this.lblTitleAlarmDigitalOutputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitleAlarmDigitalOutputs.Location = new System.Drawing.Point(3, 9);
            this.lblTitleAlarmDigitalOutputs.Name = "lblTitleAlarmDigitalOutputs";
            this.lblTitleAlarmDigitalOutputs.Size = new System.Drawing.Size(985, 31);
            this.lblTitleAlarmDigitalOutputs.TabIndex = 33;
            this.lblTitleAlarmDigitalOutputs.TabStop = false;
            this.lblTitleAlarmDigitalOutputs.Text = "lblTitleAlarmDigitalOutputs";
            this.lblTitleAlarmDigitalOutputs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDigitalOut0
            // 
            this.btnDigitalOut0._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.btnDigitalOut0._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnDigitalOut0._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnDigitalOut0._IsPressed = false;
            this.btnDigitalOut0._ShowButton = PopupDialogLib.ShowMode.Always;
            this.btnDigitalOut0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDigitalOut0._UnpressedText = "0";
            this.btnDigitalOut0._UserPaint = false;
            this.btnDigitalOut0.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDigitalOut0.ForeColor = System.Drawing.Color.White;
            this.btnDigitalOut0.Location = new System.Drawing.Point(26, 51);
            this.btnDigitalOut0.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnDigitalOut0.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnDigitalOut0.Name = "btnDigitalOut0";
            this.btnDigitalOut0.Padding = new System.Windows.Forms.Padding(14);
            this.btnDigitalOut0.Size = new System.Drawing.Size(47, 47);
            this.btnDigitalOut0.TabIndex = 16;
            // 
            // chkAlarmEnabled
            // 
            this.chkAlarmEnabled._AutoAdjustFontSize = true;
            this.chkAlarmEnabled._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.chkAlarmEnabled._BoxToTextGap = 10;
            this.chkAlarmEnabled._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkAlarmEnabled._CheckboxSize = 41;
            this.chkAlarmEnabled._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.chkAlarmEnabled._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkAlarmEnabled._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkAlarmEnabled._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkAlarmEnabled._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkAlarmEnabled._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkAlarmEnabled._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkAlarmEnabled._LineSkip_em = 0.1F;
            this.chkAlarmEnabled._MinFontSize_points = 8F;
            this.chkAlarmEnabled._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.chkAlarmEnabled._UserPaint = false;
            this.chkAlarmEnabled.AutoSize = true;
            this.chkAlarmEnabled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkAlarmEnabled.Checked = false;
            this.chkAlarmEnabled.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAlarmEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkAlarmEnabled.MaximumSize = new System.Drawing.Size(0, 50);
            this.chkAlarmEnabled.Name = "chkAlarmEnabled";
            this.chkAlarmEnabled.Padding = new System.Windows.Forms.Padding(1);
            this.chkAlarmEnabled.Size = new System.Drawing.Size(239, 47);
            this.chkAlarmEnabled.TabIndex = 0;
            this.chkAlarmEnabled.Text = "chkAlarmEnabled";
            this.chkAlarmEnabled.CheckedChanged += new System.EventHandler(this.Event_chkAlarmEnabled_CheckedChanged);
            // 
            // chkAudibleEnabled
            // 
            this.chkAudibleEnabled._AutoAdjustFontSize = true;
            this.chkAudibleEnabled._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.chkAudibleEnabled._BoxToTextGap = 10;
            this.chkAudibleEnabled._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkAudibleEnabled._CheckboxSize = 41;
            this.chkAudibleEnabled._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.chkAudibleEnabled._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkAudibleEnabled._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkAudibleEnabled._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkAudibleEnabled._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkAudibleEnabled._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkAudibleEnabled._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkAudibleEnabled._LineSkip_em = 0.1F;
            this.chkAudibleEnabled._MinFontSize_points = 8F;
            this.chkAudibleEnabled._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.chkAudibleEnabled._UserPaint = false;
            this.chkAudibleEnabled.AutoSize = true;
            this.chkAudibleEnabled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkAudibleEnabled.Checked = false;
            this.chkAudibleEnabled.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAudibleEnabled.Location = new System.Drawing.Point(0, 243);
            this.chkAudibleEnabled.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.chkAudibleEnabled.MaximumSize = new System.Drawing.Size(0, 50);
            this.chkAudibleEnabled.Name = "chkAudibleEnabled";
            this.chkAudibleEnabled.Padding = new System.Windows.Forms.Padding(1);
            this.chkAudibleEnabled.Size = new System.Drawing.Size(255, 47);
            this.chkAudibleEnabled.TabIndex = 1;
            this.chkAudibleEnabled.Text = "chkAudibleEnabled";
            this.chkAudibleEnabled.CheckedChanged += new System.EventHandler(this.Event_chkAudibleEnabled_CheckedChanged);
            // 
            // lblSampleSize
            // 
            this.lblSampleSize._AutoAdjustFontSize = true;
            this.lblSampleSize._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSampleSize._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSampleSize._LineSkip_em = 0.1F;
            this.lblSampleSize._MinFontSize_points = 8F;
            this.lblSampleSize._PinTextLayout = false;
            this.lblSampleSize._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblSampleSize._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblSampleSize._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblSampleSize._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSampleSize._UseEqualVerticalSpacing = false;
            this.lblSampleSize.AutoSize = true;
            this.lblSampleSize.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSampleSize.Location = new System.Drawing.Point(50, 110);
            this.lblSampleSize.Margin = new System.Windows.Forms.Padding(50, 57, 0, 0);
            this.lblSampleSize.MaximumSize = new System.Drawing.Size(0, 35);
            this.lblSampleSize.Name = "lblSampleSize";
            this.lblSampleSize.Size = new System.Drawing.Size(146, 19);
            this.lblSampleSize.TabIndex = 25;
            this.lblSampleSize.TabStop = false;
            this.lblSampleSize.Text = "lblSampleSize";
            this.lblSampleSize.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // sliderSampleSize
            // 
            this.sliderSampleSize._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderSampleSize._FastStep = new decimal(new int[] { 200, 0, 0, 0 });
            this.sliderSampleSize._LayoutVisibility = PopupDialogLib.LayoutVisibility.Show;
            this.sliderSampleSize._NumberOfDecimals = ((uint)(0u));
            this.sliderSampleSize._NumberStyle = Misc.GUI.BasicNumberStyle.SignedInteger;
            this.sliderSampleSize._PinSliderWidth = true;
            this.sliderSampleSize._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderSampleSize._SliderToUpDownGap = 31;
            this.sliderSampleSize._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSampleSize._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderSampleSize._UserPaint = false;
            this.sliderSampleSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sliderSampleSize.BackgroundImage")));
            this.sliderSampleSize.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderSampleSize.Location = new System.Drawing.Point(305, 103);
            this.sliderSampleSize.Margin = new System.Windows.Forms.Padding(50, 50, 0, 40);
            this.sliderSampleSize.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            this.sliderSampleSize.MinimumSize = new System.Drawing.Size(555, 36);
            this.sliderSampleSize.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSampleSize.Name = "sliderSampleSize";
            this.sliderSampleSize.Size = new System.Drawing.Size(844, 40);
            this.sliderSampleSize.TabIndex = 26;
            this.sliderSampleSize.Value = new decimal(new int[] { 100000, 0, 0, 0 });
            this.sliderSampleSize.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
            this.sliderSampleSize.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
            // 
            // chkVisualEnabled
            // 
            this.chkVisualEnabled._AutoAdjustFontSize = true;
            this.chkVisualEnabled._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.chkVisualEnabled._BoxToTextGap = 10;
            this.chkVisualEnabled._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkVisualEnabled._CheckboxSize = 41;
            this.chkVisualEnabled._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.chkVisualEnabled._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkVisualEnabled._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkVisualEnabled._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkVisualEnabled._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkVisualEnabled._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkVisualEnabled._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkVisualEnabled._LineSkip_em = 0.1F;
            this.chkVisualEnabled._MinFontSize_points = 8F;
            this.chkVisualEnabled._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.chkVisualEnabled._UserPaint = false;
            this.chkVisualEnabled.AutoSize = true;
            this.chkVisualEnabled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkVisualEnabled.Checked = false;
            this.chkVisualEnabled.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVisualEnabled.Location = new System.Drawing.Point(3, 350);
            this.chkVisualEnabled.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.chkVisualEnabled.MaximumSize = new System.Drawing.Size(0, 50);
            this.chkVisualEnabled.Name = "chkVisualEnabled";
            this.chkVisualEnabled.Padding = new System.Windows.Forms.Padding(1);
            this.chkVisualEnabled.Size = new System.Drawing.Size(242, 47);
            this.chkVisualEnabled.TabIndex = 2;
            this.chkVisualEnabled.Text = "chkVisualEnabled";
            this.chkVisualEnabled.CheckedChanged += new System.EventHandler(this.Event_chkVisualEnabled_CheckedChanged);
            // 
            // sliderAudibleDuration
            // 
            this.sliderAudibleDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderAudibleDuration._FastStep = new decimal(new int[] { 5, 0, 0, 0 });
            this.sliderAudibleDuration._LayoutVisibility = PopupDialogLib.LayoutVisibility.Show;
            this.sliderAudibleDuration._NumberOfDecimals = ((uint)(0u));
            this.sliderAudibleDuration._NumberStyle = Misc.GUI.BasicNumberStyle.SignedInteger;
            this.sliderAudibleDuration._PinSliderWidth = true;
            this.sliderAudibleDuration._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderAudibleDuration._SliderToUpDownGap = 60;
            this.sliderAudibleDuration._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderAudibleDuration._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderAudibleDuration._UserPaint = false;
            this.sliderAudibleDuration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sliderAudibleDuration.BackgroundImage")));
            this.sliderAudibleDuration.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderAudibleDuration.Location = new System.Drawing.Point(305, 290);
            this.sliderAudibleDuration.Margin = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.sliderAudibleDuration.MaxValue = new decimal(new int[] { 3600, 0, 0, 0 });
            this.sliderAudibleDuration.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderAudibleDuration.Name = "sliderAudibleDuration";
            this.sliderAudibleDuration.Size = new System.Drawing.Size(844, 40);
            this.sliderAudibleDuration.TabIndex = 25;
            this.sliderAudibleDuration.Value = new decimal(new int[] { 3600, 0, 0, 0 });
            this.sliderAudibleDuration.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
            this.sliderAudibleDuration.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
            // 
            // sliderVisualDuration
            // 
            this.sliderVisualDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderVisualDuration._FastStep = new decimal(new int[] { 5, 0, 0, 0 });
            this.sliderVisualDuration._LayoutVisibility = PopupDialogLib.LayoutVisibility.Show;
            this.sliderVisualDuration._NumberOfDecimals = ((uint)(0u));
            this.sliderVisualDuration._NumberStyle = Misc.GUI.BasicNumberStyle.SignedInteger;
            this.sliderVisualDuration._PinSliderWidth = true;
            this.sliderVisualDuration._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderVisualDuration._SliderToUpDownGap = 60;
            this.sliderVisualDuration._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderVisualDuration._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderVisualDuration._UserPaint = false;
            this.sliderVisualDuration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sliderVisualDuration.BackgroundImage")));
            this.sliderVisualDuration.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderVisualDuration.Location = new System.Drawing.Point(305, 400);
            this.sliderVisualDuration.Margin = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.sliderVisualDuration.MaxValue = new decimal(new int[] { 3600, 0, 0, 0 });
            this.sliderVisualDuration.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderVisualDuration.Name = "sliderVisualDuration";
            this.sliderVisualDuration.Size = new System.Drawing.Size(844, 40);
            this.sliderVisualDuration.TabIndex = 25;
            this.sliderVisualDuration.Value = new decimal(new int[] { 3600, 0, 0, 0 });
            this.sliderVisualDuration.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
            this.sliderVisualDuration.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
            // 
            // btnDisableAllAlarms
            // 
            this.btnDisableAllAlarms._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.btnDisableAllAlarms._Behavior = PopupDialogLib.ButtonBehavior.Push;
            this.btnDisableAllAlarms._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnDisableAllAlarms._IsPressed = false;
            this.btnDisableAllAlarms._ShowButton = PopupDialogLib.ShowMode.Always;
            this.btnDisableAllAlarms._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDisableAllAlarms._UnpressedText = "btnDisableAllAlarms";
            this.btnDisableAllAlarms._UserPaint = false;
            this.btnDisableAllAlarms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisableAllAlarms.AutoSize = true;
            this.btnDisableAllAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisableAllAlarms.ForeColor = System.Drawing.Color.White;
            this.btnDisableAllAlarms.Location = new System.Drawing.Point(800, 0);
            this.btnDisableAllAlarms.Margin = new System.Windows.Forms.Padding(0);
            this.btnDisableAllAlarms.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnDisableAllAlarms.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnDisableAllAlarms.Name = "btnDisableAllAlarms";
            this.btnDisableAllAlarms.Padding = new System.Windows.Forms.Padding(14);
            this.btnDisableAllAlarms.Size = new System.Drawing.Size(236, 47);
            this.btnDisableAllAlarms.TabIndex = 9;
            this.btnDisableAllAlarms.Click += new System.EventHandler(this.Event_btnDisableAllAlarms_Click);
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK)
            | PopupDialogLib.ControlButtons.Undo)
            | PopupDialogLib.ControlButtons.No)
            | PopupDialogLib.ControlButtons.Yes)
            | PopupDialogLib.ControlButtons.Exit)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK)
            | PopupDialogLib.ControlButtons.Undo)));
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(979, 808);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(0, 19, 13, 15);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(294, 88);
            this.ucControlButtons.TabIndex = 22;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = true;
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
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1098, 39);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlTop
            // 
            this.tlTop._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlTop._ShowBorder = PopupDialogLib.ShowMode.Never;
            this.tlTop.AutoSize = true;
            this.tlTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlTop.ColumnCount = 2;
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTop.Controls.Add(this.btnDisableAllAlarms, 1, 0);
            this.tlTop.Controls.Add(this.tlSelectAlarm, 0, 0);
            this.tlTop.Location = new System.Drawing.Point(45, 70);
            this.tlTop.MaximumSize = new System.Drawing.Size(1356, 0);
            this.tlTop.MinimumSize = new System.Drawing.Size(1036, 0);
            this.tlTop.Name = "tlTop";
            this.tlTop.RowCount = 1;
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlTop.Size = new System.Drawing.Size(1036, 47);
            this.tlTop.TabIndex = 24;
            // 
            // frmAlarmDialogBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1287, 909);
            this.Controls.Add(this.tlTop);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.groupSliders);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmAlarmDialogBase";
            this.Text = "frmAlarmDialogBase";
            this.tlSelectAlarm.ResumeLayout(false);
            this.tlSelectAlarm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectedAlarm)).EndInit();
            this.groupSliders.ResumeLayout(false);
            this.groupSliders.PerformLayout();
            this.tlSliders.ResumeLayout(false);
            this.tlSliders.PerformLayout();
            this.tlVisualDuration.ResumeLayout(false);
            this.tlVisualDuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblVisualDuration)).EndInit();
            this.tlAudibleDuration.ResumeLayout(false);
            this.tlAudibleDuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblAudibleDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrigger)).EndInit();
            this.groupOutputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleAlarmDigitalOutputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDigitalOut0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSampleSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisableAllAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.tlTop.ResumeLayout(false);
            this.tlTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PopupDialogLib.PTransTableLayoutPanel tlSelectAlarm;
        private PopupDialogLib.PTransLabelV2 lblSelectedAlarm;
        private PopupDialogLib.PTransComboBox cmbSelectedAlarm;
        private PopupDialogLib.PTransGroupBox groupSliders;
        private PopupDialogLib.PTransTableLayoutPanel tlSliders;
        private PopupDialogLib.PTransLabelV2 lblTrigger;
        private PopupDialogLib.PTransCheckBoxV2 chkAlarmEnabled;
        private PopupDialogLib.PTransLabelV2 lblVisualDuration;
        private PopupDialogLib.PTransCheckBoxV2 chkVisualEnabled;
        private PopupDialogLib.PTransCheckBoxV2 chkAudibleEnabled;
        private PopupDialogLib.PTransLabelV2 lblAudibleDuration;
        private PopupDialogLib.PTransGroupBox groupOutputs;
        private PopupDialogLib.PTransLabelV2 lblTitleAlarmDigitalOutputs;
        private PopupDialogLib.PTransTextButtonV2 btnDigitalOut0;
        private PopupDialogLib.PTransTextButtonV2 btnDisableAllAlarms;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransLabelV2 lblSampleSize;
        private PopupDialogLib.ucHSlider sliderSampleSize;
        private PopupDialogLib.PTransTableLayoutPanel tlTop;
        private PopupDialogLib.PTransPanel panelSpacer;
        private PopupDialogLib.ucHSlider sliderAudibleDuration;
        private PopupDialogLib.ucHSlider sliderTrigger;
        private PopupDialogLib.ucHSlider sliderVisualDuration;
        private PopupDialogLib.PTransTextButtonV2 btnDetails;
        private PopupDialogLib.PTransComboBox cmbVisualDuration;
        private PopupDialogLib.PTransComboBox cmbAudibleDuration;
        private PopupDialogLib.PTransTableLayoutPanel tlAudibleDuration;
        private PopupDialogLib.PTransTableLayoutPanel tlVisualDuration;
    }
}

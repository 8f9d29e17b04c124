namespace Lane_GUI
{
    partial class FormEditLightSettings
    {
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditLightSettings));
            this.panelCamera = new PopupDialogLib.PTransPanel();
            this.groupVisible = new PopupDialogLib.PTransGroupBox();
            this.cpVSliderColor0 = new PopupDialogLib.ChromaPulseVSlider();
            this.groupCameraColor = new PopupDialogLib.PTransGroupBox();
            this.btnSelectColor = new PopupDialogLib.PTransTextButtonV2();
            this.picSelectedColor = new System.Windows.Forms.PictureBox();
            this.groupBOBValue = new PopupDialogLib.PTransGroupBox();
            this.lblPixelSmear = new PopupDialogLib.PTransLabelV2();
            this.lblBOBValue = new PopupDialogLib.PTransLabelV2();
            this.groupNonVisible = new PopupDialogLib.PTransGroupBox();
            this.groupCameraOverall = new PopupDialogLib.PTransGroupBox();
            this.tlIncrementalMode = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblIncrementalMode = new PopupDialogLib.PTransLabelV2();
            this.rbColorOverallEqual = new PopupDialogLib.PTransRadioButtonV2();
            this.rbColorOverallProportional = new PopupDialogLib.PTransRadioButtonV2();
            this.sliderColorOverall = new PopupDialogLib.HorizontalNumericSlider();
            this.groupCameraColorControl = new PopupDialogLib.PTransGroupBox();
            this.rbColorControlByOverallColor = new PopupDialogLib.PTransRadioButtonV2();
            this.rbColorControlBySection = new PopupDialogLib.PTransRadioButtonV2();
            this.cmsColor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiItemAddAllColorsToGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveAllColorsFromGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetAllColors = new System.Windows.Forms.ToolStripMenuItem();
            this.groupMultiplier = new PopupDialogLib.PTransGroupBox();
            this.rbMultiplier2X = new PopupDialogLib.PTransRadioButtonV2();
            this.rbMultiplier1X = new PopupDialogLib.PTransRadioButtonV2();
            this.picLightingArray0 = new System.Windows.Forms.PictureBox();
            this.btnCompareB = new PopupDialogLib.PTransTextButtonV2();
            this.btnCompareA = new PopupDialogLib.PTransTextButtonV2();
            this.panelArray = new PopupDialogLib.PTransPanel();
            this.groupArrayOverall = new PopupDialogLib.PTransGroupBox();
            this.tlArrayIncrementalMode = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblArrayIncrementalMode = new PopupDialogLib.PTransLabelV2();
            this.rbZoneOverallEqual = new PopupDialogLib.PTransRadioButtonV2();
            this.rbZoneOverallProportional = new PopupDialogLib.PTransRadioButtonV2();
            this.sliderArrayOverall = new PopupDialogLib.HorizontalNumericSlider();
            this.groupZones = new PopupDialogLib.PTransGroupBox();
            this.cpVSliderZone0 = new PopupDialogLib.ChromaPulseVSlider();
            this.cmsZone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddAllZonesToGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveAllZonesFromGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetAllZones = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.picImage1 = new System.Windows.Forms.PictureBox();
            this.panelArrayButtons = new PopupDialogLib.PTransPanel();
            this.btnLightingArray0 = new PopupDialogLib.PTransTextButtonV2();
            this.keypad = new PopupDialogLib.KeypadControl();
            this.btnBackToCamera = new PopupDialogLib.PTransTextButtonV2();
            this.groupNumericEntry = new PopupDialogLib.PTransGroupBox();
            this.ucValidatedNumberEntry = new PopupDialogLib.ucValidatedNumberEntry();
            this.lblInputErrorInfo = new PopupDialogLib.PTransLabelV2();
            this.btnSetDelays = new PopupDialogLib.PTransTextButtonV2();
            this.tmr = new System.Windows.Forms.Timer(this.components);
            this.picImage2 = new System.Windows.Forms.PictureBox();
            this.picImage3 = new System.Windows.Forms.PictureBox();
            this.chkEnableNormalization = new PopupDialogLib.PTransCheckBoxV2();
            this.btnRenameLightingArray = new PopupDialogLib.PTransTextButtonV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.btnSetLightMeterEnables = new PopupDialogLib.PTransTextButtonV2();
            this.btnRunStop = new PopupDialogLib.PTransTextButtonV3();
            this.btnSingleSnap = new PopupDialogLib.PTransTextButtonV3();
            this.chkBoxImmediateSnap = new PopupDialogLib.PTransCheckBoxV2();
            this.lblSensor1 = new PopupDialogLib.PTransLabelV2();
            this.lblSensor2 = new PopupDialogLib.PTransLabelV2();
            this.lblSensor3 = new PopupDialogLib.PTransLabelV2();
            this.panelCamera.SuspendLayout();
            this.groupVisible.SuspendLayout();
            this.groupCameraColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSelectedColor)).BeginInit();
            this.groupBOBValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPixelSmear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBOBValue)).BeginInit();
            this.groupCameraOverall.SuspendLayout();
            this.tlIncrementalMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblIncrementalMode)).BeginInit();
            this.groupCameraColorControl.SuspendLayout();
            this.cmsColor.SuspendLayout();
            this.groupMultiplier.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLightingArray0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompareB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompareA)).BeginInit();
            this.panelArray.SuspendLayout();
            this.groupArrayOverall.SuspendLayout();
            this.tlArrayIncrementalMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblArrayIncrementalMode)).BeginInit();
            this.groupZones.SuspendLayout();
            this.cmsZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage1)).BeginInit();
            this.panelArrayButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLightingArray0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackToCamera)).BeginInit();
            this.groupNumericEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputErrorInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetDelays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRenameLightingArray)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetLightMeterEnables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSingleSnap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensor3)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCamera
            // 
            this.panelCamera.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCamera.BackgroundImage")));
            this.panelCamera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCamera.Controls.Add(this.groupVisible);
            this.panelCamera.Controls.Add(this.groupCameraColor);
            this.panelCamera.Controls.Add(this.groupBOBValue);
            this.panelCamera.Controls.Add(this.groupNonVisible);
            this.panelCamera.Controls.Add(this.groupCameraOverall);
            this.panelCamera.Controls.Add(this.groupCameraColorControl);
            this.panelCamera.Location = new System.Drawing.Point(15, 15);
            this.panelCamera.Name = "panelCamera";
            this.panelCamera.Size = new System.Drawing.Size(1290, 495);
            this.panelCamera.TabIndex = 0;
            // 
            // groupVisible
            // 
            this.groupVisible.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupVisible.BackgroundImage")));
            this.groupVisible.Controls.Add(this.cpVSliderColor0);
            this.groupVisible.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupVisible.Location = new System.Drawing.Point(0, 0);
            this.groupVisible.Name = "groupVisible";
            this.groupVisible.Size = new System.Drawing.Size(475, 365);
            this.groupVisible.TabIndex = 94;
            this.groupVisible.Text = "`Visible (%)";
            // 
            // cpVSliderColor0
            // 
            this.cpVSliderColor0._AutoAdjustFontSize = true;
            this.cpVSliderColor0._Color = System.Drawing.Color.Red;
            this.cpVSliderColor0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.cpVSliderColor0._Grouped = false;
            this.cpVSliderColor0._Index = 0;
            this.cpVSliderColor0._MinFontSize_points = 8F;
            this.cpVSliderColor0._ShowGrouped = false;
            this.cpVSliderColor0._ShowIndex = false;
            this.cpVSliderColor0._ShowSelected = false;
            this.cpVSliderColor0._Value = 0;
            this.cpVSliderColor0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cpVSliderColor0.BackColor = System.Drawing.Color.White;
            this.cpVSliderColor0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cpVSliderColor0.Location = new System.Drawing.Point(14, 4);
            this.cpVSliderColor0.Margin = new System.Windows.Forms.Padding(0);
            this.cpVSliderColor0.MinimumSize = new System.Drawing.Size(65, 350);
            this.cpVSliderColor0.Name = "cpVSliderColor0";
            this.cpVSliderColor0.Padding = new System.Windows.Forms.Padding(1);
            this.cpVSliderColor0.Size = new System.Drawing.Size(65, 350);
            this.cpVSliderColor0.TabIndex = 70;
            this.cpVSliderColor0.Text = "`Red";
            // 
            // groupCameraColor
            // 
            this.groupCameraColor.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupCameraColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupCameraColor.BackgroundImage")));
            this.groupCameraColor.Controls.Add(this.btnSelectColor);
            this.groupCameraColor.Controls.Add(this.picSelectedColor);
            this.groupCameraColor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupCameraColor.Location = new System.Drawing.Point(990, 0);
            this.groupCameraColor.Name = "groupCameraColor";
            this.groupCameraColor.Size = new System.Drawing.Size(300, 189);
            this.groupCameraColor.TabIndex = 97;
            this.groupCameraColor.Text = "`Color";
            // 
            // btnSelectColor
            // 
            this.btnSelectColor._UnpressedText = "`Pick";
            this.btnSelectColor.AutoSize = true;
            this.btnSelectColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSelectColor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectColor.Location = new System.Drawing.Point(100, 108);
            this.btnSelectColor.MinimumSize = new System.Drawing.Size(100, 47);
            this.btnSelectColor.Name = "btnSelectColor";
            this.btnSelectColor.Padding = new System.Windows.Forms.Padding(14);
            this.btnSelectColor.Size = new System.Drawing.Size(100, 47);
            this.btnSelectColor.TabIndex = 2;
            this.btnSelectColor.Click += new System.EventHandler(this.Event_btnSelectColor_Click);
            // 
            // picSelectedColor
            // 
            this.picSelectedColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSelectedColor.Location = new System.Drawing.Point(110, 33);
            this.picSelectedColor.Name = "picSelectedColor";
            this.picSelectedColor.Size = new System.Drawing.Size(80, 47);
            this.picSelectedColor.TabIndex = 1;
            this.picSelectedColor.TabStop = false;
            // 
            // groupBOBValue
            // 
            this.groupBOBValue.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupBOBValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBOBValue.BackgroundImage")));
            this.groupBOBValue.Controls.Add(this.lblPixelSmear);
            this.groupBOBValue.Controls.Add(this.lblBOBValue);
            this.groupBOBValue.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBOBValue.Location = new System.Drawing.Point(990, 375);
            this.groupBOBValue.Name = "groupBOBValue";
            this.groupBOBValue.Size = new System.Drawing.Size(300, 115);
            this.groupBOBValue.TabIndex = 96;
            this.groupBOBValue.Text = "`Pixel Smear";
            // 
            // lblPixelSmear
            // 
            this.lblPixelSmear._AutoAdjustFontSize = false;
            this.lblPixelSmear._LineSkip_em = 0.1F;
            this.lblPixelSmear.Location = new System.Drawing.Point(23, 6);
            this.lblPixelSmear.Name = "lblPixelSmear";
            this.lblPixelSmear.Size = new System.Drawing.Size(253, 35);
            this.lblPixelSmear.TabIndex = 1;
            this.lblPixelSmear.TabStop = false;
            this.lblPixelSmear.Text = "lblPixelSmear";
            this.lblPixelSmear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblBOBValue
            // 
            this.lblBOBValue._AutoAdjustFontSize = false;
            this.lblBOBValue._LineSkip_em = 0.1F;
            this.lblBOBValue.Location = new System.Drawing.Point(19, 61);
            this.lblBOBValue.Name = "lblBOBValue";
            this.lblBOBValue.Size = new System.Drawing.Size(260, 27);
            this.lblBOBValue.TabIndex = 0;
            this.lblBOBValue.TabStop = false;
            this.lblBOBValue.Text = "lblBOBValue";
            this.lblBOBValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupNonVisible
            // 
            this.groupNonVisible.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupNonVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupNonVisible.BackgroundImage")));
            this.groupNonVisible.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupNonVisible.Location = new System.Drawing.Point(495, 0);
            this.groupNonVisible.Name = "groupNonVisible";
            this.groupNonVisible.Size = new System.Drawing.Size(475, 365);
            this.groupNonVisible.TabIndex = 95;
            this.groupNonVisible.Text = "`Non-Visible (%)";
            // 
            // groupCameraOverall
            // 
            this.groupCameraOverall.BackColor = System.Drawing.Color.LightGray;
            this.groupCameraOverall.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupCameraOverall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupCameraOverall.BackgroundImage")));
            this.groupCameraOverall.Controls.Add(this.tlIncrementalMode);
            this.groupCameraOverall.Controls.Add(this.sliderColorOverall);
            this.groupCameraOverall.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupCameraOverall.Location = new System.Drawing.Point(0, 375);
            this.groupCameraOverall.Margin = new System.Windows.Forms.Padding(0);
            this.groupCameraOverall.Name = "groupCameraOverall";
            this.groupCameraOverall.Size = new System.Drawing.Size(970, 115);
            this.groupCameraOverall.TabIndex = 51;
            this.groupCameraOverall.Text = "`Overall Control (%)";
            // 
            // tlIncrementalMode
            // 
            this.tlIncrementalMode._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlIncrementalMode._BorderColor = System.Drawing.Color.Empty;
            this.tlIncrementalMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlIncrementalMode.ColumnCount = 5;
            this.tlIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlIncrementalMode.Controls.Add(this.lblIncrementalMode, 1, 0);
            this.tlIncrementalMode.Controls.Add(this.rbColorOverallEqual, 3, 0);
            this.tlIncrementalMode.Controls.Add(this.rbColorOverallProportional, 2, 0);
            this.tlIncrementalMode.Location = new System.Drawing.Point(31, 52);
            this.tlIncrementalMode.Name = "tlIncrementalMode";
            this.tlIncrementalMode.RowCount = 1;
            this.tlIncrementalMode.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlIncrementalMode.Size = new System.Drawing.Size(914, 50);
            this.tlIncrementalMode.TabIndex = 107;
            // 
            // lblIncrementalMode
            // 
            this.lblIncrementalMode._AutoAdjustFontSize = true;
            this.lblIncrementalMode._LineSkip_em = 0.1F;
            this.lblIncrementalMode.AutoSize = true;
            this.lblIncrementalMode.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncrementalMode.Location = new System.Drawing.Point(122, 1);
            this.lblIncrementalMode.Margin = new System.Windows.Forms.Padding(1);
            this.lblIncrementalMode.MaximumSize = new System.Drawing.Size(0, 48);
            this.lblIncrementalMode.MinimumSize = new System.Drawing.Size(0, 48);
            this.lblIncrementalMode.Name = "lblIncrementalMode";
            this.lblIncrementalMode.Size = new System.Drawing.Size(153, 48);
            this.lblIncrementalMode.TabIndex = 19;
            this.lblIncrementalMode.TabStop = false;
            this.lblIncrementalMode.Text = "lblIncrementalMode";
            this.lblIncrementalMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbColorOverallEqual
            // 
            this.rbColorOverallEqual._AutoAdjustFontSize = true;
            this.rbColorOverallEqual._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Checked;
            this.rbColorOverallEqual.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColorOverallEqual.Location = new System.Drawing.Point(579, 1);
            this.rbColorOverallEqual.Margin = new System.Windows.Forms.Padding(20, 1, 1, 1);
            this.rbColorOverallEqual.MaximumSize = new System.Drawing.Size(0, 48);
            this.rbColorOverallEqual.MinimumSize = new System.Drawing.Size(0, 48);
            this.rbColorOverallEqual.Name = "rbColorOverallEqual";
            this.rbColorOverallEqual.Size = new System.Drawing.Size(213, 48);
            this.rbColorOverallEqual.TabIndex = 21;
            this.rbColorOverallEqual.Text = "rbColorOverallEqual";
            this.rbColorOverallEqual.CheckedChanged += new System.EventHandler(this.Event_rbColorOverallEqual_CheckedChanged);
            // 
            // rbColorOverallProportional
            // 
            this.rbColorOverallProportional._AutoAdjustFontSize = true;
            this.rbColorOverallProportional.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColorOverallProportional.Location = new System.Drawing.Point(296, 1);
            this.rbColorOverallProportional.Margin = new System.Windows.Forms.Padding(20, 1, 1, 1);
            this.rbColorOverallProportional.MaximumSize = new System.Drawing.Size(0, 48);
            this.rbColorOverallProportional.MinimumSize = new System.Drawing.Size(0, 48);
            this.rbColorOverallProportional.Name = "rbColorOverallProportional";
            this.rbColorOverallProportional.Size = new System.Drawing.Size(262, 48);
            this.rbColorOverallProportional.TabIndex = 20;
            this.rbColorOverallProportional.Text = "rbColorOverallProportional";
            this.rbColorOverallProportional.CheckedChanged += new System.EventHandler(this.Event_rbColorOverallProportional_CheckedChanged);
            // 
            // sliderColorOverall
            // 
            this.sliderColorOverall._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderColorOverall._Selected = false;
            this.sliderColorOverall._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderColorOverall._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderColorOverall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sliderColorOverall.BackgroundImage")));
            this.sliderColorOverall.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderColorOverall.ExternalMax = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderColorOverall.ExternalMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderColorOverall.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderColorOverall.ExternalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderColorOverall.FixedPoint = 0;
            this.sliderColorOverall.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderColorOverall.Increment = 1;
            this.sliderColorOverall.Location = new System.Drawing.Point(31, 7);
            this.sliderColorOverall.Maximum = 100;
            this.sliderColorOverall.Minimum = 0;
            this.sliderColorOverall.Name = "sliderColorOverall";
            this.sliderColorOverall.Precision = 1;
            this.sliderColorOverall.Size = new System.Drawing.Size(914, 36);
            this.sliderColorOverall.TabIndex = 18;
            this.sliderColorOverall.Value = 0;
            this.sliderColorOverall.ValueChanged += new System.EventHandler(this.Event_sliderColorOverall_ValueChanged);
            this.sliderColorOverall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_sliderColorOverall_MouseDown);
            // 
            // groupCameraColorControl
            // 
            this.groupCameraColorControl.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupCameraColorControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupCameraColorControl.BackgroundImage")));
            this.groupCameraColorControl.Controls.Add(this.rbColorControlByOverallColor);
            this.groupCameraColorControl.Controls.Add(this.rbColorControlBySection);
            this.groupCameraColorControl.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupCameraColorControl.Location = new System.Drawing.Point(990, 199);
            this.groupCameraColorControl.Name = "groupCameraColorControl";
            this.groupCameraColorControl.Size = new System.Drawing.Size(300, 163);
            this.groupCameraColorControl.TabIndex = 50;
            this.groupCameraColorControl.Text = "`Color Control";
            // 
            // rbColorControlByOverallColor
            // 
            this.rbColorControlByOverallColor._AutoAdjustFontSize = true;
            this.rbColorControlByOverallColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rbColorControlByOverallColor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColorControlByOverallColor.Location = new System.Drawing.Point(22, 86);
            this.rbColorControlByOverallColor.Name = "rbColorControlByOverallColor";
            this.rbColorControlByOverallColor.Size = new System.Drawing.Size(288, 45);
            this.rbColorControlByOverallColor.TabIndex = 1;
            this.rbColorControlByOverallColor.Text = "rbColorControlByOverallColor";
            this.rbColorControlByOverallColor.CheckedChanged += new System.EventHandler(this.Event_rbColorControlByOverallColor_Click);
            // 
            // rbColorControlBySection
            // 
            this.rbColorControlBySection._AutoAdjustFontSize = true;
            this.rbColorControlBySection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rbColorControlBySection.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColorControlBySection.Location = new System.Drawing.Point(21, 20);
            this.rbColorControlBySection.Name = "rbColorControlBySection";
            this.rbColorControlBySection.Size = new System.Drawing.Size(251, 45);
            this.rbColorControlBySection.TabIndex = 0;
            this.rbColorControlBySection.Text = "rbColorControlBySection";
            this.rbColorControlBySection.CheckedChanged += new System.EventHandler(this.Event_rbColorControlBySection_Click);
            // 
            // cmsColor
            // 
            this.cmsColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiItemAddAllColorsToGroup,
            this.tsmiRemoveAllColorsFromGroup,
            this.tsmiResetAllColors});
            this.cmsColor.Name = "cmsColor";
            this.cmsColor.Size = new System.Drawing.Size(205, 70);
            // 
            // tsmiItemAddAllColorsToGroup
            // 
            this.tsmiItemAddAllColorsToGroup.Name = "tsmiItemAddAllColorsToGroup";
            this.tsmiItemAddAllColorsToGroup.Size = new System.Drawing.Size(204, 22);
            this.tsmiItemAddAllColorsToGroup.Text = "`Add All to Group";
            this.tsmiItemAddAllColorsToGroup.Click += new System.EventHandler(this.Event_tsmiAddAllColorsToGroup_Click);
            // 
            // tsmiRemoveAllColorsFromGroup
            // 
            this.tsmiRemoveAllColorsFromGroup.Name = "tsmiRemoveAllColorsFromGroup";
            this.tsmiRemoveAllColorsFromGroup.Size = new System.Drawing.Size(204, 22);
            this.tsmiRemoveAllColorsFromGroup.Text = "`Remove All From Group";
            this.tsmiRemoveAllColorsFromGroup.Click += new System.EventHandler(this.Event_tsmiRemoveAllColorsFromGroup_Click);
            // 
            // tsmiResetAllColors
            // 
            this.tsmiResetAllColors.Name = "tsmiResetAllColors";
            this.tsmiResetAllColors.Size = new System.Drawing.Size(204, 22);
            this.tsmiResetAllColors.Text = "`Reset All";
            this.tsmiResetAllColors.Click += new System.EventHandler(this.Event_tsmiResetAllColors_Click);
            // 
            // groupMultiplier
            // 
            this.groupMultiplier.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupMultiplier.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupMultiplier.BackgroundImage")));
            this.groupMultiplier.Controls.Add(this.rbMultiplier2X);
            this.groupMultiplier.Controls.Add(this.rbMultiplier1X);
            this.groupMultiplier.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupMultiplier.Location = new System.Drawing.Point(990, 375);
            this.groupMultiplier.Name = "groupMultiplier";
            this.groupMultiplier.Size = new System.Drawing.Size(300, 115);
            this.groupMultiplier.TabIndex = 53;
            this.groupMultiplier.Text = "`Multiplier";
            // 
            // rbMultiplier2X
            // 
            this.rbMultiplier2X._AutoAdjustFontSize = false;
            this.rbMultiplier2X._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Checked;
            this.rbMultiplier2X.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMultiplier2X.Location = new System.Drawing.Point(141, 31);
            this.rbMultiplier2X.Name = "rbMultiplier2X";
            this.rbMultiplier2X.Size = new System.Drawing.Size(89, 43);
            this.rbMultiplier2X.TabIndex = 1;
            this.rbMultiplier2X.Text = "`2 X";
            this.rbMultiplier2X.CheckedChanged += new System.EventHandler(this.Event_rbMultiplier2X_Click);
            // 
            // rbMultiplier1X
            // 
            this.rbMultiplier1X._AutoAdjustFontSize = false;
            this.rbMultiplier1X.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMultiplier1X.Location = new System.Drawing.Point(24, 31);
            this.rbMultiplier1X.Name = "rbMultiplier1X";
            this.rbMultiplier1X.Size = new System.Drawing.Size(89, 43);
            this.rbMultiplier1X.TabIndex = 0;
            this.rbMultiplier1X.Text = "`1 X";
            this.rbMultiplier1X.CheckedChanged += new System.EventHandler(this.Event_rbMultiplier1X_Click);
            // 
            // picLightingArray0
            // 
            this.picLightingArray0.Location = new System.Drawing.Point(1318, 20);
            this.picLightingArray0.Name = "picLightingArray0";
            this.picLightingArray0.Size = new System.Drawing.Size(400, 80);
            this.picLightingArray0.TabIndex = 76;
            this.picLightingArray0.TabStop = false;
            // 
            // btnCompareB
            // 
            this.btnCompareB._Behavior = PopupDialogLib.ButtonBehavior.RadioButton;
            this.btnCompareB._UnpressedText = "`B";
            this.btnCompareB.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCompareB.Location = new System.Drawing.Point(1518, 981);
            this.btnCompareB.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.btnCompareB.MinimumSize = new System.Drawing.Size(1, 1);
            this.btnCompareB.Name = "btnCompareB";
            this.btnCompareB.Padding = new System.Windows.Forms.Padding(14);
            this.btnCompareB.Size = new System.Drawing.Size(64, 64);
            this.btnCompareB.TabIndex = 1;
            this.btnCompareB.Click += new System.EventHandler(this.Event_btnCompareB_Click);
            // 
            // btnCompareA
            // 
            this.btnCompareA._Behavior = PopupDialogLib.ButtonBehavior.RadioButton;
            this.btnCompareA._UnpressedText = "`A";
            this.btnCompareA.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCompareA.Location = new System.Drawing.Point(1435, 981);
            this.btnCompareA.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.btnCompareA.MinimumSize = new System.Drawing.Size(1, 1);
            this.btnCompareA.Name = "btnCompareA";
            this.btnCompareA.Padding = new System.Windows.Forms.Padding(14);
            this.btnCompareA.Size = new System.Drawing.Size(64, 64);
            this.btnCompareA.TabIndex = 0;
            this.btnCompareA.Click += new System.EventHandler(this.Event_btnCompareA_Click);
            // 
            // panelArray
            // 
            this.panelArray.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelArray.BackgroundImage")));
            this.panelArray.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArray.Controls.Add(this.groupMultiplier);
            this.panelArray.Controls.Add(this.groupArrayOverall);
            this.panelArray.Controls.Add(this.groupZones);
            this.panelArray.Location = new System.Drawing.Point(29, 29);
            this.panelArray.Name = "panelArray";
            this.panelArray.Padding = new System.Windows.Forms.Padding(3);
            this.panelArray.Size = new System.Drawing.Size(1290, 495);
            this.panelArray.TabIndex = 1;
            // 
            // groupArrayOverall
            // 
            this.groupArrayOverall.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupArrayOverall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupArrayOverall.BackgroundImage")));
            this.groupArrayOverall.Controls.Add(this.tlArrayIncrementalMode);
            this.groupArrayOverall.Controls.Add(this.sliderArrayOverall);
            this.groupArrayOverall.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupArrayOverall.Location = new System.Drawing.Point(0, 375);
            this.groupArrayOverall.Name = "groupArrayOverall";
            this.groupArrayOverall.Size = new System.Drawing.Size(970, 115);
            this.groupArrayOverall.TabIndex = 49;
            this.groupArrayOverall.Text = "`Overall Control (%)";
            // 
            // tlArrayIncrementalMode
            // 
            this.tlArrayIncrementalMode._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlArrayIncrementalMode._BorderColor = System.Drawing.Color.Empty;
            this.tlArrayIncrementalMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlArrayIncrementalMode.ColumnCount = 5;
            this.tlArrayIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlArrayIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlArrayIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlArrayIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlArrayIncrementalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlArrayIncrementalMode.Controls.Add(this.lblArrayIncrementalMode, 1, 0);
            this.tlArrayIncrementalMode.Controls.Add(this.rbZoneOverallEqual, 3, 0);
            this.tlArrayIncrementalMode.Controls.Add(this.rbZoneOverallProportional, 2, 0);
            this.tlArrayIncrementalMode.Location = new System.Drawing.Point(31, 52);
            this.tlArrayIncrementalMode.Name = "tlArrayIncrementalMode";
            this.tlArrayIncrementalMode.RowCount = 1;
            this.tlArrayIncrementalMode.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlArrayIncrementalMode.Size = new System.Drawing.Size(914, 50);
            this.tlArrayIncrementalMode.TabIndex = 107;
            // 
            // lblArrayIncrementalMode
            // 
            this.lblArrayIncrementalMode._AutoAdjustFontSize = true;
            this.lblArrayIncrementalMode._LineSkip_em = 0.1F;
            this.lblArrayIncrementalMode.AutoSize = true;
            this.lblArrayIncrementalMode.Location = new System.Drawing.Point(103, 1);
            this.lblArrayIncrementalMode.Margin = new System.Windows.Forms.Padding(1);
            this.lblArrayIncrementalMode.MaximumSize = new System.Drawing.Size(0, 48);
            this.lblArrayIncrementalMode.MinimumSize = new System.Drawing.Size(0, 48);
            this.lblArrayIncrementalMode.Name = "lblArrayIncrementalMode";
            this.lblArrayIncrementalMode.Size = new System.Drawing.Size(194, 48);
            this.lblArrayIncrementalMode.TabIndex = 1;
            this.lblArrayIncrementalMode.TabStop = false;
            this.lblArrayIncrementalMode.Text = "lblArrayIncrementalMode";
            this.lblArrayIncrementalMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbZoneOverallEqual
            // 
            this.rbZoneOverallEqual._AutoAdjustFontSize = true;
            this.rbZoneOverallEqual._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Checked;
            this.rbZoneOverallEqual.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbZoneOverallEqual.Location = new System.Drawing.Point(599, 1);
            this.rbZoneOverallEqual.Margin = new System.Windows.Forms.Padding(20, 1, 1, 1);
            this.rbZoneOverallEqual.MaximumSize = new System.Drawing.Size(0, 48);
            this.rbZoneOverallEqual.MinimumSize = new System.Drawing.Size(0, 48);
            this.rbZoneOverallEqual.Name = "rbZoneOverallEqual";
            this.rbZoneOverallEqual.Size = new System.Drawing.Size(211, 48);
            this.rbZoneOverallEqual.TabIndex = 3;
            this.rbZoneOverallEqual.Text = "rbZoneOverallEqual";
            this.rbZoneOverallEqual.CheckedChanged += new System.EventHandler(this.Event_rbZoneOverallEqual_CheckedChanged);
            // 
            // rbZoneOverallProportional
            // 
            this.rbZoneOverallProportional._AutoAdjustFontSize = true;
            this.rbZoneOverallProportional.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbZoneOverallProportional.Location = new System.Drawing.Point(318, 1);
            this.rbZoneOverallProportional.Margin = new System.Windows.Forms.Padding(20, 1, 1, 1);
            this.rbZoneOverallProportional.MaximumSize = new System.Drawing.Size(0, 48);
            this.rbZoneOverallProportional.MinimumSize = new System.Drawing.Size(0, 48);
            this.rbZoneOverallProportional.Name = "rbZoneOverallProportional";
            this.rbZoneOverallProportional.Size = new System.Drawing.Size(260, 48);
            this.rbZoneOverallProportional.TabIndex = 2;
            this.rbZoneOverallProportional.Text = "rbZoneOverallProportional";
            this.rbZoneOverallProportional.CheckedChanged += new System.EventHandler(this.Event_rbZoneOverallProportional_CheckedChanged);
            // 
            // sliderArrayOverall
            // 
            this.sliderArrayOverall._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderArrayOverall._Selected = false;
            this.sliderArrayOverall._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderArrayOverall._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderArrayOverall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sliderArrayOverall.BackgroundImage")));
            this.sliderArrayOverall.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderArrayOverall.ExternalMax = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderArrayOverall.ExternalMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderArrayOverall.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderArrayOverall.ExternalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderArrayOverall.FixedPoint = 0;
            this.sliderArrayOverall.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderArrayOverall.Increment = 1;
            this.sliderArrayOverall.Location = new System.Drawing.Point(31, 7);
            this.sliderArrayOverall.Maximum = 100;
            this.sliderArrayOverall.Minimum = 0;
            this.sliderArrayOverall.Name = "sliderArrayOverall";
            this.sliderArrayOverall.Precision = 1;
            this.sliderArrayOverall.Size = new System.Drawing.Size(914, 36);
            this.sliderArrayOverall.TabIndex = 0;
            this.sliderArrayOverall.Value = 0;
            this.sliderArrayOverall.ValueChanged += new System.EventHandler(this.Event_sliderArrayOverall_ValueChanged);
            this.sliderArrayOverall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_sliderArrayOverall_MouseDown);
            // 
            // groupZones
            // 
            this.groupZones.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupZones.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupZones.BackgroundImage")));
            this.groupZones.Controls.Add(this.cpVSliderZone0);
            this.groupZones.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupZones.Location = new System.Drawing.Point(0, 0);
            this.groupZones.Name = "groupZones";
            this.groupZones.Size = new System.Drawing.Size(1288, 365);
            this.groupZones.TabIndex = 52;
            this.groupZones.Text = "`Zones (%)";
            // 
            // cpVSliderZone0
            // 
            this.cpVSliderZone0._AutoAdjustFontSize = true;
            this.cpVSliderZone0._Color = System.Drawing.Color.Red;
            this.cpVSliderZone0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.cpVSliderZone0._Grouped = false;
            this.cpVSliderZone0._Index = 0;
            this.cpVSliderZone0._MinFontSize_points = 8F;
            this.cpVSliderZone0._ShowGrouped = true;
            this.cpVSliderZone0._ShowIndex = true;
            this.cpVSliderZone0._ShowSelected = false;
            this.cpVSliderZone0._Value = 0;
            this.cpVSliderZone0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cpVSliderZone0.BackColor = System.Drawing.Color.White;
            this.cpVSliderZone0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cpVSliderZone0.Location = new System.Drawing.Point(18, 4);
            this.cpVSliderZone0.Margin = new System.Windows.Forms.Padding(0);
            this.cpVSliderZone0.MinimumSize = new System.Drawing.Size(65, 350);
            this.cpVSliderZone0.Name = "cpVSliderZone0";
            this.cpVSliderZone0.Padding = new System.Windows.Forms.Padding(1);
            this.cpVSliderZone0.Size = new System.Drawing.Size(65, 350);
            this.cpVSliderZone0.TabIndex = 69;
            this.cpVSliderZone0.Text = "`Red";
            // 
            // cmsZone
            // 
            this.cmsZone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddAllZonesToGroup,
            this.tsmiRemoveAllZonesFromGroup,
            this.tsmiResetAllZones});
            this.cmsZone.Name = "cmsZone";
            this.cmsZone.Size = new System.Drawing.Size(205, 70);
            // 
            // tsmiAddAllZonesToGroup
            // 
            this.tsmiAddAllZonesToGroup.Name = "tsmiAddAllZonesToGroup";
            this.tsmiAddAllZonesToGroup.Size = new System.Drawing.Size(204, 22);
            this.tsmiAddAllZonesToGroup.Text = "`Add All to Group";
            this.tsmiAddAllZonesToGroup.Click += new System.EventHandler(this.Event_tsmiAddAllZonesToGroup_Click);
            // 
            // tsmiRemoveAllZonesFromGroup
            // 
            this.tsmiRemoveAllZonesFromGroup.Name = "tsmiRemoveAllZonesFromGroup";
            this.tsmiRemoveAllZonesFromGroup.Size = new System.Drawing.Size(204, 22);
            this.tsmiRemoveAllZonesFromGroup.Text = "`Remove All From Group";
            this.tsmiRemoveAllZonesFromGroup.Click += new System.EventHandler(this.Event_tsmiRemoveAllZonesFromGroup_Click);
            // 
            // tsmiResetAllZones
            // 
            this.tsmiResetAllZones.Name = "tsmiResetAllZones";
            this.tsmiResetAllZones.Size = new System.Drawing.Size(204, 22);
            this.tsmiResetAllZones.Text = "`Reset All";
            this.tsmiResetAllZones.Click += new System.EventHandler(this.Event_tsmiResetAllZones_Click);
            // 
            // picImage1
            // 
            this.picImage1.Location = new System.Drawing.Point(15, 540);
            this.picImage1.Name = "picImage1";
            this.picImage1.Size = new System.Drawing.Size(640, 480);
            this.picImage1.TabIndex = 2;
            this.picImage1.TabStop = false;
            this.picImage1.Click += new System.EventHandler(this.Event_picImage1_Click);
            // 
            // panelArrayButtons
            // 
            this.panelArrayButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelArrayButtons.BackgroundImage")));
            this.panelArrayButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArrayButtons.Controls.Add(this.btnLightingArray0);
            this.panelArrayButtons.Location = new System.Drawing.Point(1724, 20);
            this.panelArrayButtons.Name = "panelArrayButtons";
            this.panelArrayButtons.Size = new System.Drawing.Size(144, 640);
            this.panelArrayButtons.TabIndex = 94;
            // 
            // btnLightingArray0
            // 
            this.btnLightingArray0._Behavior = PopupDialogLib.ButtonBehavior.RadioButton;
            this.btnLightingArray0._UnpressedText = "btnLightingArray0";
            this.btnLightingArray0.AutoSize = true;
            this.btnLightingArray0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnLightingArray0.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLightingArray0.Location = new System.Drawing.Point(0, 28);
            this.btnLightingArray0.Margin = new System.Windows.Forms.Padding(0);
            this.btnLightingArray0.MaximumSize = new System.Drawing.Size(144, 70);
            this.btnLightingArray0.MinimumSize = new System.Drawing.Size(0, 28);
            this.btnLightingArray0.Name = "btnLightingArray0";
            this.btnLightingArray0.Padding = new System.Windows.Forms.Padding(9, 7, 9, 7);
            this.btnLightingArray0.Size = new System.Drawing.Size(142, 28);
            this.btnLightingArray0.TabIndex = 86;
            // 
            // keypad
            // 
            this.keypad._BackColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.keypad._ClearKeyIsCancel = false;
            this.keypad._NumberStyle = Misc.GUI.BasicNumberStyle.OnlyInt;
            this.keypad._OffsetX = 14;
            this.keypad._OffsetY = 33;
            this.keypad.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.keypad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keypad.BackgroundImage")));
            this.keypad.ClearSelected = false;
            this.keypad.Location = new System.Drawing.Point(997, 678);
            this.keypad.Name = "keypad";
            this.keypad.Size = new System.Drawing.Size(316, 355);
            this.keypad.TabIndex = 98;
            this.keypad.TargetControl = null;
            this.keypad.KeyPressed += new System.EventHandler<PopupDialogLib.KeypadKeyEventArgs>(this.Event_keypad_KeyPressed);
            // 
            // btnBackToCamera
            // 
            this.btnBackToCamera._LineSkip_em = 0.25F;
            this.btnBackToCamera._UnpressedText = "btnBackToCamera";
            this.btnBackToCamera.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackToCamera.Location = new System.Drawing.Point(1401, 902);
            this.btnBackToCamera.MaximumSize = new System.Drawing.Size(450, 47);
            this.btnBackToCamera.MinimumSize = new System.Drawing.Size(150, 47);
            this.btnBackToCamera.Name = "btnBackToCamera";
            this.btnBackToCamera.Padding = new System.Windows.Forms.Padding(14, 4, 14, 4);
            this.btnBackToCamera.Size = new System.Drawing.Size(270, 47);
            this.btnBackToCamera.TabIndex = 99;
            this.btnBackToCamera.Click += new System.EventHandler(this.Event_btnBackToCamera_Click);
            // 
            // groupNumericEntry
            // 
            this.groupNumericEntry.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.groupNumericEntry.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupNumericEntry.BackgroundImage")));
            this.groupNumericEntry.Controls.Add(this.ucValidatedNumberEntry);
            this.groupNumericEntry.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupNumericEntry.ForeColor = System.Drawing.Color.Red;
            this.groupNumericEntry.Location = new System.Drawing.Point(1005, 540);
            this.groupNumericEntry.Name = "groupNumericEntry";
            this.groupNumericEntry.Size = new System.Drawing.Size(300, 107);
            this.groupNumericEntry.TabIndex = 100;
            this.groupNumericEntry.Text = "`Numeric Entry";
            this.groupNumericEntry.Visible = false;
            // 
            // ucValidatedNumberEntry
            // 
            this.ucValidatedNumberEntry._InputText = "txtInput";
            this.ucValidatedNumberEntry._Max = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ucValidatedNumberEntry._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ucValidatedNumberEntry._NumberStyle = Misc.GUI.BasicNumberStyle.SignedHexInt;
            this.ucValidatedNumberEntry._NumberType = Misc.Text.SelectableNumberType.int_32;
            this.ucValidatedNumberEntry._SelectAllOnNextClick = true;
            this.ucValidatedNumberEntry._ShowInfoToolTip = false;
            this.ucValidatedNumberEntry.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucValidatedNumberEntry.Location = new System.Drawing.Point(92, 27);
            this.ucValidatedNumberEntry.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.ucValidatedNumberEntry.Name = "ucValidatedNumberEntry";
            this.ucValidatedNumberEntry.Size = new System.Drawing.Size(105, 50);
            this.ucValidatedNumberEntry.TabIndex = 1;
            this.ucValidatedNumberEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblInputErrorInfo
            // 
            this.lblInputErrorInfo._AutoAdjustFontSize = false;
            this.lblInputErrorInfo._LineSkip_em = 0.1F;
            this.lblInputErrorInfo._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblInputErrorInfo.AutoSize = true;
            this.lblInputErrorInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInputErrorInfo.ForeColor = System.Drawing.Color.Red;
            this.lblInputErrorInfo.Location = new System.Drawing.Point(1002, 660);
            this.lblInputErrorInfo.Name = "lblInputErrorInfo";
            this.lblInputErrorInfo.Size = new System.Drawing.Size(126, 14);
            this.lblInputErrorInfo.TabIndex = 2;
            this.lblInputErrorInfo.TabStop = false;
            this.lblInputErrorInfo.Text = "lblInputErrorInfo";
            this.lblInputErrorInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInputErrorInfo.Visible = false;
            // 
            // btnSetDelays
            // 
            this.btnSetDelays._LineSkip_em = 0.25F;
            this.btnSetDelays._UnpressedText = "btnSetDelays";
            this.btnSetDelays.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetDelays.Location = new System.Drawing.Point(1401, 768);
            this.btnSetDelays.MaximumSize = new System.Drawing.Size(450, 47);
            this.btnSetDelays.MinimumSize = new System.Drawing.Size(150, 47);
            this.btnSetDelays.Name = "btnSetDelays";
            this.btnSetDelays.Padding = new System.Windows.Forms.Padding(14, 4, 14, 4);
            this.btnSetDelays.Size = new System.Drawing.Size(270, 47);
            this.btnSetDelays.TabIndex = 101;
            this.btnSetDelays.Click += new System.EventHandler(this.Event_btnSetDelays_Click);
            // 
            // tmr
            // 
            this.tmr.Enabled = true;
            this.tmr.Tick += new System.EventHandler(this.Event_tmr_Tick);
            // 
            // picImage2
            // 
            this.picImage2.Location = new System.Drawing.Point(663, 540);
            this.picImage2.Name = "picImage2";
            this.picImage2.Size = new System.Drawing.Size(312, 234);
            this.picImage2.TabIndex = 102;
            this.picImage2.TabStop = false;
            this.picImage2.Click += new System.EventHandler(this.Event_picImage2_Click);
            // 
            // picImage3
            // 
            this.picImage3.Location = new System.Drawing.Point(663, 786);
            this.picImage3.Name = "picImage3";
            this.picImage3.Size = new System.Drawing.Size(312, 234);
            this.picImage3.TabIndex = 103;
            this.picImage3.TabStop = false;
            this.picImage3.Click += new System.EventHandler(this.Event_picImage3_Click);
            // 
            // chkEnableNormalization
            // 
            this.chkEnableNormalization._AutoAdjustFontSize = false;
            this.chkEnableNormalization.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableNormalization.Location = new System.Drawing.Point(1400, 627);
            this.chkEnableNormalization.MaximumSize = new System.Drawing.Size(450, 0);
            this.chkEnableNormalization.MinimumSize = new System.Drawing.Size(150, 0);
            this.chkEnableNormalization.Name = "chkEnableNormalization";
            this.chkEnableNormalization.Padding = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.chkEnableNormalization.Size = new System.Drawing.Size(244, 43);
            this.chkEnableNormalization.TabIndex = 104;
            this.chkEnableNormalization.Text = "chkEnableNormalization";
            this.chkEnableNormalization.CheckedChanged += new System.EventHandler(this.Event_chkDisableNormalization_CheckedChanged);
            // 
            // btnRenameLightingArray
            // 
            this.btnRenameLightingArray._LineSkip_em = 0.25F;
            this.btnRenameLightingArray._UnpressedText = "btnRenameLightingArray";
            this.btnRenameLightingArray.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRenameLightingArray.Location = new System.Drawing.Point(1400, 833);
            this.btnRenameLightingArray.MaximumSize = new System.Drawing.Size(450, 47);
            this.btnRenameLightingArray.MinimumSize = new System.Drawing.Size(150, 47);
            this.btnRenameLightingArray.Name = "btnRenameLightingArray";
            this.btnRenameLightingArray.Padding = new System.Windows.Forms.Padding(14, 4, 14, 4);
            this.btnRenameLightingArray.Size = new System.Drawing.Size(270, 47);
            this.btnRenameLightingArray.TabIndex = 105;
            this.btnRenameLightingArray.Visible = false;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Help | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Close | PopupDialogLib.ControlButtons.Up | PopupDialogLib.ControlButtons.PageUp;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Help;
            this.ucControlButtons.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(1674, 977);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 106;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // btnSetLightMeterEnables
            // 
            this.btnSetLightMeterEnables._LineSkip_em = 0.25F;
            this.btnSetLightMeterEnables._UnpressedText = "`Light Meter Adjusted Zones";
            this.btnSetLightMeterEnables.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetLightMeterEnables.Location = new System.Drawing.Point(1400, 706);
            this.btnSetLightMeterEnables.MaximumSize = new System.Drawing.Size(450, 47);
            this.btnSetLightMeterEnables.MinimumSize = new System.Drawing.Size(150, 47);
            this.btnSetLightMeterEnables.Name = "btnSetLightMeterEnables";
            this.btnSetLightMeterEnables.Padding = new System.Windows.Forms.Padding(14, 4, 14, 4);
            this.btnSetLightMeterEnables.Size = new System.Drawing.Size(270, 47);
            this.btnSetLightMeterEnables.TabIndex = 107;
            this.btnSetLightMeterEnables.Visible = false;
            this.btnSetLightMeterEnables.Click += new System.EventHandler(this.Event_btnSetLightMeterEnables_Click);
            // 
            // btnRunStop
            // 
            this.btnRunStop._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnRunStop._UnpressedText = "`Run/Stop Snap";
            this.btnRunStop.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunStop.Location = new System.Drawing.Point(14, 1023);
            this.btnRunStop.Name = "btnRunStop";
            this.btnRunStop.Padding = new System.Windows.Forms.Padding(10);
            this.btnRunStop.Size = new System.Drawing.Size(200, 47);
            this.btnRunStop.TabIndex = 108;
            this.btnRunStop.Click += new System.EventHandler(this.btnRunStop_Click);
            // 
            // btnSingleSnap
            // 
            this.btnSingleSnap._UnpressedText = "`Single Snap";
            this.btnSingleSnap.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSingleSnap.Location = new System.Drawing.Point(221, 1023);
            this.btnSingleSnap.Name = "btnSingleSnap";
            this.btnSingleSnap.Padding = new System.Windows.Forms.Padding(10);
            this.btnSingleSnap.Size = new System.Drawing.Size(200, 47);
            this.btnSingleSnap.TabIndex = 109;
            this.btnSingleSnap.Click += new System.EventHandler(this.btnSingleSnap_Click);
            // 
            // chkBoxImmediateSnap
            // 
            this.chkBoxImmediateSnap._AutoAdjustFontSize = false;
            this.chkBoxImmediateSnap.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxImmediateSnap.Location = new System.Drawing.Point(428, 1023);
            this.chkBoxImmediateSnap.MinimumSize = new System.Drawing.Size(225, 0);
            this.chkBoxImmediateSnap.Name = "chkBoxImmediateSnap";
            this.chkBoxImmediateSnap.Size = new System.Drawing.Size(225, 43);
            this.chkBoxImmediateSnap.TabIndex = 110;
            this.chkBoxImmediateSnap.Text = "`Immediate Snap";
            // 
            // lblSensor1
            // 
            this.lblSensor1._AutoAdjustFontSize = false;
            this.lblSensor1._LineSkip_em = 0.1F;
            this.lblSensor1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensor1.Location = new System.Drawing.Point(15, 520);
            this.lblSensor1.Name = "lblSensor1";
            this.lblSensor1.Size = new System.Drawing.Size(312, 20);
            this.lblSensor1.TabIndex = 111;
            this.lblSensor1.TabStop = false;
            this.lblSensor1.Text = "`lblSensor1";
            this.lblSensor1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSensor2
            // 
            this.lblSensor2._AutoAdjustFontSize = false;
            this.lblSensor2._LineSkip_em = 0.1F;
            this.lblSensor2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensor2.Location = new System.Drawing.Point(663, 520);
            this.lblSensor2.Name = "lblSensor2";
            this.lblSensor2.Size = new System.Drawing.Size(312, 20);
            this.lblSensor2.TabIndex = 112;
            this.lblSensor2.TabStop = false;
            this.lblSensor2.Text = "`lblSensor2";
            this.lblSensor2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSensor3
            // 
            this.lblSensor3._AutoAdjustFontSize = false;
            this.lblSensor3._LineSkip_em = 0.1F;
            this.lblSensor3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensor3.Location = new System.Drawing.Point(663, 1027);
            this.lblSensor3.Name = "lblSensor3";
            this.lblSensor3.Size = new System.Drawing.Size(312, 20);
            this.lblSensor3.TabIndex = 113;
            this.lblSensor3.TabStop = false;
            this.lblSensor3.Text = "`lblSensor3";
            this.lblSensor3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormEditLightSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1880, 1077);
            this.Controls.Add(this.lblSensor3);
            this.Controls.Add(this.lblSensor2);
            this.Controls.Add(this.lblSensor1);
            this.Controls.Add(this.panelCamera);
            this.Controls.Add(this.panelArray);
            this.Controls.Add(this.chkBoxImmediateSnap);
            this.Controls.Add(this.btnSingleSnap);
            this.Controls.Add(this.btnRunStop);
            this.Controls.Add(this.btnSetLightMeterEnables);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblInputErrorInfo);
            this.Controls.Add(this.picImage3);
            this.Controls.Add(this.picImage2);
            this.Controls.Add(this.groupNumericEntry);
            this.Controls.Add(this.btnSetDelays);
            this.Controls.Add(this.btnRenameLightingArray);
            this.Controls.Add(this.keypad);
            this.Controls.Add(this.btnCompareB);
            this.Controls.Add(this.btnBackToCamera);
            this.Controls.Add(this.chkEnableNormalization);
            this.Controls.Add(this.btnCompareA);
            this.Controls.Add(this.panelArrayButtons);
            this.Controls.Add(this.picImage1);
            this.Controls.Add(this.picLightingArray0);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Location = new System.Drawing.Point(20, 100);
            this.Name = "FormEditLightSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormEditLightSettings";
            this.panelCamera.ResumeLayout(false);
            this.groupVisible.ResumeLayout(false);
            this.groupCameraColor.ResumeLayout(false);
            this.groupCameraColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSelectedColor)).EndInit();
            this.groupBOBValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblPixelSmear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBOBValue)).EndInit();
            this.groupCameraOverall.ResumeLayout(false);
            this.tlIncrementalMode.ResumeLayout(false);
            this.tlIncrementalMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblIncrementalMode)).EndInit();
            this.groupCameraColorControl.ResumeLayout(false);
            this.groupCameraColorControl.PerformLayout();
            this.cmsColor.ResumeLayout(false);
            this.groupMultiplier.ResumeLayout(false);
            this.groupMultiplier.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLightingArray0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompareB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompareA)).EndInit();
            this.panelArray.ResumeLayout(false);
            this.groupArrayOverall.ResumeLayout(false);
            this.tlArrayIncrementalMode.ResumeLayout(false);
            this.tlArrayIncrementalMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblArrayIncrementalMode)).EndInit();
            this.groupZones.ResumeLayout(false);
            this.cmsZone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage1)).EndInit();
            this.panelArrayButtons.ResumeLayout(false);
            this.panelArrayButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLightingArray0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackToCamera)).EndInit();
            this.groupNumericEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblInputErrorInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetDelays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRenameLightingArray)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetLightMeterEnables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSingleSnap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensor3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    	private System.ComponentModel.Container components;
    	private PopupDialogLib.PTransPanel panelCamera;
    	private PopupDialogLib.PTransGroupBox groupVisible;
    	private PopupDialogLib.ChromaPulseVSlider cpVSliderColor0;
    	private PopupDialogLib.PTransGroupBox groupCameraColor;
    	private PopupDialogLib.PTransTextButtonV2 btnSelectColor;
    	private System.Windows.Forms.PictureBox picSelectedColor;
    	private PopupDialogLib.PTransGroupBox groupBOBValue;
    	private PopupDialogLib.PTransLabelV2 lblPixelSmear;
    	private PopupDialogLib.PTransLabelV2 lblBOBValue;
    	private PopupDialogLib.PTransGroupBox groupNonVisible;
    	private PopupDialogLib.PTransGroupBox groupCameraOverall;
    	private PopupDialogLib.PTransTableLayoutPanel tlIncrementalMode;
    	private PopupDialogLib.PTransLabelV2 lblIncrementalMode;
    	private PopupDialogLib.PTransRadioButtonV2 rbColorOverallEqual;
    	private PopupDialogLib.PTransRadioButtonV2 rbColorOverallProportional;
    	private PopupDialogLib.HorizontalNumericSlider sliderColorOverall;
    	private PopupDialogLib.PTransGroupBox groupCameraColorControl;
    	private PopupDialogLib.PTransRadioButtonV2 rbColorControlByOverallColor;
    	private PopupDialogLib.PTransRadioButtonV2 rbColorControlBySection;
    	private System.Windows.Forms.ContextMenuStrip cmsColor;
    	private System.Windows.Forms.ToolStripMenuItem tsmiItemAddAllColorsToGroup;
    	private System.Windows.Forms.ToolStripMenuItem tsmiRemoveAllColorsFromGroup;
    	private System.Windows.Forms.ToolStripMenuItem tsmiResetAllColors;
    	private PopupDialogLib.PTransGroupBox groupMultiplier;
    	private PopupDialogLib.PTransRadioButtonV2 rbMultiplier2X;
    	private PopupDialogLib.PTransRadioButtonV2 rbMultiplier1X;
    	private System.Windows.Forms.PictureBox picLightingArray0;
    	private PopupDialogLib.PTransTextButtonV2 btnCompareB;
    	private PopupDialogLib.PTransTextButtonV2 btnCompareA;
    	private PopupDialogLib.PTransPanel panelArray;
    	private PopupDialogLib.PTransGroupBox groupArrayOverall;
    	private PopupDialogLib.PTransTableLayoutPanel tlArrayIncrementalMode;
    	private PopupDialogLib.PTransLabelV2 lblArrayIncrementalMode;
    	private PopupDialogLib.PTransRadioButtonV2 rbZoneOverallEqual;
    	private PopupDialogLib.PTransRadioButtonV2 rbZoneOverallProportional;
    	private PopupDialogLib.HorizontalNumericSlider sliderArrayOverall;
    	private PopupDialogLib.PTransGroupBox groupZones;
    	private PopupDialogLib.ChromaPulseVSlider cpVSliderZone0;
    	private System.Windows.Forms.ContextMenuStrip cmsZone;
    	private System.Windows.Forms.ToolStripMenuItem tsmiAddAllZonesToGroup;
    	private System.Windows.Forms.ToolStripMenuItem tsmiRemoveAllZonesFromGroup;
    	private System.Windows.Forms.ToolStripMenuItem tsmiResetAllZones;
    	private System.Windows.Forms.ToolTip toolTip1;
    	private System.Windows.Forms.ColorDialog colorDialog;
    	private System.Windows.Forms.PictureBox picImage1;
    	private PopupDialogLib.PTransPanel panelArrayButtons;
    	private PopupDialogLib.PTransTextButtonV2 btnLightingArray0;
    	private PopupDialogLib.KeypadControl keypad;
    	private PopupDialogLib.PTransTextButtonV2 btnBackToCamera;
    	private PopupDialogLib.PTransGroupBox groupNumericEntry;
    	private PopupDialogLib.ucValidatedNumberEntry ucValidatedNumberEntry;
    	private PopupDialogLib.PTransLabelV2 lblInputErrorInfo;
    	private PopupDialogLib.PTransTextButtonV2 btnSetDelays;
    	private System.Windows.Forms.Timer tmr;
    	private System.Windows.Forms.PictureBox picImage2;
    	private System.Windows.Forms.PictureBox picImage3;
    	private PopupDialogLib.PTransCheckBoxV2 chkEnableNormalization;
    	private PopupDialogLib.PTransTextButtonV2 btnRenameLightingArray;
    	private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
    	private PopupDialogLib.PTransTextButtonV2 btnSetLightMeterEnables;
    	private PopupDialogLib.PTransTextButtonV3 btnRunStop;
    	private PopupDialogLib.PTransTextButtonV3 btnSingleSnap;
    	private PopupDialogLib.PTransCheckBoxV2 chkBoxImmediateSnap;
    	private PopupDialogLib.PTransLabelV2 lblSensor1;
    	private PopupDialogLib.PTransLabelV2 lblSensor2;
    	private PopupDialogLib.PTransLabelV2 lblSensor3;
    }
}

using PopupDialogLib;

namespace Lane_GUI {
    partial class frmFocusAperture {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.picPart = new System.Windows.Forms.PictureBox();
            this.sliderFocus = new PopupDialogLib.HorizontalNumericSlider();
            this.lblFocus = new PopupDialogLib.PTransLabelV2();
            this.lblAperture = new PopupDialogLib.PTransLabelV2();
            this.sliderAperture = new PopupDialogLib.HorizontalNumericSlider();
            this.btnCalibrateFocus = new PopupDialogLib.PTransTextButtonV2();
            this.btnAutoFocus = new PopupDialogLib.PTransTextButtonV2();
            this.groupBox = new PopupDialogLib.PTransGroupBox();
            this.tlControls = new PopupDialogLib.PTransTableLayoutPanel();
            this.sliderZaxis = new PopupDialogLib.HorizontalNumericSlider();
            this.btnCalibrateAperture = new PopupDialogLib.PTransTextButtonV2();
            this.lblZaxis = new PopupDialogLib.PTransLabelV2();
            this.btnCalibrateZaxis = new PopupDialogLib.PTransTextButtonV2();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tmrSnap = new System.Windows.Forms.Timer( this.components );
            this.lblCameraRes = new PopupDialogLib.PTransLabelV2();
            this.tlControlsAndGraph = new PopupDialogLib.PTransTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAperture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrateFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoFocus)).BeginInit();
            this.groupBox.SuspendLayout();
            this.tlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrateAperture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZaxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrateZaxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCameraRes)).BeginInit();
            this.tlControlsAndGraph.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(1032, 729);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(1132, 729);
            //
            // buttonUndo
            //
            this.buttonUndo.Location = new System.Drawing.Point(932, 729);
            //
            // transLabelHeader
            //
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(1232, 40);
            this.transLabelHeader.Text = "frmFocusAperture";
            //
            // picPart
            //
            this.picPart.BackColor = System.Drawing.Color.Black;
            this.picPart.Location = new System.Drawing.Point(28, 91);
            this.picPart.Name = "picPart";
            this.picPart.Size = new System.Drawing.Size(640, 480);
            this.picPart.TabIndex = 4;
            this.picPart.TabStop = false;
            // 
            // sliderFocus
            // 
            this.sliderFocus._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.sliderFocus._Selected = false;
            this.sliderFocus._ShowBounds = PopupDialogLib.ShowMode.AsFlatOutline;
            this.sliderFocus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.tlControls.SetColumnSpan(this.sliderFocus, 3);
            this.sliderFocus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliderFocus.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderFocus.ExternalMax = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderFocus.ExternalMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderFocus.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderFocus.ExternalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderFocus.FixedPoint = 0;
            this.sliderFocus.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderFocus.Increment = 1;
            this.sliderFocus.Location = new System.Drawing.Point(3, 23);
            this.sliderFocus.Maximum = 100;
            this.sliderFocus.Minimum = 0;
            this.sliderFocus.Name = "sliderFocus";
            this.sliderFocus.Precision = 1;
            this.sliderFocus.Size = new System.Drawing.Size(475, 36);
            this.sliderFocus.TabIndex = 5;
            this.sliderFocus.Value = 0;
            this.sliderFocus.MouseUp += new System.Windows.Forms.MouseEventHandler( this.Event_sliderFocus_MouseUp );
            // 
            // lblFocus
            // 
            this.lblFocus._AutoAdjustFontSize = false;
            this.lblFocus._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.lblFocus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblFocus._LineSkip_em = 0.1F;
            this.lblFocus._MinFontSize_points = 8F;
            this.lblFocus._PinTextLayout = false;
            this.lblFocus._ShowBorderOutline = PopupDialogLib.ShowMode.AsFlatOutline;
            this.lblFocus._ShowText = PopupDialogLib.ShowMode.AsButton;
            this.lblFocus._ShowTextOutline = PopupDialogLib.ShowMode.AsFlatOutline;
            this.lblFocus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblFocus._UseEqualVerticalSpacing = false;
            this.lblFocus.AutoSize = true;
            this.tlControls.SetColumnSpan(this.lblFocus, 3);
            this.lblFocus.Font = new System.Drawing.Font( "Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))) ;
            this.lblFocus.Location = new System.Drawing.Point(3, 3);
            this.lblFocus.Name = "lblFocus";
            this.lblFocus.Size = new System.Drawing.Size(73, 14);
            this.lblFocus.TabIndex = 6;
            this.lblFocus.TabStop = false;
            this.lblFocus.Text = "lblFocus";
            this.lblFocus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAperture
            // 
            this.lblAperture._AutoAdjustFontSize = false;
            this.lblAperture._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.lblAperture._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblAperture._LineSkip_em = 0.1F;
            this.lblAperture._MinFontSize_points = 8F;
            this.lblAperture._PinTextLayout = false;
            this.lblAperture._ShowBorderOutline = PopupDialogLib.ShowMode.AsFlatOutline;
            this.lblAperture._ShowText = PopupDialogLib.ShowMode.AsButton;
            this.lblAperture._ShowTextOutline = PopupDialogLib.ShowMode.AsFlatOutline;
            this.lblAperture._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblAperture._UseEqualVerticalSpacing = false;
            this.lblAperture.AutoSize = true;
            this.tlControls.SetColumnSpan(this.lblAperture, 3);
            this.lblAperture.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAperture.Location = new System.Drawing.Point(3, 85);
            this.lblAperture.Name = "lblAperture";
            this.lblAperture.Size = new System.Drawing.Size(93, 18);
            this.lblAperture.TabIndex = 8;
            this.lblAperture.TabStop = false;
            this.lblAperture.Text = "lblAperture";
            this.lblAperture.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sliderAperture
            // 
            this.sliderAperture._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.sliderAperture._Selected = false;
            this.sliderAperture._ShowBounds = PopupDialogLib.ShowMode.AsFlatOutline;
            this.sliderAperture._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.tlControls.SetColumnSpan(this.sliderAperture, 3);
            this.sliderAperture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliderAperture.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderAperture.ExternalMax = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderAperture.ExternalMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderAperture.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderAperture.ExternalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderAperture.FixedPoint = 0;
            this.sliderAperture.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderAperture.Increment = 1;
            this.sliderAperture.Location = new System.Drawing.Point(3, 109);
            this.sliderAperture.Maximum = 100;
            this.sliderAperture.Minimum = 0;
            this.sliderAperture.Name = "sliderAperture";
            this.sliderAperture.Precision = 1;
            this.sliderAperture.Size = new System.Drawing.Size(475, 36);
            this.sliderAperture.TabIndex = 7;
            this.sliderAperture.Value = 0;
            this.sliderAperture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Event_sliderAperture_MouseUp);
            // 
            // btnCalibrateFocus
            // 
            this.btnCalibrateFocus._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.btnCalibrateFocus._Behavior = PopupDialogLib.ButtonBehavior.MenuButton;
            this.btnCalibrateFocus._CreateSuspended = Misc.GUI.SuspendedCreationMode.WaitForOnDoLayout;
            this.btnCalibrateFocus._IsPressed = false;
            this.btnCalibrateFocus._ShowButton = PopupDialogLib.ShowMode.AsButton;
            this.btnCalibrateFocus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCalibrateFocus._UnpressedText = "btnCalibrateFocus";
            this.btnCalibrateFocus._UserPaint = false;
            this.btnCalibrateFocus.AutoSize = true;
            this.btnCalibrateFocus.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrateFocus.ForeColor = System.Drawing.Color.White;
            this.btnCalibrateFocus.Location = new System.Drawing.Point(3, 253);
            this.btnCalibrateFocus.MaximumSize = new System.Drawing.Size(270, 47);
            this.btnCalibrateFocus.MinimumSize = new System.Drawing.Size(213, 47);
            this.btnCalibrateFocus.Name = "btnCalibrateFocus";
            this.btnCalibrateFocus.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnCalibrateFocus.Size = new System.Drawing.Size(213, 47);
            this.btnCalibrateFocus.TabIndex = 9;
            this.btnCalibrateFocus.Click += new System.EventHandler(this.Event_btnCalibrateFocus_Click);
            // 
            // btnAutoFocus
            // 
            this.btnAutoFocus._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.btnAutoFocus._Behavior = PopupDialogLib.ButtonBehavior.MenuButton;
            this.btnAutoFocus._CreateSuspended = Misc.GUI.SuspendedCreationMode.WaitForOnDoLayout;
            this.btnAutoFocus._IsPressed = false;
            this.btnAutoFocus._ShowButton = PopupDialogLib.ShowMode.AsButton;
            this.btnAutoFocus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAutoFocus._UnpressedText = "btnAutoFocus";
            this.btnAutoFocus._UserPaint = false;
            this.btnAutoFocus.AutoSize = true;
            this.btnAutoFocus.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoFocus.ForeColor = System.Drawing.Color.White;
            this.btnAutoFocus.Location = new System.Drawing.Point(242, 253);
            this.btnAutoFocus.MaximumSize = new System.Drawing.Size(270, 47);
            this.btnAutoFocus.MinimumSize = new System.Drawing.Size(213, 47);
            this.btnAutoFocus.Name = "btnAutoFocus";
            this.btnAutoFocus.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnAutoFocus.Size = new System.Drawing.Size(213, 47);
            this.btnAutoFocus.TabIndex = 10;
            this.btnAutoFocus.Click += new System.EventHandler(this.Event_btnAutoFocus_Click);
            // 
            // groupBox
            // 
            this.groupBox.AutoSize = true;
            this.groupBox.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Normal;
            this.groupBox.Controls.Add(this.tlControls);
            this.groupBox.Location = new System.Drawing.Point(3, 3);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(10, 10, 15, 15);
            this.groupBox.Size = new System.Drawing.Size(512, 412);
            this.groupBox.TabIndex = 11;
            // 
            // tlControls
            // 
            this.tlControls._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.tlControls._ShowBorder = PopupDialogLib.ShowMode.AsFlatOutline;
            this.tlControls.AutoSize = true;
            this.tlControls.ColumnCount = 3;
            this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlControls.Controls.Add(this.sliderZaxis, 0, 7);
            this.tlControls.Controls.Add(this.btnAutoFocus, 2, 9);
            this.tlControls.Controls.Add(this.btnCalibrateAperture, 0, 11);
            this.tlControls.Controls.Add(this.sliderFocus, 0, 1);
            this.tlControls.Controls.Add(this.lblFocus, 0, 0);
            this.tlControls.Controls.Add(this.btnCalibrateFocus, 0, 9);
            this.tlControls.Controls.Add(this.sliderAperture, 0, 4);
            this.tlControls.Controls.Add(this.lblAperture, 0, 3);
            this.tlControls.Controls.Add(this.lblZaxis, 0, 6);
            this.tlControls.Controls.Add(this.btnCalibrateZaxis, 2, 11);
            this.tlControls.Location = new System.Drawing.Point(13, 18);
            this.tlControls.Name = "tlControls";
            this.tlControls.RowCount = 12;
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.tlControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlControls.Size = new System.Drawing.Size(481, 376);
            this.tlControls.TabIndex = 13;
            // 
            // sliderZaxis
            // 
            this.sliderZaxis._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.sliderZaxis._Selected = false;
            this.sliderZaxis._ShowBounds = PopupDialogLib.ShowMode.AsFlatOutline;
            this.sliderZaxis._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.tlControls.SetColumnSpan(this.sliderZaxis, 3);
            this.sliderZaxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliderZaxis.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderZaxis.ExternalMax = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderZaxis.ExternalMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderZaxis.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderZaxis.ExternalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sliderZaxis.FixedPoint = 0;
            this.sliderZaxis.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderZaxis.Increment = 1;
            this.sliderZaxis.Location = new System.Drawing.Point(3, 191);
            this.sliderZaxis.Maximum = 100;
            this.sliderZaxis.Minimum = 0;
            this.sliderZaxis.Name = "sliderZaxis";
            this.sliderZaxis.Precision = 1;
            this.sliderZaxis.Size = new System.Drawing.Size(475, 36);
            this.sliderZaxis.TabIndex = 13;
            this.sliderZaxis.Value = 0;
            this.sliderZaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Event_sliderZaxis_MouseUp);
            // 
            // btnCalibrateAperture
            // 
            this.btnCalibrateAperture._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.btnCalibrateAperture._Behavior = PopupDialogLib.ButtonBehavior.MenuButton;
            this.btnCalibrateAperture._CreateSuspended = Misc.GUI.SuspendedCreationMode.WaitForOnDoLayout;
            this.btnCalibrateAperture._IsPressed = false;
            this.btnCalibrateAperture._ShowButton = PopupDialogLib.ShowMode.AsButton;
            this.btnCalibrateAperture._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCalibrateAperture._UnpressedText = "btnCalibrateAperture";
            this.btnCalibrateAperture._UserPaint = false;
            this.btnCalibrateAperture.AutoSize = true;
            this.btnCalibrateAperture.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrateAperture.ForeColor = System.Drawing.Color.White;
            this.btnCalibrateAperture.Location = new System.Drawing.Point(3, 326);
            this.btnCalibrateAperture.MaximumSize = new System.Drawing.Size(270, 47);
            this.btnCalibrateAperture.MinimumSize = new System.Drawing.Size(213, 47);
            this.btnCalibrateAperture.Name = "btnCalibrateAperture";
            this.btnCalibrateAperture.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnCalibrateAperture.Size = new System.Drawing.Size(213, 47);
            this.btnCalibrateAperture.TabIndex = 11;
            this.btnCalibrateAperture.Click += new System.EventHandler(this.Event_btnCalibrateAperture_Click);
            // 
            // lblZaxis
            // 
            this.lblZaxis._AutoAdjustFontSize = false;
            this.lblZaxis._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.lblZaxis._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblZaxis._LineSkip_em = 0.1F;
            this.lblZaxis._MinFontSize_points = 8F;
            this.lblZaxis._PinTextLayout = false;
            this.lblZaxis._ShowBorderOutline = PopupDialogLib.ShowMode.AsFlatOutline;
            this.lblZaxis._ShowText = PopupDialogLib.ShowMode.AsButton;
            this.lblZaxis._ShowTextOutline = PopupDialogLib.ShowMode.AsFlatOutline;
            this.lblZaxis._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblZaxis._UseEqualVerticalSpacing = false;
            this.lblZaxis.AutoSize = true;
            this.lblZaxis.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZaxis.Location = new System.Drawing.Point(3, 171);
            this.lblZaxis.Name = "lblZaxis";
            this.lblZaxis.Size = new System.Drawing.Size(66, 14);
            this.lblZaxis.TabIndex = 12;
            this.lblZaxis.TabStop = false;
            this.lblZaxis.Text = "lblZaxis";
            this.lblZaxis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCalibrateZaxis
            // 
            this.btnCalibrateZaxis._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
            this.btnCalibrateZaxis._Behavior = PopupDialogLib.ButtonBehavior.ToggleButton;
            this.btnCalibrateZaxis._CreateSuspended = Misc.GUI.SuspendedCreationMode.WaitForOnDoLayout;
            this.btnCalibrateZaxis._IsPressed = false;
            this.btnCalibrateZaxis._ShowButton = PopupDialogLib.ShowMode.AsButton;
            this.btnCalibrateZaxis._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCalibrateZaxis._UnpressedText = "btnCalibrateZaxis";
            this.btnCalibrateZaxis._UserPaint = false;
            this.btnCalibrateZaxis.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrateZaxis.Location = new System.Drawing.Point(242, 326);
            this.btnCalibrateZaxis.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnCalibrateZaxis.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnCalibrateZaxis.Name = "btnCalibrateZaxis";
            this.btnCalibrateZaxis.Padding = new System.Windows.Forms.Padding( 14);
            this.btnCalibrateZaxis.Size = new System.Drawing.Size(213, 47);
            this.btnCalibrateZaxis.TabIndex = 14;
            this.btnCalibrateZaxis.Click += new System.EventHandler(this.Event_btnCalibrateZaxis_Click);
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(198)))), ((int)(((byte)(231)))));
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(3, 421);
            this.chart1.MaximumSize = new System.Drawing.Size(0, 210);
            this.chart1.Name = "chart1";
            this.chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Excel;
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Green;
            series1.Legend = "Legend1";
            series1.MarkerSize = 10;
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(512, 210);
            this.chart1.TabIndex = 12;
            this.chart1.Text = "`chart1";
            this.chart1.Visible = false;
            // 
            // tmrSnap
            // 
            this.tmrSnap.Tick += new System.EventHandler( this.Event_tmrSnap_Tick );
			// 
			// lblCameraRes
			// 
			this.lblCameraRes._AutoAdjustFontSize = false;
			this.lblCameraRes._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
			this.lblCameraRes._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCameraRes._LineSkip_em = 0.1F;
			this.lblCameraRes._MinFontSize_points = 8F;
			this.lblCameraRes._PinTextLayout = false;
			this.lblCameraRes._ShowBorderOutline = PopupDialogLib.ShowMode.AsFlatOutline;
			this.lblCameraRes._ShowText = PopupDialogLib.ShowMode.AsButton;
			this.lblCameraRes._ShowTextOutline = PopupDialogLib.ShowMode.AsFlatOutline;
			this.lblCameraRes._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lblCameraRes._UseEqualVerticalSpacing = false;
			this.lblCameraRes.AutoSize = true;
			this.lblCameraRes.Font = new System.Drawing.Font( "Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCameraRes.Location = new System.Drawing.Point( 23, 587 );
			this.lblCameraRes.MaximumSize = new System.Drawing.Size( 640, 0 );
			this.lblCameraRes.Name = "lblCameraRes";
			this.lblCameraRes.Size = new System.Drawing.Size( 129, 14 );
			this.lblCameraRes.TabIndex = 12;
			this.lblCameraRes.TabStop = false;
			this.lblCameraRes.Text = "`lblCameraRes";
			this.lblCameraRes.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// tlControlsAndGraph
			// 
			this.tlControlsAndGraph._BackgroundMode = PopupDialogLib.BackgroundMode.OpaqueItem;
			this.tlControlsAndGraph._ShowBorder = PopupDialogLib.ShowMode.AsFlatOutline;
			this.tlControlsAndGraph.AutoSize = true;
			this.tlControlsAndGraph.ColumnCount = 1;
			this.tlControlsAndGraph.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlControlsAndGraph.Controls.Add(this.chart1, 0, 1);
			this.tlControlsAndGraph.Controls.Add(this.groupBox, 0, 0);
			this.tlControlsAndGraph.Location = new System.Drawing.Point(686, 91);
			this.tlControlsAndGraph.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
			this.tlControlsAndGraph.Name = "tlControlsAndGraph";
			this.tlControlsAndGraph.RowCount = 2;
			this.tlControlsAndGraph.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControlsAndGraph.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlControlsAndGraph.Size = new System.Drawing.Size(518, 634);
			this.tlControlsAndGraph.TabIndex = 13;
            // 
            // frmFocusAperture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1232, 829);
            this.Controls.Add(this.tlControlsAndGraph);
            this.Controls.Add(this.lblCameraRes);
            this.Controls.Add(this.picPart);
            this.EnableUndo = true;
            this.Name = "frmFocusAperture";
            this.Text = "`frmFocusAperture";
            this.Title = "`frmFocusAperture";
            this.Controls.SetChildIndex(this.picPart, 0);
            this.Controls.SetChildIndex(this.lblCameraRes, 0);
            this.Controls.SetChildIndex(this.tlControlsAndGraph, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex( this.transLabelHeader, 0 );
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAperture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrateFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoFocus)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.tlControls.ResumeLayout(false);
            this.tlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrateAperture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZaxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrateZaxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCameraRes)).EndInit();
            this.tlControlsAndGraph.ResumeLayout(false);
            this.tlControlsAndGraph.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.PictureBox picPart;
        private HorizontalNumericSlider sliderFocus;
        private PTransLabelV2 lblFocus;
        private PTransLabelV2 lblAperture;
        private HorizontalNumericSlider sliderAperture;
        private PTransTextButtonV2 btnCalibrateFocus;
        private PTransTextButtonV2 btnAutoFocus;
        private PTransGroupBox groupBox;
        private System.Windows.Forms.Timer tmrSnap;
        private PTransLabelV2 lblCameraRes;
        private PTransTextButtonV2 btnCalibrateAperture;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private PTransTableLayoutPanel tlControls;
        private PTransTableLayoutPanel tlControlsAndGraph;
        private HorizontalNumericSlider sliderZaxis;
        private PTransLabelV2 lblZaxis;
        private PTransTextButtonV2 btnCalibrateZaxis;
    }
}
#pragma warning restore 618

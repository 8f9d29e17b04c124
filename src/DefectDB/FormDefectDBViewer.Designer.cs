using System;
using System.Windows.Forms;
using System.Drawing;



namespace DefectDB
{
    /// <summary>Class <c>FormDefectDBViewer</c> implements a GUI form for viewing data in the 
    /// Defect Database. The form consists of three tabbed pages. 
    /// <para/>
    /// Tabbed Page #1 (tabReports): Used for viewing predefined Quick Reports. The tabbed page
    /// has a time-span (from/to) field, a combo-box for selecting Product Position and a 
    /// combo-box for selecting the Time-Step (Snapshot Time) for the report.
    /// <para/> 
    /// Tabbed page #2 (tabSearch): Used for searching the Defect DB for entries that match a 
    /// search criterion. The search page has a time-span (from/to) field and filter fields with 
    /// which a user can refine his search.
    /// <para/>
    /// Tabbed page #3 (tabResults): Shows DefectDB search results in a data grid. A scale bar 
    /// beside the data grid provides scaling access to data in the grid view.
    /// </summary>
    public partial class FormDefectDBViewer : PopupDialogLib.PShadowForm
    {

        /// <summary>Method <c>InitializeComponent</c> defines the layout of the Form and its 
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.tabControl = new PopupDialogLib.ucTransTabControl();
            this.tabReports = new PopupDialogLib.ucTransTabPage();
            this.tlSubselectTimeSpanReports = new PopupDialogLib.PTransTableLayoutPanel();
            this.chkWholeDayReports = new PopupDialogLib.PTransCheckBoxV2();
            this.cmbTimeSpanQuickSelectReports = new PopupDialogLib.PTransComboBox();
            this.lblReportProgress = new PopupDialogLib.PTransLabelV2();
            this.tlReportFilter = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblCaptTimeStepReports = new PopupDialogLib.PTransLabelV2();
            this.cmbTimeStepReports = new PopupDialogLib.PTransComboBox();
            this.lblCaptPPReports = new PopupDialogLib.PTransLabelV2();
            this.cmbPPReports = new PopupDialogLib.PTransComboBox();
            this.btnViewReport = new PopupDialogLib.PTransTextButtonV2();
            this.ucTimeSpanReports = new PopupDialogLib.ucTimeSpan();
            this.tabSearch = new PopupDialogLib.ucTransTabPage();
            this.tlSubselectTimeSpanSearch = new PopupDialogLib.PTransTableLayoutPanel();
            this.chkWholeDaySearch = new PopupDialogLib.PTransCheckBoxV2();
            this.cmbTimeSpanQuickSelectSearch = new PopupDialogLib.PTransComboBox();
            this.tlMPSearchFilter = new PopupDialogLib.PTransTableLayoutPanel();
            this.cmbFilterSearch0 = new PopupDialogLib.PTransComboBox();
            this.lblCaptMPSearch0 = new PopupDialogLib.PTransLabelV2();
            this.lblMPFilterSearch0 = new PopupDialogLib.PTransLabelV2();
            this.lblSearchProgress = new PopupDialogLib.PTransLabelV2();
            this.chkMPFilterSearch = new PopupDialogLib.PTransCheckBoxV2();
            this.btnSearch = new PopupDialogLib.PTransTextButtonV2();
            this.ucTimeSpanSearch = new PopupDialogLib.ucTimeSpan();
            this.tlSearchFilter = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblCaptInspectionTypeSearch = new PopupDialogLib.PTransLabelV2();
            this.cmbInspectionSearch = new PopupDialogLib.PTransComboBox();
            this.lblCaptInspectionSearch = new PopupDialogLib.PTransLabelV2();
            this.cmbSensorSearch = new PopupDialogLib.PTransComboBox();
            this.lblCaptSensorSearch = new PopupDialogLib.PTransLabelV2();
            this.cmbPPSearch = new PopupDialogLib.PTransComboBox();
            this.lblCaptPPSearch = new PopupDialogLib.PTransLabelV2();
            this.cmbInspectionTypeSearch = new PopupDialogLib.PTransComboBox();
            this.tabSearchResults = new PopupDialogLib.ucTransTabPage();
            this.scaleBarDataZoom = new PopupDialogLib.PTransVScaleBar();
            this.sbverticaL_dgv = new PopupDialogLib.PTransVScrollbar();
            this.sbhorizontal_dgv = new PopupDialogLib.PTransHScrollbar();
            this.lblNoData = new PopupDialogLib.PTransLabelV2();
            this.dgv = new PopupDialogLib.DoubleBufferedGridView();
            this.btnMPFilterSearch0 = new PopupDialogLib.PTransTextButtonV2();
            this.lblExportProgress = new PopupDialogLib.PTransLabelV2();
            this.btnDetails = new PopupDialogLib.PTransTextButtonV2();
            this.lblSnapshotTime = new PopupDialogLib.PTransLabelV2();
            this.lblLane = new PopupDialogLib.PTransLabelV2();
            this.btnExport = new PopupDialogLib.PTransTextButtonV2();
            this.tlSearchResultsButtons = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblTiming = new PopupDialogLib.PTransLabelV2();
            
            
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabSearch.SuspendLayout();
            this.tlSubselectTimeSpanSearch.SuspendLayout();
            this.tlMPSearchFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptMPSearch0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPFilterSearch0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSearchProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            this.tlSearchFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptInspectionTypeSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptInspectionSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptSensorSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPPSearch)).BeginInit();
            this.tabReports.SuspendLayout();
            this.tlSubselectTimeSpanReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportProgress)).BeginInit();
            this.tlReportFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptTimeStepReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPPReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewReport)).BeginInit();
            this.tabSearchResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleBarDataZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbverticaL_dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbhorizontal_dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNoData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMPFilterSearch0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExportProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSnapshotTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).BeginInit();
            this.tlSearchResultsButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTiming)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(((((PopupDialogLib.ControlButtons.DoneButton | PopupDialogLib.ControlButtons.CancelButton) 
            | PopupDialogLib.ControlButtons.ApplyButton) 
            | PopupDialogLib.ControlButtons.ResetValuesButton) 
            | PopupDialogLib.ControlButtons.ResetButton)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(((PopupDialogLib.ControlButtons.CancelButton | PopupDialogLib.ControlButtons.DoneButton) 
            | PopupDialogLib.ControlButtons.ResetValuesButton)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(1211, 703);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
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
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1402, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl
            // 
            this.tabControl._ButtonMinimumSize = new System.Drawing.Size(170, 47);
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabSearch);
            this.tabControl.Controls.Add(this.tabReports);
            this.tabControl.Controls.Add(this.tabSearchResults);
            this.tabControl.Location = new System.Drawing.Point(34, 58);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTab = this.tabSearch;
            this.tabControl.Size = new System.Drawing.Size(1308, 636);
            this.tabControl.TabIndex = 5;
            this.tabControl.SelectedPageChanged += new System.EventHandler<Misc.Collections.SelectedIndexChangedEventArgs>(this.Event_tabControl_SelectedPageChanged);
            // 
            // tabReports
            // 
            this.tabReports._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tabReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabReports.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.tabReports.Controls.Add(this.tlSubselectTimeSpanReports);
            this.tabReports.Controls.Add(this.lblReportProgress);
            this.tabReports.Controls.Add(this.tlReportFilter);
            this.tabReports.Controls.Add(this.btnViewReport);
            this.tabReports.Controls.Add(this.ucTimeSpanReports);
            this.tabReports.InternalPageIndex = 0;
            this.tabReports.Location = new System.Drawing.Point(0, 65);
            this.tabReports.Name = "tabReports";
            this.tabReports.Size = new System.Drawing.Size(1308, 571);
            this.tabReports.TabIndex = 0;
            this.tabReports.Text = "TabReports";
            // 
            // tlSubselectTimeSpanReports
            // 
            this.tlSubselectTimeSpanReports._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSubselectTimeSpanReports._ShowBorder = PopupDialogLib.ShowMode.Hide;
            this.tlSubselectTimeSpanReports.AutoSize = true;
            this.tlSubselectTimeSpanReports.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSubselectTimeSpanReports.ColumnCount = 2;
            this.tlSubselectTimeSpanReports.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSubselectTimeSpanReports.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSubselectTimeSpanReports.Controls.Add(this.chkWholeDayReports, 0, 0);
            this.tlSubselectTimeSpanReports.Controls.Add(this.cmbTimeSpanQuickSelectReports, 1, 0);
            this.tlSubselectTimeSpanReports.Location = new System.Drawing.Point(114, 295);
            this.tlSubselectTimeSpanReports.Name = "tlSubselectTimeSpanReports";
            this.tlSubselectTimeSpanReports.RowCount = 1;
            this.tlSubselectTimeSpanReports.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSubselectTimeSpanReports.Size = new System.Drawing.Size(626, 53);
            this.tlSubselectTimeSpanReports.TabIndex = 11;
            // 
            // chkWholeDayReports
            // 
            this.chkWholeDayReports._AutoAdjustFontSize = false;
            this.chkWholeDayReports._BoxToTextGap = 10;
            this.chkWholeDayReports._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkWholeDayReports._CheckboxSize = 41;
            this.chkWholeDayReports._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.chkWholeDayReports._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Checked;
            this.chkWholeDayReports._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkWholeDayReports._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkWholeDayReports._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkWholeDayReports._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkWholeDayReports._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkWholeDayReports._LineSkip_em = 0.1F;
            this.chkWholeDayReports._MinFontSize_points = 8F;
            this.chkWholeDayReports.AutoSize = true;
            this.chkWholeDayReports.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkWholeDayReports.Checked = false;
            this.chkWholeDayReports.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWholeDayReports.Location = new System.Drawing.Point(3, 3);
            this.chkWholeDayReports.Name = "chkWholeDayReports";
            this.chkWholeDayReports.Padding = new System.Windows.Forms.Padding(1);
            this.chkWholeDayReports.Size = new System.Drawing.Size(227, 47);
            this.chkWholeDayReports.TabIndex = 9;
            this.chkWholeDayReports.Text = "chkWholeDayReports";
            this.chkWholeDayReports.CheckedChanged += new System.EventHandler(this.Event_chkWholeDayReports_CheckedChanged);
            // 
            // cmbTimeSpanQuickSelectReports
            // 
            this.cmbTimeSpanQuickSelectReports._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbTimeSpanQuickSelectReports._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbTimeSpanQuickSelectReports._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.cmbTimeSpanQuickSelectReports.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTimeSpanQuickSelectReports.Location = new System.Drawing.Point(283, 7);
            this.cmbTimeSpanQuickSelectReports.Margin = new System.Windows.Forms.Padding(50, 7, 3, 3);
            this.cmbTimeSpanQuickSelectReports.MinimumSize = new System.Drawing.Size(50, 40);
            this.cmbTimeSpanQuickSelectReports.Name = "cmbTimeSpanQuickSelectReports";
            this.cmbTimeSpanQuickSelectReports.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbTimeSpanQuickSelectReports.SelectedIndex = -1;
            this.cmbTimeSpanQuickSelectReports.SelectedItem = null;
            this.cmbTimeSpanQuickSelectReports.Size = new System.Drawing.Size(340, 40);
            this.cmbTimeSpanQuickSelectReports.TabIndex = 10;
            this.cmbTimeSpanQuickSelectReports.Text = "cmbTimeSpanQuickSelectReports";
            this.cmbTimeSpanQuickSelectReports.SelectedIndexChanged += new System.EventHandler(this.Event_cmbTimeSpanQuickSelectReports_SelectedIndexChanged);
            // 
            // lblReportProgress
            // 
            this.lblReportProgress._AutoAdjustFontSize = false;
            this.lblReportProgress._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblReportProgress._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblReportProgress._LineSkip_em = 0.1F;
            this.lblReportProgress._MinFontSize_points = 8F;
            this.lblReportProgress._PinTextLayout = false;
            this.lblReportProgress._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblReportProgress._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblReportProgress._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblReportProgress._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblReportProgress._UseEqualVerticalSpacing = false;
            this.lblReportProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReportProgress.Location = new System.Drawing.Point(67, 502);
            this.lblReportProgress.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblReportProgress.Name = "lblReportProgress";
            this.lblReportProgress.Size = new System.Drawing.Size(794, 42);
            this.lblReportProgress.TabIndex = 8;
            this.lblReportProgress.TabStop = false;
            this.lblReportProgress.Text = "lblReportProgress";
            this.lblReportProgress.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblReportProgress.Visible = false;
            // 
            // tlReportFilter
            // 
            this.tlReportFilter._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlReportFilter._ShowBorder = PopupDialogLib.ShowMode.Hide;
            this.tlReportFilter.AutoSize = true;
            this.tlReportFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlReportFilter.ColumnCount = 2;
            this.tlReportFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlReportFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlReportFilter.Controls.Add(this.lblCaptTimeStepReports, 0, 0);
            this.tlReportFilter.Controls.Add(this.cmbTimeStepReports, 1, 0);
            this.tlReportFilter.Controls.Add(this.lblCaptPPReports, 0, 2);
            this.tlReportFilter.Controls.Add(this.cmbPPReports, 1, 2);
            this.tlReportFilter.Location = new System.Drawing.Point(50, 69);
            this.tlReportFilter.Name = "tlReportFilter";
            this.tlReportFilter.RowCount = 3;
            this.tlReportFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlReportFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlReportFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlReportFilter.Size = new System.Drawing.Size(437, 107);
            this.tlReportFilter.TabIndex = 7;
            // 
            // lblCaptTimeStepReports
            // 
            this.lblCaptTimeStepReports._AutoAdjustFontSize = false;
            this.lblCaptTimeStepReports._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptTimeStepReports._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptTimeStepReports._LineSkip_em = 0.1F;
            this.lblCaptTimeStepReports._MinFontSize_points = 8F;
            this.lblCaptTimeStepReports._PinTextLayout = false;
            this.lblCaptTimeStepReports._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptTimeStepReports._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblCaptTimeStepReports._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptTimeStepReports._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptTimeStepReports._UseEqualVerticalSpacing = false;
            this.lblCaptTimeStepReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptTimeStepReports.AutoSize = true;
            this.lblCaptTimeStepReports.Location = new System.Drawing.Point(0, 13);
            this.lblCaptTimeStepReports.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblCaptTimeStepReports.Name = "lblCaptTimeStepReports";
            this.lblCaptTimeStepReports.Size = new System.Drawing.Size(190, 14);
            this.lblCaptTimeStepReports.TabIndex = 2;
            this.lblCaptTimeStepReports.TabStop = false;
            this.lblCaptTimeStepReports.Text = "lblCaptTimeStepReports";
            this.lblCaptTimeStepReports.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbTimeStepReports
            // 
            this.cmbTimeStepReports._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbTimeStepReports._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbTimeStepReports._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbTimeStepReports.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTimeStepReports.Location = new System.Drawing.Point(203, 3);
            this.cmbTimeStepReports.MinimumSize = new System.Drawing.Size(230, 40);
            this.cmbTimeStepReports.Name = "cmbTimeStepReports";
            this.cmbTimeStepReports.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbTimeStepReports.SelectedIndex = -1;
            this.cmbTimeStepReports.SelectedItem = null;
            this.cmbTimeStepReports.Size = new System.Drawing.Size(231, 40);
            this.cmbTimeStepReports.TabIndex = 0;
            this.cmbTimeStepReports.Text = "cmbTimeStepReports";
            // 
            // lblCaptPPReports
            // 
            this.lblCaptPPReports._AutoAdjustFontSize = false;
            this.lblCaptPPReports._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptPPReports._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptPPReports._LineSkip_em = 0.1F;
            this.lblCaptPPReports._MinFontSize_points = 8F;
            this.lblCaptPPReports._PinTextLayout = false;
            this.lblCaptPPReports._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptPPReports._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblCaptPPReports._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptPPReports._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptPPReports._UseEqualVerticalSpacing = false;
            this.lblCaptPPReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptPPReports.AutoSize = true;
            this.lblCaptPPReports.Location = new System.Drawing.Point(51, 74);
            this.lblCaptPPReports.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblCaptPPReports.Name = "lblCaptPPReports";
            this.lblCaptPPReports.Size = new System.Drawing.Size(139, 14);
            this.lblCaptPPReports.TabIndex = 3;
            this.lblCaptPPReports.TabStop = false;
            this.lblCaptPPReports.Text = "lblCaptPPReports";
            this.lblCaptPPReports.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbPPReports
            // 
            this.cmbPPReports._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbPPReports._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbPPReports._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbPPReports.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPPReports.Location = new System.Drawing.Point(203, 64);
            this.cmbPPReports.MinimumSize = new System.Drawing.Size(230, 40);
            this.cmbPPReports.Name = "cmbPPReports";
            this.cmbPPReports.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbPPReports.SelectedIndex = -1;
            this.cmbPPReports.SelectedItem = null;
            this.cmbPPReports.Size = new System.Drawing.Size(230, 40);
            this.cmbPPReports.TabIndex = 1;
            this.cmbPPReports.Text = "cmbPPReports";
            // 
            // btnViewReport
            // 
            this.btnViewReport._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnViewReport._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.btnViewReport._IsPressed = false;
            this.btnViewReport._ShowButton = PopupDialogLib.ShowMode.ShowEnabled;
            this.btnViewReport._UnpressedText = "btnViewReport";
            this.btnViewReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewReport.AutoSize = true;
            this.btnViewReport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnViewReport.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(307, 395);
            this.btnViewReport.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnViewReport.MinimumSize = new System.Drawing.Size(200, 47);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Padding = new System.Windows.Forms.Padding(14);
            this.btnViewReport.Size = new System.Drawing.Size(200, 47);
            this.btnViewReport.TabIndex = 6;
            this.btnViewReport.Click += new System.EventHandler(this.Event_btnViewReport_Click);
            // 
            // ucTimeSpanReports
            // 
            this.ucTimeSpanReports._DateToTimeSpacing = 20;
            this.ucTimeSpanReports._DefaultDialogOpeningPosition = PopupDialogLib.ucDateAndTime.DialogOpeningPosition.BelowControl;
            this.ucTimeSpanReports._EditedDateAndTimeFrom = new System.DateTime(2010, 10, 1, 15, 20, 13, 765);
            this.ucTimeSpanReports._EditedDateAndTimeTo = new System.DateTime(2010, 10, 1, 15, 20, 13, 765);
            this.ucTimeSpanReports._HGap = 20;
            this.ucTimeSpanReports._Layout = PopupDialogLib.ucTimeSpan.LayoutType.DateAndTimeStackedVeritically;
            this.ucTimeSpanReports._LongDateFormat = true;
            this.ucTimeSpanReports._MaximumDateAndTime = new System.DateTime(((long)(0)));
            this.ucTimeSpanReports._MinimumDateAndTime = new System.DateTime(((long)(0)));
            this.ucTimeSpanReports._ShowCaptions = true;
            this.ucTimeSpanReports._ShowDate = true;
            this.ucTimeSpanReports._ShowEditDialogTitle = false;
            this.ucTimeSpanReports._ShowSeconds = false;
            this.ucTimeSpanReports._ShowTime = true;
            this.ucTimeSpanReports._TimeMode = Misc.Enumerations.TimeMode.Hour24;
            this.ucTimeSpanReports._VGap = 20;
            this.ucTimeSpanReports.AutoSize = true;
            this.ucTimeSpanReports.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucTimeSpanReports.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ucTimeSpanReports.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTimeSpanReports.Location = new System.Drawing.Point(88, 205);
            this.ucTimeSpanReports.Margin = new System.Windows.Forms.Padding(0);
            this.ucTimeSpanReports.Name = "ucTimeSpanReports";
            this.ucTimeSpanReports.Size = new System.Drawing.Size(421, 80);
            this.ucTimeSpanReports.TabIndex = 5;
            // 
            // tabSearch
            // 
            this.tabSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tabSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.tabSearch.Controls.Add(this.tlSubselectTimeSpanSearch);
            this.tabSearch.Controls.Add(this.tlMPSearchFilter);
            this.tabSearch.Controls.Add(this.lblSearchProgress);
            this.tabSearch.Controls.Add(this.chkMPFilterSearch);
            this.tabSearch.Controls.Add(this.btnSearch);
            this.tabSearch.Controls.Add(this.ucTimeSpanSearch);
            this.tabSearch.Controls.Add(this.tlSearchFilter);
            this.tabSearch.InternalPageIndex = 1;
            this.tabSearch.Location = new System.Drawing.Point(0, 65);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.Padding = new System.Windows.Forms.Padding(3);
            this.tabSearch.Size = new System.Drawing.Size(1308, 571);
            this.tabSearch.TabIndex = 2;
            this.tabSearch.Text = "TabSearch";
            // 
            // tlSubselectTimeSpanSearch
            // 
            this.tlSubselectTimeSpanSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSubselectTimeSpanSearch._ShowBorder = PopupDialogLib.ShowMode.Hide;
            this.tlSubselectTimeSpanSearch.AutoSize = true;
            this.tlSubselectTimeSpanSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSubselectTimeSpanSearch.ColumnCount = 2;
            this.tlSubselectTimeSpanSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSubselectTimeSpanSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSubselectTimeSpanSearch.Controls.Add(this.chkWholeDaySearch, 0, 0);
            this.tlSubselectTimeSpanSearch.Controls.Add(this.cmbTimeSpanQuickSelectSearch, 1, 0);
            this.tlSubselectTimeSpanSearch.Location = new System.Drawing.Point(89, 389);
            this.tlSubselectTimeSpanSearch.Name = "tlSubselectTimeSpanSearch";
            this.tlSubselectTimeSpanSearch.RowCount = 1;
            this.tlSubselectTimeSpanSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSubselectTimeSpanSearch.Size = new System.Drawing.Size(615, 53);
            this.tlSubselectTimeSpanSearch.TabIndex = 18;
            // 
            // chkWholeDaySearch
            // 
            this.chkWholeDaySearch._AutoAdjustFontSize = false;
            this.chkWholeDaySearch._BoxToTextGap = 10;
            this.chkWholeDaySearch._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkWholeDaySearch._CheckboxSize = 41;
            this.chkWholeDaySearch._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.chkWholeDaySearch._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Checked;
            this.chkWholeDaySearch._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkWholeDaySearch._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkWholeDaySearch._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkWholeDaySearch._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkWholeDaySearch._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkWholeDaySearch._LineSkip_em = 0.1F;
            this.chkWholeDaySearch._MinFontSize_points = 8F;
            this.chkWholeDaySearch.AutoSize = true;
            this.chkWholeDaySearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkWholeDaySearch.Checked = false;
            this.chkWholeDaySearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkWholeDaySearch.Location = new System.Drawing.Point(3, 3);
            this.chkWholeDaySearch.Name = "chkWholeDaySearch";
            this.chkWholeDaySearch.Padding = new System.Windows.Forms.Padding(1);
            this.chkWholeDaySearch.Size = new System.Drawing.Size(222, 47);
            this.chkWholeDaySearch.TabIndex = 8;
            this.chkWholeDaySearch.Text = "chkWholeDaySearch";
            this.chkWholeDaySearch.CheckedChanged += new System.EventHandler(this.Event_chkWholeDaySearch_CheckedChanged);
            // 
            // cmbTimeSpanQuickSelectSearch
            // 
            this.cmbTimeSpanQuickSelectSearch._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbTimeSpanQuickSelectSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbTimeSpanQuickSelectSearch._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.cmbTimeSpanQuickSelectSearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTimeSpanQuickSelectSearch.Location = new System.Drawing.Point(278, 7);
            this.cmbTimeSpanQuickSelectSearch.Margin = new System.Windows.Forms.Padding(50, 7, 3, 3);
            this.cmbTimeSpanQuickSelectSearch.MinimumSize = new System.Drawing.Size(50, 40);
            this.cmbTimeSpanQuickSelectSearch.Name = "cmbTimeSpanQuickSelectSearch";
            this.cmbTimeSpanQuickSelectSearch.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbTimeSpanQuickSelectSearch.SelectedIndex = -1;
            this.cmbTimeSpanQuickSelectSearch.SelectedItem = null;
            this.cmbTimeSpanQuickSelectSearch.Size = new System.Drawing.Size(334, 40);
            this.cmbTimeSpanQuickSelectSearch.TabIndex = 17;
            this.cmbTimeSpanQuickSelectSearch.Text = "cmbTimeSpanQuickSelectSearch";
            this.cmbTimeSpanQuickSelectSearch.SelectedIndexChanged += new System.EventHandler(this.Event_cmbTimeSpanQuickSelectSearch_SelectedIndexChanged);
            // 
            // tlMPSearchFilter
            // 
            this.tlMPSearchFilter._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlMPSearchFilter._ShowBorder = PopupDialogLib.ShowMode.Show;
            this.tlMPSearchFilter.AutoSize = true;
            this.tlMPSearchFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMPSearchFilter.ColumnCount = 3;
            this.tlMPSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMPSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMPSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMPSearchFilter.Controls.Add(this.cmbFilterSearch0, 1, 0);
            this.tlMPSearchFilter.Controls.Add(this.lblCaptMPSearch0, 0, 0);
            this.tlMPSearchFilter.Controls.Add(this.lblMPFilterSearch0, 2, 0);
            this.tlMPSearchFilter.Location = new System.Drawing.Point(596, 89);
            this.tlMPSearchFilter.Margin = new System.Windows.Forms.Padding(52, 3, 3, 3);
            this.tlMPSearchFilter.Name = "tlMPSearchFilter";
            this.tlMPSearchFilter.RowCount = 1;
            this.tlMPSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMPSearchFilter.Size = new System.Drawing.Size(655, 58);
            this.tlMPSearchFilter.TabIndex = 15;
            // 
            // cmbFilterSearch0
            // 
            this.cmbFilterSearch0._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbFilterSearch0._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbFilterSearch0._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbFilterSearch0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFilterSearch0.Location = new System.Drawing.Point(178, 3);
            this.cmbFilterSearch0.MinimumSize = new System.Drawing.Size(100, 40);
            this.cmbFilterSearch0.Name = "cmbFilterSearch0";
            this.cmbFilterSearch0.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbFilterSearch0.SelectedIndex = -1;
            this.cmbFilterSearch0.SelectedItem = null;
            this.cmbFilterSearch0.Size = new System.Drawing.Size(196, 40);
            this.cmbFilterSearch0.TabIndex = 17;
            this.cmbFilterSearch0.Text = "cmbFilterSearch0";
            this.cmbFilterSearch0.Visible = false;
            // 
            // lblCaptMPSearch0
            // 
            this.lblCaptMPSearch0._AutoAdjustFontSize = false;
            this.lblCaptMPSearch0._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptMPSearch0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptMPSearch0._LineSkip_em = 0.1F;
            this.lblCaptMPSearch0._MinFontSize_points = 8F;
            this.lblCaptMPSearch0._PinTextLayout = false;
            this.lblCaptMPSearch0._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptMPSearch0._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblCaptMPSearch0._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptMPSearch0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptMPSearch0._UseEqualVerticalSpacing = false;
            this.lblCaptMPSearch0.AutoSize = true;
            this.lblCaptMPSearch0.Location = new System.Drawing.Point(20, 13);
            this.lblCaptMPSearch0.Margin = new System.Windows.Forms.Padding(20, 13, 10, 2);
            this.lblCaptMPSearch0.Name = "lblCaptMPSearch0";
            this.lblCaptMPSearch0.Size = new System.Drawing.Size(145, 14);
            this.lblCaptMPSearch0.TabIndex = 16;
            this.lblCaptMPSearch0.TabStop = false;
            this.lblCaptMPSearch0.Text = "lblCaptMPSearch0";
            this.lblCaptMPSearch0.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCaptMPSearch0.Visible = false;
            // 
            // lblMPFilterSearch0
            // 
            this.lblMPFilterSearch0._AutoAdjustFontSize = true;
            this.lblMPFilterSearch0._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblMPFilterSearch0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblMPFilterSearch0._LineSkip_em = 0.1F;
            this.lblMPFilterSearch0._MinFontSize_points = 8F;
            this.lblMPFilterSearch0._PinTextLayout = false;
            this.lblMPFilterSearch0._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblMPFilterSearch0._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblMPFilterSearch0._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblMPFilterSearch0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMPFilterSearch0._UseEqualVerticalSpacing = false;
            this.lblMPFilterSearch0.Location = new System.Drawing.Point(397, 13);
            this.lblMPFilterSearch0.Margin = new System.Windows.Forms.Padding(20, 13, 0, 2);
            this.lblMPFilterSearch0.Name = "lblMPFilterSearch0";
            this.lblMPFilterSearch0.Size = new System.Drawing.Size(258, 43);
            this.lblMPFilterSearch0.TabIndex = 13;
            this.lblMPFilterSearch0.TabStop = false;
            this.lblMPFilterSearch0.Text = "lblMPFilterSearch0";
            this.lblMPFilterSearch0.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblMPFilterSearch0.Visible = false;
            // 
            // lblSearchProgress
            // 
            this.lblSearchProgress._AutoAdjustFontSize = false;
            this.lblSearchProgress._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSearchProgress._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSearchProgress._LineSkip_em = 0.1F;
            this.lblSearchProgress._MinFontSize_points = 8F;
            this.lblSearchProgress._PinTextLayout = false;
            this.lblSearchProgress._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblSearchProgress._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblSearchProgress._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblSearchProgress._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSearchProgress._UseEqualVerticalSpacing = false;
            this.lblSearchProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSearchProgress.Location = new System.Drawing.Point(64, 532);
            this.lblSearchProgress.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblSearchProgress.Name = "lblSearchProgress";
            this.lblSearchProgress.Size = new System.Drawing.Size(794, 29);
            this.lblSearchProgress.TabIndex = 9;
            this.lblSearchProgress.TabStop = false;
            this.lblSearchProgress.Text = "lblSearchProgress";
            this.lblSearchProgress.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblSearchProgress.Visible = false;
            // 
            // chkMPFilterSearch
            // 
            this.chkMPFilterSearch._AutoAdjustFontSize = false;
            this.chkMPFilterSearch._BoxToTextGap = 10;
            this.chkMPFilterSearch._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkMPFilterSearch._CheckboxSize = 41;
            this.chkMPFilterSearch._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.chkMPFilterSearch._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Checked;
            this.chkMPFilterSearch._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkMPFilterSearch._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.chkMPFilterSearch._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            this.chkMPFilterSearch._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.chkMPFilterSearch._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            this.chkMPFilterSearch._LineSkip_em = 0.1F;
            this.chkMPFilterSearch._MinFontSize_points = 8F;
            this.chkMPFilterSearch.AutoSize = true;
            this.chkMPFilterSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkMPFilterSearch.Checked = false;
            this.chkMPFilterSearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMPFilterSearch.Location = new System.Drawing.Point(580, 28);
            this.chkMPFilterSearch.Margin = new System.Windows.Forms.Padding(37, 3, 3, 3);
            this.chkMPFilterSearch.Name = "chkMPFilterSearch";
            this.chkMPFilterSearch.Padding = new System.Windows.Forms.Padding(1);
            this.chkMPFilterSearch.Size = new System.Drawing.Size(208, 47);
            this.chkMPFilterSearch.TabIndex = 16;
            this.chkMPFilterSearch.Text = "chkMPFilterSearch";
            this.chkMPFilterSearch.CheckedChanged += new System.EventHandler(this.Event_chkMPFilterSearch_CheckedChanged);
            // 
            // btnSearch
            // 
            this.btnSearch._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnSearch._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.btnSearch._IsPressed = false;
            this.btnSearch._ShowButton = PopupDialogLib.ShowMode.ShowEnabled;
            this.btnSearch._UnpressedText = "btnSearch";
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.AutoSize = true;
            this.btnSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSearch.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(328, 480);
            this.btnSearch.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnSearch.MinimumSize = new System.Drawing.Size(200, 47);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Padding = new System.Windows.Forms.Padding(14);
            this.btnSearch.Size = new System.Drawing.Size(200, 47);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Click += new System.EventHandler(this.Event_btnSearch_Click);
            // 
            // ucTimeSpanSearch
            // 
            this.ucTimeSpanSearch._DateToTimeSpacing = 20;
            this.ucTimeSpanSearch._DefaultDialogOpeningPosition = PopupDialogLib.ucDateAndTime.DialogOpeningPosition.BelowControl;
            this.ucTimeSpanSearch._EditedDateAndTimeFrom = new System.DateTime(2010, 10, 1, 15, 20, 13, 765);
            this.ucTimeSpanSearch._EditedDateAndTimeTo = new System.DateTime(2010, 10, 1, 15, 20, 13, 765);
            this.ucTimeSpanSearch._HGap = 20;
            this.ucTimeSpanSearch._Layout = PopupDialogLib.ucTimeSpan.LayoutType.DateAndTimeStackedVeritically;
            this.ucTimeSpanSearch._LongDateFormat = true;
            this.ucTimeSpanSearch._MaximumDateAndTime = new System.DateTime(((long)(0)));
            this.ucTimeSpanSearch._MinimumDateAndTime = new System.DateTime(((long)(0)));
            this.ucTimeSpanSearch._ShowCaptions = true;
            this.ucTimeSpanSearch._ShowDate = true;
            this.ucTimeSpanSearch._ShowEditDialogTitle = false;
            this.ucTimeSpanSearch._ShowSeconds = true;
            this.ucTimeSpanSearch._ShowTime = true;
            this.ucTimeSpanSearch._TimeMode = Misc.Enumerations.TimeMode.Hour24;
            this.ucTimeSpanSearch._VGap = 20;
            this.ucTimeSpanSearch.AutoSize = true;
            this.ucTimeSpanSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucTimeSpanSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ucTimeSpanSearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTimeSpanSearch.Location = new System.Drawing.Point(82, 304);
            this.ucTimeSpanSearch.Margin = new System.Windows.Forms.Padding(0);
            this.ucTimeSpanSearch.Name = "ucTimeSpanSearch";
            this.ucTimeSpanSearch.Size = new System.Drawing.Size(446, 80);
            this.ucTimeSpanSearch.TabIndex = 6;
            // 
            // tlSearchFilter
            // 
            this.tlSearchFilter._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSearchFilter._ShowBorder = PopupDialogLib.ShowMode.Hide;
            this.tlSearchFilter.AutoSize = true;
            this.tlSearchFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSearchFilter.ColumnCount = 2;
            this.tlSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSearchFilter.Controls.Add(this.lblCaptInspectionTypeSearch, 0, 6);
            this.tlSearchFilter.Controls.Add(this.cmbInspectionSearch, 1, 4);
            this.tlSearchFilter.Controls.Add(this.lblCaptInspectionSearch, 0, 4);
            this.tlSearchFilter.Controls.Add(this.cmbSensorSearch, 1, 2);
            this.tlSearchFilter.Controls.Add(this.lblCaptSensorSearch, 0, 2);
            this.tlSearchFilter.Controls.Add(this.cmbPPSearch, 1, 0);
            this.tlSearchFilter.Controls.Add(this.lblCaptPPSearch, 0, 0);
            this.tlSearchFilter.Controls.Add(this.cmbInspectionTypeSearch, 1, 6);
            this.tlSearchFilter.Location = new System.Drawing.Point(20, 28);
            this.tlSearchFilter.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tlSearchFilter.Name = "tlSearchFilter";
            this.tlSearchFilter.RowCount = 7;
            this.tlSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSearchFilter.Size = new System.Drawing.Size(518, 229);
            this.tlSearchFilter.TabIndex = 0;
            // 
            // lblCaptInspectionTypeSearch
            // 
            this.lblCaptInspectionTypeSearch._AutoAdjustFontSize = false;
            this.lblCaptInspectionTypeSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptInspectionTypeSearch._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptInspectionTypeSearch._LineSkip_em = 0.1F;
            this.lblCaptInspectionTypeSearch._MinFontSize_points = 8F;
            this.lblCaptInspectionTypeSearch._PinTextLayout = false;
            this.lblCaptInspectionTypeSearch._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptInspectionTypeSearch._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblCaptInspectionTypeSearch._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptInspectionTypeSearch._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptInspectionTypeSearch._UseEqualVerticalSpacing = false;
            this.lblCaptInspectionTypeSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptInspectionTypeSearch.AutoSize = true;
            this.lblCaptInspectionTypeSearch.Location = new System.Drawing.Point(0, 196);
            this.lblCaptInspectionTypeSearch.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblCaptInspectionTypeSearch.Name = "lblCaptInspectionTypeSearch";
            this.lblCaptInspectionTypeSearch.Size = new System.Drawing.Size(228, 14);
            this.lblCaptInspectionTypeSearch.TabIndex = 10;
            this.lblCaptInspectionTypeSearch.TabStop = false;
            this.lblCaptInspectionTypeSearch.Text = "lblCaptInspectionTypeSearch";
            this.lblCaptInspectionTypeSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbInspectionSearch
            // 
            this.cmbInspectionSearch._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbInspectionSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbInspectionSearch._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbInspectionSearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInspectionSearch.Location = new System.Drawing.Point(241, 125);
            this.cmbInspectionSearch.MinimumSize = new System.Drawing.Size(274, 40);
            this.cmbInspectionSearch.Name = "cmbInspectionSearch";
            this.cmbInspectionSearch.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbInspectionSearch.SelectedIndex = -1;
            this.cmbInspectionSearch.SelectedItem = null;
            this.cmbInspectionSearch.Size = new System.Drawing.Size(274, 40);
            this.cmbInspectionSearch.TabIndex = 8;
            this.cmbInspectionSearch.Text = "cmbInspectionSearch";
            // 
            // lblCaptInspectionSearch
            // 
            this.lblCaptInspectionSearch._AutoAdjustFontSize = false;
            this.lblCaptInspectionSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptInspectionSearch._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptInspectionSearch._LineSkip_em = 0.1F;
            this.lblCaptInspectionSearch._MinFontSize_points = 8F;
            this.lblCaptInspectionSearch._PinTextLayout = false;
            this.lblCaptInspectionSearch._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptInspectionSearch._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblCaptInspectionSearch._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptInspectionSearch._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptInspectionSearch._UseEqualVerticalSpacing = false;
            this.lblCaptInspectionSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptInspectionSearch.AutoSize = true;
            this.lblCaptInspectionSearch.Location = new System.Drawing.Point(38, 135);
            this.lblCaptInspectionSearch.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblCaptInspectionSearch.Name = "lblCaptInspectionSearch";
            this.lblCaptInspectionSearch.Size = new System.Drawing.Size(190, 14);
            this.lblCaptInspectionSearch.TabIndex = 7;
            this.lblCaptInspectionSearch.TabStop = false;
            this.lblCaptInspectionSearch.Text = "lblCaptInspectionSearch";
            this.lblCaptInspectionSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbSensorSearch
            // 
            this.cmbSensorSearch._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbSensorSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbSensorSearch._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbSensorSearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSensorSearch.Location = new System.Drawing.Point(241, 64);
            this.cmbSensorSearch.MinimumSize = new System.Drawing.Size(274, 40);
            this.cmbSensorSearch.Name = "cmbSensorSearch";
            this.cmbSensorSearch.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSensorSearch.SelectedIndex = -1;
            this.cmbSensorSearch.SelectedItem = null;
            this.cmbSensorSearch.Size = new System.Drawing.Size(274, 40);
            this.cmbSensorSearch.TabIndex = 6;
            this.cmbSensorSearch.Text = "cmbSensorSearch";
            // 
            // lblCaptSensorSearch
            // 
            this.lblCaptSensorSearch._AutoAdjustFontSize = false;
            this.lblCaptSensorSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptSensorSearch._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptSensorSearch._LineSkip_em = 0.1F;
            this.lblCaptSensorSearch._MinFontSize_points = 8F;
            this.lblCaptSensorSearch._PinTextLayout = false;
            this.lblCaptSensorSearch._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptSensorSearch._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblCaptSensorSearch._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptSensorSearch._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptSensorSearch._UseEqualVerticalSpacing = false;
            this.lblCaptSensorSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptSensorSearch.AutoSize = true;
            this.lblCaptSensorSearch.Location = new System.Drawing.Point(62, 74);
            this.lblCaptSensorSearch.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblCaptSensorSearch.Name = "lblCaptSensorSearch";
            this.lblCaptSensorSearch.Size = new System.Drawing.Size(166, 14);
            this.lblCaptSensorSearch.TabIndex = 5;
            this.lblCaptSensorSearch.TabStop = false;
            this.lblCaptSensorSearch.Text = "lblCaptSensorSearch";
            this.lblCaptSensorSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbPPSearch
            // 
            this.cmbPPSearch._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbPPSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbPPSearch._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbPPSearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPPSearch.Location = new System.Drawing.Point(241, 3);
            this.cmbPPSearch.MinimumSize = new System.Drawing.Size(274, 40);
            this.cmbPPSearch.Name = "cmbPPSearch";
            this.cmbPPSearch.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbPPSearch.SelectedIndex = -1;
            this.cmbPPSearch.SelectedItem = null;
            this.cmbPPSearch.Size = new System.Drawing.Size(274, 40);
            this.cmbPPSearch.TabIndex = 2;
            this.cmbPPSearch.Text = "cmbPPSearch";
            // 
            // lblCaptPPSearch
            // 
            this.lblCaptPPSearch._AutoAdjustFontSize = false;
            this.lblCaptPPSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblCaptPPSearch._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCaptPPSearch._LineSkip_em = 0.1F;
            this.lblCaptPPSearch._MinFontSize_points = 8F;
            this.lblCaptPPSearch._PinTextLayout = false;
            this.lblCaptPPSearch._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptPPSearch._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblCaptPPSearch._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblCaptPPSearch._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblCaptPPSearch._UseEqualVerticalSpacing = false;
            this.lblCaptPPSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptPPSearch.AutoSize = true;
            this.lblCaptPPSearch.Location = new System.Drawing.Point(94, 13);
            this.lblCaptPPSearch.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblCaptPPSearch.Name = "lblCaptPPSearch";
            this.lblCaptPPSearch.Size = new System.Drawing.Size(134, 14);
            this.lblCaptPPSearch.TabIndex = 4;
            this.lblCaptPPSearch.TabStop = false;
            this.lblCaptPPSearch.Text = "lblCaptPPSearch";
            this.lblCaptPPSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbInspectionTypeSearch
            // 
            this.cmbInspectionTypeSearch._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShowAll;
            this.cmbInspectionTypeSearch._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbInspectionTypeSearch._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbInspectionTypeSearch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInspectionTypeSearch.Location = new System.Drawing.Point(241, 186);
            this.cmbInspectionTypeSearch.MinimumSize = new System.Drawing.Size(274, 40);
            this.cmbInspectionTypeSearch.Name = "cmbInspectionTypeSearch";
            this.cmbInspectionTypeSearch.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbInspectionTypeSearch.SelectedIndex = -1;
            this.cmbInspectionTypeSearch.SelectedItem = null;
            this.cmbInspectionTypeSearch.Size = new System.Drawing.Size(274, 40);
            this.cmbInspectionTypeSearch.TabIndex = 9;
            this.cmbInspectionTypeSearch.Text = "cmbInspectionTypeSearch";
            // 
            // tabSearchResults
            // 
            this.tabSearchResults._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tabSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSearchResults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.tabSearchResults.Controls.Add(this.scaleBarDataZoom);
            this.tabSearchResults.Controls.Add(this.sbhorizontal_dgv);
            this.tabSearchResults.Controls.Add(this.sbverticaL_dgv);
            this.tabSearchResults.Controls.Add(this.lblNoData);
            this.tabSearchResults.Controls.Add(this.dgv);
            this.tabSearchResults.InternalPageIndex = 2;
            this.tabSearchResults.Location = new System.Drawing.Point(0, 65);
            this.tabSearchResults.Name = "tabSearchResults";
            this.tabSearchResults.Size = new System.Drawing.Size(1308, 571);
            this.tabSearchResults.TabIndex = 4;
            this.tabSearchResults.Text = "TabSearchResults";
            // 
            // scaleBarDataZoom
            // 
            this.scaleBarDataZoom._ScaledScrollbar = this.sbverticaL_dgv;
            this.scaleBarDataZoom._ShowBottomButton = false;
            this.scaleBarDataZoom._ShowTopButton = false;
            this.scaleBarDataZoom._StyleTemplate.AutoSize = true;
            this.scaleBarDataZoom._StyleTemplate.BackColor = System.Drawing.Color.DodgerBlue;
            this.scaleBarDataZoom._StyleTemplate.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scaleBarDataZoom._StyleTemplate.ForeColor = System.Drawing.Color.White;
            this.scaleBarDataZoom._StyleTemplate.Location = new System.Drawing.Point(0, 0);
            this.scaleBarDataZoom._StyleTemplate.Name = "";
            this.scaleBarDataZoom._StyleTemplate.Size = new System.Drawing.Size(100, 23);
            this.scaleBarDataZoom._StyleTemplate.TabIndex = 0;
            this.scaleBarDataZoom.FullScaleMax = 100;
            this.scaleBarDataZoom.FullScaleMin = 0;
            this.scaleBarDataZoom.Location = new System.Drawing.Point(1242, 18);
            this.scaleBarDataZoom.Margin = new System.Windows.Forms.Padding(3, 18, 19, 15);
            this.scaleBarDataZoom.Name = "scaleBarDataZoom";
            this.scaleBarDataZoom.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.scaleBarDataZoom.Size = new System.Drawing.Size(47, 539);
            this.scaleBarDataZoom.TabIndex = 13;
            this.scaleBarDataZoom.RequestRangeLabelText += new System.EventHandler<PopupDialogLib.PTransScrollbarBase.RequestRangeLabelTextEventArgs>(this.Event_scaleBarDataZoom_RequestRangeLabelText);
            // 
            // sbverticaL_dgv
            // 
            this.sbverticaL_dgv._PreviewEnabled = true;
            this.sbverticaL_dgv._PreviewStyleTemplate.AutoSize = true;
            this.sbverticaL_dgv._PreviewStyleTemplate.BackColor = System.Drawing.Color.DodgerBlue;
            this.sbverticaL_dgv._PreviewStyleTemplate.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbverticaL_dgv._PreviewStyleTemplate.ForeColor = System.Drawing.Color.White;
            this.sbverticaL_dgv._PreviewStyleTemplate.Location = new System.Drawing.Point(0, 0);
            this.sbverticaL_dgv._PreviewStyleTemplate.Name = "";
            this.sbverticaL_dgv._PreviewStyleTemplate.Size = new System.Drawing.Size(100, 23);
            this.sbverticaL_dgv._PreviewStyleTemplate.TabIndex = 0;
            this.sbverticaL_dgv.Location = new System.Drawing.Point(1173, 17);
            this.sbverticaL_dgv.Margin = new System.Windows.Forms.Padding(10, 18, 19, 10);
            this.sbverticaL_dgv.Name = "sbverticaL_dgv";
            this.sbverticaL_dgv.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.sbverticaL_dgv.Size = new System.Drawing.Size(47, 541);
            this.sbverticaL_dgv.TabIndex = 11;
            this.sbverticaL_dgv.ValueChanged += new System.EventHandler(this.Event_sbverticaL_dgv_ValueChanged);
            this.sbverticaL_dgv.RequestRangeLabelText += new System.EventHandler<PopupDialogLib.PTransScrollbarBase.RequestRangeLabelTextEventArgs>(this.Event_sbverticalDGV_RequestRangeLabelText);
            // 
            // sbhorizontal_dgv
            // 
            this.sbhorizontal_dgv._PreviewStyleTemplate.Location = new System.Drawing.Point(0, 0);
            this.sbhorizontal_dgv._PreviewStyleTemplate.Name = "";
            this.sbhorizontal_dgv._PreviewStyleTemplate.TabIndex = 0;
            this.sbhorizontal_dgv._ShowLeftButton = false;
            this.sbhorizontal_dgv._ShowRightButton = false;
            this.sbhorizontal_dgv.Location = new System.Drawing.Point(16, 508);
            this.sbhorizontal_dgv.Margin = new System.Windows.Forms.Padding(17, 0, 19, 15);
            this.sbhorizontal_dgv.Name = "sbhorizontal_dgv";
            this.sbhorizontal_dgv.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.sbhorizontal_dgv.Size = new System.Drawing.Size(1128, 50);
            this.sbhorizontal_dgv.TabIndex = 12;
            this.sbhorizontal_dgv.ValueChanged += new System.EventHandler(this.Event_sbhorizontal_dgv_ValueChanged);
            // 
            // lblNoData
            //             
            this.lblNoData._AutoAdjustFontSize = false;
            this.lblNoData._BackgroundMode = PopupDialogLib.BackgroundMode.Bitmap;
            this.lblNoData._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblNoData._LineSkip_em = 0.1F;
            this.lblNoData._MinFontSize_points = 8F;
            this.lblNoData._PinTextLayout = false;
            this.lblNoData._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblNoData._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblNoData._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblNoData._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblNoData._UseEqualVerticalSpacing = false;
            this.lblNoData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(249)))), ((int)(((byte)(240)))));
            this.lblNoData.Location = new System.Drawing.Point(404, 270);
            this.lblNoData.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblNoData.Name = "lblNoData";
            this.lblNoData.Size = new System.Drawing.Size(500, 31);
            this.lblNoData.TabIndex = 10;
            this.lblNoData.TabStop = false;
            this.lblNoData.Text = "lblNoData";
            this.lblNoData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoData.Visible = false;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(214)))), ((int)(((byte)(236)))));
            this.dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(249)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.ForestGreen;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(249)))), ((int)(((byte)(240)))));
            this.dgv.Location = new System.Drawing.Point(17, 17);
            this.dgv.Margin = new System.Windows.Forms.Padding(17, 17, 19, 15);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(249)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgv.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv.RowTemplate.Height = 30;
            this.dgv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.ShowCellErrors = false;
            this.dgv.ShowCellToolTips = false;
            this.dgv.ShowRowErrors = false;
            this.dgv.Size = new System.Drawing.Size(1127, 482);
            this.dgv.TabIndex = 0;
            this.dgv.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Event_dgv_CellPainting);
            this.dgv.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Event_dgv_DataError);
            this.dgv.SelectionChanged += new System.EventHandler(this.Event_dgv_SelectionChanged);
            // 
            // btnMPFilterSearch0
            // 
            this.btnMPFilterSearch0._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnMPFilterSearch0._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.btnMPFilterSearch0._IsPressed = false;
            this.btnMPFilterSearch0._ShowButton = PopupDialogLib.ShowMode.ShowEnabled;
            this.btnMPFilterSearch0._UnpressedText = "btnMPFilterSearch0";
            this.btnMPFilterSearch0.AutoSize = true;
            this.btnMPFilterSearch0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnMPFilterSearch0.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMPFilterSearch0.Location = new System.Drawing.Point(888, 744);
            this.btnMPFilterSearch0.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnMPFilterSearch0.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnMPFilterSearch0.Name = "btnMPFilterSearch0";
            this.btnMPFilterSearch0.Padding = new System.Windows.Forms.Padding(14);
            this.btnMPFilterSearch0.Size = new System.Drawing.Size(233, 47);
            this.btnMPFilterSearch0.TabIndex = 14;
            this.btnMPFilterSearch0.Visible = false;
            // 
            // lblExportProgress
            // 
            this.lblExportProgress._AutoAdjustFontSize = false;
            this.lblExportProgress._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblExportProgress._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblExportProgress._LineSkip_em = 0.1F;
            this.lblExportProgress._MinFontSize_points = 8F;
            this.lblExportProgress._PinTextLayout = false;
            this.lblExportProgress._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblExportProgress._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblExportProgress._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblExportProgress._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblExportProgress._UseEqualVerticalSpacing = false;
            this.lblExportProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExportProgress.Location = new System.Drawing.Point(34, 703);
            this.lblExportProgress.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblExportProgress.Name = "lblExportProgress";
            this.lblExportProgress.Size = new System.Drawing.Size(451, 31);
            this.lblExportProgress.TabIndex = 9;
            this.lblExportProgress.TabStop = false;
            this.lblExportProgress.Text = "lblExportProgress";
            this.lblExportProgress.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblExportProgress.Visible = false;
            // 
            // btnDetails
            // 
            this.btnDetails._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnDetails._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.btnDetails._IsPressed = false;
            this.btnDetails._ShowButton = PopupDialogLib.ShowMode.ShowEnabled;
            this.btnDetails._UnpressedText = "btnDetails";
            this.btnDetails.Enabled = false;
            this.btnDetails.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDetails.Location = new System.Drawing.Point(0, 0);
            this.btnDetails.Margin = new System.Windows.Forms.Padding(0);
            this.btnDetails.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnDetails.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Padding = new System.Windows.Forms.Padding(14);
            this.btnDetails.Size = new System.Drawing.Size(137, 47);
            this.btnDetails.TabIndex = 10;
            this.btnDetails.Click += new System.EventHandler(this.Event_btnDetails_Click);
            // 
            // lblSnapshotTime
            // 
            this.lblSnapshotTime._AutoAdjustFontSize = false;
            this.lblSnapshotTime._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSnapshotTime._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSnapshotTime._LineSkip_em = 0.1F;
            this.lblSnapshotTime._MinFontSize_points = 8F;
            this.lblSnapshotTime._PinTextLayout = false;
            this.lblSnapshotTime._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblSnapshotTime._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblSnapshotTime._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblSnapshotTime._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSnapshotTime._UseEqualVerticalSpacing = false;
            this.lblSnapshotTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSnapshotTime.AutoSize = true;
            this.lblSnapshotTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSnapshotTime.Location = new System.Drawing.Point(1144, 38);
            this.lblSnapshotTime.Name = "lblSnapshotTime";
            this.lblSnapshotTime.Size = new System.Drawing.Size(121, 14);
            this.lblSnapshotTime.TabIndex = 9;
            this.lblSnapshotTime.TabStop = false;
            this.lblSnapshotTime.Text = "lblSnapshotTime";
            this.lblSnapshotTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLane
            // 
            this.lblLane._AutoAdjustFontSize = false;
            this.lblLane._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblLane._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblLane._LineSkip_em = 0.1F;
            this.lblLane._MinFontSize_points = 8F;
            this.lblLane._PinTextLayout = false;
            this.lblLane._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblLane._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblLane._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblLane._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblLane._UseEqualVerticalSpacing = false;
            this.lblLane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLane.AutoSize = true;
            this.lblLane.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold);
            this.lblLane.Location = new System.Drawing.Point(43, 14);
            this.lblLane.MinimumSize = new System.Drawing.Size(0, 40);
            this.lblLane.Name = "lblLane";
            this.lblLane.Size = new System.Drawing.Size(109, 40);
            this.lblLane.TabIndex = 10;
            this.lblLane.TabStop = false;
            this.lblLane.Text = "lblLane";
            this.lblLane.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnExport
            // 
            this.btnExport._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnExport._CreateSuspended = Misc.GUI.SuspendedCreationMode.Create;
            this.btnExport._IsPressed = false;
            this.btnExport._ShowButton = PopupDialogLib.ShowMode.ShowEnabled;
            this.btnExport._UnpressedText = "btnExport";
            this.btnExport.Enabled = false;
            this.btnExport.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(167, 0);
            this.btnExport.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.btnExport.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnExport.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnExport.Name = "btnExport";
            this.btnExport.Padding = new System.Windows.Forms.Padding(14);
            this.btnExport.Size = new System.Drawing.Size(137, 47);
            this.btnExport.TabIndex = 11;
            this.btnExport.Click += new System.EventHandler(this.Event_btnExport_Click);
            // 
            // tlSearchResultsButtons
            // 
            this.tlSearchResultsButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSearchResultsButtons._ShowBorder = PopupDialogLib.ShowMode.Hide;
            this.tlSearchResultsButtons.AutoSize = true;
            this.tlSearchResultsButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSearchResultsButtons.ColumnCount = 2;
            this.tlSearchResultsButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSearchResultsButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSearchResultsButtons.Controls.Add(this.btnExport, 1, 0);
            this.tlSearchResultsButtons.Controls.Add(this.btnDetails, 0, 0);
            this.tlSearchResultsButtons.Location = new System.Drawing.Point(498, 703);
            this.tlSearchResultsButtons.Name = "tlSearchResultsButtons";
            this.tlSearchResultsButtons.RowCount = 1;
            this.tlSearchResultsButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSearchResultsButtons.Size = new System.Drawing.Size(304, 47);
            this.tlSearchResultsButtons.TabIndex = 12;
            this.tlSearchResultsButtons.Visible = false;
            // 
            // lblTiming
            // 
            this.lblTiming._AutoAdjustFontSize = false;
            this.lblTiming._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTiming._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTiming._LineSkip_em = 0.1F;
            this.lblTiming._MinFontSize_points = 8F;
            this.lblTiming._PinTextLayout = false;
            this.lblTiming._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTiming._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblTiming._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTiming._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTiming._UseEqualVerticalSpacing = false;
            this.lblTiming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTiming.AutoSize = true;
            this.lblTiming.Location = new System.Drawing.Point(34, 777);
            this.lblTiming.Margin = new System.Windows.Forms.Padding(0, 13, 10, 0);
            this.lblTiming.Name = "lblTiming";
            this.lblTiming.Size = new System.Drawing.Size(73, 14);
            this.lblTiming.TabIndex = 13;
            this.lblTiming.TabStop = false;
            this.lblTiming.Text = "lblTiming";
            this.lblTiming.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // FormDefectDBViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1426, 812);
            this.Controls.Add(this.lblTiming);
            this.Controls.Add(this.btnMPFilterSearch0);
            this.Controls.Add(this.tlSearchResultsButtons);
            this.Controls.Add(this.lblLane);
            this.Controls.Add(this.lblSnapshotTime);
            this.Controls.Add(this.lblExportProgress);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tabControl);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormDefectDBViewer";
            this.Text = "FormDefectDBViewer";
            
            
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.tabSearch.ResumeLayout(false);
            this.tabSearch.PerformLayout();
            this.tlSubselectTimeSpanSearch.ResumeLayout(false);
            this.tlSubselectTimeSpanSearch.PerformLayout();
            this.tlMPSearchFilter.ResumeLayout(false);
            this.tlMPSearchFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptMPSearch0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMPFilterSearch0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSearchProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.tlSearchFilter.ResumeLayout(false);
            this.tlSearchFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptInspectionTypeSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptInspectionSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptSensorSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPPSearch)).EndInit();
            this.tabReports.ResumeLayout(false);
            this.tabReports.PerformLayout();
            this.tlSubselectTimeSpanReports.ResumeLayout(false);
            this.tlSubselectTimeSpanReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportProgress)).EndInit();
            this.tlReportFilter.ResumeLayout(false);
            this.tlReportFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptTimeStepReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPPReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewReport)).EndInit();
            this.tabSearchResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scaleBarDataZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbverticaL_dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbhorizontal_dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNoData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMPFilterSearch0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExportProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSnapshotTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).EndInit();
            this.tlSearchResultsButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTiming)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

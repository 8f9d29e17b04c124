/*
 * A Windows Forms dialog, built on a chart preview designer, that edits a chart's layout: legend
 * orientation, the four grid axis margins, twelve quick layout presets, the edge anchoring of a
 * selected element and the callout of a selected Annotation. Each control's event handler writes
 * its value straight into designChart's chart and then invalidates it or recalculates its layout.
 * Selection changes arrive through Chart_ChartSelectionChanged, which enables or disables the
 * anchor and callout groups and loads them from selectedItem. The enabled state of grpCallout is
 * what keeps the callout handlers from casting a non-Annotation selection. The Load handler fills
 * the legend and margin controls from the chart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Designer
{
	public partial class ChartLayoutDesigner : ChartPreviewDesigner
	{
		protected System.Windows.Forms.GroupBox grpQuickLayout;
		protected System.Windows.Forms.ComboBox cmbQuickLayout;
		protected System.Windows.Forms.GroupBox grpLegend;
		protected System.Windows.Forms.CheckBox chkHorizontal;
		protected System.Windows.Forms.GroupBox grpAnchor;
		/// <summary>
		/// Disabled, placed between the four edge buttons and given no click handler, so it never
		/// affects the Anchor value.
		/// </summary>
		protected System.Windows.Forms.Button btnDummyAnchor;
		/// <summary>
		/// The four edge buttons share btnAnchor_Click, and their BackColor is the only record of
		/// the anchor state being edited.
		/// </summary>
		protected System.Windows.Forms.Button btnTop;
		protected System.Windows.Forms.Button btnLeft;
		protected System.Windows.Forms.Button btnRight;
		protected System.Windows.Forms.Button btnBottom;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.GroupBox grpCallout;
		protected System.Windows.Forms.CheckBox chkDisplay;
		protected System.Windows.Forms.Label lblCallout;
		protected System.Windows.Forms.GroupBox grpGridMargins;
        /// <summary>
        /// The four grid margin spinners, each limited to -999 to 999 by InitializeComponent.
        /// </summary>
        protected NumericUpDown spinLeft;
        protected NumericUpDown spinRight;
        protected NumericUpDown spinTop;
        protected Label lblCalloutWidth;
        protected NumericUpDown spinCalloutWidth;
        protected NumericUpDown spinBottom;

        /// <summary>
        /// Passes a null chart, and ChartLayoutDesigner_Load then returns before reading any chart
        /// values.
        /// </summary>
        public ChartLayoutDesigner() : this(null) { }

        /// <summary>
        /// InitializeComponent resizes and shows the base's pnlChart, btnOK and btnCancel, so it
        /// depends on the base constructor having run first, which C# ensures.
        /// </summary>
        public ChartLayoutDesigner(Chart c) : base(c)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Override of the base hook, returning a fixed section name for this designer.
        /// </summary>
        protected override String GetRegistrySectionName()
        {
            return "ChartLayout";
        }
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not when called with
			// disposing false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Paints the four edge buttons from the selected item's Anchor flags, so a later
		/// applyAnchorData writes back the same flags.
		/// </summary>
		protected virtual void loadAnchorData()
		{
			// With nothing selected, the buttons keep their current colours.
			if (selectedItem == null) return;
			// All four are reset first so that an edge left dark by an earlier selection does not
			// stay dark when the new item is not anchored there.
			btnTop.BackColor = System.Drawing.SystemColors.Control;
			btnLeft.BackColor = System.Drawing.SystemColors.Control;
			btnBottom.BackColor = System.Drawing.SystemColors.Control;
			btnRight.BackColor = System.Drawing.SystemColors.Control;
			// For example, Anchor Top|Left paints btnTop and btnLeft dark, while btnRight and
			// btnBottom stay Control.
			if ((selectedItem.Anchor & GSAnchorStyles.Top) == GSAnchorStyles.Top)
				btnTop.BackColor = System.Drawing.SystemColors.ControlDark;
			if ((selectedItem.Anchor & GSAnchorStyles.Left) == GSAnchorStyles.Left)
				btnLeft.BackColor = System.Drawing.SystemColors.ControlDark;
			if ((selectedItem.Anchor & GSAnchorStyles.Bottom) == GSAnchorStyles.Bottom)
				btnBottom.BackColor = System.Drawing.SystemColors.ControlDark;
			if ((selectedItem.Anchor & GSAnchorStyles.Right) == GSAnchorStyles.Right)
				btnRight.BackColor = System.Drawing.SystemColors.ControlDark;
		}
		
		/// <summary>
		/// Anchor state lives only in the buttons' BackColor: ControlDark means anchored to that
		/// edge and Control means not. The load, flip and apply methods must all use these same two
		/// colours, or the state will be read back wrong.
		/// </summary>
		protected virtual void applyAnchorData()
		{
			// Builds the whole Anchor from scratch instead of merging, so with no button dark the
			// item ends up as GSAnchorStyles.None.
			GSAnchorStyles anchor = GSAnchorStyles.None;
			if (btnTop.BackColor == System.Drawing.SystemColors.ControlDark)
				anchor |= GSAnchorStyles.Top;
			if (btnRight.BackColor == System.Drawing.SystemColors.ControlDark)
				anchor |= GSAnchorStyles.Right;
			if (btnBottom.BackColor == System.Drawing.SystemColors.ControlDark)
				anchor |= GSAnchorStyles.Bottom;
			if (btnLeft.BackColor == System.Drawing.SystemColors.ControlDark)
				anchor |= GSAnchorStyles.Left;
			// Unlike loadAnchorData, this does not check selectedItem for null. In this class it
			// is reached from btnAnchor_Click, whose buttons sit in grpAnchor, and that group is
			// enabled only once a Grid, Annotation, Legend or Title is selected.
			selectedItem.Anchor = anchor;
			designChart.Invalidate();
		}
        protected virtual void loadCalloutData()
		{
            // A direct cast, so a selection that is not an Annotation throws InvalidCastException.
            // The selection handler calls this only in its Annotation branch.
            Annotation annotation = (Annotation)selectedItem;
            chkDisplay.Checked = annotation.CalloutOn;
            // NumericUpDown throws ArgumentOutOfRangeException when a value falls outside Minimum
            // and Maximum, which is -999 to 999 for every spinner here.
            spinCalloutWidth.Value = annotation.CalloutAttachWidth;
		}
		
		/// <summary>
		/// Writes only CalloutOn. The width is written by the spinner handlers.
		/// </summary>
		protected virtual void applyCalloutData()
		{
            // The same direct cast as in loadCalloutData, so this must run only while an
            // Annotation is selected.
            Annotation annotation = (Annotation)selectedItem;
            annotation.CalloutOn = chkDisplay.Checked;
			designChart.Invalidate();
		}
		
		/// <summary>
		/// Toggles one edge between Control and ControlDark. The caller must then run
		/// applyAnchorData to push the change to the item.
		/// </summary>
		protected virtual void flipAnchorButton(System.Windows.Forms.Button flipee)
		{
			// Any colour other than ControlDark counts as unanchored and becomes ControlDark.
			if (flipee.BackColor == System.Drawing.SystemColors.ControlDark)
				 flipee.BackColor = System.Drawing.SystemColors.Control;			
			else flipee.BackColor = System.Drawing.SystemColors.ControlDark;
		}
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpQuickLayout = new System.Windows.Forms.GroupBox();
			this.cmbQuickLayout = new System.Windows.Forms.ComboBox();
			this.grpLegend = new System.Windows.Forms.GroupBox();
			this.chkHorizontal = new System.Windows.Forms.CheckBox();
			this.grpAnchor = new System.Windows.Forms.GroupBox();
			this.btnDummyAnchor = new System.Windows.Forms.Button();
			this.btnTop = new System.Windows.Forms.Button();
			this.btnLeft = new System.Windows.Forms.Button();
			this.btnRight = new System.Windows.Forms.Button();
			this.btnBottom = new System.Windows.Forms.Button();
			this.grpCallout = new System.Windows.Forms.GroupBox();
			this.lblCalloutWidth = new System.Windows.Forms.Label();
			this.spinCalloutWidth = new System.Windows.Forms.NumericUpDown();
			this.chkDisplay = new System.Windows.Forms.CheckBox();
			this.lblCallout = new System.Windows.Forms.Label();
			this.grpGridMargins = new System.Windows.Forms.GroupBox();
			this.spinLeft = new System.Windows.Forms.NumericUpDown();
			this.spinRight = new System.Windows.Forms.NumericUpDown();
			this.spinTop = new System.Windows.Forms.NumericUpDown();
			this.spinBottom = new System.Windows.Forms.NumericUpDown();
			this.grpQuickLayout.SuspendLayout();
			this.grpLegend.SuspendLayout();
			this.grpAnchor.SuspendLayout();
			this.grpCallout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinCalloutWidth)).BeginInit();
			this.grpGridMargins.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBottom)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlChart
			// 
			this.pnlChart.Size = new System.Drawing.Size(560, 511);
			this.pnlChart.Visible = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Visible = true;
			// 
			// btnOK
			// 
			this.btnOK.Visible = true;
			// 
			// grpQuickLayout
			// 
			this.grpQuickLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpQuickLayout.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.cmbQuickLayout});
			this.grpQuickLayout.Location = new System.Drawing.Point(577, 296);
			this.grpQuickLayout.Name = "grpQuickLayout";
			this.grpQuickLayout.Size = new System.Drawing.Size(104, 48);
			this.grpQuickLayout.TabIndex = 8;
			this.grpQuickLayout.TabStop = false;
			this.grpQuickLayout.Text = "Quick Layout";
			// 
			// cmbQuickLayout
			// 
			this.cmbQuickLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQuickLayout.Items.AddRange(new object[] {
																"Layout 1",
																"Layout 2",
																"Layout 3",
																"Layout 4",
																"Layout 5",
																"Layout 6",
																"Layout 7",
																"Layout 8",
																"Layout 9",
																"Layout 10",
																"Layout 11",
																"Layout 12"});
			this.cmbQuickLayout.Location = new System.Drawing.Point(8, 18);
			this.cmbQuickLayout.Name = "cmbQuickLayout";
			this.cmbQuickLayout.Size = new System.Drawing.Size(88, 21);
			this.cmbQuickLayout.TabIndex = 0;
			this.cmbQuickLayout.SelectedIndexChanged += new System.EventHandler(this.cmbQuickLayout_SelectedIndexChanged);
			// 
			// grpLegend
			// 
			this.grpLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpLegend.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkHorizontal});
			this.grpLegend.Location = new System.Drawing.Point(577, 352);
			this.grpLegend.Name = "grpLegend";
			this.grpLegend.Size = new System.Drawing.Size(104, 48);
			this.grpLegend.TabIndex = 7;
			this.grpLegend.TabStop = false;
			this.grpLegend.Text = "Legend";
			// 
			// chkHorizontal
			// 
			this.chkHorizontal.Location = new System.Drawing.Point(8, 16);
			this.chkHorizontal.Name = "chkHorizontal";
			this.chkHorizontal.Size = new System.Drawing.Size(80, 24);
			this.chkHorizontal.TabIndex = 4;
			this.chkHorizontal.Text = "Horizontal";
			this.chkHorizontal.CheckedChanged += new System.EventHandler(this.chkHorizontal_CheckedChanged);
			// 
			// grpAnchor
			// 
			this.grpAnchor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpAnchor.BackColor = System.Drawing.SystemColors.Control;
			this.grpAnchor.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnDummyAnchor,
																					this.btnTop,
																					this.btnLeft,
																					this.btnRight,
																					this.btnBottom});
			this.grpAnchor.Enabled = false;
			this.grpAnchor.Location = new System.Drawing.Point(577, 408);
			this.grpAnchor.Name = "grpAnchor";
			this.grpAnchor.Size = new System.Drawing.Size(104, 112);
			this.grpAnchor.TabIndex = 9;
			this.grpAnchor.TabStop = false;
			this.grpAnchor.Text = "Anchor";
			// 
			// btnDummyAnchor
			// 
			this.btnDummyAnchor.BackColor = System.Drawing.SystemColors.Control;
			this.btnDummyAnchor.Enabled = false;
			this.btnDummyAnchor.Location = new System.Drawing.Point(40, 48);
			this.btnDummyAnchor.Name = "btnDummyAnchor";
			this.btnDummyAnchor.Size = new System.Drawing.Size(24, 24);
			this.btnDummyAnchor.TabIndex = 3;
			// 
			// btnTop
			// 
			this.btnTop.BackColor = System.Drawing.SystemColors.Control;
			this.btnTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnTop.Location = new System.Drawing.Point(47, 16);
			this.btnTop.Name = "btnTop";
			this.btnTop.Size = new System.Drawing.Size(10, 32);
			this.btnTop.TabIndex = 2;
			this.btnTop.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// btnLeft
			// 
			this.btnLeft.BackColor = System.Drawing.SystemColors.Control;
			this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLeft.Location = new System.Drawing.Point(8, 56);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(32, 10);
			this.btnLeft.TabIndex = 2;
			this.btnLeft.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// btnRight
			// 
			this.btnRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRight.Location = new System.Drawing.Point(64, 56);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(32, 10);
			this.btnRight.TabIndex = 2;
			this.btnRight.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// btnBottom
			// 
			this.btnBottom.BackColor = System.Drawing.SystemColors.Control;
			this.btnBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBottom.Location = new System.Drawing.Point(47, 72);
			this.btnBottom.Name = "btnBottom";
			this.btnBottom.Size = new System.Drawing.Size(10, 32);
			this.btnBottom.TabIndex = 2;
			this.btnBottom.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// grpCallout
			// 
			this.grpCallout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpCallout.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblCalloutWidth,
																					 this.spinCalloutWidth,
																					 this.chkDisplay});
			this.grpCallout.Enabled = false;
			this.grpCallout.Location = new System.Drawing.Point(576, 116);
			this.grpCallout.Name = "grpCallout";
			this.grpCallout.Size = new System.Drawing.Size(104, 68);
			this.grpCallout.TabIndex = 10;
			this.grpCallout.TabStop = false;
			this.grpCallout.Text = "Callout";
			// 
			// lblCalloutWidth
			// 
			this.lblCalloutWidth.Location = new System.Drawing.Point(8, 42);
			this.lblCalloutWidth.Name = "lblCalloutWidth";
			this.lblCalloutWidth.Size = new System.Drawing.Size(40, 16);
			this.lblCalloutWidth.TabIndex = 9;
			this.lblCalloutWidth.Text = "Width";
			// 
			// spinCalloutWidth
			// 
			this.spinCalloutWidth.Location = new System.Drawing.Point(56, 40);
			this.spinCalloutWidth.Maximum = new System.Decimal(new int[] {
																			 999,
																			 0,
																			 0,
																			 0});
			this.spinCalloutWidth.Minimum = new System.Decimal(new int[] {
																			 999,
																			 0,
																			 0,
																			 -2147483648});
			this.spinCalloutWidth.Name = "spinCalloutWidth";
			this.spinCalloutWidth.Size = new System.Drawing.Size(40, 20);
			this.spinCalloutWidth.TabIndex = 8;
			this.spinCalloutWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinCalloutWidth_KeyUp);
			this.spinCalloutWidth.ValueChanged += new System.EventHandler(this.spinCalloutWidth_ValueChanged);
			// 
			// chkDisplay
			// 
			this.chkDisplay.Location = new System.Drawing.Point(8, 16);
			this.chkDisplay.Name = "chkDisplay";
			this.chkDisplay.Size = new System.Drawing.Size(80, 24);
			this.chkDisplay.TabIndex = 5;
			this.chkDisplay.Text = "Display";
			this.chkDisplay.CheckedChanged += new System.EventHandler(this.chkDisplay_CheckedChanged);
			// 
			// lblCallout
			// 
			this.lblCallout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.lblCallout.Location = new System.Drawing.Point(576, 84);
			this.lblCallout.Name = "lblCallout";
			this.lblCallout.Size = new System.Drawing.Size(104, 30);
			this.lblCallout.TabIndex = 11;
			this.lblCallout.Text = "Right click to move Callout point.";
			this.lblCallout.Visible = false;
			// 
			// grpGridMargins
			// 
			this.grpGridMargins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpGridMargins.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.spinLeft,
																						 this.spinRight,
																						 this.spinTop,
																						 this.spinBottom});
			this.grpGridMargins.Location = new System.Drawing.Point(577, 192);
			this.grpGridMargins.Name = "grpGridMargins";
			this.grpGridMargins.Size = new System.Drawing.Size(104, 96);
			this.grpGridMargins.TabIndex = 12;
			this.grpGridMargins.TabStop = false;
			this.grpGridMargins.Text = "Grid Margins";
			// 
			// spinLeft
			// 
			this.spinLeft.Location = new System.Drawing.Point(8, 44);
			this.spinLeft.Maximum = new System.Decimal(new int[] {
																	 999,
																	 0,
																	 0,
																	 0});
			this.spinLeft.Minimum = new System.Decimal(new int[] {
																	 999,
																	 0,
																	 0,
																	 -2147483648});
			this.spinLeft.Name = "spinLeft";
			this.spinLeft.Size = new System.Drawing.Size(40, 20);
			this.spinLeft.TabIndex = 0;
			this.spinLeft.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinLeft_KeyUp);
			this.spinLeft.ValueChanged += new System.EventHandler(this.spinLeft_ValueChanged);
			// 
			// spinRight
			this.spinRight.Location = new System.Drawing.Point(56, 44);
			this.spinRight.Maximum = new System.Decimal(new int[] {
																	 999,
																	 0,
																	 0,
																	 0});
			this.spinRight.Minimum = new System.Decimal(new int[] {
																	 999,
																	 0,
																	 0,
																	 -2147483648});
			this.spinRight.Name = "spinRight";
			this.spinRight.Size = new System.Drawing.Size(40, 20);
			this.spinRight.TabIndex = 0;
			this.spinRight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinRight_KeyUp);
			this.spinRight.ValueChanged += new System.EventHandler(this.spinRight_ValueChanged);
			// 
			// spinTop
			// 
			this.spinTop.Location = new System.Drawing.Point(32, 20);
			this.spinTop.Maximum = new System.Decimal(new int[] {
																	999,
																	0,
																	0,
																	0});
			this.spinTop.Minimum = new System.Decimal(new int[] {
																	999,
																	0,
																	0,
																	-2147483648});
			this.spinTop.Name = "spinTop";
			this.spinTop.Size = new System.Drawing.Size(40, 20);
			this.spinTop.TabIndex = 0;
			this.spinTop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinTop_KeyUp);
			this.spinTop.ValueChanged += new System.EventHandler(this.spinTop_ValueChanged);
			// 
			// spinBottom
			// 
			this.spinBottom.Location = new System.Drawing.Point(32, 68);
			this.spinBottom.Maximum = new System.Decimal(new int[] {
																	   999,
																	   0,
																	   0,
																	   0});
			this.spinBottom.Minimum = new System.Decimal(new int[] {
																	   999,
																	   0,
																	   0,
																	   -2147483648});
			this.spinBottom.Name = "spinBottom";
			this.spinBottom.Size = new System.Drawing.Size(40, 20);
			this.spinBottom.TabIndex = 0;
			this.spinBottom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinBottom_KeyUp);
			this.spinBottom.ValueChanged += new System.EventHandler(this.spinBottom_ValueChanged);
			// 
			// ChartLayoutDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(687, 527);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.pnlChart,
																		  this.grpGridMargins,
																		  this.lblCallout,
																		  this.grpCallout,
																		  this.grpAnchor,
																		  this.grpQuickLayout,
																		  this.grpLegend});
			this.Name = "ChartLayoutDesigner";
			this.Text = "Chart Layout Designer";
			this.Load += new System.EventHandler(this.ChartLayoutDesigner_Load);
			this.grpQuickLayout.ResumeLayout(false);
			this.grpLegend.ResumeLayout(false);
			this.grpAnchor.ResumeLayout(false);
			this.grpCallout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinCalloutWidth)).EndInit();
			this.grpGridMargins.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBottom)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also runs when Load or a quick layout preset sets Checked from code, and then writes the
		/// chart's own value back to it.
		/// </summary>
		private void chkHorizontal_CheckedChanged(object sender, System.EventArgs e)
		{
			designChart.Chart.Legend.DisplayHorizontal = chkHorizontal.Checked;
			designChart.Invalidate();
		}

		private void cmbQuickLayout_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Matches on the item text, so renaming a combo entry without changing its case makes
			// that preset do nothing. There is no default case.
			switch(cmbQuickLayout.SelectedItem.ToString())
			{
				// Each case passes the designer's chart to the matching preset method. For
				// example, choosing "Layout 3" calls QL_3.
				case "Layout 1": QuickLayoutPresets.QL_1(designChart.Chart); break;
				case "Layout 2" : QuickLayoutPresets.QL_2(designChart.Chart); break;
				case "Layout 3" : QuickLayoutPresets.QL_3(designChart.Chart); break;
				case "Layout 4" : QuickLayoutPresets.QL_4(designChart.Chart); break;
				case "Layout 5" : QuickLayoutPresets.QL_5(designChart.Chart); break;
				case "Layout 6" : QuickLayoutPresets.QL_6(designChart.Chart); break;
				case "Layout 7" : QuickLayoutPresets.QL_7(designChart.Chart); break;
				case "Layout 8" : QuickLayoutPresets.QL_8(designChart.Chart); break;
				case "Layout 9" : QuickLayoutPresets.QL_9(designChart.Chart); break;
				case "Layout 10" : QuickLayoutPresets.QL_10(designChart.Chart); break;
				case "Layout 11" : QuickLayoutPresets.QL_11(designChart.Chart); break;
				case "Layout 12" : QuickLayoutPresets.QL_12(designChart.Chart); break;
			}
			// Reloads the legend flag and anchors because the preset may have changed them.
			// Setting Checked also runs chkHorizontal_CheckedChanged, which writes back the same
			// value.
			chkHorizontal.Checked = designChart.Chart.Legend.DisplayHorizontal;
			// If nothing is selected, loadAnchorData returns early and the buttons keep their
			// colours.
			loadAnchorData();
			designChart.Invalidate();
		}

		private void ChartLayoutDesigner_Load(object sender, System.EventArgs e)
		{
			// Returns before designChart.Chart is read when no chart is set, so every control
			// keeps its designer default.
			if (Chart == null) return;
			chkHorizontal.Checked = designChart.Chart.Legend.DisplayHorizontal;
			// Same range rule: a grid margin outside -999 to 999 throws here.
			spinBottom.Value = designChart.Chart.Grid.MarginAxisBottom;
			// Each assignment raises that spinner's ValueChanged when the margin differs from the
			// spinner's current value. The handler writes the same margin back and runs
			// RecalcLayout.
			spinLeft.Value = designChart.Chart.Grid.MarginAxisLeft;
			spinRight.Value = designChart.Chart.Grid.MarginAxisRight;
			spinTop.Value = designChart.Chart.Grid.MarginAxisTop;
		}

		protected override void Chart_ChartSelectionChanged(object sender, SolvoTro.IxsaVex.Charting.ChartSelectionChangedEventArgs e)
		{
			base.Chart_ChartSelectionChanged(sender, e);
			if (e.Selected)
			{
                // Exact type comparison, so subclasses of these types match no branch. A
                // deselection (e.Selected false) leaves every control as it was.
                if (sender.GetType() == typeof(Chart))
                {
                    // The chart as a whole takes no anchor, so all four edges are cleared and the
                    // group is locked.
                    btnTop.BackColor = System.Drawing.SystemColors.Control;
                    btnLeft.BackColor = System.Drawing.SystemColors.Control;
                    btnBottom.BackColor = System.Drawing.SystemColors.Control;
                    btnRight.BackColor = System.Drawing.SystemColors.Control;
                    grpAnchor.Enabled = false;
                    lblCallout.Hide();
                    grpCallout.Enabled = false;
                    // The handler is detached while unchecking because applyCalloutData casts
                    // selectedItem to Annotation, and the cast would fail for a chart selection.
                    chkDisplay.CheckedChanged -= new System.EventHandler(chkDisplay_CheckedChanged);
                    chkDisplay.Checked = false;
                    chkDisplay.CheckedChanged += new System.EventHandler(chkDisplay_CheckedChanged);
                    // This raises ValueChanged, but that handler returns early because grpCallout
                    // was disabled above. Keep the disable before this line.
                    spinCalloutWidth.Value = 0;
                }
                else if (sender.GetType() == typeof(Grid) || sender.GetType() == typeof(Annotation)
                    || sender.GetType() == typeof(Legend) || sender.GetType() == typeof(Title))
                {
                    // For example, selecting a Legend anchored Right|Bottom enables the group and
                    // paints btnRight and btnBottom dark, then hides the callout label and
                    // disables grpCallout.
                    grpAnchor.Enabled = true;
                    loadAnchorData();
                    if (sender.GetType() == typeof(Annotation))
                    {
                        // The label telling the user to right-click to move the callout point is
                        // shown only for an Annotation.
                        lblCallout.Show();
                        // Enabled before loadCalloutData so the spinner's ValueChanged passes its
                        // guard and writes the loaded width back unchanged.
                        grpCallout.Enabled = true;
                        loadCalloutData();
                    }
                    else
                    {
                        lblCallout.Hide();
                        grpCallout.Enabled = false;
                        // Same detach as above: selectedItem here is a Grid, Legend or Title, not
                        // an Annotation.
                        chkDisplay.CheckedChanged -= new System.EventHandler(chkDisplay_CheckedChanged);
                        chkDisplay.Checked = false;
                        chkDisplay.CheckedChanged += new System.EventHandler(chkDisplay_CheckedChanged);
                        // This runs after grpCallout is disabled, so spinCalloutWidth_ValueChanged
                        // returns without casting the selection.
                        spinCalloutWidth.Value = 0;
                    }
                }
			}
		}
		
	    /// <summary>
	    /// Shared by all four edge buttons; sender is the button that was clicked.
	    /// </summary>
	    protected void btnAnchor_Click(System.Object sender, System.EventArgs e)
		{
			// The cast assumes sender is a Button. This handler is wired only to the four edge
			// buttons.
			System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;			
			flipAnchorButton(button);
			// Flip first, then apply, because apply rebuilds the Anchor from all four colours. For
			// example, an item anchored Top|Left whose btnRight is clicked becomes Top|Right|Left.
			applyAnchorData();
		}
		
		protected void chkDisplay_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// applyCalloutData casts selectedItem to Annotation. The selection handler detaches
			// this handler each time it unchecks the box for another kind of item.
			applyCalloutData();
			designChart.Invalidate();
		}

		protected void spinTop_ValueChanged(System.Object sender, System.EventArgs e)
		{
			// The cast drops any fraction. With DecimalPlaces left at 0 the value is already
			// whole.
			designChart.Chart.Grid.MarginAxisTop = (int) spinTop.Value;
			// Margins trigger RecalcLayout, while the legend and anchor handlers only Invalidate.
			// For example, spinning Top from 10 to 11 stores 11 and recalculates the layout.
			designChart.Chart.RecalcLayout();
		}

		protected void spinLeft_ValueChanged(System.Object sender, System.EventArgs e)
		{
			// Same pattern as spinTop_ValueChanged, applied to the left margin.
			designChart.Chart.Grid.MarginAxisLeft = (int) spinLeft.Value;
			designChart.Chart.RecalcLayout();
		}

		protected void spinRight_ValueChanged(System.Object sender, System.EventArgs e)
		{
			designChart.Chart.Grid.MarginAxisRight = (int) spinRight.Value;
			designChart.Chart.RecalcLayout();
		}

		protected void spinBottom_ValueChanged(System.Object sender, System.EventArgs e)
		{
			designChart.Chart.Grid.MarginAxisBottom = (int) spinBottom.Value;
			designChart.Chart.RecalcLayout();
		}

		/// <summary>
		/// Applies typed digits as each key is released. Reading Value while the text is being
		/// edited commits that text, so the margin updates before focus leaves the spinner.
		/// </summary>
		protected void spinTop_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			designChart.Chart.Grid.MarginAxisTop = (int) spinTop.Value;
			designChart.Chart.RecalcLayout();
		}

		protected void spinLeft_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyUp counterpart of spinLeft_ValueChanged, so typed digits take effect before the
			// spinner commits them.
			designChart.Chart.Grid.MarginAxisLeft = (int) spinLeft.Value;
			designChart.Chart.RecalcLayout();
		}

		protected void spinRight_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyUp counterpart of spinRight_ValueChanged.
			designChart.Chart.Grid.MarginAxisRight = (int) spinRight.Value;
			designChart.Chart.RecalcLayout();
		}

		protected void spinBottom_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyUp counterpart of spinBottom_ValueChanged.
			designChart.Chart.Grid.MarginAxisBottom = (int) spinBottom.Value;
			designChart.Chart.RecalcLayout();
		}

        /// <summary>
        /// Writes the callout width to the selected Annotation. loadCalloutData also arrives here
        /// when the loaded width differs from the spinner's current value, and then writes that
        /// same width back.
        /// </summary>
        protected void spinCalloutWidth_ValueChanged(object sender, System.EventArgs e)
        {
            // Ignores changes while no Annotation is selected, including the reset to 0 on a
            // selection change.
            if (grpCallout.Enabled == false) return;
            ((Annotation)selectedItem).CalloutAttachWidth = (int) spinCalloutWidth.Value;
            // Uses RecalcLayout, like the margin spinners, instead of only invalidating the chart.
            designChart.Chart.RecalcLayout();
        }

        private void spinCalloutWidth_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The same guard as spinCalloutWidth_ValueChanged. In this class grpCallout is enabled
            // only in the Annotation branch of the selection handler, so the cast below sees an
            // Annotation.
            if (grpCallout.Enabled == false) return;
            ((Annotation)selectedItem).CalloutAttachWidth = (int) spinCalloutWidth.Value;
            designChart.Chart.RecalcLayout();
        }
	}
}

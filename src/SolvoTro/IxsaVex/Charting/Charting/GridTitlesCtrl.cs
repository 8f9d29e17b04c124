/*
 * Edits the four titles placed around a chart's grid (top, bottom, left and right). Each title has
 * a text box, four numeric boxes for width, height, X and Y, and buttons that open background and
 * text format dialogs. InitUserControl stores the chart and calls PopulateGridTitles, which caches
 * each title as an Annotation, copies its values into the controls, and enables or disables them
 * according to whether that title exists. Text edits go through the chart's title setters and then
 * reload every section, so enabling follows at once. Numeric edits write straight to the cached
 * Annotation's Size or Location, and are skipped while the updatingValue flag is set during
 * loading. The dialogs are handed the title's Background or TextFormat to edit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting.Charting
{
	/// <summary>
	/// It allows editing the chart's four titles which are part of the grid.
	/// This class determines their properties.
	/// </summary>
	internal class GridTitlesCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Outer group box holding every control of all four sections; it is the only child added
		/// to this user control itself.
		/// </summary>
		private System.Windows.Forms.GroupBox grpBoxGridTitles;
		private System.Windows.Forms.NumericUpDown numUpDnRightTitleYLoc;
		private System.Windows.Forms.NumericUpDown numUpDnRightTitleXLoc;
		private System.Windows.Forms.Button btnRightTitleTextFormat;
		private System.Windows.Forms.Button btnRightTitleBackground;
		private System.Windows.Forms.Label lblRightTitleWid;
		private System.Windows.Forms.NumericUpDown numUpDnRightTitleWid;
		private System.Windows.Forms.Label lblRightTitle;
		private System.Windows.Forms.TextBox txtRightTitle;
		private System.Windows.Forms.Label lblRightTitleYLoc;
		private System.Windows.Forms.Label lblRightTitleXLoc;
		private System.Windows.Forms.Label lblRightTitleHt;
		private System.Windows.Forms.NumericUpDown numUpDnRightTitleHt;
		private System.Windows.Forms.NumericUpDown numUpDnLeftTitleYLoc;
		private System.Windows.Forms.NumericUpDown numUpDnLeftTitleXLoc;
		private System.Windows.Forms.Button btnLeftTitleTextFormat;
		private System.Windows.Forms.Button btnLeftTitleBackground;
		private System.Windows.Forms.Label lblLeftTitleWid;
		private System.Windows.Forms.NumericUpDown numUpDnLeftTitleWid;
		private System.Windows.Forms.Label lblLeftTitle;
		private System.Windows.Forms.TextBox txtLeftTitle;
		private System.Windows.Forms.Label lblLeftTitleYLoc;
		private System.Windows.Forms.Label lblLeftTitleXLoc;
		private System.Windows.Forms.Label lblLeftTitleHt;
		private System.Windows.Forms.NumericUpDown numUpDnLeftTitleHt;
		private System.Windows.Forms.NumericUpDown numUpDnBotTitleYLoc;
		private System.Windows.Forms.NumericUpDown numUpDnBotTitleXLoc;
		private System.Windows.Forms.Button btnBotTitleTextFormat;
		private System.Windows.Forms.Button btnBotTitleBackground;
		private System.Windows.Forms.Label lblBotTitleWid;
		private System.Windows.Forms.NumericUpDown numUpDnBotTitleWid;
		private System.Windows.Forms.Label lblBotTitle;
		private System.Windows.Forms.TextBox txtBotTitle;
		private System.Windows.Forms.Label lblBotTitleYLoc;
		private System.Windows.Forms.Label lblBotTitleXLoc;
		private System.Windows.Forms.Label lblBotTitleHt;
		private System.Windows.Forms.NumericUpDown numUpDnBotTitleHt;
		private System.Windows.Forms.NumericUpDown numUpDnTopTitleYLoc;
		private System.Windows.Forms.NumericUpDown numUpDnTopTitleXLoc;
		private System.Windows.Forms.Button btnTopTitleTextFormat;
		private System.Windows.Forms.Button btnTopTitleBackground;
		private System.Windows.Forms.Label lblTopTitleWidth;
		private System.Windows.Forms.NumericUpDown numUpDnTopTitleWid;
		private System.Windows.Forms.Label lblTopTitle;
		private System.Windows.Forms.TextBox txtTopTitle;
		private System.Windows.Forms.Label lblTopTitleYLoc;
		private System.Windows.Forms.Label lblTopTitleXLoc;
		private System.Windows.Forms.Label lblTopTitleHt;
		private System.Windows.Forms.NumericUpDown numUpDnTopTitleHt;
		/// <summary>
		/// Thin group boxes, each 468 by 9 pixels and holding no controls, drawn at heights 81, 159
		/// and 234 as horizontal rules between the top, bottom, left and right sections.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;

		// Required designer variable.
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by InitUserControl. Every handler reads the chart through this field.
		/// </summary>
		internal Chart chart = null;
		/// <summary>
		/// Cached titles, one per side of the grid. Null means the chart has no title on that side.
		/// PopulateGridTitles reloads all four.
		/// </summary>
		internal Annotation topAnt = null;
		internal Annotation botAnt = null;
		internal Annotation leftAnt = null;
		internal Annotation rightAnt = null;
		/// <summary>
		/// True only while PopulateGridTitles is copying chart values into the controls.
		/// </summary>
		private bool updatingValue = false;
	
		public GridTitlesCtrl()
		{
			// Only builds and wires the controls. The chart field stays null until InitUserControl
			// runs, and every handler reads the chart through it.
			InitializeComponent();
		}

		/// <summary>
		/// Must be called before the page is used, since the handlers need the chart. Loads all
		/// four titles into the controls.
		/// </summary>
		public void InitUserControl(Chart c)
		{
			// Order matters here: PopulateGridTitles reads all four titles from this field
			// straight away.
			chart = c;
			PopulateGridTitles();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed. The chart and the cached titles are not
			// disposed, since this control did not create them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBoxGridTitles = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.numUpDnRightTitleYLoc = new System.Windows.Forms.NumericUpDown();
			this.numUpDnRightTitleXLoc = new System.Windows.Forms.NumericUpDown();
			this.btnRightTitleTextFormat = new System.Windows.Forms.Button();
			this.btnRightTitleBackground = new System.Windows.Forms.Button();
			this.lblRightTitleWid = new System.Windows.Forms.Label();
			this.numUpDnRightTitleWid = new System.Windows.Forms.NumericUpDown();
			this.lblRightTitle = new System.Windows.Forms.Label();
			this.txtRightTitle = new System.Windows.Forms.TextBox();
			this.lblRightTitleYLoc = new System.Windows.Forms.Label();
			this.lblRightTitleXLoc = new System.Windows.Forms.Label();
			this.lblRightTitleHt = new System.Windows.Forms.Label();
			this.numUpDnRightTitleHt = new System.Windows.Forms.NumericUpDown();
			this.numUpDnLeftTitleYLoc = new System.Windows.Forms.NumericUpDown();
			this.numUpDnLeftTitleXLoc = new System.Windows.Forms.NumericUpDown();
			this.btnLeftTitleTextFormat = new System.Windows.Forms.Button();
			this.btnLeftTitleBackground = new System.Windows.Forms.Button();
			this.lblLeftTitleWid = new System.Windows.Forms.Label();
			this.numUpDnLeftTitleWid = new System.Windows.Forms.NumericUpDown();
			this.lblLeftTitle = new System.Windows.Forms.Label();
			this.txtLeftTitle = new System.Windows.Forms.TextBox();
			this.lblLeftTitleYLoc = new System.Windows.Forms.Label();
			this.lblLeftTitleXLoc = new System.Windows.Forms.Label();
			this.lblLeftTitleHt = new System.Windows.Forms.Label();
			this.numUpDnLeftTitleHt = new System.Windows.Forms.NumericUpDown();
			this.numUpDnBotTitleYLoc = new System.Windows.Forms.NumericUpDown();
			this.numUpDnBotTitleXLoc = new System.Windows.Forms.NumericUpDown();
			this.btnBotTitleTextFormat = new System.Windows.Forms.Button();
			this.btnBotTitleBackground = new System.Windows.Forms.Button();
			this.lblBotTitleWid = new System.Windows.Forms.Label();
			this.numUpDnBotTitleWid = new System.Windows.Forms.NumericUpDown();
			this.lblBotTitle = new System.Windows.Forms.Label();
			this.txtBotTitle = new System.Windows.Forms.TextBox();
			this.lblBotTitleYLoc = new System.Windows.Forms.Label();
			this.lblBotTitleXLoc = new System.Windows.Forms.Label();
			this.lblBotTitleHt = new System.Windows.Forms.Label();
			this.numUpDnBotTitleHt = new System.Windows.Forms.NumericUpDown();
			this.numUpDnTopTitleYLoc = new System.Windows.Forms.NumericUpDown();
			this.numUpDnTopTitleXLoc = new System.Windows.Forms.NumericUpDown();
			this.btnTopTitleTextFormat = new System.Windows.Forms.Button();
			this.btnTopTitleBackground = new System.Windows.Forms.Button();
			this.lblTopTitleWidth = new System.Windows.Forms.Label();
			this.numUpDnTopTitleWid = new System.Windows.Forms.NumericUpDown();
			this.lblTopTitle = new System.Windows.Forms.Label();
			this.txtTopTitle = new System.Windows.Forms.TextBox();
			this.lblTopTitleYLoc = new System.Windows.Forms.Label();
			this.lblTopTitleXLoc = new System.Windows.Forms.Label();
			this.lblTopTitleHt = new System.Windows.Forms.Label();
			this.numUpDnTopTitleHt = new System.Windows.Forms.NumericUpDown();
			this.grpBoxGridTitles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleYLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleXLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleWid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleHt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleYLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleXLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleWid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleHt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleYLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleXLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleWid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleHt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleYLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleXLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleWid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleHt)).BeginInit();
			this.SuspendLayout();
			// 
			// grpBoxGridTitles
			// 
			this.grpBoxGridTitles.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.groupBox3,
																						   this.groupBox2,
																						   this.groupBox1,
																						   this.numUpDnRightTitleYLoc,
																						   this.numUpDnRightTitleXLoc,
																						   this.btnRightTitleTextFormat,
																						   this.btnRightTitleBackground,
																						   this.lblRightTitleWid,
																						   this.numUpDnRightTitleWid,
																						   this.lblRightTitle,
																						   this.txtRightTitle,
																						   this.lblRightTitleYLoc,
																						   this.lblRightTitleXLoc,
																						   this.lblRightTitleHt,
																						   this.numUpDnRightTitleHt,
																						   this.numUpDnLeftTitleYLoc,
																						   this.numUpDnLeftTitleXLoc,
																						   this.btnLeftTitleTextFormat,
																						   this.btnLeftTitleBackground,
																						   this.lblLeftTitleWid,
																						   this.numUpDnLeftTitleWid,
																						   this.lblLeftTitle,
																						   this.txtLeftTitle,
																						   this.lblLeftTitleYLoc,
																						   this.lblLeftTitleXLoc,
																						   this.lblLeftTitleHt,
																						   this.numUpDnLeftTitleHt,
																						   this.numUpDnBotTitleYLoc,
																						   this.numUpDnBotTitleXLoc,
																						   this.btnBotTitleTextFormat,
																						   this.btnBotTitleBackground,
																						   this.lblBotTitleWid,
																						   this.numUpDnBotTitleWid,
																						   this.lblBotTitle,
																						   this.txtBotTitle,
																						   this.lblBotTitleYLoc,
																						   this.lblBotTitleXLoc,
																						   this.lblBotTitleHt,
																						   this.numUpDnBotTitleHt,
																						   this.numUpDnTopTitleYLoc,
																						   this.numUpDnTopTitleXLoc,
																						   this.btnTopTitleTextFormat,
																						   this.btnTopTitleBackground,
																						   this.lblTopTitleWidth,
																						   this.numUpDnTopTitleWid,
																						   this.lblTopTitle,
																						   this.txtTopTitle,
																						   this.lblTopTitleYLoc,
																						   this.lblTopTitleXLoc,
																						   this.lblTopTitleHt,
																						   this.numUpDnTopTitleHt});
			this.grpBoxGridTitles.Location = new System.Drawing.Point(3, 3);
			this.grpBoxGridTitles.Name = "grpBoxGridTitles";
			this.grpBoxGridTitles.Size = new System.Drawing.Size(486, 316);
			this.grpBoxGridTitles.TabIndex = 1;
			this.grpBoxGridTitles.TabStop = false;
			this.grpBoxGridTitles.Text = "Grid Titles";
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(9, 234);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(468, 9);
			this.groupBox3.TabIndex = 44;
			this.groupBox3.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(9, 159);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(468, 9);
			this.groupBox2.TabIndex = 43;
			this.groupBox2.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(9, 81);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(468, 9);
			this.groupBox1.TabIndex = 42;
			this.groupBox1.TabStop = false;
			// 
			// numUpDnRightTitleYLoc
			// 
			this.numUpDnRightTitleYLoc.Location = new System.Drawing.Point(129, 292);
			this.numUpDnRightTitleYLoc.Maximum = new System.Decimal(new int[] {
																				  10000,
																				  0,
																				  0,
																				  0});
			this.numUpDnRightTitleYLoc.Minimum = new System.Decimal(new int[] {
																				  10000,
																				  0,
																				  0,
																				  -2147483648});
			this.numUpDnRightTitleYLoc.Name = "numUpDnRightTitleYLoc";
			this.numUpDnRightTitleYLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnRightTitleYLoc.TabIndex = 24;
			this.numUpDnRightTitleYLoc.ValueChanged += new System.EventHandler(this.numUpDnRightTitleYLoc_ValueChanged);
			this.numUpDnRightTitleYLoc.Leave += new System.EventHandler(this.numUpDnRightTitleYLoc_Leave);
			// 
			// numUpDnRightTitleXLoc
			// 
			this.numUpDnRightTitleXLoc.Location = new System.Drawing.Point(129, 268);
			this.numUpDnRightTitleXLoc.Maximum = new System.Decimal(new int[] {
																				  10000,
																				  0,
																				  0,
																				  0});
			this.numUpDnRightTitleXLoc.Minimum = new System.Decimal(new int[] {
																				  10000,
																				  0,
																				  0,
																				  -2147483648});
			this.numUpDnRightTitleXLoc.Name = "numUpDnRightTitleXLoc";
			this.numUpDnRightTitleXLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnRightTitleXLoc.TabIndex = 23;
			this.numUpDnRightTitleXLoc.ValueChanged += new System.EventHandler(this.numUpDnRightTitleXLoc_ValueChanged);
			this.numUpDnRightTitleXLoc.Leave += new System.EventHandler(this.numUpDnRightTitleXLoc_Leave);
			// 
			// btnRightTitleTextFormat
			// 
			this.btnRightTitleTextFormat.Location = new System.Drawing.Point(380, 279);
			this.btnRightTitleTextFormat.Name = "btnRightTitleTextFormat";
			this.btnRightTitleTextFormat.Size = new System.Drawing.Size(88, 23);
			this.btnRightTitleTextFormat.TabIndex = 28;
			this.btnRightTitleTextFormat.Text = "Text Format...";
			this.btnRightTitleTextFormat.Click += new System.EventHandler(this.btnRightTitleTextFormat_Click);
			// 
			// btnRightTitleBackground
			// 
			this.btnRightTitleBackground.Location = new System.Drawing.Point(380, 249);
			this.btnRightTitleBackground.Name = "btnRightTitleBackground";
			this.btnRightTitleBackground.Size = new System.Drawing.Size(88, 23);
			this.btnRightTitleBackground.TabIndex = 27;
			this.btnRightTitleBackground.Text = "Background...";
			this.btnRightTitleBackground.Click += new System.EventHandler(this.btnRightTitleBackground_Click);
			// 
			// lblRightTitleWid
			// 
			this.lblRightTitleWid.Location = new System.Drawing.Point(204, 272);
			this.lblRightTitleWid.Name = "lblRightTitleWid";
			this.lblRightTitleWid.Size = new System.Drawing.Size(44, 12);
			this.lblRightTitleWid.TabIndex = 37;
			this.lblRightTitleWid.Text = "Width:";
			// 
			// numUpDnRightTitleWid
			// 
			this.numUpDnRightTitleWid.Location = new System.Drawing.Point(248, 267);
			this.numUpDnRightTitleWid.Maximum = new System.Decimal(new int[] {
																				 10000,
																				 0,
																				 0,
																				 0});
			this.numUpDnRightTitleWid.Name = "numUpDnRightTitleWid";
			this.numUpDnRightTitleWid.Size = new System.Drawing.Size(64, 20);
			this.numUpDnRightTitleWid.TabIndex = 25;
			this.numUpDnRightTitleWid.ValueChanged += new System.EventHandler(this.numUpDnRightTitleWid_ValueChanged);
			this.numUpDnRightTitleWid.Leave += new System.EventHandler(this.numUpDnRightTitleWid_Leave);
			// 
			// lblRightTitle
			// 
			this.lblRightTitle.Location = new System.Drawing.Point(8, 248);
			this.lblRightTitle.Name = "lblRightTitle";
			this.lblRightTitle.Size = new System.Drawing.Size(84, 12);
			this.lblRightTitle.TabIndex = 32;
			this.lblRightTitle.Text = "Right Title Text:";
			// 
			// txtRightTitle
			// 
			this.txtRightTitle.Location = new System.Drawing.Point(100, 244);
			this.txtRightTitle.Name = "txtRightTitle";
			this.txtRightTitle.Size = new System.Drawing.Size(264, 20);
			this.txtRightTitle.TabIndex = 22;
			this.txtRightTitle.Text = "";
			this.txtRightTitle.TextChanged += new System.EventHandler(this.txtRightTitle_TextChanged);
			this.txtRightTitle.Leave += new System.EventHandler(this.txtRightTitle_Leave);
			// 
			// lblRightTitleYLoc
			// 
			this.lblRightTitleYLoc.Location = new System.Drawing.Point(57, 296);
			this.lblRightTitleYLoc.Name = "lblRightTitleYLoc";
			this.lblRightTitleYLoc.Size = new System.Drawing.Size(64, 16);
			this.lblRightTitleYLoc.TabIndex = 30;
			this.lblRightTitleYLoc.Text = "Y Location:";
			// 
			// lblRightTitleXLoc
			// 
			this.lblRightTitleXLoc.Location = new System.Drawing.Point(57, 272);
			this.lblRightTitleXLoc.Name = "lblRightTitleXLoc";
			this.lblRightTitleXLoc.Size = new System.Drawing.Size(64, 16);
			this.lblRightTitleXLoc.TabIndex = 35;
			this.lblRightTitleXLoc.Text = "X Location:";
			// 
			// lblRightTitleHt
			// 
			this.lblRightTitleHt.Location = new System.Drawing.Point(204, 296);
			this.lblRightTitleHt.Name = "lblRightTitleHt";
			this.lblRightTitleHt.Size = new System.Drawing.Size(40, 16);
			this.lblRightTitleHt.TabIndex = 34;
			this.lblRightTitleHt.Text = "Height:";
			// 
			// numUpDnRightTitleHt
			// 
			this.numUpDnRightTitleHt.Location = new System.Drawing.Point(248, 292);
			this.numUpDnRightTitleHt.Maximum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				0});
			this.numUpDnRightTitleHt.Name = "numUpDnRightTitleHt";
			this.numUpDnRightTitleHt.Size = new System.Drawing.Size(64, 20);
			this.numUpDnRightTitleHt.TabIndex = 26;
			this.numUpDnRightTitleHt.ValueChanged += new System.EventHandler(this.numUpDnRightTitleHt_ValueChanged);
			this.numUpDnRightTitleHt.Leave += new System.EventHandler(this.numUpDnRightTitleHt_Leave);
			// 
			// numUpDnLeftTitleYLoc
			// 
			this.numUpDnLeftTitleYLoc.Location = new System.Drawing.Point(129, 216);
			this.numUpDnLeftTitleYLoc.Maximum = new System.Decimal(new int[] {
																				 10000,
																				 0,
																				 0,
																				 0});
			this.numUpDnLeftTitleYLoc.Minimum = new System.Decimal(new int[] {
																				 10000,
																				 0,
																				 0,
																				 -2147483648});
			this.numUpDnLeftTitleYLoc.Name = "numUpDnLeftTitleYLoc";
			this.numUpDnLeftTitleYLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnLeftTitleYLoc.TabIndex = 17;
			this.numUpDnLeftTitleYLoc.ValueChanged += new System.EventHandler(this.numUpDnLeftTitleYLoc_ValueChanged);
			this.numUpDnLeftTitleYLoc.Leave += new System.EventHandler(this.numUpDnLeftTitleYLoc_Leave);
			// 
			// numUpDnLeftTitleXLoc
			// 
			this.numUpDnLeftTitleXLoc.Location = new System.Drawing.Point(129, 192);
			this.numUpDnLeftTitleXLoc.Maximum = new System.Decimal(new int[] {
																				 10000,
																				 0,
																				 0,
																				 0});
			this.numUpDnLeftTitleXLoc.Minimum = new System.Decimal(new int[] {
																				 10000,
																				 0,
																				 0,
																				 -2147483648});
			this.numUpDnLeftTitleXLoc.Name = "numUpDnLeftTitleXLoc";
			this.numUpDnLeftTitleXLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnLeftTitleXLoc.TabIndex = 16;
			this.numUpDnLeftTitleXLoc.ValueChanged += new System.EventHandler(this.numUpDnLeftTitleXLoc_ValueChanged);
			this.numUpDnLeftTitleXLoc.Leave += new System.EventHandler(this.numUpDnLeftTitleXLoc_Leave);
			// 
			// btnLeftTitleTextFormat
			// 
			this.btnLeftTitleTextFormat.Location = new System.Drawing.Point(380, 204);
			this.btnLeftTitleTextFormat.Name = "btnLeftTitleTextFormat";
			this.btnLeftTitleTextFormat.Size = new System.Drawing.Size(88, 23);
			this.btnLeftTitleTextFormat.TabIndex = 21;
			this.btnLeftTitleTextFormat.Text = "Text Format...";
			this.btnLeftTitleTextFormat.Click += new System.EventHandler(this.btnLeftTitleTextFormat_Click);
			// 
			// btnLeftTitleBackground
			// 
			this.btnLeftTitleBackground.Location = new System.Drawing.Point(380, 174);
			this.btnLeftTitleBackground.Name = "btnLeftTitleBackground";
			this.btnLeftTitleBackground.Size = new System.Drawing.Size(88, 23);
			this.btnLeftTitleBackground.TabIndex = 20;
			this.btnLeftTitleBackground.Text = "Background...";
			this.btnLeftTitleBackground.Click += new System.EventHandler(this.btnLeftTitleBackground_Click);
			// 
			// lblLeftTitleWid
			// 
			this.lblLeftTitleWid.Location = new System.Drawing.Point(204, 196);
			this.lblLeftTitleWid.Name = "lblLeftTitleWid";
			this.lblLeftTitleWid.Size = new System.Drawing.Size(44, 12);
			this.lblLeftTitleWid.TabIndex = 25;
			this.lblLeftTitleWid.Text = "Width:";
			// 
			// numUpDnLeftTitleWid
			// 
			this.numUpDnLeftTitleWid.Location = new System.Drawing.Point(248, 192);
			this.numUpDnLeftTitleWid.Maximum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				0});
			this.numUpDnLeftTitleWid.Name = "numUpDnLeftTitleWid";
			this.numUpDnLeftTitleWid.Size = new System.Drawing.Size(64, 20);
			this.numUpDnLeftTitleWid.TabIndex = 18;
			this.numUpDnLeftTitleWid.ValueChanged += new System.EventHandler(this.numUpDnLeftTitleWid_ValueChanged);
			this.numUpDnLeftTitleWid.Leave += new System.EventHandler(this.numUpDnLeftTitleWid_Leave);
			// 
			// lblLeftTitle
			// 
			this.lblLeftTitle.Location = new System.Drawing.Point(16, 172);
			this.lblLeftTitle.Name = "lblLeftTitle";
			this.lblLeftTitle.Size = new System.Drawing.Size(76, 12);
			this.lblLeftTitle.TabIndex = 20;
			this.lblLeftTitle.Text = "Left Title Text:";
			// 
			// txtLeftTitle
			// 
			this.txtLeftTitle.Location = new System.Drawing.Point(100, 168);
			this.txtLeftTitle.Name = "txtLeftTitle";
			this.txtLeftTitle.Size = new System.Drawing.Size(264, 20);
			this.txtLeftTitle.TabIndex = 15;
			this.txtLeftTitle.Text = "";
			this.txtLeftTitle.TextChanged += new System.EventHandler(this.txtLeftTitle_TextChanged);
			this.txtLeftTitle.Leave += new System.EventHandler(this.txtLeftTitle_Leave);
			// 
			// lblLeftTitleYLoc
			// 
			this.lblLeftTitleYLoc.Location = new System.Drawing.Point(57, 220);
			this.lblLeftTitleYLoc.Name = "lblLeftTitleYLoc";
			this.lblLeftTitleYLoc.Size = new System.Drawing.Size(64, 16);
			this.lblLeftTitleYLoc.TabIndex = 18;
			this.lblLeftTitleYLoc.Text = "Y Location:";
			// 
			// lblLeftTitleXLoc
			// 
			this.lblLeftTitleXLoc.Location = new System.Drawing.Point(57, 195);
			this.lblLeftTitleXLoc.Name = "lblLeftTitleXLoc";
			this.lblLeftTitleXLoc.Size = new System.Drawing.Size(64, 16);
			this.lblLeftTitleXLoc.TabIndex = 23;
			this.lblLeftTitleXLoc.Text = "X Location:";
			// 
			// lblLeftTitleHt
			// 
			this.lblLeftTitleHt.Location = new System.Drawing.Point(204, 220);
			this.lblLeftTitleHt.Name = "lblLeftTitleHt";
			this.lblLeftTitleHt.Size = new System.Drawing.Size(40, 16);
			this.lblLeftTitleHt.TabIndex = 22;
			this.lblLeftTitleHt.Text = "Height:";
			// 
			// numUpDnLeftTitleHt
			// 
			this.numUpDnLeftTitleHt.Location = new System.Drawing.Point(248, 216);
			this.numUpDnLeftTitleHt.Maximum = new System.Decimal(new int[] {
																			   10000,
																			   0,
																			   0,
																			   0});
			this.numUpDnLeftTitleHt.Name = "numUpDnLeftTitleHt";
			this.numUpDnLeftTitleHt.Size = new System.Drawing.Size(64, 20);
			this.numUpDnLeftTitleHt.TabIndex = 19;
			this.numUpDnLeftTitleHt.ValueChanged += new System.EventHandler(this.numUpDnLeftTitleHt_ValueChanged);
			this.numUpDnLeftTitleHt.Leave += new System.EventHandler(this.numUpDnLeftTitleHt_Leave);
			// 
			// numUpDnBotTitleYLoc
			// 
			this.numUpDnBotTitleYLoc.Location = new System.Drawing.Point(129, 140);
			this.numUpDnBotTitleYLoc.Maximum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				0});
			this.numUpDnBotTitleYLoc.Minimum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				-2147483648});
			this.numUpDnBotTitleYLoc.Name = "numUpDnBotTitleYLoc";
			this.numUpDnBotTitleYLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnBotTitleYLoc.TabIndex = 10;
			this.numUpDnBotTitleYLoc.ValueChanged += new System.EventHandler(this.numUpDnBotTitleYLoc_ValueChanged);
			this.numUpDnBotTitleYLoc.Leave += new System.EventHandler(this.numUpDnBotTitleYLoc_Leave);
			// 
			// numUpDnBotTitleXLoc
			// 
			this.numUpDnBotTitleXLoc.Location = new System.Drawing.Point(129, 116);
			this.numUpDnBotTitleXLoc.Maximum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				0});
			this.numUpDnBotTitleXLoc.Minimum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				-2147483648});
			this.numUpDnBotTitleXLoc.Name = "numUpDnBotTitleXLoc";
			this.numUpDnBotTitleXLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnBotTitleXLoc.TabIndex = 9;
			this.numUpDnBotTitleXLoc.ValueChanged += new System.EventHandler(this.numUpDnBotTitleXLoc_ValueChanged);
			this.numUpDnBotTitleXLoc.Leave += new System.EventHandler(this.numUpDnBotTitleXLoc_Leave);
			// 
			// btnBotTitleTextFormat
			// 
			this.btnBotTitleTextFormat.Location = new System.Drawing.Point(380, 129);
			this.btnBotTitleTextFormat.Name = "btnBotTitleTextFormat";
			this.btnBotTitleTextFormat.Size = new System.Drawing.Size(88, 23);
			this.btnBotTitleTextFormat.TabIndex = 14;
			this.btnBotTitleTextFormat.Text = "Text Format...";
			this.btnBotTitleTextFormat.Click += new System.EventHandler(this.btnBotTitleTextFormat_Click);
			// 
			// btnBotTitleBackground
			// 
			this.btnBotTitleBackground.Location = new System.Drawing.Point(380, 99);
			this.btnBotTitleBackground.Name = "btnBotTitleBackground";
			this.btnBotTitleBackground.Size = new System.Drawing.Size(88, 23);
			this.btnBotTitleBackground.TabIndex = 13;
			this.btnBotTitleBackground.Text = "Background...";
			this.btnBotTitleBackground.Click += new System.EventHandler(this.btnBotTitleBackground_Click);
			// 
			// lblBotTitleWid
			// 
			this.lblBotTitleWid.Location = new System.Drawing.Point(204, 120);
			this.lblBotTitleWid.Name = "lblBotTitleWid";
			this.lblBotTitleWid.Size = new System.Drawing.Size(44, 12);
			this.lblBotTitleWid.TabIndex = 13;
			this.lblBotTitleWid.Text = "Width:";
			// 
			// numUpDnBotTitleWid
			// 
			this.numUpDnBotTitleWid.Location = new System.Drawing.Point(248, 116);
			this.numUpDnBotTitleWid.Maximum = new System.Decimal(new int[] {
																			   10000,
																			   0,
																			   0,
																			   0});
			this.numUpDnBotTitleWid.Name = "numUpDnBotTitleWid";
			this.numUpDnBotTitleWid.Size = new System.Drawing.Size(64, 20);
			this.numUpDnBotTitleWid.TabIndex = 11;
			this.numUpDnBotTitleWid.ValueChanged += new System.EventHandler(this.numUpDnBotTitleWid_ValueChanged);
			this.numUpDnBotTitleWid.Leave += new System.EventHandler(this.numUpDnBotTitleWid_Leave);
			// 
			// lblBotTitle
			// 
			this.lblBotTitle.Location = new System.Drawing.Point(4, 96);
			this.lblBotTitle.Name = "lblBotTitle";
			this.lblBotTitle.Size = new System.Drawing.Size(96, 12);
			this.lblBotTitle.TabIndex = 8;
			this.lblBotTitle.Text = "Bottom Title Text:";
			// 
			// txtBotTitle
			// 
			this.txtBotTitle.Location = new System.Drawing.Point(100, 92);
			this.txtBotTitle.Name = "txtBotTitle";
			this.txtBotTitle.Size = new System.Drawing.Size(264, 20);
			this.txtBotTitle.TabIndex = 8;
			this.txtBotTitle.Text = "";
			this.txtBotTitle.TextChanged += new System.EventHandler(this.txtBotTitle_TextChanged);
			this.txtBotTitle.Leave += new System.EventHandler(this.txtBotTitle_Leave);
			// 
			// lblBotTitleYLoc
			// 
			this.lblBotTitleYLoc.Location = new System.Drawing.Point(57, 144);
			this.lblBotTitleYLoc.Name = "lblBotTitleYLoc";
			this.lblBotTitleYLoc.Size = new System.Drawing.Size(64, 16);
			this.lblBotTitleYLoc.TabIndex = 6;
			this.lblBotTitleYLoc.Text = "Y Location:";
			// 
			// lblBotTitleXLoc
			// 
			this.lblBotTitleXLoc.Location = new System.Drawing.Point(57, 120);
			this.lblBotTitleXLoc.Name = "lblBotTitleXLoc";
			this.lblBotTitleXLoc.Size = new System.Drawing.Size(64, 16);
			this.lblBotTitleXLoc.TabIndex = 11;
			this.lblBotTitleXLoc.Text = "X Location:";
			// 
			// lblBotTitleHt
			// 
			this.lblBotTitleHt.Location = new System.Drawing.Point(204, 144);
			this.lblBotTitleHt.Name = "lblBotTitleHt";
			this.lblBotTitleHt.Size = new System.Drawing.Size(40, 16);
			this.lblBotTitleHt.TabIndex = 10;
			this.lblBotTitleHt.Text = "Height:";
			// 
			// numUpDnBotTitleHt
			// 
			this.numUpDnBotTitleHt.Location = new System.Drawing.Point(248, 140);
			this.numUpDnBotTitleHt.Maximum = new System.Decimal(new int[] {
																			  10000,
																			  0,
																			  0,
																			  0});
			this.numUpDnBotTitleHt.Name = "numUpDnBotTitleHt";
			this.numUpDnBotTitleHt.Size = new System.Drawing.Size(64, 20);
			this.numUpDnBotTitleHt.TabIndex = 12;
			this.numUpDnBotTitleHt.ValueChanged += new System.EventHandler(this.numUpDnBotTitleHt_ValueChanged);
			this.numUpDnBotTitleHt.Leave += new System.EventHandler(this.numUpDnBotTitleWid_Leave);
			// 
			// numUpDnTopTitleYLoc
			// 
			this.numUpDnTopTitleYLoc.Location = new System.Drawing.Point(129, 64);
			this.numUpDnTopTitleYLoc.Maximum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				0});
			this.numUpDnTopTitleYLoc.Minimum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				-2147483648});
			this.numUpDnTopTitleYLoc.Name = "numUpDnTopTitleYLoc";
			this.numUpDnTopTitleYLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnTopTitleYLoc.TabIndex = 3;
			this.numUpDnTopTitleYLoc.ValueChanged += new System.EventHandler(this.numUpDnTopTitleYLoc_ValueChanged);
			this.numUpDnTopTitleYLoc.Leave += new System.EventHandler(this.numUpDnTopTitleYLoc_Leave);
			// 
			// numUpDnTopTitleXLoc
			// 
			this.numUpDnTopTitleXLoc.Location = new System.Drawing.Point(129, 40);
			this.numUpDnTopTitleXLoc.Maximum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				0});
			this.numUpDnTopTitleXLoc.Minimum = new System.Decimal(new int[] {
																				10000,
																				0,
																				0,
																				-2147483648});
			this.numUpDnTopTitleXLoc.Name = "numUpDnTopTitleXLoc";
			this.numUpDnTopTitleXLoc.Size = new System.Drawing.Size(64, 20);
			this.numUpDnTopTitleXLoc.TabIndex = 2;
			this.numUpDnTopTitleXLoc.ValueChanged += new System.EventHandler(this.numUpDnTopTitleXLoc_ValueChanged);
			this.numUpDnTopTitleXLoc.Leave += new System.EventHandler(this.numUpDnTopTitleXLoc_Leave);
			// 
			// btnTopTitleTextFormat
			// 
			this.btnTopTitleTextFormat.Location = new System.Drawing.Point(380, 54);
			this.btnTopTitleTextFormat.Name = "btnTopTitleTextFormat";
			this.btnTopTitleTextFormat.Size = new System.Drawing.Size(88, 23);
			this.btnTopTitleTextFormat.TabIndex = 7;
			this.btnTopTitleTextFormat.Text = "Text Format...";
			this.btnTopTitleTextFormat.Click += new System.EventHandler(this.btnTopTitleTextFormat_Click);
			// 
			// btnTopTitleBackground
			// 
			this.btnTopTitleBackground.Location = new System.Drawing.Point(380, 24);
			this.btnTopTitleBackground.Name = "btnTopTitleBackground";
			this.btnTopTitleBackground.Size = new System.Drawing.Size(88, 23);
			this.btnTopTitleBackground.TabIndex = 6;
			this.btnTopTitleBackground.Text = "Background...";
			this.btnTopTitleBackground.Click += new System.EventHandler(this.btnTopTitleBackground_Click);
			// 
			// lblTopTitleWidth
			// 
			this.lblTopTitleWidth.Location = new System.Drawing.Point(204, 44);
			this.lblTopTitleWidth.Name = "lblTopTitleWidth";
			this.lblTopTitleWidth.Size = new System.Drawing.Size(39, 12);
			this.lblTopTitleWidth.TabIndex = 1;
			this.lblTopTitleWidth.Text = "Width:";
			// 
			// numUpDnTopTitleWid
			// 
			this.numUpDnTopTitleWid.Location = new System.Drawing.Point(248, 40);
			this.numUpDnTopTitleWid.Maximum = new System.Decimal(new int[] {
																			   10000,
																			   0,
																			   0,
																			   0});
			this.numUpDnTopTitleWid.Name = "numUpDnTopTitleWid";
			this.numUpDnTopTitleWid.Size = new System.Drawing.Size(64, 20);
			this.numUpDnTopTitleWid.TabIndex = 4;
			this.numUpDnTopTitleWid.ValueChanged += new System.EventHandler(this.numUpDnTopTitleWid_ValueChanged);
			this.numUpDnTopTitleWid.Leave += new System.EventHandler(this.numUpDnTopTitleWid_Leave);
			// 
			// lblTopTitle
			// 
			this.lblTopTitle.Location = new System.Drawing.Point(16, 20);
			this.lblTopTitle.Name = "lblTopTitle";
			this.lblTopTitle.Size = new System.Drawing.Size(76, 12);
			this.lblTopTitle.TabIndex = 0;
			this.lblTopTitle.Text = "Top Title Text:";
			// 
			// txtTopTitle
			// 
			this.txtTopTitle.Location = new System.Drawing.Point(100, 16);
			this.txtTopTitle.Name = "txtTopTitle";
			this.txtTopTitle.Size = new System.Drawing.Size(264, 20);
			this.txtTopTitle.TabIndex = 1;
			this.txtTopTitle.Text = "";
			this.txtTopTitle.TextChanged += new System.EventHandler(this.txtTopTitle_TextChanged);
			this.txtTopTitle.Leave += new System.EventHandler(this.txtTopTitle_Leave);
			// 
			// lblTopTitleYLoc
			// 
			this.lblTopTitleYLoc.Location = new System.Drawing.Point(57, 68);
			this.lblTopTitleYLoc.Name = "lblTopTitleYLoc";
			this.lblTopTitleYLoc.Size = new System.Drawing.Size(64, 16);
			this.lblTopTitleYLoc.TabIndex = 0;
			this.lblTopTitleYLoc.Text = "Y Location:";
			// 
			// lblTopTitleXLoc
			// 
			this.lblTopTitleXLoc.Location = new System.Drawing.Point(57, 44);
			this.lblTopTitleXLoc.Name = "lblTopTitleXLoc";
			this.lblTopTitleXLoc.Size = new System.Drawing.Size(64, 16);
			this.lblTopTitleXLoc.TabIndex = 0;
			this.lblTopTitleXLoc.Text = "X Location:";
			// 
			// lblTopTitleHt
			// 
			this.lblTopTitleHt.Location = new System.Drawing.Point(204, 68);
			this.lblTopTitleHt.Name = "lblTopTitleHt";
			this.lblTopTitleHt.Size = new System.Drawing.Size(42, 16);
			this.lblTopTitleHt.TabIndex = 0;
			this.lblTopTitleHt.Text = "Height:";
			// 
			// numUpDnTopTitleHt
			// 
			this.numUpDnTopTitleHt.Location = new System.Drawing.Point(248, 64);
			this.numUpDnTopTitleHt.Maximum = new System.Decimal(new int[] {
																			  10000,
																			  0,
																			  0,
																			  0});
			this.numUpDnTopTitleHt.Name = "numUpDnTopTitleHt";
			this.numUpDnTopTitleHt.Size = new System.Drawing.Size(64, 20);
			this.numUpDnTopTitleHt.TabIndex = 5;
			this.numUpDnTopTitleHt.ValueChanged += new System.EventHandler(this.numUpDnTopTitleHt_ValueChanged);
			this.numUpDnTopTitleHt.Leave += new System.EventHandler(this.numUpDnTopTitleHt_Leave);
			// 
			// GridTitlesCtrl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpBoxGridTitles});
			this.Name = "GridTitlesCtrl";
			this.Size = new System.Drawing.Size(492, 324);
			this.grpBoxGridTitles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleYLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleXLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleWid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnRightTitleHt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleYLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleXLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleWid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnLeftTitleHt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleYLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleXLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleWid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnBotTitleHt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleYLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleXLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleWid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDnTopTitleHt)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// This method refreshes the values for the "grid titles" shown on the control.
		/// </summary>
		internal void PopulateGridTitles()
		{
			// Set while the boxes are loaded from the chart, so that their ValueChanged handlers
			// do not write back half-loaded values. Without it, loading the height first would
			// write Size(old width, new height) to the title before the width is loaded.
			updatingValue = true;
			// The cache is replaced from the chart on every call, so a value stored earlier by a
			// handler is overwritten by what the getter returns now.
			topAnt = chart.GetGridTopTitle();
			// The chart has no top title, so its text is cleared and its size, position and format
			// controls are disabled. The numeric boxes keep whatever values they last held.
			if(topAnt == null)
			{
				// Disabling the boxes and buttons keeps the user from editing a title that is not
				// there. The numeric update methods still check existence on their own.
				txtTopTitle.Text = "";
				numUpDnTopTitleHt.Enabled = false;
				numUpDnTopTitleWid.Enabled = false;
				numUpDnTopTitleXLoc.Enabled = false;
				numUpDnTopTitleYLoc.Enabled = false;
				btnTopTitleBackground.Enabled = false;
				btnTopTitleTextFormat.Enabled = false;
			}
			else
			{
				txtTopTitle.Text = topAnt.Text;
				numUpDnTopTitleHt.Enabled = true;
				numUpDnTopTitleWid.Enabled = true;
				numUpDnTopTitleXLoc.Enabled = true;
				numUpDnTopTitleYLoc.Enabled = true;
				btnTopTitleBackground.Enabled = true;
				btnTopTitleTextFormat.Enabled = true;
				// Value must lie within the box's Minimum and Maximum or NumericUpDown throws. The
				// size boxes accept 0 to 10000 and the location boxes accept -10000 to 10000. The
				// decimal bits {10000, 0, 0, sign bit} stand for -10000.
				numUpDnTopTitleHt.Value = topAnt.Size.Height;
				// Example: a title of Size(120, 30) at Point(50, -20) fills Height 30, Width 120,
				// X 50 and Y -20. The negative Y fits because only the location boxes have a
				// negative minimum.
				numUpDnTopTitleWid.Value = topAnt.Size.Width;
				numUpDnTopTitleXLoc.Value = topAnt.Location.X;
				numUpDnTopTitleYLoc.Value = topAnt.Location.Y;
			}

			// The bottom, left and right sections repeat the top's steps: fetch from the chart,
			// then either clear and disable or fill and enable.
			botAnt = chart.GetGridBottomTitle();
			if(botAnt == null)
			{
				txtBotTitle.Text = "";
				numUpDnBotTitleHt.Enabled = false;
				numUpDnBotTitleWid.Enabled = false;
				numUpDnBotTitleXLoc.Enabled = false;
				numUpDnBotTitleYLoc.Enabled = false;
				btnBotTitleBackground.Enabled = false;
				btnBotTitleTextFormat.Enabled = false;
			}
			else
			{
				txtBotTitle.Text = botAnt.Text;
				numUpDnBotTitleHt.Enabled = true;
				numUpDnBotTitleWid.Enabled = true;
				numUpDnBotTitleXLoc.Enabled = true;
				numUpDnBotTitleYLoc.Enabled = true;
				btnBotTitleBackground.Enabled = true;
				btnBotTitleTextFormat.Enabled = true;
				numUpDnBotTitleHt.Value = botAnt.Size.Height;
				numUpDnBotTitleWid.Value = botAnt.Size.Width;
				numUpDnBotTitleXLoc.Value = botAnt.Location.X;
				numUpDnBotTitleYLoc.Value = botAnt.Location.Y;
			}

			// Each side uses its own getter, so one title can exist while the others are null and
			// disabled.
			leftAnt = chart.GetGridLeftTitle();
			if(leftAnt == null)
			{
				txtLeftTitle.Text = "";
				numUpDnLeftTitleHt.Enabled = false;
				numUpDnLeftTitleWid.Enabled = false;
				numUpDnLeftTitleXLoc.Enabled = false;
				numUpDnLeftTitleYLoc.Enabled = false;
				btnLeftTitleBackground.Enabled = false;
				btnLeftTitleTextFormat.Enabled = false;
			}
			else
			{
				txtLeftTitle.Text = leftAnt.Text;
				numUpDnLeftTitleHt.Enabled = true;
				numUpDnLeftTitleWid.Enabled = true;
				numUpDnLeftTitleXLoc.Enabled = true;
				numUpDnLeftTitleYLoc.Enabled = true;
				btnLeftTitleBackground.Enabled = true;
				btnLeftTitleTextFormat.Enabled = true;
				numUpDnLeftTitleHt.Value = leftAnt.Size.Height;
				numUpDnLeftTitleWid.Value = leftAnt.Size.Width;
				numUpDnLeftTitleXLoc.Value = leftAnt.Location.X;
				numUpDnLeftTitleYLoc.Value = leftAnt.Location.Y;
			}

			// The right title is loaded last. Its boxes are set before the flag is cleared, so
			// they are covered by the same guard as the others.
			rightAnt = chart.GetGridRightTitle();
			if(rightAnt == null)
			{
				txtRightTitle.Text = "";
				numUpDnRightTitleHt.Enabled = false;
				numUpDnRightTitleWid.Enabled = false;
				numUpDnRightTitleXLoc.Enabled = false;
				numUpDnRightTitleYLoc.Enabled = false;
				btnRightTitleBackground.Enabled = false;
				btnRightTitleTextFormat.Enabled = false;
			}
			else
			{
				txtRightTitle.Text = rightAnt.Text;
				numUpDnRightTitleHt.Enabled = true;
				numUpDnRightTitleWid.Enabled = true;
				numUpDnRightTitleXLoc.Enabled = true;
				numUpDnRightTitleYLoc.Enabled = true;
				btnRightTitleBackground.Enabled = true;
				btnRightTitleTextFormat.Enabled = true;
				numUpDnRightTitleHt.Value = rightAnt.Size.Height;
				numUpDnRightTitleWid.Value = rightAnt.Size.Width;
				numUpDnRightTitleXLoc.Value = rightAnt.Location.X;
				numUpDnRightTitleYLoc.Value = rightAnt.Location.Y;
			}
			// The whole chart area is passed as the changed region, since a title can sit anywhere
			// inside or outside the grid.
			chart.FireChartChangedEvent( new System.Drawing.Rectangle(new Point(0,0), new Size(chart.Size.Width, chart.Size.Height)) );
			// Cleared only after all four titles are loaded. From here on, edits in the numeric
			// boxes are written to the chart again.
			updatingValue = false;
		}
		
		/// <summary>
		/// The text is sent to the chart, and the cached title is taken from what the setter
		/// returns. Refreshing afterwards enables or disables this title's controls to match
		/// whether the chart now holds a title.
		/// </summary>
		private void txtTopTitle_Leave(object sender, System.EventArgs e)
		{
			// The setter's return is stored, but PopulateGridTitles fetches the top title again
			// straight after, so the cache ends as whatever GetGridTopTitle reports.
			topAnt = chart.SetGridTopTitle( txtTopTitle.Text );
			PopulateGridTitles();
		}

		/// <summary>
		/// Applies on every keystroke, so the chart follows the text box as it is typed.
		/// </summary>
		private void txtTopTitle_TextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke causes a full reload of all four sections and a chart-changed event
			// over the whole chart area.
			topAnt = chart.SetGridTopTitle( txtTopTitle.Text );
			PopulateGridTitles();
		}

		/// <summary>
		/// Both Leave and ValueChanged end in the same update. Writing the same Point twice leaves
		/// the title unchanged.
		/// </summary>
		private void numUpDnTopTitleXLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateTopTitleLocation();
		}

		private void numUpDnTopTitleYLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateTopTitleLocation();
		}

		private void numUpDnTopTitleWid_Leave(object sender, System.EventArgs e)
		{
			UpdateTopTitleSize();
		}

		private void numUpDnTopTitleHt_Leave(object sender, System.EventArgs e)
		{
			UpdateTopTitleSize();
		}

		/// <summary>
		/// ValueChanged also fires when PopulateGridTitles assigns Value, which is why the update
		/// it calls checks updatingValue before writing.
		/// </summary>
		private void numUpDnTopTitleXLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateTopTitleLocation();
		}

		private void numUpDnTopTitleYLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateTopTitleLocation();
		}

		private void numUpDnTopTitleWid_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateTopTitleSize();
		}

		private void numUpDnTopTitleHt_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateTopTitleSize();
		}

		private void btnTopTitleBackground_Click(object sender, System.EventArgs e)
		{
			// TopTitleExists is used rather than a plain null test, so a title the chart has
			// gained since the last reload is picked up before the dialog opens.
			if(TopTitleExists() == true)
			{
				// The dialog is given the title's own Background object, and this control has no
				// further step after the dialog closes.
				BackgroundDlg dlg = new BackgroundDlg(topAnt.Background);
				// The dialog result is not read. Nothing here reloads the controls or raises a
				// chart-changed event after the dialog closes.
				dlg.ShowDialog(this);
			}
		}

		private void btnTopTitleTextFormat_Click(object sender, System.EventArgs e)
		{
			if(TopTitleExists() == true)
			{
				// As with the background, the dialog works on the title's TextFormat object
				// directly.
				TextFormatDlg dlg = new TextFormatDlg(topAnt.TextFormat);
				dlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// Writes the two location boxes to the top title as one Point. This does nothing while the
		/// boxes are being loaded or when the chart has no top title.
		/// </summary>
		private void UpdateTopTitleLocation()
		{
			// TopTitleExists is evaluated first and may refill a null cache from the chart. The
			// flag test then stops writes made while the boxes are being loaded.
			if(TopTitleExists() == true && updatingValue == false)
			{
				// The boxes have no decimal places by default, so the cast to int is exact. Both
				// coordinates are read on every change, so editing X also rewrites Y from its box.
				int xLoc = (int)numUpDnTopTitleXLoc.Value;
				int yLoc = (int)numUpDnTopTitleYLoc.Value;
				topAnt.Location = new Point(xLoc, yLoc);
			}
		}

		/// <summary>
		/// Writes width and height together as one Size, under the same guards as the location
		/// update.
		/// </summary>
		private void UpdateTopTitleSize()
		{
			if(TopTitleExists() == true && updatingValue == false)
			{
				int wid = (int)numUpDnTopTitleWid.Value;
				int hgt = (int)numUpDnTopTitleHt.Value;
				// Example: with the width box at 120 and the height raised from 30 to 40, this
				// writes Size(120, 40). No chart-changed event is raised here, unlike in
				// PopulateGridTitles.
				topAnt.Size = new Size( wid, hgt );
			}
		}
	
		/// <summary>
		/// Returns true only when a top title exists. A null cache is fetched again from the chart
		/// first, so the cache may be filled here rather than in PopulateGridTitles.
		/// </summary>
		private bool TopTitleExists()
		{
			if(topAnt == null)
			{
				// Only a null cache causes a refetch. A non-null cache is used as is, without
				// asking the chart again.
				topAnt = chart.GetGridTopTitle();
			}
			
			bool rc = false;
			if(topAnt != null)
			{
				rc = true;
			}
			
			return rc;
		}

		/// <summary>
		/// The same rule as the top title, using the bottom title setter's return value as the new
		/// cache.
		/// </summary>
		private void txtBotTitle_Leave(object sender, System.EventArgs e)
		{
			// As for the top title, PopulateGridTitles replaces this stored return value at once
			// with the result of GetGridBottomTitle.
			botAnt = chart.SetGridBottomTitle( txtBotTitle.Text );
			PopulateGridTitles();
		}

		private void txtBotTitle_TextChanged(object sender, System.EventArgs e)
		{
			// Same steps as Leave: set the bottom title, then reload all four sections, here on
			// every keystroke.
			botAnt = chart.SetGridBottomTitle( txtBotTitle.Text );
			PopulateGridTitles();
		}

		private void numUpDnBotTitleXLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateBotTitleLocation();
		}

		private void numUpDnBotTitleYLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateBotTitleLocation();
		}

		private void numUpDnBotTitleWid_Leave(object sender, System.EventArgs e)
		{
			UpdateBotTitleSize();
		}

		private void numUpDnBotTitleHt_Leave(object sender, System.EventArgs e)
		{
			UpdateBotTitleSize();
		}

		private void numUpDnBotTitleXLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateBotTitleLocation();
		}

		private void numUpDnBotTitleYLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateBotTitleLocation();
		}

		private void numUpDnBotTitleWid_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateBotTitleSize();
		}

		private void numUpDnBotTitleHt_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateBotTitleSize();
		}

		private void btnBotTitleBackground_Click(object sender, System.EventArgs e)
		{
			// BotTitleExists can refetch a null cache before the dialog is built, so botAnt is
			// non-null inside this branch.
			if(BotTitleExists() == true)
			{
				BackgroundDlg dlg = new BackgroundDlg(botAnt.Background);
				dlg.ShowDialog(this);
			}
		}

		private void btnBotTitleTextFormat_Click(object sender, System.EventArgs e)
		{
			if(BotTitleExists() == true)
			{
				TextFormatDlg dlg = new TextFormatDlg(botAnt.TextFormat);
				dlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// Writes both bottom location boxes as one Point. It is skipped during loading or when no
		/// bottom title exists.
		/// </summary>
		private void UpdateBotTitleLocation()
		{
			if(BotTitleExists() == true && updatingValue == false)
			{
				int xLoc = (int)numUpDnBotTitleXLoc.Value;
				int yLoc = (int)numUpDnBotTitleYLoc.Value;
				botAnt.Location = new Point(xLoc, yLoc);
			}
		}

		/// <summary>
		/// Width and height of the bottom title are written together. The height box's Leave event
		/// also reaches this method, because it is wired to the width's Leave handler.
		/// </summary>
		private void UpdateBotTitleSize()
		{
			if(BotTitleExists() == true && updatingValue == false)
			{
				int wid = (int)numUpDnBotTitleWid.Value;
				int hgt = (int)numUpDnBotTitleHt.Value;
				botAnt.Size = new Size( wid, hgt );
			}
		}
	
		/// <summary>
		/// Returns true only when a bottom title exists, fetching it again from the chart when the
		/// cache is null.
		/// </summary>
		private bool BotTitleExists()
		{
			if(botAnt == null)
			{
				botAnt = chart.GetGridBottomTitle();
			}
			
			bool rc = false;
			if(botAnt != null)
			{
				rc = true;
			}
			
			return rc;
		}

		/// <summary>
		/// The left title is fetched again after setting it, rather than taken from the setter. The
		/// cache then holds whatever the chart reports.
		/// </summary>
		private void txtLeftTitle_Leave(object sender, System.EventArgs e)
		{
			chart.SetGridLeftTitle( txtLeftTitle.Text );
			// Reading back through the getter leaves leftAnt holding whatever the chart now
			// reports, null included. PopulateGridTitles then reads it once more.
			leftAnt = chart.GetGridLeftTitle();
			PopulateGridTitles();
		}

		private void txtLeftTitle_TextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke sets the left title, reads it back, and reloads every section.
			chart.SetGridLeftTitle( txtLeftTitle.Text );
			leftAnt = chart.GetGridLeftTitle();
			PopulateGridTitles();
		}

		private void numUpDnLeftTitleXLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateLeftTitleLocation();
		}

		private void numUpDnLeftTitleYLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateLeftTitleLocation();
		}

		private void numUpDnLeftTitleWid_Leave(object sender, System.EventArgs e)
		{
			UpdateLeftTitleSize();
		}

		private void numUpDnLeftTitleHt_Leave(object sender, System.EventArgs e)
		{
			UpdateLeftTitleSize();
		}

		private void numUpDnLeftTitleXLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateLeftTitleLocation();
		}

		private void numUpDnLeftTitleYLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateLeftTitleLocation();
		}

		private void numUpDnLeftTitleWid_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateLeftTitleSize();
		}

		private void numUpDnLeftTitleHt_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateLeftTitleSize();
		}

		private void btnLeftTitleBackground_Click(object sender, System.EventArgs e)
		{
			if(LeftTitleExists() == true)
			{
				// leftAnt is non-null here, since LeftTitleExists returned true after any refetch.
				BackgroundDlg dlg = new BackgroundDlg(leftAnt.Background);
				dlg.ShowDialog(this);
			}
		}

		private void btnLeftTitleTextFormat_Click(object sender, System.EventArgs e)
		{
			if(LeftTitleExists() == true)
			{
				TextFormatDlg dlg = new TextFormatDlg(leftAnt.TextFormat);
				dlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// Same guards as the top title: first existence with refetch, then the loading flag.
		/// </summary>
		private void UpdateLeftTitleLocation()
		{
			if(LeftTitleExists() == true && updatingValue == false)
			{
				int xLoc = (int)numUpDnLeftTitleXLoc.Value;
				int yLoc = (int)numUpDnLeftTitleYLoc.Value;
				leftAnt.Location = new Point(xLoc, yLoc);
			}
		}

		private void UpdateLeftTitleSize()
		{
			if(LeftTitleExists() == true && updatingValue == false)
			{
				int wid = (int)numUpDnLeftTitleWid.Value;
				int hgt = (int)numUpDnLeftTitleHt.Value;
				leftAnt.Size = new Size( wid, hgt );
			}
		}
	
		/// <summary>
		/// Returns true only when a left title exists, fetching it again from the chart when the
		/// cache is null.
		/// </summary>
		private bool LeftTitleExists()
		{
			if(leftAnt == null)
			{
				leftAnt = chart.GetGridLeftTitle();
			}
			
			bool rc = false;
			if(leftAnt != null)
			{
				rc = true;
			}
			
			return rc;
		}

		/// <summary>
		/// The right title is fetched again after setting it, as for the left title.
		/// </summary>
		private void txtRightTitle_Leave(object sender, System.EventArgs e)
		{
			// The right setter's return is not used. The cache comes from GetGridRightTitle
			// instead.
			chart.SetGridRightTitle( txtRightTitle.Text );
			rightAnt = chart.GetGridRightTitle();
			PopulateGridTitles();
		}

		private void txtRightTitle_TextChanged(object sender, System.EventArgs e)
		{
			chart.SetGridRightTitle( txtRightTitle.Text );
			rightAnt = chart.GetGridRightTitle();
			PopulateGridTitles();
		}

		private void numUpDnRightTitleXLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateRightTitleLocation();
		}

		private void numUpDnRightTitleYLoc_Leave(object sender, System.EventArgs e)
		{
			UpdateRightTitleLocation();
		}

		private void numUpDnRightTitleWid_Leave(object sender, System.EventArgs e)
		{
			UpdateRightTitleSize();
		}

		private void numUpDnRightTitleHt_Leave(object sender, System.EventArgs e)
		{
			UpdateRightTitleSize();
		}

		private void numUpDnRightTitleXLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateRightTitleLocation();
		}

		private void numUpDnRightTitleYLoc_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateRightTitleLocation();
		}

		private void numUpDnRightTitleWid_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateRightTitleSize();
		}

		private void numUpDnRightTitleHt_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateRightTitleSize();
		}

		private void btnRightTitleBackground_Click(object sender, System.EventArgs e)
		{
			if(RightTitleExists() == true)
			{
				BackgroundDlg dlg = new BackgroundDlg(rightAnt.Background);
				dlg.ShowDialog(this);
			}
		}

		private void btnRightTitleTextFormat_Click(object sender, System.EventArgs e)
		{
			if(RightTitleExists() == true)
			{
				TextFormatDlg dlg = new TextFormatDlg(rightAnt.TextFormat);
				dlg.ShowDialog(this);
			}
		}

		private void UpdateRightTitleLocation()
		{
			if(RightTitleExists() == true && updatingValue == false)
			{
				int xLoc = (int)numUpDnRightTitleXLoc.Value;
				int yLoc = (int)numUpDnRightTitleYLoc.Value;
				// Example: X box at -10000 and Y box at 10000, the extremes of the location boxes,
				// give Point(-10000, 10000).
				rightAnt.Location = new Point(xLoc, yLoc);
			}
		}

		private void UpdateRightTitleSize()
		{
			if(RightTitleExists() == true && updatingValue == false)
			{
				int wid = (int)numUpDnRightTitleWid.Value;
				int hgt = (int)numUpDnRightTitleHt.Value;
				// The size boxes have a minimum of 0 and a maximum of 10000, so wid and hgt always
				// fall within that range here.
				rightAnt.Size = new Size( wid, hgt );
			}
		}
	
		/// <summary>
		/// Returns true only when a right title exists, fetching it again from the chart when the
		/// cache is null.
		/// </summary>
		private bool RightTitleExists()
		{
			// With a null cache the chart is asked again. While the right title stays absent, this
			// costs one getter call on every handler run.
			if(rightAnt == null)
			{
				rightAnt = chart.GetGridRightTitle();
			}
			
			bool rc = false;
			if(rightAnt != null)
			{
				rc = true;
			}
			
			return rc;
		}
	}
}

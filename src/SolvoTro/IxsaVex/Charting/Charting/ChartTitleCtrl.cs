/*
 * Edits a chart's title through a group of controls. InitUserControl stores the Chart and copies
 * the title's text, location and size into the editors, and after that each edit is written
 * straight back to chart.ChartTitle. The numeric editors write as their value changes and again
 * when focus leaves them, and each write combines the X/Y or width/height pair into one Point or
 * Size. The initializingControl flag lets the value-changed handlers skip writing while the
 * editors are being loaded. InitUserControl has to run before the user touches any editor, since
 * every handler dereferences chart.
 */
namespace SolvoTro.IxsaVex.Charting.Charting
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using SolvoTro.IxsaVex.Charting;

	/// <summary>
	/// Summary description for ChartTitleCtrl.
	/// </summary>
	internal class ChartTitleCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grpChartTitle;
		private System.Windows.Forms.Button fontButton;
		private System.Windows.Forms.Button backgroundButton;
		private System.Windows.Forms.NumericUpDown heightEdit;
		private System.Windows.Forms.Label lblHt;
		private System.Windows.Forms.NumericUpDown widthEdit;
		private System.Windows.Forms.Label lblWid;
		private System.Windows.Forms.NumericUpDown yLocationEdit;
		private System.Windows.Forms.Label lblYLoc;
		private System.Windows.Forms.NumericUpDown xLocationEdit;
		private System.Windows.Forms.Label lblXLoc;
		private System.Windows.Forms.Label lblChartTitleText;
		private System.Windows.Forms.TextBox textEdit;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set only by InitUserControl and null until then.
		/// </summary>
		internal Chart chart = null;
		/// <summary>
		/// True only while InitUserControl loads the editors, so the ValueChanged handlers don't
		/// write half-loaded pairs back. For example, once X is loaded, Y still holds its old
		/// value, and writing at that point would pair the new X with a stale Y.
		/// </summary>
		private bool initializingControl = false;

		#region Constructors and Destructor
		/// <summary>
		/// Constructor.Initializes the control
		/// </summary>
		public ChartTitleCtrl()
		{
			InitializeComponent();
		}
		#endregion

		#region Protected Methods
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Private Methods
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpChartTitle = new System.Windows.Forms.GroupBox();
			this.fontButton = new System.Windows.Forms.Button();
			this.backgroundButton = new System.Windows.Forms.Button();
			this.heightEdit = new System.Windows.Forms.NumericUpDown();
			this.lblHt = new System.Windows.Forms.Label();
			this.widthEdit = new System.Windows.Forms.NumericUpDown();
			this.lblWid = new System.Windows.Forms.Label();
			this.yLocationEdit = new System.Windows.Forms.NumericUpDown();
			this.lblYLoc = new System.Windows.Forms.Label();
			this.xLocationEdit = new System.Windows.Forms.NumericUpDown();
			this.lblXLoc = new System.Windows.Forms.Label();
			this.lblChartTitleText = new System.Windows.Forms.Label();
			this.textEdit = new System.Windows.Forms.TextBox();
			this.grpChartTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.heightEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.widthEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yLocationEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xLocationEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// grpChartTitle
			// 
			this.grpChartTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.fontButton,
																						this.backgroundButton,
																						this.heightEdit,
																						this.lblHt,
																						this.widthEdit,
																						this.lblWid,
																						this.yLocationEdit,
																						this.lblYLoc,
																						this.xLocationEdit,
																						this.lblXLoc,
																						this.lblChartTitleText,
																						this.textEdit});
			this.grpChartTitle.Location = new System.Drawing.Point(3, 0);
			this.grpChartTitle.Name = "grpChartTitle";
			this.grpChartTitle.Size = new System.Drawing.Size(486, 90);
			this.grpChartTitle.TabIndex = 0;
			this.grpChartTitle.TabStop = false;
			this.grpChartTitle.Text = "Chart Title";
			// 
			// fontButton
			// 
			this.fontButton.Location = new System.Drawing.Point(381, 57);
			this.fontButton.Name = "fontButton";
			this.fontButton.Size = new System.Drawing.Size(84, 23);
			this.fontButton.TabIndex = 7;
			this.fontButton.Text = "Text &Format...";
			this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
			// 
			// backgroundButton
			// 
			this.backgroundButton.Location = new System.Drawing.Point(381, 27);
			this.backgroundButton.Name = "backgroundButton";
			this.backgroundButton.Size = new System.Drawing.Size(88, 23);
			this.backgroundButton.TabIndex = 6;
			this.backgroundButton.Text = "&Background...";
			this.backgroundButton.Click += new System.EventHandler(this.backgroundButton_Click);
			// 
			// heightEdit
			// 
			this.heightEdit.Location = new System.Drawing.Point(270, 63);
			this.heightEdit.Maximum = new System.Decimal(new int[] {
																	   10000,
																	   0,
																	   0,
																	   0});
			this.heightEdit.Name = "heightEdit";
			this.heightEdit.Size = new System.Drawing.Size(64, 20);
			this.heightEdit.TabIndex = 5;
			this.heightEdit.ValueChanged += new System.EventHandler(this.heightEdit_ValueChanged);
			this.heightEdit.Leave += new System.EventHandler(this.heightEdit_Leave);
			// 
			// lblHt
			// 
			this.lblHt.Location = new System.Drawing.Point(226, 67);
			this.lblHt.Name = "lblHt";
			this.lblHt.Size = new System.Drawing.Size(40, 16);
			this.lblHt.TabIndex = 22;
			this.lblHt.Text = "&Height:";
			this.lblHt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// widthEdit
			// 
			this.widthEdit.Location = new System.Drawing.Point(270, 39);
			this.widthEdit.Maximum = new System.Decimal(new int[] {
																	  10000,
																	  0,
																	  0,
																	  0});
			this.widthEdit.Name = "widthEdit";
			this.widthEdit.Size = new System.Drawing.Size(64, 20);
			this.widthEdit.TabIndex = 4;
			this.widthEdit.ValueChanged += new System.EventHandler(this.widthEdit_ValueChanged);
			this.widthEdit.Leave += new System.EventHandler(this.widthEdit_Leave);
			// 
			// lblWid
			// 
			this.lblWid.Location = new System.Drawing.Point(226, 43);
			this.lblWid.Name = "lblWid";
			this.lblWid.Size = new System.Drawing.Size(40, 16);
			this.lblWid.TabIndex = 20;
			this.lblWid.Text = "&Width:";
			this.lblWid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// yLocationEdit
			// 
			this.yLocationEdit.Location = new System.Drawing.Point(142, 63);
			this.yLocationEdit.Maximum = new System.Decimal(new int[] {
																		  10000,
																		  0,
																		  0,
																		  0});
			this.yLocationEdit.Minimum = new System.Decimal(new int[] {
																		  10000,
																		  0,
																		  0,
																		  -2147483648});
			this.yLocationEdit.Name = "yLocationEdit";
			this.yLocationEdit.Size = new System.Drawing.Size(64, 20);
			this.yLocationEdit.TabIndex = 3;
			this.yLocationEdit.ValueChanged += new System.EventHandler(this.yLocationEdit_ValueChanged);
			this.yLocationEdit.Leave += new System.EventHandler(this.yLocationEdit_Leave);
			// 
			// lblYLoc
			// 
			this.lblYLoc.Location = new System.Drawing.Point(78, 67);
			this.lblYLoc.Name = "lblYLoc";
			this.lblYLoc.Size = new System.Drawing.Size(64, 16);
			this.lblYLoc.TabIndex = 18;
			this.lblYLoc.Text = "&Y Location:";
			this.lblYLoc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// xLocationEdit
			// 
			this.xLocationEdit.Location = new System.Drawing.Point(142, 39);
			this.xLocationEdit.Maximum = new System.Decimal(new int[] {
																		  10000,
																		  0,
																		  0,
																		  0});
			this.xLocationEdit.Minimum = new System.Decimal(new int[] {
																		  10000,
																		  0,
																		  0,
																		  -2147483648});
			this.xLocationEdit.Name = "xLocationEdit";
			this.xLocationEdit.Size = new System.Drawing.Size(64, 20);
			this.xLocationEdit.TabIndex = 2;
			this.xLocationEdit.ValueChanged += new System.EventHandler(this.xLocationEdit_ValueChanged);
			this.xLocationEdit.Leave += new System.EventHandler(this.xLocationEdit_Leave);
			// 
			// lblXLoc
			// 
			this.lblXLoc.Location = new System.Drawing.Point(78, 43);
			this.lblXLoc.Name = "lblXLoc";
			this.lblXLoc.Size = new System.Drawing.Size(64, 16);
			this.lblXLoc.TabIndex = 16;
			this.lblXLoc.Text = "&X Location:";
			this.lblXLoc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblChartTitleText
			// 
			this.lblChartTitleText.Location = new System.Drawing.Point(10, 19);
			this.lblChartTitleText.Name = "lblChartTitleText";
			this.lblChartTitleText.Size = new System.Drawing.Size(88, 16);
			this.lblChartTitleText.TabIndex = 14;
			this.lblChartTitleText.Text = "Chart Title &Text:";
			this.lblChartTitleText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textEdit
			// 
			this.textEdit.Location = new System.Drawing.Point(98, 15);
			this.textEdit.Name = "textEdit";
			this.textEdit.Size = new System.Drawing.Size(264, 20);
			this.textEdit.TabIndex = 1;
			this.textEdit.Text = "";
			this.textEdit.TextChanged += new System.EventHandler(this.textEdit_TextChanged);
			this.textEdit.Leave += new System.EventHandler(this.textEdit_Leave);
			// 
			// ChartTitleCtrl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpChartTitle});
			this.Name = "ChartTitleCtrl";
			this.Size = new System.Drawing.Size(492, 93);
			this.grpChartTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.heightEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.widthEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yLocationEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xLocationEdit)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Public Methods
		public void InitUserControl(Chart c)
		{
			this.chart = c;
			initializingControl = true;
			this.textEdit.Text = chart.ChartTitle.Text;
			// The location editors accept -10000 to 10000, and the size editors accept 0 to 10000,
			// because the designer sets no minimum for them. A title value outside these ranges
			// makes NumericUpDown throw ArgumentOutOfRangeException.
			xLocationEdit.Value = chart.ChartTitle.Location.X;
			yLocationEdit.Value = chart.ChartTitle.Location.Y;
			widthEdit.Value = chart.ChartTitle.Size.Width;
			heightEdit.Value = chart.ChartTitle.Size.Height;

			initializingControl = false;
		}

		private void textEdit_Leave(object sender, System.EventArgs e)
		{
			chart.ChartTitle.Text = this.textEdit.Text;
		}

		private void textEdit_TextChanged(object sender, System.EventArgs e)
		{
			chart.ChartTitle.Text = this.textEdit.Text;
		}


		/// <summary>
		/// Leave writes the same value that ValueChanged already wrote, so the title is also set
		/// when focus leaves an editor. The int casts drop any fractional part of the decimal
		/// values.
		/// </summary>
		private void xLocationEdit_Leave(object sender, System.EventArgs e)
		{
			chart.ChartTitle.Location = new Point((int)xLocationEdit.Value, (int)yLocationEdit.Value);
		}

		private void yLocationEdit_Leave(object sender, System.EventArgs e)
		{
			chart.ChartTitle.Location = new Point((int)xLocationEdit.Value, (int)yLocationEdit.Value);
		}

		private void widthEdit_Leave(object sender, System.EventArgs e)
		{
			chart.ChartTitle.Size = new Size((int)widthEdit.Value, (int)heightEdit.Value);
		}

		private void heightEdit_Leave(object sender, System.EventArgs e)
		{
			chart.ChartTitle.Size = new Size((int)widthEdit.Value, (int)heightEdit.Value);
		}

		private void xLocationEdit_ValueChanged(object sender, System.EventArgs e)
		{
			if(!initializingControl)
				chart.ChartTitle.Location = new Point((int)xLocationEdit.Value, (int)yLocationEdit.Value);
		}

		private void yLocationEdit_ValueChanged(object sender, System.EventArgs e)
		{
			if(!initializingControl)
				chart.ChartTitle.Location = new Point((int)xLocationEdit.Value, (int)yLocationEdit.Value);
		}

		private void widthEdit_ValueChanged(object sender, System.EventArgs e)
		{
			if(!initializingControl)
				chart.ChartTitle.Size = new Size((int)widthEdit.Value, (int)heightEdit.Value);
		}

		private void heightEdit_ValueChanged(object sender, System.EventArgs e)
		{
			if(!initializingControl)
				chart.ChartTitle.Size = new Size((int)widthEdit.Value, (int)heightEdit.Value);
		}

		/// <summary>
		/// The dialog is given the title's own Background object, and nothing is read back from the
		/// dialog here.
		/// </summary>
		private void backgroundButton_Click(object sender, System.EventArgs e)
		{
            BackgroundDlg dlg =	new BackgroundDlg(chart.ChartTitle.Background);
			dlg.ShowDialog(this);
		}

		private void fontButton_Click(object sender, System.EventArgs e)
		{
			TextFormatDlg dlg =	new TextFormatDlg(chart.ChartTitle.TextFormat);
			dlg.ShowDialog(this);
		}
		#endregion



	}
}

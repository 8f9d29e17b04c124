/*
 * Shows and edits a chart's 3D cage, meaning its outline color and its rotation about the X, Y and
 * Z axes. InitPage stores the chart and copies its current values into the controls. While it does
 * this it sets initializingPage, so the ValueChanged handlers do not write those values back.
 * After that, each axis up-down writes its value into the chart's cage rotation on both
 * ValueChanged and Leave, and the color chooser writes the outline color when it raises its event.
 * The rotation increment control never touches the chart; it only sets the arrow step of the three
 * axis controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// ThreeDPage allows you to view and modify the 3D cage outline color and rotation of a Chart.
	/// </summary>
	public class ThreeDPage : System.Windows.Forms.TabPage, IPropertyPage
	{
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown xAxisUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown yAxisUpDown;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown zAxisUpDown;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown rotateUpDown;
		private IxsaVexColorChooserCtrl cageOutlineColorChooser;
		private System.Windows.Forms.Label label4;
		internal IxsaVexPropertySheet propSheet;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Describes the Chart to be viewed or modified.
		/// </summary>
		internal Chart chart = null;

		/// <summary>
		/// Set to True while the page is having its initial property values loaded.
		/// </summary>
		internal bool initializingPage = false;

		/// <summary>
		/// Constructor for ThreeDPage.
		/// </summary>
		public ThreeDPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = "3D";
		}//ThreeDPage



		/// <summary>
		/// This routine sets the values in this page from the values in the Chart object. It also saves the Chart to be edited.
		/// </summary>
		/// <param name="c">Chart object being edited.</param>
		/// <param name="sheet">IxsaVexPropertySheet</param>
		public void InitPage(Chart c, IxsaVexPropertySheet sheet)
		{
			// The handlers below dereference chart, so InitPage must run before the user can
			// interact with the page.
			chart = c;
			propSheet = sheet;

			// While this is true, the ValueChanged handlers skip their work, so loading the
			// controls neither rewrites the chart nor resets the increments.
			initializingPage = true;

			cageOutlineColorChooser.Color = chart.Grid.Cage.Outline.Color;

			// InitializeComponent limits each axis control to -1000 through 1000, and
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside its range. A
			// stored rotation beyond ±1000 therefore cannot be loaded.
			xAxisUpDown.Value = (decimal) chart.Grid.Cage.Rotation.XAxisRotation;
			yAxisUpDown.Value = (decimal) chart.Grid.Cage.Rotation.YAxisRotation;
			zAxisUpDown.Value = (decimal) chart.Grid.Cage.Rotation.ZAxisRotation;
			initializingPage = false;
		}//InitPage

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}//Dispose



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label7 = new System.Windows.Forms.Label();
			this.xAxisUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.yAxisUpDown = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.zAxisUpDown = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.rotateUpDown = new System.Windows.Forms.NumericUpDown();
			this.cageOutlineColorChooser = new IxsaVexColorChooserCtrl();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.xAxisUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yAxisUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zAxisUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rotateUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(104, 108);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 16);
			this.label7.TabIndex = 5;
			this.label7.Text = "&X Axis:";
			// 
			// xAxisUpDown
			// 
			this.xAxisUpDown.Location = new System.Drawing.Point(152, 104);
			this.xAxisUpDown.Maximum = new System.Decimal(new int[] {
																						1000,
																						0,
																						0,
																						0});
			this.xAxisUpDown.Minimum = new System.Decimal(new int[] {
																						1000,
																						0,
																						0,
																						-2147483648});
			this.xAxisUpDown.Name = "xAxisUpDown";
			this.xAxisUpDown.Size = new System.Drawing.Size(52, 20);
			this.xAxisUpDown.TabIndex = 6;
			this.xAxisUpDown.ValueChanged += new System.EventHandler(this.xAxisUpDown_ValueChanged);
			this.xAxisUpDown.Leave += new System.EventHandler(this.xAxisUpDown_Leave);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(104, 136);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "&Y Axis:";
			// 
			// yAxisUpDown
			// 
			this.yAxisUpDown.Location = new System.Drawing.Point(152, 132);
			this.yAxisUpDown.Maximum = new System.Decimal(new int[] {
																						1000,
																						0,
																						0,
																						0});
			this.yAxisUpDown.Minimum = new System.Decimal(new int[] {
																						1000,
																						0,
																						0,
																						-2147483648});
			this.yAxisUpDown.Name = "yAxisUpDown";
			this.yAxisUpDown.Size = new System.Drawing.Size(52, 20);
			this.yAxisUpDown.TabIndex = 8;
			this.yAxisUpDown.ValueChanged += new System.EventHandler(this.yAxisUpDown_ValueChanged);
			this.yAxisUpDown.Leave += new System.EventHandler(this.yAxisUpDown_Leave);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(104, 164);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "&Z Axis:";
			// 
			// zAxisUpDown
			// 
			this.zAxisUpDown.Location = new System.Drawing.Point(152, 160);
			this.zAxisUpDown.Maximum = new System.Decimal(new int[] {
																						1000,
																						0,
																						0,
																						0});
			this.zAxisUpDown.Minimum = new System.Decimal(new int[] {
																						1000,
																						0,
																						0,
																						-2147483648});
			this.zAxisUpDown.Name = "zAxisUpDown";
			this.zAxisUpDown.Size = new System.Drawing.Size(52, 20);
			this.zAxisUpDown.TabIndex = 10;
			this.zAxisUpDown.ValueChanged += new System.EventHandler(this.zAxisUpDown_ValueChanged);
			this.zAxisUpDown.Leave += new System.EventHandler(this.zAxisUpDown_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(42, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "&Rotation Increment:";
			// 
			// rotateUpDown
			// 
			this.rotateUpDown.Location = new System.Drawing.Point(152, 78);
			this.rotateUpDown.Maximum = new System.Decimal(new int[] {
																						180,
																						0,
																						0,
																						0});
			this.rotateUpDown.Minimum = new System.Decimal(new int[] {
																						1,
																						0,
																						0,
																						0});
			this.rotateUpDown.Name = "rotateUpDown";
			this.rotateUpDown.Size = new System.Drawing.Size(52, 20);
			this.rotateUpDown.TabIndex = 4;
			this.rotateUpDown.Value = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 0});
			this.rotateUpDown.ValueChanged += new System.EventHandler(this.rotateUpDown_ValueChanged);
			this.rotateUpDown.Leave += new System.EventHandler(this.rotateUpDown_Leave);
			// 
			// cageOutlineColorChooser
			// 
			this.cageOutlineColorChooser.Color = System.Drawing.Color.White;
			this.cageOutlineColorChooser.Location = new System.Drawing.Point(152, 26);
			this.cageOutlineColorChooser.Name = "cageOutlineColorChooser";
			this.cageOutlineColorChooser.Size = new System.Drawing.Size(102, 24);
			this.cageOutlineColorChooser.TabIndex = 2;
			this.cageOutlineColorChooser.ColorChangedEvent += new IxsaVexColorChooserCtrl.ColorChangedEventHandler(this.cageOutlineColorChooser_ColorChangedEvent);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(20, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(204, 16);
			this.label4.TabIndex = 1;
			this.label4.Text = "Cage Wall Outline Color:";
			// 
			// ThreeDPage
			// 
			this.Controls.Add(this.cageOutlineColorChooser);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.rotateUpDown);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.zAxisUpDown);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.yAxisUpDown);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.xAxisUpDown);
			this.Name = "ThreeDPage";
			this.Size = new System.Drawing.Size(500, 430);
			((System.ComponentModel.ISupportInitialize)(this.xAxisUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yAxisUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zAxisUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rotateUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the increment to all three axis controls. For example, with 15 selected, one
		/// up-arrow click on X moves it from 30 to 45. Unlike the ValueChanged handler below, this
		/// runs without the initializingPage check.
		/// </summary>
		private void rotateUpDown_Leave(object sender, System.EventArgs e) {
			decimal tempval = rotateUpDown.Value;
			xAxisUpDown.Increment = tempval;
			yAxisUpDown.Increment = tempval;
			zAxisUpDown.Increment = tempval;
		}

		private void rotateUpDown_ValueChanged(object sender, System.EventArgs e) {
			if (!initializingPage) {
				decimal tempval = rotateUpDown.Value;
				xAxisUpDown.Increment = tempval;
				yAxisUpDown.Increment = tempval;
				zAxisUpDown.Increment = tempval;
			}	
		}

		/// <summary>
		/// Converts the decimal to float for the cage rotation. This Leave handler applies the
		/// value even though it has no initializingPage check.
		/// </summary>
		private void xAxisUpDown_Leave(object sender, System.EventArgs e) {
			chart.Grid.Cage.Rotation.XAxisRotation = (float) xAxisUpDown.Value;
		}

		private void xAxisUpDown_ValueChanged(object sender, System.EventArgs e) {
			if (!initializingPage) {
				chart.Grid.Cage.Rotation.XAxisRotation = (float) xAxisUpDown.Value;
			}	
		}

		private void yAxisUpDown_Leave(object sender, System.EventArgs e) {
			chart.Grid.Cage.Rotation.YAxisRotation = (float) yAxisUpDown.Value;
		}

		private void yAxisUpDown_ValueChanged(object sender, System.EventArgs e) {
			if (!initializingPage) {
				chart.Grid.Cage.Rotation.YAxisRotation = (float) yAxisUpDown.Value;
			}	
		}

		private void zAxisUpDown_Leave(object sender, System.EventArgs e) {
			chart.Grid.Cage.Rotation.ZAxisRotation = (float) zAxisUpDown.Value;
		}

		private void zAxisUpDown_ValueChanged(object sender, System.EventArgs e) {
			if (!initializingPage) {
				chart.Grid.Cage.Rotation.ZAxisRotation = (float) zAxisUpDown.Value;
			}
		}

		/// <summary>
		/// Has no initializingPage check; every ColorChangedEvent from the chooser is copied
		/// straight to the cage outline.
		/// </summary>
		private void cageOutlineColorChooser_ColorChangedEvent(object sender, System.EventArgs e) {
			chart.Grid.Cage.Outline.Color = cageOutlineColorChooser.Color;
		}

		/// <summary>
		/// Updates the property sheet with the current chart.
		/// </summary>
		public void UpdatePage()
		{
		}//UpdatePage

	}//ThreeDPage

}//namespace

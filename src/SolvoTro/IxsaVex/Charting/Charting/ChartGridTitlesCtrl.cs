namespace SolvoTro.IxsaVex.Charting.Charting
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using SolvoTro.IxsaVex.Charting;
	using System.ComponentModel;

	/// <summary>
	/// Summary description for ChartGridTitlesCtrl.
	/// </summary>
	internal class ChartGridTitlesCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The two editors are stacked: the title editor starts at y=6 and is 93 high, ending at
		/// 99, and the grid titles editor starts at 102.
		/// </summary>
		private ChartTitleCtrl chartTitle1;
		private GridTitlesCtrl gridTitles1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		#region Constructors and Destructor
		/// <summary>
		/// Constructor.Initializes the control
		/// </summary>
		public ChartGridTitlesCtrl()
		{
			InitializeComponent();
		}		
		#endregion

		#region Public Methods
		/// <summary>
		/// Call this before the user edits anything. The child editors' handlers use the chart
		/// given here, so both editors edit the same chart.
		/// </summary>
		public void InitChartGridTitles(Chart c)
		{
			// Only this editor's loading is shown here. It loads the title's current values into
			// its fields.
			this.chartTitle1.InitUserControl(c);
			this.gridTitles1.InitUserControl(c);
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
			this.chartTitle1 = new ChartTitleCtrl();
			this.gridTitles1 = new GridTitlesCtrl();
			this.SuspendLayout();
			// 
			// chartTitle1
			// 
			this.chartTitle1.Location = new System.Drawing.Point(3, 6);
			this.chartTitle1.Name = "chartTitle1";
			this.chartTitle1.Size = new System.Drawing.Size(492, 93);
			this.chartTitle1.TabIndex = 0;
			// 
			// gridTitles1
			// 
			this.gridTitles1.Location = new System.Drawing.Point(3, 102);
			this.gridTitles1.Name = "gridTitles1";
			this.gridTitles1.Size = new System.Drawing.Size(492, 324);
			this.gridTitles1.TabIndex = 1;
			// 
			// ChartGridTitlesCtrl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.gridTitles1,
																		  this.chartTitle1});
			this.Name = "ChartGridTitlesCtrl";
			this.Size = new System.Drawing.Size(496, 424);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}

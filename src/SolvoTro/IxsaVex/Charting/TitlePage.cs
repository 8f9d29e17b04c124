using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// TitlePage allows you to view and modify the chart grid titles in a Chart.
	/// </summary>
	public class TitlePage : System.Windows.Forms.TabPage, IPropertyPage
	{
		private SolvoTro.IxsaVex.Charting.Charting.ChartGridTitlesCtrl chartGridTitlesCtrl1;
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
		/// The constructor for the TitlePage.
		/// </summary>
		public TitlePage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Tab caption; InitializeComponent also sets the page Name to "Title".
			this.Text = "Title";
		}//TitlePage

		/// <summary>
		/// This routine sets the values in this page from the values in the Chart object. It also saves the Chart to be edited.
		/// </summary>
		/// <param name="c">Chart object being edited.</param>
		/// <param name="sheet">IxsaVexPropertySheet</param>
		public void InitPage(Chart c, IxsaVexPropertySheet sheet)
		{
			chart = c;
			propSheet = sheet;
			// Only this page's own handlers read the flag, and they cannot run during the call
			// below; the titles control is handed the chart directly.
			initializingPage = true;

			// The titles control holds its own reference to c, so this page's chart field is not
			// consulted when titles are edited.
			this.chartGridTitlesCtrl1.InitChartGridTitles(c);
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
		}



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chartGridTitlesCtrl1 = new SolvoTro.IxsaVex.Charting.Charting.ChartGridTitlesCtrl();
			// 
			// chartGridTitlesCtrl1
			// 
			this.chartGridTitlesCtrl1.Location = new System.Drawing.Point(3, 3);
			this.chartGridTitlesCtrl1.Name = "chartGridTitlesCtrl1";
			this.chartGridTitlesCtrl1.Size = new System.Drawing.Size(500, 430);
			this.chartGridTitlesCtrl1.TabIndex = 0;
			// 
			// TitlePage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.chartGridTitlesCtrl1});
			this.Size = new System.Drawing.Size(500, 430);
			this.Name = "Title";

		}
		#endregion

		/// <summary>
		/// Updates the property page with the current chart.
		/// </summary>
		public void UpdatePage()
		{
		}//UpdatePage

	}//TitlePage

}//namespace

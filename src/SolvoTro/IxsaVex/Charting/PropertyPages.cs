using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// A page of the chart's property sheet that edits one part of the chart in a property grid.
	/// The plain form of the sheet's pages below, written from their caller
	/// (Chart.LoadPropertyPages). Changes show on the chart as they are made.
	/// </summary>
	public abstract class PropertyGridPage : TabPage, IPropertyPage
	{
		protected Chart chart;
		protected IxsaVexPropertySheet propSheet;
		protected PropertyGrid propertyGrid = new PropertyGrid();

		protected PropertyGridPage(string text)
		{
			Text = text;
			propertyGrid.Dock = DockStyle.Fill;
			Controls.Add(propertyGrid);
		}

		/// <summary>The part of the chart that the page edits.</summary>
		protected abstract object GetPageObject();

		public void InitPage(Chart c, IxsaVexPropertySheet sheet)
		{
			chart = c;
			propSheet = sheet;
			UpdatePage();
		}

		public void UpdatePage()
		{
			propertyGrid.SelectedObject = chart == null ? null : GetPageObject();
		}
	}

	public class SeriesPage : PropertyGridPage
	{
		public SeriesPage() : base("Series") { }
		protected override object GetPageObject() { return chart.SeriesDrawingList.ToArray(); }
	}

	public class AxisPage : PropertyGridPage
	{
		public AxisPage() : base("Axis") { }
		protected override object GetPageObject() { return chart.Grid; }
	}

	public class LegendPage : PropertyGridPage
	{
		public LegendPage() : base("Legend") { }
		protected override object GetPageObject() { return chart.Legend; }
	}

	public class AnnotationPage : PropertyGridPage
	{
		public AnnotationPage() : base("Annotation") { }
		protected override object GetPageObject() { return chart.AnnotationList.ToArray(); }
	}

	/// <summary>Chooses the chart type from the list of types.</summary>
	public class GalleryPage : TabPage, IPropertyPage
	{
		private Chart chart;
		private ListBox chartTypeList = new ListBox();

		public GalleryPage()
		{
			Text = "Gallery";
			chartTypeList.Dock = DockStyle.Fill;
			chartTypeList.Items.AddRange(Enum.GetNames(typeof(ChartType)));
			chartTypeList.SelectedIndexChanged += new EventHandler(ChartTypeList_SelectedIndexChanged);
			Controls.Add(chartTypeList);
		}

		public void InitPage(Chart c, IxsaVexPropertySheet sheet)
		{
			chart = c;
			UpdatePage();
		}

		public void UpdatePage()
		{
			if (chart != null)
				chartTypeList.SelectedItem = chart.ChartType.ToString();
		}

		private void ChartTypeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (chart != null && chartTypeList.SelectedItem != null)
				chart.ChartType = (ChartType)Enum.Parse(typeof(ChartType), (string)chartTypeList.SelectedItem);
		}
	}

	/// <summary>Shows the chart engine's name and version.</summary>
	public class AboutPage : TabPage, IPropertyPage
	{
		private Label aboutLabel = new Label();

		public AboutPage()
		{
			Text = "About";
			aboutLabel.Dock = DockStyle.Fill;
			aboutLabel.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(aboutLabel);
		}

		public void InitPage(Chart c, IxsaVexPropertySheet sheet)
		{
			UpdatePage();
		}

		public void UpdatePage()
		{
			AssemblyName name = typeof(Chart).Assembly.GetName();
			aboutLabel.Text = "Charting engine\r\nVersion " + name.Version;
		}
	}
}

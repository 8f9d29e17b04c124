using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;

namespace SolvoTro.IxsaVex.Charting.Designer
{
	/// <summary>
	/// One chart type in the chart type drop-down: its name and its preview picture, taken from
	/// the assembly's resources as the quick layout page's LayoutItem does (nothing is drawn
	/// when the picture is not there). Written from its caller (ChartTypeDropDown).
	/// </summary>
	internal class GalleryItem
	{
		internal ChartType chartType;
		internal Bitmap bitmap = null;

		public GalleryItem(ChartType type)
		{
			chartType = type;
		}

		public override string ToString()
		{
			return chartType.ToString();
		}

		internal void DrawImage(Graphics g, Rectangle rect)
		{
			if (bitmap == null)
			{
				string name = "SolvoTro.IxsaVex.Charting.Gallery." + chartType.ToString() + ".Png";
				Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
				if (st != null)
					bitmap = new Bitmap(st);
			}
			if (bitmap != null)
				g.DrawImage(bitmap, new Point(rect.X, rect.Y));

			g.Flush(FlushIntention.Sync);
		}
	}
}

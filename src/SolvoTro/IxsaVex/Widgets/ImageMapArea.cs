using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Web;
using System.Web.UI;

namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>
	/// Writes the image-map AREA of a widget part (needle, zone, bulb) from its outline path, in
	/// the widget's coordinates (the path is in its device's, hence the device offset), in the
	/// same form as the chart's image-map areas. Written from its callers.
	/// </summary>
	internal static class ImageMapArea
	{
		internal static void WritePoly(HtmlTextWriter output, Point deviceOffset, GraphicsPath path,
			string url, string tooltipText, string customText)
		{
			if (path == null || path.PointCount == 0)
				return;
			StringBuilder coords = new StringBuilder();
			foreach (PointF point in path.PathPoints)
				coords.AppendFormat("{0},{1} ", (int)(point.X + deviceOffset.X), (int)(point.Y + deviceOffset.Y));
			string title = HttpUtility.HtmlEncode(tooltipText);
			if (url == null || url.Length == 0)
				output.Write("<AREA SHAPE=POLY COORDS=\"{0}\" ALT=\"{1}\" TITLE=\"{2}\" {3}>", coords, title, title, customText);
			else
				output.Write("<AREA SHAPE=POLY COORDS=\"{0}\" HREF=\"{1}\" ALT=\"{2}\" TITLE=\"{3}\" {4}>", coords, url, title, title, customText);
			output.WriteLine();
		}
	}
}

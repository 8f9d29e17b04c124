/*
 * Builds closed GraphicsPath outlines of rectangles whose corners are rounded to a given radius.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace PopupDialogLib
{
	public static class RoundedRectangles
	{
		public static GraphicsPath CreateBorder(Rectangle rect, int radius)
		{
			return CreateBorder(rect.Left, rect.Top, rect.Width, rect.Height, radius);
		}

		/// <summary>
		/// Traces the corners clockwise from the top-right; each arc fills a square with sides of
		/// one diameter, and GraphicsPath joins consecutive arcs with straight edges. Example: x 0,
		/// y 0, width 100, height 50, radius 10 gives diameter 20, so the arcs sit at (80,0),
		/// (80,30), (0,30) and (0,0).
		/// </summary>
		public static GraphicsPath CreateBorder(int x, int y, int width, int height, int radius)
		{
			int rightedge = x + width;
			int bottomedge = y + height;
			int diameter = radius * 2;
			int xRight = rightedge - diameter;
			int yBottom = bottomedge - diameter;
			GraphicsPath roundedRect = new GraphicsPath();
			roundedRect.StartFigure();
			roundedRect.AddArc(xRight, y, diameter, diameter, 270, 90);
			roundedRect.AddArc(xRight, yBottom, diameter, diameter, 0, 90);
			roundedRect.AddArc(x, yBottom, diameter, diameter, 90, 90);
			roundedRect.AddArc(x, y, diameter, diameter, 180, 90);
			roundedRect.CloseFigure();
			return roundedRect;
		}//CreateBorder
	}
}

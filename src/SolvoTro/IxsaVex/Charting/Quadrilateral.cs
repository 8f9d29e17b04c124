using System.Drawing;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// A four-cornered side of a 3D pie slice (from the centre to the rim, down by the pie's
	/// thickness). A side that is not drawable (isDrawable false) draws nothing. Written from its
	/// caller (Marker3DPie).
	/// </summary>
	internal class Quadrilateral
	{
		private PointF[] points;
		private bool isDrawable;

		public Quadrilateral(PointF p1, PointF p2, PointF p3, PointF p4, bool isDrawable)
		{
			points = new PointF[] { p1, p2, p3, p4 };
			this.isDrawable = isDrawable;
		}

		/// <summary>Fills the side and outlines it.</summary>
		public void Draw(Graphics g, Line outline, Background fill)
		{
			if (!isDrawable)
				return;
			fill.FillPolygon(g, points, false);
			outline.PaintPolygon(g, points);
		}

		/// <summary>Fills the side.</summary>
		public void Draw(Graphics g, Background fill)
		{
			if (!isDrawable)
				return;
			fill.FillPolygon(g, points, false);
		}
	}
}

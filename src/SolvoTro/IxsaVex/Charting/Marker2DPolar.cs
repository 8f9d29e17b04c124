/*
 * A line marker for polar charts: the base constructor gets only the center's X as its axis-zero
 * value, then pointXAxisZero is set to the whole center point.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DPolar : Marker2DLine
	{
		public Marker2DPolar(Grid grid,
			SeriesDrawing wrapper,
			int dataPointIndex,
			PointF p,
			Marker2DLine prev,
			PointF centerPoint,
			TextPainter.LabelPosition pos,
			ArrayList markerLabelData): base(grid,wrapper, dataPointIndex,p, prev, centerPoint.X, pos, markerLabelData)
		{
			// Assigned after the base constructor has run, so this center point, with both
			// coordinates, is the value the marker keeps.
			pointXAxisZero = centerPoint;

		}
	}
}

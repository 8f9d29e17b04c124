/*
 * A line marker for stick charts that adds nothing to Marker2DLine; its constructor passes every
 * argument, including the horizontal axis-zero value, straight to the base.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DStick : Marker2DLine
	{
		public Marker2DStick(Grid grid,
			SeriesDrawing wrapper,
			int dataPointIndex,
			PointF p,
			Marker2DLine prev,
			float xAxisZero,
			TextPainter.LabelPosition pos,
			ArrayList markerLabelData): base(grid,wrapper, dataPointIndex,p, prev, xAxisZero, pos, markerLabelData)
		{
		}
	}
}

using System;
using System.Windows.Forms;
using System.Drawing;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public partial class GridRadar : AxisVisualBase
	{
		internal PointF centerPoint;

		/// <summary>
		/// Construct a Paint'able grid lines for a Radar Axis
		/// </summary>
		public GridRadar(AxisBase axis, PointF center):base(axis)
		{
			centerPoint = center;
		}
		/// <summary>
		/// One ring per major tick value from the active minimum to the maximum: a circle, or the
		/// polygon through the spokes when GridLineType is Polygon.
		/// </summary>
		protected void DrawGridLines(PaintEventArgs e)
		{
			AxisRadar radar = (AxisRadar)axis;
			double tickInterval = radar.MajorTickInterval;
			if (0.0 >= tickInterval)
				return;
			double minValue = radar.GetActiveMinValue();
			double maxValue = radar.GetActiveMaxValue();
			Line line = radar.GridLineProperties;
			for (double value = minValue; value <= maxValue; value += tickInterval)
			{
				if (GridLineType.Polygon == radar.GridLineType && radar.spokeTotal > 2)
				{
					PointF[] points = new PointF[radar.spokeTotal];
					for (int spoke = 0; spoke < radar.spokeTotal; spoke++)
						points[spoke] = radar.TransformRadialPoint(spoke, value);
					line.PaintPolygon(e.Graphics, points);
				}
				else
				{
					float radius = Math.Abs(radar.TransformPoint(value));
					line.PaintCircle(e, new RectangleF(centerPoint.X - radius, centerPoint.Y - radius, 2f * radius, 2f * radius));
				}
			}
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				// Nothing is drawn unless grid lines are on. Exceptions while drawing are
				// discarded.
				if(axis.GridLinesOn)
				{
					DrawGridLines(e);
				}
			}
			catch(Exception)
			{
			}
		}
	}
}

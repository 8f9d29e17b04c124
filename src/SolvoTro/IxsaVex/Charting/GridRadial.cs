/*
 * Draws circular grid lines for a radial axis, one circle around centerPoint per major tick value
 * between the active minimum and maximum. The starting value follows the tick mode: either
 * minValue itself or the multiple of MajorTickInterval at or below it, and a start below minValue
 * is stepped past without drawing. Any exception ends drawing silently.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This class will draw the grid lines for a radial axis.
	/// </summary>
	public class GridRadial : AxisVisualBase
	{
		internal PointF centerPoint;

		/// <summary>
		/// Construct a Paint'able radial grid lines.
		/// </summary>
		public GridRadial(AxisBase axis, PointF center) : base(axis)
		{
			centerPoint = center;
		}
		public override void Paint (PaintEventArgs e)
		{
			try
			{
				if(axis.GridLinesOn)
				{
					DrawGridLines(e);
				}
			}
			catch(Exception)
			{
			}
		}
		protected void DrawGridLines(PaintEventArgs e)
		{
			try
			{
				double tickInterval = ((AxisRadial)axis).MajorTickInterval;
				// A zero interval would never advance the loop.
				if(0.0 == tickInterval)
				{
					return;
				}
				double minValue = ((AxisRadial)axis).GetActiveMinValue();
				double maxValue = ((AxisRadial)axis).GetActiveMaxValue();
				double curTickValue = 0.0;
				if(TickMode.OnStartAtMinValue == ((AxisRadial)axis).TickMode)
				{
					curTickValue = minValue;
				}
				else
				{
					// For example, with min 8 and interval 5, IEEERemainder gives -2, the start of
					// 10 is above 8, so it steps back to 5.
					double remainder = System.Math.IEEERemainder(minValue, tickInterval);
					if(0 == remainder)
					{
						curTickValue = minValue;
					}
					else
					{
						curTickValue = minValue - (float)remainder;
						if(curTickValue > minValue)
						{
							curTickValue -= tickInterval;
						}
					}
				}
				RectangleF rect = new RectangleF(0.0f, 0.0f, 0.0f, 0.0f);
				PointF point1;
				float radius = 0.0f;
#pragma warning disable 219
				float minWorldExtent = ((AxisRadial)axis).GetMinWorldExtent();
				float maxWorldExtent = ((AxisRadial)axis).GetMaxWorldExtent();
#pragma warning restore 219
				while(curTickValue <= maxValue)
				{
					// create points
					point1 = ((AxisRadial)axis).TransformToPoint(curTickValue);
					if(curTickValue >= minValue)
					{
						// The radius is the horizontal distance of the tick point from the center,
						// falling back to the vertical distance when the point lies directly above
						// or below it.
						radius = point1.X - centerPoint.X;

						if(radius == 0)
							radius = centerPoint.Y - point1.Y;

						// The circle's bounding square has side 2 × radius, centred on
						// centerPoint.
						rect.X = centerPoint.X - radius;
						rect.Y = centerPoint.Y - radius;
						rect.Width = radius * 2.0f;
						rect.Height = radius * 2.0f;
						Line line = ((AxisRadial)axis).GridLineProperties;
						line.PaintCircle(e, rect);
					}
					curTickValue += tickInterval;
				}
			}
			catch(Exception)
			{
			}
		}
	}
}

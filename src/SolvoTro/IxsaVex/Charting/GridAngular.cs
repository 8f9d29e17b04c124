/*
 * Draws the spoke grid lines of an angular axis, one line per tick value from the active minimum
 * up to the maximum. The first value is either minValue, when the tick mode starts there, or the
 * multiple of the tick interval at or below it, and any value still below minValue is stepped past
 * without drawing. Each line is painted with the axis's GridLineProperties, and any exception ends
 * drawing silently.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class GridAngular : AxisVisualBase
	{
		internal PointF centerPoint;

		/// <summary>
		/// construct a Paint'able grid lines for an Angular Axis.
		/// </summary>
		public GridAngular(AxisBase axis, PointF center) : base(axis)
		{
			centerPoint = center;
		}
		
		public override void Paint(PaintEventArgs e)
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
				double tickInterval = ((AxisAngular)axis).GetTickIntervalSpan();
				if(0.0 == tickInterval)
				{
					return;
				}
				float minValue = (float)((AxisAngular)axis).GetActiveMinValue();
				float maxValue = (float)((AxisAngular)axis).GetActiveMaxValue();
				float degPerRev = ((AxisAngular)axis).DegreesPerRevolution;
				double curTickValue = 0.0;

				// verify they don't ask for more than 500 major ticks
				long guardCount = (long) ((maxValue - minValue) / tickInterval);
				if(guardCount > 500)
				{
					tickInterval = (maxValue - minValue) / 10.0f;
				}
				if(TickMode.OnStartAtMinValue == ((AxisAngular)axis).TickMode)
				{
					curTickValue = minValue;
				}
				else
				{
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

				PointF point1;
				PointF point2;

				bool done = false;

				AxisAngular axis2D = axis as AxisAngular;

				while((curTickValue <= maxValue) && (!done))
				{
					if(curTickValue >= minValue)
					{
						// When both radii are -1, a full spoke runs from the axis point to
						// centerPoint; otherwise the line spans between the two configured radii
						// measured from the center.
						if((-1 == axis2D.GridLineStartRadius) && (-1 == axis2D.GridLineEndRadius))
						{
							point1 = axis2D.TransformPointOnAxis(curTickValue, 0);
							point2 = centerPoint;
						}
						else
						{
							point1 = axis2D.TransformPointFromCenter(curTickValue, axis2D.GridLineEndRadius);
							point2 = axis2D.TransformPointFromCenter(curTickValue, axis2D.GridLineStartRadius);
						}

						Line line = axis2D.GridLineProperties;
						line.PaintLine(e, point2, point1);
					}

					// For example, with min 0, degPerRev 360 and interval 30, lines are drawn at 0
					// through 330, and reaching 360 sets done.
					curTickValue += tickInterval;

					// We don't want to draw duplicate grid lines so we stop when we gethere there is only
					// "degPerRev" invervals to the endpoint of the Angular axis.
					if(curTickValue >= minValue + degPerRev)
					{
						done=true;
					}
				}
			}
			catch(Exception)
			{
			}
		}
	}
}

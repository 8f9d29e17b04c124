/*
 * Draws one grid line per major tick of a linear axis by reusing the tick generation of
 * AxisVisualTicks. Each line crosses the plot from depAxisStart to depAxisEnd on the other axis
 * instead of spanning a tick length. CreateMajorTick adds nothing, so every line is stored by
 * CreateMinorTicks in minorTickList, and DrawTicks paints only that list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class AxisVisualGridLines : AxisVisualTicks
	{
		// to determine how far to draw the grid lines across
		protected float depAxisStart = 0.0f;
		protected float depAxisEnd = 0.0f;
		public AxisVisualGridLines(AxisBase axis, PointF startPoint, PointF endPoint, 
			PaintEventArgs e, Line line, float depAxisStart, float depAxisEnd
			) : base(axis, startPoint, endPoint, e, line)
		{
			this.depAxisStart = depAxisStart;
			this.depAxisEnd = depAxisEnd;
		}

		public override void DrawTickMarks()
		{
			try
			{
				// Unlike the base class, neither TickMode nor a zero-length axis stops drawing
				// here; only GridLinesOn does.
				if (axis.GridLinesOn)
				{
					InitAxisTickVars();
					GenerateTicks();
					DrawTicks();
				}
			}
			catch(Exception)
			{
			}
		}
		public override void CreateMajorTick()
		{
			// don't have to do anything; no major ticks for grid
		}
		public override void CreateMinorTicks()
		{
			// The aligned start value can lie below minValue, and such a tick gets no grid line.
			if(curTickValue >= minValue)
			{
				try
				{
					if(null != minorTickList)
					{
						// if horizontal, make vertical ticks
						// if vertical, make horizontal ticks
						tickCoord = ((Axis2DLinear)axis).TransformPointNoGapAlign(curTickValue);
						// Log mode draws ten lines per decade at log10(i) times IntervalSpan past
						// the tick, for i from 1 to 10; with a span of 100, i = 2 lands about 30.1
						// on, and i = 10 lands one full span on, where the next decade starts.
						if(AxisMode.ValueLog == axis.AxisMode)
						{
							float tempInterval = ((Axis2DLinear)axis).IntervalSpan;
							for(int i = 1; i <= 10; i++)
							{
								if(isHorizontal)
								{
									p1.X = tickCoord + (float)(System.Math.Log10(i) * tempInterval);
									p2.X = tickCoord + (float)(System.Math.Log10(i) * tempInterval);
									p1.Y = depAxisStart;
									p2.Y = depAxisEnd;
								}
								else
								{
									// A vertical axis subtracts, because screen Y grows downward
									// and larger values sit higher.
									p1.Y = tickCoord - (float)(System.Math.Log10(i) * tempInterval);
									p2.Y = tickCoord - (float)(System.Math.Log10(i) * tempInterval);
									p1.X = depAxisStart;
									p2.X = depAxisEnd;
								}
								TickOnly tickInfo = new TickOnly();
								tickInfo.pt1 = p1;
								tickInfo.pt2 = p2;
								minorTickList.Add(tickInfo);
							}
						}
						else
						{
							if(isHorizontal)
							{
								p1.X = tickCoord;
								p2.X = tickCoord;
								p1.Y = depAxisStart;
								p2.Y = depAxisEnd;
							}
							else
							{
								p1.Y = tickCoord;
								p2.Y = tickCoord;
								p1.X = depAxisStart;
								p2.X = depAxisEnd;
							}
							TickOnly tickInfo = new TickOnly();
							tickInfo.pt1 = p1;
							tickInfo.pt2 = p2;
							minorTickList.Add(tickInfo);
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}
		public override void DrawTicks()
		{
			try
			{
				DrawMinorTicks();
			}
			catch(Exception)
			{
			}
		}
	}
}

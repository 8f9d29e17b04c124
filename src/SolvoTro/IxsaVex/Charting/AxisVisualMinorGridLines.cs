using System;
using System.Windows.Forms;
using System.Drawing;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// This class is utilized by a Grid object
	/// to draw minor grid lines on an Axis objec().  It merely modifies
	/// the AxisVisualGridLines class since these objects
	/// and properties are not collections.  Whereas the Axis
	/// can have other VisualObjects added as part of its
	/// collection; VisualObjects.
	public class AxisVisualMinorGridLines : AxisVisualGridLines
	{
		/// <summary>
		/// class constructor
		/// </summary>
		public AxisVisualMinorGridLines(AxisBase axis, PointF startPoint, 
			PointF endPoint, PaintEventArgs e, Line line,  float depAxisStart, 
			float depAxisEnd) : base(axis, startPoint, endPoint, e, line, depAxisStart, depAxisEnd)
		{
		}
		/// <summary>
		/// Gated by MinorGridLinesOn, independently of GridLinesOn.
		/// </summary>
		public override void DrawTickMarks()
		{
			try
			{
				if (((Axis2DLinear)axis).MinorGridLinesOn)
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
		
		/// <summary>
		/// method to generate minor grid lines
		/// </summary>
		public override void CreateMinorTicks()
		{
			try
			{
				// Unlike the base class, there is no check against the minimum value and no
				// clipping to the extents.
				if(null != minorTickList)
				{
					// draw evenly spaced minor grid lines
					for(int i = 1; i <= minorTicks; i++)
					{
						// Stops once the current major value is at or past the maximum, so no
						// minor lines follow the last major line. The rounding tolerance matches
						// the generation loop.
						if((curTickValue >= maxValue) || 
							(Math.Round(curTickValue, 14) >= Math.Round(maxValue, 15)))
								break;
						p1.X = float.NaN;
						p1.Y = float.NaN;
						p2.X = float.NaN;
						p2.Y = float.NaN;
						if(isHorizontal)
						{
							if(AxisMode.ValueLog == axis.AxisMode)
							{
								p1.X = tickCoord + (float)((System.Math.Log10(i)) * intervalSpan);
							}
							else
							{
								p1.X = tickCoord + (minorTickSpacing * i);
							}
							p2.X = p1.X;
							p1.Y = depAxisStart;
							p2.Y = depAxisEnd;
						}
						else
						{
							if(AxisMode.ValueLog == axis.AxisMode)
							{
								p1.Y = tickCoord - (float)((System.Math.Log10(i)) * intervalSpan);
							}
							else
							{
								p1.Y = tickCoord - (minorTickSpacing * i);
							}
							p2.Y = p1.Y;
							Axis2DLinear axis2D = (Axis2DLinear) axis;
							p1.X = depAxisStart;
							p2.X = depAxisEnd;
						}
						if((!float.IsNaN(p1.X)) && (!float.IsNaN(p1.Y)) && (!float.IsNaN(p2.X)) 
							&& (!float.IsNaN(p2.Y)))
						{
							TickOnly tickInfo = new TickOnly();
							tickInfo.pt1 = p1;
							tickInfo.pt2 = p2;
							minorTickList.Add(tickInfo);
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}
	}
}

/*
 * Paints a straight radial axis as a line from startPoint to endPoint and, unless TickMode is Off,
 * its ticks and labels. DrawTickMarks walks from a start value aligned to MajorTickInterval up to
 * the active max and maps each value with TransformToPoint. It builds tick segments across the
 * axis, anchored at startPoint's Y for a horizontal axis or its X otherwise. When
 * AutoAdjustAlignment is set, label alignment comes from AxisPosition and is written into the
 * axis' shared LabelProperties. Exceptions are caught and dropped, ending the pass silently.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Draws a straight radial axis with its tick marks and labels.
	/// </summary>
	public class AxisVisual2DRadial : AxisVisualBase
	{
		internal RectangleF hitTestRect;
		/// <summary>
		/// Ticks read only this point's Y on a horizontal axis or its X on a vertical one.
		/// </summary>
		internal PointF startPoint;
		internal PointF endPoint;

		public AxisVisual2DRadial(AxisBase axis,
			PointF startPoint, PointF endPoint, RectangleF rectHitTest):base(axis)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.hitTestRect = rectHitTest;
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				base.Paint(e);
				using (Pen axisPen = new Pen(axis.Color,axis.LineWidth))
				{
					g.DrawLine(axisPen,startPoint,endPoint);

					if(((AxisRadial)this.axis).TickMode != TickMode.Off)
						DrawTickMarks(e, axisPen);
				}//using
			}
			catch(Exception)
			{
			}
		}

		protected void DrawTickMarks(PaintEventArgs e, Pen pen)
		{	
			try
			{
				Graphics g = e.Graphics;

				double majorTickSpan = ((AxisRadial)this.axis).MajorTickInterval;

				// A zero interval would never advance the loop; unlike the angular and radar axes
				// there is no cap on the tick count here.
				if(0 == majorTickSpan)
					return;

				double axisMinValue = ((AxisRadial)this.axis).GetActiveMinValue();
				double axisMaxValue = ((AxisRadial)this.axis).GetActiveMaxValue();

				TickDrawStyle tickStyle = ((AxisRadial)this.axis).TickDrawStyle;
				int minorTicks = ((AxisRadial)this.axis).MinorTicks;

				float tickSize = ((AxisRadial)this.axis).TickSize;

				bool bAxisIsHorz = ((AxisRadial)this.axis).IsAxisHorizontal();
				PolarAxisPositionType radialPos = ((AxisRadial)this.axis).AxisPosition;

				float minorTickSpacing = 0.0f;
				float minorTickSize = tickSize/2.0f;

				double curTickValue = 0.0f;

				//This will bring the curTickValue to just before / at-start-of valid range
				if( TickMode.OnStartAtMinValue == ((AxisRadial)this.axis).TickMode )
				{
					curTickValue = axisMinValue;
				}
				else
				{
					// As on the other axes, this puts the start at the largest multiple of the
					// span not above min: min 35 and span 10 give 30.
					double remainder = Math.IEEERemainder((double)axisMinValue,(double)majorTickSpan);

					if(0.0f == remainder) //right on it
					{
						curTickValue = axisMinValue;
					}
					else
					{
						curTickValue = axisMinValue - (float)remainder;
						if(curTickValue > axisMinValue)
							curTickValue -= majorTickSpan;
					}
				}

				//Draw ticks starting at curTickValue -> axisMaxValue
				if(minorTicks != 0)//only if need any minor ticks
				{
					minorTickSpacing = ((float)((AxisRadial)this.axis).GetTickIntervalSpan()/(minorTicks + 1));
				}


				PointF mainTickPoint = new PointF();
				PointF mainTickPoint2 = new PointF();
				PointF labelPt = new PointF();

				//the distance to draw the tick
				float minWorldExtent;
				float maxWorldExtent;
				minWorldExtent = ((AxisRadial)this.axis).GetMinWorldExtent();
				maxWorldExtent = ((AxisRadial)this.axis).GetMaxWorldExtent();

				while(curTickValue <= axisMaxValue)
				{
					// Computed before the range check because the minor ticks below use it even
					// when the major tick is skipped.
					PointF curAxisPoint = ((AxisRadial)this.axis).TransformToPoint(curTickValue);
					if(curTickValue >= axisMinValue)
					{
						// Horizontal: inside goes to Y - tickSize, outside to Y + tickSize, and
						// the label sits LabelOffset below the lower end; e.g. Y 100, tickSize 6
						// and ThroughAxis draw from 94 to 106 and put the label at 106 plus
						// LabelOffset.
						if(bAxisIsHorz) //bAxisIsHorz
						{
							mainTickPoint.X = curAxisPoint.X;
							mainTickPoint2.X = curAxisPoint.X;

							//Major ticks
							if(TickDrawStyle.InsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //inside
							{
								mainTickPoint.Y = startPoint.Y - tickSize;
							}
							else //outside
							{
								mainTickPoint.Y = startPoint.Y;
							}
				
							if(TickDrawStyle.OutsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //outside
							{
								mainTickPoint2.Y = startPoint.Y + tickSize;
							}
							else //inside
							{
								mainTickPoint2.Y = startPoint.Y;
							}

							labelPt.X = curAxisPoint.X;
							labelPt.Y = mainTickPoint2.Y + axis.LabelOffset;
						}//if(bAxisIsHorz)
						else
						{
							// Vertical: outside goes to X - tickSize, inside to X + tickSize, and
							// the label sits LabelOffset left of the left end.
							mainTickPoint.Y = curAxisPoint.Y;
							mainTickPoint2.Y = curAxisPoint.Y;

							//Major ticks
							if(TickDrawStyle.OutsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //outside
							{
								mainTickPoint.X = startPoint.X - tickSize;
							}
							else //inside
							{
								mainTickPoint.X = startPoint.X;
							}
				
							if(TickDrawStyle.InsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle) //inside
							{
								mainTickPoint2.X = startPoint.X + tickSize;
							}
							else //outside
							{
								mainTickPoint2.X = startPoint.X;
							}

							labelPt.Y = curAxisPoint.Y;
							labelPt.X = mainTickPoint.X - axis.LabelOffset;
						}

						g.DrawLine(pen,mainTickPoint,mainTickPoint2);
						if(axis.LabelProperties.AutoAdjustAlignment)
						{
							// Left and Right positions use Center and Near, Top and Bottom use Far
							// and Center; any other position keeps the current alignment.
							switch(radialPos)
							{
								case PolarAxisPositionType.Left:
								case PolarAxisPositionType.Right:
									axis.LabelProperties.HorizontalAlignment = StringAlignment.Center;
									axis.LabelProperties.VerticalAlignment = StringAlignment.Near;
									break;
								case PolarAxisPositionType.Top:
								case PolarAxisPositionType.Bottom:
									axis.LabelProperties.HorizontalAlignment = StringAlignment.Far;
									axis.LabelProperties.VerticalAlignment = StringAlignment.Center;
									break;
								default:
									break;
							}
						}

						String label = ((AxisRadial)this.axis).GetLabel(curTickValue);
						axis.LabelProperties.DrawString(e,label,labelPt);


					}//if(curTickValue >= minValue) 

					//regardless of whether curTickVlaue < axisMinValue or not,
					//draw minor ticks accordingly
					for(int i = 1; i <= minorTicks ; i++)
					{
						// Minor ticks step right along a horizontal axis and toward smaller Y
						// along a vertical one, with half the major length.
						if(bAxisIsHorz)
						{
							//Minor ticks
							mainTickPoint.X = curAxisPoint.X + (minorTickSpacing * i);
							mainTickPoint2.X = curAxisPoint.X + (minorTickSpacing * i);
							// Minor ticks falling outside the world extents are skipped.
							if(mainTickPoint.X >= minWorldExtent && mainTickPoint.X <= maxWorldExtent)
							{
								if(TickDrawStyle.InsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //inside
								{
									mainTickPoint.Y = startPoint.Y - minorTickSize;
								}
								else //outside
								{
									mainTickPoint.Y = startPoint.Y;
								}
				
								if(TickDrawStyle.OutsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //outside
								{
									mainTickPoint2.Y = startPoint.Y + minorTickSize;
								}
								else //inside
								{
									mainTickPoint2.Y = startPoint.Y;
								}

								g.DrawLine(pen,mainTickPoint,mainTickPoint2);
							}//if //Minor ticks
						}//if(bAxisIsHorz)
						else
						{
							//Minor ticks
							mainTickPoint.Y = curAxisPoint.Y - (minorTickSpacing * i);
							mainTickPoint2.Y = curAxisPoint.Y - (minorTickSpacing * i);
							if(mainTickPoint.Y >= minWorldExtent && mainTickPoint.Y <= maxWorldExtent)
							{
								if(TickDrawStyle.OutsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //outside
								{
									mainTickPoint.X = startPoint.X - minorTickSize;
								}
								else //inside
								{
									mainTickPoint.X = startPoint.X;
								}
				
								if(TickDrawStyle.InsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle) //inside
								{
									mainTickPoint2.X = startPoint.X + minorTickSize;
								}
								else //outside
								{
									mainTickPoint2.X = startPoint.X;
								}
								g.DrawLine(pen,mainTickPoint,mainTickPoint2);
							}//if //Draw Minor ticks
						}//

					}//for
					// Values below min still advance here, so the walk reaches the first in-range
					// tick.
					curTickValue += majorTickSpan;
				}//while

			}
			catch(Exception )
			{
			}
		}//DrawTickMarks

	}//AxisVisualRadial2D

} //namespace

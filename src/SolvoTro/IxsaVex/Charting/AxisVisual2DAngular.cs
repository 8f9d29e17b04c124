/*
 * Paints an angular axis as the ellipse inscribed in axisRect, then its tick marks and labels
 * unless TickMode is Off. Paint picks the tick source: the axis' MajorTickGenerator when one is
 * set, otherwise a fixed step from GetTickIntervalSpan. Both paths pass each tick value to
 * DrawSingleTick, which turns values and offsets into screen points through
 * AxisAngular.TransformPointOnAxis. Label alignment is written into the axis' shared
 * LabelProperties before each label is drawn, so the last tick's settings stay on the axis
 * afterwards. Any exception while painting is caught and dropped, which ends the pass without a
 * message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Draws an angular axis as a circle with its tick marks and labels.
	/// </summary>
	public class AxisVisual2DAngular : AxisVisualBase
	{
		internal Region hitTestRegion;
		internal Rectangle axisRect;
		/// <summary>
		/// Integer centre of axisRect; DrawSingleTick compares rounded label points against it to
		/// choose label alignment.
		/// </summary>
		internal Point centerPoint;		

		/// <summary>
		/// The angular axis drawn as the ellipse in axisRect around its centre. The caller disposes
		/// its region, so the hit test keeps a copy.
		/// </summary>
		public AxisVisual2DAngular(AxisBase axis, Rectangle axisRect, Region hitTestRegion) : base(axis)
		{
			this.axisRect = axisRect;
			// Integer division truncates, e.g. X 10 and Width 101 give a centre X of 60.
			this.centerPoint = new Point(axisRect.X + axisRect.Width / 2, axisRect.Y + axisRect.Height / 2);
			this.hitTestRegion = hitTestRegion.Clone();
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				base.Paint(e);

				using (Pen axisPen = new Pen(axis.Color,axis.LineWidth))
				{
					g.DrawEllipse(axisPen,this.axisRect);

					// The cast needs an AxisAngular axis; with TickMode Off neither ticks nor
					// labels are drawn, only the ellipse.
					if(((AxisAngular)this.axis).TickMode != TickMode.Off)
					{
						// A generator takes precedence over the interval, and the generator path
						// draws no minor ticks.
						if(axis.MajorTickGenerator != null)
							DrawTickMarksTickGenerator(e, axisPen);
						else
							DrawTickMarksTickInterval(e, axisPen);
					}
				}//using

			}
			catch(Exception )
			{
			}
		}


		protected void DrawTickMarksTickInterval(PaintEventArgs e, Pen pen)
		{
			try
			{
				double majorTickSpan = ((AxisAngular)this.axis).GetTickIntervalSpan();

				// A zero span could never advance the loop below, so nothing is drawn.
				if(0 == majorTickSpan)
					return;

				float axisMinValue = (float)((AxisAngular)this.axis).GetActiveMinValue();
				float axisMaxValue = (float)((AxisAngular)this.axis).GetActiveMaxValue();

				float degreesPerRevolution = ((AxisAngular)this.axis).DegreesPerRevolution;

				TickDrawStyle tickStyle = ((AxisAngular)this.axis).TickDrawStyle;
				int minorTicks = ((AxisAngular)this.axis).MinorTicks;

				float tickSize = ((AxisAngular)this.axis).TickSize;
				float minorTickSpacing = 0.0f;
				float minorTickSize = tickSize/2.0f;

				double curTickValue = 0.0f;

				// Over 500 ticks the step becomes a tenth of the range, e.g. 0 to 360 with a span
				// of 0.5 gives 720 ticks, so the step becomes 36.
				long tickCount = (long)((axisMaxValue - axisMinValue)/majorTickSpan);
				if(tickCount > 500L) //TO prevent very fine ticks
					majorTickSpan = (axisMaxValue - axisMinValue)/10.0f;

				//This will bring the curTickValue to just before / at-start-of valid range
				if( TickMode.OnStartAtMinValue == ((AxisAngular)this.axis).TickMode )
				{
					curTickValue = axisMinValue;
				}
				else
				{

					// IEEERemainder rounds the quotient to the nearest even integer, so the
					// remainder can be negative: min 25 with span 10 gives 5 and a start of 20,
					// while min 35 gives -5 and a start of 40, which is above min and drops to 30.
					// Either way the start is the largest multiple of the span not above min.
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
					minorTickSpacing = ((float)((AxisAngular)this.axis).GetTickIntervalSpan()/(minorTicks + 1));

				PointF ptInner = new PointF();
				PointF ptOuter = new PointF();
				PointF ptLabel = new PointF();

				bool bExit = false;
				// Values below min are stepped over without drawing; they only bring the walk up
				// to the first in-range tick.
				while(curTickValue <= axisMaxValue && !bExit)
				{
					if(curTickValue >= axisMinValue)
					{
						DrawSingleTick(e, pen, curTickValue, axisMinValue, axisMaxValue,tickStyle,ptInner,ptOuter,ptLabel,minorTicks,tickSize,minorTickSpacing,minorTickSize);
					}//if

					curTickValue += majorTickSpan;
					// Stopping one revolution past min keeps a full circle from repeating its
					// first tick: min 0, max 360, 360 degrees per revolution and a span of 90 draw
					// 0, 90, 180 and 270, and 360 ends the loop.
					if(curTickValue >= (axisMinValue + degreesPerRevolution))
						bExit = true;
				}//while
			}
			catch(Exception)
			{
			}
		}


		protected void DrawTickMarksTickGenerator(PaintEventArgs e, Pen pen)
		{
			try
			{
				// The generator receives the float-cast range; ticks it returns outside that range
				// are skipped, and a null or empty array draws nothing.
				float axisMinValue = (float)((AxisAngular)this.axis).GetActiveMinValue();
				float axisMaxValue = (float)((AxisAngular)this.axis).GetActiveMaxValue();

				float degreesPerRevolution = ((AxisAngular)this.axis).DegreesPerRevolution;

				TickDrawStyle tickStyle = ((AxisAngular)this.axis).TickDrawStyle;
				int minorTicks = 0;

				float tickSize = ((AxisAngular)this.axis).TickSize;
				float minorTickSpacing = 0.0f;
				float minorTickSize = tickSize/2.0f;

				double curTickValue = 0.0f;

				// Generator List
				double[] ticks = this.axis.MajorTickGenerator.GenerateTicks(axisMinValue, axisMaxValue);

				PointF ptInner = new PointF();
				PointF ptOuter = new PointF();

				if(ticks != null && ticks.Length > 0)
				{
					for(int i = 0 ; i < ticks.Length; i++)
					{
						curTickValue = ticks[i];

						if(curTickValue <= axisMaxValue && curTickValue >= axisMinValue)
						{
							DrawSingleTick(e, pen, curTickValue, axisMinValue, axisMaxValue,tickStyle,ptInner,ptOuter,new PointF(),minorTicks,tickSize,minorTickSpacing,minorTickSize);
						}//if
					}//for

				}//if
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// ptInner, ptOuter and ptLabel are PointF structs passed by value, so the caller's points
		/// are never changed; here they serve only as scratch.
		/// </summary>
		private void DrawSingleTick(PaintEventArgs e, Pen pen,double curTickValue,float minValue,float maxValue, TickDrawStyle tickStyle, PointF ptInner, PointF ptOuter, PointF ptLabel, int minorTicks, float tickSize, float minorTickSpacing, float minorTickSize)
		{
			Graphics g = e.Graphics;
			// The minor ticks further down are drawn even when this major tick is skipped.
			if(curTickValue >= minValue)
			{
				// InsideAxis and ThroughAxis start the tick at offset -tickSize and the other
				// styles at 0; OutsideAxis and ThroughAxis end it at +tickSize, so a ThroughAxis
				// tick is twice as long as the others.
				if(TickDrawStyle.InsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //inside
				{
					ptInner = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValue,(-1)*tickSize);
				}
				else //outside
				{
					ptInner = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValue,0.0);
				}
			
				if(TickDrawStyle.OutsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle) //outside
				{
					ptOuter = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValue,tickSize);
				}
				else //inside
				{
					ptOuter = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValue,0.0);
				}

				g.DrawLine(pen,ptInner,ptOuter);

				//Paint label

				String label = ((AxisAngular)this.axis).GetLabel(curTickValue);
				// The label sits LabelOffset beyond the outer tick length whatever the tick style.
				ptLabel = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValue,axis.LabelOffset + tickSize);
				if(axis.LabelProperties.AutoAdjustAlignment)
				{
					// Rounding to whole pixels lets exact equality with centerPoint catch labels
					// on the vertical and horizontal lines through the centre; a label straight
					// above the centre, for instance, gets Center and Far.
					Point ptLabelImage = new Point((int)(ptLabel.X + 0.5),(int)(ptLabel.Y + 0.5));
					if(ptLabelImage.X == centerPoint.X && ptLabelImage.Y < centerPoint.Y)
					{
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Center;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Far;
					}
					else if(ptLabelImage.X > centerPoint.X && ptLabelImage.Y == centerPoint.Y)
					{
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Near;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Center;
					}
					else if(ptLabelImage.X == centerPoint.X && ptLabelImage.Y > centerPoint.Y)
					{
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Center;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Near;
					}
					else if(ptLabelImage.X < centerPoint.X && ptLabelImage.Y == centerPoint.Y)
					{
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Far;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Center;
					}
					else if(ptLabelImage.X > centerPoint.X && ptLabelImage.Y < centerPoint.Y)
					{
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Near;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Far;
					}
					else if(ptLabelImage.X > centerPoint.X && ptLabelImage.Y > centerPoint.Y)
					{
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Near;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Near;
					}
					else if(ptLabelImage.X < centerPoint.X && ptLabelImage.Y > centerPoint.Y)
					{
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Far;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Near;
					}
					else
					{
						// Reached for labels up and to the left of the centre, and for one that
						// falls exactly on the centre.
						axis.LabelProperties.HorizontalAlignment = StringAlignment.Far;
						axis.LabelProperties.VerticalAlignment = StringAlignment.Far;
					}
				}
				axis.LabelProperties.DrawString(e, label, ptLabel);

			}//if(curTickValue >= minValue)

			// Minor ticks follow at curTickValue plus i spacings with half the major length: a
			// major tick at 90, a span of 30 and two minor ticks give spacing 10 and add ticks at
			// 100 and 110.
			for(int i = 1; i <= minorTicks;i++)
			{
				float curTickValueFlt = (float)curTickValue + (minorTickSpacing * i);
				if(TickDrawStyle.InsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle ) //inside
				{
					ptInner = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValueFlt,(-1)*minorTickSize);
				}
				else //outside
				{
					ptInner = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValueFlt,0.0);
				}
			
				if(TickDrawStyle.OutsideAxis == tickStyle || TickDrawStyle.ThroughAxis == tickStyle) //outside
				{
					ptOuter = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValueFlt,minorTickSize);
				}
				else //inside
				{
					ptOuter = ((AxisAngular)this.axis).TransformPointOnAxis(curTickValueFlt,0.0);
				}

				g.DrawLine(pen,ptInner,ptOuter);
			}//for

		}//DrawSingleTick
	}//AxisVisualAngular2D
	

} //namespace

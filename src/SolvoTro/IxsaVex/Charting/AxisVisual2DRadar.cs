/*
 * Paints a radar axis: a line from the centre for each shown spoke index with a label beyond its
 * tip, then, unless TickMode is Off, tick marks across every shown spoke and value labels beside
 * the ticks on spoke 0. Spokes and ticks both step through spoke indexes by propSpokeEvery, and
 * positions come from AxisRadar.TransformRadialPoint, so the axis must be an AxisRadar. Label
 * anchors and tick direction depend on which quadrant or axis line of CartesianSpace a point falls
 * in, measured from the axis' originWorldPoint rather than from centerPoint. Text alignment is
 * written into the axis' shared LabelProperties before each label is drawn and is left there.
 * Exceptions are caught and dropped, ending that part of the pass without a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class AxisVisual2DRadar : AxisVisualBase
	{
		/// <summary>
		/// Start point of every spoke line; quadrant tests use the axis' originWorldPoint instead.
		/// </summary>
		internal PointF 	centerPoint;

		public AxisVisual2DRadar(AxisBase axis, PointF center) : base(axis)
		{
			this.centerPoint = center;
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);

				using (Pen axisPen = new Pen(axis.Color,axis.LineWidth))
				{

					// Spokes go first so the ticks are painted over them.
					DrawSpokes(e, axisPen);
					if(((AxisRadar)this.axis).TickMode != TickMode.Off)
						DrawTickMarks(e, axisPen);

				}//using axisPen
					
			}
			catch(Exception )
			{
			}
		}

		/// <summary>draw the lines (aka spokes) that coincide with labels</summary>
		private void DrawSpokes(PaintEventArgs e, Pen pen)
		{
			try
			{
                int spokeTotal = ((AxisRadar)this.axis).spokeTotal;			//how many	2/8/32/whatever
				int propSpokeEvery = ((AxisRadar)this.axis).propSpokeEvery;	//what proportion
                double axisMaxValue = ((AxisRadar)this.axis).activeMaxValue;
                double axisMinValue = ((AxisRadar)this.axis).activeMinValue;

				// E.g. eight spokes with propSpokeEvery 2 draw spokes 0, 2, 4 and 6.
				for(int i = 0; i < spokeTotal; i+=propSpokeEvery)
                {
					// With ReverseValues the spoke runs to the point of activeMinValue, otherwise
					// to that of activeMaxValue.
					if(((AxisRadar)this.axis).ReverseValues)
						e.Graphics.DrawLine(pen,this.centerPoint,((AxisRadar)this.axis).TransformRadialPoint(i,axisMinValue));
				    else
						e.Graphics.DrawLine(pen,this.centerPoint,((AxisRadar)this.axis).TransformRadialPoint(i,axisMaxValue));

					DrawSpokeLabel(e, i);
				}//for
			}
			catch(Exception )
			{
			}
		}//DrawSpokes


		/// <summary>responsible for drawing the number label around</summary>
		private void DrawSpokeLabel(PaintEventArgs e, int spokeNum)
		{
			try
			{
				PointF spokeLabelLocation;

				// SpokeLabelOffset is converted to axis value units, then added past
				// activeMaxValue, or subtracted from activeMinValue when reversed, so the label
				// lies beyond the spoke tip.
				double targetLabelPosition = ((AxisRadar)this.axis).TransformToValue(((AxisRadar)this.axis).SpokeLabelOffset);

				if(((AxisRadar)this.axis).ReverseValues)
					spokeLabelLocation = ((AxisRadar)this.axis).TransformRadialPoint(spokeNum,
                        ((AxisRadar)this.axis).activeMinValue - targetLabelPosition);
				else
					spokeLabelLocation = ((AxisRadar)this.axis).TransformRadialPoint(spokeNum,
                        (((AxisRadar)this.axis).activeMaxValue + targetLabelPosition));

				// The quadrant of the label point picks its anchor, e.g. QuadrantI uses TopRight;
				// the origin itself is treated like the negative Y line.
				CartesianQuadrant cq = CartesianSpace.FindQuadrant(((AxisRadar)this.axis).originWorldPoint, spokeLabelLocation);

				// align text accordingly
				switch(cq)
				{
					case CartesianQuadrant.NegativeYAxisLine:
					case CartesianQuadrant.OriginPoint:
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Bottom,0.0f);
						break;
					case CartesianQuadrant.PositiveYAxisLine:
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Top,0.0f);
						break;
					case CartesianQuadrant.NegativeXAxisLine: //left of origin
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Left,0.0f);
						break;
					case CartesianQuadrant.PositiveXAxisLine: //right of origin
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Right,0.0f);
						break;
					case CartesianQuadrant.QuadrantI:
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.TopRight,0.0f);
						break;
					case CartesianQuadrant.QuadrantII:
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.TopLeft,0.0f);
						break;
					case CartesianQuadrant.QuadrantIII:
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.BottomLeft,0.0f);
						break;
					case CartesianQuadrant.QuadrantIV:
						axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.BottomRight,0.0f);
						break;
					// Any other result keeps whatever alignment earlier labels left on the axis.
					default:
						break;
				}//switch

				// Spoke labels come from GetLabel with the spoke index, not with an axis value.
				String drawLabel = axis.GetLabel(spokeNum); 

				axis.LabelProperties.DrawString(e,drawLabel,spokeLabelLocation);
			}
			catch(Exception )
			{
			}
		}//DrawSpokeLabel

		
		protected void DrawTickMarks(PaintEventArgs e, Pen pen)
		{
			try
			{
					//Example, if axis min = 10, max = 50, and the tick interval is 5, the 
					//gridpoints should be at 10, 15, 20...40, 45, 50

					AxisRadar axisTemp = (AxisRadar)axis;


					//determine the total amounts of ticks this axis should have
					//parameters to take into consideration

					double minValue = axisTemp.GetActiveMinValue();
					double maxValue = axisTemp.GetActiveMaxValue();

					// The span is MajorTickInterval unless MajorTickCount is set: 0 to 100 with a
					// count of 4 gives 25.
					double tickSpan = axisTemp.MajorTickInterval;

					if(axisTemp.MajorTickCount != 0)
						tickSpan = (maxValue-minValue)/axisTemp.MajorTickCount;

					// In log mode this 10 serves as the factor of the loop below, not as an added
					// step.
					if(AxisMode.ValueLog == axisTemp.AxisMode)
						tickSpan = 10;

					// A zero span would stall the loop, so no ticks are drawn.
					if(0 == tickSpan)
						return;

					// Above 500 ticks the span becomes a tenth of the range, e.g. 0 to 1000 with
					// span 1 gives 1000 ticks, so the span becomes 100.
					long ii = (long)((maxValue - minValue)/tickSpan);
					if(ii > 500L)//to prevent very fine ticks
						tickSpan = (maxValue - minValue)/10.0f;


					double axisStartValue = 0.0f;

					//This will bring the curTickValue to just before / at-start-of valid range
					if( AxisRadar.ShouldStartAtMinValue(axisTemp) )
						axisStartValue = minValue;
					else
					{
						// Same alignment as the other axes: min 35 and span 10 give a remainder of
						// -5, a start of 40, then 30, the largest multiple of the span not above
						// min.
						double remainder = Math.IEEERemainder((double)minValue,(double)tickSpan);

						if(0.0f == remainder) //right on it
							axisStartValue = minValue;
						else
						{
							axisStartValue = minValue - (float)remainder;
							if(axisStartValue > minValue)
								axisStartValue -= tickSpan;
						}
					}

					//FOR LOG
					if(AxisMode.ValueLog == axis.AxisMode)
					{
						// A log walk starts at min itself, since it multiplies instead of adding
						// aligned steps.
						axisStartValue = minValue;
					}

					//walk the distance between the min->max to draw the tick-marks
					int minorTicks = ((AxisRadar)this.axis).MinorTicks;
					double minorTickSpacing = 0.0f;
			

					//Draw ticks starting at curTickValue -> axisMaxValue
					//of minor ticks (to be placed between each of the major tick marks)

					if(minorTicks != 0)//only if need any minor ticks
					{
						// E.g. a span of 25 with three minor ticks spaces them 6.25 apart.
						minorTickSpacing  = tickSpan/(minorTicks + 1);
					}

					float axisLength;
					float maxMinWorldExtent = axisTemp.GetMinWorldExtent();
					float maxMaxWorldExtent = axisTemp.GetMaxWorldExtent();
					int radialSpokeEveryMainSteps = ((AxisRadar)this.axis).propSpokeEvery;

					//walk through the tick-step values accordingly

					while(axisStartValue <= maxValue || Math.Round(axisStartValue,9) == maxValue)
					{
						if(axisStartValue >= minValue)
						{
							// Values that map to a zero length, at the centre, get no tick.
							axisLength = axisTemp.TransformPoint(axisStartValue);

							if( axisLength > 0.0f)
							{
								int spokeCounter;

								// Spokes advance by propSpokeEvery, matching the spokes DrawSpokes
								// drew.
								for(spokeCounter = 0; spokeCounter < axisTemp.spokeTotal; )
								{
									PointF tickPoint = axisTemp.TransformRadialPoint(spokeCounter,axisStartValue);

									DrawTickAtPoint(tickPoint,pen,true,axisTemp,e.Graphics);

									// Only spoke 0 carries value labels, so each value is labelled
									// once.
									if(spokeCounter == 0)
										PaintTickLabel(axisStartValue,tickPoint,e);

									// Log axes get no minor ticks.
									if(axisTemp.AxisMode != AxisMode.ValueLog)
									{
										for(int i = 1; i <= minorTicks; i++)
										{
											// Minor ticks lie above each major value when reversed
											// and below it otherwise: unreversed, a major tick at
											// 50 with spacing 6.25 and three minor ticks adds
											// 43.75, 37.5 and 31.25.
											if(((AxisRadar)this.axis).ReverseValues)
											{
												PointF tickPoint2 = axisTemp.TransformRadialPoint(spokeCounter,axisStartValue+(minorTickSpacing * i));
												DrawTickAtPoint(tickPoint2,pen,false,axisTemp,e.Graphics);
											}
											else
											{
												PointF tickPoint2 = axisTemp.TransformRadialPoint(spokeCounter,axisStartValue-(minorTickSpacing * i));
												DrawTickAtPoint(tickPoint2,pen,false,axisTemp,e.Graphics);
											}
										}//for
									}

									spokeCounter += radialSpokeEveryMainSteps;
								}
							}//if axisLength >  
						}//if

						// Log axes multiply by 10 each step: min 1 and max 1000 give ticks at 1,
						// 10, 100 and 1000.
						if(((AxisRadar)this.axis).AxisMode == AxisMode.ValueLog)
						{
							// A log axis whose minimum is zero or negative never grows here, so
							// the walk ends at a non-positive value as well as beyond maxValue.
							axisStartValue *= 10;
							if(axisStartValue > maxValue || axisStartValue <= 0)
								break;
						}
						else
							axisStartValue += tickSpan;

					}//inner while
	
			}
			catch(Exception )
			{
			}
		}//DrawTickMarks


		/// <summary>
		/// Moves the label off the tick and sets its anchor and rotation only on the four axis
		/// lines; in the quadrants the label stays on the tick point with whatever alignment was
		/// set last.
		/// </summary>
		private void PaintTickLabel(double tickValue,PointF point,PaintEventArgs e)
		{
			// north, south, west or east

			CartesianQuadrant cq = CartesianSpace.FindQuadrant(((AxisRadar)this.axis).originWorldPoint, point);

			PointF ptNew = point;

			// E.g. TickSize 8 and LabelOffset 4 move the label 8 pixels.
			float offsetValue = (float)(((AxisRadar)this.axis).TickSize/2 + ((AxisRadar)this.axis).LabelOffset);

			switch(cq)
			{
				case CartesianQuadrant.NegativeYAxisLine:
					// InsideAxis and ThroughAxis ticks put the label on the side opposite to the
					// one OutsideAxis uses, on each axis line.
					switch(((AxisRadar)this.axis).TickDrawStyle)
					{
						case TickDrawStyle.ThroughAxis:
						case TickDrawStyle.InsideAxis:
							// to east
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Right,0.0f);
							ptNew.X += offsetValue;
							break;
						case TickDrawStyle.OutsideAxis:
							// to west
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Left,0.0f);
							ptNew.X -= offsetValue;
							break;
					}
					break;
				case CartesianQuadrant.PositiveYAxisLine:
					switch(((AxisRadar)this.axis).TickDrawStyle)
					{
						case TickDrawStyle.ThroughAxis:
						case TickDrawStyle.InsideAxis:
							// to west
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Left,0.0f);
							ptNew.X -= offsetValue;
							break;
						case TickDrawStyle.OutsideAxis:
							// to east
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Right,0.0f);
							ptNew.X += offsetValue;
							break;
					}
					break;
				case CartesianQuadrant.NegativeXAxisLine: //left of origin
					switch(((AxisRadar)this.axis).TickDrawStyle)
					{
						case TickDrawStyle.ThroughAxis:
						case TickDrawStyle.InsideAxis:
							// to south
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Bottom,270.0f);
							ptNew.Y += offsetValue;
							break;
						case TickDrawStyle.OutsideAxis:
							// to north
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Top,270.0f);
							ptNew.Y -= offsetValue;
							break;
					}
					break;
				case CartesianQuadrant.PositiveXAxisLine: //right of origin
					switch(((AxisRadar)this.axis).TickDrawStyle)
					{
						case TickDrawStyle.ThroughAxis:
						case TickDrawStyle.InsideAxis:
							// to north
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Top,90.0f);
							ptNew.Y -= offsetValue;
							break;
						case TickDrawStyle.OutsideAxis:
							// to south
							axis.LabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Bottom,90.0f);
							ptNew.Y += offsetValue;
							break;
					}
					break;
				default:
					break;
			}//switch

			// A tick exactly at the origin point gets no label.
			if(cq != CartesianQuadrant.OriginPoint)
			{
				String drawLabel = axis.FormatLabelValue(tickValue); 

				axis.LabelProperties.DrawString(e,drawLabel,ptNew);
			}

		}//PaintTickLabel


		/// <summary>
		/// drawing a tick of the axis, for example on X/90/-90/+-45 degree
		/// it should be able to draw the tick on this position
		/// </summary>
		/// <param name="point">the point to draw a new tick</param>
		private void DrawTickAtPoint(PointF point, Pen pen,bool isMajorTick, AxisRadar axisRadar, Graphics g)
		{
			try
			{
				// Major ticks use TickSize and minor ones half of it; a size of zero or less draws
				// nothing.
				float tickSize = 0.0f;

				if(isMajorTick)
				{
					tickSize = axisRadar.TickSize;
				}
				else
				{
					tickSize = axisRadar.TickSize/2;
				}

				if(tickSize <= 0)
					return;


				PointF outerPoint = point;
				PointF innerPoint = point;
				PointF throughPoint = point;

				// On the four axis lines the tick runs straight across, tickSize/2 each way; in a
				// quadrant the spoke's slope from the origin is turned into the perpendicular,
				// -1/slope, and FindPointOnLine steps tickSize/2 along it in each direction.
				CartesianQuadrant cq = CartesianSpace.FindQuadrant(axisRadar.originWorldPoint, point);

				float slope = 0.0f;
				float pptPoint = 0.0f;
				bool plus = true;
				bool minus = false;

				// No case handles OriginPoint, so inner and outer stay on the point and any line
				// drawn has zero length.
				switch(cq)
				{
					case CartesianQuadrant.NegativeYAxisLine:
					{
						innerPoint = new PointF(point.X - tickSize/2, point.Y);
						outerPoint = new PointF(point.X + tickSize/2, point.Y);
					}
						break;
					case CartesianQuadrant.PositiveYAxisLine:
					{
						innerPoint = new PointF(point.X + tickSize/2, point.Y);
						outerPoint = new PointF(point.X - tickSize/2, point.Y);
					}
						break;
					case CartesianQuadrant.NegativeXAxisLine: //left of origin
					{
						innerPoint = new PointF(point.X , point.Y - tickSize/2);
						outerPoint = new PointF(point.X, point.Y + tickSize/2);
					}
						break;
					case CartesianQuadrant.PositiveXAxisLine: //right of origin
					{
						innerPoint = new PointF(point.X , point.Y + tickSize/2);
						outerPoint = new PointF(point.X, point.Y - tickSize/2);
					}
						break;
					case CartesianQuadrant.QuadrantI:
					{
						slope = (float)((axisRadar.originWorldPoint.Y - point.Y)/(point.X - axisRadar.originWorldPoint.X));
						pptPoint = -1.0f/slope;

						innerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, plus);
						outerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, minus);

					}
						break;
					case CartesianQuadrant.QuadrantII:
					{
						slope = (float)((axisRadar.originWorldPoint.Y - point.Y)/(axisRadar.originWorldPoint.X - point.X));
						pptPoint = -1.0f/slope;

						innerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, plus);
						outerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, minus);
					}
						break;
					case CartesianQuadrant.QuadrantIII:
					{
						slope = (float)((point.Y - axisRadar.originWorldPoint.Y)/(axisRadar.originWorldPoint.X - point.X));
						pptPoint = -1.0f/slope;

						innerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, plus);
						outerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, minus);
					}
						break;
					case CartesianQuadrant.QuadrantIV:
					{
						slope = (float)((point.Y - axisRadar.originWorldPoint.Y)/(point.X - axisRadar.originWorldPoint.X));
						pptPoint = -1.0f/slope;

						innerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, plus);
						outerPoint = CartesianSpace.FindPointOnLine(pptPoint, point.X, point.Y, tickSize/2, cq, minus);
					}
						break;
				}//switch


				// InsideAxis and OutsideAxis draw one half, tickSize/2 long; ThroughAxis draws
				// both halves, the full tickSize, e.g. 8 pixels for a TickSize of 8.
				switch(axisRadar.TickDrawStyle)
				{
					case TickDrawStyle.InsideAxis:
						g.DrawLine(pen,throughPoint,innerPoint);
						break;
					case TickDrawStyle.OutsideAxis:
						g.DrawLine(pen,throughPoint,outerPoint);
						break;
					case TickDrawStyle.ThroughAxis:
						g.DrawLine(pen,throughPoint,innerPoint);
						g.DrawLine(pen,throughPoint,outerPoint);
						break;
					default:
						break;
				}//switch
			}
			catch(Exception )
			{
			}

		}//DrawTickAtPoint
    

	}//AxisVisualRadar2D


} //namespace

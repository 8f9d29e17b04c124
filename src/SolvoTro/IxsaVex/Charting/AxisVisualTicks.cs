/*
 * Builds and draws the major and minor tick marks and major tick labels of a linear 2D axis
 * between startPoint and endPoint. DrawTickMarks runs three stages in order: InitAxisTickVars
 * copies settings from the axis into working fields, GenerateTicks walks the tick values and lets
 * CreateMajorTick and CreateMinorTicks append point pairs to majorTickList and minorTickList, and
 * DrawTicks paints those lists. The stages share state through protected fields such as
 * curTickValue, tickCoord, p1, p2 and pLabel, so a subclass can override a single step, as the
 * grid-line classes do, and keep the rest. Each of these methods catches and discards exceptions,
 * so a failure only leaves ticks missing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class AxisVisualTicks
	{
		// passed in members for all generator functions
		protected PaintEventArgs e;
		/// <summary>
		/// Pen settings for every tick line; labels are drawn with axis.LabelProperties instead.
		/// </summary>
		protected Line line;
		protected AxisBase axis;
		protected PointF startPoint;
		protected PointF endPoint;

		// members populated as part of GenerateTicks()
		protected ArrayList majorTickList;
		/// <summary>
		/// Null until InitAxisTickVars runs; the Create and Draw methods do nothing while a list is
		/// null.
		/// </summary>
		protected ArrayList minorTickList;

		// working fields
		protected double minValue;
		protected double maxValue;
		protected TickDrawStyle tickStyle;
		protected int minorTicks;
		/// <summary>
		/// Distance in screen units between neighbouring minor ticks; stays 0 in log mode, where
		/// log10 sets the positions.
		/// </summary>
		protected float minorTickSpacing;
		protected bool isHorizontal;
		protected float tickSize;
		protected float minorTickSize;
		protected double tickInterval;
		/// <summary>
		/// Screen length of one interval, used to place log-mode minor ticks.
		/// </summary>
		protected float intervalSpan;
		/// <summary>
		/// Scratch points reused for every tick; storing them in a list copies them, since PointF
		/// is a struct, so reuse never alters earlier entries.
		/// </summary>
		protected PointF p1;
		protected PointF p2;
		protected PointF pLabel;
		/// <summary>
		/// Screen coordinate of the current major tick along the axis.
		/// </summary>
		protected float tickCoord;
		/// <summary>
		/// Axis bounds in the same screen coordinates as tickCoord, used to clip minor ticks and
		/// labels.
		/// </summary>
		protected float minWorldExtent;
		protected float maxWorldExtent;
		protected double curTickValue;

		/// <summary>
		/// Ticks of the axis along the line from startPoint to endPoint, drawn with line.
		/// </summary>
		public AxisVisualTicks(AxisBase axis, PointF startPoint, PointF endPoint, PaintEventArgs e, Line line)
		{
			this.axis = axis;
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.e = e;
			this.line = line;
		}

		/// <summary>
		/// method to drive tick mark generation and drawing
		/// </summary>
		public virtual void DrawTickMarks()
		{
			try
			{
				if(TickMode.Off != ((Axis2DLinear) axis).TickMode)   // non-zero length axis required
				{
					if(((Axis2DLinear) axis).GetMinWorldExtent() != ((Axis2DLinear) axis).GetMaxWorldExtent())
					{
						// Order matters: GenerateTicks reads the fields set here, and DrawTicks
						// paints the lists GenerateTicks fills.
						InitAxisTickVars();
						GenerateTicks();
						DrawTicks();
					}
				}
			}
			catch(Exception)
			{
			}
		}
		public virtual void InitAxisTickVars()
		{
			try
			{
				minValue = ((Axis2DLinear)axis).GetActiveMinValue();
				maxValue = ((Axis2DLinear)axis).GetActiveMaxValue();
				tickStyle = ((Axis2DLinear)axis).TickDrawStyle;
				minorTicks = ((Axis2DLinear)axis).MinorTicks;
				minorTickSpacing = 0;
				isHorizontal = ((Axis2DLinear)axis).IsAxisHorizontal();
				tickSize = ((Axis2DLinear)axis).TickSize;
				// Minor ticks are half the length of major ticks.
				minorTickSize = tickSize / 2.0f;
				tickInterval = ((Axis2DLinear)axis).MajorTickInterval;
				intervalSpan = ((Axis2DLinear)axis).IntervalSpan;
				// A non-zero tick count overrides the interval; for example, 0 to 100 with a count
				// of 4 gives an interval of 25.
				if(0 != ((Axis2DLinear)axis).MajorTickCount)
				{
					tickInterval = (maxValue - minValue) / ((Axis2DLinear)axis).MajorTickCount;
				}
				// In log mode, 10 serves as the factor by which GenerateIntervalOrCountTicks
				// multiplies each decade.
				if(AxisMode.ValueLog == axis.AxisMode)
				{
					tickInterval = 10.0;
				}
				// With a tick generator, the generator supplies the values, so no start value or
				// minor spacing is computed here.
				if((0.0 != tickInterval) && (axis.MajorTickGenerator == null))
				{
					// verify they don't ask for more than 500 major ticks
					long guardCount = (long) ((maxValue - minValue) / tickInterval);
					// More than 500 intervals falls back to ten equal steps; for example, 0 to
					// 1000 with an interval of 1 becomes an interval of 100.
					if(guardCount > 500)
					{
						tickInterval = (maxValue - minValue) / 10.0;
					}
					curTickValue = 0.0;
					if(AxisLinear.ShouldStartAtMinValue((AxisLinear)axis))
					{
						curTickValue = minValue;
					}
					else
					{
						// Aligns the first tick to a multiple of the interval at or below
						// minValue; for min 8 and interval 5, the remainder is -2, giving 10,
						// which is above 8, so the start steps back to 5.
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
					if(AxisMode.ValueLog == axis.AxisMode)
					{
						curTickValue = minValue;
					}
					if(0 != minorTicks)
					{
						// For example, with a major interval of 40 screen units and 3 minor ticks,
						// the spacing is 40 / 4 = 10, placing minor ticks at 10, 20 and 30.
						float majorTickWidth = (float) System.Math.Abs(((Axis2DLinear)axis).TransformPoint(tickInterval) - 
							((Axis2DLinear)axis).TransformPoint(0));
						minorTickSpacing = majorTickWidth / (minorTicks + 1);
						// Log mode uses nine minor ticks at log10 positions, but only when the
						// axis asked for minor ticks at all.
						if(AxisMode.ValueLog == axis.AxisMode)
						{
							minorTicks = 9;
							minorTickSpacing = 0;
						}
					}
				}
				// init tick value list
				majorTickList = new ArrayList();
				minorTickList = new ArrayList();

				minWorldExtent = ((Axis2DLinear)axis).GetMinWorldExtent();
				maxWorldExtent = ((Axis2DLinear)axis).GetMaxWorldExtent();
			}
			catch(Exception)
			{
			}
		}
		public virtual void GenerateTicks()
		{
			try
			{
				if(null != axis.MajorTickGenerator)
				{
					GenerateMajorTickGeneratorTicks();
				}
				else
				{
					GenerateIntervalOrCountTicks();
				}
			}
			catch(Exception)
			{
			}
		}
		public virtual void GenerateMajorTickGeneratorTicks()
		{
			try
			{
				// Values come from the generator for the active range; a null or empty result
				// draws no ticks.
				double[] pTickVals = axis.MajorTickGenerator.GenerateTicks(
					((Axis2DLinear)axis).GetActiveMinValue(), ((Axis2DLinear)axis).GetActiveMaxValue());
				if((null != pTickVals) && (pTickVals.Length > 0))
				{
					tickCoord = 0;
					p1 = new PointF();
					p2 = new PointF();
					pLabel = new PointF();
					double curTickVal;
					foreach(double item in pTickVals)
					{
						curTickVal = (double) item;
						curTickValue = curTickVal;
						tickCoord = ((Axis2DLinear)axis).TransformPointNoGapAlign(curTickValue);
						CreateMajorTick();
						CreateMinorTicks();
					}
				}
			}
			catch(Exception)
			{
			}
		}
		public virtual void GenerateIntervalOrCountTicks()
		{
			try
			{
				// A zero interval would never advance curTickValue, so the loop below would not
				// end.
				if(0 == tickInterval)
				{
					return;
				}
				tickCoord = 0;
				p1 = new PointF();
				p2 = new PointF();
				pLabel = new PointF();

				// The rounded comparison still accepts a final tick that overshoots maxValue only
				// by floating-point drift.
				while((curTickValue <= maxValue) || 
					(Math.Round(curTickValue, 14) <= Math.Round(maxValue, 15)))
				{
					tickCoord = ((Axis2DLinear)axis).TransformPointNoGapAlign(curTickValue);
					CreateMajorTick();
					CreateMinorTicks();
					// For example, log mode from 1 to 1000 visits 1, 10, 100 and 1000.
					if(AxisMode.ValueLog == axis.AxisMode)
					{
						curTickValue *= 10.0;
					}
					else
					{
						curTickValue += tickInterval;
					}
				}
			}
			catch(Exception)
			{
			}
		}
		public virtual void CreateMajorTick()
		{
			try
			{
				// Tick values below minValue, which alignment can produce, get no major tick but
				// still get minor ticks.
				if((curTickValue >= minValue) && (null != majorTickList))
				{
					// set major tick values
					if(isHorizontal)
					{
						p1.X = tickCoord;
						p2.X = tickCoord;
						// Horizontal: InsideAxis extends upward by tickSize, OutsideAxis downward,
						// and ThroughAxis both ways.
						if((TickDrawStyle.InsideAxis == tickStyle) ||
							(TickDrawStyle.ThroughAxis == tickStyle))
						{
							p1.Y = startPoint.Y - tickSize;
						}
						else
						{
							p1.Y = startPoint.Y;
						}
						if((TickDrawStyle.OutsideAxis == tickStyle) ||
							(TickDrawStyle.ThroughAxis == tickStyle))
						{
							p2.Y = startPoint.Y + tickSize;
						}
						else
						{
							p2.Y = startPoint.Y;
						}

						// For gap-aligned category axes, the label is placed with the gap-aligned
						// transform while the tick keeps the no-gap coordinate.
						Axis2DLinear axis2D = axis as Axis2DLinear;
						if(axis2D.IsGapAligned && (AxisMode.Category == axis.AxisMode))
						{
							pLabel.X = axis2D.TransformPoint(curTickValue);
						}
						else
						{
							pLabel.X = tickCoord;
						}
						// Labels go above the tick for Top or Right positions, and also for a
						// Variable position whose dependent axis is entirely negative; otherwise
						// they go below.
						if((AxisPositionType.Top == axis2D.AxisPosition) ||
							(AxisPositionType.Right == axis2D.AxisPosition))
						{
							pLabel.Y = p1.Y - axis.LabelOffset;
						}
						else if(AxisPositionType.Variable == axis2D.AxisPosition)
						{
							if((axis2D.axisDependant != null) && 
								(axis2D.axisDependant.GetActiveMaxValue() < 0.0))
							{
								pLabel.Y = p1.Y - axis.LabelOffset;
							}
							else
							{
								pLabel.Y = p2.Y + axis.LabelOffset;
							}
						}
						else
						{
							pLabel.Y = p2.Y + axis.LabelOffset;
						}
					}
					else
					{
						p1.Y = tickCoord;
						p2.Y = tickCoord;
						// Vertical: OutsideAxis extends left by tickSize, InsideAxis right, and
						// ThroughAxis both ways.
						if((TickDrawStyle.OutsideAxis == tickStyle) ||
							(TickDrawStyle.ThroughAxis == tickStyle))
						{
							p1.X = startPoint.X - tickSize;
						}
						else
						{
							p1.X = startPoint.X;
						}
						if((TickDrawStyle.InsideAxis == tickStyle) ||
							(TickDrawStyle.ThroughAxis == tickStyle))
						{
							p2.X = startPoint.X + tickSize;
						}
						else
						{
							p2.X = startPoint.X;
						}

						Axis2DLinear axis2D = axis as Axis2DLinear;
						if(axis2D.IsGapAligned && (AxisMode.Category == axis.AxisMode))
						{
							pLabel.Y = axis2D.TransformPoint(curTickValue);
						}
						else
						{
							pLabel.Y = tickCoord;
						}
						// Labels go right of the tick for Right or Top positions, and also for a
						// Variable position with an all-negative dependent axis; otherwise they go
						// left.
						if((AxisPositionType.Right == axis2D.AxisPosition) ||
							(AxisPositionType.Top == axis2D.AxisPosition))
						{
							pLabel.X = p2.X + axis.LabelOffset;
						}
						else if(AxisPositionType.Variable == axis2D.AxisPosition)
						{
							if((axis2D.axisDependant != null) && 
								(axis2D.axisDependant.GetActiveMaxValue() < 0.0))
							{
								pLabel.X = p2.X + axis.LabelOffset;
							}
							else
							{
								pLabel.X = p1.X - axis.LabelOffset;
							}
						}
						else
						{
							pLabel.X = p1.X - axis.LabelOffset;
						}
					}
					string axisLabelString = "";
					// On a category X axis, the tick value is an index that is first mapped
					// through the sorted data points before the label is looked up.
					if((axis.GetAxisType() == AxisTypes.X) && (AxisMode.Category == ((Axis2DLinear)axis).AxisMode))
					{
						int iValue = ((AxisX)axis).GetSortedDataPoint((int)curTickValue);
						axisLabelString = ((Axis2DLinear)axis).GetLabel(iValue);
					}
					else
					{
						axisLabelString = ((Axis2DLinear)axis).GetLabel(curTickValue);
					}
					// Outside log mode, and unless the axis is an un-gap-aligned category axis, a
					// label whose position, rounded to 2 decimals, falls outside the world extents
					// is blanked while its tick is still kept.
					if(((Axis2DLinear)axis).IsGapAligned || (AxisMode.Category != axis.AxisMode))
					{
						if(AxisMode.ValueLog != axis.AxisMode)
						{
							if((!isHorizontal || 
								(Math.Round(pLabel.X, 2) >= minWorldExtent)) && (isHorizontal && 
								(Math.Round(pLabel.X, 2) <= maxWorldExtent)))
							{

							}
							else if((!isHorizontal && 
								(Math.Round(pLabel.Y, 2) <= maxWorldExtent)) && (!isHorizontal && 
								(Math.Round(pLabel.Y, 2) >= minWorldExtent)))
							{
								
							}
							else
							{
								axisLabelString = string.Empty;
							}
						}
					}
					TickAndLabel tickInfo = new TickAndLabel();
					tickInfo.pt1 = p1;
					tickInfo.pt2 = p2;
					tickInfo.labelPt = pLabel;
					tickInfo.label = axisLabelString;
					majorTickList.Add(tickInfo);
				}
			}
			catch(Exception)
			{
			}
		}

		public virtual void CreateMinorTicks()
		{
			try
			{
				if(null != minorTickList)
				{
					// draw evenly spaced minor ticks
					for(int i = 1; i <= minorTicks; i++)
					{
						// NaN marks a tick as unplaced; a tick outside the extents keeps NaN in
						// its cross-axis coordinate and is dropped by the check below.
						p1.X = float.NaN;
						p1.Y = float.NaN;
						p2.X = float.NaN;
						p2.Y = float.NaN;
						if(isHorizontal)
						{
							if(AxisMode.ValueLog == axis.AxisMode)
							{
								// For example, with intervalSpan 100, i = 2 puts the tick about
								// 30.1 units past the major tick.
								p1.X = tickCoord + (float)((System.Math.Log10(i)) * intervalSpan);
							}
							else
							{
								p1.X = tickCoord + (minorTickSpacing * i);
							}
							p2.X = p1.X;
							if((p1.X >= minWorldExtent) && (p1.X <= maxWorldExtent))
							{
								if((TickDrawStyle.InsideAxis == tickStyle) ||
									(TickDrawStyle.ThroughAxis == tickStyle))
								{
									p1.Y = startPoint.Y - minorTickSize;
								}
								else
								{
									p1.Y = startPoint.Y;
								}
								if((TickDrawStyle.OutsideAxis == tickStyle) ||
									(TickDrawStyle.ThroughAxis == tickStyle))
								{
									p2.Y = startPoint.Y + minorTickSize;
								}
								else
								{
									p2.Y = startPoint.Y;
								}
							}
						}
						else
						{
							if(AxisMode.ValueLog == axis.AxisMode)
							{
								p1.Y = tickCoord - (float)((System.Math.Log10(i)) * intervalSpan);
							}
							else
							{
								// Vertical ticks subtract because larger values sit higher on
								// screen.
								p1.Y = tickCoord - (minorTickSpacing * i);
							}
							p2.Y = p1.Y;
							if((p1.Y >= minWorldExtent) && (p1.Y <= maxWorldExtent))
							{
								if((TickDrawStyle.OutsideAxis == tickStyle) ||
									(TickDrawStyle.ThroughAxis == tickStyle))
								{
									p1.X = startPoint.X - minorTickSize;
								}
								else
								{
									p1.X = startPoint.X;
								}
								if((TickDrawStyle.InsideAxis == tickStyle) ||
									(TickDrawStyle.ThroughAxis == tickStyle))
								{
									p2.X = startPoint.X + minorTickSize;
								}
								else
								{
									p2.X = startPoint.X;
								}
							}
						}
						if((!float.IsNaN(p1.X)) && (!float.IsNaN(p1.Y)) && (!float.IsNaN(p2.X)) && (!float.IsNaN(p2.Y)))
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
		public virtual void DrawTicks()
		{
			try
			{
				DrawMajorTicks();
				DrawMinorTicks();
			}
			catch(Exception)
			{
			}
		}
		public virtual void DrawMajorTicks()
		{
			try
			{
				if(null != majorTickList)
				{
					Graphics g = e.Graphics;
					// Smoothing is switched off while the ticks are drawn, then the previous mode
					// is restored.
					SmoothingMode sm = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.None;
					foreach (TickAndLabel item in majorTickList)
					{
						if((!float.IsNaN(item.pt1.X)) && (!float.IsNaN(item.pt1.Y)) && 
							(!float.IsNaN(item.pt2.X)) && (!float.IsNaN(item.pt2.Y)))
						{
							line.PaintLine(g, item.pt1, item.pt2);
						}
						// Labels are drawn independently of whether their tick line had valid
						// points; blanked labels are skipped.
						if(item.label != string.Empty)
						axis.LabelProperties.DrawString(e, item.label, item.labelPt);
					}		
					g.SmoothingMode = sm;
				}
			}
			catch(Exception)
			{
			}
		}
		public virtual void DrawMinorTicks()
		{
			try
			{
				if(null != minorTickList)
				{
					Graphics g = e.Graphics;
					SmoothingMode sm = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.None;
					foreach (TickOnly item in minorTickList)
					{
						if((!float.IsNaN(item.pt1.X)) && (!float.IsNaN(item.pt1.Y)) && (!float.IsNaN(item.pt2.X)) && 
							(!float.IsNaN(item.pt2.Y)))
						{
							line.PaintLine(e, item.pt1, item.pt2);
						}
					}
					g.SmoothingMode = sm;
				}
			}
			catch(Exception)
			{
			}
		}
	}
}

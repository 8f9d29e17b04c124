/*
 * Lays out bar series. GenerateDrawingObjects builds, for every drawable data point, a rectangle
 * between the zero line and the transformed value, and wraps it in a Marker2DBar with the label
 * placed past the bar's end. In category mode the series shares each interval with the others:
 * CalculateUsableGapWidth removes the BarGap percentage from the interval span, and seriesNumber
 * and seriesTotal give each series its own slot, either side by side or overlapping per
 * BarOverlap. In other X modes a bar is 20 pixels wide, centred on the point.
 * SeriesMarker2DBarHorz repeats the layout with the pixel roles swapped: axisX positions bars
 * vertically and axisY values extend them horizontally.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This set of classes focus on x/text/y series.
	/// </summary>
	public class SeriesMarker2DBar : SeriesMarker2DLinear
	{
		#region Member Variables
		/// <summary>
		/// This series' 1-based position among seriesTotal series; it decides how far along the
		/// interval this series' bar starts.
		/// </summary>
		internal int seriesNumber;	// sequential from 1 to seriesTotal
		internal int seriesTotal;
		#endregion

		#region Constructors
		public SeriesMarker2DBar(Grid grid, SeriesDrawing wrapper, Hashtable axisMap, int nthSeries, int totalSeries):base(grid, wrapper, axisMap)
		{
			seriesNumber = nthSeries;
			seriesTotal = totalSeries;
		}

		#endregion
		#region Virtual methods, overrides
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			try
			{
				int startAt = 0;
				int endAt = 0;
				int totalPoints;
				float yZeroPoint = GenerateYZeroValue();
				CalcDataPointRange(startDataPoint, endDataPoint, out startAt, out endAt, out totalPoints);
				PointF ptDraw;
				ptDraw = new PointF();
				RectangleF barRect;
				barRect = new RectangleF();
				float usableGapWidth = CalculateUsableGapWidth();
				// Without overlap the usable width is split evenly: 60 pixels over 3 series gives
				// bars 20 wide whose starts are 20 apart.
				float barWidth = usableGapWidth / seriesTotal;
				float seriesRectEpsilon = barWidth;	// distance between the starts of neighbouring series bars
				float barWidthAdjust;
				float barWidthOverlap;
				if (this.axisX.BarOverlap != 0)
				{
					barWidthOverlap = axisX.BarOverlap;
					// With overlap each bar widens and the starts move closer. Example: 60 pixels,
					// 3 series and 50 percent overlap give bars 30 wide starting 15 apart, so the
					// third bar ends exactly at 60.
					barWidthAdjust = usableGapWidth / (1 + (seriesTotal - 1) * (1 - barWidthOverlap/100));
					seriesRectEpsilon = (1 - barWidthOverlap/100) * barWidthAdjust;
					barWidth = barWidthAdjust;
				}
				barRect.Width = barWidth;
				// This centers the bars on the offset point. seriesNumber is 1 to seriesTotal; seriesOffset is the distance from
				// the offset point to the edge of the first bar

				float seriesOffset = (-usableGapWidth / 2) + seriesRectEpsilon * (seriesNumber - 1);
				TextPainter.LabelPosition labelPos = TextPainter.LabelPosition.Top;
				for (int i = 0; i < totalPoints; ++i) 
				{
					ArrayList markerLabelData = new ArrayList();
					ptDraw = GenerateDrawingPoint(startAt + i, markerLabelData);
				// Points with a non-finite coordinate produce no bar and no marker.
				if (!(float.IsInfinity(ptDraw.Y) || float.IsNaN(ptDraw.Y) || float.IsInfinity(ptDraw.X) || float.IsNaN(ptDraw.X)))
				{
					if (AxisMode.Category == axisX.AxisMode)
					{
						barRect.X = ptDraw.X + seriesOffset;
					}
					else
					{
						barRect.X = ptDraw.X - 10;
						barRect.Width = 20;
					}
					// where to draw/cut off the bars based on the yzero point
					if (ptDraw.Y <= yZeroPoint)
					{
						barRect.Y = ptDraw.Y;
						barRect.Height = yZeroPoint - ptDraw.Y;
						labelPos = TextPainter.LabelPosition.Top;
					}
					else
					{
						barRect.Height = ptDraw.Y - yZeroPoint;
						// Below the zero line the bar starts at the zero line: zero at 200 and a
						// point at 260 give Y 200 and height 60, labelled at the bottom.
						barRect.Y = ptDraw.Y - barRect.Height;
						labelPos = TextPainter.LabelPosition.Bottom;
					}
					
					Marker2DBar marker = new Marker2DBar(grid, this.seriesDrawing, axisX.GetSortedDataPoint(i + startAt), ptDraw, barRect, labelPos, markerLabelData);
					this.markerList.Add(marker);
				}
			}
			}
			catch (Exception)
			{
			}
		}

		protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData)
		{
			PointF dataPt;
			dataPt = new PointF();
			try
			{
				if (AxisMode.Category == axisX.AxisMode)
				{
					dataPt.X = axisX.TransformPoint(ptIndex);
				}
				else
				{
					double ptSource = this.seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.X, axisX.GetSortedDataPoint(ptIndex));
					double ptX = ptSource - axisX.drawingOriginAdjustment;
					dataPt.X= axisX.TransformPoint(ptX);
					CreateMarkerLabel(ptSource, this.seriesDrawing, axisX, markerLabelData);
				}
				// Unlike the area series, the Y value is read whether or not the data point is
				// visible.
				double ptYSource = this.seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, axisX.GetSortedDataPoint(ptIndex));
				double ptY = ptYSource - axisY.drawingOriginAdjustment;
				dataPt.Y = axisY.TransformPoint(ptY);
				CreateMarkerLabel(ptYSource, this.seriesDrawing, this.axisY, markerLabelData);
			}
			catch (Exception)
			{
			}
			return dataPt;
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch (Exception)
			{
			}
		}

		#endregion

		/// <summary>
		/// Example: an interval span of 80 with a BarGap of 25 percent removes 20, leaving 60. If
		/// the axis throws, the result stays 0.
		/// </summary>
		protected float CalculateUsableGapWidth()
		{
			float usableGapWidth = 0;
			try
			{
				float gapRatioSum = this.axisX.BarGap / 100f;
				float gapWidthSum = this.axisX.IntervalSpan * gapRatioSum;
				usableGapWidth = this.axisX.IntervalSpan - gapWidthSum;
			}
			catch (Exception)
			{
			}
			return usableGapWidth;
		}

	}

	/// <summary>
	/// Works like the vertical bar series with the expection of the axis X and Y switch.
	/// </summary>
	public class SeriesMarker2DBarHorz : SeriesMarker2DBar
	{
		#region Constructors
		public SeriesMarker2DBarHorz(Grid grid, SeriesDrawing wrapper, Hashtable axisMap, int nthSeries, int totalSeries):base(grid, wrapper, axisMap, nthSeries, totalSeries)
		{
		}

		#endregion

		#region Pure virtual overrides
		#region Virtual methods, overrides
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			try
			{
				int startAt = 0;
				int endAt = 0;
				int totalPoints;
				// The Y axis zero value becomes an X pixel, because bar lengths run horizontally
				// here.
				float xZeroPoint = GenerateYZeroValue();
				CalcDataPointRange(startDataPoint, endDataPoint, out startAt, out endAt, out totalPoints);
				PointF ptDraw;
				ptDraw = new PointF();
				RectangleF barRect;
				barRect = new RectangleF();
				float usableGapWidth = CalculateUsableGapWidth();
				float barWidth = usableGapWidth / seriesTotal;
				float seriesRectEpsilon = barWidth;	// distance between the starts of neighbouring series bars
				float barWidthAdjust;
				float barWidthOverlap;
				if (this.axisX.BarOverlap != 0)
				{
					barWidthOverlap = axisX.BarOverlap;
					barWidthAdjust = usableGapWidth / (1 + (seriesTotal - 1) * (1 - barWidthOverlap/100));
					seriesRectEpsilon = (1 - barWidthOverlap/100) * barWidthAdjust;
					barWidth = barWidthAdjust;
				}
				// Here the bar's thickness lies along Y, so the computed width sets the
				// rectangle's height.
				barRect.Height = barWidth;
				// This centers the bars on the offset point. seriesNumber is 1 to seriesTotal; seriesOffset is the distance from
				// the offset point to the edge of the first bar

				float seriesOffset = (-usableGapWidth / 2) + seriesRectEpsilon * (seriesNumber - 1);
				TextPainter.LabelPosition labelPos = TextPainter.LabelPosition.Right;
				for (int i = 0; i < totalPoints; ++i) 
				{
					ArrayList markerLabelData = new ArrayList();
					ptDraw = GenerateDrawingPoint(startAt + i, markerLabelData);
					if (!(float.IsInfinity(ptDraw.Y) || float.IsNaN(ptDraw.Y) || float.IsInfinity(ptDraw.X) || float.IsNaN(ptDraw.X)))
					{
						if (AxisMode.Category == axisX.AxisMode)
						{
							barRect.Y = ptDraw.Y + seriesOffset;
						}
						else
						{
							barRect.Y = ptDraw.Y - 10;
							barRect.Height = 20;
						}
						// where to draw/cut off the bars based on the xzero point
						if (ptDraw.X < xZeroPoint)
						{
							barRect.X = ptDraw.X;
							barRect.Width = xZeroPoint - ptDraw.X;
							labelPos = TextPainter.LabelPosition.Left;
						}
						else
						{
							barRect.Width = ptDraw.X - xZeroPoint;
							barRect.X = ptDraw.X - barRect.Width;
							labelPos = TextPainter.LabelPosition.Right;
						}
					
						Marker2DBar marker = new Marker2DBar(grid, this.seriesDrawing, axisX.GetSortedDataPoint(i + startAt), ptDraw, barRect, labelPos, markerLabelData);
						this.markerList.Add(marker);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData)
		{
			PointF dataPt;
			dataPt = new PointF();
			try
			{
				if (AxisMode.Category == axisX.AxisMode)
				{
					// The X axis maps the category index to a vertical pixel, and the Y axis value
					// becomes the horizontal pixel below.
					dataPt.Y = axisX.TransformPoint((float)ptIndex);
				}
				else
				{
					double ptSource = this.seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.X, axisX.GetSortedDataPoint(ptIndex));
					double ptX = ptSource - axisX.drawingOriginAdjustment;
					dataPt.Y = axisX.TransformPoint(ptX);
					CreateMarkerLabel(ptSource, this.seriesDrawing, axisX, markerLabelData);
				}
				double ptYSource = this.seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, axisX.GetSortedDataPoint(ptIndex));
				double ptY = ptYSource - axisY.drawingOriginAdjustment;
				dataPt.X = axisY.TransformPoint(ptY);
				CreateMarkerLabel(ptYSource, this.seriesDrawing, this.axisY, markerLabelData);
			}
			catch (Exception)
			{
			}
			return dataPt;
		}
		#endregion // Virtual methods, overrides

		#endregion //Pure virtual overrides
	}
}

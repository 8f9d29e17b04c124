/*
 * Gantt bars laid out horizontally: the X axis places each task at a pixel row, and the Y axis
 * turns its Low and High components into the bar's left and right pixel ends.
 * GenerateDrawingObjects sizes each series' band within the category gap and offsets it by series
 * number. It then adds a right-labelled Marker2DGantt anchored at the bar's right end, passing the
 * Close component as percent complete.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;
using SeriesComponent = SolvoTro.IxsaVex.SeriesData.SeriesComponent;

namespace SolvoTro.IxsaVex.Charting
{	
	/// <summary>
	/// Summary description for Marker2DGantt.
	/// </summary>
	public class SeriesMarker2DGantt: SeriesMarker2DBar
	{
		public SeriesMarker2DGantt(Grid grid, SeriesDrawing wrapper, Hashtable axisMap,
			int nthSeries, int totalSeries): base(grid,wrapper,axisMap, nthSeries, totalSeries)
		{		
		}

		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			try
			{
				int startPtIndex = 0;
				int endPtIndex = 0;
				int dataPointCount = 0;
				CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out dataPointCount);
				PointF drawingDischargeEnd = new PointF();
				RectangleF drawingRect = new RectangleF();

				float fullWidth = CalculateUsableGapWidth();
				// Without overlap, each of the seriesTotal series gets an equal share of the gap,
				// and the step between series equals the band height.
				float width = fullWidth / seriesTotal;
				float categoryWidth = width;

				// With overlap, the bands are widened so that neighbours overlap by BarOverlap
				// percent and still fill the gap. Example: gap 60, 3 series, overlap 50:
				// adjustedWidth = 60 / (1 + 2 × 0.5) = 30, and the step categoryWidth = 15.
				if (axisX.BarOverlap != 0 )
				{
					float barOverlap = axisX.BarOverlap;
					float adjustedWidth = fullWidth / (1.0f + ((seriesTotal - 1) * (1.0f - barOverlap / 100)));
					categoryWidth = (1.0f - barOverlap / 100) * adjustedWidth;
					width = adjustedWidth;
				}
				drawingRect.Height = width;

				// The band top relative to the category centre, with seriesNumber counted from 1.
				// In the example above, series 2 starts at -30 + 15 = -15 and spans -15 to 15;
				// without overlap, series 2 of 3 would span -10 to 10.
				float categoryCenterOfs = -(fullWidth / 2) + (categoryWidth * (seriesNumber - 1));

				TextPainter.LabelPosition labelPosition = TextPainter.LabelPosition.Right;
				
				for (int j = 0; j < dataPointCount; j++)
				{
					ArrayList markerLabelData = new ArrayList();
					double ganttPercentComplete = 0;
					float ganttLow;
					float ganttHigh;
					float ganttY;
					GenerateDrawingPoint((j + startPtIndex), out ganttLow, out ganttHigh, out ganttY, out ganttPercentComplete, markerLabelData);
					if(!Single.IsInfinity(ganttY) && !Single.IsNaN(ganttY) && 
						!Single.IsInfinity(ganttHigh) && !Single.IsNaN(ganttHigh) && 
						!Single.IsInfinity(ganttLow) && !Single.IsNaN(ganttLow))
					{
						drawingRect.Y = ganttY + categoryCenterOfs;
						drawingRect.X = ganttLow;
						drawingRect.Width = ganttHigh - ganttLow;

						labelPosition = TextPainter.LabelPosition.Right;
						// The anchor passed with LabelPosition.Right is the row centre at the High
						// end.
						drawingDischargeEnd.Y = ganttY;
						drawingDischargeEnd.X = ganttHigh;
						
						Marker2DGantt marker = new Marker2DGantt(grid, seriesDrawing, axisX.GetSortedDataPoint(j + startPtIndex), 
							drawingDischargeEnd, drawingRect, labelPosition,
							markerLabelData, ganttPercentComplete);
						markerList.Add(marker);
					}
				}
			}
			catch(Exception)
			{
			}
		}

		protected override void GenerateDrawingPoint(int ptIndex, out float ganttLow, out float ganttHigh, 
			out float ganttY, out double ganttPercentComplete, ArrayList markerLabelData)
		{
			ganttLow = 0.0f;
			ganttHigh = 0.0f;
			ganttY = 0.0f;
			ganttPercentComplete = 0;
			try
			{
				// The row comes from the X component when the series has one covering ptIndex;
				// otherwise the index itself is transformed. The count check uses ptIndex, while
				// the value is read at the sorted index.
				if(this.seriesDrawing.GetSeries().HasComponent(SeriesComponent.X) && 
					ptIndex < this.seriesDrawing.GetSeries().DataPointCount(SeriesComponent.X))
				{
					double adjustedXValue = this.seriesDrawing.GetSeries().GetValue(
						SeriesComponent.X, this.axisX.GetSortedDataPoint (ptIndex));
					double xTransformVal = adjustedXValue - this.axisX.drawingOriginAdjustment;
					ganttY = this.axisX.TransformPoint(xTransformVal);
				}
				else
				{
					ganttY = this.axisX.TransformPoint((float)ptIndex);
				}


				double xValue = this.seriesDrawing.GetSeries().GetValue(
					SeriesComponent.High, this.axisX.GetSortedDataPoint (ptIndex));
				double xAdjustedValue = xValue - this.axisY.drawingOriginAdjustment;

				double xValueLow = this.seriesDrawing.GetSeries().GetValue(
					SeriesComponent.Low, this.axisX.GetSortedDataPoint(ptIndex));
				double xAdjustedValueLow = xValueLow - this.axisY.drawingOriginAdjustment;

				// Percent complete stays 0 unless the series has a Close value for this point.
				if(this.seriesDrawing.GetSeries().HasComponent(SeriesComponent.Close) && 
					ptIndex < this.seriesDrawing.GetSeries().DataPointCount(SeriesComponent.Close))
				{
					double ganttPerc = this.seriesDrawing.GetSeries().GetValue(
						SeriesComponent.Close, this.axisX.GetSortedDataPoint(ptIndex));
					ganttPercentComplete = ganttPerc;
				}
	
				ganttLow = this.axisY.TransformPoint(xAdjustedValueLow);
				ganttHigh = this.axisY.TransformPoint(xAdjustedValue);
			}
			catch (Exception)
			{
			}
		}
	}	
}

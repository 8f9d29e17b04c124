/*
 * Turns each visible data point of a high-low series into a Marker2DHighLow holding four drawing
 * points, high, low, open and close, all at one x. GenerateDrawingObjects first records whether
 * the series has Open and Close, because GenerateDrawingPoint reads those flags to fill the open
 * and close points. It then walks the requested range and adds a marker only when all four points
 * are finite. Exceptions are caught at each step, so a failure while generating or painting ends
 * quietly instead of reaching the caller.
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
	/// Summary description for Marker2DHighLow.
	/// </summary>
	public class SeriesMarker2DHighLow: SeriesMarker2DLinear
	{
		private	bool	hasOpenComp = false;
		private	bool	hasCloseComp = false;

		public SeriesMarker2DHighLow(Grid grid, SeriesDrawing wrapper, Hashtable axisMap):
			base(grid, wrapper, axisMap)
		{
		}

		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			try
			{
				// These flags are set once per generation, before the loop. GenerateDrawingPoint
				// reads them to decide whether to fill the open and close points.
				if(this.seriesDrawing.GetSeries().HasComponent(SeriesComponent.Open))
				{
					this.hasOpenComp = true;
				}
				if(this.seriesDrawing.GetSeries().HasComponent(SeriesComponent.Close))
				{
					this.hasCloseComp = true;
				}
				int startPtIndex = 0;
				int endPtIndex = 0;
				int dataPointCount = 0;
				// startPtIndex is the first series index of the range and dataPointCount how many
				// points to make, so j + startPtIndex is the series index.
				CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out dataPointCount);
				for (int j = 0; j < dataPointCount; j++)
				{
					PointF ptHigh = new PointF();
					PointF ptLow = new PointF();
					PointF ptOpen = new PointF();
					PointF ptClose = new PointF();
					ArrayList markerLabelData = new ArrayList();
					
					GenerateDrawingPoint((j + startPtIndex), out ptHigh, out ptLow, out ptOpen, out ptClose, markerLabelData);
					// An infinite or NaN coordinate in any of the four points drops the whole
					// marker for that data point, leaving a gap.
					if(!Single.IsInfinity(ptHigh.Y) && !Single.IsNaN(ptHigh.Y) && 
						!Single.IsInfinity(ptHigh.X) && !Single.IsNaN(ptHigh.X) && 
						!Single.IsInfinity(ptLow.Y) && !Single.IsNaN(ptLow.Y) && 
						!Single.IsInfinity(ptLow.X) && !Single.IsNaN(ptLow.X) && 
						!Single.IsInfinity(ptOpen.Y) && !Single.IsNaN(ptOpen.Y) && 
						!Single.IsInfinity(ptOpen.X) && !Single.IsNaN(ptOpen.X) && 
						!Single.IsInfinity(ptClose.Y) && !Single.IsNaN(ptClose.Y) && 
						!Single.IsInfinity(ptClose.X) && !Single.IsNaN(ptClose.X))
					{
						// Labels are placed above the marker.
						Marker2DHighLow marker = new Marker2DHighLow(grid, seriesDrawing, (j + startPtIndex), 
							ptHigh, ptLow, ptOpen, ptClose, hasOpenComp, hasCloseComp, TextPainter.LabelPosition.Top,	markerLabelData);
						markerList.Add(marker);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		protected override void GenerateDrawingPoint(int ptIndex, out PointF ptHigh, out PointF ptLow,
			out PointF ptOpen, out PointF ptClose, ArrayList markerLabelData)
		{
			ptHigh = new PointF();
			ptLow = new PointF();
			ptOpen = new PointF();
			ptClose = new PointF();
			// An exception leaves the points as far as they were set.
			try
			{
				double xVal = 0;
				double drawingXVal = 0;
				// In category mode the point index itself is transformed as the x position, so the
				// points sit at their category slot whatever their X values. Otherwise the X value
				// is shifted by the drawing origin adjustment and then transformed.
				if(this.axisX.AxisMode == AxisMode.Category)
				{
					xVal = this.axisX.TransformPoint(ptIndex);
					drawingXVal = xVal;
				}
				else
				{
					xVal = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.X, ptIndex);
					double xAdjustedVal = xVal - this.axisX.drawingOriginAdjustment;
					drawingXVal = this.axisX.TransformPoint(xAdjustedVal);
				}

				ptHigh.X = (float)drawingXVal;
				
				double yVal = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.High, ptIndex);
				// Each y is shifted by the Y axis' drawing origin adjustment before transforming,
				// matching the adjusted values the axis ranges over.
				double yAdjustedVal = yVal - this.axisY.drawingOriginAdjustment;
				ptHigh.Y = this.axisY.TransformPoint(yAdjustedVal);
				
				ptLow.X = (float)drawingXVal;
				double yValLow = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Low, ptIndex);
				double yAdjustedValLow = yValLow - this.axisY.drawingOriginAdjustment;
				ptLow.Y = this.axisY.TransformPoint(yAdjustedValLow);

				// Without an Open component, ptOpen stays at (0,0). That passes the finiteness
				// check, and the marker is told through hasOpenComp.
				if(this.hasOpenComp == true)
				{
					ptOpen.X = (float)drawingXVal;
					double yValOpen = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Open, ptIndex);
					double yAdjustedValOpen = yValOpen - this.axisY.drawingOriginAdjustment;
					ptOpen.Y = this.axisY.TransformPoint(yAdjustedValOpen);
				}
				if(this.hasCloseComp == true)
				{
					ptClose.X = (float)drawingXVal;
					double yValClose = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Close, ptIndex);
					double yAdjustedValClose = yValClose - this.axisY.drawingOriginAdjustment;
					ptClose.Y = this.axisY.TransformPoint(yAdjustedValClose);
					// A label is made only when a Close component exists.
					CreateMarkerLabel(yValClose, seriesDrawing, axisY, markerLabelData);
				}
			}
			catch (Exception)
			{
			}
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				// The base class does the painting; this override only keeps its exceptions from
				// reaching the caller.
				base.Paint(e);
			}
			catch(Exception)
			{
			}
		}	
	}	
}

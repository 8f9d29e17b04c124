/*
 * Candlestick markers. For each point in range, GenerateDrawingPoint maps the High, Low, Open and
 * Close components to pixel Y values at one shared pixel X. GenerateDrawingObjects adds a
 * top-labelled Marker2DCandleStick only when all four points are finite. Paint passes to the base
 * and swallows any exception.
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
	/// Summary description for Marker2DCandleStick.
	/// </summary>
	public class SeriesMarker2DCandleStick : SeriesMarker2DLinear
	{
		public SeriesMarker2DCandleStick(Grid grid, SeriesDrawing wrapper, Hashtable axisMap):
			base(grid, wrapper, axisMap)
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
				// Markers are keyed by j + startPtIndex, the unsorted index, and a point with any
				// infinite or NaN coordinate is skipped with no marker.
				for (int j = 0; j < dataPointCount; j++)
				{
					PointF ptHigh = new PointF();
					PointF ptLow = new PointF();
					PointF ptOpen = new PointF();
					PointF ptClose = new PointF();
					ArrayList markerLabelData = new ArrayList();
					GenerateDrawingPoint((j + startPtIndex), out ptHigh, out ptLow, out ptOpen, out ptClose, markerLabelData);
					if(!Single.IsInfinity(ptHigh.Y) && !Single.IsNaN(ptHigh.Y) && 
						!Single.IsInfinity(ptHigh.X) && !Single.IsNaN(ptHigh.X) && 
						!Single.IsInfinity(ptLow.Y) && !Single.IsNaN(ptLow.Y) && 
						!Single.IsInfinity(ptLow.X) && !Single.IsNaN(ptLow.X) && 
						!Single.IsInfinity(ptOpen.Y) && !Single.IsNaN(ptOpen.Y) && 
						!Single.IsInfinity(ptOpen.X) && !Single.IsNaN(ptOpen.X) && 
						!Single.IsInfinity(ptClose.Y) && !Single.IsNaN(ptClose.Y) && 
						!Single.IsInfinity(ptClose.X) && !Single.IsNaN(ptClose.X))
					{
						Marker2DCandleStick marker = new Marker2DCandleStick(grid, seriesDrawing, (j + startPtIndex), 
							ptHigh, ptLow, ptOpen, ptClose, TextPainter.LabelPosition.Top, markerLabelData);
						markerList.Add(marker);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Fills four points that differ only in Y. Each component is shifted by the Y axis'
		/// drawingOriginAdjustment before it is transformed, just as X is in value mode.
		/// </summary>
		protected override void GenerateDrawingPoint(int ptIndex, out PointF ptHigh, out PointF ptLow, 
			out PointF ptOpen, out PointF ptClose, ArrayList markerLabelData)
		{
			ptHigh = new PointF();
			ptLow = new PointF();
			ptOpen = new PointF();
			ptClose = new PointF();
			try
			{
				double xVal = 0;
				double drawingXVal = 0;
				// In Category mode the point's index is already the axis position, so its
				// transform is the pixel X and no X component is read. Otherwise the X component
				// is shifted by drawingOriginAdjustment and then transformed.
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
				ptLow.X = (float)drawingXVal;
				ptOpen.X = (float)drawingXVal;
				ptClose.X = (float)drawingXVal;

				double yVal = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.High, ptIndex);
				double yAdjustedVal = yVal - this.axisY.drawingOriginAdjustment;
				ptHigh.Y = this.axisY.TransformPoint(yAdjustedVal);
				
				double yValLow = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Low, ptIndex);
				double yAdjustedValLow = yValLow - this.axisY.drawingOriginAdjustment;
				ptLow.Y = this.axisY.TransformPoint(yAdjustedValLow);

				double yValOpen = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Open, ptIndex);
				double yAdjustedValOpen = yValOpen - this.axisY.drawingOriginAdjustment;
				ptOpen.Y = this.axisY.TransformPoint(yAdjustedValOpen);

				double yValClose = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Close, ptIndex);
				double yAdjustedValClose = yValClose - this.axisY.drawingOriginAdjustment;
				ptClose.Y = this.axisY.TransformPoint(yAdjustedValClose);
				
				// Only the Close value becomes label data, and it is the raw value, not the
				// adjusted one.
				CreateMarkerLabel(yValClose, seriesDrawing, axisY, markerLabelData);
			}
			catch(Exception)
			{
			}
		}
		
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch(Exception)
			{
			}
		}	
	}	
}

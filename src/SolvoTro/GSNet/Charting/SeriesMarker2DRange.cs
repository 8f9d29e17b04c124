using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SolvoTro.IxsaVex.Charting;
using SeriesData = SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// WGSSeriesMarker2DRange class
	/// </summary>
	public class SeriesMarker2DRange : SeriesMarker2DLinear
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="wrapper"></param>
        public SeriesMarker2DRange(Grid grid, SeriesDrawing wrapper, System.Collections.Hashtable axisMap)
            : 
            base(grid, wrapper, axisMap)
        {
        }	//WGSSeriesMarker2DRange

		/// <summary>
		/// Returns the series markers.
		/// 
		/// LowHigh series markers are special.  When we define a 
		/// low high series, we are defining a series markers pair, as
		/// a line, with a high point and a low point.  
		/// 
		/// If we declare LowHigh series with series markers, we are now
		/// going to treat these as parameters for the shape of a box 
		/// at the high point and low point.
		/// 
		/// Because LowHigh series are Linear based, we can use the GetMarkers
		/// method from the Linear place to prepare for the markers
		/// on the Linear base line for Low High then change the markers
		/// after this point for our Low High charts only.
		/// </summary>
		/// <param name="startDataPoint"></param>
		/// <param name="endDataPoint"></param>
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
            try
            {
                PointF ptDrawingLow = new PointF();
                PointF ptDrawingHigh = new PointF();

                int startPtIndex = 0;
                int endPtIndex = 0;
                int numPts = 0;
                this.CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out numPts);

                for (int i = 0; i < numPts; i++)
                {
                    ArrayList labelText = new ArrayList();
                    TextPainter.LabelPosition labelPos = TextPainter.LabelPosition.Top;

                    // Each range point gives a low and a high position on the same X plus two
                    // labels, low first and high second.
                    this.GenerateDrawingPoint(i + startPtIndex, out ptDrawingLow, out ptDrawingHigh, out labelPos, labelText);

                    // Points that map to infinity or NaN on either end, such as from a zero or
                    // negative value on a log axis, are skipped and get no marker.
                    if (float.IsInfinity(ptDrawingLow.Y) || float.IsNaN(ptDrawingLow.Y) ||
                        float.IsInfinity(ptDrawingHigh.Y) || float.IsNaN(ptDrawingHigh.Y) ||
                        float.IsInfinity(ptDrawingLow.X) || float.IsNaN(ptDrawingLow.X) ||
                        float.IsInfinity(ptDrawingHigh.X) || float.IsNaN(ptDrawingHigh.X)
                        )
                        continue;

                    Marker2DRange markerObj = new Marker2DRange(this.grid, this.seriesDrawing, i + startPtIndex, ptDrawingHigh, ptDrawingLow, labelPos, labelText);

                    markerList.Add(markerObj);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
		}	//GenerateDrawingObjects

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ptIndex"></param>
        /// <param name="ptLow"></param>
        /// <param name="ptHigh"></param>
        protected override void GenerateDrawingPoint(int ptIndex, out PointF ptLow, out PointF ptHigh, out TextPainter.LabelPosition labelPos, ArrayList markerLabelData)
        {
            ptLow = new PointF();
            ptHigh = new PointF();
            labelPos = TextPainter.LabelPosition.Top;

            try
            {
                // First, must adjust the value stored in the data point, as stored by the user,
                // to make it match with the coordinates of the chart.  
                // We can not just use the point value directly, because we 
                // need to worry about whether we are using logorithmic or non 
                // logorithmic values.
                // We don't care about test values here, because it's been 
                // taken care of previously.

                double dX;

                // On a non-time-series axis the point index is the X position and no X label is
                // made; otherwise the stored X value is used.
                if (axisX.AxisMode == AxisMode.Category)
                {
                    ptHigh.X = axisX.TransformPoint(ptIndex);
                }
                else
                {
                    dX = seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.X, ptIndex);
                    double dXAdjusted = dX - axisX.drawingOriginAdjustment;
                    ptHigh.X = axisX.TransformPoint(dXAdjusted);
                }

                // Both ends share one X so the range is drawn as an upright bar.
                ptLow.X = ptHigh.X;

                double doubleHighValue = seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.High, ptIndex);
                double doubleHighValueAdjusted = doubleHighValue - axisY.drawingOriginAdjustment;
                ptHigh.Y = axisY.TransformPoint(doubleHighValueAdjusted);
               

                double doubleLowValue = seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.Low, ptIndex);
                double doubleLowValueAdjusted = doubleLowValue - axisY.drawingOriginAdjustment;
                ptLow.Y = axisY.TransformPoint(doubleLowValueAdjusted);

                this.CreateMarkerLabel(doubleLowValue, this.seriesDrawing, axisY, markerLabelData);
                this.CreateMarkerLabel(doubleHighValue, this.seriesDrawing, axisY, markerLabelData);
                
                // The label goes on top when high is at least low and below when the data is given
                // reversed.
                if (doubleHighValue >= doubleLowValue)
                {
                    labelPos = TextPainter.LabelPosition.Top;
                }
                else
                {
                    labelPos = TextPainter.LabelPosition.Bottom;
                }
             }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
        }	//GenerateDrawingPoint
        /// <summary>
        /// the paint method
        /// </summary>
        /// <param name="e"></param>
        public override void Paint(System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                base.Paint(e);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
        }	//Paint
 
    }	//WGSSeriesMarker2DRange
}

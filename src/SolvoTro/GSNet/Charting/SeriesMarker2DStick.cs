using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Charting;
using SeriesData = SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for WGSSeriesMarker2DStick.
	/// </summary>
	public class SeriesMarker2DStick : SeriesMarker2DLinear
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="wrapper"></param>
        public SeriesMarker2DStick(Grid grid, SeriesDrawing wrapper, System.Collections.Hashtable axisMap) 
            : 
            base(grid, wrapper, axisMap) 
        {
        }	//WGSSeriesMarker2DStick

        /// <summary>
        /// 
        /// </summary>
        /// <param name="startDataPoint"></param>
        /// <param name="endDataPoint"></param>
        public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
        {
            try
            {
                PointF ptDrawing = new PointF();
                Marker2DStick markerObj = null;
                // yZero is the screen Y of the zero line that each stick is drawn from.
                float yZero = this.GenerateYZeroValue();

                int startPtIndex = 0;
                int endPtIndex = 0;
                int numPts = 0;
                this.CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out numPts);

                for (int i = 0; i < numPts; i++)
                {
                    ArrayList labelText = new ArrayList();
                    ptDrawing = this.GenerateDrawingPoint(i + startPtIndex, labelText);

                    if (float.IsInfinity(ptDrawing.Y) || float.IsNaN(ptDrawing.Y) ||
                        float.IsInfinity(ptDrawing.X) || float.IsNaN(ptDrawing.X)
                        )
                        continue;

                    TextPainter.LabelPosition labelPos;

                    // Screen Y grows downward, so a point above the zero line has a smaller Y and
                    // gets its label on top.
                    if (yZero > ptDrawing.Y)
                    {
                        labelPos = TextPainter.LabelPosition.Top;
                    }
                    else
                    {
                        labelPos = TextPainter.LabelPosition.Bottom;
                    }

                    // Sorted index as in the scatter case; the previous marker links the sticks
                    // together.
                    markerObj = new Marker2DStick(this.grid,this.seriesDrawing,this.axisX.GetSortedDataPoint(i + startPtIndex),ptDrawing,markerObj,yZero,labelPos,labelText);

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
        /// <param name="markerLabelData"></param>
        /// <returns></returns>
        protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData)
        {
            PointF ptDrawing = new PointF();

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

                if (axisX.AxisMode == AxisMode.Category)
                {
                    // Non-time-series axes place the point by its index and add no X label.
                    ptDrawing.X = axisX.TransformPoint(ptIndex);
                }
                else
                {
                    dX = seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.X, axisX.GetSortedDataPoint(ptIndex));
                    double dXAdjusted = dX - axisX.drawingOriginAdjustment;
                    ptDrawing.X = axisX.TransformPoint(dXAdjusted); 
                    this.CreateMarkerLabel(dX, this.seriesDrawing, this.axisX, markerLabelData);
                }

                // Y is read at the sorted index, the same one X was read at.
                double doubleYValue = seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.Y, axisX.GetSortedDataPoint(ptIndex));
                double doubleYValueAdjusted = doubleYValue - axisY.drawingOriginAdjustment;
                ptDrawing.Y = axisY.TransformPoint(doubleYValueAdjusted);

                this.CreateMarkerLabel(doubleYValue, this.seriesDrawing, this.axisY, markerLabelData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }

            return ptDrawing;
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
    }	//WGSSeriesMarker2DStick
}

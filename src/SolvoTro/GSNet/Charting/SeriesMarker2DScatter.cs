using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Charting;
using SeriesData = SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// WGSSeriesMarker2DScatter class
	/// </summary>
	public class SeriesMarker2DScatter : SeriesMarker2DLinear
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="wrapper"></param>
        public SeriesMarker2DScatter(Grid grid, SeriesDrawing wrapper, System.Collections.Hashtable axisMap) 
            : 
            base(grid, wrapper, axisMap) 
        {
        }	//WGSSeriesMarker2DScatter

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
                Marker2DScatter markerObj = null;
                // The Y zero line is worked out once for all points and passed to each marker as
                // its baseline.
                float yZero = this.GenerateYZeroValue();

                int startPtIndex = 0;
                int endPtIndex = 0;
                int numPts = 0;
                this.CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out numPts);

                for (int i = 0; i < numPts; i++)
                {
                    ArrayList labelText = new ArrayList();
                    ptDrawing = this.GenerateDrawingPoint(i + startPtIndex, labelText);

                    // Points that map to infinity or NaN are skipped, so the previous marker
                    // passed on may lie more than one index back.
                    if (float.IsInfinity(ptDrawing.Y) || float.IsNaN(ptDrawing.Y) ||
                        float.IsInfinity(ptDrawing.X) || float.IsNaN(ptDrawing.X)
                        )
                        continue;

                    // The marker is given the sorted index from the X axis, which is also the
                    // index GenerateDrawingPoint reads Y from.
                    markerObj = new Marker2DScatter(this.grid,this.seriesDrawing,this.axisX.GetSortedDataPoint(i + startPtIndex),ptDrawing,markerObj,yZero,
                                                                TextPainter.LabelPosition.Top,labelText);
                    this.markerList.Add(markerObj);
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
                    // The X label is made only for a time-series axis, so the label list then
                    // holds X before Y.
                    ptDrawing.X = axisX.TransformPoint(ptIndex);
                }
                else
                {
                    dX = seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.X, axisX.GetSortedDataPoint(ptIndex));
                    double dXAdjusted = dX - axisX.drawingOriginAdjustment;
                    ptDrawing.X = axisX.TransformPoint(dXAdjusted);                  
                    this.CreateMarkerLabel(dX, this.seriesDrawing, this.axisX, markerLabelData);
                }

                // Y is read through the sorted index, as X is for a time-series axis, so X and Y
                // come from the same data point.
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
   }	//WGSSeriesMarker2DScatter
}

using System;
using System.Drawing;
using System.Web.UI;
using System.Collections;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;
using SolvoTro.IxsaVex.Charting;
using SeriesData = SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.GSNet.Charting
{
    /// <summary>
    /// SeriesMarker2DPie class
    /// </summary>
    public class SeriesMarker2DPie : SeriesMarkerPieBase
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="wrapper"></param>
        public SeriesMarker2DPie(Grid grid, SeriesDrawing wrapper, System.Collections.Hashtable axisMap)
            :
            base(grid, wrapper, axisMap)
        {
        }	//SeriesMarker2DPie

        /// <summary>
        /// GenerateDrawingObjects subclasses Implementations
        /// </summary>
        /// <param name="startDataPoint"></param>
        /// <param name="endDataPoint"></param>
        public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
        {
            // Every step sits inside one catch that only writes to debug output, so any failure
            // leaves the markers built so far in markerList and the rest of the pie is silently
            // missing.
            try
            {
                int startPtIndex = 0;
                int endPtIndex = 0;
                int numPts = 0;
                this.CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out numPts);
                // Test if we need to expand the viewport so we don't clip the exploded piece.
                float maxExplodeDist = this.GetMaxExplodeDistance(startPtIndex, endPtIndex);

                // The radius of the pie in pixels before PieSize scales it; below 2 no slice is
                // built at all.
                int pieRadius = ((AxisPie)this.m_axisPie).GetMaxPieRadius();

                // Test for circle size boundary condition
                if (pieRadius < 2)
                {
                    return;
                }

                PointF centerPoint = ((AxisPie)this.m_axisPie).GetCenterPoint();

                // PieSize is a percent of the largest radius, for example 120 pixels at a PieSize
                // of 75 gives 90.
                float realRadius = (float)(pieRadius * ((float)this.seriesDrawing.PieSize / 100f));

                // Compute the actual piece percent, angle, angleSpan and instantiate a
                // Marker2DPie object.  Also add to a marker list.  Then display the label
                // with a label detection/removal algorithm to prevent overlapping labels.

                // Get the data point y values and add them up.
                float[] adjustedDataPoints = new float[numPts];
                float[] slicePercents = new float[numPts];

                float totalY = 0;

                // Negative Y values count as zero, so they add nothing to the total and their
                // slice is skipped below.
                for (int i = 0; i < numPts; i++)
                {
                    adjustedDataPoints[i] = (float)this.seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.Y, i + startPtIndex);

                    // Check for negative Y values and replace with zeros
                    if (adjustedDataPoints[i] < 0f)
                    {
                        adjustedDataPoints[i] = 0f;
                    }

                    totalY += adjustedDataPoints[i];
                }

                float curAngle = (float)((AxisPie)this.m_axisPie).GetStartAngle();
                float angleSpan = 0f;

                for (int i = 0; i < numPts; i++)
                {
                    // If every value is zero, totalY is zero and this gives NaN; the test below
                    // skips NaN spans as well as zero ones.
                    slicePercents[i] = adjustedDataPoints[i] / totalY * 100f;

                    angleSpan = (slicePercents[i] / 100f) * 360f;

                    // Zero-sized slices get no marker, so markerList can hold fewer entries than
                    // numPts.
                    if (!(angleSpan > 0f))
                    {
                        continue;
                    }

                    // Counter-clockwise slices step back before they are built, so curAngle is
                    // their start; clockwise slices step forward after they are built.
                    if (((AxisPie)this.m_axisPie).Direction == RotationDirection.CounterClockwise)
                    {
                        curAngle -= angleSpan;
                    }

                    ArrayList labelText = new ArrayList();

                    // The first label entry is the value and the second is the percent; the next
                    // lines index the list on this order.
                    this.CreateMarkerLabel(adjustedDataPoints[i], this.seriesDrawing, this.m_axisPie, labelText);

                    this.CreateMarkerLabel(slicePercents[i], this.seriesDrawing, this.m_axisPie, labelText);

                    string percentText = (string)labelText[1];
                    percentText += "%";
                    labelText[1] = percentText;

                    // Normalize negative angles so they are between 0 and 360
                    float startAngle = curAngle;
                    // A single wrap only, which is enough while curAngle stays within one turn of
                    // the start angle.
                    if (startAngle < 0f)
                    {
                        startAngle += 360f;
                    }
                    // Normalize angles greater than 360 so they are between 0 and 360
                    else if (startAngle >= 360f)
                    {
                        startAngle -= 360f;
                    }

                    Marker2DPie markerObj = new Marker2DPie(
                        this.grid,
                        this.seriesDrawing,
                        i + startPtIndex,
                        centerPoint,
                        realRadius,
                        startAngle,
                        angleSpan,
                        labelText,
                        adjustedDataPoints[i],
                        slicePercents[i],
                        maxExplodeDist,
                        this.PieLabelPainter);

                    this.markerList.Add(markerObj);

                    if (((AxisPie)this.m_axisPie).Direction == RotationDirection.Clockwise)
                    {
                        curAngle += angleSpan;
                    }
                }

                // Called after markerList is filled, with the range worked out above rather than
                // the one passed in.
                base.GenerateDrawingObjects(startPtIndex, endPtIndex);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
        }	//GenerateDrawingObjects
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
    }	//SeriesMarker2DPie
}

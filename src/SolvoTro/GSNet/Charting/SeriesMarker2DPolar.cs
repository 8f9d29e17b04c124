/*
 * Turns each data point's radius and angle into a screen position around the angular axis centre
 * and adds one polar marker with labels for each point to markerList. The constructor reads the
 * radial and angular axes from the axis map, and GenerateDrawingObjects depends on both being set.
 * Each new marker is handed the marker built just before it. Paint passes drawing to the base
 * class and writes any exception to the debug output.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Charting;
using SeriesData = SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.GSNet.Charting
{
    /// <summary>
    /// WGSSeriesMarker2DPolar class
    /// </summary>
    public class SeriesMarker2DPolar : SeriesMarker2DLinear
    {
        /// <summary>
        /// 
        /// </summary>
        internal AxisBase axisRadial = null;

        /// <summary>
        /// 
        /// </summary>
        internal AxisBase axisAngular = null;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="wrapper"></param>
        public SeriesMarker2DPolar(Grid grid, SeriesDrawing wrapper, System.Collections.Hashtable axisMap)
            :
            base(grid, wrapper, axisMap)
        {
            // get the axises from the hashtable
            this.axisRadial = (AxisBase)axisMap[AxisTypes.Radius];
            // A Hashtable returns null for a missing key, so a map without these entries leaves
            // the field null and the transform calls later throw inside the caught block.
            this.axisAngular = (AxisBase)axisMap[AxisTypes.Angle];
        }	//WGSSeriesMarker2DPolar

        /// <summary>
        /// 
        /// </summary>
        /// <param name="startDataPoint"></param>
        /// <param name="endDataPoint"></param>
        public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
        {
            try
            {
                // Starts as null so the first marker is built with no predecessor; each later
                // marker receives the one created on the previous pass.
                Marker2DPolar markerObj = null;
                PointF ptDrawing = new PointF();
                double dRadVal = 0;
                float fDrawRad = 0;
                double dAngVal = 0;

                int startPtIndex = 0;
                int endPtIndex = 0;
                int numPts = 0;
                // The loop below reads numPts points starting at startPtIndex, so point i of the
                // loop is series point i + startPtIndex.
                this.CalcDataPointRange(startDataPoint,endDataPoint, out startPtIndex,out endPtIndex, out numPts);

                for (int i=0;i<numPts;i++)
                {
                    dRadVal = this.seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.Radius,i + startPtIndex);
                    fDrawRad = axisRadial.TransformPoint(dRadVal);

                    float fX = 0;
                    float fY = 0;
                    dAngVal = this.seriesDrawing.GetSeries().GetValue(SeriesData.SeriesComponent.Angle,i + startPtIndex);
                    ((AxisAngular)this.axisAngular).TransformPoint(dAngVal, out fX, out fY);
                    PointF curAngleCenter = ((AxisAngular)this.axisAngular).GetCenterPoint();
                    // Position is the centre plus the angular factors scaled by the radial pixel
                    // length, e.g. centre (100,100), fX 0.5, fY -0.866 and fDrawRad 40 give (120,
                    // 65.36).
                    ptDrawing.X = curAngleCenter.X + fX * fDrawRad;	//left + units => pixel length down the angular axis
                    ptDrawing.Y = curAngleCenter.Y + fY * fDrawRad;	//top + (max-units) => pixel length up the angular axis

                    //DRAW MARKER LABELS
                    ArrayList labelText = new ArrayList();

                    // The radius label goes into labelText first and the angle label second, so
                    // the marker sees them in that order.
                    this.CreateMarkerLabel(dRadVal, this.seriesDrawing, this.axisRadial, labelText);

                    this.CreateMarkerLabel(dAngVal, this.seriesDrawing, this.axisAngular, labelText);

                    markerObj = new Marker2DPolar( this.grid,this.seriesDrawing,i + startPtIndex,ptDrawing,
                                                            markerObj,curAngleCenter,
                                                            TextPainter.LabelPosition.Top,labelText);
                    markerList.Add(markerObj);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early; markers already added stay in markerList and
                // are still painted.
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
    }	//WGSSeriesMarker2DPolar
}

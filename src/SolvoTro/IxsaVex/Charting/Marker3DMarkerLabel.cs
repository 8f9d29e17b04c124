/*
 * Places and draws the value labels for one data point of a 3D chart series, working from the
 * projected corner points of one surface of that point's figure. The constructor stores the
 * surface and at once runs GenerateMarkerLabel, which, when the series has marker labels on and
 * the surface qualifies, picks the text, works out a screen point from the corners and applies the
 * label gap. PaintMarkerLabel later draws the stored text at the stored point. The area,
 * stacked-bar and line subclasses change which surfaces qualify and how the point is found. The
 * area and line subclasses can also add a second label for the next data point. Most steps catch
 * exceptions, so a failure leaves the label text or point at its default instead of stopping the
 * chart.
 */
using System;
using System.Drawing;

using SolvoTro.IxsaVex.Engine3D;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
    /// <summary>
    /// Holds one label text and one point per data point and surface; GenerateMarkerLabel fills
    /// them during construction and PaintMarkerLabel only reads them.
    /// </summary>
    public class Marker3DMarkerLabel : Marker3DFig, IMarker3DMarkerLabel
    {
        //
        internal PointF    labelPt;
        /// <summary>
        /// Stays null when labels are off, the surface has no label, or generation fails;
        /// PaintMarkerLabel still passes it to DrawString.
        /// </summary>
        internal string    labelStr;
        /// <summary>
        /// Face of the figure the corner points belong to; it decides whether a label exists and on
        /// which side of the anchor the text sits.
        /// </summary>
        internal Surface   surface;

        public Marker3DMarkerLabel(Graphics g, PointF[] points, Surface currentSurface, SeriesDrawing seriesDrawing, int dataPoint)
            : base( seriesDrawing, dataPoint )
        {
            // Must be set before GenerateMarkerLabel, because both SurfaceHasLabel and the
            // placement code read it.
            surface  = currentSurface;

            GenerateMarkerLabel(g,points);
        }
        /// <summary>
        /// Any exception leaves the label text null and the point at (0,0), and nothing is
        /// reported.
        /// </summary>
        internal virtual void GenerateMarkerLabel(Graphics g, PointF[] points)
        {
            try
            {
                if( SeriesDrawing != null &&
                    SeriesDrawing.MarkerLabelsOn &&
                    SurfaceHasLabel() )
                {
                    // These calls come before GetLabelPoint and AdjustForLabelGap, which read
                    // isHorizontalChartType and isStackedChartType.
                    CheckIfHorizontal();
                    CheckIfStacked();

                    // GetLabelPoint fetches and measures the text itself, so finding the point
                    // before labelStr is set here does no harm.
                    labelPt = GetLabelPoint(g,points);
                    labelStr = GetMarkerLabel();
                   
                    // HANDLE LABEL GAPS
                    labelPt = AdjustForLabelGap( labelPt );
                }
            }
            catch (Exception) { }
        }
        public virtual string GetMarkerLabel()
        {
            // Uses this marker's own DataPoint; the area and line subclasses call the overload
            // with DataPoint + 1 for their second label.
            return GetMarkerLabel(DataPoint);
        }

        /// <summary>
        /// A user-defined label comes before the series Y value; a bad index or missing series ends
        /// in the fallback text.
        /// </summary>
        public virtual string GetMarkerLabel(int dataPointIndex)
        {
            float yVal = 0;
            string retStr;
            try
            {
                // Check if labels are user defined
                object userMarkerLabel = SeriesDrawing.GetUserMarkerLabel(dataPointIndex);
                // Any non-null user object is shown through its ToString, so a user label cannot
                // be blanked by returning null.
                if (userMarkerLabel != null)
                    retStr = userMarkerLabel.ToString();
                else
                    retStr = SeriesDrawing.GetSeries().GetValue(
                                            SeriesComponent.Y, dataPointIndex).ToString();
            }
            catch (Exception)
            {
                // If the lookup fails, the text falls back to the zero-valued yVal written as a
                // string.
                retStr = yVal.ToString();
            }

            return retStr;
        }

        public virtual void PaintMarkerLabel(Graphics g)
        {
            try
            {
                // Gated on MarkerLabelsOn again, so turning labels off after construction stops
                // the drawing without changing the stored text and point.
                if (SeriesDrawing != null &&
                    SeriesDrawing.MarkerLabelsOn)
                    SeriesDrawing.MarkerLabelProperties.DrawString(g, labelStr, labelPt);
            }
            catch (Exception)
            {
            }
        }

        protected virtual PointF AdjustForLabelGap(PointF labelPt)
        {
            // The gap only moves labels on Front or Back for horizontal types; vertical types move
            // up by the gap, since screen Y grows downward.
            if (SeriesDrawing.MarkerLabelGap != 0)
            {
                // The gap is in screen units. For example, a gap of 5 moves a Front horizontal
                // label from X 100 to 105, and a vertical label from Y 100 to 95.
                float fLabelGap = SeriesDrawing.MarkerLabelGap;

                if (isHorizontalChartType)
                {
                    // Horizontal labels on surfaces other than Front and Back are returned
                    // unchanged.
                    if (surface == Surface.Front)
                        labelPt = new PointF(labelPt.X + fLabelGap, labelPt.Y);
                    else if (surface == Surface.Back)
                        labelPt = new PointF(labelPt.X - fLabelGap, labelPt.Y);
                }
                else//Vertical Chart types
                    labelPt = new PointF(labelPt.X, labelPt.Y - fLabelGap);
            }

            return labelPt;
        }

        /// <summary>
        /// The two corners of a projected surface that are furthest along a direction (the top
        /// edge is the two with the least Y on screen, the right edge the two with the most X).
        /// </summary>
        private static void GetEdge(PointF[] points, bool byX, bool highest, out PointF firstPt, out PointF secondPt)
        {
            // Sorting a copy keeps the caller's corner order, which the stacked-bar and line
            // subclasses index directly.
            PointF[] sorted = (PointF[])points.Clone();
            Array.Sort(sorted, delegate (PointF a, PointF b)
            {
                float va = byX ? a.X : a.Y, vb = byX ? b.X : b.Y;
                // When highest is true, the arguments are swapped and the order is descending, so
                // the two largest values come first.
                return highest ? vb.CompareTo(va) : va.CompareTo(vb);
            });
            // An empty array gives PointF.Empty for both points, and a single corner gives the
            // same point twice, so the midpoint becomes that corner.
            firstPt = sorted.Length > 0 ? sorted[0] : PointF.Empty;
            secondPt = sorted.Length > 1 ? sorted[1] : firstPt;
        }

        /// <summary>
        /// Ascending Y puts the two highest corners on screen first, since screen Y grows downward.
        /// </summary>
        protected static void GetBarTopEdge(PointF[] points, out PointF firstPt, out PointF secondPt)
        {
            GetEdge(points, false, false, out firstPt, out secondPt);
        }

        protected static void GetBarRightEdge(PointF[] points, out PointF firstPt, out PointF secondPt)
        {
            GetEdge(points, true, true, out firstPt, out secondPt);
        }

        /// <summary>
        /// backPt is just the corner with the smaller X after sorting and frontPt the next one; the
        /// names do not check depth.
        /// </summary>
        protected static void GetAreaLeftEdge(PointF[] points, out PointF backPt, out PointF frontPt)
        {
            GetEdge(points, true, false, out backPt, out frontPt);
        }

        protected static void GetAreaRightEdge(PointF[] points, out PointF backPt, out PointF frontPt)
        {
            GetEdge(points, true, true, out backPt, out frontPt);
        }

        protected virtual PointF GetLabelPoint(Graphics g, PointF[] points)
        {
            PointF retPt = new PointF(0, 0);
            try
            {
                // Horizontal types anchor the label at the middle of the figure's right edge.
                if (isHorizontalChartType)
                {
                    PointF firstPt, secondPt;
                    GetBarRightEdge(points, out firstPt, out secondPt);
                    string label = GetMarkerLabel();

                    // For example, corners at X 30 and 10 give a span of 20, a half of 10, and a
                    // midpoint of 10 + 10 = 20.
                    float fTemp = Math.Abs(firstPt.X - secondPt.X);
                    // Halving the absolute span and adding it to the smaller end gives the
                    // midpoint, e.g. X values 10 and 30 give 10 + 10 = 20.
                    if (fTemp != 0) fTemp = fTemp / 2;
                    float fDataRectWidth = fTemp;
                    fTemp = Math.Abs(firstPt.Y - secondPt.Y);
                    if (fTemp != 0) fTemp = fTemp / 2;
                    float fDataRectHeight = fTemp;

                    float midX = firstPt.X < secondPt.X ? firstPt.X + fDataRectWidth : secondPt.X + fDataRectWidth;
                    float midY = firstPt.Y < secondPt.Y ? firstPt.Y + fDataRectHeight : secondPt.Y + fDataRectHeight;

                    PointF ptBarMidHRight = new PointF(midX, midY);
                    // The using block disposes the Font returned by the properties at its end.
                    using (Font font = SeriesDrawing.MarkerLabelProperties.Font)
                    {
                        SizeF size = g.MeasureString(label, font);
                        // Front text starts at the midpoint and runs right; Back text ends at the
                        // midpoint. Both are centred on it vertically, and any other surface
                        // leaves (0,0).
                        if (surface == Surface.Front)
                            retPt = new PointF(ptBarMidHRight.X, ptBarMidHRight.Y - size.Height / 2);
                        else if (surface == Surface.Back)
                            retPt = new PointF(ptBarMidHRight.X - size.Width, ptBarMidHRight.Y - size.Height / 2);
                    }
                }
                else
                {
                    // Vertical Chart types
                    PointF firstPt, secondPt;
                    // Vertical types anchor the label at the middle of the top edge, the two
                    // corners with the least screen Y.
                    GetBarTopEdge(points, out firstPt, out secondPt);

                    //
                    string label = GetMarkerLabel();
                    float fTemp = Math.Abs(secondPt.X - firstPt.X);
                    if (fTemp != 0) fTemp = fTemp / 2;
                    float fDataRectWidth = fTemp;

                    fTemp = Math.Abs(secondPt.Y - firstPt.Y);
                    if (fTemp != 0) fTemp = fTemp / 2;
                    float fDataRectHeight = fTemp;

                    float midX = secondPt.X < firstPt.X ? secondPt.X + fDataRectWidth : firstPt.X + fDataRectWidth;
                    float midY = secondPt.Y < firstPt.Y ? secondPt.Y + fDataRectHeight : firstPt.Y + fDataRectHeight;

                    PointF ptBarMid = new PointF(midX, midY);


                    using (Font font = SeriesDrawing.MarkerLabelProperties.Font)
                    {
                        SizeF size = g.MeasureString(label, font);
                        // The text is centred over the top edge and its bottom sits on that edge.
                        retPt = new PointF(ptBarMid.X - size.Width / 2, ptBarMid.Y - size.Height);
                    }
                }
            }
            catch (Exception)
            {
            }
            // On an exception, such as a missing font or a null label, the label is drawn at
            // (0,0).
            return retPt;
        }

        /// <summary>
        /// Only Front and Back carry labels in the base class; the subclasses override this test.
        /// </summary>
        public virtual bool SurfaceHasLabel()
        {
            bool retBool = false;

            if (surface == Surface.Front ||
                surface == Surface.Back)
                retBool = true;

            return retBool;
        }
    }// END class: Marker3DMarkerLabel



    /// <summary>
    /// Labels the segments of area charts, centred on the right edge of each segment, with an extra
    /// label on the left edge when the segment is the last stratum.
    /// </summary>
    internal class Marker3DMarkerLabelArea : Marker3DMarkerLabel
    {
        /// <summary>
        /// Stays empty unless isLastStratum is true when GenerateMarkerLabel runs; the empty values
        /// from the base constructor's first pass are replaced by the second call.
        /// </summary>
        internal PointF labelPt2 = PointF.Empty;
        internal string labelStr2 = string.Empty;
        internal bool isLastStratum = false;

        public Marker3DMarkerLabelArea(Graphics g, PointF[] points, Surface surface, SeriesDrawing seriesDrawing, int dataPoint, bool lastStratum)
        :base(g, points, surface, seriesDrawing, dataPoint)
        {
            isLastStratum = lastStratum;

            // The base constructor has already run the override before isLastStratum was set, so
            // it is run again here for the second label of the last stratum.
            GenerateMarkerLabel(g, points);
        }

        internal override void GenerateMarkerLabel(Graphics g, PointF[] points)
        {
            try
            {
                if (SeriesDrawing != null &&
                    SeriesDrawing.MarkerLabelsOn &&
                    SurfaceHasLabel() )
                {
                    // No CheckIfHorizontal here, because area labels are always centred on an edge
                    // and never shifted sideways.
                    CheckIfStacked();

                    labelStr = GetMarkerLabel();
                    // The text is fetched first because this overload takes it as an argument to
                    // measure it, and no label gap is applied to area labels.
                    labelPt = GetLabelPoint(g, points, labelStr, false);
                    if (isLastStratum)
                    {
                        // The last stratum also labels the next data point at the area's left
                        // edge, so the final value gets a label as well.
                        labelStr2 = GetMarkerLabel(DataPoint + 1);
                        // The left edge of the last segment belongs to the next data point, so its
                        // value is shown there.
                        labelPt2 = GetLabelPoint(g, points, labelStr2, true);
                    }
                }
            }
            catch (Exception) { }
        }

        protected PointF GetLabelPoint(Graphics g, PointF[] points, string label, bool useLeftEdge)
        {
            PointF retPt = new PointF(0, 0);
            try
            {
                // This checks the surface again, so a direct call for a surface without a label
                // returns (0,0).
                if ( SurfaceHasLabel() )
                {

                    PointF backPt, frontPt;
                    if (useLeftEdge)
                        GetAreaLeftEdge(points, out backPt, out frontPt);
                    else
                        GetAreaRightEdge(points, out backPt, out frontPt);

                    float fTemp = Math.Abs(frontPt.X - backPt.X);
                    if( fTemp != 0 ) fTemp = fTemp / 2;
                    float fDataRectWidth = fTemp;

                    fTemp = Math.Abs(frontPt.Y - backPt.Y);
                    if( fTemp != 0 ) fTemp = fTemp / 2;
                    float fDataRectHeight = fTemp;

                    // For example, back X 40 and front X 60 give a half span of 10, so midX = 40 +
                    // 10 = 50.
                    float midX = frontPt.X < backPt.X ? frontPt.X + fDataRectWidth : backPt.X + fDataRectWidth;
                    float midY = frontPt.Y < backPt.Y ? frontPt.Y + fDataRectHeight : backPt.Y + fDataRectHeight;

                    PointF ptMid = new PointF( midX, midY );

                    using (Font font = SeriesDrawing.MarkerLabelProperties.Font)
                    {
                        SizeF size = g.MeasureString(label, font);
                        // The text is centred on the edge midpoint both horizontally and
                        // vertically.
                        retPt = new PointF(ptMid.X - size.Width / 2, ptMid.Y - size.Height / 2);
                    }
                }
            }
            catch (Exception) { }

            return retPt;
        }

        /// <summary>
        /// Unlike the base class, there is no try here, so an exception from DrawString goes up to
        /// the caller.
        /// </summary>
        public override void PaintMarkerLabel(Graphics g)
        {
            if (SeriesDrawing != null &&
                SeriesDrawing.MarkerLabelsOn &&
                SurfaceHasLabel())
            {
                SeriesDrawing.MarkerLabelProperties.DrawString(g, labelStr, labelPt);
                if (isLastStratum)
                {
                    SeriesDrawing.MarkerLabelProperties.DrawString(g, labelStr2, labelPt2);
                }
            }
        }

        public override bool SurfaceHasLabel()
        {
            bool retBool = false;

            // The stacked flag is checked first because it decides whether Back surfaces also get
            // labels.
            CheckIfStacked();

            // For example, a non-stacked Back surface returns false, so its labels are neither
            // generated nor painted.
            if (surface == Surface.Front ||
                (surface == Surface.Back && isStackedChartType))
                retBool = true;

            return retBool;
        }
    }// END class: Marker3DMarkerLabelArea


    /// <summary>
    /// Labels the segments of stacked bars inside the segment's face; when the chart is not
    /// stacked, the base class adds the gap.
    /// </summary>
    internal class Marker3DMarkerLabelBarStacked : Marker3DMarkerLabel
    {
        public Marker3DMarkerLabelBarStacked(Graphics g, PointF[] points, Surface surface, SeriesDrawing seriesDrawing, int dataPoint)
        :base(g, points, surface, seriesDrawing, dataPoint)
        {
        }

        protected override PointF AdjustForLabelGap(PointF labelPt)
        {
            // Stacked segment labels stay centred inside the segment, so no gap is added.
            if (isStackedChartType)
                return labelPt;
            else
                return base.AdjustForLabelGap(labelPt);
        }

        /// <summary>
        /// Reads corners by position as back-left, back-right, front-right and front-left; with
        /// fewer than four points the index error is caught and the point stays (0,0).
        /// </summary>
        protected override PointF GetLabelPoint(Graphics g, PointF[] points)
        {
            PointF retPt = new PointF(0, 0);
            try
            {
                //Set up the coords for a 4 sided polygon
                PointF backLeftPt = points[0];
                PointF backRightPt = points[1];
                PointF frontRightPt = points[2];
                PointF frontLeftPt = points[3];
                string label = GetMarkerLabel();

                // x1 is the leftmost back corner and x2 the rightmost front corner; y1 is the
                // lower left corner and y2 the higher right corner on screen. Their midpoint
                // becomes the centre, e.g. x1 10 and x2 50 give 30.
                float x1 = backLeftPt.X < backRightPt.X ? backLeftPt.X : backRightPt.X;
                float x2 = frontLeftPt.X > frontRightPt.X ? frontLeftPt.X : frontRightPt.X;
                float y1 = backLeftPt.Y > frontLeftPt.Y ? backLeftPt.Y : frontLeftPt.Y;
                float y2 = backRightPt.Y < frontRightPt.Y ? backRightPt.Y : frontRightPt.Y;

                float fTemp = Math.Abs(x1 - x2);
                if (fTemp != 0) fTemp = fTemp / 2;
                float fDataRectWidth = fTemp;
                fTemp = Math.Abs(y1 - y2);
                if (fTemp != 0) fTemp = fTemp / 2;
                float fDataRectHeight = fTemp;

                float x3 = x1 < x2 ? x1 + fDataRectWidth : x2 + fDataRectWidth;
                float y3 = y1 < y2 ? y1 + fDataRectHeight : y2 + fDataRectHeight;

                PointF ptBarMidHRight = new PointF(x3, y3);
                using (Font font = SeriesDrawing.MarkerLabelProperties.Font)
                {
                    SizeF size = g.MeasureString(label, font);
                    // The text is centred on that point in both directions, so it sits in the
                    // middle of the segment.
                    retPt = new PointF( ptBarMidHRight.X - (size.Width / 2),
                                        ptBarMidHRight.Y - (size.Height / 2) );
                }
            }
            catch (Exception) { }
            return retPt;
        }

    }// END class: Marker3DMarkerLabelBarStacked

    /// <summary>
    /// Labels points on 3D line series from the corners of one line segment, with a second label
    /// for the next point on the last stratum.
    /// </summary>
    internal class Marker3DMarkerLabelLine : Marker3DMarkerLabel
    {
        /// <summary>
        /// Filled only for the last stratum; otherwise it keeps its empty defaults and is never
        /// drawn.
        /// </summary>
        internal PointF labelPt2 = PointF.Empty;
        internal string labelStr2 = string.Empty;
        internal bool isLastStratum = false;

        public Marker3DMarkerLabelLine(Graphics g, PointF[] points, Surface surface, SeriesDrawing seriesDrawing, int dataPoint, bool lastStratum)
            : base(g, points, surface, seriesDrawing, dataPoint)
        {
            isLastStratum = lastStratum;

            // Runs again after isLastStratum is set, as the base constructor's call saw it as
            // false.
            GenerateMarkerLabel(g, points);
        }

        /// <summary>
        /// Unlike the base, there is no try here, so an exception raised by the label lookup goes
        /// up to the constructor's caller.
        /// </summary>
        internal override void GenerateMarkerLabel(Graphics g, PointF[] points)
        {
            if (SeriesDrawing != null &&
                SeriesDrawing.MarkerLabelsOn &&
                SurfaceHasLabel() )
            {
                labelStr = GetMarkerLabel();
                // Corners 0 and 3 make the left edge for this point; corners 1 and 2 make the
                // right edge for the next point.
                labelPt = GetLabelPoint(g, points[0], points[3], labelStr);
                // The gap is applied to both labels here, while the area class applies none.
                labelPt = AdjustForLabelGap(labelPt);
                if (isLastStratum)
                {
                    labelStr2 = GetMarkerLabel(DataPoint + 1);
                    // Fewer than four corners makes this index throw, and with no try that
                    // exception reaches the constructor's caller.
                    labelPt2 = GetLabelPoint(g, points[1], points[2], labelStr2);
                    labelPt2 = AdjustForLabelGap(labelPt2);
                }
            }
        }

        public override void PaintMarkerLabel(Graphics g)
        {
            if (SeriesDrawing != null &&
                SeriesDrawing.MarkerLabelsOn &&
                SurfaceHasLabel() )
            {
                SeriesDrawing.MarkerLabelProperties.DrawString(g, labelStr, labelPt);
                if (isLastStratum)
                {
                    SeriesDrawing.MarkerLabelProperties.DrawString(g, labelStr2, labelPt2);
                }
            }
        }
        /// <summary>
        /// Centres the text horizontally over the edge midpoint with its bottom on that point, so
        /// the label sits above the line.
        /// </summary>
        protected virtual PointF GetLabelPoint(Graphics g, PointF backPt, PointF frontPt, string label)
        {
            PointF retPt = new PointF(0, 0);
            try
            {
                float fTemp = Math.Abs(frontPt.X - backPt.X);
                if( fTemp != 0 ) fTemp = fTemp / 2;
                float fDataRectWidth = fTemp;

                fTemp = Math.Abs(frontPt.Y - backPt.Y);
                if( fTemp != 0 ) fTemp = fTemp / 2;
                float fDataRectHeight = fTemp;

                float midX = frontPt.X < backPt.X ? frontPt.X + fDataRectWidth : backPt.X + fDataRectWidth;
                float midY = frontPt.Y < backPt.Y ? frontPt.Y + fDataRectHeight : backPt.Y + fDataRectHeight;

                PointF ptMid = new PointF( midX, midY );

                using (Font font = SeriesDrawing.MarkerLabelProperties.Font)
                {
                    SizeF size = g.MeasureString(label, font);
                    retPt = new PointF( ptMid.X - size.Width / 2,
                                        ptMid.Y - size.Height );
                }
            }
            catch (Exception) { }
            return retPt;
        }
        public override bool SurfaceHasLabel()
        {
            // Every surface gets a label for lines.
            return true;
        }
    }// END class: Marker3DMarkerLabelLine

}// END Namespace

/*
 * Lets the user lay a straight line or a circle over the part image and charts the gray value of
 * each pixel sampled along it. GetSelectedPixels turns the shape into two parallel lists: sample
 * points in m_pntLine and gray values in m_iMeasuredValues. The picGraph paint handler draws those
 * values as bars, and the picDataDisplay paint handler prints the marker positions and values as
 * text. Index 2 of m_pntLineMarkers holds the square marker and index 3 the round marker; picPart,
 * picGraph and the mouse handlers all read and write these shared marker fields. Paint handlers
 * also record chart geometry that the mouse-move handler later uses for hit testing and drag
 * scaling.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Misc;
using Misc.GUI;
using PopupDialogLib;
using GUIElementsLib;

namespace Lane_GUI
{
    public partial class frmImageAnalyis : PShadowForm
    {
        /// <summary>
        /// Linear scan over the sampled points using Euclidean distance. Returns -1 when m_pntLine
        /// is empty; with an empty list nothing can be closer than double.MaxValue.
        /// </summary>
        private int FindClosestPointTo(int X, int Y)
        {
            int index = -1;
            double smallestDistance = double.MaxValue;
            for (int i = 0; i < m_pntLine.Count; i++)
            {
                int xDistance = Math.Abs(X - m_pntLine[i].X);
                int yDistance = Math.Abs(Y - m_pntLine[i].Y);
                double hypot = Math.Sqrt(xDistance * xDistance + yDistance * yDistance);
                // Uses a strict comparison, so when two points are equally close the lower index
                // wins.
                if (smallestDistance > hypot)
                {
                    smallestDistance = hypot;
                    index = i;
                }
            }
            return index;
        }
        /// <summary>
        /// Retrieve line of selected pixels
        /// </summary>
        private void GetSelectedPixels()
        {
            Color color = Color.Black;
            int grayValue;
            Color pixelColor;
            Bitmap image = null ;
            // Works on a copy of the displayed image. The copy is disposed at the end of the
            // method, and every GetPixel call reads from it; when there is no image, every sample
            // reads as black.
            if (picPart.Image != null){
                image = new Bitmap(picPart.Image);
            }
            // Both lists are rebuilt together, one entry per sample, so an index into m_pntLine
            // always matches the same index in m_iMeasuredValues.
            m_pntLine.Clear();
            m_iMeasuredValues.Clear();
            switch (_DrawingType)
            {
                case DrawingType.enLine:
                    {
                        // In line mode, markers 0 and 1 are the two end handles of the line.
                        double x1 = Convert.ToDouble(m_pntLineMarkers[0].X);
                        double x2 = Convert.ToDouble(m_pntLineMarkers[1].X);
                        double dx = x2 - x1;
                        double y1 = Convert.ToDouble(m_pntLineMarkers[0].Y);
                        double y2 = Convert.ToDouble(m_pntLineMarkers[1].Y);
                        double dy = y2 - y1;
                        // The number of samples is the line length in pixels, rounded. For ends
                        // (0,0) and (3,4) the length is 5, giving 5 samples. Zero length is raised
                        // to 1 so the loop still records the start point.
                        int iSteps = Convert.ToInt16(Math.Sqrt(dx * dx + dy * dy));
                        if (iSteps == 0)
                            iSteps = 1;
                        // The parameter runs from 0 to (iSteps-1)/iSteps, so the far end point is
                        // never sampled. For (0,0) to (3,4) this yields (0,0), (1,1), (1,2),
                        // (2,2), (2,3). Convert.ToInt16 rounds halves to the nearest even number.
                        for (double i = 0; i < iSteps; i++)
                        {
                            int xPos = Convert.ToInt16(x1 + dx * i / iSteps);
                            int yPos = Convert.ToInt16(y1 + dy * i / iSteps);
                            Point pnt = new Point(xPos, yPos);
                            m_pntLine.Add(pnt);
                            // Points that fall outside the bitmap are recorded at their real
                            // coordinates but given a black gray value, so the chart still has one
                            // bar per step.
                            pixelColor = image != null && xPos >= 0 && xPos < image.Width && yPos >= 0 && yPos < image.Height ? image.GetPixel(xPos, yPos) : color;
                            grayValue = GetGrayScale(pixelColor);
                            m_iMeasuredValues.Add(grayValue);
                        }
                                
                    }
                    break;
                case DrawingType.enCircle:
                    {
                        double iRadianStep = 2;
                        double iCircumference = 2 * Math.PI * m_iCircleRadius;
                        // The step in degrees is about one pixel of arc, kept within 0.33 to 2.
                        // For radius 100 the circumference is about 628.3, so the step is about
                        // 0.573°. For radius 10 the raw step of about 5.7° is cut to 2°. A zero
                        // radius gives an infinite step, which is also cut to 2°.
                        iRadianStep = 360 / iCircumference;
                        if (iRadianStep > 2)
                        {
                            iRadianStep = 2;
                        }
                        if (iRadianStep < 0.33)
                        {
                            iRadianStep = 0.33;
                        }
                        // The angle starts at 0°, which is the rightmost point, and stops before
                        // 359°. With a 2° step this gives 180 samples: 0, 2, …, 358.
                        for (double i = 0; i < 359; i += iRadianStep)
                        {
                            double radFi = i * RadiansPerDegree ;
                            // Angles increase clockwise on screen because image Y grows downward.
                            int xPos = m_pntCircleCenter.X + Convert.ToInt16(Math.Cos(radFi) * m_iCircleRadius);
                            int yPos = m_pntCircleCenter.Y + Convert.ToInt16(Math.Sin(radFi) * m_iCircleRadius);
                            // Circle points are clamped to the picture box size, not the bitmap
                            // size; points off the bitmap read as black.
                            if (xPos < 0)
                            {
                                xPos = 0;
                            }
                            if (xPos >= picPart.Width)
                            {
                                xPos = picPart.Width - 1;
                            }
                            if (yPos < 0)
                            {
                                yPos = 0;
                            }
                            if (yPos >= picPart.Height)
                            {
                                yPos = picPart.Height - 1;
                            }
                            Point pnt = new Point(xPos, yPos);
                            m_pntLine.Add(pnt);
                            // After the clamping above, the coordinates are never negative, so
                            // only the upper bitmap bounds are checked here.
                            pixelColor = image != null && xPos < image.Width && yPos < image.Height ? image.GetPixel(xPos, yPos) : color;
                            grayValue = GetGrayScale(pixelColor);
                            m_iMeasuredValues.Add(grayValue);
                        }
                    }
                    break;
            }
            // Markers are placed only when there are more than three samples; otherwise marker 2,
            // marker 3 and their stored values keep their previous state.
            if (m_pntLine.Count > 3)
            {
                // An index that is unset or out of range after a shorter resample is reset to 30%
                // of the samples for the square marker and 60% for the round one. With 100 samples
                // that gives index 30 and index 60.
                if (m_iSquareMarkerIndex < 0 || m_iSquareMarkerIndex > m_pntLine.Count - 1)
                {
                    m_iSquareMarkerIndex = Convert.ToInt16(m_pntLine.Count * 0.3);
                }
                if (m_iRoundMarkerIndex < 0 || m_iRoundMarkerIndex > m_pntLine.Count - 1)
                {
                    m_iRoundMarkerIndex = Convert.ToInt16(m_pntLine.Count * 0.6);
                }
                // The marker points are copied from the sample list, so they always sit on the
                // current line or circle.
                m_pntLineMarkers[2] = m_pntLine[(int)m_iSquareMarkerIndex];
                m_pntLineMarkers[3] = m_pntLine[(int)m_iRoundMarkerIndex];
                Point firstMarkerPoint = m_pntLineMarkers[2];
                Point secondMarkerPoint = m_pntLineMarkers[3];
                // The marker values are read again from the bitmap rather than taken from
                // m_iMeasuredValues; a point off the image reads as black.
                bool firstMarkerPointIsInsideImage = image != null && firstMarkerPoint.X >= 0 && firstMarkerPoint.X < image.Width && firstMarkerPoint.Y >= 0 && firstMarkerPoint.Y < image.Height;
                bool secondMarkerPointIsInsideImage = image != null && secondMarkerPoint.X >= 0 && secondMarkerPoint.X < image.Width && secondMarkerPoint.Y >= 0 && secondMarkerPoint.Y < image.Height;
                pixelColor = firstMarkerPointIsInsideImage ? image.GetPixel(firstMarkerPoint.X, firstMarkerPoint.Y) : color;
                m_iPixelValueAtMarker1 = GetGrayScale(pixelColor);
                pixelColor = secondMarkerPointIsInsideImage ? image.GetPixel(secondMarkerPoint.X, secondMarkerPoint.Y) : color;
                m_iPixelValueAtMarker2 = GetGrayScale(pixelColor);
            }
            if (image != null)
            {
                image.Dispose();
            }
        }
        /// <summary>
        /// Draw button graphic
        /// </summary>
        private void Event_btnCircle_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws a circle whose diameter is 65% of the button height, centred on the
                // button, with a 5-pixel pen whose colour depends on the theme.
                int iSize = Convert.ToInt16(btnCircle.Height * .65);
                using (Pen clWhiteLargePen = new Pen( ThemesHelper.Is6i?ThemesHelper.PelbezoBlueTitleTextForMixedDisplay:Color.White, 5))
                {
                    e.Graphics.DrawEllipse(clWhiteLargePen, btnCircle.Width / 2 - iSize / 2, btnCircle.Height / 2 - iSize / 2, iSize, iSize);
                }
            }
            catch (Exception ex)
            {
                // The shared handler decides whether to rethrow; when it returns false, the paint
                // exception is swallowed.
                if (Misc.Exceptions.DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On))
                    throw;
            }
        }
        /// <summary>
        /// Draw button graphic
        /// </summary>
        private void Event_btnLine_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws a horizontal stroke centred on the button, as long as 65% of the button
                // height.
                int iSize = Convert.ToInt16(btnLine.Height * .65);
                using (Pen clWhiteLargePen = new Pen(ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueTitleTextForMixedDisplay : Color.White, 5))
                {
                    e.Graphics.DrawLine(clWhiteLargePen, btnLine.Width / 2 - iSize / 2, btnLine.Height / 2, btnLine.Width / 2 + iSize / 2, btnLine.Height / 2);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On))
                    throw;
            }
        }
        /// <summary>
        /// Draw the part image as well as the selected area
        /// </summary>
        private void Event_picPart_Paint(object sender, PaintEventArgs e)
        {
            // Repaints the chart immediately, so the graph reflects the current marker state
            // before the part overlay is drawn.
            picGraph.Refresh();
            try
            {
                Rectangle recango;
                Color color;
                bool bUseHighlight = false;
                int iMarkingIndex = 0 ;
                switch (_DrawingType)
                {
                    case DrawingType.enLine:
                        e.Graphics.DrawLine(Pens.Red, m_pntLineMarkers[0], m_pntLineMarkers[1]);
                        // m_iDrawRect holds the index of the highlighted handle. An end handle
                        // also lights up while its end is the one selected for dragging.
                        bUseHighlight = m_iDrawRect == iMarkingIndex;
                        bool bForceHighlightForMarker2 = false;
                        if (bUseHighlight || m_linePointSelected == SelectedLinePoint.SLP_End1)
                        {
                            bForceHighlightForMarker2 = true;
                        }
                        color = bForceHighlightForMarker2 ? m_cColorsMouseOver[iMarkingIndex] : m_cColorsMouseNotOver[iMarkingIndex];
                        // Each handle is an 8×8 outline centred on its marker point.
                        recango = new Rectangle(m_pntLineMarkers[iMarkingIndex].X - 4, m_pntLineMarkers[iMarkingIndex].Y - 4, 8, 8);
                        using (Pen recangoPen = new Pen(color))
                        {
                            e.Graphics.DrawRectangle(recangoPen, recango);
                        }
                        iMarkingIndex++;
                        bUseHighlight = m_iDrawRect == iMarkingIndex;
                        bForceHighlightForMarker2 = false;
                        if (bUseHighlight || m_linePointSelected == SelectedLinePoint.SLP_End2)
                        {
                            bForceHighlightForMarker2 = true;
                        }
                        color = bForceHighlightForMarker2 ? m_cColorsMouseOver[iMarkingIndex] : m_cColorsMouseNotOver[iMarkingIndex];
                        recango = new Rectangle(m_pntLineMarkers[iMarkingIndex].X - 4, m_pntLineMarkers[iMarkingIndex].Y - 4, 8, 8);
                        using (Pen recangoPen2 = new Pen(color))
                        {
                            e.Graphics.DrawRectangle(recangoPen2, recango);
                        }

                        break;
                    case DrawingType.enCircle:
                        // The ellipse is drawn through its bounding square, which spans two radii
                        // in each direction from the centre.
                        Rectangle cirkel = new Rectangle(m_pntCircleCenter.X - m_iCircleRadius, m_pntCircleCenter.Y - m_iCircleRadius, m_iCircleRadius * 2, m_iCircleRadius * 2);
                        e.Graphics.DrawEllipse(Pens.Red, cirkel);
                        bUseHighlight = m_iDrawRect == iMarkingIndex;
                        bool dragThisMarker = false;
                        if (bUseHighlight || m_circlePointSelected == SelectedCirclePoint.SCP_Center)
                        {
                            dragThisMarker = true;
                        }
                        color = dragThisMarker ? m_cColorsMouseOver[iMarkingIndex] : m_cColorsMouseNotOver[iMarkingIndex];
                        Rectangle recangoCenter = new Rectangle(m_pntCircleCenter.X - 4, m_pntCircleCenter.Y - 4, 8, 8);
                        using (Pen recangoPen = new Pen(color))
                        {
                            e.Graphics.DrawRectangle(recangoPen, recangoCenter);
                        }
                        // In circle mode, slot 0 is overwritten with the top-left corner of the
                        // centre handle, which is the centre minus 4 on each axis, and not with
                        // the centre itself.
                        m_pntLineMarkers[iMarkingIndex] = new Point(recangoCenter.X, recangoCenter.Y);
                        iMarkingIndex++;
                        bUseHighlight = m_iDrawRect == iMarkingIndex;
                        dragThisMarker = false;
                        if (bUseHighlight || m_circlePointSelected == SelectedCirclePoint.SCP_Radius)
                        {
                            dragThisMarker = true;
                        }
                        color = dragThisMarker ? m_cColorsMouseOver[iMarkingIndex] : m_cColorsMouseNotOver[iMarkingIndex];
                        // The rim handle sits at the circle's rightmost point, which is also where
                        // angle 0 of the sampling starts. The rectangle is kept in m_recCircleRim,
                        // and slot 1 receives its top-left corner.
                        m_recCircleRim = new Rectangle(m_pntCircleCenter.X + m_iCircleRadius - 4, m_pntCircleCenter.Y - 4, 8, 8);
                        using (Pen recangoPen = new Pen(color))
                        {
                            e.Graphics.DrawRectangle(recangoPen, m_recCircleRim);
                        }
                        m_pntLineMarkers[iMarkingIndex] = new Point(m_recCircleRim.X, m_recCircleRim.Y);
                        break;
                }
                // Markers 2 and 3 are drawn in both modes and are highlighted only through
                // m_iDrawRect. The square marker is drawn as a rectangle and the round marker as
                // an ellipse, matching their glyphs on the chart.
                iMarkingIndex = 2;
                bUseHighlight = m_iDrawRect == iMarkingIndex;
                color = bUseHighlight ? m_cColorsMouseOver[iMarkingIndex] : m_cColorsMouseNotOver[iMarkingIndex];
                recango = new Rectangle(m_pntLineMarkers[iMarkingIndex].X - 4, m_pntLineMarkers[iMarkingIndex].Y - 4, 8, 8);

                using (Pen recangoPen_index2 = new Pen(color))
                {
                    e.Graphics.DrawRectangle(recangoPen_index2, recango);
                }
                iMarkingIndex++;
                bUseHighlight = m_iDrawRect == iMarkingIndex;
                color = bUseHighlight ? m_cColorsMouseOver[iMarkingIndex] : m_cColorsMouseNotOver[iMarkingIndex];
                recango = new Rectangle(m_pntLineMarkers[iMarkingIndex].X - 4, m_pntLineMarkers[iMarkingIndex].Y - 4, 8, 8);
                using (Pen recangoPen_index3 = new Pen(color))
                {
                    e.Graphics.DrawEllipse(recangoPen_index3, recango);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On))
                    throw;
            }
        }
        private int GetMaxValue()
        {
            // Starts at 0, so an empty list returns 0.
            int iMax = 0;
            if (m_iMeasuredValues.Count == 1)
                iMax = m_iMeasuredValues[0];
            else
            {
                for (int i = 0; i < m_iMeasuredValues.Count; i++)
                {
                    if (iMax < m_iMeasuredValues[i])
                        iMax = m_iMeasuredValues[i];
                }
            }

            return iMax;
        }

        private int GetMinValue()
        {
            // Starts at 256, one above the top of the 0–255 gray range, so any measured value
            // replaces it; an empty list returns 256.
            int iMin = 256;
            if (m_iMeasuredValues.Count == 1)
                iMin = m_iMeasuredValues[0];
            else
            {
                for (int i = 0; i < m_iMeasuredValues.Count; i++)
                {
                    if (iMin > m_iMeasuredValues[i])
                        iMin = m_iMeasuredValues[i];
                }
            }

            return iMin;
        }
        private int GetMean()
        {
            if (m_iMeasuredValues.Count == 0)
            {
                return 0;
            }
            double dMean = 0;
            int i;
            for (i = 0; i < m_iMeasuredValues.Count; i++)
            {
                dMean += m_iMeasuredValues[i];
            }

            // Convert.ToInt16 rounds halves to even, so the values 10 and 11 give a mean of 10.
            int iMean = Convert.ToInt16(dMean / m_iMeasuredValues.Count);
            // The rounded mean is kept inside the measured minimum and maximum. Each bound is
            // computed again for every comparison.
            if (iMean < GetMinValue())
                iMean = GetMinValue();
            if (iMean > GetMaxValue())
                iMean = GetMaxValue();
            return iMean;
        }
        private double GetStd()
        {
            // Fewer than two samples, or all samples equal, give 0 without running the loop.
            if (m_iMeasuredValues.Count < 2)
                return 0;
            if (GetMaxValue() == GetMinValue())
                return 0;

            // Deviations are taken from the rounded integer mean, not the exact one.
            double mean = Convert.ToDouble(GetMean());
            double result = 0;
            for (int i = 0; i < m_iMeasuredValues.Count; i++)
            {
                double squaredDeviation = (m_iMeasuredValues[i] - mean) * (m_iMeasuredValues[i] - mean);
                result += squaredDeviation;
            }
            // This is the sample standard deviation, dividing by n-1. For the values 0, 2 and 4
            // the mean is 2, the squared deviations sum to 8, 8/2 = 4, and the result is 2.
            result /= (m_iMeasuredValues.Count - 1);
            return Math.Sqrt(result);
        }
        private double GetAngle()
        {
            // Computes the angle of the round marker around the circle centre, minus the angle of
            // the square marker, in degrees. Both markers are measured the same way, relative to
            // m_pntCircleCenter.
            double dAngle = 0;
            Point radangoCurrentPoint = new Point(m_pntLineMarkers[3].X, m_pntLineMarkers[3].Y);
            Point centerpointPoint = new Point(m_pntLineMarkers[2].X, m_pntLineMarkers[2].Y);
            Point centerpnt = new Point(m_pntCircleCenter.X, m_pntCircleCenter.Y);
            double dFi1, dFi2, n, m, o;           
            n = radangoCurrentPoint.X - centerpnt.X;
            m = radangoCurrentPoint.Y - centerpnt.Y;
            // A marker sitting exactly on the centre has zero distance; its angle is set to 0 to
            // avoid dividing by zero.
            if (n == 0 && m == 0)
            {
                o = 0;
            }
            else
            { 
                o = Math.Sqrt(n * n + m * m);
            }
            if (o == 0)
                dFi1 = 0;
            else
                dFi1 = Math.Asin(m / o);

            if (n < 0)
                dFi1 = OneEightyRad - dFi1;
            if (n > 0 && m < 0)
                dFi1 = ThreeSixtyRad + dFi1;
            // A result at minus ninety degrees, within 0.01 radians, is mapped to TwoSeventyRad.
            // This covers points straight above the centre, where n is 0 and neither quadrant
            // branch runs.
            if (Math.Abs(dFi1 + NinetyRad) < 0.01)
            {
                dFi1 = TwoSeventyRad;
            }
            double dAngle1 = dFi1 * DegreesPerRadian;

            n = centerpointPoint.X - centerpnt.X;
            m = centerpointPoint.Y - centerpnt.Y;
            if (n == 0 && m == 0)
            {
                o = 0;
            }
            else
            {
                o = Math.Sqrt(n * n + m * m);
            }
            if (o == 0)
                dFi2 = 0;
            else
                dFi2 = Math.Asin(m / o);

            if (n < 0)
                dFi2 = OneEightyRad - dFi2;
            if (n > 0 && m < 0)
                dFi2 = ThreeSixtyRad + dFi2;
            if (Math.Abs(dFi2 + NinetyRad) < 0.01)
            {
                dFi2 = TwoSeventyRad;
            }
            double dAngle2 = dFi2 * DegreesPerRadian;

            // The difference is wrapped into 0–360. For example, 30° minus 300° gives -270°, which
            // becomes 90°.
            dAngle = dAngle1 - dAngle2;
            if (dAngle < 0)
            {
                dAngle += 360;
            }
            if (dAngle > 360)
            {
                dAngle -= 360;
            }
            return dAngle;
        }

        protected static Color GreyShade(int iGrey)
        {
            // Builds an opaque gray with equal red, green and blue. Color.FromArgb throws if the
            // value is outside 0–255.
            return Color.FromArgb(iGrey, iGrey, iGrey);
        }
      
        private void Event_picGraph_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Help with locating marker location
        /// </summary>
        private void Event_picGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the press position and both marker indices. Dragging in the move handler is
            // then measured from this fixed origin, so rounding does not build up over many move
            // events.
            m_iLastMouseDownOnChartWindow = e.X;
            m_iSquareMarkerIndexMouseDown = m_iSquareMarkerIndex;
            m_iRoundMarkerIndexMouseDown = m_iRoundMarkerIndex;
        }
        /// <summary>
        /// Main thrust of chart window marker functionality
        /// </summary>
        private void Event_picGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // With the left button held, the marker chosen by the earlier hover hit test is
            // dragged. Without it, only the hover state is updated.
            if (e.Button == MouseButtons.Left)
            {
                if (m_iMarkerToDragOnChart == 2)
                {
                    // This is the number of pixels per sample across the bar area between the two
                    // gradient strips. It uses the chart width that the paint handler last stored,
                    // after its final width adjustment.
                    double xRatio = (double)(m_recChartArea.Width - m_recGradientLeft.Width - m_recGradientRight.Width) / (double)(m_iMeasuredValues.Count);
                    if (xRatio != 0)
                    {
                        // Bars are drawn with the highest index on the left, so moving the mouse
                        // left raises the index. With xRatio 5, a 12-pixel drag to the left gives
                        // 2.4, which is truncated to +2.
                        double changeInMarker = (m_iLastMouseDownOnChartWindow - e.X) / xRatio;
                        m_iSquareMarkerIndex = m_iSquareMarkerIndexMouseDown + (int)changeInMarker;
                        if (m_iSquareMarkerIndex < 0)
                        {
                            m_iSquareMarkerIndex = 0;
                        }
                        // The index is clamped into the current sample range before it is used to
                        // look up the marker point.
                        if (m_iSquareMarkerIndex > m_pntLine.Count - 1)
                        {
                            m_iSquareMarkerIndex = m_pntLine.Count - 1;
                        }
                        m_pntLineMarkers[2] = m_pntLine[m_iSquareMarkerIndex];

                        picGraph.Invalidate();
                        picPart.Invalidate();

                        if (_DrawingType == DrawingType.enLine)
                        {
                            // Statistics are refreshed live only in line mode.
                            ShowStats();
                        }
                    }
                }
                else if (m_iMarkerToDragOnChart == 3)
                {
                    double xRatio = (double)(m_recChartArea.Width - m_recGradientLeft.Width - m_recGradientRight.Width) / (double)(m_iMeasuredValues.Count);
                    if (xRatio != 0)
                    {
                        double changeInMarker = (m_iLastMouseDownOnChartWindow - e.X) / xRatio;
                        m_iRoundMarkerIndex = m_iRoundMarkerIndexMouseDown + (int)changeInMarker;
                        if (m_iRoundMarkerIndex < 0)
                        {
                            m_iRoundMarkerIndex = 0;
                        }
                        if (m_iRoundMarkerIndex > m_pntLine.Count - 1)
                        {
                            m_iRoundMarkerIndex = m_pntLine.Count - 1;
                        }
                        m_pntLineMarkers[3] = m_pntLine[m_iRoundMarkerIndex];

                        picGraph.Invalidate();
                        picPart.Invalidate();

                        if (_DrawingType == DrawingType.enLine)
                        {
                            ShowStats();
                        }
                    }

                }
                // Samples are rebuilt on every left-button move, even when no chart marker is
                // being dragged. This also refreshes the gray values stored at the marker points.
                GetSelectedPixels();
                picGraph.Invalidate();
          }
            else
            {
                int iOldDrag = m_iMarkerToDragOnChart;
                // The hit test matches within 4 pixels of the marker stems recorded during the
                // last chart paint. The square marker is checked first, so it wins when both stems
                // are in range; -1 means neither.
                m_iMarkerToDragOnChart = Math.Abs(m_iSquareBarOffset - e.X) < 4 ? 2 : -1;
                if (m_iMarkerToDragOnChart == -1)
                {
                    m_iMarkerToDragOnChart = Math.Abs(m_iRoundBarOffset - e.X) < 4 ? 3 : -1;
                    
                }
                // The chart is repainted only when the hover target changes, because it changes
                // the marker colours.
                if (iOldDrag != m_iMarkerToDragOnChart)
                {
                    picGraph.Invalidate();
                }
            }
            // Forces any pending repaints of both boxes to run now, so the display keeps up while
            // dragging.
            picGraph.Update();
            picPart.Update();
        }
        /// <summary>
        /// Draw the graph and all the variables on the window
        /// </summary>
        private void Event_picGraph_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (SolidBrush sb = new SolidBrush(ThemesHelper.Is6i?ThemesHelper.PelbezoBlueText:Color.Blue))
                {
                    Brush blueBrush = Brushes.Blue;
                    using (Font ArialFont = new Font(ProjectFonts.SelmerixNonProportionalFontFamily, 12, FontStyle.Bold))
                    {
                        Graphics g = e.Graphics;
                        // The whole chart is cleared to white on every paint.
                        g.FillRectangle(Brushes.White, new Rectangle(0, 0, picGraph.Width, picGraph.Height));
                       
                        // The width and height of the widest axis label, 255, set the margins. The
                        // chart area starts two label widths in and one label height down, leaving
                        // room below for the gray strip.
                        SizeF bottomSize = g.MeasureString(Misc.Text.Number.Format(255), ArialFont);
                        Size iTextSize = Size.Round(bottomSize);
                        m_recChartArea = new Rectangle(iTextSize.Width * 2+2, iTextSize.Height, picGraph.Width - iTextSize.Width * 3, picGraph.Height - 3 * iTextSize.Height);

                        g.DrawString(Misc.Text.Number.Format(255), ArialFont, ThemesHelper.Is6i ? sb : blueBrush, 0, 10);
                        g.DrawString("  " + Misc.Text.Number.Format(0), ArialFont, ThemesHelper.Is6i ? sb : blueBrush, 0, picGraph.Height - bottomSize.Height - 2);

                        if (m_iMeasuredValues.Count > 0)
                        {
                            int iChartTop = m_recChartArea.Top;
                            int iBottomBarY = m_recChartArea.Height + iChartTop;

                            // Gray values map linearly so that 255 is at the chart top and 0 at
                            // the bottom. With a chart top of 20 and height 200, the value 51
                            // lands at 220 - 40 = 180.
                            int iMaxY = Convert.ToInt16(iBottomBarY - (double)(GetMaxValue()) / 255 * m_recChartArea.Height);
                            int iMinY = Convert.ToInt16(iBottomBarY - (double)(GetMinValue()) / 255 * m_recChartArea.Height);

                            g.DrawLine(Pens.Black, m_recChartArea.Left, iMaxY, m_recChartArea.Left - 4, iMaxY);
                            g.DrawLine(Pens.Black, m_recChartArea.Left, iMinY, m_recChartArea.Left - 4, iMinY);
                            // Labels are moved up half a text height so they are centred on their
                            // tick marks.
                            iMaxY = iMaxY - iTextSize.Height / 2;
                            iMinY = iMinY - iTextSize.Height / 2;

                            bool bCantDrawAbove = GetMinValue() == GetMaxValue();
                            // When the max and min labels would overlap, each is pushed half a
                            // text height away. When max equals min, only the min label is drawn,
                            // so no spreading is done.
                            if (!bCantDrawAbove && (iMinY - iMaxY) < iTextSize.Height)
                            {
                                iMaxY -= iTextSize.Height / 2;
                                iMinY += iTextSize.Height / 2;
                            }
                            // The labels are then held inside the chart area vertically.
                            if (iMaxY < m_recChartArea.Top)
                            {
                                iMaxY = m_recChartArea.Top;
                            }

                            if (iMinY > m_recChartArea.Bottom - iTextSize.Height)
                            {
                                iMinY = m_recChartArea.Bottom - iTextSize.Height;
                            }

                            if (!bCantDrawAbove)
                            {
                                g.DrawString(Misc.Text.Number.Format(GetMaxValue()).PadLeft(3), ArialFont, sb, bottomSize.Width, iMaxY);
                            }
                            g.DrawString(Misc.Text.Number.Format(GetMinValue()).PadLeft(3), ArialFont, sb, bottomSize.Width, iMinY);

                            Color cBlack = Color.Black;
                            Color cWhite = Color.White;


                            // A fixed 12-pixel white-to-black strip on each side acts as a gray
                            // reference for the bars.
                            m_recGradientLeft = new Rectangle(m_recChartArea.Left + 1, m_recChartArea.Top + 1, 12, m_recChartArea.Height - 1);
                            using (LinearGradientBrush brBackGround = new LinearGradientBrush(m_recGradientLeft, cWhite, cBlack, LinearGradientMode.Vertical))
                            {
                                g.FillRectangle(brBackGround, m_recGradientLeft);
                            }
                            using (Pen liningPen = new Pen(cWhite))
                            {
                                g.DrawLine(liningPen, m_recGradientLeft.Left, m_recGradientLeft.Top, m_recGradientLeft.Right, m_recGradientLeft.Top);
                            }
                            m_recGradientRight = new Rectangle(m_recChartArea.Right - 12, m_recChartArea.Top + 1, 12, m_recChartArea.Height - 1);

                            // Each sample gets an equal share of the width between the strips. The
                            // bar width is that share rounded, plus one pixel so neighbouring bars
                            // overlap.
                            double xRatio = (double)(m_recChartArea.Width - m_recGradientLeft.Width - m_recGradientRight.Width) / (double)(m_iMeasuredValues.Count);
                            int barWidth = Convert.ToInt16(xRatio);
                            Rectangle recPixel = new Rectangle(m_recGradientLeft.Right, m_recGradientLeft.Top, barWidth + 1, 0);
                            // Bars are drawn from the last sample to the first, and the position
                            // formula puts index Count-1 at the left edge.
                            for (int i = m_iMeasuredValues.Count - 1; i >= 0; i--)
                            {
                                double denominator = m_iMeasuredValues.Count;
                                // The position is spread over the full chart width rather than the
                                // width between the strips.
                                double xPos = m_recChartArea.Left + m_recGradientLeft.Width + m_recChartArea.Width * (denominator - i - 1) / denominator;
                                int yPos = Convert.ToInt16(iBottomBarY - (double)m_iMeasuredValues[i] / 255 * m_recChartArea.Height);
                                recPixel.Height = iBottomBarY - yPos;
                                recPixel.X = Convert.ToInt16(xPos) - (i == m_iMeasuredValues.Count - 1 ? 0 : 1);// allow a border around all but last data marker
                                recPixel.Y = yPos;
                                g.FillRectangle(ThemesHelper.Is6i ? sb : blueBrush, recPixel);

                                // Beneath each bar, a 10-pixel stroke in that sample's own gray
                                // shows the actual shade.
                                Color cpp = GreyShade(m_iMeasuredValues[i]);
                                int gradY = m_recChartArea.Bottom + 8;
                                using (Pen blackBoldPen = new Pen(cpp, 10))
                                {
                                    g.DrawLine(blackBoldPen, recPixel.X, gradY, recPixel.Right, gradY);
                                }
                                // The marker glyph box sits above the chart top, centred on its
                                // bar.
                                Rectangle recango = new Rectangle(recPixel.Left + recPixel.Width / 2 - 4, m_recGradientLeft.Top - 8 - 4, 8, 8);
                                if (i == m_iSquareMarkerIndex)
                                {
                                    bool bDrag = m_iMarkerToDragOnChart == 2;
                                    Color cMarking = bDrag ? Color.Red : Color.Magenta;
                                    using (Pen recangoPen_index2 = new Pen(cMarking))
                                    {
                                        g.DrawRectangle(recangoPen_index2, recango);
                                        g.DrawLine(recangoPen_index2, new Point(recango.Left + 4, recango.Bottom), new Point(recango.Left + 4, recPixel.Top));
                                    }
                                    // The stem's x position is stored for the hover hit test in
                                    // the mouse-move handler. A marker that does not match any
                                    // current index keeps its old stem position.
                                    m_iSquareBarOffset = recango.Left + 4;
                                }

                                if (i == m_iRoundMarkerIndex)
                                {
                                    bool bDrag = m_iMarkerToDragOnChart == 3;
                                    Color cMarking = bDrag ? Color.Red : Color.Magenta;
                                    using (Pen recangoPen_index3 = new Pen(cMarking))
                                    {
                                        g.DrawEllipse(recangoPen_index3, recango);
                                        g.DrawLine(recangoPen_index3, new Point(recango.Left + 4, recango.Bottom), new Point(recango.Left + 4, recPixel.Top));
                                    }
                                    m_iRoundBarOffset = recango.Left + 4;
                                }
                                // The offset is overwritten on the next pass. After the loop it
                                // leaves recPixel.X just past the last bar drawn, which is sample
                                // 0 at the right.
                                recPixel.Offset(barWidth, 0);
                            }
                            // The right strip starts right after the last bar, not at the position
                            // computed earlier.
                            m_recGradientRight.X = recPixel.X;
                            // The gradient is vertical, and both strips share the same top and
                            // height. Reusing the left rectangle as the gradient area therefore
                            // gives the right strip the same shading.
                            using (LinearGradientBrush brBackGround = new LinearGradientBrush(m_recGradientLeft, cWhite, cBlack, LinearGradientMode.Vertical))
                            {
                                g.FillRectangle(brBackGround, m_recGradientRight);
                            }
                            using (Pen liningPen = new Pen(cWhite))
                            {
                                g.DrawLine(liningPen, m_recGradientRight.Left, m_recGradientRight.Top, m_recGradientRight.Right, m_recGradientRight.Top);
                            }
                            // The chart width is shrunk or grown to end at the right strip, so the
                            // frame encloses the bars. The mouse handler's drag ratio uses this
                            // stored width.
                            m_recChartArea.Width = m_recGradientRight.X + m_recGradientRight.Width - m_recChartArea.X;
                            g.DrawRectangle(Pens.Black, m_recChartArea);
                        }

                    }
                }
                // The text panel depends on marker state that the chart shows, so it is repainted
                // right after the chart.
                picDataDisplay.Invalidate();
                picDataDisplay.Update();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On))
                    throw;
            }
        }

        private void Event_picDataDisplay_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                using (SolidBrush sb = new SolidBrush(ThemesHelper.Is6i?ThemesHelper.PelbezoBlueText:Color.Blue))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    // A left margin of 60 pixels is used when the chart is at least 1000 pixels
                    // wide, and 10 pixels otherwise.
                    int offset = 60; 

                    if (picGraph.Width < 1000)
                    {
                        offset = 10;
                    }

                    char mCircle = '◯';
                    char mSquare = '☐';
                    Font ArialFont = ProjectFonts.SelmerixDefaultFont12;
                    // Marker positions and their distance are shown as indices scaled by m_xRatio
                    // and rounded by adding 0.5 and truncating.
                    int iOffset = (int)(Math.Abs(m_iSquareMarkerIndex * m_xRatio - m_iRoundMarkerIndex * m_xRatio) + 0.5);
                    string Space = Selmerix.Localization.TextHelper.Space;
                    string Comma_Space = Selmerix.Localization.TextHelper.ItemSeparator_semicolon+Selmerix.Localization.TextHelper.Space;

                    string posText = GetText("@Marker Positions:");
                    string circlePositionText = GetText("@{0} = {1}",
                        (Selmerix.Localization.Literal)mCircle.ToString(), (int)(m_iRoundMarkerIndex * m_xRatio + 0.5)) + Comma_Space;
                    string squarePositionText = GetText("@{0} = {1}",
                        (Selmerix.Localization.Literal)mSquare.ToString(), (int)(m_iSquareMarkerIndex * m_xRatio + 0.5)) + Comma_Space;
                    string offsetText = GetText("@{0} = {1}",
                        (Selmerix.Localization.StrID)Selmerix.Localization.Str.Distance.Offset, iOffset);
                    string sDisplay = posText + Space + circlePositionText + squarePositionText + offsetText;
                    SizeF postTextSize = g.MeasureString("X", ArialFont);
                    // In multiline mode, the three texts stack at rows 0, 1 and 2 on the left.
                    // Otherwise they share the bottom edge: positions at the left, the difference
                    // centred, and the values aligned to the right margin.
                    PointF firstTextStart = _multiline == true ? new PointF(offset, 0) : new PointF(offset, picDataDisplay.Height - postTextSize.Height);
                    g.DrawString(sDisplay, ArialFont, sb, firstTextStart);

                    // second displayed line
                    string valueDifferenceText = GetText("@Marker Value Difference:");
                    
                    // The label reads |◯ − ☐| using the Unicode minus sign U+2212. The value is
                    // the absolute difference of the two marker gray values.
                    string mSquareMinusCircle = "|" + mCircle + Space+char.ConvertFromUtf32(0x2212) +  Space + mSquare + "|";
                    string valueDifferenceDescription = GetText(
                        "@{0} = {1}", (Selmerix.Localization.Literal)mSquareMinusCircle,
                        Math.Abs(m_iPixelValueAtMarker1 - m_iPixelValueAtMarker2));
                    string sDisplayValue = valueDifferenceText + Space + valueDifferenceDescription;
                    SizeF valueDifferenceDescriptionSize = g.MeasureString(sDisplayValue, ArialFont);
                    PointF valueDifferenceDescriptionStart = _multiline == true ? new PointF(offset, valueDifferenceDescriptionSize.Height) : new PointF(picDataDisplay.Width / 2 - valueDifferenceDescriptionSize.Width / 2, picDataDisplay.Height - valueDifferenceDescriptionSize.Height);
                    g.DrawString(sDisplayValue, ArialFont, sb, valueDifferenceDescriptionStart);

                    string valuesText = GetText("@Marker Values:");

                    // The circle glyph shows the round marker's value and the square glyph shows
                    // the square marker's value, matching the shapes drawn on the chart.
                    string circleMarkerText = GetText("@{0} = {1}", (Selmerix.Localization.Literal)mCircle.ToString(), m_iPixelValueAtMarker2)+Comma_Space;
                    string squareMarkerText = GetText("@{0} = {1}", (Selmerix.Localization.Literal)mSquare.ToString(), m_iPixelValueAtMarker1);
                    string valueDescriptions = valuesText + Space + circleMarkerText + squareMarkerText;
                    SizeF arialFontSize = g.MeasureString(valueDescriptions, ArialFont);

                    // In single-line mode, the values text is aligned to the right, one margin in
                    // from the panel edge.
                    PointF markerValuesStart = _multiline == true ? new PointF(offset, 2 * arialFontSize.Height) : new PointF(picDataDisplay.Width - arialFontSize.Width - offset, picDataDisplay.Height - arialFontSize.Height);
                    g.DrawString(valueDescriptions, ArialFont, sb, markerValuesStart);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On))
                    throw;
            }
        }
    }
}

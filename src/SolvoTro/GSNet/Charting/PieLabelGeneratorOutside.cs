/*
 * Places pie slice labels outside the pie and connects each one to its slice with a short leader
 * line. Label points are computed first, in GenerateLabelPoint, on an ellipse enlarged by the line
 * length plus the label gap. Small slices, at or under PieLabelThreshold percent, are instead
 * pushed out by half their text width and rotated along the radius. In GenerateLabelLinePoints
 * every marker then gets a two-point line from its PeripheralLabelPoint to the rim of the ellipse
 * enlarged by the line length alone.
 */
using System;
using System.Collections;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
    internal class PieLabelGeneratorOutside : PieLabelGenerator
    {
        public PieLabelGeneratorOutside(ArrayList markerList, RectangleF maxBoundingRect, Grid grid, SeriesDrawing seriesDrawing) 
            : base(markerList, maxBoundingRect, grid, seriesDrawing)
		{
        }

        override protected void GenerateLabelLinePoints()
        {
            // Runs over all markers, including hidden data points, so every PieLabel ends up with
            // a two-element LinePoint array.
            foreach (MarkerPieBase pieMarker in m_markerList)
            {
                PointF firstPt = new PointF(0, 0);
                PointF secondPt = new PointF(0, 0);

                firstPt = pieMarker.PeripheralLabelPoint;
                   
		        // Growing PieRect by the line length on each side puts the line's outer end that
		        // far beyond the rim. Example: PieRect (50,50,100,100) with length 20 gives
		        // (30,30,140,140), centre (100,100) and half axes 70.
		        float sizeShrinkValue = m_seriesDrawing.PieLabelLineLength;
                    
		        PointF orgPoint = new PointF(pieMarker.PieRect.X - sizeShrinkValue,
				                        pieMarker.PieRect.Y-sizeShrinkValue);
		        SizeF labelSize = new SizeF(pieMarker.PieRect.Width + (sizeShrinkValue *  2),
							        pieMarker.PieRect.Height + (sizeShrinkValue *  2));
		        RectangleF labelPieRect = new RectangleF(orgPoint, labelSize);

		        float xCenter = labelPieRect.X + labelPieRect.Width/2;
		        float yCenter = labelPieRect.Y + labelPieRect.Height/2;
                secondPt = pieMarker.PeripheralPoint(xCenter, yCenter, 
									            labelPieRect.Width/2, labelPieRect.Height/2,
									            pieMarker.CenterAngle);
                

                pieMarker.PieLabel.LinePoint = new PointF[2];
                pieMarker.PieLabel.LinePoint[0] = firstPt; 
                pieMarker.PieLabel.LinePoint[1] = secondPt ;
            }
        }

        override protected void GenerateLabelPoint()
        {
            // A small scratch bitmap only supplies a Graphics object for MeasureString. Nothing is
            // drawn on it.
            Bitmap tmpbmp = new Bitmap(10, 10);
            Graphics graphics = Graphics.FromImage((Image)tmpbmp);
            try
            {
                foreach (MarkerPieBase pieMarker in m_markerList)
                {
                    if (m_seriesDrawing.IsDataPointVisible(pieMarker.DataPoint) == true)
                    {
                        string markerLabel = pieMarker.CheckLabelSize(pieMarker.GetMarkerLabel());
                        float textOffset = 0;
                        bool centered   = false;

                        // Converts the slice span to a percentage of the full circle. Example: an
                        // 18 degree slice is 5%, so with a threshold of 5 it is treated as
                        // centered.
                        if (m_seriesDrawing.PieLabelThreshold >= ((pieMarker.AngleSpan / 360.0F) * 100.0F))
                        {
                            centered        = true;
                            SizeF labelSize = new SizeF(0.0F, 0.0F);

                            try
                            {
                                Font   drawFont = m_seriesDrawing.MarkerLabelProperties.Font; 
                        
                                try
                                {
                                    // If measuring fails, the exception is swallowed and labelSize
                                    // stays zero, so the text offset is 0 and the label lands at
                                    // the normal outer position.
                                    labelSize = graphics.MeasureString(markerLabel, drawFont);
                                }
                                finally
                                {
                                    if (drawFont != null)
							        {
								        drawFont.Dispose();
							        }
						        }
                            }
                            catch(Exception)
                            {
                            }                            

                            // Half the text width added to the outward distance pushes a rotated
                            // label out so its whole text clears the leader line end.
                            textOffset = (labelSize.Width / 2.0F);
                        }

                        PointF labelPoint = GetMarkerLabelPoint(pieMarker, textOffset);
                        TextPainter.LabelPosition labelPos = pieMarker.labelPos;

                        // Rounding to two decimals lets the exact checks for 270 and 90 below
                        // match angles that are only off by floating point error. A single wrap
                        // brings values in the range -360 to 720 into 0 to 360, for example -30
                        // becomes 330.
                        float currentAngle  = (float)System.Math.Round(pieMarker.CenterAngle, 2);
                        if (currentAngle < 0)
                        {
                            currentAngle = (360 + currentAngle);
                        }
                        else if (currentAngle >= 360)
                        {
                            currentAngle = currentAngle - 360;
                        }

                        if ( centered == false)
                        {
                            // Angles run clockwise from the positive x axis on a y-down surface,
                            // so 270 points straight up. The right half covers [0,90) and
                            // (270,360]. The left half covers (90,270). Only exactly 90, straight
                            // down, reaches Bottom.
                            if (currentAngle == 270)
                            {
                                labelPos = TextPainter.LabelPosition.Top;
                            }
                            else if ((currentAngle >= 0) && (currentAngle < 90) || ((currentAngle > 270) && (currentAngle <= 360)))
                            {
                                labelPos = TextPainter.LabelPosition.Right;
                            }
                            else if ((currentAngle > 90) && (currentAngle < 270))
                            {
                                labelPos = TextPainter.LabelPosition.Left;
                            }
                            else
                            {
                                labelPos = TextPainter.LabelPosition.Bottom;
                            }
                        }

                        float rotateAngle;

                        if(centered == true)
                        {
                            // A centered label is rotated to lie along its radius. On the left
                            // side the angle is turned by 180 degrees so the text is not upside
                            // down, for example 200 becomes 20, while 45 stays 45.
                            if((currentAngle > 90) && (currentAngle <= 270))
                            {
                                rotateAngle = currentAngle - 180;
                            }
                            else
                            {
                                rotateAngle = currentAngle;
                            }
                        }
                        else
                        {
                            rotateAngle = 0;
                        }

                        pieMarker.PieLabel.LabelPoint = labelPoint;
                        pieMarker.PieLabel.Position = labelPos;
                        pieMarker.PieLabel.RotateAngle = rotateAngle;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Disposal runs after the catch, so the scratch Graphics and bitmap are released
            // whether or not the loop threw.
            graphics.Dispose();
            tmpbmp.Dispose();
        }

        virtual protected PointF GetMarkerLabelPoint(MarkerPieBase pieMarker, float textOffset)
        {
            PointF labelPoint = new PointF(0, 0);

            float shrinkSize = 0;

            // The outward distance is the leader line length plus the gap between line end and
            // text, plus any text offset for centered labels. Example: PieRect (50,50,100,100)
            // with length 20, gap 5 and offset 0 gives (25,25,150,150), so the label point is 75
            // units out from the centre along the slice angle.
            shrinkSize = m_seriesDrawing.PieLabelLineLength + m_seriesDrawing.MarkerLabelGap;
            shrinkSize += textOffset;
            
            PointF labelOrgPt = new PointF(pieMarker.PieRect.X - shrinkSize,
                                    pieMarker.PieRect.Y - shrinkSize);
            SizeF  labelSz = new SizeF(pieMarker.PieRect.Width + (shrinkSize * 2 ),
                                pieMarker.PieRect.Height + (shrinkSize * 2 ));
            RectangleF labelPieRect = new RectangleF(labelOrgPt, labelSz);

            float xCenter = labelPieRect.X + labelPieRect.Width/2;
            float yCenter = labelPieRect.Y + labelPieRect.Height/2;
            labelPoint = pieMarker.PeripheralPoint(xCenter, yCenter, 
                                        labelPieRect.Width/2, labelPieRect.Height/2,
                                        pieMarker.CenterAngle);
            return labelPoint;
        }
    }
}

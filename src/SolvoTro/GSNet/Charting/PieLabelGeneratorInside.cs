/*
 * Places each pie slice label inside its own slice and draws no leader lines. For every visible
 * slice it puts the text on a smaller ellipse at the slice's centre angle, at 70% of the pie
 * radius. It takes the alignment from the marker and the rotation from the series label settings.
 */
using System;
using System.Collections;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	internal class PieLabelGeneratorInside : PieLabelGenerator
    {
        public PieLabelGeneratorInside(ArrayList markerList, RectangleF maxBoundingRect, Grid grid, SeriesDrawing seriesDrawing) 
            : base(markerList, maxBoundingRect, grid, seriesDrawing)
		{
        }

        override protected void GenerateLabelLinePoints()
        {
            foreach (MarkerPieBase marker in m_markerList)
            {
                // Every marker, visible or not, gets an empty point array, so later drawing finds
                // no line to draw rather than a null or stale array.
                marker.PieLabel.LinePoint = new PointF[0];
            }
        }

        override protected void GenerateLabelPoint()
        {
            // Any exception ends the loop silently, so markers after a failing one keep whatever
            // label values they already had.
            try
            {
                foreach (MarkerPieBase pieMarker in m_markerList)
                {
                    if (m_seriesDrawing.IsDataPointVisible(pieMarker.DataPoint) == true)
                    {
                        // The checked label text returned here is not used. Only the call itself
                        // runs.
                        pieMarker.CheckLabelSize(pieMarker.GetMarkerLabel());

                        float textOffset = 0;

                        PointF labelPoint = GetMarkerLabelPoint(pieMarker, textOffset);
                        TextPainter.LabelPosition labelPos = pieMarker.labelPos;
                        pieMarker.PieLabel.LabelPoint = labelPoint;
                        pieMarker.PieLabel.Position = labelPos;
                        pieMarker.PieLabel.RotateAngle = m_seriesDrawing.MarkerLabelProperties.RotateAngle;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        virtual protected PointF GetMarkerLabelPoint(MarkerPieBase pieMarker, float textOffset)
        {
            PointF labelPoint = new PointF(0, 0);
            float shrinkSize = 0;


            // Radius is the distance from PieCenter to the rim point at the slice's centre angle.
            PointF peripheralPtOrgPie = pieMarker.PeripheralPoint(pieMarker.CenterAngle);
            float xSquare = (float)System.Math.Pow(peripheralPtOrgPie.X - pieMarker.PieCenter.X, 2);
            float ySquare = (float)System.Math.Pow(peripheralPtOrgPie.Y - pieMarker.PieCenter.Y, 2);
            float radius = (float)System.Math.Sqrt(xSquare + ySquare);
            shrinkSize =  (radius * 0.3F);
            // Negating the shrink turns the rectangle below into an inward inset of 30% of the
            // radius on each side. Example: PieRect (0,0,200,200) with radius 100 gives shrink
            // -30, an inner rectangle (30,30,140,140) centred at (100,100) with half axes 70, so
            // the label sits 70 units out along the centre angle.
            shrinkSize = -shrinkSize;

	        PointF labelOrgPt = new PointF(pieMarker.PieRect.X - shrinkSize,
				                    pieMarker.PieRect.Y - shrinkSize);
	        SizeF labelSz = new SizeF(pieMarker.PieRect.Width + (shrinkSize * 2 ),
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

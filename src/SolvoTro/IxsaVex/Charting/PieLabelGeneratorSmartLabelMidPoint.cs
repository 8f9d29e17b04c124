/*
 * Builds the connecting lines for pie chart smart labels. The constructor places a vertical bend
 * column on each side of the bounding rectangle, using the series' smart label offset and midpoint
 * percent. Each quadrant override walks its slice indices in order and passes them to
 * AssignPieLabel, carrying one flag from slice to slice within that quadrant. AssignPieLabel first
 * tries to meet the label's horizontal line with the line running from the slice's exploded centre
 * through its max-rect point. That gives a three-point line. When there is no such crossing, or an
 * earlier slice in the quadrant already used the column, it builds a four-point line through the
 * column instead.
 */
using System;
using System.Drawing;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	internal class PieLabelGeneratorSmartLabelMidPoint : PieLabelGeneratorSmartLabel
	{
		/// <summary>
		/// X of the bend column left of the bounding rectangle, used by the left quadrants'
		/// four-point lines.
		/// </summary>
		private float midPtXLeft;
		/// <summary>
		/// X of the bend column right of the bounding rectangle, used by the right quadrants.
		/// </summary>
		private float midPtXRight;

		#region Constructors & Finalize
		public PieLabelGeneratorSmartLabelMidPoint(ArrayList markerList, RectangleF maxBoundingRect, Grid grid, SeriesDrawing seriesDrawing, TextPainter labelPainter)
			:base(markerList, maxBoundingRect, grid, seriesDrawing, labelPainter)
		{
			try
			{
				// adjust the offset with the offset percent and get the actual point
				float seriesOffset = m_seriesDrawing.PieSmartLabelOffset * (m_seriesDrawing.PieSmartLabelMidPoint/100f);
				midPtXLeft = maxBoundingRect.Left - seriesOffset;
				midPtXRight = maxBoundingRect.Right + seriesOffset;
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Overrides
		protected override void GenerateConnectingLinesLeftTop()
		{
			try
			{
			// The flag starts false in each quadrant, so the first slice of a quadrant always
			// tries the direct intersection before falling back to the column.
			bool isPrevSliceLineHorizontal = false;
			foreach (int i in this.m_leftTopIndicies)
			{
				AssignPieLabel(i, PieQuadrant.LeftTop, ref isPrevSliceLineHorizontal);
			}
			}
			catch (Exception)
			{
			}		
		}

		protected override void GenerateConnectingLinesLeftBottom()
		{
			try
			{
			bool isPrevSliceLineHorizontal = false;
			foreach (int i in this.m_leftBottomIndicies)
			{
				AssignPieLabel(i, PieQuadrant.LeftBottom, ref isPrevSliceLineHorizontal);
			}
				}
			catch (Exception)
			{
			}
		}

		protected override void GenerateConnectingLinesRightTop()
		{
			try
			{
			bool isPrevSliceLineHorizontal = false;
			foreach (int i in this.m_rightTopIndicies)
			{
				AssignPieLabel(i, PieQuadrant.RightTop, ref isPrevSliceLineHorizontal);
			}
				}
			catch (Exception)
			{
			}
			}

		protected override void GenerateConnectingLinesRightBottom()
		{
			try
			{
			bool isPrevSliceLineHorizontal = false;
			foreach (int i in this.m_rightBottomIndicies)
			{
				AssignPieLabel(i, PieQuadrant.RightBottom, ref isPrevSliceLineHorizontal);
			}
				}
			catch (Exception)
			{
			}
		}

		#endregion

		private void AssignPieLabel(int pieIndex, PieQuadrant pieQuad, ref bool previousSliceLineHorizontal)
		{
			MarkerPieBase pm = this.m_markerList[pieIndex] as MarkerPieBase;
			RectangleF pm_PieRectMaxExplode = pm.PieRectMaxExplode;
			// Centre of the slice's fully exploded rectangle; with the max-rect point it defines
			// the second line passed to FindIntersectionPt.
			float pm_PieMidPtX = pm_PieRectMaxExplode.X + pm_PieRectMaxExplode.Width/2.0f;
			float pm_PieMidPtY = pm_PieRectMaxExplode.Y + pm_PieRectMaxExplode.Height/2.0f;
			PointF currentMaxRectPt = this.m_maxRectPt[pieIndex];

			PointF interSectionPt = PointF.Empty;
			float midptLineX2 = float.NaN;
			PointF midLinePt;

			switch (pieQuad)
			{
				case PieQuadrant.LeftTop:
					// FindIntersectionPt accepts a crossing only between line1Pt1.X and
					// line1Pt2.X. On the left the label point is passed first and the max-rect X
					// second; the right quadrants swap them, so the smaller X comes first when the
					// label lies outward of the max-rect point.
					interSectionPt = FindIntersectionPt(pm.PieLabel.LabelPoint, new PointF(currentMaxRectPt.X, pm.PieLabel.LabelPoint.Y),
						currentMaxRectPt, new PointF(pm_PieMidPtX, pm_PieMidPtY));

					midptLineX2 = midPtXLeft;
					break;
				case PieQuadrant.LeftBottom:
					interSectionPt = FindIntersectionPt(pm.PieLabel.LabelPoint, new PointF(currentMaxRectPt.X, pm.PieLabel.LabelPoint.Y),
						currentMaxRectPt, new PointF(pm_PieMidPtX, pm_PieMidPtY));

					midptLineX2 = midPtXLeft;
					break;
				case PieQuadrant.RightTop:
					interSectionPt = FindIntersectionPt(new PointF(currentMaxRectPt.X, pm.PieLabel.LabelPoint.Y), pm.PieLabel.LabelPoint,
						currentMaxRectPt, new PointF(pm_PieMidPtX, pm_PieMidPtY));

					midptLineX2 = midPtXRight;
					break;
				case PieQuadrant.RightBottom:
					interSectionPt = FindIntersectionPt(new PointF(currentMaxRectPt.X, pm.PieLabel.LabelPoint.Y), pm.PieLabel.LabelPoint,
						currentMaxRectPt, new PointF(pm_PieMidPtX, pm_PieMidPtY));

					midptLineX2 = midPtXRight;
					break;
			}

			// PointF.Empty means no crossing was found. A crossing exactly at (0,0) also reads as
			// empty and takes this branch.
			if (interSectionPt.IsEmpty || previousSliceLineHorizontal)
			{
				// The bend shares the max-rect point's Y, so the line runs horizontally out to the
				// column and then to the label.
				midLinePt = new PointF(midptLineX2, currentMaxRectPt.Y);
				pm.PieLabel.LinePoint = new PointF[4];
				pm.PieLabel.LinePoint[0] = m_onRectPt[pieIndex];
				pm.PieLabel.LinePoint[1] = currentMaxRectPt;
				pm.PieLabel.LinePoint[2] = midLinePt;
				pm.PieLabel.LinePoint[3] = pm.PieLabel.LabelPoint;
				// Once set, the flag stays true for the rest of the quadrant, because every later
				// slice enters this branch.
				previousSliceLineHorizontal = true;
			}
			else
			{
				midLinePt = interSectionPt;
				pm.PieLabel.LinePoint = new PointF[3];
				pm.PieLabel.LinePoint[0] = m_onRectPt[pieIndex];
				pm.PieLabel.LinePoint[1] = midLinePt;
				pm.PieLabel.LinePoint[2] = pm.PieLabel.LabelPoint;
				previousSliceLineHorizontal = false;
			}
		}

		private PointF FindIntersectionPt(PointF line1Pt1, 
			PointF line1Pt2, PointF line2Pt1, PointF line2Pt2)
		{
			PointF intersectionPt = PointF.Empty;
			try
			{
				//Find out the parameters for equation of Line 2 e.g. y=mx+c
				float deltaLine2Y = line2Pt1.Y-line2Pt2.Y;
				float deltaLine2X = line2Pt1.X-line2Pt2.X;
				if ((double)Math.Round(deltaLine2X,2) == Math.Round(0.0, 2)) //Vertical line i.e. m = Infinity
				{
					if (line1Pt1.Y > this.m_maxBoundingRect.Bottom || line1Pt1.Y < this.m_maxBoundingRect.Top)
					{
						intersectionPt = new PointF(line2Pt1.X, line1Pt1.Y);
					}
				}
				else
				{
					float m = deltaLine2Y/deltaLine2X;
					float c = line2Pt1.Y - (m*line2Pt1.X);

					//Find out value of Line1 X
					float lineX = (line1Pt1.Y - c)/m;
					if (lineX >= line1Pt1.X && lineX <= line1Pt2.X)
					{
						intersectionPt = new PointF(lineX, line1Pt1.Y);
					}
				}
			}
			catch (Exception)
			{
			}
			return intersectionPt;
		}

	}
}

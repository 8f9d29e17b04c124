/*
 * Marker for one pie slice. The constructor derives the slice's centre angle, its own explode
 * distance, the plain pie rectangle and a rectangle grown by the pie's largest explode, and it
 * starts a PieLabel with no leader-line points. The label's point, position, rotation and leader
 * line are held in PieLabel and drawn by PaintLabels. The label text comes from a user label or
 * from the label data chosen by the series' pie units, and it is shortened to the axis' maximum
 * length.
 */
using System;
using System.Drawing;
using System.Collections;


using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class MarkerPieBase : MarkerBase
	{
		protected RectangleF m_pieRectMaxExplode;
		protected RectangleF m_pieRect;

		protected float m_startAngle;
		protected float m_angleSpan;
		private PieLabel propPieLabel;
		protected PointF m_pieCenter;
		protected float m_centerAngleCircle;
		protected PointF propPeripheralLabelPoint;
		private float propSlicePercent;
		protected float m_pieRadius;
		protected float m_centerAngle;
		protected float m_pieRatio;
		protected float m_explodeDistance;

		/// <summary>
		/// A slice of a pie of the given radius around center, from startAngle over angleSpan
		/// degrees (clockwise on screen). The slice moves out along its centre angle by its
		/// explode percent of the radius; maxExplodeDistance is the largest explode of the pie, so
		/// PieRectMaxExplode is the same for every slice. The label is drawn with labelPainter.
		/// </summary>
		public MarkerPieBase(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF center, float radius,
			float startAngle, float angleSpan, ArrayList markerLabelData, float slicePercent,
			float maxExplodeDistance, TextPainter labelPainter)
			: base(grid, wrapper, dataPointIndex, center, TextPainter.LabelPosition.Center, markerLabelData)
		{
			m_pieCenter = center;
			m_pieRadius = radius;
			m_startAngle = startAngle;
			m_angleSpan = angleSpan;
			// The centre angle bisects the slice: start 30 and span 60 give 60.
			m_centerAngle = startAngle + angleSpan / 2f;
			m_centerAngleCircle = m_centerAngle;
			m_pieRatio = 1f;
			propSlicePercent = slicePercent;
			// Explode is a percentage of the radius: radius 100 and explode 20 give 20 px.
			m_explodeDistance = radius * wrapper.GetDataPointExplode(dataPointIndex) / 100f;
			float maxExplode = radius * maxExplodeDistance / 100f;
			// Centre (200,200), radius 100 and largest explode 20 give (80,80,240,240), which
			// leaves room for the farthest-exploded slice.
			m_pieRectMaxExplode = new RectangleF(center.X - radius - maxExplode, center.Y - radius - maxExplode,
				2f * (radius + maxExplode), 2f * (radius + maxExplode));
			m_pieRect = new RectangleF(center.X - radius, center.Y - radius, 2f * radius, 2f * radius);
			propPieLabel = new PieLabel();
			propPieLabel.PieLabelPainter = labelPainter;
			propPieLabel.LinePoint = new PointF[0];
		}

		internal RectangleF PieRectMaxExplode 
		{
			get 
			{
				return m_pieRectMaxExplode;
			}
		}

		internal RectangleF PieRect 
		{
			get 
			{
				return m_pieRect;
			}
		}

		internal float StartAngle 
		{
			get 
			{
				// For non-negative inputs the angles fold into [0,360): start 350 with span 30
				// gives StartAngle 350 and EndAngle 20.
				return m_startAngle % 360f;
			}
		}

		internal float EndAngle 
		{
			get 
			{
				return (m_startAngle + m_angleSpan) % 360f;
			}
		}

		internal float AngleSpan 
		{
			get 
			{
				return m_angleSpan;
			}
		}

		internal PieLabel PieLabel 
		{
			get 
			{
				return propPieLabel;
			}
			set 
			{
				propPieLabel = value;
			}
		}

		internal PointF PieCenter 
		{
			get 
			{
				return m_pieCenter;
			}
		}

		internal float CenterAngle 
		{
			get 
			{
				return m_centerAngleCircle;
			}
		}

		internal PointF PeripheralLabelPoint 
		{
			get 
			{
				return propPeripheralLabelPoint;
			}
		}

		internal float SlicePercent 
		{
			get 
			{
				return propSlicePercent;
			}
			set 
			{
				propSlicePercent = value;
			}
		}

		public override void  PaintLabels(System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				// The label is skipped when no label point has been set, because PointF.Empty is
				// the default.
				if (seriesDrawing.IsDataPointVisible(DataPoint) && this.PieLabel != null && this.PieLabel.LabelPoint != PointF.Empty) 
				{
					string labelString = CheckLabelSize(GetMarkerLabel());

					this.PieLabel.PieLabelPainter.RotateAngle = this.PieLabel.RotateAngle;
					this.PieLabel.PieLabelPainter.AutoSetAlignment(this.PieLabel.Position);

					try 
					{
						this.PieLabel.PieLabelPainter.DrawString(e, labelString, this.PieLabel.LabelPoint);
					}
					catch {}

					// Leader-line points are joined pairwise in order; with fewer than two points,
					// as right after construction, no line is drawn.
					int pointsLen = this.PieLabel.LinePoint.Length;
					for(int i=0; i < pointsLen-1; i++) 
					{
						seriesDrawing.PieLabelLine.PaintLine(e, this.PieLabel.LinePoint[i], this.PieLabel.LinePoint[i+1]);
					}
				}
			}
			catch(Exception)
			{
			}
		}

		internal PointF PeripheralPoint(float xCenter, float yCenter, float semiMajor, float semiMinor, float angleDegrees)
		{
			// Angle 0 lies right of the centre and 90 lies below it, because screen Y grows
			// downward; with equal semi-axes the result is a point on a circle.
			double angleRadians = angleDegrees * Math.PI / 180;
			return new PointF(xCenter + (float)(semiMajor * Math.Cos(angleRadians)), yCenter + (float)(semiMinor * Math.Sin(angleRadians)));
		}

		internal PointF PeripheralPoint(float angleDegrees)
		{
			return this.PeripheralPoint(m_pieCenter.X, m_pieCenter.Y, m_pieRect.Width / 2, m_pieRect.Height / 2,  angleDegrees);
		}


		protected virtual void ExplodeRect(ref RectangleF rect, float explode) {
			if (explode > 0) 
			{
				// The rectangle moves along the slice's centre angle, with the Y shift scaled by
				// m_pieRatio: centre angle 90 and explode 10 shift it about 10 px down. Zero or
				// negative explode leaves it unchanged.
				float angleRadians = m_centerAngle * (3.141592654f/180f); 
				float xDelta = ((float)Math.Cos(angleRadians)) * explode;
				float yDelta = ((float)Math.Sin(angleRadians)) * explode * m_pieRatio;

				rect.X += xDelta;
				rect.Y += yDelta;
			}
		}

      public string GetMarkerLabel() {
         return GetMarkerLabel(DataPoint);
      }

		public override string GetMarkerLabel(int dataPoint) 
		{
			string label = "";
         
			// Create all of the labels
			object userLabel = seriesDrawing.GetUserMarkerLabel(dataPoint);
			if (userLabel != null) 
			{
				label = userLabel.ToString();
				if (label.Length > 0) 
				{
					return label;
				}
			}

			// A non-empty user label wins. Otherwise labelData needs at least two entries: index 1
			// is used for percent units and index 0 for any other units.
			if (labelData == null || labelData.Count < 2) 
			{
				return label;
			}

			if (seriesDrawing.PieUnits == PieUnits.Percent) 
			{
				label = (string)labelData[1];
			} 
			else 
			{
				label = (string)labelData[0];
			}

			return label;
		}

      internal string CheckLabelSize(string label) {
         // A positive limit cuts longer labels and appends "...": a limit of 10 turns a
         // 15-character label into 13 characters, and 0 or less means no limit.
         if (grid.AxisPie.MaxDisplayedLabelChars  > 0 && label.Length > grid.AxisPie.MaxDisplayedLabelChars) {
            return label.Substring(0, grid.AxisPie.MaxDisplayedLabelChars) + "...";
         }   
         return label;
      }


   }
}

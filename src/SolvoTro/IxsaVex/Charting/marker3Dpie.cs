/*
 * Builds one slice of a tilted 3D pie: a top face, two flat end sides and a curved outer wall,
 * with the sides filled in a darker shade of the top's colour. The constructor flattens the pie's
 * rectangle by pieRatio and applies the explode offset. It then finds the slice's rim points and
 * the matching points pieThickness pixels lower. The internal Draw methods each paint one part, so
 * a caller can layer the parts of all slices itself. Hit tests and the image map use only the top
 * wedge.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker3DPie : MarkerPieBase
	{
		
		private	float		m_markerValue;

		private		int			m_pieThickness;
		private		Background	m_sliceFill;
		private		Background	m_shadedFill;

		/// <summary>
		/// Points on the bottom face. Each one is its top-face point moved down by the pie
		/// thickness.
		/// </summary>
		private		PointF		m_centerBelow;

		private		PointF		m_pointStart;
		private		PointF		m_pointStartBelow;
		private		PointF		m_pointEnd;
		private		PointF		m_pointEndBelow;

		/// <summary>
		/// A slice of a tilted pie: the pie is flattened to pieRatio of its height and is
		/// pieThickness pixels thick. The slice's fill is as the flat slice's; its sides use a
		/// darker shade of it.
		/// </summary>
		public Marker3DPie(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF center, float radius,
			float startAngle, float angleSpan, ArrayList markerLabelData, float value, float slicePercent,
			bool lastSlice, float pieRatio, int pieThickness, float maxExplodeDistance, TextPainter labelPainter)
			: base(grid, wrapper, dataPointIndex, center, radius, startAngle, angleSpan, markerLabelData,
				slicePercent, maxExplodeDistance, labelPainter)
		{
			m_markerValue = value;
			m_pieRatio = pieRatio;
			m_pieThickness = pieThickness;

			// Radius 100 and ratio 0.5 give a 200 × 100 top ellipse. With maxExplodeDistance 20 (a
			// percentage of the radius) the largest exploded rectangle is 240 × 120.
			float flatRadius = radius * pieRatio;
			float maxExplode = radius * maxExplodeDistance / 100f;
			m_pieRect = new RectangleF(center.X - radius, center.Y - flatRadius, 2f * radius, 2f * flatRadius);
			m_pieRectMaxExplode = new RectangleF(center.X - radius - maxExplode, center.Y - (radius + maxExplode) * pieRatio,
				2f * (radius + maxExplode), 2f * (radius + maxExplode) * pieRatio);
			ExplodeRect(ref m_pieRect, m_explodeDistance);
			// The center is taken from the rectangle after the explode shift, so the bottom center
			// and the sides built from it move with the slice.
			m_pieCenter = new PointF(m_pieRect.X + m_pieRect.Width / 2f, m_pieRect.Y + m_pieRect.Height / 2f);

			Color color;
			if (wrapper.GetDataPointMarkerFillSpecified(dataPointIndex))
			{
				m_sliceFill = wrapper.GetDataPointMarkerFill(dataPointIndex);
				color = m_sliceFill.Color;
			}
			else
			{
				color = wrapper.seriesDefaults != null ? wrapper.seriesDefaults.propMarkerColorList.GetColor(dataPointIndex)
					: DefaultColors.GetNextColor(dataPointIndex - 1);
				m_sliceFill = new Background(0, color);
			}
			// ControlPaint.Dark gives the shaded colour used for the end sides and the outer wall.
			m_shadedFill = new Background(0, ControlPaint.Dark(color));

			m_centerBelow = new PointF(m_pieCenter.X, m_pieCenter.Y + pieThickness);
			m_pointStart = PeripheralPoint(startAngle);
			m_pointStartBelow = new PointF(m_pointStart.X, m_pointStart.Y + pieThickness);
			m_pointEnd = PeripheralPoint(startAngle + angleSpan);
			m_pointEndBelow = new PointF(m_pointEnd.X, m_pointEnd.Y + pieThickness);
			GeneratePeripheralLabelPoint();
		}

		protected void GeneratePeripheralLabelPoint()
		{
			// The label point is placed on the rim at the slice's middle angle.
			propPeripheralLabelPoint = PeripheralPoint(m_centerAngleCircle);
		}

		internal void DrawVisibleStartSide(Graphics gfx)
		{
			if (false == seriesDrawing.IsDataPointVisible(DataPoint)) return;

			try
			{
				Quadrilateral	startSide = null;

				// The side runs from the top center to the top start point, down to the bottom
				// start point and back to the bottom center. Its last argument is false only when
				// the slice spans exactly 180 degrees.
				startSide = new Quadrilateral(m_pieCenter, m_pointStart,m_pointStartBelow,m_centerBelow,(180 != m_angleSpan));

				if (seriesDrawing.MarkerOutlineEnabled)
				{
					startSide.Draw(gfx,seriesDrawing.MarkerOutline, m_shadedFill);
				}
				else
				{
					startSide.Draw(gfx,m_shadedFill);
				}
			}
			catch (Exception)
			{
			}
		}

		internal void DrawVisibleEndSide(Graphics gfx)
		{
			if (false == seriesDrawing.IsDataPointVisible(DataPoint)) return;

			try
			{

				Quadrilateral	endSide = null;

				// This is the same shape as the start side, built on the end rim points.
				endSide = new Quadrilateral(m_pieCenter,m_pointEnd,m_pointEndBelow,m_centerBelow, (180 != m_angleSpan));
				if (seriesDrawing.MarkerOutlineEnabled)
				{
					endSide.Draw(gfx,seriesDrawing.MarkerOutline, m_shadedFill);
				}
				else
				{
					endSide.Draw(gfx,m_shadedFill);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Paints the outer-wall pieces of the slice that fall in the requested half, or in both
		/// halves, each as a band between the top and bottom arcs.
		/// </summary>
		internal void DrawVisiblePeriphery(Graphics gfx, AngleToDraw periphery)
		{

			if (false == seriesDrawing.IsDataPointVisible(DataPoint)) return;

			try
			{
				PiePeripherySurfaceBounds[]		surfaceBounds = GetVisiblePeripherySurfaceBounds(periphery);

				foreach (PiePeripherySurfaceBounds surface in surfaceBounds)
				{
					DrawCylinderSurfaceSection(gfx, surface.StartAngle,surface.EndAngle, surface.StartPoint, surface.EndPoint );
				}

			}
			catch (Exception)
			{
			}
		}


		internal void DrawTop(PaintEventArgs e)
		{
			if (false == seriesDrawing.IsDataPointVisible(DataPoint)) return;

			try
			{
                m_sliceFill.FillPie(e,m_pieRect,m_startAngle,m_angleSpan);

				if (seriesDrawing.MarkerOutlineEnabled)
				{
					seriesDrawing.MarkerOutline.PaintPie(e,m_pieRect,m_startAngle,m_angleSpan);
				}
			}
			catch (Exception)
			{
			}
		}


		public override PointF GetSymbolPoint()
		{
			return new Point(0,0);
		}

		public override bool IsPointInObject(Point p)
		{
			bool		result = false;

			if (seriesDrawing.IsDataPointVisible(DataPoint))
			{
                using (GraphicsPath path = new GraphicsPath())
			    {
				    CreatePiePath(path);

				    result = path.IsVisible(p);
			    }
            }

			return result;
		}

		public override bool IsPointInObject(Point p, MarkerMouseEventArgs markerArgs)
		{
			bool		success;

			success = IsPointInObject(p);
			if (success && null != grid)
			{
				Point		gridPoint = grid.ChartToGridCoords(p);
				PointF		symbolPoint = GetSymbolPoint();
				Point		chartSymbolPoint = new Point((int)symbolPoint.X,(int)symbolPoint.Y);
				Point		gridSymbolPoint = grid.ChartToGridCoords(chartSymbolPoint);

				markerArgs.DataPoint = DataPoint;
				markerArgs.SeriesDrawing = seriesDrawing;
				markerArgs.ChartSymbolPoint = chartSymbolPoint;
				markerArgs.GridPoint = gridPoint;
				markerArgs.GridSymbolPoint = gridSymbolPoint;
				markerArgs.AxisValues.YValue = m_markerValue;
				markerArgs.ToolTipText = GetMarkerToolTip(DataPoint);
			}

			return success;
		}

		private void CreatePiePath(GraphicsPath piePath)
		{
			piePath.Reset();

			piePath.StartFigure();
			piePath.AddPie(m_pieRect.X,m_pieRect.Y,m_pieRect.Width,m_pieRect.Height,m_startAngle,m_angleSpan);
			piePath.CloseFigure();
		}


		/// <summary>
		/// Maps a circle angle in degrees onto the flattened ellipse. The cosine is scaled by the
		/// width and the sine by the height, then Atan2 gives the result in the range 0 to 360.
		/// With 45° on a 200 × 100 rectangle: x ≈ 141.4, y ≈ 70.7, result ≈ 26.6°.
		/// </summary>
		protected float TransformAngle(float angle)
		{

			float		deg;
			float		angleRad;

			deg = angle;
			angleRad = deg * (float)Math.PI/(float)180;

			float		xr = m_pieRect.Width;
			float		yr = m_pieRect.Height;

			// Convert coordinates in rectangular system to polar system
			float		ptXopt = xr * (float)Math.Cos(angleRad);
			float		ptYopt = yr * (float)Math.Sin(angleRad);

			float		angleOpt = (float)(Math.Atan2(ptYopt,ptXopt)*180/(float)Math.PI);

			if (angleOpt < 0)
				return angleOpt+360;

			return angleOpt;
		}

		/// <summary>
		/// One piece of the curved outer wall, given by its start and end angles and the rim points
		/// at those angles.
		/// </summary>
		private struct PiePeripherySurfaceBounds
		{
			private		float		m_startAngle;
			private		float		m_endAngle;
			private		PointF		m_startPoint;
			private		PointF		m_endPoint;

			public PiePeripherySurfaceBounds(float startAngle, float endAngle, PointF startPoint, PointF endPoint)
			{
				m_startAngle	= startAngle;
				m_endAngle		= endAngle;
				m_startPoint	= startPoint;
				m_endPoint		= endPoint;
			}

			public float StartAngle
			{
				get { return m_startAngle; }
			}

			public float EndAngle
			{
				get { return m_endAngle; }
			}

			public PointF StartPoint
			{
				get { return m_startPoint; }
			}

			public PointF EndPoint
			{
				get { return m_endPoint; }
			}
		}

		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			try
			{
				if (false == (null != seriesDrawing
					&& seriesDrawing.IsDataPointVisible(DataPoint)) ) return;

				using (GraphicsPath path = new GraphicsPath())
				{
					CreatePiePath(path);

					path.Flatten();

					WriteImageMapPoly(grid, output, path.PathPoints, 
						GetUrl(DataPoint),
						GetMarkerToolTip(DataPoint),
						GetExtraString(DataPoint));
				}
			}
			catch (Exception)
			{
			}

		}

		/// <summary>
		/// Splits the outer wall at 180°, the left edge (m_pieRect.X, center Y), and at 360°, the
		/// right edge (m_pieRect.Right, center Y). Angles 0 to 180 are the front half and 180 to
		/// 360 the back. Each branch adds pieces only when the requested periphery includes their
		/// half. If an exception is thrown, the pieces already collected are returned.
		/// </summary>
		private PiePeripherySurfaceBounds[] GetVisiblePeripherySurfaceBounds( AngleToDraw periphery)
		{
			ArrayList surfaces = new ArrayList();
			try
			{
				float endAngle = m_startAngle + m_angleSpan;
				if (StartAngle < 180)
				{
					if (periphery==AngleToDraw.AllBetween0and360 || periphery==AngleToDraw.Between0and180 )
					{
						
						float leftAngle = m_startAngle;
						PointF leftPointFront = new PointF(m_pointStart.X,m_pointStart.Y);

						float rightAngle = endAngle;
						PointF rightPointFront = new PointF(m_pointEnd.X, m_pointEnd.Y);
					

						// Worked case: start 120 and span 100 end at 220. The front piece runs
						// 120–180 and ends at the left edge, and the next branch adds the back
						// piece 180–220.
						if (m_startAngle+m_angleSpan>180)
						{
							rightAngle = 180;
							rightPointFront.X = m_pieRect.X;
							rightPointFront.Y = m_pieCenter.Y;

						}

						surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,rightAngle, leftPointFront,rightPointFront));

					}
				}

				if (StartAngle < 180)
				{
					if (EndAngle > 180 || Math.Round(StartAngle + AngleSpan,0) == Math.Round(360.0,0))
					{
						if (	periphery==AngleToDraw.AllBetween0and360 ||
							periphery==AngleToDraw.Between180and360 )
						{
					
							float leftAngle = 180;
							PointF leftPointBack = new PointF(m_pieRect.X,m_pieCenter.Y);

							float rightAngle = endAngle;
							PointF rightPointBack = new PointF(m_pointEnd.X, m_pointEnd.Y);

							// The back piece stops at 360, the right edge, and the front branch
							// further down picks up the rest.
							if (rightAngle > 360)
							{
								rightAngle = 360;
								rightPointBack.X = m_pieRect.Right;
								rightPointBack.Y = m_pieCenter.Y;
							}

							surfaces.Add(new PiePeripherySurfaceBounds(leftAngle, rightAngle, leftPointBack,rightPointBack));


						}

					}
				}

				if (StartAngle >=180 && StartAngle <=360)
				{
					if (periphery==AngleToDraw.AllBetween0and360 || periphery==AngleToDraw.Between180and360 )
					{
						float leftAngle = m_startAngle;
						PointF leftPointBack = new PointF(m_pointStart.X,m_pointStart.Y);

						float rightAngle = endAngle;
						PointF rightPointBack = new PointF(m_pointEnd.X, m_pointEnd.Y);

						// Past 360 the wall is cut again at 360 and at 540, the right and left
						// edges once more. Worked case: start 300 and span 270 end at 570, which
						// gives the pieces 300–360, 360–540 and 540–570.
						if (m_startAngle + m_angleSpan >= 360)
						{
							float		angle2 = 360 ;
							PointF	point2 = new PointF(m_pieRect.X + m_pieRect.Width, m_pieCenter.Y);

							if (Math.Round(m_startAngle+m_angleSpan,0) == Math.Round(0.0,0))
							{
								surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,angle2, leftPointBack,point2));
							}
							else
							{
								float angle3 = 540;
								PointF point3 = new PointF(m_pieRect.X, m_pieCenter.Y);
								if (Math.Round(m_startAngle+m_angleSpan,0) == Math.Round(540.0,0))
								{
									surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,angle2, leftPointBack,point2));
									surfaces.Add(new PiePeripherySurfaceBounds(angle2,angle3, point2, point3));
								}
								else if (Math.Round(m_startAngle+m_angleSpan,0) > Math.Round(540.0,0))
								{
									surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,angle2, leftPointBack,point2));
									surfaces.Add(new PiePeripherySurfaceBounds(angle2,angle3, point2, point3));
									surfaces.Add(new PiePeripherySurfaceBounds(angle3,rightAngle, point3, rightPointBack));
								}
								else
								{
									surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,angle2, leftPointBack,point2));
									surfaces.Add(new PiePeripherySurfaceBounds(angle2,rightAngle, point2, rightPointBack));
								}

							}
						}
						else
						{
							surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,rightAngle, leftPointBack,rightPointBack));
						}
					}
				}

				// A slice that starts in the back half and wraps past 0 gets a front piece from
				// the right edge (0°) to EndAngle.
				if (StartAngle >=180 && EndAngle < 180)
				{
					if (periphery==AngleToDraw.AllBetween0and360 || periphery==AngleToDraw.Between0and180 )
					{
						float leftAngle = 0;
						PointF leftPointFront2 = new PointF(m_pieRect.Right, m_pieCenter.Y);

						float rightAngle = EndAngle;
						PointF rightPointFront2 = new PointF(m_pointEnd.X, m_pointEnd.Y);

						surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,rightAngle, leftPointFront2,rightPointFront2));
					}
				}

				// A slice that ends past 360 gets a front piece that starts at the right edge. Its
				// start angle is 360, or 720 when the end passes 720.
				if (StartAngle<=360 && endAngle > 360)
				{
					if (periphery==AngleToDraw.AllBetween0and360 || periphery==AngleToDraw.Between0and180 )
					{
						float leftAngle = 360;
						if (endAngle > 720) leftAngle = 720;
						PointF leftPointFront2 = new PointF(m_pieRect.Right, m_pieCenter.Y);

						float rightAngle = endAngle;
						PointF rightPointFront2 = new PointF(m_pointEnd.X, m_pointEnd.Y);
					
						surfaces.Add(new PiePeripherySurfaceBounds(leftAngle,rightAngle, leftPointFront2,rightPointFront2));
					}
				}
			}
			catch (Exception)
			{
			}

			return (PiePeripherySurfaceBounds[])surfaces.ToArray(typeof(PiePeripherySurfaceBounds));
		}

		protected void DrawCylinderSurfaceSection(Graphics graphics, float startAngle, float endAngle, PointF pointStart, PointF pointEnd)
		{
			try
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					CreatePathForCylinderSurfaceSection(path, startAngle, endAngle, pointStart, pointEnd);

					m_shadedFill.FillPath(graphics, path);

					if (seriesDrawing.MarkerOutlineEnabled)
					{
						seriesDrawing.MarkerOutline.PaintPath(graphics, path);
					}
				}

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds a closed band: the top arc from start to end, a line down the pie thickness, the
		/// lower arc back in reverse, then a line up to the start.
		/// </summary>
		private void CreatePathForCylinderSurfaceSection(GraphicsPath path, float startAngle, float endAngle, PointF pointStart, PointF pointEnd)
		{
			try
			{
				if (path != null)
				{
					path.Reset();
					path.AddArc(m_pieRect, startAngle, endAngle-startAngle);
					path.AddLine(pointEnd.X, pointEnd.Y, pointEnd.X, pointEnd.Y + m_pieThickness);
					path.AddArc(m_pieRect.X, m_pieRect.Y+m_pieThickness, m_pieRect.Width, m_pieRect.Height, endAngle, startAngle-endAngle);
					path.AddLine(pointStart.X, pointStart.Y+m_pieThickness, pointStart.X, pointStart.Y);
				}
			}
			catch (Exception)
			{
			}

		}
	}
}

/*
 * Draws one flat pie or doughnut slice, hit-tests it and writes it to an HTML image map. The
 * constructor fixes the fill, the ring thickness, the exploded bounding rectangle and the point
 * where a peripheral label goes. Painting cuts the doughnut hole out of the clip region, fills the
 * wedge, then outlines the wedge and the hole's edge inside it. Hit tests and the image map both
 * use the same wedge built on m_pieRect.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Runtime.CompilerServices;
using SolvoTro.GSNet.Charting;
using System.Collections;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DPie : MarkerPieBase
	{
		private					float		markerValue;
		private					float		doughnutThickness;
		private					Background	sliceFill;
		
		/// <summary>
		/// A flat slice. Its fill is the data point's fill when one is set, otherwise the colour
		/// its legend icon shows (MarkerIconPie); a doughnut thickness under 100% leaves a hole.
		/// </summary>
		public Marker2DPie(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF center, float radius,
			float startAngle, float angleSpan, ArrayList markerLabelData, float value, float slicePercent,
			float maxExplodeDistance, TextPainter labelPainter)
			: base(grid, wrapper, dataPointIndex, center, radius, startAngle, angleSpan, markerLabelData,
				slicePercent, maxExplodeDistance, labelPainter)
		{
			markerValue = value;
			// DoughnutThickness is a percentage of the radius: radius 50 and 40 give a 20-pixel
			// ring, which leaves a hole 30 pixels in radius.
			doughnutThickness = radius * wrapper.DoughnutThickness / 100f;
			if (wrapper.GetDataPointMarkerFillSpecified(dataPointIndex))
				sliceFill = wrapper.GetDataPointMarkerFill(dataPointIndex);
			else if (wrapper.seriesDefaults != null)
				sliceFill = new Background(0, wrapper.seriesDefaults.propMarkerColorList.GetColor(dataPointIndex));
			else
				sliceFill = new Background(0, DefaultColors.GetNextColor(dataPointIndex - 1));
			// This replaces m_pieRect with the rectangle shifted by the explode distance, so
			// painting and hit tests use the moved slice.
			ExplodeRect(ref m_pieRect, m_explodeDistance);
			// This runs after the explode distance is known, because the label point is placed
			// beyond it.
			GeneratePeripheralLabelPoint();
		}

		protected void GeneratePeripheralLabelPoint()
		{
			// The label point sits on the rim of the exploded slice. From the unshifted center it
			// lies radius plus explode along the center angle: radius 50 and explode 10 give 60
			// pixels.
			float		pieDistance;

			pieDistance = m_pieRadius;
			if (m_explodeDistance > 0) pieDistance += m_explodeDistance;
			propPeripheralLabelPoint = TransformPoint(m_centerAngle, pieDistance);
		}
		
		/// <summary>
		/// m_centerAngle goes into Math.Cos and Math.Sin, so it is read in radians. Only the
		/// rectangle's position moves; its size stays 2 × radius.
		/// </summary>
		protected override void ExplodeRect(ref RectangleF rect, float explode)
		{
			float	distanceX;
			float	distanceY;

			if (explode > 0)
			{
				distanceX = (float)System.Math.Cos(m_centerAngle)*explode;
				distanceY = (float)System.Math.Sin(m_centerAngle)*explode;
			}
			else
			{
				distanceX = 0;
				distanceY = 0;
			}
				

			// Each value is cut to an int. Center (100,100), radius 50, explode 10 and angle 0
			// give X 60, Y 50, width and height 100.
			rect.X = (float)(int)(m_pieCenter.X - m_pieRadius + distanceX);
			rect.Y = (float)(int)(m_pieCenter.Y - m_pieRadius + distanceY);
			rect.Width = (float)(int)(m_pieRadius*2);
			rect.Height = (float)(int)(m_pieRadius*2);

		}

		/// <summary>
		/// The chart origin stands as the symbol point, so mouse arguments built from it carry
		/// (0,0) as the chart symbol point.
		/// </summary>
		public override PointF GetSymbolPoint()
		{
			return new Point(0,0);
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{

				Graphics		g = e.Graphics;

				if (!seriesDrawing.IsDataPointVisible(DataPoint)) return;

				// Diameter of the doughnut hole: radius 50 and ring 20 give a 60-pixel hole,
				// centred on m_pieCenter.
				float		shrinkSize = 2 * ( m_pieRadius - doughnutThickness );
				Rectangle	rectClippingPath = new Rectangle( (int)(m_pieCenter.X - shrinkSize/2f), (int)(m_pieCenter.Y - shrinkSize/2f), (int)shrinkSize, (int)shrinkSize );

				float distanceX;
				float distanceY;

				// The hole is moved by the same offset as the slice, so it stays centred in the
				// exploded wedge.
				if (m_explodeDistance > 0)
				{
					distanceX = (float)System.Math.Cos(m_centerAngle)* m_explodeDistance;
					distanceY = (float)System.Math.Sin(m_centerAngle)*m_explodeDistance;
				}
				else
				{
					distanceX = 0;
					distanceY = 0;
				}

                using (GraphicsPath		clipPath = new GraphicsPath())
                {
                    // Graphics.Clip returns its own Region, which this using disposes; it is used
                    // to put the caller's clip back.
                    using (Region   origRegion = g.Clip)
                    {
                        Region clipRegion = null;
                        
                        // With a ring as thick as the radius there is no hole. The empty region
                        // then leaves the clip unchanged.
                        if (doughnutThickness < m_pieRadius)
                        {
                            clipPath.AddEllipse(rectClippingPath.X+distanceX,rectClippingPath.Y+distanceY,rectClippingPath.Width,rectClippingPath.Height);
                            clipRegion = new Region(clipPath);
                            clipPath.Reset();
                        }
                        else
                        {
                            clipRegion = new Region();
                            clipRegion.MakeEmpty();
                        }

                        if (clipRegion != null && !clipRegion.IsEmpty(g))
                            g.SetClip(clipRegion, CombineMode.Exclude);

                        sliceFill.FillPie(e,m_pieRect,m_startAngle,m_angleSpan);

                        if (seriesDrawing.MarkerOutlineEnabled)
                        {
                            // This runs while the hole is still excluded, so the wedge outline
                            // stops at the hole's edge.
                            seriesDrawing.MarkerOutline.PaintPie(e,m_pieRect,m_startAngle,m_angleSpan);

                            // Draw the doughnut sides
                            if (doughnutThickness < m_pieRadius)
                            {

                                // Clipping to this wedge means that stroking the whole hole
                                // ellipse draws only the inner arc that borders this slice.
                                clipPath.AddPie(m_pieRect.X,m_pieRect.Y,m_pieRect.Width,m_pieRect.Height,m_startAngle,m_angleSpan);

                                using (Region pieRegion = new Region(clipPath))
                                {
                                    g.SetClip(pieRegion, CombineMode.Replace);
                                    using (GraphicsPath path2 = new GraphicsPath())
                                    {
                                        path2.AddEllipse(rectClippingPath.X+distanceX,rectClippingPath.Y+distanceY,rectClippingPath.Width,rectClippingPath.Height);
                                        seriesDrawing.MarkerOutline.PaintPath(e,path2);
                                    }
                                    clipPath.Reset();
                                }

                                // The caller's clip is put back at once, because the hole
                                // exclusion was replaced above.
                                g.SetClip(origRegion, CombineMode.Replace);
                            }
                        }

                        // Restore the original clipping region
                        if (!clipRegion.IsEmpty(g))
                            g.SetClip(origRegion, CombineMode.Replace);

                        if (clipRegion != null)
                            clipRegion.Dispose();
                    }
                }
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The test uses the whole wedge of the exploded rectangle, hole included.
		/// </summary>
		public override bool IsPointInObject(Point p)
		{
			bool	result = false;

			if (!seriesDrawing.IsDataPointVisible(DataPoint)) return result;

			using (GraphicsPath path = new GraphicsPath())
			{
				path.StartFigure();
				path.AddPie(m_pieRect.X,m_pieRect.Y,m_pieRect.Width,m_pieRect.Height,m_startAngle,m_angleSpan);
				path.CloseFigure();

				result = path.IsVisible(p);
			}

			return result;
		}

		/// <summary>
		/// The event arguments are filled only on a hit, and only when a grid exists to convert
		/// chart coordinates into grid coordinates.
		/// </summary>
		public override bool IsPointInObject(Point p, MarkerMouseEventArgs markerArgs)
		{
			bool			result;

			result = IsPointInObject(p);
			if (result && null != grid)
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
				markerArgs.AxisValues.YValue = markerValue;
				markerArgs.ToolTipText = GetMarkerToolTip(DataPoint);
			}

			return result;
		}

	   /// <summary>
	   /// Polar to screen coordinates around m_pieCenter, with the angle in radians. Angle 0 and
	   /// radius 60 give (center X + 60, center Y). Because screen Y grows downward, larger angles
	   /// turn clockwise.
	   /// </summary>
	   public PointF TransformPoint(float angle, float radius)
	   {
		   PointF transformedPoint = new PointF(0,0);

		   try
		   {
			   float	xc = (float)System.Math.Cos(angle);
			   float	yc = (float)System.Math.Sin(angle);

			   transformedPoint.X =  m_pieCenter.X + xc*radius;
			   transformedPoint.Y =  m_pieCenter.Y + yc*radius;;
		   }
		   catch (Exception)
		   {
		   }

		   return transformedPoint;
	   }

		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			try
			{
				if (false == (null != seriesDrawing
					&& seriesDrawing.IsDataPointVisible(DataPoint)) ) return;

				using (GraphicsPath path = new GraphicsPath())
				{
					path.StartFigure();
					path.AddPie(m_pieRect.X,m_pieRect.Y,m_pieRect.Width,m_pieRect.Height,m_startAngle,m_angleSpan);
					path.CloseFigure();

					// Flatten turns the wedge's arc into straight segments, so PathPoints can be
					// written as polygon vertices.
					path.Flatten();

					WriteImageMapPoly(grid, output,path.PathPoints,
						GetUrl(DataPoint),
						GetMarkerToolTip(DataPoint),
						GetExtraString(DataPoint));
				}
			}
			catch (Exception)
			{
			}

		}

	}
}

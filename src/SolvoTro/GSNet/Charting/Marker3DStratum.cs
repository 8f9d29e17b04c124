/*
 * Renders one stratum of a stacked 3D marker. It fills each face polygon with the data point's
 * marker fill, outlines it, builds a stacked-bar label, and writes an image map polygon. Every
 * face except Front is shaded, and derived strata change that rule by overriding IsSurfaceShaded.
 * Labels are painted at once, or queued on the hugging file's label list when
 * drawMarkerLabelsAfterAllMarkers is set.
 */
using System;
using System.Drawing;

using SolvoTro.GSNet.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;
namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for Marker3DStratum.
	/// </summary>
	public class Marker3DStratum: Marker3DFigHugged, IRect3DRender
	{
		public Marker3DStratum( SeriesDrawing seriesDrawing, int dataPoint, Marker3DSingleFile cageHug)
			: base( seriesDrawing, dataPoint, cageHug)
			{
			}


		public virtual void RenderSurfaceFill( Graphics g, PointF[] points, Surface surface, Side side)
			{
			try
				{
				Background markerFill = this.SeriesDrawing.GetDataPointMarkerFill( this.DataPoint);

				#region -- 05-05-05 changes for smoothing stacked bar charts
				// The current mode is saved so it can be restored after the fill; antialiasing is
				// switched on only for simple fills.
				System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = g.SmoothingMode;
				if (markerFill.BackgroundType == BackgroundType.Simple)
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				#endregion

				markerFill.FillPolygon( g, points, IsSurfaceShaded( surface, side));

				#region -- 05-05-05 changes for smoothing stacked bar charts
				g.SmoothingMode = oldSmoothingMode;
				#endregion
				}
			catch (Exception){}
			}


		public virtual void RenderSurfaceLines( Graphics g, PointF[] points, Surface surface, Side side)
			{
			try
				{
				if (SeriesDrawing.MarkerOutlineEnabled)
					{
					SeriesDrawing.MarkerOutline.PaintPolygon( g, points);
					}
				else 
					{
					// If no outline required for the marker, draw a single line 
					//   for the exterior surface when the color component is simple
					Background markerFill = this.SeriesDrawing.GetDataPointMarkerFill( this.DataPoint);
					// Without an outline, simple fills get a 1-wide edge line in the face's own
					// colour, shaded by the same rule as the fill.
					if (markerFill.BackgroundType == BackgroundType.Simple)
						{
						Color surfaceColor = this.SeriesDrawing.GetDataPointColor( this.DataPoint, IsSurfaceShaded( surface, side));
						Line surfaceLine = new Line( surfaceColor, 1);
						surfaceLine.PaintPolygon( g, points);
						}
					} 
				}
			catch (Exception){}
			}

		
		public virtual void RenderMarkerLabel( Graphics g, PointF[] points, Surface surface, Side side)
			{
				if (SeriesDrawing != null)
				{
					Marker3DMarkerLabelBarStacked markerLabel = new Marker3DMarkerLabelBarStacked( g, points, surface, SeriesDrawing, DataPoint);

					if (markerLabel.SurfaceHasLabel())
					{
						if (!this.drawMarkerLabelsAfterAllMarkers)
						{
							markerLabel.PaintMarkerLabel( g);
						}
						else
						{
							// Queued labels are drawn later from the hugging file's list, so they
							// end up above markers drawn after this one.
							this.cageHugged.propMarkerLabel3DList.Add( markerLabel);
						}
					}
				}
			}
		
		
		protected virtual bool IsSurfaceShaded( Surface surface, Side side)
			{
			// Front faces keep the plain colour; every other surface, on either side, is shaded.
			return (surface != Surface.Front);
			}


		public virtual void WriteImageMap( object appContext, PointF[] points)
			{
			// appContext must be an ImageMapContext; any other type makes the cast throw.
			ImageMapContext imageMapContext = (ImageMapContext) appContext;
			
			imageMapContext.VisualGridObj3D.WriteImageMapPoly( imageMapContext.Grid, imageMapContext.Output, points,
				GetUrl(),
				GetMarkerToolTip( imageMapContext),
				GetExtraString());			
			}
		}
}

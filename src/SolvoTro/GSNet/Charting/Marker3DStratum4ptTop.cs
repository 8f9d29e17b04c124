/*
 * Stratum used for 3D surface charts. The top face is filled only when FilledPanels is on, either
 * with a colour interpolated between MinColor and MaxColor by scorePercent (when ScaledColor is
 * set) or with the data point's own fill. Every other face uses SideWallsFill. Non-top faces are
 * always outlined, and the top only when BoundaryLines is set. No face is shaded, and labels go
 * through Marker3DMarkerLabelSurface and are painted immediately, because the constructor clears
 * drawMarkerLabelsAfterAllMarkers.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

using SolvoTro.GSNet.Charting; // for Background class
using SolvoTro.GSNet.Engine3D; // for Rect3D class
using SolvoTro.GSNet;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{

	#region Class Marker3DStratum4ptTop
	/// <summary>
	/// Summary description for Marker3DStratum4ptTop.
	/// </summary>
	public class Marker3DStratum4ptTop : Marker3DStratum
	{
		#region surface specific member variables

		/// <summary>
		/// Second series handed to the surface label for the front-corner labels.
		/// </summary>
		internal	SeriesDrawing	seriesDrawingB;

		internal	bool				isLastSeries;

		internal SurfaceChart  surfaceChartProps = null;

		/// <summary>
		/// Position between MinColor and MaxColor used for the top fill when ScaledColor is on.
		/// </summary>
		internal float scorePercent = 0.0F;


		/// <summary>
		/// Shared fill whose colour and transparency are overwritten on each scaled top-face
		/// render.
		/// </summary>
		internal Background  bkgndScaled = new Background();
		/// <summary>
		/// Passed on as the last-stratum flag to the surface label, which then adds right-hand
		/// corner labels.
		/// </summary>
		internal bool lastStratumDrawn = false;

		#endregion

		public Marker3DStratum4ptTop( SeriesDrawing seriesDrawing, 
			SeriesDrawing seriesDrawingB, int dataPoint, SurfaceChart surfaceChartProps, float scorePercent,
			Marker3DSingleFile cageHug, bool lastStratum, bool lastSeries)
			: base( seriesDrawing, dataPoint, cageHug)
		{
			this.surfaceChartProps = surfaceChartProps;
			this.scorePercent = scorePercent;
			this.bkgndScaled.BackgroundType = BackgroundType.Simple;

			this.lastStratumDrawn = lastStratum;
			this.seriesDrawingB   = seriesDrawingB;
			this.isLastSeries     = lastSeries;

			// With this cleared, RenderMarkerLabel paints immediately and the branch that queues
			// on cageHugged is not taken unless the field is changed later.
			this.drawMarkerLabelsAfterAllMarkers = false;
		}


		protected override bool IsSurfaceShaded( Surface surface, Side side)
			{
			return false; // no color difference for any component
			}


		public override void RenderSurfaceFill( Graphics g, PointF[] points, Surface surface, Side side)
			{
			try
				{
				if (surface == Surface.Top)
					{
					if (surfaceChartProps.FilledPanels) 
						{
						Background markerFill = this.SeriesDrawing.GetDataPointMarkerFill( this.DataPoint);
						if (surfaceChartProps.ScaledColor)
						{
							bkgndScaled.Color = DefaultColors.GetIncrementalColor(surfaceChartProps.MinColor, 
								surfaceChartProps.MaxColor, scorePercent);
							// Transparency is copied from the point's own fill, so the scaled
							// colour keeps the series transparency.
							bkgndScaled.Transparency = markerFill.Transparency;

							bkgndScaled.FillPolygon( g, points, IsSurfaceShaded( surface, side));
						}
						else
						{
							markerFill.FillPolygon( g, points, IsSurfaceShaded( surface, side));
						}
						}
					}
				else
					{
						// Side walls all use one fill, unshaded, whatever the data point.
						this.surfaceChartProps.SideWallsFill.FillPolygon( g, points, false);
					}
				}
			catch (Exception){}
			}


		public override void RenderSurfaceLines( Graphics g, PointF[] points, Surface surface, Side side)
			{
			try
				{
				// Top faces are outlined only when BoundaryLines is on; side walls are always
				// outlined.
				if ((surfaceChartProps.BoundaryLines) ||
					(surface != Surface.Top))
					{
					SeriesDrawing.MarkerOutline.PaintPolygon( g, points);
					}
				}
			catch (Exception){}
			}		

			public override void RenderMarkerLabel( Graphics g, PointF[] points, Surface surface, Side side)
			{
				if (SeriesDrawing != null)
				{
					// points must hold the panel corners in the order the surface label reads them
					// by index.
					Marker3DMarkerLabelSurface markerLabel = 
						new Marker3DMarkerLabelSurface( g, points, surface, SeriesDrawing, DataPoint, seriesDrawingB, this.lastStratumDrawn, this.isLastSeries);

					if (markerLabel.SurfaceHasLabel())
					{
						if (!this.drawMarkerLabelsAfterAllMarkers)
						{
							markerLabel.PaintMarkerLabel( g);
						}
						else
						{
							this.cageHugged.propMarkerLabel3DList.Add( markerLabel);
						}
					}
				}
			}

		}

	#endregion


}

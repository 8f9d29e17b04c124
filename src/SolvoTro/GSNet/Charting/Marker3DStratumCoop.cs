/*
 * Stratum variant for cooperative stacks whose fill and label methods take a shared bounding
 * rectangle by reference. The standard RenderSurfaceFill override is empty, so filling happens
 * only through the overload that passes rectBounding on to the marker fill. That overload always
 * turns on antialiasing and then restores the previous smoothing mode. Labels use
 * Marker3DMarkerLabelArea and are painted immediately, since the constructor clears
 * drawMarkerLabelsAfterAllMarkers.
 */
using System;
using System.Drawing;

using SolvoTro.GSNet.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{
	#region Class Marker3DStratumCoop

	/// <summary>
	/// Summary description for Marker3DStratumCoop.
	/// </summary>
	public class Marker3DStratumCoop: Marker3DStratum, IRect3DRenderCoop
	{
		/// <summary>
		/// Passed to the area label as its last-stratum flag.
		/// </summary>
		private bool lastStratumDrawn = false;

		public Marker3DStratumCoop( SeriesDrawing seriesDrawing, int dataPoint, Marker3DSingleFile cageHug, bool lastStratum)
			: base( seriesDrawing, dataPoint, cageHug)
		{
			this.lastStratumDrawn = lastStratum;

			this.drawMarkerLabelsAfterAllMarkers = false;
		}




		/// <summary>
		/// Does nothing, so callers using the plain signature draw no fill for this stratum.
		/// </summary>
		public override void RenderSurfaceFill( Graphics g, PointF[] points, Surface surface, Side side)
		{ 
		}

		public virtual void RenderSurfaceFill( Graphics g, ref RectangleF rectBounding, PointF[] points, Surface surface, Side side)
			{
			try
				{
					Background markerFill = this.SeriesDrawing.GetDataPointMarkerFill( this.DataPoint);

					#region -- 05-05-05 changes for smoothing stacked bar charts
					System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = g.SmoothingMode;
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					#endregion

					// rectBounding is passed by reference, so FillPolygon can read and update the
					// caller's rectangle.
					markerFill.FillPolygon( g, points, IsSurfaceShaded( surface, side), ref rectBounding);

					#region -- 05-05-05 changes for smoothing stacked bar charts
					g.SmoothingMode = oldSmoothingMode;
					#endregion
				}
			catch (Exception){}
			}

		/// <summary>
		/// rectBounding is not used here; the label is placed from points alone.
		/// </summary>
		public virtual void RenderMarkerLabel( Graphics g, ref RectangleF rectBounding, PointF[] points, Surface surface, Side side)
			{
				if (SeriesDrawing != null)
				{
					Marker3DMarkerLabelArea markerLabel = new Marker3DMarkerLabelArea( g, points, surface, SeriesDrawing, DataPoint, this.lastStratumDrawn);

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

/*
 * Stratum for 3D tape markers. It inherits fill, outline and image map output from
 * Marker3DStratum, but shades every face except the exterior of the top. Labels are built with
 * Marker3DMarkerLabelLine and painted at once, because the constructor clears
 * drawMarkerLabelsAfterAllMarkers.
 */
using System.Drawing;
using System.Drawing.Text;

using SolvoTro.GSNet.Charting; // for Background class
using SolvoTro.GSNet.Engine3D; // for Rect3D class
using SolvoTro.GSNet;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{
	#region Class Marker3DStratumTape
	/// <summary>
	/// Summary description for Marker3DStratumTape.
	/// </summary>
	public class Marker3DStratumTape: Marker3DStratum
	{
		/// <summary>
		/// Passed to the line label as its last-stratum flag.
		/// </summary>
		private bool lastStratumDrawn = false;
		public Marker3DStratumTape( SeriesDrawing seriesDrawing, int dataPoint, Marker3DSingleFile cageHug, bool lastStratum)
			: base( seriesDrawing, dataPoint, cageHug)
		{
			this.lastStratumDrawn = lastStratum;

			this.drawMarkerLabelsAfterAllMarkers = false;
		}

		protected override bool IsSurfaceShaded( Surface surface, Side side)
		{
			// Example: Top with Exterior returns false (plain colour); Top with Interior, or any
			// other surface, returns true.
			return !((surface == Surface.Top) && (side == Side.Exterior));
		}

		public override void RenderMarkerLabel( Graphics g, PointF[] points, Surface surface, Side side)
			{
				if (SeriesDrawing != null)
				{
					Marker3DMarkerLabelLine markerLabel = new Marker3DMarkerLabelLine( g, points, surface, SeriesDrawing, DataPoint, this.lastStratumDrawn);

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

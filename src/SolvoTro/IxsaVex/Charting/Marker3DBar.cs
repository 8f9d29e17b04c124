/*
 * Turns a Rect3D box into a bar marker for one data point. Geometry, surface-inclusion, flip and
 * transform calls go straight to the box, while the render methods paint the faces they receive
 * with the series' fill, outline and label settings. Derived markers use the protected constructor
 * and install their own Rect3D subclass in rect3D, and every forwarding member needs that field
 * set first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;

using SolvoTro.IxsaVex.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker3DBar : Marker3DFigHugged, IRect3DRender, IRect3DWrapper
	{
		/// <summary>
		/// Null after the protected constructor until a derived constructor assigns it.
		/// </summary>
		internal Rect3D rect3D = null;

		public Marker3DBar( Pt3D originPoint, float width, float height, float depth, SeriesDrawing seriesDrawing, int dataPoint, Marker3DSingleFile cageHug ) : base( seriesDrawing, dataPoint, cageHug )
		{
			rect3D = new Rect3D( this, originPoint, width, height, depth );
		}
		protected Marker3DBar()
		{
			rect3D = null;
		}
		/// <summary>
		/// Marker3DSingleFile.Add overloads use this to hand a marker's box to a container.
		/// </summary>
		public static explicit operator Rect3D( Marker3DBar marker3DBar )
		{
			return marker3DBar.rect3D;
		}
		public Pt3D OriginPoint
		{
			get
			{
				return rect3D.GetOrigin();
			}
		}
		public float Width
		{
			get
			{
				return rect3D.GetWidth();
			}
		}
		public float Height
		{
			get
			{
				return rect3D.GetHeight();
			}
		}
		public float Depth
		{
			get
			{
				return rect3D.GetDepth();
			}
		}
		public void IncludeSurface( Surface surface, bool bInclude )
		{
			rect3D.IncludeSurface( surface, bInclude );
		}
		public void IncludeSurface( Surface surface, Side side, bool bInclude )
		{
			rect3D.IncludeSurface( surface, side, bInclude );
		}
		public void IncludeSurfaces( Side side, bool bInclude )
		{
			rect3D.IncludeSurfaces( side, bInclude );
		}
		public void EnableInteriors( bool bEnable )
		{
			rect3D.EnableInteriors( bEnable );
		}
		public virtual void RenderSurfaceFill( Graphics g, PointF[] points, Surface surface, Side side )
		{
			// Any exception from reading or painting the fill is caught and discarded, so this
			// method never throws.
			try
			{
				Background backgr = this.SeriesDrawing.GetDataPointMarkerFill( this.DataPoint );
				SmoothingMode oldSm = g.SmoothingMode;

				if ( BackgroundType.Simple == backgr.BackgroundType )
					g.SmoothingMode = SmoothingMode.None;

				// Front faces get bExterior false and every other face gets true. Simple fills are
				// painted without anti-aliasing, and the old smoothing mode is restored
				// afterwards.
				bool bExterior = Surface.Front == surface ? false : true;
				backgr.FillPolygon( g, points, bExterior );

				g.SmoothingMode = oldSm;
			}
			catch( Exception exc ) 
			{
			}
		}
		public virtual void RenderSurfaceLines( Graphics g, PointF[] points, Surface surface, Side side )
		{
			try
			{
				// Hidden data points get no outline. An enabled series outline is used first.
				// Otherwise only Simple fills get a 1-pixel edge in the data point's colour,
				// picked by the same front/other rule as the fill, and other fill types get no
				// edge.
				if ( this.SeriesDrawing.IsDataPointVisible( this.DataPoint ) )
				{
					if( this.SeriesDrawing.MarkerOutlineEnabled )
					{
						this.SeriesDrawing.MarkerOutline.PaintPolygon( g, points );
					}
					else
					{
						Background backgr = this.SeriesDrawing.GetDataPointMarkerFill( this.DataPoint );
						if ( BackgroundType.Simple == backgr.BackgroundType )
						{
							bool bExterior = Surface.Front == surface ? false : true;
							Color clr = this.SeriesDrawing.GetDataPointColor( this.DataPoint, bExterior );

							Line line = new Line( clr, 1.0f );
							line.PaintPolygon( g, points );
						}
					}
				}
			}
			catch( Exception exc ) 
			{
			}
		}
		public virtual void RenderMarkerLabel( Graphics g, PointF[] points, Surface surface, Side side )
		{
			try
			{
				if( this.SeriesDrawing != null )
				{
					Marker3DMarkerLabel markerLabel3D = new Marker3DMarkerLabel( g, points, surface, this.SeriesDrawing, this.DataPoint );
					if( markerLabel3D.SurfaceHasLabel() )
					{
						// With the inherited flag set, the label is queued on the enclosing
						// single-file marker's list to be painted later instead of now.
						if( !drawMarkerLabelsAfterAllMarkers )
							markerLabel3D.PaintMarkerLabel( g );
						else
							cageHugged.propMarkerLabel3DList.Add( markerLabel3D );
					}
				}
			}
			catch( Exception exc ) 
			{
			}
		}
		public virtual void FlipXY()
		{
			rect3D.FlipXY();
		}
		public virtual void FlipXYWithXDown( float xExtentAdj )
		{
			rect3D.FlipXYWithXDown( xExtentAdj );
		}
		public void ResolveTransform( Transform3D transformer )
		{
			rect3D.ResolveTransform( transformer );
		}
		public virtual void WriteImageMap( object appContext, PointF[] points )
		{
			// appContext must be an ImageMapContext or the cast throws. The face points become one
			// image-map polygon with this marker's URL, tooltip and extra string.
			ImageMapContext ctx = (ImageMapContext) appContext;
			ctx.VisualGridObj3D.WriteImageMapPoly( ctx.Grid, ctx.Output, points, this.GetUrl(), this.GetMarkerToolTip( ctx ), this.GetExtraString() );
		}
	}
}

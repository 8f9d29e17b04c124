using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the surface display in the legend when a line marker with
	/// LineMarkerType = surface is used for a series.
	/// </summary>
	public class MarkerIconSurface : MarkerIconBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconSurface object.
		/// </summary>
		public MarkerIconSurface( LegendObject	newLegendObject ) : base( newLegendObject )
		{
		}

		#endregion

		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconSurface to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Get the bounding area of the complete legend icon
			System.Drawing.Size iconSize = legendObject.GetLegend().BoxSize;
			System.Drawing.Point iconLocation = legendObject.GetLegend().boxLocation;

			int left = iconLocation.X;
			int top = iconLocation.Y;
			int Width = iconSize.Width;
			int Height = iconSize.Height;

			RectangleF	rect = new RectangleF( new PointF((float)left,(float)top), new SizeF((float)Width,(float)Height));
			// The fill uses the float overload, while the outline below uses an integer rectangle
			// of the same size.
			legendObject.GetSeries().MarkerFill.FillRect( e, rect );

			if( legendObject.GetLegend().IconOutlineEnabled )
			{
				//
				// Draw a black outline around the legend box
				//
				Pen	blackPen = new Pen(System.Drawing.Color.Black, 1);
				e.Graphics.DrawRectangle(blackPen, new Rectangle(left, top, Width, Height));
				blackPen.Dispose();
			}

		}
		#endregion
	}
}

using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the high-low display in the legend when a column marker with
	/// MarkerSymbolType = high-low is used for a series.
	/// </summary>
	public class MarkerIconHighLow : MarkerIconBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconHighLow object.
		/// </summary>
		public MarkerIconHighLow( LegendObject	newLegendObject ) : base( newLegendObject )
		{
		}

		#endregion

		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconHighLow to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Get the bounding area of the complete legend icon
			System.Drawing.Size iconSize = legendObject.GetLegend().BoxSize;
			System.Drawing.Point iconLocation = legendObject.GetLegend().boxLocation;

			int x0 = iconLocation.X; // left
			int y0 = iconLocation.Y; // top
			int y1 = iconLocation.Y + iconSize.Height;
			int Width = iconSize.Width;
			int Height = iconSize.Height;
			
			int cx, cy;
			cx = x0 + Width/2;
			// cy is half the width of the end caps, a sixth of the icon width; a 30 pixel box
			// gives caps 10 pixels wide centred on cx.
			cy = Width/6;
			
			Line line = legendObject.GetSeries().MarkerLine;
			// The ends move inward by half the pen thickness plus one pixel so thick caps stay
			// inside the box; a thickness of 4 shifts each end by 3 pixels.
			y0 += (int)(line.Thickness / 2f + 1f );
			y1 -= (int)(line.Thickness / 2f + 1f );

			line.PaintLine(e, new Point(cx,y0), new Point(cx,y1));
			line.PaintLine(e, new Point(cx-cy,y0), new Point(cx+cy,y0));
			line.PaintLine(e, new Point(cx-cy,y1), new Point(cx+cy,y1));

			// The right tick sits a quarter of the height below the shifted top, and the left tick
			// sits at half the height, both a sixth of the width long.
			line.PaintLine(e, new Point(cx,y0+Height/4), new Point(cx+Width/6,y0+Height/4));
			line.PaintLine(e, new Point(cx,y0+Height/2), new Point(cx-Width/6,y0+Height/2));
		}

		#endregion
	}
}

using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the range display in the legend when a column marker with
	/// MarkerSymbolType = range is used for a series.
	/// </summary>
	public class MarkerIconRange : MarkerIconBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconRange object.
		/// </summary>
		public MarkerIconRange( LegendObject	newLegendObject ) : base( newLegendObject )
		{
		}

		#endregion

		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconRange to a specified surface.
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
			
			int cx;
			cx = x0 + Width/2;
			
			Line line = legendObject.GetSeries().MarkerLine;

			// The range icon is one vertical line through the horizontal centre, spanning the full
			// box height with no inset for pen thickness.
			line.PaintLine(e, new Point(cx,y0), 
							new Point(cx,y1));
		}
		#endregion
	}
}

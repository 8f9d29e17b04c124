using System;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the scatter display in the legend when a line marker with
	/// LineMarkerType = scatter is used for a series.
	/// </summary>
	public class MarkerIconScatter : MarkerIconBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconScatter object.
		/// </summary>
		public MarkerIconScatter( LegendObject	newLegendObject ) : base( newLegendObject )
		{
		}

		#endregion

		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconScatter to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Get the bounding area of the complete legend icon
			System.Drawing.Size iconSize = legendObject.GetLegend().BoxSize;
			System.Drawing.Point iconLocation = legendObject.GetLegend().boxLocation;

			int Width = iconSize.Width;
			int Height = iconSize.Height;

			Symbol	symbol = legendObject.GetSeries().Symbol;

			// The symbol gets the largest square that fits, centred in the box; a 30x12 box gives
			// a 12x12 square offset 9 pixels to the right.
			int iconSide = Math.Min(Width, Height);
			Size	iconBox = new Size(iconSide, iconSide);

			symbol.Paint(e, new Rectangle(new Point( iconLocation.X + (Width-iconSide)/2 , iconLocation.Y + (Height-iconSide)/2), iconBox));
		}
		#endregion
	}
}

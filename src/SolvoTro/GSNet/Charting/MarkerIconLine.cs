using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the line display in the legend when a column marker with
	/// MarkerSymbolType = line is used for a series.
	/// </summary>
	public class MarkerIconLine : MarkerIconBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconLine object.
		/// </summary>
		public MarkerIconLine(LegendObject	newLegendObject ) : base( newLegendObject )
		{
		}

		#endregion

		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconLine to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Get the bounding area of the complete legend icon
			System.Drawing.Size iconSize = legendObject.GetLegend().BoxSize;
			System.Drawing.Point iconLocation = legendObject.GetLegend().boxLocation;

			Line line = legendObject.GetSeries().MarkerLine;

			// Adding a Size to a Point gives the opposite corner, so the line runs diagonally from
			// top left to bottom right of the icon box.
			line.PaintLine(e, iconLocation, iconLocation + iconSize);
		}

		#endregion
	}
}

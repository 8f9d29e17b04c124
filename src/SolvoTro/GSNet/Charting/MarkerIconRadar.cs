using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the radar display in the legend when a column marker with
	/// MarkerSymbolType = radar is used for a series.
	/// </summary>
	public class MarkerIconRadar : MarkerIconLine
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconRadar object.
		/// </summary>
		public MarkerIconRadar( LegendObject	newLegendObject ) : base( newLegendObject )
		{
		}

		#endregion

		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconRadar to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			//
			// Make a call to the base class to actually paint it
			//
			base.Paint(e);
		}
		#endregion
	}
}

using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the volume icon displayed in the legend when a column marker with
	/// MarkerSymbolType = volume is used for a series.
	/// </summary>
	public class MarkerIconVolume : MarkerIconBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconVolume object.
		/// </summary>
		public MarkerIconVolume(LegendObject	newLegendObject	) : base( newLegendObject )
		{
		}

		#endregion
		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconVolume to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Get the bounding area of the complete legend icon
			System.Drawing.Size iconSize = legendObject.GetLegend().BoxSize;
			System.Drawing.Point iconLocation = legendObject.GetLegend().boxLocation;

			int bottom = iconLocation.Y + iconSize.Height;
			int Width = iconSize.Width;
			int Height = iconSize.Height;
			
			//
			// Draw the icon for volume charts
			//
			Line line = legendObject.GetSeries().MarkerLine;

			// Each bar takes the pen thickness plus a 2 pixel gap; thickness 1 in a 30 wide box
			// gives step 3 and max 10 bars.
			float step = line.Thickness + 2;
			float max = Width/step;
			// Bars grow until peak, three quarters of the way across, and then shrink again by
			// mirroring the slope.
			float peak = (max*3)/4;
			float start = bottom - Height/4;
			// coef is the per bar change in the top y; start lies a quarter of the height above
			// bottom, so with height 20 and peak 7.5 coef is about -1.67, and each bar rises 1.67
			// pixels higher.
			float coef = ((start - bottom)/peak) - 1;
			int i;
			for(i = 0; i < max; i ++)
			{
				if(i < peak)
				{
					// The x positions start at the icon's left edge, so the bars
					// are drawn inside the icon area.
					line.PaintLine(e, new PointF(iconLocation.X + i*step, bottom),
						new PointF(iconLocation.X + i*step, start + i*coef));
				}
				else
				{ 
					line.PaintLine(e, new PointF(iconLocation.X + i*step, bottom), 
						new PointF(iconLocation.X + i*step, start + i*coef -2*(i-peak)*coef));
				}
			}
		}
		#endregion
	}
}

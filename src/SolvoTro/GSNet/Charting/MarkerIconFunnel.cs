using System;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the funnel icon displayed in the legend when a column marker with
	/// MarkerSymbolType = funnel is used for a series.
	/// </summary>
	public class MarkerIconFunnel : MarkerIconBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconFunnel object.
		/// </summary>
		public MarkerIconFunnel( LegendObject	newLegendObject ) : base( newLegendObject )
		{
		}

		#endregion

		#region Painting
	
		/// <summary>
		/// Paints the MarkerIconFunnel to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Any exception while filling or outlining is swallowed, so a failed icon leaves the
			// legend box partly drawn or empty instead of stopping the paint.
			try
			{
				// Get the bounding area of the complete legend icon
				System.Drawing.Size iconSize = legendObject.GetLegend().BoxSize;
				System.Drawing.Point iconLocation = legendObject.GetLegend().boxLocation;

				LegendObjectFunnel	funnel = legendObject as LegendObjectFunnel;
				//
				// See if there is a marker condition used for this legend
				//
				if( funnel != null && funnel.GetMarkerCondition() != null)
				{
					// A marker condition attached to the funnel legend entry overrides the series
					// color; its fill is used for the whole icon box.
					IMarkerCondition mCondition = funnel.GetMarkerCondition();
					mCondition.MarkerFill.FillRect(e, iconLocation, iconSize);
				}
				else
				{
					// This branch is also reached when the legend object is not a
					// LegendObjectFunnel; then funnel is null and the call throws, which the catch
					// below absorbs.
					Background	back = new Background(0, funnel.GetColor());
					back.FillRect(e, iconLocation, iconSize);
				}
				//
				// Draw the outlines if enabled and required
				//
				if( legendObject.GetLegend().IconOutlineEnabled )
				{
					//
					// Draw a black outline around the legend box
					//
					Pen	blackPen = new Pen(System.Drawing.Color.Black, 1);
					// DrawRectangle with the box width and height spans Width+1 by Height+1
					// pixels, so the outline sits on the right and bottom edges of the filled
					// area.
					e.Graphics.DrawRectangle(blackPen, iconLocation.X, iconLocation.Y, iconSize.Width, iconSize.Height);
					blackPen.Dispose();
				}
			}
			catch(Exception)
			{
			}
		}
		#endregion
	}
}

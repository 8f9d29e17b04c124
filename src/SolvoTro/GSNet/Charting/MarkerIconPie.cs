using System;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the pie slice display in the legend when a pie marker
	/// is used for a series.
	/// </summary>
	public class MarkerIconPie : MarkerIconBase
	{
		#region Private Data Members
		Background				sliceFill;
		#endregion
		#region Constructor

		/// <summary>
		/// Creates a new MarkerIconPie object.
		/// </summary>
		public MarkerIconPie(LegendObject	newLegendObject) : base( newLegendObject )
		{
			// The slice color is chosen once, when the icon is built; later changes to the data
			// point fill are not seen by this instance.
			int dpIndex = legendObject.GetDataPointIndex();
			if( legendObject.GetSeries().GetDataPointMarkerFillSpecified(dpIndex))
			{
				sliceFill = legendObject.GetSeries().GetDataPointMarkerFill(dpIndex);
			}
			else
			{
				Color	defaultMarkerColor;
				if( newLegendObject.GetSeries().seriesDefaults != null )
				{
					defaultMarkerColor = newLegendObject.GetSeries().seriesDefaults.propMarkerColorList.GetColor(dpIndex);
				}
				else
				{
					// Without series defaults the palette is indexed by dpIndex-1, one behind the
					// seriesDefaults color list, which is indexed by dpIndex.
					defaultMarkerColor = DefaultColors.GetNextColor(dpIndex-1);
				}
				sliceFill = new Background(0, defaultMarkerColor);
			}
		}

		#endregion
		#region Painting
		/// <summary>
		/// Gets the color used in the legend.
		/// </summary>
		/// <returns></returns>
		public override Color GetColor()
		{
			// GetColor reports the slice fill color so the legend entry matches the pie slice.
			return sliceFill.Color;
		}

		/// <summary>
		/// Paints the MarkerIconPie to a specified surface.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs to paint from.
		/// </param>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			// Get the bounding area of the complete legend icon
			Size iconSize = legendObject.GetLegend().BoxSize;
			Point iconLocation = legendObject.GetLegend().boxLocation;
			
			int left = iconLocation.X;
			int top = iconLocation.Y;
			int Width = iconSize.Width;
			int Height = iconSize.Height;
			// Find center points and diameter
			int sCenter;
			int sDia;
			int mDia;
				
			// Make sure the pie is a nice circle
			mDia = Math.Min(Width, Height);
			// The pie rectangle is centred on the icon's top-left corner with a radius equal to
			// the smaller icon side; with a 20x12 box the circle is 24 across.
			sCenter = mDia;
			sDia = sCenter*2;
			Rectangle rect=new Rectangle(new Point(left-sCenter, top-sCenter), new Size(sDia,sDia));
			// Only the 60 degree wedge starting at 20 degrees is filled; with angles clockwise
			// from the x axis this lands below and right of the centre, inside the icon box.
			sliceFill.FillPie(e, rect, 20, 60);
			if( legendObject.GetLegend().IconOutlineEnabled )
			{
				//
				// Draw a black outline around the pie
				//
				Pen	blackPen = new Pen(System.Drawing.Color.Black, 1);
				e.Graphics.DrawPie(blackPen, rect, 20, 60);
				blackPen.Dispose();
			}
		}
		#endregion
	}
}

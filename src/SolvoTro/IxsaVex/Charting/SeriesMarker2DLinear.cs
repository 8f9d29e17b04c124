using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This is an x/y series of data, so the markers are point based and the transformation may vary between the two
	/// doubles in the PointF struct. Less tightly coupled than a distance based transformation.
	/// </summary>
	public class SeriesMarker2DLinear : SeriesMarkerBase
	{
		#region Member Variables
		internal AxisX axisX = null;
		internal AxisY axisY = null;
		#endregion

		#region Constructors and Initialization
		public SeriesMarker2DLinear(Grid grid, SeriesDrawing wrapper, Hashtable axisMap):base(grid, wrapper)
		{
			// The axis helper's mapping takes precedence. The X/Y or prime axes from axisMap are
			// used only when it finds none. A missing key in the Hashtable yields null, leaving
			// that axis null.
			AxisTypeListHelper axisHelp = new AxisTypeListHelper();
			if (!axisHelp.MappingToXList(ref axisX, seriesDrawing, grid))
			{
				if (this.seriesDrawing.MapToXPrime)
				{
					axisX = (AxisX)axisMap[AxisTypes.XPrime];
				}
				else
				{
					axisX = (AxisX)axisMap[AxisTypes.X];
				}
			}

			if (!axisHelp.MappingToYList(ref axisY, seriesDrawing, grid))
			{
				if (this.seriesDrawing.MapToYPrime)
				{
					axisY = (AxisY)axisMap[AxisTypes.YPrime];
				}
				else
				{
					axisY = (AxisY)axisMap[AxisTypes.Y];
				}
			}
		}

		#endregion

		#region Pure virtual override methods
		protected override float GenerateYZeroValue()
		{
			float val = 0;
			try
			{
				// Gives the pixel position of the axis zero value, used as the bar and area
				// baseline. Any exception gives 0.
				double ptSource = axisY.GetZeroValue();
				val = axisY.TransformPoint(ptSource - axisY.drawingOriginAdjustment);
			}
			catch (Exception)
			{
			}
			return val;
		}

		#endregion
	}
}

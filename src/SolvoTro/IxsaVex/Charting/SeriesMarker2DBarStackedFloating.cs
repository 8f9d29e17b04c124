/*
 * Vertical stacked bar marker that keeps all of its base's layout and only reports IsFloating as
 * true; Paint passes to the base and swallows any exception.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{	
	/// <summary>
	/// Summary description for Marker2DBarStackedFloating.
	/// </summary>
	public class SeriesMarker2DBarStackedFloating: SeriesMarker2DBarStacked
	{
		public SeriesMarker2DBarStackedFloating(Grid grid, SeriesDrawing wrapper, Hashtable axisMap,
			int nthSeries, int totalSeries): base(grid,wrapper,axisMap, nthSeries, totalSeries)
		{
		}
		
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch(Exception)
			{
			}
		}	

		protected override bool IsFloating()
		{
			return true;
		}
	}
}

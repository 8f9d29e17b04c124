/*
 * Floating variant of the stacked area chart. It builds floating area markers and reports itself
 * as floating, so the inherited HandleAreaSeriesList generates the first series into the stack but
 * leaves it out of the visible objects. Every legend icon is the floating area icon, whatever the
 * marker type.
 */
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DAreaStackedFloating.
	/// </summary>
	internal class ChartTypeCommon2DAreaStackedFloating : ChartTypeCommon2DAreaStacked
	{
		public override ChartType GetChartType()
		{
			return ChartType.AreaStackedFloating2D;
		}
		
		protected override SeriesMarker2DAreaStacked AllocateStackedAreaSeriesMarker(
            Grid grid, SeriesDrawing seriesDrawing, Hashtable axisMap, int nthSeries, int totalSeries)
		{
            return new SeriesMarker2DAreaStackedFloating(
                grid, seriesDrawing, axisMap, nthSeries, totalSeries);
		}
		protected override bool IsFloating()
		{
			return true;
		}
		
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconAreaFloating(legendObjPtr);
		}
	}
}

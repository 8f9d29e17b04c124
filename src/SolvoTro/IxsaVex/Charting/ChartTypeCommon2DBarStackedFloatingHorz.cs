/*
 * Horizontal floating stacked bar chart type: it inherits the sideways axis setup and the Bar-only
 * coexistence rule from the horizontal stacked type. It changes only the chart type, the marker
 * class built per series and the legend icon, which is the horizontal floating bar icon for any
 * marker type.
 */
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBarStackedFloatingHorz.
	/// </summary>
	internal class ChartTypeCommon2DBarStackedFloatingHorz : ChartTypeCommon2DBarStackedHorz
	{
		public ChartTypeCommon2DBarStackedFloatingHorz()
		{
		}
		public override ChartType GetChartType()
		{
			return ChartType.BarStackedFloating2DHorizontal;
		}
		
        protected override SeriesMarker2DBarStacked AllocateStackedBarSeriesMarker(
			SolvoTro.GSNet.Charting.Grid grid, SeriesDrawing seriesDrawing, Hashtable axisMap, int nthSeries, int totalSeries)
		{
            return new SeriesMarker2DBarStackedFloatingHorz(grid,
                seriesDrawing, axisMap, nthSeries, totalSeries);
		}
	
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarFloatingHoriz(legendObjPtr);
		}
	}
}

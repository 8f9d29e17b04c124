/*
 * Floating variant of the stacked bar chart: it keeps all inherited stacking and axis setup but
 * builds floating stacked bar markers for each series and uses the floating bar icon for every
 * legend entry. Unlike the floating area type, every series is still added to the visible objects.
 */
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBarStackedFloating.
	/// </summary>
	internal class ChartTypeCommon2DBarStackedFloating : ChartTypeCommon2DBarStacked
	{
		public ChartTypeCommon2DBarStackedFloating()
		{
		}

		public override ChartType GetChartType()
		{
			return ChartType.BarStackedFloating2D;
		}

		protected override SeriesMarker2DBarStacked AllocateStackedBarSeriesMarker(
            SolvoTro.GSNet.Charting.Grid grid, SeriesDrawing seriesDrawing, Hashtable axisMap, int nthSeries, int totalSeries)
		{
            return new SeriesMarker2DBarStackedFloating(grid,
                seriesDrawing, axisMap, nthSeries, totalSeries);
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarFloating(legendObjPtr);
		}		
	}
}

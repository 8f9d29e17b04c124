/*
 * Horizontal percent stacked bar chart type: it keeps the inherited percent calculation and builds
 * horizontal percent markers through the allocation hook. It accepts only Bar or CurChartType
 * markers alongside it and shows the horizontal percent icon for every legend entry.
 */
using SolvoTro.GSNet.Charting;
namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBarStackedPercentHorz.
	/// </summary>
	internal class ChartTypeCommon2DBarStackedPercentHorz : ChartTypeCommon2DBarStackedPercent
	{
		public ChartTypeCommon2DBarStackedPercentHorz()
		{
		}
		public override ChartType GetChartType()
		{
			return ChartType.BarStackedPercent2DHorizontal;
		}
		
        /// <summary>
        /// Area and any other marker type are refused.
        /// </summary>
        public override bool CanMarkerCoexist(MarkerType markerType)
		{
			bool retVal = false;
			switch(markerType)
			{
			case MarkerType.CurChartType:
			case MarkerType.Bar:
				retVal = true;
				break;
			}
			return retVal;
		}
		
        /// <summary>
        /// After the inherited percent bar setup, both X axes turn vertical and both Y axes
        /// horizontal with variable positions, so the fixed 0 to 100 Y range runs across the chart;
        /// only the primary X axis reverses its value direction.
        /// </summary>
        public override void ReconcileAxisProperties(System.Collections.Hashtable axisMap)
		{
			base.ReconcileAxisProperties (axisMap);
			AxisX axis = (AxisX) axisMap[AxisTypes.X];
			if (null != axis)
			{
				axis.SetAxisHorizontal(false); // make vertically oriented
				axis.AxisPosition = AxisPositionType.Variable;
				axis.ReverseValueDirection = true;
			}
			axis = (AxisX) axisMap[AxisTypes.XPrime];
			if (null != axis)
			{
				axis.SetAxisHorizontal(false);  // make vertically oriented
				axis.AxisPosition = AxisPositionType.Variable;
			}
			AxisY yAxis = (AxisY) axisMap[AxisTypes.Y];
			if (null != yAxis)
			{
				yAxis.SetAxisHorizontal(true);  // make horizontally oriented
				yAxis.AxisPosition = AxisPositionType.Variable;
			}
			yAxis = (AxisY) axisMap[AxisTypes.YPrime];
			if (null != yAxis)
			{
				yAxis.SetAxisHorizontal(true); // make horizontally oriented
				yAxis.AxisPosition = AxisPositionType.Variable;
			}
		}
		
        protected override SeriesMarker2DBarStackedPercent AllocatePercentBarSeriesMarker(
            SolvoTro.GSNet.Charting.Grid grid, SeriesDrawing seriesDrawing, System.Collections.Hashtable axisMap, int nthSeries, int totalSeries)
		{
            return new SeriesMarker2DBarStackedPercentHorz(grid,
                seriesDrawing, axisMap, nthSeries, totalSeries);
		}
		
        public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarPercentHoriz(legendObjPtr);
		}
	}
}

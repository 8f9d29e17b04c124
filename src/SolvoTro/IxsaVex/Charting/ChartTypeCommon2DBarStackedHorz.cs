/*
 * Horizontal stacked bar chart type: it keeps the inherited stacking but builds horizontal stacked
 * bar markers, allows only Bar or CurChartType markers alongside it, and shows the horizontal
 * stacked icon for every legend entry. Its axis setup runs after the stacked bar setup, so the X
 * axes keep gap alignment and zero overlap while their orientation changes.
 */
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBarStackedHorz.
	/// </summary>
	internal class ChartTypeCommon2DBarStackedHorz : ChartTypeCommon2DBarStacked
	{
		public ChartTypeCommon2DBarStackedHorz()
		{
		}
		public override ChartType GetChartType()
		{
			return ChartType.BarStacked2DHorizontal;
		}

		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Bar;
		}
		
        /// <summary>
        /// Any other marker type, such as Area, is refused.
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
		/// X axes turn vertical and Y axes horizontal, each with a variable position; only the
		/// primary X axis reverses its value direction, and absent axes are skipped.
		/// </summary>
		public override void ReconcileAxisProperties(Hashtable axisMap)
		{
			base.ReconcileAxisProperties(axisMap);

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
		protected override SeriesMarker2DBarStacked AllocateStackedBarSeriesMarker(
            SolvoTro.GSNet.Charting.Grid grid, SeriesDrawing seriesDrawing, Hashtable axisMap, int nthSeries, int totalSeries)
		{
			return new SeriesMarker2DBarStackedHorz(grid, 
                seriesDrawing, axisMap, nthSeries, totalSeries);
		}
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarStackedHoriz(legendObjPtr);
		}
	}
}

/*
 * Horizontal 2D bar chart type built on the plain bar type. The constructor sets the inherited
 * horizontal flag, only Bar or CurChartType markers may share the chart, and every legend icon is
 * the horizontal bar icon. Its axis setup runs the bar setup first and then turns the chart on its
 * side.
 */
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBarHoriz.
	/// </summary>
	internal class ChartTypeCommon2DBarHorz : ChartTypeCommon2DBar
	{
		public ChartTypeCommon2DBarHorz()
		{
			isHorizontalTypeChart = true;
		}

		public override ChartType GetChartType()
		{
			return ChartType.Bar2DHorizontal;
		}

		public override MarkerType GetDefaultMarkerType()
		{
            return MarkerType.Bar;
		}
		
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
        /// X axes become vertical and Y axes horizontal, all with a variable position. Only the
        /// primary X axis has its value direction reversed; the prime X axis keeps its direction.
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

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarHoriz(legendObjPtr);
		}
	}
}

/*
 * Plain 2D bar chart type: after the inherited axis setup it makes both X axes gap-aligned with
 * zero bar overlap, skipping any axis absent from the map.
 */
using System.Collections;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBar.
	/// </summary>
	internal class ChartTypeCommon2DBar : ChartTypeCommon2DCategory
	{
		public ChartTypeCommon2DBar()
		{
		}

		public override ChartType GetChartType()
		{
			return ChartType.Bar2D;
		}
		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Bar;
		}
		public override void ReconcileAxisProperties(Hashtable axisMap)
		{
			base.ReconcileAxisProperties(axisMap);

			AxisX axisX = (AxisX) axisMap[AxisTypes.X];
			if (null != axisX)
			{
				axisX.IsGapAligned = true;
				axisX.BarOverlap = 0;
			}
			
			axisX = (AxisX) axisMap[AxisTypes.XPrime];
			if (null != axisX)
			{
				axisX.IsGapAligned = true;
				axisX.BarOverlap = 0;
			}
		}
	}
}

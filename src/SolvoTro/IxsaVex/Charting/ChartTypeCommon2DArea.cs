namespace SolvoTro.IxsaVex.Charting
{
	using System.Collections;

	
	/// <summary>
	/// ChartTypeCommon2DArea.
	/// </summary>
	internal class ChartTypeCommon2DArea : ChartTypeCommon2DCategory
	{
		/// <summary>
		/// ChartTypeCommon2DArea
		/// </summary>
		public ChartTypeCommon2DArea()
		{
		}



		/// <summary>
		///  Returns an enumerated value indicating the type of chart.
		/// </summary>
		/// <returns>
		///  An enumerated value indicating the type of chart.</returns>
		public override ChartType GetChartType()
		{
			return ChartType.Area2D;
		}


		/// <summary>
		///  Returns the Default MarkerType.
		/// </summary>
		/// <returns>
		///  Returns the Default MarkerType.</returns>
		public override MarkerType GetDefaultMarkerType()
		{
			// Series left as CurChartType resolve to Area in this chart type.
			return MarkerType.Area;
		}


		/// <summary>
		///  Reconciles the axis properties overriding the default behavior.
		/// </summary>
		/// <param name="axisMap">Axis map.</param>
		public override void ReconcileAxisProperties(Hashtable axisMap)
		{
			// The base runs first to fix orientation and direction. Gap alignment is then turned
			// off on X and XPrime, and missing axes are skipped.
			base.ReconcileAxisProperties (axisMap);

			AxisX xAxis = (AxisX) axisMap[AxisTypes.X];

			if (xAxis != null)
			{
				xAxis.IsGapAligned = false;
			}
		
			xAxis = (AxisX) axisMap[AxisTypes.XPrime];

			if (xAxis != null)
			{
				xAxis.IsGapAligned = false;
			}
		}
	}
}

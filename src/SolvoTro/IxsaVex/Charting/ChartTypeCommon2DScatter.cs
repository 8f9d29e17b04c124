/*
 * Gives scatter charts the Scatter2D type and the Scatter default marker, leaving data handling
 * and drawing to the shared 2D category base. After the base axis settings run, gap alignment is
 * turned off on each X axis present.
 */
using System;
using System.Collections;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D specific Scatter Chart Type
	/// </summary>
	internal class ChartTypeCommon2DScatter : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DScatter()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.Scatter2D;
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Scatter;
		}

		public override	void ReconcileAxisProperties(Hashtable axisMap)
		{
			base.ReconcileAxisProperties(axisMap);

			AxisX primaryXAxis = (AxisX) axisMap[AxisTypes.X];

			if (null != primaryXAxis)
			{
				primaryXAxis.IsGapAligned = false;
			}

			primaryXAxis = (AxisX) axisMap[AxisTypes.XPrime];

			if (null != primaryXAxis)
			{
				primaryXAxis.IsGapAligned = false;
			}

		}
		#endregion
	}
}

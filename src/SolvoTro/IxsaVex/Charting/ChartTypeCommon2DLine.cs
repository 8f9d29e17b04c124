/*
 * Gives line charts the Line2D type and the Line default marker, leaving data handling and drawing
 * to the shared 2D category base. After the base axis settings run, gap alignment is turned off on
 * each X axis present.
 */
using System;
using System.Collections;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D specific Line Chart Type
	/// </summary>
	internal class ChartTypeCommon2DLine : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DLine()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.Line2D;
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Line;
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

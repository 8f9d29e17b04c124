/*
 * Gives volume charts the Volume2D type with Stick as the default marker, leaving data handling
 * and drawing to the shared 2D category base. After the base axis settings run, gap alignment is
 * turned off on each X axis present.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D specific Volume Chart Type
	/// </summary>
	internal class ChartTypeCommon2DVolume : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DVolume()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.Volume2D;
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Stick;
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

		public override	SolvoTro.IxsaVex.Charting.MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			// The legend always shows the volume icon, whatever seriesMarkerType is passed.
			MarkerIconBase result = new MarkerIconVolume(legendObjPtr);

			return (result);
		}
		#endregion
	}
}

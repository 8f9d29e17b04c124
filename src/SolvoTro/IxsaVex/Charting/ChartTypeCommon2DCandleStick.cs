/*
 * Adapts the shared 2D category chart to candle stick series, which need High, Low, Open and Close
 * data. ReconcileSeriesData sizes each series. GetAxisData merges the extents of reconciled series
 * on an axis. GenerateGridDrawingObjects adds one candle stick marker per matching series after
 * the base type's objects. CandleStick and CurChartType markers take this path, and other markers
 * go to the base class. On the Y axis the extent spans all four price components.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D specific Candle Stick Chart Type
	/// </summary>
	internal class ChartTypeCommon2DCandleStick : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DCandleStick()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.CandleStick2D;
		}

		public override	bool CanMarkerCoexist(MarkerType markerType)
		{
			// CandleStick is only added to the markers the base already allows.
			bool result = base.CanMarkerCoexist(markerType);

			if (!result)
			{
				switch (markerType)
				{
					case MarkerType.CandleStick:
						result = true;
						break;
				}
			}

			return (result);
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.CandleStick;
		}

		public override	void ReconcileAxisProperties(Hashtable axisMap)
		{
			// Base axis settings run first, then gap alignment is turned off on both X axes. An
			// axis missing from the Hashtable is null and skipped.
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

		public override	bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index)
		{
			bool reconcile = false;

			switch (seriesDrawing.MarkerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.CandleStick:
				{
					SeriesData.Series seriesPtr = seriesDrawing.GetSeries();

					// All four price components are required, while X is counted but optional. If
					// any is missing the method returns false and MaxDataPoints is not set.
					if (seriesPtr.HasComponent(SeriesData.SeriesComponent.High) && 
						seriesPtr.HasComponent(SeriesData.SeriesComponent.Low) &&
						seriesPtr.HasComponent(SeriesData.SeriesComponent.Open) &&
						seriesPtr.HasComponent(SeriesData.SeriesComponent.Close))
					{
						int xCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.X);
						int highCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.High);
						int lowCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Low);
						int closeCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Close);
						int openCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Open);

						// The category count is the longest component, e.g. High 20, Low 20, Close
						// 19, Open 20 and X 0 gives 20.
						int maxPoints = Math.Max(xCount, highCount);
						maxPoints = Math.Max(maxPoints, lowCount);
						maxPoints = Math.Max(maxPoints, closeCount);
						maxPoints = Math.Max(maxPoints, openCount);
						seriesDrawing.MaxDataPoints = maxPoints;
						reconcile = true;
					}

					break;
				}
				default:
				{
					reconcile = base.ReconcileSeriesData(seriesDrawing, index);
					break;
				}
			}

			return (reconcile);
		}

		public override	void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, 
			int startDataPoint, int endDataPoint, out double minValue, out double maxValue, out int points)
		{
			minValue = 0.0;
			maxValue = 0.0;
			points = 0;

			try
			{
				bool firstTime = true;
				SeriesData.Series seriesPtr; 
				double minData, maxData;
				int startingPoint, displayedPoints, endingPoint;

				foreach (SeriesDrawing seriesDrawingPtr in seriesDrawingList)
				{
					if (seriesDrawingPtr.IsReconciled && axis.DoesSeriesBelongToAxis(seriesDrawingPtr))
					{
						// points keeps the largest MaxDataPoints seen so far, and that running
						// value is what CalcDataPointRange receives for this series.
						if (points < seriesDrawingPtr.MaxDataPoints)
						{
							points = seriesDrawingPtr.MaxDataPoints;
						}

						seriesPtr = seriesDrawingPtr.GetSeries();
						
						if (null != seriesPtr)
						{
							minData = maxData = 0.0;
							startingPoint = displayedPoints = 0;

							CalcDataPointRange(startDataPoint, endDataPoint, points, out startingPoint, out displayedPoints, out endingPoint);

							switch (seriesDrawingPtr.MarkerType)
							{
								case MarkerType.CurChartType:
								case MarkerType.CandleStick:
									if (AxisTypes.Y == axis.GetAxisType())
									{
										double minLow, maxLow, minHigh, maxHigh;
										double minClose, maxClose, minOpen, maxOpen;

										minLow = maxLow = minHigh = maxHigh = 0.0;
										minClose = maxClose = minOpen = maxOpen = 0.0;

										// Each component is scanned over the same startingPoint
										// and displayedPoints, and the bounds are merged. For
										// example, Low 3..9, High 5..12, Close 4..11 and Open
										// 4..10 give 3..12.
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Low, 
											startingPoint, displayedPoints, out minLow, out maxLow);
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.High, 
											startingPoint, displayedPoints, out minHigh, out maxHigh);

										minData = Math.Min(minLow, minHigh);
										maxData = Math.Max(maxLow, maxHigh);

										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Close, 
											startingPoint, displayedPoints, out minClose, out maxClose);

										minData = Math.Min(minData, minClose);
										maxData = Math.Max(maxData, maxClose);

										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Open, 
											startingPoint, displayedPoints, out minOpen, out maxOpen);

										minData = Math.Min(minData, minOpen);
										maxData = Math.Max(maxData, maxOpen);
									}
									else
									{
										// Non-Y axes read only the component the axis maps to, so
										// prices never set their extent.
										seriesPtr.FindMinMaxValues(axis.GetSeriesComponentType(), 
											startingPoint, displayedPoints, out minData, out maxData);
									}

									break;
								default:
									seriesPtr.FindMinMaxValues(axis.GetSeriesComponentType(), 
										startingPoint, displayedPoints, out minData, out maxData);
									break;
							}

							// The first contributing series sets both bounds and later ones only
							// widen them. With no matching series all outputs stay 0. An exception
							// ends the scan and keeps what was gathered so far.
							if (firstTime)
							{
								minValue = minData;
								maxValue = maxData;
								firstTime = false;
							}
							else
							{
								if (minValue > minData)
								{
									minValue = minData;
								}

								if (maxValue < maxData)
								{
									maxValue = maxData;
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public override	void GenerateGridDrawingObjects(Grid grid, SeriesDrawingCollection seriesDrawingList, 
			Hashtable axisMap, ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			// Base objects are added first, and the base call's exceptions are not caught here.
			// Inside the loop, an exception stops further markers but keeps those already added.
			base.GenerateGridDrawingObjects(grid, seriesDrawingList, axisMap, visualGridObjList, startDataPoint, endDataPoint);

			try
			{
				MarkerType markerType;
				SeriesMarker2DCandleStick candleStickOne;

				foreach (SeriesDrawing seriesDrawingPtr in seriesDrawingList)
				{
					if (seriesDrawingPtr.IsReconciled)
					{
						markerType = seriesDrawingPtr.MarkerType;

						switch (markerType)
						{
							case MarkerType.CurChartType:
							case MarkerType.CandleStick:
								candleStickOne = new SeriesMarker2DCandleStick(grid, seriesDrawingPtr, axisMap);
								candleStickOne.GenerateDrawingObjects(startDataPoint, endDataPoint);
								visualGridObjList.Add(candleStickOne);
								break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion
	}
}

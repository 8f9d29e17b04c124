/*
 * Adapts the shared 2D category chart to range series, which need High and Low data per point.
 * ReconcileSeriesData sizes each series. GetAxisData merges extents from reconciled series on an
 * axis. GenerateGridDrawingObjects adds one range marker per matching series after the base type's
 * objects. Range and CurChartType markers take this path, and other markers go to the base class.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D-specific Range Chart Type
	/// </summary>
	internal class ChartTypeCommon2DRange : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DRange()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.Range2D;
		}

		public override	bool CanMarkerCoexist(MarkerType markerType)
		{
			// Range is only added to the markers the base already allows.
			bool result = base.CanMarkerCoexist(markerType);

			if (!result)
			{
				switch (markerType)
				{
					case MarkerType.Range:
						result = true;
						break;
				}
			}

			return (result);
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Range;
		}

		public override	void ReconcileAxisProperties(Hashtable axisMap)
		{
			// Base settings run first, then gap alignment is turned off on each X axis. An axis
			// missing from the Hashtable is null and skipped.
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
				case MarkerType.Range:
				case MarkerType.CurChartType:
					SeriesData.Series seriesPtr = seriesDrawing.GetSeries();

					// X is counted but optional. A series missing High or Low returns false and
					// leaves MaxDataPoints unchanged.
					if (seriesPtr.HasComponent(SeriesData.SeriesComponent.High) && seriesPtr.HasComponent(SeriesData.SeriesComponent.Low))
					{
						int xCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.X);
						int highCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.High);
						int lowCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Low);

						// For example, X 7, High 9 and Low 8 give 9 categories.
						int maxPoints = Math.Max(xCount, highCount);
						seriesDrawing.MaxDataPoints = Math.Max(maxPoints, lowCount);		// most data points/# of categories
						reconcile = true;
					}

					break;
				default:
					reconcile = base.ReconcileSeriesData(seriesDrawing, index);
					break;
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
								case MarkerType.Range:
								case MarkerType.CurChartType:
									if (AxisTypes.Y == axis.GetAxisType())
									{
										double minLow, maxLow, minHigh, maxHigh;

										minLow = maxLow = minHigh = maxHigh = 0.0;

										// The Y extent covers both ends of each range, e.g. Low
										// -2..5 and High 1..8 gives -2..8.
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Low, 
											startingPoint, displayedPoints, out minLow, out maxLow);
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.High, 
											startingPoint, displayedPoints, out minHigh, out maxHigh);

										minData = Math.Min(minLow, minHigh);
										maxData = Math.Max(maxLow, maxHigh);
									}
									else
									{
										// Other axes read only the component they map to.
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
							// widen them. With no matching series all outputs stay 0, and an
							// exception ends the scan with what was gathered.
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
			// Base objects go in first, and the base call's exceptions are not caught here. An
			// exception in the loop stops later markers but keeps those already added.
			base.GenerateGridDrawingObjects(grid, seriesDrawingList, axisMap, visualGridObjList, startDataPoint, endDataPoint);

			try
			{
				MarkerType markerType;
				SeriesMarker2DRange rangeOne;

				foreach (SeriesDrawing seriesDrawingPtr in seriesDrawingList)
				{
					if (seriesDrawingPtr.IsReconciled)
					{
						markerType = seriesDrawingPtr.MarkerType;

						switch (markerType)
						{
							case MarkerType.CurChartType:
							case MarkerType.Range:
								rangeOne = new SeriesMarker2DRange(grid, seriesDrawingPtr, axisMap);
								rangeOne.GenerateDrawingObjects(startDataPoint, endDataPoint);

								visualGridObjList.Add(rangeOne);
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

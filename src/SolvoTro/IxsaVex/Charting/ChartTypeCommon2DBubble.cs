/*
 * Adapts the shared 2D category chart to bubble series, which need Y and Radius data.
 * ReconcileSeriesData sizes each series. GetAxisData merges axis extents from reconciled series.
 * GenerateGridDrawingObjects adds one bubble marker per matching series after the base type's
 * objects. Bubble and CurChartType markers take this path, and other markers fall back to the base
 * class. Radius values never widen an axis; they only set each marker's own radius range.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D-specific Bubble Chart Type
	/// </summary>
	internal class ChartTypeCommon2DBubble : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DBubble()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.Bubble2D;
		}

		public override	bool CanMarkerCoexist(MarkerType markerType)
		{
			// The base decides first, and Bubble is only added to what it already allows.
			bool result = base.CanMarkerCoexist(markerType);

			if (!result)
			{
				switch (markerType)
				{
					case MarkerType.Bubble:
						result = true;
						break;
				}
			}

			return (result);
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Bubble;
		}

		public override	void ReconcileAxisProperties(Hashtable axisMap)
		{
			// Base settings run first so the gap flag set below wins. Hashtable gives null for a
			// missing key, so an absent X or XPrime axis is skipped.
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
				case MarkerType.Bubble:
				case MarkerType.CurChartType:
					SeriesData.Series seriesPtr = seriesDrawing.GetSeries();

					// X is counted but not required. A series lacking Y or Radius returns false
					// and leaves MaxDataPoints unchanged.
					if (seriesPtr.HasComponent(SeriesData.SeriesComponent.Y) && seriesPtr.HasComponent(SeriesData.SeriesComponent.Radius))
					{
						int xCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.X);
						int yCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Y);
						int radiusCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Radius);

						// The category count is the longest of the three components, e.g. X 5, Y
						// 8, Radius 6 gives 8.
						int maxPoints = Math.Max(xCount, yCount);
						seriesDrawing.MaxDataPoints = Math.Max(maxPoints, radiusCount);		// most data points/# of categories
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
						// points keeps the largest MaxDataPoints seen so far, and
						// CalcDataPointRange receives that running value. An earlier, longer
						// series therefore widens the range used for a later one.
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
								case MarkerType.Bubble:
								case MarkerType.CurChartType:
									// Only Y values set the value axis for bubbles, and any other
									// axis reads the component it maps to.
									if (AxisTypes.Y == axis.GetAxisType())
									{
										double minTemp, maxTemp;

										minTemp = maxTemp = 0.0;
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Y, startingPoint, displayedPoints, out minTemp, out maxTemp);

										minData = minTemp;
										maxData = maxTemp;
									}
									else
									{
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
							// widen them, e.g. Y 2..10 then 5..15 gives 2..15. With no matching
							// series all three outputs stay 0.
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

		public override	void GenerateGridDrawingObjects(Grid grid, 
			SeriesDrawingCollection seriesDrawingList, Hashtable axisMap,
			ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			// Base objects are added to visualGridObjList first, and an exception from the base
			// call is not caught here.
			base.GenerateGridDrawingObjects(grid, seriesDrawingList, axisMap, visualGridObjList, startDataPoint, endDataPoint);

			try
			{
				MarkerType markerType;
				SeriesMarker2DBubble bubbleOne;
				double minValue, maxValue;

				foreach (SeriesDrawing seriesDrawingPtr in seriesDrawingList)
				{
					if (seriesDrawingPtr.IsReconciled)
					{
						markerType = seriesDrawingPtr.MarkerType;

						switch (markerType)
						{
							case MarkerType.CurChartType:
							case MarkerType.Bubble:
								bubbleOne = new SeriesMarker2DBubble(grid, seriesDrawingPtr, axisMap);

								// Find the radius value range for the series
								minValue = maxValue = 0.0;
								seriesDrawingPtr.GetSeries().FindMinMaxValues(SeriesData.SeriesComponent.Radius, 
									startDataPoint, endDataPoint, out minValue, out maxValue);
								bubbleOne.SetRadiusRange(minValue, maxValue);

								bubbleOne.GenerateDrawingObjects(startDataPoint, endDataPoint);

								// An exception stops the loop, and markers already added stay in
								// the list.
								visualGridObjList.Add(bubbleOne);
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

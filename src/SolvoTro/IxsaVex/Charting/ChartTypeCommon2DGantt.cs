/*
 * Turns the shared 2D category chart into a horizontal bar layout for Gantt series, each drawn
 * from a Low and a High value per category. ReconcileAxisProperties stands the X axes on end and
 * lays the Y axes flat. ReconcileSeriesData sizes each series from High and Low, and GetAxisData
 * spans both on the Y axis. GenerateGridDrawingObjects passes each Gantt marker a running index
 * and the list size. CurChartType and Gantt markers take this path, and other markers fall back to
 * the base class.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D specific Gantt Chart Type
	/// </summary>
	internal class ChartTypeCommon2DGantt : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DGantt()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.Gantt2D;
		}

		public override	bool CanMarkerCoexist(MarkerType markerType)
		{
			bool result = base.CanMarkerCoexist(markerType);

			if (!result)
			{
				switch (markerType)
				{
					case MarkerType.Gantt:
						result = true;
						break;
				}
			}

			return (result);
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Gantt;
		}

		public override	void ReconcileAxisProperties(Hashtable axisMap)
		{
			// Base settings run first and are then overridden. An axis missing from the Hashtable
			// is null and skipped.
			base.ReconcileAxisProperties(axisMap);

			AxisX primaryXAxis = (AxisX) axisMap[AxisTypes.X];

			if (null != primaryXAxis)
			{
				// The category axis becomes vertical and the value axis horizontal, so categories
				// run down the chart.
				primaryXAxis.SetAxisHorizontal(false);
				primaryXAxis.AxisPosition = AxisPositionType.Variable;
				primaryXAxis.ReverseValueDirection = true; // So that the 0'th category is on top
				// Gap alignment and zero bar overlap go on the primary X axis. The secondary X
				// axis gets gap alignment only and keeps its own direction and overlap.
				primaryXAxis.IsGapAligned = true;
				primaryXAxis.BarOverlap = 0;
			}

			primaryXAxis = (AxisX) axisMap[AxisTypes.XPrime];

			if (null != primaryXAxis)
			{
				primaryXAxis.SetAxisHorizontal(false);
				primaryXAxis.AxisPosition = AxisPositionType.Variable;
				primaryXAxis.IsGapAligned = true;
			}

			AxisY primaryYAxis = (AxisY) axisMap[AxisTypes.Y];

			if (null != primaryYAxis)
			{
				primaryYAxis.SetAxisHorizontal(true);
				primaryYAxis.AxisPosition = AxisPositionType.Variable;
			}

			primaryYAxis = (AxisY) axisMap[AxisTypes.YPrime];

			if (null != primaryYAxis)
			{
				primaryYAxis.SetAxisHorizontal(true);
				primaryYAxis.AxisPosition = AxisPositionType.Variable;
			}
		}

		public override	bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index)
		{
			bool reconcile = false;

			switch (seriesDrawing.MarkerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Gantt:
				{
					SeriesData.Series seriesPtr = seriesDrawing.GetSeries();

					// Only High and Low are required, and X is not counted; xCount holds the High
					// count. A series missing either returns false with MaxDataPoints untouched.
					if (seriesPtr.HasComponent(SeriesData.SeriesComponent.High) && 
						seriesPtr.HasComponent(SeriesData.SeriesComponent.Low))
					{
						int xCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.High);
						int lowCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Low);

						// For example, High 12 and Low 10 give 12 categories.
						int maxPoints = Math.Max(lowCount, xCount);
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
						// points keeps the largest MaxDataPoints seen so far and is the count
						// CalcDataPointRange receives.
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
								case MarkerType.Gantt:
									if (AxisTypes.Y == axis.GetAxisType())
									{
										double minLow, maxLow, minHigh, maxHigh;

										minLow = maxLow = minHigh = maxHigh = 0.0;

										// The Y extent spans both ends of every bar, e.g. Low 1..4
										// and High 3..9 gives 1..9.
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Low, 
											startingPoint, displayedPoints, out minLow, out maxLow);
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.High, 
											startingPoint, displayedPoints, out minHigh, out maxHigh);

										minData = Math.Min(minLow, minHigh);
										maxData = Math.Max(maxLow, maxHigh);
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
							// widen them. With no matching series all outputs stay 0.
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
			// Base objects go in first, and the base call's exceptions are not caught here.
			base.GenerateGridDrawingObjects(grid, seriesDrawingList, axisMap, visualGridObjList, startDataPoint, endDataPoint);

			try
			{
				// The index starts at 1 and rises only for reconciled Gantt or CurChartType
				// series. The total passed is the whole list count, so three series with a line
				// second give indices 1 and 2 with a total of 3.
				int seriesIndex = 1;
				MarkerType markerType;
				SeriesMarker2DGantt ganttOne;

				foreach (SeriesDrawing seriesDrawingPtr in seriesDrawingList)
				{
					if (seriesDrawingPtr.IsReconciled)
					{
						markerType = seriesDrawingPtr.MarkerType;

						switch (markerType)
						{
							case MarkerType.CurChartType:
							case MarkerType.Gantt:
								ganttOne = new SeriesMarker2DGantt(grid, seriesDrawingPtr, axisMap, seriesIndex, seriesDrawingList.Count);
								ganttOne.GenerateDrawingObjects(startDataPoint, endDataPoint);
								visualGridObjList.Add(ganttOne);
								seriesIndex++;
								break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public override	SolvoTro.IxsaVex.Charting.MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			// The legend icon is a horizontal floating bar whatever seriesMarkerType is passed.
			MarkerIconBase result = new MarkerIconBarFloatingHoriz(legendObjPtr);

			return (result);
		}
		#endregion
	}
}

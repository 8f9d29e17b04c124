/*
 * Adapts the 2D category chart type to high-low series. ReconcileSeriesData decides which series
 * can be drawn and sets their point counts. GetAxisData then ranges each axis over the reconciled
 * series, and on Y it spans Low, High and any Close and Open. GenerateGridDrawingObjects adds one
 * SeriesMarker2DHighLow per reconciled high-low series after the base type's objects, and
 * ReconcileAxisProperties turns off gap alignment on both X axes. Other marker types fall through
 * to the base type at each step.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// 2D specific HighLow Chart Type
	/// </summary>
	internal class ChartTypeCommon2DHighLow : ChartTypeCommon2DCategory
	{
		#region Constructors

		public ChartTypeCommon2DHighLow()
		{
		}

		#endregion

		#region Virtual Methods

		public override	ChartType GetChartType()
		{
			return ChartType.HighLow2D;
		}

		/// <summary>
		/// Keeps the base type's rules and also accepts a HighLow marker.
		/// </summary>
		public override	bool CanMarkerCoexist(MarkerType markerType)
		{
			// The base rules are asked first; HighLow is only ever added to what they accept,
			// never taken away.
			bool result = base.CanMarkerCoexist(markerType);

			if (!result)
			{
				switch (markerType)
				{
					case MarkerType.HighLow:
						result = true;
						break;
				}
			}

			return (result);
		}

		public override	MarkerType GetDefaultMarkerType()
		{
			return MarkerType.HighLow;
		}

		/// <summary>
		/// Both the primary and secondary X axes have gap alignment turned off after the base
		/// setup.
		/// </summary>
		public override	void ReconcileAxisProperties(Hashtable axisMap)
		{
			base.ReconcileAxisProperties(axisMap);

			// A Hashtable returns null for a missing key, so each axis is changed only when the
			// map holds it.
			AxisX primaryXAxis = (AxisX) axisMap[AxisTypes.X];

			if (null != primaryXAxis)
			{
				primaryXAxis.IsGapAligned = false;
			}

			// The same variable is reused for the secondary X axis.
			primaryXAxis = (AxisX) axisMap[AxisTypes.XPrime];

			if (null != primaryXAxis)
			{
				primaryXAxis.IsGapAligned = false;
			}

		}

		/// <summary>
		/// Only High and Low are required; Open and Close are optional and count toward the length
		/// only when present.
		/// </summary>
		public override	bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index)
		{
			// Stays false when High or Low is missing, and MaxDataPoints is then left as it was.
			bool reconcile = false;

			switch (seriesDrawing.MarkerType)
			{
				// CurChartType and HighLow are handled alike here.
				case MarkerType.CurChartType:
				case MarkerType.HighLow:
				{
					SeriesData.Series seriesPtr = seriesDrawing.GetSeries();

					if (seriesPtr.HasComponent(SeriesData.SeriesComponent.High) && 
						seriesPtr.HasComponent(SeriesData.SeriesComponent.Low))
					{
						int xCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.X);
						int highCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.High);
						int lowCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Low);

						// Missing Open or Close count as 0 so they can't raise the maximum, e.g. X
						// 10, High 10, Low 10, no Close, Open 12 gives 12.
						int closeCount = 0;
						int openCount = 0;

						if (seriesPtr.HasComponent(SeriesData.SeriesComponent.Close))
						{
							closeCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Close);
						}

						if (seriesPtr.HasComponent(SeriesData.SeriesComponent.Open))
						{
							openCount = seriesPtr.DataPointCount(SeriesData.SeriesComponent.Open);
						}

						// The series length is the longest of all its present components.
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
			// With no qualifying series, the outputs stay at 0, 0 and 0.
			minValue = 0.0;
			maxValue = 0.0;
			points = 0;

			// An exception leaves the outputs at whatever range they had reached.
			try
			{
				bool firstTime = true;
				SeriesData.Series seriesPtr; 
				double minData, maxData;
				int startingPoint, displayedPoints, endingPoint;

				foreach (SeriesDrawing seriesDrawingPtr in seriesDrawingList)
				{
					// Only reconciled series drawn on this axis take part.
					if (seriesDrawingPtr.IsReconciled && axis.DoesSeriesBelongToAxis(seriesDrawingPtr))
					{
						// points only grows, so each series is ranged against the longest series
						// seen so far.
						if (points < seriesDrawingPtr.MaxDataPoints)
						{
							points = seriesDrawingPtr.MaxDataPoints;
						}

						seriesPtr = seriesDrawingPtr.GetSeries();
						
						if (null != seriesPtr)
						{
							minData = maxData = 0.0;
							startingPoint = displayedPoints = 0;

							// The visible range is worked out against points, the longest length
							// so far, not against this series' own length.
							CalcDataPointRange(startDataPoint, endDataPoint, points, out startingPoint, out displayedPoints, out endingPoint);

							switch (seriesDrawingPtr.MarkerType)
							{
								case MarkerType.CurChartType:
								case MarkerType.HighLow:
									// The Y range always spans Low and High and widens for Close
									// and Open only when the series has them, e.g. Low 3..8, High
									// 5..10, Close 2..9 gives 2..10.
									if (AxisTypes.Y == axis.GetAxisType())
									{
										double minLow, maxLow, minHigh, maxHigh;
										double minClose, maxClose, minOpen, maxOpen;

										minLow = maxLow = minHigh = maxHigh = 0.0;
										minClose = maxClose = minOpen = maxOpen = 0.0;

										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Low, 
											startingPoint, displayedPoints, out minLow, out maxLow);
										seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.High, 
											startingPoint, displayedPoints, out minHigh, out maxHigh);

										minData = Math.Min(minLow, minHigh);
										maxData = Math.Max(maxLow, maxHigh);

										if (seriesPtr.HasComponent(SeriesData.SeriesComponent.Close))
										{
											seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Close, 
												startingPoint, displayedPoints, out minClose, out maxClose);

											minData = Math.Min(minData, minClose);
											maxData = Math.Max(maxData, maxClose);
										}

										if (seriesPtr.HasComponent(SeriesData.SeriesComponent.Open))
										{
											seriesPtr.FindMinMaxValues(SeriesData.SeriesComponent.Open, 
												startingPoint, displayedPoints, out minOpen, out maxOpen);

											minData = Math.Min(minData, minOpen);
											maxData = Math.Max(maxData, maxOpen);
										}
									}
									else
									{
										// Other axes, such as X, use the component that the axis
										// maps to.
										seriesPtr.FindMinMaxValues(axis.GetSeriesComponentType(), 
											startingPoint, displayedPoints, out minData, out maxData);
									}

									break;
								default:
									seriesPtr.FindMinMaxValues(axis.GetSeriesComponentType(), 
										startingPoint, displayedPoints, out minData, out maxData);
									break;
							}

							// The first series seeds the range so that the zero starting values
							// don't widen it.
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
			// The base type's objects are added first, so the high-low markers follow them in the
			// list.
			base.GenerateGridDrawingObjects(grid, seriesDrawingList, axisMap, visualGridObjList, startDataPoint, endDataPoint);

			try
			{
				MarkerType markerType;
				SeriesMarker2DHighLow highLowOne;

				foreach (SeriesDrawing seriesDrawingPtr in seriesDrawingList)
				{
					if (seriesDrawingPtr.IsReconciled)
					{
						markerType = seriesDrawingPtr.MarkerType;

						switch (markerType)
						{
							case MarkerType.CurChartType:
							case MarkerType.HighLow:
								// Each marker builds its drawing objects for the requested range
								// before it is added.
								highLowOne = new SeriesMarker2DHighLow(grid, seriesDrawingPtr, axisMap);
								highLowOne.GenerateDrawingObjects(startDataPoint, endDataPoint);
								visualGridObjList.Add(highLowOne);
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

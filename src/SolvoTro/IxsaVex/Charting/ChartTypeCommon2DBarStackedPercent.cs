/*
 * Percent stacked bar chart type: each data point's stack is scaled so the series' shares add up
 * to 100. GetAxisData fixes the Y range at 0 to 100 and moves bar series onto the primary axes,
 * while other axes use the inherited calculation. HandleBarSeriesList builds one marker per series
 * up front. It then walks the points in view, turns each series' value into a percentage of that
 * point's total, and hands each marker its percentage and the running offset below it.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBarStackedPercent.
	/// </summary>
	internal class ChartTypeCommon2DBarStackedPercent : ChartTypeCommon2DBarStacked
	{
		public ChartTypeCommon2DBarStackedPercent()
		{
		}

		public override ChartType GetChartType()
		{
			return ChartType.BarStackedPercent2D;
		}

		public override void GetAxisData(
			AxisBase axis, SeriesDrawingCollection seriesDrawingList, 
			int startDataPoint, int endDataPoint, out double minValue, out double maxValue, out int points)
		{
			if(AxisTypes.Y!=axis.GetAxisType())
			{
				base.GetAxisData(axis,seriesDrawingList,startDataPoint,endDataPoint,out minValue,out maxValue,out points);
			}
			else
			{
				// The Y range is fixed rather than computed from data, since every stack runs from
				// 0 to at most 100; points is the length of the longest Bar or CurChartType
				// series, or 0 if there is none.
				minValue = 0.0;
				maxValue = 100.0;
				points = 0;
				
				try
				{
					// get max data points and make sure they are mapped to main axes
					foreach(SeriesDrawing seriesDrawing in seriesDrawingList)
					{					
						// if series defaults back to base chart type
						if(MarkerType.Bar==seriesDrawing.MarkerType ||
							MarkerType.CurChartType==seriesDrawing.MarkerType)
						{
							seriesDrawing.MapToXPrime = false; // all series are to be plotted against X axis
							seriesDrawing.MapToYPrime = false; // all series are to be plotted against Y axis

							if (points < seriesDrawing.MaxDataPoints)
							{ 
								points = seriesDrawing.MaxDataPoints;
							}
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}

		protected override bool HandleBarSeriesList(Grid grid, ArrayList barList, Hashtable axisMap, ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			try
			{
				// can't determine best way to create these without passing series count ahead of time
				ArrayList percentCalculateMarkerList= new ArrayList(barList.Count);
				// Markers are created before any value is computed because each one receives its
				// slices point by point in the loop below; p+1 numbers them from 1.
				for(int p=0; p<barList.Count; p++)
				{
					SeriesMarker2DBarStackedPercent barMarker = 
                        AllocatePercentBarSeriesMarker(grid, (SeriesDrawing)barList[p], 
						axisMap, p+1, barList.Count);

					percentCalculateMarkerList.Add(barMarker);
				}

				int points=0;
				// find the max data points across each series to be plotted
				foreach(SeriesDrawing seriesDrawing in barList)
				{					
					if (points < seriesDrawing.MaxDataPoints)
					{ 
						points = seriesDrawing.MaxDataPoints;
					}
				}

				int startDataIndex=0;
				int endDataIndex=0;

				int pointsToShow=0;
				CalcDataPointRange(startDataPoint, endDataPoint, points,
					out startDataIndex, out endDataIndex, out pointsToShow);

				double[] srcSeriesValues= new double[barList.Count];				
				double[] dataPointPercentCalculatedValues= new double[barList.Count];

				AxisX axisX = (AxisX)axisMap[AxisTypes.X];
				{			
					double tmpValue;
					//for each data points
					for(int forwardIndex=0; forwardIndex<pointsToShow; forwardIndex++)
					{
						int seriesIndex=0;
						foreach(SeriesDrawing seriesDrawing in barList)
						{
							// sum the data points for a stack
							tmpValue= 0.0;
							// A hidden point counts as 0, and a negative value is clamped to 0, so
							// neither changes the stack total.
							if (seriesDrawing.IsDataPointVisible(
								axisX.GetSortedDataPoint(forwardIndex + startDataIndex)))
							{
								tmpValue = seriesDrawing.GetSeries().GetValue(
									SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y,
									axisX.GetSortedDataPoint(forwardIndex + startDataIndex));
								
								// negative stack data points are set to 0
								if(tmpValue<0.0)
								{
									tmpValue = 0.0;
								}
							}
							srcSeriesValues[seriesIndex]=tmpValue;
							seriesIndex++;
						}
						double totalForDataPoint=0.0;
						
						for(int p=0; p<barList.Count; p++)
						{
							totalForDataPoint += srcSeriesValues[p];
						}
						
						for(int t=0; t<barList.Count; t++)
						{
							// Example: values 30, 10 and -5 become 30, 10 and 0, total 40, giving
							// 75, 25 and 0 percent; a zero total gives 0 for every series instead
							// of dividing by zero.
							dataPointPercentCalculatedValues[t] = (totalForDataPoint > 0.0) ? (srcSeriesValues[t]/totalForDataPoint)*100.0 : 0.0;
						}

						int tmpSeriesInd=0;
						// Each slice starts where the previous ones end: for 75, 25 and 0 the
						// offsets are 0, 75 and 100.
						double stackOffset = 0.0;
						foreach(SeriesMarker2DBarStackedPercent barMarker in percentCalculateMarkerList)
						{
							barMarker.GeneratePercentBarMarker(forwardIndex + startDataIndex, 
								dataPointPercentCalculatedValues[tmpSeriesInd],
								stackOffset);

							stackOffset += dataPointPercentCalculatedValues[tmpSeriesInd];

							tmpSeriesInd++;
						}
					}
					// Markers reach the visible list only after every point is processed; an
					// exception anywhere is swallowed, none are added, and the method still
					// returns true.
					foreach(SeriesMarker2DBarStackedPercent barMarker in percentCalculateMarkerList)
					{
						visualGridObjList.Add(barMarker);
					}
				}
			}
			catch(Exception)
			{
			}
			return true;
		}
		
		protected virtual SeriesMarker2DBarStackedPercent AllocatePercentBarSeriesMarker(
            Grid grid, SeriesDrawing seriesDrawing, Hashtable axisMap, int nthSeries, int totalSeries)
		{
            return new SeriesMarker2DBarStackedPercent(grid, 
                seriesDrawing, axisMap, nthSeries, totalSeries);
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarPercent(legendObjPtr);
		}
	}
}

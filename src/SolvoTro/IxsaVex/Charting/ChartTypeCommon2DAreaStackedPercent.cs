using System;
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DAreaStackedPercent.
	/// </summary>
	internal class ChartTypeCommon2DAreaStackedPercent : ChartTypeCommon2DAreaStacked
	{
		public override ChartType GetChartType()
		{
			return ChartType.AreaStackedPercent2D;
		}

		/// <summary>
		/// On the Y axis a percent chart always spans 0 to 100, so the data is not scanned for a
		/// range. Other axes use the stacked logic.
		/// </summary>
		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint, out double minValue, out double maxValue, out int points)
		{
			if(AxisTypes.Y!=axis.GetAxisType())
			{
				base.GetAxisData(axis,seriesDrawingList,startDataPoint,endDataPoint,out minValue,out maxValue,out points);
			}
			else
			{
				minValue = 0.0;
				maxValue = 100.0;
				points = 0;

				// Only counts points and maps the area series onto the primary axes. An exception
				// leaves the range at 0 to 100.
				try
				{
					// get max data points and make sure they are mapped to main axes
					foreach(SeriesDrawing seriesDrawing in seriesDrawingList)
					{					
						// if series defaults back to base chart type
						if(MarkerType.Area==seriesDrawing.MarkerType ||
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

		/// <summary>
		/// Converts each series value at each point into its share of that point's total. Then it
		/// stacks the shares as areas, in list order.
		/// </summary>
		protected override bool HandleAreaSeriesList(Grid grid, ArrayList areaList, Hashtable axisMap, ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			try
			{
				// find the max data points across each series to be plotted
				int maxPoints=0;
				foreach(SeriesDrawing seriesDrawing in areaList)
				{					
					if (maxPoints < seriesDrawing.MaxDataPoints)
					{ 
						maxPoints = seriesDrawing.MaxDataPoints;
					}
				}

				int tmpStartIndex=0;
				int tmpEndIndex=0;

				int tmpPointsToShow=0;
				CalcDataPointRange(startDataPoint, endDataPoint, maxPoints,
					out tmpStartIndex, out tmpEndIndex, out tmpPointsToShow);

				// Reused for every data point and holds one value per series at that point.
				double[] srcSeriesValues= new double[areaList.Count];
				// Holds one row per series, and each row holds one percentage per visible point.
				ArrayList dataPointPercentCalcArray= new ArrayList(areaList.Count);

				// create array of data points per series
				// for each data point we need to add up series vals to come up with total           
				for(int x=0; x<areaList.Count; x++)
				{
					double[] valueArrays= new double[tmpPointsToShow];
					for(int i=0; i<tmpPointsToShow; i++)
					{
						valueArrays[i]= 0.0;						
					}
					dataPointPercentCalcArray.Add(valueArrays);
				}

				// get each series value
				AxisX axisX = (AxisX)axisMap[AxisTypes.X];
				{			
					double tmpValue;
					for(int forwardIndex=0; forwardIndex<tmpPointsToShow; forwardIndex++)
					{
						int seriesIndex=0;
						foreach(SeriesDrawing seriesDrawing in areaList)
						{
							tmpValue= 0.0;
							// Reads through the X axis's sorted order, so the values line up with
							// the order the categories are drawn in.
							if (seriesDrawing.IsDataPointVisible(
								axisX.GetSortedDataPoint(forwardIndex + tmpStartIndex)))
							{
								tmpValue = seriesDrawing.GetSeries().GetValue(
									SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y,
									axisX.GetSortedDataPoint(forwardIndex + tmpStartIndex));
								// Negatives count as 0, so the shares at each point add up to 100.
								if(tmpValue<0.0)
									tmpValue = 0.0;
							}
							srcSeriesValues[seriesIndex]=tmpValue;
							seriesIndex++;
						}
						double totalForDataPoint=0.0;
						for(int p=0; p<areaList.Count; p++)
						{
							totalForDataPoint += srcSeriesValues[p];
						}
						for(int t=0; t<areaList.Count; t++)
						{
							double[] calcRow = ((double[])dataPointPercentCalcArray[t]);
							// Worked example: values 1, 3 and 4 give a total of 8, so the shares
							// are 12.5, 25 and 50.
							calcRow[forwardIndex] = totalForDataPoint > 0.0 ? (srcSeriesValues[t]/totalForDataPoint)*100.0 : 0.0;
						}
					}
        
					// The stack offsets here are in pixels and start from 0 for this chart alone.
					float[] newStackValues= new float[tmpPointsToShow];

					// reset stack vals since areaSeries and areaPercent might be same chart
					for (int i=0; i < tmpPointsToShow; i++)
					{
						newStackValues[i] = 0.0f;
					}
		
					int xPercentCalcIndex=0;
					foreach(SeriesDrawing seriesDrawing in areaList)
					{			
						// The marker's position counts from 1 and follows the row index.
						SeriesMarker2DAreaStackedPercent areaMarker = new SeriesMarker2DAreaStackedPercent(grid, 
                            seriesDrawing, axisMap, xPercentCalcIndex+1, areaList.Count);

						double[] dataPointPercentCalcRow = (double[])dataPointPercentCalcArray[xPercentCalcIndex];

						areaMarker.GeneratePercentAreaMarker(dataPointPercentCalcRow, newStackValues, startDataPoint, endDataPoint);
					
						visualGridObjList.Add(areaMarker);
				
						xPercentCalcIndex++;
					}
				}
			}
			catch(Exception)
			{
			}
			// Returns true even when an exception stopped the building part way.
			return true;
		}

		/// <summary>
		/// Every series gets the percent icon.
		/// </summary>
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconAreaPercent(legendObjPtr);
		}
	}
}

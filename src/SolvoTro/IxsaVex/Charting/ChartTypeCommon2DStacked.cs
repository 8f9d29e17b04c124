using System;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DStacked.
	/// </summary>
	internal class ChartTypeCommon2DStacked : ChartTypeCommon2DCategory
	{
		/// <summary>
		/// Series drawn with this chart's own marker are forced off data labels and onto the
		/// primary axes, so every stacked series shares one scale. Series with other marker types
		/// keep their settings.
		/// </summary>
		public override void ReconcileSeriesDrawingProperties (SeriesDrawing seriesDrawing)
		{
			try
			{
				if(this.GetDefaultMarkerType()==seriesDrawing.MarkerType ||
					MarkerType.CurChartType==seriesDrawing.MarkerType)
				{
					seriesDrawing.MarkerLabelsOn = false; // do not render data labels
					seriesDrawing.MapToXPrime = false; // all series are to be plotted against X axis
					seriesDrawing.MapToYPrime = false; // all series are to be plotted against Y axis
				}

				// Runs after the stacked overrides, so whatever the base class applies is layered
				// on top of them.
				base.ReconcileSeriesDrawingProperties(seriesDrawing);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fills minValue, maxValue and points for one axis. X and the prime axes use the category
		/// logic from the base class. Only the Y axis sums the stack.
		/// </summary>
		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint, out double minValue, out double maxValue, out int points)
		{
			minValue = 0.0;
			maxValue = 0.0;
			points = 0;
			
			// category axis calc
			if (AxisTypes.X==axis.GetAxisType())
			{
				// The X axis is forced to category mode before the base class computes its range.
				axis.AxisMode = AxisMode.Category;

				base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint,
					out minValue, out maxValue, out points);
			}
				// XPrime calc
			else if (AxisTypes.YPrime == axis.GetAxisType() || AxisTypes.XPrime == axis.GetAxisType())
			{
				base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint,
					out minValue, out maxValue, out points);
			}
				// Y calc
			else
			{
				// Any exception leaves the outputs at the zeros set above.
				try
				{
					// get max data points from any and all series to be plotted
					foreach(SeriesDrawing seriesDrawing in seriesDrawingList)
					{					
						// if series defaults back to base chart type		
						if(this.GetDefaultMarkerType()==seriesDrawing.MarkerType ||
							MarkerType.CurChartType==seriesDrawing.MarkerType)
						{
							seriesDrawing.MapToXPrime = false; // all series are to be plotted against X axis
							seriesDrawing.MapToYPrime = false; // all series are to be plotted against Y axis

							// Points is the longest series among those that stack, for example 5
							// when the series hold 3 and 5 points.
							if (points < seriesDrawing.MaxDataPoints)
							{ 
								points = seriesDrawing.MaxDataPoints;
							}	
						}
					}

					int startDataIndex=0;
					int endDataIndex=0;

					int pointsToShow=0;
					// Turns the requested start and end into a start index and a count over the
					// longest series.
					CalcDataPointRange(startDataPoint, endDataPoint, points,
						out startDataIndex, out endDataIndex, out pointsToShow);

					// Holds one running total per visible data point, so it is sized to
					// pointsToShow and not to the full series length.
					double[] stackValues= new double[pointsToShow];
					int i;
					for (i=0; i < pointsToShow; i++)
					{
						stackValues[i] = 0.0;
					}
					double tmpMinValue=System.Double.NaN;
					double tmpMaxValue=System.Double.NaN;

					// loop thru val array to find min and max vals
					foreach(SeriesDrawing seriesDrawing in seriesDrawingList)
					{					
						// gather the stack values
						if(this.GetDefaultMarkerType()==seriesDrawing.MarkerType ||
							MarkerType.CurChartType==seriesDrawing.MarkerType)
						{
							SolvoTro.IxsaVex.SeriesData.Series series = seriesDrawing.GetSeries();

							for (i=0; i < pointsToShow; i++)
							{
								if(seriesDrawing.IsDataPointVisible(startDataIndex + i))
								{
									// Only positive values add to a stack; negatives count as 0.
									// Stacks of 2, -1 and 3 at one point reach 5.
									stackValues[i] += Math.Max(0,series.GetValue(axis.GetSeriesComponentType(), startDataIndex + i));
								}
							}
						}
						else
						{
							// otherwise calculate the min/max
							SolvoTro.IxsaVex.SeriesData.Series series = seriesDrawing.GetSeries();
				
							double minVal= Double.NaN;
							double maxVal= Double.NaN;
				
							// Series with other marker types are not stacked. Their own range
							// widens the axis through the min and max checks below.
							series.FindMinMaxValues(axis.GetSeriesComponentType(), startDataIndex, endDataIndex, out minVal, out maxVal);
				
							if((minVal!=Double.NaN) && (maxVal!=Double.NaN))
							{
								if(Double.NaN.Equals(tmpMinValue))
								{
									tmpMinValue = minVal;
								}
								else if(minVal < tmpMinValue)
								{
									tmpMinValue = minVal;
								}
					
								if(Double.NaN.Equals(tmpMaxValue))
								{
									tmpMaxValue = maxVal;
								}
								else if(tmpMaxValue < maxVal)
								{
									tmpMaxValue = maxVal;
								}	
							}
						}
					}
					// take the max value found in stack values
					for (i=0; i < pointsToShow; i++)
					{
						// maxValue starts at 0, so the axis maximum is never below 0, even when
						// every stack is empty.
						if(maxValue<stackValues[i])
						{
							maxValue = stackValues[i];
						}
					}

					// minValue also starts at 0. It only drops when a series that is not stacked
					// has a negative minimum.
					if(!Double.NaN.Equals(tmpMinValue) && tmpMinValue < minValue)
						minValue = tmpMinValue;
					if(!Double.NaN.Equals(tmpMaxValue) &&  maxValue < tmpMaxValue)
						maxValue = tmpMaxValue;
				}
				catch(Exception)
				{
				}
			}
		}
	}
}

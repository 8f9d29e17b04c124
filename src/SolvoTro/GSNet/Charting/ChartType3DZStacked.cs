using System;
using System.Collections;
using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;


namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for ChartType3DZStacked.
	/// </summary>
	[CLSCompliant(true)]

	public class ChartType3DZStacked : ChartType3DBase
	{
		//---------------------------------------------
		public ChartType3DZStacked()
		{
		}

        //---------------------------------------------
        public override void ReconcileAxisProperties(Hashtable axisMap)
        {
            // The stacked charts use category mode on both X and Z; Z stays gap aligned.
            base.ReconcileAxisProperties(axisMap);
            Axis3DX axisX = (Axis3DX)axisMap[AxisTypes.X3D];
            if (axisX != null)
            {
                axisX.AxisMode = AxisMode.Category;
            }
            Axis3DZ axisZ = (Axis3DZ)axisMap[AxisTypes.Z3D];
            if (axisZ != null)
            {
                axisZ.IsGapAligned = true;
                axisZ.AxisMode = AxisMode.Category;
            }

            return ;
        }

		//---------------------------------------------
		public override void GetAxisData(
            AxisBase axis, 
            SeriesDrawingCollection seriesDrawingList, 
            int startDataPoint, int endDataPoint,
			out double minValue, out double maxValue, out int points)
		{
			// All outputs start at 0, so if an exception is swallowed below, the Y axis falls back
			// to 0..0.
			minValue = 0;
			maxValue = 0;
			points = 0;

			//If the axis is bottom, call the parent which will do the computation for us.
			if( AxisTypes.X3D==axis.GetAxisType())
			{
				axis.AxisMode = AxisMode.Category;
				base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint, out minValue, out maxValue, out points);
			}
            else if (AxisTypes.Z3D == axis.GetAxisType())
            {
                // Z has a single category slot from 0 to 1, because all series share one stack.
                axis.AxisMode = AxisMode.Category;
                minValue = 0;
                maxValue = 1;
                points = 1;
            }
			else
			{
				try
				{
					// A BestFit scale is forced to ZeroOrigin so the stacks rise from zero.
					if(((Axis3DY)axis).AxisScale == AxisScaleType.BestFit)
					{
						((Axis3DY)axis).AxisScale =  AxisScaleType.ZeroOrigin;
					}

                    // Set flag for all series to map against X2/Y2 without this future transformation 
                    foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
                    {
                        if ((seriesDrawing.IsReconciled == true))
                        {
                            if (CanMarkerCoexist(seriesDrawing.MarkerType) == true)
                            {
                                seriesDrawing.MapToXPrime = false;
                                seriesDrawing.MapToYPrime = false;

                                // points becomes the largest MaxDataPoints of any reconciled,
                                // coexisting series.
                                if (points < seriesDrawing.MaxDataPoints)
                                    points = seriesDrawing.MaxDataPoints;
                            }
                        }
                    }

					//	 Find the max range of stratumed-values across all data points

					int	iStartDP, iEndDP, iReconciledDP;
					CalcDataPointRange(startDataPoint, endDataPoint, points,
						out iStartDP, out iEndDP, out iReconciledDP);

					// The checked cast throws on a negative count, and the empty catch then leaves
					// maxValue at 0.
					double[]	accDPArray = new double[checked((uint)iReconciledDP)];							// Sum of all series on this data point
					for(int i=0;i<iReconciledDP;i++)											// for all data points
					{
						accDPArray[i] = 0;
					}

					foreach(SeriesDrawing seriesDrawing in seriesDrawingList)								// for THIS series
					{
						if (seriesDrawing.IsReconciled == true && CanMarkerCoexist(seriesDrawing.MarkerType) == true)				// if THIS series is chart-ZStacked
						{
							Series series = seriesDrawing.GetSeries();
							for(int i=0;i<iReconciledDP;i++)									//  and for all its data points
							{
								if (seriesDrawing.IsDataPointVisible(iStartDP + i))
								{
									// Negative values are clamped to 0, so they never lower a
									// stack total and the Y minimum stays 0.
									accDPArray[i] += Math.Max(0, series.GetValue(axis.GetSeriesComponentType(),
										iStartDP + i));				// +     y-value (seperately for every data point)
								}
							}
						}
					}

					// If that accumulated value is larger than any value of any series 
					// the accumulated value is our new maximum
					for(int i=0;i<iReconciledDP;i++)
					{
						// maxValue is the tallest stack over the visible range. Example: series
						// 3,5 and 4,1 give sums 7,6, so max is 7.
						if (maxValue < accDPArray[i])
						{
							maxValue = accDPArray[i];
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}

        //---------------------------------------------
        protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext context, out Marker3DSingleFile marker3DSingleFile)
        {
            // This base draws nothing; subclasses build the geometry.
            marker3DSingleFile = null;
        }
	}
}

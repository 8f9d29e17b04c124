/*
 * Linear value axis for 3D charts. It forces log and date axes into linear value mode, then maps
 * the calculated data range onto the active minimum and maximum according to the chosen scale
 * type. minAxisValueCalculated and maxAxisValueCalculated must already be filled before
 * PrepareAxisCoordinateSystem runs. The X, Y and Z 3D axes below derive from it. It accepts any
 * series and adds no drawing objects of its own.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	[Browsable(true)]
	public class Axis3DLinear :AxisLinear
	{
		/// <summary>
		/// Hidden from the property browser; unlike the other settings here, changing it raises no
		/// layout recalculation.
		/// </summary>
		[NotifyParentProperty(true),Browsable(false),DefaultValue(4)] 
		public override int TickSize
		{
			get { return tickSize; }
			set { tickSize = value; }
		}

		public Axis3DLinear() : base() { }



		public override void PrepareAxisCoordinateSystem(Rectangle rect) 
		{
			// Any exception is swallowed, leaving activeMinValue and activeMaxValue as far as they
			// had been set.
			try
			{
				// The scale is read once before the mode change, so the switch below uses that
				// value.
				AxisScaleType scale = AxisScale;

				// First check again that the axis is not log, date
				if(AxisMode == AxisMode.ValueLog || AxisMode == AxisMode.Date)
				{                                    
					// Only log and date modes change; a category axis keeps its mode.
					this.AxisMode = AxisMode.ValueLinear;
				}

				switch(scale)
				{

					// The range is stretched to include zero. For example, calculated 5..40
					// becomes 0..40, and -10..-3 becomes -10..0.
					case AxisScaleType.ZeroOrigin :
						activeMaxValue = maxAxisValueCalculated;
						if(activeMaxValue < 0) activeMaxValue = 0;
						if(minAxisValueCalculated > 0)
							activeMinValue = 0;
						else
							activeMinValue = minAxisValueCalculated;
						break;

					case AxisScaleType.UserDefined :
						// User bounds can only widen the data range. For example, user 0..50 with
						// data 5..80 gives 0..80. If the user maximum is not above the user
						// minimum, the bare data range is used.
						if(userMaxValue > userMinValue)
						{
							if(userMaxValue < maxAxisValueCalculated)
								activeMaxValue = maxAxisValueCalculated;
							else
								activeMaxValue = userMaxValue;

							if(minAxisValueCalculated < userMinValue)
								activeMinValue = minAxisValueCalculated;
							else
								activeMinValue = userMinValue;
						}
						else
						{
							activeMaxValue = maxAxisValueCalculated;
							activeMinValue = minAxisValueCalculated;                    
						}
						
						break;	
						
					case AxisScaleType.BestFit :
						activeMaxValue = maxAxisValueCalculated;
						activeMinValue = minAxisValueCalculated;
						break;

					case AxisScaleType.AutoRound :
						// A positive tick count takes precedence; otherwise the major tick
						// interval drives the rounding.
						if(MajorTickCount > 0)
						{
							AutoRoundValuesForTickCount(minAxisValueCalculated, maxAxisValueCalculated, MajorTickCount, out activeMinValue, out activeMaxValue);
						}
						else
						{
							AutoRoundValuesForTickInterval(minAxisValueCalculated, maxAxisValueCalculated, majorTickInterval, out activeMinValue, out activeMaxValue);
						}
						break;

					case AxisScaleType.SmartScaling :
						if(MajorTickCount > 0)
						{
							SmartScalingValuesForTickCount(minAxisValueCalculated, maxAxisValueCalculated, MajorTickCount, out activeMinValue, out activeMaxValue);
						}
						else
						{
							SmartScalingValuesForTickInterval(minAxisValueCalculated, maxAxisValueCalculated, majorTickInterval, out activeMinValue, out activeMaxValue);
						}
						break;

				}
			}
			catch(Exception) 	
			{
			}
		}



		public override bool DoesSeriesBelongToAxis(SeriesDrawing seriesDrawing)
		{
			return true;
		}


		/// <summary>
		/// Intentionally adds nothing to the grid, axis or map collections.
		/// </summary>
		public override void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, Hashtable axisMap)
		{

		}


	}
}

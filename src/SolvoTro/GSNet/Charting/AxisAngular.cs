/*
 * Implements the angular (circular) axis of a polar chart, mapping data angles to points on a
 * circle and device points back to angles. Layout runs in a fixed order: ReconcileAxisToData fills
 * the calculated min, max and point count, then PrepareAxisCoordinateSystem sets the centre and
 * radius and picks the active range from AxisScale, and only after that do the transform methods
 * give meaningful results, because they read originWorldPoint, axisRadius and activeMinValue.
 * TransformPoint turns an angle into a unit direction that TransformPointOnAxis and
 * TransformPointFromCenter scale, the latter using an optional AxisRadial for the distance from
 * the centre. GenerateDrawingObjects emits the grid and the axis visual, and two serialization
 * pairs save and restore the settings.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Xml;
using System.ComponentModel;
using System.ComponentModel.Design;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	#region AngularAxis

	/// <summary>
	/// Angular axis component; every public setter stores its value and raises
	/// FireRecalcLayoutEvent so the chart can redo layout with the new setting.
	/// </summary>
	[TypeConverter(typeof(AxisConverter))]
	[DescriptionAttribute("Expand to see Axis properties")]
	[Browsable(true)]
	public class AxisAngular : AxisBase
	{
		#region Private Members

		private AxisScaleType propAxisScale;
		private PolarAxisPositionType propAxisStartLocation;
		private RotationDirection propRotationDirection;
		private AngularUnits propAngularUnits;
		/// <summary>
		/// Length of one full turn in axis units; the setter keeps it positive, so TransformPoint
		/// never divides by zero through it.
		/// </summary>
		private float propDegreesPerRevolution;
		//---- Max/min supplied by the user overrides any calculated value
		private double propUserMinValue;
		private double propUserMaxValue;
		//---- Tick Marks
		private double propMajorTickInterval;
		private TickDrawStyle propTickDrawStyle;
		private TickMode propTickMode;
		private int propMinorTicks;
		private int propTickSize;
		//---- Labels
		private bool propLabelUnitsOn;


		// ----- Angular Values
		private int propStartAngle;


		private double propGridLineStartRadius;
		private double propGridLineEndRadius;


		//---- Working values
		internal double minAxisValueCalculated;
		internal double maxAxisValueCalculated;
		internal int totalDataPoints;
		/// <summary>
		/// Square bounding box of the axis circle, set by SetWorldExtents; GenerateDrawingObjects
		/// builds its ellipses from it.
		/// </summary>
		internal System.Drawing.Rectangle worldExtent;
		internal System.Drawing.Point originWorldPoint;
		internal int axisRadius;
		/// <summary>
		/// Half-width of the hit-test ring around the axis circle, used to inflate and deflate
		/// worldExtent in GenerateDrawingObjects.
		/// </summary>
		private int hitTestOffset;
		/// <summary>
		/// Active range chosen by PrepareAxisCoordinateSystem; activeMinValue is the data angle
		/// that sits at the start position.
		/// </summary>
		internal double activeMinValue;
		internal double activeMaxValue;
		/// <summary>
		/// Major tick spacing in axis units, set by CalculateIntervalSpan.
		/// </summary>
		internal double intervalSpan;

		/// <summary>
		/// Optional companion radial axis; when present, TransformPointFromCenter scales radial
		/// values by its active range instead of putting every point on the rim.
		/// </summary>
		internal AxisRadial axisRadialHelper = null;

		#endregion

		/// <summary>
		/// An angular axis with the defaults of its properties. With a radial axis, marker
		/// points are placed by the radial axis' values.
		/// </summary>
		public AxisAngular()
		{
			propAxisScale = AxisScaleType.ZeroOrigin;
			propAxisStartLocation = PolarAxisPositionType.Right;
			propRotationDirection = RotationDirection.CounterClockwise;
			propAngularUnits = AngularUnits.Degrees;
			propDegreesPerRevolution = 360f;
			propUserMinValue = 0d;
			propUserMaxValue = 0d;
			propMajorTickInterval = 0d;
			propTickDrawStyle = TickDrawStyle.ThroughAxis;
			propTickMode = TickMode.OnStartAtMinValue;
			propMinorTicks = 0;
			propTickSize = 4;
			propLabelUnitsOn = true;
			propStartAngle = 0;
			propGridLineStartRadius = -1f;
			propGridLineEndRadius = -1f;
		}

		/// <summary>
		/// Chains to the default constructor first, so all property defaults are set before the
		/// radial helper is stored.
		/// </summary>
		public AxisAngular(AxisRadial axisRadial) : this()
		{
			axisRadialHelper = axisRadial;
		}

		#region Properties

		[Browsable(true), 
		Description("Determines where/how the axis obtains the value range for the axis."), 
		DefaultValue(AxisScaleType.ZeroOrigin),
		NotifyParentProperty(true)]
		public AxisScaleType AxisScale
		{
			get 
			{
				return propAxisScale;
			}
			set 
			{
				propAxisScale = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), 
		Description("Defines the angular staring position for the min value of the axis."), 
		DefaultValue(PolarAxisPositionType.Right),
		NotifyParentProperty(true)]
		public PolarAxisPositionType StartPosition
		{
			get 
			{
				return propAxisStartLocation;
			}
			set 
			{
				propAxisStartLocation = value;
				FireRecalcLayoutEvent();
			}
		}


		[Browsable(true), 
		Description("Defines which direction the series will display around the origin."), 
		DefaultValue(RotationDirection.CounterClockwise),
		NotifyParentProperty(true)]
		public RotationDirection RotationDirection
		{
			get 
			{
				return propRotationDirection;
			}
			set 
			{
				propRotationDirection = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), 
		Description("Determines the units for the angular values on the axis."), 
		DefaultValue(AngularUnits.Degrees),
		NotifyParentProperty(true)]
		public AngularUnits AngularUnits
		{
			get 
			{
				return propAngularUnits;
			}
			set 
			{
				propAngularUnits = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), 
		Description("Determines the number of degress for one full revolution of the axis."), 
		DefaultValue(360f),
		NotifyParentProperty(true)]
		public float DegreesPerRevolution
		{
			get 
			{
				return propDegreesPerRevolution;
			}
			// Zero or negative values are silently ignored and raise no layout event, which keeps
			// the revolution length usable as a divisor.
			set 
			{
				if(0 < value)
				{
					propDegreesPerRevolution = value;
					FireRecalcLayoutEvent();
				}
			}
		}

		#region Max/Min Axis Value

		[Browsable(true), 
		Description("User defined minimum axis value."), 
		DefaultValue(0d),
		NotifyParentProperty(true)]
		public double MinAxisValueUser
		{
			get 
			{
				return propUserMinValue;
			}
			set 
			{
				propUserMinValue = value;
				FireRecalcLayoutEvent();
			}
		}
			

		[Browsable(true), 
		Description("User defined maximum axis value."), 
		DefaultValue(0d),
		NotifyParentProperty(true)]
		public double MaxAxisValueUser
		{
			get 
			{
				return propUserMaxValue;
			}
			set 
			{
				propUserMaxValue = value;
				FireRecalcLayoutEvent();
			}
		}

		#endregion

		#region Tick Marks

		[Browsable(true), 
		Description("Defines the interval between major tick marks."), 
		DefaultValue(0d),
		NotifyParentProperty(true)]
		public double MajorTickInterval
		{
			get 
			{
				return propMajorTickInterval;
			}
			set 
			{
				propMajorTickInterval = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), 
		Description("Determines how the tick marks draw when turned on."), 
		DefaultValue(TickDrawStyle.ThroughAxis),
		NotifyParentProperty(true)]
		public TickDrawStyle TickDrawStyle
		{
			get 
			{
				return propTickDrawStyle;
			}
			set 
			{
				propTickDrawStyle = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), 
		Description("Turns tick marks on and off."), 
		DefaultValue(TickMode.OnStartAtMinValue),
		NotifyParentProperty(true)]
		public TickMode TickMode
		{
			get 
			{
				return propTickMode;
			}
			set 
			{
				propTickMode = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), 
		Description("Defines the number of minor ticks to display between each major tick."), 
		DefaultValue(0),
		NotifyParentProperty(true)]
		public int MinorTicks
		{
			get 
			{
				return propMinorTicks;
			}
			set 
			{
				propMinorTicks = value;
				FireRecalcLayoutEvent();
			}
		}

		[Browsable(true), 
		Description("Defines the size of the tick marks."), 
		DefaultValue(4),
		NotifyParentProperty(true)]
		public int TickSize
		{
			get 
			{
				return propTickSize;
			}
			set 
			{
				propTickSize = value;
				FireRecalcLayoutEvent();
			}
		}

		#endregion

		#region Labels

		[Browsable(true), 
		Description("Enables the labels to write out Radians or ° units along with the data value"), 
		DefaultValue(true),
		NotifyParentProperty(true)]
		public bool LabelUnitsOn
		{
			get 
			{
				return propLabelUnitsOn;
			}
			set 
			{
				propLabelUnitsOn = value;
				FireRecalcLayoutEvent();
			}
		}

		#endregion
     
		#region Angular Values

		/// <summary>
		/// Read only when StartPosition is UseStartAngle; it is taken as degrees in both unit
		/// modes, since TransformPoint multiplies by pi/180 and TransformToValue takes
		/// StartAngle/360 of a revolution.
		/// </summary>
		[Browsable(true), 
		Description("Defines a start angle for the axis. Must have StartPosition equal to UseStartAngle"), 
		DefaultValue(0),
		NotifyParentProperty(true)]
		public int StartAngle
		{
			get 
			{
				return propStartAngle;
			}
			set 
			{
				propStartAngle = value;
				FireRecalcLayoutEvent();
			}
		}

		#endregion


		[DescriptionAttribute("Defines the starting value for all grid lines."),
		Browsable(true), 
		DefaultValue(-1f),
		NotifyParentProperty(true)]
		public double GridLineStartRadius 
		{
			get 
			{ 
				return propGridLineStartRadius;
			}
			set 
			{
				// Unlike the other setters, the grid line radius setters raise the layout event
				// only when the value actually changes.
				if (propGridLineStartRadius != value)
				{
					propGridLineStartRadius = value;
					FireRecalcLayoutEvent();
				}
			}
		}

		[DescriptionAttribute("Defines the ending value for all grid lines."),
		Browsable(true), 
		DefaultValue(-1f),
		NotifyParentProperty(true)]
		public double GridLineEndRadius
		{
			get 
			{ 
				return propGridLineEndRadius;
			}
			set 
			{
				if (propGridLineEndRadius != value)
				{
					propGridLineEndRadius = value;
					FireRecalcLayoutEvent();
				}
			}
		}

		#endregion

		#region AxisBase Overrides

		public override SolvoTro.IxsaVex.SeriesData.SeriesComponent GetSeriesComponentType()
		{
			return SolvoTro.IxsaVex.SeriesData.SeriesComponent.Angle;
		}


		/// <summary>
		/// Scales the unit direction from TransformPoint by axisRadius plus radialOffset and adds
		/// it to the centre; for example with origin (200,150), radius 100, offset 0 and a
		/// direction of (0,-1), the result is (200,50), straight above the centre. A negative
		/// offset moves the point inward.
		/// </summary>
		public System.Drawing.PointF TransformPointOnAxis(double angle, double radialOffset)
		{			
			float xPointOffset = 0;
			float yPointOffset = 0;
			TransformPoint(angle, out xPointOffset, out yPointOffset);  

			//calc offset from axis origin
			//distance from parent origin + axis delta
			System.Drawing.PointF axisPoint = new System.Drawing.PointF(0,0);
			axisPoint.X = originWorldPoint.X + (xPointOffset * (float)(axisRadius + radialOffset));
			axisPoint.Y = originWorldPoint.Y + (yPointOffset * (float)(axisRadius + radialOffset));
			
			return axisPoint;
		}

		public System.Drawing.PointF TransformPointFromCenter(double angle, double radialValue)
		{	

			// Stays 0 when there is no radial helper, which places the point on the rim of the
			// axis circle.
			double correctedRadialOffset = 0;
			if (this.axisRadialHelper != null)
			{   

				// Maps the radial value linearly from the helper's active range onto
				// 0..axisRadius, then turns it into an offset from the rim. For example with range
				// 0..50, radius 100 and value 25: 25 * (100/50) = 50, offset 50 - 100 = -50, so
				// the point is 50 pixels from the centre.
				double correctedRadialVal = (radialValue - this.axisRadialHelper.GetActiveMinValue());
				double correctedScaledVal =  (correctedRadialVal * (axisRadius / (this.axisRadialHelper.GetActiveMaxValue() - this.axisRadialHelper.GetActiveMinValue())));
				correctedRadialOffset = correctedScaledVal - axisRadius;


			}
			return this.TransformPointOnAxis(angle, correctedRadialOffset);
		}


		/// <summary>
		/// Produces the cosine and device-space sine of the screen angle for a data angle, both in
		/// -1..1; an unknown start position or any exception yields (0,0).
		/// </summary>
		public void TransformPoint(double angle, out float xPointModifier, out float yPointModifier)
		{
			try
			{
				// User defined angles
				
				// angles are defined to start at the 0 degree line and progress counter clockwise
				// the axis display has to be adjusted to match the angles defined by the user
                
				// differing starting positions
				// 1) right/3 O'clock
				// 2) top/12 O'clock/North
				// 3) left/9 O'clock
				// 4) bottom
				// 5) custom

				//Do the transform
                
				// radian and degree conversion
                
				//---Specify the proper start and end values
							
				double tempAngle = angle;
				// The offset from activeMinValue, not the raw angle, decides the position, so
				// activeMinValue always lands on the start position.
				double tempMin = activeMinValue;
				float revolution = this.propDegreesPerRevolution;
				
				float radianToDegreesConversionRatio;

				// In degree mode the angle, the minimum and the revolution are all converted to
				// radians, so a 360 revolution becomes 2*pi and the ratio 2*pi/revolution below is
				// 1.
				if (AngularUnits.Degrees == propAngularUnits)
				{
					radianToDegreesConversionRatio = (float)(0.0174532925);//(float)(2 * Math.PI/360);
					tempAngle = (float)(angle * radianToDegreesConversionRatio);
					tempMin = (float)(activeMinValue * radianToDegreesConversionRatio);
					revolution = (float)(this.propDegreesPerRevolution * radianToDegreesConversionRatio);
				}

				//---Calculate the angle
				float rads = (float)(((2*Math.PI)/revolution) * (tempAngle - tempMin));
				
				// For example in degrees with revolution 360, min 0 and angle 90, rads is pi/2;
				// with start Right and counterclockwise rotation the outputs are cos = 0 and y =
				// -1 * sin = -1, which points up on screen.
				float startAngle;

				// based on the axis start position set - determine the starting angle
				switch(this.propAxisStartLocation)
				{
					// Start offsets in radians: Right 0, Top pi/2, Left pi, Bottom 3*pi/2, or
					// StartAngle degrees converted for UseStartAngle.
					case PolarAxisPositionType.Right:
						startAngle = 0;
						break;

					case PolarAxisPositionType.Top:
						startAngle = (float)(0.5 * Math.PI);
						break;

					case PolarAxisPositionType.Left:
						startAngle = (float)(1 * Math.PI);
						break;
					
					case PolarAxisPositionType.Bottom:
						startAngle = (float)(1.5 * Math.PI);
						break;

					case PolarAxisPositionType.UseStartAngle:
						startAngle = (float)(Math.PI * this.propStartAngle / 180);
						break;

					default:
						xPointModifier = 0;
						yPointModifier = 0;
						return;
				}

				// based on the rotation direction -> offset the angle accordingly
				if(propRotationDirection == RotationDirection.CounterClockwise)
					rads += startAngle;
				else
					rads -= startAngle;

				// compute the transform inverse
				// World -> device is y going downard
				float inverse=-1f;
				// Device y grows downward, so counterclockwise negates the sine. Clockwise instead
				// subtracts the start offset and keeps the sine positive, which mirrors the
				// circle: with Top and clockwise, angle 0 gives rads = -pi/2 and y = sin(-pi/2) =
				// -1, still at the top.
				if(propRotationDirection == RotationDirection.Clockwise)
					inverse = 1f;

				xPointModifier = (float)Math.Cos(rads);					
				yPointModifier = (float)(inverse * Math.Sin(rads));
				
			}
			catch (Exception)
			{
				xPointModifier = 0;
				yPointModifier = 0;
			}
		}


		/// <summary>
		///  TransformToDataValue
		///  
		/// </summary>
		public override double TransformToValue(System.Drawing.Point point)
		{
			
			//---Initialize variables
			double angleval = 0;

			// Inverts TransformPoint: the device point's direction from the centre is measured
			// with acos and asin, classified into a quadrant, then shifted by the start position
			// and rotation direction. Any exception or unclassifiable point returns 0.
			try
			{
				float delta_x;
				float delta_y;
   
				//---Calculate delta for the ratio
				delta_x = point.X - originWorldPoint.X;
				// Flipping y makes upward positive, so the trigonometry below works in ordinary
				// math orientation.
				delta_y = originWorldPoint.Y - point.Y;

				//---Calcualte the euclidean distance of the two points
				float distance = (float)Math.Sqrt(Math.Pow(delta_x,2) + Math.Pow(delta_y,2));

				// A point exactly on the centre has no direction and returns 0.
				if(0 >= distance)
					return 0;

				//---Calculate the ratio of delta to distance
				float ratiox = delta_x/distance;
				// Clamping guards Acos and Asin against ratios pushed just past 1 or -1 by float
				// rounding.
				if(1 < ratiox)
					ratiox = 1;
				else if(-1 > ratiox)
					ratiox = -1;

				float ratioy = delta_y/distance;
				if(1 < ratioy)
					ratioy = 1;
				else if(-1 > ratioy)
					ratioy = -1;

				//---Calculates the angle by using the inverse ratios
				double rads_x = Math.Acos(ratiox);
				// rads_x is in 0..pi and tells left from right, rads_y is in -pi/2..pi/2 and tells
				// up from down; together they fix the quadrant.
				double rads_y = Math.Asin(ratioy);
                

				//---Calculate the transform value in inlined options
				double degree_in_rads = this.propDegreesPerRevolution;
				
				if (AngularUnits.Radians == this.AngularUnits)
				{   
					//----Convert degrees into radians
					degree_in_rads *= (Math.PI / 180);
				}

				//---convert angle from radians to degrees
				double conv_rat = degree_in_rads/(2*Math.PI);
				// Rescales both angles so a full circle equals one revolution; with revolution
				// 360, a point straight up gives rads_x = 90 and rads_y = 90.
				rads_x *= conv_rat;
				rads_y *= conv_rat;



				//---Angles are simply displaced by offsets	
				double startAngle;

				// Start offsets are fractions of one revolution: Top is a quarter, Left a half,
				// Bottom three quarters, and UseStartAngle is StartAngle/360 of it.
				switch(this.propAxisStartLocation)
				{
					case PolarAxisPositionType.Right:
						startAngle = 0;
						break;

					case PolarAxisPositionType.Top:
						startAngle = degree_in_rads * 0.25;
						break;

					case PolarAxisPositionType.Left:
							startAngle = degree_in_rads * 0.5;
							break;
					
					case PolarAxisPositionType.Bottom:
						startAngle = degree_in_rads * 0.75;
						break;

					case PolarAxisPositionType.UseStartAngle:
						startAngle = degree_in_rads * (this.propStartAngle/360f);
						break;

					default:
						return 0;
				}

				//---Chces if there are startign offsets
				double halfSide = degree_in_rads/2;
				double quartSide = degree_in_rads/4;

				int quadrantNumber;

				//---Check if ellipse has quadrants in all 4 quadrants.
				if (0 <= rads_x && quartSide > rads_x && 0 <= rads_y && quartSide > rads_y)
				{
					quadrantNumber = 1;
				}
				else if (quartSide <= rads_x && halfSide > rads_x && 0 < rads_y && quartSide >= rads_y)
				{
					quadrantNumber = 2;
				}
				else if (quartSide < rads_x && halfSide >= rads_x && 0 >= rads_y && -1*quartSide <= rads_y)
				{
					quadrantNumber = 3;
				}
				else if (0 < rads_x && quartSide >= rads_x && 0 > rads_y && -1*quartSide <= rads_y)
				{
					quadrantNumber = 4;
				}
				else
					return 0;


				//---Do the axis rotation and offsetting
				//---cRight = counter clock wise by convention
				//---Check if ellipse has quadrants in all 4 quadrants.
				if (PolarAxisPositionType.Right == this.propAxisStartLocation)
				{
					//---Check rotatin direction
					if (propRotationDirection == RotationDirection.CounterClockwise)
					{
						//---Check quadrants
						if (1 == quadrantNumber || 2 == quadrantNumber)
						{
							// Upper half with start Right and counterclockwise rotation: the acos
							// angle is already the angle from the right, so a point straight up
							// with min 0 and revolution 360 gives 90.
							angleval = activeMinValue + startAngle + rads_x;
						}
						else
						{
							// Lower half: acos only reaches half a turn, so the angle is taken
							// from the full revolution; a point straight down gives 360 - 90 =
							// 270.
							angleval = activeMinValue + startAngle + degree_in_rads - rads_x;
						}
					}
					else			
					{
						//---Check quadrants
						if (1 == quadrantNumber || 2 == quadrantNumber)
						{
							// Clockwise from the right mirrors the counterclockwise case: straight
							// up gives 360 - 90 = 270 and straight down gives 90.
							angleval = activeMinValue + startAngle +
								degree_in_rads	- rads_x;
						}
						else
						{
							angleval = activeMinValue + startAngle + rads_x;
						}
					}
				}	
				else if(PolarAxisPositionType.Top == this.propAxisStartLocation)
				{
					//---Check rotatin direction
					if (propRotationDirection == RotationDirection.CounterClockwise)
					{
						//---Check quadrants
						if (1 == quadrantNumber)
						{
							// Top, counterclockwise, with startAngle 90 and revolution 360: a
							// point to the right gives 0 - 90 + 360 + 0 = 270, straight up
							// (quadrant 2) gives -90 + 90 = 0, and to the left (quadrant 3) gives
							// -90 + 360 - 180 = 90.
							angleval = activeMinValue - startAngle + degree_in_rads + rads_x;
						}
						else if (2 == quadrantNumber)
						{
							angleval = activeMinValue - startAngle + rads_x;
						}
						else
						{
							angleval = activeMinValue - startAngle + degree_in_rads - rads_x;
						}
					}
					else						
					{
						//---Check quadrants
						if (1 == quadrantNumber)
						{
							// Top, clockwise: to the right gives 90 + 0... minus 0 = 90, to the
							// left gives 90 + 180 = 270; straight up lands in quadrant 2 and gives
							// 90 + 360 - 90 = 360, one full turn from min.
							angleval =activeMinValue + startAngle - rads_x;
						}
						else if (2 == quadrantNumber)
						{
							angleval = activeMinValue + startAngle + degree_in_rads - rads_x;
						}
						else
						{
							angleval =activeMinValue + startAngle + rads_x;
						}
					}
				}
				else if (PolarAxisPositionType.Left == this.propAxisStartLocation)
				{
					//---Check rotatin direction
					if (propRotationDirection == RotationDirection.CounterClockwise)
					{
						//---Check quadrants
						if (1 == quadrantNumber || 2 == quadrantNumber)
						{
							// Left, counterclockwise, with startAngle 180: to the right gives 180
							// + 0 = 180, straight up gives 270, and straight down (lower half)
							// gives 180 - 90 = 90.
							angleval = activeMinValue + startAngle + rads_x;
						}
						else
						{
							angleval = activeMinValue + startAngle - rads_x;
						}
					}
					else						
					{
						//---Check quadrants
						if (1 == quadrantNumber || 2 == quadrantNumber)
						{
							angleval = activeMinValue + startAngle - rads_x;
						}
						else
						{
							angleval = activeMinValue + startAngle + rads_x;
						}
					}
				}
				else if (PolarAxisPositionType.Bottom == this.propAxisStartLocation)
				{
					//---Check rotatin direction
					if (propRotationDirection == RotationDirection.CounterClockwise)
					{
						//---Check quadrants
						if (1 == quadrantNumber || 2 == quadrantNumber)
						{
							// Bottom, counterclockwise, with startAngle 270: to the right gives
							// -270 + 360 + 0 = 90, to the left (quadrant 3) gives -270 + 720 - 180
							// = 270, and straight down (quadrant 4) gives -270 + 360 - 90 = 0.
							angleval = activeMinValue - startAngle + degree_in_rads + rads_x;
						}
						else if (3 == quadrantNumber)
						{
							angleval = activeMinValue - startAngle + 2*degree_in_rads - rads_x;
						}
						else
						{
							angleval = activeMinValue - startAngle + degree_in_rads - rads_x;
						}
					}
					else
					{
						//---Check quadrants
						if (1 == quadrantNumber || 2 == quadrantNumber)
						{
							// Bottom, clockwise: to the right gives 270 - 0 = 270, and to the left
							// (quadrant 3) gives 270 - 360 + 180 = 90.
							angleval = activeMinValue + startAngle - rads_x;
						}
						else if (3 == quadrantNumber)
						{
							angleval = activeMinValue + startAngle - degree_in_rads + rads_x;
						}
						else
						{
							angleval = activeMinValue + startAngle + rads_x;
						}
					}
				}
				else
				{
					//---Check for angular displacement within active range
					if (180 >= StartAngle)
					{
						//---Check rotatin direction
						if (rads_x <= startAngle)
						{
							//---Check quadrants
							if (1 == quadrantNumber || 2 == quadrantNumber)
							{
								// UseStartAngle with StartAngle up to 180: the branch depends on
								// whether the point's acos angle is at most the start offset; the
								// result is computed counterclockwise and mirrored afterwards for
								// clockwise.
								angleval = activeMinValue - startAngle + degree_in_rads + rads_x;
							}
							else
							{
								angleval = activeMinValue - startAngle + degree_in_rads - rads_x;
							}
						}
						else
						{
							//---Check quadrants
							if (1 == quadrantNumber || 2 == quadrantNumber)
							{
								angleval = activeMinValue - startAngle + rads_x;
							}
							else
							{
								angleval = activeMinValue - startAngle + degree_in_rads - rads_x;
							}
						}
					}
					else
					{
						//---Check quadrants
						if (1 == quadrantNumber || 2 == quadrantNumber)
						{
							// StartAngle above 180 uses the same formulas without the rads_x test,
							// then wraps below.
							angleval = activeMinValue - startAngle + degree_in_rads + rads_x;
						}
						else
						{
							angleval = activeMinValue - startAngle + degree_in_rads - rads_x;
						}

						//---Check if the data went over the end of the temporary axis range
						if (0 > angleval || angleval < activeMinValue)
						{
							// A result below zero or below activeMinValue is moved forward by one
							// full revolution into the active range.
							angleval = angleval + degree_in_rads;
						}
					}

					//----Check for clockwise rotation direction
					if (RotationDirection.Clockwise == this.propRotationDirection)
					{
						// Clockwise mirrors the counterclockwise result inside the active range,
						// so activeMinValue and activeMaxValue swap ends.
						angleval = activeMaxValue + activeMinValue - angleval;
					}
				}
			}
			catch (Exception)
			{
			}

			// Stays 0 when an exception was caught partway through.
			return angleval;
		}

		///<summary>
		/// GenerateDrawingObjects 
		///</summary>
		public override void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, Hashtable axisMap)
		{
			// Exceptions are swallowed, so on failure the lists may be left without the grid, the
			// axis visual, or both.
			try
			{
				// Generate grid lines
				GridAngular gridline = new GridAngular(this, originWorldPoint);
				// The grid is inserted at index 0, ahead of any grid objects already in the list.
				visualGridObjList.Insert(0,gridline);

				// Build the hit testing region		    
				using (GraphicsPath path = new GraphicsPath())
				{
					// large ellipse
					Rectangle largeellipse = new Rectangle(worldExtent.Location, worldExtent.Size);
					// The outer ellipse is worldExtent grown by hitTestOffset on every side; the
					// inner one below is shrunk by the same amount.
					largeellipse.Inflate(hitTestOffset, hitTestOffset);
					path.AddEllipse(largeellipse);

					using (Region largeEllipseRegion = new Region(path))
					{
						path.Reset();

						// small ellipse
						Rectangle smallellipse = new Rectangle(worldExtent.Location, worldExtent.Size);
						smallellipse.Inflate(-hitTestOffset, -hitTestOffset);
						path.AddEllipse(smallellipse);

						using (Region smallEllipseRegion = new Region(path))
						{
							// After the exclusion, the region passed to the visual is the band of
							// hitTestOffset on each side of the axis circle.
							largeEllipseRegion.Exclude(smallEllipseRegion);
																		
							// Now create the axis object using the bounding rect
							AxisVisual2DAngular visaxis = new AxisVisual2DAngular(this, worldExtent, largeEllipseRegion);

							// Store the drawing object in the visual axis list
							visualAxisList.Add(visaxis);
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		public override SolvoTro.IxsaVex.Charting.AxisTypes GetAxisType() 
		{
			return AxisTypes.Angle;
		}

		internal System.Drawing.Rectangle GetWorldExtent()
		{
			return worldExtent;
		}

		internal double GetActiveMinValue()
		{
			return this.activeMinValue;
		}

		internal double GetActiveMaxValue()
		{
			return this.activeMaxValue;
		}

		#endregion

		#region AxisBase Virual Overrides
		///<summary>
		/// ReconcileAxisToData
		///</summary>
		public override void ReconcileAxisToData(SolvoTro.IxsaVex.Charting.SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint)
		{
			// Resets the calculated values first, so if GetAxisData throws they stay at 0 rather
			// than keeping an earlier layout's numbers.
			try
			{
				//---initialize variables		    
				minAxisValueCalculated = 0;
				maxAxisValueCalculated = 0;
				totalDataPoints = 0;


				double minValue = 0;
				double maxValue = 0;
				int dataPointCount = 0;
				// The chart type helper supplies the min, max and point count over
				// startDataPoint..endDataPoint for this axis.
				chartTypeHelper.GetAxisData(this, seriesDrawingList, startDataPoint, endDataPoint, out minValue, out maxValue, out dataPointCount);
				totalDataPoints = dataPointCount;

				maxAxisValueCalculated = maxValue;
				minAxisValueCalculated = minValue;
			
			
				//---Chcek for no data points scenario, if so set angularlly to 10 values
				if (0 == dataPointCount)
				{
					// With no data the axis gets a 0..10 range and 10 points, so later range and
					// interval math has a non-empty span.
					this.totalDataPoints = 10;
                    maxAxisValueCalculated = 10;
				}
			}
			catch (Exception)
			{
			}
		}
     
		/// <param name="rect"></param>
		public override void PrepareAxisCoordinateSystem(Rectangle rect)
		{
			// Must run after ReconcileAxisToData, whose calculated values it reads; any exception
			// leaves the active range unchanged from the previous call.
			try
			{
				// Find out the angular axis extents									
				this.SetWorldExtents(rect);


				// Figure out the axis range
				switch(this.AxisScale)
				{
					// These three modes only force the range to include zero: calculated 15..80
					// becomes 0..80, while -20..80 stays as it is.
					case AxisScaleType.ZeroOrigin:
					case AxisScaleType.AutoRound:
					case AxisScaleType.SmartScaling:
					{		
						this.activeMaxValue = this.maxAxisValueCalculated;
						if(minAxisValueCalculated > 0)
							this.activeMinValue = 0;
						else
							this.activeMinValue = minAxisValueCalculated;
						break;
					}

					case AxisScaleType.UserDefined:
					{
						// The user range applies only when max exceeds min; with the defaults of 0
						// and 0, the calculated range is used instead.
						if (propUserMaxValue > propUserMinValue)
						{
						    this.activeMaxValue = propUserMaxValue;
						    this.activeMinValue = propUserMinValue;
							break;
						}
						this.activeMaxValue = this.maxAxisValueCalculated;
						this.activeMinValue = this.minAxisValueCalculated;
						break;
					}

					case AxisScaleType.BestFit:
					{
						this.activeMaxValue = this.maxAxisValueCalculated;
						this.activeMinValue = this.minAxisValueCalculated;											
						break;
					}
				}
             
				// Run after the range is chosen; the interval itself depends only on
				// MajorTickInterval and AngularUnits.
				this.CalculateIntervalSpan();             
			}
        
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fits the largest circle into rect: for example rect (10,20,300,200) gives origin
		/// (160,120), radius 100 and extent (60,20,200,200); integer division truncates odd sizes.
		/// </summary>
		public virtual void SetWorldExtents(Rectangle rect)
		{
			this.originWorldPoint.X = rect.X + (rect.Width/2);
			this.originWorldPoint.Y = rect.Y + (rect.Height/2);

            int sequalsmallest = Math.Min(rect.Width, rect.Height);

			this.axisRadius =  (sequalsmallest / 2);

			this.worldExtent.X = this.originWorldPoint.X - this.axisRadius;
			this.worldExtent.Y = this.originWorldPoint.Y - this.axisRadius;
			this.worldExtent.Width = this.axisRadius * 2;
			this.worldExtent.Height = this.axisRadius * 2;
		}

		///<summary>
		/// GetHitTestOffset
		///</summary>
		public virtual float GetHitTestOffset()
		{
			return this.hitTestOffset;
		}


		///<summary>
		/// GetTickIntervalSpan
		///</summary>
		public virtual double GetTickIntervalSpan()
		{
			return this.intervalSpan;
		}


        public PointF GetCenterPoint()
        {
            return this.originWorldPoint;
        }

		public virtual void CalculateIntervalSpan()
		{
			// A zero interval falls back to a quarter turn, 90 in degrees or pi/2 in radians,
			// giving four major ticks on a 360 revolution.
			if(0 == this.propMajorTickInterval)
			{
				this.intervalSpan = 90;
				if (this.propAngularUnits == AngularUnits.Radians)
				{
					
					this.intervalSpan = (float)(this.intervalSpan * (2*Math.PI)/360);
				}
			}

			else
				this.intervalSpan = this.propMajorTickInterval;                      
		}



		public string GetLabel(double val)
		{
			string theLabel = "";
			// A non-empty user label wins and is returned without any unit suffix; null or empty
			// falls through to the base label.
			object userLabel = GetUserLabel(val);

			if (userLabel != null)
			{
				theLabel = userLabel.ToString();
				if(theLabel.Length > 0)
				{
					return theLabel;
				}
			}
			theLabel = base.GetLabel(val);

			// The unit suffix depends on AngularUnits alone: " radians" in radian mode, a degree
			// sign otherwise.
			if (this.propLabelUnitsOn)
			{
				if (this.propAngularUnits == AngularUnits.Radians)
				{
					theLabel += " radians";
				}
				else
				{
					theLabel += "°";
				}
			}

			return theLabel;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// The element order here has to match the read sequence in SerializeFromElement, since
		/// that method reads the elements one after another by name.
		/// </summary>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				base.SerializeToElement (writer, flags);

				writer.WriteElementString("axisScale",this.AxisScale.ToString());
				writer.WriteElementString("startPosition",this.StartPosition.ToString());
				writer.WriteElementString("rotationDirection",this.RotationDirection.ToString());
				writer.WriteElementString("angularUnits",this.AngularUnits.ToString());
				writer.WriteElementString("degreesPerRevolution",this.DegreesPerRevolution.ToString());
				writer.WriteElementString("minAxisValueUser",this.MinAxisValueUser.ToString());
				writer.WriteElementString("maxAxisValueUser",this.MaxAxisValueUser.ToString());
				writer.WriteElementString("majorTickInterval",this.MajorTickInterval.ToString());
				writer.WriteElementString("minorTicks",this.MinorTicks.ToString());
				writer.WriteElementString("tickDrawStyle",this.TickDrawStyle.ToString());
				writer.WriteElementString("tickMode",this.TickMode.ToString());
				writer.WriteElementString("tickSize",this.TickSize.ToString());
				writer.WriteElementString("startAngle",this.StartAngle.ToString());
			}
			catch(Exception)
			{
			}
		}

		/// <param name="reader"></param>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				// Values are assigned through the public setters, so each one raises the layout
				// event and a non-positive revolution is dropped. If an element is out of sequence
				// or fails to parse, the catch stops reading and later properties keep their
				// current values.
				base.SerializeFromElement (reader, flags);

				this.AxisScale = (AxisScaleType)Enum.Parse(typeof(AxisScaleType),reader.ReadElementString("axisScale"), true);
				this.StartPosition = (PolarAxisPositionType)Enum.Parse(typeof(PolarAxisPositionType),reader.ReadElementString("startPosition"), true);
				this.RotationDirection = (RotationDirection)Enum.Parse(typeof(RotationDirection),reader.ReadElementString("rotationDirection"), true);
				this.AngularUnits = (AngularUnits)Enum.Parse(typeof(AngularUnits),reader.ReadElementString("angularUnits"), true);
				this.DegreesPerRevolution = Convert.ToSingle(reader.ReadElementString("degreesPerRevolution"));
				this.MinAxisValueUser = Convert.ToDouble(reader.ReadElementString("minAxisValueUser"));
				this.MaxAxisValueUser = Convert.ToDouble(reader.ReadElementString("maxAxisValueUser"));
				this.MajorTickInterval = Convert.ToDouble(reader.ReadElementString("majorTickInterval"));
				this.MinorTicks = Convert.ToInt32(reader.ReadElementString("minorTicks"));
				this.TickDrawStyle = (TickDrawStyle)Enum.Parse(typeof(TickDrawStyle),reader.ReadElementString("tickDrawStyle"), true);
				this.TickMode = (TickMode)Enum.Parse(typeof(TickMode),reader.ReadElementString("tickMode"), true);
				this.TickSize = Convert.ToInt32(reader.ReadElementString("tickSize"));
				this.StartAngle = Convert.ToInt32(reader.ReadElementString("startAngle"));
			}
			catch(Exception)
			{
			}
		}

        #endregion

		#region xml serialization

		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				// With IgnoreAngularAxis set, nothing is written, not even the base axis data.
				if (flags.IgnoreAngularAxis) return;

				base.WriteToXmlNode(doc, flags, element);
			
				// --- Min Value
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MinAxisValueUser"))
					XmlHelper.WriteElementString(doc,element,"minAxisValueUser",this.MinAxisValueUser.ToString());

				// --- Max Value
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MaxAxisValueUser"))
					XmlHelper.WriteElementString(doc,element,"maxAxisValueUser",this.MaxAxisValueUser.ToString());
			
				// --- Major Tick Interval
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MajorTickInterval"))
					XmlHelper.WriteElementString(doc,element,"majorTickInterval",this.MajorTickInterval.ToString());
			
				// --- Tick Minor Tick Count
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MinorTicks"))
					XmlHelper.WriteElementString(doc,element,"minorTicks",this.MinorTicks.ToString());
			
				// --- Tick Size
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TickSize"))
					XmlHelper.WriteElementString(doc,element,"tickSize",this.TickSize.ToString());
			
				// --- AxisScale
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "AxisScale"))
					XmlHelper.WriteElementString(doc,element,"axisScale",this.AxisScale.ToString());
			
				// --- StartPosition
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "StartPosition"))
					XmlHelper.WriteElementString(doc,element,"startPosition",this.StartPosition.ToString());
			
				// --- RotationDirection
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "RotationDirection"))
					XmlHelper.WriteElementString(doc,element,"rotationDirection",this.RotationDirection.ToString());
			
				// --- TickDrawStyle
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TickDrawStyle"))
					XmlHelper.WriteElementString(doc,element,"tickDrawStyle",this.TickDrawStyle.ToString());
			
				// --- TickMode
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TickMode"))
					XmlHelper.WriteElementString(doc,element,"tickMode",this.TickMode.ToString());
			
				// --- DegreesPerRevolution
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "DegreesPerRevolution"))
					XmlHelper.WriteElementString(doc,element,"degreesPerRevolution",this.DegreesPerRevolution.ToString());
			
				// --- AngularUnits
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "AngularUnits"))
					XmlHelper.WriteElementString(doc,element,"angularUnits",this.AngularUnits.ToString());
			
				// --- StartAngle
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "StartAngle"))
					XmlHelper.WriteElementString(doc,element,"startAngle",this.StartAngle.ToString());
				
			}
			catch(Exception)
			{
			}		
		}


		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				// Every element is optional and looked up by name, so order does not matter and a
				// missing element leaves its property unchanged. A failed parse ends reading
				// through the catch, and the remaining properties are left as they were.
				if (flags.IgnoreAngularAxis) return;

				base.ReadFromXmlNode(node, flags);
				
				// --- AxisScale
				if(XmlHelper.DoesElementExist(node,"axisScale"))
					this.AxisScale = (AxisScaleType)Enum.Parse(typeof(AxisScaleType),XmlHelper.ReadElementString(node,"axisScale"), true);
				
				// --- StartPosition
				if(XmlHelper.DoesElementExist(node,"startPosition"))
					this.StartPosition = (PolarAxisPositionType)Enum.Parse(typeof(PolarAxisPositionType),XmlHelper.ReadElementString(node,"startPosition"), true);
				
				// --- RotationDirection
				if(XmlHelper.DoesElementExist(node,"rotationDirection"))
					this.RotationDirection = (RotationDirection)Enum.Parse(typeof(RotationDirection),XmlHelper.ReadElementString(node,"rotationDirection"), true);
				
				// --- TickDrawStyle
				if(XmlHelper.DoesElementExist(node,"tickDrawStyle"))
					this.TickDrawStyle = (TickDrawStyle)Enum.Parse(typeof(TickDrawStyle),XmlHelper.ReadElementString(node,"tickDrawStyle"), true);
				
				// --- TickMode
				if(XmlHelper.DoesElementExist(node,"tickMode"))
					this.TickMode = (TickMode)Enum.Parse(typeof(TickMode),XmlHelper.ReadElementString(node,"tickMode"), true);
				
				// --- AngularUnits
				if(XmlHelper.DoesElementExist(node,"angularUnits"))
					this.AngularUnits = (AngularUnits)Enum.Parse(typeof(AngularUnits),XmlHelper.ReadElementString(node,"angularUnits"), true);
				
				// --- DegreesPerRevolution
				if(XmlHelper.DoesElementExist(node,"degreesPerRevolution"))
					this.DegreesPerRevolution = XmlHelper.ReadElementSingle(node,"degreesPerRevolution");
				
				// --- Min Value
				if(XmlHelper.DoesElementExist(node,"minAxisValueUser"))
					this.MinAxisValueUser =  XmlHelper.ReadElementDouble(node, "minAxisValueUser");
				
				// --- Max Value
				if(XmlHelper.DoesElementExist(node,"maxAxisValueUser"))
					this.MaxAxisValueUser =  XmlHelper.ReadElementDouble(node, "maxAxisValueUser");
				
				// --- Major Tick Interval
				if(XmlHelper.DoesElementExist(node,"majorTickInterval"))
					this.MajorTickInterval =  XmlHelper.ReadElementDouble(node, "majorTickInterval");
				
				// --- Tick Minor Tick Count
				if(XmlHelper.DoesElementExist(node,"minorTicks"))
					this.MinorTicks =  XmlHelper.ReadElementInt(node, "minorTicks");
				
				// --- Tick Size
				if(XmlHelper.DoesElementExist(node,"tickSize"))
					this.TickSize =  XmlHelper.ReadElementInt(node, "tickSize");
				
				// --- StartAngle
				if(XmlHelper.DoesElementExist(node,"startAngle"))
					this.StartAngle =  XmlHelper.ReadElementInt(node, "startAngle");
			}
			catch(Exception)
			{
			}
		}

		#endregion
		

		#region Overrides

		// Have to override in order to get the designer/properties to write ASP template string ...
		public override string ToString()
		{
			return "AxisAngular";
		}

		#endregion
	}
#endregion
}

/*
 * Maps chart data onto a radar plot: each data point index becomes a spoke at an evenly spaced
 * angle around a centre, and each value becomes a distance out along that spoke.
 * ReconcileAxisToData first stores the data range and spoke count reported by the chart type.
 * PrepareAxisCoordinateSystem then fits a circle into the plot rectangle, picks the active value
 * range from AxisScale, and derives the pixels-per-unit ratio, interval span, start angle and
 * angle step. TransformPoint, CalculateSpokeAngle and TransformRadialPoint read that shared state,
 * so they give meaningful results only after both steps have run. The XML methods save and restore
 * the user-settable properties, and most setters raise a layout recalculation.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// AxisRadial is a specialized axis that also forces a category axis as well.
	/// Radial charts use this axis to display the data series data points around the axis
	/// in a circle like manner.  The user can specify where the data points begin around the
	/// circle and which direction they grow in.
	/// </summary>
	[ TypeConverter( typeof( AxisConverter ) )]
	[ Description( "Expand to see Axis properties" )]
	[Browsable(true)]
	public class AxisRadar : AxisBase
	{
        /// <summary>
        /// Backing fields for the public properties below; where a property carries a DefaultValue
        /// attribute, the initial value here matches it.
        /// </summary>
        int propSpokeLabelOffset           = 8;
        bool propReverseValues             = false;        
        PolarAxisPositionType propAxisPosition = PolarAxisPositionType.Top;
        AxisScaleType propAxisScale          = AxisScaleType.ZeroOrigin;
        double propUserMinValue              = 0.0;
        double propUserMaxValue              = 0.0;
        double propMajorTickInterval         = 0.0;
        /// <summary>
        /// Internal, so other code in the assembly can read or write the count directly; a direct
        /// write bypasses the setter's clamp to zero and its recalc event.
        /// </summary>
        internal int propMajorTickCount      = 5;
        int propMinorTicks                 = 0;
        TickDrawStyle propTickDrawStyle      = TickDrawStyle.ThroughAxis;
        TickMode propTickMode                = TickMode.OnStartAtMinValue;
        GridLineType propGridLineType        = GridLineType.Circle;
        int propTickSize                   = 4;
        /// <summary>
        /// Pixels per major interval in linear mode, or pixels per power of ten in log mode;
        /// CalculateIntervalSpan is its only writer here, and log-mode TransformPoint multiplies by
        /// it.
        /// </summary>
        float propIntervalSpan               = 0.0f;
        RotationDirection propRotationDirection = RotationDirection.Clockwise;
        internal int propSpokeEvery              = 1;

		/// <summary>
		/// Raw data range and spoke count from ReconcileAxisToData; PrepareAxisCoordinateSystem
		/// turns the range into activeMinValue and activeMaxValue.
		/// </summary>
		internal double		   minAxisValueCalculated      =0;
		internal double		   maxAxisValueCalculated      =0;
		internal int		   spokeTotal                  =0; // Spoke Total is the total number of points across the series
		/// <summary>
		/// Set to 2π divided by spokeTotal at the end of PrepareAxisCoordinateSystem, so 8 spokes
		/// give π/4 and the default 5 spokes give 2π/5.
		/// </summary>
		internal float             spokeInterval               =0; // Spoke Interval is the radians between each spoke
        internal float             spokeZeroStart              =0; // Spoke Zero Start is the radian starting spot
        /// <summary>
        /// SetWorldExtents stores the origin X here and origin X plus the radius in maxWorldExtent,
        /// so only their difference, the radius in pixels, enters the scaling.
        /// </summary>
        internal float             minWorldExtent              =0; // Minimum Axis Radius -- usually the origin, but could be something else if user wants
		internal float             maxWorldExtent              =0; // Maximum Axis Radius---outer ring
		/// <summary>
		/// Pixels per data unit in linear mode, (maxWorldExtent - minWorldExtent) / (activeMaxValue
		/// - activeMinValue); a 100 pixel radius over a 0 to 50 range gives 2.
		/// </summary>
		internal float             transformRatio              =0;
		/// <summary>
		/// Centre of the plot rectangle; TransformRadialPoint adds it to every polar offset to get
		/// a screen point.
		/// </summary>
		internal PointF            originWorldPoint;
		/// <summary>
		/// Half the shorter side of the plot rectangle, so the circle fits both ways; ReverseValues
		/// measures distances inward from this outer edge.
		/// </summary>
		internal float             axisRadius                  =0;
		/// <summary>
		/// The value range actually drawn, chosen by the AxisScale rule and, in log mode, widened
		/// to whole powers of ten.
		/// </summary>
		internal double            activeMinValue;
		internal double            activeMaxValue;

        /// <summary>
        /// One full turn in radians, used both to wrap spoke angles and to divide the circle among
        /// the spokes.
        /// </summary>
        private static float circleRadians                     = (float) (2.0 * Math.PI);
        
		#region Properties
		[ DefaultValue( 8 ),
		  NotifyParentProperty(true),
		  Description("Defines the offset of the spoke labels from the end of each radar spoke.")]
		public int SpokeLabelOffset
		{
			get
			{
				return propSpokeLabelOffset;
			}
			set
			{
				propSpokeLabelOffset = value;
                // This setter, like most here, raises the recalc event on every assignment, even
                // when the value is unchanged.
                FireRecalcLayoutEvent();
            }
		}

		[ DefaultValue( false ),
		  NotifyParentProperty(true),
		  Description("Set to true to reverse the values on the axis."),
          Browsable(true)]
		public bool ReverseValues
		{
			get
			{
				return propReverseValues;
			}
			set
			{
				propReverseValues = value;
                // TransformPoint reads this flag on every call, so after the next layout the whole
                // mapping flips without any other state changing.
                FireRecalcLayoutEvent();
            }
		}


        [  Browsable(true),
		   DefaultValue( PolarAxisPositionType.Top ),
		   NotifyParentProperty(true),
           Description("Defines the ending position of the radar axis.")]
        public PolarAxisPositionType AxisPosition
        {
                get
                {
                    return propAxisPosition;
                }
                set
                {
                    // Selects spokeZeroStart in PrepareAxisCoordinateSystem: Top 3π/2, Bottom π/2,
                    // Left π, Right 0 radians, measured with screen Y pointing down, so 3π/2
                    // points up.
                    propAxisPosition = value;
                    FireRecalcLayoutEvent();
                }
        }

        [  Browsable(true),
		   DefaultValue( AxisScaleType.ZeroOrigin ),
		   NotifyParentProperty(true),
           Description("Determines where/how the axis obtains the value range for the axis.")]
        public AxisScaleType AxisScale
        {
                get
                {
                    return propAxisScale;
                }
                set
                {
                    // Chooses how PrepareAxisCoordinateSystem turns the data range into the active
                    // range; the switch there lists each rule.
                    propAxisScale = value;
                    FireRecalcLayoutEvent();
                }
        }




        [  Browsable(true),
		   DefaultValue( 0.0 ),
		   NotifyParentProperty(true),
           Description("User defined minimum axis value.")]
        public double MinAxisValueUser
        {
                get
                {
                    return propUserMinValue;
                }
                set
                {
                    // Used only when AxisScale is UserDefined and MaxAxisValueUser is strictly
                    // greater than this; with both left at 0, the data range is used instead.
                    propUserMinValue = value;
                    FireRecalcLayoutEvent();
                }
        }


        [  Browsable(true),
		   DefaultValue( 0.0 ),
		   NotifyParentProperty(true),
           Description("User defined maximum axis value.")]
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


        [  Browsable(true),
		   DefaultValue( 0.0 ),
		   NotifyParentProperty(true),
           Description("Defines the interval between major tick marks.")]
        public double MajorTickInterval
        {
                get
                {
                    return propMajorTickInterval;
                }
                set
                {
                    // Read by CalculateIntervalSpan, where 0 means a span of one data unit, and by
                    // the interval-based rounding helpers when MajorTickCount is 0.
                    propMajorTickInterval = value;
                    FireRecalcLayoutEvent();
                }
        }


        [  DefaultValue( 5 ),
		   NotifyParentProperty(true),
           Description("Defines the total number of major ticks to display.")]
        public int MajorTickCount
        {
                get
                {
                    return propMajorTickCount;
                }
                set
                {
                    // Negative counts are clamped to 0, which makes AutoRound and SmartScaling use
                    // their MajorTickInterval variants.
                    if( value < 0 )
                    {
                        value = 0;
                    }
                    propMajorTickCount = value;
                    FireRecalcLayoutEvent();
                }
        }


        [  Browsable(true),
		   DefaultValue( 0 ),
		   NotifyParentProperty(true),
           Description("Defines the number of minor ticks to display between each major tick.")]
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

        [  Browsable(true),
		   DefaultValue( TickDrawStyle.ThroughAxis ),
		   NotifyParentProperty(true),
           Description("Determines how the tick marks draw when turned on.")]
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


        [ Browsable(true),
		  DefaultValue( TickMode.OnStartAtMinValue ),
		  NotifyParentProperty(true),
          Description("Turns tick marks on and off.")]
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


        [ Browsable(true),
		  DefaultValue( GridLineType.Circle ),
		  NotifyParentProperty(true),
          Description("Determines whether to draw grid lines as circles or polygons.")]
        public GridLineType GridLineType
        {
                get
                {
                    return propGridLineType;
                }
                set
                {
                    propGridLineType = value;
                    FireRecalcLayoutEvent();
                }
        }

        [ Browsable(true),
		  DefaultValue( 4 ),
		  NotifyParentProperty(true),
          Description("Defines the size of the tick marks.")]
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



        [ Browsable(false), 
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public float IntervalSpan
        {
                // Computed by CalculateIntervalSpan and hidden from the designer and its
                // serialisation; assignments through this setter are ignored, so the derived value
                // cannot be overwritten through the property.
                get
                {
                    return propIntervalSpan;
                }
                set
                {
                    // dont allow
                }
        }


		[ Browsable(true),
		  DefaultValue( RotationDirection.Clockwise ),
		  NotifyParentProperty(true),
          Description("Defines which direction the radar spokes will display around the graph.")]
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

        [ Browsable(true),
		  DefaultValue( 1 ),
		  NotifyParentProperty(true),
          Description("Defines how often to display the radar spokes.")]
        public int SpokeEvery
        {
                get
                {
                    return propSpokeEvery;
                }
                set
                {
                    // Only positive, changed values are stored, so 0, a negative number or the
                    // current value leaves the field as it is and raises no event.
                    if( value > 0 && propSpokeEvery != value )
                    {
                        propSpokeEvery = value;
                        FireRecalcLayoutEvent();
                    }
                }
        }



		#endregion

        #region Public Functions/Properties

        public override SeriesComponent GetSeriesComponentType()
        {
            // Tells the base axis that this axis measures the Y component of each series.
            return SeriesComponent.Y;
        }

        protected override bool IsImpliedCategoryAxis()
        {
            // Returning true makes this axis also serve as the category axis, since the data point
            // index is what selects the spoke.
            return true;
        }

        /// <summary>
        /// feeds the direcion, position, and spoke number to figure
        /// out what angle spoke should be considered angle.
        /// </summary>
        /// <returns>float, angle of spoke</returns>
        public float CalculateSpokeAngle( int spokeNumber )
        {
            // Uses spokeZeroStart and spokeInterval set by PrepareAxisCoordinateSystem; both start
            // at 0, so before it runs every spoke maps to angle 0.
            float calcAngle = (float) 0.0;
            // Clockwise adds spokeNumber steps to the start angle and counter-clockwise subtracts
            // them; with screen Y pointing down, increasing angles appear clockwise.
            if (RotationDirection == RotationDirection.Clockwise)
            {
                calcAngle = spokeZeroStart + (spokeNumber* spokeInterval );
            }
            else
            {
                calcAngle = spokeZeroStart - (spokeNumber * spokeInterval );
            }
            // One full turn is added or removed to bring the result back into 0..2π. Example with
            // start 3π/2 and four spokes (step π/2): clockwise spoke 2 gives 5π/2, wrapped to π/2
            // (straight down); counter-clockwise spoke 4 gives -π/2, wrapped to 3π/2. Each call
            // applies at most one turn.
            if (calcAngle < (float) 0.0)
            {
                calcAngle = circleRadians - System.Math.Abs(calcAngle);
            }
            else if (calcAngle > circleRadians)
            {
                calcAngle -= circleRadians;
            }
            return calcAngle;
        }

        public override float TransformPoint(double val)
		{
            // Returns a distance in pixels from the centre, not a screen coordinate. Linear
            // example: activeMinValue 0, transformRatio 2 and val 20 give 40. In log mode the
            // distance is the number of decades above activeMinValue times propIntervalSpan, so it
            // stays 0 until CalculateIntervalSpan has run.
            float transformPoint =(float) 0.0;
            if( AxisMode.ValueLog ==  this.AxisMode )
            {
                transformPoint = (float)( ( System.Math.Log10(val) - System.Math.Log10(activeMinValue) ) * propIntervalSpan );
            }
            else
            {
			    transformPoint = (float)( (val- activeMinValue) * transformRatio);
            }
			// Reversing measures from the outer ring inward: with axisRadius 100 the linear 40
			// above becomes 60, and activeMaxValue lands on the centre.
			if (ReverseValues)
			{
				return axisRadius - transformPoint;
			}
			return transformPoint;
		}

		public double TransformToValue( double radius )
		{
			// Inverts only the linear, non-reversed mapping: radius 40 with activeMinValue 0 and
			// ratio 2 gives 20. Log mode and ReverseValues are not taken into account.
			double val = activeMinValue + ( radius / transformRatio );
			return val;
		}

        public PointF TransformRadialPoint( int spokeNumber, double yValue )
		{
			// Polar to Cartesian around originWorldPoint. Example: origin (110,70), radius 40,
			// angle 3π/2 gives cos 0 and sin -1, so the point is (110,30), straight above the
			// centre.
			float theta = CalculateSpokeAngle(spokeNumber);

			float radius = TransformPoint( yValue );
			float pointx = (float)( radius * System.Math.Cos(theta));
			float pointy = (float)( radius * System.Math.Sin(theta));

			pointx += originWorldPoint.X; // Add / Subtract Offset
			pointy += originWorldPoint.Y; // Add / Subtract Offset
			return new PointF(pointx,pointy);
		}

		/// <summary>
		/// Responsible for generating the visual axis objects and grid objects.
		/// </summary>
		/// <param name="visualGridObjList">grid objects to add axis grid object to</param>
		/// <param name="visualAxisList">axis objects to add the axis to</param>
        public override void GenerateDrawingObjects( ArrayList visualGridObjList,
                                                     ArrayList visualAxisList,
                                                     Hashtable axisMap )
        {
            try
            {
                // The grid goes to the front of the grid list, ahead of any objects already in it;
                // the grid and the axis visual both receive this axis and read its computed state.
                GridRadar gridObject = new GridRadar( this, this.originWorldPoint );
                visualGridObjList.Insert( 0, gridObject ); 

                PointF axisOrigin = new PointF( this.originWorldPoint.X, 
                                                this.originWorldPoint.Y );

                AxisVisual2DRadar axisVisual = new AxisVisual2DRadar( this, axisOrigin );
                visualAxisList.Add(axisVisual);
            }
            catch( Exception  )
            {
            }
        }

		public override AxisTypes GetAxisType()
		{
            return AxisTypes.Radar;
        }

        /// <summary>
        /// These getters expose values set by SetWorldExtents and PrepareAxisCoordinateSystem;
        /// before those run, the values are still 0.
        /// </summary>
        public float GetMaxWorldExtent()
		{
			return this.maxWorldExtent;
		}

		public float GetMinWorldExtent()
		{
			return this.minWorldExtent;
		}

		public double GetActiveMinValue()
		{
			return activeMinValue;
		}

		public double GetActiveMaxValue()
		{
			return activeMaxValue;
		}

        public override void ReconcileAxisToData( SeriesDrawingCollection seriesDrawingList,
                                                  ChartTypeBase chartTypeHelper,
                                                  int startDataPoint,
                                                  int endDataPoint )
        {
            try
            {
                // initialize a bunch of globalish use variables for PART II calcs!
			    minAxisValueCalculated = 0;
			    maxAxisValueCalculated = 0;
                // Cleared first so values from the previous layout do not survive if GetAxisData
                // throws.
                spokeTotal = 0;

                double min, max; 
                int total;

                // The chart type helper fills in the minimum, maximum and spoke total for the
                // requested data point range of the series list.
                chartTypeHelper.GetAxisData( this, 
                                             seriesDrawingList,
                                             startDataPoint,
                                             endDataPoint,
                                             out min,
                                             out max,
                                             out total );


                // Stored for PrepareAxisCoordinateSystem, which reads them when it builds the
                // active range and divides the circle by spokeTotal.
                this.spokeTotal = total;
                this.maxAxisValueCalculated = max;
                this.minAxisValueCalculated = min;


                // if there wasn't any yAxis data, create some decent defaults so we
                // dont get confused about this axis
                if( total == 0 )
                {                    
                    // With no data, five spokes and a maximum of 5 are used, so the later division
                    // of the circle by spokeTotal has a nonzero divisor.
                    this.spokeTotal = 5;
                    this.maxAxisValueCalculated = 5;
                }
            }
            catch( Exception )
            {
            }
        }


        public override void PrepareAxisCoordinateSystem( Rectangle  rect )
        {
            try
            {
                // Must run after ReconcileAxisToData, since every case below starts from the
                // stored data range; SetWorldExtents runs first so the ratio below uses this
                // rectangle's radius.
                SetWorldExtents(rect);

                // setup based on requested scale type
                switch( AxisScale )
                {
                    case AxisScaleType.AutoRound:
                        {
	                        // A positive MajorTickCount selects the count-based rounding; 0
	                        // selects the interval-based variant. Both write straight into the
	                        // active range fields through out parameters.
	                        if ( MajorTickCount > 0 )
	                        {
                                AutoRoundValuesForTickCount( minAxisValueCalculated, maxAxisValueCalculated, this.MajorTickCount, out this.activeMinValue, out this.activeMaxValue );
	                        }
	                        else
	                        {
		                        // ticklabel = 0
                                AutoRoundValuesForTickInterval( minAxisValueCalculated, maxAxisValueCalculated, this.MajorTickInterval, out this.activeMinValue, out this.activeMaxValue );
	                        }
                        }
                        break;

                    case AxisScaleType.SmartScaling:
                        {
	                        if ( MajorTickCount > 0 )
	                        {
                                SmartScalingValuesForTickCount( minAxisValueCalculated, maxAxisValueCalculated, this.MajorTickCount, out this.activeMinValue, out this.activeMaxValue );
	                        }
	                        else
	                        {
                                SmartScalingValuesForTickInterval( minAxisValueCalculated, maxAxisValueCalculated, this.MajorTickInterval, out this.activeMinValue, out this.activeMaxValue );
	                        }
                        }
                        break;

                    case AxisScaleType.ZeroOrigin:
                        {
                            // Keeps the data maximum and pulls a positive minimum down to 0, so
                            // the centre stands for zero: data 3..40 becomes 0..40, while -10..40
                            // stays -10..40.
                            this.activeMaxValue = this.maxAxisValueCalculated;
                            if( this.minAxisValueCalculated > 0.0 )
                                    this.activeMinValue = 0.0;
                            else
                                    this.activeMinValue = this.minAxisValueCalculated;    
                        }
                        break;

                    case AxisScaleType.UserDefined:
                        {
                            // User limits apply only when the maximum is strictly above the
                            // minimum; otherwise, including the default 0 and 0, this case behaves
                            // like BestFit.
                            if( this.propUserMaxValue > this.propUserMinValue  )
                            {
                                this.activeMaxValue = this.propUserMaxValue;
                                this.activeMinValue = this.propUserMinValue;
                            }
                            else
                            {
                                this.activeMaxValue = this.maxAxisValueCalculated;
                                this.activeMinValue = this.minAxisValueCalculated;
                            }
                        }
                        break;
  
  
                     case AxisScaleType.BestFit:
                        {
                            // Uses the data range unchanged, so the smallest value sits at the
                            // centre.
                            this.activeMaxValue = this.maxAxisValueCalculated;
                            this.activeMinValue = this.minAxisValueCalculated;
                        }
                        break;
                }

                // Log mode runs after the scale switch and overrides its result, widening the
                // range to whole powers of ten: data 3..450 becomes 1..1000. Limits of 0 or below
                // have no logarithm, so they fall back to 100 for the maximum and 1 for the
                // minimum.
                if( AxisMode.ValueLog == this.AxisMode )
                {
                    // for the max we round up....
                    if( 0.0 >= this.activeMaxValue )
                    {
                        // impossible
                        this.activeMaxValue = 100.0;
                    }
                    else
                    {
                        // Ceiling of the base-10 logarithm rounds up: 450 has a log of about 2.65,
                        // the ceiling is 3, so the maximum becomes 1000.
                        double temp = System.Math.Log10( this.activeMaxValue );
                        double exponent = System.Math.Ceiling( temp );
                        this.activeMaxValue = System.Math.Pow( (double)10.0, exponent );
                    }

                    
                    // for the min we round down
                    if( 0.0 >= this.activeMinValue )
                    {
                        // impossible
                        this.activeMinValue = 1.0;
                    }
                    else
                    {
                        // Floor rounds down: 3 has a log of about 0.48, the floor is 0, so the
                        // minimum becomes 1.
                        double temp = System.Math.Log10( this.activeMinValue );
                        double exponent = System.Math.Floor( temp );
                        this.activeMinValue = System.Math.Pow( (double)10.0, exponent );
                    }
                }

                // Pixels per data unit for linear TransformPoint. When the active limits are
                // equal, the float division gives infinity or NaN instead of throwing.
                this.transformRatio = ( this.maxWorldExtent - this.minWorldExtent ) / (float) (this.activeMaxValue - this.activeMinValue ); 

                // Must follow transformRatio, because the linear span is measured with
                // TransformPoint.
                CalculateIntervalSpan();

                // determine the radian zero start
                switch( AxisPosition )
                {
                    // Angles follow screen coordinates with Y pointing down: 0 is right, π/2 down,
                    // π left and 3π/2 up.
                    case PolarAxisPositionType.Top:
                        this.spokeZeroStart = (float) (3.0 * Math.PI / 2.0);
                        break;
                    case PolarAxisPositionType.Bottom:
                        this.spokeZeroStart = (float) (Math.PI / 2.0);
                        break;
                    case PolarAxisPositionType.Left:
                        this.spokeZeroStart = (float) (Math.PI );
                        break;
                    case PolarAxisPositionType.Right:
                        this.spokeZeroStart = (float) 0.0;
                        break;
                }
                    
                // determine the radians for each radar plot that is 
                // around the space
                this.spokeInterval = (float) (circleRadians / (float) this.spokeTotal );
            }
            catch( Exception )
            {
            }
        }

		/// <summary>
		/// Centres the circle in the rectangle using integer halves: rect (10,20,200,100) gives
		/// origin (110,70) and radius 50. Both extents are measured from the origin's X, so
		/// maxWorldExtent minus minWorldExtent equals axisRadius (160 - 110 = 50).
		/// </summary>
		public virtual void SetWorldExtents( Rectangle rect )
		{
            this.originWorldPoint.X = (float) ( rect.X + (rect.Width / 2));
            this.originWorldPoint.Y = (float) ( rect.Y + (rect.Height / 2 ));

            int radius = Math.Min( rect.Width, rect.Height ) / 2;
            this.axisRadius = radius;
            this.minWorldExtent = this.originWorldPoint.X;
            this.maxWorldExtent = (float) this.originWorldPoint.X +  this.axisRadius;
		}

        public virtual void CalculateIntervalSpan()
        {
            this.propIntervalSpan = 0.0f;

            if( AxisMode.ValueLog != this.AxisMode )
            {
                // The linear span is the pixel length of one major interval, or of one data unit
                // when none is set: ratio 2 and interval 10 give 20. The absolute difference keeps
                // the span positive when ReverseValues flips TransformPoint, because the radius
                // term cancels.
                if( 0.0 == (this.propMajorTickInterval ) )
                {
                    this.propIntervalSpan = (float) (System.Math.Abs( TransformPoint( 1.0 ) - TransformPoint(0.0) ) );
                }
                else
                {
                    this.propIntervalSpan = (float) (System.Math.Abs( TransformPoint( (this.propMajorTickInterval) ) - TransformPoint(0.0) ) );
                }
            }
            else
            {
                // The log span is the radius divided by the whole number of decades, at least 1:
                // range 1..100 over a radius of 100 gives 2 decades of 50 pixels each.
                int count = (int) (System.Math.Log10( this.activeMaxValue ) - System.Math.Log10( this.activeMinValue ));
                if( count < 1 ) 
                {
                    count = 1;
                }
                this.propIntervalSpan = (float) (( this.maxWorldExtent - this.minWorldExtent ) / count);
            }
        }
		#endregion


        #region Serialization

        protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            try
            {
                // Both element-stream hooks only delegate to the base class; the radar-specific
                // properties are handled by WriteToXmlNode and ReadFromXmlNode.
                base.SerializeToElement( writer, flags );
            }
            catch( Exception  )
            {
            }
        }

        protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            try
            {
                base.SerializeFromElement( reader, flags );
            }
            catch( Exception  )
            {
            }
        }


        protected override void WriteToXmlNode( XmlDocument doc, TemplateFlags flags, XmlElement element )
		{
            try
            {
                // The IgnoreRadarAxis flag skips the whole axis, base properties included.
                if( flags.IgnoreRadarAxis )
                {
                    return;
                }
                base.WriteToXmlNode( doc, flags, element );

                // Each property is written as a child element named in lower camel case, holding
                // its ToString text, and is left out when XmlHelper says it should be ignored as a
                // default for these flags.
                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "AxisPosition" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "axisPosition",
                                              this.AxisPosition.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "AxisScale" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "axisScale",
                                              this.AxisScale.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "TickDrawStyle" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "tickDrawStyle",
                                              this.TickDrawStyle.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "GridLineType" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "gridLineType",
                                              this.GridLineType.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "TickMode" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "tickMode",
                                              this.TickMode.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "MinAxisValueUser" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "minAxisValueUser",
                                              this.MinAxisValueUser.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "MaxAxisValueUser" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "maxAxisValueUser",
                                              this.MaxAxisValueUser.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "MajorTickInterval" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "majorTickInterval",
                                              this.MajorTickInterval.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "MajorTickCount" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "majorTickCount",
                                              this.MajorTickCount.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "MinorTicks" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "minorTicks",
                                              this.MinorTicks.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "TickSize" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "tickSize",
                                              this.TickSize.ToString() );
                }

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "RotationDirection" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "rotationDirection",
                                              this.RotationDirection.ToString() );
                }
            

                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "ReverseValues" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "reverseValues",
                                              this.ReverseValues.ToString() );
                }
                
                if( false == XmlHelper.IgnoreDefaultValue( flags, this, "SpokeLabelOffset" ) )
                {
                XmlHelper.WriteElementString( doc, 
                                              element,
                                              "spokeLabelOffset",
                                              this.SpokeLabelOffset.ToString() );
                }
            }
            catch( Exception )
            {
            }
        }

        protected override void ReadFromXmlNode( XmlNode node, TemplateFlags flags )
		{
            try
            {
                // The same flag skips reading, so the axis keeps its current settings.
                if( flags.IgnoreRadarAxis )
                {
                    return;
                }

                // Base properties are read first. Each radar element is applied only if present,
                // through the public setters, so MajorTickCount is clamped and a recalc event
                // fires for each element read.
                base.ReadFromXmlNode( node, flags );

                if( XmlHelper.DoesElementExist( node, "rotationDirection" ) )
                {
                    // Enum names match case-insensitively. An unknown name makes Enum.Parse throw,
                    // the catch ends the read, and every element later in this sequence keeps its
                    // current value.
                    this.RotationDirection = (RotationDirection) System.Enum.Parse( typeof(RotationDirection), XmlHelper.ReadElementString( node, "rotationDirection" ), true );
                }

                if( XmlHelper.DoesElementExist( node, "axisPosition" ) )
                {
                    this.AxisPosition = (PolarAxisPositionType) System.Enum.Parse( typeof(PolarAxisPositionType), XmlHelper.ReadElementString( node, "axisPosition" ), true );
                }

                if( XmlHelper.DoesElementExist( node, "axisScale" ) )
                {
                    this.AxisScale = (AxisScaleType) System.Enum.Parse( typeof(AxisScaleType), XmlHelper.ReadElementString( node, "axisScale" ), true );
                }

                if( XmlHelper.DoesElementExist( node, "tickDrawStyle" ) )
                {
                    this.TickDrawStyle = (TickDrawStyle) System.Enum.Parse( typeof(TickDrawStyle), XmlHelper.ReadElementString( node, "tickDrawStyle" ), true );
                }

                if( XmlHelper.DoesElementExist( node, "gridLineType" ) )
                {
                    this.GridLineType = (GridLineType) System.Enum.Parse( typeof(GridLineType), XmlHelper.ReadElementString( node, "gridLineType" ), true );
                }

                if( XmlHelper.DoesElementExist( node, "tickMode" ) )
                {
                    this.TickMode = (TickMode) System.Enum.Parse( typeof(TickMode), XmlHelper.ReadElementString( node, "tickMode" ), true );
                }

                if( XmlHelper.DoesElementExist( node, "minAxisValueUser" ) )
                {
                    this.MinAxisValueUser = XmlHelper.ReadElementDouble( node, "minAxisValueUser" );
                }

                if( XmlHelper.DoesElementExist( node, "maxAxisValueUser" ) )
                {
                    this.MaxAxisValueUser = XmlHelper.ReadElementDouble( node, "maxAxisValueUser" );
                }

                if( XmlHelper.DoesElementExist( node, "majorTickInterval" ) )
                {
                    this.MajorTickInterval = XmlHelper.ReadElementDouble( node, "majorTickInterval" );
                }

                if( XmlHelper.DoesElementExist( node, "majorTickCount" ) )
                {
                    this.MajorTickCount = XmlHelper.ReadElementInt( node, "majorTickCount" );
                }

                if( XmlHelper.DoesElementExist( node, "minorTicks" ) )
                {
                    this.MinorTicks = XmlHelper.ReadElementInt( node, "minorTicks" );
                }

                if( XmlHelper.DoesElementExist( node, "tickSize" ) )
                {
                    this.TickSize = XmlHelper.ReadElementInt( node, "tickSize" );
                }

                if( XmlHelper.DoesElementExist( node, "reverseValues" ) )
                {
                    this.ReverseValues = XmlHelper.ReadElementBoolean( node, "reverseValues" );
                }
                
                if( XmlHelper.DoesElementExist( node, "spokeLabelOffset" ) )
                {
                    this.SpokeLabelOffset = XmlHelper.ReadElementInt( node, "spokeLabelOffset" );
                }
            }
            catch( Exception  )
            {
            }
		}
        #endregion



        /// <summary>
        /// To String override on the axis to print out a helper string.
        /// </summary>
        public override String ToString()
        {
            // Returns a fixed label whatever the settings are.
            return "AxisRadial";
        }


        internal static bool ShouldStartAtMinValue( AxisRadar axis )
        {
            // True when TickMode is OnStartAtMinValue or when the scale is AutoRound or
            // SmartScaling; either of those two scales gives true whatever TickMode is set to.
            return  TickMode.OnStartAtMinValue == axis.TickMode ||
                     AxisScaleType.AutoRound == axis.AxisScale ||
                     AxisScaleType.SmartScaling == axis.AxisScale;
        }
	}
}

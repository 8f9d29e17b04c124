using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Web.UI;
using System.Xml;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Axis2DLinear defines all of the properties and methods needed
	/// to handle a 2D Linear type axis.  Used as the base for more
	/// specific linear axes with more specific behaviors.
	/// </summary>
	[DescriptionAttribute("Expand to see Axis properties")]
	[Browsable(true)]
	[TypeConverter(typeof(AxisConverter))]
	public class Axis2DLinear : AxisLinear
	{	
		/// <summary>
		/// used to indicate where the axis will display
		/// </summary>
		private AxisPositionType axisPosition = AxisPositionType.Variable;		
		/// <summary>
		/// property used to hold the min axis date value
		/// </summary>
		internal DateTimeExt propDateMinAxisValueUser = null;
		/// <summary>
		/// property used to hold the max axis date value
		/// </summary>
		internal DateTimeExt propDateMaxAxisValueUser = null;
		/// <summary>
		/// determine whether an axis will display an origin line
		/// </summary>
		private bool displayOriginLine = false;
		/// <summary>
		/// used to display an optional origin line
		/// </summary>
		private Line propOriginLine = new Line();
		/// <summary>
		/// how to draw the tick marks
		/// </summary>
		private TickDrawStyle tickDrawStyle = TickDrawStyle.ThroughAxis;
		/// <summary>
		/// reverse the direction to plot values versus standard 0 to max top to bottom in vert and 
		/// standard 0 to max left to right on horizontal.
		/// </summary>
		internal bool propReverseValueDirection = false;
		/// <summary>
		/// assigns the optional space between tick marks
		/// </summary>
		private float intervalSpan = 0;
		/// <summary>
		/// assigns the optional space between the axis edge and the actual axis (x) line
		/// </summary>
		private int propOffset = 0;
		/// <summary>
		/// allows the line through the axis to be hidden
		/// </summary>
		private bool propAxisLineVisible = true;
		/// <summary>
		/// determines where data starts drawing
		/// </summary>
		internal DrawingOrigin propDrawingOrigin = DrawingOrigin.Auto;
						
		/// <summary>
		/// specifies the minimum world extent that will be used to draw the axis
		/// </summary>
		internal float minWorldExtent = 0;
		/// <summary>
		/// specifies the maximum world extent that will be used to draw the axis
		/// </summary>
		internal float maxWorldExtent = 0;

											  
		/// <summary>
		/// generated value of the axis transform ratio
		/// </summary>
		internal float transformRatio = 0;
		/// <summary>
		/// specifies horizontal or vertical orientation
		/// </summary>
		internal bool isHorizontal = true;
		/// <summary>
		/// specifies the hit test buffer space for detecting axis hits
		/// </summary>
		private float hitTestOffset = 10;
		/// <summary>
		/// value used when adjusted for the drawing origin
		/// </summary>
		internal double drawingOriginAdjustment = 0;

		/// <summary>
		/// constructor for defining and initializing the classes members
		/// </summary>			
		public Axis2DLinear() : base()
		{									          								
			propDateMaxAxisValueUser = new DateTimeExt();
			propDateMinAxisValueUser = new DateTimeExt();
			// Changes inside the date limits and the origin line are forwarded through this axis's
			// change handler.
			propDateMaxAxisValueUser.PropertyChangedEvent+=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propDateMinAxisValueUser.PropertyChangedEvent+=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propOriginLine.PropertyChangedEvent+=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}
		
			
		/// <summary>
		/// destructor to remove property changed events
		/// </summary>
		~Axis2DLinear()
		{		
			// Each unsubscription removes an equal delegate built from the same handler, matching
			// the subscriptions made in the constructor.
			propDateMaxAxisValueUser.PropertyChangedEvent-=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propDateMinAxisValueUser.PropertyChangedEvent-=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propOriginLine.PropertyChangedEvent-=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);				
		}
				
		/// <summary>
		/// gets the maximum world extent of the axis
		/// </summary>
		internal float GetMaxWorldExtent()
		{
			return maxWorldExtent;
		}

		/// <summary>
		/// gets the minimum world extent of the axis
		/// </summary>
		internal float GetMinWorldExtent()
		{
			return minWorldExtent;
		}
				
		
		/// <summary>
		/// Determines where and how the axis will display on the chart.
		/// </summary>
		[
		NotifyParentProperty(true), 
		Description("Determines where and how the axis will display on the chart."),
		]
		public virtual AxisPositionType AxisPosition
		{
			get { return axisPosition; }
			set {
				axisPosition = value;
				// Labels are re-aligned before the layout event so that the recalculated layout
				// sees the new alignment.
				AxisPositionChanged(); // needed to set label positioning	
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// handles calculation of the active minimum and maximum values based on max and min axis mode.
		/// </summary>
		/// <param name="rect">the window rectangle of the axis</param>
		public override void PrepareAxisCoordinateSystem(Rectangle rect)
		{
			try{
				// World extents must be set before the ratio is derived from them.
				SetWorldExtents(rect);					

				AxisScaleType scaleType = this.AxisScale;
				// handle special cases listed below where scale type is overridden to default bestfit
				if( AxisMode.Date == this.AxisMode)
				{
					if(AxisScaleType.ZeroOrigin == scaleType)
					{
						scaleType = AxisScaleType.BestFit;
					}
					else if(AxisScaleType.UserDefined == scaleType)
					{
						// A zero date part in either user limit counts as unset, so the range
						// falls back to best fit.
						if(  0 == this.DateMaxAxisValueUser.Date.Ticks || 0 == this.DateMinAxisValueUser.Date.Ticks)
						{
							scaleType = AxisScaleType.BestFit;
						}
						else
						{							
							// The full user limit is the date ticks plus the time-of-day ticks.
							DateTime dt1 = new DateTime(this.DateMinAxisValueUser.Date.Ticks);
							dt1 = dt1.AddTicks(this.DateMinAxisValueUser.Time.Ticks);							
							
							DateTime dt2 = new DateTime(this.DateMaxAxisValueUser.Date.Ticks);
							dt2 = dt2.AddTicks(this.DateMaxAxisValueUser.Time.Ticks);
							
							// An empty or inverted user date range would make the transform ratio
							// zero or negative, so it falls back to best fit.
							if(dt2 <= dt1)
							{
								scaleType = AxisScaleType.BestFit;
							}
						}
					}
				}
					
				switch(scaleType)
				{
					case SolvoTro.IxsaVex.Charting.AxisScaleType.ZeroOrigin:
						activeMaxValue=this.maxAxisValueCalculated;
						// Zero origin forces zero into the range. All-negative data keeps its
						// minimum and gets a max of 0, and all-positive data keeps its maximum and
						// gets a min of 0.
						if(activeMaxValue < 0)
						{
							activeMaxValue = 0;
						}
						if(this.minAxisValueCalculated > 0)
						{
							activeMinValue = 0;
						}
						else
						{
							activeMinValue = this.minAxisValueCalculated;
						}
						break;
					
					case SolvoTro.IxsaVex.Charting.AxisScaleType.UserDefined:
						if( AxisMode.Date == this.AxisMode )
						{
							DateTime dtmin = new DateTime(this.DateMinAxisValueUser.Date.Ticks);
							dtmin = dtmin.AddTicks(this.DateMinAxisValueUser.Time.Ticks);

							DateTime dtmax = new DateTime(this.DateMaxAxisValueUser.Date.Ticks);
							dtmax = dtmax.AddTicks(this.DateMaxAxisValueUser.Time.Ticks);

							// Date limits are held as raw DateTime ticks, so the active range is
							// measured in 100 ns units.
							activeMinValue = dtmin.Ticks;
							activeMaxValue = dtmax.Ticks;
						}
						else
						{
							// Numeric user limits are used only when max is strictly greater than
							// min; equal or inverted limits fall back to the calculated range.
							if(userMaxValue > userMinValue)
							{
								activeMaxValue=userMaxValue;
								activeMinValue=userMinValue;
							}
							else
							{
								activeMaxValue=maxAxisValueCalculated;
								activeMinValue=minAxisValueCalculated;
							}
						}
						break;

					case SolvoTro.IxsaVex.Charting.AxisScaleType.BestFit:
						activeMaxValue=maxAxisValueCalculated;
						activeMinValue=minAxisValueCalculated;
						break;

					case SolvoTro.IxsaVex.Charting.AxisScaleType.AutoRound:

						// A positive major tick count takes precedence; otherwise the major tick
						// interval drives the rounding.
						if(this.MajorTickCount > 0)
						{
							this.AutoRoundValuesForTickCount(minAxisValueCalculated, 
															  maxAxisValueCalculated, 
															  this.MajorTickCount,
															  out activeMinValue,
															  out activeMaxValue);
						}
						else
						{
							this.AutoRoundValuesForTickInterval(minAxisValueCalculated, 
								maxAxisValueCalculated, 
								majorTickInterval,
								out activeMinValue,
								out activeMaxValue);
						}						
						break;

					case SolvoTro.IxsaVex.Charting.AxisScaleType.SmartScaling:
						if(this.MajorTickCount > 0)
						{							
							this.SmartScalingValuesForTickCount(minAxisValueCalculated, 
								maxAxisValueCalculated, 
								this.MajorTickCount,
								out activeMinValue,
								out activeMaxValue);
						}
						else
						{							
							this.SmartScalingValuesForTickInterval(minAxisValueCalculated, 
								maxAxisValueCalculated, 
								majorTickInterval,
								out activeMinValue,
								out activeMaxValue);
						}														
						break;
				}

				// This runs before the log rounding and before the ratio is computed, so both work
				// on the shifted range.
				AdjustForDrawingOrigin();

				// Log mode widens both ends to whole powers of ten after the origin shift.
				// Example: min 3 and max 420 become 1 and 1000, spanning three decades.
				if(AxisMode.ValueLog == this.AxisMode)
				{
					// A non-positive maximum has no logarithm, so it falls back to 100.
					if(0 >= activeMaxValue)
					{
						activeMaxValue = 100;
					}
					else
					{		
						double temp = Math.Log10(activeMaxValue);
						double tempx = Math.Ceiling(temp);
						activeMaxValue = Math.Pow(10, tempx);
					}
					
					// A non-positive minimum has no logarithm, so it falls back to 1.
					if(0 >= activeMinValue)
					{
						activeMinValue = 1;
					}
					else
					{
						double temp = Math.Log10(activeMinValue);
						double tempx = Math.Floor(temp);					
						activeMinValue = Math.Pow(10, tempx);
					}					
				}

				// The ratio maps the active value range onto the pixel span. Example: extents
				// 50..450 and values 0..200 give 400/200 = 2 pixels per unit. When activeMax
				// equals activeMin the divisor is zero and float division yields infinity or NaN
				// rather than throwing.
				transformRatio = (float)(maxWorldExtent-minWorldExtent)/(float)(activeMaxValue-activeMinValue);				
				CalculateIntervalSpan();
			}
			catch(Exception )
			{		
			}
		}

		/// <summary>
		/// shifts the active values so that drawing starts at zero when requested
		/// </summary>
		private void AdjustForDrawingOrigin()
		{
			// Date axes shift by default because tick values are large tick counts, while other
			// modes shift only when StartZero is requested.
			if(DrawingOrigin.StartZero == this.DrawingOrigin || (AxisMode.Date == this.AxisMode && DrawingOrigin.Auto == this.DrawingOrigin))
			{
				// The original minimum is stored so that labels and TransformToValue can add it
				// back. Example: active 1000..1500 becomes 0..500 with an adjustment of 1000.
				drawingOriginAdjustment = activeMinValue;
				activeMinValue -= drawingOriginAdjustment;
				activeMaxValue -= drawingOriginAdjustment;
			}
			else
			{
				drawingOriginAdjustment = 0;
			}
		}
			
		/// <summary>
		/// used to display an optional origin line
		/// </summary>
		[
		NotifyParentProperty(true), 
		Description("Determines whether an optional line will display through the origin."),
		DefaultValue(false),
		]
		public bool DisplayOriginLine	
		{
			get { return displayOriginLine; }
			set {
				displayOriginLine = value;
				FireRecalcLayoutEvent();
			}
		}			

		/// <summary>
		/// used to display optional origin line
		/// </summary>
		[
		Browsable(true),
		NotifyParentProperty(true), 
		Description("Expand to see line properties for displaying the optional origin line."),		
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		ReadOnlyAttribute(true)
		]		
		public Line OriginLine
		{
			get { return propOriginLine; }
		}

		/// <summary>
		/// how to draw the tick marks
		/// </summary>
		[
		NotifyParentProperty(true), 
		Description("Determines how the tick marks draw when turned on."),
		DefaultValue(TickDrawStyle.ThroughAxis),
		]
		public TickDrawStyle TickDrawStyle
		{
			get { return tickDrawStyle; }
			set {
				tickDrawStyle = value;				
				FireChangedEvent();
			}
		}

		/// <summary>
		/// reverse the direction to plot values versus standard 0 to max top to bottom in vert and 
		/// standard 0 to max left to right on horizontal.
		/// </summary>		
		[	
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)		
		]
		public bool ReverseValueDirection
		{
			get { return this.propReverseValueDirection; }
			set { this.propReverseValueDirection = value; }
		}

		/// <summary>
		/// assigns the optional space between tick marks
		/// </summary>		
		[	
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public float IntervalSpan
		{
			get { return intervalSpan; }
			// This setter ignores assignments; the span is computed only by CalculateIntervalSpan.
			set {}
		}
			
		/// <summary>
		/// assigns the optional space between the axis edge and the actual axis (x) line
		/// </summary>
		[
		Browsable(true), 
		DefaultValue(0),
		NotifyParentProperty(true), 
		Description("Assigns the amount of space between the actual axis edge and the visible drawn axis."),		
		]
		public int Offset
		{
			get { return propOffset; }
			set {
				propOffset = value;
				FireRecalcLayoutEvent();
			}
		}	

		/// <summary>
		/// allows the axis line to be hidden
		/// </summary>
		[
		Browsable(true),
		DefaultValue(true),
		NotifyParentProperty(true), 
		Description("The axis line will be displayed when true, or hidden when false."),
		]
		public bool AxisLineVisible
		{
			get { return propAxisLineVisible; }
			set {
				propAxisLineVisible = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// specifies whether to start drawing at zero or the actual minimum
		/// </summary>		
		[
		Browsable(true),
		Description("Specifies whether to start drawing the chart data at an internal zero origin versus its actual minimum data value."),
		DefaultValue(DrawingOrigin.Auto),
		NotifyParentProperty(true), 
		]
		public DrawingOrigin DrawingOrigin
		{
			get { return propDrawingOrigin;	}
			set {
				propDrawingOrigin = value;
			}
		}

		/// <summary>
		/// get the value of a drawing origin adjustment for scaling calculations
		/// </summary>		
		public double GetDrawingOriginAdjustment()
		{
			return this.drawingOriginAdjustment;
		}

		/// <summary>
		/// user defined minimum date value of the axis
		/// </summary>
		[			
		NotifyParentProperty(true), 
		Description("Expand to see min date properties."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		]
		public DateTimeExt DateMinAxisValueUser
		{
			get { return this.propDateMinAxisValueUser; }
			// The setter ignores assignments so the subscribed instance is kept; edit its members
			// instead.
			set { }
		}

		/// <summary>
		/// user defined maximum date value of the axis
		/// </summary>
		[			
		NotifyParentProperty(true), 
		Description("Expand to see max date properties."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		]
		public DateTimeExt DateMaxAxisValueUser
		{
			get { return this.propDateMaxAxisValueUser; }
			set { }
		}

		/// <summary>
		/// adjust the size based on the window rect
		/// </summary>
		/// <param name="rect">the window rectangle of the axis</param>
		public virtual void SetWorldExtents(Rectangle rect)
		{
			if(isHorizontal)
			{
				this.minWorldExtent = rect.X;
				this.maxWorldExtent = rect.Right;
			}
			else
			{
				this.minWorldExtent = rect.Y;
				this.maxWorldExtent = rect.Bottom;
			}
		}

		/// <summary>
		/// get the hitTestOffset value
		/// </summary>
		public virtual float GetHitTestOffset()
		{
			return this.hitTestOffset;
		}
		
		/// <summary>
		/// get the interval span
		/// </summary>
		public virtual float GetTickIntervalSpan()
		{
			return this.intervalSpan;
		}

		/// <summary>
		/// calculates the space between major tick marks
		/// </summary>
		public virtual void CalculateIntervalSpan()
		{			  
			if(AxisMode.ValueLog != this.AxisMode)
			{
				this.intervalSpan = 0;
				
				// A zero major tick interval is measured as the span of one unit.
				if(0 == this.MajorTickInterval)
				{
					// This depends on transformRatio and activeMinValue, so it must run after the
					// active range is set.
					intervalSpan = Math.Abs(this.TransformPoint(1) - this.TransformPoint(0));
				}
				else
				{
					intervalSpan = Math.Abs(this.TransformPoint(this.MajorTickInterval) - this.TransformPoint(0));
				}						
			}
			else
			{
				// Log spacing is one interval per whole decade. Example: 1..1000 gives 3
				// divisions, so each decade gets a third of the pixel span. The result is clamped
				// to at least 1 so the division that follows stays finite.
				int divisions = (int)(Math.Log10(activeMaxValue)-Math.Log10(activeMinValue));
				if(divisions < 1)
				{
					divisions = 1;
				}
				this.intervalSpan = (float)(this.maxWorldExtent - this.minWorldExtent)/(float)divisions;
			}
		}

		/// <summary>
		/// get a label s string
		/// </summary>
		/// <param name="val">the value to label</param>
		public override string GetLabel(double val)
		{
			// Plotted values are shifted by the drawing origin, so the label shows the original
			// value.
			return base.GetLabel(val+this.drawingOriginAdjustment);
		}		

		/// <summary>
		/// returns whether the axis is horizontal
		/// </summary>
		public bool IsAxisHorizontal()
		{
			return isHorizontal;
		}

		/// <summary>
		/// sets the axis as horizontal or vertical
		/// </summary>
		public void SetAxisHorizontal(bool horz)
		{
			isHorizontal = horz;
			// Label alignment depends on orientation, so it is recomputed on every change.
			AxisPositionChanged(); // needed to reset labels
		}

		/// <summary>
		/// since vertical labels and text for the x axis and vice versa, handle here
		/// </summary>
		public virtual void AxisPositionChanged()
		{
			if(LabelProperties.AutoAdjustAlignment)
			{
				if(isHorizontal)
				{
					switch(AxisPosition)
					{
						case AxisPositionType.Left:
						case AxisPositionType.Bottom:
							LabelRotateAdjustHorizontalBottom();
							break;

						case AxisPositionType.Right:
						case AxisPositionType.Top:
							LabelRotateAdjustHorizontalTop();
							break;

						case AxisPositionType.Variable:						
							// A variable axis whose dependant range is entirely negative is drawn
							// at the opposite edge, so the labels flip sides.
							if(null != axisDependant && axisDependant.GetActiveMaxValue() < 0)
							{
								LabelRotateAdjustHorizontalTop();
							}
							else
							{
								LabelRotateAdjustHorizontalBottom();
							}
							break;
					}
				}
				else
				{
					// Vertical axis labels are always centred vertically before the
					// rotation-specific adjustment runs.
					this.LabelProperties.VerticalAlignment = StringAlignment.Center;

					switch(AxisPosition)
					{
						case AxisPositionType.Left:
						case AxisPositionType.Bottom:
							LabelRotateAdjustVerticalLeft();
							break;

						case AxisPositionType.Right:
						case AxisPositionType.Top:
							LabelRotateAdjustVerticalRight();
							break;

						case AxisPositionType.Variable:						
							if(null != axisDependant && axisDependant.GetActiveMaxValue() < 0)
							{
								LabelRotateAdjustVerticalRight();
							}
							else
							{
								LabelRotateAdjustVerticalLeft();
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// label rotate sets adjustment for top axis positioning
		/// </summary>
		protected void LabelRotateAdjustHorizontalTop()
		{
			// Alignments are picked per rotation angle so that the rotated text anchors toward the
			// axis line. Angles outside 0..360 leave the alignment unchanged.
			if(0 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(90 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(180 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(270 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(LabelProperties.RotateAngle > 0 && LabelProperties.RotateAngle < 90)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(LabelProperties.RotateAngle > 90 && LabelProperties.RotateAngle < 180)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(LabelProperties.RotateAngle > 180 && LabelProperties.RotateAngle < 270)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(LabelProperties.RotateAngle > 270 && LabelProperties.RotateAngle < 360)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
		}

		/// <summary>
		/// label rotate sets adjustment for bottom axis positioning
		/// </summary>
		protected void LabelRotateAdjustHorizontalBottom()
		{
			if(0 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(90 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(180 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(270 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(LabelProperties.RotateAngle > 0 && LabelProperties.RotateAngle < 90)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(LabelProperties.RotateAngle > 90 && LabelProperties.RotateAngle < 180)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(LabelProperties.RotateAngle > 180 && LabelProperties.RotateAngle < 270)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(LabelProperties.RotateAngle > 270 && LabelProperties.RotateAngle < 360)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
		}

		/// <summary>
		/// label rotate sets adjustment for left axis positioning
		/// </summary>
		protected void LabelRotateAdjustVerticalLeft()
		{
			if(0 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(90 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(180 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(270 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(LabelProperties.RotateAngle > 0 && LabelProperties.RotateAngle < 90)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(LabelProperties.RotateAngle > 90 && LabelProperties.RotateAngle < 180)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(LabelProperties.RotateAngle > 180 && LabelProperties.RotateAngle < 270)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(LabelProperties.RotateAngle > 270 && LabelProperties.RotateAngle < 360)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
		}

		/// <summary>
		/// label rotate sets adjustment for right axis positioning
		/// </summary>
		protected void LabelRotateAdjustVerticalRight()
		{
			if(0 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(90 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(180 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Center;
			}
			else if(270 == LabelProperties.RotateAngle)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Center;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(LabelProperties.RotateAngle > 0 && LabelProperties.RotateAngle < 90)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(LabelProperties.RotateAngle > 90 && LabelProperties.RotateAngle < 180)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Far;
			}
			else if(LabelProperties.RotateAngle > 180 && LabelProperties.RotateAngle < 270)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Far;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
			else if(LabelProperties.RotateAngle > 270 && LabelProperties.RotateAngle < 360)
			{
				LabelProperties.HorizontalAlignment = StringAlignment.Near;
				LabelProperties.VerticalAlignment = StringAlignment.Near;
			}
		}		

		/// <summary>
		/// transform point to indicate an element along the axis
		/// </summary>
		/// <param name="point">the value to transform</param>
		public override float TransformPoint(double point)
		{
			if(isHorizontal)
			{
				return this.TransformPointHorizontal(point);
			}
			else
			{
				return this.TransformPointVertical(point);
			}
		}	
	
		/// <summary>
		/// transform point to indicate an element along the axis
		/// </summary>
		/// <param name="point">the value to transform</param>
		public float TransformPointNoGapAlign(double point)
		{
			if(this.isHorizontal)
			{
				return this.TransformPointNoGapAlignHorizontal(point);
			}
			else
			{
				return this.TransformPointNoGapAlignVertical(point);
			}
		}	

		/// <summary>
		/// Performs a linear transform of the input value based on available window space.
		/// </summary>
		public float TransformPointHorizontal(double point)
		{
			if( AxisMode.Category == this.AxisMode && this.IsGapAligned )
			{
				// Gap alignment moves values half a tick interval forward so that they sit between
				// ticks rather than on them.
				return (float)((point-activeMinValue)*transformRatio + minWorldExtent) + this.GetTickIntervalSpan()/2;
			}
			else if(AxisMode.ValueLog == this.AxisMode)
			{
				return this.TransformPointLogHorizontal(point);
			}
			else
			{
				return this.TransformPointNoGapAlignHorizontal(point);
			}
		}	

		/// <summary>
		/// Performs a linear transform of the input value based on available window space.
		/// </summary>
		public float TransformPointNoGapAlignHorizontal(double point)
		{
			if(AxisMode.ValueLog == this.AxisMode)
			{
				return this.TransformPointLogHorizontal(point);
			}
			else
			{
				return (float)((point-activeMinValue)*transformRatio)+minWorldExtent;
			}
		}	

		/// <summary>
		/// Performs a log transform of the input value
		/// </summary>
		/// <param name="point">the value to transform</param>
		public float TransformPointLogHorizontal(double point)
		{
			// Log positions are measured in decades from activeMinValue times the per-decade span,
			// so intervalSpan must already be computed. Example: min 1, span 100, value 100 gives
			// min extent plus 200.
			return (float)((Math.Log10(point) - Math.Log10(this.activeMinValue))*this.intervalSpan) + this.minWorldExtent;
		}

		/// <summary>
		/// Performs a linear transform of the input value based on available window space.
		/// </summary>
		public float TransformPointVertical(double point)
		{
			if(AxisMode.Category == this.AxisMode  && this.IsGapAligned )
			{ // transform from bottom left up
				if(!this.propReverseValueDirection)
				{
					// Screen Y grows downward, so larger values are subtracted from the bottom
					// extent.
					return (float)(this.maxWorldExtent-(point-this.activeMinValue)*transformRatio) - this.GetTickIntervalSpan()/2;					
				}
				else
				{	// top down
					// In reversed direction activeMax sits at the bottom and smaller values move
					// down toward the top edge.
					return (float)(this.maxWorldExtent-(this.activeMaxValue-point)*transformRatio) + this.GetTickIntervalSpan()/2;
				}
			}
			else if(AxisMode.ValueLog == this.AxisMode)
			{
				return this.TransformPointLogVertical(point);
			}
			else
			{
				return this.TransformPointNoGapAlignVertical(point);
			}
		}	

		/// <summary>
		/// Performs a linear transform of the input value based on available window space.
		/// </summary>
		public float TransformPointNoGapAlignVertical(double point)
		{
			if(AxisMode.ValueLog == this.AxisMode)
			{
				return this.TransformPointLogVertical(point);
			}
			else
			{
				if(!this.propReverseValueDirection)
				{
					// Example: extents 0..400, active 0..100, ratio 4, value 25 gives 400 minus
					// 100, so 300.
					return this.maxWorldExtent-(float)(point-this.activeMinValue)*transformRatio;
				}
				else
				{
					return (float)(this.maxWorldExtent-(this.activeMaxValue-point)*transformRatio);
				}
			}
		}	

		/// <summary>
		/// Performs a log transform of the input value
		/// </summary>
		/// <param name="point">the value to transform</param>
		public float TransformPointLogVertical(double point)
		{
			return (float)(this.maxWorldExtent - (Math.Log10(point) - Math.Log10(this.activeMinValue))*this.intervalSpan);
		}		


		/// <summary>
		/// Determines a value relative to a point in screen space.
		/// </summary>
		/// <param name="point">the screen point</param>
		public override double TransformToValue(Point point)
		{
			double retVal = 0;

			if(isHorizontal)
			{
				if(AxisMode.ValueLog == this.AxisMode)
				{					
					// This is the inverse of the log transform: decades from the minimum are
					// recovered from pixels and then raised back to a power of ten.
					retVal = Math.Pow(10, Math.Log10(activeMinValue) + (point.X-minWorldExtent)/this.intervalSpan);
				}
				else
				{
					// The drawing origin adjustment is added back so that the result is in
					// unshifted data units. This is the inverse of the linear transform without
					// the gap-align offset.
					retVal = (activeMinValue+this.drawingOriginAdjustment) + (point.X-minWorldExtent)/transformRatio;
				}
			}
			else
			{
				if(AxisMode.ValueLog == this.AxisMode)
				{					
					retVal = Math.Pow(10, Math.Log10(activeMinValue) + (maxWorldExtent-point.Y)/this.intervalSpan);
				}
				else
				{
					retVal = (activeMinValue+this.drawingOriginAdjustment) + (maxWorldExtent-point.Y)/transformRatio;
				}
			}

			return retVal;
		}

		/// <summary>
		/// handle creation of the dependant axis based on the given dependant axis rectangle
		/// </summary>
		/// <param name="axisDependant">the axis this axis depends on</param>
		protected void GenerateDependantAxisDrawingObject(Axis2DLinear axisDependant,ArrayList visualGridObjList,ArrayList visualAxisList)
		{			
			AxisVisualLinear visualAxisObject = null;

			// The dependant's extents are captured for the grid before axisDependant is
			// reassigned.
			float tempMinWorldExtent = axisDependant.minWorldExtent;
			float tempMaxWorldExtent = axisDependant.maxWorldExtent;			
			// This must be set before GetDependantAxisZeroLocation, which reads axisDependant.
			this.axisDependant = axisDependant;
			
			try
			{
				float dependantAxisZeroLoc = this.GetDependantAxisZeroLocation();
				PointF startPoint;
				PointF endPoint;
				
				if(isHorizontal)
				{
					startPoint = new PointF(this.minWorldExtent,dependantAxisZeroLoc);
					endPoint   = new PointF(this.maxWorldExtent,dependantAxisZeroLoc);
				}
				else
				{
					startPoint = new PointF(dependantAxisZeroLoc,this.minWorldExtent);
					endPoint   = new PointF(dependantAxisZeroLoc,this.maxWorldExtent);
				}

				RectangleF axisHitTest;
	
				// the hit test offset enables a user to tap near a display item
				if(isHorizontal)
				{
					// The rectangle is given by its edges, forming a band of the hit test offset
					// on each side of the line.
					axisHitTest = RectangleF.FromLTRB(startPoint.X,startPoint.Y-this.GetHitTestOffset(),endPoint.X,endPoint.Y+this.GetHitTestOffset());
				}
				else
				{
					axisHitTest = RectangleF.FromLTRB(startPoint.X-this.GetHitTestOffset(),startPoint.Y,endPoint.X+this.GetHitTestOffset(),endPoint.Y);
				}
				
				visualAxisObject = new AxisVisualLinear(this,startPoint,endPoint,axisHitTest,Offset,this.AxisLineVisible);						
				GridLinear gridLinear = new GridLinear(this,startPoint,endPoint,tempMinWorldExtent,tempMaxWorldExtent);				
				// The grid goes at the front of the list, ahead of grids added earlier.
				visualGridObjList.Insert(0,gridLinear);

				// the display origin line option is only available on certain positions and with certain conditions that can
				// be determined dynamically.
				if( (AxisPositionType.Variable != this.AxisPosition) && this.DisplayOriginLine && 
					(axisDependant.GetActiveMinValue() < 0) && (axisDependant.GetActiveMaxValue() > 0) )
				{
					if(isHorizontal)
					{
						startPoint.Y = axisDependant.TransformPointNoGapAlign(0);
						endPoint.Y = startPoint.Y;
					}
					else
					{
						startPoint.X = axisDependant.TransformPointNoGapAlign(0);
						endPoint.X = startPoint.X;
					}
					
					visualAxisObject.DisplayOriginLine(startPoint,endPoint);					
				}
			}
			catch(Exception )
			{			
			}

			// If any step above throws, the visual object may still be null and nothing is added.
			if(null != visualAxisObject)
			{
				visualAxisList.Add(visualAxisObject);
			}
		}
		
		/// <summary>
		/// Get the location where this axis will be drawn.
		/// </summary>
		protected float GetDependantAxisZeroLocation()
		{
			// A missing dependant axis or any exception leaves the location at 0.
			float retVal = 0;		
			try
			{
				if(this.axisDependant != null)
				{
					Axis2DLinear axisDependant2D = axisDependant as Axis2DLinear;

					if(isHorizontal)
					{
						switch(this.AxisPosition)
						{
							case AxisPositionType.Variable:		
								/* logic to handle left and right */
								if(this.GetType() == typeof(AxisY))
								{
									retVal = axisDependant2D.GetMaxWorldExtent();
								}
								else
								{
									// when the axis does not have a point in the range, 
									// display it at the far end for all positive and the near end for all negative.
									if(axisDependant2D.GetActiveMinValue() > 0)
									{
										retVal = axisDependant2D.GetMaxWorldExtent();
									}
									else if(axisDependant2D.GetActiveMaxValue() < 0)
									{
										retVal = axisDependant2D.GetMinWorldExtent();
									}
									else
									{
										// When zero is within range, the axis crosses the
										// dependant axis at its zero, without gap alignment.
										retVal = axisDependant2D.TransformPointNoGapAlign(0);
									}
								}
								break;
							case AxisPositionType.Left:
							case AxisPositionType.Bottom:
								retVal = axisDependant2D.GetMaxWorldExtent();
								break;
							case AxisPositionType.Right:
							case AxisPositionType.Top:
								retVal = axisDependant2D.GetMinWorldExtent();
								break;
						}
					}
					else
					{	
						switch(this.AxisPosition)
						{
							case AxisPositionType.Variable:
								/* logic to handle left and right */
								if(this.GetType() == typeof(AxisY) && !this.isGapAligned)
								{
									retVal = axisDependant2D.GetMinWorldExtent();
								}
								else
								{
									// when the axis does not have a point in the range, 
									// display it at either the bottom for all negative and top for all positive.
									if(axisDependant2D.GetActiveMinValue() > 0)
									{										
										retVal = axisDependant2D.GetMinWorldExtent();
									}
									else if(axisDependant2D.GetActiveMaxValue() < 0)
									{
										retVal = axisDependant2D.GetMaxWorldExtent();
									}
									else
									{
										retVal = axisDependant2D.TransformPointNoGapAlign(0);
									}
								}
								break;
							case AxisPositionType.Left:
							case AxisPositionType.Bottom:
								retVal = axisDependant2D.GetMinWorldExtent();
								break;
							case AxisPositionType.Right:
							case AxisPositionType.Top:
								retVal = axisDependant2D.GetMaxWorldExtent();
								break;
						}
					}
				}
			}	
			catch(Exception )
			{				
			}

			return retVal;
		}

		/// <summary>
		/// Used in response to text painter changes.
		/// </summary>
		public override void TextPainterPropsChanged()
		{
			AxisPositionChanged();			
		}		

		/// <summary>
		/// serialize to an xml element
		/// </summary>
		/// <param name="writer">the writer receiving the element</param>
		protected override void SerializeToElement(XmlTextWriter writer,TemplateFlags flags)
		{
			try
			{
				// The base writes first; the element order here must match the sequential reads in
				// SerializeFromElement.
				base.SerializeToElement(writer,flags);

				writer.WriteElementString("axisPosition",this.AxisPosition.ToString());
				writer.WriteElementString("displayOriginLine",this.DisplayOriginLine.ToString());
				writer.WriteElementString("tickDrawStyle",this.TickDrawStyle.ToString());
				this.DateMinAxisValueUser.SerializeToTemplate(writer,flags,"dateMinAxisValueUser");
				this.DateMaxAxisValueUser.SerializeToTemplate(writer,flags,"dateMaxAxisValueUser");
							
				OriginLine.SerializeToTemplate(writer,flags,"originLine");
			}
			catch(Exception )
			{				
			}
		}

		/// <summary>
		/// deserialize an xml element into this object
		/// </summary>
		/// <param name="reader">the reader holding the element</param>
		protected override void SerializeFromElement(XmlTextReader reader,TemplateFlags flags)
		{
			try
			{
				base.SerializeFromElement(reader,flags);

                // Reads are strictly sequential, so a missing or reordered element throws and the
                // remaining settings keep their current values.
                this.AxisPosition = (AxisPositionType) Enum.Parse(typeof(AxisPositionType),reader.ReadElementString("axisPosition"),true);
				this.DisplayOriginLine = Convert.ToBoolean(reader.ReadElementString("displayOriginLine"));
                this.TickDrawStyle = (TickDrawStyle) Enum.Parse(typeof(TickDrawStyle),reader.ReadElementString("tickDrawStyle"),true);
				this.DateMinAxisValueUser.SerializeFromTemplate(reader,flags,"dateMinAxisValueUser");				
				this.DateMaxAxisValueUser.SerializeFromTemplate(reader,flags,"dateMaxAxisValueUser");
                				
				OriginLine.SerializeFromTemplate(reader,flags,"originLine");
			}
			catch(Exception )
			{				
			}
		}

		/// <summary>
		/// serialize to an xmlnode
		/// </summary>
		/// <param name="element">the element receiving the properties</param>
		protected override void WriteToXmlNode(XmlDocument doc,TemplateFlags flags,XmlElement element)
		{
			try
			{
				base.WriteToXmlNode(doc,flags,element);

				// Values equal to the default may be skipped, so ReadFromXmlNode checks for each
				// element before reading it.
				if(!XmlHelper.IgnoreDefaultValue(flags,this,"AxisPosition"))
				{
					XmlHelper.WriteElementString(doc,element,"axisPosition",this.AxisPosition.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags,this,"DisplayOriginLine"))
				{
					XmlHelper.WriteElementString(doc,element,"displayOriginLine",this.DisplayOriginLine.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags,this,"TickDrawStyle"))
				{
					XmlHelper.WriteElementString(doc,element,"tickDrawStyle",this.TickDrawStyle.ToString());
				}

                // This repeats the previous block and writes tickDrawStyle a second time.
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "TickDrawStyle"))
				{
					XmlHelper.WriteElementString(doc,element,"tickDrawStyle",this.TickDrawStyle.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags,this,"Offset"))
				{
					XmlHelper.WriteElementString(doc,element,"offset",this.Offset.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags,this,"AxisLineVisible"))
				{
					XmlHelper.WriteElementString(doc,element,"axisLineVisible",this.AxisLineVisible.ToString());
				}

				XmlNode childNode;

				childNode = OriginLine.WriteProperties(doc,flags,"originLine");				
				if(null != childNode)
				{
					element.AppendChild(childNode);
				}

				childNode = DateMinAxisValueUser.WriteProperties(doc,flags,"dateMinAxisValueUser");					
				if(null != childNode)
				{
					element.AppendChild(childNode);
				}

				childNode = DateMaxAxisValueUser.WriteProperties(doc,flags,"dateMaxAxisValueUser");					
				if(null != childNode)
				{
					element.AppendChild(childNode);
				}				
			}
			catch(Exception )
			{				
			}
		}

		/// <summary>
		/// deserialize from an xmlnode
		/// </summary>
		/// <param name="node">the node holding the properties</param>
		protected override void ReadFromXmlNode(XmlNode node,TemplateFlags flags)
		{
			try
			{
				base.ReadFromXmlNode(node,flags);

				// Missing elements leave the current values in place. An exception stops the
				// remaining reads silently.
				if(XmlHelper.DoesElementExist(node,"axisPosition"))
				{
                    this.AxisPosition = (AxisPositionType) Enum.Parse(typeof(AxisPositionType),XmlHelper.ReadElementString(node,"axisPosition"),true);
				}

				if(XmlHelper.DoesElementExist(node,"displayOriginLine"))
				{
					this.DisplayOriginLine = XmlHelper.ReadElementBoolean(node,"displayOriginLine");
				}

				if(XmlHelper.DoesElementExist(node,"tickDrawStyle"))
				{
                    this.TickDrawStyle = (TickDrawStyle) Enum.Parse(typeof(TickDrawStyle),XmlHelper.ReadElementString(node,"tickDrawStyle"),true);
				}

				if(XmlHelper.DoesElementExist(node,"originLine"))
				{
					OriginLine.ReadProperties(XmlHelper.GetChildNode(node,"originLine"),flags);
				}

				if(XmlHelper.DoesElementExist(node,"dateMinAxisValueUser"))
				{
					this.DateMinAxisValueUser.ReadProperties(XmlHelper.GetChildNode(node,"dateMinAxisValueUser"),flags);
				}

				if(XmlHelper.DoesElementExist(node,"dateMaxAxisValueUser"))
				{
					this.DateMaxAxisValueUser.ReadProperties(XmlHelper.GetChildNode(node,"dateMaxAxisValueUser"),flags);
				}

				if(XmlHelper.DoesElementExist(node,"offset"))
				{
					this.Offset = XmlHelper.ReadElementInt(node,"offset");
				}

				if(XmlHelper.DoesElementExist(node,"axisLineVisible"))
				{
					this.AxisLineVisible = XmlHelper.ReadElementBoolean(node,"axisLineVisible");
				}
			}
			catch(Exception )
			{				
			}
		}
	}	
}

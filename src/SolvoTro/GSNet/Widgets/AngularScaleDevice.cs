namespace SolvoTro.GSNet.Widgets
{
	#region Using Directives
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Xml;
	using SolvoTro.GSNet;
	using SolvoTro.GSNet.Charting;
	using SolvoTro.IxsaVex.Widgets;
	using SolvoTro.IxsaVex.Charting;
	#endregion //Using Directives

	/// <summary>
	/// Base for devices drawn on an angular scale.
	/// </summary>
	[Description("Expand to see the angular scale Options"),
	 Browsable(true), CLSCompliant(true)]
	public abstract partial class AngularScaleDevice : ScaleDeviceBase
	{
		#region Properties

		/// <summary>
		/// Default start of 180 with a sweep of 180 gives a half-circle scale; both are clamped to
		/// 0..360 by their setters.
		/// </summary>
		internal bool propReverseScale = false;
		internal int propStartAngle = 180;
		internal int propSweepAngle = 180;
		internal ScaleOffsetDirection propScaleOffsetDirection =
			ScaleOffsetDirection.Center;
		
		/// <summary>
		/// Gets and sets whether scale values draw in the reverse direction.
		/// </summary>
		[DefaultValue(false),
		 NotifyParentProperty(true),
		 Category("Scale"),
		 Description("Determines whether scale values draw in the reverse direction.")]
		public virtual bool ReverseScale
		{
			get {return propReverseScale;}
			set 
			{
				propReverseScale = value;
				this.FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets and sets the scale's start angle (0 to 360).
		/// </summary>
		[DefaultValue(180),
		 Browsable(true),
		 NotifyParentProperty(true),
		 Category("Scale"),
		 Description("Gets and sets the scale's start angle (0 to 360).")]
		public int StartAngle
		{
			get {return propStartAngle;}
			set 
			{
				propStartAngle = value;
				#region guard

				// Out-of-range values are clamped rather than rejected, so 400 becomes 360 and -10
				// becomes 0 before the change event fires.
				if (propStartAngle < 0)
					propStartAngle = 0;
				else if (propStartAngle > 360)
					propStartAngle = 360;

				#endregion	// guard
				this.FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets and sets the scale's sweep angle (0 to 360).
		/// </summary>
		[DefaultValue(180),
		 Browsable(true),
		 NotifyParentProperty(true),
		 Category("Scale"),
		 Description("Gets and sets the scale's sweep angle (0 to 360).")]
		public int SweepAngle
		{
			get {return propSweepAngle;}
			set 
			{
				propSweepAngle = value;
				#region guard

				// Same clamp as StartAngle; a sweep of 0 makes transformRatio zero, so every value
				// maps onto the start angle.
				if (propSweepAngle < 0)
					propSweepAngle = 0;
				else if (propSweepAngle > 360)
					propSweepAngle = 360;

				#endregion	// guard
				this.FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets and sets the scale offset direction.
		/// </summary>
		[DefaultValue(ScaleOffsetDirection.Center),
		 Browsable(true), 
		 NotifyParentProperty(true),
		 Category("Scale"),
		 Description("Gets and sets the scale offset direction.")]
		public ScaleOffsetDirection ScaleOffsetDirection
		{
			get {return propScaleOffsetDirection;}
			set 
			{
				propScaleOffsetDirection = value;
				this.FireChangedEvent();
			}
		}

		#endregion

		#region Protected Data Members

		/// <summary>
		/// Degrees per scale unit, set by CalculateLayout; with sweep 180 and a 0..100 scale this
		/// is 1.8.
		/// </summary>
		protected float transformRatio = 1;
		protected RectangleF scaleRect = RectangleF.Empty;
		protected	PointF originWorldPoint = PointF.Empty;
		protected float radiusToScale = 0;
		/// <summary>
		/// One full turn in radians, used to wrap tick angles back into 0..2π.
		/// </summary>
		protected static float circleRadians = 2 * (float)Math.PI;

		#endregion	// Protected Data Members

		
		#region Internal Methods

		internal PointF Origin
		{
			get{return this.originWorldPoint;}
			set{originWorldPoint = value;}
		}

		internal float Radius
		{
			get {return this.radiusToScale;}
		}


		/// <summary>
		/// Returns the meter's rectangle.
		/// </summary>
		internal RectangleF ScaleRectangle
		{
			get{return this.scaleRect;} 
		}

		#endregion	// Internal Methods

		#region Protected Methods

        private void CommonConstructor()
        {
        }

		/// <summary>
		/// Calculate layout.
		/// </summary>
		protected override void CalculateLayout()
		{
			try
			{
				this.CalculateScaleRect();
				// Max equal to Min divides by zero; in float that yields infinity or NaN rather
				// than an exception, so the ratio can be non-finite.
				this.transformRatio = (float)this.propSweepAngle / 
					(float)(this.propScaleValueMax - this.propScaleValueMin);
			}
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
		}

		/// <summary>
		/// The major method needed to paint the current control on the screen.
		/// </summary>
		/// <param name="e">Paint args from control.</param>
		protected override void PaintScaleDevice(PaintEventArgs e)
		{
			try
			{
				// Layout is recalculated on every paint so transformRatio and scaleRect follow the
				// current size and range before anything is drawn.
				this.CalculateLayout();
				if (this.AutoSize == true) this.AutoReSize();
				this.PaintAngularScaleDevice(e);
			}
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
		}

		protected abstract void PaintAngularScaleDevice(PaintEventArgs e);
		
		/// <summary>
		///  Retuns the value represented by the given screen point.
		/// </summary>
		/// <param name="devicePoint">A point on the device.</param>
		/// <returns>Returns the scale value represented by the given screen point.</returns>
		public override double GetScaleValue(PointF devicePoint)
		{
			double scaleValue = 0;
			#region guard
			try
			{
			#endregion	// guard
				//convert to cartesian space.
				PointF cartesianTick = new PointF(
					devicePoint.X - this.originWorldPoint.X,
					devicePoint.Y - this.originWorldPoint.Y);
			
				//invert sign on Y
				cartesianTick.Y *= -1;

				// X of zero divides to infinity; the quadrant switch below overrides the angle for
				// points on the axis lines, so that case does not reach the result.
				float tan = (float)Math.Atan(cartesianTick.Y/cartesianTick.X);
				//get angle in degrees
				double angle = tan * (180 / Math.PI);

				//determine right angle
				CartesianQuadrant cartesianQuadrant = 
					CartesianSpace.FindQuadrant(this.originWorldPoint,
					devicePoint);

				// Y was negated, so Atan gives a mathematical angle; these cases map it to the
				// screen's clockwise degrees with Y pointing down, e.g. a point up and right at
				// 45° becomes 315.
				switch(cartesianQuadrant)
				{
					case CartesianQuadrant.QuadrantI:
						angle = 360 - angle;
						break;
					case CartesianQuadrant.QuadrantII:
						angle = 180 + Math.Abs(angle);
						break;
					case CartesianQuadrant.QuadrantIII:
						angle = 180 - angle;
						break;
					case CartesianQuadrant.QuadrantIV:
						angle = Math.Abs(angle);
						break;
					case CartesianQuadrant.PositiveYAxisLine:
						{
							angle = 270;
							break;
						}
					case CartesianQuadrant.NegativeYAxisLine:
						{
							angle = 90;
							break;
						}
					case CartesianQuadrant.OriginPoint:
					case CartesianQuadrant.PositiveXAxisLine:			
						{
							angle = 0;
							break;
						}
					case CartesianQuadrant.NegativeXAxisLine:			
						{
							angle = 180;
							break;
						}
				}

				// Angles below the start are lifted by a full turn so a scale that crosses 0°
				// stays continuous; with start 300, a point at 30° becomes 390, i.e. 90° into the
				// sweep.
				if (angle < this.propStartAngle)
					angle += 360;

				if (this.propReverseScale == true)
				{
					// For a reversed scale the offset from Max is computed, then the sign is
					// flipped; e.g. start 180, ratio 1.8, Max 100, angle 225 gives 25 - 100 = -75,
					// returned as 75.
					scaleValue = 
						((angle - this.propStartAngle)/this.transformRatio) -
						this.propScaleValueMax;
					if (scaleValue < 0)
						scaleValue = Math.Abs(scaleValue);
					else
						scaleValue *= -1;
				}
				else
				{
					scaleValue = 
						((angle - this.propStartAngle)/this.transformRatio) +
						this.propScaleValueMin;
				}
			#region guard
			}
#pragma warning disable 1058
			catch(Exception){}
#pragma warning restore 1058
			#endregion	// guard
			// Any exception inside returns 0, so a failed conversion cannot be told apart from the
			// value 0.
			return scaleValue;
		}

		/// <summary>
		/// Transforms the point from the circle's axis to the world (Monitor)
		/// axis for the given rotation angle and specified radius.
		/// </summary>
		/// <param name="angle">Angle.</param>
		/// <param name="radius">Radius.</param>
		/// <returns>Returns teh located point.</returns>
		public PointF TransformRadialPointForAngle(float angle, float radius)
		{
			// Degrees are divided by 180/π to get radians; the angle is not normalised, so values
			// above 360 are passed through.
			float radian = angle / (180 / (float)Math.PI);
			return TransformRadialPointForRadian(radian, radius);
		}

		/// <summary>
		/// Transforms the point from the circle's axis to the world (Monitor)
		/// axis for the given rotation radian and specified radius.
		/// </summary>
		/// <param name="radian">Radian.</param>
		/// <param name="radius">Radius.</param>
		/// <returns></returns>
		public PointF TransformRadialPointForRadian(float radian, float radius)
		{
			// Screen Y grows downward, so increasing angles run clockwise, matching GDI+ arc
			// angles used in DrawTickScaleLine.
			float offsetX = (float)(radius * Math.Cos(radian));
			float offsetY = (float)(radius * Math.Sin(radian));
			
			offsetX += this.originWorldPoint.X;
			offsetY += this.originWorldPoint.Y;

			return new PointF(offsetX,offsetY);
		}

		/// <summary>
		/// Transform a value to an angle measured in degrees for scaling.
		/// </summary>
		/// <param name="val">Value.</param>
		/// <returns></returns>
		public float TransformValueToAngle(double val)
		{
			float angle = 0.0f;
			
			if (this.propReverseScale == true)
			{
				angle = (float)(this.transformRatio * (val - this.propScaleValueMin));
				// A reversed scale places Min at start+sweep and Max at start; e.g. start 180,
				// sweep 180, value Min gives 360.
				angle = this.propStartAngle + this.propSweepAngle - angle;
			}
			else
			{
				angle = (float)(this.transformRatio * (val - this.propScaleValueMin));
				angle += this.propStartAngle;
			}
			
			return angle;
		}

		/// <summary>
		/// Transforms scalar values to points using our radius and item
		/// count to determine final positions.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public PointF TransformValueToPoint(double val)
		{
			return TransformRadialPointForAngle(TransformValueToAngle(val),
				this.radiusToScale);
		}

		public PointF TransformAngleToPoint(float angle)
		{
			return TransformRadialPointForAngle(angle,
				this.radiusToScale);
		}
		

		/// <summary>
		/// Paints the scale of the meter.
		/// </summary>
		/// <param name="e">Paint args from control.</param>
		protected void PaintScale(PaintEventArgs e)
		{
			#region guard
			// At least two major ticks are needed; the step divides by MajorTicks - 1.
			if (this.propMajorTicks < 2)
				return;
			try
			#endregion	//guard
			{
				// This is the whole sweep in radians, not a per-step amount; it is divided per
				// step on the next line.
				float	incrementPerMajorStep = 
					(float)this.propSweepAngle * (float)(Math.PI / 180);

				float	angleIncPerMajorInRad =
					incrementPerMajorStep /	(this.propMajorTicks - 1f);

				double	incrementPerMajor = (double)
					(this.propScaleValueMax - this.propScaleValueMin) / 
					(this.propMajorTicks - 1);

				float	angleIncPerMinor = 0;
				// N minor ticks split a major gap into N+1 intervals; e.g. a gap of 0.3 rad with 2
				// minors gives 0.1 rad each.
				if (this.propMinorTicks > 0)
					angleIncPerMinor = angleIncPerMajorInRad / 
						(this.propMinorTicks + 1f);

				// Convert to Radian.
				float curTickRad = 
					this.propStartAngle * (float)(Math.PI / 180);

				//draw all the ticks
				for (int majorTickCount = 0;
					majorTickCount < this.propMajorTicks;
					majorTickCount++)
				{
					//Draw Major tick
					this.DrawTick(e, curTickRad, true);

					//draw the scale label if labels are on.
					if (this.propScaleLabelsOn == true)
					{
						//determine the current tickValue
						double tickValue = 0.0;
 
						if (this.propReverseScale == true)
							tickValue = this.ScaleValueMax -
								(incrementPerMajor * majorTickCount);
						else
							tickValue = this.ScaleValueMin +
								(incrementPerMajor * majorTickCount);

						//now determine the text label point
						PointF labelPoint =
							GetLabelPoint(curTickRad);

						SetLabelAlignment(labelPoint);

						string scaleLabel = GetScaleLabel(tickValue);
						// With a 360° sweep the first and last major ticks coincide, so the first
						// label is skipped to avoid drawing two labels on top of each other.
						if (majorTickCount !=0 || 
							this.propSweepAngle != 360)
						propScaleLabelProperties.DrawString(e,scaleLabel,labelPoint);
							
					}

					//draw minor ticks if we have any,
					//except after the last major tick
					if (majorTickCount  < this.propMajorTicks - 1)
						DrawMinorTicks(e, curTickRad, angleIncPerMinor);

					//increment to next major tick.
					curTickRad += angleIncPerMajorInRad;
					// Keeps the running angle within one turn so float precision does not drift
					// over many ticks.
					if (curTickRad > circleRadians)
						curTickRad -= circleRadians;
				}
			}
#pragma warning disable 1058
			catch (Exception) { }
#pragma warning restore 1058
		}

		/// <summary>
		/// Set label alignment type based on UnitPoint.
		/// </summary>
		protected void SetLabelAlignment(PointF labelPoint)
		{
			// Alignment is only recalculated when auto-adjust is on; otherwise the user's chosen
			// alignment stands.
			if (propScaleLabelProperties.AutoAdjustAlignment == false)
				return;
			
			// Labels are aligned by which side of the origin they fall on, so text grows away from
			// the dial rather than over it.
			CartesianQuadrant cartesianQuadrant = 
				CartesianSpace.FindQuadrant(this.originWorldPoint,
				labelPoint);

			//Find cartesianQuadrant of current quad point.
			switch(cartesianQuadrant)
			{
				case CartesianQuadrant.NegativeYAxisLine:
				case CartesianQuadrant.OriginPoint:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.Bottom, 0f);
					break;
				case CartesianQuadrant.PositiveYAxisLine:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.Top, 0f);
					break;
				case CartesianQuadrant.NegativeXAxisLine:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.Left, 0f);
					break;
				case CartesianQuadrant.PositiveXAxisLine:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.Right, 0f);
					break;
				case CartesianQuadrant.QuadrantI:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.TopRight, 0f);
					break;
				case CartesianQuadrant.QuadrantII:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.TopLeft, 0f);
					break;
				case CartesianQuadrant.QuadrantIII:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.BottomLeft, 0f);
					break;
				case CartesianQuadrant.QuadrantIV:
					this.propScaleLabelProperties.AutoSetAlignment(
						TextPainter.LabelPosition.BottomRight, 0f);
					break;
				default:
					break;
			} //end switch
		
		}	//end SetLabelAlignment

		/// <summary>
		/// Returns the easiest point at which to set a label, taking
		/// into account the offset and the tick draw direction/size.
		/// </summary>
		/// <param name="radian"></param>
		/// <returns></returns>
		protected PointF GetLabelPoint(float radian)
		{
			PointF returnPoint = new PointF(0,0);
			#region guard
			try
			#endregion
			{
				// Labels sit outside the scale radius by the label offset, plus the part of the
				// tick that extends outward for each draw style.
				float tickSize = this.propTickSize;

				switch(this.propTickDrawStyle)
				{
					case TickDrawStyle.InsideAxis:
						returnPoint = 
							TransformRadialPointForRadian(radian,
							(this.radiusToScale + this.ScaleLabelOffset));
						break;
					case TickDrawStyle.OutsideAxis:
						returnPoint = 
							TransformRadialPointForRadian(radian,
							(this.radiusToScale + tickSize +
							this.ScaleLabelOffset));
						break;
					case TickDrawStyle.ThroughAxis:
						returnPoint = 
							TransformRadialPointForRadian(radian,
							(this.radiusToScale +
							(tickSize/2) + this.ScaleLabelOffset));
						break;
				}
			
			}
			#region guard
			catch (Exception)
			{
				// On failure the label point falls back to PointF.Empty, which is the top-left of
				// the device.
				returnPoint = PointF.Empty;
			}
			#endregion
			return returnPoint;
		}

		/// <summary>
		/// Draws the minor ticks between the current and next major tick.
		/// </summary>
		/// <param name="e">PaintEventArgs to queue paint on.</param>
		/// <param name="startTickRadian">Starting Tick point, in radians.</param>
		/// <param name="interval">Interval between ticks.</param>
		protected void DrawMinorTicks(PaintEventArgs e, float startTickRadian,
			float interval)
		{

			// Zero minor ticks draws nothing; the caller also passes an interval of 0 in that
			// case.
			if (this.propMinorTicks < 1)
				return;
			
			try
			{
				float tickRadian = startTickRadian;

				for (int tickCount = 1; tickCount <= this.propMinorTicks; 
					tickCount++)
				{
					tickRadian += interval;
					if (tickRadian > circleRadians)
						tickRadian -= circleRadians;
					this.DrawTick(e, tickRadian, false);
				}
				
			} 
#pragma warning disable 1058
			catch(Exception){}
#pragma warning restore 1058
		}

		/// <summary>
		/// Paints the tick scale line for the meter.
		/// </summary>
		/// <param name="e">PaintEventArgs to queue paint on.</param>
		protected void DrawTickScaleLine(PaintEventArgs e)
		{
			#region guard
			if (this.propTickScaleLineOn == false)
				return;

			try
			{
			#endregion
				GraphicsPath path = new GraphicsPath();
				// GDI+ arcs take degrees clockwise from the X axis, the same convention
				// TransformRadialPointForAngle uses, so the line passes through the tick bases.
				path.AddArc(this.scaleRect, this.propStartAngle, 
					this.SweepAngle);

				this.propTickLineProperties.PaintPath(e, path);
			#region guard
			}
			catch{}
			#endregion
		}

		/// <summary>
		/// Paints a a single tick mark specified by an angle.
		/// </summary>
		/// <param name="e">PaintEventArgs to queue paint on.</param>
		/// <param name="radian">radian.</param>
		/// <param name="isMajorTick">Is this a major tick? (vs. minor tick)?</param>
		protected void DrawTick(PaintEventArgs e,
			float radian, bool isMajorTick)
		{
			try
			{
				float tickSize = this.propTickSize;

				// Minor ticks are drawn at half the major tick length.
				if (isMajorTick == false)
					tickSize /= 2;

				PointF tickStartPoint = new PointF(0,0);
				PointF tickEndPoint = new PointF(0,0);

				switch(this.propTickDrawStyle)
				{
					case TickDrawStyle.InsideAxis:
						tickStartPoint =
							this.TransformRadialPointForRadian(radian,
							this.radiusToScale);
						tickEndPoint =
							this.TransformRadialPointForRadian(radian,
							(this.radiusToScale - tickSize));
						break;
					case TickDrawStyle.OutsideAxis:
						tickStartPoint =
							this.TransformRadialPointForRadian(radian,
							this.radiusToScale);
						tickEndPoint =
							this.TransformRadialPointForRadian(radian,
							(this.radiusToScale + tickSize));
						break;
					case TickDrawStyle.ThroughAxis:
						tickStartPoint =
							this.TransformRadialPointForRadian(radian,
							(this.radiusToScale - (tickSize/2)));
						tickEndPoint =
							this.TransformRadialPointForRadian(radian,
							(this.radiusToScale + (tickSize/2)));
						break;
				}

				this.propTickLineProperties.PaintLine(e, tickStartPoint,
					tickEndPoint);
			}
#pragma warning disable 1058
			catch (Exception) {}  
#pragma warning restore 1058
		}

		protected override void WriteDeviceToXmlNode(XmlDocument doc, TemplateWidgetFlags flags, XmlElement element)
		{
			#region guard
			try
			#endregion	// guard
			{
				base.WriteDeviceToXmlNode(doc, flags, element);

                // With default-skipping flags, properties still at their DefaultValue are not
                // written, and ReadDeviceFromXmlNode then leaves those properties unchanged.
                if (! XmlHelper.IgnoreDefaultValue(flags, this, "StartAngle"))
					XmlHelper.WriteElementString(doc, element, "startAngle",
					this.StartAngle.ToString());

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "SweepAngle"))
					XmlHelper.WriteElementString(doc, element, "sweepAngle",
					this.SweepAngle.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ScaleOffsetDirection"))
					XmlHelper.WriteElementString(doc, element, "scaleOffsetDirection",
					this.ScaleOffsetDirection.ToString());
				
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ReverseScale"))
					XmlHelper.WriteElementString(doc, element, "reverseScale",
					this.ReverseScale.ToString());
			}
			#region guard
			catch (Exception ex)
			{
				ex.GetHashCode();
			}
			#endregion	// guard
		}

		protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
		{
			#region guard
			try
			#endregion	// guard
			{
				base.ReadDeviceFromXmlNode(node, flags);

				// Values read here pass through the property setters, so angles in the XML are
				// clamped to 0..360 and each set fires a change event.
				if (XmlHelper.DoesElementExist(node, "startAngle"))
					this.StartAngle = 
						XmlHelper.ReadElementInt(node, "startAngle");

				if (XmlHelper.DoesElementExist(node, "sweepAngle"))
					this.SweepAngle = 
						XmlHelper.ReadElementInt(node, "sweepAngle");

				// Enum names are parsed ignoring case; an unknown name throws and the catch drops
				// the remaining settings that follow it.
				if (XmlHelper.DoesElementExist(node, "scaleOffsetDirection"))
					this.ScaleOffsetDirection = (ScaleOffsetDirection)
						Enum.Parse(typeof(ScaleOffsetDirection), 
						XmlHelper.ReadElementString(node, "scaleOffsetDirection"), true);
				
				if (XmlHelper.DoesElementExist(node, "reverseScale"))
					this.ReverseScale = 
						XmlHelper.ReadElementBoolean(node, "reverseScale");
			}
			#region guard
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
			#endregion	// guard
		}
		#endregion	// Protected Methods
	}
}

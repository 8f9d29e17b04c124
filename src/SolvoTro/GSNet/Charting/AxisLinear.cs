using System;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting{
	/// <summary>
	/// This object contains the properties that define the linear axis properties.
	/// </summary>
	[System.ComponentModel.DescriptionAttribute("Expand to see Axis properties"), 
	System.ComponentModel.BrowsableAttribute(true), 
	System.ComponentModel.TypeConverterAttribute(typeof(AxisConverter))]
	public class AxisLinear : SolvoTro.IxsaVex.Charting.AxisBase
	{
		/// <summary>
		/// Specifies the type of the axis scale.
		/// The enumeration values for this field are as follows:
		/// <list type="bullet">
		/// <item>
		/// <term>AxisScaleType.AutoRound</term>
		/// <description>  </description>
		/// </item>
		/// <item>
		/// <term>AxisScaleType.Cutoff</term>
		/// <description>  </description>
		/// </item>
		/// <item>
		/// <term>AxisScaleType.Dynamic</term>
		/// <description>  </description>
		/// </item>
		/// <item>
		/// <term>AxisScaleType.Manual</term>
		/// <description>  </description>
		/// </item>
		/// <item>
		/// <term>AxisScaleType.None</term>
		/// <description>     </description>
		/// </item>
		/// </list>
		/// </summary>
        internal AxisScaleType axisScale = AxisScaleType.AutoRound;

		/// <summary>
		/// Specifies min axis value.  May or may not be the active min value and depends on axis 'Tick Mode'.
		/// </summary>
        internal double userMinValue = 0;
		
		/// <summary>
		/// Specifies max axis value.  May or may not be the active max value and depends on axis 'Tick Mode'.
		/// </summary>
        internal double userMaxValue = 0;
		
		/// <summary>
		/// Specifies major tick interval if the AxisScale is manual.
		/// </summary>
        internal double majorTickInterval = 0;

		/// <summary>
		/// Specifies Count tick interval if the AxisScale is manual.
		/// </summary>
        internal int propMajorTickCount = 0;

		/// <summary>
		/// Specifies number of minor ticks to draw between major ticks.
		/// </summary>
        internal int minorTicks = 0;

		/// <summary>
		/// Specifies attributes used for drawing minor grid lines.
		/// </summary>
        internal Line propMinorGridLineProperties;

		/// <summary>
		/// Specifies whether or not to draw the minor grid lines.
		/// </summary>
        internal bool propMinorGridLinesOn = false;
		
		/// <summary>
		/// Specifies which axis values to draw ticks marks for.
		/// The enumeration values for this field are as follows:
		/// <list type="bullet">
		/// <item>
		/// <term>TickMode.OnAll</term>
		/// <description>  </description>
		/// </item>
		/// <item>
		/// <term>TickMode.OnNone</term>
		/// <description>  </description>
		/// </item>
		/// <item>
		/// <term>TickMode.OnStartAtMinValue</term>
		/// <description>  </description>
		/// </item>
		/// <item>
		/// <term>TickMode.OnStartAtZero</term>
		/// <description>     </description>
		/// </item>
		/// </list>
		/// </summary>
        internal TickMode tickMode = TickMode.OnStartAtZero;
		
		/// <summary>
		/// Specifies the size of the major tick marks.
		/// </summary>
        internal int tickSize = 4;
		
		/// <summary>
		/// Determines whether start of axis should be either on min data value or on a tic after that.
		/// </summary>
        internal bool isGapAligned = false;
		
		/// <summary>
		/// Specifies the final min value of the axis as calculated by every chart as it completes layout.
		/// </summary>
        internal double minAxisValueCalculated = 0;
		
		/// <summary>
		/// Specifies the final max value of the axis as calculated by every chart as it completes layout.
		/// </summary>
        internal double maxAxisValueCalculated = 0;
		
		/// <summary>
		/// Specifies the total number of data points as calculated by every chart as it completes layout.
		/// </summary>
        internal int totalDataPoints = 0;
		
		/// <summary>
		/// Specifies the active min axis value...use this to extend range of axis (extrapolation).
		/// Note that extrapolation only applies for manual axis settings, auto does not apply extrapolation settings.
		/// </summary>
        internal double activeMinValue = 0;
		
		/// <summary>
		/// Specifies the active max axis value...use this to extend range of axis (extrapolation).
		/// Note that extrapolation only applies for manual axis settings, auto does not apply extrapolation settings.
		/// </summary>
        internal double activeMaxValue = 0;

        /// <summary>
        /// Specifies the dependant axis for allowing a dependant alterntive in creating a second linear scale.
        /// </summary>
        internal AxisLinear axisDependant = null;

		/// <summary>
		/// Constructor...
		/// </summary>
		public AxisLinear()
		{
			propMinorGridLineProperties = new Line();
            // The handler is attached so changes to the minor grid line style reach this axis.
            propMinorGridLineProperties.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			return;
		}

		/// <summary>
		/// Destructor...
		/// </summary>
		~AxisLinear()
		{
            // The finalizer detaches the handler attached in the constructor.
            propMinorGridLineProperties.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			return;
		}
		
		/// <summary>
		/// Returns the total number of active data points.
		/// </summary>
		/// <returns> totalDataPoints </returns>
		public int GetTotalDataPoints()
		{
			return totalDataPoints;
		}
		
		/// <summary>
		/// Returns the active min value.
		/// </summary>
		/// <returns> activeMinValue </returns>
		public double GetActiveMinValue()
		{
			return activeMinValue;
		}
		
		/// <summary>
		/// Returns the active max value.
		/// </summary>
		/// <returns> activeMaxValue </returns>
		public double GetActiveMaxValue()
		{
			return activeMaxValue;
		}
		
		/// <summary>
		/// Returns the calculate min value.
		/// </summary>
		/// <returns> minAxisValueCalculated </returns>
		public double GetCalculatedMinValue()
		{
			return minAxisValueCalculated;
		}
		
		/// <summary>
		/// Returns the calculate max value.
		/// </summary>
		/// <returns> maxAxisValueCalculated </returns>
		public double GetCalculatedMaxValue()
		{
			return maxAxisValueCalculated;
		}

		/// <summary>
		/// Returns the value where the zero line lies on this axis.
		/// </summary>
		/// <returns> zeroValue </returns>
        internal double GetZeroValue()
		{
			double zeroValue = 0;
            // Only log and date axes move the zero line to the active min; every other mode uses
            // 0.
            if (AxisMode.ValueLog == this.AxisMode || AxisMode.Date == this.AxisMode)
			{
                zeroValue = this.GetActiveMinValue();
			}

			return zeroValue;
		}

		/// <summary>
		/// Determines whether given series belongs to this axis.
		/// </summary>
		/// <param name="seriesDrawing"> SeriesDrawing object to check. </param>
		/// <returns> true/false if series belongs to this axis. </returns>
        public override Boolean DoesSeriesBelongToAxis(SeriesDrawing seriesDrawing)
		{
			return true;
		}

		/// <summary>
		/// Iterates through list of SeriesDrawings and determines min/max value for given series group for the axis.
		/// </summary>
		/// <param name="seriesDrawingList"> SeriesDrawing collection. </param>
		/// <param name="chartTypeHelper"> Holder of type specific methods. </param>
		/// <param name="startDataPoint"> Starting data point if using ranges. </param>
		/// <param name="endDataPoint"> Ending data point if using ranges. </param>
        public override void ReconcileAxisToData(SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint)
		{
			try
			{
				// The results are reset first so a failure part-way does not leave the previous
				// layout's values.
				minAxisValueCalculated = 0;
				maxAxisValueCalculated = 0;
				totalDataPoints = 0;
				double localMinValue = 0;
				double localMaxValue = 0;
				int localTotalDataPoints = 0;
                chartTypeHelper.GetAxisData(this, seriesDrawingList, startDataPoint, endDataPoint, out localMinValue, out localMaxValue, out localTotalDataPoints);

                totalDataPoints = localTotalDataPoints;

				if (AxisMode.Category == this.AxisMode)
				{
					int localMinDataPoint = 0;
					int localMaxDataPoint = 0;
					int localFirstDirty = 0;
					// On a value-mode axis the range is the data point index range, not the data
					// values.
					chartTypeHelper.CalcDataPointRange(startDataPoint, endDataPoint, totalDataPoints, out localMinDataPoint, out localMaxDataPoint, out localFirstDirty);
					minAxisValueCalculated = localMinDataPoint;
					if (IsGapAligned && (AxisMode.Category == this.AxisMode))
					{
						// Gap alignment gives each point a full slot, so the max is one past the
						// last index, e.g. indexes 0..9 give 0..10.
						maxAxisValueCalculated = localMaxDataPoint + 1;
					}
                    else if (chartTypeHelper.DoesContainSideBySideBars(this, seriesDrawingList))
					{
						// Side-by-side bars need half a slot on each side so the outer bars are
						// not clipped, e.g. indexes 0..9 give -0.5..9.5.
						minAxisValueCalculated -= 0.5;
						maxAxisValueCalculated = localMaxDataPoint + 0.5;
					}
					else
					{
						maxAxisValueCalculated = localMaxDataPoint;
					}
				}
				else
				{
					maxAxisValueCalculated = localMaxValue;
					minAxisValueCalculated = localMinValue;
				}

				// With no data the axis falls back to a 0..10 range and ten points so layout still
				// has a span.
				if (0 == localTotalDataPoints)
				{
					totalDataPoints = 10;
					maxAxisValueCalculated = 10;
				}
				
				//SAME
				if (maxAxisValueCalculated == minAxisValueCalculated)
				{
					maxAxisValueCalculated = ++(maxAxisValueCalculated);
				}
			}
			catch (Exception)
			{
			}
			return;
		}

		protected override bool IsLabelGapAligned()
		{
			bool isGapAligned = this.IsGapAligned;

			// Gap alignment of labels only applies in value mode, matching the label shift in
			// GetDecorRules.
			if (AxisMode.Category != this.AxisMode)
			{
				isGapAligned = false;
			}

			return isGapAligned;
		}
		
        protected override void SerializeToElement(System.Xml.XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				// The base elements are written first, and SerializeFromElement reads them back in
				// the same order, since ReadElementString reads elements one after another.
				base.SerializeToElement(writer, flags);

                writer.WriteElementString("axisScale", this.AxisScale.ToString());
				
                writer.WriteElementString("minAxisValueUser", this.MinAxisValueUser.ToString());
				
                writer.WriteElementString("maxAxisValueUser", this.MaxAxisValueUser.ToString());
				
                writer.WriteElementString("majorTickInterval", this.MajorTickInterval.ToString());
				
                writer.WriteElementString("majorTickCount", this.MajorTickCount.ToString());
				
                writer.WriteElementString("minorTicks", this.MinorTicks.ToString());
				
				writer.WriteElementString("tickMode", this.TickMode.ToString());

				writer.WriteElementString("tickSize", this.TickSize.ToString());

				writer.WriteElementString("isGapAligned", this.IsGapAligned.ToString());
			}
			catch (Exception)
			{
			}
			return;
		}

        protected override void SerializeFromElement(System.Xml.XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				// The elements must be read in exactly the order SerializeToElement writes them; a
				// reordered or missing element throws and the catch skips all remaining settings.
				base.SerializeFromElement(reader, flags);

                this.AxisScale = (AxisScaleType)Enum.Parse(typeof(AxisScaleType), reader.ReadElementString("axisScale"), true);
				
                this.MinAxisValueUser = Convert.ToDouble(reader.ReadElementString("minAxisValueUser"));
				
                this.MaxAxisValueUser = Convert.ToDouble(reader.ReadElementString("maxAxisValueUser"));
				
                this.MajorTickInterval = Convert.ToDouble(reader.ReadElementString("majorTickInterval"));
				
                this.MajorTickCount = Convert.ToInt32(reader.ReadElementString("majorTickCount"));
				
                this.MinorTicks = Convert.ToInt32(reader.ReadElementString("minorTicks"));

                this.TickMode = (TickMode)Enum.Parse(typeof(TickMode), reader.ReadElementString("tickMode"), true);

				this.TickSize = Convert.ToInt32(reader.ReadElementString("tickSize"));

				this.IsGapAligned = Convert.ToBoolean(reader.ReadElementString("isGapAligned"));
			}
			catch (Exception)
			{
			}
			return;
		}

        /// <summary>
        /// Writes this object and its member elements to an xml element.
        /// </summary>
        /// <param name="doc"> The xml document to which the new element belongs, but is not attached to. </param>
        /// <param name="element"> The xml element to append all member elements to. </param>
        protected override void WriteToXmlNode(System.Xml.XmlDocument doc, TemplateFlags flags, System.Xml.XmlElement element)
        {
            try
            {
                base.WriteToXmlNode(doc, flags, element);

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "AxisScale"))
                {
                    XmlHelper.WriteElementString(doc, element, "axisScale", this.AxisScale.ToString());
                }

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "TickMode"))
                {
                    XmlHelper.WriteElementString(doc, element, "tickMode", this.TickMode.ToString());
                }

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "MinAxisValueUser"))
                {
                    XmlHelper.WriteElementString(doc, element, "minAxisValueUser", this.MinAxisValueUser.ToString());
                }

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "MaxAxisValueUser"))
                {
                    XmlHelper.WriteElementString(doc, element, "maxAxisValueUser", this.MaxAxisValueUser.ToString());
                }

                // The interval is always written, even when it holds its default value.
                XmlHelper.WriteElementString(doc, element, "majorTickInterval", this.MajorTickInterval.ToString());

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "MajorTickCount"))
                {
                    XmlHelper.WriteElementString(doc, element, "majorTickCount", this.MajorTickCount.ToString());
                }

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "MinorTicks"))
                {
                    XmlHelper.WriteElementString(doc, element, "minorTicks", this.MinorTicks.ToString());
                }

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "TickSize"))
                {
                    XmlHelper.WriteElementString(doc, element, "tickSize", this.TickSize.ToString());
                }

                if (false == XmlHelper.IgnoreDefaultValue(flags, this, "IsGapAligned"))
                {
                    XmlHelper.WriteElementString(doc, element, "isGapAligned", this.IsGapAligned.ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Initializes this axis object to match the values of an xml element.
        /// </summary>
        /// <param name="node"> The xml node to read values from. </param>
        protected override void ReadFromXmlNode(System.Xml.XmlNode node, TemplateFlags flags)
        {
            try
            {
                base.ReadFromXmlNode(node, flags);

                // Each element is optional here, so templates that left out default values keep
                // the current settings.
                if (XmlHelper.DoesElementExist(node, "axisScale"))
                {
                    this.AxisScale = (AxisScaleType)Enum.Parse(typeof(AxisScaleType), XmlHelper.ReadElementString(node, "axisScale"), true);
                }

                if (XmlHelper.DoesElementExist(node, "tickMode"))
                {
                    this.TickMode = (TickMode)Enum.Parse(typeof(TickMode), XmlHelper.ReadElementString(node, "tickMode"), true);
                }

                if (XmlHelper.DoesElementExist(node, "minAxisValueUser"))
                {
                    this.MinAxisValueUser = XmlHelper.ReadElementDouble(node, "minAxisValueUser");
                }

                if (XmlHelper.DoesElementExist(node, "maxAxisValueUser"))
                {
                    this.MaxAxisValueUser = XmlHelper.ReadElementDouble(node, "maxAxisValueUser");
                }

                if (XmlHelper.DoesElementExist(node, "majorTickInterval"))
                {
                    this.MajorTickInterval = XmlHelper.ReadElementDouble(node, "majorTickInterval");
                }

                if (XmlHelper.DoesElementExist(node, "majorTickCount"))
                {
                    this.MajorTickCount = XmlHelper.ReadElementInt(node, "majorTickCount");
                }

                if (XmlHelper.DoesElementExist(node, "minorTicks"))
                {
                    this.MinorTicks = XmlHelper.ReadElementInt(node, "minorTicks");
                }

                if (XmlHelper.DoesElementExist(node, "tickSize"))
                {
                    this.TickSize = XmlHelper.ReadElementInt(node, "tickSize");
                }

                if (XmlHelper.DoesElementExist(node, "isGapAligned"))
                {
                    this.IsGapAligned = XmlHelper.ReadElementBoolean(node, "isGapAligned");
                }
            }
            catch (Exception)
            {
            }
        }
		
		/// <summary>
		/// Returns the rules containing data on tick marks for labels and grid lines.
		/// </summary>
		/// <param name="decorType"> Specifies the type of decoration retrieving axis decor rules. </param>
		/// <returns> AxisDecorRules </returns>
        internal AxisDecorRules GetDecorRules(DecorType decorType)
		{
			//Initialize if nothing needed
            AxisDecorRules axisDecorRules = new AxisDecorRules(false, false, 0, 0, 0, 0);
			// Ticks and labels are suppressed when tick mode is OnNone; grid lines are checked
			// separately below and do not depend on tick mode.
			if ((DecorType.MajorTick == decorType) || (DecorType.Label == decorType))
			{
				//If we are looking at label stuff and needs to be not on any tick
				if ((TickMode.Off == TickMode))
				{
					return axisDecorRules;
				}
			}

			if ((DecorType.GridLine == decorType) && (false == GridLinesOn))
			{
				return axisDecorRules;
			}

			double minValue = this.GetActiveMinValue();
			double maxValue = this.GetActiveMaxValue();
			double interval = MajorTickInterval;

            if (AxisMode.Date == AxisMode)
            {
                interval = 0;
            }
			
			// A nonzero tick count overrides both the manual interval and the date reset, e.g.
			// range 0..100 with count 4 gives interval 25.
			if (MajorTickCount != 0)
			{
				interval = (maxValue -  minValue) / MajorTickCount;
			}

			// Log axes ignore interval and count and always use 10, so this check must stay after
			// the count calculation.
			if (AxisMode.ValueLog == AxisMode)
			{
				interval = 10;
			}

			// A zero interval here means neither an interval nor a count is set, or the axis is a
			// date axis without a count; no decor is drawn, which also keeps the divisions below
			// from dividing by zero.
			if (interval == 0)
			{
				return axisDecorRules;
			}

			//Check if we blew up
			long foo = (long)((maxValue - minValue) / interval);
			
            if (foo > 500)
            {
                interval = (maxValue - minValue) / 10;
            }

            double firstDataPoint = 0;

			if ( ShouldStartAtMinValue(this) )
			{
				firstDataPoint = minValue;
			}
			else
			{
				//Find the first increment after min
				double remainder = System.Math.IEEERemainder(minValue, interval);

				if (0 == remainder)
				{
					//Ahh...ok, min is the first major tick
					firstDataPoint = minValue;
				}
				else if (0 < remainder)
				{
					// Positive remainder: min 6, interval 5, remainder 1 gives 6 + 5 - 1 = 10, the
					// first multiple of the interval above min.
					firstDataPoint = minValue + interval - remainder;
				}
				else
				{
					// Negative remainder: min 7, interval 5, remainder -3 gives 7 + 3 = 10, again
					// the first multiple above min.
					firstDataPoint = minValue - remainder;
				}
			}

            // Log axes always start at the active min, whatever the tick mode or remainder gave.
            if (AxisMode.ValueLog == this.AxisMode)
            {
                firstDataPoint = minValue;
            }
            
            axisDecorRules.DoDecor = true;
            axisDecorRules.IsLog = (AxisMode.ValueLog == this.AxisMode);
			axisDecorRules.FirstDataPoint = firstDataPoint;
			axisDecorRules.First = firstDataPoint;
			axisDecorRules.Interval = interval;
			axisDecorRules.Cutoff = maxValue;

			if (0 < this.MinorTicks)
			{
				// With n minor ticks there are n + 1 minor gaps per major interval, e.g. interval
				// 10 with 4 minor ticks gives 2.
				axisDecorRules.MinorInterval = axisDecorRules.Interval / (this.minorTicks + 1);
			}
            else
            {
                axisDecorRules.MinorInterval = 0;
            }

			axisDecorRules.MinorTicks = this.MinorTicks;
			axisDecorRules.MinorGridLinesOn = this.MinorGridLinesOn;

			//We have to fudge, since labeling isn't seamless...we start a bit later and use category type spacing in gap aligned
			if ((DecorType.Label == decorType) && this.isGapAligned && (AxisMode.Category == this.AxisMode))
			{
				// Gap-aligned value labels are shifted by half an interval so they sit between
				// ticks, e.g. first 0, interval 1 gives the first label at 0.5.
				axisDecorRules.First = axisDecorRules.First + axisDecorRules.Interval/2;
			}

			// When the first tick or label lies past the max there is nothing to draw, so empty
			// rules are returned.
			if (axisDecorRules.First > axisDecorRules.Cutoff)
			{
                axisDecorRules = new AxisDecorRules(false, false, 0, 0, 0, 0);
			}

			return axisDecorRules;
		}

		/// <summary>
		/// Returns whether or not the first listed data point should be the minimum data point on the axis.
		/// </summary>
		/// <param name="axis"> The axis in question. </param>
		/// <returns> True or False </returns>
        internal static Boolean ShouldStartAtMinValue(AxisLinear axis)
		{
			// Auto-round and smart scaling start ticks at the active min rather than at a multiple
			// of the interval, regardless of tick mode.
			return ((TickMode.OnStartAtMinValue == axis.TickMode)
				||  (AxisScaleType.AutoRound == axis.AxisScale)
				||  (AxisScaleType.SmartScaling == axis.AxisScale));
		}



		/// <summary>
		/// Property gets and sets axis scale and is only valid for a value based axis.
		/// </summary>
		/// <value> AxisScale </value>
		[System.ComponentModel.DescriptionAttribute("Determines where/how the axis obtains the value range for the axis."), 
		System.ComponentModel.NotifyParentPropertyAttribute(true), 
		System.ComponentModel.DefaultValueAttribute(AxisScaleType.AutoRound)]
		public AxisScaleType AxisScale
		{
			get { return axisScale; }
			set
			{
				axisScale = value;
				// A scale change affects the axis range, so a full layout recalculation is raised
				// rather than a simple change event.
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Property gets and sets user minimum axis value and is only valid for a value based axis.
		/// Note that Auto Axis Scale Type will override these settings.
		/// </summary>
		/// <value> MinAxisValueUser </value>
		[System.ComponentModel.DefaultValueAttribute(0.0), 
		System.ComponentModel.DescriptionAttribute("User defined minimum axis value."), 
		System.ComponentModel.NotifyParentPropertyAttribute(true)]
		public double MinAxisValueUser
		{
			get { return userMinValue; }
			set
			{
				userMinValue = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Property gets and sets user maximum axis value and is only valid for a value based axis.
		/// Note that Auto Axis Scale Type will override these settings.
		/// </summary>
		/// <value> MaxAxisValueUser </value>
		[System.ComponentModel.NotifyParentPropertyAttribute(true), 
		System.ComponentModel.DefaultValueAttribute(0.0), 
		System.ComponentModel.DescriptionAttribute("User defined maximum axis value.")]
		public double MaxAxisValueUser
		{
			get { return userMaxValue; }
			set
			{
				userMaxValue = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Gets and sets interval to draw major tick marks and is only valid for a value based axis.
		/// </summary>
		/// <value> MajorTickInterval </value>
		[System.ComponentModel.NotifyParentPropertyAttribute(true), 
		System.ComponentModel.DefaultValueAttribute(0.0), 
		System.ComponentModel.DescriptionAttribute("Defines the interval between major tick marks.")]
		public double MajorTickInterval
		{
			get { return majorTickInterval; }
			set
			{
				// A negative interval is stored as 0, which turns off interval-based ticks unless
				// a tick count is set.
				if (0.0 > value)
				{
					value = 0;
				}
				majorTickInterval = value; 
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Gets and sets the number of major ticks to draw and is only valid for a value based axis.
		/// </summary>
		/// <value> MajorTickCount </value>
		[System.ComponentModel.DescriptionAttribute("Defines the total number of major ticks to display."), 
		System.ComponentModel.NotifyParentPropertyAttribute(true), 
		System.ComponentModel.DefaultValueAttribute(0)]
		public int MajorTickCount
		{
			get { return propMajorTickCount; }
			set
			{
				// A negative count is stored as 0, which means the interval is used instead of the
				// count.
				if (0 > value)
				{
					value = 0;
				}
				propMajorTickCount = value; 
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Gets and sets the number of minor ticks to draw between major ticks and is only valid for a value based axis.
		/// </summary>
		/// <value> MinorTicks </value>
		[System.ComponentModel.DefaultValueAttribute(0), 
		System.ComponentModel.DescriptionAttribute("Defines the number of minor ticks to display between each major tick."), 
		System.ComponentModel.NotifyParentPropertyAttribute(true)]
        public virtual int MinorTicks
		{
			get { return minorTicks; }
			set
			{
				minorTicks = value;
				// Minor tick changes raise only a change event, since they do not alter the axis
				// range.
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets and sets whether or not the minor grid lines are turned on for the axis and is only valid for a value based axis.
		/// </summary>
		/// <value> MinorGridLinesOn </value>
		[System.ComponentModel.DescriptionAttribute("Determines whether Minor Grid Lines are turned on for the axis."), 
		System.ComponentModel.NotifyParentPropertyAttribute(true), 
		System.ComponentModel.DefaultValueAttribute(false)]
		public virtual Boolean MinorGridLinesOn
		{
			get { return propMinorGridLinesOn; }
			set
			{
				propMinorGridLinesOn = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets the reference to the minor grid line object and is only valid for a value based axis.
		/// </summary>
		/// <value> MinorGridLineProperties </value>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content), 
		System.ComponentModel.NotifyParentPropertyAttribute(true), 
		System.ComponentModel.DescriptionAttribute("Expand to see the line object properties for painting minor grind lines."), 
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty), 
		System.ComponentModel.ReadOnlyAttribute(true)]
        public virtual SolvoTro.GSNet.Charting.Line MinorGridLineProperties
		{
			get { return propMinorGridLineProperties; }
		}

		/// <summary>
		/// Gets and sets the tick mode and is only valid for a value based axis.
		/// </summary>
		/// <value> TickMode </value>
		[System.ComponentModel.NotifyParentPropertyAttribute(true), 
		System.ComponentModel.DefaultValueAttribute(TickMode.OnStartAtZero), 
		System.ComponentModel.DescriptionAttribute("Turns tick marks on and off.")]
		public TickMode TickMode
		{
			get { return tickMode; }
			set
			{
				tickMode = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets and sets the size of the major tick marks and is only valid for a value based axis.
		/// </summary>
		/// <value> TickSize </value>
		[System.ComponentModel.DescriptionAttribute("Defines the size of the tick marks."), 
		System.ComponentModel.DefaultValueAttribute(4), 
		System.ComponentModel.NotifyParentPropertyAttribute(true)]
		public virtual int TickSize
		{
			get { return tickSize; }
			set
			{
				tickSize = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets and sets whether or not the axis is gap aligned. This type of alignment is only valid for a value based axis.
		/// </summary>
		/// <value> IsGapAligned </value>
		[System.ComponentModel.DefaultValueAttribute(false), 
		System.ComponentModel.DescriptionAttribute("Determines whether the axis is gap aligned. Only valid for category based axis."), 
		System.ComponentModel.NotifyParentPropertyAttribute(true)]
		public Boolean IsGapAligned
		{
			get { return isGapAligned; }
			set
			{
				isGapAligned = value;
				// Gap alignment changes the calculated max in ReconcileAxisToData, so layout must
				// be recalculated.
				FireRecalcLayoutEvent();
			}
		}
	} //EOC
} //EON

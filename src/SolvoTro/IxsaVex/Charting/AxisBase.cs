/*
 * Holds the shared settings and behaviour of a chart axis: it turns axis values into label text,
 * rounds data ranges out to tidy limits, and saves and loads its settings as XML. Most property
 * setters raise a changed or layout-recalculation event through the inherited PropertyObject
 * machinery. The two owned child objects, the label painter and the grid line, have their change
 * events relayed through PropertyChangedHandler. GetLabel tries several label sources in a fixed
 * priority order, and the auto-round and smart-scaling helpers are protected tools a derived axis
 * calls with a data minimum, maximum and tick setting. Coordinate transforms, drawing-object
 * generation and data reconciliation are virtual no-ops here, for a derived axis to override.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;

using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{ 
	/// <summary>
	/// AxisConverter lets the property grid show the axis as an expandable object.
	/// </summary>
	[Description("Expand to see Axis properties")]
	[Browsable(true)]
	[TypeConverter(typeof(AxisConverter))]
	public class AxisBase : PropertyObject
	{
		/// <summary>
		/// Zero turns label truncation off; the setter turns negative values into zero.
		/// </summary>
		internal int propMaxDisplayedLabelChars = 0;
		internal bool propGridLinesOn = false;
		internal AxisMode  propAxisMode = AxisMode.ValueLinear;
		internal string propName = "";
		
		/// <summary>
		/// When set, GetLabel asks this generator first, before any user override or formatting.
		/// </summary>
		IAxisLabelGenerator propAxisLabelGenerator = null;
		IMajorTickGenerator propMajorTickGenerator = null; 
    internal Line propGridLineProperties;
    TextPainterAxis labelProperties;

		/// <summary>
		/// Gives category label text by index, used only while the effective mode is Category.
		/// </summary>
		private SolvoTro.IxsaVex.SeriesData.Series labelSeries = null; 
		private bool isActive = false;
    private Color propColor = Color.Black;
		private int penWidth = 1;
		private int labelOffset = 5;
		private string labelFormatMask = "#0.##";
		/// <summary>
		/// Keyed by the boxed double axis value, so a user label matches only an exactly equal
		/// value; GetLabel checks it after the label generator and before the series or formatted
		/// text.
		/// </summary>
		internal Hashtable labelOverrideMap = new Hashtable();
		internal int indexWithinList = -1;
	    
		[Description("Sets and gets the axis label generator interface.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IAxisLabelGenerator AxisLabelGenerator
		{
			get {  return propAxisLabelGenerator; }
			set 
			{  
				propAxisLabelGenerator = value;
				FireChangedEvent();
			}
		}

		[Description("Sets and gets the major tick generator interface.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IMajorTickGenerator MajorTickGenerator
		{
			get {  return propMajorTickGenerator; }
			set 
			{  
				propMajorTickGenerator = value;
				FireChangedEvent();
			}
		}

		[Description("Sets and gets the series object for category based labels.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Series LabelSeries
		{
			get {  return labelSeries; }
			set 
			{
				// Clearing the series raises no event.
				if (value == null)
				{
					labelSeries = null;
					return;
				}
				// The series is stored even when it has no Label component, but layout is
				// recalculated only when it has one.
				labelSeries = value; 
				if (value.HasComponent(SeriesComponent.Label))
				{
					labelSeries = value;
					FireRecalcLayoutEvent();
				}
			}
		}

		[Description("Limits the number of label characters displayed. If zero then value is ignored.")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		public virtual int MaxDisplayedLabelChars
		{
			get {  return propMaxDisplayedLabelChars; }
			set 
			{  
				// A negative limit is stored as 0, which disables truncation, e.g. -3 becomes 0.
				if (value < 0)
				{
					propMaxDisplayedLabelChars = 0;
				}
				else
				{
					propMaxDisplayedLabelChars = value;
				}
				FireChangedEvent();
			}
		}

		[Description("Determines whether Grid Lines are turned on for the axis.")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public virtual bool GridLinesOn
		{
			get {  return propGridLinesOn; }
			set 
			{  
				propGridLinesOn = value;
				FireChangedEvent();
			}
		}

		[Description("Expand to see the line object properties for painting grind lines.")]
		[NotifyParentProperty(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   		[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public virtual Line GridLineProperties
		{
			// Read-only: the instance is created in the constructor, and its own changes reach
			// listeners through PropertyChangedHandler.
			get { return propGridLineProperties; }
		}

		[Description("Defines the numeric mode for the axis.")]
		[NotifyParentProperty(true)]
		public virtual AxisMode AxisMode
		{
			get {  return propAxisMode; }
			set 
			{  
				propAxisMode = value;
				// A mode change selects a different label path in GetLabel (category, date or
				// numeric), so layout is recalculated, not just repainted.
				FireRecalcLayoutEvent();
			}
		}

		[Description("Expand to see properties that affect the way axis labels paint")]
		[NotifyParentProperty(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public TextPainter LabelProperties
		{
			get 
			{
				return labelProperties;
			}
		}
		
		[Description("Defines the offset of the axis labels from the axis.")]
		[NotifyParentProperty(true)]
		[DefaultValue(5)]
		public int LabelOffset
		{
			get {  return labelOffset; }
			set 
			{  
				labelOffset = value;
				FireRecalcLayoutEvent();
			}
		}

		[Description("Defines the mask for formatting axis labels and marker labels.")]
		[NotifyParentProperty(true)]
		[DefaultValue("#0.##")]
		public virtual String LabelFormatMask
		{
			get {  return labelFormatMask;}
			set 
			{  
				labelFormatMask = value;
				FireRecalcLayoutEvent();
			}
		}

		[Description("Defines the color of the axis.")]
		[NotifyParentProperty(true)]
		public Color Color
		{
			get {  return propColor; }
			set
			{
				propColor = value;
				FireChangedEvent();
			}
		}
		/// <summary>
		/// Follows the designer ShouldSerialize/Reset naming pattern: Black, the field's starting
		/// value, counts as the default and is not persisted.
		/// </summary>
		public bool ShouldSerializeColor()
		{
			if (Color.Black == propColor)
			{
				return false;
			}
			return true;
		}
		public void ResetColor()
		{
			Color = Color.Black;
		}

		[Description("Defines the line width of this axis.")]
		[NotifyParentProperty(true)]
		[DefaultValue(1)]
		public int LineWidth
		{
			get {  return penWidth; }
			set 
			{  
				penWidth = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// IsActive and Name are plain stores; changing them raises no event.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsActive
		{
			get {  return isActive; }
			set { isActive = value; }
		}

		[Description("Sets and gets the name of the annotation.")]
		[Category("Data")]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String Name
		{
			get
			{  
				return propName;
			}
			set
			{
				propName = value;
			}
		}

		/// <summary>
		/// Subscribes one handler to both child objects, so a change to label painting or grid-line
		/// settings re-raises as this axis's own property-changed event.
		/// </summary>
		public AxisBase()
		{
			labelProperties = new TextPainterAxis();
			labelProperties.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propGridLineProperties = new Line();
			propGridLineProperties.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
		}
		/// <summary>
		/// Detaches the same handler that the constructor attached to both child objects.
		/// </summary>
		~AxisBase()
		{
			labelProperties.PropertyChangedEvent -=
				new PropertyChangedEventHandler(PropertyChangedHandler);
			propGridLineProperties.PropertyChangedEvent -=
				new PropertyChangedEventHandler(PropertyChangedHandler);
		}
		/// <summary>
		/// Base answer is false; when a derived axis returns true, GetLabel treats the axis as
		/// Category whatever AxisMode says.
		/// </summary>
		protected virtual bool IsImpliedCategoryAxis()
		{
			return false;
		}

		public virtual SeriesComponent GetSeriesComponentType()
		{
			return SeriesComponent.Y;
		}

		/// <summary>
		/// The base axis does no reconciliation, layout or coordinate mapping; these members return
		/// nothing or zero.
		/// </summary>
		public virtual void ReconcileAxisToData(SeriesDrawingCollection seriesDrawingList, 
			ChartTypeBase chartTypeHelper, int minDataPoint, int maxDataPoint)
		{}

		public virtual void PrepareAxisCoordinateSystem(Rectangle rect)
		{}

		public virtual float TransformPoint(double point)
		{
			return 0;
		}

		public virtual double TransformToValue(Point point)
		{
			return 0;
		}

		public virtual void GenerateDrawingObjects(ArrayList visualGridObjList,
			ArrayList visualAxisList, Hashtable axisMap)
		{}

		/// <summary>
		/// The base axis accepts every series and reports itself as an X axis with Y components.
		/// </summary>
		public virtual bool DoesSeriesBelongToAxis(SeriesDrawing seriesDrawing)
		{
			return true;
		}

		public virtual AxisTypes GetAxisType()
		{
			return AxisTypes.X;
		 }

		// User-Overrides
		public object GetUserLabel(double val)
		{
			object obj = null;
			if (labelOverrideMap.Contains(val))
			{
				obj = labelOverrideMap[val];
			}
			return obj;
		}
		/// <summary>
		/// The existing entry is removed first because Hashtable.Add throws on a duplicate key, so
		/// setting a value twice replaces its label.
		/// </summary>
		public void SetUserLabel(double val, object obj)
		{
			if (labelOverrideMap.Contains(val))
			{
				labelOverrideMap.Remove(val);
			}
			labelOverrideMap.Add(val, obj);
		}
		public void RemoveAllUserLabels()
		{
			labelOverrideMap.Clear();
		}
		/// <summary>
		/// Tries sources in order: the label generator, then a user override, then the label series
		/// by index in Category mode, then a date or numeric format of the value; any exception
		/// outside the generator falls back to val.ToString(). The result is then cut to
		/// MaxDisplayedLabelChars.
		/// </summary>
		public virtual string GetLabel(double val)
		{
			string str = null;
			try
			{
				AxisMode axisMode = AxisMode;
				if (IsImpliedCategoryAxis())
				{
					axisMode = AxisMode.Category;
				}
				if (AxisLabelGenerator != null)
				{
					// An exception from the generator is swallowed and leaves str null, so the
					// next sources are tried.
					try
					{
						str = AxisLabelGenerator.GenerateLabel(val);
					}catch{}
				}
				if (str == null)
				{
					object obj = GetUserLabel(val);
					if (obj != null)
					{
						str = obj.ToString();
					}
					else if (labelSeries != null
						&& AxisMode.Category == axisMode && val >= 0)
					{
						// The cast truncates toward zero, e.g. 2.7 reads series label index 2;
						// negative values never reach here because of the val >= 0 test.
						int i = (int) val;
						str = labelSeries.GetLabel(SeriesComponent.Label, i);
					}
					else if (AxisMode.Date == axisMode)
					{
						// The value is read as DateTime ticks; a tick count outside DateTime's
						// range throws, and the label then shows the default DateTime.
						DateTime dt;
						try
						{
							dt = new DateTime((long) val);
						}
						catch(Exception)
						{
							dt = new DateTime();
						}
						if (labelFormatMask != null)
						{
							str = dt.ToString(labelFormatMask);
						}
						else
						{
							str =  dt.ToString("M/d/yy hh:mm:ss tt");
						}
					}
					else
					{
						// A gap-aligned axis shows values one higher, e.g. position 0 is labelled
						// "1" with the default mask.
						if (IsLabelGapAligned())
						{
							val = val + 1;
						}
						if (labelFormatMask != null)
						{
							str = val.ToString(labelFormatMask);
						}
						else
						{
							str = val.ToString();
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure in the label paths above, such as a bad format mask, ends up as the
				// plain default double text.
				str = val.ToString();
			}
			// Cuts only when a positive limit is exceeded, e.g. limit 5 turns "12345.67" into
			// "12345...", so the result is three characters longer than the limit.
			if (MaxDisplayedLabelChars > 0 && str.Length > MaxDisplayedLabelChars)
			{
				str = str.Substring(0, MaxDisplayedLabelChars) + "...";
			}
			return str;
		}	

		/// <summary>
		/// Same date, numeric and truncation rules as GetLabel, but with no generator, user
		/// override or series lookup, and it uses AxisMode as set, ignoring IsImpliedCategoryAxis.
		/// </summary>
		public virtual String FormatLabelValue(double val)
		{
			string str;
			try
			{
				if (AxisMode.Date == AxisMode)
				{
					DateTime dt;
					try
					{
						dt = new DateTime((long) val);
					}
					catch(Exception)
					{
						dt = new DateTime();
					}
					if (labelFormatMask != null)
					{
						str = dt.ToString(labelFormatMask);
					}
					else
					{
						str =  dt.ToString("M/d/yy hh:mm:ss tt");
					}
				}
				else
				{
					if (IsLabelGapAligned())
					{
						val = val + 1;
					}
					if (labelFormatMask != null)
					{
						str = val.ToString(labelFormatMask);
					}
					else
					{
						str = val.ToString();
					}
				}
			}
			catch (Exception)
			{
				str = val.ToString();
			}
			if (MaxDisplayedLabelChars > 0 && str.Length > MaxDisplayedLabelChars)
			{
				str = str.Substring(0, MaxDisplayedLabelChars) + "...";
			}
			return str;
		}	

		/// <summary>
		/// Base axes are not gap-aligned; when a derived axis returns true, both label methods add
		/// 1 to the value before formatting.
		/// </summary>
		protected virtual bool IsLabelGapAligned()
		{
			return false;    
		}

		/// <summary>
		/// The derived-class hook runs first, then the child's event is passed on to this axis's
		/// own listeners.
		/// </summary>
		protected void PropertyChangedHandler(Object sender, PropertyEventArgs e)
		{
			TextPainterPropsChanged();
			FirePropertyChangedEvent(e);
		}

		public virtual void TextPainterPropsChanged()
		{}

		/// <summary>
		/// Writes six scalar elements and then the two child objects in a fixed order that
		/// SerializeFromElement must read back the same way; an exception stops the write silently,
		/// so output may be partial.
		/// </summary>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				writer.WriteElementString("gridLinesOn", GridLinesOn.ToString());
				writer.WriteElementString("axisMode", AxisMode.ToString());
				writer.WriteElementString("labelOffset", LabelOffset.ToString());
				writer.WriteElementString("labelFormatMask", LabelFormatMask.ToString());
				writer.WriteElementString("color", Color.ToArgb().ToString());
				writer.WriteElementString("lineWidth", LineWidth.ToString());

				GridLineProperties.SerializeToTemplate(writer, flags, "gridLineProperties");
				LabelProperties.SerializeToTemplate(writer, flags, "labelProperties");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// ReadElementString expects each named element in the order SerializeToElement wrote it;
		/// each assignment goes through the setter and raises its event, and a failure stops
		/// reading, so values read before it stay applied.
		/// </summary>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				GridLinesOn = Convert.ToBoolean(reader.ReadElementString("gridLinesOn"));
				AxisMode = (AxisMode) System.Enum.Parse(typeof(AxisMode), reader.ReadElementString("axisMode"), true);
				LabelOffset = Convert.ToInt32(reader.ReadElementString("labelOffset"));
				LabelFormatMask = reader.ReadElementString("labelFormatMask");
				Color = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("color")));
				LineWidth = Convert.ToInt32(reader.ReadElementString("lineWidth"));
				
				GridLineProperties.SerializeFromTemplate(reader, flags, "gridLineProperties");
				LabelProperties.SerializeFromTemplate(reader, flags, "labelProperties");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each scalar is written only when XmlHelper does not mark it as a default to skip for
		/// these flags; a child node is appended only when the child returns one.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try 
			{
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "MaxDisplayedLabelChars"))
				{	
					XmlHelper.WriteElementString(doc, element, "maxDisplayedLabelChars", MaxDisplayedLabelChars.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "GridLinesOn"))
				{	
					XmlHelper.WriteElementString(doc, element, "gridLinesOn", GridLinesOn.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "AxisMode"))
				{
					XmlHelper.WriteElementString(doc, element, "axisMode", AxisMode.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LabelOffset"))
				{	
					XmlHelper.WriteElementString(doc, element, "labelOffset", LabelOffset.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LabelFormatMask"))
				{
					XmlHelper.WriteElementString(doc, element, "labelFormatMask", LabelFormatMask.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Color"))
				{	
					XmlHelper.WriteElementColor(doc, element, "color", Color);
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LineWidth"))
				{	
					XmlHelper.WriteElementString(doc, element, "lineWidth", LineWidth.ToString());
				}
				XmlNode propNode = GridLineProperties.WriteProperties(doc, flags, "gridLineProperties");
				if (propNode != null)
				{
					element.AppendChild(propNode);
				}
				propNode = LabelProperties.WriteProperties(doc, flags, "labelProperties");
				if (propNode != null)
				{
					element.AppendChild(propNode);
				}
			}
			catch (Exception)
			{
			}
		
		}

		/// <summary>
		/// Every element is optional, and a missing one leaves the current value in place; the axis
		/// mode is parsed ignoring case, and values go through the setters so their events fire.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try 
			{
				if (XmlHelper.DoesElementExist(node, "maxDisplayedLabelChars"))	
				{
					MaxDisplayedLabelChars = XmlHelper.ReadElementInt(node, "maxDisplayedLabelChars");
				}
				if (XmlHelper.DoesElementExist(node, "gridLinesOn"))	
				{
					GridLinesOn = XmlHelper.ReadElementBoolean(node, "gridLinesOn");
				}
				if (XmlHelper.DoesElementExist(node, "axisMode"))	
				{
					AxisMode = (AxisMode) System.Enum.Parse(typeof(AxisMode), XmlHelper.ReadElementString(node, "axisMode"), true);
				}
				if (XmlHelper.DoesElementExist(node, "labelOffset"))	
				{
					LabelOffset = XmlHelper.ReadElementInt(node, "labelOffset");
				}
				if (XmlHelper.DoesElementExist(node, "labelFormatMask"))	
				{
					LabelFormatMask = XmlHelper.ReadElementString(node, "labelFormatMask");
				}
				if (XmlHelper.DoesElementExist(node, "color"))	
				{
					Color = XmlHelper.ReadElementColor(node, "color");
				}
				if (XmlHelper.DoesElementExist(node, "lineWidth"))	
				{
					LineWidth = XmlHelper.ReadElementInt(node, "lineWidth");
				}
				if (XmlHelper.DoesElementExist(node, "gridLineProperties"))
				{
					GridLineProperties.ReadProperties(XmlHelper.GetChildNode(node, "gridLineProperties"), flags);
				}
				if (XmlHelper.DoesElementExist(node, "labelProperties"))
				{	
					LabelProperties.ReadProperties(XmlHelper.GetChildNode(node, "labelProperties"), flags);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Extends the top to a multiple of the interval and the bottom to 0 or a negative
		/// multiple, e.g. min -7, max 23, interval 10 gives -10 and 30.
		/// </summary>
		protected void AutoRoundValuesForTickInterval(double min, double max, double tickInterval,
													out double newMin, out double newMax)
		{
			newMin = min; 
			newMax = max;
			if (min == max)
			{
				// Cannot auto-round if min and max are both same number
				return;
			}
			newMax = this.GetNextHigherValue(tickInterval, max);
			if (min < 0)
			{
				double newAbsoluteMin = this.GetNextHigherValue(tickInterval, Math.Abs(min));
				newMin = newAbsoluteMin * (-1);
			}
			else
			{
				// A non-negative minimum always snaps down to 0, e.g. min 5 becomes 0.
				newMin = 0;
			}
		}

		/// <summary>
		/// Picks limits that start or end at 0 and fit the data, using fixed steps for ranges
		/// within 100 and decade-based steps otherwise; if no candidate fits, newMin and newMax
		/// stay at the inputs.
		/// </summary>
		protected void AutoRoundValuesForTickCount(double min, double max, int tickCount,
		 													out double newMin, out double newMax)
		{
			newMin = min; 
			newMax = max;
			if (tickCount <= 0 || newMin == newMax)
			{
				// Cannot auto-round if one of these parameters is needed but unhelpful.
				return;
			}

			// normalize to min = 0, or max = 0 if possible.
		    if (max > 0 && min > 0)
			{
				min = 0;
			}
		 	else if (max < 0 && min < 0)
			{
		 		max = 0;
			} 

			// Special handling for values between 1 and 100
			if (max >= 1 && max <= 100 && min >= 0)
			{
				newMin = 0;
				// Example: min 4, max 37 normalizes to 0..37 and rounds up to 40; steps are 5 up
				// to 40, then 50, 75 and 100.
				newMax = AutoRoundForMax100(max);
			}
			else if (min <= -1 && min >= -100 && max <= 0)
			{
				newMax = 0;
				// Mirror case: min -37, max -4 normalizes to -37..0 and rounds down to -40.
				newMin = AutoRoundForMinNeg100(min);
			}
			else
			{
				// Example: min 150, max 870, five ticks: min becomes 0, delta is 870 and calc is
				// 174, which lies in [100, 1000), so the search stops at j = 2.
				double delta = max - min;
				double calc = delta/tickCount;
				if (double.IsNaN(calc))
				{
					// Cannot auto-round a range that has no numeric size.
					return;
				}
				int j = 0;
				bool found = false;
				bool inReverse = false;
				// For a step below 1 the search runs over negative powers of ten instead, looking
				// for 10^-(j+1) < calc <= 10^-j.
				if (calc < 1)
				{
					inReverse = true;
				}
				while(!found)
				{
					if (0 == j)
					{
						// Looking for transition between ex: 50 and 100
						if ((Math.Pow(10, j) == double.NaN)
							|| (Math.Pow(10, j+1) == double.NaN) ||
							(!inReverse && calc >= Math.Pow(10, j) && calc < Math.Pow(10, j+1))
							|| (inReverse && (calc <= Math.Pow(10, -j)) && calc > Math.Pow(10, -(j+1))))
						{
							found = true;
							break;
						}
						j++;
					}
					else
					{
						if ((Math.Pow(10, j) == double.NaN) ||
							(!inReverse && (calc >= Math.Pow(10, j) && calc < Math.Pow(10, j+1)))
							|| (inReverse && (calc <= Math.Pow(10, -j)) && calc > Math.Pow(10, -(j+1))))
						{
							found = true;
							break;
						}
						j++;
					}
				}	
				if (inReverse)
				{
					// After negating, j is the exponent of the upper power in reverse mode, so
					// high = 10^j and low = 10^(j-1).
					j = -j;
				}
				double low;
				double high;
				if (inReverse)
				{
					high = Math.Pow(10, j);
					if (Math.Pow(10, j-1) == double.NaN)
					{
						low = high;
					}
					else
					{
						low = Math.Pow(10, j-1);
					}
				}
				else
				{
					low = Math.Pow(10, j);
					if (Math.Pow(10, j+1) == double.NaN)
					{
						high = low;
					}
					else
					{
						high = Math.Pow(10, j+1);
					}
				}
				// Try to find the closest high and low powers of ten
				double newLow = this.ClosestLowValue(min, low);
				double newHigh = this.ClosestHighValue(max, low);
				// Continuing the example: low is 100, ClosestLowValue(0, 100) is 0 and
				// ClosestHighValue(870, 100) is 900, which covers 0..870, so the result is 0 and
				// 900.
				if (newLow <= min && newHigh >= max)
				{
					newMin = newLow; newMax = newHigh;
					return;
				}
				
				// Otherwise, go on to next 10 power
				double newLowTwo = this.ClosestLowValue(min, high);
				double newHighTwo = this.ClosestHighValue(max, high);
				// The coarser step is tried only when the finer one did not fit; if it fails too,
				// the outputs keep the original min and max.
				if (newLowTwo <= min && newHighTwo >= max)
				{
					newMin = newLowTwo; newMax = newHighTwo;
				}
			}
		}

		/// <summary>
		/// Ignores the interval and delegates with a fixed count of 5.
		/// </summary>
		protected void SmartScalingValuesForTickInterval(double min, double max, double tickInterval,
									out double newMin, out double newMax)
		{
			// This calculation is a modification of AutoRoundValuesForTickCount that
			// attempts to create more C/S-like values.
			SmartScalingValuesForTickCount(min, max, 5, out newMin, out newMax);
		}

		/// <summary>
		/// Rounds each limit away from zero to a whole number of significant units of its own power
		/// of ten, keeping 0 as one end when both limits share a sign.
		/// </summary>
		protected void SmartScalingValuesForTickCount(double min, double max, int tickCount,
											out double newMin, out double newMax)
		{
			newMin = min; 
			newMax = max;
			if (tickCount <= 0 || newMin == newMax)
			{
				// Cannot auto-round if one of these parameters is needed but unhelpful.
				return;
			}

			// normalize to min = 0, or max = 0 if possible.
			bool maxIsZero = false,minIsZero = false;
		    
			// The flags record which end was moved to 0, so only the other end is scaled below.
			if (max > 0 && min > 0)
			{
				min = 0; minIsZero = true;
			}
			else if (max < 0 && min < 0)
			{
				max = 0; maxIsZero = true;
			}		
			double postMax,digits;
			// Example: min 150, max 870 sets min to 0; scaling 870 gives 9 units of 100, so the
			// result is 0 and 900.
			if (minIsZero && !maxIsZero)
			{
				if (max < 1)
					SmartScalingCalcRange(max,-15,1,false,out postMax,out digits);
				else
					SmartScalingCalcRange(max,-1,1,false,out postMax,out digits);

				newMin = 0;newMax = digits*postMax;

				return;
			}
			else if (maxIsZero && !minIsZero)
			{
				// Negative limits scale with a negative unit, e.g. min -870 gives 9 units of -100,
				// so newMin is -900.
				if (-1 < min)
					SmartScalingCalcRange(min,-15,1,true,out postMax,out digits);
				else
					SmartScalingCalcRange(min,-1,1,true,out postMax,out digits);
				
				newMin = digits*postMax;newMax = 0;

				return;
			}
			else
			{
				// Mixed signs scale each end on its own, e.g. min -7, max 23 gives -7 and 30; a
				// start power of -15 lets values below 1 reach small units, e.g. 0.37 becomes
				// about 0.4.
				if (max < 1)
					SmartScalingCalcRange(max,-15,1,false,out postMax,out digits);
				else
					SmartScalingCalcRange(max,-1,1,false,out postMax,out digits);

				newMax = digits*postMax;

				if (-1 < min)
					SmartScalingCalcRange(min,-15,1,true,out postMax,out digits);
				else
					SmartScalingCalcRange(min,-1,1,true,out postMax,out digits);

				newMin = digits*postMax;
			}
		 
		}

		/// <summary>
		/// Raises the power of ten from toThePower until dataLimit / unit is at most about 10, then
		/// rounds the quotient up; e.g. 870 from 10^-1 passes 8700, 870 and 87, and stops at 8.7
		/// with unit 100, giving 9.
		/// </summary>
		private static void SmartScalingCalcRange(double dataLimit, int toThePower, int powerIncrement,
		bool isNegative,out double tenth, out double signifDigits)
		{
			tenth = Math.Pow(10, toThePower);
			
			if (isNegative)
				tenth = -tenth;

			bool done = false;

			while (done == false)
			{
				double temp = dataLimit/tenth;
				
				// Quotients just above 10 that round to 10 also stop the loop, e.g. 102 stops at
				// 10.2 with unit 10, giving 11 units and so 110 instead of 200.
				if (temp > 10 &&  Math.Round(temp,0) != 10)
				{//too many digits, so rescale by factor of 10
					toThePower = toThePower + powerIncrement;
					tenth = Math.Pow(10, toThePower);
					
					if (isNegative)
						tenth = -tenth;
				}
				else
				{
					done = true;
				}
		 
			}

			double tmpCalc = 0;

			tmpCalc = dataLimit/tenth;

			// Ceiling rounds the limit outward, away from zero, because the unit carries the
			// limit's sign and the quotient is positive.
			signifDigits = Math.Ceiling(tmpCalc);
		 
		}


		/// <summary>
		/// Steps up to the next 5 until 40, then to 50, 75 or 100; a value outside 1..100 comes
		/// back unchanged.
		/// </summary>
		private double AutoRoundForMax100(double max)
		{
			double newMax = max;
			if (max >= 1 && max <= 5)
			{
				newMax = 5;
			}
			else if (max > 5 && max <= 10)
			{
				newMax = 10;
			}
			else if (max > 10 && max <= 15)
			{
				newMax = 15;
			}
			else if (max > 15 && max <= 20)
			{
				newMax = 20;
			}
			else if (max > 20 && max <= 25)
			{
				newMax = 25;
			}
			else if (max > 25 && max <= 30)
			{
				newMax = 30;
			}
			else if (max > 30 && max <= 35)
			{
				newMax = 35;
			}
			else if (max > 35 && max <= 40)
			{
				newMax = 40;
			}
			else if (max > 40 && max <= 50)
			{
				newMax = 50;
			}
			else if (max > 50 && max <= 75)
			{
				newMax = 75;
			}
			else if (max > 75 && max <= 100)
			{
				newMax = 100;
			}
			return newMax;
		}

		/// <summary>
		/// Mirror of AutoRoundForMax100 for -100..-1; a value outside that range comes back
		/// unchanged.
		/// </summary>
		private double AutoRoundForMinNeg100(double min)
		{
			double newMin = min;
			if (min <= -1 && min >= -5)
			{
				newMin = -5;
			}
			else if (min < -5 && min >= -10)
			{
				newMin = -10;
			}
			else if (min < -10 && min >= -15)
			{
				newMin = -15;
			}
			else if (min < -15 && min >= -20)
			{
				newMin = -20;
			}
			else if (min < -20 && min >= -25)
			{
				newMin = -25;
			}
			else if (min < -25 && min >= -30)
			{
				newMin = -30;
			}
			else if (min < -30 && min >= -35)
			{
				newMin = -35;
			}
			else if (min < -35 && min >= -40)
			{
				newMin = -40;
			}
			else if (min < -40 && min >= -50)
			{
				newMin = -50;
			}
			else if (min < -50 && min >= -75)
			{
				newMin = -75;
			}
			else if (min < -75 && min >= -100)
			{
				newMin = -100;
			}
			return newMin;
		}

		/// <summary>
		/// Finds the multiple of interval at or below a positive value, or the next one further
		/// from zero for a negative value, by counting steps n from 0, e.g. (870, 100) gives 800
		/// and (-870, 100) gives -900.
		/// </summary>
		private double ClosestLowValue(double actual, double interval)
		{
			if (actual == 0)
			{
				return 0;
			}
			int n = 0;
			bool done = false;
			bool isNeg = false;
			if (actual < 0)
			{
				interval = -interval;
				isNeg = true;
			}
			while(!done)
			{
				if (interval*n == double.NaN)
				{
					done = true;
					n--;
					break;
				}
				if (interval*(n+1) == double.NaN)
				{
					done = true;
					n--;
					break;
				}
				if (isNeg)
				{
					if (interval*(n+1) <= actual && actual < interval*n)
					{
						done = true;
						break;
					}
				}
				else
				{
					if (interval*n <= actual && actual < interval*(n+1))
					{
						done = true;
						break;
					}
				}
				n++;
			}
			double closestLow = 0;
			if (done)
			{
				if (isNeg)
				{
					closestLow = interval*(n+1);
				}
				else
				{
					closestLow = interval*n;
				}
			}
			return closestLow;
		}

		/// <summary>
		/// Finds the multiple of interval at or above a positive value, or the one nearer zero for
		/// a negative value, e.g. (870, 100) gives 900, (900, 100) gives 900 and (-870, 100) gives
		/// -800.
		/// </summary>
		private double ClosestHighValue(double actual, double interval)
		{
			if (actual == 0)
			{
				return 0;
			}
			int n = 0;
			bool done = false;
			bool isNeg = false;
			if (actual < 0)
			{
				interval = -interval;
				isNeg = true;
			}
			while(!done)
			{
				if (interval*n == double.NaN)
				{
					done = true;
					n--;
					break;
				}
				if (interval*(n+1) == double.NaN)
				{
					done = true;
					n--;
					break;
				}
				if (isNeg)
				{
					if (interval*(n+1) < actual && actual <= interval*n)
					{
						done = true;
						break;
					}
				}
				else
				{
					if (interval*n < actual && actual <= interval*(n+1))
					{
						done = true;
						break;
					}
				}
				n++;
			}
			double closestHigh = 0;
			if (done)
			{
				if (isNeg)
				{
					closestHigh = interval*n;
				}
				else
				{
					closestHigh = interval*(n+1);
				}
			}
			return closestHigh;
		}

		/// <summary>
		/// Returns the next multiple of increment at or above curValue, or increment itself when it
		/// is not smaller than curValue, e.g. (10, 4) gives 10.
		/// </summary>
		private double GetNextHigherValue(double increment, double curValue)
		{
			if (increment >= curValue)
			{
				return increment;
			}
			// IEEERemainder rounds the quotient to the nearest integer, so the remainder can be
			// negative: 23 gives 3 and so 30, while 27 gives -3, which becomes 7 and then 30;
			// rounding to 9 places keeps tiny floating errors from counting as a remainder.
			double diff = Math.Round(Math.IEEERemainder(curValue, increment), 9);
			if (diff < 0)
			{
				diff = increment + diff;
				return (Math.Round(curValue + (increment - diff), 9));
			}
			else if (diff > 0)
			{
				return (Math.Round(curValue + (increment - diff), 9));
			}
			return curValue;
		}

	}
}

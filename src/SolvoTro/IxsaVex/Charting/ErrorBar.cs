/*
 * Draws error bars for one data point of a chart series and holds their settings and template
 * persistence. Paint picks the axis the series maps to, then dispatches on ErrorBarType to a
 * Paint* method. That method turns an error amount into a pixel length and hands it to
 * PaintErrorBars, which draws the bars and crossbars with LineProperties. Per-point user-defined
 * errors live in two hashtables keyed by data point index. ErrorBarConverter makes the object
 * expandable in a property grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Holds the error bar settings for a series component: the base class measures errors on X,
	/// and a derived class can change this by overriding GetSeriesComponentType.
	/// </summary>
	[TypeConverter(typeof(ErrorBarConverter))]
	[Description("Expand to see Error Barproperties")]
	[Browsable(true)]
	public class ErrorBar : PropertyObject
	{
	    internal ErrorBarType propErrorBarType = ErrorBarType.Off;
		/// <summary>
		/// Its change events are forwarded through PropertyChangedHandler, but only when one of the
		/// axis-taking constructors hooked them up.
		/// </summary>
		internal Line propLineProperties = new Line();
		/// <summary>
		/// Half-length of each crossbar, in the same units as the drawing coordinates; each
		/// crossbar spans twice this value.
		/// </summary>
		internal int propCrossBarWidth = 5;
		internal double propFixedValue = 0.0;
		internal bool propDisplayPlusBar = true;
		internal bool propDisplayMinusBar = true;
		internal double propPercent = 0.0;
		internal double propNumberOfStdDev = 1.0;

		/// <summary>
		/// Paint reads axis.AxisMode, so axis must be set by a constructor or SetAxisData before
		/// painting.
		/// </summary>
		internal Axis2DLinear axis;
		internal Axis2DLinear axisPrime;
		/// <summary>
		/// Used only for Y-component bars of a series with a non-negative MapToYList; when this is
		/// null such bars fall back to axis.
		/// </summary>
		internal Axis2DLinear axisListItem;

		/// <summary>
		/// Both maps use the data point index as key and the error amount as a boxed double; they
		/// are read only when ErrorBarType is UserDefined.
		/// </summary>
		internal System.Collections.Hashtable minusErrorDataPointMap = new System.Collections.Hashtable();
		internal System.Collections.Hashtable plusErrorDataPointMap = new System.Collections.Hashtable();

		#region public functions
		/// <summary>
		/// Leaves all three axes null and does not hook LineProperties change events.
		/// </summary>
		public ErrorBar()
		{
		}

		public ErrorBar(Axis2DLinear a, Axis2DLinear aPrime)
		{
			axis = a;
			axisPrime = aPrime;
			propLineProperties.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChangedHandler);
		}

        public ErrorBar(Axis2DLinear a, Axis2DLinear aPrime, Axis2DLinear aListItem)
        {
            axis = a;
            axisPrime = aPrime;
            axisListItem = aListItem;
            propLineProperties.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChangedHandler);
        }

		internal void SetAxisData(Axis2DLinear a, Axis2DLinear aPrime)
		{
			axis = a;
			axisPrime = aPrime;
		}

        /// <summary>
        /// Replaces the list-item axis too; the two-axis overload leaves it unchanged.
        /// </summary>
        internal void SetAxisData(Axis2DLinear a, Axis2DLinear aPrime, Axis2DLinear aListItem)
        {
            axis = a;
            axisPrime = aPrime;
            axisListItem = aListItem;
        }

		~ErrorBar()
		{
			propLineProperties.PropertyChangedEvent -= new PropertyChangedEventHandler(this.PropertyChangedHandler);
		}


		/// <summary>
		/// Re-raises LineProperties changes as this object's own change event, so listeners on the
		/// error bar see line edits.
		/// </summary>
		protected void PropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			FirePropertyChangedEvent(e);
		}

		public void RemoveAllUserDefinedMinusErrors()
		{
			minusErrorDataPointMap.Clear();
		}

		/// <summary>
		/// Replaces any earlier value for the same index, because Hashtable.Add throws on a
		/// duplicate key.
		/// </summary>
		public void SetDataPointMinusError(int dataPoint, double errorVal)
		{
			if(minusErrorDataPointMap.Contains(dataPoint))
				minusErrorDataPointMap.Remove(dataPoint);

			minusErrorDataPointMap.Add(dataPoint, errorVal);
		}
		
		/// <summary>
		/// Returns 0 for an index with no stored value, which makes PaintUserDefined draw a
		/// zero-length minus bar with its crossbar at the point's centre.
		/// </summary>
		public double GetDataPointMinusError(int dataPoint)
		{
			double errorVal = 0;

			if(minusErrorDataPointMap.Contains(dataPoint))
				errorVal = (double)minusErrorDataPointMap[dataPoint];

			return errorVal;
		}

		public void RemoveAllUserDefinedPlusErrors()
		{
			plusErrorDataPointMap.Clear();
		}
		
		/// <summary>
		/// Same replace-then-add rule as SetDataPointMinusError, applied to the plus map.
		/// </summary>
		public void SetDataPointPlusError(int dataPoint, double errorVal)
		{
			if(plusErrorDataPointMap.Contains(dataPoint))
				plusErrorDataPointMap.Remove(dataPoint);

			plusErrorDataPointMap.Add(dataPoint, errorVal);
		}
		
		public double GetDataPointPlusError(int dataPoint)
		{
			double errorVal = 0;

			if(plusErrorDataPointMap.Contains(dataPoint))
				errorVal = (double)plusErrorDataPointMap[dataPoint];

			return errorVal;
		}

		[Description("Determines the type of error bars to display.")]
		[DefaultValue(ErrorBarType.Off)]
		[NotifyParentProperty(true)]
		public ErrorBarType ErrorBarType
		{
			get
			{
				return propErrorBarType;
			}
			set
			{
				// Raises a recalc-layout event rather than the plain change event the other
				// setters raise.
				propErrorBarType = value;
				FireRecalcLayoutEvent();
			}
		}

		[Description("Expand to see Line object properties that control the painting of the error bars.")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
        [ReadOnly(true)] 
		public Line LineProperties
		{
			get
			{
				return propLineProperties;
			}
		}

		[DefaultValue(5)]
		[Description("Determines the width of the error bar cross bar.")]
		public int CrossBarWidth
		{
			get
			{
				return propCrossBarWidth;
			}
			set
			{
				propCrossBarWidth = value;
				FireChangedEvent();
			}
		}

		[Description("Contains fixed error value for fixed value error bars.")]
		[DefaultValue(0.0)]
		[NotifyParentProperty(true)]
		public double FixedValue
		{
			get
			{
				return propFixedValue;
			}
			set
			{
				propFixedValue = value;
				FireChangedEvent();
			}

		}

		[Description("Set to true to display error bars in the positive direction.")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool DisplayPlusBar
		{
			get
			{
				return propDisplayPlusBar;
			}
			set
			{
				propDisplayPlusBar = value;
				FireChangedEvent();
			}
		}

		[Description("Set to true to display error bars in the negative direction.")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool DisplayMinusBar
		{
			get
			{
				return propDisplayMinusBar;
			}
			set
			{
				propDisplayMinusBar = value;
				FireChangedEvent();
			}
		}

		[Description("Contains percent error value for percent type error bars.")]
		[NotifyParentProperty(true)]
		[DefaultValue(0.0)]
		public double Percent
		{
			get
			{
				return propPercent;
			}
			set
			{
				propPercent = value;
				FireChangedEvent();
			}

		}

		[Description("Contains number of standard deviations for standard deviation type error bars.")]
		[DefaultValue(1.0)]
		public double NumberOfStdDev
		{
			get
			{
				return propNumberOfStdDev;
			}
			set
			{
				propNumberOfStdDev = value;
				FireChangedEvent();
			}
		}

		#endregion
		#region internal functions
		protected virtual SeriesComponent GetSeriesComponentType()
		{
			return SeriesComponent.X;
		}

		/// <summary>
		/// True only when a type other than Off is chosen and at least one of the plus and minus
		/// bars is shown.
		/// </summary>
		internal bool IsEnabled()
		{
			bool isEnabled = false;

			if (ErrorBarType != ErrorBarType.Off)
				if (DisplayMinusBar || DisplayPlusBar)
					isEnabled = true;

			return isEnabled;
		}

		/// <summary>
		/// Returns without drawing when the main axis has AxisMode.None or both directions are
		/// hidden; an Off type matches no case and draws nothing.
		/// </summary>
		internal void Paint(PaintEventArgs e, PointF centerPoint, SeriesDrawing sw, int dataPoint)
		{
			if (axis.AxisMode == AxisMode.None)
				return;

			if (DisplayPlusBar == false && DisplayMinusBar == false)
				return;

			Axis2DLinear a;
			// X bars use the prime axis when the series maps to X prime. Y bars check prime first,
			// then the list-item axis, and otherwise use the main axis.
			if (GetSeriesComponentType() == SeriesComponent.X)
			{
				if (sw.MapToXPrime == true)
					a = axisPrime;
				else
					a = axis;
			}
			else
			{
				if (sw.MapToYPrime == true)
					a = axisPrime;
                else if (sw.MapToYList >= 0 && axisListItem != null)
                    a = axisListItem;
				else
					a = axis;
			}

			switch(ErrorBarType)
			{
				case ErrorBarType.Fixed:
					PaintFixed(e, a, centerPoint, sw, dataPoint);
					break;
				case ErrorBarType.Percent:
					PaintPercent(e, a, centerPoint, sw, dataPoint);
					break;
				case ErrorBarType.Standard:
					PaintStandard(e, a, centerPoint, sw, dataPoint);
					break;
				case ErrorBarType.StandardDeviation:
					PaintStandardDeviation(e, a, centerPoint, sw, dataPoint);
					break;
				case ErrorBarType.UserDefined:
					PaintUserDefined(e, a, centerPoint, sw, dataPoint);
					break;
			}
		}
		#endregion

		#region protected functions
		/// <summary>
		/// errorIntervalPos and errorIntervalNeg are pixel lengths measured from centerPoint. On a
		/// horizontal axis the bars run along X with vertical crossbars; otherwise they run along Y
		/// with horizontal crossbars.
		/// </summary>
		protected void PaintErrorBars(PaintEventArgs e, Axis2DLinear a, PointF centerPoint, float errorIntervalPos, float errorIntervalNeg)
		{
			PointF posBarPoint = new PointF();
			PointF negBarPoint = new PointF();
			PointF posCrossPt1 = new PointF();
			PointF posCrossPt2 = new PointF();
			PointF negCrossPt1 = new PointF();
			PointF negCrossPt2 = new PointF();

			if (a.IsAxisHorizontal())
			{
				posBarPoint.X = centerPoint.X + errorIntervalPos;
				posBarPoint.Y = centerPoint.Y;
			
				negBarPoint.X = centerPoint.X - errorIntervalNeg;
				negBarPoint.Y = centerPoint.Y;

				posCrossPt1.X = posBarPoint.X;
				posCrossPt1.Y = posBarPoint.Y + CrossBarWidth;

				posCrossPt2.X = posBarPoint.X;
				posCrossPt2.Y = posBarPoint.Y - CrossBarWidth;

				negCrossPt1.X = negBarPoint.X;
				negCrossPt1.Y = negBarPoint.Y + CrossBarWidth;

				negCrossPt2.X = negBarPoint.X;
				negCrossPt2.Y = negBarPoint.Y - CrossBarWidth;
			}
			else
			{
				// Screen Y grows downward, so the plus bar subtracts. For centre (100,50), plus
				// 20, minus 10 and CrossBarWidth 5, the plus end is (100,30) with a crossbar from
				// (105,30) to (95,30), and the minus end is (100,60).
				posBarPoint.Y = centerPoint.Y - errorIntervalPos;
				posBarPoint.X = centerPoint.X;

				negBarPoint.Y = centerPoint.Y + errorIntervalNeg;
				negBarPoint.X = centerPoint.X;

				posCrossPt1.X = posBarPoint.X + CrossBarWidth;
				posCrossPt1.Y = posBarPoint.Y;

				posCrossPt2.X = posBarPoint.X - CrossBarWidth;
				posCrossPt2.Y = posBarPoint.Y;

				negCrossPt1.X = negBarPoint.X + CrossBarWidth;
				negCrossPt1.Y = negBarPoint.Y;

				negCrossPt2.X = negBarPoint.X - CrossBarWidth;
				negCrossPt2.Y = negBarPoint.Y;
			}

			// Antialiasing is switched on only for the bar lines, and the caller's smoothing mode
			// is restored afterwards.
			System.Drawing.Drawing2D.SmoothingMode saveMode = e.Graphics.SmoothingMode;
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			if (DisplayPlusBar)
			{
				// Each bar is drawn from its end back to the centre, and its crossbar is drawn
				// across that end.
				LineProperties.PaintLine(e, posBarPoint, centerPoint);
				LineProperties.PaintLine(e, posCrossPt1, posCrossPt2);
			}

			if (DisplayMinusBar)
			{
				LineProperties.PaintLine(e, negBarPoint, centerPoint);
				LineProperties.PaintLine(e, negCrossPt1, negCrossPt2);
			}

			e.Graphics.SmoothingMode = saveMode;
		}
		#endregion

		#region private functions
		protected void PaintFixed(PaintEventArgs e, Axis2DLinear a, PointF centerPoint, SeriesDrawing sw, int dataPoint)
		{
			// The pixel length is the distance between the transformed positions of the value and
			// of zero, so it does not depend on where the axis starts. Abs makes a negative
			// FixedValue draw the same as a positive one. For example, if 0 maps to 300 and 10
			// maps to 250, a FixedValue of 10 gives 50 pixels on each side.
			float errorInterval = (float)System.Math.Abs(a.TransformPoint(FixedValue) - a.TransformPoint(0));
			PaintErrorBars(e, a, centerPoint, errorInterval, errorInterval);
		}

		protected void PaintPercent(PaintEventArgs e, Axis2DLinear a, PointF centerPoint, SeriesDrawing sw, int dataPoint)
		{
			// The percentage is taken of this data point's own value on the component being
			// measured. For example, a value of 40 with Percent 25 gives an error of 10, drawn
			// equally in both directions.
			double seriesValue = sw.GetSeries().GetValue(GetSeriesComponentType(), dataPoint);

			double errorPercent = seriesValue * (Percent / 100.0);
			float errorInterval = (float)System.Math.Abs(a.TransformPoint(errorPercent) - a.TransformPoint(0));

			PaintErrorBars(e, a, centerPoint, errorInterval, errorInterval);
		}

		protected void PaintUserDefined(PaintEventArgs e, Axis2DLinear a, PointF centerPoint, SeriesDrawing sw, int dataPoint)
		{
			// The plus and minus amounts are converted separately, so user-defined bars can be
			// unequal. A missing entry counts as 0.
			double plusError = GetDataPointPlusError(dataPoint); 
			float posErrorInterval = (float)System.Math.Abs(a.TransformPoint(plusError) - a.TransformPoint(0));
			
			double minusError = GetDataPointMinusError(dataPoint);
			float negErrorInterval = (float)System.Math.Abs(a.TransformPoint(minusError) - a.TransformPoint(0));

			PaintErrorBars(e, a, centerPoint, posErrorInterval, negErrorInterval);
		}

		protected void PaintStandard(PaintEventArgs e, Axis2DLinear a, PointF centerPoint, SeriesDrawing sw, int dataPoint)
		{
			double stdError = 0;

			// Uses one series-wide standard error, so every point of the series gets bars of the
			// same length.
			if (GetSeriesComponentType() == SeriesComponent.X)
				stdError = sw.GetStandardErrorX();
			else
				stdError = sw.GetStandardErrorY();

			float errorInterval = (float)System.Math.Abs(a.TransformPoint(stdError) - a.TransformPoint(0));

			PaintErrorBars(e, a, centerPoint, errorInterval, errorInterval);
		}

		protected void PaintStandardDeviation(PaintEventArgs e, Axis2DLinear a, PointF centerPoint, SeriesDrawing sw, int dataPoint)
		{
			double stdDevError = 0;

			// The series standard deviation is scaled by NumberOfStdDev. For example, a deviation
			// of 2 with NumberOfStdDev 1.5 gives an error of 3 on each side.
			if (GetSeriesComponentType() == SeriesComponent.X)
				stdDevError = sw.GetStandardDeviationErrorX() * this.propNumberOfStdDev;
			else
				stdDevError = sw.GetStandardDeviationErrorY() * this.propNumberOfStdDev;

			float errorInterval = (float)System.Math.Abs(a.TransformPoint(stdDevError) - a.TransformPoint(0));

			PaintErrorBars(e, a, centerPoint, errorInterval, errorInterval);
		}

		/// <summary>
		/// Writes the elements in a fixed order that SerializeFromElement reads back in the same
		/// sequence. Any exception ends writing at that point without being reported.
		/// </summary>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				writer.WriteElementString("errorBarType", this.ErrorBarType.ToString());
				writer.WriteElementString("crossBarWidth", CrossBarWidth.ToString());
				writer.WriteElementString("fixedValue", FixedValue.ToString());
				writer.WriteElementString("displayPlusBar", DisplayPlusBar.ToString());
				writer.WriteElementString("displayMinusBar", DisplayMinusBar.ToString());
				writer.WriteElementString("percent", Percent.ToString());
				writer.WriteElementString("numberOfStdDev", NumberOfStdDev.ToString());
				LineProperties.SerializeToTemplate(writer, flags, "lineProperties");
			}
			catch(Exception)
			{
			}
		}

		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				// ReadElementString expects each named element in turn, so reordering these reads
				// or the writes breaks loading. Properties read before an exception keep their new
				// values; the rest stay as they were.
				ErrorBarType = (ErrorBarType) Enum.Parse(typeof(ErrorBarType), reader.ReadElementString("errorBarType"), true);
				CrossBarWidth = Convert.ToInt32(reader.ReadElementString("crossBarWidth"));
				FixedValue = Convert.ToDouble(reader.ReadElementString("fixedValue"));
				DisplayPlusBar = Convert.ToBoolean(reader.ReadElementString("displayPlusBar"));
				DisplayMinusBar = Convert.ToBoolean(reader.ReadElementString("displayMinusBar"));
				Percent = Convert.ToDouble(reader.ReadElementString("percent"));
				NumberOfStdDev = Convert.ToDouble(reader.ReadElementString("numberOfStdDev"));
				LineProperties.SerializeFromTemplate(reader, flags, "lineProperties");
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Each property is written only when XmlHelper.IgnoreDefaultValue returns false for it
		/// under the given flags. The line settings go in a child node, appended only when
		/// WriteProperties returns one.
		/// </summary>
		protected override void WriteToXmlNode(System.Xml.XmlDocument doc, TemplateFlags flags, System.Xml.XmlElement element)
		{
			try
			{
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "ErrorBarType"))
					XmlHelper.WriteElementString(doc, element, "errorBarType", this.ErrorBarType.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "CrossBarWidth"))
					XmlHelper.WriteElementString(doc, element, "crossBarWidth", CrossBarWidth.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "FixedValue"))
					XmlHelper.WriteElementString(doc, element, "fixedValue", FixedValue.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "DisplayPlusBar"))
					XmlHelper.WriteElementString(doc, element, "displayPlusBar", DisplayPlusBar.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "DisplayMinusBar"))
					XmlHelper.WriteElementString(doc, element, "displayMinusBar", DisplayMinusBar.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "Percent"))
					XmlHelper.WriteElementString(doc, element, "percent", Percent.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "NumberOfStdDev"))
					XmlHelper.WriteElementString(doc, element, "numberOfStdDev", NumberOfStdDev.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "NumberOfStdDev"))
					XmlHelper.WriteElementString(doc, element, "numberOfStdDev", NumberOfStdDev.ToString());

				XmlNode propertyNode = LineProperties.WriteProperties(doc, flags, "lineProperties");
				
				if(propertyNode != null)
					element.AppendChild(propertyNode);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Unlike SerializeFromElement, this reads only the elements that are present. Absent ones
		/// leave the current values, and element order does not matter.
		/// </summary>
		protected override void ReadFromXmlNode(System.Xml.XmlNode node, TemplateFlags flags)
		{
			try
			{
				if(XmlHelper.DoesElementExist(node, "errorBarType"))
					ErrorBarType = (ErrorBarType) Enum.Parse(typeof(ErrorBarType), XmlHelper.ReadElementString(node, "errorBarType"), true);

				if(XmlHelper.DoesElementExist(node, "crossBarWidth"))
					CrossBarWidth = XmlHelper.ReadElementInt(node, "crossBarWidth");

				if(XmlHelper.DoesElementExist(node, "fixedValue"))
					FixedValue = XmlHelper.ReadElementDouble(node, "fixedValue");

				if(XmlHelper.DoesElementExist(node, "displayPlusBar"))
					DisplayPlusBar = XmlHelper.ReadElementBoolean(node, "displayPlusBar");

				if(XmlHelper.DoesElementExist(node, "displayMinusBar"))
					DisplayMinusBar = XmlHelper.ReadElementBoolean(node, "displayMinusBar");

				if(XmlHelper.DoesElementExist(node, "percent"))
					Percent = XmlHelper.ReadElementDouble(node, "percent");

				if(XmlHelper.DoesElementExist(node, "numberOfStdDev"))
					NumberOfStdDev = XmlHelper.ReadElementDouble(node, "numberOfStdDev");

				if(XmlHelper.DoesElementExist(node, "lineProperties"))
					LineProperties.ReadProperties(XmlHelper.GetChildNode(node, "lineProperties"), flags);
			}
			catch(Exception)
			{
			}

		}
		#endregion
	}

	/// <summary>
	/// Lets a design-time property grid show ErrorBar as an expandable entry whose sub-properties
	/// can be edited.
	/// </summary>
	public class ErrorBarConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(ErrorBar))
				return true;

			// Refuses InstanceDescriptor, so designer code generation cannot create an ErrorBar
			// through this converter.
			if (destinationType == typeof(InstanceDescriptor))
				return false;

			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// The collapsed entry shows empty text next to the expand button, instead of the text
			// the base converter would produce.
			if (destinationType == typeof(string) && value is ErrorBar)
				return "";

			return base.ConvertTo(context, culture, value, destinationType);
		}
		
		/// <summary>
		/// Only passes the call to the base converter, even though CanConvertFrom accepts strings.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return base.ConvertFrom(context, culture, value);
		}
	}

}

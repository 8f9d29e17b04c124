using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Web.UI;

using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>
	/// Represents a zone in a Meter, it has beginning and ending values
	/// that define a range of values.  It also has a fill and outline
	/// </summary>
	[CLSCompliant(true)]
	[Browsable(true), TypeConverterAttribute(typeof(MeterZoneConverter)), DescriptionAttribute("Expand to see the MeterZone Options")]
	public class MeterZone : PropertyObject
	{
		/// <summary>
		/// Zones load with an empty URL, which matches the DefaultValue so template writing can
		/// leave it out.
		/// </summary>
		private string propImageMapUrl = "";
		/// <summary>
		/// Indicates the URL to load when this object is clicked on.
		/// </summary>
		[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true), Category("Data"),
		Browsable(true), Description("Indicates the URL to load when this object is clicked on.")]
		public string ImageMapUrl 
		{
			get
			{
				return propImageMapUrl;
			}
			set
			{
				propImageMapUrl = value;
			}
		}

		private string propImageMapExtraString = "";
		/// <summary>
		/// Specifies an extra string to embed in the visual object's image map entry.
		/// </summary>
		[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Data"), Browsable(true), NotifyParentProperty(true),
		Description("Specifies an extra string to embed in the visual object's image map entry.")]
		public string ImageMapExtraString
		{
			get
			{
				return propImageMapExtraString;
			}
			set
			{
				propImageMapExtraString = value;
			}
		}
		/// <summary>
		/// The field starts empty but DefaultValue says "Zone", so a fresh zone never equals its
		/// declared default and its tooltip text is always written to templates.
		/// </summary>
		internal string propTooltipText = "";
		/// <summary>
		/// Indicates the text to display in the popup tooltip.
		/// </summary>
		[DefaultValue("Zone"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true), Category("Data"), Browsable(true), 
		Description("Indicates the text to display in the popup tooltip.")]
		public string TooltipText
		{
			get 
			{
				return propTooltipText;
			}
			set 
			{
				propTooltipText = value;
			}
		}

		internal string propName = "";
		/// <summary>
		/// Sets and gets the name of the MeterZone.
		/// </summary>
		[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true), Category("Data"),
		Browsable(true), Description("Sets and gets the name of the MeterZone.")]
		public string Name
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

		private bool propIsVisible = true;
		/// <summary>
		/// Specifies whether the MeterZone is visible or not.
		/// </summary>
		[DefaultValue(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Appearance"), Browsable(true), Description("Specifies whether the MeterZone is visible or not."),
		NotifyParentProperty(true)]
		public bool IsVisible
		{
			get 
			{
				return propIsVisible;
			}
			set 
			{
				propIsVisible = value;
				// Visibility, outline, values and thickness raise a change event so the owning
				// meter repaints; the text properties above raise none.
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Outline and Background are created once and have no setter, so the handlers hooked up in
		/// the constructor stay attached for the zone's lifetime.
		/// </summary>
		private Line propOutline = new Line();
		/// <summary>
		/// Specifies the outline of the zone.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), 
		PersistenceMode(PersistenceMode.InnerProperty), Description("Expand to see outline properties."),
		Category("Appearance"), ReadOnly(true), NotifyParentProperty(true)]
		public virtual Line Outline 
		{
			get 
			{
				return propOutline;
			}
		}

		private bool propOutlineEnabled = true;
		/// <summary>
		/// Indicates whether to draw an outline around the zone.
		/// </summary>
		[DefaultValue(true), Browsable(true), Description("Set to true to enable outlines to draw around needle."),
		Category("Appearance"), NotifyParentProperty(true)]
		public bool OutlineEnabled	
		{
			get 
			{
				return propOutlineEnabled;
			}
			set 
			{
				propOutlineEnabled = value;
				FireChangedEvent();
			}
		}

		private Background propBackground = new Background();
		/// <summary>
		/// Specifies the background of the zone.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true),
		PersistenceMode(PersistenceMode.InnerProperty), Description("Expand to see background properties."),
		Category("Appearance"), MergableProperty(false), ReadOnly(true), NotifyParentProperty(true)]
		public virtual Background Background
		{
			get 
			{
				return propBackground;
			}
		}

		private double propValueStart = 0;
		/// <summary>
		/// Gets and sets the start value of the zone.
		/// </summary>
		[DefaultValue(0d), Browsable(true), Description("Gets and sets the start value of the zone."),
		Category("Data"), NotifyParentProperty(true)]
		public double ValueStart	
		{
			get 
			{
				return propValueStart;
			}
			set 
			{
				propValueStart = value;
				FireChangedEvent();
			}
		}

		private double propValueEnd = 0;
		/// <summary>
		/// Gets and sets the end value of the zone.
		/// </summary>
		[DefaultValue(0d), Browsable(true), Description("Gets and sets the end value of the zone."),
		Category("Data"), NotifyParentProperty(true)]
		public double ValueEnd	
		{
			get 
			{
				return propValueEnd;
			}
			set 
			{
				propValueEnd = value;
				FireChangedEvent();
			}
		}

		private int propThicknessPercent = 100;
		/// <summary>
		/// Gets and sets the thickness of the zone.
		/// </summary>
		[DefaultValue(100), Browsable(true), Description("Gets and sets the thickness of the zone."),
		Category("Appearance"), NotifyParentProperty(true)] 
		public int ThicknessPercent
		{
			get 
			{
				return propThicknessPercent;
			}
			set 
			{
				// The value is clamped to 0 through 100, so a template or designer entry of 150 is
				// stored as 100 and one of -5 as 0.
				propThicknessPercent = value;
				if (propThicknessPercent < 0) 
				{
					propThicknessPercent = 0;
				}
				else if (propThicknessPercent > 100) 
				{
					propThicknessPercent = 100;
				}
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Set only by Paint, so hit testing finds nothing until the zone has been painted at least
		/// once against a device.
		/// </summary>
		private AngularScaleDevice currentDevice = null;

		/// <summary>
		/// Constructs a new <code>MeterZone</code> by initializing the
		/// default properties for the <code>MeterZone</code> and hooking up
		/// the property changed event handlers for all child properties.
		/// </summary>
		public MeterZone()
		{
			propBackground.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChangedHandler);
			propOutline.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChangedHandler);
		}

		/// <summary>
		/// Determines whether a point is inside of this <code>MeterZone</code>.
		/// </summary>
		/// <remarks>
		/// If this point is inside of this <code>MeterZone</code> then the zone and its
		/// tooltip text are stored in the given event arguments.
		/// </remarks>
		/// <param name="p">the point to test</param>
		/// <param name="widgetArgs">the event arguments to fill in if this point is inside</param>
		/// <summary>The zone's image-map area along its outline.</summary>
		public void WriteImageMapInfo(System.Web.UI.HtmlTextWriter output, Point deviceOffset)
		{
			using (GraphicsPath zonePath = new GraphicsPath())
			{
				GenerateZonePath(zonePath);
				ImageMapArea.WritePoly(output, deviceOffset, zonePath, propImageMapUrl, propTooltipText, propImageMapExtraString);
			}
		}

		public bool IsPointInZone(Point p, WidgetMouseEventArgs widgetArgs) 
		{
			// When no device has been seen yet the path stays empty and the point is reported as
			// outside.
			bool found = false;
			using (GraphicsPath zonePath = new GraphicsPath()) 
			{
				GenerateZonePath(zonePath);
				if (zonePath != null && zonePath.IsVisible(p)) 
				{
					found = true;
					widgetArgs.MeterZone = this;
					// An empty tooltip leaves any text already in the event arguments as it was.
					if (TooltipText != String.Empty) 
					{
						widgetArgs.ToolTipText = TooltipText;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Paints this <code>MeterZone</code> to the specified <see cref="Graphics"/> object.
		/// </summary>
		/// <param name="e">the <code>PaintEventArgs</code> instance that contains the graphics object to paint to</param>
		/// <param name="device">the given <code>AngularScaleDevice</code> for which to paint the zone</param>
		public void Paint(PaintEventArgs e, AngularScaleDevice device) 
		{

			// Hidden zones return before the device is stored, so a hidden zone keeps hit testing
			// against the device from its last visible paint.
			if (!IsVisible)
			{
				return;
			}

			// Any failure while painting is swallowed so that one bad zone does not stop the rest
			// of the gauge from drawing.
			try 
			{

				currentDevice = device;

				using (GraphicsPath zonePath = new GraphicsPath()) 
				{

					// The fill runs before the outline, so the outline draws on top of the filled
					// band.
					GenerateZonePath(zonePath);
					Background.FillPath(e, zonePath);

					if (OutlineEnabled) 
					{
						Outline.PaintPath(e, zonePath);
					}

				}
			} 
			catch 
			{
			}

		}

		/// <summary>
		/// Builds a closed band from the outer arc, in to the inner arc and back out; when no
		/// device is stored the path is left empty.
		/// </summary>
		private void GenerateZonePath(GraphicsPath zonePath) 
		{
			try 
			{
				if (zonePath != null) 
				{
					zonePath.Reset();

					if (currentDevice != null) 
					{
						// Get zone start and end regions (angles)
						float zoneStart = currentDevice.TransformValueToAngle(ValueStart);
						float zoneEnd = currentDevice.TransformValueToAngle(ValueEnd);

						// The sweep is end angle minus start angle, so an end value below the
						// start value sweeps the arc the other way.
						zonePath.AddArc(currentDevice.ScaleRectangle, zoneStart, zoneEnd - zoneStart);

						PointF zoneStartPoint = currentDevice.TransformAngleToPoint(zoneStart);
						PointF zoneEndPoint = currentDevice.TransformAngleToPoint(zoneEnd);

						if (propThicknessPercent < 100) 
						{
							// The inner radius shrinks as thickness grows: with a radius of 100
							// and 30 percent thickness the inner arc has a radius of 70.
							float newZoneRadius = currentDevice.Radius - currentDevice.Radius * ((float)propThicknessPercent / (float)100.0);
							PointF newZoneStartPoint = currentDevice.TransformRadialPointForAngle(zoneStart, newZoneRadius);
							PointF newZoneEndPoint = currentDevice.TransformRadialPointForAngle(zoneEnd, newZoneRadius);

							RectangleF newRect = new RectangleF(currentDevice.Origin.X - newZoneRadius, currentDevice.Origin.Y - newZoneRadius, newZoneRadius * 2, newZoneRadius * 2);
						
							zonePath.AddLine(zoneEndPoint, newZoneEndPoint);
							// The inner arc runs from end to start so the outline goes around the
							// band in one unbroken loop.
							zonePath.AddArc(newRect, zoneEnd, -1 * (zoneEnd - zoneStart));
							zonePath.AddLine(newZoneStartPoint, zoneStartPoint);

						} 
						else 
						{
							// At full thickness the band closes through the origin and becomes a
							// pie slice.
							zonePath.AddLine(zoneEndPoint, currentDevice.Origin);
							zonePath.AddLine(currentDevice.Origin, zoneStartPoint);
						}
					}
				}
			} 
			catch (Exception) 
			{
			}

		}
		/// <summary>
		/// The <code>ToString</code> method is overridden to provide the name of the zone
		/// when this object is selected.
		/// </summary>
		/// <returns>name string</returns>
		public override string ToString()
		{
			// Returns the zone's Name property, which the designer shows when the zone is
			// selected.
			return Name;
		}
		/// <summary>
		/// Redirects events fired on contained child objects to triggering object.
		/// </summary>
		internal void PropertyChangedHandler(object sender, PropertyEventArgs e) 
		{
			FirePropertyChangedEvent(e);
		}

		/// <summary>
		/// Implements the method to read whatever properties we want to specify in an xml node.
		/// </summary>
		/// <param name="node">the xml node to parse</param>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags) 
		{
			// Each element is applied only when present, so missing ones keep their current
			// values; the first failing read skips every later element.
			try 
			{

				// Values are read under the invariant culture, as written; a template written under
				// the current culture before that falls back to it.
				double v;
				// Read in value start
				if (XmlHelper.DoesElementExist(node, "valueStart")) 
				{
					ValueStart = double.TryParse(XmlHelper.ReadElementString(node, "valueStart"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : XmlHelper.ReadElementDouble(node, "valueStart");
				}

				// Read in value end
				if (XmlHelper.DoesElementExist(node, "valueEnd")) 
				{
					ValueEnd = double.TryParse(XmlHelper.ReadElementString(node, "valueEnd"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : XmlHelper.ReadElementDouble(node, "valueEnd");
				}

				// Read in thickness percent
				if (XmlHelper.DoesElementExist(node, "thicknessPercent")) 
				{
					// Goes through the property, so a value read from the template is clamped to 0
					// through 100.
					ThicknessPercent = XmlHelper.ReadElementInt(node, "thicknessPercent");
				}

				// Read chart tooltip text
				if (XmlHelper.DoesElementExist(node, "tooltipText")) 
				{
					TooltipText = XmlHelper.ReadElementString(node, "tooltipText");
				}

				// Read chart image map extra string
				if (XmlHelper.DoesElementExist(node, "imageMapExtraString")) 
				{
					ImageMapExtraString = XmlHelper.ReadElementString(node, "imageMapExtraString");
				}

				// Read chart url
				if (XmlHelper.DoesElementExist(node, "imageMapUrl")) 
				{
					ImageMapUrl = XmlHelper.ReadElementString(node, "imageMapUrl");
				}

				// Read in the name of the meter zone
				if (XmlHelper.DoesElementExist(node, "name")) 
				{
					Name = XmlHelper.ReadElementString(node, "name");
				}

				// Read in bool
				if (XmlHelper.DoesElementExist(node, "isVisible")) 
				{
					IsVisible = XmlHelper.ReadElementBoolean(node, "isVisible");
				}

				// Read in outline enabled bool
				if (XmlHelper.DoesElementExist(node, "outlineEnabled")) 
				{
					OutlineEnabled = XmlHelper.ReadElementBoolean(node, "outlineEnabled");
				}

				// Read chart background properties
				if (XmlHelper.DoesElementExist(node, "background")) 
				{
					Background.ReadProperties(XmlHelper.GetChildNode(node, "background"), flags);
				}

				// Read outline properties
				if (XmlHelper.DoesElementExist(node, "outline")) 
				{
					Outline.ReadProperties(XmlHelper.GetChildNode(node, "outline"), flags);
				}

			} 
			catch (Exception) 
			{
			}
		}

		/// <summary>
		/// Implements the method to write out whatever properties we want in an xml node.
		/// </summary>
		/// <param name="doc">the xml document to use</param>
		/// <param name="element">the xml element to write into</param>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element) 
		{
			try 
			{
				// Write out value start
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ValueStart")) 
				{
					// Numbers are written with ToString under the invariant culture.
					XmlHelper.WriteElementString(doc, element, "valueStart", ValueStart.ToString(CultureInfo.InvariantCulture));
				}

				// Write out value end
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ValueEnd")) 
				{
					XmlHelper.WriteElementString(doc, element, "valueEnd", ValueEnd.ToString(CultureInfo.InvariantCulture));
				}

				// Write out thickness percent
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ThicknessPercent")) 
				{
					XmlHelper.WriteElementString(doc, element, "thicknessPercent", ThicknessPercent.ToString());
				}

				// Write out chart tooltip text
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText")) 
				{
					XmlHelper.WriteElementString(doc, element, "tooltipText", TooltipText);
				}

				// Write out chart image map extra string
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapExtraString")) 
				{
					XmlHelper.WriteElementString(doc, element, "imageMapExtraString", ImageMapExtraString);
				}

				// Write out chart url
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapUrl")) 
				{
					XmlHelper.WriteElementString(doc, element, "imageMapUrl", ImageMapUrl);
				}

				// Write out the name of the meter zone
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Name")) 
				{
					XmlHelper.WriteElementString(doc, element, "name", Name);
				}

				// Write out bool
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "IsVisible")) 
				{
					XmlHelper.WriteElementString(doc, element, "isVisible", IsVisible.ToString());
				}

				// Write out outline enabled
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "OutlineEnabled")) 
				{
					XmlHelper.WriteElementString(doc, element, "outlineEnabled", OutlineEnabled.ToString());
				}

				// Write out chart background properties
				XmlElement childElement = Background.WriteProperties(doc, flags, "background");
				if(childElement != null)
					element.AppendChild(childElement);

				// Write out outline properties
				childElement = Outline.WriteProperties(doc, flags, "outline");
				if(childElement != null)
					element.AppendChild(childElement);

			} 
			catch (Exception) 
			{
			}
		}

	}

	/// <summary>
	/// Type converter that lets a <code>MeterZone</code> be expanded and persisted in the designer.
	/// </summary>
	public class MeterZoneConverter : ExpandableObjectConverter
	{

		/// <summary>
		/// Determines if this converter can convert to the given type.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof(MeterZone)) 
			{
				return true;
			}

			if (destinationType == typeof(InstanceDescriptor)) 
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Determines if this converter can convert from the given type.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Converts from this object to the given type.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// Shows the zone's name as its collapsed text in the property grid.
			if ((destinationType == typeof(string)) && (value is MeterZone)) 
			{
				MeterZone meterZone = (MeterZone)value;
				return meterZone.Name;
			}
			if ((destinationType == typeof(InstanceDescriptor)) && (value is MeterZone)) 
			{
				// Code serialization rebuilds a zone through its parameterless constructor, with
				// its properties set afterwards.
				ConstructorInfo constructor = null;
				constructor = typeof(MeterZone).GetConstructor(Type.EmptyTypes);
				return new InstanceDescriptor(constructor, new object[ 0 ], false);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Converts to this object from the given object.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			return base.ConvertFrom(context, culture, value);              
		}
	}

	/// <summary>
	/// A list of <code>MeterZone</code> objects belonging to a meter.
	/// </summary>
	[CLSCompliant(true)]
	public class MeterZoneList :  ArrayList 
	{
		/// <summary>
		/// Constructs a new <code>MeterZoneList</code>.
		/// </summary>
		public MeterZoneList() 
		{
		}

		/// <summary>
		/// Constructs a new <code>MeterZoneList</code>, and adds all of the elements
		/// from the given collection to it.
		/// </summary>
		/// <param name="c">the collection of elements to add</param>
		public MeterZoneList(ICollection c):base(c) 
		{
		}

		/// <summary>
		/// Stays null until SetMeterZoneListConsumer is called; Add and Remove check for null, but
		/// the replace, remove-by-index and image map paths use it directly.
		/// </summary>
		internal Meter meter = null;

		internal void SetMeterZoneListConsumer(Meter m) 
		{
			meter = m;
		}

		/// <summary>
		/// Adds the given <code>MeterZone</code> to the end of this list.
		/// </summary>
		/// <param name="value">the zone to add</param>
		/// <returns>the index where the zone was added</returns>
		public override int Add(object value) 
		{
			// Hook up changed event for consumer, which is the meter.
			if (meter != null) 
			{
				((MeterZone)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(meter.PropertyChangedHandlerProxy);
			}
			// Zones added before a meter is set are never hooked to it, even after one is set
			// later.
			return base.Add(value);
		}

		/// <summary>
		/// Overridden to support callbacks from firing from MeterZone item.
		/// </summary>
		public override void Remove(object value) 
		{
			if (value == null) 
			{
				return;
			}

			// Unhook changed event from consumer.
			if (meter != null) 
			{
				((MeterZone)value).PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(meter.PropertyChangedHandlerProxy);
			}

			base.Remove(value);
		}

		/// <summary>
		/// Sets the <code>MeterZone</code> at the given index in this list.
		/// </summary>
		/// <param name="index">the index to set the meterZone at</param>
		/// <param name="meterZone">the <code>MeterZone</code> to add to the list</param>
		/// <returns>the index of the set or added zone</returns>
		public int SetMeterZoneAt(int index, MeterZone meterZone)
		{

			int retAddedZoneIndex = index;

			// See if no existing zone then add it, else replace it
			MeterZone replaceAt = GetMeterZone(index);
			if (replaceAt != null) 
			{
				// Unhock event handlers
				replaceAt.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(meter.PropertyChangedHandlerProxy);

				// Replace
				base[index] = meterZone;

				// Hook up event handlers
				meterZone.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(meter.PropertyChangedHandlerProxy);

			} 
			else 
			{
				// Add
				retAddedZoneIndex = Add(meterZone);
			}

			return retAddedZoneIndex;

		}

		/// <summary>
		/// Gets the <code>MeterZone</code> at the given index.
		/// </summary>
		/// <param name="index">the index to get the meterZone from, the absolute index
		/// for this zone</param>
		/// <returns>the <code>MeterZone</code></returns>
		public MeterZone GetMeterZone(int index) 
		{
			if (index >= 0 && index < Count) 
			{
				return (MeterZone)base[index];
			}
			return null;
		}

		/// <summary>
		/// Gets the <code>MeterZone</code> with the given name, searching in this
		/// list for the specified name.
		/// </summary>
		/// <param name="name">the name of the MeterZone to get</param>
		/// <returns>the <code>MeterZone</code></returns>
		public MeterZone GetMeterZone(string name) 
		{
			MeterZone match = null;

			foreach (MeterZone zone in this) 
			{
				// Returns the first zone whose name matches; names are not kept unique.
				if (zone.Name == name) 
				{
					match = zone;
					break;
				}
			}

			return match;
		}

		/// <summary>
		/// Removes the <code>MeterZone</code> at the given index.
		/// </summary>
		/// <param name="index">the index to remove the meterZone at</param>
		public void RemoveMeterZone(int index) 
		{

			MeterZone removing = GetMeterZone(index);
			if (removing != null) 
			{
				// First remove property changed event handler
				removing.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(meter.PropertyChangedHandlerProxy);

				// Now remove meter zone from list
				RemoveAt(index);

			}
		}

		/// <summary>
		/// Implements the method to write out whatever properties we want in an xml node.
		/// </summary>
		/// <param name="doc">the xml document to use</param>
		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName) 
		{
			XmlElement meterZoneListElement = doc.CreateElement(nodeName);

			try 
			{
				foreach (MeterZone zone in this) 
				{
					XmlNode node = zone.WriteProperties(doc, flags, "meterZone");
					if (node != null) 
					{
						meterZoneListElement.AppendChild(node);
					}
				}
			} 
			catch (System.Exception) 
			{
			}

			// An empty list writes no element at all, so templates have no node for a meter
			// without zones.
			if(!meterZoneListElement.HasChildNodes)
			{
				meterZoneListElement = null;
			}
			return meterZoneListElement;
		}

		/// <summary>
		/// Implements the method to read whatever properties we want to specify in an xml node.
		/// </summary>
		/// <param name="node">the xml node to parse</param>
		public void ReadProperties(XmlNode node, TemplateFlags flags) 
		{
			try 
			{
				XmlNodeList meterZoneNodes = node.SelectNodes("meterZone");
				// Read zones are appended to what the list already holds, without clearing it.
				if (meterZoneNodes.Count == 0) 
				{
					return;
				}

				for (int curZone = 0; curZone < meterZoneNodes.Count; curZone++) 
				{
					MeterZone zone = new MeterZone();
					zone.ReadProperties(meterZoneNodes[curZone], flags);
					Add(zone);
				}

			} 
			catch (Exception) 
			{
			}
		}

		/// <summary>
		/// Used internally to write any image map info for the visible zones.
		/// </summary>
		/// <param name="output">the HtmlTextWriter to use</param>
		public void WriteImageMapInfo(HtmlTextWriter output) 
		{
			try 
			{
				foreach (MeterZone zone in this) 
				{
					if (zone.IsVisible) 
					{
						// Every visible zone writes its image map info using the meter's location.
						zone.WriteImageMapInfo(output, meter.Location);
					}
				}
			} 
			catch (Exception) 
			{
			}
		}

	}
}

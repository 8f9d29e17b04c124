/*
 * Base for devices that draw a scale: it holds the value range, tick counts and sizes, the tick
 * line and the label settings, and every plain setter raises the device's change event.
 * PaintDevice always runs the subclass's CalculateLayout before its PaintScaleDevice, so a
 * subclass paints with a layout worked out for the current size. Template writing and reading
 * chain to DeviceBase first and then add the scale's scalar settings; the Line and TextPainter
 * objects are not written here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>
	/// A device with a scale: the value range, the major and minor ticks and the scale labels that
	/// the linear and angular scale devices draw. A device is laid out (CalculateLayout) before
	/// each paint of its scale. Written from its subclasses and their callers.
	/// </summary>
	public abstract class ScaleDeviceBase : DeviceBase
	{
		/// <summary>
		/// The defaults give a scale from 0 to 100. The setters store any value, including a
		/// minimum above the maximum.
		/// </summary>
		internal double propScaleValueMin = 0;
		internal double propScaleValueMax = 100;
		/// <summary>
		/// Eleven major ticks with both ends included give 10 intervals, so the default range 0 to
		/// 100 gets a major tick every 10.
		/// </summary>
		internal int propMajorTicks = 11;
		/// <summary>
		/// One minor tick goes into each interval between two major ticks, so the defaults give 10
		/// minor ticks.
		/// </summary>
		internal int propMinorTicks = 1;
		internal int propTickSize = 10;
		internal TickDrawStyle propTickDrawStyle = TickDrawStyle.ThroughAxis;
		/// <summary>
		/// The tick line and the label painter are owned objects with get-only properties. Changes
		/// made to them do not pass through a setter here, so they raise no change event from this
		/// class.
		/// </summary>
		internal Line propTickLineProperties = new Line();
		internal bool propTickScaleLineOn = true;
		internal bool propScaleLabelsOn = true;
		internal int propScaleLabelOffset = 5;
		internal TextPainter propScaleLabelProperties = new TextPainter();

		/// <summary>
		/// The device name is passed straight to DeviceBase; this class adds no setup of its own.
		/// </summary>
		protected ScaleDeviceBase(string deviceName) : base(deviceName)
		{
		}

		/// <summary>
		/// DefaultValue(0d) is typed double on purpose. An int 0 would not equal the double 0.0
		/// when the designer compares values, so the property would always look changed.
		/// </summary>
		[DefaultValue(0d), Category("Scale"), NotifyParentProperty(true), Description("The value at the start of the scale.")]
		public double ScaleValueMin
		{
			get { return propScaleValueMin; }
			// The change event fires on every set, even when the value is unchanged.
			set { propScaleValueMin = value; FireChangedEvent(); }
		}

		[DefaultValue(100d), Category("Scale"), NotifyParentProperty(true), Description("The value at the end of the scale.")]
		public double ScaleValueMax
		{
			get { return propScaleValueMax; }
			set { propScaleValueMax = value; FireChangedEvent(); }
		}

		[DefaultValue(11), Category("Scale"), NotifyParentProperty(true), Description("The number of major ticks, ends included.")]
		public int MajorTicks
		{
			get { return propMajorTicks; }
			set { propMajorTicks = value; FireChangedEvent(); }
		}

		[DefaultValue(1), Category("Scale"), NotifyParentProperty(true), Description("The number of minor ticks between two major ticks.")]
		public int MinorTicks
		{
			get { return propMinorTicks; }
			set { propMinorTicks = value; FireChangedEvent(); }
		}

		[DefaultValue(10), Category("Scale"), NotifyParentProperty(true), Description("The length of a major tick.")]
		public int TickSize
		{
			get { return propTickSize; }
			set { propTickSize = value; FireChangedEvent(); }
		}

		[DefaultValue(TickDrawStyle.ThroughAxis), Category("Scale"), NotifyParentProperty(true), Description("Where the ticks are drawn relative to the scale line.")]
		public TickDrawStyle TickDrawStyle
		{
			get { return propTickDrawStyle; }
			set { propTickDrawStyle = value; FireChangedEvent(); }
		}

		[Category("Scale"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The line of the ticks and the scale.")]
		public Line TickLineProperties
		{
			// With no setter and Content serialization, the designer writes the Line's own
			// properties instead of replacing the object.
			get { return propTickLineProperties; }
		}

		[DefaultValue(true), Category("Scale"), NotifyParentProperty(true), Description("Draws the scale line when true.")]
		public bool TickScaleLineOn
		{
			get { return propTickScaleLineOn; }
			set { propTickScaleLineOn = value; FireChangedEvent(); }
		}

		[DefaultValue(true), Category("Scale"), NotifyParentProperty(true), Description("Draws the scale labels when true.")]
		public bool ScaleLabelsOn
		{
			get { return propScaleLabelsOn; }
			set { propScaleLabelsOn = value; FireChangedEvent(); }
		}

		[DefaultValue(5), Category("Scale"), NotifyParentProperty(true), Description("The distance of the labels from the scale.")]
		public int ScaleLabelOffset
		{
			get { return propScaleLabelOffset; }
			set { propScaleLabelOffset = value; FireChangedEvent(); }
		}

		[Category("Scale"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The text of the scale labels.")]
		public TextPainter ScaleLabelProperties
		{
			get { return propScaleLabelProperties; }
		}

		/// <summary>Works out the size-dependent values of the scale.</summary>
		protected abstract void CalculateLayout();

		/// <summary>
		/// Called only after CalculateLayout in PaintDevice, so an implementation can rely on the
		/// layout values being current.
		/// </summary>
		protected abstract void PaintScaleDevice(PaintEventArgs e);

		/// <summary>
		/// The order matters: painting before CalculateLayout would use the layout from the
		/// previous size.
		/// </summary>
		protected override void PaintDevice(PaintEventArgs e)
		{
			CalculateLayout();
			PaintScaleDevice(e);
		}

		/// <summary>The text of a scale label.</summary>
		public virtual string GetScaleLabel(double value)
		{
			// Uses the current culture's default double format, so 2.5 may appear as "2,5".
			// Subclasses override this method for other formatting.
			return value.ToString();
		}

		/// <summary>
		/// The flags only go on to the base; none of the scale elements here depend on them.
		/// </summary>
		protected override void WriteDeviceToXmlNode(XmlDocument doc, TemplateWidgetFlags flags, XmlElement element)
		{
			base.WriteDeviceToXmlNode(doc, flags, element);
			// The numbers are written with the current culture's format, so reading them back
			// through ReadElementDouble and ReadElementInt needs a matching form.
			XmlHelper.WriteElementString(doc, element, "scaleValueMin", ScaleValueMin.ToString());
			XmlHelper.WriteElementString(doc, element, "scaleValueMax", ScaleValueMax.ToString());
			XmlHelper.WriteElementString(doc, element, "majorTicks", MajorTicks.ToString());
			XmlHelper.WriteElementString(doc, element, "minorTicks", MinorTicks.ToString());
			XmlHelper.WriteElementString(doc, element, "tickSize", TickSize.ToString());
			XmlHelper.WriteElementString(doc, element, "tickDrawStyle", TickDrawStyle.ToString());
			XmlHelper.WriteElementString(doc, element, "tickScaleLineOn", TickScaleLineOn.ToString());
			XmlHelper.WriteElementString(doc, element, "scaleLabelsOn", ScaleLabelsOn.ToString());
			XmlHelper.WriteElementString(doc, element, "scaleLabelOffset", ScaleLabelOffset.ToString());
		}

		/// <summary>
		/// Each element is optional, and a missing one keeps the current value. Every value that is
		/// read goes through its setter, so each one fires a change event.
		/// </summary>
		protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
		{
			base.ReadDeviceFromXmlNode(node, flags);
			if (XmlHelper.DoesElementExist(node, "scaleValueMin")) ScaleValueMin = XmlHelper.ReadElementDouble(node, "scaleValueMin");
			if (XmlHelper.DoesElementExist(node, "scaleValueMax")) ScaleValueMax = XmlHelper.ReadElementDouble(node, "scaleValueMax");
			if (XmlHelper.DoesElementExist(node, "majorTicks")) MajorTicks = XmlHelper.ReadElementInt(node, "majorTicks");
			if (XmlHelper.DoesElementExist(node, "minorTicks")) MinorTicks = XmlHelper.ReadElementInt(node, "minorTicks");
			if (XmlHelper.DoesElementExist(node, "tickSize")) TickSize = XmlHelper.ReadElementInt(node, "tickSize");
			// Enum.Parse ignores case here, so "throughaxis" also reads; a name that matches no
			// member makes Enum.Parse throw ArgumentException.
			if (XmlHelper.DoesElementExist(node, "tickDrawStyle")) TickDrawStyle = (TickDrawStyle)Enum.Parse(typeof(TickDrawStyle), XmlHelper.ReadElementString(node, "tickDrawStyle"), true);
			if (XmlHelper.DoesElementExist(node, "tickScaleLineOn")) TickScaleLineOn = XmlHelper.ReadElementBoolean(node, "tickScaleLineOn");
			if (XmlHelper.DoesElementExist(node, "scaleLabelsOn")) ScaleLabelsOn = XmlHelper.ReadElementBoolean(node, "scaleLabelsOn");
			if (XmlHelper.DoesElementExist(node, "scaleLabelOffset")) ScaleLabelOffset = XmlHelper.ReadElementInt(node, "scaleLabelOffset");
		}
	}
}

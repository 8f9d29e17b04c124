/*
 * Draws a thermometer gauge beside a linear scale: a background tube, a fill rectangle and a
 * sunken 3D border, then copies the current Value into a named border label. Each property setter
 * fires the change event. CalculateLayout runs the base layout and then one of two resize paths
 * chosen by AutoSize, and painting draws the tube rectangles. Settings round-trip through XML,
 * with the two Background objects writing and reading their own child elements, and
 * ThermometerConverter lets designers show the device as an expandable node named by its
 * DeviceName.
 */
using SolvoTro.IxsaVex.Charting;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;
using System.Web.UI;
using System.Reflection;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Widgets
{
	[Browsable(true),
	TypeConverterAttribute(typeof(ThermometerConverter)),
	Description("Expand to see the Thermometer Options"),
   	CLSCompliant(true)]
	public partial class Thermometer:LinearScaleDevice
	{
		#region Private Members
		/// <summary>
		/// Read-only from outside; changes made inside it reach this device through
		/// PropertyChangedHandler, which CommonConstructor subscribes.
		/// </summary>
		private Background			propThermometerBackground;
		private	Background			propThermometerFill;
		private double				propValue;
		private int					propThermometerWidth;
		private int					propThermometerOffset;
		private string				propBorderLabelName;
		/// <summary>
		/// Internal rather than private, so other code in the assembly can read the mask without
		/// going through the setter and its change event.
		/// </summary>
		internal string				propLabelFormatMask;

		/// <summary>
		/// Tube outline used when painting, held relative to the device, since the 3D border adds
		/// Location to it.
		/// </summary>
		private Rectangle			thermometerRect;
		/// <summary>
		/// Part of the tube that gets the fill colour and the fill conditions.
		/// </summary>
		private Rectangle			thermometerFillRect;
		private SliderNeedle		needle;

		#endregion // Private Members

		#region Public Picture Properties

		[Category("Thermometer"),
		Description("Expand to see background properties."),
		ReadOnly(true),
		NotifyParentProperty(true),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual Background ThermometerBackground
		{
			get { return propThermometerBackground;}
		}

		[Category("Thermometer"),
		Description("Expand to see Thermometer fill properties."),
		ReadOnly(true),
		NotifyParentProperty(true),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual Background ThermometerFill
		{
			get { return propThermometerFill;}
		}

		#endregion // Public Picture Properties

		#region Public Other Properties

		[
		Category("Data"),
		DefaultValue(0d),
		NotifyParentProperty(true),
		Browsable(true),
		Description("Gets and sets the value of the thermometer.")
		]
		public double Value
		{
			get {return this.propValue;}
			set
			{
				// No equality check, so assigning the same value still fires the change event.
				this.propValue = value;
				FireChangedEvent();
			}
		}

		[
		Category("Thermometer"),
		DefaultValue(10),
		NotifyParentProperty(true),
		Browsable(true),
		Description("Gets and sets Thermometer width.")
		]
		public int ThermometerWidth
		{
			get {return this.propThermometerWidth;}
			set
			{
				this.propThermometerWidth = value;
				FireChangedEvent();
			}
		}

		[
		Category("Thermometer"),
		DefaultValue(10),
		NotifyParentProperty(true),
		Browsable(true),
		Description("Gets and sets the offset of the Thermometer from the scale.")
		]
		public int ThermometerOffset
		{
			get {return this.propThermometerOffset;}
			set
			{
				this.propThermometerOffset = value;
				FireChangedEvent();
			}
		}

		[
		Category("Label"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Browsable(true),
		Description("The name of the BorderLabel in the device's BorderLabelList that will display the value of this device."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public string BorderLabelName
		{
			get {return this.propBorderLabelName;}
			set
			{
				this.propBorderLabelName = value;
				FireChangedEvent();
			}
		}

		[
		Category("Label"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Defines the mask for formatting the value label.")
		]
		public virtual string LabelFormatMask
		{
			get {return this.propLabelFormatMask;}
			set
			{
				this.propLabelFormatMask = value;
				FireChangedEvent();
			}
		}


		#endregion // Public Other Properties

		#region Constructors

		public Thermometer() : base("Thermometer")
		{
			// The parameterless form uses "Thermometer" as the device name.
			CommonConstructor();
		}

		public Thermometer(string deviceName) : base(deviceName)
		{
			CommonConstructor();
		}

		private void CommonConstructor()
		{
			// Both Background objects are created and subscribed here, so their getters never
			// return null once a constructor has run.
			propThermometerBackground = new Background();
			propThermometerBackground.PropertyChangedEvent+=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);

			propThermometerFill = new Background();
			propThermometerFill.PropertyChangedEvent+=new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);

			needle.LinearScaleDevice = this;
		}
		#endregion // Constructors
		
		private void SetBorderLabelValue()
		{
			// A null or empty name leaves every label untouched, as does a name that
			// BorderLabelList cannot find.
			if (propBorderLabelName!=null && propBorderLabelName.Length>0)
			{
				Charting.BorderLabel borderLabel = BorderLabelList.GetBorderLabel(this.propBorderLabelName);
				if (borderLabel!=null)
				{
					// With a mask, the text comes from standard numeric formatting, so a Value of
					// 37.456 with mask "0.0" shows "37.5"; without one, the scale's own label text
					// for Value is used.
					if (LabelFormatMask!=null && LabelFormatMask.Length>0)
						borderLabel.Text = Value.ToString(LabelFormatMask);
					else
						borderLabel.Text = GetScaleLabel(Value);
				}
			}
		}

		public override DeviceType GetDeviceType()
		{
			return DeviceType.Thermometer;
               }

		protected override void CalculateLayout()
		{
			try
			{
				// The base layout runs first, and its results are in place before either resize
				// path starts.
				base.CalculateLayout();

				// AutoSize picks the resize path; an exception in either one is caught and
				// discarded, so layout simply stops at that point.
				if (AutoSize)
				{
					AutoReSize();
				}
				else
				{
					OriginalReSizing();
				}
			}
			catch (Exception)
			{
			}
		}

		protected override void PaintLinearScaleDevice(PaintEventArgs e)
		{	
			System.Drawing.Drawing2D.SmoothingMode oldMode = e.Graphics.SmoothingMode;
			try
			{
				// Antialiasing is off for the fills and border so the rectangles draw with hard
				// pixel edges.
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

				PaintScale(e);

				// Background first, then the fill, then the fill conditions, so each layer paints
				// over the one before.
				propThermometerBackground.FillRect(e, thermometerRect);
				propThermometerFill.FillRect(e, thermometerFillRect);

				PaintFillConditions(e, thermometerFillRect);

				System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics,
					thermometerRect.X + Location.X, 
					thermometerRect.Y + Location.Y, 
					thermometerRect.Width, 
					thermometerRect.Height, 
					System.Windows.Forms.Border3DStyle.Sunken);
		
				// The previous smoothing mode is restored on the success path here and in the
				// catch block, so the caller's Graphics keeps its setting either way.
				e.Graphics.SmoothingMode = oldMode;

				// The label text is refreshed on every paint, after drawing, so it follows the
				// Value used for that frame.
				SetBorderLabelValue();
			}
			catch (Exception)
			{
				e.Graphics.SmoothingMode = oldMode;
			}	
		}

		protected override void WriteDeviceToXmlNode(XmlDocument doc, TemplateWidgetFlags flags, XmlElement element)
		{
			try
			{
				// The base device writes its shared settings first, and the elements below are
				// added to the same element.
				base.WriteDeviceToXmlNode(doc, flags, element);

				// Each property is written only when the flags do not ask to skip values left at
				// their default.
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ThermometerWidth"))
					XmlHelper.WriteElementString(doc, element, "thermometerWidth", ThermometerWidth.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "BorderLabelName"))
					XmlHelper.WriteElementString(doc, element, "borderLabelName", BorderLabelName.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LabelFormatMask"))
					XmlHelper.WriteElementString(doc, element, "labelFormatMask", LabelFormatMask.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Value"))
					XmlHelper.WriteElementString(doc, element, "value", Value.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ThermometerOffset"))
					XmlHelper.WriteElementString(doc, element, "thermometerOffset", ThermometerOffset.ToString());

				// The two Background children are appended only when WriteProperties returns an
				// element.
				XmlElement child = this.ThermometerBackground.WriteProperties(doc, flags, "thermometerBackground");
				if (child!=null)
					element.AppendChild(child);

				child = this.ThermometerFill.WriteProperties(doc, flags, "thermometerFill");
				if (child!=null)
					element.AppendChild(child);
			}
			catch (Exception)
			{
			}	
		}

		protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
		{
			try
			{
				// Reads happen in the same order as the write path; each element is optional and
				// is applied through its property setter, so each one fires the change event.
				base.ReadDeviceFromXmlNode(node, flags);

				if (XmlHelper.DoesElementExist(node, "thermometerWidth"))
					this.ThermometerWidth = XmlHelper.ReadElementInt(node, "thermometerWidth");

				if (XmlHelper.DoesElementExist(node, "borderLabelName"))
					this.BorderLabelName = XmlHelper.ReadElementString(node, "borderLabelName");

				if (XmlHelper.DoesElementExist(node, "labelFormatMask"))
					this.LabelFormatMask = XmlHelper.ReadElementString(node, "labelFormatMask");

				// The value is parsed as a double, matching the text written by
				// WriteDeviceToXmlNode, so a fractional Value keeps its fraction.
				if (XmlHelper.DoesElementExist(node, "value"))
					this.Value = double.Parse(XmlHelper.ReadElementString(node, "value"));

				if (XmlHelper.DoesElementExist(node, "thermometerOffset"))
					this.ThermometerOffset = XmlHelper.ReadElementInt(node, "thermometerOffset");

				// A missing background or fill element leaves that object with its current
				// settings.
				if (XmlHelper.DoesElementExist(node, "thermometerBackground"))
					this.ThermometerBackground.ReadProperties(XmlHelper.GetChildNode(node, "thermometerBackground"), flags);

				if (XmlHelper.DoesElementExist(node, "thermometerFill"))
					this.ThermometerFill.ReadProperties(XmlHelper.GetChildNode(node, "thermometerFill"), flags);
			}
			catch (Exception)
			{
			}	
		}

		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			// A hidden device adds nothing to the HTML image map.
			if (IsVisible)
			{
				base.WriteImageMapInfo(output);
			}
		}

	}

	/// <summary>
	/// Lets property grids expand a Thermometer into its own properties and lets designer code
	/// serialization rebuild one.
	/// </summary>
	internal class ThermometerConverter:ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType == typeof(Thermometer))
				return true;

			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destinationType);
		}
	
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			// As a string, a Thermometer shows as its DeviceName.
			if (destinationType == typeof(string) && value is Thermometer)
			{
				Thermometer d = (Thermometer) value;
				return d.DeviceName;
			}

			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is Thermometer)
			{
				System.Reflection.ConstructorInfo ctor = null;
				ctor = typeof(Thermometer).GetConstructor(Type.EmptyTypes);
				// The descriptor points at the parameterless constructor with no arguments, and
				// isComplete is false, so designer serialization must still write the property
				// values separately.
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[0], false);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

	}
}

using System;
using System.Web.UI;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>
	/// This class is a (virtual) base class used to define the common properties and behaviors
	/// of all needles.
	/// </summary>
	[CLSCompliant(true), Browsable(true)]
	public abstract class NeedleBase : PropertyObject
	{
		/// <summary>
		/// The image map and tooltip setters store the value without raising a change event, unlike
		/// the drawing properties, so changing them does not notify listeners.
		/// </summary>
		private string				propImageMapUrl					= "";
		private string				propImageMapExtraString			= "";
		/// <summary>
		/// Internal for the same reason as the label mask: derived needles in this assembly read it
		/// directly.
		/// </summary>
		internal string				propTooltipText					= "";
		private int					propNeedleOffset				= 10;
		private double				propValue						= 0.0;
		private string				propNeedleName					= "needle";
		private bool				propIsVisible					= true;
		private Background			propBackground					= new Background();
		private Line				propOutline						= new Line();
		private bool				propOutlineEnabled				= true;
		private bool				propLabelOn						= true;
		private bool				propNeedleNameOn				= false;
		private int					propLabelOffset					= 5;
		private TextPainterAxis		propLabelProperties				= new TextPainterAxis();
		/// <summary>
		/// Internal so that derived needle classes in this assembly can read the mask directly
		/// while painting the label without raising change events.
		/// </summary>
		internal string				propLabelFormatMask				= "";

		// the constructor, not expose to the outside and should be called internally from objects such as EdgeNeedle just once
		internal NeedleBase(string needleName)
		{
			// Going through the property rather than the field raises a change event during
			// construction, before the sub-object handlers below are attached.
			NeedleName = needleName;

			// Changes made inside the background, outline and label sub-objects are forwarded
			// through PropertyChangedHandler, so listeners of this needle hear about nested edits
			// as well as direct property sets.
			propBackground.PropertyChangedEvent += new Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propOutline.PropertyChangedEvent    += new Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propLabelProperties.PropertyChangedEvent += new Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
		}

		// the destructor
		~NeedleBase()
		{
			// Removing a new delegate built from the same target and method detaches the handler
			// added in the constructor, because delegate removal matches by target and method, not
			// by instance.
			propBackground.PropertyChangedEvent -= new Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propOutline.PropertyChangedEvent    -= new Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propLabelProperties.PropertyChangedEvent -= new Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
		}


		// this function should be overriden by each application-specific needle class to draw the needle
		protected abstract void PaintNeedle(PaintEventArgs e);

		// this function should be overriden by each application-specific needle class to draw the label
		protected abstract void PaintLabel(PaintEventArgs e);

		/// <summary>
		/// Gets and sets the URL to load when this object is clicked on.
		/// </summary>
		[Browsable(true), Category("Data"), 
		Description("Indicates the URL to load when this object is clicked on."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
		DefaultValue(""), NotifyParentProperty(true)]
		public string ImageMapUrl
		{
			get	{ return propImageMapUrl; }
			set	{ propImageMapUrl = value; }
		}

		/// <summary>
		/// Sets/gets an extra string to embed in the visual object's image map entry.
		/// </summary>
		[Browsable(true), Category("Data"), 
		Description("Specifies an extra string to embed in the visual object's image map entry."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
		DefaultValue(""), NotifyParentProperty(true)]
		public string ImageMapExtraString
		{
			get	{ return propImageMapExtraString; }
			set	{ propImageMapExtraString = value; }
		}


		/// <summary>
		/// Gets and sets the text to display in the popup tooltip.
		/// </summary>
		[Browsable(true), Category("Data"), Description("Indicates the text to display in the popup tooltip."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(""), NotifyParentProperty(true)]
		public string TooltipText
		{
			get	{ return propTooltipText; }
			set	{ propTooltipText = value; }
		}

		/// <summary>
		/// Gets and sets the offset of the needle from the scale.
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("Gets and sets the offset of the needle from the scale."),
		DefaultValue(10), NotifyParentProperty(true)]
		public virtual int NeedleOffset
		{
			get { return propNeedleOffset; }
			// Every setter below raises a change event even when the new value equals the old one.
			set
			{
				propNeedleOffset = value;
				FireChangedEvent();
			}
		}


		/// <summary>
		/// Gets and sets the value of the needle.
		/// </summary>
		[Browsable(true), Category("Data")]
		[Description("Gets and sets the value of the needle.")]
		[DefaultValue(0.0)]
		[NotifyParentProperty(true)]
		public virtual double Value
		{
			get { return propValue; }
			set
			{
				propValue = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Gets and sets the name of the needle.
		/// </summary>
		[Browsable(true), Category("Data"), 
		Description("Gets and sets the name of the needle."),
		DefaultValue("needle"), NotifyParentProperty(true)]
		public string NeedleName
		{
			get { return propNeedleName; }
			set
			{
				propNeedleName = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Specifies whether the object is visible or not.
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("Specifies whether the object is visible or not."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), NotifyParentProperty(true), 
		DefaultValue(true)]
		public bool IsVisible
		{
			get { return propIsVisible; }
			set
			{
				propIsVisible = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Sets/gets the properties of the background of the needle.
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("Expand to see background properties."),
		ReadOnly(true), MergableProperty(false), PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public virtual Background Background 
		{
			// Background, Outline and LabelProperties have no setter; the instances created with
			// the field initializers are kept for the needle's lifetime and are only changed in
			// place.
			get	{ return propBackground; }
		}

		/// <summary>
		/// Sets/gets the properties of the outline that draw around the needle.
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("Expand to see outline properties."),
		ReadOnly(true), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual Line Outline
		{
			get	{ return propOutline; }
		}

		/// <summary>
		/// Setting this property will enable outlines to draw around needle.
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("Set to true to enable outlines to draw around needle."),
		DefaultValue(true), NotifyParentProperty(true)]
		public bool OutlineEnabled
		{
			get { return propOutlineEnabled; }
			set
			{
				propOutlineEnabled = value;
				FireChangedEvent();
			}
		}


		/// <summary>
		/// Sets or gets the enabling of the number label that labels the needle.
		/// </summary>
		[Browsable(true), Category("Label"), Description("Set to true to enable the needle label to display."),
		DefaultValue(true), NotifyParentProperty(true)]
		public virtual bool LabelOn
		{
			get { return propLabelOn; }
			set
			{
				propLabelOn = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Sets or gets whether the needle name is going to be displayed within the
		/// needle label.
		/// </summary>
		[Browsable(true), Category("Label"), Description("Set to true to enable the needle name to display in the needle label."),
		DefaultValue(false), NotifyParentProperty(true)]
		public virtual bool NeedleNameOn
		{
			get { return propNeedleNameOn; }
			set
			{
				propNeedleNameOn = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Sets or gets the offset of the number label from the needle.
		/// </summary>
		[Category("Label"), Description("Defines the offset of the needle label from the needle."), 
		DefaultValue(5), NotifyParentProperty(true)]
		public virtual int LabelOffset
		{
			get { return propLabelOffset; }
			set
			{
				propLabelOffset = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Sets or gets the properties that determines how to draw the number label for the needle
		/// such as its font, color, border, frame, background, and such.
		/// </summary>
		[Category("Label"), Description("Expand to see properties that affect needle label."),
		ReadOnly(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public virtual TextPainter LabelProperties
		{
			get { return propLabelProperties; }
		}

		/// <summary>
		/// Sets or gets the mask that controls how the needle label will be formatted.
		/// For more information on masks, please refer to the .NET SDK.
		/// </summary>
		[Category("Label"), Description("Defines the mask for formatting needle labels."), 
		DefaultValue(""), NotifyParentProperty(true)]
		public virtual string LabelFormatMask
		{
			get { return propLabelFormatMask; }
			set
			{
				propLabelFormatMask	= value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This function determines whether a point is within the region of this needle.
		/// Application will use this function to determines where the mouse cursor
		/// is on over the needle. In addtion to the position, the second parameter, WidgetMouseEventArgs, 
		/// gives attributes to the underlying needle.
		/// </summary>
		/// <param name="p">The position of the mouse cursor</param>
		/// <param name="widgetArgs">Specifies the widget event arguments.</param>
		/// <returns>Returns true if the point is within the region of this needle.</returns>
		public virtual bool IsPointInNeedle(Point p, WidgetMouseEventArgs widgetArgs)
		{
			// The base needle has no hit region, so a needle type that does not override this is
			// never found under the mouse.
			return false;
		}

		/// <summary>
		/// This function paints the needle and, if enabled, its label.
		/// </summary>
		/// <param name="e">Input objects that contains information needed to draw using Graphics</param>
		public virtual void Paint(PaintEventArgs e)
		{
			// Any exception thrown while drawing the needle or its label is swallowed here, so one
			// failing needle does not stop the rest of the gauge from painting; a failure in
			// PaintNeedle also skips PaintLabel for that pass.
			try 
			{
				if(IsVisible)
				{
					PaintNeedle(e);

					// The label is drawn when either the number or the needle name is switched on,
					// so turning off LabelOn alone still draws a label that shows only the name.
					if (propLabelOn || propNeedleNameOn)
						PaintLabel(e);
				}
			}
			catch(Exception) 
			{ 
			}
		}

		// this is an internal event use, and should not be called from outside
		internal void PropertyChangedHandler(object sender, Charting.PropertyEventArgs e)
		{
			// Passes the original event arguments on unchanged, so a listener sees which nested
			// property changed rather than a generic change of the needle.
			FirePropertyChangedEvent(e);
		}

		/// <summary>
		/// Each simple property is written only when the flags do not ask to skip values still
		/// equal to their declared DefaultValue; the property names passed here must match the
		/// public property names exactly for that check to find them.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				// serialize simple properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LabelFormatMask"))
					XmlHelper.WriteElementString(doc, element, "labelFormatMask", LabelFormatMask.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapExtraString"))
					XmlHelper.WriteElementString(doc, element, "imageMapExtraString", ImageMapExtraString.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
					XmlHelper.WriteElementString(doc, element, "tooltipText", TooltipText);
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapUrl"))
					XmlHelper.WriteElementString(doc, element, "imageMapUrl", ImageMapUrl.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LabelOn"))
					XmlHelper.WriteElementString(doc, element, "labelOn", LabelOn.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "NeedleNameOn"))
					XmlHelper.WriteElementString(doc, element, "needleNameOn", NeedleNameOn.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LabelOffset"))
					XmlHelper.WriteElementString(doc, element, "labelOffset", LabelOffset.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "NeedleOffset"))
					XmlHelper.WriteElementString(doc, element, "needleOffset", NeedleOffset.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Value"))
					XmlHelper.WriteElementString(doc, element, "value", Value.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "NeedleName"))
					XmlHelper.WriteElementString(doc, element, "needleName", NeedleName.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "IsVisible"))
					XmlHelper.WriteElementString(doc, element, "isVisible", IsVisible.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "OutlineEnabled"))
					XmlHelper.WriteElementString(doc, element, "outlineEnabled", OutlineEnabled.ToString());

				// serialize complex sub properties
				XmlElement node = Background.WriteProperties(doc, flags, "background");
				// A sub-object may return null, presumably when it has nothing to write under the
				// given flags, and then no child element is added.
				if(node != null)
					element.AppendChild(node);
				node			= Outline.WriteProperties(doc, flags, "outline");
				if(node != null)
					element.AppendChild(node);
				node = LabelProperties.WriteProperties(doc, flags, "labelProperties");
				if(node != null)
					element.AppendChild(node);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Only elements present in the node are applied, so a template that omits a setting leaves
		/// the needle's current value in place instead of resetting it to its default.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			// Every assignment below goes through a property setter, so loading a template raises
			// one change event per element found.
			try
			{
				// retrieve simple properties
				if (XmlHelper.DoesElementExist(node, "labelFormatMask"))
					LabelFormatMask = XmlHelper.ReadElementString(node, "labelFormatMask");
				if (XmlHelper.DoesElementExist(node, "imageMapExtraString"))
					ImageMapExtraString = XmlHelper.ReadElementString(node, "imageMapExtraString");
				if (XmlHelper.DoesElementExist(node, "tooltipText"))
					TooltipText = XmlHelper.ReadElementString(node, "tooltipText");
				if (XmlHelper.DoesElementExist(node, "imageMapUrl"))
					ImageMapUrl = XmlHelper.ReadElementString(node, "imageMapUrl");
				if (XmlHelper.DoesElementExist(node, "labelOn"))
					LabelOn = XmlHelper.ReadElementBoolean(node, "labelOn");
				if (XmlHelper.DoesElementExist(node, "needleNameOn"))
					NeedleNameOn = XmlHelper.ReadElementBoolean(node, "needleNameOn");
				if (XmlHelper.DoesElementExist(node, "labelOffset"))
					LabelOffset = XmlHelper.ReadElementInt(node, "labelOffset");
				if (XmlHelper.DoesElementExist(node, "needleOffset"))
					NeedleOffset = XmlHelper.ReadElementInt(node, "needleOffset");
				if (XmlHelper.DoesElementExist(node, "value"))
					Value = XmlHelper.ReadElementDouble(node, "value");
				if (XmlHelper.DoesElementExist(node, "needleName"))
					NeedleName = XmlHelper.ReadElementString(node, "needleName");
				if (XmlHelper.DoesElementExist(node, "isVisible"))
					IsVisible = XmlHelper.ReadElementBoolean(node, "isVisible");
				if (XmlHelper.DoesElementExist(node, "outlineEnabled"))
					OutlineEnabled = XmlHelper.ReadElementBoolean(node, "outlineEnabled");

				// retrieve complex sub properties
				if (XmlHelper.DoesElementExist(node, "background"))
					Background.ReadProperties(XmlHelper.GetChildNode(node, "background"), flags);
				if (XmlHelper.DoesElementExist(node, "outline"))
					Outline.ReadProperties(XmlHelper.GetChildNode(node, "outline"), flags);
				if (XmlHelper.DoesElementExist(node, "labelProperties"))
					LabelProperties.ReadProperties(XmlHelper.GetChildNode(node, "labelProperties"), flags);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// This function generates the HTML image map entry of this object
		/// </summary>
		/// <param name="output">The output stream to which the image map entry would be written.</param>
		/// <param name="deviceOffset">The number of pixels by which its own coordinate has been offseted.</param>
		/// <summary>
		/// The needle's area along its outline; without a tooltip of its own, the area shows
		/// label (the scale's text for the needle's value).
		/// </summary>
		protected void WriteImageMapInfoHelper(HtmlTextWriter output, System.Drawing.Point deviceOffset,
			System.Drawing.Drawing2D.GraphicsPath path, string label)
		{
			string tooltip = (TooltipText != null && TooltipText.Length > 0) ? TooltipText : label;
			ImageMapArea.WritePoly(output, deviceOffset, path, ImageMapUrl, tooltip, ImageMapExtraString);
		}

		public virtual void WriteImageMapInfo(HtmlTextWriter output, System.Drawing.Point deviceOffset)
		{   // virtual to be overriden by application-specific derived class
		}
	}
}

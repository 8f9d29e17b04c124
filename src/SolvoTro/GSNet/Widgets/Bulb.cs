/*
 * Describes one light of a StopLight widget: its shape, its active and inactive fill and outline,
 * its visibility, and the image-map URL, tooltip and extra string used for web output. PaintBulb
 * records the rectangle it is given and draws the shape chosen by BulbType, using either the
 * active or the inactive fill and outline. IsPointInBulb and WriteImageMapInfo later rebuild the
 * same shape from that stored rectangle, so they match the last paint. Changes in the four child
 * fill and outline objects are relayed as this bulb's own property-change events, and the XML
 * methods save and restore both the scalar settings and the child objects.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.Web.UI;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Widgets;

namespace SolvoTro.GSNet.Widgets
{
	//*****************************************************
	//
	// Bulb Class
	//
	//*****************************************************


	//
	// Bulb Definition Class
	//
	[
	Browsable(true),
	CLSCompliant(true),
	TypeConverter(typeof(BulbConverter)),
	Description("Expand to see the Needle Options")
	]
	public class Bulb : PropertyObject
	{
		// Attributes
		string propImageMapUrl = "";
		string propImageMapExtraString = "";
		internal string propTooltipText = "";
		string propBulbName = "bulb";
		BulbType propBulbType = BulbType.Circle;
		bool propIsActive = false;
		bool propIsVisible = true;
		/// <summary>
		/// No property setter replaces these four objects: their getters are read-only and
		/// CommonConstructor subscribes to these exact instances, so assigning a new object to one
		/// of these fields would leave it unsubscribed.
		/// </summary>
		Background propActiveFill = new Background();
		Line propActiveOutline = new Line();
		Background propInactiveFill = new Background();
		Line propInactiveOutline = new Line();
		/// <summary>
		/// When false, PaintBulb skips the outline pass for that state and only fills the shape.
		/// </summary>
		bool propActiveOutlineEnabled = true;           // optimizations
		bool propInactiveOutlineEnabled = true;
		/// <summary>
		/// Back pointer to the owning StopLight; BulbList.Add and SetBulbAt assign it, and it stays
		/// null for a bulb that is not in a list.
		/// </summary>
		protected StopLight propStopLight = null;

		// painting attributes
		RectangleF bulbRect = RectangleF.Empty;

		// Properties

		[
		Category("Data"),
		Browsable(true),
		Description("Indicates the URL to load when this object is clicked on."),
		NotifyParentProperty(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ImageMapUrl
		{
			get { return propImageMapUrl; }
			set 
			{ 
				// The URL, extra-string and tooltip setters raise no change event; only the name,
				// type, state, visibility, outline-flag and StopLight setters call
				// FireChangedEvent.
				propImageMapUrl = value; 
			}
		}

		[
		Category("Data"),
		Browsable(true),
		Description("Specifies an extra string to embed in the visual object's image map entry."),
		NotifyParentProperty(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ImageMapExtraString
		{
			get { return propImageMapExtraString; }
			set 
			{ 
				propImageMapExtraString = value; 
			}
		}


		[
		Category("Data"),
		Browsable(true),
		Description("Indicates the text to display in the popup tooltip."),
		NotifyParentProperty(true),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TooltipText
		{
			get { return propTooltipText; }
			set 
			{ 
				propTooltipText = value; 
			}
		}

		[
		Category("Data"),
		Browsable(true),
		Description("Gets and sets the name of the Bulb."),
		NotifyParentProperty(true),
		DefaultValue("bulb")]
		public string BulbName
		{
			get { return propBulbName; }
			set
			{
				propBulbName = value;
				FireChangedEvent();
			}
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Gets and sets the Bulb type."),
		NotifyParentProperty(true),
		DefaultValue(BulbType.Circle)]
		public BulbType BulbType
		{
			get { return propBulbType; }
			set
			{
				// The new type takes effect at the next paint and also at once for hit testing and
				// image-map output, because those rebuild the path from bulbRect using the current
				// BulbType.
				propBulbType = value;
				FireChangedEvent();
			}
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Gets and sets the active state."),
		NotifyParentProperty(true),
		DefaultValue(false)]
		public bool IsActive
		{
			get { return propIsActive; }
			set
			{
				// Selects which fill and outline pair PaintBulb uses.
				propIsActive = value;
				FireChangedEvent();
			}
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Gets and sets the active state."),
		NotifyParentProperty(true),
		DefaultValue(true)]
		public bool IsVisible
		{
			get { return propIsVisible; }
			set
			{
				// A hidden bulb is not painted, never reports a hit in IsPointInBulb, and is
				// skipped by BulbList when image-map entries are written.
				propIsVisible = value;
				FireChangedEvent();
			}
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Expand to see background properties."),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		ReadOnly(true),
		MergableProperty(false)]
		public Background ActiveFill
		{
			// Read-only with Content serialization, so the designer writes the inner properties of
			// this existing object instead of assigning a new one.
			get { return propActiveFill; }
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Expand to see outline properties."),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		ReadOnly(true)]
		public Line ActiveOutline
		{
			get { return propActiveOutline; }
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Expand to see background properties."),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		ReadOnly(true),
		MergableProperty(false)]
		public Background InactiveFill
		{
			get { return propInactiveFill; }
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Expand to see outline properties."),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		ReadOnly(true)]
		public Line InactiveOutline
		{
			get { return propInactiveOutline; }
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Gets and sets the whether the active outline is enabled."),
		NotifyParentProperty(true),
		DefaultValue(true)]
		public bool ActiveOutlineEnabled
		{
			get { return propActiveOutlineEnabled; }
			set
			{
				propActiveOutlineEnabled = value;
				FireChangedEvent();
			}
		}

		[
		Category("Bulb"),
		Browsable(true),
		Description("Gets and sets the whether the inactive outline is enabled."),
		NotifyParentProperty(true),
		DefaultValue(true)]
		public bool InactiveOutlineEnabled
		{
			get { return propInactiveOutlineEnabled; }
			set
			{
				propInactiveOutlineEnabled = value;
				FireChangedEvent();
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StopLight StopLight
		{
			// Hidden from the property grid and from designer serialization; WriteToXmlNode does
			// not write it either.
			get { return propStopLight; }
			set
			{
				propStopLight = value;
				FireChangedEvent();
			}
		}



		//
		// Constructor
		//
		public Bulb()
		{
			BulbName = "bulb";
			CommonConstructor();
		}

		public Bulb(string bulbName)
		{
			BulbName = bulbName;
			CommonConstructor();
		}

		/// <summary>
		/// Must run in every constructor: it subscribes PropertyChangedHandler to each child fill
		/// and outline, so their edits surface as changes of this bulb; a constructor that skipped
		/// it would keep child edits from reaching the StopLight.
		/// </summary>
		private void CommonConstructor()
		{
			// Hook property change events to control objects
			propActiveFill.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propActiveOutline.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propInactiveFill.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propInactiveOutline.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
		}

		//*****************************************
		//
		// Paint Methods
		//
		//*****************************************
		/// <summary>The bulb's image-map area along its outline, where it was last painted.</summary>
		public void WriteImageMapInfo(System.Web.UI.HtmlTextWriter output, Point deviceOffset)
		{
			// Visibility is not checked here; BulbList.WriteImageMapInfo skips hidden bulbs before
			// calling this. A new path is built on each call, and the using block disposes it.
			using (GraphicsPath bulbPath = new GraphicsPath())
			{
				GenerateBulbPath(bulbRect, bulbPath);
				SolvoTro.IxsaVex.Widgets.ImageMapArea.WritePoly(output, deviceOffset, bulbPath, propImageMapUrl, propTooltipText, propImageMapExtraString);
			}
		}

		/// <summary>
		/// Tests p against the shape from the last paint. On a hit it sets widgetArgs.Bulb to this
		/// bulb and, if a tooltip is set, copies its text; on a miss it leaves widgetArgs
		/// untouched. Hidden bulbs never report a hit.
		/// </summary>
		public bool IsPointInBulb(Point p, WidgetMouseEventArgs widgetArgs)
		{
			bool pointIsInBulb = false;

			using (GraphicsPath bulbPath = new GraphicsPath())
			{
				GenerateBulbPath(bulbRect, bulbPath);

				if (bulbPath != null && IsVisible && bulbPath.IsVisible(p))
				{
					pointIsInBulb = true;
					widgetArgs.Bulb = this;

					// An empty tooltip does not overwrite text already present on widgetArgs.
					if(TooltipText != String.Empty)
					{
						widgetArgs.ToolTipText = TooltipText;
					}
				}
			}
		
			return pointIsInBulb;
		}

		public void PaintBulb(PaintEventArgs e, RectangleF rect) 
		{
			// Saved before anything changes so it can be restored after the try block, even when
			// painting throws into the empty catch.
			SmoothingMode originalSmoothingMode = e.Graphics.SmoothingMode;

			// Stored before the path is built, so later hit testing and image-map output use
			// exactly this rectangle.
			this.bulbRect = rect;

			// Turn off smoothing when painting a rectangular or square bulb
			if((this.BulbType == BulbType.Rectangle) || (this.BulbType == BulbType.Square)) 
			{
				// Circles and ellipses keep the caller's smoothing mode; only the axis-aligned
				// shapes are drawn without smoothing.
				e.Graphics.SmoothingMode = SmoothingMode.None;
			}

			try
			{
				// Create a bulb path
				using (GraphicsPath bulbPath = new GraphicsPath())
				{
					GenerateBulbPath(bulbRect,bulbPath);
		
					// Fill and Path the bulb
					if (IsVisible)
					{
						// Exactly one pair is used: the active fill and outline when IsActive is
						// true, otherwise the inactive pair. The fill is drawn first so the
						// outline lies on top.
						if (IsActive) 
						{
							this.ActiveFill.FillPath(e, bulbPath);
							if (ActiveOutlineEnabled)
							{
								ActiveOutline.PaintPath(e, bulbPath);
							}
						}
						else
						{
							this.InactiveFill.FillPath(e, bulbPath);
							if (InactiveOutlineEnabled)
							{
								InactiveOutline.PaintPath(e, bulbPath);
							}
						}
					}
				}
			}
			catch
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}

			e.Graphics.SmoothingMode = originalSmoothingMode;
		}

		/// <summary>
		/// Dispatches on BulbType to one of four builders, each of which resets the path before
		/// adding its shape. A BulbType value outside these four cases leaves the path as passed
		/// in; every caller here passes a new empty path, so nothing is drawn or hit.
		/// </summary>
		private void GenerateBulbPath(RectangleF rect, GraphicsPath bulbPath)
		{
			try
			{
				if (bulbPath != null)
				{
					// Create a bulb path
					switch (this.BulbType) 
					{
						case BulbType.Circle:
							CreateCirclePath(rect, bulbPath);
							break;
						case BulbType.Ellipse:
							CreateEllipsePath(rect, bulbPath);
							break;
						case BulbType.Square:
							CreateSquarePath(rect, bulbPath);
							break;
						case BulbType.Rectangle:
							CreateRectanglePath(rect, bulbPath);
							break;
					}
				}
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		/// <summary>
		/// Returns the largest square centred in rect, with a side equal to the shorter side.
		/// Example: for rect (10, 20, 100, 40), Height 40 &lt;= Width 100, so the square is at X 10
		/// + 50 - 20 = 40, Y 20, side 40. For rect (0, 0, 30, 90) the else branch gives X 0, Y 0 +
		/// 45 - 15 = 30, side 30.
		/// </summary>
		private RectangleF GenerateSquareRect(RectangleF rect)
		{
			RectangleF squareRect = new RectangleF(0f, 0f, 0f, 0f);
			try
			{
				// widthHalf holds half the height and heightHalf holds half the width. Each branch
				// adds half the longer side and subtracts half the shorter side to centre the
				// square.
				float widthHalf = rect.Height/2;
				float heightHalf = rect.Width/2;
				// Create bulb path 
				if (rect.Height <= rect.Width) 
				{
					squareRect = new RectangleF(rect.X + heightHalf - widthHalf, rect.Y, rect.Height, rect.Height);
				}
				else
				{
					squareRect = new RectangleF(rect.X, rect.Y + widthHalf - heightHalf, rect.Width, rect.Width);
				}
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
			return squareRect;
		}

		/// <summary>
		/// Circle and Square are drawn inside the centred square from GenerateSquareRect, while
		/// Ellipse and Rectangle fill the whole rect, so a non-square rect gives different shapes
		/// within each pair. Each builder calls Reset first, so a reused path holds only the new
		/// shape.
		/// </summary>
		private void CreateCirclePath(RectangleF rect, GraphicsPath bulbPath)
		{
			try
			{
				// Create bulb path
				bulbPath.Reset();
				bulbPath.AddEllipse(GenerateSquareRect(rect));
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		private void CreateSquarePath(RectangleF rect, GraphicsPath bulbPath)
		{
			try
			{
				// Create bulb path 
				bulbPath.Reset();
				bulbPath.AddRectangle(GenerateSquareRect(rect));
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		private void CreateRectanglePath(RectangleF rect, GraphicsPath bulbPath)
		{
			try
			{
				// Create bulb path
				bulbPath.Reset();
				bulbPath.AddRectangle(rect);
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		private void CreateEllipsePath(RectangleF rect, GraphicsPath bulbPath)
		{
			try
			{
				// Create bulb path
				bulbPath.Reset();
				bulbPath.AddEllipse(rect);
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		//*****************************************************
		//
		// XML Methods
		//
		//*****************************************************

		//
		// WriteToXmlNode
		//
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			// Each scalar is written only when XmlHelper.IgnoreDefaultValue, given the template
			// flags, does not ask to skip it. The element names must match those that
			// ReadFromXmlNode looks for. Child fill and outline nodes are appended only when their
			// WriteProperties returns a node. An exception stops writing and keeps whatever was
			// already added.
			try
			{
				if (!XmlHelper.IgnoreDefaultValue (flags, this, "ImageMapExtraString"))
					XmlHelper.WriteElementString(doc, element, "imageMapExtraString", this.ImageMapExtraString.ToString());

				if (!XmlHelper.IgnoreDefaultValue (flags, this, "TooltipText"))
					XmlHelper.WriteElementString(doc, element, "tooltipText", this.TooltipText);

				if (!XmlHelper.IgnoreDefaultValue (flags, this, "ImageMapUrl"))
					XmlHelper.WriteElementString(doc, element, "imageMapUrl", this.ImageMapUrl.ToString());

				// ToString writes the enum member name, which ReadFromXmlNode parses back.
				if (!XmlHelper.IgnoreDefaultValue (flags, this, "BulbType"))
					XmlHelper.WriteElementString(doc, element, "bulbType", this.BulbType.ToString());

				if (!XmlHelper.IgnoreDefaultValue (flags, this, "BulbName"))
					XmlHelper.WriteElementString(doc, element, "bulbName", this.BulbName.ToString());

				if (!XmlHelper.IgnoreDefaultValue (flags, this, "IsActive"))
					XmlHelper.WriteElementString(doc, element, "isActive", this.IsActive.ToString());

				if (!XmlHelper.IgnoreDefaultValue (flags, this, "ActiveOutlineEnabled"))
					XmlHelper.WriteElementString(doc, element, "activeOutlineEnabled", this.ActiveOutlineEnabled.ToString());

				if (!XmlHelper.IgnoreDefaultValue (flags, this, "InactiveOutlineEnabled"))
					XmlHelper.WriteElementString(doc, element, "inactiveOutlineEnabled", this.InactiveOutlineEnabled.ToString());

				if (!XmlHelper.IgnoreDefaultValue (flags, this, "IsVisible"))
					XmlHelper.WriteElementString(doc, element, "isVisible", this.IsVisible.ToString());

				XmlNode node = this.ActiveFill.WriteProperties(doc, flags, "activeFill");
				if (node != null)
					element.AppendChild (node);
				node = this.ActiveOutline.WriteProperties(doc, flags, "activeOutline");
				if (node != null)
					element.AppendChild (node);
				node = this.InactiveFill.WriteProperties(doc, flags, "inactiveFill");
				if (node != null)
					element.AppendChild (node);
				node = this.InactiveOutline.WriteProperties(doc, flags, "inactiveOutline");
				if (node != null)
					element.AppendChild (node);
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		//
		// ReadFromXmlNode
		//
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			// Only elements present in node overwrite current values, so missing ones keep their
			// defaults or earlier values. Assignments go through the property setters and so raise
			// change events. Any exception, such as an unknown bulbType name rejected by
			// Enum.Parse, is swallowed and stops reading, which leaves later elements unread.
			try
			{
				// Read data values
				if (XmlHelper.DoesElementExist(node, "imageMapExtraString"))
					ImageMapExtraString = XmlHelper.ReadElementString(node, "imageMapExtraString");

				if (XmlHelper.DoesElementExist(node, "tooltipText"))
					TooltipText = XmlHelper.ReadElementString(node, "tooltipText");

				if (XmlHelper.DoesElementExist(node, "imageMapUrl"))
					ImageMapUrl = XmlHelper.ReadElementString(node, "imageMapUrl");

				// Parsed ignoring case, so "square" and "Square" both give BulbType.Square.
				if (XmlHelper.DoesElementExist(node, "bulbType"))
					BulbType = (BulbType) Enum.Parse(typeof(BulbType), XmlHelper.ReadElementString(node, "bulbType"), true);

				if (XmlHelper.DoesElementExist(node, "bulbName"))
					BulbName = XmlHelper.ReadElementString(node, "bulbName");

				if (XmlHelper.DoesElementExist(node, "isActive"))
					IsActive = XmlHelper.ReadElementBoolean(node, "isActive");

				if (XmlHelper.DoesElementExist(node, "activeOutlineEnabled"))
					ActiveOutlineEnabled = XmlHelper.ReadElementBoolean(node, "activeOutlineEnabled");

				if (XmlHelper.DoesElementExist(node, "inactiveOutlineEnabled"))
					InactiveOutlineEnabled = XmlHelper.ReadElementBoolean(node, "inactiveOutlineEnabled");

				if (XmlHelper.DoesElementExist(node, "isVisible"))
					IsVisible = XmlHelper.ReadElementBoolean(node, "isVisible");

				// Read visual elements
				if (XmlHelper.DoesElementExist(node, "activeFill"))
					ActiveFill.ReadProperties(XmlHelper.GetChildNode(node, "activeFill"), flags);

				// Child objects read into the existing instances, which keeps the subscriptions
				// made in CommonConstructor.
				if (XmlHelper.DoesElementExist(node, "activeOutline"))
					ActiveOutline.ReadProperties(XmlHelper.GetChildNode(node, "activeOutline"), flags);

				if (XmlHelper.DoesElementExist(node, "inactiveFill"))
					InactiveFill.ReadProperties(XmlHelper.GetChildNode(node, "inactiveFill"), flags);

				if (XmlHelper.DoesElementExist(node, "inactiveOutline"))
					InactiveOutline.ReadProperties(XmlHelper.GetChildNode(node, "inactiveOutline"), flags);
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		/// <summary>
		/// Relays a change event from a child fill or outline as this bulb's own, so a StopLight
		/// hooked to the bulb through BulbList also hears about nested edits.
		/// </summary>
		internal void PropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			this.FirePropertyChangedEvent(e);
		}

	}
}

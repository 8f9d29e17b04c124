using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Xml;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Widgets;

namespace SolvoTro.GSNet.Widgets
{
	/// <summary>
	/// <para>
	/// DeviceBase
	///	</para>
	///	<para lang="ja-jp">
	///	DeviceBase
	///	</para>
	/// </summary>
	[CLSCompliant(true), Browsable(true)]
	public abstract class DeviceBase : SolvoTro.IxsaVex.Charting.VisualChartObject
	{

		#region -- Property variables --

		internal string propTooltipText;
		private string propDeviceName;
		internal int propMarginLeft;
		internal int propMarginRight;
		internal int propMarginTop;
		internal int propMarginBottom;
		internal WidgetBorderLabelList propBorderLabelList;
		internal bool propAutoSize;

		#endregion

		/// <summary>A device named deviceName, with the defaults of its properties.</summary>
		protected DeviceBase(string deviceName)
		{
			propTooltipText = "";
			propDeviceName = deviceName;
			propMarginLeft = 40;
			propMarginRight = 40;
			propMarginTop = 40;
			propMarginBottom = 40;
			propAutoSize = false;
			propBorderLabelList = new WidgetBorderLabelList();
		}

		#region -- Data Members --

		#region -- [ Methods ] Trivially driven member methods (properties) --

		/// <summary>
		/// <para lang="en">device tooltip text </para>
		///	<para lang="ja-jp">device tooltip text </para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		/// Used to display tooltip when mouse passes within the device's hotspots.
		///	</para>
		///	<para lang="ja-jp">
		/// Used to display tooltip when mouse passes within the device's hotspots.
		///	</para>
		///	</remarks>
		[DefaultValue(""),
		Category("Data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		Description("Indicates the text to display in the popup tooltip."),
		Browsable(true)]
		public string TooltipText
		{
			get { return this.propTooltipText; }
			set { this.propTooltipText = value; }
		}

		/// <summary>
		/// <para lang="en"> the name of device</para>
		///	<para lang="ja-jp"> the name of device</para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		///	Name the widget element with this name.
		///	</para>
		///	<para lang="ja-jp">
		/// Name the widget element with this name.
		///	</para>
		///	</remarks>
		[DefaultValue("device name"),
		Category("Data"),
		Description("Gets and sets the name of the device."),
		NotifyParentProperty(true),
		Browsable(true)]
		public string DeviceName
		{
			get { return this.propDeviceName; }
			set { this.propDeviceName = value; }
		}

		/// <summary>
		/// <para lang="en">device left margin</para>
		///	<para lang="ja-jp">device left margin</para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		/// This is where the left hotspot starts.
		///	</para>
		///	<para lang="ja-jp">
		/// This is where the left hotspot starts.
		///	</para>
		///	</remarks>
		[DefaultValue(40),
		Category("Layout"),
		Description("Gets and sets the device left margin."),
		NotifyParentProperty(true),
		Browsable(true)]
		public int MarginLeft
		{
			get { return this.propMarginLeft; }
			set 
			{ 
				this.propMarginLeft = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// <para lang="en">device right margin</para>
		///	<para lang="ja-jp">device right margin</para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		/// This is where the right hotspot starts.
		///	</para>
		///	<para lang="ja-jp">
		/// This is where the right hotspot starts.
		///	</para>
		///	</remarks>
		[DefaultValue(40),
		Category("Layout"),
		Description("Gets and sets the device right margin."),
		NotifyParentProperty(true),
		Browsable(true)]
		public int MarginRight
		{
			get { return this.propMarginRight; }
			set 
			{  
				this.propMarginRight = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// <para lang="en">device top margin</para>
		///	<para lang="ja-jp">device top margin</para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		/// This is where the top hotspot starts.
		///	</para>
		///	<para lang="ja-jp">
		/// This is where the top hotspot starts.
		///	</para>
		///	</remarks>
		[DefaultValue(40),
		Category("Layout"),
		Description("Gets and sets the device top margin."),
		NotifyParentProperty(true),
		Browsable(true)]
		public int MarginTop
		{
			get { return this.propMarginTop; }
			set 
			{ 
				this.propMarginTop = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// <para lang="en">device bottom margin</para>
		///	<para lang="ja-jp">device bottom margin</para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		/// This is where the bottom hotspot starts.
		///	</para>
		///	<para lang="ja-jp">
		/// This is where the bottom hotspot starts.
		///	</para>
		///	</remarks>
		[DefaultValue(40),
		Category("Layout"),
		Description("Gets and sets the device bottom margin."),
		NotifyParentProperty(true),
		Browsable(true)]
		public int MarginBottom
		{
			get { return this.propMarginBottom; }
			set 
			{ 
				this.propMarginBottom = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// <para lang="en">Border list property</para>
		///	<para lang="ja-jp">Border list property</para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		/// A list of border label objects to be rendered on the device.
		///	</para>
		///	<para lang="ja-jp">
		/// A list of border label objects to be rendered on the device.
		///	</para>
		///	</remarks>
		[Category("Appearance"),
		Description("Press the button to pop up the Border Label list dialog."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		Editor(typeof(SolvoTro.IxsaVex.Widgets.WidgetBorderLabelListEditor), typeof(UITypeEditor)),
		Browsable(true)]
		public WidgetBorderLabelList BorderLabelList
		{
			get { return (this.propBorderLabelList); }
		}

		/// <summary>
		/// <para lang="en">Autosize property</para>
		///	<para lang="ja-jp">Autosize property</para>
		///	</summary>
		///	
		///	<remarks>
		///	<para lang="en">
		/// Automatically resizes device to provide best fit.
		///	</para>
		///	<para lang="ja-jp">
		/// Automatically resizes device to provide best fit.
		///	</para>
		///	</remarks>
		[Category("Layout"),
		DefaultValue(false),
		Description("Automatically resizes device to provide best fit."),
		NotifyParentProperty(true),
		Browsable(true)]
		public bool AutoSize
		{
			get { return this.propAutoSize; }
			set 
			{ 
				this.propAutoSize = value;
				FireChangedEvent();
			}
		}

		#endregion

		#endregion


		#region -- [ Methods ] abstract methods --

		private System.Drawing.Drawing2D.Matrix matrixSaved;
		protected RectangleF marginRect;

		protected abstract void PaintDevice( PaintEventArgs e );

		public abstract DeviceType GetDeviceType();

		public abstract double GetScaleValue(PointF devicePoint);
		#endregion

		#region -- [ Methods ] Trivially driven member methods . paint --

		//
		// setup before rendering begins
		//
		private void PrepareCoordinateSystem( System.Drawing.Graphics g )
		{
			try
			{
				// GDI: coordinate system translate
				// save our current matrix
				this.matrixSaved = g.Transform;
				g.TranslateTransform(this.Location.X, this.Location.Y);
				return;
			}
			catch (Exception)
			{
				return;
			}
		}

		//
		// cleanup after rendering finishes
		//
		private void ResetCoordinateSystem( System.Drawing.Graphics g )
		{
			try
			{
				// If PrepareCoordinateSystem failed before saving, matrixSaved may be null or an
				// already disposed matrix from an earlier paint. In that case the assignment
				// throws and is swallowed.
				g.Transform = this.matrixSaved;

				if (this.matrixSaved != null)
				{
					this.matrixSaved.Dispose();
				}
				return;
			}
			catch (Exception)
			{
				return;
			}
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				if(IsVisible)
				{
					System.Drawing.Graphics g = e.Graphics;

					//
					// render base canvas, background fill, etc...
					//
					base.Paint(e);

					// The original clip region is held here so it can be put back once the device
					// has been drawn. The using block disposes it afterwards, which is why it must
					// not be kept past this scope.
					using(System.Drawing.Region r = g.Clip)
					{
						// Intersecting with the widget rectangle stops a device from drawing
						// outside its own bounds. Border labels are also clipped by it.
						g.SetClip(Rectangle, System.Drawing.Drawing2D.CombineMode.Intersect);

						//
						// prepare paint of our device
						//
						PrepareCoordinateSystem(g);

						//
						// paint our device
						//
						PaintDevice(e);

						//
						// overlay custom text/graphics on our device
						//
						foreach(WidgetBorderLabel bl in this.propBorderLabelList)
						{
							bl.Paint(e);
						}

						//
						// cleanup after paint
						//
						ResetCoordinateSystem(g);

						// Replace, rather than Intersect, fully restores the caller's clip. This
						// undoes the narrowing done above.
						g.SetClip(r, System.Drawing.Drawing2D.CombineMode.Replace);
					}
				}

				return;
			}
			catch (Exception)
			{
				return;
			}
		}

		#endregion

		#region -- [ Methods ] Trivially driven member methods . creator --

		internal static DeviceBase CreateDeviceClass(DeviceType deviceType)
		{
			DeviceBase deviceClass = null;

			try
			{
				switch(deviceType)
				{
					case DeviceType.Gauge:
					{
						deviceClass = new Gauge();

						break;
					}
					case DeviceType.Slider:
					{
						deviceClass = new Slider();

						break;
					}
					case DeviceType.Thermometer:
					{
						deviceClass = new Thermometer();

						break;
					}
					case DeviceType.Meter:
					{
						deviceClass = new Meter();

						break;
					}
					case DeviceType.StopLight:
					{
						deviceClass = new StopLight();

						break;
					}
					// Custom has no built-in class, so the result is null. Values that are not
					// listed also return null, and callers must handle that.
					case DeviceType.Custom:
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}

			return deviceClass;
		}

		#endregion

		#region -- [ Methods ] Trivially driven member methods . hot spot --

		protected virtual bool IsPointInSubObject(Point p, WidgetMouseEventArgs widgetArgs)
		{
			return false;
		}

		public bool IsPointInObject(Point p, WidgetMouseEventArgs widgetArgs)
		{
			bool isPointInObject = false;

			try
			{
				Rectangle rect = new Rectangle(this.Location, this.Size);

				if(rect.Contains(p))
				{
					isPointInObject = true;
	
					// Scale values and sub-object hit tests take points relative to the device's
					// top-left corner. Example: with Location (100,50), the widget point (130,70)
					// becomes (30,20).
					Point devicePt = WidgetToDeviceCoords(p);

					widgetArgs.DevicePt = devicePt;
					widgetArgs.Sender = this;
					widgetArgs.SenderType = this.GetType();
					widgetArgs.ScaleValue = GetScaleValue(devicePt);

					// A subclass may set a more specific ToolTipText for the part under the mouse.
					// The device-wide tooltip is used only when that text is still empty.
					IsPointInSubObject(devicePt, widgetArgs);

					// This compares against String.Empty, so a null ToolTipText is not replaced by
					// the device tooltip.
					if(widgetArgs.ToolTipText == String.Empty)
					{
						widgetArgs.ToolTipText = this.TooltipText;
					}
				}

				return isPointInObject;
			}
			catch (Exception)
			{
				return isPointInObject;
			}
		}

		/// <summary>
		/// This only offsets by Location; it does not scale. It matches the translate applied
		/// during painting.
		/// </summary>
		internal Point WidgetToDeviceCoords(Point widgetPt)
		{			
			return new Point(widgetPt.X - this.Location.X, widgetPt.Y - this.Location.Y);
		}

		#endregion

		#region -- [ Methods ] Trivially driven member methods . xml --
	
		/// <summary>
		/// Writes this instance of the DeviceBase class to an XmlNode in the
		/// protocol used by the SolvoTro ActiveX control, GSNetAxLib.
		/// </summary>
		/// 
		/// <param name="doc" type="XmlDocument">
		/// <para> XML document.</para>
		/// </param>
		/// 
		/// <param name="flags" type="TemplateWidgetFlags">
		/// <para> Flags that indicate what values should be ignored if they are the default value.</para>
		/// </param>
		/// 
		/// <param name="element" type="XmlElement">
		/// <para> XML element.</para>
		/// </param>
		/// 
		protected virtual void WriteDeviceToXmlNode(XmlDocument doc, TemplateWidgetFlags flags, XmlElement element)
		{
			try
			{
				XmlHelper.WriteElementString(doc, element, "deviceType", this.GetDeviceType().ToString());

				//
				// temporarily mask off property settings which cannot 
				// be turned off by WidgetFlags
				//
				base.WriteToXmlNodeWithIgnore(doc, (TemplateFlags)flags, element, false, false);

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "DeviceName"))
				{
					XmlHelper.WriteElementString(doc, element, "deviceName", this.DeviceName.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarginLeft"))
				{
					XmlHelper.WriteElementString(doc, element, "marginLeft", this.MarginLeft.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarginRight"))
				{
					XmlHelper.WriteElementString(doc, element, "marginRight", this.MarginRight.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarginTop"))
				{
					XmlHelper.WriteElementString(doc, element, "marginTop", this.MarginTop.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarginBottom"))
				{
					XmlHelper.WriteElementString(doc, element, "marginBottom", this.MarginBottom.ToString());
				}

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
				{
					XmlHelper.WriteElementString(doc, element, "tooltipText", this.TooltipText.ToString());
				}

				// The border label list returns null when it has nothing to write, and then no
				// child is appended.
				XmlElement child = this.BorderLabelList.WriteProperties(doc, flags, "borderLabelList");

				if(child != null)
					element.AppendChild(child);

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "AutoSize"))
				{
					XmlHelper.WriteElement(doc, element, "autoSize", this.AutoSize.ToString());
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reads this instance of the DeviceBase class from an XmlNode in the
		/// protocol used by the SolvoTro ActiveX control, GSNetAxLib.
		/// </summary>
		/// 
		/// <param name="node" type="XmlNode">
		/// <para> XML node.</para>
		/// </param>
		/// 
		/// <param name="flags" type="TemplateWidgetFlags">
		/// <para> Flags that indicate what values should be ignored if they are the default value.</para>
		/// </param>
		/// 
		protected virtual void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
		{
			try
			{
				// Each field is set only when its element is present, so anything missing keeps
				// its current value. The property setters run, and so they fire changed events.
				base.ReadFromXmlNodeWithIgnore(node, (TemplateFlags)flags, false, false);

				if(XmlHelper.DoesElementExist(node, "deviceName"))
				{
					DeviceName = XmlHelper.ReadElementString(node, "deviceName");
				}

				if(XmlHelper.DoesElementExist(node, "marginLeft"))
				{
					MarginLeft = XmlHelper.ReadElementInt(node, "marginLeft");
				}

				if(XmlHelper.DoesElementExist(node, "marginRight"))
				{
					MarginRight = XmlHelper.ReadElementInt(node, "marginRight");
				}

				if(XmlHelper.DoesElementExist(node, "marginTop"))
				{
					MarginTop = XmlHelper.ReadElementInt(node, "marginTop");
				}

				if(XmlHelper.DoesElementExist(node, "marginBottom"))
				{
					MarginBottom = XmlHelper.ReadElementInt(node, "marginBottom");
				}

				if(XmlHelper.DoesElementExist(node, "tooltipText"))
				{
					TooltipText = XmlHelper.ReadElementString(node, "tooltipText");
				}

				if(XmlHelper.DoesElementExist(node, "borderLabelList"))
				{
					this.BorderLabelList.ReadProperties(XmlHelper.GetChildNode(node, "borderLabelList"), flags);
				}

				if(XmlHelper.DoesElementExist(node, "autoSize"))
				{
					AutoSize = XmlHelper.ReadElementBoolean(node, "autoSize");
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates an instance of DeviceBase from an
		/// XmlNode in the protocol used by the SolvoTro ActiveX control, GSNetAxLib.
		/// </summary>
		/// 
		/// <param name="node" type="XmlNode">
		/// <para> XML node.</para>
		/// </param>
		/// 
		/// <param name="flags" type="TemplateWidgetFlags">
		/// <para> Flags that indicate what values should be ignored if they are the default value.</para>
		/// </param>
		/// 
		/// <returns type="DeviceBase">
		///	An instance of the DeviceBase class.
		/// </returns>
		/// 
		internal static DeviceBase CreateDeviceFromXML(XmlNode node, TemplateWidgetFlags flags)
		{
			DeviceBase template = null;

			if(XmlHelper.DoesElementExist(node, "deviceType"))
			{
				// Enum.Parse ignores case here. An unknown name throws, and nothing in this method
				// catches it. A deviceType that maps to Custom yields null, and no properties are
				// read.
				template = CreateDeviceClass((DeviceType)Enum.Parse(typeof(DeviceType), XmlHelper.ReadElementString(node, "deviceType"), true));

				if(template != null)
					template.ReadProperties(node, flags);
			}

			return template;
		}

		#endregion

		#region -- [ Methods ] Trivially driven member methods . generate image map info --

		/// <summary>
		/// Append image map areas to an HTML table cell tag.
		/// </summary>
		///	
		/// <param name="output" type="HtmlTextWriter">
		/// <para> HTML text writer object.</para>
		/// </param>
		/// 
		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			if(IsVisible)
			{
				//
				// append image map areas for device
				//
				WriteImageMapRect(output, Rectangle, ImageMapUrl, TooltipText, ImageMapExtraString);
			}

			return;
		}

		#endregion

		#region -- [ Methods ] Layout Management methods --

		/// <summary>
		/// The layout stores each value as a fraction of the parent size so it can be reapplied
		/// after a resize. Example: a width of 200 in a parent 800 wide gives 0.25. A parent
		/// dimension of zero gives infinity or NaN, not an exception.
		/// </summary>
		internal Layout GenerateDeviceLayout(Size parentSize)
		{
			Layout layout = new Layout();

			layout.Width = (float)this.Size.Width/(float)parentSize.Width;
			layout.Height = (float)this.Size.Height/(float)parentSize.Height;
			layout.X = (float)this.Location.X/(float)parentSize.Width;
			layout.Y = (float)this.Location.Y/(float)parentSize.Height;

			return layout;
		}

		internal void DeviceLayout(LayoutData layoutData, int layoutIndex, Size parentSize)
		{
			float width = (float)parentSize.Width;
			float height = (float)parentSize.Height;

			// A negative X or Y means the position is not set, so Location is left as it is. The
			// same rule applies to size below.
			if((((Layout)layoutData[layoutIndex]).X >= 0) && (((Layout)layoutData[layoutIndex]).Y >= 0))
			{
				// Fractions are scaled back by the current parent size and rounded to whole
				// pixels. Example: 0.25 × 801 = 200.25, which rounds to 200.
				this.Location = new Point((int)Math.Round(((Layout)layoutData[layoutIndex]).X*width), (int)Math.Round(((Layout)layoutData[layoutIndex]).Y*height));
			}

			if((((Layout)layoutData[layoutIndex]).Width >= 0) && (((Layout)layoutData[layoutIndex]).Height >= 0))
			{
				this.Size = new Size((int)Math.Round(((Layout)layoutData[layoutIndex]).Width*width), (int)Math.Round(((Layout)layoutData[layoutIndex]).Height*height));
			}
		}

		#endregion

		#region -- [ Methods ] Property read/write from/to xml --

		/// <summary>
		/// Read properties from an XmlNode in the protocol used by the 
		/// SolvoTro ActiveX control, GSNetAxLib.
		/// </summary>
		///	
		/// <param name="node" type="XmlNode">
		/// <para> XML node.</para>
		/// </param>
		///
		/// <param name="flags" type="TemplateWidgetFlags">
		/// <para> Flags that indicate what values should be ignored if they are the default value.</para>
		/// </param>
		/// 
		/// <returns> Returns nothing.</returns>
		/// 
		public void ReadProperties(XmlNode node, TemplateWidgetFlags flags)
		{
			// A null node is ignored and the current settings are left unchanged.
			if(node != null)
			{
				this.ReadDeviceFromXmlNode(node, flags);
			}
		}

		/// <summary>
		/// Write properties to an XmlNode in the protocol used by the 
		/// SolvoTro ActiveX control, GSNetAxLib.
		/// </summary>
		///	
		/// <param name="doc" type="XmlDocument">
		/// <para> XML document.</para>
		/// </param>
		/// 
		/// <param name="flags" type="TemplateWidgetFlags">
		/// <para> Flags that indicate what values should be ignored if they are the default value.</para>
		/// </param>
		///
		/// <returns> Returns an XmlElement object.</returns>
		///
		public XmlElement WriteProperties(XmlDocument doc, TemplateWidgetFlags flags, string nodeName)
		{
			XmlElement element = doc.CreateElement(nodeName);

			this.WriteDeviceToXmlNode(doc, flags, element);

			// An element with no children is reported as null, so the caller can leave it out
			// entirely.
			if (!element.HasChildNodes)
			{
				element = null;
			}

			return element;
		}

		#endregion
	}
}

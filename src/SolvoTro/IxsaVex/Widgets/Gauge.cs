using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml;

using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>The Gauge is a linear measurement device.  It has needles pointing to values on the Gauge's scale</summary>

    [TypeConverter(typeof(GaugeConverter))]
    [CLSCompliant(true)]  
    [Browsable(true)]
    [Description("Expand to see the Gauge Options")]

   
	public class Gauge : LinearScaleDevice
	{
		#region Private Members

		// member variables associated with public properties
		private Border propScaleBorder = new Border();
		/// <summary>
		/// These property objects are created once and their handlers are attached in
		/// CommonConstructor. The getters expose no setter, so the handlers stay attached.
		/// </summary>
		private Background propScaleBackground = new Background();
        /// <summary>
        /// The needle list gets a back pointer to this device in CommonConstructor.
        /// </summary>
        internal NeedleList propNeedleList = new NeedleList();
        
        #endregion

        #region Public Properties
        /// <summary>Expand to see border properties.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [Description("Expand to see border properties."), ReadOnly(true)]
        [System.Web.UI.PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(true)]
		[Category("Scale")]
		virtual public Border ScaleBorder
		{
			get
			{
				return(propScaleBorder);
			}	
		}

        /// <summary>ExpandableObject containing background properties for the scale inside the border. </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
		[Category("Scale")]
		[System.Web.UI.PersistenceMode(PersistenceMode.InnerProperty)]
		[ReadOnly(true)]
		[Description("Expand to see background properties for the scale.")]
        [NotifyParentProperty(true)] 
        virtual public Background ScaleBackground
		{
			get
			{
				return(propScaleBackground);
			}
		}

        /// <summary>Pushbutton for popping up the NeedleList dialog.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.Web.UI.PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(true)]
		[Category("Scale")]
		[Editor(typeof(NeedleListEditor), typeof(UITypeEditor)),
		Description("Press the button to pop up the needle list dialog.")]
		[NotifyParentProperty(true)]
		public NeedleList NeedleList
		{
			get
			{
				return(propNeedleList);
			}
		}

        #endregion


        #region Constructors/Destructors/CommonConstructor

        /// <summary>default constructor chains to the contructor that takes the name of the device.</summary>
        public Gauge():base("Gauge")
        {
            CommonConstructor();
        }

        /// <summary>Constructor used to initialize the Gauge with a given device name.</summary>
        /// <param name="deviceName">The name used to identify the device.</param>
        public Gauge(string deviceName) : base(deviceName)
        {
        	CommonConstructor();
        }

        
        /// <summary>
        /// need the destructor in order to make sure we don't have any
        /// leftover event handlers registered with the needles.
        /// </summary>
        ~Gauge()
        {
            // The finalizer walks the needle list and detaches each PropertyChangedHandlerProxy
            // from its needle.
            foreach(LinearNeedle n in NeedleList)
            {
                n.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandlerProxy);
            }
        }
        /// <summary>
        /// called from all constructors to write initialication data
        /// </summary>
        private void CommonConstructor()
        {
            // A change to the border or background raises this device's changed handling.
            propScaleBorder.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
            propScaleBackground.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
            propNeedleList.SetDeviceBackPointer(this);
        }

        #endregion
    #region Public Methods

        /// <summary>Gets the type of device.</summary>
        /// <returns>An enumerated type value specifying the device type.</returns>
        public override DeviceType GetDeviceType()
        {
            return DeviceType.Gauge;
        }

		/// <summary>Implementation of abstract method needed to paint on screen.</summary>
		/// <param name="e">The PainteventArgs passed in by the Winforms event handling mechanism.</param>
		protected override void PaintLinearScaleDevice(PaintEventArgs e)
        {
            // set up the graphics environment
			SmoothingMode previousSetting = e.Graphics.SmoothingMode;
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

				// Paint order sets the layering: background, then fill bands, then border, then
				// ticks, then needles on top.
				propScaleBackground.FillRect(e, this.scaleRectInt);

                PaintFillConditions(e, scaleRectInt); // Draw the inners of the list

				propScaleBorder.Paint(e, scaleRectInt.Location, scaleRectInt.Size);

				// paints the scale on the screen and set the tick positions.
				PaintScale(e);

                // Smoothing is restored before the needles, so they draw with the caller's mode.
                e.Graphics.SmoothingMode = previousSetting;
                // paint all of the needles onto the scale
				foreach(LinearNeedle n in NeedleList)
				{
					n.Paint(e);
				}
			}
			catch(Exception)
			{
				// On failure the smoothing mode is still restored before the exception is
				// swallowed.
				e.Graphics.SmoothingMode = previousSetting;
			}
		}

        /// <summary>Convenience method to determine whether the point is inside any of the needles.</summary>
        /// <param name="p">The designtime point.</param>
        /// <param name="widgetArgs">The widget mouse args from the Winforms event handler.</param>
        /// <returns>True if point is in any of the inner needles, false otherwise.</returns>
        protected override bool IsPointInSubObject(Point p, WidgetMouseEventArgs widgetArgs)
        {
            // Needles later in the list are painted over earlier ones, so the search runs from the
            // end to find the top one first.
            bool inNeedle = false;

            // iterate in reverse order so we get the needle on top
            for (int ii = NeedleList.Count - 1; ii >= 0; ii--)
            {
                NeedleBase nb = (NeedleBase)NeedleList[ii];
                if (nb.IsPointInNeedle(p, widgetArgs))
                {
                    inNeedle = true;
                    break;
                }
            }
            return(inNeedle);
        }
		#endregion

		#region Save and Load Private Properties

		///<summary>Writes the device properties to the XML node.</summary>
		///<param name="doc">Owner document for all XmlNodes</param>
		///<param name="flags"><see cref="WidgetFlags"/> for determining if default values 
		///should be written/ignored./></param>
		///<param name="element">The XmlElement node to place this objects properties into.</param>
		protected override void WriteDeviceToXmlNode(XmlDocument doc, 
            TemplateWidgetFlags flags, XmlElement element)
		{
			try
			{
				// The base properties are written first, then the nested border, background and
				// needle elements.
				base.WriteDeviceToXmlNode (doc, flags, element);

                // the properties at this level of the class hierarchy
				XmlElement obj = ScaleBorder.WriteProperties(doc, flags, "scaleBorder");
                // WriteProperties can return null, and the element is only appended when it did
                // not.
                if (obj != null)
                {
                    element.AppendChild(obj);
                }
				obj = ScaleBackground.WriteProperties(doc, flags, "scaleBackground");
                if (obj != null)
                {
                    element.AppendChild(obj);
                }
				obj = NeedleList.WriteProperties(doc, flags, "needleList");
                if (obj != null)
                {
                    element.AppendChild(obj);
                }

			}catch(Exception)
			{
			}
		}


		/// <summary>Gets the properties from the passed in XML node.
        /// If a property does not exist in the node, then the member
        /// variable is set to a the value of the default attribute (which is embedded in the
        /// property declaration).</summary>
		/// <param name="node">The node to read from</param>
		/// <param name="flags">WidgetFlags to use in determining if default values were saved.</param>
		protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
		{
			try
			{
				// Missing child elements leave the current border, background and needle values
				// unchanged.
				base.ReadDeviceFromXmlNode (node, flags);

                // the properties at this level of the class hierarchy
				if (XmlHelper.DoesElementExist(node, "scaleBorder"))
				{
					ScaleBorder.ReadProperties(XmlHelper.GetChildNode(node, "scaleBorder"), flags);
				}
				if (XmlHelper.DoesElementExist(node, "scaleBackground"))
				{
					ScaleBackground.ReadProperties(XmlHelper.GetChildNode(node, "scaleBackground"), flags);
				}
				if (XmlHelper.DoesElementExist(node, "needleList"))
				{
					NeedleList.ReadProperties(XmlHelper.GetChildNode(node, "needleList"), flags);
				}
			}catch(Exception)
			{
			}
		}

        /// <summary>Writes the image map information of the needles, then that of the device itself.</summary>
        public override void WriteImageMapInfo(HtmlTextWriter output)
        {
            if (IsVisible)
            {
                // The needles are written before the device itself, so their image map areas come
                // before the device's own area in the output.
                this.NeedleList.WriteImageMapInfo(output, this.Location);
                base.WriteImageMapInfo(output);
            }
        }
        #endregion
	}

    /// <summary>
    /// this class is used to change the deisgn time veiw of the gauge in the property browser
    /// to the devicename
    /// </summary>
    class GaugeConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {   
            // InstanceDescriptor support lets the designer serialize a Gauge as a call to its
            // parameterless constructor.
            if (destinationType == typeof(Gauge))
                return true;
            
            else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;
            
            return base.CanConvertTo(context, destinationType);
        }    
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {            
            // CanConvertFrom reports true for strings, but this class has no ConvertFrom override.
            if (sourceType == typeof(string) )
            { 
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {            
            if(destinationType == typeof(string) && value is Gauge)
            {
                Gauge p = (Gauge) value;
                // The property grid shows the device name as the text of the collapsed node.
                return p.DeviceName;
           }
            
            else if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is Gauge)
            {
                ConstructorInfo ci = null;
                ci = typeof(Gauge).GetConstructor(System.Type.EmptyTypes);
                // The descriptor is marked incomplete (false), so the designer also serializes the
                // properties after construction.
                return new InstanceDescriptor(ci, new object[]{}, false);
            }            
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
}

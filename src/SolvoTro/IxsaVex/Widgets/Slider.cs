/*
 * A slider device: a linear scale drawn as a sunken rectangular track, with an optional fill up to
 * the needle and exactly one SliderNeedle. The constructors create the two backgrounds and the
 * needle, point the needle at this device and subscribe PropertyChangedHandler to all three, so
 * edits to them reach the device. Painting draws track, fill, border and scale with smoothing off,
 * then the needle with the caller's smoothing restored. XML output adds the slider width, the fill
 * flag and nested elements for the three sub-objects after the base device data.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using SolvoTro.GSNet.Widgets;
namespace SolvoTro.IxsaVex.Widgets {
	[CLSCompliant(true)]
	[Browsable(true)]
	[TypeConverter(typeof(SolvoTro.IxsaVex.Widgets.SliderConverter))]
	[DescriptionAttribute("Expand to see the Slider Options")]
	public class Slider:LinearScaleDevice {
		
		//////////////////////////////////////////////////////////////////
		// 
		// Slider object instances
		//
		//////////////////////////////////////////////////////////////////
		
		/// <value>The <see cref="T:SolvoTro.IxsaVex.Charting.Background"/> settings for the bar.</value>
		private SolvoTro.GSNet.Charting.Background propSliderBackground;
		
		/// <value>The <see cref="T:SolvoTro.IxsaVex.Charting.Background"/> settings for the needle fill.</value>
		private SolvoTro.GSNet.Charting.Background propNeedleFill;
		
		/// <value>Whether to fill the area under the needle.</value>
		private bool propNeedleFillEnabled;
		
		/// <value>The <see cref="T:SolvoTro.IxsaVex.Widgets.SliderNeedle"/> for this device.</value>
		private SliderNeedle propNeedle;
		
		/// <value>The width of the Slider column in [points]</value>
		private int propSliderWidth;
		
		// Rectangle that can be used to determine whether to mouse pointer is in the slider area.			
		private Rectangle sliderRect;
		/// <summary>
		/// The border call offsets sliderRect by Location, so this rectangle is kept relative to
		/// the device location. needleFillRect is the area filled when NeedleFillEnabled is true.
		/// </summary>
		private Rectangle needleFillRect;

		
		/*****************************************************************************
		 * Slider Abstract Data Members
		 ****************************************************************************/		
		[Category("Slider"), Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Expand to see background properties.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty), ReadOnly(true)]
        public virtual SolvoTro.GSNet.Charting.Background SliderBackground { 
			// Read-only. The instance is created once in the constructor and edited in place, and
			// the designer persists its contents rather than replacing it.
			get { 
				return propSliderBackground;
			}
		}

		[Category("Slider"), Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Expand to see needle fill properties.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty), ReadOnly(true)]
        public virtual SolvoTro.GSNet.Charting.Background NeedleFill { 
			get { 
				return propNeedleFill;
			}
		}
		

		/// <summary>
		/// When true, painting fills needleFillRect with NeedleFill and draws the fill conditions
		/// over it.
		/// </summary>
		[Category("Slider"), Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Set to true to enable filling the slider up to the needle.")]
		[DefaultValue(false)]
		public bool NeedleFillEnabled { 
			get { return propNeedleFillEnabled; } 
			set { propNeedleFillEnabled = value; FireChangedEvent(); }
		}
		
		[Category("Slider"), Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Expand to see needle properties.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty), ReadOnly(true)]
        public virtual SliderNeedle Needle { 
			// The single needle of this device. XML reading updates this same instance instead of
			// replacing it, so its device link and event subscription survive.
			get {return propNeedle; }
		}

		/// <summary>Gets and sets slider width.</summary>
		[Category("Slider"), Description("Gets and sets slider width."),DefaultValue(22),Browsable(true)]
		[NotifyParentProperty(true)]
		public int SliderWidth {
			// Written as "sliderWidth" unless IgnoreDefaultValue allows it to be skipped.
			get { return propSliderWidth; }
			set { propSliderWidth = value; FireChangedEvent(); }
		}

		/// <summary>
		/// With no name given, the device is named "Slider".
		/// </summary>
		public Slider() : base("Slider")
		{
			CommonConstructor();
		}

		public Slider(string deviceName) : base(deviceName)
		{
			CommonConstructor();
		}

		/// <summary>
		/// The needle is linked to this device before its change event is subscribed. The change
		/// event fired by that assignment therefore does not reach this device's handler.
		/// </summary>
		private void CommonConstructor() 
		{
			propSliderBackground = new SolvoTro.GSNet.Charting.Background();
			propSliderBackground.PropertyChangedEvent +=new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propNeedleFill = new SolvoTro.GSNet.Charting.Background();
            propNeedleFill.PropertyChangedEvent += new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propNeedle = new SliderNeedle();
			propNeedle.LinearScaleDevice = this;
			propNeedle.PropertyChangedEvent +=new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}
		/// <summary>
		/// Only the needle takes part in hit testing here, so a point on the bare track matches no
		/// sub-object.
		/// </summary>
		protected override bool IsPointInSubObject(Point p, WidgetMouseEventArgs widgetArgs) {
			return (Needle.IsPointInNeedle(p, widgetArgs));
		}
		
		public override DeviceType GetDeviceType() 
		{
			return DeviceType.Slider;
		}
		
		/// <summary>
		/// The current smoothing mode is saved so it can be restored both after the rectangles and
		/// on failure. The order is track, fill and fill conditions, border, scale, then the needle
		/// last so it stays on top.
		/// </summary>
		protected override void PaintLinearScaleDevice(PaintEventArgs e)	{
			SmoothingMode sm = e.Graphics.SmoothingMode;
			try { 
				// Smoothing is turned off for the axis-aligned rectangles and the 3D border. It is
				// restored before the needle is painted, so the needle uses the caller's mode.
				e.Graphics.SmoothingMode = SmoothingMode.None;
				propSliderBackground.FillRect(e,sliderRect);
				if (propNeedleFillEnabled) { 
					propNeedleFill.FillRect(e, needleFillRect);
					PaintFillConditions(e, needleFillRect);
				}
			
				//Paint 3D Border.
                ControlPaint.DrawBorder3D(e.Graphics, sliderRect.X + this.Location.X, sliderRect.Y + this.Location.Y, sliderRect.Width, sliderRect.Height, Border3DStyle.Sunken);
				
				PaintScale (e); 		
				//restore smothing mode
				e.Graphics.SmoothingMode = sm;
				propNeedle.Paint(e);
			}
			catch(Exception ) {
				e.Graphics.SmoothingMode = sm;
			}
		}
		
		/// <summary>
		/// Base device data is written first, then the two scalar values, then the child elements
		/// for track background, needle fill and needle. Any child that returns null is not
		/// appended.
		/// </summary>
		protected override void WriteDeviceToXmlNode(XmlDocument doc, TemplateWidgetFlags flags, XmlElement element) { 
			try	{ 
				base.WriteDeviceToXmlNode(doc,flags, element);	

				if (!(SolvoTro.IxsaVex.Charting.XmlHelper.IgnoreDefaultValue(flags, this, "SliderWidth"))) {
					SolvoTro.IxsaVex.Charting.XmlHelper.WriteElementString(doc, element , "sliderWidth", SliderWidth.ToString());	
				}

				if (!(SolvoTro.IxsaVex.Charting.XmlHelper.IgnoreDefaultValue(flags, this, "NeedleFillEnabled"))) {
					SolvoTro.IxsaVex.Charting.XmlHelper.WriteElementString(doc, element , "needleFillEnabled", NeedleFillEnabled.ToString());	
				}

				XmlElement node;
				node = SliderBackground.WriteProperties(doc, flags, "sliderBackground");
				if (node != null)
					element.AppendChild(node);
				
				node = NeedleFill.WriteProperties(doc, flags, "needleFill");
				if (node != null)
					element.AppendChild(node);
			
				node = Needle.WriteProperties(doc, flags, "needle");
				if (node != null)
					element.AppendChild(node);
			}
			catch(Exception ) {}
		}

        /// <summary>
        /// Each part is read only when its element exists, so missing parts keep their current
        /// values. Setters raise the change event as values are applied.
        /// </summary>
        protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
        {	
			try {
				base.ReadDeviceFromXmlNode(node,flags);	
								
				if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "sliderWidth")) {
					SliderWidth = SolvoTro.IxsaVex.Charting.XmlHelper.ReadElementInt(node, "sliderWidth");
				}
				
				if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "needleFillEnabled")) {
					NeedleFillEnabled = SolvoTro.IxsaVex.Charting.XmlHelper.ReadElementBoolean(node, "needleFillEnabled");
				}

                if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "sliderBackground")) {
					this.SliderBackground.ReadProperties(SolvoTro.IxsaVex.Charting.XmlHelper.GetChildNode(node, "sliderBackground"), flags);
                }

				if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "needleFill")) {
					this.NeedleFill.ReadProperties(SolvoTro.IxsaVex.Charting.XmlHelper.GetChildNode(node, "needleFill"), flags);
                }

                if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "needle")) {
					this.Needle.ReadProperties(SolvoTro.IxsaVex.Charting.XmlHelper.GetChildNode(node, "needle"), flags);
                }
			}
			catch(Exception ) {}
		} 

	
		/// <summary>
		/// Nothing is written while the device is hidden. The needle is written before the base
		/// entries and gets the device Location as its offset.
		/// </summary>
		public override void WriteImageMapInfo(HtmlTextWriter output) {
			// Write out each thingy.
			if (IsVisible) {
				Needle.WriteImageMapInfo(output, Location);
				base.WriteImageMapInfo(output);
			}
		}

	}

	/// <summary>
	/// Shows a slider by its DeviceName in property grids and describes it for designer code
	/// through the parameterless constructor.
	/// </summary>
	internal class SliderConverter : ExpandableObjectConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Slider))
                return true;

            if (destinationType == typeof(InstanceDescriptor))
                return true;

			return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);

        }

        public override object ConvertTo(ITypeDescriptorContext context, 
            System.Globalization.CultureInfo culture, 
            object value, Type destinationType)
        {
			if (destinationType == typeof(string) && value is Slider) {
				Slider o = (Slider)value;
                return o.DeviceName ;
            }
			else if (destinationType == typeof(InstanceDescriptor) && value is Slider) {
                ConstructorInfo constructorInfo = null;					
					constructorInfo = typeof(Slider).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(constructorInfo, new Object[]{}, false);
            }

			return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

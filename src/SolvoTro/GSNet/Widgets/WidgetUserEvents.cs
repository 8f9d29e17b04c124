using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing ;
using System.Xml;
using System.Drawing.Drawing2D ;

using SolvoTro.GSNet.Charting ;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Widgets;



namespace SolvoTro.GSNet.Widgets
{
	/// <summary>
	/// Represents base mouse event args.
	/// </summary>
	public class WidgetMouseEventArgs : System.EventArgs
	{
		public WidgetMouseEventArgs()
		{
		}

		/// <summary>A mouse event at widgetPoint (widget coordinates).</summary>
		public WidgetMouseEventArgs(EventType eventType, SolvoTro.IxsaVex.Charting.ButtonState buttonState, System.Drawing.Point widgetPoint,
			System.Windows.Forms.MouseButtons mouseButtons, int buttonClicks, int wheelDetents)
		{
			propEventType = eventType;
			propButtonState = buttonState;
			propWidgetPt = widgetPoint;
			propMouseButtons = mouseButtons;
			propButtonClicks = buttonClicks;
			propWheelDetents = wheelDetents;
		}

		/// <summary>
		/// Gets / Sets the event type of the user event.
		/// DOWN,MOVE,HOVER,WHEEL, or UP.
		/// </summary>
		public EventType EventType
		{
			get
			{
				return propEventType;
			}
			set
			{
				propEventType = value;
			}
		}
		private EventType propEventType ;

		
		
		/// <summary>
		/// Gets / Sets the X and Y coordinate of the mouse event for the Widget
		/// </summary>
		public System.Drawing.Point WidgetPoint
		{
			get
			{
				return propWidgetPt;
			}
			set
			{
				propWidgetPt = value;
			}
		}
		private System.Drawing.Point propWidgetPt;

		/// <summary>
		/// Gets / Sets the X and Y position in device coordinates based on the screen or printer device
		/// </summary>
		public System.Drawing.Point DevicePt
		{
			get
			{
				return propDevicePt;
			}
			set
			{
				propDevicePt = value;
			}
		}
		private System.Drawing.Point propDevicePt;
		/// <summary>
		/// Gets / Sets the value of the mouse event MouseButtons extracted from the MouseEventArgs
		/// </summary>
		public System.Windows.Forms.MouseButtons MouseButtons
		{
			get
			{
				return propMouseButtons;
			}
			set
			{
				propMouseButtons = value;
			}
		}
		private System.Windows.Forms.MouseButtons propMouseButtons;

	
		/// <summary>
		/// Gets / Sets the number of mouse event Button Clicks
		/// </summary>
		public int ButtonClicks
		{
			get
			{
				return propButtonClicks;
			}
			set
			{
				propButtonClicks = value;
			}
		}
		private int propButtonClicks;

	
	
		/// <summary>
		/// Gets / Sets the number of mouse wheel detents
		/// </summary>
		public int WheelDetents
		{
			get
			{
				return propWheelDetents;
			}
			set
			{
				propWheelDetents = value;
			}
		}
		private int propWheelDetents ;


		/// <summary>
		/// Gets / Sets the mouse button pressed state.
		/// UP,or DOWN.
		/// </summary>
		public SolvoTro.IxsaVex.Charting.ButtonState ButtonState
		{
			get
			{
				return propButtonState;
			}
			set
			{
				propButtonState = value;
			}
		}
		private SolvoTro.IxsaVex.Charting.ButtonState propButtonState ;



		
		
		/// <summary>
		/// Gets / Sets the UserEvent Sender object
		/// </summary>
		public PropertyObject Sender
		{
			get
			{
				return propSender;
			}
			set
			{
				propSender = value;
			}
		}
		private PropertyObject propSender ;
		
		/// <summary>
		/// Gets / Sets the senders object type
		/// </summary>
		public Type SenderType
		{
			get
			{
				return propSenderType;
			}
			set
			{
				propSenderType = value;
			}
		}
		private Type propSenderType;
		
		/// <summary>
		/// Gets / Sets the widget NeedleBase object.
		/// </summary>
		public NeedleBase Needle
		{
			get
			{
				return propNeedle;
			}
			set
			{
				propNeedle = value;
			}
		}
		private NeedleBase propNeedle ;
		
		/// <summary>
		/// Gets /Sets the widget NeedleBase type
		/// </summary>
		public Type NeedleType
		{
			get
			{
				return propNeedleType;
			}
			set
			{
				propNeedleType = value ;
			}
		}
		private Type propNeedleType ;
		
		/// <summary>
		/// Gets /Sets the widget MeterZone object.
		/// </summary>
		public MeterZone MeterZone
		{
			get
			{
				return propMeterZone;
			}
			set
			{
				propMeterZone = value ;
			}
		}
		private MeterZone propMeterZone;
		
		/// <summary>
		/// Gets /Sets the widget Bulb object.
		/// </summary>
		public Bulb Bulb
		{
			get
			{
				return propBulb;
			}
			set
			{
				propBulb = value ;
			}
		}
		private Bulb propBulb;
		
		/// <summary>
		/// Gets/Sets the scale value object based on the mouse event.
		/// </summary>
		public double ScaleValue
		{
			get
			{
				return propScaleValue;
			}
			set
			{
				propScaleValue = value;
			}
		}
		private double propScaleValue;

		/// <summary>
		/// Gets/Sets the tooltip text for the control or compnonet hit by the event
		/// </summary>
		public string ToolTipText
		{
			get
			{
				return propToolTipText ;
			}
			set
			{
				propToolTipText = value  ;

			}
		}
		/// <summary>
		/// Internal so the assembly can set the text directly; it stays null until someone assigns
		/// it.
		/// </summary>
		internal string propToolTipText = null ;


		/// <summary>
		/// Core debug support
		/// </summary>
		public override string ToString() 
		{
		
			// Builds an XML-like debug string; the tags are only for reading and are not parsed
			// back anywhere.
			string s = "<BaseMouseEventArgs> <" ;
		
			s+= base.ToString() ;
		
			s += "EventType=\"" + this.propEventType + "\" " ;

			s += "WidgetPoint=\"" + this.propWidgetPt + "\" " ;
			
			s += "MouseButtons=\"" + this.propMouseButtons + "\" " ;

			s += "ButtonClicks=\"" + this.propButtonClicks + "\" " ;

			s += "WheelDetents=\"" + this.propWheelDetents + "\" " ;

			s += "ButtonState=\"" + this.propButtonState + "\" " ;
			
			// Goes through the property, so a null tooltip text shows as empty quotes.
			s += "ToolTipText=\"" + this.ToolTipText + "\" " ;

			s += "/> </BaseMouseEventArgs>" ;
			
			return s ;
		}

	}

	/// <summary>
	/// Class that extends the ChartChangedEventArgs class.
	/// </summary>
	/// 
	public class WidgetChangedEventArgs : ChartChangedEventArgs
	{
		
					
		/// <summary>
		/// Constructor for the WidgetChangedEventArgs class.
		/// </summary>
		public WidgetChangedEventArgs():base()
		{	
		}
	}

	/// <summary>
	/// Adds nothing to the chart selection arguments; it exists so widget handlers can have their
	/// own argument type.
	/// </summary>
	public class WidgetSelectionChangedEventArgs : ChartSelectionChangedEventArgs
	{
		
					
		/// <summary>
		/// Constructor for the WidgetSelectionChangedEventArgs class.
		/// </summary>
		public WidgetSelectionChangedEventArgs():base()
		{	
		}
	}

}
	namespace SolvoTro.GSNet.Widgets
	{
	/// <summary>
	/// Defines for the IDE a simple collection object for Charting property objects.
	/// </summary>
	/// 
	[TypeConverterAttribute(typeof(WidgetEventWrapperConverter))]
	[DescriptionAttribute("Expand to see possible Widget events.")]
	[BrowsableAttribute(true)]
	public class WidgetEventWrapper : PropertyObject
	{

		/// <summary>
		/// Defines the enable widget mouse click event.
		/// </summary>
		/// 
		internal bool propEnableWidgetMouseClickEvent = false ;



		/// <summary>
		/// The default of false matches the field's start value, so the grid only shows the value
		/// in bold and the template only writes it when it is enabled.
		/// </summary>
		[BrowsableAttribute(true), NotifyParentPropertyAttribute(true)
			,DefaultValueAttribute(false)
			,DescriptionAttribute("This event is fired when a mouse click occurs anywhere in the Widget.")
		]
		public bool EnableWidgetMouseClickEvent
		{
			get
			{
				return propEnableWidgetMouseClickEvent ;
			}
			set 
			{
				propEnableWidgetMouseClickEvent = value ;

			}
		}

		/// <summary>
		/// Defines the enable widget mouse move event.
		/// </summary>
		/// 
		internal bool propEnableWidgetMouseMoveEvent = false ;


		[BrowsableAttribute(true), NotifyParentPropertyAttribute(true)
			,DefaultValueAttribute(false)
			,DescriptionAttribute("This event is fired when a mouse move occurs anywhere in the Widget.")
		]
		public bool EnableWidgetMouseMoveEvent
		{
			get
			{
				return propEnableWidgetMouseMoveEvent ;
			}
			set 
			{
				propEnableWidgetMouseMoveEvent = value ;

			}
		}

		/// <summary>
		/// Defines the enable widget mouse hover event.
		/// </summary>
		/// 
		internal bool propEnableWidgetMouseHoverEvent = false ;



		[BrowsableAttribute(true), NotifyParentPropertyAttribute(true)
			,DefaultValueAttribute(false)
			,DescriptionAttribute("This event is fired when a mouse hover occurs anywhere in the Widget.")
		]
		public bool EnableWidgetMouseHoverEvent
		{
			get
			{
				return propEnableWidgetMouseHoverEvent ;
			}
			set 
			{
				propEnableWidgetMouseHoverEvent = value ;

			}
		}
		
		/// <summary>
		/// Defines the enable widget mouse wheel event.
		/// </summary>
		/// 
		internal bool propEnableWidgetMouseWheelEvent = false ;



		[BrowsableAttribute(true), NotifyParentPropertyAttribute(true)
			,DefaultValueAttribute(false)
			,DescriptionAttribute("This event is fired when a mouse wheel occurs anywhere in the Widget.")
		]
		public bool EnableWidgetMouseWheelEvent
		{
			get
			{
				return propEnableWidgetMouseWheelEvent ;
			}
			set 
			{
				propEnableWidgetMouseWheelEvent = value ;

			}
		}
		
		


		/// <summary>
		/// Constructor for the WidgetEventWrapper class.
		/// </summary>
		public WidgetEventWrapper()
		{
			
		}


		/// <summary>
		/// Write the attribute information to the xmlnode based on Template flags
		/// </summary>
		/// <param name="doc">updates to add to the template file</param>
		/// <param name="flags">flag based on database and graph table.</param>
		/// <param name="element">Xmlnode of this object.</param>
		protected override void WriteToXmlNode( XmlDocument doc,
			TemplateFlags flags,
			XmlElement element )		
		{
			// Each flag is written on its own; when IgnoreDefaultValue says to skip a flag, its
			// element is left out, and reading then keeps the current value.
			try
			{
				// The property names passed in must match the public property names, because they
				// are used to look up the default; the XML element names use a lowercase first
				// letter.
				if (!XmlHelper.IgnoreDefaultValue( flags ,this,"EnableWidgetMouseClickEvent"))
					XmlHelper.WriteElementString(doc,element,"enableWidgetMouseClickEvent",this.EnableWidgetMouseClickEvent.ToString());
				if (!XmlHelper.IgnoreDefaultValue( flags ,this,"EnableWidgetMouseMoveEvent"))
					XmlHelper.WriteElementString(doc,element,"enableWidgetMouseMoveEvent" ,this.EnableWidgetMouseMoveEvent.ToString () );
				if (!XmlHelper.IgnoreDefaultValue( flags ,this,"EnableWidgetMouseHoverEvent"))
					XmlHelper.WriteElementString(doc,element,"enableWidgetMouseHoverEvent" ,this.EnableWidgetMouseHoverEvent.ToString () );
				if (!XmlHelper.IgnoreDefaultValue( flags ,this,"EnableWidgetMouseWheelEvent"))
					XmlHelper.WriteElementString(doc,element,"enableWidgetMouseWheelEvent" ,this.EnableWidgetMouseWheelEvent.ToString () );
			}
			catch( System.Exception)
			{
			}

		}

		/// <summary>
		/// Read attribute information from xmlnode for this parent chart object.
		/// </summary>
		/// <param name="node">Xmlnode.</param>
		/// <param name="flags">Flag for current template use.</param>

		protected override void ReadFromXmlNode( XmlNode node, 
			TemplateFlags flags )
		{
			// A missing element leaves the flag as it is, so templates that lack these entries
			// keep the current settings, which start out false.
			try
			{
				if (XmlHelper.DoesElementExist(node,"enableWidgetMouseClickEvent"))
					this.EnableWidgetMouseClickEvent = XmlHelper.ReadElementBoolean(node,"enableWidgetMouseClickEvent");
				if (XmlHelper.DoesElementExist(node,"enableWidgetMouseMoveEvent"))
					this.EnableWidgetMouseMoveEvent     = XmlHelper.ReadElementBoolean (node,"enableWidgetMouseMoveEvent");
				if (XmlHelper.DoesElementExist(node,"enableWidgetMouseHoverEvent"))
					this.EnableWidgetMouseHoverEvent    = XmlHelper.ReadElementBoolean (node,"enableWidgetMouseHoverEvent");
				if (XmlHelper.DoesElementExist(node,"enableWidgetMouseWheelEvent"))
					this.EnableWidgetMouseWheelEvent    = XmlHelper.ReadElementBoolean (node,"enableWidgetMouseWheelEvent");
			}
			catch( System.Exception )
			{
			}
			

		}
		


	}
}

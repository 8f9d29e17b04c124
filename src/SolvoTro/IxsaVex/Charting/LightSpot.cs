/*
 * Paints an elliptical spot of light over a chart area that fades from a center color to an edge
 * color, and saves and restores its settings as XML. Position and size are percentages of
 * paintRect. The setters store into internal fields and raise FireChangedEvent, and PaintEffect
 * reads them to build one ellipse path filled with a path gradient. Unlike CircularLighting, it
 * draws in paintRect's own coordinates without changing the graphics transform. The XML methods
 * and the converter follow the same pattern as that class.
 */
using System;
using System.ComponentModel;
using System.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The initial field values match each DefaultValue attribute. The converter makes the effect
	/// expandable in a property grid.
	/// </summary>
	[TypeConverter(typeof(LightSpotConverter))]
	public class LightSpot : SpecialEffectBase        
	{

	
		#region Properties	
		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),                       
		DefaultValue(20),
		Description("Assigns the x location of the center of the light spot.")]
		public int XPercent
		{
			get{return propXPercent;}
			
			set
			{
				// A value outside 0 to 100 is ignored and raises no change event. The percentage
				// is of paintRect's width, measured from its left edge.
				if ((value <= 100) && (value >= 0))
				{
					propXPercent = value;					
					FireChangedEvent();
				}				
			}	
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),                       
		DefaultValue(20),
		Description("Assigns the y location of the center of the light spot.")]
		public int YPercent
		{
			get{return propYPercent;}
			
			set
			{
				// Uses the same range rule as XPercent, as a percentage of paintRect's height
				// measured from its top edge.
				if ((value <= 100) && (value >= 0))
				{
					propYPercent = value;					
					FireChangedEvent();
				}				
			}	
		}		

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),                       
		DefaultValue(125),
		Description("Assigns the light spot's width.")]
		public int WidthPercent
		{
			get{return propWidthPercent;}
			// Unlike the position, the size has no range check, and any int is stored. Values
			// above 100, such as the default 125, make the spot larger than the paint area.
			set{propWidthPercent = value; FireChangedEvent();}
		}		
		
		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),        
		Category("Special Effect"),                       
		DefaultValue(125),
		Description("Assigns the light spot's height.")]
		public int HeightPercent
		{
			get{return propHeightPercent;}
			// Any int is stored here too. A value of 100 makes the ellipse as tall as paintRect.
			set{propHeightPercent= value; FireChangedEvent();}
		}		

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),			          
		Description("Assigns the color of the center of the light spot.")]		
		public Color CenterColor
		{ 
			get{return this.propCenterColor;}
			set
			{
				propCenterColor = value;
				FireChangedEvent();				
			}
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),			          
		Description("Assigns the color at the edget of the light spot.")]		
		public Color EdgeColor
		{ 
			get{return this.propEdgeColor;}
			set
			{
				propEdgeColor = value;
				FireChangedEvent();				
			}
		}		
		#endregion



		/// <summary>
		/// The backing fields are internal, so code elsewhere in the assembly can set them directly
		/// and skip the position range checks and change events.
		/// </summary>
		internal int propXPercent = 20;
		internal int propYPercent = 20;
		internal int propWidthPercent = 125;
		internal int propHeightPercent = 125;
		internal Color propCenterColor = Color.WhiteSmoke;
		/// <summary>
		/// The default is fully transparent black, so unless EdgeColor is changed the spot fades to
		/// nothing at its rim.
		/// </summary>
		internal Color propEdgeColor = Color.FromArgb(0,0,0,0);


		#region Constructor

		/// <summary>
		/// This is the public parameterless constructor that LightSpotConverter looks up by
		/// reflection for its InstanceDescriptor.
		/// </summary>
		public LightSpot():base()
		{
		}

		#endregion
		public override void PaintEffect(Graphics gfx)
		{
			// Exceptions while painting are caught and discarded, and the spot is left undrawn.
			try
			{
				// The path is disposed when this using block ends, after the brush built from it
				// has filled it.
				using (GraphicsPath gp = new GraphicsPath())
				{
					// Compute the light spot center
					PointF lightSpotCenter = new PointF();

					if ((XPercent == 0) && (YPercent != 0))
					{
						lightSpotCenter = new PointF(paintRect.X, 
							paintRect.Y + (paintRect.Height * 
							((float)YPercent/ 100f)));
					}
					else if ((XPercent != 0) && (YPercent == 0))
					{
						lightSpotCenter = new PointF(paintRect.X + (paintRect.Width * 
							((float)XPercent / 100f)),
							paintRect.Y);						
					}
					else if ((XPercent != 0) && (YPercent != 0))
					{
						// Example: a paintRect at (10, 20) measuring 200 by 100, with both
						// percentages at 20, gives a center of (50, 40).
						lightSpotCenter = new PointF(paintRect.X + (paintRect.Width * 	
							((float)XPercent / 100f)),
							paintRect.Y + (paintRect.Height * ((float)YPercent/ 100f)));							
					}

					// Compute the light spot elipse size
					SizeF lightSpotSize = new SizeF();

					// When exactly one size percentage is zero, that dimension is set to one pixel
					// instead of zero, so the ellipse keeps some thickness.
					if ((WidthPercent != 0) && (HeightPercent == 0))						
					{
						lightSpotSize = new SizeF(paintRect.Width * 
							((float)WidthPercent / 100f),1 );						
					}
					else if ((WidthPercent == 0) && (HeightPercent != 0))
					{
						lightSpotSize = new SizeF(1 , 
							paintRect.Height * ((float)HeightPercent / 100f));													
					}
					else if ((WidthPercent != 0) && (HeightPercent != 0))
					{
						// With the defaults of 125 and the 200 by 100 example, the ellipse is 250
						// by 125.
						lightSpotSize = new SizeF(paintRect.Width * 
							((float)WidthPercent / 100f), 
							paintRect.Height * ((float)HeightPercent/ 100f));
					}

					// Find the bounding rect of the light spot
					PointF lightCellEdgePoint = new PointF(
						lightSpotCenter.X - (lightSpotSize.Width / 2),
						lightSpotCenter.Y - (lightSpotSize.Height / 2));					

					// The bounding rectangle is shifted back by half the size, so the ellipse is
					// centered on lightSpotCenter. In the example its corner is (-75, -22.5), so
					// the ellipse extends beyond paintRect.
					RectangleF lightSpotBound = new RectangleF(
						lightCellEdgePoint, lightSpotSize);

					// Add the elipes to the path			
					gp.AddEllipse(lightSpotBound);

					// A PathGradientBrush takes its center point from the path. CenterColor
					// therefore sits at the middle of the ellipse and blends into the single
					// surround color at its outline.
					using (PathGradientBrush brush = 
							   new PathGradientBrush(gp))
					{
						Color[] colors;

						brush.CenterColor = CenterColor;
						colors = new Color[]{EdgeColor};
						brush.SurroundColors = colors;
						gfx.FillPath(brush, gp);
					}
				}
			}
			catch (System.Exception)
			{}
		}

		/// <summary>
		/// Follows the same pattern as the ring effect. The base content is written first, then one
		/// element for each property that IgnoreDefaultValue does not skip, with numbers as text
		/// and colors through WriteElementColor.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				base.WriteToXmlNode(doc, flags, element);

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "XPercent"))
				{
					XmlHelper.WriteElementString(doc, element, "xPercent", XPercent.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "YPercent"))
				{
					XmlHelper.WriteElementString(doc, element, "yPercent", YPercent.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "WidthPercent"))
				{
					XmlHelper.WriteElementString(doc, element, "widthPercent", WidthPercent.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "HeightPercent"))
				{
					XmlHelper.WriteElementString(doc, element, "heightPercent", HeightPercent.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "CenterColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "centerColor", CenterColor);
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "EdgeColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "edgeColor", EdgeColor);
				}
			}
			catch (System.Exception)
			{}
		}

		/// <summary>
		/// Applies only the elements that are present, through the setters. An xPercent or yPercent
		/// outside 0 to 100 is ignored, while width and height are taken as read. An exception
		/// quietly ends reading after the earlier elements have been applied.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				base.ReadFromXmlNode(node, flags);

				if (XmlHelper.DoesElementExist(node, "xPercent"))
				{
					XPercent = XmlHelper.ReadElementInt(node, "xPercent");
				}
				
				if (XmlHelper.DoesElementExist(node, "yPercent"))
				{
					YPercent = XmlHelper.ReadElementInt(node, "yPercent");					
				}

				if (XmlHelper.DoesElementExist(node, "widthPercent"))
				{
					WidthPercent = XmlHelper.ReadElementInt(node, "widthPercent");					
				}

				if (XmlHelper.DoesElementExist(node, "heightPercent"))
				{
					HeightPercent = XmlHelper.ReadElementInt(node, "heightPercent");					
				}

				if (XmlHelper.DoesElementExist(node, "centerColor"))
				{
					CenterColor = XmlHelper.ReadElementColor(node, "centerColor");					
				}

				if (XmlHelper.DoesElementExist(node, "edgeColor"))
				{
					EdgeColor = XmlHelper.ReadElementColor(node, "edgeColor");									
				}
			}
			catch (System.Exception)
			{}
		}
		
	}

	// LightSpotConverter
	//
	// An Expandable Converter to allow LightSpot Properties to be shown	
	internal class LightSpotConverter : ExpandableObjectConverter
	{			
		/// <summary>
		/// Gives the same answers as the ring effect's converter: its own type and
		/// InstanceDescriptor.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(LightSpot))
			{
				return true;
			}

			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string))
			{
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// The collapsed text shown in a property grid is the effect's Name.
			if(destinationType == typeof(string) && value is LightSpot)
			{
				LightSpot ls =(LightSpot) value;
				return ls.Name;
			}

			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && 
				value is LightSpot)
			{
				System.Reflection.ConstructorInfo ci = null;
								
				// Looks up the public parameterless constructor. Passing isComplete false leaves
				// the properties to be serialized separately.
				ci = typeof(LightSpot).GetConstructor(
					System.Type.EmptyTypes
					);
								
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[0], false);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

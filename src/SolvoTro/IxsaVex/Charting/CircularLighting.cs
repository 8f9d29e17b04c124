/*
 * Draws a translucent band of light shaped like a ring segment over a chart area, optionally split
 * into evenly spaced pieces, and saves and restores its settings as XML. Each public property
 * checks its range, stores the value in an internal prop field and calls FireChangedEvent.
 * PaintEffect reads the properties on every call, sizes two concentric ellipses from paintRect and
 * fills the region between them. WriteToXmlNode and ReadFromXmlNode call the base implementation
 * first and then handle one child element per property. The converter lets a designer expand the
 * object and recreate it through its parameterless constructor.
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
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The converter makes the property grid show this effect as an expandable node. Every property
	/// that declares a DefaultValue starts from a prop field initialized to that same value.
	/// </summary>
	[TypeConverter(typeof(CircularLightingConverter))]
	public class CircularLighting : SpecialEffectBase       
	{
	
		#region Properties

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),                
		Category("Special Effect"),                       
		DefaultValue(70),
		Description("Defines where our lighting will start from radially outward on the circle.")]
		public int StartRadius
		{
			get{return propStartRadius;}
			
			set
			{
				// A value outside 0 to 100 is dropped with no error and no change event, so the
				// previous radius stays. The value is a percentage of paintRect's width and
				// height, not a length in pixels.
				if ((value <= 100) && (value >= 0))
				{
					propStartRadius = value;					
					FireChangedEvent();
				}				
			}	
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),                
		Category("Special Effect"),                       
		DefaultValue(85),
		Description("Defines where our lighting will end at radially outward on the circle.")]
		public int EndRadius
		{
			get{return propEndRadius;}
			
			set
			{
				// Uses the same 0 to 100 percentage rule as StartRadius. Nothing requires
				// EndRadius to be larger than StartRadius.
				if ((value <= 100) && (value >= 0))
				{
					propEndRadius = value;					
					FireChangedEvent();
				}				
			}	
		}

		[NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
        PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		
		Category("Special Effect"),                       
		DefaultValue(35),
		Description("Defines the angle in degrees of where our lighting will start.")]
		public int StartAngle
		{
			get{return propStartAngle;}
			
			set
			{
				// Accepts 0 to 359 degrees. PaintEffect passes it to GraphicsPath.AddArc, which
				// measures angles clockwise from the positive x axis.
				if ((value <= 359) && (value >= 0))
				{
					propStartAngle = value;					
					FireChangedEvent();
				}				
			}	
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),                       
		DefaultValue(45),
		Description("Defines how far the light will sweep, or span, from the Start Angle.")]
		public int SweepAngle
		{
			get{return propSweepAngle;}
			
			set
			{
				// Also limited to 0 to 359, so this setter never stores a negative sweep and
				// cannot request a full 360-degree ring.
				if ((value <= 359) && (value >= 0))
				{
					propSweepAngle = value;					
					FireChangedEvent();
				}				
			}	
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),			          
		Description("Defines the color of the light that will be drawn.")]		
		public Color Color
		{ 
			get{return this.propColor;}
			set
			{
				// There is no validation here. PaintEffect replaces this color's alpha channel
				// with one derived from Transparency.
				propColor = value;
				FireChangedEvent();				
			}
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),                       
		DefaultValue(80),
		Description("Defines the transparency, how light or dark, the circular lighting will be drawn.")]
		public int Transparency
		{
			get{return propTransparency;}			
			set
			{
				// Out-of-range values are ignored. When painting, the accepted value becomes an
				// alpha channel through Background.ConvertTransparencyToAlpha.
				if ((value <= 100) && (value >= 0))
				{
					propTransparency = value;					
					FireChangedEvent();
				}				
			}
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),                       
		DefaultValue(0),
		Description("Defines how many light breaks, or empty gaps, appear in the lighted region.")]
		public int Breaks
		{
			get{return propBreaks;}
			
			set
			{
				// Only negative counts are rejected. Each break adds one more filled segment, so a
				// Breaks value of 2 gives three segments.
				if (value >= 0)
				{
					propBreaks = value;					
					FireChangedEvent();
				}				
			}	
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),                       
		DefaultValue(3),
		Description("Defines the length of each light break, or gap, measured in degrees.")]
		public int BreakSweep
		{
			get{return propBreakSweep;}
			
			set
			{
				// This is the width of each gap in degrees. It is subtracted from SweepAngle once
				// per break, and the remainder is shared among the segments.
				if (value >= 0)
				{
					propBreakSweep = value;					
					FireChangedEvent();
				}				
			}	
		}

		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),         
		Category("Special Effect"),			          
		Description("Defines the color of the circular lighting edge, when EdgeColorEnabled is true.")]		
		public Color EdgeColor
		{ 
			get{return this.propEdgeColor;}
			set
			{
				// This color is used only when EdgeColorEnabled is true, as the surround color of
				// a gradient brush.
				propEdgeColor = value;
				FireChangedEvent();				
			}
		}		
		
		[NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),        
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true),        
		Category("Special Effect"),                       
		DefaultValue(false),
		Description("Defines whether or not to use the EdgeColor for the circular lighting.")]
		public bool EdgeColorEnabled
		{
			get{return propEdgeColorEnabled;}
			
			set
			{				
				// Switches PaintEffect from one solid fill to a separate gradient fill per
				// segment, running from the translucent Color to EdgeColor.
				propEdgeColorEnabled = value;					
				FireChangedEvent();				
			}	
		}		
		#endregion


		/// <summary>
		/// The backing fields are internal, so other code in the assembly can write them directly
		/// and skip the range checks and change events of the properties.
		/// </summary>
		internal int propStartRadius = 70;
		internal int propEndRadius = 85;
		internal int propStartAngle = 35;
		internal int propSweepAngle = 45;
		internal Color propColor = Color.White;
		internal int propTransparency = 80;
		internal int propBreaks = 0;
		internal int propBreakSweep = 3;
		internal Color propEdgeColor = Color.Transparent;
		internal bool propEdgeColorEnabled = false;


		public override void PaintEffect(Graphics gfx)
		{
			// Any exception thrown while painting is caught and discarded. The effect then does
			// not appear, and the error does not reach the caller.
			try
			{
				// START = (START_RADIUS / 100) * paint property
				// END = (END_RADIUS / 100) * paint property
				// Find the circle in the center of paintRect 

				// Find the rectangular area representing the start circle
				RectangleF startCircle = new RectangleF(0,0,0,0);

				// A radius of 0 leaves this rectangle empty. It then fails the one-pixel size test
				// below, and nothing is drawn.
				if (StartRadius > 0)
				{
					// Sizes are truncated to whole pixels. For example, a 200 by 100 paintRect
					// with StartRadius 70 gives a 140 by 70 ellipse.
					startCircle.Width = (int)(paintRect.Width * ((float)StartRadius/ 100f));
					startCircle.Height = (int)(paintRect.Height * ((float)StartRadius/ 100f));
				}				

				// The ellipse is centered relative to the origin rather than paintRect.X and Y,
				// because the transform is translated to the paint rectangle before drawing. In
				// the 200 by 100 example this gives X 30 and Y 15.
				startCircle.X = (int)((paintRect.Width - startCircle.Width) / 2);
				startCircle.Y = (int)((paintRect.Height - startCircle.Height) / 2);

				// Find the rectangular area representing the end circle
				RectangleF endCircle = new RectangleF(0,0,0,0);

				if (EndRadius > 0)
				{
					endCircle.Width = (int)(paintRect.Width * ((float)EndRadius / 100f));
					endCircle.Height = (int)(paintRect.Height * ((float)EndRadius / 100f));
				}				

				// With the default EndRadius of 85, the same area yields a 170 by 85 ellipse at X
				// 15 and Y 7. The 7.5 vertical offset is truncated to 7.
				endCircle.X = (int)((paintRect.Width - endCircle.Width) / 2);
				endCircle.Y = (int)((paintRect.Height - endCircle.Height) / 2);

				
					
				// If middle radius' not zero
				if ((startCircle.Width >= 1) && (startCircle.Height >= 1) &&
					(endCircle.Width >= 1) && (endCircle.Height >= 1))
				{

					// Get at original transform matrix
					Matrix oldTransform = gfx.Transform;										

					// Translate so that the origin is at 0,0
					gfx.TranslateTransform(paintRect.X, paintRect.Y);


					// If Breaks is zero use one path. Else use more than one path.
					int numPaths = Breaks + 1;
					// There is one GraphicsPath per lit segment. The Breaks gaps divide the sweep
					// into Breaks plus one segments.
					GraphicsPath[] paths = new GraphicsPath[numPaths];

					// Compute the start angle and angle sweep of the paths
					int startAngle = StartAngle;
					int totalAngle = SweepAngle;				

					// Build the paths on the graphics path
					if (Breaks == 0)
					{
						// The forward arc follows the start ellipse, then the end ellipse is
						// traced backward from the far angle, and CloseFigure joins the ends. The
						// result is a ring sector bounded by both ellipses, which with the
						// defaults spans 35 to 80 degrees.
						paths[0] = new GraphicsPath();
						paths[0].AddArc(startCircle, startAngle, totalAngle);					
						paths[0].AddArc(endCircle, startAngle + totalAngle, -totalAngle);					

						paths[0].CloseFigure();	
					}
					else
					{
						// Compute the sweep of the section of the circle
						int sweepAngle = (Math.Abs(totalAngle) - Breaks * BreakSweep)	
							/ (Breaks + 1);	

						// Example: a SweepAngle of 45 with Breaks 2 and BreakSweep 3 gives (45 -
						// 6) / 3 = 13 degrees per segment. Any remainder from the integer division
						// stays unlit at the end of the sweep.
						int breakSweepAngle = BreakSweep;					

						// If the angle sweep is negative negate sweep angles
						if (totalAngle < 0 )
						{
							sweepAngle = -sweepAngle;							
							breakSweepAngle = -breakSweepAngle;							
						}
																
						// Each pass draws one segment, then advances past it and one gap. With the
						// numbers above, the segments cover 35 to 48, 51 to 64 and 67 to 80
						// degrees.
						for (int i = 0; i < numPaths; ++i)
						{
							paths[i] = new GraphicsPath();
							paths[i].AddArc(startCircle, startAngle, sweepAngle);	
							
							// The reverse arc starts where the forward arc stopped, so the outline
							// runs around the segment instead of crossing itself.
							paths[i].AddArc(endCircle, startAngle + sweepAngle, -sweepAngle);					

							paths[i].CloseFigure();	

							startAngle += sweepAngle + breakSweepAngle;												
						}
					}

					// The alpha is computed once and shared by every segment. Color.FromArgb keeps
					// the red, green and blue of Color and substitutes this alpha.
					int alpha = Background.ConvertTransparencyToAlpha(Transparency);
					Color translucentColor = Color.FromArgb(alpha, Color);
					SolidBrush translucentBrush = new SolidBrush(translucentColor);	

					
					// Paint the paths
					if (EdgeColorEnabled)
					{						
						for (int i = 0; i < numPaths; ++i)
						{
							// Each path gets its own gradient brush, because a PathGradientBrush
							// takes its shape from the path it is created from. The brush is
							// disposed after each fill.
							using (PathGradientBrush gradientBrush = new PathGradientBrush(paths[i]))
							{
								gradientBrush.CenterColor = translucentColor;
								// A single surround color applies to the whole segment outline.
								// The fill therefore shades from the translucent Color at the
								// segment's center toward EdgeColor at its border.
								gradientBrush.SurroundColors = new Color[]{EdgeColor};
								gfx.FillPath(gradientBrush, paths[i]);
							}
						}					
					}
					else
					{
						for (int i = 0; i < numPaths; ++i)
						{
							gfx.FillPath(translucentBrush, paths[i]);							
						}					
					}

					// Reset the transform matrix
					gfx.Transform = oldTransform;					
				}
			}
			catch (System.Exception)
			{}
		}		

		/// <summary>
		/// Writes the base content first, then one child element per property. Each element is
		/// skipped when XmlHelper.IgnoreDefaultValue returns true for the flags and the property
		/// name. Colors are written through WriteElementColor and everything else as ToString text,
		/// under the element names ReadFromXmlNode looks for.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				base.WriteToXmlNode(doc, flags, element);

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "StartRadius"))
				{
					XmlHelper.WriteElementString(doc, element, "startRadius", StartRadius.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "StartAngle"))
				{
					XmlHelper.WriteElementString(doc, element, "startAngle", StartAngle.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "EndRadius"))
				{
					XmlHelper.WriteElementString(doc, element, "endRadius", EndRadius.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "SweepAngle"))
				{
					XmlHelper.WriteElementString(doc, element, "sweepAngle", SweepAngle.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Color"))
				{
					XmlHelper.WriteElementColor(doc, element, "color", Color);
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Transparency"))
				{
					XmlHelper.WriteElementString(doc, element, "transparency", Transparency.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Breaks"))
				{
					XmlHelper.WriteElementString(doc, element, "breaks", Breaks.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "BreakSweep"))
				{
					XmlHelper.WriteElementString(doc, element, "breakSweep", BreakSweep.ToString());
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "EdgeColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "edgeColor", EdgeColor);
				}

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "EdgeColorEnabled"))
				{
					XmlHelper.WriteElementString(doc, element, "edgeColorEnabled", EdgeColorEnabled.ToString());
				}
			}
			catch (System.Exception)
			{}
		}

		/// <summary>
		/// Each element is optional, and only those present are applied. Values go through the
		/// property setters, so out-of-range numbers are ignored and each applied value raises a
		/// change event. An exception stops reading at that element, keeps the values already
		/// applied and is not rethrown.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				base.ReadFromXmlNode(node, flags);

				if (XmlHelper.DoesElementExist(node, "startRadius"))
				{
					StartRadius = XmlHelper.ReadElementInt(node, "startRadius");
				}
				
				if (XmlHelper.DoesElementExist(node, "endRadius"))
				{
					EndRadius = XmlHelper.ReadElementInt(node, "endRadius");
				}

				if (XmlHelper.DoesElementExist(node, "startAngle"))
				{
					StartAngle = XmlHelper.ReadElementInt(node, "startAngle");
				}

				if (XmlHelper.DoesElementExist(node, "sweepAngle"))
				{
					SweepAngle = XmlHelper.ReadElementInt(node, "sweepAngle");
				}

				if (XmlHelper.DoesElementExist(node, "transparency"))
				{
					Transparency = XmlHelper.ReadElementInt(node, "transparency");
				}

				if (XmlHelper.DoesElementExist(node, "breaks"))
				{
					Breaks = XmlHelper.ReadElementInt(node, "breaks");
				}

				if (XmlHelper.DoesElementExist(node, "breakSweep"))
				{
					BreakSweep = XmlHelper.ReadElementInt(node, "breakSweep");
				}

				if (XmlHelper.DoesElementExist(node, "edgeColorEnabled"))
				{
					EdgeColorEnabled = XmlHelper.ReadElementBoolean(node, "edgeColorEnabled");
				}

				if (XmlHelper.DoesElementExist(node, "color"))
				{
					Color = XmlHelper.ReadElementColor(node, "color");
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


	// CircularLightingConverter
	//
	// An Expandable Converter to allow CircularLighting Properties to be shown	
	internal class CircularLightingConverter : ExpandableObjectConverter
	{			
		/// <summary>
		/// Reports support for converting to this type and to InstanceDescriptor, which is the form
		/// designer code serialization asks for.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(CircularLighting))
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
			// The string form is only the effect's Name, which a property grid shows as the
			// collapsed text.
			if(destinationType == typeof(string) && value is CircularLighting)
			{
				CircularLighting cl =(CircularLighting) value;
				return cl.Name;
			}

			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && 
				value is CircularLighting)
			{
				System.Reflection.ConstructorInfo ci = null;
								
				// Describes the public parameterless constructor with no arguments. Passing
				// isComplete false tells the serializer that the descriptor alone does not capture
				// the object, so its properties are serialized as well.
				ci = typeof(CircularLighting).GetConstructor(
					System.Type.EmptyTypes
					);
								
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[0], false);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

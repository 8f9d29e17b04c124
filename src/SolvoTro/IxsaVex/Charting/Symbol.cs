/*
 * Draws one chart marker inside a bounding rectangle, either as a filled and optionally outlined
 * shape or as a stroked line pattern. The rectangle comes either from Center and Size or from a
 * rectangle that the caller passes to Paint. Setters store a value and raise the change event, and
 * change events from the nested Background and outline Line are passed on as this symbol's own.
 * Properties are saved and loaded two ways: sequentially through an XML text reader and writer, or
 * by element name through DOM nodes. SymbolConverter shows a Symbol in a property grid as an
 * expandable node with empty text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.IxsaVex;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>Used to draw the symbol given the type and patter/shape properites.</summary>
	[CLSCompliant(true)]
	[TypeConverter(typeof(SymbolConverter))]
	[Description("Expand to see Symbol properties.")]
	[Browsable(true)]
	public class Symbol : PropertyObject
	{
		/// <summary>
		/// Strokes the shape's path after the fill; pattern symbols never use it. Its change events
		/// reach PropertyChangedHandler.
		/// </summary>
		internal	Line				propOutline;			 // Symbol outline
		internal	bool				propOutlineEnabled;		 // == true if outline is visible
		/// <summary>
		/// The rectangle every paint routine draws into. RecalcBoundingRect rebuilds it from Center
		/// and Size, and Paint(PaintEventArgs, RectangleF) replaces it outright.
		/// </summary>
		internal	RectangleF			boundingRect;			 // Rect for the Shape
		internal	PointF				propCenterLocation;		 // Center point of the Shape
		/// <summary>
		/// Fills shape symbols only; PaintPattern never reads it.
		/// </summary>
		internal	Background			propBackground;			 // Symbol's background
		internal	SymbolType			propSymbolType;			 // Type of the symbol: Shape or Pattern
		internal	SymbolShape			propSymbolShape;		 // Symbol's shape: default is square
		internal	SymbolPattern		propSymbolPattern;		 // Symbol's pattern: default is plus sign
		internal	int					propSymbolSize;			 // Size value for the symbol in pixels for both width and height
		internal	int					propPatternLineThickness;// Thickness of symbol's pattern line
		internal	Color				propPatternLineColor;    // Color of symbol's pattern line

		/// <summary>
		/// Read-only reference: the designer edits the Background's contents in place, as Content
		/// visibility allows, instead of swapping the object.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(true), Category("Background")]
		[Description("Expand to see background properties used to fill shape type symbols.")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public Background Background
		{
			get { return propBackground; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Expand to see Line properties.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		[NotifyParentProperty(true)]
		public Line Outline
		{
			get { return propOutline; }
		}

		[Description("Set to true to enable outlines to draw around symbols.")]
		[Browsable(true), DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool OutlineEnabled
		{
			// Each setter stores the value without range checks and then raises the change event
			// so listeners can repaint.
			set { propOutlineEnabled = value; FireChangedEvent();}
			get { return propOutlineEnabled; }
		}

		[Description("Specify the symbol type.")]
		[Browsable(true), DefaultValue(SymbolType.Shape), Category("Type")]
		[NotifyParentProperty(true)]
		public SymbolType Type
		{
			set { propSymbolType = value; FireChangedEvent();}
			get { return propSymbolType; }
		}

		[Description("If the symbol is a shape type this property specifies the exact shape.")]
		[Browsable(true), DefaultValue(SymbolShape.Square), Category("Shape")]
		[NotifyParentProperty(true)]
		public SymbolShape Shape
		{
			set { propSymbolShape = value; FireChangedEvent();}
			get { return propSymbolShape; }
		}

		[Description("If the symbol is a pattern type this property specifies the exact pattern.")]
		[Browsable(true), DefaultValue(SymbolPattern.PlusSign), Category("Pattern")]
		[NotifyParentProperty(true)]
		public SymbolPattern Pattern
		{
			set { propSymbolPattern = value; FireChangedEvent();}
			get { return propSymbolPattern; }
		}

		[Description("Defines the symbols width and height.")]
		[Browsable(true), DefaultValue(8), Category("Size")]
		[NotifyParentProperty(true)]
		public int Size
		{
			// The rectangle is rebuilt before the event fires, so a repaint triggered by the event
			// already sees the new geometry. For example, Size 10 with Center (0,0) gives the
			// rectangle (-5,-5,10,10).
			set { propSymbolSize = value; RecalcBoundingRect(); FireChangedEvent();}
			get { return propSymbolSize; }
		}

		[Description("Defines the line thickness of the pattern Symbol.")]
		[Browsable(true), DefaultValue(1), Category("Thickness")]
		[NotifyParentProperty(true)]
		public int LineThickness
		{
			set { propPatternLineThickness = value; FireChangedEvent(); }
			get { return propPatternLineThickness; }
		}

		[Description("Defines the line color of the pattern Symbol.")]
		[Browsable(true), Category("Color")]
		[NotifyParentProperty(true)]
		public Color PatternColor
		{
			set { propPatternLineColor = value; FireChangedEvent(); }
			get { return propPatternLineColor; }
		}

		/// <summary>
		/// The designer looks up this ShouldSerialize and Reset pair by name. Black counts as the
		/// default, so only a non-black color is persisted, and Reset puts black back.
		/// </summary>
		private bool ShouldSerializePatternColor()
		{
			if (propPatternLineColor == Color.Black)
				return false;
			else
				return true;
		}

		private void ResetPatternColor()
		{
			propPatternLineColor = Color.Black;
			FireChangedEvent();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PointF Center
		{
			// Moving the center rebuilds the rectangle but raises no change event. The property is
			// hidden from both the grid and designer serialization.
			set
			{
				propCenterLocation = value;
				RecalcBoundingRect();
			}
			get { return propCenterLocation; }
		}

		/// <summary>An 8-pixel outlined square with the defaults of its properties.</summary>
		public Symbol()
		{
			propOutline = new Line();
			propOutlineEnabled = true;
			propBackground = new Background();
			propSymbolType = SymbolType.Shape;
			propSymbolShape = SymbolShape.Square;
			propSymbolPattern = SymbolPattern.PlusSign;
			propSymbolSize = 8;
			propPatternLineThickness = 1;
			propPatternLineColor = Color.Black;
			// Runs after the size is set. Center is still (0,0), so the initial rectangle is
			// (-4,-4,8,8).
			RecalcBoundingRect();
			// Background events are forwarded with their original args through PropertyChanged,
			// while outline events go through PropertyChangedHandler, which raises a plain change
			// event.
			propBackground.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChanged);
			propOutline.PropertyChangedEvent += new PropertyChangedEventHandler(this.PropertyChangedHandler);
		}

		~Symbol()
		{
			// Takes off the two handlers attached in the constructor.
			if (propBackground != null)
				propBackground.PropertyChangedEvent -= new PropertyChangedEventHandler(this.PropertyChanged);

			propOutline.PropertyChangedEvent -= new PropertyChangedEventHandler(this.PropertyChangedHandler);
		} //Dtor

		/// <summary>Automatically used for the Background properites.</summary>
		private void PropertyChanged(object sender, PropertyEventArgs e)
		{
			// Passes the Background's event args on unchanged, so listeners receive the nested
			// property's own change details.
			FirePropertyChangedEvent(e);
		}

		/// <summary>Re-calculates the bounding rectangle for the symbol's shape based on
		/// the Center property and Size property.</summary>
		protected void RecalcBoundingRect()
		{
			// The integer Size becomes a square SizeF, so width and height always match here.
			SizeF size = new Size(propSymbolSize, propSymbolSize);
			boundingRect.Size = size;

			// Shifts half the size left and up from the center. With Center (20,30) and Size 8,
			// the location is (16,26), so the rectangle spans x 16 to 24 and y 26 to 34.
			PointF location = new PointF(propCenterLocation.X  - (size.Width/(float)2), 
											propCenterLocation.Y - (size.Height/(float)2)); 
			boundingRect.Location = location;
		} // RecalcBoundingRect()

		/// <summary>Paint the symbol based on its internal radius and specified center location.</summary>
		public void Paint(PaintEventArgs e, RectangleF bounds)
		{
			// RectangleF.IsEmpty is true when the width or the height is not positive, so such
			// bounds are refused before anything is drawn.
			if (bounds.IsEmpty)
				throw new ArgumentNullException("Empty boundign rect was passed into Symbol.Paint().");

			// The caller's rectangle replaces the Center/Size rectangle, and the center is derived
			// from it: bounds (10,10,20,20) give center (20,20). Size is not updated, so
			// non-square bounds draw stretched shapes, and the next Size or Center assignment
			// rebuilds the rectangle from those two values.
			boundingRect = bounds;
			propCenterLocation.X = bounds.X + bounds.Width/(float)2;
			propCenterLocation.Y = bounds.Y + bounds.Height/(float)2;

			Paint(e.Graphics);
		}

		/// <summary>Paint the symbol based on its internal radius and specified center location.</summary>
		public void Paint(Graphics g)
		{
			//Paint specific symbol.
			switch(propSymbolType)
			{
				// Shape draws a filled path with an optional outline, while Pattern only strokes
				// lines with the pattern pen.
				case SymbolType.Shape:
				{
					PaintShape(g);
					break;
				}
				case SymbolType.Pattern:
				{
					PaintPattern(g);
					break;
				}
				default:
				{
					// Reached only by a SymbolType value outside the two named members, such as a
					// cast integer.
					throw new ArgumentException("Unknown SymbolType in Symbol.Paint()!");
				}
			} //switch(symbol.Type)
		} //Paint()

		/// <summary>Paint symbols that have the shape attribute.</summary>
		protected void PaintShape(PaintEventArgs e)
		{
			PaintShape(e.Graphics);
		}

		/// <summary>Paint symbols that have the shape attribute.</summary>
		protected void PaintShape(Graphics g)
		{
			// A fresh path is built on every paint and disposed afterwards. It serves both for
			// filling the polygon shapes and for the outline.
			using (GraphicsPath symbol = new GraphicsPath())
			{
				// Eight anchor points on the rectangle's corners and edge midpoints. For the
				// rectangle (16,26,8,8): centerLeft (16,30), centerTop (20,26), centerRight
				// (24,30), centerBottom (20,34).
				PointF topLeft          = new PointF(boundingRect.X, boundingRect.Y);
				PointF topRight         = new PointF(boundingRect.X + boundingRect.Width, boundingRect.Y);
				PointF bottomLeft       = new PointF(boundingRect.X, boundingRect.Y + boundingRect.Height);
				PointF bottomRight      = new PointF(boundingRect.X + boundingRect.Width, boundingRect.Y + boundingRect.Height);
				PointF centerLeft       = new PointF(boundingRect.X, boundingRect.Y + boundingRect.Height/(float)2);
				PointF centerRight      = new PointF(boundingRect.X + boundingRect.Width, boundingRect.Y + boundingRect.Height/(float)2);
				PointF centerTop        = new PointF(boundingRect.X + boundingRect.Width/(float)2, boundingRect.Y);
				PointF centerBottom     = new PointF(boundingRect.X + boundingRect.Width/(float)2, boundingRect.Y + boundingRect.Height);

				//specify the symbol
				switch(propSymbolShape)
				{
					case SymbolShape.Circle:
					{
						// The circle and the square are filled straight from the rectangle, and
						// their path is used only for the outline. The diamond and both triangles
						// fill the path itself.
						symbol.AddEllipse(boundingRect);

						propBackground.FillEllipse(g, boundingRect);
						
						break;
					}

					case SymbolShape.Diamond:
					{
						PointF[] points = 
						{
							centerLeft, //left point
							centerTop, //top point
							centerRight, //right point
							centerBottom //bottom point
						};

						symbol.AddPolygon(points);

						propBackground.FillPath(g, symbol);

						break;
					}

					case SymbolShape.Square:
					{
						symbol.AddRectangle(boundingRect);

						propBackground.FillRect(g, boundingRect);
						
						break;
					}

					case SymbolShape.Triangle:
					{
						// The apex is at the top-center and the base runs along the bottom edge.
						PointF[] points = 
						{
							bottomLeft, //bottom left point
							centerTop, //top middle point
							bottomRight, //bottom right point
						};

						symbol.AddPolygon(points);

						propBackground.FillPath(g, symbol);
						
						break;
					}

					case SymbolShape.UpsideDownTriangle:
					{
						// Mirror of Triangle: the base runs along the top edge and the apex sits
						// at the bottom-center.
						PointF[] points = 
						{
							topLeft, //top left point
							centerBottom, //bottom middle point
							topRight, //top right point
						};

						symbol.AddPolygon(points);

						propBackground.FillPath(g, symbol);
						
						break;
					}

					default:
					{
						throw new ArgumentException("Unknown SymbolShape in Symbol.PaintSimpleShape()!");
					}
				}

				// Drawn after the fill, so the outline sits on top of it.
				if (propOutlineEnabled)
					propOutline.PaintPath(g, symbol);
			}
		} //PaintShape()

		/// <summary>Paint symbols that have the pattern attribute.</summary>
		protected void PaintPattern(Graphics g)
		{
			// The pen takes its width from LineThickness and its color from PatternColor. Patterns
			// use neither Background nor Outline.
			using (Pen p = new Pen(propPatternLineColor, propPatternLineThickness))
			{
				PointF topLeft          = new PointF(boundingRect.X, boundingRect.Y);
				PointF topRight         = new PointF(boundingRect.X + boundingRect.Width, boundingRect.Y);
				PointF bottomLeft       = new PointF(boundingRect.X, boundingRect.Y + boundingRect.Height);
				PointF bottomRight      = new PointF(boundingRect.X + boundingRect.Width, boundingRect.Y + boundingRect.Height);
				PointF centerLeft       = new PointF(boundingRect.X, boundingRect.Y + boundingRect.Height/(float)2);
				PointF centerRight      = new PointF(boundingRect.X + boundingRect.Width, boundingRect.Y + boundingRect.Height/(float)2);
				PointF centerTop        = new PointF(boundingRect.X + boundingRect.Width/(float)2, boundingRect.Y);
				PointF centerBottom     = new PointF(boundingRect.X + boundingRect.Width/(float)2, boundingRect.Y + boundingRect.Height);

				//specify the symbol
				switch(propSymbolPattern)
				{
					case SymbolPattern.PlusSign:
					{
						//line 1
						g.DrawLine(p, centerLeft, centerRight);
						//line 2
						g.DrawLine(p, centerTop, centerBottom);

						break;
					}

					case SymbolPattern.X:
					{
						//line 1
						g.DrawLine(p, topLeft, bottomRight);
						//line 2
						g.DrawLine(p, bottomLeft, topRight);

						break;
					}

					// The pen only strokes, so the diamond's edges are drawn around the plus and
					// its interior stays unpainted.
					case SymbolPattern.PlusFilledDiamond:
					{
						PointF[] points = 
						{
							centerLeft, //left point
							centerTop, //top point
							centerRight, //right point
							centerBottom //bottom point
						};

						//diamond
						g.DrawPolygon(p, points);
						//line 1
						g.DrawLine(p, centerLeft, centerRight);
						//line 2
						g.DrawLine(p, centerTop, centerBottom);

						break;
					}

					// The square is stroked along the rectangle's edges, then both diagonals are
					// drawn corner to corner.
					case SymbolPattern.XFilledSquared:
					{
						//rectangle
						g.DrawRectangle(p, boundingRect.X, boundingRect.Y, boundingRect.Width, boundingRect.Height);
						//line 1
						g.DrawLine(p, topLeft, bottomRight);
						//line 2
						g.DrawLine(p, bottomLeft, topRight);
						
						break;
					}

					case SymbolPattern.PlusFilledCircle:
					{
						//circle
						g.DrawEllipse(p, boundingRect);
						//line 1
						g.DrawLine(p, centerLeft, centerRight);
						//line 2
						g.DrawLine(p, centerTop, centerBottom);
						
						break;
					}
					                                                   
					default:
					{
						throw new ArgumentException("Unknown SymbolPattern in Symbol.PaintPattern()!");
					}
				}
			}
		} //PaintPattern()

		/// <summary>Returns a string: &lt;Symbol&gt; &lt;props/&gt; &lt;/Symbol&gt;.</summary>
		public override string ToString()
		{
			// A default symbol yields <Symbol> <SymbolType="Shape" CenterLocation="{X=0, Y=0}"
			// SymbolSize="8" SymbolShape="Square" Background="..." /> </Symbol>, with the
			// Background part coming from that object's own ToString.
			string str = "<Symbol> <";
			
			str = str + "SymbolType=\"" + this.Type + "\" ";
			str = str + "CenterLocation=\"" + this.propCenterLocation + "\" ";
			str = str + "SymbolSize=\"" + this.Size + "\" ";

			// Pattern adds its pattern, thickness and color name; Shape adds its shape and
			// background. Outline state is never included.
			switch(this.Type) //based on type
			{
				case SymbolType.Pattern:
				{
					//pattern specific
					str = str + "SymbolPattern=\"" + this.Pattern + "\" ";
					str = str + "LineThickness=\"" + this.LineThickness + "\" ";
					str = str + "PatternColor=\"" + this.PatternColor.Name + "\" ";
					break;
				}
				case SymbolType.Shape:
				{
					//shape specific
					str = str + "SymbolShape=\"" + this.Shape + "\" ";
					str = str + "Background=\"" + this.Background + "\" ";
					break;
				}
				default:
				{
					// Any other SymbolType value makes ToString throw instead of returning text.
					throw new ArgumentException("Unknown symbol type property value in Symbol.ToString().");
				}
			}

			str	 = str + "/> </Symbol>";

			return str;
		} //ToString()

		/// <summary>
		/// Outline changes surface as a plain change event, without the outline's own event args.
		/// </summary>
		protected void PropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			FireChangedEvent();
		}

		//////////////////////////////////////////////////////////
		// Load/Save
		//////////////////////////////////////////////////////////

		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			// Writes the elements in a fixed order: background, outline, type, shape, pattern,
			// size, lineThickness, patternColor. SerializeFromElement reads them back in that same
			// order.
			try
			{
				this.Background.SerializeToTemplate(writer, flags, "background");
				this.Outline.SerializeToTemplate(writer, flags, "outline");

				writer.WriteElementString("type", this.Type.ToString());
				writer.WriteElementString("shape", this.Shape.ToString());
				writer.WriteElementString("pattern", this.Pattern.ToString());
				writer.WriteElementString("size", this.Size.ToString());
				writer.WriteElementString("lineThickness", this.LineThickness.ToString());
				// The color is saved as its signed ARGB integer; for example, opaque black is
				// written as -16777216.
				writer.WriteElementString("patternColor", this.PatternColor.ToArgb().ToString());
			}
			catch(System.Exception ex)
			{
				// Errors only go to the console, and any elements written before the failure stay
				// in the output.
				System.Console.WriteLine("Unexpected exception: ["+ex.Message+"] in Symbol.Save()!");
			}
		}

		/// <summary>
		/// XmlTextReader reads forward only, so each ReadElementString expects the next element in
		/// the write order. A missing or out-of-order element throws, and the exception is
		/// swallowed: properties read before it keep their new values and the rest keep their old
		/// ones.
		/// </summary>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				this.Background.SerializeFromTemplate(reader, flags, "background");
				this.Outline.SerializeFromTemplate(reader, flags, "outline");

				// Parsing ignores case. Each assignment goes through its setter, so a load raises
				// one change event per property, and Size also rebuilds the rectangle.
				this.Type = (SymbolType)Enum.Parse(typeof(SymbolType), reader.ReadElementString("type"), true);
				this.Shape = (SymbolShape)Enum.Parse(typeof(SymbolShape), reader.ReadElementString("shape"), true);
				this.Pattern = (SymbolPattern)Enum.Parse(typeof(SymbolPattern), reader.ReadElementString("pattern"), true);
				this.Size = Convert.ToInt32(reader.ReadElementString("size"));
				this.LineThickness = Convert.ToInt32(reader.ReadElementString("lineThickness"));
				this.PatternColor = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("patternColor")));
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>Writes the symbol properties into the template node.</summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags,
												XmlElement element)
		{
			try
			{
				// Each scalar is skipped when XmlHelper.IgnoreDefaultValue says so for these
				// flags, which keeps the output to the values that need saving.
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Type"))
					XmlHelper.WriteElementString(doc, element, "type", this.Type.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Shape"))
					XmlHelper.WriteElementString(doc, element, "shape", this.Shape.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Pattern"))
					XmlHelper.WriteElementString(doc, element, "pattern", this.Pattern.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Size"))
					XmlHelper.WriteElementString(doc, element, "size", this.Size.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "LineThickness"))
					XmlHelper.WriteElementString(doc, element, "lineThickness", this.LineThickness.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "PatternColor"))
					XmlHelper.WriteElementColor(doc, element, "patternColor", this.PatternColor);

				//write out the background & border properites
				XmlNode temp = this.Background.WriteProperties(doc, flags, "background");
				// A nested object that returns null has nothing to save, so no empty child element
				// is appended.
				if (temp != null)
					element.AppendChild(temp);

				temp = this.Outline.WriteProperties(doc, flags, "outline");
				if (temp != null)
                    element.AppendChild(temp);
			}
			catch(System.Exception ex)
			{
				// The exception is logged to the console, and elements appended before it remain
				// in the node.
				System.Console.WriteLine("Unexpected exception: ["+ex.Message+"] in Symbol.Write()!");
			}
		}

		/// <summary>Reads the symbol properties from the template node.</summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			// Elements are looked up by name, so their order in the node does not matter. Any
			// element that is absent leaves its property unchanged.
			try
			{
				//read background properites
				if (XmlHelper.DoesElementExist(node, "background"))
					this.Background.ReadProperties(XmlHelper.GetChildNode(node, "background"), flags);

				//read outline properites
				if (XmlHelper.DoesElementExist(node, "outline"))
					this.Outline.ReadProperties(XmlHelper.GetChildNode(node, "outline"), flags);


				if (XmlHelper.DoesElementExist(node, "type"))
					this.Type = (SymbolType)Enum.Parse(typeof(SymbolType), 
						XmlHelper.ReadElementString(node, "type"), true);

				if (XmlHelper.DoesElementExist(node, "shape"))
					this.Shape = (SymbolShape)Enum.Parse(typeof(SymbolShape), 
						XmlHelper.ReadElementString(node, "shape"), true);

				if (XmlHelper.DoesElementExist(node, "pattern"))
					this.Pattern = (SymbolPattern)Enum.Parse(typeof(SymbolPattern), 
						XmlHelper.ReadElementString(node, "pattern"), true);

				// Going through the Size setter also rebuilds the bounding rectangle around the
				// current Center.
				if (XmlHelper.DoesElementExist(node, "size"))
					this.Size = XmlHelper.ReadElementInt(node, "size");

				if (XmlHelper.DoesElementExist(node, "lineThickness"))
					this.LineThickness = XmlHelper.ReadElementInt(node, "lineThickness");

				if (XmlHelper.DoesElementExist(node, "patternColor"))
					this.PatternColor = XmlHelper.ReadElementColor(node, "patternColor");
			}
			catch(System.Exception)
			{
			}
		}
	}   // class Symbol

	/// <summary>Type converter is used in order to disable editing of the string in Serie class
	/// in the data column within the Property Grid.</summary>
	public class SymbolConverter : ExpandableObjectConverter
	{
		/// <summary>Used to determine that the object can only be converted into a Symbol.</summary>
		/// <remarks>Used by the Designer(s).</remarks>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			//allow string converter and no-to-string converter....
			if (destinationType == typeof(Symbol) )
				return true;

			// Refusing InstanceDescriptor keeps the designer from generating constructor code for
			// a Symbol. Its contents are persisted through the property attributes instead.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return false;

			return base.CanConvertTo(context, destinationType);
		} // CanConvertTo()

		/// <summary>Ignore the method call to CanConvertFrom which does conversion to a String into Symbol object.</summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Reports that text can be converted to a Symbol; the conversion itself is left to the
			// base class.
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		} // CanConvertFrom()

		/// <summary>Returns an empty string when a Symbol object is converted into a String.</summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
																  object value, Type destinationType)
		{
			// Empty text means the grid shows a blank value beside the expandable Symbol node, so
			// its contents can only be changed through the sub-properties.
			if (destinationType == typeof(string) && value is Symbol)
				return "";
			else
				return base.ConvertTo(context, culture, value, destinationType);
		} // ConvertTo()

		/// <summary>Convert String into a symbol...</summary>
		public override object ConvertFrom(ITypeDescriptorContext context,
												   CultureInfo culture,
												   object value)
		{
			return base.ConvertFrom(context, culture, value);
		} // ConvertFrom()
	}	// class SymbolConverter
} //namespace SolvoTro.IxsaVex.Charting

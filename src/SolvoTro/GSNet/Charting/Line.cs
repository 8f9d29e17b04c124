using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolvoTro.GSNet;
using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Charting
{
	#region Line Class
	/// <summary>
	/// The Line class is used to allow the user to specify
	/// parameters used to draw a line.
	/// </summary>
	[CLSCompliant(true),Description("Expand to see the Line Options"),Browsable(true),TypeConverter(typeof(LineConverter))]
	public class Line : PropertyObject
	{
		#region Private Data Members
		/// <summary>
		/// propColor always stores the alpha derived from propTransparency, so the setters that
		/// touch either one reapply it.
		/// </summary>
		private float			propThickness;
		private int				propTransparency;		
		private Color			propColor;	
		private DashStyle		propDashStyle;
		private float			[]propDashPattern;
		#endregion

		#region Public Properties

		/// <summary>
		/// Specifies the thickness of a line.
		/// </summary>
		[Browsable(true),Category("Thickness"), DefaultValue(1f),NotifyParentPropertyAttribute(true), Description("Specifies the Thickness of the line.")]
		public float Thickness
		{
			get
			{
				return propThickness;
			}

			set
			{
				// Zero and negative thicknesses are rejected with an exception; setting the same
				// value again raises no change event.
				if(value > 0)
				{
					if(propThickness != value)
					{
						propThickness = value;
						FireChangedEvent();
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException( "Invalid Thickness value passed to Line's set Thickness.");
				}
			}
		}

		/// <summary>
		/// Specifies the transparency of a line.
		/// </summary>
		[Browsable(true),Description("Specifies the transparency of the line (0-100%) where 0 is opaque and 100 is completely transparent."),Category("Transparency"),NotifyParentPropertyAttribute(true), DefaultValue(0)]
		public int Transparency
		{
			get
			{
				return propTransparency;
			}

			set
			{
				// Transparency is a percentage from 0 to 100 inclusive; values outside throw
				// instead of being clamped.
				if(value >= 0 && value <= 100)
				{
					if(propTransparency != value)
					{
						propTransparency = value;
						SetAlphaColor();
						FireChangedEvent();
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException( "Invalid Transparency value passed to Line's set transparency.");
				}
			}
		}

		/// <summary>
		/// Specifies the color of a line.
		/// </summary>
		[Category("Color"),NotifyParentPropertyAttribute(true), Description("Specifies the color used for the line."),Browsable(true)]
		public Color Color
		{
			get
			{
				return propColor;
			}
			
			set
			{
				if(propColor != value)
				{
					propColor = value;
					// The incoming alpha is replaced by the one derived from Transparency, so the
					// alpha of the assigned color never survives.
					SetAlphaColor();
					FireChangedEvent();
				}
			}
		}
		/// <summary>
		/// Designer serialization keeps only non-black colors; ResetColor goes back to opaque black
		/// at the current transparency.
		/// </summary>
		private bool ShouldSerializeColor()
		{ 
			return Color != Color.Black;
		}
		
		private void ResetColor()
		{
			propColor = Color.Black;
			SetAlphaColor();
			FireChangedEvent();
		}
		
		/// <summary>
		/// Specifies the pattern to use for the line.
		/// </summary>
		[Description("Specifies the pattern to use for the line."), Browsable(true), DefaultValue(DashStyle.Solid), Category("Style"), NotifyParentPropertyAttribute(true)]
		public DashStyle DashStyle
		{
			get
			{
				return propDashStyle;
			}

			set
			{
				if(propDashStyle != value)
				{
					propDashStyle = value;
					FireChangedEvent();
				}
			}
		}
		
		/// <summary>
		/// Specifies the array pattern to use for the DashStyle.Custom line.
		/// </summary>
		[Description("Specifies the array pattern to use for the DashStyle.Custom line."), Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Category("Style"), NotifyParentPropertyAttribute(true)]
		public float []DashPattern
		{
			get
			{
				return propDashPattern;
			}

			set
			{
				if(propDashPattern != value)
				{
					propDashPattern = value;
					FireChangedEvent();
				}
			}
		}
		#endregion
        
		#region Constructors

		/// <summary>
		/// Default Constructor. A default Thickness of 1 is used. Color defaults
		/// to Color.Black.
		/// </summary>
		public Line()
		{
			//
			// Initialize any properties
			//
			propThickness = 1.0f;
			propTransparency = 0;
			propColor = Color.Black;
			propDashStyle = DashStyle.Solid;
			float[] tempArray = new float[0];
			propDashPattern = tempArray;
		}

		/// <summary>
		/// Parameterized Constructor.
		/// </summary>
		/// <param name="c">Color for the line</param>
		/// <param name="thickness">Thickness to use</param>
		public Line(Color c, float thickness)
		{
			//
			// Initialize any properties
			//
			propThickness = 1.0f;
			propTransparency = 0;
			propColor = Color.Black;
			propDashStyle = DashStyle.Solid;
			float[] tempArray = new float[0];
			propDashPattern = tempArray;

			// The constructors set the fields directly, skipping the Thickness and Transparency
			// range checks, alpha derivation and change events.
			propColor = c;
			propThickness = thickness;
		}

		/// <summary>
		/// Parameterized Constructor.
		/// </summary>
		/// <param name="c">Color for the line</param>
		/// <param name="thickness">Thickness to use</param>
		/// <param name="ds">Dash style to use</param>
		public Line(Color c, float thickness, DashStyle ds)
		{
			//
			// Initialize any properties
			//
			propThickness = 1.0f;
			propTransparency = 0;
			propColor = Color.Black;
			propDashStyle = DashStyle.Solid;
			float[] tempArray = new float[0];
			propDashPattern = tempArray;

			propColor = c;
			propThickness = thickness;
			propDashStyle = ds;
		}

		/// <summary>
		/// Parameterized Constructor.
		/// </summary>
		/// <param name="c">Color for the line</param>
		/// <param name="thickness">Thickness to use</param>
		/// <param name="transparency">Transparency percentage to use where 0 is
		/// completely opaque and 100 is completely transparent.</param>
		/// <param name="ds">Dash style to use</param>
		public Line(Color c, float thickness, int transparency, DashStyle ds)
		{
			//
			// Initialize any properties
			//
			propThickness = 1.0f;
			propTransparency = 0;
			propColor = Color.Black;
			propDashStyle = DashStyle.Solid;
			float[] tempArray = new float[0];
			propDashPattern = tempArray;

			propColor = c;
			propThickness = thickness;
			propTransparency = transparency;
			propDashStyle = ds;
			SetAlphaColor();
		}

		#endregion
        
		#region Helper Methods

		/// <summary>
		/// Helper function used to determine the color to fill in the brush
		/// based on the transparency percentage and the color property.
		/// </summary>
		internal void SetAlphaColor()
		{
			// Determine the alpha value to use where alpha is:
			// 0 = entirely transparent
			// 255 = totally opaque 
			int Alpha = (100-Transparency)*255/100;
			// FromArgb keeps the RGB of the current color and replaces only its alpha.
			propColor = Color.FromArgb(Alpha, Color);
		}

		/// <summary>
		/// Creates a Pen using the user specified Color, Thickness, and DashStyle
		/// </summary>
		/// <returns>
		/// Pen
		/// </returns>
		private System.Drawing.Pen	CreatePen()
		{
			// A fresh pen is made for each draw call; with a custom dash style and an empty
			// pattern the pen assignment throws and the catch keeps the pen solid.
			System.Drawing.Pen	drawPen = new Pen(Color, Thickness);
			try
			{
				drawPen.DashStyle = DashStyle;
				if( DashStyle == DashStyle.Custom )
				{
					drawPen.DashPattern = DashPattern;
				}
			}
			catch(Exception)
			{
			}
			return drawPen;
		}

		#endregion

		#region Painting Functions

		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs
		/// </param>
		/// <param name="startPoint">
		/// Starting point of the line.
		/// </param>
		/// <param name="endPoint">
		/// Ending point of the line.
		/// </param>
		public void  PaintLine( System.Windows.Forms.PaintEventArgs e , PointF startPoint, PointF endPoint)
		{
			// PaintEventArgs is used only for its Graphics; both overloads share the same pen
			// logic.
			PaintLine( e.Graphics, startPoint, endPoint );
		}
		
		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="g">
		/// Graphics object.
		/// </param>
		/// <param name="startPoint">
		/// Starting point of the line.
		/// </param>
		/// <param name="endPoint">
		/// Ending point of the line.
		/// </param>
		public void  PaintLine( System.Drawing.Graphics g , PointF startPoint, PointF endPoint)
		{
			// Errors while drawing are swallowed, so a bad pen or invalid points draw nothing
			// instead of throwing.
			try
			{
				//
				// Create the pen to use for the line
				//
				System.Drawing.Pen drawPen = CreatePen();

				//
				// Draw the desired line
				//
				g.DrawLine(drawPen, startPoint, endPoint);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Draws a polygon using the specified points.
		/// </summary>
		/// <param name="g">
		/// Graphics object.
		/// </param>
		/// <param name="points">
		/// Points used to draw the polygon.
		/// </param>
		public void PaintPolygon(Graphics g, PointF[] points)
		{
			// Unlike PaintLine and PaintCurve, the polygon, circle, pie, rectangle and path
			// methods let drawing exceptions reach the caller.
			System.Drawing.Pen drawPen = CreatePen();
			g.DrawPolygon(drawPen, points);
		}

		/// <summary>
		/// Draws a curve.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs
		/// </param>
		/// <param name="points">
		/// Contains the points used to calculate and draw the curve.
		/// </param>
		public void  PaintCurve( System.Windows.Forms.PaintEventArgs e , PointF [] points)
		{
			//
			// Use a default tension
			//
			float tension = 10;
			// The default tension works out to 0.1, a curve much tighter than the 0.5 that
			// Graphics.DrawCurve uses without a tension argument.
			tension/=100;

			PaintCurve( e, points, tension );
		}
		
		/// <summary>
		/// Draws a curve.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs
		/// </param>
		/// <param name="points">
		/// Contains the points used to calculate and draw the curve.
		/// </param>
		/// <param name="tension">
		/// Specifies the tension.
		/// </param>
		public void  PaintCurve( System.Windows.Forms.PaintEventArgs e , PointF [] points , float tension )
		{
			try
			{
				//
				// Get the graphics object from event args
				//
				System.Drawing.Graphics g = e.Graphics;

				//
				// Create the pen to use for the curve
				//
				System.Drawing.Pen drawPen = CreatePen();

				//
				// Draw the curve
				//
				g.DrawCurve(drawPen, points, tension);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Draws a circle using the provided PaintEventArgs and circleRect.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs.
		/// </param>
		/// <param name="circleRect">
		/// Rectangle to base the circle on.
		/// </param>
		public void	 PaintCircle( System.Windows.Forms.PaintEventArgs e , RectangleF circleRect)
		{
			//
			// Get the graphics object from event args
			//
			System.Drawing.Graphics g = e.Graphics;
			
			//
			// Create the pen to use for the circle
			//
			System.Drawing.Pen drawPen = CreatePen();
			
			//
			// Draw the circle
			//
			g.DrawEllipse( drawPen, circleRect );
		}
		
		/// <summary>
		/// Draws a pie using the provided PaintEventArgs and pieRect.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs.
		/// </param>
		/// <param name="pieRect">
		/// Rectangle to base the pie on.
		/// </param>
		/// <param name="startAngle">
		/// Start angle for the pie.
		/// </param>
		/// <param name="sweepAngle">
		/// Sweep angle for the pie.
		/// </param>
		public void	 PaintPie( System.Windows.Forms.PaintEventArgs e , RectangleF pieRect, float startAngle, float sweepAngle)
		{
			//
			// Get the graphics object from event args
			//
			System.Drawing.Graphics g = e.Graphics;
			
			//
			// Create the pen to use for the pie
			//
			System.Drawing.Pen drawPen = CreatePen();
			
			//
			// Draw the pie
			//
			g.DrawPie( drawPen, pieRect, startAngle, sweepAngle );
		}
		
		/// <summary>
		/// Draws a rectangle at the specified location.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs.
		/// </param>
		/// <param name="rect">
		/// Rectangle to draw.
		/// </param>
		public void PaintRect(System.Windows.Forms.PaintEventArgs e, RectangleF rect)
		{
			//
			// Get the graphics object from event args
			//
			System.Drawing.Graphics g = e.Graphics;
			
			//
			// Create the pen to use for the rectangle
			//
			System.Drawing.Pen drawPen = CreatePen();
			
			//
			// Draw the rectangle
			//
			g.DrawRectangle( drawPen, rect.X, rect.Y, rect.Width, rect.Height );
		}

		/// <summary>
		/// Draws a path using the user specified Line properties.
		/// </summary>
		/// <param name="e">
		/// PaintEventArgs.
		/// </param>
		/// <param name="path">
		/// Path to draw.
		/// </param>
		public void   PaintPath(System.Windows.Forms.PaintEventArgs e, System.Drawing.Drawing2D.GraphicsPath path)
		{
			PaintPath(e.Graphics, path );
		}
		
		/// <summary>
		/// Draws a path using the user specified Line properties.
		/// </summary>
		/// <param name="g">
		/// Graphics object.
		/// </param>
		/// <param name="path">
		/// Path to draw.
		/// </param>
		public void   PaintPath(System.Drawing.Graphics g, System.Drawing.Drawing2D.GraphicsPath path)
		{
			System.Drawing.Pen drawPen = CreatePen();
			g.DrawPath(drawPen, path);
		}
		
		/// <summary>
		/// ToString override. Returns a string of the XML representation of the Line object.
		/// </summary>
		/// <returns>
		/// String describing the current Line.
		/// </returns>
		public override string ToString()
		{
			// The attributes sit inside an unnamed element, so this string describes the line for
			// display and is not well-formed XML to parse back.
			string str = "<Line> <";
			str += "Color=" + "\"" + Color.Name +  "\" " ;
			str += "Transparency=" + "\"" + Transparency +  "\" " ;
			str += "Thickness=" + "\"" + Thickness +  "\" " ;
			str += "DashStyle=" + "\"" + DashStyle +  "\" " ;
			str += "/> </Line>";
			return str;
		}
		#endregion

		#region Serialization Functions

		/// <summary>
		/// Writes the Line to an XmlTextWriter.
		/// </summary>
		/// <param name="writer">
		/// XmlTextWriter to write the Line data to.
		/// </param>
		/// <param name="flags">
		/// TemplateFlags.
		/// </param>
		protected override void SerializeToElement(System.Xml.XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				//
				// Write the element values to the element node
				//
				writer.WriteElementString("thickness", Thickness.ToString());
				writer.WriteElementString("transparency", Transparency.ToString());
				// Color is written as a signed ARGB integer so the alpha part survives a round
				// trip.
				writer.WriteElementString("color", Color.ToArgb().ToString());
				writer.WriteElementString("dashStyle", DashStyle.ToString());
			}
			catch(Exception)
			{
			}
		}


		/// <summary>
		/// Reads the Line from an XmlTextReader.
		/// </summary>
		/// <param name="reader">
		/// XmlTextReader to read the Line data from.
		/// </param>
		/// <param name="flags">
		/// TemplateFlags.
		/// </param>
		protected override void SerializeFromElement(System.Xml.XmlTextReader reader, TemplateFlags flags)
		{
			try
			{

				// The order here must match the write order, since each ReadElementString expects
				// the next element.
				Thickness = Convert.ToSingle(reader.ReadElementString("thickness"));
				// Transparency is read before Color, and Color then reapplies the alpha derived
				// from it, so the stored alpha is replaced on load.
				Transparency = Convert.ToInt32(reader.ReadElementString("transparency"));
				Color = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("color")));
				// A failure at any step stops the rest, leaving later properties unchanged from
				// what they were before.
				DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), reader.ReadElementString("dashStyle"), true);

			}
			catch(Exception)
			{
			}
		}
		#endregion

		#region XmlNode Serialization Functions
		/// <summary>
		/// Writes the line to an XmlNode.
		/// </summary>
		/// <param name="doc">
		/// XmlDocument
		/// </param>
		/// <param name="flags">
		/// TemplateFlags.
		/// </param>
		/// <param name="element">
		/// XmlElement
		/// </param>
		protected override void WriteToXmlNode(System.Xml.XmlDocument doc, TemplateFlags flags, System.Xml.XmlElement element)
		{
			try
			{
				//
				// Write the element values to the element node
				//
				if( !XmlHelper.IgnoreDefaultValue( flags, this, "Thickness" ) )
					XmlHelper.WriteElementString(doc, element, "thickness", Thickness.ToString());
				if( !XmlHelper.IgnoreDefaultValue( flags, this, "Transparency" ) )
					XmlHelper.WriteElementString(doc, element, "transparency", Transparency.ToString());
				if( !XmlHelper.IgnoreDefaultValue( flags, this, "DashStyle" ) )
					XmlHelper.WriteElementString(doc, element, "dashStyle", DashStyle.ToString());
				if( !XmlHelper.IgnoreDefaultValue( flags, this, "Color" ) )
					XmlHelper.WriteElementColor(doc, element, "color", Color);
			}
			catch(Exception)
			{
			}
		}
        
		/// <summary>
		/// Reads the line from an XmlNode.
		/// </summary>
		/// <param name="node">
		/// XmlNode to read the line data from.
		/// </param>
		/// <param name="flags">
		/// TemplateFlags.
		/// </param>
		protected override void ReadFromXmlNode(System.Xml.XmlNode node, TemplateFlags flags)
		{
			try
			{
				// Each element is optional on read, so a partial node updates only the properties
				// it contains.
				if( XmlHelper.DoesElementExist( node, "thickness" )  )
					Thickness = XmlHelper.ReadElementSingle(node, "thickness");
				if( XmlHelper.DoesElementExist( node, "transparency" )  )
					Transparency = XmlHelper.ReadElementInt( node, "transparency");
				if( XmlHelper.DoesElementExist( node, "color" )  )
					Color = XmlHelper.ReadElementColor(node, "color");
				if( XmlHelper.DoesElementExist( node, "dashStyle" )  )
					DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle),  XmlHelper.ReadElementString(node, "dashStyle"), true );
			}
			catch(Exception)
			{
			}
		}
		#endregion
	}
	#endregion
}

/*
 * Holds the settings for drawing a string with GDI+: font parts, color, alignment, trimming,
 * transparency, rotation, rendering hint and drop shadow. It draws text anchored at a point or
 * laid out in a rectangle, and it saves and loads those settings as XML. Each draw runs
 * PrepareGraphics to set the rendering hint, save g's transform into oldTransform and translate,
 * then PerformRotate, an optional black shadow, the main text with a transparency-derived brush,
 * and RestoreGraphics to put the transform back. The saved transform lives in one field, so a draw
 * on an instance must finish before another on that instance begins. AutoSetAlignment derives
 * horizontal and vertical StringAlignment from a LabelPosition and the angle, and most public
 * setters fire FireChangedEvent on change while font component setters and direct field writes do
 * not. Persistence has a sequential XmlTextReader/XmlTextWriter form with a fixed element order,
 * and an XmlNode form in which each element is optional.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Web.UI;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Used to draw custom text to various GDI+ UI elements.
	/// 
	/// The class allows for you to define the text display properties (Font, Rotation, Opacity...) 
	/// as well as effects (Shadow).
	/// 
	/// This class also features XML Serialization.
	/// 
	/// </summary>
	[Description("Expand to see Text Options"), Browsable(true)]
	[CLSCompliant(true)]
	[TypeConverter(typeof(TextPainterConverter))]
	public class TextPainter : PropertyObject
	{
		#region LabelPosition Enum
		/// <summary>
		/// Where a label sits relative to its anchor. AutoSetAlignment turns each value, together
		/// with the rotation, into a horizontal and a vertical StringAlignment, and Center gives
		/// Center/Center whatever the angle.
		/// </summary>
		public enum LabelPosition
		{
			Left,
			Right,
			Top,
			Bottom,
			Center,
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight
		};
		#endregion

		#region Private fields

		/// <summary>
		/// Within this class the two default values are read only by ShouldSerializeFont. The six
		/// font fields after them are what the Font property rebuilds a Font from on every get.
		/// </summary>
		internal string propDefaultFontFamilyName = "Arial";
		internal string propFontFamilyName = "Arial";
		internal float propDefaultFontEmSize = 10;
		internal float propFontEmSize = 10;
		internal System.Drawing.FontStyle propFontStyle = System.Drawing.FontStyle.Regular;
		internal System.Drawing.GraphicsUnit propFontGraphicsUnit = System.Drawing.GraphicsUnit.Point;
		internal byte propFontGdiCharSet = (byte)1;
		internal bool propFontGdiVerticalFont = false;
		internal bool propAutoAdjustAlignment = true;

		/// <summary>
		/// Applied to the Graphics by PrepareGraphics before each draw, and left set on it
		/// afterwards.
		/// </summary>
		TextRenderingHint textRenderingMode = TextRenderingHint.AntiAlias;
		Color textColor = Color.Black;
		internal StringAlignment propHorizontalAlignment = StringAlignment.Near;
		internal StringAlignment propVerticalAlignment = StringAlignment.Near;
		internal StringTrimming propTextTrimmingMode = StringTrimming.None;

		/// <summary>
		/// Rotation in degrees. The RotateAngle setter keeps it in -359..359, but
		/// AutoSetAlignment(pos, rotation) writes it directly without that check.
		/// </summary>
		float rotateAngle = (float)0;

		/// <summary>
		/// Percentage where 0 is opaque and 100 is invisible. Each draw turns it into brush alpha
		/// as (100 - t) * 255 / 100 in integer math, so 0 gives 255, 50 gives 127 and 100 gives 0.
		/// </summary>
		int textTransparency = 0;

		bool verticalText = false;
		bool drawShadow = false;

		/// <summary>
		/// Saved by PrepareGraphics, then assigned back and disposed by RestoreGraphics. There is
		/// only one slot, so a second draw on the same instance must not start before the first has
		/// restored.
		/// </summary>
		Matrix oldTransform;

		#endregion

		#region Font Properties

		/// <summary>
		/// Each get builds a new Font from the six stored fields, so the caller owns it and should
		/// dispose it, as the persistence methods do with using. Set copies the given font's
		/// properties without keeping the reference and fires one change event; null is ignored.
		/// </summary>
		[Browsable(true), NotifyParentProperty(true),
		Description("Defines the font and size of the text.")]
		public System.Drawing.Font Font 
		{
			get 
			{
                // A new object on every call, so two gets never return the same instance.
                return new Font(FontFamilyName, FontEmSize, FontStyle, FontGraphicsUnit,
                                       FontGdiCharSet, FontGdiVerticalFont);
			}
			set 
			{
                
                if (value != null)
                {
                    AssignFontProperties(value);
                    FireChangedEvent();
                }
			}
		}
		
		#region Serialized Font Properties

        
        /// <summary>
        /// The font component setters only store the value. Unlike Font, they fire no change event,
        /// so changing one of them alone does not notify the parent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.Attribute), Browsable(false), DefaultValue("Arial"), 
        NotifyParentProperty(true)]
		public string FontFamilyName 
		{
			get {return propFontFamilyName;}
			set 
			{
				if (propFontFamilyName != value)
				{
					propFontFamilyName = value;
				}
			}
		}

		[PersistenceMode(PersistenceMode.Attribute), Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(10),
		NotifyParentProperty(true)]
		public float FontEmSize 
		{
			get {return propFontEmSize;}
			set 
			{
				if (propFontEmSize != value)
				{
					propFontEmSize = value;
				}
			}
		}

		[Browsable(false), NotifyParentProperty(true), 
		PersistenceMode(PersistenceMode.Attribute),
		DefaultValue(System.Drawing.FontStyle.Regular), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.FontStyle FontStyle 
		{
			get {return propFontStyle;}
			set 
			{
				if (propFontStyle != value)
				{
					propFontStyle = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(false), PersistenceMode(PersistenceMode.Attribute), 
		NotifyParentProperty(true),
		DefaultValue(GraphicsUnit.Point)]
		public System.Drawing.GraphicsUnit FontGraphicsUnit 
		{
			get {return propFontGraphicsUnit;}
			set 
			{
				if (propFontGraphicsUnit != value)
				{
					propFontGraphicsUnit = value;
				}
			}
		}
		
		[Browsable(false), PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(1)]
		public byte FontGdiCharSet 
		{
			get {return propFontGdiCharSet;}
			set 
			{
				if (propFontGdiCharSet != value)
				{
					propFontGdiCharSet = value;
				}
			}
		}

		[DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true), Browsable(false), PersistenceMode(PersistenceMode.Attribute)]
		public bool FontGdiVerticalFont 
		{
			get {return propFontGdiVerticalFont;}
			set 
			{
				if (propFontGdiVerticalFont != value)
				{
					propFontGdiVerticalFont = value;
				}
			}
		}
		#endregion

		/// <summary>
		/// The component model finds this method by name to decide whether Font is persisted. It
		/// returns true only when both the family and the size differ from their defaults:
		/// "Verdana" at 10 gives false, as does "Arial" at 12, while "Verdana" at 12 gives true.
		/// </summary>
		private bool ShouldSerializeFont() 
		{
			bool ret = false;

			if ((propDefaultFontFamilyName != this.propFontFamilyName) &&
				(propDefaultFontEmSize != this.propFontEmSize))
				ret = true;

			return ret;
		}

		#endregion

		#region Alignment Properties

		/// <summary>
		/// The alignment setters write the field and fire a change event only when the value
		/// differs. AutoSetAlignment and the XML readers write the fields directly and fire no
		/// event.
		/// </summary>
		[Browsable(true), NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.Attribute),
		Description("Defines the horizontal alignment of the text within the textbox."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual System.Drawing.StringAlignment HorizontalAlignment 
		{
			get {return propHorizontalAlignment;}
			set 
			{
				if (propHorizontalAlignment != value)
				{
					propHorizontalAlignment = value;

					FireChangedEvent();
				}
			}
		}

		[Browsable(true), NotifyParentProperty(true), PersistenceMode(PersistenceMode.Attribute),
		Description("Defines the verical alignment of the text within the textbox."),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual System.Drawing.StringAlignment VerticalAlignment 
		{
			get {return propVerticalAlignment;}
			set 
			{
				if (propVerticalAlignment != value)
				{
					propVerticalAlignment = value;

					FireChangedEvent();
				}
			}
		}

		[Browsable(true), NotifyParentProperty(true),
		Description("Changes the TextPainter's VerticalAlignment and HorizontalAlignment automatically."),
		DefaultValue(true)]
		public virtual bool AutoAdjustAlignment 
		{
			get {return propAutoAdjustAlignment;}
			set 
			{
				if (propAutoAdjustAlignment != value)
				{
					propAutoAdjustAlignment = value;

					FireChangedEvent();
				}
			}
		}

		#endregion

		#region Opacity Properties

		[Browsable(true), NotifyParentProperty(true),
		DefaultValue(0),
		Description("Specifies the transparency of the text (0-100%) where 0 is opaque and 100 is completely transparent.")]
		public int TextTransparency 
		{
			get {return textTransparency;}
			set 
			{
				// Out-of-range values such as -5 or 150 are silently ignored. The old transparency
				// stays in place and no event fires.
				if ((textTransparency != value) && (value >= 0) && (value <= 100))
				{
					textTransparency = value;

					FireChangedEvent();
				}
			}
		}
		#endregion

		#region Text Transformation Properties

		[Browsable(true), NotifyParentProperty(true),
		Description("Defines the angle in degrees (-359 to 359) that the text will be rotated. Note: The text will be automatically vertically and horizontally centered."),
		DefaultValue(0f)]
		public virtual float RotateAngle 
		{
			get {return rotateAngle;}
			set 
			{
				// Angles outside -359..359, such as 360 or 400, are ignored. Negative angles
				// inside the range are stored as given and normalised only when drawing or
				// aligning.
				if ((rotateAngle != value) && (value >= -359f) && (value <= 359f))
				{
					rotateAngle = value;

					FireChangedEvent();
				}
			}
		}
		#endregion

		#region Color Properties

        [Browsable(true), NotifyParentProperty(true)]
        [Description("Defines the text color.")]
		public Color Color 
		{
			get {return textColor;}
			set 
			{
				if (textColor != value)
				{
					textColor = value;

					FireChangedEvent();
				}
			}
		}

        /// <summary>
        /// ShouldSerializeColor and ResetColor follow the component model naming pattern. A
        /// designer persists Color only when it is not black, and reset goes through the setter, so
        /// it fires a change event when the color was not already black.
        /// </summary>
        public bool ShouldSerializeColor()
        {
            if (Color.Black == textColor)
            {
                return false;
            }

            return true;
        }

        public void ResetColor()
        {
            Color = Color.Black;
        }

		#endregion

		#region Brush Properties

		[Browsable(true), NotifyParentProperty(true),Description("Defines the text rendering mode."),
		DefaultValue(TextRenderingHint.AntiAlias)]
		public TextRenderingHint TextRenderingMode 
		{
			get {return textRenderingMode;}
			set 
			{
				if (textRenderingMode != value)
				{
					textRenderingMode = value;
					FireChangedEvent();
				}
			}
		}
		#endregion

		#region Text Trimming

		[Browsable(true), NotifyParentProperty(true),
		Description("Defines the text trimming mode used when the text overflows the textbox."),
		DefaultValue(StringTrimming.None)]
		public StringTrimming TextTrimmingMode 
		{
			get {return propTextTrimmingMode;}
			set 
			{
				if (propTextTrimmingMode != value)
				{
					propTextTrimmingMode = value;
					FireChangedEvent();
				}
			}
		}

		#endregion
		
		#region Text Special Effects Properties

		#region Drop Shadow Properties

		[Browsable(true),
		Description("Determines whether to draw a shadow behind this text."),
		DefaultValue(false), NotifyParentProperty(true)]
		public bool DrawShadow 
		{
			get {return drawShadow;}
			set 
			{
				if (drawShadow != value)
				{
					drawShadow = value;

					FireChangedEvent();
				}
			}
		}

		#endregion
		#endregion

		public TextPainter()
		{
		}

		#region Private Methods

		/// <summary>
		/// Adds the stored rotation to g's transform and is called after PrepareGraphics has
		/// translated. Both GDI+ calls prepend by default, so the text turns about the translated
		/// origin. A zero angle adds nothing.
		/// </summary>
		private void PerformRotate(Graphics g)
		{
			if (0 == rotateAngle)
				return;

			float angle = rotateAngle;

			// Normalise to the range 0 to under 360. C# keeps the dividend's sign, so -90 % 360 is
			// -90, which the next step turns into 270; 45 stays 45.
			angle = angle % 360;

			if (0 > angle)
				angle = 360 + angle;

			g.RotateTransform(angle);
		}

		#endregion

		#region Draw Methods

		/// <summary>
		/// Anchors the text at point on the event's Graphics by delegating to the Graphics
		/// overload.
		/// </summary>
		public void DrawString(PaintEventArgs e, string text, PointF point)
		{
			
			DrawString(e.Graphics, text, point);
		}

		/// <summary>
		/// Translates g to point, rotates, then draws at (0,0), so point is the anchor that the
		/// alignment refers to. The shadow, when enabled, is drawn first so the main text paints
		/// over it.
		/// </summary>
		internal void DrawString(Graphics g, string text, PointF point)
		{
			PrepareGraphics(g, point);

				using (System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat())
				{
					strFormat.Alignment = propHorizontalAlignment;
					strFormat.LineAlignment = propVerticalAlignment;
					strFormat.Trimming = propTextTrimmingMode;
					// NoClip lets the text extend past its layout area instead of being cut off.
					strFormat.FormatFlags = StringFormatFlags.NoClip;

					PerformRotate(g);

					// Alpha comes from the transparency, and the RGB comes from textColor with its
					// own alpha dropped. For example, 20 gives 80 * 255 / 100 = 204.
					Color brushColor = Color.FromArgb((100 - this.textTransparency) * 255 / 100, textColor.R, textColor.G, textColor.B);

				using (Font f = new Font(FontFamilyName, FontEmSize, FontStyle, FontGraphicsUnit,
                                       FontGdiCharSet, FontGdiVerticalFont))
				{
					// check to see if we're doing a shadow
					if (drawShadow)
					{
						// The shadow uses the same font and format but its own black, mostly
						// transparent brush. The color passed here is not what it draws with.
						DrawShadowText(g, text, f, textColor, strFormat);
					}
					
					using (Brush b = new SolidBrush(brushColor))
					{
						// Drawn at the translated and rotated origin, not at point itself.
						g.DrawString(text, f, b, 0, 0, strFormat);
					}

					// Puts back the transform saved before the translation and rotation, so later
					// drawing on g is unaffected by them.
					RestoreGraphics(g);
				}
			}
		}

		/// <summary>
		/// Draws with a one-off color by swapping the field, drawing, then restoring it. The field
		/// is written directly, so the temporary color fires no change events.
		/// </summary>
		public void DrawString(PaintEventArgs e, string text, Rectangle rect, Color color)
		{
			System.Drawing.Color originalColor = textColor;
			this.textColor = color;
			
			DrawString(e, text, rect);

			textColor = originalColor;
		}

		/// <summary>
		/// PrepareGraphics is given (0,0), so there is no translation and the rotation turns about
		/// g's current origin. With a non-zero angle, rect itself moves with the text rather than
		/// spinning about its own centre.
		/// </summary>
		public void DrawString(PaintEventArgs e, string text, Rectangle rect)
		{
			Graphics g = e.Graphics;

			using (System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat())
			{
				strFormat.Alignment = propHorizontalAlignment;
                strFormat.LineAlignment = propVerticalAlignment;
				strFormat.Trimming = propTextTrimmingMode;

				// Sets the rendering hint and saves the transform before any rotation is added, so
				// RestoreGraphics can undo the rotation.
				this.PrepareGraphics(g, new Point(0,0));

				strFormat.FormatFlags = System.Drawing.StringFormatFlags.NoClip;

				// perform z-axis rotation
                // rotate about your org on canvas
                // - FROM http://www.codeguru.com/csharp/csharp/cs_graphics/drawingtext/article.php/c9851/
                
                PerformRotate(g);

				// Same alpha formula as the point overload. Transparency 100 gives alpha 0, so the
				// text is invisible, though a shadow is still drawn if enabled.
				Color brushColor = Color.FromArgb((100 - this.textTransparency) * 255 / 100, textColor.R, textColor.G, textColor.B);

                using (Font f = new Font(FontFamilyName, FontEmSize, FontStyle, FontGraphicsUnit,
                                       FontGdiCharSet, FontGdiVerticalFont))
				{
					// check to see if we're doing a shadow
					if (drawShadow)
					{
						// The shadow rectangle is rect shifted down and right by the size-based
						// offset.
						DrawShadowText(g, text, f, textColor, rect, strFormat);
					}
				
					using (Brush b = new SolidBrush(brushColor))
					{
						// The alignment places the text inside rect, and the trimming applies when
						// the text overflows it.
						g.DrawString(text, f, b, rect, strFormat);
					}
				}
				RestoreGraphics(g);
			}
		}

		/// <summary>
		/// To be run BEFORE the text is drawn
		/// </summary>
		/// <param name="g"></param>
		/// <param name="point"></param>
		private void PrepareGraphics(Graphics g, PointF point)
		{
			// Must be paired with RestoreGraphics, because it overwrites oldTransform each time.
			// The rendering hint it sets on g stays in place after the draw.
			g.TextRenderingHint = textRenderingMode;

			// save the original transform information from the graphics
			oldTransform = g.Transform;

			// translate the graphics to another point on the canvas
			g.TranslateTransform(point.X, point.Y);
		}



		/// <summary>
		/// To be run AFTER the text is drawn.
		/// Restores the Graphics object to the original transformation that was around 
		/// prior to rendering the text.
		/// </summary>
		/// <param name="g"></param>
		private void RestoreGraphics(Graphics g)
		{
			// Graphics.Transform returns and takes copies, so disposing the saved matrix after
			// assigning it back leaves g's transform intact.
			g.Transform = oldTransform;

			if (oldTransform != null)
				oldTransform.Dispose();
		}

		/// <summary>
		/// Draws the shadow text
		/// </summary>
		/// <param name="g"></param>
		/// <param name="text"></param>
		/// <param name="font"></param>/// <param name="strFormat"></param>
		private void DrawShadowText(Graphics g, string propText, Font font, Color textColor, StringFormat format)
		{
			// The offset grows with the font size, and the cast applies before the division. 10pt
			// gives 1 + 0 = 1, 24pt gives 1 + 2 = 3 and 36pt gives 4, in g's world units.
			int nShadowOffsetX		= 1 + (int)font.SizeInPoints / 12;
			int nShadowOffsetY		= 1 + (int)font.SizeInPoints / 12;
			// Fixed 80 percent transparency, which gives alpha (20 * 255) / 100 = 51 on black.
			int nTransparency		= 80;

			// The textColor parameter is overwritten here, so shadows are black whatever color is
			// passed in.
			textColor = Color.Black;

			Color brushColor = Color.FromArgb((100 - nTransparency) * 255 / 100, textColor.R, textColor.G, textColor.B);

			using (Brush b = new SolidBrush(brushColor))
			{
				// Drawn at the offset in the already translated and rotated space, so the shadow
				// follows the text's rotation.
				PointF shadowPoint = new PointF(nShadowOffsetX, nShadowOffsetY);
				g.DrawString(propText, font, b, shadowPoint, format);
			}
		}
		/// <summary>
		/// Uses the same offset and color as the point variant, applied by shifting rect.
		/// RectangleF is a value type, so the caller's rectangle is unchanged.
		/// </summary>
		private void DrawShadowText(Graphics g, string propText, Font font, Color textColor, RectangleF rect, StringFormat format)
		{
			int nShadowOffsetX		= 1 + (int)font.SizeInPoints / 12;
			int nShadowOffsetY		= 1 + (int)font.SizeInPoints / 12;
			int nTransparency		= 80;

			textColor = Color.Black;

			Color brushColor = Color.FromArgb((100 - nTransparency) * 255 / 100, textColor.R, textColor.G, textColor.B);

			using (Brush b = new SolidBrush(brushColor))
			{
				rect = new RectangleF(rect.Location.X + nShadowOffsetX, rect.Location.Y + nShadowOffsetY, rect.Size.Width, rect.Size.Height);
				g.DrawString(propText, font, b, rect, format);
			}
		}
		#endregion

		#region Miscellaneous Methods
		/// <summary>
		/// Returns empty text regardless of the current settings.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Writes the angle straight into the field, bypassing the RotateAngle range check and
		/// change event, then picks the alignments. For example, 400 is stored as 400, treated as
		/// 40 when aligning, and also reduced to 40 by PerformRotate.
		/// </summary>
		public void AutoSetAlignment(LabelPosition pos, float rotation)
		{
			this.rotateAngle = rotation;
			AutoSetAlignment(pos);
		}

		/// <summary>
		/// Chooses alignment so text anchored at pos extends away from the anchor for the current
		/// RotateAngle. Exact right angles are tested first, then the open quadrants. The angle is
		/// taken modulo 360, and a negative one as its positive equivalent, as in PerformRotate.
		/// Alignments are written to the fields, so no change event fires.
		/// </summary>
		public void AutoSetAlignment(LabelPosition pos)
		{
			// Handle <= 90
			// handle > 90 & < 180
			// handle > 180 & < 270
			// handle > 270 & < 360
			float angle = RotateAngle % 360;
			// A value such as -450 set through the two-argument overload gives -90 from the
			// modulo, which then becomes 270.
			if (0 > angle)
				angle = 360 + angle;
			
			// The right-angle tests are exact float comparisons, so 89.9 falls into the 0..90
			// quadrant branch. A LabelPosition value outside the enum matches no case and leaves
			// both alignments unchanged.
			switch (pos)
			{
				// At 0 the text is centred horizontally and hangs below the anchor (Center/Near).
				// At 270 it is Far/Center.
				case LabelPosition.Bottom:
				{
					if (0 == angle)
					{
                        this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if ((angle > 0) && (angle < 90))
					{
						// For an angle between 0 and 90, such as 45, Near/Near puts the start of
						// the rotated text at the anchor.
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					return;
				}

				// Top mirrors Bottom: each branch swaps Near and Far, so 0 gives Center/Far with
				// the text above the anchor.
				case LabelPosition.Top:
				{
					if (0 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if ((angle > 0) && (angle < 90))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					return;
				}
				
				// At 0 the text ends at the anchor and is centred vertically (Far/Center). At 180
				// it is Near/Center.
				case LabelPosition.Left:
				{
					if (0 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 0) && (angle < 90))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					return;
				}
				
				// At 0 the text's bottom-right corner sits at the anchor (Far/Far). In two of the
				// open quadrants one axis becomes Center, so 45 gives Far/Center.
				case LabelPosition.TopLeft:
				{
					if (0 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 0) && (angle < 90))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					return;
				}
				
				// At 0, Far/Near puts the text to the left of and below the anchor. An angle of
				// 135 gives Near/Center.
				case LabelPosition.BottomLeft:
				{
					if (0 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 0) && (angle < 90))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					return;
				}

				// Right mirrors Left: every branch swaps Near and Far, so 0 gives Near/Center and
				// 90 gives Center/Far.
				case LabelPosition.Right:
				{
					if (0 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Center;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 0) && (angle < 90))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					return;
				}

				// The 0..90 and 90..180 quadrants both give Far/Far, and 270..360 gives
				// Near/Center.
				case LabelPosition.TopRight:
				{
					if (0 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 0) && (angle < 90))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					return;
				}

				
				// BottomRight mirrors TopLeft: each branch swaps Near and Far, so 0 gives
				// Near/Near with the text's top-left corner at the anchor.
				case LabelPosition.BottomRight:
				{
					if (0 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if (90 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (180 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if (270 == angle)
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					else if ((angle > 0) && (angle < 90))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if ((angle > 90) && (angle < 180))
					{
						this.propHorizontalAlignment = StringAlignment.Near;
						this.propVerticalAlignment = StringAlignment.Far;
					}
					else if ((angle > 180) && (angle < 270))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Center;
					}
					else if ((angle > 270) && (angle < 360))
					{
						this.propHorizontalAlignment = StringAlignment.Far;
						this.propVerticalAlignment = StringAlignment.Near;
					}
					return;
				}

				// The angle is ignored here.
				case LabelPosition.Center:
				{
					this.propHorizontalAlignment = StringAlignment.Center;
					this.propVerticalAlignment = StringAlignment.Center;
					return;
				}
			}
		}

		#endregion

		#region Persistence

        /// <summary>
        /// Writes the font first, then eight elements in the fixed order that SerializeFromElement
        /// reads back. Any exception is swallowed, leaving the writer with whatever was written up
        /// to that point.
        /// </summary>
        protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            try
            {
                // The Font getter creates a new Font, and the using disposes it once it has been
                // written.
                using (Font f = this.Font)
                {
                    SerializeFontToTemplate(writer, flags, f);
                }

                writer.WriteElementString("horizontalAlignment", this.propHorizontalAlignment.ToString());
                writer.WriteElementString("verticalAlignment", this.propVerticalAlignment.ToString());
                writer.WriteElementString("textTransparency", this.TextTransparency.ToString());
                writer.WriteElementString("rotateAngle", this.RotateAngle.ToString());
                // The color is stored as the signed 32-bit ARGB integer and read back with
                // Color.FromArgb. For example, opaque black is -16777216.
                writer.WriteElementString("color", this.Color.ToArgb().ToString());
                writer.WriteElementString("textRenderingMode", this.TextRenderingMode.ToString());
                writer.WriteElementString("textTrimmingMode", this.propTextTrimmingMode.ToString());
                // Written with bool.ToString, which gives "True" or "False", text that
                // Convert.ToBoolean accepts on read.
                writer.WriteElementString("drawShadow", this.DrawShadow.ToString());
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Reads the properties from an XmlElement
        /// </summary>
        protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            // Reads sequentially with ReadElementString, so the elements must appear in exactly
            // the order they were written. An exception stops the reading and is swallowed,
            // leaving earlier values applied and later ones unchanged.
            try
            {
                // loop through the child properties
                using (Font f = this.Font = SerializeFontFromTemplate(reader, flags))
                {
                }

                // The font read above goes through the Font setter, which copies its properties
                // and fires a change event, and the using then disposes that temporary font. The
                // alignments are written to fields, so they fire no event, and enum names are
                // parsed ignoring case.
                this.propHorizontalAlignment = (StringAlignment)System.Enum.Parse(typeof(StringAlignment), reader.ReadElementString("horizontalAlignment"), true);
                this.propVerticalAlignment = (StringAlignment)System.Enum.Parse(typeof(StringAlignment), reader.ReadElementString("verticalAlignment"), true);
                // These go through the public setters. An out-of-range transparency or angle is
                // ignored and keeps the old value, and each changed value fires a change event.
                this.TextTransparency = Convert.ToInt32(reader.ReadElementString("textTransparency"));
                this.RotateAngle = Convert.ToSingle(reader.ReadElementString("rotateAngle"));
                this.Color = System.Drawing.Color.FromArgb(Convert.ToInt32(reader.ReadElementString("color")));
                this.TextRenderingMode = (TextRenderingHint)System.Enum.Parse(typeof(TextRenderingHint), reader.ReadElementString("textRenderingMode"), true);
                this.propTextTrimmingMode = (StringTrimming)System.Enum.Parse(typeof(StringTrimming), reader.ReadElementString("textTrimmingMode"), true);
                this.DrawShadow = Convert.ToBoolean(reader.ReadElementString("drawShadow"));
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Each property is written only when XmlHelper.IgnoreDefaultValue returns false for its
        /// name. The names are passed as strings and must match the property names above, and the
        /// element names match those ReadFromXmlNode looks up.
        /// </summary>
        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "Font"))
                {
                    using (Font f = this.Font)
                    {
                        // WriteFontProperties builds the font element from a temporary Font, which
                        // is disposed after the element is appended.
                        XmlElement xmlFont = WriteFontProperties(doc, flags, "font", f);
                        element.AppendChild(xmlFont);
                    }
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "HorizontalAlignment"))
                {
                    XmlHelper.WriteElementString(doc, element, "horizontalAlignment", this.propHorizontalAlignment.ToString());
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "VerticalAlignment"))
                {
                    XmlHelper.WriteElementString(doc, element, "verticalAlignment", this.propVerticalAlignment.ToString());
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "TextTrimmingMode"))
                {
                    XmlHelper.WriteElementString(doc, element, "textTrimmingMode", this.propTextTrimmingMode.ToString());
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "Color"))
                {
                    XmlHelper.WriteElementColor(doc, element, "color", this.Color);
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "TextTransparency"))
                {
                    XmlHelper.WriteElementString(doc, element, "textTransparency", this.TextTransparency.ToString());
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "RotateAngle"))
                {
                    XmlHelper.WriteElementString(doc, element, "rotateAngle", this.RotateAngle.ToString());
                }

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "TextRenderingMode"))
                {
                    XmlHelper.WriteElementString(doc, element, "textRenderingMode", this.TextRenderingMode.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "DrawShadow"))
                {
                    XmlHelper.WriteElementString(doc, element, "drawShadow", this.DrawShadow.ToString());
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Reads the properties from an XmlElement
        /// </summary>
        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            // Every element is optional, and a missing one leaves the current value. The first
            // exception, for example from an unknown enum name, stops the rest and is swallowed.
            try
            {
                // loop through the child properties
                if (XmlHelper.DoesElementExist(node, "font"))
                {
                    // Assigning through Font copies the font's properties and fires a change
                    // event, and the font that was read is then disposed.
                    using (Font f = this.Font = ReadFontProperties(XmlHelper.GetChildNode(node, "font"), flags))
                    {
                    }
                }

                // Alignment and trimming go to fields with no event. Transparency, angle, color,
                // rendering mode and shadow go through their setters, with the setters' checks and
                // events.
                if (XmlHelper.DoesElementExist(node, "horizontalAlignment"))
                {
                    this.propHorizontalAlignment = (StringAlignment)System.Enum.Parse(typeof(StringAlignment), XmlHelper.ReadElementString(node, "horizontalAlignment"), true);
                }

                if (XmlHelper.DoesElementExist(node, "verticalAlignment"))
                {
                    this.propVerticalAlignment = (StringAlignment)System.Enum.Parse(typeof(StringAlignment), XmlHelper.ReadElementString(node, "verticalAlignment"), true);
                }

                if (XmlHelper.DoesElementExist(node, "textTransparency"))
                {
                    this.TextTransparency = XmlHelper.ReadElementInt(node, "textTransparency");
                }

                if (XmlHelper.DoesElementExist(node, "rotateAngle"))
                {
                    this.RotateAngle = XmlHelper.ReadElementSingle(node, "rotateAngle");
                }

                if (XmlHelper.DoesElementExist(node, "color"))
                {
                    this.Color = XmlHelper.ReadElementColor(node, "color");
                }

                if (XmlHelper.DoesElementExist(node, "textRenderingMode"))
                {
                    this.TextRenderingMode = (TextRenderingHint)System.Enum.Parse(typeof(TextRenderingHint), XmlHelper.ReadElementString(node, "textRenderingMode"), true);
                }

                if (XmlHelper.DoesElementExist(node, "textTrimmingMode"))
                {
                    this.propTextTrimmingMode = (StringTrimming)System.Enum.Parse(typeof(StringTrimming), XmlHelper.ReadElementString(node, "textTrimmingMode"), true);
                }

                if (XmlHelper.DoesElementExist(node, "drawShadow"))
                {
                    this.DrawShadow = XmlHelper.ReadElementBoolean(node, "drawShadow");
                }
            }
            catch (Exception)
            {
                
            }
        }
		#endregion

        #region Helper Methods
        /// <summary>
        /// Copies a font's settings through the component setters, which fire no events, so the
        /// caller fires one afterwards. The size is taken as SizeInPoints, while the unit is copied
        /// from font.Unit as it stands.
        /// </summary>
        protected void AssignFontProperties(Font font)
        {
            // Only the family name is kept, and the Font getter uses it to build a new Font.
            this.FontFamilyName = font.FontFamily.Name;
            this.FontEmSize = font.SizeInPoints;
            this.FontStyle = font.Style;
            this.FontGraphicsUnit = font.Unit;
            this.FontGdiCharSet = font.GdiCharSet;
            this.FontGdiVerticalFont = font.GdiVerticalFont;
        }
        #endregion
    }
}

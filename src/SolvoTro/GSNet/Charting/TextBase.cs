/*
 * Draws a string inside a chart object's bounding box, with optional rotation, a vertical column
 * layout, a drop shadow, transparency and clipping, and saves its text settings to XML templates.
 * Font auto-sizing is deferred: text, size and format changes only raise a flag, and the next
 * Paint works out the new font size before it draws. Paint wraps its drawing in PrepareGraphics
 * and RestoreGraphics, which share the saved clip region and transform through two fields, so
 * those calls must come in pairs on the same Graphics.
 */
#region Import directives
using System;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Charting;
#endregion

namespace SolvoTro.GSNet.Charting {
	#region class TextBase
	/// <summary>
	/// Base class to any text object that can be plaed on the chart.
	/// </summary>
	[CLSCompliant(true)]
	[Browsable(true)]
	public class TextBase : VisualChartObject, ITextContainer {
		#region Constructor
		public TextBase()
			: base() {
			propTextFormat = new TextPainter();
			// Any change to the text format goes through PropertyChangedHandler, which flags a
			// font resize.
			this.propTextFormat.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			Size = new Size(200, 40);
			// The first paint uses the TextFormat font unchanged until something requests a
			// resize.
			generateNewFontSize = false;
		}
		#endregion

		#region Graphics
		public override void Paint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			using (StringFormat format = new StringFormat()) {
				// Base painting runs first; the visibility check then skips only the text drawing.
				base.Paint(e);
				if (IsVisible == false)
					return;

				// Determine if we need to re size font
				CheckForNewFontSize(g);
				// PrepareGraphics translates to Location, so the rectangle below is in local
				// coordinates starting at 0,0.
				PrepareGraphics(g);
				// Prepare a new boundingbox for our flags...
				RectangleF rect = new RectangleF(0, 0, Size.Width, Size.Height);
				if (TextFormat.RotateAngle != 0f) // Turns horizontal alignment off if
				{                                    // user wants to use vertical text
					// With autoFormat on, rotation writes centred alignment into TextFormat
					// itself, so the user's alignment is replaced, not just overridden for this
					// paint.
					if (autoFormat == true) {
						TextFormat.HorizontalAlignment = StringAlignment.Center;
						TextFormat.VerticalAlignment = StringAlignment.Center;
					}
					float rotateAngle = TextFormat.RotateAngle;
					// Brings the angle into 0..360, for example -90 gives -90 and then 270, and
					// 450 gives 90.
					rotateAngle %= 360;
					if (0 > rotateAngle) {
						rotateAngle = 360 + rotateAngle;
					}

					// Swapping makes a 200x40 box lay out text in a 40x200 rectangle, which fills
					// the box after a quarter turn.
					if (ShouldSwapWidthHeight(rotateAngle)) {
						float myLowerBound = rect.Width;
						float myUpperBound = rect.Height;
						rect.Width = myUpperBound;
						rect.Height = myLowerBound;

						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;
					}

					// These three steps rotate about the box centre: for 200x40 at 90 degrees,
					// translate (100,20), rotate, then translate (-20,-100), so a rectangle drawn
					// at 0,0 is centred on the box.
					g.TranslateTransform(Size.Width / 2, Size.Height / 2);
					g.RotateTransform(rotateAngle);
					g.TranslateTransform(-rect.Width / 2f, -rect.Height / 2f);
				}
				if (verticalText == true) // Resett...
				{ // Must reset rectangle to create a new rect
					if (autoFormat == true)
						TextFormat.HorizontalAlignment = StringAlignment.Center; // Turns horizontal text off 
					// A layout rectangle one unit wide at the horizontal centre makes DrawString
					// wrap the text into a narrow column, and NoClip stops the glyphs, which are
					// wider than that rectangle, from being cut off.
					rect = new RectangleF(Size.Width / 2, 0, 1, Size.Height); // to prepare text for vertical drawing

					format.FormatFlags = StringFormatFlags.NoClip;
				}

				// Set after the rotation branch, so the TextFormat alignment replaces what that
				// branch put into format.
				format.Alignment = TextFormat.HorizontalAlignment;
				format.LineAlignment = TextFormat.VerticalAlignment;

				// The shadow is drawn before the main text so the text covers it. Text alpha below
				// is (100 - TextTransparency) * 255 / 100, so a transparency of 20 gives 204.
				if (TextFormat.DrawShadow == true)
					using (Font fontShadow = TextFormat.Font)
						DrawShadowText(g, propText, fontShadow, TextFormat.Color, rect, format);

				// Get our transparency level
				Color textOutColor = Color.FromArgb((100 - TextFormat.TextTransparency) * 255 / 100, (int)TextFormat.Color.R, (int)TextFormat.Color.G, (int)TextFormat.Color.B);

				// By default .net clips basetext strings to its bounding rectangle
				// so we will override this and allow us to clip using a class property
				if (noClip == true)
					format.FormatFlags = StringFormatFlags.NoClip; // Allow text to exceed bounds

				// Draw the Text within its bounds!
				using (Brush myBrush = new SolidBrush(textOutColor))
					using (Font myFont = TextFormat.Font) {
						g.DrawString(propText, myFont, myBrush, rect, format);
					}

				// Must run on every path that reached PrepareGraphics, or the translation and clip
				// stay on the shared Graphics.
				RestoreGraphics(g);
			}
		}

		/// <summary>
		/// The clip rectangle uses Location because it is set before the translation, and it is
		/// intersected with the current clip, so the text stays inside both unless noClip is set.
		/// </summary>
		private void PrepareGraphics(Graphics g) {
			g.TextRenderingHint = TextFormat.TextRenderingMode;
			RectangleF clipRgn = new RectangleF(Location.X, Location.Y, Size.Width, Size.Height);

			// The Graphics.Clip and Graphics.Transform getters return new objects, which
			// RestoreGraphics puts back and then disposes.
			backupClipRegion = g.Clip;
			if (noClip == false)
				g.SetClip(clipRgn, CombineMode.Intersect);

			oldTransform = g.Transform;
			g.TranslateTransform(Location.X, Location.Y);
		}

		private void RestoreGraphics(Graphics g) {
			// The saved objects are assigned back before they are disposed, because the Graphics
			// setters take their own copies.
			g.Transform = oldTransform;
			g.Clip = backupClipRegion;
			if (oldTransform != null) {
				oldTransform.Dispose();
			}
			if (backupClipRegion != null) {
				backupClipRegion.Dispose();
			}
		}

		/// <summary>
		/// Only hold values between PrepareGraphics and RestoreGraphics within one Paint call.
		/// </summary>
		private Region backupClipRegion = null;
		private Matrix oldTransform = null;

		// Draws a shadow of our current text to one of our specified object ranges
		private void DrawShadowText(Graphics g, string propText, Font font,
				Color textColor, RectangleF rect, StringFormat format) {
			// The cast comes before the division, so 11.5pt gives 11 / 12 = 0 and an offset of 1,
			// and 24pt gives an offset of 3.
			int ShadowHorCorrection = 1 + (int)font.SizeInPoints / 12;
			int ShadowVertCorrection = 1 + (int)font.SizeInPoints / 12;

			int ShadowTransparency = 80;

			// Hard-coded to black
			textColor = Color.Black;

			// A fixed transparency of 80 gives alpha (100 - 80) * 255 / 100 = 51.
			Color ShadowColor = Color.FromArgb((100 - ShadowTransparency) * 255 / 100,
													(int)textColor.R,
													(int)textColor.G,
													(int)textColor.B);

			using (Brush myBrush = new SolidBrush(ShadowColor))
				{
				// The offset is applied in the current, possibly rotated, coordinates, so the
				// shadow moves along the text's own axes.
				rect = new RectangleF(rect.Location.X + ShadowHorCorrection,
								   rect.Location.Y + ShadowVertCorrection,
								   rect.Size.Width,
								   rect.Size.Height);

					g.DrawString(propText, font, myBrush, rect, format);
				}
			}
		#endregion
				
		#region ToString
		/// <summary>
		/// Returns null if Text was set to null.
		/// </summary>
		public override string ToString() {
			return this.Text;
		}
		#endregion


		#region Template Management
		/// <summary>
		/// Writes text, vertical and textFormat in that order. Exceptions are swallowed, so a
		/// failure can leave partial output.
		/// </summary>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags) {
			try {
				base.SerializeToElement(writer, flags);
				writer.WriteElementString("text", Text.ToString());
				writer.WriteElementString("vertical", Vertical.ToString());
				TextFormat.SerializeToTemplate(writer, flags, "textFormat");
			} catch (Exception) {
			}
		}

		/// <summary>
		/// ReadElementString consumes elements in sequence, so the order must match
		/// SerializeToElement. A failure leaves the remaining properties unchanged.
		/// </summary>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags) {
			try {
				base.SerializeFromElement(reader, flags);
				Text = reader.ReadElementString("text");
				Vertical = Convert.ToBoolean(reader.ReadElementString("vertical"));
				TextFormat.SerializeFromTemplate(reader, flags, "textFormat");
			} catch (Exception) {
			}
		}
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags) {
		}
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element) {
		}
		/// <summary>
		/// Each value is written only when XmlHelper does not treat it as default. AutoSizeText is
		/// saved here but not in SerializeToElement.
		/// </summary>
		protected override void WriteToXmlNodeWithIgnore(XmlDocument doc, TemplateFlags flags, XmlElement element, bool ignoreSize, bool ignoreLocation) {
			try {
				base.WriteToXmlNodeWithIgnore(doc, flags, element, ignoreSize, ignoreLocation);
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Text"))
					XmlHelper.WriteElementString(doc, element, "text", Text);
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Vertical"))
					XmlHelper.WriteElementString(doc, element, "vertical", Vertical.ToString());
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "AutoSizeText"))
					XmlHelper.WriteElementString(doc, element, "autoSizeText", AutoSizeText.ToString());
				XmlNode child = TextFormat.WriteProperties(doc, flags, "textFormat");
				if (child != null)
					element.AppendChild(child);
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Every element is optional, and a missing one keeps the current value.
		/// </summary>
		protected override void ReadFromXmlNodeWithIgnore(XmlNode node, TemplateFlags flags, bool ignoreSize, bool ignoreLocation) {
			try {
				base.ReadFromXmlNodeWithIgnore(node, flags, ignoreSize, ignoreLocation);
				if (XmlHelper.DoesElementExist(node, "text"))
					Text = XmlHelper.ReadElementString(node, "text");
				if (XmlHelper.DoesElementExist(node, "vertical"))
					Vertical = XmlHelper.ReadElementBoolean(node, "vertical");
				if (XmlHelper.DoesElementExist(node, "textFormat"))
					TextFormat.ReadProperties(XmlHelper.GetChildNode(node, "textFormat"), flags);
				if (XmlHelper.DoesElementExist(node, "autoSizeText"))
					AutoSizeText = XmlHelper.ReadElementBoolean(node, "autoSizeText");
				// Runs after AutoSizeText is loaded, so the resize request follows the loaded
				// setting.
				AutoSizeFontBasedOnBoundingRect();
			} catch (Exception) {
			}
		}
		#endregion

		#region handleSizeChanged
		protected override void PostHandleSizeChanged() {
			AutoSizeFontBasedOnBoundingRect();
		}

		#endregion

		#region Sizing
		/// <summary>
		/// Only sets the flag. The font is rebuilt in CheckForNewFontSize during the next Paint.
		/// </summary>
		public void AutoSizeFontBasedOnBoundingRect() {
			if (AutoSizeText == false)
				return;
			// set our flag to resize font
			generateNewFontSize = true;
		}

		protected void CheckForNewFontSize(Graphics g) {
			// Determine if we need to re size font
			if (generateNewFontSize == true) {
				// With no text the flag stays set, so the resize is tried again once text exists.
				if (propText == null || propText.Length == 0)
					return;
				System.Drawing.Rectangle newRect = this.Rectangle;
				// Find new font size to fit our current rect
				if (ShouldSwapWidthHeight(this.TextFormat.RotateAngle)) {
					int width = newRect.Width;
					int height = newRect.Height;
					newRect.Width = height;
					newRect.Height = width;
				}
				using (Font tmp = TextFormat.Font) {
					float fontSize = GenerateFontSizeForRect(g, newRect, tmp, Text);
					// Only the size changes; family, style, unit, charset and the vertical-font
					// setting are carried over from the current font.
					using (Font newFont = new System.Drawing.Font(
							tmp.FontFamily.Name,
							fontSize,
							tmp.Style,
							tmp.Unit,
							tmp.GdiCharSet,
							tmp.GdiVerticalFont)) {
						TextFormat.Font = newFont;
					}
				}
				// Cleared only after a new font has been assigned.
				generateNewFontSize = false;
			}
		}
		#endregion

		#region Property change handling
		protected override void PropertyChangedHandler(object sender, PropertyEventArgs e) {
			// The resize is flagged before the base class handles the notification.
			AutoSizeFontBasedOnBoundingRect();
			base.PropertyChangedHandler(sender, e);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Defines the text to display.
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[DefaultValue("Text")]
		[Description("Defines the text to display.")]
		[Category("Text")]
		public virtual string Text {
			get {
				return propText;
			}
			set {
				// Setting the same text again fires no change event and requests no resize.
				if (propText != value) {
					propText = value;
					FireChangedEvent(Rectangle);
					AutoSizeFontBasedOnBoundingRect();
				}
			}
		}

		/// <summary>
		/// Expand to see properties text painting properties.
		/// </summary>
		[ReadOnly(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[Description("Expand to see properties text painting properties.")]
		[Category("Text")]
		public TextPainter TextFormat {
			get { return propTextFormat; }
		}
		private TextPainter propTextFormat;
		/// <summary>
		/// Set to true to draw the text vertically.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[Description("Set to true to draw the text vertically.")]
		[Category("Text")]
		public bool Vertical {
			get {
				return verticalText;
			}
			set {
				// Like Text, only a real change fires the event and flags a resize, because
				// vertical layout changes the space the text can use.
				if (verticalText != value) {
					verticalText = value;
					FireChangedEvent(Rectangle);
					AutoSizeFontBasedOnBoundingRect();
				}
			}
		}

		/// <summary>
		/// Turn auto text sizing on and off.
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Turn auto text sizing on and off.")]
		[Category("Text")]
		public bool AutoSizeText {
			get { return propAutoSizeText; }
			// No change event is fired, and turning the setting on does not itself request a
			// resize.
			set {
				propAutoSizeText = value;
				// Turning auto-sizing off cancels any resize still pending.
				if (propAutoSizeText == false)
					generateNewFontSize = false;
			}
		}
		internal bool propAutoSizeText = true;
		#endregion

		#region Members
		private bool generateNewFontSize;
		private string propText = "Text";
		private bool verticalText = false;
		/// <summary>
		/// When true, the text can go past its box: PrepareGraphics skips the clip and Paint sets
		/// NoClip on the string format.
		/// </summary>
		internal bool noClip = false;
		/// <summary>
		/// When true, rotated or vertical text has centred alignment forced into TextFormat.
		/// </summary>
		internal bool autoFormat = true;
		#endregion
	}
	#endregion
}

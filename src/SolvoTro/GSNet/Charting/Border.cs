/*
 * Holds the settings for a chart element's outline and outer edge effect, paints them with GDI+,
 * and saves and restores them as XML. Paint draws the chosen outline inside the given rectangle,
 * then the chosen edge effect, which is drawn outside it, and then every entry of
 * SpecialEffectList, so each layer covers the one before. GetBorderExtent reports how far the
 * active edge effect reaches past the rectangle. Setters notify through inherited changed and
 * redraw events; the edge-type setter and the four effect-distance setters use the redraw event,
 * and those are exactly the values GetBorderExtent reads. Two serialization pairs exist: a
 * sequential stream format that writes every setting in a fixed order, and an XmlNode format that
 * can skip defaults, tolerates missing elements and also carries the special effect list.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Web.UI;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/* This class performs the basic duties of drawing various border styles.
	 */
	[TypeConverter(typeof(BorderConverter))]
	[DescriptionAttribute("Expand to see Border Options")]
	[BrowsableAttribute(true)]
	[CLSCompliant(true)]
	public class Border : PropertyObject
	{
		// the type of border to draw
		private BorderType propBorderType = BorderType.NoBorder;
		/// <summary>
		/// Selects which outline Paint draws: Simple uses the Simple settings, Texture the Texture
		/// settings, and NoBorder or any other value draws no line. RefreshProperties.All tells a
		/// property grid to re-read every property after a change.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Specifies the type border to use."),
		CategoryAttribute("Border"),
		DefaultValue(BorderType.NoBorder),
		RefreshProperties(RefreshProperties.All),
		NotifyParentProperty(true)
		]
		public BorderType BorderType
		{
			get {return propBorderType;}
			set
			{
				// There is no equality test here, so assigning the current value still raises the
				// changed event.
				propBorderType = value;
				FireChangedEvent();
			}
		}

		// edge effect 
		private EdgeEffectType propEdgeEffectType = EdgeEffectType.NoEdgeEffect;
		/// <summary>
		/// Selects the single outer effect that Paint draws after the outline and that
		/// GetBorderExtent measures; each effect reads only its own category of settings below.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Specifies the border edge effect to use."),
		CategoryAttribute("Border"),
		DefaultValue(EdgeEffectType.NoEdgeEffect),
		RefreshProperties(RefreshProperties.All),
		NotifyParentProperty(true)
		]
		public EdgeEffectType EdgeEffectType
		{
			get {return propEdgeEffectType;}
			set
			{
                // Uses the redraw event rather than the changed event, like the four
                // effect-distance setters; all five feed the result of GetBorderExtent.
                propEdgeEffectType = value;
                FireRedrawChartEvent();
			}
		}

		#region border simple properties
		// color of border
		private Color propSimpleColor = Color.Black;
		/// <summary>
		/// Carries no DefaultValue attribute; ShouldSerializeSimpleColor and ResetSimpleColor below
		/// follow the designer naming pattern that takes its place, with Color.Black as the
		/// default.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Specifies the color of the border."),
		CategoryAttribute("Simple"),
		NotifyParentProperty(true)
        ]
		public Color SimpleColor
		{
			get {return propSimpleColor;}
			set
			{
				if (propSimpleColor != value)
				{
					propSimpleColor = value;
					FireChangedEvent();
				}
			}
		}
		/// <summary>
		/// Tells the designer to persist the color only when it differs from Color.Black, the
		/// field's initial value.
		/// </summary>
		private bool ShouldSerializeSimpleColor()
		{
			if (propSimpleColor != Color.Black)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Restores Color.Black and always raises the changed event, even if the color was already
		/// black.
		/// </summary>
		private void ResetSimpleColor()
		{
			propSimpleColor = Color.Black;
			FireChangedEvent();
		}

		// width of border
		protected int propSimpleWidth = 1;
		/// <summary>
		/// Pen width in pixels for the Simple outline; DrawSimpleBorder keeps the stroke inside the
		/// rectangle by insetting it, with a different inset for widths above 1.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Determines the width of the border."),
		CategoryAttribute("Simple"),
		DefaultValue(1),
		NotifyParentProperty(true)
		]
		public int SimpleWidth
		{
			get {return propSimpleWidth;}
			set
			{
				// Skipping equal values avoids raising a changed event for an assignment that
				// changes nothing.
				if (propSimpleWidth != value)
				{
					propSimpleWidth = value;
					FireChangedEvent();
				}
			}
		}

		// transparency of border
		private int propSimpleTransparency = 0;
		/// <summary>
		/// A percentage, not an alpha: the draw code converts it with alpha = (100 - t) * 255 /
		/// 100, so 0 gives 255, 60 gives 102 and 100 gives 0.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Specifies the transparency of the border (0-100%) where 0 is opaque and 100 is completely transparent."),
		CategoryAttribute("Simple"),
		DefaultValue(0),
		NotifyParentProperty(true)
		]
		public int SimpleTransparency
		{
			get {return propSimpleTransparency;}
			set
			{
				// Out-of-range values throw before anything is stored, so the old value stays; the
				// XML readers below catch that exception, which also ends their reading of every
				// later setting.
				if (value < 0 || value > 100)
					throw new ArgumentOutOfRangeException("Invalid Transparency value passed to Border's set transparency.");
				else
				{
					if (propSimpleTransparency != value)
					{
						propSimpleTransparency = value;
						FireChangedEvent();
					}
				}
			}
		}
		#endregion border simple properties

		#region border texture properties
		// file name of image
		internal string propTextureImageFile = "";
		/// <summary>
		/// FileNameEditor gives the property grid a file-open dialog. The stored text is passed
		/// through Background.FindFileAbsolutePath only when DrawTextureBorder runs.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Specifies the border texture image file."),
		CategoryAttribute("Texture"),
		DefaultValue(""),
		NotifyParentProperty(true),
		EditorAttribute(typeof(FileNameEditor), typeof(UITypeEditor))
		]
		public string TextureImageFile
		{
			get {return propTextureImageFile;}
			set
			{
				if (propTextureImageFile != value)
				{
					propTextureImageFile = value;
					FireChangedEvent();
				}
			}
		}
		/// <summary>
		/// Reports whether a texture file name has been set; an empty name counts as the default.
		/// </summary>
		private bool ShouldSerializeTextureImage()
		{
			if (propTextureImageFile.Length == 0)
				return false;
			else
				return true;
		}
		/// <summary>
		/// Clears the file name and always raises the changed event.
		/// </summary>
		private void ResetTextureImage()
		{
			propTextureImageFile = "";
			FireChangedEvent();
		}

		// texture border width
		private int propTextureWidth = 3;
		/// <summary>
		/// Pen width in pixels for the Texture outline and for the black fallback drawn when the
		/// file path cannot be resolved; the default is 3.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Determines the width used for texture borders."),
		CategoryAttribute("Texture"),
		DefaultValue(3),
		NotifyParentProperty(true)
		]
		public int TextureWidth
		{
			get {return propTextureWidth;}
			set
			{
				if (propTextureWidth != value)
				{
					propTextureWidth = value;
					FireChangedEvent();
				}
			}
		}
		#endregion border texture properties

		#region border drop shadow properties
		// color of drop shadow
		private Color propDropShadowColor = Color.DimGray;
		/// <summary>
		/// Fill color for the flat drop shadow; its alpha is replaced at draw time by one derived
		/// from ShadowTransparency, so any alpha set here has no effect on the drawing.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Determines the color used for the drop shadow."),
		CategoryAttribute("DropShadow"),
		NotifyParentProperty(true)
		]
		public Color DropShadowColor
		{
			get {return propDropShadowColor;}
			set
			{
				// Unlike SimpleColor, this setter has no equality test and raises the changed
				// event on every assignment.
				propDropShadowColor = value;
				FireChangedEvent();
			}
		}
		/// <summary>
		/// The designer default is Color.DimGray, matching the field initializer and
		/// ResetDropShadowColor.
		/// </summary>
		private bool ShouldSerializeDropShadowColor()
		{
			if (propDropShadowColor != Color.DimGray)
				return true;
			else
				return false;
		}
		private void ResetDropShadowColor()
		{
			propDropShadowColor = Color.DimGray;
			FireChangedEvent();
		}

		// transparency of drop shadow
		private int propShadowTransparency = 60;
		/// <summary>
		/// The default of 60 gives the shadow an alpha of (100 - 60) * 255 / 100 = 102.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Specifies the amount of transparency to use for the drop shadow, where 0 is opaque and 100 is completely transparent.."),
		CategoryAttribute("DropShadow"),
		DefaultValue(60),
		NotifyParentProperty(true)
		]
		public int ShadowTransparency
		{
			get {return propShadowTransparency;}
			set
			{
				if (value < 0 || value > 100)
					throw new ArgumentOutOfRangeException("Invalid Transparency value passed to Border's DropShadow set transparency.");
				else
				{
					if (propShadowTransparency != value)
					{
						propShadowTransparency = value;
						FireChangedEvent();
					}
				}
			}
		}

		// distance of shadow from item
		private int propShadowDistance = 10;
		/// <summary>
		/// Serves as both the offset and the thickness of the flat shadow, and is what
		/// GetBorderExtent returns for DropShadow; no range check is applied.
		/// </summary>
		[
		BrowsableAttribute(true),
		DescriptionAttribute("Specifies how far the shadow extends from the visual element it is associated with."),
		CategoryAttribute("DropShadow"),
		DefaultValue(10),
		NotifyParentProperty(true)
		]
		public int ShadowDistance
		{
			get {return propShadowDistance;}
			set
			{
				propShadowDistance = value;
				FireRedrawChartEvent();
			}
		}
		#endregion border drop shadow properties

		#region border gradient drop shadow properties

		// color of drop shadow
		private Color propGradientDropShadowColor = Color.Black;
		/// <summary>
		/// Color at the inner edge of the gradient shadow, blended toward Color.Transparent
		/// outward; there is no transparency setting for this effect, so the color's own alpha is
		/// used as it is.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("GradientDropShadow"),
		DescriptionAttribute("Specifies the color to use for the gradient drop shadow."),
		NotifyParentProperty(true)
		]
		public Color GradientDropShadowColor
		{
			get {return propGradientDropShadowColor;}
			set
			{
				// No equality test; every assignment raises the changed event.
				propGradientDropShadowColor = value;
				FireChangedEvent();
			}
		}
		private bool ShouldSerializeGradientDropShadowColor()
		{
			if (propGradientDropShadowColor != Color.Black)
				return true;
			else
				return false;
		}
		private void ResetGradientDropShadowColor()
		{
			propGradientDropShadowColor = Color.Black;
			FireChangedEvent();
		}
		// distance of shadow from item
		private int propGradientShadowDistance = 10;
		/// <summary>
		/// The length d used throughout DrawGradientDropShadow: the shadow is d wide, starts d
		/// below the top and d right of the left side, and GetBorderExtent returns d for this
		/// effect.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("GradientDropShadow"),
		DescriptionAttribute("Specifies how far the gradient shadow extends from the visual element it is associated with."),
		DefaultValue(10),
		NotifyParentProperty(true)
		]
		public int GradientShadowDistance
		{
			get {return propGradientShadowDistance;}
			set
			{
				propGradientShadowDistance = value;
				FireRedrawChartEvent();
			}
		}
		#endregion border gradient drop shadow properties

		#region border raised/lowered properties

		// amount to raise or lower edge
		private int propRaisedLoweredEdgeAmount = 5;
		/// <summary>
		/// Width a of the bevel bands that DrawRaisedLoweredEffect draws just outside the
		/// rectangle; GetBorderExtent returns it for both Raised and Lowered.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("Raised/Lowered"),
		DescriptionAttribute("Specifies the amount to raise (or lower) the edge."),
		DefaultValue(5),
		NotifyParentProperty(true)
		]
		public int RaisedLoweredEdgeAmount
		{
			get {return propRaisedLoweredEdgeAmount;}
			set
			{
				propRaisedLoweredEdgeAmount = value;
				FireRedrawChartEvent();
			}
		}

		// the color to use for the lighter and darker colors
		private Color propRaisedLoweredColor = Color.Gray;
		/// <summary>
		/// Base color from which DefaultColors derives the two bevel colors; its alpha is replaced
		/// by one from RaisedLoweredTransparency.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("Raised/Lowered"),
		DescriptionAttribute("Specifies the color to lighten and darken for the edge."),
		NotifyParentProperty(true)
		]
		public Color RaisedLoweredColor
		{
			get {return propRaisedLoweredColor;}
			set
			{
				propRaisedLoweredColor = value;
				FireChangedEvent();
			}
		}
		private bool ShouldSerializeRaisedLoweredColor()
		{
			if (propRaisedLoweredColor != Color.Gray)
				return true;
			else
				return false;
		}
		private void ResetRaisedLoweredColor()
		{
			propRaisedLoweredColor = Color.Gray;
			FireChangedEvent();
		}

		// color transparency
		private int propRaisedLoweredTransparency = 0;
		/// <summary>
		/// Same 0 to 100 scale and alpha formula as SimpleTransparency, applied equally to both
		/// bevel colors.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("Raised/Lowered"),
		DescriptionAttribute("Specifies the amount of transparency to use for the raised/lowered effect, where 0 is opaque and 100 is completely transparent.."),
		DefaultValue(0),
		NotifyParentProperty(true)
		]
		public int RaisedLoweredTransparency
		{
			get {return propRaisedLoweredTransparency;}
			set
			{
				if (value < 0 || value > 100)
					throw new ArgumentOutOfRangeException("Invalid Transparency value passed to Border's RaisedLowered set transparency.");
				else
				{
					if (propRaisedLoweredTransparency != value)
					{
						propRaisedLoweredTransparency = value;
						FireChangedEvent();
					}
				}
			}
		}
		#endregion border raised/lowered properties

		#region faded properties
		// amount to fade edge
		private int propFadedEdgeDistance = 25;
		/// <summary>
		/// Width f of the four gradient bands DrawFade paints outside each side, and the value
		/// GetBorderExtent returns for Fade.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("Faded"),
		DescriptionAttribute("Specifies the distance to fade the edge."),
		DefaultValue(25),
		NotifyParentProperty(true)
		]
		public int FadedEdgeDistance
		{
			get {return propFadedEdgeDistance;}
			set
			{
				propFadedEdgeDistance = value;
				FireRedrawChartEvent();
			}
		}

		// edge color
		private Color propFadedEdgeColor = Color.White;
		/// <summary>
		/// Color at the rectangle's edge, blended to Color.Transparent at distance f; the default
		/// is white.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("Faded"),
		DescriptionAttribute("Specifies the color to fade from."),
		NotifyParentProperty(true)
		]
		public Color FadedEdgeColor
		{
			get {return propFadedEdgeColor;}
			set
			{
				propFadedEdgeColor = value;
				FireChangedEvent();
			}
		}
		private bool ShouldSerializeFadedEdgeColor()
		{
			if (propFadedEdgeColor != Color.White)
				return true;
			else
				return false;
		}
		private void ResetFadedEdgeColor()
		{
			propFadedEdgeColor = Color.White;
			FireChangedEvent();
		}
		#endregion faded properties

		// list of special effects
		internal SpecialEffectList propSpecialEffectList = new SpecialEffectList();
		/// <summary>
		/// Read-only, so the list object itself is never replaced; Content visibility makes the
		/// designer persist the entries inside it, and InnerProperty makes ASP.NET persist it as a
		/// nested element.
		/// </summary>
		[
		BrowsableAttribute(true),
		CategoryAttribute("Border"),
		DescriptionAttribute("Specifies the effects that will apply to the border."),
		NotifyParentProperty(true),
		ReadOnly(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		Editor(typeof(SpecialEffectListEditor), typeof(UITypeEditor))
		]
		public SpecialEffectList SpecialEffectList
		{
			get {return propSpecialEffectList;}
		}

		// constructor
		public Border()
		{
			// The setup lives in CommonConstructor, which is public and can be called again on an
			// existing instance.
			CommonConstructor();
		}
		public void CommonConstructor()
		{
			// Hands this border to the special effect list through SetBorderBackPointer before the
			// list is used anywhere else.
			propSpecialEffectList.SetBorderBackPointer(this);
		}

		// determines which border function to call.
		// the edge effect is done after the border is drawn so that the effect is draw on top of the edge lines.
		// it then calls the special effect list paint function
		public virtual void Paint(PaintEventArgs e, PointF location, SizeF size)
		{
			// draw the border
			switch (this.BorderType)
			{
				// The outline comes first; BorderType values outside these cases draw nothing,
				// since there is no default case. The edge effect follows, then every entry of
				// SpecialEffectList is painted with the same Graphics, location and size, so later
				// layers cover earlier ones. Each Draw method below catches its own exceptions, so
				// one failing layer does not stop the later ones.
				case BorderType.Simple:
					DrawSimpleBorder(e, location, size);
					break;
				case BorderType.Texture:
					DrawTextureBorder(e, location, size);
					break;
				case BorderType.NoBorder:
					break;
			}

			// draw the edge
			switch (propEdgeEffectType)
			{
				// Only one edge effect is drawn, and the chosen one also decides the result of
				// GetBorderExtent.
				case EdgeEffectType.DropShadow:
					DrawDropShadow(e, location, size);
					break;
				case EdgeEffectType.GradientDropShadow:
					DrawGradientDropShadow(e, location, size);
					break;
				case EdgeEffectType.Raised:
					DrawRaised(e, location, size);
					break;
				case EdgeEffectType.Lowered:
					DrawLowered(e, location, size);
					break;
				case EdgeEffectType.Fade:
					DrawFade(e, location, size);
					break;
				case EdgeEffectType.NoEdgeEffect:
					break;
			}

			// draw any special effects
			foreach (SpecialEffectBase se in this.SpecialEffectList)
				se.Paint(e.Graphics, location, size);
		}

		// this function draws a simple border using a solid colored pen.
		protected virtual void DrawSimpleBorder(PaintEventArgs e, PointF location, SizeF size)
		{
			// Any exception is swallowed, so a failed outline leaves that layer blank and Paint
			// continues with the edge effect.
			try
			{
				// get graphics object
				Graphics g = e.Graphics;

				// setup pen color (calculate alpha from transparency)
				int alpha = (100-propSimpleTransparency) * 255 / 100;
				// Keeps the RGB of SimpleColor but takes alpha from SimpleTransparency; for
				// example 25 percent gives (75 * 255) / 100 = 191 after integer division.
				Color penColor = Color.FromArgb(alpha, propSimpleColor);
				using (Pen p = new Pen(penColor,propSimpleWidth))
				{
					// GDI+ centers a pen on the rectangle's edges, so a wide pen is inset by half
					// its width. With width 4, location (0,0) and size 100 by 50, the rectangle is
					// (2, 2, 95.5, 45.5) and the stroke spans x 0 to 99.5 and y 0 to 49.5, inside
					// the 100 by 50 box.
					if (propSimpleWidth > 1)
					{
						g.DrawRectangle(p, location.X +(float)(propSimpleWidth/2f), location.Y + (float)(propSimpleWidth/2f), size.Width-propSimpleWidth-0.5f, size.Height-propSimpleWidth-0.5f);
					}
					else
					{
						// For width 1 the line is drawn at the location itself and the size
						// shrinks by one, so a 100 by 50 box gets lines at x 0 and 99 and y 0 and
						// 49, the last pixels inside it.
						g.DrawRectangle(p, location.X, location.Y, size.Width-propSimpleWidth, size.Height-propSimpleWidth);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		// this function draws a border using a texture brush
		protected virtual void DrawTextureBorder(PaintEventArgs e, PointF location, SizeF size)
		{
			// Exceptions from the path lookup, from loading the bitmap or from drawing are
			// swallowed, leaving no outline drawn.
			try
			{
				// find the absolute path to the file
				string fileName = Background.FindFileAbsolutePath(propTextureImageFile);

				// get graphics object
				Graphics g = e.Graphics;

				// if file not opend, just draw in black.  this shouldn't happen.
				if (fileName == null)
				{
					// Fallback when the lookup returns null: the same inset geometry as the
					// textured case, drawn in black at TextureWidth.
					using (Pen p = new Pen(Color.Black, (float)propTextureWidth))
					{
						g.DrawRectangle(p, location.X +(propTextureWidth/2f), location.Y + (propTextureWidth/2f), size.Width-propTextureWidth-0.5f, size.Height-propTextureWidth-0.5f);
					}
					return;
				}

				// open bitmap
				using (Bitmap b = new Bitmap(fileName))
				{
					// draw using texture
					using (TextureBrush tb = new TextureBrush(b))
					{
						// A pen built from a TextureBrush paints the tiled bitmap only where the
						// stroke falls. The bitmap is read from disk on every Paint call and
						// disposed by the using blocks. Inset example: width 3, location (0,0) and
						// size 100 by 50 give the rectangle (1.5, 1.5, 96.5, 46.5).
						using (Pen p = new Pen(tb, (float)propTextureWidth))
						{
							g.DrawRectangle(p, location.X +(propTextureWidth/2f), location.Y + (propTextureWidth/2f), size.Width-propTextureWidth-0.5f, size.Height-propTextureWidth-0.5f);
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		// this function draws a basic drop shadow under the right and bottom edges
		protected virtual void DrawDropShadow(PaintEventArgs e, PointF location, SizeF size)
		{
			// Two filled rectangles outside the box, offset by the shadow distance. With location
			// (10,10), size 100 by 50 and distance 10, the right strip is (110, 20, 10, 50) and
			// the bottom strip is (20, 60, 90, 10); they meet at x 110 without overlapping, so the
			// corner is not filled twice and keeps the same transparency.
			try
			{
				// create right border
				RectangleF right = new RectangleF(location.X + size.Width, location.Y + (float)(propShadowDistance), (float)(propShadowDistance), size.Height);

				// create bottome
				RectangleF bottom = new RectangleF(location.X + (float)(propShadowDistance), location.Y + size.Height, size.Width-propShadowDistance, (float)(propShadowDistance));

				// get graphics object
				Graphics g = e.Graphics;

				// draw using a semi-transparent color
				int alpha = (100-propShadowTransparency) * 255 / 100;
				// The base color's RGB with alpha from ShadowTransparency; one brush fills both
				// strips.
				Color color = Color.FromArgb(alpha, propDropShadowColor);
				using (SolidBrush s = new SolidBrush(color))
				{
					g.FillRectangle(s, right);
					g.FillRectangle(s, bottom);
				}
			}
			catch (System.Exception)
			{
			}
		}

		// this function draws a drop shadow that fades underneath the right and bottom edges
		protected virtual void DrawGradientDropShadow(PaintEventArgs e, PointF location, SizeF size)
		{
			// With d = GradientShadowDistance, R = location.X + size.Width and B = location.Y +
			// size.Height, four figures are filled, each with a LinearGradientBrush running from
			// GradientDropShadowColor to transparent. For location (0,0), size 100 by 50 and d 10,
			// the shadow covers x 100 to 110 from y 10 down to 60, plus y 50 to 60 from x 10
			// across to 110, with tapered ends at both far tips.
			try
			{
				// get graphics
				Graphics g = e.Graphics;

				// draw the right hand side shadow
				using (GraphicsPath p = new GraphicsPath())
				{
					// Top tip of the right shadow: triangle (R, Y+d), (R+d, Y+d), (R, Y+2d). Its
					// gradient runs upward from Y+2d to one unit above Y+d, so the tip fades out
					// toward the top.
					p.StartFigure();
					p.AddLine(location.X + size.Width, location.Y + propGradientShadowDistance, location.X + size.Width + propGradientShadowDistance, location.Y + propGradientShadowDistance);
					p.AddLine(location.X + size.Width + propGradientShadowDistance, location.Y + propGradientShadowDistance, location.X + size.Width, location.Y + 2.0f * propGradientShadowDistance);
					p.CloseFigure();
					PointF startPoint = new PointF(location.X + size.Width, location.Y + 2.0f * propGradientShadowDistance);
					PointF endPoint = new PointF(location.X + size.Width, (location.Y + propGradientShadowDistance)-1.0f);
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propGradientDropShadowColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}
					// Reset clears the previous figure so that one GraphicsPath serves all four
					// fills.
					p.Reset();
					// Main right band: quadrilateral (R, Y+2d), (R+d, Y+d), (R+d, B+d), (R, B).
					// Its lower edge is the diagonal from (R, B) to (R+d, B+d), shared with the
					// bottom band so the corner is split between them.
					p.StartFigure();
					p.AddLine(location.X + size.Width, location.Y + 2.0f * propGradientShadowDistance, location.X + size.Width + propGradientShadowDistance, location.Y + propGradientShadowDistance);
					p.AddLine(location.X + size.Width + propGradientShadowDistance, location.Y + propGradientShadowDistance, location.X + size.Width + propGradientShadowDistance, (location.Y + size.Height)+propGradientShadowDistance);
					p.AddLine(location.X + size.Width + propGradientShadowDistance, (location.Y + size.Height)+propGradientShadowDistance, location.X + size.Width, location.Y + size.Height);
					p.CloseFigure();
					// Horizontal gradient from one unit left of R to R+d: full color at the
					// rectangle's right side, transparent at the outer edge.
					startPoint.X = location.X + size.Width - 1.0f;
					startPoint.Y = location.Y;
					endPoint.X = location.X + size.Width + propGradientShadowDistance;
					endPoint.Y = location.Y;
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propGradientDropShadowColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}

					// draw the bottom shadow
					p.Reset();
					// Main bottom band: quadrilateral (X+2d, B), (R, B), (R+d, B+d), (X+d, B+d).
					p.StartFigure();
					p.AddLine(location.X + 2.0f * propGradientShadowDistance, location.Y + size.Height, location.X + size.Width, location.Y + size.Height);
					p.AddLine(location.X + size.Width, (location.Y + size.Height), location.X + size.Width + propGradientShadowDistance, location.Y + size.Height + propGradientShadowDistance);
					p.AddLine(location.X + size.Width + propGradientShadowDistance, location.Y + size.Height + propGradientShadowDistance, location.X + propGradientShadowDistance, (location.Y + size.Height)+propGradientShadowDistance);
					p.CloseFigure();
					// Vertical gradient from one unit above B down to B+d, fading away from the
					// bottom side.
					startPoint.X = location.X + size.Width;
					startPoint.Y = location.Y + size.Height - 1.0f;
					endPoint.X = location.X + size.Width;
					endPoint.Y = (location.Y + size.Height) + propGradientShadowDistance;
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propGradientDropShadowColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}
					p.Reset();
					// Left tip of the bottom shadow: triangle (X+d, B), (X+2d, B), (X+d, B+d),
					// with a gradient running left from X+2d to one unit past X+d, so it fades
					// toward the left.
					p.StartFigure();
					p.AddLine(location.X + propGradientShadowDistance, (location.Y + size.Height), location.X + 2.0f * propGradientShadowDistance, location.Y + size.Height);
					p.AddLine(location.X + 2.0f * propGradientShadowDistance, location.Y + size.Height, location.X + propGradientShadowDistance, (location.Y + size.Height) + propGradientShadowDistance);
					p.CloseFigure();
					startPoint.X = location.X + 2.0f * propGradientShadowDistance;
					startPoint.Y = location.Y + size.Height;
					endPoint.X = location.X + propGradientShadowDistance - 1.0f;
					endPoint.Y = location.Y + size.Height;
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propGradientDropShadowColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		// this function draws a raised and lowered edge effect
		protected virtual void DrawRaised(PaintEventArgs e, PointF location, SizeF size)
		{
			// Raised gives the lighter color to the upper-left band and the darker one to the
			// lower-right; DrawLowered passes the same two colors swapped. Exceptions, including
			// those from DrawRaisedLoweredEffect, are swallowed here.
			try
			{
				// get graphics
				Graphics g = e.Graphics;

				// the color will use some alpha (1-Transparency * 255 / 100)
				int alpha = (100-propRaisedLoweredTransparency) * 255 / 100;
				// Both derived colors take the same alpha from RaisedLoweredTransparency; the base
				// color's own alpha is dropped.
				Color lightColor = Color.FromArgb(alpha, DefaultColors.GetLighterColor(propRaisedLoweredColor));
				Color darkColor = Color.FromArgb(alpha, DefaultColors.GetShadowColor(propRaisedLoweredColor));

				// draw over edge effect
				DrawRaisedLoweredEffect(g, location, size, lightColor, darkColor);
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// Mirror of DrawRaised: the darker color goes to the upper-left band and the lighter one
		/// to the lower-right.
		/// </summary>
		protected virtual void DrawLowered(PaintEventArgs e, PointF location, SizeF size)
		{
			try
			{
				// get graphics
				Graphics g = e.Graphics;

				// the color will use some alpha (1-Transparency * 255 / 100)
				int alpha = (100-propRaisedLoweredTransparency) * 255 / 100;
				Color darkColor = Color.FromArgb(alpha, DefaultColors.GetShadowColor(propRaisedLoweredColor));
				Color lightColor = Color.FromArgb(alpha, DefaultColors.GetLighterColor(propRaisedLoweredColor));

				// draw over edge effect
				DrawRaisedLoweredEffect(g, location, size, darkColor, lightColor);
			}
			catch (System.Exception)
			{
			}
		}

		// this function draws a raised or lowered edge effect
		protected virtual void DrawRaisedLoweredEffect(Graphics g, PointF location, SizeF size, Color upperLeftColor, Color lowerRightColor)
		{
			// draw the upper-left background
			using (GraphicsPath p = new GraphicsPath())
			{
				// With a = RaisedLoweredEdgeAmount, R = location.X + size.Width and B = location.Y
				// + size.Height, this figure runs (X,Y), (X,B), (X-a,B+a), (X-a,Y-a), (R+a,Y-a),
				// (R,Y): an L-shaped band a wide along the left and top sides, cut diagonally at
				// the bottom-left and top-right corners. Nothing is drawn inside the rectangle.
				p.StartFigure();
				p.AddLine(location.X, location.Y, location.X, location.Y+size.Height);
				p.AddLine(location.X, location.Y+size.Height, location.X - propRaisedLoweredEdgeAmount, location.Y+size.Height+propRaisedLoweredEdgeAmount);
				p.AddLine(location.X - propRaisedLoweredEdgeAmount, location.Y+size.Height+propRaisedLoweredEdgeAmount, location.X-propRaisedLoweredEdgeAmount, location.Y - propRaisedLoweredEdgeAmount);
				p.AddLine(location.X-propRaisedLoweredEdgeAmount, location.Y - propRaisedLoweredEdgeAmount, location.X+size.Width+propRaisedLoweredEdgeAmount, location.Y-propRaisedLoweredEdgeAmount);
				p.AddLine(location.X+size.Width+propRaisedLoweredEdgeAmount, location.Y-propRaisedLoweredEdgeAmount, location.X+size.Width, location.Y);
				p.CloseFigure();
				using (SolidBrush s = new SolidBrush(upperLeftColor))
				{
					g.FillPath(s, p);
				}

				// draw the bottom-right background
				p.Reset();
				// The second figure, (R,Y), (R,B), (X,B), (X-a,B+a), (R+a,B+a), (R+a,Y-a), covers
				// the right and bottom sides and shares the two corner diagonals with the first,
				// so the bands tile the frame without overlap. For location (10,10), size 100 by
				// 50 and a 5, the frame spans x 5 to 115 and y 5 to 65.
				p.StartFigure();
                p.AddLine(location.X + size.Width, location.Y, location.X + size.Width, location.Y + size.Height);
				p.AddLine(location.X+size.Width, location.Y+size.Height, location.X, location.Y+size.Height);
				p.AddLine(location.X, location.Y+size.Height, location.X - propRaisedLoweredEdgeAmount, location.Y+size.Height+propRaisedLoweredEdgeAmount);
				p.AddLine(location.X - propRaisedLoweredEdgeAmount, location.Y+size.Height+propRaisedLoweredEdgeAmount, location.X + size.Width + propRaisedLoweredEdgeAmount, location.Y+size.Height+propRaisedLoweredEdgeAmount);
				p.AddLine(location.X + size.Width + propRaisedLoweredEdgeAmount, location.Y+size.Height+propRaisedLoweredEdgeAmount, location.X+size.Width+propRaisedLoweredEdgeAmount, location.Y-propRaisedLoweredEdgeAmount);
				p.CloseFigure();
				using (SolidBrush s = new SolidBrush(lowerRightColor))
				{
					g.FillPath(s, p);
				}
			}
		}

		// this function draws a border with the edge fading away
		protected void DrawFade(PaintEventArgs e, PointF location, SizeF size)
		{
			// With f = FadedEdgeDistance, four trapezoids f wide are filled outside each side,
			// each with a gradient from FadedEdgeColor at the rectangle to transparent at distance
			// f, and neighboring bands meet on diagonals at the corners. Unlike the other Draw
			// methods this one is not virtual, so subclasses cannot replace it.
			try
			{
				// get graphics object
				Graphics g = e.Graphics;

				// draw the top ege
				using (GraphicsPath p = new GraphicsPath())
				{
					// Top band (R,Y), (R+f,Y-f), (X-f,Y-f), (X,Y); the gradient starts at Y and
					// ends one unit beyond Y-f.
					p.StartFigure();
					p.AddLine(location.X + size.Width, location.Y, location.X + size.Width + propFadedEdgeDistance, location.Y - propFadedEdgeDistance);
					p.AddLine(location.X + size.Width + propFadedEdgeDistance, location.Y - propFadedEdgeDistance, location.X - propFadedEdgeDistance, location.Y - propFadedEdgeDistance);
					p.AddLine(location.X - propFadedEdgeDistance, location.Y - propFadedEdgeDistance, location.X, location.Y);
					p.CloseFigure();
					PointF startPoint = new PointF(location.X, location.Y);
					PointF endPoint = new PointF(location.X, (location.Y - propFadedEdgeDistance) - 1.0f);
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propFadedEdgeColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}

					// draw the right edge
					p.Reset();
					// Right band (R,Y), (R+f,Y-f), (R+f,B+f), (R,B), with a horizontal gradient
					// from one unit inside R out to R+f.
					p.StartFigure();
					p.AddLine(location.X + size.Width, location.Y, location.X + size.Width + propFadedEdgeDistance, location.Y - propFadedEdgeDistance);
					p.AddLine(location.X + size.Width + propFadedEdgeDistance, location.Y - propFadedEdgeDistance, location.X + size.Width + propFadedEdgeDistance, (location.Y + size.Height)+propFadedEdgeDistance);
					p.AddLine(location.X + size.Width + propFadedEdgeDistance, (location.Y + size.Height)+propFadedEdgeDistance, location.X + size.Width, location.Y + size.Height);
					p.CloseFigure();
					startPoint.X = location.X + size.Width - 1.0f;
					startPoint.Y = location.Y;
					endPoint.X = location.X + size.Width + propFadedEdgeDistance;
					endPoint.Y = location.Y;
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propFadedEdgeColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}

					// draw the bottom edge
					p.Reset();
					// Bottom band (R,B), (R+f,B+f), (X-f,B+f), (X,B), graded from one unit above B
					// down to B+f.
					p.StartFigure();
					p.AddLine(location.X + size.Width, (location.Y + size.Height), location.X + size.Width + propFadedEdgeDistance, location.Y + size.Height + propFadedEdgeDistance);
					p.AddLine(location.X + size.Width + propFadedEdgeDistance, location.Y + size.Height + propFadedEdgeDistance, location.X - propFadedEdgeDistance, (location.Y + size.Height)+propFadedEdgeDistance);
					p.AddLine(location.X - propFadedEdgeDistance, (location.Y + size.Height)+propFadedEdgeDistance, location.X, location.Y+size.Height);
					p.CloseFigure();
					startPoint.X = location.X + size.Width;
					startPoint.Y = location.Y + size.Height - 1.0f;
					endPoint.X = location.X + size.Width;
					endPoint.Y = (location.Y + size.Height) + propFadedEdgeDistance;
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propFadedEdgeColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}

					// draw the left edge
					p.Reset();
					// Left band (X,Y), (X,B), (X-f,B+f), (X-f,Y-f); its gradient runs from one
					// unit inside X to one unit beyond X-f. With location (30,30), size 100 by 50
					// and the default f of 25, the four bands together fill x 5 to 155 and y 5 to
					// 105 around the box.
					p.StartFigure();
					p.AddLine(location.X, location.Y, location.X, location.Y + size.Height);
					p.AddLine(location.X, location.Y + size.Height, location.X - propFadedEdgeDistance, (location.Y + size.Height)+propFadedEdgeDistance);
					p.AddLine(location.X - propFadedEdgeDistance, (location.Y + size.Height)+propFadedEdgeDistance, location.X - propFadedEdgeDistance, location.Y - propFadedEdgeDistance);
					p.CloseFigure();
					startPoint.X = location.X + 1.0f;
					startPoint.Y = location.Y + size.Height;
					endPoint.X = location.X - propFadedEdgeDistance - 1.0f;
					endPoint.Y = location.Y + size.Height;
					using (LinearGradientBrush lgb = new LinearGradientBrush(startPoint, endPoint, propFadedEdgeColor, Color.Transparent))
					{
						g.FillPath(lgb, p);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		// this function returns the number of extra space required to draw the border.
		// this is used when computing the background size.
		public int GetBorderExtent()
		{
			// Starts at 0, so NoEdgeEffect and any unlisted value add nothing; the outline width
			// is never included, because both outline styles are inset inside the rectangle.
			int extent = 0;

			// add any edge effects
			switch (propEdgeEffectType)
			{
				// One number is returned for all sides even though the drop shadows extend only to
				// the right and below; for example a DropShadow with distance 10 yields 10.
				case EdgeEffectType.DropShadow:
					extent = propShadowDistance;
					break;
				case EdgeEffectType.GradientDropShadow:
					extent = propGradientShadowDistance;
					break;
				// Raised and Lowered share the same setting and so the same extent.
				case EdgeEffectType.Raised:
				case EdgeEffectType.Lowered:
					extent = propRaisedLoweredEdgeAmount;
					break;
				case EdgeEffectType.Fade:
					extent = propFadedEdgeDistance;
					break;
				case EdgeEffectType.NoEdgeEffect:
					break;
			}

			return extent;
		}

		// this function returns a string representing the border
		public override string ToString()
		{
			// Builds a readable XML-like summary holding only the settings of the active outline
			// and edge effect; colors appear by Color.Name, which for an unnamed color is its hex
			// ARGB value. With the defaults plus BorderType Simple the result is <Border>
			// <BorderType="Simple" EdgeEffectType="NoEdgeEffect" SimpleColor="Black"
			// SimpleWidth="1" SimpleTransparency="0" /> </Border>.
			string returner = "<Border> <";
			returner = returner + "BorderType=\"" + this.BorderType + "\" ";
			returner = returner + "EdgeEffectType=\"" + this.EdgeEffectType + "\" ";
			switch (this.BorderType)
			{
				case BorderType.Simple:
					// serialize simple border properties
					returner = returner + "SimpleColor=\"" + SimpleColor.Name + "\" ";
					returner = returner + "SimpleWidth=\"" + SimpleWidth + "\" ";
					returner = returner + "SimpleTransparency=\"" + SimpleTransparency + "\" ";
					break;
				case BorderType.Texture:
					// serialize texture border properties
					returner = returner + "TextureImageFile=\"" + TextureImageFile + "\" ";
					returner = returner + "TextureWidth=\"" + TextureWidth + "\" ";
					break;
				case BorderType.NoBorder:
					break;
				default:
					// An enum value not handled above throws here instead of being skipped, unlike
					// Paint, which ignores it.
					throw new ArgumentException("Unknown border type property value in Border.ToString().");
			}

			// serialize edge effect properties
			switch (this.EdgeEffectType)
			{
				// RaisedLoweredTransparency is not included for Raised or Lowered, while
				// SimpleTransparency and ShadowTransparency are included for their types.
				case EdgeEffectType.DropShadow:
					// serialize drop shadow properties
					returner = returner + "DropShadowColor=\"" + DropShadowColor.Name + "\" ";
					returner = returner + "ShadowTransparency=\"" + ShadowTransparency + "\" ";
					returner = returner + "ShadowDistance=\"" + ShadowDistance + "\" ";
					break;
				case EdgeEffectType.GradientDropShadow:
					// serialize gradient drop shadow properties
					returner = returner + "GradientDropShadowColor=\"" + GradientDropShadowColor.Name + "\" ";
					returner = returner + "GradientShadowDistance=\"" + GradientShadowDistance + "\" ";
					break;
				case EdgeEffectType.Raised:
				case EdgeEffectType.Lowered:
					// serialize raised/lowered properties
					returner = returner + "RaisedLoweredEdgeAmount=\"" + RaisedLoweredEdgeAmount + "\" ";
					returner = returner + "RaisedLoweredColor=\"" + RaisedLoweredColor.Name + "\" ";
					break;
				case EdgeEffectType.Fade:
					// serialize fade properties
					returner = returner + "FadedEdgeDistance=\"" + FadedEdgeDistance + "\" ";
					returner = returner + "FadedEdgeColor=\"" + FadedEdgeColor.Name + "\" ";
					break;
				case EdgeEffectType.NoEdgeEffect:
					break;
				default:
					throw new ArgumentException("Unknown EdgeEffectType type property value in Border.ToString().");
			}

			// finish string
			returner = returner + "/> </Border>";

			return returner;
		}

		// virtual function called by Serialize(...) to add any new properties to serialization.
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			// Writes all 17 settings whatever the active types, in a fixed order that
			// SerializeFromElement must read back in the same order; the special effect list is
			// not written here. Colors are stored as the signed integer from ToArgb, so opaque
			// black becomes -16777216. Any writer exception is swallowed, which can leave only
			// part of the elements written.
			try
			{
				// write border properties
				writer.WriteElementString("borderType", BorderType.ToString());
				writer.WriteElementString("edgeEffectType", EdgeEffectType.ToString());

				// write simple border properties
				writer.WriteElementString("simpleColor", SimpleColor.ToArgb().ToString());
				writer.WriteElementString("simpleWidth", SimpleWidth.ToString());
				writer.WriteElementString("simpleTransparency", SimpleTransparency.ToString());

				// write texture border properties
				writer.WriteElementString("textureImageFile", TextureImageFile);
				writer.WriteElementString("textureWidth", TextureWidth.ToString());

				// write drop shadow properties
				writer.WriteElementString("dropShadowColor", DropShadowColor.ToArgb().ToString());
				writer.WriteElementString("shadowTransparency", ShadowTransparency.ToString());
				writer.WriteElementString("shadowDistance", ShadowDistance.ToString());

				// write gradient drop shadow properties
				writer.WriteElementString("gradientDropShadowColor", GradientDropShadowColor.ToArgb().ToString());
				writer.WriteElementString("gradientShadowDistance", GradientShadowDistance.ToString());

				// write raised and lowered properties
				writer.WriteElementString("raisedLoweredEdgeAmount", RaisedLoweredEdgeAmount.ToString());
				writer.WriteElementString("raisedLoweredColor", RaisedLoweredColor.ToArgb().ToString());
				writer.WriteElementString("raisedLoweredTransparency", RaisedLoweredTransparency.ToString());

				// write faded properties
				writer.WriteElementString("fadedEdgeDistance", FadedEdgeDistance.ToString());
				writer.WriteElementString("fadedEdgeColor", FadedEdgeColor.ToArgb().ToString());
			}
			catch (System.Exception)
			{
			}
		}

		// virtual function called by Deserialize(...) to read any new properties during deserialization.
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			// Reads elements strictly in the order SerializeToElement writes them, since
			// ReadElementString(name) throws when the current element has another name. Enum names
			// are parsed case-insensitively. Each value goes through its property setter, so
			// events fire and the transparency range checks apply; the first exception stops the
			// reading of every later setting and is swallowed, leaving those settings unchanged.
			try
			{
				// read border properties
				BorderType = (BorderType)Enum.Parse(typeof(BorderType), reader.ReadElementString("borderType"), true);
				EdgeEffectType = (EdgeEffectType)Enum.Parse(typeof(EdgeEffectType), reader.ReadElementString("edgeEffectType"), true);

				// read simple border properties
				SimpleColor = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("simpleColor")));
				SimpleWidth = Convert.ToInt32(reader.ReadElementString("simpleWidth"));
				SimpleTransparency = Convert.ToInt32(reader.ReadElementString("simpleTransparency"));

				// read texture border properties
				TextureImageFile = reader.ReadElementString("textureImageFile");
				TextureWidth = Convert.ToInt32(reader.ReadElementString("textureWidth"));

				// read drop shadow properties
				DropShadowColor = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("dropShadowColor")));
				ShadowTransparency = Convert.ToInt32(reader.ReadElementString("shadowTransparency"));
				ShadowDistance = Convert.ToInt32(reader.ReadElementString("shadowDistance"));

				// read gradient drop shadow properties
				GradientDropShadowColor = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("gradientDropShadowColor")));
				GradientShadowDistance = Convert.ToInt32(reader.ReadElementString("gradientShadowDistance"));

				// read raised and lowered properties
				RaisedLoweredEdgeAmount = Convert.ToInt32(reader.ReadElementString("raisedLoweredEdgeAmount"));
				RaisedLoweredColor = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("raisedLoweredColor")));
				RaisedLoweredTransparency = Convert.ToInt32(reader.ReadElementString("raisedLoweredTransparency"));

				// read faded properties
				FadedEdgeDistance = Convert.ToInt32(reader.ReadElementString("fadedEdgeDistance"));
				FadedEdgeColor = Color.FromArgb(Convert.ToInt32(reader.ReadElementString("fadedEdgeColor")));
			}
			catch (System.Exception)
			{
			}
		}

		// serialize into the template document
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			// Each setting is written only when XmlHelper.IgnoreDefaultValue returns false for the
			// given flags and property name, so a template may leave any of them out;
			// ReadFromXmlNode keeps the current value for a missing element. Colors go through
			// WriteElementColor here rather than as ToArgb text.
			try
			{
				// write border properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "BorderType"))
				{
					XmlHelper.WriteElementString(doc, element, "borderType", BorderType.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "EdgeEffectType"))
				{
					XmlHelper.WriteElementString(doc, element, "edgeEffectType", EdgeEffectType.ToString());
				}

				// write simple border properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "SimpleColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "simpleColor", SimpleColor);
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "SimpleWidth"))
				{
					XmlHelper.WriteElementString(doc, element, "simpleWidth", SimpleWidth.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "SimpleTransparency"))
				{
					XmlHelper.WriteElementString(doc, element, "simpleTransparency", SimpleTransparency.ToString());
				}

				// write texture border properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "TextureImageFile"))
				{
					XmlHelper.WriteElementString(doc, element, "textureImageFile", TextureImageFile);
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "TextureWidth"))
				{
					XmlHelper.WriteElementString(doc, element, "textureWidth", TextureWidth.ToString());
				}

				// write drop shadow properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "DropShadowColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "dropShadowColor", DropShadowColor);
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ShadowTransparency"))
				{
					XmlHelper.WriteElementString(doc, element, "shadowTransparency", ShadowTransparency.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ShadowDistance"))
				{
					XmlHelper.WriteElementString(doc, element, "shadowDistance", ShadowDistance.ToString());
				}

				// write gradient drop shadow properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "GradientDropShadowColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "gradientDropShadowColor", GradientDropShadowColor);
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "GradientShadowDistance"))
				{
					XmlHelper.WriteElementString(doc, element, "gradientShadowDistance", GradientShadowDistance.ToString());
				}

				// write raised and lowered properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "RaisedLoweredEdgeAmount"))
				{
					XmlHelper.WriteElementString(doc, element, "raisedLoweredEdgeAmount", RaisedLoweredEdgeAmount.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "RaisedLoweredColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "raisedLoweredColor", RaisedLoweredColor);
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "RaisedLoweredTransparency"))
				{
					XmlHelper.WriteElementString(doc, element, "raisedLoweredTransparency", RaisedLoweredTransparency.ToString());
				}

				// write faded properties
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "FadedEdgeDistance"))
				{
					XmlHelper.WriteElementString(doc, element, "fadedEdgeDistance", FadedEdgeDistance.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "FadedEdgeColor"))
				{
					XmlHelper.WriteElementColor(doc, element, "fadedEdgeColor", FadedEdgeColor);
				}

				// write the special effects list
				XmlElement childList = this.SpecialEffectList.WriteProperties(doc, flags, "specialEffectList");
				// The special effect list is appended as a child element only when its
				// WriteProperties returns a node.
				if (childList != null)
					element.AppendChild(childList);
			}
			catch (System.Exception)
			{
			}
		}

		// serialize from the template document
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			// Element order does not matter here: each setting is looked up by name and assigned
			// only if present. As in the stream reader, values pass through the setters, and one
			// exception ends the reading of everything after it, including the special effect
			// list.
			try
			{
				// read border properties
				if (XmlHelper.DoesElementExist(node, "borderType"))
				{
					BorderType = (BorderType)Enum.Parse(typeof(BorderType), XmlHelper.ReadElementString(node, "borderType"), true);
				}
				if (XmlHelper.DoesElementExist(node, "edgeEffectType"))
				{
					EdgeEffectType = (EdgeEffectType)Enum.Parse(typeof(EdgeEffectType), XmlHelper.ReadElementString(node, "edgeEffectType"), true);
				}

				// read simple border properties
				if (XmlHelper.DoesElementExist(node, "simpleColor"))
				{
					SimpleColor = XmlHelper.ReadElementColor(node, "simpleColor");
				}
				if (XmlHelper.DoesElementExist(node, "simpleWidth"))
				{
					SimpleWidth = XmlHelper.ReadElementInt(node, "simpleWidth");
				}
				if (XmlHelper.DoesElementExist(node, "simpleTransparency"))
				{
					SimpleTransparency = XmlHelper.ReadElementInt(node, "simpleTransparency");
				}

				// read texture border properties
				if (XmlHelper.DoesElementExist(node, "textureImageFile"))
				{
					TextureImageFile = XmlHelper.ReadElementString(node, "textureImageFile");
				}
				if (XmlHelper.DoesElementExist(node, "textureWidth"))
				{
					TextureWidth = XmlHelper.ReadElementInt(node, "textureWidth");
				}

				// read drop shadow properties
				if (XmlHelper.DoesElementExist(node, "dropShadowColor"))
				{
					DropShadowColor = XmlHelper.ReadElementColor(node, "dropShadowColor");
				}
				if (XmlHelper.DoesElementExist(node, "shadowTransparency"))
				{
					ShadowTransparency = XmlHelper.ReadElementInt(node, "shadowTransparency");
				}
				if (XmlHelper.DoesElementExist(node, "shadowDistance"))
				{
					ShadowDistance = XmlHelper.ReadElementInt(node, "shadowDistance");
				}

				// read gradient drop shadow properties
				if (XmlHelper.DoesElementExist(node, "gradientDropShadowColor"))
				{
					GradientDropShadowColor = XmlHelper.ReadElementColor(node, "gradientDropShadowColor");
				}
				if (XmlHelper.DoesElementExist(node, "gradientShadowDistance"))
				{
					GradientShadowDistance = XmlHelper.ReadElementInt(node, "gradientShadowDistance");
				}

				// read raised and lowered properties
				if (XmlHelper.DoesElementExist(node, "raisedLoweredEdgeAmount"))
				{
					RaisedLoweredEdgeAmount = XmlHelper.ReadElementInt(node, "raisedLoweredEdgeAmount");
				}
				if (XmlHelper.DoesElementExist(node, "raisedLoweredColor"))
				{
					RaisedLoweredColor = XmlHelper.ReadElementColor(node, "raisedLoweredColor");
				}
				if (XmlHelper.DoesElementExist(node, "raisedLoweredTransparency"))
				{
					RaisedLoweredTransparency = XmlHelper.ReadElementInt(node, "raisedLoweredTransparency");
				}

				// read faded properties
				if (XmlHelper.DoesElementExist(node, "fadedEdgeDistance"))
				{
					FadedEdgeDistance = XmlHelper.ReadElementInt(node, "fadedEdgeDistance");
				}
				if (XmlHelper.DoesElementExist(node, "fadedEdgeColor"))
				{
					FadedEdgeColor = XmlHelper.ReadElementColor(node, "fadedEdgeColor");
				}

				// read special effects list
				if (XmlHelper.DoesElementExist(node, "specialEffectList"))
				{
					// Read last, after all plain settings, from the child node named
					// specialEffectList; the existing list object receives the data rather than a
					// new one.
					this.SpecialEffectList.ReadProperties(XmlHelper.GetChildNode(node, "specialEffectList"), flags);
				}
			}
			catch (System.Exception)
			{
			}
		}

		/* event handlers */
		public void SpecialEffectPropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			// Re-raises a property change from a special effect as a change of this border, so
			// listeners on the border are notified of it.
			FireChangedEvent();
		}
	}
}

/*
 * Fills rectangles, ellipses, polygons, paths and pie slices with a configurable GDI+ background,
 * which can be a solid color, a gradient, an image, a tiled texture or a hatch pattern, and saves
 * or loads its settings as XML. Each public Fill method first records the shape kind, its bounds
 * and any pie angles or path in shared instance fields, and then calls PaintBackground.
 * PaintBackground picks a painter from BackgroundType, and each painter builds a brush and hands
 * it to FillTheShape, which reads those same fields. The fields must therefore be set before
 * painting starts. After the fill, the special effects are painted over the bounding rectangle,
 * and every property setter raises FireChangedEvent only when its value actually changes.
 */
namespace SolvoTro.GSNet.Charting
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Drawing.Drawing2D;
  using System.Drawing.Imaging;
  using System.Web.UI;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using System.Xml;
  using SolvoTro.IxsaVex.Charting;

  /// <summary>
  /// Background attributes.
  /// </summary>
  [System.ComponentModel.Browsable(true), 
  System.ComponentModel.Description("Expand to see the Background Options"), 
  CLSCompliant(true), 
  DefaultProperty("Type"), 
  TypeConverter(typeof(SolvoTro.GSNet.Charting.BackgroundConverter))]
  public partial class Background : SolvoTro.IxsaVex.Charting.PropertyObject
  {
    /// <summary>Location of the area last filled</summary>
    internal PointF invalidateLocation;
    /// <summary>Size of the area last filled</summary>
    internal SizeF invalidateSize;
    /// <summary>Bounding rectangle of the shape being filled</summary>
    internal RectangleF boundingRect;
    /// <summary>For Path fills, the path being filled</summary>
    internal GraphicsPath pathToFill;
    /// <summary>Contains the type of Background for this object</summary>
    private BackgroundType propType = BackgroundType.Simple;
    /// <summary>Transparency for the background</summary>
    private int propTransparency = 0;
    /// <summary>Simple background color</summary>
    private System.Drawing.Color propColor = System.Drawing.Color.White;
    /// <summary>For Image backgrounds, this holds the name of the file to get image data from</summary>
    private string propImageFile = "";
    /// <summary>True if image uses an image file stored as an embedded resource</summary>
    internal bool propImageEmbeddedEnabled = false;
    /// <summary>For Image backgrounds, this stores the assembly name of the embedded file</summary>
    internal string propImageEmbeddedAssembly = string.Empty;
    /// <summary>For Image backgrounds, this defines how to position the image</summary>
    private PositionEffect propPosition = PositionEffect.Stretch;
    /// <summary>Set to the transparent color defined for the image shown when using an image background</summary>
    private System.Drawing.Color propTransparentColor = System.Drawing.Color.Transparent;
    /// <summary>For Gradient background which gradient effect to use</summary>
    private GradientType propGradientStyle = GradientType.VerticalBottomUp;
    /// <summary>For Gradient background the starting color</summary>
    private System.Drawing.Color propGradientStartColor = System.Drawing.Color.DeepSkyBlue;
    /// <summary>For Gradient background the end color</summary>
    private System.Drawing.Color propGradientEndColor = System.Drawing.Color.MediumBlue;
    /// <summary>For Pattern background which hatch style to use</summary>
    private System.Drawing.Drawing2D.HatchStyle propPatternStyle = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
    /// <summary>For Pattern background the fore-ground color</summary>
    private System.Drawing.Color propPatternForegroundColor = System.Drawing.Color.Black;
    /// <summary>For Pattern background the background-color</summary>
    private System.Drawing.Color propPatternBackgroundColor = System.Drawing.Color.White;
    /// <summary>For Texture background the name of the image file to use as a filled background</summary>
    private string propTextureImageFile = "";
    /// <summary>The amount to shade 3D surfaces not facing the viewer</summary>
    private int prop3DShadeAmount = 40;
    /// <summary>List of special effects applied after the background is drawn</summary>
    internal SpecialEffectList propSpecialEffectList = new SpecialEffectList();
    /// <summary>For Background painting, this is the type of background being filled</summary>
    internal FillShape fillShape = FillShape.Rect;
    /// <summary>The angle of the pie's starting point</summary>
    internal float pieStartAngle = 0;
    /// <summary>The angle area of the pie's slice</summary>
    internal float pieSpanAngle = 0;
    /// <summary>True if the background will be drawn in a shaded mode for 3D</summary>
    internal bool drawShaded = false;

    /// <summary>
    /// Keeps every field initializer as it is: a Simple, opaque white fill, a DeepSkyBlue to
    /// MediumBlue bottom-up gradient, a black-on-white backward-diagonal hatch and a 3D shade
    /// amount of 40.
    /// </summary>
    public Background()
    {
      CommonConstructor();
    }

    /// <summary>
    /// Builds a Simple background. The type goes through the property setter, which raises no
    /// change event here because the initial type is already Simple. The transparency is written
    /// straight to the field, so the setter's 0–100 range check does not run on this value.
    /// </summary>
    public Background(int transparency, Color c)
    {
      this.BackgroundType = BackgroundType.Simple;
      propTransparency = transparency;
      propColor = c;
      CommonConstructor();
    }

    /// <summary>
    /// Builds a Gradient background. Setting the type through the property raises a change event,
    /// because the type differs from the Simple default. The colors and the style are written
    /// straight to their fields, with no events.
    /// </summary>
    public Background(int transparency,
                      Color startGradient,
                      Color endGradient,
                      GradientType type)
    {
      this.BackgroundType = BackgroundType.Gradient;
      propTransparency = transparency;
      propGradientStartColor = startGradient;
      propGradientEndColor = endGradient;
      propGradientStyle = type;
      CommonConstructor();
    }

    /// <summary>
    /// Builds an Image background from a file path. The embedded-image fields stay false and empty,
    /// so UseEmbeddedImage returns false and ImageBackground loads the bitmap from this path.
    /// </summary>
    public Background(int transparency, string imageFile, PositionEffect pe, Color transparencyColor)
    {
      this.BackgroundType = BackgroundType.Image;
      propTransparency = transparency;
      propImageFile = imageFile;
      propPosition = pe;
      propTransparentColor = transparencyColor;
      CommonConstructor();
    }

    /// <summary>
    /// Builds a Texture background. The transparency color is the same field that Image mode uses,
    /// and TextureBackground passes it to MakeTransparent on the texture bitmap.
    /// </summary>
    public Background(int transparency, string textureFile, Color transparencyColor)
    {
      this.BackgroundType = BackgroundType.Texture;
      propTransparency = transparency;
      propTextureImageFile = textureFile;
      propTransparentColor = transparencyColor;
      CommonConstructor();
    }

    /// <summary>
    /// Builds a Pattern background. The first color is the hatch background and the second is the
    /// foreground, which is the reverse of HatchBrush's own (style, fore, back) argument order.
    /// </summary>
    public Background(int transparency, Color back, Color fore, System.Drawing.Drawing2D.HatchStyle hs)
    {
      this.BackgroundType = BackgroundType.Pattern;
      propTransparency = transparency;
      propPatternBackgroundColor = back;
      propPatternForegroundColor = fore;
      propPatternStyle = hs;
      CommonConstructor();
    }

    /// <summary>
    /// Each constructor calls this last, after its own fields are set, so the effect list points
    /// back at a fully set up object. Any exception thrown by SetBackgroundBackPointer is
    /// discarded, and construction still finishes.
    /// </summary>
    private void CommonConstructor()
    {
      try
      {
        propSpecialEffectList.SetBackgroundBackPointer(this);
      }
      catch (System.Exception)
      {
      }
    }

    #region Public Properties
    /// <summary>
    /// Decides which painter PaintBackground calls and which fields ToString reports.
    /// RefreshProperties.All makes a property grid re-read every property after a change, because
    /// each mode uses a different group of settings.
    /// </summary>
    [Category("Background"),
    DefaultValue(BackgroundType.Simple),
    NotifyParentProperty(true),
    RefreshProperties(RefreshProperties.All),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Determines the fill mode of the background object.")]
    public BackgroundType BackgroundType
    {
      get
      {
        return propType;
      }
      set
      {
        if (propType != value)
        {
          propType = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Accepts only 0–100 and throws ArgumentOutOfRangeException otherwise, before anything is
    /// changed. The solid, gradient and pattern painters turn it into an alpha byte: 40 gives
    /// (100-40)*255/100 = 153. The image and texture painters instead scale alpha by a factor, so
    /// 40 gives 0.6.
    /// </summary>
    [Category("Background"),
    DefaultValue(0),
    NotifyParentProperty(true),
    RefreshProperties(RefreshProperties.Repaint),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the transparency of the background (0-100%) where 0 is opaque and 100 is completely transparent.")]
    public int Transparency
    {
      get
      {
        return propTransparency;
      }
      set
      {
        if( value >= 0 && value <= 100 )
        {
          if (propTransparency != value)
          {
            propTransparency = value;
            FireChangedEvent();
          }
        }
        else
          throw new ArgumentOutOfRangeException("Invalid Transparency value passed to Background's set transparency.");
      }
    }

    /// <summary>
    /// Used only by the Simple painter. This property has no DefaultValue attribute. Instead,
    /// ShouldSerializeColor and ResetColor define its white default, and the component model finds
    /// those methods by their names.
    /// </summary>
    [Category("Simple"),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Defines the simple background type color.")]
    public System.Drawing.Color Color
    {
      get
      {
        return propColor;
      }
      set
      {
        if (propColor != value)
        {
          propColor = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Returns true only when the color is not White, so a designer persists the color only after
    /// it has been changed.
    /// </summary>
    private bool ShouldSerializeColor()
    {
      return propColor != System.Drawing.Color.White;
    }

    /// <summary>
    /// Sets the color back to White and raises the change event even when the color was already
    /// White.
    /// </summary>
    private void ResetColor()
    {
      propColor = System.Drawing.Color.White;
      FireChangedEvent();
    }

    /// <summary>
    /// Holds a path for Image mode, which FindFileAbsolutePath resolves against the current
    /// directory. When UseEmbeddedImage is true, the same string is used as the manifest resource
    /// name inside ImageEmbeddedAssembly.
    /// </summary>
    [Category("Image"),
    Editor(typeof(System.Windows.Forms.Design.FileNameEditor),typeof(System.Drawing.Design.UITypeEditor)),
    DefaultValue(""),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the name of the image file to use as the background.")]
    public string ImageFile
    {
      get
      {
        return propImageFile;
      }
      set
      {
        if (propImageFile != value)
        {
          propImageFile = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Browsable(false) hides this from the property grid, but both XML writers still save it. It
    /// is only one of the three conditions that UseEmbeddedImage checks.
    /// </summary>
    [Category("Image"),
    DefaultValue(false),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(false),
    System.ComponentModel.Description("Specifies if an embedded image file will be used.")]
    public bool ImageEmbeddedEnabled
    {
      get
      {
        return propImageEmbeddedEnabled;
      }
      set
      {
        if (propImageEmbeddedEnabled != value)
        {
          try
          {
            this.propImageEmbeddedEnabled = value;
          }
          catch
          {
          }
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Holds the assembly path that ImageBackground passes to Assembly.ReflectionOnlyLoadFrom when
    /// the embedded-image branch is taken.
    /// </summary>
    [Category("Image"),
    DefaultValue(""),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(false),
    System.ComponentModel.Description("Specifies an embedded image's Assembly that contains the image file.")]
    public string ImageEmbeddedAssembly
    {
      get
      {
        return propImageEmbeddedAssembly;
      }
      set
      {
        if (propImageEmbeddedAssembly != value)
        {
          try
          {
            this.propImageEmbeddedAssembly = value;
          }
          catch
          {
          }
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// All three conditions must hold: the flag is set, the assembly is not empty, and ImageFile is
    /// not empty. For example, if the flag is true but the assembly is "", the result is false, and
    /// ImageBackground treats ImageFile as an ordinary file path instead.
    /// </summary>
    private bool UseEmbeddedImage()
    {
      bool useEmbeddedImage = false;
      if (ImageEmbeddedEnabled)
      {
        if (ImageEmbeddedAssembly != string.Empty && ImageFile != string.Empty)
        {
          useEmbeddedImage = true;
        }
      }
      return useEmbeddedImage;
    }

    /// <summary>
    /// Returns false when propImageFile is null or has zero length, and true for any other string.
    /// </summary>
    private bool ShouldSerializeImage()
    {
      if (propImageFile == null)
      {
        return false;
      }
      else if (propImageFile.Length == 0)
        return false;
      else
        return true;
    }

    /// <summary>
    /// Clears the image file name to an empty string and raises the change event.
    /// </summary>
    private void ResetImage()
    {
      propImageFile = "";
      FireChangedEvent();
    }

    /// <summary>
    /// Chooses how ImageBackground places the bitmap inside the bounding rectangle: Center, Stretch
    /// or Tile.
    /// </summary>
    [Category("Image"),
    DefaultValue(PositionEffect.Stretch),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the effect to use when positioning the background image.")]
    public PositionEffect Position
    {
      get
      {
        return propPosition;
      }
      set
      {
        if (propPosition != value)
        {
          propPosition = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Shared by the Image and Texture painters. Bitmap.MakeTransparent turns every pixel of this
    /// color fully transparent before the bitmap is drawn. The default is Color.Transparent.
    /// </summary>
    [Category("Image"),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the transparent color used internally in an image.")]
    public System.Drawing.Color TransparentColor
    {
      get
      {
        return propTransparentColor;
      }
      set
      {
        if (propTransparentColor != value)
        {
          propTransparentColor = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Returns true only when the transparent color differs from Color.Transparent.
    /// </summary>
    private bool ShouldSerializeTransparentColor()
    {
      return propTransparentColor != System.Drawing.Color.Transparent;
    }

    /// <summary>
    /// Puts back Color.Transparent and always raises the change event.
    /// </summary>
    private void ResetTransparentColor()
    {
      propTransparentColor = System.Drawing.Color.Transparent;
      FireChangedEvent();
    }

    /// <summary>
    /// Selects one of the brush setups in GradientBackground. A value that no case there handles
    /// throws an ArgumentException, which that method's own catch swallows, so nothing is filled.
    /// </summary>
    [Category("Gradient"),
    DefaultValue(GradientType.VerticalBottomUp),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the style and direction of the gradient.")]
    public GradientType GradientStyle
    {
      get
      {
        return propGradientStyle;
      }
      set
      {
        if (propGradientStyle != value)
        {
          propGradientStyle = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Gives the color at the gradient's start point, or at its centre for the path-gradient
    /// styles. Under RadiallyEdgesIn it becomes the surround color instead.
    /// </summary>
    [Category("Gradient"),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the gradient start color.")]
    public System.Drawing.Color GradientStartColor
    {
      get
      {
        return propGradientStartColor;
      }
      set
      {
        if (propGradientStartColor != value)
        {
          propGradientStartColor = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Returns true only when the start color is not DeepSkyBlue.
    /// </summary>
    private bool ShouldSerializeGradientStartColor()
    {
      return propGradientStartColor != System.Drawing.Color.DeepSkyBlue;
    }

    /// <summary>
    /// Sets the start color back to DeepSkyBlue and always raises the change event.
    /// </summary>
    private void ResetGradientStartColor()
    {
      propGradientStartColor = System.Drawing.Color.DeepSkyBlue;
      FireChangedEvent();
    }

    /// <summary>
    /// Gives the color at the gradient's end point or around the edge of a path-gradient brush. For
    /// ThreeDBubble it is the only user color that is drawn.
    /// </summary>
    [Category("Gradient"),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the gradient end color.")]
    public System.Drawing.Color GradientEndColor
    {
      get
      {
        return propGradientEndColor;
      }
      set
      {
        if (propGradientEndColor != value)
        {
          propGradientEndColor = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Returns true only when the end color is not MediumBlue.
    /// </summary>
    private bool ShouldSerializeGradientEndColor()
    {
      return propGradientEndColor != System.Drawing.Color.MediumBlue;
    }

    /// <summary>
    /// Sets the end color back to MediumBlue and always raises the change event.
    /// </summary>
    private void ResetGradientGradientEndColor()
    {
      propGradientEndColor = System.Drawing.Color.MediumBlue;
      FireChangedEvent();
    }

    /// <summary>
    /// This hatch style is passed unchanged to the HatchBrush that PatternBackground builds.
    /// </summary>
    [Category("Pattern"),
    DefaultValue(HatchStyle.BackwardDiagonal),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the pattern style.")]
    public System.Drawing.Drawing2D.HatchStyle PatternStyle
    {
      get
      {
        return propPatternStyle;
      }
      set
      {
        if (propPatternStyle != value)
        {
          propPatternStyle = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Used as the hatch-line color. PatternBackground replaces its alpha with the
    /// Transparency-derived value, so any alpha stored in this color is not used.
    /// </summary>
    [Category("Pattern"),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the pattern foreground color.")]
    public System.Drawing.Color PatternForegroundColor
    {
      get
      {
        return propPatternForegroundColor;
      }
      set
      {
        if (propPatternForegroundColor != value)
        {
          propPatternForegroundColor = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Returns true only when the foreground color is not Black.
    /// </summary>
    private bool ShouldSerializePatternForegroundColor()
    {
      return propPatternForegroundColor != System.Drawing.Color.Black;
    }

    /// <summary>
    /// Sets the foreground back to Black and always raises the change event.
    /// </summary>
    private void ResetPatternForegroundColor()
    {
      propPatternForegroundColor = System.Drawing.Color.Black;
      FireChangedEvent();
    }

    /// <summary>
    /// Fills the gaps between the hatch lines. As with the foreground, its alpha is replaced by the
    /// Transparency-derived value.
    /// </summary>
    [Category("Pattern"),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the pattern background color.")]
    public System.Drawing.Color PatternBackgroundColor
    {
      get
      {
        return propPatternBackgroundColor;
      }
      set
      {
        if (propPatternBackgroundColor != value)
        {
          propPatternBackgroundColor = value;
          FireChangedEvent();
        }
      }
    }

    /// <summary>
    /// Returns true only when the pattern background is not White.
    /// </summary>
    private bool ShouldSerializePatternBackgroundColor()
    {
      return propPatternBackgroundColor != System.Drawing.Color.White;
    }

    /// <summary>
    /// Sets the pattern background back to White and always raises the change event.
    /// </summary>
    private void ResetPatternBackgroundColor()
    {
      propPatternBackgroundColor = System.Drawing.Color.White;
      FireChangedEvent();
    }

    /// <summary>
    /// Names the image for Texture mode, resolved through FindFileAbsolutePath. If the file cannot
    /// be found, the shape is filled black instead.
    /// </summary>
    [Category("Texture"),
    Editor(typeof(System.Windows.Forms.Design.FileNameEditor),typeof(System.Drawing.Design.UITypeEditor)),
    DefaultValue(""),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the name of the image file to use for texture type background.")]
    public string TextureImageFile
    {
      get
      {
        return propTextureImageFile;
      }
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
    /// Returns false when propTextureImageFile is null or has zero length, and true for any other
    /// string.
    /// </summary>
    private bool ShouldSerializeTextureImage()
    {
      if (propTextureImageFile == null)
      {
        return false;
      }
      else if (propTextureImageFile.Length == 0)
        return false;
      else
        return true;
    }

    /// <summary>
    /// Clears the texture file name to an empty string and raises the change event.
    /// </summary>
    private void ResetTextureImage()
    {
      propTextureImageFile = "";
      FireChangedEvent();
    }

    /// <summary>
    /// Range is 0–100, with the same exception rule as Transparency. When drawShaded is set, it is
    /// passed to DefaultColors.GetShadowColor. FillPolygon also uses it for its image and texture
    /// overlay, where the overlay transparency is 100 minus this value.
    /// </summary>
    [Category("Background"),
    DefaultValue(40),
    NotifyParentProperty(true),
    RefreshProperties(RefreshProperties.Repaint),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the amount to shade the shadowed surfaces of a 3D object (0-100%) where 0 is not shaded and 100 is completely dark")]
    public int Shade3DAmount
    {
      get
      {
        return prop3DShadeAmount;
      }
      set
      {
        if( value >= 0 && value <= 100 )
        {
          if (prop3DShadeAmount != value)
          {
            prop3DShadeAmount = value;
            FireChangedEvent();
          }
        }
        else
          throw new ArgumentOutOfRangeException("Invalid ShadeAmount  value passed to Background's set Shade3DAmount.");
      }
    }




    /// <summary>
    /// Read-only: the list object itself never changes, only its contents.
    /// DesignerSerializationVisibility.Content makes the designer save the items rather than the
    /// reference. PaintBackground paints every effect, in list order, after each fill.
    /// </summary>
    [Category("Background"),
    PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
    ReadOnly(true),
    Editor(typeof(SpecialEffectListEditor),typeof(UITypeEditor)),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    NotifyParentProperty(true),
    System.ComponentModel.Browsable(true),
    System.ComponentModel.Description("Specifies the effects that will apply to the background.")]
    public SpecialEffectList SpecialEffectList
    {
      get
      {
        return propSpecialEffectList;
      }
    }
    #endregion Public Properties

    /// <summary>
    /// For FindFileAbsolutePath
    /// </summary>
    internal static string FindFileAbsolutePath(string fileName)
    {
      // Returns a full path only if the file exists. GetFullPath resolves relative names against
      // the process's current directory. Null is returned for a missing file and for any
      // exception, such as a null or malformed name, so callers only need to test for null.
      string path = null;

      try
      {
        path = System.IO.Path.GetFullPath(fileName);
        if (!System.IO.File.Exists(path))
        {
          path = null;
        }
      }
      catch
      {
        path = null;
      }

      return path;
    }

    /// <summary>
    /// Forwards to the Graphics-based overload, which does the actual work.
    /// </summary>
    public void FillRect(PaintEventArgs e, PointF location, SizeF size)
    {
      FillRect(e.Graphics, location, size);
    }

    /// <summary>
    /// Splits the rectangle into a location and a size for the main FillRect overload.
    /// </summary>
    public void FillRect(PaintEventArgs e, RectangleF rectToFill)
    {
      FillRect(e.Graphics, rectToFill.Location, rectToFill.Size);
    }

    /// <summary>
    /// Splits the rectangle into a location and a size for the main FillRect overload.
    /// </summary>
    public void FillRect(Graphics g, RectangleF rectToFill)
    {
      FillRect(g, rectToFill.Location, rectToFill.Size);
    }

    /// <summary>
    /// Clears drawShaded so that an earlier shaded polygon does not darken this fill. It then
    /// records the area and the Rect shape that FillTheShape and ImageBackground read during
    /// PaintBackground.
    /// </summary>
    public void FillRect(Graphics g, PointF location, SizeF size)
    {
      drawShaded = false;
      invalidateLocation = location;
      invalidateSize = size;
      fillShape = FillShape.Rect;
      boundingRect = new RectangleF(location, size);
      PaintBackground(g);
    }

    /// <summary>
    /// Forwards to the Graphics overload with the same rectangle.
    /// </summary>
    public void FillEllipse(PaintEventArgs e, RectangleF rectToFill)
    {
      FillEllipse(e.Graphics, rectToFill);
    }

    /// <summary>
    /// Stores the rectangle as both the invalidate area and the bounds. The Ellipse shape also
    /// makes the radial gradient styles use an elliptical path.
    /// </summary>
    public void FillEllipse(Graphics g, RectangleF rectToFill)
    {
      drawShaded = false;
      invalidateLocation = rectToFill.Location;
      invalidateSize = rectToFill.Size;
      fillShape = FillShape.Ellipse;
      boundingRect = rectToFill;
      PaintBackground(g);
    }

    /// <summary>
    /// Passes an empty rectangle, which makes FillThePath compute the bounds from the polygon's own
    /// points.
    /// </summary>
    public void FillPolygon(Graphics g, PointF[] points, bool shaded)
    {
      RectangleF rect = RectangleF.Empty;
      FillPolygon(g, points, shaded, ref rect);
    }

    /// <summary>
    /// The bounds the caller passes in are copied into the field. The field, not the ref argument,
    /// receives any bounds that FillThePath computes. Any exception from building or painting the
    /// polygon is discarded.
    /// </summary>
    public void FillPolygon(Graphics g, PointF[] points, bool shaded, ref RectangleF boundingRect)
    {
      this.drawShaded = shaded;
      this.boundingRect = boundingRect;

      try
      {

        using (GraphicsPath path = new GraphicsPath())
        {
          // Saves the type, color and transparency, because the shaded overlay below overwrites
          // them for its second pass.
          BackgroundType tempType = propType;
          Color tempColor = propColor;
          int tempTransparency = propTransparency;

          path.StartFigure();
          // Joins each point to the next, so n points give n-1 segments. CloseFigure then adds the
          // last-to-first edge. With zero or one point, no segment is added.
          for (int i = 1; i < points.Length; i++)
          {
            path.AddLine( points[i-1], points[i] );
          }
          path.CloseFigure();

          FillThePath(g, path);
          // The Simple, Gradient and Pattern painters already pass their colors through
          // GetShadowColor when drawShaded is set, so only Image and Texture fills get this second
          // darkening pass.
          if (this.drawShaded)
          {
            if ((BackgroundType.Image == this.propType) ||
                (BackgroundType.Texture == this.propType))
            {
              this.propType = BackgroundType.Simple;
              this.propColor = Color.DimGray;
              // The overlay is a dim-gray Simple fill over the same path. For example, a shade
              // amount of 40 gives Transparency 60, which gives alpha (100-60)*255/100 = 102.
              this.propTransparency = 100-this.prop3DShadeAmount;
              FillThePath(g, path);
            }
          }
          // Puts the saved settings back so the object's visible configuration is unchanged after
          // the call.
          propType = tempType;
          propColor = tempColor;
          propTransparency = tempTransparency;
        }
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Forwards to the Graphics overload with the same path.
    /// </summary>
    public void FillPath(PaintEventArgs e, GraphicsPath path)
    {
      FillPath(e.Graphics, path);
    }

    /// <summary>
    /// An empty rectangle makes FillThePath always recompute the bounds from this path. drawShaded
    /// is cleared, so paths are never filled shaded.
    /// </summary>
    public void FillPath(Graphics g, GraphicsPath path)
    {
      drawShaded = false;
      boundingRect = RectangleF.Empty;
      FillThePath(g, path);
    }

    /// <summary>
    /// Sets the shape to Path and keeps a reference to the caller's path, which FillTheShape,
    /// ImageBackground and ToString read later. The path must therefore stay valid until painting
    /// finishes.
    /// </summary>
    protected void FillThePath(Graphics g, GraphicsPath path)
    {
      // Any bounds equal to RectangleF.Empty are recomputed from the path's points. For example,
      // the points (10,5), (40,5) and (25,30) give X=10, Y=5, Width=30 and Height=25.
      if (boundingRect == RectangleF.Empty)
      {
        PointF p = path.PathPoints[0];
        float minX = p.X;
        float maxX = p.X;
        float minY = p.Y;
        float maxY = p.Y;

        for (int i = 1; i < path.PointCount; i++)
        {
          p = path.PathPoints[i];

          if (minX > p.X)
            minX = p.X;
          if (maxX < p.X)
            maxX = p.X;
          if (minY > p.Y)
            minY = p.Y;
          if (maxY < p.Y)
            maxY = p.Y;
        }

        boundingRect.X = minX;
        boundingRect.Y = minY;
        boundingRect.Width = maxX - minX;
        boundingRect.Height = maxY - minY;
      }

      // The invalidate area always follows the final bounds, whether those were supplied by the
      // caller or computed above.
      invalidateLocation = boundingRect.Location;
      invalidateSize = boundingRect.Size;
      fillShape = FillShape.Path;
      pathToFill = path;
      PaintBackground(g);
    }

    /// <summary>
    /// Only a PaintEventArgs overload exists. The angles are GDI+ degrees measured clockwise from
    /// the x-axis. They are stored for FillTheShape's FillPie call and for ImageBackground's
    /// clipping path.
    /// </summary>
    public void FillPie(PaintEventArgs e, RectangleF rectToFill, float startAngle, float spanAngle)
    {
      this.drawShaded = false;
      invalidateLocation = rectToFill.Location;
      invalidateSize = rectToFill.Size;
      fillShape = FillShape.Pie;
      boundingRect = rectToFill;
      pieStartAngle = startAngle;
      pieSpanAngle = spanAngle;
      PaintBackground(e.Graphics);
    }

    /// <summary>
    /// Called by every Fill method after it has set the shape fields. It paints the background
    /// first and then the effects, so effects are drawn on top.
    /// </summary>
    protected void PaintBackground(Graphics g)
    {
      // A NaN or infinite coordinate in the bounds skips both the fill and the effects, with only
      // a trace message written.
      if( float.IsNaN( boundingRect.X ) || float.IsInfinity( boundingRect.X ) ||
          float.IsNaN( boundingRect.Y ) || float.IsInfinity( boundingRect.Y ) ||
          float.IsNaN( boundingRect.Width ) || float.IsInfinity( boundingRect.Width ) ||
          float.IsNaN( boundingRect.Height ) || float.IsInfinity( boundingRect.Height ) )
      {
        System.Diagnostics.Trace.WriteLine("Invalid BoundingRect in Background.PaintBackground()!");
      }
      else
      {
        // This exception is not caught here, so an unknown type reaches the caller. FillPolygon is
        // the only Fill method that catches it.
        switch (this.BackgroundType)
        {
          case BackgroundType.Simple:
            SimpleBackground(g);
            break;
          case BackgroundType.Gradient:
            GradientBackground(g);
            break;
          case BackgroundType.Image:
            ImageBackground(g);
            break;
          case BackgroundType.Texture:
            TextureBackground(g);
            break;
          case BackgroundType.Pattern:
            PatternBackground(g);
            break;
          default:
            throw new ArgumentException("Unknown background type property value in Background.Paint().");
        }

        // An exception from any effect stops the remaining effects. The background that has
        // already been painted stays.
        try
        {
          foreach (SpecialEffectBase effect in this.SpecialEffectList)
          {
            effect.Paint(g, this.boundingRect);
          }
        }
        catch (System.Exception)
        {
        }
      }
    }

    /// <summary>
    /// When drawShaded is set, the base color is first passed through GetShadowColor with the shade
    /// amount. The alpha is then rebuilt from Transparency, which replaces whatever alpha the color
    /// already had.
    /// </summary>
    private void SimpleBackground(Graphics g)
    {
      try
      {
        Color c;
        int alpha;
        Color simpleColor;

        if (this.drawShaded)
        {
          c = DefaultColors.GetShadowColor(this.Color, prop3DShadeAmount);
        }
        else
        {
          c = this.Color;
        }
        // Integer division truncates. Transparency 0 gives 255, 1 gives 25245/100 = 252, 50 gives
        // 127 and 100 gives 0.
        alpha = (100 - Transparency) * 255 / 100;
        simpleColor = Color.FromArgb(alpha, c);

        using (SolidBrush backgroundBrush = new SolidBrush(simpleColor))
        {
          FillTheShape(g, backgroundBrush);
        }
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Every branch builds a brush from the bounding rectangle and fills it through FillTheShape,
    /// so an Ellipse, Pie or Path shape clips the gradient that was laid out over its bounds.
    /// </summary>
    private void GradientBackground(Graphics g)
    {
      try
      {
        PointF point = this.boundingRect.Location;
        SizeF size = this.boundingRect.Size;

        // A rectangle less than one unit wide or tall draws nothing here, although PaintBackground
        // still paints the effects afterwards.
        if (size.Width >= 1.0f && size.Height >= 1.0f)
        {
          int startAlpha = (100 - Transparency) * 255 / 100;
          // A start color equal to Color.Transparent keeps alpha 0 whatever the Transparency
          // setting. The same rule applies to the end color below.
          if (this.propGradientStartColor == Color.Transparent)
            startAlpha = 0;

          int endAlpha = (100 - Transparency) * 255 / 100;
          if (this.propGradientEndColor == Color.Transparent)
            endAlpha = 0;

          Color startColor = Color.FromArgb(startAlpha, this.GradientStartColor);
          Color endColor = Color.FromArgb(endAlpha, this.GradientEndColor);

          // Shading is applied after the alpha has been set, so the colors passed to
          // GetShadowColor already carry the Transparency-derived alpha.
          if (this.drawShaded)
          {
            startColor = DefaultColors.GetShadowColor(startColor, prop3DShadeAmount);
            endColor = DefaultColors.GetShadowColor(endColor, prop3DShadeAmount);
          }

          switch (GradientStyle)
          {
            case GradientType.VerticalBottomUp:
            case GradientType.VerticalTopDown:
            {
              PointF startPoint;
              PointF endPoint;
              if (GradientStyle == GradientType.VerticalBottomUp)
              {
                // For the bounds (0,0,100,50), BottomUp runs from (0,50) to (0,-1), so the start
                // color sits at the bottom edge. TopDown swaps the two points.
                startPoint = new PointF(point.X, point.Y + size.Height);
                endPoint = new PointF(point.X, point.Y - 1.0f);
              }
              else
              {
                startPoint = new PointF(point.X, point.Y - 1.0f);
                endPoint = new PointF(point.X, point.Y + size.Height);
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(startPoint, endPoint, startColor, endColor))
              {
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.VerticalMiddleOut:
            case GradientType.VerticalEdgesIn:
            {
              PointF startPoint;
              PointF endPoint;
              if (GradientStyle == GradientType.VerticalMiddleOut)
              {
                // The brush covers only the top half, from the middle to the top. TileFlipXY
                // mirrors it into the bottom half, so MiddleOut puts the start color in the middle
                // and the end color at both edges. EdgesIn swaps the two ends.
                startPoint = new PointF(point.X, point.Y + size.Height / 2);
                endPoint = new PointF(point.X, point.Y);
              }
              else
              {
                startPoint = new PointF(point.X, point.Y);
                endPoint = new PointF(point.X, point.Y + size.Height / 2);
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(startPoint, endPoint, startColor, endColor))
              {
                gradientBrush.WrapMode = WrapMode.TileFlipXY;
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.HorizontalLeftRight:
            case GradientType.HorizontalRightLeft:
            {
              PointF startPoint;
              PointF endPoint;
              if (GradientStyle == GradientType.HorizontalLeftRight)
              {
                // LeftRight runs from the left edge to the right edge. RightLeft swaps the points,
                // so the start color sits on the right.
                startPoint = new PointF(point.X, point.Y);
                endPoint = new PointF(point.X + size.Width, point.Y);
              }
              else
              {
                startPoint = new PointF(point.X + size.Width, point.Y);
                endPoint = new PointF(point.X, point.Y);
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(startPoint, endPoint, startColor, endColor))
              {
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.HorizontalMiddleOut:
            case GradientType.HorizontalEdgesIn:
            {
              PointF startPoint;
              PointF endPoint;
              if (GradientStyle == GradientType.HorizontalMiddleOut)
              {
                // The brush spans from the horizontal middle to the left edge. TileFlipX mirrors
                // it into the right half, so MiddleOut has the start color in the centre column
                // and the end color at both sides.
                startPoint = new PointF(point.X + size.Width / 2, point.Y);
                endPoint = new PointF(point.X, point.Y);
              }
              else
              {
                startPoint = new PointF(point.X, point.Y);
                endPoint = new PointF(point.X + size.Width / 2, point.Y);
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(startPoint, endPoint, startColor, endColor))
              {
                gradientBrush.WrapMode = WrapMode.TileFlipX;
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.DiagonalBottomLeftUpStartAt:
            case GradientType.DiagonalBottomLeftUpEndAt:
            {
              RectangleF rect;
              float angle;
              // The angle is measured clockwise from the x-axis across the whole rectangle. -45
              // points up and to the right, so the start color sits at the bottom-left. 135 points
              // the opposite way, so the start color moves to the top-right.
              if (GradientStyle == GradientType.DiagonalBottomLeftUpStartAt)
              {
                rect = new RectangleF(point, size);
                angle = -45.0f;
              }
              else
              {
                rect = new RectangleF(point, size);
                angle = 135.0f;
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, startColor, endColor, angle))
              {
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.DiagonalBottomLeftUpMiddleOut:
            case GradientType.DiagonalBottomLeftUpEdgesIn:
            {
              // The brush covers only the bottom-left quarter. For the bounds (0,0,100,60), that
              // is (0,30,50,30). TileFlipXY then mirrors that quarter across the rest of the
              // shape.
              RectangleF rect = new RectangleF(point.X, point.Y + size.Height / 2, size.Width / 2, size.Height / 2);
              float angle;
              if (GradientStyle == GradientType.DiagonalBottomLeftUpMiddleOut)
              {
                angle = 135.0f;
              }
              else
              {
                angle = -45.0f;
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, startColor, endColor, angle))
              {
                gradientBrush.WrapMode = WrapMode.TileFlipXY;
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.DiagonalTopLeftDownStartAt:
            case GradientType.DiagonalTopLeftDownEndAt:
            {
              RectangleF rect = new RectangleF(point, size);
              float angle;
              // An angle of 45 points down and to the right, so StartAt puts the start color at
              // the top-left. EndAt uses 225, which reverses the direction.
              if (GradientStyle == GradientType.DiagonalTopLeftDownStartAt)
              {
                angle = 45.0f;
              }
              else
              {
                angle = 225.0f;
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, startColor, endColor, angle))
              {
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.DiagonalTopLeftDownMiddleOut:
            case GradientType.DiagonalTopLeftDownEdgesIn:
            {
              // The brush covers only the top-left quarter and is mirrored by TileFlipXY.
              // MiddleOut uses 225, so the start color sits at that quarter's bottom-right corner.
              RectangleF rect = new RectangleF(point.X, point.Y, size.Width / 2, size.Height / 2);
              float angle;
              if (GradientStyle == GradientType.DiagonalTopLeftDownMiddleOut)
              {
                angle = 225.0f;
              }
              else
              {
                angle = 45.0f;
              }

              using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, startColor, endColor, angle))
              {
                gradientBrush.WrapMode = WrapMode.TileFlipXY;
                gradientBrush.GammaCorrection = true;
                FillTheShape(g, gradientBrush);
              }
              break;
            }
            case GradientType.CornerFromTopLeft:
            case GradientType.CornerFromTopRight:
            case GradientType.CornerFromBottomRight:
            case GradientType.CornerFromBottomLeft:
            {
              // A path-gradient brush is built on the whole rectangle, with its centre point moved
              // to one corner, so the start color spreads outward from that corner to the end
              // color on the remaining edges.
              using (GraphicsPath path = new GraphicsPath())
              {
                RectangleF rect = new RectangleF(point, size);
                path.AddRectangle(rect);

                using (PathGradientBrush gradientBrush = new PathGradientBrush(path))
                {
                  if (GradientStyle == GradientType.CornerFromTopLeft)
                  {
                    gradientBrush.CenterPoint = point;
                  }
                  else if (GradientStyle == GradientType.CornerFromTopRight)
                  {
                    gradientBrush.CenterPoint = new PointF(point.X+size.Width, point.Y);
                  }
                  else if (GradientStyle == GradientType.CornerFromBottomRight)
                  {
                    gradientBrush.CenterPoint = new PointF( point.X+size.Width, point.Y+size.Height );
                  }
                  else
                  {
                    gradientBrush.CenterPoint = new PointF( point.X, (point.Y+size.Height) );
                  }

                  gradientBrush.CenterColor = startColor;
                  Color[] surroundColors = { endColor };
                  gradientBrush.SurroundColors = surroundColors;

                  FillTheShape(g, gradientBrush);
                }
              }
              break;
            }
            case GradientType.RadiallyCenterOut:
            case GradientType.RadiallyEdgesIn:
            {
              using (GraphicsPath path = new GraphicsPath())
              {
                // Only an Ellipse fill gets an elliptical gradient path. Rect, Pie and Path fills
                // all use the bounding rectangle, so the radial falloff follows that rectangle.
                if (FillShape.Ellipse ==  fillShape)
                {
                  path.AddEllipse(this.boundingRect);
                }
                else
                {
                  path.AddRectangle(this.boundingRect);
                }

                using (PathGradientBrush gradientBrush = new PathGradientBrush(path))
                {

                  // CenterOut puts the start color at the centre. EdgesIn swaps the colors, so the
                  // end color sits in the middle and the start color on the rim.
                  if (GradientStyle == GradientType.RadiallyCenterOut)
                  {
                    gradientBrush.CenterColor = startColor;
                    Color[] surroundColors = { endColor };
                    gradientBrush.SurroundColors = surroundColors;
                  }
                  else
                  {
                    gradientBrush.CenterColor = endColor;
                    Color[] surroundColors = { startColor };
                    gradientBrush.SurroundColors = surroundColors;
                  }

                  FillTheShape(g, gradientBrush);
                }
              }
              break;
            }
            case GradientType.ThreeDBubble:
            {
              using (GraphicsPath path = new GraphicsPath())
              {
                // For the bounds (0,0,100,100): the centre is (50,50), the highlight centre is
                // (25,25), and the ellipse is 179x179 starting at (-64.5,-64.5). The glow is
                // therefore offset toward the top-left, and the ellipse extends beyond the shape.
                PointF centerPoint = new PointF(point.X + size.Width / 2, point.Y + size.Height / 2);

                PointF startPoint = new PointF((int)(centerPoint.X - size.Width / 4), (int)(centerPoint.Y - size.Height / 4));
                SizeF highlightEllipseSize = new SizeF((int)(size.Width * 1.79), (int)(size.Height * 1.79));
                PointF highlightEllipsePoint = new PointF(startPoint.X - highlightEllipseSize.Width / 2, startPoint.Y - highlightEllipseSize.Height / 2);
                RectangleF highlightRect = new RectangleF(highlightEllipsePoint, highlightEllipseSize);

                path.AddEllipse(highlightRect);

                using (PathGradientBrush gradientBrush = new PathGradientBrush(path))
                {
                  // The highlight is white at the start alpha, so it follows Transparency and
                  // drops to alpha 0 when the start color is Color.Transparent. The start color's
                  // own RGB is not used.
                  Color highlightColor = Color.FromArgb(startAlpha, Color.White);
                  gradientBrush.CenterColor = highlightColor;
                  Color[] surroundColors = { endColor };
                  gradientBrush.SurroundColors = surroundColors;

                  FillTheShape(g, gradientBrush);
                }
              }
              break;
            }
            default:
              throw new ArgumentException("Unknown gradient type property value in Background.GradientBackground().");
          }
        }
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Loads the bitmap from an embedded resource or from a file, clips drawing to the current
    /// shape, applies the transparent color and the alpha, and then draws according to Position.
    /// Any exception leaves the shape partly painted or unpainted.
    /// </summary>
    private void ImageBackground(Graphics g)
    {
      try
      {
        // Resolved before the embedded check, but used only in the file branch.
        string tempStr = FindFileAbsolutePath(this.propImageFile);
        Bitmap bkgImage = null;

        // Need to check for embedded file
        if (UseEmbeddedImage())
        {
          bkgImage = null;
          try
          {
            string strEmbeddedImageFile = this.ImageFile;
            System.Reflection.Assembly objAssembly;
            // The resource is looked up by the ImageFile string in the assembly at
            // ImageEmbeddedAssembly. A missing resource returns a null stream, which leaves
            // bkgImage null.
            objAssembly = System.Reflection.Assembly.ReflectionOnlyLoadFrom(this.ImageEmbeddedAssembly);
            using (System.IO.Stream objImageStream = objAssembly.GetManifestResourceStream(strEmbeddedImageFile))
            {
              if (objImageStream != null)
              {
                // The decoded image is copied into a new Bitmap so that the stream, and the bitmap
                // built on it, can be disposed at the end of these using blocks.
                using (Bitmap streamImage = new Bitmap(objImageStream))
                {
                  bkgImage = new Bitmap(streamImage);
                }
              }
            }
          }
          catch
          {
            bkgImage = null;
          }
        }
        else
        {
          // A file that cannot be found fills the shape solid black and returns. In contrast, a
          // failed embedded load draws nothing at all.
          if (tempStr == null)
          {
            using (SolidBrush backgroundBrush = new SolidBrush(Color.Black))
            {
              FillTheShape(g, backgroundBrush);
            }
            return;
          }
            bkgImage = new Bitmap( tempStr );
        }

        if (null != bkgImage)
        {
          // The current clip is saved here and put back after drawing, so the clip narrowed below
          // does not affect later drawing on this Graphics.
          using (Region origClip = g.Clip)
          {
            using (GraphicsPath path = new GraphicsPath())
            {
              // The clipping path repeats FillTheShape's shape choice, so Center and Tile drawing,
              // which work on rectangles, stay inside an ellipse, pie or arbitrary path.
              switch (this.fillShape)
              {
                case FillShape.Ellipse:
                  path.AddEllipse(boundingRect);
                  break;
                case FillShape.Path:
                  path.AddPath(this.pathToFill, false);
                  break;
                case FillShape.Pie:
                  path.AddPie(boundingRect.X, boundingRect.Y, boundingRect.Width, boundingRect.Height, this.pieStartAngle, this.pieSpanAngle);
                  break;
                case FillShape.Rect:
                  path.AddRectangle(boundingRect);
                  break;
              }

              using (Region newClip = new Region(path))
              {
                g.SetClip(newClip, CombineMode.Intersect);

                PointF point = this.boundingRect.Location;
                SizeF size = this.boundingRect.Size;

                // Only the alpha row is scaled, by (100 - Transparency)/100. Transparency 25
                // multiplies each pixel's alpha by 0.75 and leaves the red, green and blue values
                // unchanged.
                ColorMatrix alphaColorMatrix = new ColorMatrix();
                alphaColorMatrix.Matrix00 = (float)1; // Red
                alphaColorMatrix.Matrix11 = (float)1; // Green
                alphaColorMatrix.Matrix22 = (float)1; // Blue
                alphaColorMatrix.Matrix33 = ((float)(100 - Transparency) / 100); // alpha
                alphaColorMatrix.Matrix44 = (float)1; // w

                using (ImageAttributes transparencyAttributes = new ImageAttributes())
                {
                  transparencyAttributes.SetColorMatrix(alphaColorMatrix);

                  // This changes the loaded bitmap itself, before any drawing, so the chosen color
                  // is transparent in every Position mode.
                  bkgImage.MakeTransparent(this.TransparentColor);

                  switch (this.Position)
                  {
                    case PositionEffect.Center:
                    {
                      // For the bounds (0,0,200,100) and an 80x60 image, x = 100-40 = 60 and y =
                      // 50-30 = 20. Halving the image size is integer division, so an odd width of
                      // 81 halves to 40.
                      float x = (point.X + size.Width / 2) - bkgImage.Width / 2;
                      float y = (point.Y + size.Height / 2) - bkgImage.Height / 2;
                      RectangleF rect = new RectangleF(x, y, bkgImage.Width, bkgImage.Height);

                      // When the image is smaller than the bounds in either direction, the part of
                      // the bounds not covered by the image is filled with a Color.Transparent
                      // brush.
                      if ((bkgImage.Width < size.Width) || (bkgImage.Height < size.Height))
                      {
                        RectangleF drawRect = new RectangleF(point, size);
                        using (Region fillRegion = new Region(drawRect))
                        {
                          fillRegion.Exclude(rect);
                          using (SolidBrush backgroundBrush = new SolidBrush(Color.Transparent))
                          {
                            g.FillRegion(backgroundBrush, fillRegion);
                          }
                        }
                      }

                      // With no transparency, the image is drawn at float coordinates without
                      // attributes. Otherwise, the destination is rounded to whole pixels by
                      // adding 0.5 and truncating, because the ImageAttributes overload takes an
                      // integer Rectangle.
                      if (this.Transparency == 0)
                      {
                        g.DrawImage(bkgImage, x, y, bkgImage.Width, bkgImage.Height);
                      }
                      else
                      {
                        Rectangle destRect = new Rectangle((int)(rect.X + 0.5), (int)(rect.Y + 0.5), (int)(rect.Width + 0.5), (int)(rect.Height + 0.5));
                        g.DrawImage(bkgImage, destRect, 0, 0, bkgImage.Width, bkgImage.Height, GraphicsUnit.Pixel, transparencyAttributes);
                      }
                      break;
                    }
                    case PositionEffect.Stretch:
                    {
                      // Stretch scales the whole bitmap to the bounds. The rounding rule matches
                      // Center's: float destination when opaque, and a rounded Rectangle with the
                      // alpha attributes otherwise.
                      if (this.Transparency == 0)
                      {
                        g.DrawImage(bkgImage, point.X, point.Y, size.Width, size.Height);
                      }
                      else
                      {
                        Rectangle destRect = new Rectangle((int)(point.X + 0.5), (int)(point.Y + 0.5), (int)(size.Width + 0.5), (int)(size.Height + 0.5));
                        g.DrawImage(bkgImage, destRect, 0, 0, bkgImage.Width, bkgImage.Height, GraphicsUnit.Pixel, transparencyAttributes);
                      }
                      break;
                    }
                    case PositionEffect.Tile:
                    {
                      // A tile is capped at the bounds size. For the bounds (0,0,250,100) and a
                      // 100x80 image, the columns are 0–100, 100–200 and 200–250, and the rows are
                      // 0–80 and 80–100. Partial tiles take the image's top-left part, because the
                      // source always starts at 0,0.
                      float drawWidth = (bkgImage.Width > size.Width) ? size.Width : bkgImage.Width;
                      float drawHeight = (bkgImage.Height > size.Height) ? size.Height : bkgImage.Height;

                      float startY = point.Y;
                      float endY = startY + drawHeight;

                      float startX = point.X;
                      float endX = startX + drawWidth;

                      while (startY < (point.Y + size.Height))   // paint loop
                      {
                        while (startX < (point.X + size.Width))  // paint loop
                        {
                          Rectangle destRect = new Rectangle((int)(startX + 0.5), (int)(startY + 0.5), (int)(endX - startX + 0.5), (int)(endY - startY + 0.5));

                          if (this.Transparency == 0)
                          {
                            g.DrawImage(bkgImage, destRect, 0, 0, endX - startX, endY - startY, GraphicsUnit.Pixel);
                          }
                          else
                          {
                            g.DrawImage(bkgImage, destRect, 0, 0, endX - startX, endY - startY, GraphicsUnit.Pixel, transparencyAttributes);
                          }

                          // The next column's end is clamped to the right edge. Once startX
                          // reaches that edge, the inner loop stops.
                          startX = endX;
                          endX = (startX + drawWidth < (point.X + size.Width)) ? (startX + drawWidth) : (point.X + size.Width);
                        }
                        // Moves down one row, clamps its end to the bottom edge, and resets both X
                        // values to the first column.
                        startY = endY;
                        endY = (startY + drawHeight < (point.Y + size.Height)) ? (startY + drawHeight) : (point.Y + size.Height);
                        startX = point.X;
                        endX = (startX + drawWidth < (point.X + size.Width)) ? (startX + drawWidth) : (point.X + size.Width);
                      }
                      break;
                    }
                  }
                }
                g.SetClip(origClip, CombineMode.Replace);
              }
            }
          }

          // The bitmap is disposed only after all drawing has finished. It was created by this
          // method, so nothing else holds it.
          if (null != bkgImage)
          {
            bkgImage.Dispose();
          }
        }
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Tiles the texture file over the current shape. An opaque texture fills directly. A
    /// semi-transparent texture is first rendered into an offscreen bitmap and then drawn back with
    /// alpha-scaling attributes.
    /// </summary>
    private void TextureBackground(Graphics g)
    {
      try
      {
        string filename = FindFileAbsolutePath(this.TextureImageFile);
        Bitmap textureBitmap = null;

        // A texture file that cannot be found fills the shape solid black and skips everything
        // else.
        if (filename == null)
        {
          using (SolidBrush backgroundBrush = new SolidBrush(Color.Black))
          {
            FillTheShape(g, backgroundBrush);
          }
          return;
        }

        textureBitmap = new Bitmap(filename);
        if (null != textureBitmap)
        {
          textureBitmap.MakeTransparent(this.TransparentColor);

          // With no transparency, the TextureBrush is used directly on the target Graphics.
          if (this.Transparency == 0)
          {
            using (TextureBrush backgroundBrush = new TextureBrush(textureBitmap))
            {
              FillTheShape(g, backgroundBrush);
            }
          }
          else
          {
            // A TextureBrush cannot take a color matrix here, so the fill is painted into a
            // temporary bitmap, and that bitmap is then drawn with alpha scaled by (100 -
            // Transparency)/100.
            ColorMatrix alphaColorMatrix = new ColorMatrix();
            alphaColorMatrix.Matrix00 = (float)1; // Red
            alphaColorMatrix.Matrix11 = (float)1; // Green
            alphaColorMatrix.Matrix22 = (float)1; // Blue
            alphaColorMatrix.Matrix33 = ((float)(100 - this.Transparency) / 100); // alpha
            alphaColorMatrix.Matrix44 = (float)1; // w

            using (ImageAttributes transparencyAttributes = new ImageAttributes())
            {
              transparencyAttributes.SetColorMatrix(alphaColorMatrix);

              // Coordinates are rounded, and the sizes get 1.5, so the bitmap covers the shape's
              // edge pixels. A width of 99.6 becomes (int)101.1 = 101.
              int x = (int)(this.boundingRect.Location.X + 0.5);
              int y = (int)(this.boundingRect.Location.Y + 0.5);
              int width = (int)(this.boundingRect.Size.Width + 1.5);
              int height = (int)(this.boundingRect.Size.Height + 1.5);

              // A path keeps its absolute coordinates, so the offscreen bitmap starts at the
              // origin and reaches the shape's far edge. For the bounds (10.2,20.7,50,30), the
              // width is 51+10 = 61 and the height is 31+21 = 52.
              if( FillShape.Path == fillShape )
              {
                x = 0;
                y = 0;
                width += (int)(this.boundingRect.Location.X + 0.5);
                height += (int)(this.boundingRect.Location.Y + 0.5);
              }

              Rectangle rect = new Rectangle(x, y, width, height);

              using (Bitmap backBitmap = new Bitmap(rect.Width, rect.Height))
              {
                using (Graphics backGraphics = Graphics.FromImage(backBitmap))
                {

                  using (TextureBrush backgroundBrush = new TextureBrush(textureBitmap))
                  {
                    RectangleF bkgRect = new RectangleF(0.0f, 0.0f, rect.Width, rect.Height);
                    // The three-argument FillTheShape places rectangle, ellipse and pie fills at
                    // 0,0 inside the bitmap, while a path is still filled at its own coordinates.
                    FillTheShape(backGraphics, backgroundBrush, bkgRect);
                    // Copies the offscreen bitmap to rect with the alpha attributes. The copied
                    // area matches the offscreen bitmap's full size.
                    g.DrawImage(backBitmap,
                                      rect,
                                      0,
                                      0,
                                      bkgRect.Width,
                                      bkgRect.Height,
                                      GraphicsUnit.Pixel,
                                      transparencyAttributes);
                  }
                }
              }
            }
          }
          // Disposed on both the opaque path and the semi-transparent path. An exception earlier
          // in the method skips this line.
          textureBitmap.Dispose();
        }
      }
      catch (System.Exception)
      {
      }
    }

    private void PatternBackground(Graphics g)
    {
      try
      {
        // Both hatch colors get the same alpha. When drawShaded is set, both are also passed
        // through GetShadowColor with the current shade amount.
        int alpha = ConvertTransparencyToAlpha(this.Transparency);
        Color foregroundColor = Color.FromArgb(alpha, this.PatternForegroundColor);
        Color backgroundColor = Color.FromArgb(alpha, this.PatternBackgroundColor);

        if (this.drawShaded)
        {
          foregroundColor = DefaultColors.GetShadowColor(foregroundColor, prop3DShadeAmount);
          backgroundColor = DefaultColors.GetShadowColor(backgroundColor, prop3DShadeAmount);
        }

        using (HatchBrush patternBrush = new HatchBrush(this.PatternStyle, foregroundColor, backgroundColor))
        {
          FillTheShape(g, patternBrush);
        }
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Maps 0–100 transparency to a 0–255 alpha with truncating integer division: 0 gives 255, 1
    /// gives 252, 40 gives 153 and 100 gives 0. There is no range check here. The two setters keep
    /// this class's values within 0–100, so callers here get results within 0–255.
    /// </summary>
    public static int ConvertTransparencyToAlpha(int transparency)
    {
      return (100 - transparency) * 255 / 100;
    }

    /// <summary>
    /// Uses the stored bounds. Only TextureBackground's offscreen pass needs the other overload.
    /// </summary>
    protected void FillTheShape( Graphics g, Brush brush)
    {
      FillTheShape( g, brush, this.boundingRect );
    }

    /// <summary>
    /// The rectangle argument drives the Ellipse, Pie and Rect fills. A Path fill ignores it and
    /// always uses pathToFill, in the path's own coordinates.
    /// </summary>
    protected void FillTheShape( Graphics g, Brush brush, RectangleF boundingRect)
    {
      switch (this.fillShape)
      {
        case FillShape.Ellipse:
          g.FillEllipse(brush, boundingRect);
          break;
        case FillShape.Path:
          g.FillPath(brush, this.pathToFill);
          break;
        case FillShape.Pie:
          g.FillPie(brush, boundingRect.X, boundingRect.Y, boundingRect.Width, boundingRect.Height, this.pieStartAngle, this.pieSpanAngle);
          break;
        case FillShape.Rect:
          g.FillRectangle(brush, boundingRect);
          break;
      }
    }

    /// <summary>
    /// For ToString
    /// </summary>
    public override string ToString()
    {
      // Builds a tag-like text for debugging. It holds the common settings, then only the fields
      // that the current BackgroundType uses, and then the fill state from the most recent Fill
      // call.
      string res = "<Background> <";
      res += "BackgroundType=\"" + this.BackgroundType + "\" ";
      res += "Transparency=\"" + this.Transparency + "\" ";
      res += "Shade3DAmount=\"" + this.Shade3DAmount + "\" ";

      // An unknown type throws an ArgumentException here, which is not caught, just as in
      // PaintBackground.
      switch (this.BackgroundType)
      {
        case BackgroundType.Simple:
          res += "Color=\"" + this.Color.Name + "\" ";
          break;
        case BackgroundType.Gradient:
          res += "GradientEndColor=\"" + this.GradientEndColor.Name + "\" ";
          res += "GradientStartColor=\"" + this.GradientStartColor.Name + "\" ";
          res += "GradientStyle=\"" + this.GradientStyle + "\" ";
          break;
        case BackgroundType.Image:
          res += "ImageFIle=\"" + this.ImageFile + "\" ";
          res += "Position=\"" + this.Position + "\" ";
          res += "TransparentColor=\"" + this.TransparentColor + "\" ";
          break;
        case BackgroundType.Texture:
          res += "TransparentColor=\"" + this.TransparentColor + "\" ";
          res += "TextureImageFile=\"" + this.TextureImageFile + "\" ";
          break;
        case BackgroundType.Pattern:
          res += "PatternBackgroundColor=\"" + this.PatternBackgroundColor.Name + "\" ";
          res += "PatternForegroundColor=\"" + this.PatternForegroundColor.Name + "\" ";
          res += "PatternStyle=\"" + this.PatternStyle + "\" ";
          break;
        default:
          throw new ArgumentException("Unknown background type property value in Background.ToString().");
      }

      // Reports the shape, bounds, path, pie angles and shade flag left by the most recent Fill
      // call, or the field defaults if nothing has been filled yet.
      res += "FillShape=\"" + this.fillShape + "\" ";
      res += "BoundingRect=\"" + this.boundingRect + "\" ";
      res += "FillPath=\"" + this.pathToFill + "\" ";
      res += "SliceAngle=\"" + this.pieStartAngle + "\" ";
      res += "SliceSpan=\"" + this.pieSpanAngle + "\" ";
      res += "DrawShaded=\"" + this.drawShaded + "\" ";

      res += "/> ";
      res += "</Background>";

      return res;
    }


    /// <summary>
    /// For SerializeToElement
    /// </summary>
    protected override void SerializeToElement(
      XmlTextWriter writer,
      TemplateFlags flags)
    {
      // Writes all sixteen settings in a fixed order, whatever the current type.
      // SerializeFromElement reads them back in exactly this order, so the two methods must change
      // together. The special effect list is not included here. Any exception stops the remaining
      // writes.
      try
      {
        writer.WriteElementString("backgroundType", this.BackgroundType.ToString());
        writer.WriteElementString("transparency", this.Transparency.ToString());
        // Colors are written as ARGB integers from ToArgb, which Color.FromArgb(int) turns back
        // into colors when reading.
        writer.WriteElementString("color", this.Color.ToArgb().ToString());
        writer.WriteElementString("imageFile", this.ImageFile);
        writer.WriteElementString("position", this.Position.ToString());
        writer.WriteElementString("transparentColor", this.TransparentColor.ToArgb().ToString());
        writer.WriteElementString("gradientStyle", this.GradientStyle.ToString());
        writer.WriteElementString("gradientStartColor", this.GradientStartColor.ToArgb().ToString());
        writer.WriteElementString("gradientEndColor", this.GradientEndColor.ToArgb().ToString());
        writer.WriteElementString("textureImageFile", this.TextureImageFile);
        writer.WriteElementString("patternStyle", this.PatternStyle.ToString());
        writer.WriteElementString("patternForegroundColor", this.PatternForegroundColor.ToArgb().ToString());
        writer.WriteElementString("patternBackgroundColor", this.PatternBackgroundColor.ToArgb().ToString());
        writer.WriteElementString("shade3DAmount", this.Shade3DAmount.ToString());
        writer.WriteElementString("imageEmbeddedEnabled", this.ImageEmbeddedEnabled.ToString());
        writer.WriteElementString("imageEmbeddedAssembly", this.ImageEmbeddedAssembly.ToString());
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// For WriteToXmlNode
    /// </summary>
    protected override void WriteToXmlNode(
      XmlDocument doc,
      TemplateFlags flags,
      XmlElement element)
    {
      // Writes each setting as a child element unless XmlHelper.IgnoreDefaultValue says to skip it
      // for these flags. The special effect list is appended last. An exception stops the
      // remaining writes, but the elements already added stay.
      try
      {
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "BackgroundType"))
        {
          XmlHelper.WriteElementString(doc, element, "backgroundType", this.BackgroundType.ToString());
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "Transparency"))
        {
          XmlHelper.WriteElementString(doc, element, "transparency", this.Transparency.ToString());
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "Color"))
        {
          XmlHelper.WriteElementColor(doc, element, "color", this.Color);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageFile"))
        {
          XmlHelper.WriteElementString(doc, element, "imageFile", this.ImageFile);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "Position"))
        {
          XmlHelper.WriteElementString(doc, element, "position", this.Position.ToString());
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "TransparentColor"))
        {
          XmlHelper.WriteElementColor(doc, element, "transparentColor", this.TransparentColor);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "GradientStyle"))
        {
          XmlHelper.WriteElementString(doc, element, "gradientStyle", this.GradientStyle.ToString());
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "GradientStartColor"))
        {
          XmlHelper.WriteElementColor(doc, element, "gradientStartColor", this.GradientStartColor);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "GradientEndColor"))
        {
          XmlHelper.WriteElementColor(doc, element, "gradientEndColor", this.GradientEndColor);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "TextureImageFile"))
        {
          XmlHelper.WriteElementString(doc, element, "textureImageFile", this.TextureImageFile);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "PatternStyle"))
        {
          XmlHelper.WriteElementString(doc, element, "patternStyle", this.PatternStyle.ToString());
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "PatternForegroundColor"))
        {
          XmlHelper.WriteElementColor(doc, element, "patternForegroundColor", this.PatternForegroundColor);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "PatternBackgroundColor"))
        {
          XmlHelper.WriteElementColor(doc, element, "patternBackgroundColor", this.PatternBackgroundColor);
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "Shade3DAmount"))
        {
          XmlHelper.WriteElementString(doc, element, "shade3DAmount", this.Shade3DAmount.ToString());
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageEmbeddedEnabled"))
        {
          XmlHelper.WriteElementString(doc, element, "imageEmbeddedEnabled", this.ImageEmbeddedEnabled.ToString());
        }
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageEmbeddedAssembly"))
        {
          XmlHelper.WriteElementString(doc, element, "imageEmbeddedAssembly", this.ImageEmbeddedAssembly);
        }
        // The effect list writes its own element. It is added only when WriteProperties returns
        // one.
        XmlElement specialElement = this.SpecialEffectList.WriteProperties(doc, flags, "specialEffectList");
        if (specialElement != null)
        {
          element.AppendChild(specialElement);
        }
      }
      catch (System.Exception)
      {
      }
    }


    /// <summary>
    /// For ReadFromXmlNode
    /// </summary>
    protected override void ReadFromXmlNode(
      System.Xml.XmlNode node,
      TemplateFlags flags)
    {
      // Every element is optional, so a missing element keeps the current value. Each value goes
      // through its property setter, so range checks run and change events fire. The first
      // exception stops the remaining reads, and the earlier assignments stay in place.
      try
      {
        if (XmlHelper.DoesElementExist(node, "backgroundType"))
        {
          // Enum.Parse is called with ignoreCase true, so the stored names match regardless of
          // letter case. An unknown name throws and ends the read here.
          this.BackgroundType = (BackgroundType)System.Enum.Parse(typeof(BackgroundType), XmlHelper.ReadElementString(node, "backgroundType"), true);
        }
        if (XmlHelper.DoesElementExist(node, "transparency"))
        {
          // A stored value outside 0–100 makes the setter throw, which skips this element and
          // every element after it.
          this.Transparency = XmlHelper.ReadElementInt(node, "transparency");
        }
        if (XmlHelper.DoesElementExist(node, "color"))
        {
          this.Color = XmlHelper.ReadElementColor(node, "color");
        }
        if (XmlHelper.DoesElementExist(node, "imageFile"))
        {
          this.ImageFile = XmlHelper.ReadElementString(node, "imageFile");
        }
        if (XmlHelper.DoesElementExist(node, "position"))
        {
          this.Position = (PositionEffect)System.Enum.Parse(typeof(PositionEffect), XmlHelper.ReadElementString(node, "position"), true);
        }
        if (XmlHelper.DoesElementExist(node, "transparentColor"))
        {
          this.TransparentColor = XmlHelper.ReadElementColor(node, "transparentColor");
        }
        if (XmlHelper.DoesElementExist(node, "gradientStyle"))
        {
          this.GradientStyle = (GradientType)System.Enum.Parse(typeof(GradientType), XmlHelper.ReadElementString(node, "gradientStyle"), true);
        }
        if (XmlHelper.DoesElementExist(node, "gradientStartColor"))
        {
          this.GradientStartColor = XmlHelper.ReadElementColor(node, "gradientStartColor");
        }
        if (XmlHelper.DoesElementExist(node, "gradientEndColor"))
        {
          this.GradientEndColor = XmlHelper.ReadElementColor(node, "gradientEndColor");
        }
        if (XmlHelper.DoesElementExist(node, "textureImageFile"))
        {
          this.TextureImageFile = XmlHelper.ReadElementString(node, "textureImageFile");
        }
        if (XmlHelper.DoesElementExist(node, "patternStyle"))
        {
          this.PatternStyle = (System.Drawing.Drawing2D.HatchStyle)System.Enum.Parse(typeof(System.Drawing.Drawing2D.HatchStyle), XmlHelper.ReadElementString(node, "patternStyle"), true);
        }
        if (XmlHelper.DoesElementExist(node, "patternForegroundColor"))
        {
          this.PatternForegroundColor = XmlHelper.ReadElementColor(node, "patternForegroundColor");
        }
        if (XmlHelper.DoesElementExist(node, "patternBackgroundColor"))
        {
          this.PatternBackgroundColor = XmlHelper.ReadElementColor(node, "patternBackgroundColor");
        }
        if (XmlHelper.DoesElementExist(node, "shade3DAmount"))
        {
          this.Shade3DAmount = XmlHelper.ReadElementInt(node, "shade3DAmount");
        }
        if (XmlHelper.DoesElementExist(node, "imageEmbeddedEnabled"))
        {
          this.ImageEmbeddedEnabled = XmlHelper.ReadElementBoolean( node, "imageEmbeddedEnabled");
        }
        if (XmlHelper.DoesElementExist(node, "imageEmbeddedAssembly"))
        {
          this.ImageEmbeddedAssembly = XmlHelper.ReadElementString(node, "imageEmbeddedAssembly");
        }
        // The effect list reads its own child node with the same flags.
        if (XmlHelper.DoesElementExist(node, "specialEffectList" ))
        {
          this.SpecialEffectList.ReadProperties(XmlHelper.GetChildNode(node, "specialEffectList"), flags);
        }
      }
      catch (System.Exception)
      {
      }
    }


    /// <summary>
    /// For SerializeFromElement
    /// </summary>
    protected override void SerializeFromElement(
      XmlTextReader reader,
      TemplateFlags flags)
    {
      // The reads must come in the same order as SerializeFromElement's writer, because
      // ReadElementString with a name expects the next element to have that name. A mismatch
      // throws and leaves the rest of the settings unchanged.
      try
      {
        // The type is set before the other settings, so its change event fires first.
        this.BackgroundType = (BackgroundType)System.Enum.Parse(typeof(BackgroundType), reader.ReadElementString("backgroundType"), true);
        // This goes through the range-checked setter, so a value outside 0–100 stops the read at
        // this point.
        this.Transparency = System.Convert.ToInt32(reader.ReadElementString("transparency"));
        this.Color = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("color")));
        this.ImageFile = reader.ReadElementString("imageFile");
        this.Position = (PositionEffect)System.Enum.Parse(typeof(PositionEffect), reader.ReadElementString("position"), true);
        this.TransparentColor = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("transparentColor")));
        this.GradientStyle = (GradientType)System.Enum.Parse(typeof(GradientType), reader.ReadElementString("gradientStyle"), true);
        this.GradientStartColor = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("gradientStartColor")));
        this.GradientEndColor = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("gradientEndColor")));
        this.TextureImageFile = reader.ReadElementString("textureImageFile");
        this.PatternStyle = (System.Drawing.Drawing2D.HatchStyle)System.Enum.Parse(typeof(System.Drawing.Drawing2D.HatchStyle), reader.ReadElementString("patternStyle"), true);
        this.PatternForegroundColor = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("patternForegroundColor")));
        this.PatternBackgroundColor = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("patternBackgroundColor")));
        this.Shade3DAmount = System.Convert.ToInt32(reader.ReadElementString("shade3DAmount"));
        this.ImageEmbeddedEnabled = System.Convert.ToBoolean(reader.ReadElementString("imageEmbeddedEnabled"));
        this.ImageEmbeddedAssembly = reader.ReadElementString("imageEmbeddedAssembly");
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Passes any property change from an effect on as this background's own change event, so code
    /// watching the background also sees effect edits.
    /// </summary>
    public void SpecialEffectPropertyChangedHandler(object sender, PropertyEventArgs e)
    {
      FireChangedEvent();
    }
  }
}

namespace SolvoTro.IxsaVex.Charting {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Web;
  using System.Web.UI;
  using System.Windows.Forms;
  using System.Xml;
  using SolvoTro.GSNet.Charting;



  /// <summary> 
  /// Serves as base class for all classes that wish to be visual objects on the chart.
  /// </summary>
  [CLSCompliant(true)]
  [Browsable(true)]
  public class VisualObject : PropertyObject {
    /// <summary>
    /// Width in pixels of the selection border. Invalidation rectangles of a selected object are
    /// inflated by this much on every side, so a 200x100 object at (10,10) repaints (5,5,210,110).
    /// </summary>
    internal const int iSelectionWidth = 5;

    #region Delegates
    internal delegate void CoupleToEventHandler(object sender, CoupleToEventArgs e);
    #endregion // Delegates

    #region Events
    [Browsable(false)]
    internal event CoupleToEventHandler CoupleToEvent;
    #endregion // Events

    #region Members
    protected System.Drawing.Size internalSize;
    internal SizeHandles sizeHandles;
    /// <summary>
    /// Placeholders: {0} is the shape keyword, {1} the coordinate list, {2} the alt text, {3} the
    /// title text and {4} extra markup written as is. This form is used when there is no URL.
    /// </summary>
    internal string imageMapFormatter = "<AREA SHAPE={0} COORDS=\"{1}\" ALT=\"{2}\" TITLE=\"{3}\" {4}>";
    /// <summary>
    /// Same as the format above, with HREF added at {2}. The alt text, title text and extra markup
    /// move to {3}, {4} and {5}.
    /// </summary>
    internal string imageMapUrlFormatter = "<AREA SHAPE={0} COORDS=\"{1}\" HREF=\"{2}\" ALT=\"{3}\" TITLE=\"{4}\" {5}>";
    #endregion // Members

    #region Properties
    private string propImageMapUrl = "";

    /// <summary> 
    /// Indicates the URL to load when this object is clicked on.
    /// </summary>
    [DefaultValue("")]
    [Category("Data")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("Indicates the URL to load when this object is clicked on.")]
    [NotifyParentProperty(true)]
    public string ImageMapUrl {
      get { 
        return propImageMapUrl; 
      }
      set {
        this.propImageMapUrl = value; 
      }
    }
        
    private string propImageMapExtraString = "";
    /// <summary> 
    /// Specifies an extra string to embed in the visual object's image map entry.
    /// this string is written as a generic string of HTML -- such as javascript,
    /// or simply an extra attributed to be embedded in the image map's AREA entry.
    /// </summary>
    [DefaultValue("")]
    [Category("Data")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("Specifies an extra string to embed in the visual object's image map entry.")]
    [NotifyParentProperty(true)]
    public string ImageMapExtraString {
      get { 
        return propImageMapExtraString; 
      }
      set {
        this.propImageMapExtraString = value; 
      }
    }
        
    private bool isMovable = true;
    /// <summary> 
    /// Specifies whether the object is movable.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Specifies whether the object is movable.")]
    [Browsable(false)]
    public bool IsMovable {
      get { 
        return this.isMovable; 
      }
      set {
        isMovable = value; 
      }
    }
    /// <summary>
    /// Designer persistence hook: only a value that differs from the field's initial true is
    /// serialized. IsResizable and IsSelectable follow the same rule.
    /// </summary>
    private bool ShouldSerializeIsMovable() {
      bool b = true;
      return (this.isMovable != b);
    }

    private bool isResizable = true;
    /// <summary> 
    /// Specifies whether the object is resizable
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Specifies whether the object is resizable")]
    public bool IsResizable {
      get { 
        return this.isResizable; 
      }
      set {
        isResizable = value; 
      }
    }
    private bool ShouldSerializeIsResizable() {
      bool b = true;
      return (this.isResizable != b);
    }

    private bool isSelectable = true;
    /// <summary> Specifies whether the object is selectable</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("Specifies whether the object is selectable")]
    public bool IsSelectable {
      get { 
        return isSelectable; 
      }
      set {
        isSelectable = value; 
      }
    }
    private bool ShouldSerializeIsSelectable() {
      bool b = true;
      return (this.isSelectable != b);
    }

    private bool isSelected = false;
    /// <summary> 
    /// Specifies whether the object is selected
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool IsSelected {
      get { 
        return isSelected; 
      }
      set {
        isSelected = value; 
      }
    }

    private bool isMoving = false;

    /// <summary> 
    /// Specifies whether the object is moving
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool IsMoving {
      get { 
        return isMoving; 
      }
      set {
        isMoving = value; 
      }
    }
        
    private bool isResizing = false;
    /// <summary> 
    ///    Specifies whether the object is resizing
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool IsResizing {
      get { 
        return isResizing; 
      }
      set {
        isResizing = value; 
      }
    }
        
    private bool isVisible = true;
    /// <summary> 
    /// Specifies whether the object is visible
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public virtual bool IsVisible {
      get { 
        return isVisible; 
      }
      set {
        isVisible = value; 
      }
    }

    /// <summary> Specifies the location of this object.</summary>
    [Description("Secifies the location of this object.")]
    [Browsable(true)]
    [Category("Layout")]
    public Point Location {
      get { 
        return location; 
      }
      set {
        CoupleToObject coupleToObjectType = GetCoupleToObjectType();
        string coupleToObjectName = GetCoupleToObjectName();
            
        // The coupling event must fire before the field changes, because this.Rectangle still
        // gives the old bounds here. The new bounds are built from value and the current size. It
        // fires when either a couple-to type or a non-empty name is set.
        if (coupleToObjectType != CoupleToObject.None || coupleToObjectName.Length > 0) {
          this.FireCoupleToEvent(coupleToObjectType, this.Rectangle, new Rectangle(value, this.size), coupleToObjectName);
        }

        // Invalidate the rect to get ride of the selection decoration if necessary.
        FireChangedEventWithRect();

        // The changed event is raised on both sides of the assignment, so both the old area and
        // the new one get repainted.
        this.location = value;

        // Recalculate the handles
        sizeHandles.CalcHandles(Location, Size);

        // This second invalidation covers the new position, including the selection margin when
        // selected.
        FireChangedEventWithRect();
      }
    }
    /// <summary>
    /// The designer persists Location only when it is not the origin, and ResetLocation restores
    /// that value.
    /// </summary>
    private bool ShouldSerializeLocation() {
      return (Location != new Point(0,0));
    }
    /// <summary>
    /// Reset goes through the Location setter, which itself invalidates the old and new bounds and
    /// may fire the coupling event.
    /// </summary>
    private void ResetLocation() {
      FireChangedEventWithRect();
      Location = new Point(0,0);
      FireChangedEventWithRect();
    }

    private Point location;
    /// <summary> Specifies the size of this object.</summary>
    [Description("Specifies the size of this object.")]
    [Browsable(true)]
    [Category("Layout")]
    public Size Size {
      get { 
        return size;  
      }
      set {
        // Size changes do not raise the coupling event; only Location changes are reported to
        // coupled objects.
        FireChangedEventWithRect();

        this.size = value;

        // Recalculate the handles
        sizeHandles.CalcHandles(Location, Size);

        FireChangedEventWithRect();
      }
    }
    /// <summary>
    /// The designer treats 200x100 as the default size, while the backing field itself starts at
    /// 0x0 until it is set.
    /// </summary>
    private bool ShouldSerializeSize() {
      return (Size != new Size(200,100));
    }
    private void ResetSize() {
      FireChangedEventWithRect();
      Size = new Size(200,100);
      FireChangedEventWithRect();
    }

    /// <summary> 
    /// Indicates the a Windows Rectangle that represents the
    /// location, width & height 
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Rectangle Rectangle {
      get { 
        return new Rectangle(Location, Size); 
      }
    }

    private Size size;
    #endregion // Properties

    #region Constructors/Destructors
    /// <summary> 
    /// Creates a new visual object
    /// </summary>
    public VisualObject() {
      // The handles must exist before any Location or Size assignment, since both setters
      // recalculate them.
      sizeHandles = new SizeHandles();
    }
    #endregion // Constructors/Destructors

    #region Overriden Methods
    /// <summary>
    /// Adjusts the final rectangle of the object if the selection
    /// state is enabled.  This way the rectangle, and selection
    /// area will get updated when the property changes.
    /// </summary>
    /// <param name="sender">Not Used</param>
    /// <param name="e">PropertyEventArgs</param>
    protected virtual void PropertyChangedHandler(object sender, PropertyEventArgs e) {
      // An all-zero InvalidateRect asks for the whole object to be repainted. It is replaced by
      // the object's bounds, inflated by iSelectionWidth when selected so the hatched border is
      // included. A non-zero rectangle is passed on unchanged.
      if ( e.InvalidateRect.X == 0 && e.InvalidateRect.Y == 0
        && e.InvalidateRect.Width == 0 && e.InvalidateRect.Height == 0 ) {
        // we need to do global invalidation here						
        if (IsSelected) {
          Rectangle selectionRect = Rectangle;
          selectionRect.Inflate(iSelectionWidth, iSelectionWidth);
          e.InvalidateRect = selectionRect;
        }
        else {
          e.InvalidateRect = Rectangle;
        }
      }
      FirePropertyChangedEvent(e);
    }

    /// <summary>
    /// Returns the type of object that this object is "coupled to".
    /// </summary>
    /// <returns>The type of object that this object is "coupled to".</returns>
    protected virtual CoupleToObject GetCoupleToObjectType() {
      return CoupleToObject.None;
    }

    /// <summary>
    /// Returns the name of object that this object is "coupled to".
    /// 
    /// This is a per-object based name (such as the series name.)
    /// </summary>
    /// <returns>The name of object that this object is "coupled to".</returns>
    protected virtual string GetCoupleToObjectName() {
      return "";
    }

    /// <summary>
    /// Determines if this object wants to be resized and repositioned.
    /// 
    /// If this returns true, then anything that calls ResizeAndRepositionProportionally
    /// will have any effect.
    /// 
    /// </summary>
    protected virtual bool IsResizeAndRepositionEnabled() {
      return true;
    }

    /// <summary> 
    /// Tweaks the rectangle of where to invalidate, because the
    /// rectangle may need to be expanded because of the selection
    /// state.
    /// </summary>
    protected virtual void FireChangedEventWithRect() {
      // The inflated rectangle covers the hatched border, which PaintSelectionGraphics draws
      // centred on the bounds and therefore partly outside them.
      if (IsSelected) {
        Rectangle selectionRect = Rectangle;
        selectionRect.Inflate(iSelectionWidth, iSelectionWidth);
        FireChangedEvent(selectionRect);
      }
      else {
        FireChangedEvent(Rectangle);
      }
    }
    #endregion // Overridden Methods

    #region Public Methods

    /// <summary>
    /// Writes a rectangle for an imagemap.
    /// </summary>
    /// <param name="grid">The grid context of the logical coordinates.</param>
    /// <param name="output">The HTML writer to write to the page.</param>
    /// <param name="rect">The rectangle that gets written.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public void WriteImageMapRect(Grid grid, HtmlTextWriter output, Rectangle rect, System.String url, System.String tooltipText, System.String customText) {
      // Only the corner is converted to chart coordinates; width and height are used as given.
      rect.Location = grid.GridToChartCoords(rect.Location);

      WriteImageMapRect(output, rect, url, tooltipText, customText);
    }

    /// <summary>
    /// Writes a rectangle for an imagemap.
    /// </summary>
    /// <param name="output">The HTML writer to write to the page.</param>
    /// <param name="rect">The rectangle that gets written.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public void WriteImageMapRect(HtmlTextWriter output, Rectangle rect, System.String url, System.String tooltipText, System.String customText) {
      Point start;
      Point end;
      System.Text.StringBuilder stringBuilder;
      System.String theArgs;

      start = new Point(rect.Location.X, rect.Location.Y);
      end = new Point(rect.Location.X + rect.Size.Width, rect.Location.Y + rect.Size.Height);

      stringBuilder = new System.Text.StringBuilder();
      // Coordinates are written as left,top then right,bottom, where right is X + Width. A rect of
      // (10,20,30,40) gives "10,20 40,60".
      theArgs = stringBuilder.AppendFormat("{0},{1} {2},{3}", start.X, start.Y, end.X, end.Y).ToString();

      // Resetting Length reuses the builder for the AREA tag once theArgs has been copied out of
      // it.
      stringBuilder.Length = 0;
      // url must not be null; an empty url selects the format without HREF. The tooltip text fills
      // both ALT and TITLE. url and tooltip are HTML-encoded, but customText is written raw so it
      // can carry extra attributes or script.
      if (url.Length == 0) {
        stringBuilder.AppendFormat(imageMapFormatter, "RECT", theArgs, HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }
      else {
        stringBuilder.AppendFormat(imageMapUrlFormatter, "RECT", theArgs, HttpUtility.HtmlEncode(url), HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }

      // Each AREA goes on its own line, using the writer's newline.
      output.Write(output.NewLine);
      output.Write(stringBuilder.ToString());
    }

    /// <summary>
    /// Writes a rectangle for an imagemap.
    /// </summary>
    /// <param name="grid">The grid context of the logical coordinates.</param>
    /// <param name="rect">The rectangle that gets written.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public string WriteImageMapRectString(Grid grid, Rectangle rect, System.String url, System.String tooltipText, System.String customText) {
      // As in the writer overload, only the corner is mapped to chart coordinates.
      rect.Location = grid.GridToChartCoords(rect.Location);

      return WriteImageMapRectString(rect, url, tooltipText, customText);
    }

    /// <summary>
    /// Writes a rectangle for an imagemap.
    /// </summary>
    /// <param name="rect">The rectangle that gets written.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public string WriteImageMapRectString(Rectangle rect, 
      string url, 
      string tooltipText, 
      string customText) {
      // Builds the same markup as the writer overload but returns it instead, prefixed by
      // Environment.NewLine rather than a writer's newline.
      string rectString = "";
        
      Point start;
      Point end;
      System.Text.StringBuilder stringBuilder;
      System.String theArgs;

      start = new Point(rect.Location.X, rect.Location.Y);
      end = new Point(rect.Location.X + rect.Size.Width, rect.Location.Y + rect.Size.Height);

      stringBuilder = new System.Text.StringBuilder();
      theArgs = stringBuilder.AppendFormat("{0},{1} {2},{3}", start.X, start.Y, end.X, end.Y).ToString();
			
      stringBuilder.Length = 0;
      if (url.Length == 0) {
        stringBuilder.AppendFormat(imageMapFormatter, "RECT", theArgs, HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }
      else {
        stringBuilder.AppendFormat(imageMapUrlFormatter, "RECT", theArgs, HttpUtility.HtmlEncode(url), HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }

      rectString += Environment.NewLine;
      rectString += stringBuilder.ToString();


      return rectString;
    }

    /// <summary>
    /// Writes a circle for an imagemap.  A circle is a special form of the rectangle.
    /// </summary>
    /// <param name="grid">The grid context of the logical coordinates.</param>
    /// <param name="output">The HTML writer to write to the page.</param>
    /// <param name="rect">The rectangle that gets written.  The rectangle is the circle's
    /// bounding box.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public void WriteImageMapCircle(Grid grid, HtmlTextWriter output, Rectangle rect, System.String url, System.String tooltipText, System.String customText) {
      rect.Location = grid.GridToChartCoords(rect.Location);

      WriteImageMapCircle(output, rect, url, tooltipText, customText);
    }

    /// <summary>
    /// Writes a circle for an imagemap.  A circle is a special form of the rectangle.
    /// </summary>
    /// <param name="output">The HTML writer to write to the page.</param>
    /// <param name="rect">The rectangle that gets written.  The rectangle is the circle's
    /// bounding box.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public void WriteImageMapCircle(HtmlTextWriter output, Rectangle rect, System.String url, System.String tooltipText, System.String customText) {
      Point start;
      Point end;
      System.Text.StringBuilder stringBuilder;
      System.String theArgs;
			
      // The circle's coordinates are the centre of its bounding box and a radius of half the
      // box's smaller side, in the "x,y,r" form.
      start = new Point(rect.Location.X + rect.Size.Width / 2, rect.Location.Y + rect.Size.Height / 2);
      end = new Point(rect.Location.X + rect.Size.Width,
        rect.Location.Y + rect.Size.Height);

      stringBuilder = new System.Text.StringBuilder();
      theArgs = stringBuilder.AppendFormat("{0},{1},{2}", start.X, start.Y, Math.Min(rect.Size.Width, rect.Size.Height) / 2).ToString();
			
      stringBuilder.Length = 0;
      if (url.Length == 0) {
        stringBuilder.AppendFormat(imageMapFormatter, "CIRCLE", theArgs, HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }
      else {
        stringBuilder.AppendFormat(imageMapUrlFormatter, "CIRCLE", theArgs, HttpUtility.HtmlEncode(url), HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }

      output.Write(output.NewLine);
      output.Write(stringBuilder.ToString());
    }

    /// <summary>
    /// Writes a polygon for an imagemap.
    /// </summary>
    /// <param name="grid">The grid context of the logical coordinates.</param>
    /// <param name="output">The HTML writer to write to the page.</param>
    /// <param name="pts">The points that make up the polygon.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public void WriteImageMapPoly(Grid grid, HtmlTextWriter output, System.Drawing.PointF[] pts, System.String url, System.String tooltipText, System.String customText) {
      System.Drawing.PointF[] adjustedPoints;
      int i = 0;

      // The converted points keep the input order and count. An empty array yields an empty
      // coordinate list.
      adjustedPoints = new PointF[pts.Length];
      foreach (PointF point in pts) {
        adjustedPoints[i] = grid.GridToChartCoords(point);
        i++;
      }

      WriteImageMapPoly(output, adjustedPoints, url, tooltipText, customText);
    }
	    
    /// <summary>
    /// Writes a polygon for an imagemap.
    /// </summary>
    /// <param name="output">The HTML writer to write to the page.</param>
    /// <param name="pts">The points that make up the polygon.</param>
    /// <param name="url">The URL to load when the user clicks within the rectangle.</param>
    /// <param name="tooltipText">The generic tooltip to display when you mouse over the rectangle.</param>
    /// <param name="customText">Generic text to embed within the AREA tag.</param>
    public void WriteImageMapPoly(HtmlTextWriter output, System.Drawing.PointF[] pts, System.String url, System.String tooltipText, System.String customText) {
      System.Text.StringBuilder stringBuilder;
      System.String concatPoints;
            
      stringBuilder = new System.Text.StringBuilder();
      foreach (PointF point in pts) {
        // Casting to int truncates toward zero, so (3.7, -1.2) becomes "3,-1". Every pair is
        // followed by a space, which leaves one at the end of the list.
        stringBuilder.AppendFormat("{0},{1} ", (int)point.X, (int)point.Y);
      }

      concatPoints = stringBuilder.ToString();

      stringBuilder.Length = 0;
      if (url.Length == 0) {
        stringBuilder.AppendFormat(imageMapFormatter, "POLY", concatPoints, HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }
      else {
        stringBuilder.AppendFormat(imageMapUrlFormatter, "POLY", concatPoints, HttpUtility.HtmlEncode(url), HttpUtility.HtmlEncode(tooltipText), HttpUtility.HtmlEncode(tooltipText), customText);
      }

      output.Write(output.NewLine);
      output.Write(stringBuilder.ToString());
    }
    #endregion // Public Methods

    #region Overridden Methods
    ///
    /// Override to string to output a description of the visual object
    ///
    /// <returns>A string description of the visual object.</returns>
    public override string ToString() {
      string newvar = "<VisualObject> <";
      string typeString;
      typeString = newvar;
      typeString += "Location=\"" + Location + "\">";
      typeString += "Size=\"" + Size + "\">";
      typeString += "/> </VisualObject>";
      return typeString;
    }

    /// <summary>
    /// Serialize element to XML.
    /// 
    /// WARNING: Obsolete.  Please use WriteToXmlNode.
    /// </summary>
    protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags) {
      // The element order here must match SerializeFromElement, which reads the elements strictly
      // in sequence. Exceptions are swallowed, so a failure stops output partway without any
      // error.
      try {
        writer.WriteElementString("isMovable", IsMovable.ToString());
        writer.WriteElementString("isResizable", IsResizable.ToString());
        writer.WriteElementString("isSelectable", IsSelectable.ToString());
        writer.WriteElementString("xLocation", Location.X.ToString());
        writer.WriteElementString("yLocation", Location.Y.ToString());
        writer.WriteElementString("width", Size.Width.ToString());
        writer.WriteElementString("height", Size.Height.ToString());
      }
      catch (Exception) {
      }


    }

    /// <summary>
    /// Deserialize from XML
    /// 
    /// WARNING: Obsolete.  Please use ReadFromXmlNode.
    /// </summary>
    protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags) {
      try {
        // ReadElementString expects each element in turn. Convert.ToBoolean accepts the "True" and
        // "False" strings that bool.ToString wrote. If a read fails, values already assigned stay
        // and the rest keep their current values.
        IsMovable = Convert.ToBoolean(reader.ReadElementString("isMovable"));
        IsResizable = Convert.ToBoolean(reader.ReadElementString("isResizable"));
        IsSelectable = Convert.ToBoolean(reader.ReadElementString("isSelectable"));

        int xLocation = Convert.ToInt32(reader.ReadElementString("xLocation"));
        int yLocation = Convert.ToInt32(reader.ReadElementString("yLocation"));
        // Assigning through the property fires the coupling and changed events once for the
        // combined point.
        Location = new Point(xLocation, yLocation);

        int width = Convert.ToInt32(reader.ReadElementString("width"));
        int height = Convert.ToInt32(reader.ReadElementString("height"));
        Size = new Size(width, height);
      }
      catch (Exception) {
      }

    }

    protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags) {
    }

    protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element) {
    }

    /// <summary>
    /// Lets a derived class write its base information with
    /// the option to ignore its loading information.
    /// </summary>
    protected virtual void WriteToXmlNodeWithIgnore(XmlDocument doc, TemplateFlags flags, XmlElement element, bool ignoreSize, bool ignoreLocation) {
      try {
        // The five settings below are skipped when the flags ask to omit values still at their
        // default. Location and size are written whenever they are not ignored, whether default or
        // not.
        if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapExtraString")) {
          XmlHelper.WriteElementString(doc, element, "imageMapExtraString", ImageMapExtraString.ToString());
        }

        if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapUrl")) {
          XmlHelper.WriteElementString(doc, element, "imageMapUrl", ImageMapUrl.ToString());
        }

        if (!XmlHelper.IgnoreDefaultValue(flags, this, "IsMovable")) {
          XmlHelper.WriteElementString(doc, element, "isMovable", IsMovable.ToString());
        }

        if (!XmlHelper.IgnoreDefaultValue(flags, this, "IsResizable")) {
          XmlHelper.WriteElementString(doc, element, "isResizable", IsResizable.ToString());
        }

        if (!XmlHelper.IgnoreDefaultValue(flags, this, "IsSelectable")) {
          XmlHelper.WriteElementString(doc, element, "isSelectable", IsSelectable.ToString());
        }

        if (!ignoreLocation) {
          XmlHelper.WriteElementString(doc, element, "xLocation", Location.X.ToString());
          XmlHelper.WriteElementString(doc, element, "yLocation", Location.Y.ToString());
        }

        if (!ignoreSize) {
          XmlHelper.WriteElementString(doc, element, "width", Size.Width.ToString());
          XmlHelper.WriteElementString(doc, element, "height", Size.Height.ToString());
        }
      }
      catch (Exception) {
      }
    }

    /// <summary>
    /// Lets a derived class write its base information with
    /// the option to ignore its loading information.
    /// </summary>
    protected virtual void ReadFromXmlNodeWithIgnore(XmlNode node, TemplateFlags flags, bool ignoreSize, bool ignoreLocation) {
      // Exceptions are swallowed: settings read before a failure remain applied, and later ones
      // are left as they were.
      try {
        if (XmlHelper.DoesElementExist(node, "imageMapExtraString")) {
          ImageMapExtraString = XmlHelper.ReadElementString(node, "imageMapExtraString");
        }

        if (XmlHelper.DoesElementExist(node, "imageMapUrl")) {
          ImageMapUrl = XmlHelper.ReadElementString(node, "imageMapUrl");
        }

        if (XmlHelper.DoesElementExist(node, "isMovable")) {
          IsMovable = XmlHelper.ReadElementBoolean(node, "isMovable");
        }

        if (XmlHelper.DoesElementExist(node, "isResizable")) {
          IsResizable = XmlHelper.ReadElementBoolean(node, "isResizable");
        }

        if (XmlHelper.DoesElementExist(node, "isSelectable")) {
          IsSelectable = XmlHelper.ReadElementBoolean(node, "isSelectable");
        }

        int xLocation;
        int yLocation;
        // A missing element keeps the current value, so a node may carry only one coordinate. X
        // and Y are then applied together in a single Location assignment.
        if (!ignoreLocation) {
          xLocation = Location.X;
          yLocation = Location.Y;
          if (XmlHelper.DoesElementExist(node, "xLocation")) {
            xLocation = XmlHelper.ReadElementInt(node, "xLocation");
          }
          if (XmlHelper.DoesElementExist(node, "yLocation")) {
            yLocation = XmlHelper.ReadElementInt(node, "yLocation");
          }
          Location = new Point(xLocation, yLocation);
        }

        int width;
        int height;
        // The same rule applies to size: each missing dimension keeps its current value.
        if (!ignoreSize) {
          width = Size.Width;
          height = Size.Height;
          if (XmlHelper.DoesElementExist(node, "width")) {
            width = XmlHelper.ReadElementInt(node, "width");
          }
          if (XmlHelper.DoesElementExist(node, "height")) {
            height = XmlHelper.ReadElementInt(node, "height");
          }
          Size = new Size(width, height);
        }
      }
      catch (Exception) {
      }
    }

    /// <summary>
    /// Paints the object.
    /// </summary>
    /// <param name="e">PaintEventArgs</param>
    public virtual void Paint(PaintEventArgs e) {
      if (IsVisible) {
      }
    }

    //--------------------------------------------------------------------
    /// <summary>
    /// Paints the selection decoration of the object.
    /// </summary>
    /// <param name="e">PaintEventArgs</param>
    public virtual void PaintSelectionGraphics(PaintEventArgs e) {
      Graphics graphics = e.Graphics;

      // The pen is centred on the outline, so half of its 5-pixel width lies outside the bounds.
      // The invalidation rectangles are inflated by the full width to cover it.
      using (Brush brush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Black, Color.Transparent)) {
        using (Pen pen = new Pen(brush, iSelectionWidth)) {
          graphics.DrawRectangle(pen, Location.X, Location.Y, Size.Width, Size.Height);
        }
      }

      if (IsResizable) {
        sizeHandles.Paint(graphics);
      }
    }

    /// <summary>Checks whether a point is in this object</summary>
    /// <returns> true if a point is in this object
    ///           false if a point is not in this object</returns>
    public virtual bool IsPointInObject(Point p) {
      if (!isVisible) {
        return (false);
      }

      // Rectangle.Contains includes the left and top edges but not the right and bottom ones, so a
      // point at X + Width misses.
      Rectangle rect = new Rectangle(Location, Size);
      return (rect.Contains(p));
    }

    /// <summary>Checks whether a point is in this object</summary>
    /// <returns> true if a point is in this object
    ///           false if a point is not in this object</returns>
    public virtual bool IsPointInObject(Point p,
      ChartMouseEventArgs chartArgs) {
      if (!isVisible) {
        return (false);
      }

      Rectangle rect = new Rectangle(Location, Size);
      bool bDoesIntersect = false;
      // Check Bounding Box

      if (rect.Contains(p)) {
        bDoesIntersect = true;
      }

      return bDoesIntersect;
    }
        
    /// <summary>Checks whether a point is in this object</summary>
    /// <returns> true if a point is in this object
    ///           false if a point is not in this object</returns>
    public virtual bool IsPointInObject(Point p, 
      MarkerMouseEventArgs markerArgs) {
      // This overload does not check IsVisible, so hidden objects still report hits here.
      Rectangle rect = new Rectangle(Location, Size);
      bool bDoesIntersect = false;
      // Check Bounding Box

      if (rect.Contains(p)) {
        bDoesIntersect = true;
      }

      return bDoesIntersect;
    }

    /// <summary>Checks whether a point is in this object's selection handle</summary>
    /// <returns> true if a point is in this object's selection handle
    ///           false if a point is not in this object's selection handle</returns>
    public virtual SizeHandle IsPointInSizingHandle(Point p) {

      // Without handles, every point reports SizeHandle.None.
      if (sizeHandles != null) {
        return sizeHandles.IsPointInHandle(p);
      }
      else {
        return (SizeHandle.None);
      }
    }

    /// <summary> Decides whether the this
    ///           object wants the event or not.
    /// </summary>
    /// <param name="e"> MouseEventArgs that holds information about the mouse down
    ///                  action
    /// </param>
    /// <param name="p"> Current location of the mouse
    /// </param>
    /// <returns> true if this object wants the mouse event
    ///           false if this object does not want the mouse event
    /// </returns>
    public virtual bool WantsMouseEvent (MouseEventArgs e, Point p) {
      return false;
    }

    /// <summary> Selects this object according to a Mouse Down event
    /// </summary>
    /// <param name="e"> MouseEventArgs that holds information about the mouse down
    ///                  action</param>
    /// <param name="p"> Current location of the mouse
    /// </param>
    /// <returns> true if this object got selected
    ///           false if this object did not get selected</returns>
    public virtual bool SelectObject(MouseEventArgs e, Point p) {
      // Selection is cleared first, so a click outside the object deselects it. IsSelectable is
      // not consulted here.
      IsSelected = false;

      if (IsPointInObject(p)) {
        IsSelected = true;
      }

      return(IsSelected);
    }

    /// <summary>
    /// Sets the behavior when you unselect this object via code.
    /// 
    /// This provided, because different classes may need different behavior.
    /// </summary>
    public virtual void UnselectObject() {
      IsSelected = false;
    }
    #endregion // Overridden Methods

    #region Virtual Methods
    /// <summary> 
    /// Hook for derived classes; does nothing by default.
    /// </summary>
    protected virtual void PostHandleSizeChanged() {
    }
    #endregion // Virtual Methods

    #region Public Virtual Methods
    /// <summary>
    /// Writes out the necessary HTML to embedded an imagemap "area" in the client.
    /// </summary>
    /// <param name="output">Writer where the imagemap should be written</param>
    public virtual void WriteImageMapInfo(HtmlTextWriter output) {
    }
    #endregion // Public Virtual Methods

    #region Public Methods
    /// <summary>
    /// Resizes and repositions this visual object in a way that
    /// retains its original position/relative dimensions.
    /// </summary>
    /// <param name="oldSize">The old size of the visual parent.</param>
    /// <param name="newSize">The new size of the visual parent.</param>
    public void ResizeAndRepositionProportionally(Size oldSize, Size newSize) {
      if (!IsResizeAndRepositionEnabled()) { return; }

      int minWidth = 1;

      // oldSize supplies the divisors, so its width and height must both be non-zero. Example:
      // scaling from 400x200 to 600x300 gives ratios of 1.5, so location (10,20) moves to (15,30)
      // and size 200x100 becomes 300x150.
      float widthRatio = ((float) newSize.Width / (float) oldSize.Width);
      float heightRatio = ((float) newSize.Height / (float) oldSize.Height);

      // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
      Location = new Point((int) Math.Round((double) (Location.X * widthRatio)), 
        (int) Math.Round((double) (Location.Y * heightRatio)));
      // Coordinates and dimensions below 1 are raised to 1. These clamps write the backing fields
      // directly, so they raise no changed event and do not recalculate the size handles.
      if (location.X < minWidth) {
        location.X = minWidth;
      }
      if (location.Y < minWidth) {
        location.Y = minWidth;
      }

      Size = new Size((int) Math.Round((double) (Size.Width * widthRatio)), 
        (int) Math.Round((double) (Size.Height * heightRatio)));
      if (size.Width < minWidth) {
        size.Width = minWidth;
      }
      if (size.Height < minWidth) {
        size.Height = minWidth;
      }
    }
    #endregion // Public Methods

    #region Internal Methods
    /// <summary>
    /// Determines if a coupleto event has a listener
    /// </summary>
    internal bool DoesCoupleToEventHaveListener() {
      if (this.CoupleToEvent != null) {
        return true;
      }
      else {
        return false;
      }
    }

    #endregion // Internal Methods

    #region Protected Methods
    /// <summary> 
    /// Called to fire the Coupleto Event.
    /// </summary>
    protected void FireCoupleToEvent(CoupleToObject coupleToObject,
      Rectangle oldRect,
      Rectangle newRect,
      string coupleToObjectName) {
      // Raised only when a listener is attached. The args carry the object's bounds before and
      // after the move.
      if (CoupleToEvent != null) {
        CoupleToEventArgs e = new CoupleToEventArgs(coupleToObject, 
          oldRect, 
          newRect, 
          coupleToObjectName);
        CoupleToEvent(this, e);
      }
    }

    #endregion // Protected Methods
  }
}

/*
 * Defines a chart text box that can follow another chart object and can be drawn as a callout
 * balloon, together with the list that owns such boxes, the designer converter and collection
 * editor for them, and a list of relative layouts. Each Annotation keeps its coupling, tooltip,
 * name and callout settings in fields. When callout mode is on, PaintBackgroundAndBorder builds a
 * closed path of the box with a wedge reaching to the callout point, then fills and outlines that
 * path, and change notifications force a full chart redraw. AnnotationCollection connects each
 * annotation it adds to its consumer's property-change handler, raises AnnotationAddEvent, and
 * saves or restores its items through templates or XML nodes. Layout items hold position and size
 * as fractions of a parent size, so the collection can rescale its annotations when the parent
 * size changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Xml;
using System.Web.UI;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
    /// <summary>
    /// ChartAnnotationText exposes properties for specifing alignment, fonts, text, colors, and position.
    /// </summary>
    [Description("Expand to see the Annotation Options")]
    [Browsable(true)]
    [CLSCompliant(true)]
    [TypeConverter(typeof(AnnotationConverter))]
    public class Annotation : TextBase
    {
        /// <summary>
        /// Selects the object this annotation follows. HandleCoupleToChange moves the annotation
        /// only when an event's object equals this value. Any value other than None also turns off
        /// interactive resizing and repositioning.
        /// </summary>
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Coupling")]
        [Description("Indicates the object to which an annotation is coupled.")]
        [DefaultValue(SolvoTro.IxsaVex.Charting.CoupleToObject.None)]
        public virtual CoupleToObject CoupleToObject
        {
            get
            {
                return propCoupleToObject;
            }

            set
            {
                propCoupleToObject = value;
            }
        }

        /// <summary>
        /// Selects which edge of the coupled object's rectangle the annotation tracks.
        /// HandleCoupleToChange uses it to choose which rectangle coordinates make up the move
        /// delta.
        /// </summary>
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Coupling")]
        [Description("Specifies the coupling edge when an annotation is coupled to an object.")]
        [DefaultValue(SolvoTro.IxsaVex.Charting.CoupleToEdge.Bottom)]
        public virtual CoupleToEdge CoupleToEdge
        {
            get
            {
                return propCoupleToEdge;
            }

            set
            {
                propCoupleToEdge = value;
            }
        }

        /// <summary>
        /// IsPointInObject copies this text into the mouse event args, and WriteImageMapInfo writes
        /// it as the image map tooltip. Setting it raises no change event.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [Category("Data")]
        [Description("Indicates the text to display in the popup tooltip.")]
        [DefaultValue("Annotation")]
        public string TooltipText
        {
            get
            {
                return propTooltipText;
            }

            set
            {
                propTooltipText = value;
            }
        }

        /// <summary>
        /// Used as the lookup key by AnnotationCollection.GetAnnotation(string). That lookup
        /// returns the first match, so an annotation whose name duplicates an earlier one is never
        /// found by name.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
        [Category("Data")]
        [Description("Sets and gets the name of the annotation.")]
        [DefaultValue("")]
        public string Name
        {
            get
            {
                return propName;
            }

            set
            {
                propName = value;
            }
        }

        /// <summary>
        /// Switches painting from the base background to the callout path. While it is on, every
        /// property change forces a full chart invalidate. The setter raises a change event.
        /// </summary>
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [Category("Callout")]
        [Description("Set to true to turn on Callout mode.")]
        [DefaultValue(false)]
        public bool CalloutOn
        {
            get
            {
                return propCalloutOn;
            }

            set
            {
                propCalloutOn = value;
                FireChangedEvent();
            }
        }

        /// <summary>
        /// X of the point the callout wedge reaches, in the same coordinate space as Location. A
        /// point that lies within the box rectangle produces no callout shape at all.
        /// </summary>
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [Category("Callout")]
        [Description("Callout point screen coordinates.")]
        [DefaultValue(0f)]
        public float CalloutPointX
        {
            get
            {
                return propCalloutPointX;
            }

            set
            {
                propCalloutPointX = value;
                FireChangedEvent();
            }
        }

        [Browsable(true)]
        [NotifyParentProperty(true)]
        [Category("Callout")]
        [Description("Callout point screen coordinates.")]
        [DefaultValue(0f)]
        public float CalloutPointY
        {
            get
            {
                return propCalloutPointY;
            }

            set
            {
                propCalloutPointY = value;
                FireChangedEvent();
            }
        }

        /// <summary>
        /// Width of the wedge base where it meets the box edge. CreateCalloutPoint centres a base
        /// of this width on the chosen side, or uses the whole side when the side is shorter than
        /// this width.
        /// </summary>
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [Category("Callout")]
        [Description("Callout point screen coordinates.")]
        [DefaultValue(20)]
        public int CalloutAttachWidth
        {
            get
            {
                return propCalloutAttachWidth;
            }

            set
            {
                propCalloutAttachWidth = value;
                FireChangedEvent();
            }
        }

        /// <summary>
        /// These backing fields are internal, so other types in the assembly can read or write them
        /// without going through the property setters.
        /// </summary>
        internal CoupleToObject propCoupleToObject = CoupleToObject.None;
        internal CoupleToEdge propCoupleToEdge = CoupleToEdge.Bottom;
        internal string propTooltipText = "Annotation";
        internal string propName = "";

        /// <summary>
        /// GenerateCalloutPath and CreateCalloutPoint read the callout fields directly, while
        /// changes go through the setters, which raise change events.
        /// </summary>
        private bool propCalloutOn = false;
        private float propCalloutPointX = 0f;
        private float propCalloutPointY = 0f;
        private int propCalloutAttachWidth = 20;

        /// <summary>
        /// The side of the box that the callout wedge leaves from. GenerateCalloutPath chooses it
        /// again on every paint.
        /// </summary>
        private enum CalloutAttachSide
        {
            Left,
            Right,
            Top,
            Bottom
        }

        /// <summary>
        /// Keeps all field defaults. The collection readers, the collection editor and the
        /// designer's InstanceDescriptor all create annotations through this constructor.
        /// </summary>
        public Annotation()
        {
        }

        /// <summary>
        /// Sets only Name; every other setting keeps its default.
        /// </summary>
        public Annotation(string annotationName)
        {
            Name = annotationName;
        }

        /// <summary>
        /// Returns true only when callout mode produced a non-empty path that was then filled and
        /// outlined. It returns false when callout mode is off, when the callout point lies within
        /// the box, or when an exception is thrown and swallowed.
        /// </summary>
        public override bool PaintBackgroundAndBorder(PaintEventArgs e)
        {
            bool backgroundPainted = false;
            try
            {
                if (CalloutOn)
                {
                    using (GraphicsPath calloutPath = new GraphicsPath())
                    {
                        if (calloutPath != null)
                        {
                            GenerateCalloutPath(calloutPath);
                            // An empty path means the callout point was within the box, so nothing
                            // is painted here and the result stays false.
                            if (calloutPath != null && calloutPath.PathData != null && calloutPath.PathData.Points.Length > 0)
                            {
                                Background.FillPath(e, calloutPath);

                                // Drawing the border
                                Line borderLine = new Line();
                                // Only the border's simple colour, width and transparency are
                                // copied onto the temporary line. The outline follows the same
                                // path as the fill, wedge included.
                                borderLine.Color = Border.SimpleColor;
                                borderLine.Thickness = Border.SimpleWidth;
                                borderLine.Transparency = Border.SimpleTransparency;
                                borderLine.PaintPath(e, calloutPath);

                                backgroundPainted = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return backgroundPainted;
        }

        /// <summary>
        /// In callout mode every property change is flagged to force invalidation. The wedge
        /// extends past the box rectangle to the callout point, so a redraw limited to that
        /// rectangle would leave parts of the wedge out of date.
        /// </summary>
        protected override void PropertyChangedHandler(object sender, PropertyEventArgs e)
        {
            if (CalloutOn)
            {
                e.alwaysForceInvalidate = true;
            }

            FirePropertyChangedEvent(e);
        }

        /// <summary>
        /// Changes that would otherwise repaint only the box rectangle redraw the whole chart in
        /// callout mode, for the same reason.
        /// </summary>
        protected override void FireChangedEventWithRect()
        {
            if (CalloutOn)
            {
                FireRedrawChartEventForceInvalidate();
            }
            else
            {
                base.FireChangedEventWithRect();
            }
        }

        /// <summary>
        /// Builds the callout outline into the given path: three full sides of the box, then the
        /// fourth side broken by a wedge out to the callout point. The path is reset first and left
        /// empty when RectangleF.Contains places the point inside, so no shape from an earlier call
        /// survives.
        /// </summary>
        private void GenerateCalloutPath(GraphicsPath calloutPath)
        {
            calloutPath.Reset();
            try
            {
                // The box rectangle comes from Location and Size. The callout point is compared
                // with it in the same coordinate space.
                RectangleF rect = new RectangleF(Location.X, Location.Y, Size.Width, Size.Height);

                if (!rect.Contains(new PointF(propCalloutPointX, propCalloutPointY)))
                {
                    CalloutAttachSide calloutAttachSide = CalloutAttachSide.Left;
                    // When the point lies beyond a corner, the wedge uses the side whose gap to
                    // the point is larger, and ties go to top or bottom. Example: with box Left
                    // 100 and Top 50, point (40, 30) has gaps 60 and 20, so the wedge uses the
                    // left side; point (90, 0) has gaps 10 and 50, so it uses the top side. A
                    // point outside on one axis only uses the side it lies beyond. The final
                    // Bottom branch also catches a point exactly on the right or bottom edge,
                    // which Contains treats as outside.
                    if ((propCalloutPointX < rect.Left) && (propCalloutPointY < rect.Top))
                    {
                        if ((rect.Left - propCalloutPointX) > (rect.Top - propCalloutPointY))
                            calloutAttachSide = CalloutAttachSide.Left;
                        else
                            calloutAttachSide = CalloutAttachSide.Top;
                    }
                    else if ((propCalloutPointX < rect.Left) && (propCalloutPointY > rect.Bottom))
                    {
                        if ((rect.Left - propCalloutPointX) > (propCalloutPointY - rect.Bottom))
                            calloutAttachSide = CalloutAttachSide.Left;
                        else
                            calloutAttachSide = CalloutAttachSide.Bottom;
                    }
                    else if ((propCalloutPointX > rect.Right) && (propCalloutPointY < rect.Top))
                    {
                        if ((propCalloutPointX - rect.Right) > (rect.Top - propCalloutPointY))
                            calloutAttachSide = CalloutAttachSide.Right;
                        else
                            calloutAttachSide = CalloutAttachSide.Top;
                    }
                    else if ((propCalloutPointX > rect.Right) && (propCalloutPointY > rect.Bottom))
                    {
                        if ((propCalloutPointX - rect.Right) > (propCalloutPointY - rect.Bottom))
                            calloutAttachSide = CalloutAttachSide.Right;
                        else
                            calloutAttachSide = CalloutAttachSide.Bottom;
                    }
                    else if (propCalloutPointX < rect.Left)
                        calloutAttachSide = CalloutAttachSide.Left;
                    else if (propCalloutPointX > rect.Right)
                        calloutAttachSide = CalloutAttachSide.Right;
                    else if (propCalloutPointY < rect.Top)
                        calloutAttachSide = CalloutAttachSide.Top;
                    else
                        calloutAttachSide = CalloutAttachSide.Bottom;

                    // Each case draws the three sides that carry no wedge and ends at one corner
                    // of the wedge side. CreateCalloutPoint then runs from that corner along the
                    // wedge side back to the corner where the first line started.
                    switch (calloutAttachSide)
                    {
                        case CalloutAttachSide.Left:
                            calloutPath.AddLine(rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                            calloutPath.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Top);
                            calloutPath.AddLine(rect.Right, rect.Top, rect.Left, rect.Top);

                            CreateCalloutPoint(calloutPath, new PointF(rect.Left, rect.Top), new PointF(rect.Left, rect.Bottom), true);
                            break;

                        case CalloutAttachSide.Right:
                            calloutPath.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                            calloutPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
                            calloutPath.AddLine(rect.Left, rect.Top, rect.Right, rect.Top);

                            CreateCalloutPoint(calloutPath, new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom), true);
                            break;

                        case CalloutAttachSide.Top:
                            calloutPath.AddLine(rect.Right, rect.Top, rect.Right, rect.Bottom);
                            calloutPath.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                            calloutPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);

                            CreateCalloutPoint(calloutPath, new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top), false);
                            break;

                        case CalloutAttachSide.Bottom:
                            calloutPath.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Top);
                            calloutPath.AddLine(rect.Right, rect.Top, rect.Left, rect.Top);
                            calloutPath.AddLine(rect.Left, rect.Top, rect.Left, rect.Bottom);

                            CreateCalloutPoint(calloutPath, new PointF(rect.Left, rect.Bottom), new PointF(rect.Right, rect.Bottom), false);
                            break;
                    }
                    // Marks the outline as a closed figure, so the border joins up at the starting
                    // corner and the fill covers a single region.
                    calloutPath.CloseFigure();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds four lines from p1 to p2 along one box side, detouring through the callout point:
        /// p1 to the wedge start, out to the point, back to the wedge end, then on to p2. p1 must
        /// be the top or left end of the side, because the offset is added at p1 and subtracted at
        /// p2.
        /// </summary>
        private void CreateCalloutPoint(GraphicsPath path, PointF p1, PointF p2, bool isVertical)
        {
            float offsetX = 0;
            float offsetY = 0;
            // Half the attach width as a float, so an odd width such as 21 gives 10.5 rather than
            // losing the half.
            float offset = propCalloutAttachWidth / 2.0f;
            // isVertical picks the coordinate to offset: left and right sides move along Y, top
            // and bottom sides along X.
            if (isVertical)
            {
                if ((p2.Y - p1.Y) < propCalloutAttachWidth)
                    offsetY = 0;
                else
                    offsetY = ((p2.Y - p1.Y) / 2.0f) - offset;
            }
            else
            {
                // Example: for a side from X 100 to X 300 with attach width 20, the half width is
                // 10 and offsetX = 200 / 2 - 10 = 90, so the wedge base runs from X 190 to X 210,
                // centred on the side. A side shorter than 20 keeps offsetX at 0, and the wedge
                // base then spans the whole side.
                if ((p2.X - p1.X) < propCalloutAttachWidth)
                    offsetX = 0;
                else
                    offsetX = ((p2.X - p1.X) / 2.0f) - offset;
            }

            path.AddLine(p1.X, p1.Y, p1.X + offsetX, p1.Y + offsetY);
            path.AddLine(p1.X + offsetX, p1.Y + offsetY, propCalloutPointX, propCalloutPointY);
            path.AddLine(propCalloutPointX, propCalloutPointY, p2.X - offsetX, p2.Y - offsetY);
            path.AddLine(p2.X - offsetX, p2.Y - offsetY, p2.X, p2.Y);
        }

        /// <summary>
        /// Interactive resizing and repositioning is allowed only for an uncoupled annotation. A
        /// coupled annotation is moved by HandleCoupleToChange instead.
        /// </summary>
        protected override bool IsResizeAndRepositionEnabled()
        {
            if (propCoupleToObject == CoupleToObject.None)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A hidden annotation writes nothing. Any exception is swallowed, so a failing annotation
        /// adds no area and the caller's loop is not interrupted.
        /// </summary>
        public override void WriteImageMapInfo(HtmlTextWriter output)
        {
            if (IsVisible)
            {
                try
                {
                    // Don't create an tag if there's nothing interesting to put in there.
                    if ((ImageMapUrl.Length > 0) ||
                        (TooltipText.Length > 0) ||
                        (ImageMapExtraString.Length > 0))
                    {
                        WriteImageMapRect(output, Rectangle, ImageMapUrl, TooltipText,
                            ImageMapExtraString);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Uses the base hit test. On a hit it fills the mouse event args with this annotation, its
        /// runtime type and the tooltip text; on a miss chartArgs is left unchanged.
        /// </summary>
        public override bool IsPointInObject(Point p, ChartMouseEventArgs chartArgs)
        {
            bool result = base.IsPointInObject(p);
            if (result)
            {
                chartArgs.Sender = this;
                chartArgs.SenderType = this.GetType();
                chartArgs.ToolTipText = propTooltipText;
            }
            return result;
        }

        /// <summary>
        /// Returns Text, so lists and designer views show the annotation by its text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Called by event subscribers after receiving a CoupleTo event.
        /// </summary>
        public bool HandleCoupleToChange(CoupleToEventArgs e)
        {
            // Returns true only when this annotation is coupled to the event's object; it then
            // shifts Location by the move of the tracked edge. Example: coupled to Bottom, an old
            // rectangle at (0, 0) sized 100 by 50 and a new one at (20, 10) sized 100 by 80 give
            // deltaY = 90 - 50 = 40 and deltaX = 70 - 50 = 20. Halves use integer division.
            bool result = false;
            try
            {
                if (propCoupleToObject == e.CoupleToObject)
                {
                    int deltaX = 0;
                    int deltaY = 0;
                    // The edge decides the delta: the tracked edge's own move on one axis, and the
                    // move of that edge's midpoint on the other.
                    switch (propCoupleToEdge)
                    {
                        case SolvoTro.IxsaVex.Charting.CoupleToEdge.Left:
                            deltaX = e.NewRect.X - e.OldRect.X;
                            deltaY = (e.NewRect.Y + e.NewRect.Height / 2) - (e.OldRect.Y + e.OldRect.Height / 2);
                            break;

                        case SolvoTro.IxsaVex.Charting.CoupleToEdge.Right:
                            deltaX = e.NewRect.Right - e.OldRect.Right;
                            deltaY = (e.NewRect.Y + e.NewRect.Height / 2) - (e.OldRect.Y + e.OldRect.Height / 2);
                            break;

                        case SolvoTro.IxsaVex.Charting.CoupleToEdge.Top:
                            deltaY = e.NewRect.Y - e.OldRect.Y;
                            deltaX = (e.NewRect.X + e.NewRect.Width / 2) - (e.OldRect.X + e.OldRect.Width / 2);
                            break;

                        case SolvoTro.IxsaVex.Charting.CoupleToEdge.Bottom:
                            deltaY = e.NewRect.Bottom - e.OldRect.Bottom;
                            deltaX = (e.NewRect.X + e.NewRect.Width / 2) - (e.OldRect.X + e.OldRect.Width / 2);
                            break;
                    }
                    Location = new Point(Location.X + deltaX, Location.Y + deltaY);
                    // The callout point moves by the same delta, so the wedge keeps its place
                    // relative to the coupled object. Each of these setters raises a change event.
                    if (CalloutOn)
                    {
                        CalloutPointX += deltaX;
                        CalloutPointY += deltaY;
                    }
                    result = true;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Expresses Location and Size as fractions of parentSize. Example: a parent of 400 by 200
        /// and a box at (100, 50) sized 80 by 40 give X 0.25, Y 0.25, Width 0.2 and Height 0.2. A
        /// zero parent dimension makes the float division yield infinity or NaN.
        /// </summary>
        internal Layout GenerateAnnotationLayout(Size parentSize)
        {
            Layout layout = new Layout();

            layout.Width = (float)Size.Width / (float)parentSize.Width;
            layout.Height = (float)Size.Height / (float)parentSize.Height;
            layout.X = (float)Location.X / (float)parentSize.Width;
            layout.Y = (float)Location.Y / (float)parentSize.Height;

            return layout;
        }

        /// <summary>
        /// Reverses GenerateAnnotationLayout by scaling the fractions stored at layoutIndex by
        /// parentSize and rounding to whole pixels. If X or Y is -100 (within 0.1), the location is
        /// left unchanged. A negative width or height leaves the size unchanged. Position and size
        /// are handled independently of each other.
        /// </summary>
        internal void AnnotationLayout(LayoutData layoutData, int layoutIndex, Size parentSize)
        {
            float parentWidth = (float)parentSize.Width;
            float parentHeight = (float)parentSize.Height;

            if ((Math.Abs(((Layout)(layoutData[layoutIndex])).X - -100f) > 0.1f) && (Math.Abs(((Layout)(layoutData[layoutIndex])).Y - -100f) > 0.1f))
            {
                // Example: X 0.25 with a parent width of 400 gives 100, and 0.2513 gives 100.52,
                // which rounds to 101.
                this.Location = new Point((int)Math.Round(((Layout)(layoutData[layoutIndex])).X * parentWidth), (int)Math.Round(((Layout)(layoutData[layoutIndex])).Y * parentHeight));
            }

            if ((((Layout)(layoutData[layoutIndex])).Width >= 0) && (((Layout)(layoutData[layoutIndex])).Height >= 0))
            {
                this.Size = new Size((int)Math.Round(((Layout)(layoutData[layoutIndex])).Width * parentWidth), (int)Math.Round(((Layout)(layoutData[layoutIndex])).Height * parentHeight));
            }
        }

        /// <summary>
        /// Writes nothing when the flags ignore annotations. Otherwise the base writes the shared
        /// text settings first, then each annotation property is written as a child element unless
        /// XmlHelper says its default may be skipped. The element names here must match the ones
        /// ReadFromXmlNode looks for.
        /// </summary>
        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                if (flags.IgnoreAnnotations)
                    return;

                base.WriteToXmlNodeWithIgnore(doc, flags, element, false, false);

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "CoupleToObject"))
                    XmlHelper.WriteElementString(doc, element, "coupleToObject", this.CoupleToObject.ToString());

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "CoupleToEdge"))
                    XmlHelper.WriteElementString(doc, element, "coupleToEdge", this.CoupleToEdge.ToString());

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
                    XmlHelper.WriteElementString(doc, element, "tooltipText", this.TooltipText);

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "Name"))
                    XmlHelper.WriteElementString(doc, element, "name", this.Name);

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "CalloutOn"))
                    XmlHelper.WriteElementString(doc, element, "calloutOn", this.CalloutOn.ToString());

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "CalloutPointX"))
                    XmlHelper.WriteElementString(doc, element, "calloutPointX", this.CalloutPointX.ToString());

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "CalloutPointY"))
                    XmlHelper.WriteElementString(doc, element, "calloutPointY", this.CalloutPointY.ToString());

                if (!XmlHelper.IgnoreDefaultValue(flags, this, "CalloutAttachWidth"))
                    XmlHelper.WriteElementString(doc, element, "calloutAttachWidth", this.CalloutAttachWidth.ToString());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors WriteToXmlNode. Each property is set only when its element exists, so a missing
        /// element keeps the current value. Enum names are parsed without regard to case. An
        /// unknown name throws, and the catch then leaves every later property unread.
        /// </summary>
        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                if (flags.IgnoreAnnotations)
                    return;

                base.ReadFromXmlNodeWithIgnore(node, flags, false, false);

                if (XmlHelper.DoesElementExist(node, "coupleToObject"))
                    this.CoupleToObject = (CoupleToObject)System.Enum.Parse(typeof(SolvoTro.IxsaVex.Charting.CoupleToObject), XmlHelper.ReadElementString(node, "coupleToObject"), true);

                if (XmlHelper.DoesElementExist(node, "coupleToEdge"))
                    this.CoupleToEdge = (CoupleToEdge)System.Enum.Parse(typeof(SolvoTro.IxsaVex.Charting.CoupleToEdge), XmlHelper.ReadElementString(node, "coupleToEdge"), true);

                if (XmlHelper.DoesElementExist(node, "tooltipText"))
                    this.TooltipText = XmlHelper.ReadElementString(node, "tooltipText");

                if (XmlHelper.DoesElementExist(node, "name"))
                    this.Name = XmlHelper.ReadElementString(node, "name");

                // Callout values are applied through their property setters, so each value read
                // raises a change event.
                if (XmlHelper.DoesElementExist(node, "calloutOn"))
                    this.CalloutOn = XmlHelper.ReadElementBoolean(node, "calloutOn");

                if (XmlHelper.DoesElementExist(node, "calloutPointX"))
                    this.CalloutPointX = XmlHelper.ReadElementSingle(node, "calloutPointX");

                if (XmlHelper.DoesElementExist(node, "calloutPointY"))
                    this.CalloutPointY = XmlHelper.ReadElementSingle(node, "calloutPointY");

                if (XmlHelper.DoesElementExist(node, "calloutAttachWidth"))
                    this.CalloutAttachWidth = XmlHelper.ReadElementInt(node, "calloutAttachWidth");
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Lets the property grid expand an annotation and show it by its text. For designer code
    /// generation it returns an InstanceDescriptor built on the parameterless constructor.
    /// </summary>
    public class AnnotationConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Annotation))
            {
                return true;
            }
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context,Type sourceType)
        {
            if (sourceType== typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context,sourceType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The string form is the annotation's Text, the same value ToString returns.
            if ((destinationType == typeof(string)) && (value is Annotation))
            {
                Annotation annotation = (Annotation)value;
                return annotation.Text;
            }
            if ((destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) && (value is Annotation))
            {
                ConstructorInfo pConstructor = null;
                pConstructor = typeof(Annotation).GetConstructor(System.Type.EmptyTypes);
                // Passing false marks the descriptor as incomplete, so the designer serializer
                // writes the annotation's properties after the constructor call.
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(pConstructor, new object[0], false);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        } 		
        public override object ConvertFrom(ITypeDescriptorContext context,System.Globalization.CultureInfo culture,object value)
        {
            return base.ConvertFrom(context,culture,value);
        }
    }

    /// <summary>
    /// A collection of type ChartAnnotation.
    /// </summary>
    [CLSCompliant(true)]
    public class AnnotationCollection : System.Collections.ArrayList
    {
        public AnnotationCollection()
            : base()
        {
        }

        /// <summary>
        /// The copied items are not connected to any consumer, because none is set during
        /// construction.
        /// </summary>
        public AnnotationCollection(ICollection c)
            : base(c)
        {
        }

        /// <summary>
        /// Receives the PropertyChangedEvent of every annotation added while it is set. Setting it
        /// later does not connect annotations that are already in the list.
        /// </summary>
        internal IAnnotationListConsumer consumer = null;

        internal void SetAnnotationListConsumer(IAnnotationListConsumer c)
        {
            consumer = c;
        }

        /// <summary>
        /// With a consumer set, it subscribes the consumer to the annotation's property changes and
        /// raises AnnotationAddEvent before the item is stored, so handlers do not yet see the new
        /// item in the list. Without a consumer, no add event is raised.
        /// </summary>
        public override int Add(object value)
        {
            if (consumer != null)
            {
                ((Annotation)value).PropertyChangedEvent += new Annotation.PropertyChangedEventHandler(consumer.PropertyChangedHandler);
                FireAnnotationAddEvent((Annotation)value);
            }

            return base.Add(value);
        }

        /// <summary>
        /// A null value is ignored. Otherwise the consumer's handler is detached before removal; a
        /// new delegate for the same method and target compares equal, so the unsubscribe matches.
        /// No event is raised.
        /// </summary>
        public override void Remove(object value)
        {
            if (value == null)
            {
                return;
            }

            if (consumer != null)
            {
                ((Annotation)value).PropertyChangedEvent -= new Annotation.PropertyChangedEventHandler(consumer.PropertyChangedHandler);
            }

            base.Remove(value);
        }

        /// <summary>
        /// For an in-range index it replaces the annotation, moves the consumer subscription from
        /// the old item to the new one, and raises AnnotationAddEvent even without a consumer. An
        /// out-of-range index appends through Add instead. Example: in a list of three, index 1
        /// replaces and returns 1, while index 5 appends and returns 3.
        /// </summary>
        public int SetAnnotationAt(int index, Annotation annotation)
        {
            int returnIndex = index;
            Annotation oldAnnotation = GetAnnotation(index);
            if (oldAnnotation != null)
            {
                if (consumer != null)
                    oldAnnotation.PropertyChangedEvent -= new Annotation.PropertyChangedEventHandler(consumer.PropertyChangedHandler);
                base[index] = annotation;
                if (consumer != null)
                    annotation.PropertyChangedEvent += new Annotation.PropertyChangedEventHandler(consumer.PropertyChangedHandler);
                FireAnnotationAddEvent(annotation);
            }
            else
                returnIndex = Add(annotation);
            return returnIndex;
        }

        /// <summary>
        /// Returns null instead of throwing when the index is out of range.
        /// </summary>
        public Annotation GetAnnotation(int index)
        {
            if ((index >= 0) && (index < Count))
            {
                return (Annotation)base[index];
            }
            return null;
        }

        /// <summary>
        /// Searches in list order using ordinal, case-sensitive string equality, and returns the
        /// first match or null.
        /// </summary>
        public Annotation GetAnnotation(string name)
        {
            Annotation returnAnnotation = null;
            foreach (Annotation annotation in this)
            {
                if (annotation.Name == name)
                {
                    returnAnnotation = annotation;
                    break;
                }
            }
            return returnAnnotation;
        }

        /// <summary>
        /// An invalid index is ignored. A valid item is unsubscribed from the consumer before it is
        /// removed.
        /// </summary>
        public void RemoveAnnotation(int index)
        {
            Annotation oldAnnotation = GetAnnotation(index);
            if (oldAnnotation != null)
            {
                if (consumer != null)
                    oldAnnotation.PropertyChangedEvent -= new Annotation.PropertyChangedEventHandler(consumer.PropertyChangedHandler);
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Writes a count element, then one child per annotation named annotation0, annotation1 and
        /// so on, in list order. SerializeFromTemplate reads them back in exactly that order.
        /// </summary>
        public void SerializeToTemplate(XmlTextWriter writer, TemplateFlags flags, string elementName)
        {
            try
            {
                writer.WriteStartElement(elementName);
                writer.WriteElementString("count", Count.ToString());

                int length = 0;
                string nodeName;

                foreach (Annotation annotation in this)
                {
                    nodeName = "annotation" + length.ToString();
                    annotation.SerializeToTemplate(writer, flags, nodeName);
                    length++;
                }

                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Expects the layout written by SerializeToTemplate: count first, then that many elements
        /// named by index. Each new annotation goes through Add, so a set consumer is connected.
        /// Items are appended to the existing contents. After a read failure, the annotations read
        /// so far are kept.
        /// </summary>
        public void SerializeFromTemplate(XmlTextReader reader, TemplateFlags flags, string elementName)
        {
            try
            {
                reader.ReadStartElement(elementName);

                int count = Convert.ToInt32(reader.ReadElementString("count"));

                for (int i = 0; i < count; i++)
                {
                    string nodeName = "annotation" + i.ToString();
                    Annotation annotation = new Annotation();
                    annotation.SerializeFromTemplate(reader, flags, nodeName);

                    this.Add(annotation);
                }

                reader.ReadEndElement();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds one Layout per annotation in list order, so index i in the result belongs to
        /// annotation i. A failure stops the loop and returns the layouts built so far.
        /// </summary>
        internal LayoutData GenerateAnnotationLayoutData(Size parentSize)
        {
            LayoutData layoutData = new LayoutData();

            try
            {
                for (int i = 0; i < Count; i++)
                {
                    Layout layout = ((Annotation)this[i]).GenerateAnnotationLayout(parentSize);
                    layoutData.Add(layout);
                }
            }
            catch (Exception)
            {
            }

            return layoutData;
        }

        /// <summary>
        /// Applies layout i to annotation i + numToSkip, so the first numToSkip annotations are
        /// left alone. Example: with numToSkip 2 and three layouts, annotations 2, 3 and 4 are
        /// updated. Nothing happens unless both parent dimensions are positive.
        /// </summary>
        internal void AnnotationLayout(LayoutData layoutData, int numToSkip, Size parentSize)
        {
            if ((parentSize.Width > 0) && (parentSize.Height > 0))
            {
                for (int i = 0; i < layoutData.Count; i++)
                {
                    ((Annotation)this[i + numToSkip]).AnnotationLayout(layoutData, i, parentSize);
                }
            }
        }

        /// <summary>
        /// Returns null when annotations are ignored or when no annotation produced a node. Callers
        /// therefore receive either null or an element holding at least one annotation child.
        /// </summary>
        public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
        {
            if (flags.IgnoreAnnotations)
                return null;

            XmlElement annotationCollectionElement = doc.CreateElement(nodeName);

            try
            {
                foreach (Annotation annotation in this)
                {
                    XmlNode annotationNode = annotation.WriteProperties(doc, flags, "annotation");

                    if (annotationNode != null)
                    {
                        annotationCollectionElement.AppendChild(annotationNode);
                    }
                }
            }
            catch (Exception)
            {
            }

            if (!annotationCollectionElement.HasChildNodes)
            {
                annotationCollectionElement = null;
            }

            return annotationCollectionElement;
        }

        /// <summary>
        /// Appends one annotation for each child element named annotation, keeping the existing
        /// items.
        /// </summary>
        public void ReadProperties(XmlNode node, TemplateFlags flags)
        {
            if (flags.IgnoreAnnotations)
                return;

            try
            {
                XmlNodeList annotationNodes = node.SelectNodes("annotation");
                if (annotationNodes.Count == 0)
                {
                    return;
                }

                for (int i = 0; i < annotationNodes.Count; i++)
                {
                    Annotation newAnnotation = CreateNewAnnotation();
                    newAnnotation.ReadProperties(annotationNodes[i], flags);
                    Add(newAnnotation);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ReadProperties builds its annotations through this factory, so a subclass can override
        /// it to choose the annotation type created from XML.
        /// </summary>
        protected virtual Annotation CreateNewAnnotation()
        {
            return new Annotation();
        }

        /// <summary>
        /// An exception from any annotation ends the loop, so annotations nearer the front of the
        /// list are then not written.
        /// </summary>
        public void WriteImageMapInfo(HtmlTextWriter output)
        {
            try
            {
                // Note: we go from the back to the front, so the 
                // ToolTips in the front appear on top of the ones in the back.
                for (int i = Count - 1; i >= 0; i--)
                {
                    Annotation annotation = GetAnnotation(i);
                    if (annotation.IsVisible)
                    {
                        annotation.WriteImageMapInfo(output);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A delegate type for hooking up Annotation Add events.
        /// </summary>
        /// <param name="sender">The object calling the event.</param>
        /// <param name="e">AnnotationAddEventArgs containing the event parameter.</param>
        public delegate void AnnotationAddEventHandler(object sender, AnnotationAddEventArgs e);
        /// <summary>
        /// Add raises this only when a consumer is set, and SetAnnotationAt raises it on every
        /// in-range replacement. The args carry the annotation being placed.
        /// </summary>
        [Browsable(false)]
        public event AnnotationAddEventHandler AnnotationAddEvent;
        
        /// <summary>
        /// Does nothing when no handler is subscribed; the args object is created only when it will
        /// be used.
        /// </summary>
        protected void FireAnnotationAddEvent(Annotation annotation)
        {
            if (AnnotationAddEvent != null)
            {
                AnnotationAddEventArgs args = new AnnotationAddEventArgs(annotation);
                AnnotationAddEvent(this, args);
            }
        }
    }

    /// <summary>
    /// Carries the annotation that AnnotationCollection is adding or placing. The settable property
    /// lets an instance made with the parameterless constructor be filled in later.
    /// </summary>
    public class AnnotationAddEventArgs : EventArgs
    {
        public Annotation Annotation 
        {
            get
            {
                return propAnnotation;
            }

            set
            {
                propAnnotation = value;
            }
        }

        private Annotation propAnnotation = null;

        public AnnotationAddEventArgs()
            : base()
        {
        }

        public AnnotationAddEventArgs(Annotation annotation)
            : base()
        {
            propAnnotation = annotation;
        }
    }

	/// <summary>
	/// Implements a CollectionEditor for an AnnotationCollection.
	/// </summary>
	public class AnnotationListEditor : System.ComponentModel.Design.CollectionEditor 
	{
		public AnnotationListEditor(Type pType) : base(pType)
		{
		}
		
		/// <summary>
		/// The editor's add action creates items of type Annotation.
		/// </summary>
		protected override Type CreateCollectionItemType()
		{
			return typeof(Annotation);
		}		
		
		/// <summary>
		/// A new annotation has its font sized to its bounding rectangle before the editor shows
		/// it. Any other item type yields null.
		/// </summary>
		protected override object CreateInstance(Type itemType)
		{
			if (itemType == typeof(Annotation))
			{
                Annotation ann = new Annotation();
                ann.AutoSizeFontBasedOnBoundingRect();
                return ann;
			}
			return null;
		}
		
		protected override bool CanRemoveInstance(object value)
		{
			return true;
		}

		protected override bool CanSelectMultipleInstances()
		{
			return false;
		}
		
		/// <summary>
		/// Applies the editor's result: it empties the collection with the inherited RemoveRange,
		/// then re-adds each item through Add so each is connected to the consumer and announced.
		/// The consumer's handler is then called once with empty args, and the designer is told the
		/// component changed. The consumer must be set, because its handler is called directly.
		/// </summary>
		protected override object SetItems(object editValue, object[] value)
		{
			AnnotationCollection objects = (AnnotationCollection)editValue;			
			objects.RemoveRange(0, objects.Count);
			int i;
			Annotation annotation;
			for (i = 0; i < value.Length; i++)
			{
				annotation = (Annotation)value[i];
				objects.Add(annotation);
			}
			PropertyEventArgs pArgs = new PropertyEventArgs();
			objects.consumer.PropertyChangedHandler(null, pArgs);
			Context.OnComponentChanged();
			return editValue;
		}
		
		/// <summary>
		/// Gives the editor a snapshot array of the collection as its working list.
		/// </summary>
		protected override object[] GetItems(object editValue)
		{
			return ((System.Collections.ArrayList)editValue).ToArray();
		}
	}

    /// <summary>
    /// An ordered list of Layout items that AnnotationCollection matches to annotations by index.
    /// It saves each item as a layoutItem child element and reads them back in document order.
    /// </summary>
    class LayoutData : System.Collections.ArrayList
    {
        public LayoutData()
            : base()
        {
        }

        /// <summary>
        /// Always returns an element, which is empty when the list holds no layouts. A failure
        /// stops adding further items.
        /// </summary>
        public XmlElement WriteProperties(XmlDocument doc, string nodeName)
        {
            XmlElement layoutElement = doc.CreateElement(nodeName);

            try
            {
                foreach (Layout layout in this)
                {
                    layoutElement.AppendChild(layout.WriteProperties(doc, "layoutItem"));
                }
            }
            catch (Exception)
            {
            }

            return layoutElement;
        }

        /// <summary>
        /// A null node is ignored. Layouts are appended after any already present, and after a
        /// failure the ones read before it are kept.
        /// </summary>
        public void ReadProperties(XmlNode node)
        {
            if (node != null)
            {
                try
                {
                    XmlNodeList layoutNodes = node.SelectNodes("layoutItem");

                    for (int i = 0; i < layoutNodes.Count; i++)
                    {
                        Layout newLayout = new Layout();
                        newLayout.ReadProperties(layoutNodes[i]);
                        this.Add(newLayout);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

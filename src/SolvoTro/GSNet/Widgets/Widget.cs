/*
 * Holds a drawing surface of devices and annotations over a background and border, and covers
 * painting, printing, image export, XML template loading and saving, HTML image-map output and
 * mouse editing. Changes reported by the background and border go to PropertyChangedHandler, which
 * turns them into WidgetChangedEvent rectangles that the hosting control repaints. The
 * reconcileRecalcEnabled flag decides whether a size change re-anchors the contained objects;
 * BeginInit, EndInit and template loading switch it off for a while. Mouse editing is a small
 * state machine: MouseDown starts a resize or drag on selectedObject, MouseMove continues it, and
 * MouseUp ends it, all driven by dragOp. Every mouse event also goes through a hit test that
 * raises the user mouse events the WidgetEventsToEnable flags allow.
 */
namespace SolvoTro.GSNet.Widgets {
    using System;
    using System.IO;
    using System.Text;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Xml;
    using System.IO.Compression;

    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Collections;

    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Web.UI;

    using SolvoTro.GSNet.Charting;
    using SolvoTro.IxsaVex.Charting;
    using SolvoTro.IxsaVex.Widgets;
    using ButtonState = SolvoTro.IxsaVex.Charting.ButtonState;

    /// <summary>
    /// Owns one background, one border, one device list and one annotation list for its whole
    /// lifetime; the getters expose those instances and never replace them. The
    /// IAnnotationListConsumer calls BeginInit and EndInit toggle anchor processing around bulk
    /// changes.
    /// </summary>
    [Browsable(true)]
    [TypeConverter(typeof(WidgetConverter))]
    [CLSCompliant(true)]
    [Description("This is the master Widget object.")]
    public class Widget : IAnnotationListConsumer {
        // The public Event handler types the user wants notification of.
        // The WidgetSelectionChangedEvent event fires when the user clicks
        // on one of the widget objects.
        public delegate void WidgetSelectionChangedHandler(object sender, WidgetSelectionChangedEventArgs e);

        // The WidgetReadTemplateEvent event fires when templated data
        // in a template widget has been read in by SolvoTro.
        public delegate void WidgetReadTemplateEventHandler(object sender, EventArgs e);

        // A changed event is fired when a user modifies the widget.
        // Use this is tell the embedding control to redraw itself.
        public delegate void WidgetChangedEventHandler(object sender, WidgetChangedEventArgs e);

        // Below are events that can be triggered by the user clicking
        // on the widget taken from Windows Forms parlance.
        public delegate void WidgetMouseEventHandler(object sender, WidgetMouseEventArgs e);
        // Events that are fired When the Paint function is called.
        public delegate void PrePaintEventHandler(PaintEventArgs e);
        public delegate void PostPaintEventHandler(PaintEventArgs e);

        #region ctor
        // Widget property map variables.
        internal TemplateWidget propTemplate;
        internal DeviceList propDeviceList;
        internal Background propBackground;
        internal Border propBorder;
        internal WidgetAnnotationCollection propAnnotationList;
        /// <summary>
        /// Empty strings match the DefaultValue("") attributes on the public properties, which
        /// WriteProperties consults through XmlHelper.IgnoreDefaultValue.
        /// </summary>
        internal String propImageMapUrl = "";
        internal String propTooltipText = "";
        internal String propImageMapExtraString = "";
        /// <summary>
        /// When false, RenderImageMap writes nothing at all, not even the MAP element.
        /// </summary>
        internal bool propEnableWebHotSpots = true;
        /// <summary>
        /// Its enable flags, not the presence of subscribers, decide which mouse events
        /// ProcessMouseEvent raises.
        /// </summary>
        internal WidgetEventWrapper propWidgetEventsToEnable;
        internal WidgetDesigners propDesigners;

        /// <summary>
        /// While false, PropertyChangedHandler drops every change notification unless the event
        /// sets alwaysForceInvalidate.
        /// </summary>
        internal bool propAutoInvalidate = false;
        /// <summary>
        /// The Size setter clamps this to at least 1 by 1, so painting and bitmap creation never
        /// see a zero or negative dimension.
        /// </summary>
        internal Size propSize;
        /// <summary>
        /// Applied to the Graphics at the start of Paint and PrintWidget; the SmoothingMode setter
        /// never stores Invalid.
        /// </summary>
        internal SmoothingMode propSmoothingMode = SmoothingMode.AntiAlias;
        internal AnimatedGif propAnimatedGif;

        // Annotation Resize and Drag Variables
        private enum DragOp {
            None,
            Drag,
            Size
        }

        // Variables not meant to appear on the programmers property grid.
        #region Object Mockup
        internal System.Windows.Forms.Cursor theCursor;  // The Cursor instance to use.
        /// <summary>
        /// Null means nothing is selected; only SelectWidgetObjectHelper sets it and only
        /// UnselectWidgetObject clears it.
        /// </summary>
        private VisualChartObject selectedObject = null; // The Annotation or Device selected by the user.
        /// <summary>
        /// Margin added around a selected object's rectangle when invalidating, so the selection
        /// graphics drawn outside the object are repainted too.
        /// </summary>
        private int selectionWidth = TemplateWidget.WidgetSelectionWidth; // Width of the selection box.

        private DragOp dragOp = DragOp.None;
        private SizeHandle resizeHandle = SizeHandle.None;  // Which side of the resizing box is being resized.
        /// <summary>
        /// The opposite corner or edge from the grabbed handle, fixed in ResizeBegin; Resize
        /// measures the new width and height from it.
        /// </summary>
        private Point resizeAnchorPoint;         // The side of the box that doesn't move when resizing.
        /// <summary>
        /// Updated after every Resize step, so the next step can invalidate the area the object has
        /// just left.
        /// </summary>
        private Rectangle lastKnownRectangle;    // The last location of the selection box.
        /// <summary>
        /// Mouse position minus object location at DragBegin. Example: object at (100,50), press at
        /// (110,60) gives (10,10); moving the mouse to (200,100) then places the object at
        /// (190,90), so it keeps its grip point instead of jumping to the cursor.
        /// </summary>
        private Size dragOffset;                 // The drag offset of the annotation - used when dragging the annotation.
        #endregion

        private ImageExporter imageExporter;     // Performs the image and clipboard exports.
        /// <summary>
        /// When true, ProcessMouseEvent hit-tests even with no user mouse event enabled, and
        /// MouseMove raises MouseMoveWidgetEventForToolTip.
        /// </summary>
        internal bool enableWidgetEventForToolTip;

        // CTOR
        public Widget() {
            // The image exporter is created after every other part because it is handed this
            // widget and works from its contents.
            propDesigners = new WidgetDesigners(this);
            propTemplate = new TemplateWidget();
            propBackground = new Background();
            propBorder = new Border();
            propAnnotationList = new WidgetAnnotationCollection(this);
            propDeviceList = new DeviceList(this);
            propSize = new Size(TemplateWidget.DefaultWidgetWidth, TemplateWidget.DefaultWidgetHeight);
            propWidgetEventsToEnable = new WidgetEventWrapper();
            propAnimatedGif = new AnimatedGif();
            imageExporter = new ImageExporter(this);
            // The field initializer leaves this false; setting it here means a freshly built
            // widget re-anchors its objects when Size changes.
            reconcileRecalcEnabled = true;

            // Only the background and border are subscribed here; their changes then reach
            // PropertyChangedHandler.
            propBackground.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
            propBorder.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
        }

        ~Widget() {
            // Detaches this widget's handler from the background, the border and every annotation
            // and device when the widget is finalized.
            UnregisterForEvents();
        }

        public VisualChartObject GetSelectedObject() {
            // Returns null when nothing is selected.
            return (this.selectedObject);
        }
        #endregion

        #region ReconcileRecalc & AutoInvalidate
        /// <summary>
        /// Removing with a newly built delegate works because delegate removal compares target and
        /// method, not instance; removing a handler that was never added leaves the event
        /// unchanged.
        /// </summary>
        protected void UnregisterForEvents() {
            // Unregister to support deserialization of the heap.
            propBackground.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
            propBorder.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
            foreach (Annotation anno in this.AnnotationList)
                anno.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
            foreach (DeviceBase device in this.DeviceList)
                device.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
        }
        #endregion

        // PropertyMap variables. The ChartPropertyMap
        // holds all basic chart properties.
        #region Template
        [ReadOnly(true), Browsable(true)]
        [Category("Template"), Description("Press the button to load a template.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Editor(typeof(TemplateWidgetEditor), typeof(UITypeEditor))]
        public TemplateWidget TemplateLoad {
            // TemplateLoad and TemplateSave return the same TemplateWidget instance; they differ
            // only in their designer description.
            get { return propTemplate; }
        }

        [ReadOnly(true), Browsable(true)]
        [Category("Template"), Description("Press the button save this template.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Editor(typeof(TemplateWidgetEditor), typeof(UITypeEditor))]
        public TemplateWidget TemplateSave {
            get { return propTemplate; }
        }
        #endregion

        #region WidgetObjects
        [Category("Widget Objects"), DefaultValue(0), Description("Devices")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        [Editor(typeof(DeviceListEditor), typeof(UITypeEditor))]
        public DeviceList DeviceList => propDeviceList;

        [Category("Appearance"), NotifyParentProperty(true), Browsable(true)]
        [Description("Expand to see background properties.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Background Background => propBackground;

        [Category("Appearance"), NotifyParentProperty(true), Browsable(true)]
        [Description("Expand to see border properties.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Border Border => propBorder;

        [Category("Widget Objects"), NotifyParentProperty(true), DefaultValue(0)]
        [Description("Press the button to pop up the annotation list dialog.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Editor(typeof(WidgetAnnotationListEditor), typeof(UITypeEditor))]
        public WidgetAnnotationCollection AnnotationList => propAnnotationList;

        [Category("Data")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Indicates the URL to load when the widget area is clicked on.")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String ImageMapUrl {
            // Null or empty makes RenderImageMap omit the HREF attribute of the whole-widget area.
            get { return propImageMapUrl; }
            set { propImageMapUrl = value; }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Indicates the text to display in the popup tooltip.")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String TooltipText {
            // Used as ALT and TITLE of the whole-widget area in the image map, and as the tooltip
            // when the mouse hits no object.
            get { return propTooltipText; }
            set { propTooltipText = value; }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Specifies an extra string to embed in the wiget's image map entry.")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String ImageMapExtraString {
            // Written into the AREA tag as is, with no encoding, directly after the TITLE
            // attribute's closing quote.
            get { return propImageMapExtraString; }
            set { propImageMapExtraString = value; }
        }

        [Category("Data")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Specifies whether or not to enable hot spots for web images.")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool EnableWebHotSpots {
            get { return propEnableWebHotSpots; }
            set { propEnableWebHotSpots = value; }
        }

        [NotifyParentProperty(true), Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Expand to see possible Widget events.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WidgetEventWrapper WidgetEventsToEnable {
            get { return propWidgetEventsToEnable; }
        }
        #endregion

        #region Designers
        [Category("Designers")]
        [NotifyParentProperty(true), Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Expand to see Designers.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WidgetDesigners Designers {
            get {
                return (propDesigners);
            }
        }
        #endregion

        #region Non-Persistable Properties

        // PropertyMap variables that are not intended to appear
        // in the PropertyMap due to not being required for serialization,
        // or for other reasons.

        #region AutoInvalidate
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool AutoInvalidate {
            // ReadWidgetProperties turns this off while a template loads and afterwards restores
            // the caller's value.
            get { return (propAutoInvalidate); }
            set { propAutoInvalidate = value; }
        }
        #endregion

        #region Size, SmoothingMode, AnimatedGif

        [Browsable(false)]
        public Size Size {
            get { return (propSize); }
            set {
                // Example: going from 400x300 to (0,300) stores 1x300 and then re-anchors objects
                // from 400x300 to 1x300. No WidgetChangedEvent is raised here; callers that need a
                // repaint raise it themselves.
                Size _oldSize = propSize;  // Save the old size, because when we set the new
                // size, we'll need the old one to process
                // any anchor properties in the
                // WidgetObject.
                propSize = value;
                if (propSize.Height < 1)
                    propSize.Height = 1;
                if (propSize.Width < 1)
                    propSize.Width = 1;
                // Does nothing while reconcileRecalcEnabled is false, so objects keep their
                // absolute positions during template loading and BeginInit/EndInit.
                ProcessAnchoredObject(_oldSize, propSize);
            }
        }

        #region SmoothingMode

        /// <summary>
        /// modifies smoothing mode (anti-aliasing) of lines and curves of widget
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(SmoothingMode.AntiAlias)]
        [Description("Modifies smoothing mode (anti-aliasing) of lines and curves of widget.")]
        [Browsable(false)]
        [ReadOnly(false)]
        public SmoothingMode SmoothingMode {
            get { return this.propSmoothingMode; }
            set {
                // Graphics rejects SmoothingMode.Invalid, so it is mapped to None before it is
                // stored and later applied in Paint.
                if (value == SmoothingMode.Invalid) {
                    value = SmoothingMode.None;
                }
                this.propSmoothingMode = value;
            }
        }
        #endregion

        #region animatedGif
        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [Description("Allows one to create an Animated Gif from chart images.")]
        public AnimatedGif AnimatedGif {
            get { return (this.propAnimatedGif); }
            set { this.propAnimatedGif = value; }
        }
        #endregion
        #endregion
        #endregion

        #region Device Layout
        internal void DeviceLayout(LayoutData deviceLayoutData, int numToSkip) {
            // ReadProperties passes the number of devices that existed before the template's
            // device list was read as numToSkip, together with the current size.
            this.DeviceList.DeviceLayout(deviceLayoutData, numToSkip, this.Size);
        }
        internal LayoutData GenerateDeviceLayoutData() {
            // WriteProperties stores this under deviceLayoutData, and ReadProperties feeds it back
            // through DeviceLayout.
            return this.DeviceList.GenerateDeviceLayoutData(this.Size);
        }
        #endregion

        #region Read/Write Template
        /// <summary>
        /// Reads the size first, then the widget's own properties, the annotations, the devices,
        /// and last the device layout, which needs the devices already loaded. Every element is
        /// optional and a missing one keeps the current value. Any exception is swallowed, so a
        /// failure partway leaves the earlier steps applied.
        /// </summary>
        public void ReadProperties(XmlNode node, TemplateWidgetFlags flags) {
            try {
                // Captured before the device list is read, so DeviceLayout can tell the devices
                // that were already present from those the template adds.
                int previousDeviceCount = this.DeviceList.Count;

                bool tempReconcile;
                int width, height;
                if (!flags.IgnoreWidgetSize) {
                    // Defaults to the current size, so a template with only a width element keeps
                    // the current height.
                    width = this.Size.Width;
                    height = this.Size.Height;
                    if (XmlHelper.DoesElementExist(node, "width"))
                        width = XmlHelper.ReadElementInt(node, "width");
                    if (XmlHelper.DoesElementExist(node, "height"))
                        height = XmlHelper.ReadElementInt(node, "height");

                    // Anchor processing is off while the template's size is applied, so existing
                    // objects are not stretched to it; the previous flag value is restored, not
                    // forced to true.
                    tempReconcile = this.reconcileRecalcEnabled;
                    this.reconcileRecalcEnabled = false;
                    this.Size = new Size(width, height);
                    this.reconcileRecalcEnabled = tempReconcile;
                }

                if (!flags.IgnoreWidgetProperties) {
                    if (XmlHelper.DoesElementExist(node, "imageMapUrl"))
                        this.ImageMapUrl = XmlHelper.ReadElementString(node, "imageMapUrl");

                    if (XmlHelper.DoesElementExist(node, "tooltipText"))
                        this.TooltipText = XmlHelper.ReadElementString(node, "tooltipText");

                    if (XmlHelper.DoesElementExist(node, "enableWebHotSpots"))
                        this.EnableWebHotSpots = XmlHelper.ReadElementBoolean(node, "enableWebHotSpots");

                    if (XmlHelper.DoesElementExist(node, "imageMapExtraString"))
                        this.ImageMapExtraString = XmlHelper.ReadElementString(node, "imageMapExtraString");

                    if (XmlHelper.DoesElementExist(node, "widgetBackground")) {
                        XmlNode nextNode = XmlHelper.GetChildNode(node, "widgetBackground");
                        this.Background.ReadProperties(nextNode, flags);
                    }

                    if (XmlHelper.DoesElementExist(node, "widgetBorder")) {
                        XmlNode nextNode = XmlHelper.GetChildNode(node, "widgetBorder");
                        this.Border.ReadProperties(nextNode, flags);
                    }

                    if (XmlHelper.DoesElementExist(node, "widgetEventsToEnable")) {
                        XmlNode nextNode = XmlHelper.GetChildNode(node, "widgetEventsToEnable");
                        this.WidgetEventsToEnable.ReadProperties(nextNode, flags);
                    }
                }

                // Annotations and devices are read even when IgnoreWidgetProperties is set; the
                // flags are passed down for the lists to consult.
                if (XmlHelper.DoesElementExist(node, "annotationList")) {
                    XmlNode nextNode = XmlHelper.GetChildNode(node, "annotationList");
                    this.AnnotationList.ReadProperties(nextNode, flags);
                }

                if (XmlHelper.DoesElementExist(node, "deviceList")) {
                    XmlNode nextNode = XmlHelper.GetChildNode(node, "deviceList");
                    this.DeviceList.ReadProperties(nextNode, flags);
                }


                if (!flags.IgnoreDeviceLayout) {
                    // Anchor processing is also held off while layout data repositions devices.
                    bool isReconcile = this.reconcileRecalcEnabled;
                    reconcileRecalcEnabled = false;
                    if (XmlHelper.DoesElementExist(node, "deviceLayoutData")) {
                        LayoutData deviceData = new LayoutData();
                        deviceData.ReadProperties(XmlHelper.GetChildNode(node, "deviceLayoutData"));
                        DeviceLayout(deviceData, previousDeviceCount);
                    }
                    reconcileRecalcEnabled = isReconcile;
                }


            } catch (Exception) {
                // This routine is a bit guarded against failure because it will
                // mostly be reading in old template XML. When we read in old template XML,
                // some elements will no longer be used. Instead of creating different
                // read methods for each XMLSerializable class, this same function is used
                // for all versions of read in templates.
            }
        }

        public void ReadWidgetProperties(string filename, TemplateWidgetFlags flags) {
            // Opens read-only while allowing other readers; the stream overload swallows parse
            // errors, so the stream is then closed normally.
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            ReadWidgetProperties(fs, flags);
            fs.Close();
        }

        /// <summary>
        /// Null flags become a default TemplateWidgetFlags. AutoInvalidate is off during the load
        /// so that the many property changes do not each raise WidgetChangedEvent; once parsing has
        /// finished or thrown, one full-size WidgetChangedEvent and then WidgetReadTemplateEvent
        /// are raised.
        /// </summary>
        public void ReadWidgetProperties(Stream stream, TemplateWidgetFlags flags) {
            // If the flags aren't defined, let's define them
            if (flags == null)
                flags = new TemplateWidgetFlags();

            bool autoInvalidateTemp = this.AutoInvalidate;
            this.AutoInvalidate = false;

            try {
                // Rewinds a stream that was already read or written; a stream that cannot seek
                // throws here and the catch below absorbs it.
                if (stream.Position != 0)
                    stream.Position = 0;
                XmlDocument doc = new XmlDocument();

                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                doc.Load(reader);

                XmlElement root = doc.DocumentElement;
                XmlNode node = root;

                // The root may be the widget element itself or a container; GetElementsByTagName
                // searches all descendants and the first match in document order is used.
                if (root.Name.Equals("widget") == false) {
                    XmlNodeList nodeList = root.GetElementsByTagName("widget");

                    if (nodeList.Count == 0) {
                        if (reader != null)
                            reader.Close();
                        return;
                    }

                    node = nodeList.Item(0);
                }

                this.ReadProperties(node, flags);

                doc = null;

                if (reader != null)
                    reader.Close();
            } catch (Exception) {
            }

            this.AutoInvalidate = autoInvalidateTemp;

            // We should just need to fire a widget change event once - at the end of it all
            this.FireWidgetChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));

            // Fire the ReadWidgetEvent to tell the user the template has been read in.
            FireWidgetReadTemplateEvent();
        }

        /// <summary>
        /// Clears only the defaults, annotation layout and device layout ignore flags; every other
        /// flag keeps the value TemplateWidgetFlags starts with.
        /// </summary>
        public static TemplateWidgetFlags GetAllWidgetPropertyFlags() {
            TemplateWidgetFlags flags = new TemplateWidgetFlags();
            flags.IgnoreDefaults = false;
            flags.IgnoreAnnotationLayout = false;
            flags.IgnoreDeviceLayout = false;
            return flags;
        }

        public void ReadAllWidgetProperties(string filename) {
            ReadWidgetProperties(filename, GetAllWidgetPropertyFlags());
        }

        public void ReadAllWidgetProperties(Stream stream) {
            ReadWidgetProperties(stream, GetAllWidgetPropertyFlags());
        }

        /// <summary>
        /// Mirrors ReadProperties, so element names here must match the ones read there. Returns
        /// null when nothing was written, letting a parent skip the child. Exceptions are
        /// swallowed, so a partly filled element can be returned.
        /// </summary>
        public XmlElement WriteProperties(XmlDocument doc, TemplateWidgetFlags flags, string nodeName) {
            XmlElement ret = doc.CreateElement(nodeName);
            try {
                if (!flags.IgnoreWidgetProperties) {
                    // Property names are passed as strings, so renaming EnableWebHotSpots,
                    // ImageMapExtraString, ImageMapUrl or TooltipText also means changing them
                    // here.
                    if (!XmlHelper.IgnoreDefaultValue(flags, this, "EnableWebHotSpots"))
                        XmlHelper.WriteElementString(doc, ret, "enableWebHotSpots", EnableWebHotSpots.ToString());
                    if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapExtraString"))
                        XmlHelper.WriteElementString(doc, ret, "imageMapExtraString", ImageMapExtraString);
                    if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapUrl"))
                        XmlHelper.WriteElementString(doc, ret, "imageMapUrl", ImageMapUrl);
                    if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
                        XmlHelper.WriteElementString(doc, ret, "tooltipText", TooltipText);

                    XmlNode backgroundNode = this.Background.WriteProperties(doc, flags, "widgetBackground");
                    if (backgroundNode != null)
                        ret.AppendChild(backgroundNode);

                    XmlNode borderNode = this.Border.WriteProperties(doc, flags, "widgetBorder");
                    if (borderNode != null)
                        ret.AppendChild(borderNode);

                    XmlNode eventNode = this.WidgetEventsToEnable.WriteProperties(doc, flags, "widgetEventsToEnable");
                    if (eventNode != null)
                        ret.AppendChild(eventNode);
                }

                if (!flags.IgnoreWidgetSize) {
                    // Plain integers, read back with XmlHelper.ReadElementInt.
                    XmlHelper.WriteElementString(doc, ret, "width", this.Size.Width.ToString());
                    XmlHelper.WriteElementString(doc, ret, "height", this.Size.Height.ToString());
                }

                XmlElement annoNode = this.AnnotationList.WriteProperties(doc, flags, "annotationList");
                if (annoNode != null)
                    ret.AppendChild(annoNode);

                XmlElement deviceNode = this.DeviceList.WriteProperties(doc, flags, "deviceList");
                if (deviceNode != null)
                    ret.AppendChild(deviceNode);

                if (!flags.IgnoreDeviceLayout) {
                    // Generated fresh from the devices' current positions and the current widget
                    // size.
                    XmlElement deviceLayoutNode = this.GenerateDeviceLayoutData().WriteProperties(doc, "deviceLayoutData");
                    if (deviceLayoutNode != null)
                        ret.AppendChild(deviceLayoutNode);
                }
            } catch (Exception) {
            }

            // An element with no children is reported as null rather than written empty.
            if (ret.HasChildNodes == false)
                ret = null;

            return ret;
        }

        public void WriteWidgetProperties(string filename, TemplateWidgetFlags flags) {
            // FileMode.Create truncates an existing file; the using block disposes the stream even
            // if writing throws.
            using (FileStream fs = new FileStream(filename, FileMode.Create))
                WriteWidgetProperties(fs, flags);
        }

        /// <summary>
        /// Unlike reading, write failures propagate to the caller. When WriteProperties returns
        /// null nothing is written and the stream is left as it was.
        /// </summary>
        public void WriteWidgetProperties(Stream stream, TemplateWidgetFlags flags) {
            // If the flags aren't defined, let's define them
            if (flags == null)
                flags = new TemplateWidgetFlags();

            try {
                XmlDocument doc = new XmlDocument();

                XmlElement root = this.WriteProperties(doc, flags, "widget");
                if (root != null) {
                    doc.AppendChild(root);

                    // A null encoding makes XmlTextWriter write UTF-8 and leave out the encoding
                    // declaration; closing the writer also closes the caller's stream.
                    XmlTextWriter writer = new XmlTextWriter(stream, null);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteComment("SolvoTro Widget Properties");
                    doc.WriteTo(writer);
                    writer.WriteEndDocument();

                    writer.Flush();
                    writer.Close();
                }
            } catch (Exception) {
                throw;
            }
        }

        public void WriteAllWidgetProperties(string filename) {
            WriteWidgetProperties(filename, GetAllWidgetPropertyFlags());
        }

        public void WriteAllWidgetProperties(Stream stream) {
            WriteWidgetProperties(stream, GetAllWidgetPropertyFlags());
        }
        #endregion

        #region Imagemap
        /******************************************************
                This is a public function, that allows the
                user to embed the RenderImageMap string into
                other HTML pages they are writing. Returning
                this RenderImageMap string makes the
                interface for this function nice and clean.
                This is our first bit of special handling
                of the RenderImageMap. By calling this function,
                the user has special way to append their own
                HTML info, for instance if for some reason,
                they don't want the text to output to the
                page using the HTML control, but outside
                of the HTML control, they could handle
                the imagemap info themselves and render it
                to the *.aspx file.
        ******************************************************/

        public string WriteImageMapString() {
            // Uses WidgetImageMap as the MAP name.
            return WriteImageMapString("WidgetImageMap");
        }

        /// <summary>
        /// Renders into a string for callers that place the map themselves; any exception yields an
        /// empty string, and the result begins with a newline.
        /// </summary>
        public string WriteImageMapString( string ImageMapName ) {
            try {
                StringWriter sWriter = new StringWriter();
                HtmlTextWriter hWriter = new HtmlTextWriter(sWriter);
                RenderImageMap( hWriter, ImageMapName );
                sWriter.Close();
                return sWriter.ToString();
            } catch ( Exception ) {
                return "";
            }
        }

        /// <summary>
        /// Writes one MAP element: the annotations' areas, then the devices' areas, then one area
        /// covering the whole widget. HTML gives the first matching area priority when areas
        /// overlap, so placing the whole-widget area last makes it the fallback for clicks on bare
        /// background.
        /// </summary>
        public void RenderImageMap(HtmlTextWriter output, string ImageMapName) {
            if (propEnableWebHotSpots == false)
                return;

            // own tag
            output.Write(output.NewLine);
            output.Write('<');
            output.Write("MAP NAME=");
            output.Write('\"');

            // If more than one control is used on a page, each image map
            // needs its own NAME, otherwise the image map will only trigger
            // in the first graph on the page. Without a given name the
            // image map falls back to a default one.
            if ( ImageMapName.Length > 0 )
                output.Write(ImageMapName.ToString());
            else
                output.Write("widgetmap");

            output.Write('\"');
            output.Write('>');
            // Annotations come before devices, matching the order in which mouse hit testing
            // prefers them.
            this.propAnnotationList.WriteImageMapInfo(output);
            this.propDeviceList.WriteImageMapInfo(output);
            output.Write(output.NewLine);

            output.Write('<');
            output.Write("AREA SHAPE=");
            output.Write("RECT");
            output.Write(' ');
            output.Write("COORDS=");
            output.Write('\"');

            // The area of the widget itself spans from its upper left
            // corner to its size.
            Point topleft = new Point(0, 0);
            Point bottomright = new Point(Size.Width, Size.Height);

            // For a 400x300 widget this writes 0,0 400,300.
            output.Write(new StringBuilder().AppendFormat("{0},{1} {2},{3}", topleft.X, topleft.Y, bottomright.X, bottomright.Y).ToString());

            output.Write('\"');
            output.Write(' ');

            // HREF is left out entirely when no URL is set; values are passed through
            // HtmlAttributeEncode before being written inside quotes.
            if (this.ImageMapUrl != null && this.ImageMapUrl.Length > 0) {
                output.Write("HREF=");
                output.Write('\"');
                output.Write(System.Web.HttpUtility.HtmlAttributeEncode(this.ImageMapUrl));
                output.Write('\"');
                output.Write(' ');
            }

            output.Write("ALT=");
            output.Write('\"');
            output.Write(System.Web.HttpUtility.HtmlAttributeEncode(this.TooltipText));
            output.Write('\"');
            output.Write(' ');


            output.Write("TITLE=");
            output.Write('\"');
            output.Write(System.Web.HttpUtility.HtmlAttributeEncode(this.TooltipText));
            output.Write('\"');

            // Appended directly after TITLE's closing quote with no separator, so the string
            // supplies its own leading space.
            output.Write(this.ImageMapExtraString);

            output.Write('>');

            output.Write(output.NewLine);
            output.Write("</");

            // Close the tag with the right tag value
            output.Write("MAP");
            output.Write('>');
            output.Write(output.NewLine);
        }
        #endregion

        #region Property & Object Change Handlers
        private void CreateBackground() {
            if (propBackground == null)
                propBackground = new Background();
            propBackground.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
        }
        private void CreateBorder() {
            if (propBorder == null)
                propBorder = new Border();
            propBorder.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
        }

        /// <summary>
        /// Annotations are re-anchored before devices; with reconcile off, objects keep their
        /// absolute coordinates.
        /// </summary>
        private void ProcessAnchoredObject(Size oldSize, Size newSize) {
            if (this.reconcileRecalcEnabled == false)
                return;

            foreach (Annotation anno in AnnotationList)
                anno.ProcessAnchor(oldSize, newSize);
            foreach (DeviceBase device in DeviceList)
                device.ProcessAnchor(oldSize, newSize);
        }

        /// <summary>
        /// With AutoInvalidate off, only events marked alwaysForceInvalidate get through. An
        /// all-zero InvalidateRect with Invalidate set means the whole widget: a 400x300 widget
        /// then raises (0,0,400,300). A rect such as (10,10,50,20) is passed on unchanged,
        /// InvalidateChart alone also means the whole widget, and an event with neither flag raises
        /// nothing.
        /// </summary>
        public void PropertyChangedHandler(object sender, PropertyEventArgs e) {
            if ((this.AutoInvalidate == false) && (e.alwaysForceInvalidate == false))
                return;
            if (e.Invalidate &&
                (e.InvalidateRect.X == 0) &&
                (e.InvalidateRect.Y == 0) &&
                (e.InvalidateRect.Width == 0) &&
                (e.InvalidateRect.Height == 0))
                // Convert this invalidate, to a widget changed event that forces everything to be invalidated and redrawn.
                FireWidgetChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));
            else if (e.Invalidate)
                // The event specifies invalidation
                // For now, just fire a WidgetChanged event, with the invalidated rect...
                FireWidgetChangedEvent(e.InvalidateRect);
            else if (e.InvalidateChart)
                // Telling us to invalidate everything
                FireWidgetChangedEvent(new Rectangle(0, 0, Size.Width, Size.Height));
        }
        #endregion

        #region Widget Designer Helper Functions

        /// <summary>
        /// Matches exact types only: a subclass of either annotation type, or an index out of
        /// range, yields null.
        /// </summary>
        public SolvoTro.GSNet.Charting.Annotation GetAnnotation(int index) {
            if ((index >= 0)
                && (index < AnnotationList.Count)) {
                Annotation anno = null;
                if (AnnotationList[index].GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
                    anno = AnnotationList[index] as Annotation;
                else if (AnnotationList[index].GetType() ==  typeof(WidgetAnnotation))
                    anno = AnnotationList[index] as WidgetAnnotation;

                return (anno);
            }

            return null;
        }
        #endregion

        #region IAnnotation Consumer Override
        /// <summary>
        /// EndInit sets the flag back to true unconditionally; it does not restore an earlier
        /// false.
        /// </summary>
        public void BeginInit() {
            // Turn off reconcile recalc
            this.reconcileRecalcEnabled = false;
        }

        public void EndInit() {
            // Turn back on reconcile recalc
            this.reconcileRecalcEnabled = true;
        }
        #endregion

        /// <summary>
        /// The field initializer runs before the constructor body, which sets this to true, so it
        /// is true once construction finishes.
        /// </summary>
        private bool reconcileRecalcEnabled = false;


        #region Rendering & Output
        public void Paint(PaintEventArgs e, bool drawSelection) {
            // Painting order: clip to the widget, background, border, pre-paint handlers, devices
            // and annotations, selection graphics, post-paint handlers, then the caller's clip is
            // restored.
            e.Graphics.SmoothingMode = this.propSmoothingMode;

            // Graphics.Clip returns a copy, which is disposed when this block ends.
            using (Region savedRegion = e.Graphics.Clip) {
                Rectangle boundingRect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
                // Everything drawn afterwards, handlers included, is clipped to 0..Width by
                // 0..Height in the current transform.
                e.Graphics.SetClip(boundingRect);

                // Paint the background
                this.PaintBackground(e);
                this.PaintBorder(e);

                // The clone is taken after the border is painted; resetting to it after each
                // handler keeps any transform a handler sets from moving the objects or the
                // caller's later drawing.
                Matrix m = e.Graphics.Transform.Clone();
                try {
                    // Call our pre-paint event-handlers
                    if (OnPrePaintEvent != null)
                        OnPrePaintEvent(e);

                    // Reset origin matrix
                    e.Graphics.Transform = m;

                    // Draw the standard objects
                    this.PaintVisualWidgetObjects(e); // marries up all the non-chart objects and draws them.
                    // Printing and palette generation pass drawSelection false, so the selection
                    // handles never reach an output image.
                    if ((IsVisualObjectSelected()) && (drawSelection))
                        this.selectedObject.PaintSelectionGraphics(e);

                    // Reset origin matrix
                    e.Graphics.Transform = m;

                    // Call our post-paint event-handlers
                    if (OnPostPaintEvent != null) {
                        OnPostPaintEvent(e);
                    }

                    // Restore Region
                    e.Graphics.SetClip(savedRegion, CombineMode.Replace);
                } finally // of try
                {
                    if (m != null)
                        ((IDisposable)m).Dispose();
                }
            }
        }

        #region Export

        /// <summary>
        /// Every Export and ExportToClipboard overload forwards its arguments unchanged to the
        /// ImageExporter built in the constructor.
        /// </summary>
        public void Export(Graphics g, string fileName, ImageFormat imageFormat) {
            this.imageExporter.Export(g, fileName, imageFormat);
        }

        public void Export(string fileName, ImageFormat imageFormat) {
            this.imageExporter.Export(fileName, imageFormat);
        }


        public void Export(string fileName) {
            this.imageExporter.Export(fileName);
        }

        public void Export(string fileName, GifColorPalette gifPalette) {
            this.imageExporter.Export(fileName, gifPalette);
        }

        public void Export(string fileName, ArrayList colorArray) {
            this.imageExporter.Export(fileName, colorArray);
        }

        public void Export(Graphics g, string fileName)
        {
            this.imageExporter.Export(g, fileName);
        }

        public void Export(Graphics g, string fileName, GifColorPalette gifPalette) {
            this.imageExporter.Export(g, fileName, gifPalette);
        }

        public void Export(Graphics g, Stream s, ImageFormat imageFormat) {
            this.imageExporter.Export(g, s, imageFormat);
        }

        public void Export(Graphics g, Stream s, ImageFormat imageFormat, GifColorPalette gifPalette) {
            this.imageExporter.Export(g, s, imageFormat, gifPalette);
        }

        public void Export(Stream s, ImageFormat imageFormat) {
            this.imageExporter.Export(s, imageFormat);
        }

        public void Export(Stream s, ImageFormat imageFormat, GifColorPalette gifPalette) {
            this.imageExporter.Export(s, imageFormat, gifPalette);
        }

        public void Export(Stream s, ImageFormat imageFormat, ArrayList colorArray) {
            this.imageExporter.Export(s, imageFormat, colorArray);
        }

        public void ExportToClipboard(Graphics g) {
            this.imageExporter.ExportToClipboard(g);
        }

        public void ExportToClipboard()
        {
            this.imageExporter.ExportToClipboard();
        }
        #endregion

        #region Palette Generation
        /// <summary>
        /// Asks the exporter for a quantized palette. If the exporter throws FileNotFoundException
        /// for a file whose name starts with GSNetGif or VBChartGif, the widget is painted without
        /// selection into a bitmap of its own size and that bitmap's palette entries are returned
        /// instead. Any other exception yields an empty list.
        /// </summary>
        public ArrayList GetOctreeQuantizedPalette() {
            ArrayList gifOctreeQuantizedColorArray = new ArrayList();

            try {
                return this.imageExporter.GetOctreeQuantizedPalette();
            }
            // This catch routine traps a missing GSNetGif or VBChartGif DLL.
            catch (FileNotFoundException e) {
                // Prefix comparison that ignores case by upper-casing both sides.
                if (e.FileName.Substring(0, "GSNetGif".Length).ToUpper() == "GSNetGif".ToUpper() ||
                    e.FileName.Substring(0, "VBChartGif".Length).ToUpper() == "VBChartGif".ToUpper()) {
                    gifOctreeQuantizedColorArray.Clear();
                    Rectangle rect = new Rectangle(new Point(0, 0), new Size(this.Size.Width, this.Size.Height));
                    using (Bitmap paletteBMP = new Bitmap(rect.Width, rect.Height)) {
                        using (Graphics paletteBMPGraphics = Graphics.FromImage(paletteBMP)) {
                            using (PaintEventArgs paintEventArgs = new PaintEventArgs(paletteBMPGraphics, rect)) {
                                Paint(paintEventArgs, false);
                                if (paletteBMP != null && paletteBMP.Palette != null && paletteBMP.Palette.Entries.Length > 0) {
                                    for (int i = 0; i < paletteBMP.Palette.Entries.Length; ++i) {
                                        gifOctreeQuantizedColorArray.Add(paletteBMP.Palette.Entries[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception) { }

            return gifOctreeQuantizedColorArray;
        }
        #endregion

        #region Gdi Printing
        public void PrintWidget(PrintPageEventArgs e, Point location, Size size) {
            // Temporarily sets the print size, which re-anchors objects while reconcile is on,
            // prints, then restores the old size. Example: a 400x300 widget printed at 800x600 has
            // its objects re-anchored for 800x600 and then back.
            Size tempSize = this.Size;// This code is used to split up the widgets into multiple print pages.
            this.Size = size;
            this.PrintWidget(e, location);
            this.Size = tempSize;
        }

        public void PrintWidget(PrintPageEventArgs e, Point location) {
            Graphics g = e.Graphics;

            // Graphics.Transform returns a copy, so m keeps the caller's transform for the restore
            // at the end; using disposes that copy.
            using (Matrix m = g.Transform) {
                g.TranslateTransform(location.X, location.Y);

                // Draw the widget at the location specified.
                this.PrintWidget(e);

                g.Transform = m;
            }
        }

        public void PrintWidget(PrintPageEventArgs e) {
            // The caller's smoothing mode is saved and restored, because Paint changes it.
            Graphics g = e.Graphics;
            SmoothingMode tempSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = this.propSmoothingMode;

            Rectangle boundingRect = new Rectangle(new Point(0, 0), this.Size);

            // The clip rectangle passed in is the widget's bounds at the translated origin.
            using (PaintEventArgs eclass = new PaintEventArgs(g, boundingRect)) {
                Paint(eclass, false);
            }

            g.SmoothingMode = tempSmoothingMode;
        }
        #endregion

        /// <summary>
        /// Smoothing is off for an axis-aligned fill, so its edges fall on whole pixels. The fill
        /// area is shrunk by the border extent on every side: a 400x300 widget with extent 3 fills
        /// (3,3) with size 394x294.
        /// </summary>
        internal void PaintBackground(PaintEventArgs e) {
            SmoothingMode savedSmoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.None;


            // If the border is wider than 1, we have to make sure to draw
            // the background inside the border.
            RectangleF rect = new RectangleF(new PointF(0, 0), this.Size);
            if (this.propBorder != null) {
                int borderExtent = this.propBorder.GetBorderExtent();
                rect.Inflate(-borderExtent, -borderExtent);
            }

            this.propBackground.FillRect(e, rect);

            e.Graphics.SmoothingMode = savedSmoothingMode;
        }
        /// <summary>
        /// Uses the same inset rectangle as PaintBackground, so the border lines up with the fill
        /// edge.
        /// </summary>
        private void PaintBorder(PaintEventArgs e) {
            SmoothingMode savedSmoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.None;


            // If the border is wider than 1, we have to make sure to draw
            // the border inside the border region.
            RectangleF rect = new RectangleF(new PointF(0, 0), this.Size);
            if (this.propBorder != null) {
                int borderExtent = this.propBorder.GetBorderExtent();
                rect.Inflate(-borderExtent, -borderExtent);
            }

            this.propBorder.Paint(e, rect.Location, rect.Size);

            e.Graphics.SmoothingMode = savedSmoothingMode;
        }

        /// <summary>
        /// Devices are painted first and annotations over them in list order, so a later annotation
        /// covers an earlier one; hit testing walks the lists backwards for that reason. Any
        /// exception stops the remaining objects from painting without being reported.
        /// </summary>
        private void PaintVisualWidgetObjects(PaintEventArgs e) {
            try {
                // Devices are drawn first, the annotations on top of them.
                foreach (DeviceBase device in propDeviceList)
                    device.Paint(e);

                int count = propAnnotationList.Count;
                for (int i = 0; i < count; ++i) {
                    Annotation anno = null;
                    // Only the exact Annotation and WidgetAnnotation types are matched, the same
                    // test GetAnnotation uses.
                    if (propAnnotationList[i].GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
                        anno = propAnnotationList[i] as Annotation;
                    else if (propAnnotationList[i].GetType() == typeof(WidgetAnnotation))
                        anno = propAnnotationList[i] as WidgetAnnotation;
                    anno.Paint(e);
                }
            } catch (Exception) { }
        }
        #endregion

        #region Resize/Drag & Object Selection

        /// <summary>
        /// Always marks Invalidate true; does nothing when no one is subscribed.
        /// </summary>
        internal void FireWidgetChangedEvent(Rectangle rect) {
            if (WidgetChangedEvent != null) {
                WidgetChangedEventArgs eventArgs = new WidgetChangedEventArgs();
                eventArgs.Invalidate = true;
                eventArgs.InvalidateRect = rect;
                WidgetChangedEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// The sender is the object whose selection changed; the widget itself is the sender when
        /// background was clicked and a property pop-up may be shown.
        /// </summary>
        internal void FireSelectionChangedEvent(object obj, bool selected) {
            if (WidgetSelectionChangedEvent != null) {
                WidgetSelectionChangedEventArgs args = new WidgetSelectionChangedEventArgs();
                args.Selected = selected;
                WidgetSelectionChangedEvent(obj, args);
            }
        }

        private void FireWidgetReadTemplateEvent() {
            if (WidgetReadTemplateEvent != null) {
                EventArgs e = new EventArgs();
                WidgetReadTemplateEvent(this, e);
            }
        }

        #region Object Location Helpers

        // This function takes three parameters - the widgetObject that we're moving, the widget object
        // that we're moving the widget object to and an enumerator parameter which specifies the side of the
        // relative object to place it at, i.e. "TopLeft", "LeftMiddle", "TopRight",
        // "RightMiddle", "BottomLeft", etc.
        public void SetRelativeLocation(VisualChartObject widgetObj, VisualChartObject relativeToWidgetObj, RelativeLocation location) {
            // Places widgetObj against the outside of relativeToWidgetObj's rectangle. leftPos
            // holds the relative object's width and rightPos half of it. Example: relative object
            // at (100,100) sized 200x80 and widgetObj 50x20, TopMiddle gives X=100+100-25=175 and
            // Y=100-20=80. Halves use integer division, so odd sizes round toward zero.
            // Exceptions, such as a null argument, leave widgetObj where it was.
            try {
                int leftPos = relativeToWidgetObj.Size.Width;
                int rightPos = leftPos / 2;
                int middleHeight = relativeToWidgetObj.Size.Height / 2;
                int widgetObjWidthMiddle = widgetObj.Size.Width / 2;
                int widgetObjHeightMiddle = widgetObj.Size.Height / 2;
                Point newWidgetObjPt = new Point();
                switch (location) {
                    /********************************************/
                    // Top Locations
                    case RelativeLocation.TopLeft:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y - widgetObj.Size.Height;
                        break;
                    case RelativeLocation.TopMiddle:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X + rightPos - widgetObjWidthMiddle;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y - widgetObj.Size.Height;
                        break;
                    case RelativeLocation.TopRight:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X + relativeToWidgetObj.Size.Width - widgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y - widgetObj.Size.Height;
                        break;
                    /********************************************/
                    // Left Locations
                    case RelativeLocation.LeftTop:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X - widgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y;
                        break;
                    case RelativeLocation.LeftMiddle:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X - widgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y + middleHeight - widgetObjHeightMiddle;
                        break;
                    case RelativeLocation.LeftBottom:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X - widgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y + relativeToWidgetObj.Size.Height - widgetObj.Size.Height;
                        break;
                    /********************************************/
                    // Right Locations
                    case RelativeLocation.RightTop:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X + relativeToWidgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y;
                        break;
                    case RelativeLocation.RightMiddle:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X + relativeToWidgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y + middleHeight - widgetObjHeightMiddle;
                        break;
                    case RelativeLocation.RightBottom:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X + relativeToWidgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y + relativeToWidgetObj.Size.Height - widgetObj.Size.Height;
                        break;
                    /********************************************/
                    // Bottom Locations
                    case RelativeLocation.BottomLeft:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y + relativeToWidgetObj.Size.Height;
                        break;
                    case RelativeLocation.BottomMiddle:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X + rightPos - widgetObjWidthMiddle;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y + relativeToWidgetObj.Size.Height;
                        break;
                    case RelativeLocation.BottomRight:
                        newWidgetObjPt.X = relativeToWidgetObj.Location.X + relativeToWidgetObj.Size.Width - widgetObj.Size.Width;
                        newWidgetObjPt.Y = relativeToWidgetObj.Location.Y + relativeToWidgetObj.Size.Height;
                        break;
                } // switch
                widgetObj.Location = newWidgetObjPt;
            } catch (Exception) {
            }
        }
        #endregion

        #region Selection Helpers

        // Service function for SelectWidgetObject - used to determine if
        // the widget object needs to be selected, and if it does, do so.
        private bool SelectWidgetObjectHelper(VisualChartObject obj, MouseEventArgs e, Point p) {
            // Only selectable objects whose SelectObject accepts the click qualify. Clicking the
            // already selected object keeps it selected but raises the selection event and the
            // invalidation again.
            if ((obj.IsSelectable == true)
               && (obj.SelectObject(e, p) == true)) {
                // The old object is unselected before the new one is stored, passing false so no
                // widget-selected event is raised in between.
                if (obj != selectedObject)
                    UnselectWidgetObject(false);

                selectedObject = obj;
                Rectangle rect = selectedObject.Rectangle;
                rect.Inflate(selectionWidth, selectionWidth);
                FireSelectionChangedEvent(selectedObject, true);
                FireWidgetChangedEvent(rect);
                return true;
            }
            return (false);
        }

        /// <summary>
        /// Tests annotations from topmost to bottom, then devices the same way, so an annotation
        /// drawn over a device wins. If nothing is hit, the widget reports itself selected but the
        /// old selection stays; ctrlEvent_MouseDown clears it afterwards when the point is outside
        /// that object.
        /// </summary>
        private void SelectWidgetObject(MouseEventArgs e, Point p) {
            VisualChartObject obj = null;
            for (int i = propAnnotationList.Count - 1; i >= 0; i-- ) {
                obj = (VisualChartObject)propAnnotationList[i];
                if (SelectWidgetObjectHelper(obj, e, p) == true)
                    return;
            }
            for (int i = propDeviceList.Count - 1; i >= 0; i-- ) {
                obj = (VisualChartObject)propDeviceList[i];
                if (SelectWidgetObjectHelper(obj, e, p) == true)
                    return;
            }

            // If the base chart object the widget object is not selectable,
            // then fire off a selection event indicating that the user
            // can show a property pop-up.
            FireSelectionChangedEvent(this, true);
        }

        /// <summary>
        /// Order matters: the object is told first, its rectangle is captured before the reference
        /// is cleared, and selectedObject is null before the optional widget-selected event, so
        /// handlers see no selection. Nothing happens when nothing is selected.
        /// </summary>
        public void UnselectWidgetObject(bool sendWidgetSelectedEvent) {
            if (IsVisualObjectSelected()) {
                selectedObject.UnselectObject();
                Rectangle rect = selectedObject.Rectangle;
                rect.Inflate(selectionWidth, selectionWidth);

                FireSelectionChangedEvent(selectedObject, false);

                selectedObject = null;

                // If the base chart object the widget object is not selectable,
                // then fire off a selection event indicating that the user
                // can show a property pop-up.
                if (sendWidgetSelectedEvent)
                    FireSelectionChangedEvent(this, true);
                FireWidgetChangedEvent(rect);
            }
        }

        /// <summary>
        /// Annotations must match the two annotation types exactly, while any DeviceBase subclass
        /// counts as a device.
        /// </summary>
        public bool CanDeleteSelectedWidgetObject() {
            bool isDeleted = false;
            if (IsVisualObjectSelected()) {
                if (typeof(WidgetAnnotation) == selectedObject.GetType() ||
                   typeof(SolvoTro.GSNet.Charting.Annotation) == selectedObject.GetType() ||
                   selectedObject is DeviceBase) {
                    isDeleted = true;
                }
            }

            return (isDeleted);
        }

        /// <summary>
        /// Returns a message for the caller to show; an empty string means nothing deletable was
        /// selected or an exception was swallowed.
        /// </summary>
        public string DeleteSelectedWidgetObject() {
            string ret = "";
            try {
                if (CanDeleteSelectedWidgetObject()) {
                    object objToRemove = selectedObject;
                    if (typeof(WidgetAnnotation) == selectedObject.GetType()) {
                        AnnotationList.Remove(objToRemove);
                        ret = "Annotation has been removed.";
                    } else if (typeof(SolvoTro.GSNet.Charting.Annotation) == selectedObject.GetType()) {
                        AnnotationList.Remove(objToRemove);
                        ret = "Annotation has been removed.";
                    } else if (selectedObject is DeviceBase) {
                        DeviceList.Remove(objToRemove);
                        ret = "Device has been removed.";
                    } else {
                        ret = "Could not delete the selected object.";
                    }

                    // Raises the deselection event for the removed object and then a
                    // widget-selected event, before the whole widget is invalidated.
                    UnselectWidgetObject(true);

                    FireWidgetChangedEvent(new Rectangle(0, 0, this.Size.Width, this.Size.Height));
                }
            } catch (Exception) { }

            return (ret);
        }

        private bool InResizeOp() {
            return (dragOp == DragOp.Size);
        }

        /// <summary>
        /// Clamps to [0,Width] by [0,Height]: in a 400x300 widget, (-5,350) becomes (0,300).
        /// </summary>
        private void KeepPointInWidget(ref Point p) {
            p.X = Math.Min(p.X, this.Size.Width);
            p.X = Math.Max(p.X, 0);
            p.Y = Math.Min(p.Y, this.Size.Height);
            p.Y = Math.Max(p.Y, 0);
        }

        /// <summary>
        /// The anchor is the point opposite the grabbed handle. Example: rectangle (50,40) sized
        /// 100x60 grabbed at UpperLeft, Left or Top anchors at (150,100); Right, LowerRight and
        /// Bottom anchor at (50,40).
        /// </summary>
        private void ResizeBegin(SizeHandle s) {
            if (selectedObject != null) {
                System.Windows.Forms.Cursor.Current = theCursor;

                resizeHandle = s; lastKnownRectangle = selectedObject.Rectangle;
                switch (resizeHandle) {
                    case SizeHandle.UpperLeft:
                    case SizeHandle.Left:
                    case SizeHandle.Top:
                        resizeAnchorPoint.X = lastKnownRectangle.X + lastKnownRectangle.Width;
                        resizeAnchorPoint.Y = lastKnownRectangle.Y + lastKnownRectangle.Height;
                        break;
                    case SizeHandle.UpperRight:
                        resizeAnchorPoint.X = lastKnownRectangle.X;
                        resizeAnchorPoint.Y = lastKnownRectangle.Y + lastKnownRectangle.Height;
                        break;
                    case SizeHandle.Right:
                    case SizeHandle.LowerRight:
                    case SizeHandle.Bottom:
                        resizeAnchorPoint.X = lastKnownRectangle.X;
                        resizeAnchorPoint.Y = lastKnownRectangle.Y;
                        break;
                    case SizeHandle.LowerLeft:
                        resizeAnchorPoint.X = lastKnownRectangle.X + lastKnownRectangle.Width;
                        resizeAnchorPoint.Y = lastKnownRectangle.Y;
                        break;
                }
                // Set operator
                dragOp = DragOp.Size;

                // Forward to object
                selectedObject.ResizeBegin(s);
            }
        }

        /// <summary>
        /// Each case keeps the anchored side fixed and a size of at least 20. Example: UpperLeft
        /// with anchor (150,100) and mouse (140,90) gives location (130,80) and size 20x20, so the
        /// right edge stays at 150. Dragging past the anchor, such as to (200,90), pins the width
        /// at 20 instead of flipping the box.
        /// </summary>
        private void Resize(Point p) {
            if (selectedObject != null) {
                KeepPointInWidget(ref p);

                Point resizePoint = new Point(lastKnownRectangle.Location.X, lastKnownRectangle.Location.Y);
                Size resizeSize = new Size(lastKnownRectangle.Size.Width, lastKnownRectangle.Size.Height);

                switch (resizeHandle) {
                    // Upper left resizing
                    case SizeHandle.UpperLeft:
                        resizePoint.X = Math.Min(p.X, resizeAnchorPoint.X - 20);
                        resizePoint.Y = Math.Min(p.Y, resizeAnchorPoint.Y - 20);
                        resizeSize.Width = Math.Max(20, resizeAnchorPoint.X - p.X);
                        resizeSize.Height = Math.Max(20, resizeAnchorPoint.Y - p.Y);
                        break;
                    // Upper right resizing - y of location works like a slider control.
                    case SizeHandle.UpperRight:
                        resizePoint.Y = Math.Min(p.Y, resizeAnchorPoint.Y - 20);
                        resizeSize.Width = Math.Max(20, p.X - resizeAnchorPoint.X);
                        resizeSize.Height = Math.Max(20, resizeAnchorPoint.Y - p.Y);
                        break;
                    // Lower right resizing - location stays the same.
                    case SizeHandle.LowerRight:
                        resizeSize.Width = Math.Max(20, p.X - resizeAnchorPoint.X);
                        resizeSize.Height = Math.Max(20, p.Y - resizeAnchorPoint.Y);
                        break;
                    // Lower left resizing - y location stays the same.
                    case SizeHandle.LowerLeft:
                        resizePoint.X = Math.Min(p.X, resizeAnchorPoint.X - 20);
                        resizeSize.Width = Math.Max(20, resizeAnchorPoint.X - p.X);
                        resizeSize.Height = Math.Max(20, p.Y - resizeAnchorPoint.Y);
                        break;
                    // Top resizing - resize only works on the Y axis
                    case SizeHandle.Top:
                        // Y location works like a slider
                        resizePoint.Y = Math.Min(p.Y, resizeAnchorPoint.Y - 20);

                        // x location and resizing are not affected
                        resizeSize.Height = Math.Max(20, resizeAnchorPoint.Y - p.Y);
                        break;
                    // Resizing only affects the X-axis
                    case SizeHandle.Left:
                        // X grows towards the left, so we work like a slider
                        // control to the right.
                        resizePoint.X = Math.Min(p.X, resizeAnchorPoint.X - 20);

                        // Y location and resizing are unaffected
                        resizeSize.Width = Math.Max(20, resizeAnchorPoint.X - p.X);
                        break;
                    // Resizing only affects the X-axis, location remains fixed.
                    case SizeHandle.Right:
                        resizeSize.Width = Math.Max(20, p.X - resizeAnchorPoint.X);
                        break;
                    // Resizing only affects the Y-axis - location remains fixed.
                    case SizeHandle.Bottom:
                        resizeSize.Height = Math.Max(20, p.Y - resizeAnchorPoint.Y);
                        break;
                }

                // The object is moved and resized here; its own Resize call below receives the
                // clamped mouse point.
                selectedObject.Location = resizePoint;
                selectedObject.Size = resizeSize;

                // Inflate old rectangle to form a union with new rectangle
                Rectangle unionRect = lastKnownRectangle;
                int edge = selectionWidth + selectedObject.Border.GetBorderExtent();

                unionRect.Inflate(edge, edge);
                FireWidgetChangedEvent(unionRect); // Invalidate both last rect, and current rect

                // Invalidate original move position
                lastKnownRectangle = selectedObject.Rectangle;
                unionRect = lastKnownRectangle;

                edge = selectionWidth + selectedObject.Border.GetBorderExtent();
                unionRect.Inflate(edge, edge);
                FireWidgetChangedEvent(unionRect); // Invalidate both last rect, and current rect

                // Forward to object
                selectedObject.Resize(p);

                System.Windows.Forms.Cursor.Current = theCursor;
            }
        }

        private void ResizeEnd(Point p) {
            // dragOp is cleared before the final Resize, which does not check it, so the last
            // mouse position still updates the object.
            dragOp = DragOp.None;
            Resize(p); // Handle last update
            if (selectedObject != null) {
                // Forward to object
                selectedObject.ResizeEnd(p);
            }
        }

        private bool InDragOp() {
            return (dragOp == DragOp.Drag);
        }

        /// <summary>
        /// Reads selectedObject before the null test, so callers must have an object selected;
        /// ctrlEvent_MouseDown calls it only then.
        /// </summary>
        private void DragBegin(Point p) {
            System.Windows.Forms.Cursor.Current = theCursor;

            dragOp = DragOp.Drag;
            lastKnownRectangle = selectedObject.Rectangle;

            dragOffset.Width = p.X - selectedObject.Location.X;
            dragOffset.Height = p.Y - selectedObject.Location.Y;

            if (selectedObject != null) {
                selectedObject.DragBegin(p);
            }
        }

        private void Drag(Point p) {
            System.Windows.Forms.Cursor.Current = theCursor;

            if (selectedObject != null) {
                // The mouse point is clamped, not the object; with the offset applied the object
                // can still reach past the widget's edge.
                KeepPointInWidget(ref p);
                // Calculate the union of the last known mouse move position
                // with this new mouse move position.
                Rectangle unionRect = selectedObject.Rectangle;
                int edge = selectionWidth + selectedObject.Border.GetBorderExtent();
                unionRect.Inflate(edge, edge);
                FireWidgetChangedEvent(unionRect);// Invalidate both last rect, and current rect

                // Set the point by factoring in the drag offset - because we only want to move
                // the annotation by the offset the mouse moved, not to the center of the mouse.
                Point resizePoint = new Point(p.X - dragOffset.Width, p.Y - dragOffset.Height);
                selectedObject.Location = resizePoint;

                // Forward to chart object
                selectedObject.Drag(p);

                // Invalidate the new rectangle
                unionRect = selectedObject.Rectangle;
                edge = selectionWidth + selectedObject.Border.GetBorderExtent();
                unionRect.Inflate(edge, edge);
                FireWidgetChangedEvent(unionRect);
            }
        }

        private void DragEnd(Point p) {
            // Unlike ResizeEnd there is no last update, so the object stays where the last
            // MouseMove put it.
            dragOp = DragOp.None;

            if (selectedObject != null) {
                // Forward to object
                selectedObject.DragEnd(p);
            }
        }

        public bool IsVisualObjectSelected() {
            return (selectedObject != null);
        }
        #endregion

        #region Mouse and Key Input Handling Routines
        internal void ctrlEvent_MouseDown(object sender, MouseEventArgs e) {
            // The user mouse event fires first, so handlers see the selection as it was before
            // this press.
            Point p = new Point(e.X, e.Y);
            ProcessMouseEvent(e, p, EventType.MouseClick, ButtonState.Down);

            // MouseClickEvent
            if (e.Button == MouseButtons.Left) {
                // A handle on the selected, resizable object takes priority over selecting
                // anything else.
                if ((IsVisualObjectSelected()) && (selectedObject.IsResizable == true)) {
                    // Possibly size
                    // Does resize point hit selected chart object?
                    SizeHandle hitResizeHandle = this.selectedObject.IsPointInSizingHandle(p);
                    if (SizeHandle.None != hitResizeHandle) {
                        // Select resize op
                        this.ResizeBegin(hitResizeHandle);
                        return;
                    }
                }


                // If we didn't hit the object, we potentially hit another one,
                // and if not unselect the object, perform the selection - we
                // do this whether or not the selected object was selected.
                this.SelectWidgetObject(e, p);

                // Do a secondary hit test if we already have an object selected we're tryign to move,
                // or if we've selected a new object.
                if (IsVisualObjectSelected()) {
                    // Is current point inside selected chart object?
                    if (this.selectedObject.IsPointInObject(p)) {
                        // check to see if the object wants resize/move mouse events
                        // for itself - this allows objects to resize and move themselves
                        // instead of having the container object do it for them.
                        if (this.selectedObject.WantsMouseEvent(e, p)) {
                            return;
                        }

                        // Is object movable?
                        if (selectedObject.IsMovable == true) {
                            // Select move op
                            DragBegin(p);
                            return;
                        }
                    }
                    // MouseDown did not occur inside of selected chart object
                    else {
                        // Unselect the currently selected chart object
                        this.UnselectWidgetObject(false);
                    }
                }
            }
        }

        /// <summary>
        /// An active resize or drag takes priority; otherwise, over the selected object, the cursor
        /// comes from that object, and the default arrow is used when it returns null.
        /// </summary>
        internal void ctrlEvent_MouseMove(object sender, MouseEventArgs e) {
            Point p = new Point(e.X, e.Y);

            if (InResizeOp())
                Resize(p);
            else if (InDragOp())
                Drag(p);
            // Test whether point is in an object and has secondary mouse event.
            else if ((IsVisualObjectSelected()) && (this.selectedObject.IsPointInObject(p))) {
                this.theCursor = this.selectedObject.GetCursor(p);
                if (theCursor != null)
                    System.Windows.Forms.Cursor.Current = theCursor;
                else
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            // User and tooltip mouse-move events are raised after the resize, drag or cursor
            // update.
            ProcessMouseEvent(e, p, EventType.MouseMove, ButtonState.None);
        }

        internal void ctrlEvent_MouseUp(object sender, MouseEventArgs e) {
            Point p = new Point(e.X, e.Y);

            // Process size/move ops
            if (InResizeOp())
                ResizeEnd(p);
            else if (InDragOp())
                DragEnd(p);

            // Any resize or drag is finished before the user's button-up event fires.
            ProcessMouseEvent(e, p, EventType.MouseClick, ButtonState.Up);
        }

        internal void ctrlEvent_MouseHover(object sender, MouseEventArgs e) {
            Point p = new Point(e.X, e.Y);
            ProcessMouseEvent(e, p, EventType.MouseHover, ButtonState.None);
        }

        internal void ctrlEvent_MouseWheel(object sender, MouseEventArgs e) {
            Point p = new Point(e.X, e.Y);
            ProcessMouseEvent(e, p, EventType.MouseWheel, ButtonState.None);
        }
        #endregion

        /// <summary>
        /// Hit-tests the topmost annotation first, then devices, and fills one WidgetMouseEventArgs
        /// for the user event and the tooltip event. Returns early when neither is needed, and
        /// swallows all exceptions.
        /// </summary>
        private void ProcessMouseEvent(MouseEventArgs e, Point p, EventType eventType, ButtonState buttonState) {
            // Dispatch to user delegate
            if (DoesWidgetEventHaveHandler(eventType) == false && this.enableWidgetEventForToolTip == false)
                return;

            try {
                bool foundHit = false;

                WidgetMouseEventArgs anEventArg = new WidgetMouseEventArgs(eventType, buttonState, p, e.Button, e.Clicks, e.Delta);
                // The first annotation containing the point becomes the sender, and its tooltip is
                // used only when non-empty.
                for (int i = AnnotationList.Count - 1; i >= 0; i--) {
                    Annotation anno = null;
                    if (AnnotationList[i].GetType() == typeof(WidgetAnnotation))
                        anno = AnnotationList[i] as WidgetAnnotation;
                    else if (AnnotationList[i].GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
                        anno = AnnotationList[i] as Annotation;

                    ChartMouseEventArgs annoEventArgs = new ChartMouseEventArgs();
                    if ((anno != null)
                        && (annoEventArgs != null)
                        && (anno.IsPointInObject(p, annoEventArgs) == true)) {
                        anEventArg.Sender = anno;
                        anEventArg.SenderType = anno.GetType();
                        if (anno.TooltipText != String.Empty)
                            anEventArg.ToolTipText = anno.TooltipText;
                        foundHit = true;
                        break;
                    }
                }

                // Let's see which device is in this location.
                String devTip = anEventArg.ToolTipText == String.Empty ? String.Empty : anEventArg.ToolTipText;
                for (int i = this.DeviceList.Count - 1; i >= 0; i--) {
                    DeviceBase db = (DeviceBase)this.DeviceList[i];
                    // Devices are tested even after an annotation hit and receive the shared event
                    // arguments.
                    if (db.IsPointInObject(p, anEventArg) == true) {
                        foundHit = true;
                        // An annotation's tooltip takes precedence: if the device hit changed the
                        // text, the annotation's text is put back. A device's text stays only when
                        // the annotation pass left none.
                        if (devTip != String.Empty && anEventArg.ToolTipText != devTip) {
                            anEventArg.ToolTipText = devTip;
                        }
                        break;
                    }
                }

                // With no hit, the widget's own type and tooltip are reported and Sender is null.
                if (foundHit == false) {
                    anEventArg.Sender = null;
                    anEventArg.SenderType = this.GetType();
                    anEventArg.ToolTipText = TooltipText;
                }

                // The user event fires only when its enable flag is set; the tooltip event fires
                // only for mouse moves.
                if (DoesWidgetEventHaveHandler(eventType) == true)
                    FireWidgetMouseEvent(eventType, anEventArg);
                if (this.enableWidgetEventForToolTip && eventType == EventType.MouseMove)
                    MouseMoveWidgetEventForToolTip(this, anEventArg);
            } catch (Exception) { }
        }

        /// <summary>
        /// Reports whether the matching enable flag is set, not whether anyone is subscribed; event
        /// types not listed return false.
        /// </summary>
        private bool DoesWidgetEventHaveHandler(EventType eventType) {
            // Emit event depending on the type
            bool hasHandler = false;
            switch (eventType) {
                case EventType.MouseClick:
                    hasHandler = this.WidgetEventsToEnable.EnableWidgetMouseClickEvent;
                    break;
                case EventType.MouseHover:
                    hasHandler = this.WidgetEventsToEnable.EnableWidgetMouseHoverEvent;
                    break;
                case EventType.MouseMove:
                    hasHandler = this.WidgetEventsToEnable.EnableWidgetMouseMoveEvent;
                    break;
                case EventType.MouseWheel:
                    hasHandler = this.WidgetEventsToEnable.EnableWidgetMouseWheelEvent;
                    break;
            }

            return (hasHandler);
        }

        /// <summary>
        /// Events are invoked without a null check; the catch turns a missing subscriber, or an
        /// exception thrown by a handler, into a no-op.
        /// </summary>
        private void FireWidgetMouseEvent(EventType eventType, WidgetMouseEventArgs eventArgs) {
            // Emit event depending on the type
            try {
                switch (eventType) {
                    case EventType.MouseClick:
                        MouseClickWidgetEvent(this, eventArgs);
                        break;
                    case EventType.MouseHover:
                        MouseHoverWidgetEvent(this, eventArgs);
                        break;
                    case EventType.MouseMove:
                        MouseMoveWidgetEvent(this, eventArgs);
                        break;
                    case EventType.MouseWheel:
                        MouseWheelWidgetEvent(this, eventArgs);
                        break;
                }
            } catch (Exception) { }
        }
        #endregion

        #region Annotation Mutators
        /// <summary>
        /// Applies the flag to every annotation, matched by the two exact annotation types, and to
        /// every device.
        /// </summary>
        public void SetAllObjectsIsMovable(bool state) {
            for (int i = 0; i < propAnnotationList.Count; ++i) {
                Annotation anno = null;
                if (propAnnotationList[i].GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
                    anno = propAnnotationList[i] as Annotation;
                else if (propAnnotationList[i].GetType() == typeof(WidgetAnnotation))
                    anno = propAnnotationList[i] as WidgetAnnotation;

                anno.IsMovable = state;
            }

            foreach (DeviceBase db in this.DeviceList)
                db.IsMovable = state;
        }

        public void SetAllObjectsIsResizable(bool state) {
            for (int i = 0; i < propAnnotationList.Count; ++i) {
                Annotation anno = null;
                if (propAnnotationList[i].GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
                    anno = propAnnotationList[i] as Annotation;
                else if (propAnnotationList[i].GetType() == typeof(WidgetAnnotation))
                    anno = propAnnotationList[i] as WidgetAnnotation;
                anno.IsResizable = state;
            }
            foreach (DeviceBase db in this.DeviceList)
                db.IsResizable = state;
        }

        public void SetAllObjectsIsSelectable(bool state) {
            // The current selection is dropped first, raising a widget-selected event, so no
            // object stays selected while flags change.
            this.UnselectWidgetObject(true);

            for (int i = 0; i < propAnnotationList.Count; ++i) {
                Annotation anno = null;
                if (propAnnotationList[i].GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
                    anno = propAnnotationList[i] as Annotation;
                else if (propAnnotationList[i].GetType() == typeof(WidgetAnnotation))
                    anno = propAnnotationList[i] as WidgetAnnotation;
                anno.IsSelectable = state;
            }

            foreach (DeviceBase db in this.DeviceList)
                db.IsSelectable = state;
        }
        #endregion

        #region Event Defs and Pubsub

        #region WidgetSelectionChangedEvent
        // Declaration of the event handler.
        [Browsable(false)]
        public event WidgetSelectionChangedHandler WidgetSelectionChangedEvent;
        #endregion

        #region OnWidgetReadTemplateEvent
        /// <summary>
        /// Raised at the end of ReadWidgetProperties, after the full-size WidgetChangedEvent.
        /// </summary>
        [Browsable(false)]
        public event WidgetReadTemplateEventHandler WidgetReadTemplateEvent;
        #endregion

        #region WidgetChangedEvent
        // Declaration of the event handler.
        [Browsable(false)]
        public event WidgetChangedEventHandler WidgetChangedEvent;
        #endregion

        #region Widget Event handlers

        /* *
         * Widget Mouse Events - the user may ask for these events to be fired when something about the widget changes.
         */

        [Browsable(false)]
        public event WidgetMouseEventHandler MouseClickWidgetEvent;

        /// <summary>
        /// Like the other user mouse events, this fires only when WidgetEventsToEnable enables it;
        /// the sender is the widget and the args carry the object that was hit.
        /// </summary>
        [Browsable(false)]
        public event WidgetMouseEventHandler MouseMoveWidgetEvent;

        [Browsable(false)]
        public event WidgetMouseEventHandler MouseHoverWidgetEvent;

        [Browsable(false)]
        public event WidgetMouseEventHandler MouseWheelWidgetEvent;

        // Hidden events to allow us to perform mouse functions
        internal event WidgetMouseEventHandler MouseMoveWidgetEventForToolTip;


        /* *
         * Widget Paint Events - you can hook here to do your own drawing.
         */
        [Browsable(false)]
        public event PostPaintEventHandler OnPostPaintEvent;

        /// <summary>
        /// Raised in Paint after the background and border and before devices and annotations, with
        /// the clip already at the widget's bounds; the transform is reset once the handlers
        /// return.
        /// </summary>
        [Browsable(false)]
        public event PrePaintEventHandler OnPrePaintEvent;
        #endregion

        #endregion
    }
}

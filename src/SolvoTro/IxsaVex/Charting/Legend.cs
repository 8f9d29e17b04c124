/*
 * Describes a chart legend: layout settings, a list of LegendObject children (one per series or
 * per data point) and the painting of those children. ReconcileLegend rebuilds the child list from
 * the series drawings. The chart type helper creates the children, and ResizeLegendObjects lays
 * them out. Paint clips and translates the Graphics to the legend's area, re-sizes the children
 * and lets each one paint itself. Fields such as chartMarkerType, textRectangle, boxLocation and
 * textPainter are shared with LegendObject, which reads them while it is built and painted.
 * Settings persist two ways: an ordered XmlTextReader/XmlTextWriter stream, and an XmlDocument
 * form whose elements are each optional.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web.UI;
using System.ComponentModel;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary> Legend is the object that describes the color and name of each "plot" or "series" 
	/// in an <i>XYGraph</i>. </summary>
	[TypeConverter(typeof(SolvoTro.IxsaVex.Charting.LegendConverter))]
    [Browsable(true)]
    [Description("Expand to see the Legend Options")]
    [System.CLSCompliant(true)]
    public partial class Legend : VisualChartObject
	{
        private bool propReverseOrder = false;
        private bool propIconOutlineEnabled = true;
        /// <summary>
        /// Margins default to 5 and are internal, so the rest of the assembly can read them
        /// directly instead of going through the Margin properties.
        /// </summary>
        internal int propMarginLeft = 5;
        internal int propMarginRight = 5;
        internal int propMarginTop = 5;
        internal int propMarginBottom = 5;
        /// <summary>
        /// Matches the DefaultValue attribute on TooltipText, so an unchanged tooltip is treated as
        /// the default.
        /// </summary>
        internal string propTooltipText = "Legend";
        internal SmoothingMode legendSmoothingMode = SmoothingMode.AntiAlias;
		private LegendBoxAlignment	boxAlignment = LegendBoxAlignment.LeftCenter;
		/// <summary>
		/// The NumberOfColumns setter keeps this at 1 or more, but the int constructor assigns it
		/// directly without that check.
		/// </summary>
		private int numColumns = 1;
		private bool displayHorizontal = false;
		/// <summary>
		/// Has no initializer; both constructors assign it, and ShouldSerializeBoxSize treats 27x20
		/// as its default.
		/// </summary>
		private Size boxSize;
        private Size legendObjectSize;
		private bool autoTextColor = true;
		private LegendBoxMode boxMode = LegendBoxMode.IconsOn;
		/// <summary>
		/// Set by ReconcileLegend before any LegendObject is built; LegendObject uses it in place
		/// of MarkerType.CurChartType when a series asks for the chart's own marker.
		/// </summary>
		internal MarkerType chartMarkerType;
		/// <summary>
		/// LegendObject.PaintBoxes draws the box at this point, and LegendObject.Paint draws the
		/// name in textRectangle. Both are in each LegendObject's coordinates after it has
		/// translated to its own Location.
		/// </summary>
		internal Point boxLocation;
		internal Rectangle textRectangle;
		internal TextPainter textPainter;
		/// <summary>
		/// Replaced by a new list in ReconcileLegend and filled through AddLegendObject; Paint
		/// draws the items in list order.
		/// </summary>
		private ArrayList legendObjects;

        /// <summary>
        /// Returns the text painter object used by the Legend
        /// </summary>
        [Category("TextFormat")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]
        [Browsable(true)]
        [Description("Expand to see properties that control the display of text in the legend.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TextPainter TextFormat
        {
            // Returns the painter instance itself, so edits made through TextFormat change the
            // legend's text drawing directly.
            get { return textPainter; }
        }

        /// <summary>
		/// Defines the size of the box for all legend items..
		///</summary>
		[Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Legend")]
        [Description("Defines the size of the box for all legend items..")]
        [NotifyParentProperty(true)]
		public Size BoxSize
		{
			get {return boxSize;}
			set 
			{
				// The check means assigning the current size raises no change event; a real change
				// invalidates the whole legend rectangle.
				if (boxSize != value)
				{
					boxSize = value;
					FireChangedEvent(Rectangle);
				}
			}
		}

        /// <summary>
        /// Found by the designer through the ShouldSerialize naming pattern: the size is persisted
        /// only when it differs from 27x20. For example, 27x20 gives false and 30x20 gives true.
        /// </summary>
        private bool ShouldSerializeBoxSize()
        {
            Size defaultSize = new Size(27, 20);
            return !boxSize.Equals(defaultSize);
        }

        /// <summary> Determines whether or not to display the box/icon with the legend item text. </summary>
        [Category("Legend")]
        [DefaultValue(LegendBoxMode.IconsOn)]
        [Description("Determines whether or not to display the box/icon with the legend item text.")]
        [Browsable(true)]
		[NotifyParentProperty(true)]
        public LegendBoxMode BoxMode
        {
            get {return boxMode;}
            // Only a real change fires the event; LegendObject.Paint switches on this value to
            // draw an icon, a filled box or nothing.
            set {if (boxMode != value)
				 {
					boxMode = value;
					FireChangedEvent(Rectangle);
				 }
			}
        }

        /// <summary> Determins the position of the box relative to the legend item text.</summary>
		[NotifyParentProperty(true)]
        [Browsable(true)]
        [Category("Legend")]
        [DefaultValue(LegendBoxAlignment.LeftCenter)]
        [Description("Determins the position of the box relative to the legend item text.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public LegendBoxAlignment BoxAlignment {
            get {return boxAlignment;}
            set {if (boxAlignment != value)
				 {
					boxAlignment = value;
					// AlignBoxes runs before the event is fired, so box positions already match
					// the new alignment when the repaint happens.
					AlignBoxes();
					FireChangedEvent(Rectangle);
				}
			}
        }

        /// <summary> Defines the number of columns in the legend.</summary>
		[NotifyParentProperty(true)]
        [Browsable(true)]
        [Description("Defines the number of columns in the legend.")]
        [DefaultValue(1)]
        [Category("NumberOfColumns")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int NumberOfColumns {
            get {return numColumns;}
            // A zero or negative value is silently ignored and the old count kept, with no
            // exception and no event; for example, setting 0 when the count is 3 leaves it at 3.
            set {if ((numColumns != value) && value > 0)
				 {
					 numColumns = value;
					 FireChangedEvent(Rectangle);
				 }
			}
        }

        /// <summary> Set this property to true to display all of the legend items horizontally in one row. 
		/// This property takes precedence over the NumberOfColumns property. </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        [Description("Set this property to true to display all of the legend items horizontally in one row.")]
        [Category("Legend")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool DisplayHorizontal {
            get {return displayHorizontal;}
            // When this is true, LegendConverter hides the "NumberOfColumns" category in the
            // property grid, because the one-row layout takes precedence.
            set {if (displayHorizontal != value)
				{
					displayHorizontal = value;
					FireChangedEvent(Rectangle);
				}
			}
        }

        /// <summary> Set this property to true to display the legend items in the reverse order. </summary>
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Set this property to true to display the legend items in the reverse order.")]
        [Category("Legend")]
        [DefaultValue(false)]
        public bool ReverseOrder
        {
            get { return propReverseOrder; }
            // Has no equality check, so every assignment asks for a layout recalculation, even
            // with the same value; a reorder moves items rather than just repainting them.
            set { propReverseOrder = value; FireRecalcLayoutEvent(); }
        }

        /// <summary> Set this property to true to outline the legend icons and boxes if they are turned on.  Default value is true. </summary>
        [DefaultValue(true)]
        [Description("Set this property to true to outline the legend icons and boxes if they are turned on.")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Legend")]
        [NotifyParentProperty(true)]
        [Browsable(true)]
        public bool IconOutlineEnabled
        {
            get { return propIconOutlineEnabled; }
            set
            {
                // PaintBoxes reads this to decide whether to outline each box with a 1-pixel black
                // pen.
                if (propIconOutlineEnabled != value)
                {
                    propIconOutlineEnabled = value;
                    FireChangedEvent(Rectangle);
                }
            }
        }

        /// <summary> Defines the left margin within the legend object's drawing area.</summary>
        [Description("Defines the left margin within the legend object's drawing area.")]
        [Browsable(true)]
        [DefaultValue(5)]
		[Category("Legend")]
		[NotifyParentProperty(true)]
        public int MarginLeft
        {
            get { return propMarginLeft; }
            set
            {
                // Margin setters check neither range nor equality: any value, including a negative
                // one, is stored and a change event fires with no invalidation rectangle.
                propMarginLeft = value;
                FireChangedEvent();
            }
        }

        /// <summary> Defines the right margin within the legend object's drawing area.</summary>
        [Category("Legend")]
        [DefaultValue(5)]
        [Description("Defines the right margin within the legend object's drawing area.")]
        [NotifyParentProperty(true)]
        [Browsable(true)]
        public int MarginRight
        {
            get { return propMarginRight; }
            set
            {
                propMarginRight = value;
                FireChangedEvent();
            }
        }

        /// <summary> Defines the top margin within the legend object's drawing area.</summary>
        [Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Defines the top margin within the legend object's drawing area.")]
        [DefaultValue(5)]
		[Category("Legend")]
        public int MarginTop
        {
            get { return propMarginTop; }
            set
            {
                propMarginTop = value;
                FireChangedEvent();
            }
        }

        /// <summary> Defines the bottom margin within the legend object's drawing area.</summary>
        [DefaultValue(5)]
        [Description("Defines the bottom margin within the legend object's drawing area.")]
        [Category("Legend")]
		[NotifyParentProperty(true)]
        [Browsable(true)]
        public int MarginBottom
        {
            get { return propMarginBottom; }
            set
            {
                propMarginBottom = value;
                FireChangedEvent();
            }
        }

        /// <summary> Setting this property to true will color the legend item text color to the same color as the series
		/// it represents.  Setting it to false will color the legend item's text black.</summary>
        [Category("Legend")]
        [Browsable(true)]
		[Description("Setting this property to true will color the legend item text color to the same color as the series it represents.")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        public bool AutoTextColor
        {
            get { return autoTextColor; }
            set
            {
                // When true, LegendObject.Paint passes the series colour to DrawString; when
                // false, the painter's own colour is used.
                if (autoTextColor != value)
                {
                    autoTextColor = value;
                    FireChangedEvent(Rectangle);
                }
            }
        }

        /// <summary> Indicates the text to display in the popup tooltip. </summary>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Indicates the text to display in the popup tooltip.")]
        [DefaultValue("Legend")]
		[NotifyParentProperty(true)]
        [Browsable(true)]
        public string TooltipText
        {
            get { return propTooltipText; }
            // No event is raised, because the text is read only during hit-testing
            // (IsPointInObject) and image-map output.
            set { propTooltipText = value; }
        }

        /// <summary>
        /// Modifies smoothing mode (anti-aliasing) of lines and curves of chart.
        /// </summary>
        [Description("Modifies smoothing mode (anti-aliasing) of lines and curves of chart.")]
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(SmoothingMode.AntiAlias)]
        [NotifyParentProperty(true)]
        public SmoothingMode SmoothingMode
        {
            get { return legendSmoothingMode; }
            set
            {
                // SmoothingMode.Invalid has the value -1; it is stored as None, so the stored mode
                // is never Invalid.
                if ((int)value == -1)
                {
                    value = SmoothingMode.None;
                }
                legendSmoothingMode = value;
            }
        }





		/// <summary> Constructs a legend with all parameters defined.</summary>
		public Legend(bool newDisplayHorizontal, LegendBoxAlignment newBoxAlignment, Size newBoxSize)
		{
			// A horizontal legend always starts with one column, because DisplayHorizontal
			// overrides the column count.
			boxSize			= newBoxSize;
			numColumns			= 1;
			displayHorizontal 	= newDisplayHorizontal;
			boxAlignment		= newBoxAlignment;
			// Runs after the fields above are assigned, so any value it sets for these fields
			// wins.
			CommonConstructorDefaults();
		}

		/// <summary> Constructs a legend with all parameters defined.</summary>
		public Legend(int newNumberOfColumns, LegendBoxAlignment newBoxAlignment, Size newBoxSize)
		{
			boxSize			= newBoxSize;
			// Assigned directly, bypassing the positive-value check and the change event of
			// NumberOfColumns.
			numColumns			= newNumberOfColumns;
			displayHorizontal	= false;
			boxAlignment		= newBoxAlignment;
			CommonConstructorDefaults();
		}

		protected override CoupleToObject GetCoupleToObjectType()
		{
			// Identifies this object as the legend to the base class's coupling logic.
			return CoupleToObject.Legend;
		}

		 /// <summary> Reconciles the legend with a new list of series drawings by removing any stale legend objects
		/// and creating any new ones as necessary. </summary>
		internal void ReconcileLegend(SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper)
		{
			// Starting from a new list drops every LegendObject from the previous series set, so
			// stale entries cannot survive.
			legendObjects = new ArrayList();
			// This must be set before InstantiateLegendObjects. Each LegendObject constructor
			// reads chartMarkerType to replace MarkerType.CurChartType.
			chartMarkerType = chartTypeHelper.GetDefaultMarkerType();
			// Use the chart's virtual method to create the LegendObjects, which
			//  call the series appropriate method.
			chartTypeHelper.InstantiateLegendObjects(this, seriesDrawingList);
			// Size the boxes and figure out their locations within the legend.
			ResizeLegendObjects();
			// Fired after resizing, so the repaint sees the new children in their final layout.
			FireChangedEvent(this.Rectangle);
		}

		 
		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			if (IsVisible)
			{
				try
				{
					// An area is written only when a URL, tooltip or extra string exists. A null
					// string throws here and is swallowed by the catch, so nothing is written.
					if (this.ImageMapUrl.Length >0 || this.TooltipText.Length > 0 || this.ImageMapExtraString.Length > 0)
					{
						// The area covers the whole legend rectangle; individual items get no
						// separate areas here.
						WriteImageMapRect(output, Rectangle, this.ImageMapUrl, this.TooltipText, this.ImageMapExtraString);
					}
				}
				catch
				{
					// Do nothing
				}
			}
		}
		 

		 
		public override void Paint(PaintEventArgs e)
		{
            base.Paint(e);
			if (IsVisible)
			{
				// resize the legend objects in case they've changed
				ResizeLegendObjects();

				// Clip to the legend drawing area.
				Graphics g = e.Graphics;

				// Copies of the current clip and transform are kept so that both can be put back;
				// the using blocks dispose the copies afterwards.
				using (Region prevClip = g.Clip)
				{
					using (Matrix prevTransform = g.Transform)
					{
						// The clip is set before the translate, so the rectangle is in the
						// parent's coordinates; Intersect keeps any clip that was already active.
						g.SetClip(new Rectangle(this.Location, this.Size), CombineMode.Intersect);
						// After this translate, each LegendObject draws relative to the legend's
						// top-left corner.
						g.TranslateTransform(this.Location.X, this.Location.Y);

						// Iterate through each LegendObject and call its Paint() method. Note that we don't make
						//  the same assumption for LegendObjects as we do for SeriesDrawings; the Paint() methods
						//  on these child of Legend will do their own translates, rotates, and scales as necessary.
						foreach (LegendObject legendObj in legendObjects)
						{
							legendObj.Paint(e);
						}

						// Restored inside the using block, because prevTransform is disposed when
						// the block ends.
						g.Transform = prevTransform;
					}
					g.Clip = prevClip;
				}
			}
		}

		/// <summary> Adds a LegendObject to our collection of child LegendObjects. </summary>
		internal void AddLegendObject(LegendObject legendObject)
		{
			// Call order sets drawing order, because Paint walks the list front to back.
			legendObjects.Add(legendObject);
		}

		public override bool IsPointInObject(Point p, ChartMouseEventArgs chartArgs)
		{
			bool found;

			// The base point test alone decides a hit; chartArgs is passed only so it can be
			// filled in below.
			found = base.IsPointInObject(p);

			if (found)
			{
				// The sender details and tooltip are written only on a hit, so on a miss chartArgs
				// is left for other objects to fill in.
				chartArgs.Sender = this;
				chartArgs.SenderType = this.GetType();
				chartArgs.ToolTipText = propTooltipText;
			}
			
			return found;
		}

        protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            try
            {
                // The order of these elements must match SerializeFromElement exactly, because the
                // reader pulls elements in sequence. ReverseOrder, IconOutlineEnabled and
                // TooltipText are not part of this format.
                base.SerializeToElement(writer, flags);
                writer.WriteElementString("boxWidth", BoxSize.Width.ToString());
                writer.WriteElementString("boxHeight", BoxSize.Height.ToString());
                writer.WriteElementString("boxMode", this.BoxMode.ToString());
                writer.WriteElementString("boxAlignment", this.BoxAlignment.ToString());
                writer.WriteElementString("numberOfColumns", NumberOfColumns.ToString());
                writer.WriteElementString("displayHorizontal", DisplayHorizontal.ToString());
                writer.WriteElementString("marginLeft", MarginLeft.ToString());
                writer.WriteElementString("marginRight", MarginRight.ToString());
                writer.WriteElementString("marginTop", MarginTop.ToString());
                writer.WriteElementString("marginBottom", MarginBottom.ToString());
                writer.WriteElementString("autoTextColor", AutoTextColor.ToString());
                TextFormat.SerializeToTemplate(writer, flags, "text");
            }
            catch (Exception )
            {

            }
        }

        protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            try
            {
                base.SerializeFromElement(reader, flags);
                // Each ReadElementString expects the next element to have exactly this name. A
                // wrong or missing element throws, the catch ends the read, and properties already
                // set keep their new values.
                int width = Convert.ToInt32(reader.ReadElementString("boxWidth"));
                int height = Convert.ToInt32(reader.ReadElementString("boxHeight"));
                // Goes through the setter, so a changed size also raises a change event.
                this.BoxSize = new Size(width, height);
                // The case-insensitive parse accepts, for example, "iconson" as IconsOn.
                this.BoxMode = (LegendBoxMode)Enum.Parse(typeof(LegendBoxMode), reader.ReadElementString("boxMode"), true);
                this.BoxAlignment = (LegendBoxAlignment)Enum.Parse(typeof(LegendBoxAlignment), reader.ReadElementString("boxAlignment"), true);
                // A stored value of 0 or less is dropped by the setter, leaving the current column
                // count.
                this.NumberOfColumns = Convert.ToInt32(reader.ReadElementString("numberOfColumns"));
                this.DisplayHorizontal = Convert.ToBoolean(reader.ReadElementString("displayHorizontal"));
                this.MarginLeft = Convert.ToInt32(reader.ReadElementString("marginLeft"));
                this.MarginRight = Convert.ToInt32(reader.ReadElementString("marginRight"));
                this.MarginTop = Convert.ToInt32(reader.ReadElementString("marginTop"));
                this.MarginBottom = Convert.ToInt32(reader.ReadElementString("marginBottom"));
                this.AutoTextColor = Convert.ToBoolean(reader.ReadElementString("autoTextColor"));
                TextFormat.SerializeFromTemplate(reader, flags, "text");
            }
            catch (Exception )
            {
            }
        }

        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                // With IgnoreLegend set, the element gets nothing from the legend at all, not even
                // the base properties.
                if (flags.IgnoreLegend)
                {
                    return;
                }
                // The base writer receives separate flags to skip the legend's size and location.
                base.WriteToXmlNodeWithIgnore(doc, flags, element, flags.IgnoreLegendSize, flags.IgnoreLegendLocation);
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "BoxSize"))
                {
                    // Width and height share one check, so they are either written together or
                    // both omitted.
                    XmlHelper.WriteElementString(doc, element, "boxWidth", BoxSize.Width.ToString());
                    XmlHelper.WriteElementString(doc, element, "boxHeight", BoxSize.Height.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "BoxMode"))
                {
                    XmlHelper.WriteElementString(doc, element, "boxMode", this.BoxMode.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "BoxAlignment"))
                {
                    XmlHelper.WriteElementString(doc, element, "boxAlignment", this.BoxAlignment.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "NumberOfColumns"))
                {
                    XmlHelper.WriteElementString(doc, element, "numberOfColumns", NumberOfColumns.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "DisplayHorizontal"))
                {
                    XmlHelper.WriteElementString(doc, element, "displayHorizontal", DisplayHorizontal.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "ReverseOrder"))
                {
                    // This format also covers ReverseOrder, IconOutlineEnabled and TooltipText,
                    // which the stream format leaves out.
                    XmlHelper.WriteElementString(doc, element, "reverseOrder", ReverseOrder.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "IconOutlineEnabled"))
                {
                    XmlHelper.WriteElementString(doc, element, "iconOutlineEnabled", IconOutlineEnabled.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginLeft"))
                {
                    XmlHelper.WriteElementString(doc, element, "marginLeft", MarginLeft.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginRight"))
                {
                    XmlHelper.WriteElementString(doc, element, "marginRight", MarginRight.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginTop"))
                {
                    XmlHelper.WriteElementString(doc, element, "marginTop", MarginTop.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "MarginBottom"))
                {
                    XmlHelper.WriteElementString(doc, element, "marginBottom", MarginBottom.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "AutoTextColor"))
                {
                    XmlHelper.WriteElementString(doc, element, "autoTextColor", AutoTextColor.ToString());
                }
                if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
                {
                    XmlHelper.WriteElementString(doc, element, "tooltipText", TooltipText.ToString());
                }
                // TextFormat builds its own "text" child; a null result means it had nothing to
                // write, so nothing is appended.
                XmlNode node = TextFormat.WriteProperties(doc, flags, "text");
                if (node != null)
                {
                    element.AppendChild(node);
                }
            }
            catch (Exception )
            {

            }
        }

        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                if (flags.IgnoreLegend)
                {
                    return;
                }
                // Must match the write side: the same size and location flags decide what the base
                // class reads.
                base.ReadFromXmlNodeWithIgnore(node, flags, flags.IgnoreLegendSize, flags.IgnoreLegendLocation);
                // Missing dimensions fall back to the current values, so one can be given alone.
                // For example, with a current size of 27x20 and only boxHeight=15, the result is
                // 27x15.
                int width = BoxSize.Width;
                if (XmlHelper.DoesElementExist(node, "boxWidth"))
                {
                    width = XmlHelper.ReadElementInt(node, "boxWidth");
                }
                int height = BoxSize.Height;
                if (XmlHelper.DoesElementExist(node, "boxHeight"))
                {
                    height = XmlHelper.ReadElementInt(node, "boxHeight");
                }
                // Assigned even when neither element exists; the setter then sees an equal size
                // and does nothing.
                this.BoxSize = new Size(width, height);
                if (XmlHelper.DoesElementExist(node, "boxMode"))
                {
                    this.BoxMode = (LegendBoxMode)Enum.Parse(typeof(LegendBoxMode), XmlHelper.ReadElementString(node, "boxMode"), true);
                }
                if (XmlHelper.DoesElementExist(node, "boxAlignment"))
                {
                    // The BoxAlignment setter also calls AlignBoxes, so reading this element moves
                    // the boxes.
                    this.BoxAlignment = (LegendBoxAlignment)Enum.Parse(typeof(LegendBoxAlignment), XmlHelper.ReadElementString(node, "boxAlignment"), true);
                }
                if (XmlHelper.DoesElementExist(node, "numberOfColumns"))
                {
                    this.NumberOfColumns = XmlHelper.ReadElementInt(node, "numberOfColumns");
                }
                if (XmlHelper.DoesElementExist(node, "displayHorizontal"))
                {
                    this.DisplayHorizontal = XmlHelper.ReadElementBoolean(node, "displayHorizontal");
                }
                if (XmlHelper.DoesElementExist(node, "reverseOrder"))
                {
                    // Each assignment goes through the setter; this one always asks for a layout
                    // recalculation.
                    this.ReverseOrder = XmlHelper.ReadElementBoolean(node, "reverseOrder");
                }
                if (XmlHelper.DoesElementExist(node, "iconOutlineEnabled"))
                {
                    this.IconOutlineEnabled = XmlHelper.ReadElementBoolean(node, "iconOutlineEnabled");
                }
                if (XmlHelper.DoesElementExist(node, "marginLeft"))
                {
                    this.MarginLeft = XmlHelper.ReadElementInt(node, "marginLeft");
                }
                if (XmlHelper.DoesElementExist(node, "marginRight"))
                {
                    this.MarginRight = XmlHelper.ReadElementInt(node, "marginRight");
                }
                if (XmlHelper.DoesElementExist(node, "marginTop"))
                {
                    this.MarginTop = XmlHelper.ReadElementInt(node, "marginTop");
                }
                if (XmlHelper.DoesElementExist(node, "marginBottom"))
                {
                    this.MarginBottom = XmlHelper.ReadElementInt(node, "marginBottom");
                }
                if (XmlHelper.DoesElementExist(node, "autoTextColor"))
                {
                    this.AutoTextColor = XmlHelper.ReadElementBoolean(node, "autoTextColor");
                }
                if (XmlHelper.DoesElementExist(node, "text"))
                {
                    // The "text" child is handed to the painter, which reads its own settings from
                    // it.
                    TextFormat.ReadProperties(XmlHelper.GetChildNode(node, "text"), flags);
                }
                if (XmlHelper.DoesElementExist(node, "tooltipText"))
                {
                    // Read last, so an exception in any earlier step leaves the tooltip unchanged.
                    TooltipText = XmlHelper.ReadElementString(node, "tooltipText");
                }
            }
            catch (Exception )
            {

            }
        }

        /// <summary>
        /// Forwards a text-format change upward after setting InvalidateRect to the whole legend
        /// rectangle, so the full legend area is redrawn and not just the area the painter
        /// reported.
        /// </summary>
        private void HandleMyTextPainterEvent(object sender, PropertyEventArgs e)
        {
            // Set InvalidateRect
            e.InvalidateRect = this.Rectangle;
            // Pass it along
            FirePropertyChangedEvent(e);
        }
	}
}

/*
 * Holds the switches that decide which groups of chart properties a template read or write skips,
 * plus three behaviour switches: IgnoreDefaults, ReconcileAxisBeforeReadingProperties and
 * ClearAnnotations. Each switch is a virtual property over an internal field, so code in the
 * assembly can also set the field directly and so bypass an overriding setter. WriteProperties
 * always emits all 35 switches as child elements, while ReadProperties restores only the elements
 * it finds, so a node holding fewer switches still loads and leaves the rest at their current
 * values. SetAllIgnoreFlags sets the 32 Ignore switches together, and ExpandableObjectConverter
 * makes a property grid show an instance as an expandable node of its owner.
 */
using System;
using System.Xml;
using System.ComponentModel;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Switches that choose which groups of a chart's properties are read from or written to a
	/// template (XML). Each switch is also written to and read from XML by WriteProperties and
	/// ReadProperties, under its own name with a lower-case first letter.
	/// Written from its callers (Chart.ReadProperties, GetAllChartPropertyFlags, TemplateWidgetFlags).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TemplateFlags
	{
		/// <summary>
		/// Each initializer must equal the DefaultValue attribute of its property. A property grid
		/// compares the value against that attribute to show it as changed and to offer Reset, so a
		/// mismatch makes a freshly built instance look modified.
		/// </summary>
		internal bool propIgnoreDefaults = true;
		/// <summary>
		/// This is not an Ignore switch, so SetAllIgnoreFlags leaves it unchanged.
		/// </summary>
		internal bool propReconcileAxisBeforeReadingProperties = false;
		internal bool propIgnoreChartSize = false;
		/// <summary>
		/// This sits apart from IgnoreChartSize and IgnoreChartType, so the chart's size and type
		/// can still be carried while its other properties are skipped.
		/// </summary>
		internal bool propIgnoreChartProperties = false;
		internal bool propIgnoreChartType = false;
		/// <summary>
		/// The series group starts with defaults, drawing properties and names carried, while
		/// trends start ignored.
		/// </summary>
		internal bool propIgnoreSeriesDefaults = false;
		internal bool propIgnoreSeriesDrawingProperties = false;
		internal bool propIgnoreSeriesName = false;
		/// <summary>
		/// Trends are ignored by default even though the other series switches are off, so a
		/// default template carries series settings without their trends.
		/// </summary>
		internal bool propIgnoreTrends = true;
		/// <summary>
		/// The grid group has one switch for the whole grid and two for its size and location, all
		/// false by default. The cage switch shares the Grid category but starts true.
		/// </summary>
		internal bool propIgnoreGrid = false;
		internal bool propIgnoreGridSize = false;
		internal bool propIgnoreGridLocation = false;
		internal bool propIgnoreCage = true;
		/// <summary>
		/// Of all the axes, only X and Y are carried by default. The prime, 3D, pie, angular,
		/// radial, radar and funnel axes below all start ignored, so a default template holds no
		/// settings for them.
		/// </summary>
		internal bool propIgnoreXAxis = false;
		internal bool propIgnoreYAxis = false;
		internal bool propIgnoreXPrimeAxis = true;
		internal bool propIgnoreYPrimeAxis = true;
		/// <summary>
		/// The three 3D axes have independent switches, so one of them can be carried without the
		/// others.
		/// </summary>
		internal bool propIgnore3DXAxis = true;
		internal bool propIgnore3DYAxis = true;
		internal bool propIgnore3DZAxis = true;
		internal bool propIgnorePieAxis = true;
		internal bool propIgnoreAngularAxis = true;
		internal bool propIgnoreRadialAxis = true;
		internal bool propIgnoreRadarAxis = true;
		internal bool propIgnoreFunnelAxis = true;
		/// <summary>
		/// The legend and the title follow the grid's pattern: one switch for the whole element,
		/// then separate switches for its size and its location, all false by default.
		/// </summary>
		internal bool propIgnoreLegend = false;
		internal bool propIgnoreLegendSize = false;
		internal bool propIgnoreLegendLocation = false;
		internal bool propIgnoreChartTitle = false;
		internal bool propIgnoreChartTitleSize = false;
		internal bool propIgnoreChartTitleLocation = false;
		/// <summary>
		/// Quick layout starts ignored, unlike the legend and title sizes and locations, which are
		/// carried by default.
		/// </summary>
		internal bool propIgnoreQuickLayout = true;
		/// <summary>
		/// Annotations are carried by default but their layout is not. With the defaults, a read
		/// brings in the template's annotations without the layout stored for them.
		/// </summary>
		internal bool propIgnoreAnnotations = false;
		internal bool propIgnoreAnnotationLayout = true;
		/// <summary>
		/// This is not an Ignore switch. SetAllIgnoreFlags leaves it alone, so only a direct set or
		/// a clearAnnotations element changes it.
		/// </summary>
		internal bool propClearAnnotations = false;

		/// <summary>
		/// Does no setup: every switch takes its field initializer, which is the value each
		/// DefaultValue attribute states.
		/// </summary>
		public TemplateFlags() { }

		/// <summary>
		/// WriteProperties below writes every switch whatever its value, including this one, so
		/// this switch does not thin out this class's own node.
		/// </summary>
		[Category("Chart"),Description("Will not write values equal to their defaults when true."),DefaultValue(true)]
		public virtual bool IgnoreDefaults { get { return propIgnoreDefaults; } set { propIgnoreDefaults = value; } }
		/// <summary>
		/// Like IgnoreDefaults and ClearAnnotations, this switch sits outside the bulk setter, so
		/// SetAllIgnoreFlags keeps its value.
		/// </summary>
		[Category("Chart"),Description("Activates the axes of the chart type read before the axis properties are read when true."),DefaultValue(false)]
		public virtual bool ReconcileAxisBeforeReadingProperties { get { return propReconcileAxisBeforeReadingProperties; } set { propReconcileAxisBeforeReadingProperties = value; } }
		[Category("Chart"),Description("Will not read or write Chart size when true."),DefaultValue(false)]
		public virtual bool IgnoreChartSize { get { return propIgnoreChartSize; } set { propIgnoreChartSize = value; } }
		/// <summary>
		/// The switch covers the chart's general properties only. Size and type have their own
		/// switches, which keep their values when this one is set.
		/// </summary>
		[Category("Chart"),Description("Will not read or write Chart properties when true."),DefaultValue(false)]
		public virtual bool IgnoreChartProperties { get { return propIgnoreChartProperties; } set { propIgnoreChartProperties = value; } }
		[Category("Chart"),Description("Will not read or write Chart type when true."),DefaultValue(false)]
		public virtual bool IgnoreChartType { get { return propIgnoreChartType; } set { propIgnoreChartType = value; } }
		[Category("Series"),Description("Will not read or write Series defaults when true."),DefaultValue(false)]
		public virtual bool IgnoreSeriesDefaults { get { return propIgnoreSeriesDefaults; } set { propIgnoreSeriesDefaults = value; } }
		[Category("Series"),Description("Will not read or write Series drawing properties when true."),DefaultValue(false)]
		public virtual bool IgnoreSeriesDrawingProperties { get { return propIgnoreSeriesDrawingProperties; } set { propIgnoreSeriesDrawingProperties = value; } }
		[Category("Series"),Description("Will not read or write Series names when true."),DefaultValue(false)]
		public virtual bool IgnoreSeriesName { get { return propIgnoreSeriesName; } set { propIgnoreSeriesName = value; } }
		[Category("Series"),Description("Will not read or write Trends when true."),DefaultValue(true)]
		public virtual bool IgnoreTrends { get { return propIgnoreTrends; } set { propIgnoreTrends = value; } }
		[Category("Grid"),Description("Will not read or write Grid when true."),DefaultValue(false)]
		public virtual bool IgnoreGrid { get { return propIgnoreGrid; } set { propIgnoreGrid = value; } }
		[Category("Grid"),Description("Will not read or write Grid size when true."),DefaultValue(false)]
		public virtual bool IgnoreGridSize { get { return propIgnoreGridSize; } set { propIgnoreGridSize = value; } }
		[Category("Grid"),Description("Will not read or write Grid location when true."),DefaultValue(false)]
		public virtual bool IgnoreGridLocation { get { return propIgnoreGridLocation; } set { propIgnoreGridLocation = value; } }
		/// <summary>
		/// The cage sits in the Grid category, but it is a separate switch: IgnoreGrid false with
		/// the default IgnoreCage true still skips the cage.
		/// </summary>
		[Category("Grid"),Description("Will not read or write Cage when true."),DefaultValue(true)]
		public virtual bool IgnoreCage { get { return propIgnoreCage; } set { propIgnoreCage = value; } }
		[Category("Axis"),Description("Will not read or write X axis when true."),DefaultValue(false)]
		public virtual bool IgnoreXAxis { get { return propIgnoreXAxis; } set { propIgnoreXAxis = value; } }
		[Category("Axis"),Description("Will not read or write Y axis when true."),DefaultValue(false)]
		public virtual bool IgnoreYAxis { get { return propIgnoreYAxis; } set { propIgnoreYAxis = value; } }
		/// <summary>
		/// The prime axes default to true, so setting IgnoreXAxis false alone does not bring in the
		/// X prime axis.
		/// </summary>
		[Category("Axis"),Description("Will not read or write X prime axis when true."),DefaultValue(true)]
		public virtual bool IgnoreXPrimeAxis { get { return propIgnoreXPrimeAxis; } set { propIgnoreXPrimeAxis = value; } }
		[Category("Axis"),Description("Will not read or write Y prime axis when true."),DefaultValue(true)]
		public virtual bool IgnoreYPrimeAxis { get { return propIgnoreYPrimeAxis; } set { propIgnoreYPrimeAxis = value; } }
		[Category("Axis"),Description("Will not read or write 3D X axis when true."),DefaultValue(true)]
		public virtual bool Ignore3DXAxis { get { return propIgnore3DXAxis; } set { propIgnore3DXAxis = value; } }
		[Category("Axis"),Description("Will not read or write 3D Y axis when true."),DefaultValue(true)]
		public virtual bool Ignore3DYAxis { get { return propIgnore3DYAxis; } set { propIgnore3DYAxis = value; } }
		[Category("Axis"),Description("Will not read or write 3D Z axis when true."),DefaultValue(true)]
		public virtual bool Ignore3DZAxis { get { return propIgnore3DZAxis; } set { propIgnore3DZAxis = value; } }
		[Category("Axis"),Description("Will not read or write Pie axis when true."),DefaultValue(true)]
		public virtual bool IgnorePieAxis { get { return propIgnorePieAxis; } set { propIgnorePieAxis = value; } }
		[Category("Axis"),Description("Will not read or write Angular axis when true."),DefaultValue(true)]
		public virtual bool IgnoreAngularAxis { get { return propIgnoreAngularAxis; } set { propIgnoreAngularAxis = value; } }
		[Category("Axis"),Description("Will not read or write Radial axis when true."),DefaultValue(true)]
		public virtual bool IgnoreRadialAxis { get { return propIgnoreRadialAxis; } set { propIgnoreRadialAxis = value; } }
		[Category("Axis"),Description("Will not read or write Radar axis when true."),DefaultValue(true)]
		public virtual bool IgnoreRadarAxis { get { return propIgnoreRadarAxis; } set { propIgnoreRadarAxis = value; } }
		[Category("Axis"),Description("Will not read or write Funnel axis when true."),DefaultValue(true)]
		public virtual bool IgnoreFunnelAxis { get { return propIgnoreFunnelAxis; } set { propIgnoreFunnelAxis = value; } }
		[Category("Legend"),Description("Will not read or write Legend when true."),DefaultValue(false)]
		public virtual bool IgnoreLegend { get { return propIgnoreLegend; } set { propIgnoreLegend = value; } }
		[Category("Legend"),Description("Will not read or write Legend size when true."),DefaultValue(false)]
		public virtual bool IgnoreLegendSize { get { return propIgnoreLegendSize; } set { propIgnoreLegendSize = value; } }
		[Category("Legend"),Description("Will not read or write Legend location when true."),DefaultValue(false)]
		public virtual bool IgnoreLegendLocation { get { return propIgnoreLegendLocation; } set { propIgnoreLegendLocation = value; } }
		[Category("Title"),Description("Will not read or write Chart title when true."),DefaultValue(false)]
		public virtual bool IgnoreChartTitle { get { return propIgnoreChartTitle; } set { propIgnoreChartTitle = value; } }
		[Category("Title"),Description("Will not read or write Chart title size when true."),DefaultValue(false)]
		public virtual bool IgnoreChartTitleSize { get { return propIgnoreChartTitleSize; } set { propIgnoreChartTitleSize = value; } }
		[Category("Title"),Description("Will not read or write Chart title location when true."),DefaultValue(false)]
		public virtual bool IgnoreChartTitleLocation { get { return propIgnoreChartTitleLocation; } set { propIgnoreChartTitleLocation = value; } }
		/// <summary>
		/// Like the other switches that default to true, this one goes to false on
		/// SetAllIgnoreFlags(false), so that call gives more than a fresh instance carries.
		/// </summary>
		[Category("Layout"),Description("Will not read or write Quick layout when true."),DefaultValue(true)]
		public virtual bool IgnoreQuickLayout { get { return propIgnoreQuickLayout; } set { propIgnoreQuickLayout = value; } }
		[Category("Annotation"),Description("Will not read or write Annotations when true."),DefaultValue(false)]
		public virtual bool IgnoreAnnotations { get { return propIgnoreAnnotations; } set { propIgnoreAnnotations = value; } }
		/// <summary>
		/// The default pairing is IgnoreAnnotations false with IgnoreAnnotationLayout true. To
		/// carry annotation layout, this switch must be cleared as well.
		/// </summary>
		[Category("Annotation"),Description("Will not read or write Annotation layout when true."),DefaultValue(true)]
		public virtual bool IgnoreAnnotationLayout { get { return propIgnoreAnnotationLayout; } set { propIgnoreAnnotationLayout = value; } }
		[Category("Annotation"),Description("Clears the chart's annotations before the template's annotations are read when true."),DefaultValue(false)]
		public virtual bool ClearAnnotations { get { return propClearAnnotations; } set { propClearAnnotations = value; } }

		/// <summary>Reads the switches from a node written by WriteProperties. A missing element
		/// keeps the current value.</summary>
		public virtual void ReadProperties(XmlNode node)
		{
			// A null node is not treated as an error: every switch keeps its value.
			if (node == null) { return; }
			// Each switch is guarded by an existence check, so a missing element keeps the current
			// value rather than resetting it. For example, a node holding only ignoreTrends set to
			// False changes IgnoreTrends and nothing else. Values go through the virtual
			// properties, so an overriding setter sees them, unlike with SetAllIgnoreFlags.
			if (XmlHelper.DoesElementExist(node, "ignoreDefaults")) { IgnoreDefaults = XmlHelper.ReadElementBoolean(node, "ignoreDefaults"); }
			// The element names here must match those in WriteProperties character for character.
			// A name changed on one side only does not fail: that switch simply stops being
			// restored and keeps its value.
			if (XmlHelper.DoesElementExist(node, "reconcileAxisBeforeReadingProperties")) { ReconcileAxisBeforeReadingProperties = XmlHelper.ReadElementBoolean(node, "reconcileAxisBeforeReadingProperties"); }
			if (XmlHelper.DoesElementExist(node, "ignoreChartSize")) { IgnoreChartSize = XmlHelper.ReadElementBoolean(node, "ignoreChartSize"); }
			if (XmlHelper.DoesElementExist(node, "ignoreChartProperties")) { IgnoreChartProperties = XmlHelper.ReadElementBoolean(node, "ignoreChartProperties"); }
			if (XmlHelper.DoesElementExist(node, "ignoreChartType")) { IgnoreChartType = XmlHelper.ReadElementBoolean(node, "ignoreChartType"); }
			if (XmlHelper.DoesElementExist(node, "ignoreSeriesDefaults")) { IgnoreSeriesDefaults = XmlHelper.ReadElementBoolean(node, "ignoreSeriesDefaults"); }
			if (XmlHelper.DoesElementExist(node, "ignoreSeriesDrawingProperties")) { IgnoreSeriesDrawingProperties = XmlHelper.ReadElementBoolean(node, "ignoreSeriesDrawingProperties"); }
			if (XmlHelper.DoesElementExist(node, "ignoreSeriesName")) { IgnoreSeriesName = XmlHelper.ReadElementBoolean(node, "ignoreSeriesName"); }
			if (XmlHelper.DoesElementExist(node, "ignoreTrends")) { IgnoreTrends = XmlHelper.ReadElementBoolean(node, "ignoreTrends"); }
			if (XmlHelper.DoesElementExist(node, "ignoreGrid")) { IgnoreGrid = XmlHelper.ReadElementBoolean(node, "ignoreGrid"); }
			if (XmlHelper.DoesElementExist(node, "ignoreGridSize")) { IgnoreGridSize = XmlHelper.ReadElementBoolean(node, "ignoreGridSize"); }
			if (XmlHelper.DoesElementExist(node, "ignoreGridLocation")) { IgnoreGridLocation = XmlHelper.ReadElementBoolean(node, "ignoreGridLocation"); }
			if (XmlHelper.DoesElementExist(node, "ignoreCage")) { IgnoreCage = XmlHelper.ReadElementBoolean(node, "ignoreCage"); }
			if (XmlHelper.DoesElementExist(node, "ignoreXAxis")) { IgnoreXAxis = XmlHelper.ReadElementBoolean(node, "ignoreXAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreYAxis")) { IgnoreYAxis = XmlHelper.ReadElementBoolean(node, "ignoreYAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreXPrimeAxis")) { IgnoreXPrimeAxis = XmlHelper.ReadElementBoolean(node, "ignoreXPrimeAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreYPrimeAxis")) { IgnoreYPrimeAxis = XmlHelper.ReadElementBoolean(node, "ignoreYPrimeAxis"); }
			// The element names keep the digit and capitals of the property name after the lowered
			// first letter, so Ignore3DXAxis becomes ignore3DXAxis.
			if (XmlHelper.DoesElementExist(node, "ignore3DXAxis")) { Ignore3DXAxis = XmlHelper.ReadElementBoolean(node, "ignore3DXAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignore3DYAxis")) { Ignore3DYAxis = XmlHelper.ReadElementBoolean(node, "ignore3DYAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignore3DZAxis")) { Ignore3DZAxis = XmlHelper.ReadElementBoolean(node, "ignore3DZAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignorePieAxis")) { IgnorePieAxis = XmlHelper.ReadElementBoolean(node, "ignorePieAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreAngularAxis")) { IgnoreAngularAxis = XmlHelper.ReadElementBoolean(node, "ignoreAngularAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreRadialAxis")) { IgnoreRadialAxis = XmlHelper.ReadElementBoolean(node, "ignoreRadialAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreRadarAxis")) { IgnoreRadarAxis = XmlHelper.ReadElementBoolean(node, "ignoreRadarAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreFunnelAxis")) { IgnoreFunnelAxis = XmlHelper.ReadElementBoolean(node, "ignoreFunnelAxis"); }
			if (XmlHelper.DoesElementExist(node, "ignoreLegend")) { IgnoreLegend = XmlHelper.ReadElementBoolean(node, "ignoreLegend"); }
			if (XmlHelper.DoesElementExist(node, "ignoreLegendSize")) { IgnoreLegendSize = XmlHelper.ReadElementBoolean(node, "ignoreLegendSize"); }
			if (XmlHelper.DoesElementExist(node, "ignoreLegendLocation")) { IgnoreLegendLocation = XmlHelper.ReadElementBoolean(node, "ignoreLegendLocation"); }
			if (XmlHelper.DoesElementExist(node, "ignoreChartTitle")) { IgnoreChartTitle = XmlHelper.ReadElementBoolean(node, "ignoreChartTitle"); }
			if (XmlHelper.DoesElementExist(node, "ignoreChartTitleSize")) { IgnoreChartTitleSize = XmlHelper.ReadElementBoolean(node, "ignoreChartTitleSize"); }
			if (XmlHelper.DoesElementExist(node, "ignoreChartTitleLocation")) { IgnoreChartTitleLocation = XmlHelper.ReadElementBoolean(node, "ignoreChartTitleLocation"); }
			if (XmlHelper.DoesElementExist(node, "ignoreQuickLayout")) { IgnoreQuickLayout = XmlHelper.ReadElementBoolean(node, "ignoreQuickLayout"); }
			if (XmlHelper.DoesElementExist(node, "ignoreAnnotations")) { IgnoreAnnotations = XmlHelper.ReadElementBoolean(node, "ignoreAnnotations"); }
			if (XmlHelper.DoesElementExist(node, "ignoreAnnotationLayout")) { IgnoreAnnotationLayout = XmlHelper.ReadElementBoolean(node, "ignoreAnnotationLayout"); }
			// ClearAnnotations has no Ignore prefix, so its element is clearAnnotations and not an
			// ignore name.
			if (XmlHelper.DoesElementExist(node, "clearAnnotations")) { ClearAnnotations = XmlHelper.ReadElementBoolean(node, "clearAnnotations"); }
		}

		/// <summary>Writes the switches into a new element named nodeName. The caller attaches it.</summary>
		public virtual XmlElement WriteProperties(XmlDocument doc, string nodeName)
		{
			// CreateElement only makes the element in doc's ownership. It is not placed in the
			// tree until the caller appends the returned element.
			XmlElement node = doc.CreateElement(nodeName);
			// bool.ToString() writes "True" or "False", so a round trip depends on
			// XmlHelper.ReadElementBoolean accepting that text.
			XmlHelper.WriteElementString(doc, node, "ignoreDefaults", IgnoreDefaults.ToString());
			XmlHelper.WriteElementString(doc, node, "reconcileAxisBeforeReadingProperties", ReconcileAxisBeforeReadingProperties.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreChartSize", IgnoreChartSize.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreChartProperties", IgnoreChartProperties.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreChartType", IgnoreChartType.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreSeriesDefaults", IgnoreSeriesDefaults.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreSeriesDrawingProperties", IgnoreSeriesDrawingProperties.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreSeriesName", IgnoreSeriesName.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreTrends", IgnoreTrends.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreGrid", IgnoreGrid.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreGridSize", IgnoreGridSize.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreGridLocation", IgnoreGridLocation.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreCage", IgnoreCage.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreXAxis", IgnoreXAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreYAxis", IgnoreYAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreXPrimeAxis", IgnoreXPrimeAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreYPrimeAxis", IgnoreYPrimeAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignore3DXAxis", Ignore3DXAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignore3DYAxis", Ignore3DYAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignore3DZAxis", Ignore3DZAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignorePieAxis", IgnorePieAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreAngularAxis", IgnoreAngularAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreRadialAxis", IgnoreRadialAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreRadarAxis", IgnoreRadarAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreFunnelAxis", IgnoreFunnelAxis.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreLegend", IgnoreLegend.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreLegendSize", IgnoreLegendSize.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreLegendLocation", IgnoreLegendLocation.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreChartTitle", IgnoreChartTitle.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreChartTitleSize", IgnoreChartTitleSize.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreChartTitleLocation", IgnoreChartTitleLocation.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreQuickLayout", IgnoreQuickLayout.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreAnnotations", IgnoreAnnotations.ToString());
			XmlHelper.WriteElementString(doc, node, "ignoreAnnotationLayout", IgnoreAnnotationLayout.ToString());
			// This gives 35 elements in all, one per field. ReadProperties looks each element up
			// by name, so their order here carries no meaning for reading.
			XmlHelper.WriteElementString(doc, node, "clearAnnotations", ClearAnnotations.ToString());
			// The element is returned detached; if the caller never appends it, nothing reaches
			// the document.
			return node;
		}

		/// <summary>Sets every Ignore switch (not IgnoreDefaults, ReconcileAxisBeforeReadingProperties
		/// or ClearAnnotations) to the setting, through the backing fields.</summary>
		public virtual void SetAllIgnoreFlags(bool setting)
		{
			// Assigns the fields, not the properties, so a subclass's overridden setters do not
			// run for any of these 32 switches.
			propIgnoreChartSize = setting;
			propIgnoreChartProperties = setting;
			propIgnoreChartType = setting;
			propIgnoreSeriesDefaults = setting;
			propIgnoreSeriesDrawingProperties = setting;
			propIgnoreSeriesName = setting;
			// Trends, cage, quick layout, annotation layout and every axis except X and Y default
			// to true. SetAllIgnoreFlags(false) clears them too, which differs from a fresh
			// instance.
			propIgnoreTrends = setting;
			propIgnoreGrid = setting;
			propIgnoreGridSize = setting;
			propIgnoreGridLocation = setting;
			propIgnoreCage = setting;
			propIgnoreXAxis = setting;
			propIgnoreYAxis = setting;
			propIgnoreXPrimeAxis = setting;
			propIgnoreYPrimeAxis = setting;
			propIgnore3DXAxis = setting;
			propIgnore3DYAxis = setting;
			propIgnore3DZAxis = setting;
			propIgnorePieAxis = setting;
			propIgnoreAngularAxis = setting;
			propIgnoreRadialAxis = setting;
			propIgnoreRadarAxis = setting;
			propIgnoreFunnelAxis = setting;
			propIgnoreLegend = setting;
			propIgnoreLegendSize = setting;
			propIgnoreLegendLocation = setting;
			propIgnoreChartTitle = setting;
			propIgnoreChartTitleSize = setting;
			propIgnoreChartTitleLocation = setting;
			propIgnoreQuickLayout = setting;
			propIgnoreAnnotations = setting;
			// After the call, IgnoreDefaults, ReconcileAxisBeforeReadingProperties and
			// ClearAnnotations keep their earlier values. For example, SetAllIgnoreFlags(true) on
			// a fresh instance leaves them true, false and false.
			propIgnoreAnnotationLayout = setting;
		}
	}
}

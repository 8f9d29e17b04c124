/*
 * Holds widget and device ignore switches on top of the inherited chart template flags, and saves
 * and loads them as XML elements. Inherited chart flags are overridden only to hide them from the
 * property grid and designer serialization; their values still live in the base. ReadProperties
 * and WriteProperties run the base step first and then handle the six widget and device switches,
 * so they extend the base element. On read, only elements that are present change a value, and
 * their order matters because turning IgnoreDevices on also turns on device size and location.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.Design;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Widgets
{
	/// <summary>
	/// The flags decide which parts of a widget template are skipped when it is read or written;
	/// true means skip.
	/// </summary>
	public class TemplateWidgetFlags : TemplateFlags
	{
		/// <summary>
		/// The initial values match each property's DefaultValue attribute, since that attribute
		/// does not set the value itself. The fields are internal, so code elsewhere in the
		/// assembly can write them directly and skip the IgnoreDevices setter's cascade.
		/// </summary>
		internal bool propIgnoreWidgetSize = true;
		internal bool propIgnoreWidgetProperties = false;
		internal bool propIgnoreDeviceLayout = true;
		internal bool propIgnoreDevices = false;
		internal bool propIgnoreDeviceSize = true;
		internal bool propIgnoreDeviceLocation = true;

		public TemplateWidgetFlags() { }

		#region Widget Flags
		/// <summary>
		/// Each Category, Description, DefaultValue and Browsable set only controls how the
		/// property appears and resets in a property grid.
		/// </summary>
		[Category("Widget"),Description("Will not read or write Widget size when true."),DefaultValue(true),Browsable(true)]
		public virtual bool IgnoreWidgetSize { get { return propIgnoreWidgetSize; } set { propIgnoreWidgetSize = value; } }
		[Category("Widget"),Description("Will not read or write Widget properties when true."),DefaultValue(false),Browsable(true)]
		public virtual bool IgnoreWidgetProperties { get { return propIgnoreWidgetProperties; } set { propIgnoreWidgetProperties = value; } }
		/// <summary>
		/// RefreshProperties.All makes a property grid requery every property after this one
		/// changes.
		/// </summary>
		[Category("Layout"),Description("Will not read or write Device Layout information when true."),DefaultValue(true),Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
		public virtual bool IgnoreDeviceLayout { get { return propIgnoreDeviceLayout; } set { propIgnoreDeviceLayout = value; } }
		/// <summary>
		/// RefreshProperties.All is needed here because the setter can change IgnoreDeviceSize and
		/// IgnoreDeviceLocation, and the grid must show their new values.
		/// </summary>
		[Category("Device"),Description("Will not read or write devices when true."),DefaultValue(false),Browsable(true)]
		[RefreshProperties(RefreshProperties.All)]
        public virtual bool IgnoreDevices { get { return propIgnoreDevices; } set { propIgnoreDevices = value; if (propIgnoreDevices) { IgnoreDeviceSize = true; IgnoreDeviceLocation= true; } } }
		[Category("Device"),Description("Will not read or write Device size when true."),DefaultValue(true),Browsable(true)]
		public virtual bool IgnoreDeviceSize { get { return propIgnoreDeviceSize; } set { propIgnoreDeviceSize = value; } }
		[Category("Device"),Description("Will not read or write Device location when true."),DefaultValue(true),Browsable(true)]
		public virtual bool IgnoreDeviceLocation { get { return propIgnoreDeviceLocation; } set { propIgnoreDeviceLocation = value; } }

		#region Hide Charting Flags
        /// <summary>
        /// Each override only forwards to the base property, so behaviour is unchanged.
        /// Browsable(false) removes the flag from the grid, and Hidden stops the designer from
        /// writing it into generated code.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool ReconcileAxisBeforeReadingProperties { get { return base.ReconcileAxisBeforeReadingProperties; } set { base.ReconcileAxisBeforeReadingProperties = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreChartSize { get { return base.IgnoreChartSize; } set { base.IgnoreChartSize = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreChartProperties { get { return base.IgnoreChartProperties; } set { base.IgnoreChartProperties = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreChartType { get { return base.IgnoreChartType; } set { base.IgnoreChartType = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreSeriesDefaults { get { return base.IgnoreSeriesDefaults; } set { base.IgnoreSeriesDefaults = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreGrid { get { return base.IgnoreGrid; } set { base.IgnoreGrid = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreGridSize { get { return base.IgnoreGridSize; } set { base.IgnoreGridSize = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreGridLocation { get { return base.IgnoreGridLocation; } set { base.IgnoreGridLocation = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreCage { get { return base.IgnoreCage; } set { base.IgnoreCage = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreXAxis { get { return base.IgnoreXAxis; } set { base.IgnoreXAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreYAxis { get { return base.IgnoreYAxis; } set { base.IgnoreYAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreXPrimeAxis { get { return base.IgnoreXPrimeAxis; } set { base.IgnoreXPrimeAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreYPrimeAxis { get { return base.IgnoreYPrimeAxis; } set { base.IgnoreYPrimeAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Ignore3DXAxis { get { return base.Ignore3DXAxis; } set { base.Ignore3DXAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Ignore3DYAxis { get { return base.Ignore3DYAxis; } set { base.Ignore3DYAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Ignore3DZAxis { get { return base.Ignore3DZAxis; } set { base.Ignore3DZAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnorePieAxis { get { return base.IgnorePieAxis; } set { base.IgnorePieAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreAngularAxis { get { return base.IgnoreAngularAxis; } set { base.IgnoreAngularAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreRadialAxis { get { return base.IgnoreRadialAxis; } set { base.IgnoreRadialAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreRadarAxis { get { return base.IgnoreRadarAxis; } set { base.IgnoreRadarAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreFunnelAxis { get { return base.IgnoreFunnelAxis; } set { base.IgnoreFunnelAxis = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreLegend { get { return base.IgnoreLegend; } set { base.IgnoreLegend = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreLegendSize { get { return base.IgnoreLegendSize; } set { base.IgnoreLegendSize = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreLegendLocation { get { return base.IgnoreLegendLocation; } set { base.IgnoreLegendLocation = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreChartTitle { get { return base.IgnoreChartTitle; } set { base.IgnoreChartTitle = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreChartTitleSize { get { return base.IgnoreChartTitleSize; } set { base.IgnoreChartTitleSize = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreChartTitleLocation { get { return base.IgnoreChartTitleLocation; } set { base.IgnoreChartTitleLocation = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreSeriesDrawingProperties { get { return base.IgnoreSeriesDrawingProperties; } set { base.IgnoreSeriesDrawingProperties = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreSeriesName { get { return base.IgnoreSeriesName; } set { base.IgnoreSeriesName = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreTrends { get { return base.IgnoreTrends; } set { base.IgnoreTrends = value; } }
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IgnoreQuickLayout { get { return base.IgnoreQuickLayout; } set { base.IgnoreQuickLayout = value; } }
		#endregion
		#endregion

		/// <summary>
		/// Reads the flags from child elements of node. Any element that is missing leaves the
		/// current value as it is, so defaults or earlier settings survive partial XML.
		/// </summary>
		public override void ReadProperties(System.Xml.XmlNode node)
		{
			// A null node returns before the base class is called, so nothing changes.
			if (node == null) { return; }
			// Any exception is caught and dropped. Values applied before the failure stay, and
			// later ones keep their old values.
			try
			{
				// The base flags are read first from the same node, so the widget elements sit
				// beside the chart elements.
				base.ReadProperties(node);
				if ( XmlHelper.DoesElementExist(node, "ignoreDeviceLayout") ) { IgnoreDeviceLayout = XmlHelper.ReadElementBoolean(node, "ignoreDeviceLayout"); }
				// ignoreDevices is applied before ignoreDeviceLocation and ignoreDeviceSize, so
				// explicit values for those two win over its cascade. XML with ignoreDevices true
				// and ignoreDeviceSize false ends with size false and location true.
				if ( XmlHelper.DoesElementExist(node, "ignoreDevices") ) { IgnoreDevices = XmlHelper.ReadElementBoolean(node, "ignoreDevices"); }
				if ( XmlHelper.DoesElementExist(node, "ignoreDeviceLocation") ) { IgnoreDeviceLocation = XmlHelper.ReadElementBoolean(node, "ignoreDeviceLocation"); }
				if ( XmlHelper.DoesElementExist(node, "ignoreDeviceSize") ) { IgnoreDeviceSize = XmlHelper.ReadElementBoolean(node, "ignoreDeviceSize"); }
				// The widget switches have no link to the device switches, so their position in
				// the order does not matter.
				if ( XmlHelper.DoesElementExist(node, "ignoreWidgetProperties") ) { IgnoreWidgetProperties = XmlHelper.ReadElementBoolean(node, "ignoreWidgetProperties"); }
				if ( XmlHelper.DoesElementExist(node, "ignoreWidgetSize") ) { IgnoreWidgetSize = XmlHelper.ReadElementBoolean(node, "ignoreWidgetSize"); }
			}	
			catch (Exception ex)
			{
			}

		}

		/// <summary>
		/// Builds the element named nodeName holding the base flags plus the six widget and device
		/// switches, and returns it.
		/// </summary>
		public override XmlElement WriteProperties(XmlDocument doc, string nodeName)
		{
			// This element is only returned if the base call throws. In that case the caller gets
			// an empty element named nodeName.
			XmlElement node = doc.CreateElement(nodeName);
			try
			{
				// The base creates and fills the element that is actually returned, and the lines
				// below append to it.
				node = base.WriteProperties(doc, nodeName);
				// All six switches are always written, even at their defaults, as bool.ToString
				// text ("True" or "False"). The writing order differs from the reading order,
				// which only matters on read.
				XmlHelper.WriteElementString(doc, node, "ignoreDeviceLayout", IgnoreDeviceLayout.ToString());
				XmlHelper.WriteElementString(doc, node, "ignoreDevices", IgnoreDevices.ToString());
				XmlHelper.WriteElementString(doc, node, "ignoreDeviceSize", IgnoreDeviceSize.ToString());
				XmlHelper.WriteElementString(doc, node, "ignoreDeviceLocation", IgnoreDeviceLocation.ToString());
				XmlHelper.WriteElementString(doc, node, "ignoreWidgetProperties", IgnoreWidgetProperties.ToString());
				XmlHelper.WriteElementString(doc, node, "ignoreWidgetSize", IgnoreWidgetSize.ToString());

			}	
			catch (Exception ex)
			{
			}
			// Any exception after the base call is dropped, so the returned element may hold only
			// some of the widget elements.
			return node;
		}

		/// <summary>
		/// Sets every ignore flag, inherited and local, to the same value.
		/// </summary>
		public override void SetAllIgnoreFlags(bool setting)
		{
			// The base flags are set first through the base method, which keeps its own behaviour
			// for the chart flags.
			base.SetAllIgnoreFlags(setting);
			// The fields are written directly, so overridden property setters in subclasses do not
			// run and neither does the IgnoreDevices cascade. The cascade isn't needed, because
			// every value here is the same setting anyway.
			propIgnoreDeviceLayout = setting;
			propIgnoreDevices = setting;
			propIgnoreDeviceSize = setting;
			propIgnoreDeviceLocation = setting;
			propIgnoreWidgetProperties = setting;
			propIgnoreWidgetSize = setting;
		}

	}
}

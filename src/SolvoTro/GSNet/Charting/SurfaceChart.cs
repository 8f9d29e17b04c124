/*
 * Holds a surface chart's drawing options and reports every change through the PropertyObject
 * change events, so the owner can react. The nested side-wall Background is created once, and its
 * own change events are forwarded as this object's, so a change deep inside the fill reaches the
 * same listeners. WriteToXmlNode and ReadFromXmlNode carry the same settings under matching
 * element names, with the fill as a child element that the Background writes and reads itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// The settings of a 3D surface chart: whether its panels are filled (in the series' colour,
	/// or scaled from MinColor to MaxColor by height), whether boundary lines and side walls are
	/// drawn, and the side walls' fill. Written from its callers (Grid, ChartType3DSurface,
	/// Marker3DStratum4ptTop).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SurfaceChart : PropertyObject
	{
		private bool propFilledPanels = true;
		private bool propBoundaryLines = true;
		private bool propSideWalls = true;
		private bool propScaledColor = false;
		private Color propMinColor = Color.Blue;
		private Color propMaxColor = Color.Red;
		/// <summary>
		/// Created here and never replaced, since SideWallsFill has no setter; the event hookup in
		/// the constructor depends on this staying the same instance.
		/// </summary>
		private Background propSideWallsFill = new Background(0, Color.LightGray);

		public SurfaceChart()
		{
			// Forwards the fill's changes so that a new wall colour, for example, raises the same
			// notification as toggling SideWalls.
			propSideWallsFill.PropertyChangedEvent += new PropertyChangedEventHandler(SideWallsFillChanged);
		}

		private void SideWallsFillChanged(object sender, PropertyEventArgs e)
		{
			// Passes the fill's own event arguments on unchanged rather than calling
			// FireChangedEvent.
			FirePropertyChangedEvent(e);
		}

		[DefaultValue(true), NotifyParentProperty(true), Description("Fills the surface panels when true.")]
		public bool FilledPanels
		{
			get { return propFilledPanels; }
			// Fires on every set, even when the new value equals the old one; the other setters do
			// the same.
			set { propFilledPanels = value; FireChangedEvent(); }
		}

		[DefaultValue(true), NotifyParentProperty(true), Description("Draws the panels' boundary lines when true.")]
		public bool BoundaryLines
		{
			get { return propBoundaryLines; }
			set { propBoundaryLines = value; FireChangedEvent(); }
		}

		[DefaultValue(true), NotifyParentProperty(true), Description("Draws the side walls under the surface when true.")]
		public bool SideWalls
		{
			get { return propSideWalls; }
			set { propSideWalls = value; FireChangedEvent(); }
		}

		[DefaultValue(false), NotifyParentProperty(true), Description("Colours the panels from MinColor to MaxColor by height when true.")]
		public bool ScaledColor
		{
			get { return propScaledColor; }
			set { propScaledColor = value; FireChangedEvent(); }
		}

		[NotifyParentProperty(true), Description("The colour of the lowest panels when ScaledColor is on.")]
		public Color MinColor
		{
			get { return propMinColor; }
			set { propMinColor = value; FireChangedEvent(); }
		}

		[NotifyParentProperty(true), Description("The colour of the highest panels when ScaledColor is on.")]
		public Color MaxColor
		{
			get { return propMaxColor; }
			set { propMaxColor = value; FireChangedEvent(); }
		}

		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The fill of the side walls.")]
		public Background SideWallsFill
		{
			get { return propSideWallsFill; }
		}

		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			// Booleans are written with bool.ToString, so the element text is "True" or "False".
			XmlHelper.WriteElementString(doc, element, "filledPanels", FilledPanels.ToString());
			XmlHelper.WriteElementString(doc, element, "boundaryLines", BoundaryLines.ToString());
			XmlHelper.WriteElementString(doc, element, "sideWalls", SideWalls.ToString());
			XmlHelper.WriteElementString(doc, element, "scaledColor", ScaledColor.ToString());
			XmlHelper.WriteElementColor(doc, element, "minColor", MinColor);
			XmlHelper.WriteElementColor(doc, element, "maxColor", MaxColor);
			// The fill builds its own element; it is appended only when WriteProperties returns
			// one.
			XmlElement fill = SideWallsFill.WriteProperties(doc, flags, "sideWallsFill");
			if (fill != null)
				element.AppendChild(fill);
		}

		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			// Each setting is read only when its element is present, so a partial node leaves the
			// missing settings at their current values; every assignment goes through the setter
			// and so fires a change event.
			if (XmlHelper.DoesElementExist(node, "filledPanels")) FilledPanels = XmlHelper.ReadElementBoolean(node, "filledPanels");
			if (XmlHelper.DoesElementExist(node, "boundaryLines")) BoundaryLines = XmlHelper.ReadElementBoolean(node, "boundaryLines");
			if (XmlHelper.DoesElementExist(node, "sideWalls")) SideWalls = XmlHelper.ReadElementBoolean(node, "sideWalls");
			if (XmlHelper.DoesElementExist(node, "scaledColor")) ScaledColor = XmlHelper.ReadElementBoolean(node, "scaledColor");
			if (XmlHelper.DoesElementExist(node, "minColor")) MinColor = XmlHelper.ReadElementColor(node, "minColor");
			if (XmlHelper.DoesElementExist(node, "maxColor")) MaxColor = XmlHelper.ReadElementColor(node, "maxColor");
			// Read into the existing Background rather than replacing it, which keeps the
			// forwarding set up in the constructor.
			if (XmlHelper.DoesElementExist(node, "sideWallsFill")) SideWallsFill.ReadProperties(XmlHelper.GetChildNode(node, "sideWallsFill"), flags);
		}
	}
}

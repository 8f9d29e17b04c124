/*
 * Empty subclasses of ExpandableObjectConverter; each inherits the showing of an object's
 * properties as expandable sub-properties in a property grid, under its own type name.
 */
namespace SolvoTro.GSNet.Charting
{
	public class BackgroundConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class BorderConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class GridConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class SeriesDefaultsConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class SeriesDrawingConverter : System.ComponentModel.ExpandableObjectConverter {}
}

/*
 * Three converters that add nothing to ExpandableObjectConverter, so whatever uses them shows its
 * properties as an expandable list.
 */
namespace SolvoTro.GSNet.Widgets
{
	public class WidgetConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class WidgetDesignersTypeConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class WidgetEventWrapperConverter : System.ComponentModel.ExpandableObjectConverter {}
}

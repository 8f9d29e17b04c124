/*
 * Converters and an editor with empty bodies, each acting exactly as its base, so the converters
 * expand an object into its properties.
 */
namespace SolvoTro.IxsaVex.Charting
{
	public class ChartConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class CustomDataConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class CustomDataValueConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class CustomXLabelDataConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class LimitLineConverter : System.ComponentModel.ExpandableObjectConverter {}
	public class RotationConverter : System.ComponentModel.ExpandableObjectConverter {}
	/// <summary>
	/// RotationEditor keeps the UITypeEditor defaults, which offer no custom editing.
	/// </summary>
	public class RotationEditor : System.Drawing.Design.UITypeEditor {}
}

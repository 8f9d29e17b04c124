using SolvoTro.GSNet.Charting;
namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This class range limits for bar charts, line charts, and area charts.
	/// The range limits are simply a string and a line that parallels the x or
	/// y axis and utilizes an x or y coordinate for it's offset.  The properties
	/// of this class determine the border color, font color, font properties, etc.
	/// of the text and line which designate the range limit.
	/// </summary>
	public class LimitVisualBase : VisualGridObject
	{
	/// <summary>
	/// References stay null until the constructor stores the limit line and the two axes exactly as
	/// passed.
	/// </summary>
	internal LimitLine limitLine = null;
	internal AxisX axisX = null;
	internal AxisY axisY = null;

	/// <summary>
	/// Construct a Limit object
	/// </summary>
	public LimitVisualBase(LimitLine limit, AxisX xAxis, AxisY yAxis)
	{
		limitLine = limit;
		axisX = xAxis;
		axisY = yAxis;
	}
	}
}

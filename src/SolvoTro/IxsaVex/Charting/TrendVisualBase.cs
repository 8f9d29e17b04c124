using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;  
using System.Web;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting 
{
	#region TrendVisualBase
	/// <SUMMARY>
	/// Base class for the visual representation of a trend in the grid area,
	/// bound to an X and a Y axis.
	/// </SUMMARY>
	public class TrendVisualBase : VisualGridObject
	{
		#region Members
		/// <summary>
		/// Trend and both axes are held as given; null arguments are stored without a check.
		/// </summary>
		protected TrendBase trend = null;
		protected AxisX     axisX = null;
		protected AxisY     axisY = null;
		#endregion

		#region Construction
		/// <summary>
		/// Binds the visual to one trend and the X and Y axes it is drawn against.
		/// </summary>
		public TrendVisualBase(TrendBase trendObj, AxisX xAxis, AxisY yAxis)
		{
			trend = trendObj;
			axisX = xAxis;
			axisY = yAxis;
		}
		#endregion // Construction
	}
	#endregion // TrendVisualBase
}

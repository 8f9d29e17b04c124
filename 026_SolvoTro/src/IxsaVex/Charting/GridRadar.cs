using System;
using System.Windows.Forms;
using System.Drawing;

namespace SolvoTro.IxsaVex.Charting
{
	public partial class GridRadar : AxisVisualBase
	{
		internal PointF centerPoint;

		/// <summary>
		/// Construct a Paint'able grid lines for a Radar Axis
		/// </summary>
		public GridRadar(AxisBase axis, PointF center):base(axis)
		{
			centerPoint = center;
		}
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				// Nothing is drawn unless grid lines are on. Exceptions while drawing are
				// discarded.
				if(axis.GridLinesOn)
				{
					DrawGridLines(e);
				}
			}
			catch(Exception)
			{
			}
		}
	}
}

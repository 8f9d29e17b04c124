using System;
using System.Windows.Forms;
using System.Drawing;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This class is utilized by a Grid object
	/// to draw linear grid lines on an Axis object.  It merely modifies
	/// the AxisVisualGridLines and AxisVisualMinorGridLines classes since these objects
	/// and properties are not collections.  Whereas the Axis
	/// can have other VisualObjects added as part of its
	/// collection; VisualObjects.
	/// </summary>
	public class GridLinear : AxisVisualBase
	{
		// to pass on to AxisGridLineGenerator
		internal PointF startPoint;
		internal PointF endPoint;

		// to determine how far to draw the grid lines across
		internal float depAxisStart;
		internal float depAxisEnd;
		public GridLinear(AxisBase axis, PointF startPoint, PointF endPoint, 
			float dependentAxisStart, float dependentAxisEnd ) : base(axis)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.depAxisStart = dependentAxisStart;
			this.depAxisEnd = dependentAxisEnd;
		}
		/// <summary>
		/// Major grid lines are painted before minor ones, and each set uses its own line
		/// properties.
		/// </summary>
		public override void Paint (PaintEventArgs e)
		{
			try
			{
				Axis2DLinear axis2D = (Axis2DLinear) axis;
				// Paint Major Grid Lines
				AxisVisualGridLines visualGridLine = new AxisVisualGridLines(axis, startPoint, 
					endPoint, e, axis2D.GridLineProperties, 
					depAxisStart, depAxisEnd);
				visualGridLine.DrawTickMarks();
				// Paint Minor Grid Lines
				AxisVisualMinorGridLines visualMinorGridLine = new AxisVisualMinorGridLines(axis, startPoint, 
					endPoint, e, axis2D.MinorGridLineProperties, 
					depAxisStart, depAxisEnd);
				visualMinorGridLine.DrawTickMarks();
			}
			catch(Exception)
			{
			}
		}
	}
}

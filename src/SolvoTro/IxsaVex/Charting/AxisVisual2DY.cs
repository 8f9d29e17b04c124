/*
 * Paints the axis through AxisVisualLinear's Paint, catching and discarding any exception it
 * throws so painting carries on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SolvoTro.IxsaVex.Charting
{
	public class AxisVisual2DY : AxisVisualLinear
	{
		public AxisVisual2DY(AxisBase axis, PointF startPoint, PointF endPoint, RectangleF rectHitTest)
			: base(axis, startPoint, endPoint, rectHitTest) {} 
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint (e);
			}
			catch(Exception ex) {}
		}
	}
}

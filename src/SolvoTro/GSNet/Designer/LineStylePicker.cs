/*
 * Specializes the style picker for line styles. It creates Line objects as its property objects
 * and paints each button by drawing that button's Line as a diagonal stroke.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Designer;

namespace SolvoTro.GSNet.Designer
{
	internal class LineStylePicker : StylePicker
	{
		public LineStylePicker()
		{
			ButtonPaint += new SolvoTro.IxsaVex.Designer.StylePicker.StylePickerButtonPaintEventHandler(LineStylePicker_ButtonPaint);
		}

		protected override SolvoTro.IxsaVex.Charting.PropertyObject CreatePropertyObject()
		{
			return new SolvoTro.GSNet.Charting.Line();
		}

		/// <summary>
		/// Draws from (5,35) to (35,5), from lower left to upper right. The cast throws if the
		/// painter is not a Line.
		/// </summary>
		private void LineStylePicker_ButtonPaint(Button sender, StylePickerButtonPaintEventArgs e)
		{
			SolvoTro.GSNet.Charting.Line painter = (SolvoTro.GSNet.Charting.Line)e.Painter;
			painter.PaintLine(e, new PointF(5, 35), new PointF(35, 5));
		}
	}
}

/*
 * Gives the designer a style picker that works on Border objects and lets the Border carried in
 * the paint event draw each picker button itself.
 */
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Designer;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Designer
{
	class BorderStylePicker : StylePicker
	{
		public BorderStylePicker()
		{
            // Subscribing in the constructor attaches the drawing handler to each instance as it
            // is created.
            ButtonPaint +=new StylePickerButtonPaintEventHandler(BorderStylePicker_ButtonPaint);
		}

        protected override PropertyObject CreatePropertyObject()
        {
            return new Border();
        }

        private void BorderStylePicker_ButtonPaint(System.Windows.Forms.Button sender, StylePickerButtonPaintEventArgs e)
        {
            // The cast throws InvalidCastException if e.Painter is not a Border.
            Border b = (Border)e.Painter;
            // Passes the whole event args, not just Graphics, to Border.Paint.
            b.Paint(e, new PointF(-40, -40), new SizeF(60, 60));
        }
	}
}

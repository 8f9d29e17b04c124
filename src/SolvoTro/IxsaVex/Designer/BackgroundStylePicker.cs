/*
 * Gives the designer a style picker that works on Background objects and paints each picker button
 * by filling it with the Background carried in the paint event.
 */
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Designer;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Designer
{
    class BackgroundStylePicker : StylePicker
    {
        public BackgroundStylePicker()
        {
            ButtonPaint += new StylePickerButtonPaintEventHandler(BackgroundStylePicker_ButtonPaint);
        }

        /// <summary>
        /// The picker gets a new Background from this override.
        /// </summary>
        protected override PropertyObject CreatePropertyObject()
        {
            return new Background();
        }

        private void BackgroundStylePicker_ButtonPaint(System.Windows.Forms.Button sender, StylePickerButtonPaintEventArgs e)
        {
            // The cast throws InvalidCastException if e.Painter is not a Background.
            Background bg = (Background)e.Painter;

            Rectangle rect = sender.ClientRectangle;
            // Shrinks each side by 2 pixels, so a 50x20 client area becomes 46x16 starting at
            // (2,2), leaving a margin around the fill.
            rect.Inflate(-2, -2);

            bg.FillRect(e.Graphics, rect);
        }
    }
}

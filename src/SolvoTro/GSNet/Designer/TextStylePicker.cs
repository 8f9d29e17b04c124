/*
 * Specializes the style picker for text. It creates TextPainter objects and paints each button
 * with a sample string drawn in that button's text style. The sample is centred on a fixed point
 * whatever alignment the style holds.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Designer;

namespace SolvoTro.GSNet.Designer
{
  internal class TextStylePicker : StylePicker
  {
    public TextStylePicker()
    {
      ButtonPaint += new SolvoTro.IxsaVex.Designer.StylePicker.StylePickerButtonPaintEventHandler(TextStylePicker_ButtonPaint);
    }

    protected override SolvoTro.IxsaVex.Charting.PropertyObject CreatePropertyObject()
    {
      return new SolvoTro.GSNet.Charting.TextPainter();
    }

    /// <summary>
    /// Saves both alignments, forces centring so "ABC" is placed around (20,20), then restores the
    /// saved values. The preview therefore leaves the edited style's alignment unchanged.
    /// </summary>
    private void TextStylePicker_ButtonPaint(Button sender, StylePickerButtonPaintEventArgs e)
    {
      SolvoTro.GSNet.Charting.TextPainter painter = (SolvoTro.GSNet.Charting.TextPainter)e.Painter;
      StringAlignment ha = painter.HorizontalAlignment;
      StringAlignment va = painter.VerticalAlignment;
      painter.HorizontalAlignment = StringAlignment.Center;
      painter.VerticalAlignment = StringAlignment.Center;
      painter.DrawString(e, "ABC", new PointF(20,20));  
      painter.HorizontalAlignment = ha;
      painter.VerticalAlignment = va;  
    }
  }
}

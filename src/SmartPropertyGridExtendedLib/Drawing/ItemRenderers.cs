/*
 * TextInfo bundles text, colour and font, and keeps the measured pixel size of the text until one
 * of its setters runs. DefaultRenderers draws into a value rectangle using that size: centred
 * text, a framed button sized around its text, an image button grown to fit its text, and a
 * plus/minus box. The button methods return the rectangle they drew, so callers can use it later,
 * for example for hit testing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SmartPropertyGridExtendedLib.Drawing
{
  /// <summary>
  /// Text info as text, color and font
  /// </summary>
  public struct TextInfo
  {
    /// <summary>
    /// False by default, so a new TextInfo measures on its first Size_pix read, as does one that
    /// was just edited.
    /// </summary>
    bool measuredSizeValid;

    System.Drawing.Color m_color;
    System.Drawing.Font m_font;
    
    string m_text;
    System.Drawing.Size m_size;

    public System.Drawing.Color Color { get { return m_color; } set { m_color = value; markDirty(); } }
    public System.Drawing.Font Font { get { return m_font; } set { m_font = value; markDirty(); } }
    public string Text { get { return m_text; } set { m_text = value; markDirty(); } }

    /// <summary>
    /// The size comes from TextRenderer.MeasureText with the current Text and Font, and is cached
    /// in m_size.
    /// </summary>
    public System.Drawing.Size Size_pix
    {
      get
      {
        return measure();
      }
    }

    private void markDirty()
    {
      measuredSizeValid = false;
    }

    private System.Drawing.Size measure()
    {
      if (!measuredSizeValid)
      {
        m_size = TextRenderer.MeasureText(Text, Font);
      }
      // Any setter clears the flag, so the next read measures again with the current text and
      // font.
      measuredSizeValid = true;
      return m_size;
    }
  }

  public static class DefaultRenderers
  {
    private static void drawCenteredText
      (
      Graphics g,
      Rectangle valueRect,
      TextInfo text
      )
    {
      Size sz = text.Size_pix;
      // Halves are taken separately with integer division, e.g. width 101, text 20: X + 50 - 10.
      int xx = valueRect.X + valueRect.Width / 2 - sz.Width / 2;
      int yy = valueRect.Y + valueRect.Height / 2 - sz.Height / 2;
      TextRenderer.DrawText(g, text.Text, text.Font, new Point(xx, yy), text.Color);
    }

    public static Rectangle drawCommandButton
      (
      Graphics g,
      Rectangle valueRect,
      TextInfo text,
      CommandButtonDrawState state,
      Color? backColor = null
      )
    {
      // calc text size
      Size sz = TextRenderer.MeasureText(g, text.Text, text.Font);

      // calc button space
      int lrTextOfs = 5;
      // Adds 5 px of padding left and right and 2 px top and bottom around the text. For example,
      // text of 40x15 gives a 50x19 button centred in valueRect.
      int tbTextOfs = 2;

      int bW = sz.Width + 2 * lrTextOfs;
      int bH = sz.Height + 2 * tbTextOfs;
      int bX = valueRect.X + valueRect.Width / 2 - bW / 2;
      int bY = valueRect.Y + valueRect.Height / 2 - bH / 2;

      Rectangle btnRect = new Rectangle(bX, bY, bW, bH);

      // draw button
      ControlPaint.DrawButton(g, btnRect, DrawState.toButtonState(state));
      // The fill is inset by 2 px so the border drawn by DrawButton stays visible. The text is
      // drawn after the fill so it stays on top.
      if (backColor.HasValue)
        using (var brush = new SolidBrush(backColor.Value))
          g.FillRectangle(brush, Rectangle.Inflate(btnRect, -2, -2));

      // draw text
      drawCenteredText(g, valueRect, text);

      // done
      return btnRect;
    }

    /// <summary>
    /// Scales the value rect by hScale and vScale, enlarges the result to at least the text size,
    /// and centres it. For example, a 100x20 rect with both scales at 0.5 gives 50x10; with 60x15
    /// text this becomes 60x15.
    /// </summary>
    public static Rectangle drawCommandButton
      (
      Graphics g,
      Rectangle valueRect,
      TextInfo text,
      Image image,
      double hScale,
      double vScale
      )
    {
      // calc image space
      Size imgSz = new Size((int)(valueRect.Width * hScale), (int)(valueRect.Height * vScale));
      int imgW = imgSz.Width;
      int imgH = imgSz.Height;

      // inflate image as needed by text

      int textW;
      int textH;
      {
        Size sz = text.Size_pix;
        textW = sz.Width;
        // This second read uses the size cached by the first read, because text is this method's
        // own copy of the struct.
        textH = text.Size_pix.Height;
      }
      if (imgW < textW) imgW = textW;
      if (imgH < textH) imgH = textH;

      // calc drawing rect
      int imgX = valueRect.X + valueRect.Width / 2 - imgW / 2;
      int imgY = valueRect.Y + valueRect.Height / 2 - imgH / 2;

      // draw image
      Rectangle imgRect = new Rectangle(imgX, imgY, imgW, imgH);
      g.DrawImage(image, imgRect);

      // draw text
      if ("" != text.Text)
        drawCenteredText(g, valueRect, text);

      // done
      return imgRect;
    }

    /// <summary>
    /// The bar reaches 2 px each side of the centre, so it is 5 px long. The vertical bar turns it
    /// into a '+', drawn only when the row is collapsed.
    /// </summary>
    public static void drawPlusMinusSign
      (
      Graphics g,
      Color color,
      Rectangle signRect,
      bool expanded
      )
    {
      using (Pen p = new Pen(color))
      {
        // rectangle
        g.DrawRectangle(p, signRect);

        // middle of rectangle
        Point middle = new Point(signRect.X + signRect.Width / 2, signRect.Y + signRect.Height / 2);

        {
          // '-'
          g.DrawLine(p, middle.X - 2, middle.Y, middle.X + 2, middle.Y);

          if (!expanded)
          {
            // '+'
            g.DrawLine(p, middle.X, middle.Y - 2, middle.X, middle.Y + 2);
          }
        }
      }
    }
  }
}

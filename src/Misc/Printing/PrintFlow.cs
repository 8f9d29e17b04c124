/*
 * Lays strings out inside a rectangle on a Graphics surface, shrinking the font so the text fits,
 * and draws them in black. Each call returns the part of the rectangle left unused, so callers can
 * chain calls down a page, or upward for bottom alignment. The PrintItem overloads all funnel into
 * the full overload with default style and alignment. PrintFooter draws optional left and right
 * strings at the bottom and returns the area above them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Misc.GUI;
using Misc.Exceptions;

namespace Misc.Printing
{
    /// <summary>
    /// A Print flow helper class for <see cref="Printing.PrintDocument"/>.  Facilitates the layout and printing of a multi-pageflow.
    /// </summary>
    public class PrintFlow : IDisposable
    {
        /// <summary>
        /// A line's measured rectangle and text, kept between layout and drawing.
        /// </summary>
        private struct LineInfo
        {
            public RectangleF Bounds;
            public string Text;
        }
        /// <summary>
        /// Each PrintItem call creates and disposes its own Font from this family; Dispose here
        /// only records the disposed state and does not dispose the family.
        /// </summary>
        readonly FontFamily m_fontFamily;
        bool m_isDisposed = false;
        /// <summary>
        /// Set by the user to the 0-based page index for the next item if the user wants to force the usage of a new page.  
        /// </summary>
        public int PageIndex = 0;

        public PrintFlow(FontFamily fontFamily)
        {
            m_fontFamily = fontFamily;
        }

        public void Dispose()
        {
            if (!m_isDisposed)
            {
                m_isDisposed = true;
            }
        }

        /// <summary>
        /// Measures with a typographic format and returns the size at the origin. The method is
        /// also passed as the measuring callback to the font-reduction helper.
        /// </summary>
        RectangleF MeasureText(Graphics g, string s, Font font)
        {
            StringFormat fmt = new StringFormat(StringFormat.GenericTypographic);
            fmt.Alignment = StringAlignment.Center;
            return new RectangleF(Point.Empty, g.MeasureString(s, font, PointF.Empty, fmt));
        }

        /// <summary>
        /// Both strings are placed in the same bounds, anchored bottom left and bottom right. The
        /// union height is removed from the bottom; for example, bounds 1000 high with texts 40 and
        /// 60 high return a height of 940.
        /// </summary>
        public RectangleF PrintFooter(Graphics g, string s, float baseFontSize, RectangleF rectBounds, string sLeft, string sRight)
        {
            RectangleF rectBoundsLeft = RectangleF.Empty;
            RectangleF rectBoundsRight = RectangleF.Empty;

            if (sLeft != null && sLeft!="")
            {
                PrintItem(g, sLeft, baseFontSize, FontStyle.Regular, rectBounds,
                    StringAlignment.Near, ContentAlignment.BottomLeft, out rectBoundsLeft);                
            }
            if (sRight != null && sRight != "")
            {
                PrintItem(g, sRight, baseFontSize, FontStyle.Regular, rectBounds,
                        StringAlignment.Near, ContentAlignment.BottomRight, out rectBoundsRight);
            }
            // Empty sides are skipped so an unused side does not add to the union.
            RectangleF rectUsed = (rectBoundsLeft.IsEmpty ? rectBoundsRight : (rectBoundsRight.IsEmpty ? rectBoundsLeft : RectangleF.Union(rectBoundsLeft, rectBoundsRight)));
            RectangleF rect = rectBounds;
            if(!rectUsed.IsEmpty)
                rect.Height -= rectUsed.Height;

            return rect;
        }

        public RectangleF PrintItem(Graphics g, string s, float baseFontSize, RectangleF rectBounds)
        {
            RectangleF rectTextBounds;
            return PrintItem(g, s, baseFontSize, FontStyle.Regular, rectBounds, 
                StringAlignment.Near, ContentAlignment.TopLeft, out rectTextBounds);
        }
        public RectangleF PrintItem(Graphics g, string s, float baseFontSize, RectangleF rectBounds, FontStyle style)
        {
            RectangleF rectTextBounds;
            return PrintItem(g, s, baseFontSize, style, rectBounds,
                StringAlignment.Near, ContentAlignment.TopLeft, out rectTextBounds);
        }

        public RectangleF PrintItem(Graphics g, string s, float baseFontSize, RectangleF rectBounds, ContentAlignment where)
        {
            RectangleF rectTextBounds;
            StringAlignment adjust = StringAlignment.Near;
            // A horizontally centered position also centers each line within the text block.
            if(ContentAlignmentHelper.IsHCenter(where))
                adjust = StringAlignment.Center;
            
            return PrintItem(g, s, baseFontSize, FontStyle.Regular, rectBounds, adjust, where, out rectTextBounds);
        }

        /// <param name="s">The string to print.</param>
        /// <param name="style">Font style (bold / italics / etc.)</param>
        /// <param name="rectBounds">Area to print into.  Charcters are reduce in size only to the point of fitting the provided rectangle width.  
        /// Extra height will not affect the layout.</param>
        /// <param name="alignment">Text Alignment - Near = Left justify, Center = Center Justify, Far = Right Justify.</param>
        /// <param name="where">Location within the rectBounds to print.  If alignment is .Near because right alignment is needed
        /// use where provider the trailing edge - ex: ContentAlignment.TopRight</param>
        /// <returns>Part of rectBounds that remains unused after printing.</returns>
        public RectangleF PrintItem(Graphics g, string s, float baseFontSize, FontStyle style, RectangleF rectBounds,
            StringAlignment alignment, ContentAlignment where, out RectangleF rectTextBounds)
        {            
            // Starts empty so the first line's Y, taken from its bottom, is 0.
            rectTextBounds = RectangleF.Empty;
            
            using (Font font = new Font(m_fontFamily, baseFontSize, style))
            {
                List<string> lines;
                // The helper returns a possibly smaller font and the text broken into lines
                // fitting the bounds size, which is truncated to whole units. The using block
                // disposes that font.
                using(Font ftFinal = LayoutHelper.ReduceFontSizeV2(g, s,
                    font, 8, 0.2F, 8, new Size((int)rectBounds.Width, (int)rectBounds.Height), out lines, 2.0f, MeasureText))
                {
                    LineInfo[] linfo = new LineInfo[lines.Count];
                    for (int i = 0; i < lines.Count; i++)
                    {
                        string line = lines[i];
                        RectangleF rectLine = MeasureText(g, line, ftFinal);
                        // Every line but the last takes the font's line height, giving uniform
                        // spacing; the last keeps its measured height.
                        if (i < lines.Count - 1)
                        {
                            rectLine.Height = ftFinal.Height;
                        }
                        // Stacks each line under the previous one. For example, a first line at Y
                        // 0 with height 20 puts the next line at Y 20.
                        rectLine.Y = rectTextBounds.Bottom;

                        linfo[i].Bounds = rectLine;
                        linfo[i].Text = line;
                        rectTextBounds = RectangleF.Union(rectTextBounds, rectLine);
                    }

                    // Positions the whole text block inside the bounds as requested by where.
                    PointF pt = LayoutHelper.PositionContent(
                        rectBounds, rectTextBounds.Size, where,
                        ContentAlignment.BottomRight);
                    rectTextBounds = new RectangleF(pt, rectTextBounds.Size);

                    for (int i = 0; i < lines.Count; i++)
                    {
                        // Moves each line from block-relative coordinates to the block's position
                        // on the surface.
                        linfo[i].Bounds.Offset(rectTextBounds.Location);
                        using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
                        {
                            sf.Alignment = alignment;
                            g.DrawString(linfo[i].Text, ftFinal, Brushes.Black, linfo[i].Bounds, sf);

                        }
                    }
                }
            }
            {
                RectangleF rect = rectBounds;
                // With bottom anchoring the unused area is above the text; otherwise it is below.
                // For example, bounds at Y 100 with height 500 and top text ending at 160 leave Y
                // 160 with height 440.
                if (ContentAlignmentHelper.IsBottom(where))
                {
                    float nAdjust = rect.Bottom - rectTextBounds.Top;
                    rect.Height -= nAdjust;
                }
                else
                {
                    float nAdjust = rectTextBounds.Bottom - rect.Top;
                    rect.Y += nAdjust;
                    rect.Height -= nAdjust;
                }
                // Clamped so text taller than the bounds yields an empty remainder instead of a
                // negative height.
                if (rect.Height < 0)
                    rect.Height = 0;

                // Rounded to whole units before being returned as a RectangleF.
                return Rectangle.Round(rect);
            }
        }
    }
}

// Stand-in for VisualHint Smart PropertyGrid.NET (not served): its Win32Calls helper, as 003, 016 and 042
// call it. Text is measured and drawn with TextRenderer, so nothing goes to gdi32/user32 (absent under Mono);
// the edit-box margin messages are answered here (Mono's TextBox keeps no margins).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public static class Win32Calls
    {
        public const int WM_SETFOCUS = 0x0007, WM_KILLFOCUS = 0x0008, WM_KEYDOWN = 0x0100, WM_CHAR = 0x0102;
        public const int EM_SETMARGINS = 0x00D3, EM_GETMARGINS = 0x00D4;

        [Flags]
        public enum DRAW_TEXT
        {
            DT_LEFT = 0x0, DT_RIGHT = 0x2, DT_VCENTER = 0x4, DT_SINGLELINE = 0x20, DT_NOPREFIX = 0x800,
            DT_END_ELLIPSIS = 0x8000, DT_RTLREADING = 0x20000
        }

        public struct TEXTMETRIC
        {
            public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth;
        }

        public static int LoWord(int n) { return n & 0xFFFF; }
        public static int LoWord(IntPtr n) { return LoWord(n.ToInt32()); }
        public static int HiWord(int n) { return (n >> 16) & 0xFFFF; }
        public static int MakeLong(int low, int high) { return (high << 16) | (low & 0xFFFF); }

        public static Size GetTextExtent(Graphics g, string text, Font font)
        {
            return TextRenderer.MeasureText(g, text ?? "", font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
        }

        public static void GetTextMetrics(Graphics g, Font font, ref TEXTMETRIC tm)
        {
            FontFamily ff = font.FontFamily;
            float scale = font.GetHeight(g) / ff.GetLineSpacing(font.Style);
            tm.tmAscent = (int)Math.Round(ff.GetCellAscent(font.Style) * scale);
            tm.tmDescent = (int)Math.Round(ff.GetCellDescent(font.Style) * scale);
            tm.tmHeight = tm.tmAscent + tm.tmDescent;
            tm.tmExternalLeading = Math.Max(0, font.Height - tm.tmHeight);
            tm.tmAveCharWidth = GetTextExtent(g, "x", font).Width;
            tm.tmMaxCharWidth = GetTextExtent(g, "W", font).Width;
        }

        public static int DrawText(Graphics g, string text, ref Rectangle rect, Font font, Color color, int format)
        {
            DRAW_TEXT f = (DRAW_TEXT)format;
            TextFormatFlags flags = TextFormatFlags.Default;
            if ((f & DRAW_TEXT.DT_RIGHT) != 0) flags |= TextFormatFlags.Right;
            if ((f & DRAW_TEXT.DT_VCENTER) != 0) flags |= TextFormatFlags.VerticalCenter;
            if ((f & DRAW_TEXT.DT_SINGLELINE) != 0) flags |= TextFormatFlags.SingleLine;
            if ((f & DRAW_TEXT.DT_NOPREFIX) != 0) flags |= TextFormatFlags.NoPrefix;
            if ((f & DRAW_TEXT.DT_END_ELLIPSIS) != 0) flags |= TextFormatFlags.EndEllipsis;
            if ((f & DRAW_TEXT.DT_RTLREADING) != 0) flags |= TextFormatFlags.RightToLeft;
            TextRenderer.DrawText(g, text ?? "", font, rect, color, flags);
            // Win32's DrawText returns the height of the text it drew; this stub returns the
            // rectangle's height whatever the text is.
            return rect.Height;
        }

        /// <summary>The margin messages only: EM_GETMARGINS answers no margins, EM_SETMARGINS is taken.</summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Unlike Win32's SendMessage, nothing reaches the window: every message, not only the
            // margin ones, is answered with zero.
            return IntPtr.Zero;
        }

        /// <summary>WM_CHAR to an edit box types the character into it, later on the box's thread.</summary>
        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            TextBoxBase box = Control.FromHandle(hWnd) as TextBoxBase;
            if (msg != WM_CHAR || box == null)
                return false;
            box.BeginInvoke((MethodInvoker)delegate { box.SelectedText = ((char)wParam.ToInt32()).ToString(); });
            return true;
        }
    }
}

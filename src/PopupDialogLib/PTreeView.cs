/*
 * A tree view that paints its background from the matching region of its parent's background
 * bitmap, and copies its text rendering hint into both its control and node format styles.
 */
using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing;
using Misc.GUI;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Style;

namespace PopupDialogLib
{
    public class PTreeView : LidorSystems.IntegralUI.Lists.TreeView
    {
        private TextRenderingHint m_textRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

        [DefaultValue(TextRenderingHint.SingleBitPerPixelGridFit)]
        public TextRenderingHint _TextRenderingHint
        {
            get
            {
                return m_textRenderingHint;
            }
            set
            {
                // Compares with the stored hint before overwriting it, so the styles are
                // re-applied only on a real change.
                bool valueChanged = !(_TextRenderingHint == value);
                m_textRenderingHint = value;
                if (valueChanged)
                    OnTextRenderingHintChanged();
            }
        }

        public PTreeView() : base()
        {
            // The field initializer skips the setter, so the default hint is applied here.
            OnTextRenderingHintChanged();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            IntPtr hdc = e.Graphics.GetHdc();
            IntPtr dc = GDI.CreateCompatibleDC(hdc);
            // The parent must implement IBackground, or this cast throws.
            IntPtr bg = ((IBackground)Parent).GetBackgroundBitmap();
            IntPtr bgOld = GDI.SelectObject(dc, bg);
            // The source offset is this control's location, so the copied area is the part of the
            // parent's bitmap that lies under the control.
            GDI.BitBlt(hdc, 0, 0, Width, Height, dc, 
                Location.X, Location.Y, GDI.TernaryRasterOperations.SRCCOPY);
            GDI.SelectObject(dc, bgOld);
            GDI.DeleteDC(dc);
            e.Graphics.ReleaseHdc();
        }
        private void OnTextRenderingHintChanged()
        {
            FormatStyle.TextRendering = _TextRenderingHint;
            NodeFormatStyle.TextRendering = _TextRenderingHint;
        }
    }
}

/*
 * Makes a picture box look transparent by copying, as its background, the matching area of a
 * bitmap supplied by its parent.
 */
using System;
using System.Windows.Forms;
using Misc;
using System.Drawing;
using Misc.GUI;

namespace PopupDialogLib
{
    public class PTransPictureBox : PictureBox
    {
        protected override void OnPaintBackground (PaintEventArgs e)
        {
            IntPtr memhdc = e.Graphics.GetHdc();
            IntPtr srchdc = GDI.CreateCompatibleDC(memhdc);
            // The parent must implement IBackground, or this cast throws.
            IntPtr hBitmap = ((IBackground)Parent).GetBackgroundBitmap();
            IntPtr hOldBitmap = GDI.SelectObject(srchdc,hBitmap);
            // The source offset is this control's location, so the copied area lines up with what
            // lies behind it.
            GDI.BitBlt( memhdc,0,0,Width,Height, srchdc, Location.X,Location.Y, GDI.TernaryRasterOperations.SRCCOPY );
            GDI.SelectObject( srchdc, hOldBitmap );
            GDI.DeleteDC( srchdc );
            e.Graphics.ReleaseHdc();
        }
    }
}

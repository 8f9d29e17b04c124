using System;
using System.Windows.Forms;
using Misc;
using Misc.GUI;

namespace PopupDialogLib
{
    /// <summary>
    ///  Provee <see cref="TrackBar"/>s con fondo transparente dibujando el fondo del control contenedor al momento de pintar.
    ///  El componente contenedor debe implementar <see cref="IBackground"/>
    /// </summary>
    public class PTransTrackBar : TrackBar
    {
        /// <summary>
        /// Paints the parent's background under the track bar so it looks transparent. Parent must
        /// implement IBackground, or the cast throws.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            IntPtr drawDC = e.Graphics.GetHdc();
            IntPtr bgHDC = GDI.CreateCompatibleDC(drawDC);
            IntPtr bgBmp = ((IBackground)Parent).GetBackgroundBitmap();
            IntPtr oldObj =  GDI.SelectObject(bgHDC,bgBmp);
            
            // Copies the part of the parent's bitmap that lies at this control's Location, so the
            // area behind the control shows through.
            GDI.BitBlt(drawDC,0,0,Width,Height,bgHDC,Location.X,Location.Y,GDI.TernaryRasterOperations.SRCCOPY);
            
            // Reselect the old object before DeleteDC, and release the HDC before the Graphics is
            // used again.
            GDI.SelectObject(bgHDC,oldObj);
            GDI.DeleteDC(bgHDC);
            e.Graphics.ReleaseHdc();
        }
    }
}

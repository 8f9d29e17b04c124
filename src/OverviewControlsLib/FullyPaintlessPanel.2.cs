/*
 * A Panel that draws no content of its own: OnPaint only raises RepaintRequest so that subscribers
 * do the drawing. OnPaintBackground uses raw GDI to copy the part of the shared universal
 * background bitmap that lies under the panel, shifted by an offset. The panel therefore shows a
 * slice of one large background image.
 */
using System;
using System.Windows.Forms;

namespace OverviewControlsLib;

public class FullyPaintlessPanel : Panel
{
    private EventHandler RepaintRequestEvent;

    protected int _OffsetX;

    protected int _OffsetY;

    /// <summary>
    /// Becomes true after the first background paint; from then on SetOffset also invalidates the
    /// panel.
    /// </summary>
    private bool _IsPainted;

    public event EventHandler RepaintRequest
    {
        add
        {
            RepaintRequestEvent = (EventHandler) Delegate.Combine(RepaintRequestEvent, value);
        }
        remove
        {
            RepaintRequestEvent = (EventHandler) Delegate.Remove(RepaintRequestEvent, value);
        }
    }

    public void SetOffset(int x, int y)
    {
        _OffsetX = x;
        _OffsetY = y;
        if (_IsPainted)
        {
            this.Invalidate();
        }
    }

    public FullyPaintlessPanel()
    {
        _OffsetX   = 0;
        _OffsetY = 0;
        _IsPainted = false;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (RepaintRequestEvent != null)
        {
            RepaintRequestEvent(this, new EventArgs());
        }
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        // The copy starts at Location plus the offset in the source bitmap: a panel at (10, 20)
        // with offset (5, 0) shows the bitmap from (15, 20). The old object is selected back
        // before DeleteDC, and the HDC is released before the method returns.
        if (ImageLib.Bitmaps.Universal_Background != null)
        {
            IntPtr actualContextHandle = e.Graphics.GetHdc();
            IntPtr textureContextHandle = Misc.GUI.GDI.CreateCompatibleDC(actualContextHandle);
            IntPtr oldHandle = Misc.GUI.GDI.SelectObject(textureContextHandle, ImageLib.Bitmaps.hUniversal_Background);
            Misc.GUI.GDI.BitBlt(actualContextHandle, 0, 0, Width, Height, textureContextHandle, Location.X + _OffsetX, Location.Y + _OffsetY, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY);
            Misc.GUI.GDI.SelectObject(textureContextHandle, oldHandle);
            Misc.GUI.GDI.DeleteDC(textureContextHandle);
            e.Graphics.ReleaseHdc();
        }

        _IsPainted = true;
    }
}

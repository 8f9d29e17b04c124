using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
    /// <summary>
    /// A replacement for the Panel control that supports drawing its background
    /// solidly in a flicker-free manner, without using timers, unlike the current
    /// .NET version. It also implements the IBackground interface, which makes it
    /// transparent for child controls that support the interface.
    /// </summary>
    public class SolidPanel : Panel, IBackground
    {
        /// <summary>
        /// A GDI bitmap handle to the background bitmap that was drawn last. It will
        /// be returned to child controls that require this bitmap.
        /// </summary>
        private IntPtr _hBackgroundBitmap;


        public SolidPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            _hBackgroundBitmap = IntPtr.Zero;
        }

        protected override void Dispose(bool disposing)
        {
            if (_hBackgroundBitmap != IntPtr.Zero)
            {
                Misc.GUI.GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left empty on purpose: with Opaque and AllPaintingInWmPaint set, OnPaint covers the
        /// whole area, and erasing first would cause flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// The N-th version of an OnPaint method that simply fills the entire rectangle
        /// with the background color.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            IntPtr hDC = e.Graphics.GetHdc();
            if (_hBackgroundBitmap != IntPtr.Zero)
            {
                // Only one bitmap at a time
                Misc.GUI.GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }
            // The bitmap is sized to the panel's current Width and Height, so a zero-sized panel
            // yields a zero-sized bitmap for children to draw on.
            _hBackgroundBitmap = Misc.GUI.GDI.CreateCompatibleBitmap(hDC, Width, Height);
            // Selecting the bitmap into the paint DC keeps what FillRect draws in it, so it can
            // later be handed to child controls.
            IntPtr hOldObject = Misc.GUI.GDI.SelectObject(hDC, _hBackgroundBitmap);
            // GDI expects a COLORREF laid out as 0x00BBGGRR, so red sits in the low byte; the
            // alpha channel of BackColor is ignored.
            IntPtr hBrush = Misc.GUI.GDI.CreateSolidBrush((uint)BackColor.R + ((uint)BackColor.G << 8) + ((uint)BackColor.B << 16));

            Misc.GUI.GDI.RECT r = default(Misc.GUI.GDI.RECT);
            r.left = 0;
            r.top = 0;
            r.right = Width;
            r.bottom = Height;
            Misc.GUI.GDI.FillRect(hDC, ref r, hBrush);
            Misc.GUI.GDI.SelectObject(hDC, hOldObject);
            Misc.GUI.GDI.FillRect(hDC, ref r, hBrush);
            Misc.GUI.GDI.DeleteObject(hBrush);

            e.Graphics.ReleaseHdc();
        }

        /// <summary>
        /// Part of the IBackground interface, used to support using SolidPanel as a
        /// background for child controls that are completely transparent and therefore
        /// rely on their background.
        /// </summary>
        IntPtr IBackground.GetBackgroundBitmap()
        {
            // The handle stays owned by this panel and is deleted on the next paint or on dispose,
            // so callers must not keep or free it.
            return _hBackgroundBitmap;
        }
    }
}

using System;
using System.Windows.Forms;
using Misc.GUI;
using Misc.UtilityClasses;
using GUIElementsLib;
using ImageLib;

namespace OverviewControlsLib
{
    //
    // Paints the universal background bitmap behind itself at its own location (plus an offset), so that
    // native child panels placed on it just show the background through.
    //
    // Painting can be suspended; paints requested while suspended are recorded and a refresh follows on resume.
    // Subscribers to RepaintRequest do any further drawing themselves.
    //
    public class FullyPaintlessPanel : Panel
    {
        public event EventHandler RepaintRequest;             
        Suspender m_suspendPaint;

        protected int _OffsetX;
        protected int _OffsetY;

        /// <summary>
        /// Becomes true after the first background paint. SetOffset uses it so that it invalidates
        /// only a panel that has already been drawn.
        /// </summary>
        private bool _IsPainted;

        public FullyPaintlessPanel()
        {
            m_suspendPaint = new Suspender(Refresh);
            _OffsetX = 0;
            _OffsetY = 0;
            _IsPainted = false;
        }

        public void SuspendPaint()
        {
            m_suspendPaint.Suspend();
        }

        public void ResumePaint()
        {
            m_suspendPaint.Resume();
        }

        public void ResetSuspendPaint()
        {
            m_suspendPaint.Reset();
        }


        public void SetOffset( int x, int y )
        {
            _OffsetX = x;
            _OffsetY = y;
            if (_IsPainted)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// base.OnPaint is not called, so the panel's Paint event never fires. Drawing beyond the
        /// background happens only through RepaintRequest.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_suspendPaint.Suspended)
            {
                m_suspendPaint.MarkHit();
                return;
            }
            if (RepaintRequest != null)
            {
                RepaintRequest(this, e);
            }
        }

        /// <summary>
        /// base.OnPaintBackground is not called, so BackColor is never painted. Without a
        /// background bitmap, nothing is drawn here.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if( m_suspendPaint.Suspended )
            {
                m_suspendPaint.MarkHit();
                return;
            }

            if (Bitmaps.Universal_Background != null)
            {
                // The source point is Location plus the offset, so the panel copies the part of
                // the background that lies under it in its parent's coordinates. The old object is
                // selected back before DeleteDC, and ReleaseHdc must pair with GetHdc before
                // e.Graphics is used again.
                IntPtr destDCHandle = e.Graphics.GetHdc();
                IntPtr newDCHandle = GDI.CreateCompatibleDC(destDCHandle);
                IntPtr hOldDC = GDI.SelectObject(newDCHandle, Bitmaps.hUniversal_Background);
                GDI.BitBlt(destDCHandle, 0, 0, Width, Height, newDCHandle, Location.X + _OffsetX, Location.Y + _OffsetY, GDI.TernaryRasterOperations.SRCCOPY);
                GDI.SelectObject(newDCHandle, hOldDC);
                GDI.DeleteDC(newDCHandle);
                e.Graphics.ReleaseHdc();
            }
            // Set even when no background bitmap exists.
            _IsPainted = true;
        }
    }
}

/*
 * A label drawn on a grey gradient with a raised edge and rounded corners. Each paint rebuilds a
 * GDI bitmap sized to the control, fills it through the device context, adds the edge to its
 * pixels, then lets the base Label draw the text on top. The rounded clip region is rebuilt on
 * every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
    public class PTransHelpBox : Label
    {
        IntPtr _hBackgroundBitmap;

        public PTransHelpBox()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

            _hBackgroundBitmap = IntPtr.Zero;
        }

        protected override void Dispose(bool disposing)
        {
            // The bitmap is an unmanaged GDI handle, so it is freed whether or not disposing is
            // true.
            if (_hBackgroundBitmap != IntPtr.Zero)
            {
                Misc.GUI.GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// With Opaque and user painting, OnPaint covers the whole client area, so skipping the
        /// base erase avoids drawing twice.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //DO NOT SUPERCALL
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            IntPtr hGraphics = e.Graphics.GetHdc();

            // The previous bitmap is deleted before a new one is made at the current Width and
            // Height, so a resized control never paints with a stale size and at most one bitmap
            // is held.
            if (_hBackgroundBitmap != IntPtr.Zero)
            {
                Misc.GUI.GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }
            _hBackgroundBitmap = Misc.GUI.GDI.CreateCompatibleBitmap(
                    hGraphics, Width, Height);
            Misc.GUI.GDI.SelectObject(hGraphics, _hBackgroundBitmap);

            Misc.GUI.GDI.BITMAP bm = new Misc.GUI.GDI.BITMAP();
            // GetObject fills bm so that bmBits can be handed to the edge routine, which works on
            // the bitmap's pixels.
            Misc.GUI.GDI.GetObject(_hBackgroundBitmap, Misc.GUI.GDI.BITMAP._SizeOf, ref bm);

            Misc.GUI.GDI.TRIVERTEX[] Vertexi = new Misc.GUI.GDI.TRIVERTEX[2];
            // The gradient runs from light grey at the top-left vertex to a darker grey at the
            // bottom-right one.
            Vertexi[0] = new Misc.GUI.GDI.TRIVERTEX(
                        0, 0, Color.FromArgb(0xfb, 0xfb, 0xfb));
            Vertexi[1] = new Misc.GUI.GDI.TRIVERTEX(
                        Width, Height, Color.FromArgb(0xe3, 0xe3, 0xe3));
            Misc.GUI.GDI.GRADIENT_RECT[] Flooding = new Misc.GUI.GDI.GRADIENT_RECT[] {
                        new Misc.GUI.GDI.GRADIENT_RECT((uint)0,(uint)1) };

            Misc.GUI.GDI.GdiGradientFill(hGraphics, Vertexi, (uint)2, Flooding, (uint)1, (uint)1);

            RaisedEdge.Instance().AddEdge(bm.bmBits, Width, Height, false);
            // The device context must be released before base.OnPaint draws the text through the
            // Graphics object.
            e.Graphics.ReleaseHdc();


            e.Graphics.TextRenderingHint = 
                System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            base.OnPaint(e);
        }

        protected override void OnCreateControl()
        {
            // These are applied before the base call so the label keeps its given size and centred
            // text rather than auto-sizing.
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            BackColor = Color.White;

            base.OnCreateControl();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The 20-pixel rounded outline clips the control; the path is disposed once the region
            // has been built from it.
            using (System.Drawing.Drawing2D.GraphicsPath path = RoundedRectangles.CreateBorder(this.ClientRectangle, 20))
                Region = new Region(path);
            base.OnSizeChanged(e);
        }
    }
}

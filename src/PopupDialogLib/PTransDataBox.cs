/*
 * A Label that paints its own background: each paint fills the control with a vertical two-color
 * gradient through GDI, adds a raised edge to the bitmap's bits, then lets the base Label draw the
 * text on top with ClearType grid fitting. Default colors are set when the control is created,
 * SetGradientColors can replace them, and resizing clips the control to a rounded rectangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using Misc;
using Misc.GUI;


using System.Diagnostics.CodeAnalysis;
using LidorSystems.IntegralUI.Lists;
using System.Drawing.Text;
using LidorSystems.IntegralUI;
using System.Drawing.Drawing2D;

namespace PopupDialogLib
{
    public class PTransDataBox : Label
    {
        private Color m_upperColor;
        private Color m_lowerColor;
        /// <summary>
        /// Handle of the GDI bitmap made on each paint; the previous one is deleted before a new
        /// one is made, and the last one is deleted in Dispose.
        /// </summary>
        private IntPtr _hBackgroundBitmap;

        public PTransDataBox()
        {
            DoubleBuffered = true;
            // Opaque and AllPaintingInWmPaint, with the empty OnPaintBackground, leave the
            // gradient as the only background and skip the erase pass.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

            _hBackgroundBitmap = IntPtr.Zero;
            if (ThemesHelper.Is6i)
            {
                ForeColor = ThemesHelper.PelbezoBlueText;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_hBackgroundBitmap != IntPtr.Zero))
            {
                GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }

            base.Dispose(disposing);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            IntPtr hdc = e.Graphics.GetHdc();

            if (_hBackgroundBitmap != IntPtr.Zero)
                GDI.DeleteObject(_hBackgroundBitmap);

            _hBackgroundBitmap = GDI.CreateCompatibleBitmap(hdc, Width, Height);

            GDI.SelectObject(hdc, _hBackgroundBitmap);

            GDI.BITMAP structBitmap = new GDI.BITMAP();
            GDI.GetObject(_hBackgroundBitmap, GDI.BITMAP._SizeOf, ref structBitmap);

            GDI.TRIVERTEX[] trivertex = new GDI.TRIVERTEX[2];
            trivertex[0] = new GDI.TRIVERTEX(0, 0, m_upperColor);
            // Vertex 0 at the top-left takes the upper color and vertex 1 at the bottom-right
            // takes the lower, so the fill blends from top to bottom.
            trivertex[1] = new GDI.TRIVERTEX(Width, Height, m_lowerColor);
            GDI.GRADIENT_RECT[] gradient_rect = new GDI.GRADIENT_RECT[] { new GDI.GRADIENT_RECT(0, 1) };

            GDI.GdiGradientFill(hdc, trivertex, 2, gradient_rect, 1, GDI.FILL_REC_MODE.GRADIENT_FILL_RECT_V);

            RaisedEdge.Instance().AddEdge(structBitmap.bmBits, Width, Height, false);

            // The HDC must be released before base.OnPaint draws the text through e.Graphics.
            e.Graphics.ReleaseHdc();

            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            base.OnPaint(e);
        }

        public void SetGradientColors(Color upperColor, Color lowerColor)
        {
            m_upperColor = upperColor;
            m_lowerColor = lowerColor;
        }

        protected override void OnCreateControl()
        {
            // These defaults overwrite any colors passed to SetGradientColors before the control
            // is created.
            m_upperColor = Color.FromArgb(214, 230, 240);
            m_lowerColor = Color.FromArgb(177, 198, 230);

            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            BackColor = Color.White;

            base.OnCreateControl();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The new Region is built from the rounded path on each size change, and the path is
            // disposed once the Region exists.
            using (GraphicsPath path = RoundedRectangles.CreateBorder(ClientRectangle, 20))
            {
                Region = new Region(path);
            }
            base.OnSizeChanged(e);
        }
    }
}

/*
 * Fills a panel with the part of the shared background bitmap lying under it, copied with GDI
 * BitBlt from Location plus an adjustable offset. This makes the panel blend with surroundings
 * drawn from the same bitmap. When a debug color is set and the diagnostics-colors setting is on,
 * the panel is filled with that color instead. The bitmap handle is also exposed through
 * IBackground.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Environment;
using ImageLib;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;

namespace OverviewControlsLib
{
    #region TransPanel
    public class TransPanel : Panel, IBackground
    {
        #region Member Variables
        protected int _OffsetX;
        protected int _OffsetY;
        #endregion

        #region Properties
        /// <summary>
        /// Set by the bitmap paint path, including when no bitmap exists, but not by the
        /// debug-color path. SetOffset invalidates only after it is set.
        /// </summary>
        private bool _IsPainted;
        public Color? _DebugBackColor { get; set; }
        #endregion

        #region Public Functions
        public void SetOffset(int x, int y)
        {
            _OffsetX = x;
            _OffsetY = y;
            if (_IsPainted)
            {
                Invalidate();
            }
        }
        #endregion

        #region Constructor
        public TransPanel()
        {
            _OffsetX = 0;
            _OffsetY = 0;

            _IsPainted = false;
        }
        #endregion


        #region Overriden Functions
        /// <summary>
        /// Paints only the background, immediately, through CreateGraphics and outside the normal
        /// paint cycle.
        /// </summary>
        public void ForceRepaint()
        {
            Graphics graphics = CreateGraphics();
            PaintBackground(graphics);
            graphics.Dispose();
        }


        protected override void OnPaintBackground(PaintEventArgs e)
        {
            PaintBackground(e.Graphics);
        }

        private void PaintBackground(Graphics graphics)
        {
            if (_DebugBackColor != null && SeriesV.ControlDesign.ShowDiagnosticsColors.On)
            {
                using (var brush = new SolidBrush(_DebugBackColor.Value))
                {
                    graphics.FillRectangle(brush, Bounds);
                }
            }
            else
            {
                // When the bitmap is null nothing is drawn, but the panel still counts as painted.
                if (Bitmaps.Universal_Background != null)
                {
                    IntPtr hScrnDC = graphics.GetHdc();
    
                    // The old object is restored, the memory DC deleted and the HDC released
                    // before the Graphics is used again, because GDI+ drawing calls fail while the
                    // HDC is held.
                    IntPtr memDC = GDI.CreateCompatibleDC(hScrnDC);
                    IntPtr old = GDI.SelectObject(memDC, ImageLib.Bitmaps.hUniversal_Background);
                    GDI.BitBlt( hScrnDC,
                                0,
                                0,
                                Width,
                                Height,
                                memDC,
                                Location.X + _OffsetX,
                                Location.Y + _OffsetY,
                                GDI.TernaryRasterOperations.SRCCOPY);
    
                    GDI.SelectObject(memDC, old);
                    GDI.DeleteDC(memDC);
    
                    graphics.ReleaseHdc();
                }
                _IsPainted = true;
            }            
        }
        #endregion
        #region IBackgroundtest
        IntPtr IBackground.GetBackgroundBitmap()
        {
            return Bitmaps.hUniversal_Background;
        }

        #endregion
    }
    #endregion
}

/*
 * Paints a button face as one filled symbol whose shape and color come from a SymbolDefinition,
 * held in a public field that OnPaint reads on every paint. The constructor starts with a circle
 * in Color1. OnPaint fills the face white first and does not call the base paint, so the usual
 * button rendering and the yellow BackColor stay hidden behind it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
    public class MassSymbolBox : Button {
        public SymbolDefinition symbolToUse;

        private IntPtr _hBackgroundBitmap;
        /// <summary>
        /// Only stores the definition and does not call Invalidate, so the new symbol shows at the
        /// next repaint.
        /// </summary>
        public void SetSymbolToUse(SymbolDefinition symDef) {
            symbolToUse = symDef;
        }
        public MassSymbolBox() : base() {
            DoubleBuffered = true;
            BackColor = Color.Yellow;
            SetSymbolToUse(new SymbolDefinition(SymbolDefinition.symbolShape.circle, SymbolDefinition.symbolColor.Color1));
        }

        protected override void Dispose(bool disposing) {
            // The handle is deleted only on the disposing path, and it is reset to zero so a
            // second Dispose call does not delete it again.
            if (disposing && _hBackgroundBitmap != IntPtr.Zero) {
                Misc.GUI.GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;
            g.FillRectangle(Brushes.White,
                new Rectangle(new Point(0, 0), this.Size));
            Color colorToUse = symbolToUse.GetSeriesColor(symbolToUse.color);

            // Insets each shape by 2 pixels on every side: a 20x20 box gives a circle or square at
            // (2,2) sized 16x16, spanning pixels 2 to 18.
            int SymbolOffset = 4;
            // A shape without a case here leaves just the white fill.
            switch (symbolToUse.symbol) {
                case (SymbolDefinition.symbolShape.circle):
                    using (var b = new SolidBrush(colorToUse)) {
                        g.FillEllipse(b,
                            2, 2, Width - SymbolOffset, Height - SymbolOffset);
                    }
                    break;
                case (SymbolDefinition.symbolShape.diamond):
                    // For a 20x20 box the points are top (10,2), left (2,10), bottom (10,18) and
                    // right (16,10).
                    var tLoc = new PointF(Width * .5f, 2);
                    var lLoc = new PointF(2, Height * 0.5f);
                    var bLoc = new PointF(Width * .5f, Height - 2);
                    var rLoc = new PointF(Width - SymbolOffset, Height * 0.5f);
                    PointF[] diaPoints = { tLoc, lLoc, bLoc, rLoc };
                    using (var b = new SolidBrush(colorToUse)) {
                        g.FillPolygon(b, diaPoints);
                    }
                    break;
                case (SymbolDefinition.symbolShape.square):
                    using (var b = new SolidBrush(colorToUse)) {
                        g.FillRectangle(b, 2, 2, Width - SymbolOffset, Height - SymbolOffset);
                    }
                    break;
                case (SymbolDefinition.symbolShape.triangle):
                    // Apex at top center, base along the bottom: a 20x20 box gives (10,2), (2,18)
                    // and (18,18).
                    var htLoc = new PointF(Width * .5f, 2);
                    var bllLoc = new PointF(2, Height - 2);
                    var brLoc = new PointF(Width - 2, Height - 2);
                    PointF[] triPoints = { htLoc, bllLoc, brLoc };
                    using (var b = new SolidBrush(colorToUse)) {
                        g.FillPolygon(b, triPoints);
                    }
                    break;
            }
        }

        private Color GetRGB(int red, int green, int blue) {
            return Color.FromArgb((Byte)red, (Byte)green, (Byte)blue);
        }
    }
}

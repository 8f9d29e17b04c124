/*
 * A Label that looks transparent: as its background it copies the part of the shared universal
 * background bitmap that lies under it, found from its location plus an offset set by its parent,
 * and the base Label then draws the text on top.
 */
namespace OverviewControlsLib {
    using Misc.GUI;
    using System.Windows.Forms;
    using ImageLib;

    public class TransLabel : Label {
        int _OffsetX;
        int _OffsetY;
        bool _IsPainted;

        /// <summary>
        /// The label is invalidated only after it has painted once; the first paint already uses
        /// the new offset.
        /// </summary>
        public void SetOffset(int x, int y) {
            this._OffsetX = x;
            this._OffsetY = y;

            if(_IsPainted) {
                Invalidate();
            }
        }

        public TransLabel() {
            this._OffsetX = 0;
            this._OffsetY = 0;
            this._IsPainted = false;
        }

        protected override void OnPaintBackground(PaintEventArgs e) {
            // If there is no background bitmap, nothing is drawn as background, but the label is
            // still marked as painted.
            if(Bitmaps.Universal_Background != null) {
                System.IntPtr DestinationDC = e.Graphics.GetHdc();
                System.IntPtr SourceDC = GDI.CreateCompatibleDC(DestinationDC);
                System.IntPtr hOldBitmap = GDI.SelectObject(SourceDC, Bitmaps.hUniversal_Background);
                // The source point is the label's location plus the parent offset; the HDC is
                // released before the base class draws the text.
                GDI.BitBlt(DestinationDC, 0, 0, this.Width, this.Height, SourceDC, this.Location.X + this._OffsetX, this.Location.Y + this._OffsetY, GDI.TernaryRasterOperations.SRCCOPY);
                GDI.SelectObject(SourceDC, hOldBitmap);
                GDI.DeleteDC(SourceDC);
                e.Graphics.ReleaseHdc();
            }

            this._IsPainted = true;
        }
    }
}

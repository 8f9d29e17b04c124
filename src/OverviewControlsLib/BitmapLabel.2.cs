/*
 * Draws a label over a slice of the shared background bitmap, so that it blends with the surface
 * behind it, and centers its text in a rectangle that can be pushed down by _VAdjust. SetOffset
 * moves the sampled slice and repaints.
 */
using System.Windows.Forms;
using System.Drawing;
using ImageLib;

namespace OverviewControlsLib
{
    #region OverviewBitmapLabel
    public class BitmapLabel : Label
    {
        private int m_vAdjust;
        public int _VAdjust
        {
            get { return m_vAdjust; }
            set { m_vAdjust = value; }
        }

        private int _OffsetX;
        private int _OffsetY;
        public void SetOffset(int x, int y)
        {
            _OffsetX = x;
            _OffsetY = y;
            this.Invalidate();
        }

        public BitmapLabel()
        {
            _OffsetX = 0;
            _OffsetY = 0;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush brush = new SolidBrush(this.ForeColor);

            int v_adjust = this._VAdjust;
            // The rectangle starts v_adjust pixels down and is shorter by the same amount, so the
            // text is centered in the lower part. For example, Height 40 with adjust 6 centers the
            // text between rows 6 and 40, and a negative value moves the text up.
            RectangleF rect = new RectangleF(0, v_adjust, this.Width, this.Height - v_adjust);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.DrawString(this.Text, this.Font, brush, rect, format);

            brush.Dispose();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            if (Bitmaps.Universal_Background != null)
            {
                // The source area starts at the label's Location plus the offset. The offset
                // shifts the sampled region when Location alone does not match where the label
                // lies over the shared background.
                graphics.DrawImage( Bitmaps.Universal_Background,
                                    new Rectangle(0, 0, Width, Height),
                                    Location.X + _OffsetX,
                                    Location.Y + _OffsetY,
                                    Width,
                                    Height, GraphicsUnit.Pixel);
            }

            // Then, draw ourselves...
            if (BackgroundImage != null)
            {
                // BackgroundImage is drawn unscaled at the top-left corner, on top of the shared
                // background slice.
                graphics.DrawImage(BackgroundImage, 0, 0);
            }
        }
    }
    #endregion
}

/*
 * A label that paints its own background from a shared bitmap and centres its text.
 * OnPaintBackground cuts the background from ImageLib.Bitmaps.Universal_Background at the
 * control's location plus the offset set by SetOffset. It then draws any BackgroundImage over
 * that. OnPaint draws the text afterwards, pushed down by _VAdjust.
 */
using System.Windows.Forms;
using System.Drawing;
using Misc.GUI;

namespace OverviewControlsLib
{
    public class BitmapLabel : System.Windows.Forms.Label
    {       
        #region Local Variables
        private int m_vAdjust;
		
		private int _OffsetX;
		private int _OffsetY;

        #endregion
        #region Properties
        /// <summary>
        /// Pixels taken off the top of the text area. With a value of 10 on a 30 pixel high label,
        /// the text is centred within the lower 20 pixels.
        /// </summary>
        public int _VAdjust
        {
            get { return m_vAdjust; }
            set { m_vAdjust = value; }
        }

        #endregion

		#region Methods

		/// <summary>
		/// Shifts the region read from the shared background and repaints at once so the new offset
		/// shows.
		/// </summary>
		public void SetOffset(int x, int y)
		{
			_OffsetX = x;
			_OffsetY = y;
            Invalidate();
		}
        #endregion

        #region Paint

        public BitmapLabel()
        {
			_OffsetX = 0;
			_OffsetY = 0;
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, _VAdjust, Width, Height - _VAdjust);
            using (StringFormat cFormat = new StringFormat())
            {
                cFormat.Alignment = StringAlignment.Center;
                cFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // In the Is6i theme the themed text colour replaces ForeColor.
                using (SolidBrush brText = new SolidBrush(ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : ForeColor))
                {
                    e.Graphics.DrawString(Text, Font, brText, r, cFormat);
                }
            }
        }

        /// <summary>
        /// Paint the background
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (ImageLib.Bitmaps.Universal_Background != null)
            {
                // The source area starts at Location plus offset. A label at (100, 40) with offset
                // (5, 0) shows the background pixels from (105, 40) onward, at the control's own
                // size.
                g.DrawImage(ImageLib.Bitmaps.Universal_Background,
                    new Rectangle(0, 0, Width, Height),
                    Location.X + _OffsetX, Location.Y + _OffsetY, Width, Height, GraphicsUnit.Pixel);
            }
            if (BackgroundImage != null)
            {
                if (ThemesHelper.Is6i)
                {
                    // In the Is6i theme the image is stretched to the control size in a temporary
                    // bitmap, which is disposed after drawing. Otherwise it is drawn unscaled from
                    // the top left corner.
                    using (Image bck = new Bitmap(BackgroundImage, new Size(Width, Height)))
                    {
                        g.DrawImage(bck, 0, 0);
                    }
                    return;
                }
                g.DrawImage(BackgroundImage, 0, 0);
            }
        }
        #endregion

    }
}

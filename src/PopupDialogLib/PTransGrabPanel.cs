/*
 * Draws the same gradient half-ellipses as GrabPanel but on top of PTransPanel's own painting, so
 * whatever the base draws stays visible outside the shape. The colour pair is settled first from
 * two ThemesHelper checks. Then _Mode picks which half of the inscribed ellipse is filled and the
 * direction of the gradient.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Misc.GUI;

namespace PopupDialogLib
{
	public class PTransGrabPanel : PTransPanel
	{
		/// <summary>
		/// The setter does not repaint, so a change shows only on the next paint.
		/// </summary>
		public Mode _Mode { get; set; }

        public enum Mode
        {
            Left,
            Right,
            BottomLeft
        }

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// Must come first: the base draws the background and any border, and the shape is then
			// painted over them where they overlap.
			base.OnPaint(e);
            Color color1 = Color.FromArgb(180, 200, 231);
            Color color2 = Color.FromArgb(151, 180, 223);
            // The colours change only when Is6i holds. A true SystemOverviewApp() gives a second
            // pair, and false sets the same pair as the defaults above.
            if (ThemesHelper.Is6i)
            {
                if (ThemesHelper.SystemOverviewApp())
                {
                    color1 = Color.FromArgb(207, 211, 222);
                    color2 = Color.FromArgb(180, 181, 183);
                }
                else
                {
                    color1 = Color.FromArgb(180, 200, 231);
                    color2 = Color.FromArgb(151, 180, 223);
                }
            }
            Point p1 = new Point(0, 0);
            // The brush spans x=0..Width/2 and tiles past it. The Right fill over Width/2..Width
            // therefore repeats the full color1-to-color2 run.
            Point p2 = new Point(Width / 2, 0);
			if (_Mode == Mode.Right)
			{
                using (Brush brush = new LinearGradientBrush(p1, p2, color1, color2))
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // Angles go clockwise from the x axis: -90 through 0 to 90 is the right
                        // half, and CloseFigure joins its ends with a vertical chord.
                        path.AddArc(new Rectangle(0, 0, Width, Height), -90, 180);
                        path.CloseFigure();
                        e.Graphics.FillPath(brush, path);
                    }
                }
			}
			else if (_Mode == Mode.Left)
			{
				
				// Reversing the points makes the Left half light at the centre and darker toward
				// the left edge.
				using (Brush brush = new LinearGradientBrush(p2, p1, color1, color2))
				{
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddArc(new Rectangle(0, 0, Width, Height), 90, 180);
						path.CloseFigure();
						e.Graphics.FillPath(brush, path);
					}
				}
				using (Pen pen = new Pen(color1))
				{
					// A color1 line at x=Width/2, running from y=0 to y=Width.
					e.Graphics.DrawLine(pen, Width/2, 0, Width/2, Width);
				}
			}
            else if (_Mode == Mode.BottomLeft)
            {
                float w = Width;
                float h = Height;
                RectangleF rect = new RectangleF(0, 0, w / 2, h / 2);
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.BackwardDiagonal))
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // Centres the half-size gradient box: a 60x30 panel gives a box at 15..45
                        // by 7.5..22.5.
                        brush.TranslateTransform(w / 4, h / 4);
                        // From 45 (down-right) clockwise past the bottom and left to 225
                        // (up-left), giving the lower-left half cut by a diagonal chord.
                        path.AddArc(rect = new RectangleF(0, 0, w, h), 45, 180);
                        path.CloseFigure();
                        e.Graphics.FillPath(brush, path);
                    }

                }
            }
		}
	}
}

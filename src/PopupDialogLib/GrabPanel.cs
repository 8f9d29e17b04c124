/*
 * Paints a filled half of the ellipse inscribed in the panel's bounds on top of the normal Panel
 * painting, with _Mode choosing which half and how the two-colour gradient is laid. Right and Left
 * split the ellipse vertically, while BottomLeft splits it along a diagonal.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Misc.GUI;

namespace PopupDialogLib
{
	public class GrabPanel : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Setting this does not repaint; call Invalidate or Refresh to show the new half.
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
			base.OnPaint(e);
            Color color1 = Color.FromArgb(216, 231, 241);
            Color color2 = Color.FromArgb(185, 211, 230);
            Point p1 = new Point(0, 0);
            // The gradient spans only the first half of the width, and a LinearGradientBrush tiles
            // beyond its points by default. For Width 40, the Right fill over x=20..40 runs from
            // color1 at x=20 to color2 at x=40.
            Point p2 = new Point(Width / 2, 0);
			if (_Mode == Mode.Right)
			{
                using (Brush brush = new LinearGradientBrush(p1, p2, color1, color2))
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // GDI+ angles run clockwise from the positive x axis, so starting at -90
                        // and sweeping 180 traces the right half from top to bottom; CloseFigure
                        // adds the vertical chord.
                        path.AddArc(new Rectangle(0, 0, Width, Height), -90, 180);
                        path.CloseFigure();
                        e.Graphics.FillPath(brush, path);
                    }
                }
			}
			else if (_Mode == Mode.Left)
			{
				
				// Swapped points put color1 at the centre and color2 at the left edge, so the
				// straight edge is light, as in Right mode.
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
					// Draws a color1 line at x=Width/2, from y=0 down to y=Width.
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
                        // Moving the half-size gradient rectangle by a quarter of each side
                        // centres it. For 40x20 it covers x 10..30 and y 5..15, and it tiles
                        // outside that.
                        brush.TranslateTransform(w / 4, h / 4);
                        // Starting at 45 (down-right) and sweeping 180 through the bottom and left
                        // ends at 225 (up-left), so a diagonal chord closes the lower-left half.
                        path.AddArc(rect = new RectangleF(0, 0, w, h), 45, 180);
                        path.CloseFigure();
                        e.Graphics.FillPath(brush, path);
                    }

                }
            }
		}
	}
}

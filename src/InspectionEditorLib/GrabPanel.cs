/*
 * Paints a panel as a half-ellipse grab handle filled with a light-blue horizontal gradient, with
 * _Mode choosing which half. Right fills the right half of an ellipse spanning the whole panel.
 * Left fills the left half and draws a line along its flat edge at the center.
 */
using System.Drawing;
using System.Windows.Forms;

namespace InspectionEditorLib
{
    class GrabPanel : Panel
    {
        public enum Mode
        {
            Left, Right
        }

        public Mode _Mode{get;set;}

        protected override void OnPaint(PaintEventArgs e)
        {
            Color c = Color.FromArgb(216,231,241);
            Color d = Color.FromArgb(185, 211, 230);

            Point lp = new Point(0, 0);
            // The gradient spans only from the left edge to mid-width, so on a 100-pixel panel it
            // covers x 0 to 50.
            Point rp = new Point(this.Width / 2, 0);

            if (_Mode == Mode.Right)
            {
                using (Brush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(lp, rp, c, d))
                {
                    using (System.Drawing.Drawing2D.GraphicsPath grnd = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        // Starting at the top (-90) and sweeping 180 degrees clockwise traces the
                        // right half; CloseFigure joins bottom to top at Width/2.
                        grnd.AddArc(new Rectangle(0, 0, this.Width, this.Height), -90, 180);
                        grnd.CloseFigure();
                        e.Graphics.FillPath(gradientBrush, grnd);
                    }
                }
            }
            else
            {
                using (Brush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rp, lp, c, d))
                {
                    using (System.Drawing.Drawing2D.GraphicsPath grnd = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        // Starting at the bottom (90) traces the left half instead.
                        grnd.AddArc(new Rectangle(0, 0, this.Width, this.Height), 90, 180);
                        grnd.CloseFigure();
                        e.Graphics.FillPath(gradientBrush, grnd);
                    }
                }
                using (Pen p = new Pen(c))
                {
                    // Marks the flat edge of the left half-ellipse.
                    e.Graphics.DrawLine(p, this.Width / 2, 0, this.Width / 2, this.Height);
                }
                
            }
            

            base.OnPaint(e);
        }
    }
}

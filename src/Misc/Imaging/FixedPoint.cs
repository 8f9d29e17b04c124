/*
 * Pairs a pixel position inside a control with the same point in screen coordinates, so both
 * travel together; ForControlPixel computes the screen half through the control's PointToScreen.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Misc.Imaging
{
    public struct FixedPoint
    {
        public Point ControlPixel;

        public Point ScreenPixel;
        public FixedPoint(Point controlPixel, Point screenPixel)
        {
            ControlPixel = controlPixel;
            ScreenPixel = screenPixel;
        }
        public static FixedPoint ForControlPixel(Control control, Point controlPixel)
        {
            Point screenPixel = control.PointToScreen(controlPixel);
            return new FixedPoint(controlPixel, screenPixel);
        }
        public override string ToString()
        {
            // Point formats itself as braces, so the text reads like C@{X=3,Y=4},S@{X=103,Y=204}.
            return "C@" + this.ControlPixel + ",S@" + this.ScreenPixel;
        }
    }
}

/*
 * A circle shape element defined by its centre, radius and stroke thickness, with a flag that
 * selects filling over outlining. Rotation moves only the centre. Shift-and-scale maps the centre
 * and scales the radius by the mean of the two scale factors, so uneven scaling still leaves a
 * circle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Misc.GUI.Shapes
{
    public class Circle : ShapeElement
    {
        public float       XC,
                            YC,
                            R;
        public float       Thickness;
        public bool         Filled;

        protected override void ApplyRotation(Matrix mRotation)
        {
            PointF[] pts = new PointF[] { new PointF(XC, YC) };
            mRotation.TransformPoints(pts);
            XC = pts[0].X;
            YC = pts[0].Y;
        }

        public override void ScaleLineThickness(float scale)
        {
            Thickness *= scale;
        }

        public override RectangleF Bounds
        {
            // Adds half the stroke on each side: XC=10, YC=10, R=5, Thickness=2 gives (4, 4, 12,
            // 12).
            get { return new RectangleF(XC - R - Thickness/2.0f, YC - R - Thickness/2.0f, 2.0f*R + Thickness, 2.0f*R + Thickness); }
        }

        public override void ShiftAndScale(PointF ptOrigin_target, PointF ptOrigin_shape, SizeF scale)
        {
            XC = ptOrigin_target.X + scale.Width * (XC - ptOrigin_shape.X);
            YC = ptOrigin_target.Y + scale.Height * (YC - ptOrigin_shape.Y);
            // With a scale of 2 by 4 the radius is multiplied by 3. Thickness is left unchanged
            // here and is scaled only by ScaleLineThickness.
            R *= (scale.Width + scale.Height) / 2;
        }

        public override string ToString()
        {
            return "C:(" + XC + "," + YC + ");R=" + R;
        }
    }
}

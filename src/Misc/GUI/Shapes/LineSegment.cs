/*
 * A straight segment from (X0,Y0) to (X1,Y1) with a stroke thickness. Rotation passes both end
 * points through the matrix together. Shift-and-scale maps each coordinate from the shape origin
 * to the target origin and leaves the thickness to ScaleLineThickness.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Misc.GUI.Shapes
{
    public class LineSegment : ShapeElement
    {
        public float   X0,
                       X1,
                       Y0,
                       Y1,
                       Thickness;

        protected override void ApplyRotation(Matrix mRotation)
        {
            // Matrix.TransformPoints rewrites this array in place, so the results are read back
            // from it.
            PointF[] pts = new PointF[] { new PointF(X0, Y0), new PointF(X1, Y1) };
            mRotation.TransformPoints(pts);
            X0 = pts[0].X;
            Y0 = pts[0].Y;
            X1 = pts[1].X;
            Y1 = pts[1].Y;
        }

        public override RectangleF Bounds
        {
            get
            {
                float x0 = X0;
                float x1 = X1;
                // Orders the two x values so the width stays non-negative whichever end comes
                // first; the y values are ordered the same way below.
                if(x0 > x1)
                {
                    float temp = x1;
                    x1 = x0;
                    x0 = temp;
                }
                float y0 = Y0;
                float y1 = Y1;
                if(y0 > y1)
                {
                    float temp = y1;
                    y1 = y0;
                    y0 = temp;
                }
                // Widens the box by half the stroke on each side: (10,2)-(4,8) with Thickness 2
                // gives (3, 1, 8, 8).
                return new RectangleF(x0 - Thickness / 2.0f, y0 - Thickness / 2.0f, x1 - x0 + Thickness, y1 - y0 + Thickness);
            }
        }

        public override void ScaleLineThickness(float scale)
        {
            Thickness *= scale;
        }

        public override void ShiftAndScale(PointF ptOrigin_target, PointF ptOrigin_shape, SizeF scale)
        {
            // Each coordinate is taken relative to the shape origin, scaled, then placed relative
            // to the target origin: target (100,0), shape origin (0,0), scale (2,1) and X0=5 give
            // X0=110.
            X0 = ptOrigin_target.X + scale.Width * (X0 - ptOrigin_shape.X);
            X1 = ptOrigin_target.X + scale.Width * (X1 - ptOrigin_shape.X);
            Y0 = ptOrigin_target.Y + scale.Height * (Y0 - ptOrigin_shape.Y);
            Y1 = ptOrigin_target.Y + scale.Height * (Y1 - ptOrigin_shape.Y);
        }

        public override string ToString()
        {
            return "L:(" + X0 + "," + Y0 + ")..(" + X1 + "," + Y1 + ")";
        }
    }
}

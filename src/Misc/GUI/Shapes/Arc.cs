using System.Drawing;
using System.Drawing.Drawing2D;

namespace Misc.GUI.Shapes
{
    /// <summary>
    /// An arc of the ellipse in a rectangle, from StartAngle_deg over SweepAngle_deg (clockwise,
    /// as GDI+ draws arcs); filled it is a pie.
    /// </summary>
    public class Arc : ShapeElement
    {
        public float X, Y, Width, Height;
        public float StartAngle_deg;
        public float SweepAngle_deg;
        public float Thickness;
        public bool Filled;

        public void SetBounds(RectangleF r)
        {
            X = r.X;
            Y = r.Y;
            Width = r.Width;
            Height = r.Height;
        }

        /// <summary>The ellipse's rectangle.</summary>
        public override RectangleF Bounds
        {
            get { return new RectangleF(X, Y, Width, Height); }
        }

        public override void ShiftAndScale(PointF ptOrigin_target, PointF ptOrigin_shape, SizeF scale)
        {
            X = ptOrigin_target.X + scale.Width * (X - ptOrigin_shape.X);
            Y = ptOrigin_target.Y + scale.Height * (Y - ptOrigin_shape.Y);
            Width *= scale.Width;
            Height *= scale.Height;
        }

        public override void ScaleLineThickness(float scale)
        {
            Thickness *= scale;
        }

        /// <summary>The ellipse's centre moves; the angles turn with it.</summary>
        protected override void ApplyRotation(Matrix mRotation)
        {
            PointF[] pts = new PointF[] { new PointF(X + Width / 2, Y + Height / 2), new PointF(X + Width / 2 + 1, Y + Height / 2) };
            mRotation.TransformPoints(pts);
            X = pts[0].X - Width / 2;
            Y = pts[0].Y - Height / 2;
            StartAngle_deg += (float)(System.Math.Atan2(pts[1].Y - pts[0].Y, pts[1].X - pts[0].X) * 180.0 / System.Math.PI);
        }
    }
}

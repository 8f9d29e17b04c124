using System.Drawing;
using System.Drawing.Drawing2D;

namespace Misc.GUI.Shapes
{
    /// <summary>
    /// One element of a shape (line segment, polygon, circle) in the shape's own coordinates.
    /// </summary>
    public abstract class ShapeElement
    {
        /// <summary>The smallest rectangle holding the element, line thickness included.</summary>
        public abstract RectangleF Bounds { get; }

        /// <summary>
        /// Moves the element so that ptOrigin_shape lands on ptOrigin_target, scaling its
        /// distances from that origin.
        /// </summary>
        public abstract void ShiftAndScale(PointF ptOrigin_target, PointF ptOrigin_shape, SizeF scale);

        public abstract void ScaleLineThickness(float scale);

        /// <summary>Moves and scales points as ShiftAndScale moves the element.</summary>
        protected static void ShiftAndScale(PointF ptOrigin_target, PointF ptOrigin_shape, SizeF scale, PointF[] points)
        {
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new PointF(ptOrigin_target.X + scale.Width * (points[i].X - ptOrigin_shape.X),
                                       ptOrigin_target.Y + scale.Height * (points[i].Y - ptOrigin_shape.Y));
            }
        }

        /// <summary>Applies a rotation matrix to the element's points.</summary>
        protected abstract void ApplyRotation(Matrix mRotation);

        /// <summary>Turns the element clockwise by the angle (degrees) about the centre.</summary>
        public void RotateCW(float fAngleDegrees, PointF ptCenter)
        {
            using (Matrix m = new Matrix())
            {
                m.RotateAt(fAngleDegrees, ptCenter);
                ApplyRotation(m);
            }
        }
    }
}

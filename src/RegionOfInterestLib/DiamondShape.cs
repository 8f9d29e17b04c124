/*
 * Reduces four floating-point corners, A to D, to the integer axis-aligned Rectangle that encloses
 * them, and formats the four points as comma-separated text.
 */
using System.Drawing;

namespace RegionOfInterestLib
{
    /// <summary>
    /// DiamondShape
    /// </summary>
    public class DiamondShape
    {
        /// <summary>
        /// The four corners; GetBoundingRectangle uses them only as a set of points, so their order
        /// does not change the result.
        /// </summary>
        public PointF A;
        public PointF B;
        public PointF C;
        public PointF D;

        /// <summary>
        /// Constructor
        /// </summary>
        public DiamondShape()
        {
        }

        /// <summary>
        /// Retrieve Rectangle which bounds the DiamondShape
        /// </summary>
        /// <returns></returns>
        public Rectangle GetBoundingRectangle()
        {
            var IWrect = new Rectangle();

            // The minimum and maximum both start at A, and B, C and D then widen them in turn.
            float x1, x2, y1, y2;
            x1 = A.X;
            x2 = A.X;
            y1 = A.Y;
            y2 = A.Y;

            if (B.X < x1) x1 = B.X;
            if (B.X > x2) x2 = B.X;
            if (B.Y < y1) y1 = B.Y;
            if (B.Y > y2) y2 = B.Y;

            if (C.X < x1) x1 = C.X;
            if (C.X > x2) x2 = C.X;
            if (C.Y < y1) y1 = C.Y;
            if (C.Y > y2) y2 = C.Y;

            if (D.X < x1) x1 = D.X;
            if (D.X > x2) x2 = D.X;
            if (D.Y < y1) y1 = D.Y;
            if (D.Y > y2) y2 = D.Y;

            // Adding 0.5 before the int cast rounds positive values; for example, x1 = 1.3 gives X
            // = (int)1.8 = 1, while a negative x1 = -1.3 gives (int)(-0.8) = 0, because the cast
            // truncates toward zero.
            IWrect.X = (int)(x1 + 0.5);
            IWrect.Y = (int)(y1 + 0.5);
            // Width is rounded from the float span, not from the rounded edges; for example, x1 =
            // 1.3 and x2 = 4.9 give Width = (int)4.1 = 4.
            IWrect.Width = (int)(x2 - x1 + 0.5);
            IWrect.Height = (int)(y2 - y1 + 0.5);
            return IWrect;
        }

        public override string ToString()
        {
            return A + "," + B + "," + C + "," + D;
        }

    } // public class DiamondShape
}

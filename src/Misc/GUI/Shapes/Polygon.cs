/*
 * A polygon held in a fixed-length vertex array, with a fill flag and a stroke thickness that
 * defaults to 1. Both constructors copy the given points into a new array, so later changes to the
 * caller's points do not move the shape. Rotation rewrites the vertices in place. Shift-and-scale
 * passes the vertex array to the base ShiftAndScale overload.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Misc.Diagnostics;

namespace Misc.GUI.Shapes
{
    public class Polygon : ShapeElement
    {
        /// <summary>
        /// Readonly fixes only the array reference; rotation and shift-and-scale still change its
        /// elements.
        /// </summary>
        public readonly PointF[]    Vertices;
        public bool                 Filled;

        protected override void ApplyRotation(Matrix mRotation)
        {
            // TransformPoints overwrites the vertex array itself, so no copy-back is needed.
            mRotation.TransformPoints(Vertices);
        }

        public float                Thickness = 1;

        public Polygon(PointF[] vertices)
        {
            // A null array fails on Length here, before the limit check runs.
            ArgumentCheck.LowerLimitD(0, vertices.Length, 3);

            Vertices = new PointF[vertices.Length];
            for(int n=0; n<vertices.Length; n++)
            {
                Vertices[n] = vertices[n];
            }
        }
        public Polygon(PointF vertex0, PointF vertex1, PointF vertex2, params PointF[] additionalVertices)
        {
            // The signature guarantees three vertices; with no extra points the polygon is a
            // triangle.
            Vertices = new PointF[3 + additionalVertices.Length];
            Vertices[0] = vertex0;
            Vertices[1] = vertex1;
            Vertices[2] = vertex2;
            for(int n=0; n<additionalVertices.Length; n++)
            {
                Vertices[3+n] = additionalVertices[n];
            }
        }

        public override RectangleF Bounds
        {
            get
            {
                // Starts the extents at the first vertex and widens them per vertex: (0,0), (4,1),
                // (2,5) gives (0, 0, 4, 5). Unlike Circle and LineSegment, the stroke thickness is
                // not added.
                float l = Vertices[0].X; float r = l;
                float t = Vertices[0].Y; float b = t;
                for(int n=1; n<Vertices.Length; n++)
                {
                    float X = Vertices[n].X;
                    if(X < l) { l = X; }
                    if(X > r) { r = X; }
                    float Y = Vertices[n].Y;
                    if(Y < t) { t = Y; }
                    if(Y > b) { b = Y; }
                }
                return new RectangleF(l, t, r - l, b - t);
            }
        }

        public override void ShiftAndScale(PointF ptOrigin_target, PointF ptOrigin_shape, SizeF scale)
        {
            ShiftAndScale(ptOrigin_target, ptOrigin_shape, scale, Vertices);
        }

        public override void ScaleLineThickness(float scale)
        {
            Thickness *= scale;
        }
    }
}

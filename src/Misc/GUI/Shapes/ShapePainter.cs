/*
 * Draws an array of shape elements onto a Graphics in one colour, in array order. Each element is
 * tested as a LineSegment, then Polygon, Circle and Arc, and the first match draws it. One pen and
 * one brush are created when first needed, reused for every later element, and disposed at the
 * end. The pen's width is reset to each element's thickness before that element is drawn. Elements
 * of other types, and null entries, are passed over without drawing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Misc.GUI.Shapes
{
    public static class ShapePainter
    {
        /// <summary>
        /// A null array throws in the foreach. A null entry fails every as-cast and is skipped.
        /// </summary>
        public static void DrawShape(Graphics g, Color color, ShapeElement[] elements)
        {
            // Each stays null until some element needs it, which is why the disposal at the end
            // checks for null.
            Pen pen           = null;
            SolidBrush brush  = null;

            foreach(ShapeElement e in elements)
            {
                // Once a branch draws the element, this flag makes the later type tests skip it.
                bool bHandled = false;
               
                if(!bHandled)
                {
                    //line segment...
                    LineSegment lineSeg = e as LineSegment;
                    if(lineSeg != null)
                    {
                        // The first element that needs a pen creates it at that element's
                        // thickness; later elements only change its Width.
                        if(pen == null)
                        {
                            pen = new Pen(color, lineSeg.Thickness);
                        }
                        else
                        {
                            pen.Width = lineSeg.Thickness;
                        }
                        g.DrawLine(pen, lineSeg.X0, lineSeg.Y0, lineSeg.X1, lineSeg.Y1);
                        bHandled = true;
                    }
                }

                if(!bHandled)
                {
                    //polygon...
                    Shapes.Polygon polygon = e as Shapes.Polygon;
                    if(polygon != null)
                    {
                        // A filled polygon is painted with the brush alone, so no outline is drawn
                        // and its Thickness is ignored.
                        if(polygon.Filled)
                        {
                            if(brush == null)
                            {
                                brush = new SolidBrush(color);
                            }
                           
                            g.FillPolygon(brush,polygon.Vertices);
                        }
                        else
                        {
                            if(pen == null)
                            {
                                pen = new Pen(color, polygon.Thickness);
                            }
                            else
                            {
                                pen.Width = polygon.Thickness;
                            }

                            g.DrawPolygon(pen, polygon.Vertices);
                        }

                        bHandled = true;
                    }
                }

                if(!bHandled)
                {
                    //circle...
                    Circle circle = e as Circle;
                    if(circle != null)
                    {
                        if(circle.Filled)
                        {
                            if(brush == null)
                            {
                                brush = new SolidBrush(color);
                            }
                            // Turns the centre and radius into the bounding square of the ellipse:
                            // XC=10, YC=10, R=5 gives (5, 5, 10, 10). The stroke allowance
                            // included in Circle.Bounds is not used here.
                            g.FillEllipse(brush, circle.XC - circle.R, circle.YC - circle.R, 2.0f * circle.R, 2.0f * circle.R);
                        }
                        else
                        {
                            if(pen == null)
                            {
                                pen = new Pen(color, circle.Thickness);
                            }
                            else
                            {
                                pen.Width = circle.Thickness;
                            }

                            g.DrawEllipse(pen, circle.XC - circle.R, circle.YC - circle.R, 2.0f * circle.R, 2.0f * circle.R);
                        }

                        bHandled = true;
                    }
                }

                if(!bHandled)
                {
                    //arc...
                    Arc arc = e as Arc;
                    if(arc != null)
                    {
                        // The arc's Bounds is used as the rectangle of the full ellipse, and the
                        // start and sweep angles, in degrees, pick the part to draw.
                        RectangleF r = arc.Bounds;
                        float x=r.X;
                        float y=r.Y;
                        float width=r.Width;
                        float height=r.Height;
                        if(arc.Filled)
                        {
                            if(brush == null)
                            {
                                brush = new SolidBrush(color);
                            }

                            // FillPie fills the wedge enclosed by the arc and the two radii to the
                            // ellipse centre, not only the curve.
                            g.FillPie(brush,x, y, width, height, arc.StartAngle_deg, arc.SweepAngle_deg);
                        }
                        else
                        {
                            if(pen == null)
                            {
                                pen = new Pen(color, arc.Thickness);
                            }
                            else
                            {
                                pen.Width = arc.Thickness;
                            }

                            g.DrawArc(pen,x, y, width, height, arc.StartAngle_deg, arc.SweepAngle_deg);
                        }

                        bHandled = true;
                    }   
                }
            }

            // Releases the GDI+ objects made during the loop; they are not needed once every
            // element is drawn.
            if(pen != null)
            {
                pen.Dispose();
            }
            if(brush != null)
            {
                brush.Dispose();
            }
        }
    }
}

/*
 * Paints a rounded, bevelled border. A lighter outer colour shades the top and left edges and a
 * darker one the bottom and right, each blending toward an inner colour across the border width.
 * The constructor builds four corner bitmaps pixel by pixel, two with a purely radial blend and
 * two that also blend with angle between their end colours. It mirrors each into its corner's
 * orientation and records the sizes; these bitmaps are the resources Dispose releases.
 * DrawBackground then paints optional corner fills, corners, straight edge strips, an outline and
 * optionally the interior onto any Graphics. GetBounds and GetCornerRectangle give the matching
 * outline and corner boxes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Misc.Exceptions;
namespace Misc.GUI
{
    public class BorderMaker : IDisposable
    {
        /// <summary>
        /// Corner bitmaps are d pixels square, where d = radius + width/2 with integer halving; for
        /// example radius 10 and width 4 or 5 both give d = 12.
        /// </summary>
        readonly Int32 m_borderWidth_pix, m_cornerRadius_pix;
        readonly Color m_innerColor, m_outerLightColor, m_outerDarkColor, m_exteriorColor;

        /// <summary>
        /// Both arrays are indexed by the Corner value cast to Int32, so each Corner member drawn
        /// here must map into 0..3.
        /// </summary>
        readonly Bitmap[] m_bmpCorner;
        readonly Size[] m_cornerSizes;

        /// <summary>
        /// Makes repeated Dispose calls, and a later finalizer run, no-ops.
        /// </summary>
        bool disposed;

        /// <summary>
        /// Builds a closed path from four quarter arcs, each inside a 2×radius square at one
        /// corner, going clockwise from the top-right; GraphicsPath joins consecutive arcs with
        /// straight lines. For (0,0,100,50) with radius 10 the arc squares start at (80,0),
        /// (80,30), (0,30) and (0,0). The caller owns and should dispose the returned path.
        /// </summary>
        public GraphicsPath GetBounds(Rectangle borderRegion_pix)
        {
            Int32 x = borderRegion_pix.X, y = borderRegion_pix.Y, w = borderRegion_pix.Width, h = borderRegion_pix.Height;
            Int32 radius = m_cornerRadius_pix;

            Int32 R = x + w, B = y + h, cwh = radius * 2, RcwR = R - cwh, BcwB = B - cwh;
            GraphicsPath formShape = new GraphicsPath();
            formShape.StartFigure();
            formShape.AddArc(RcwR, y, cwh, cwh, 270, 90);
            formShape.AddArc(RcwR, BcwB, cwh, cwh, 0, 90);
            formShape.AddArc(x, BcwB, cwh, cwh, 90, 90);
            formShape.AddArc(x, y, cwh, cwh, 180, 90);
            formShape.CloseFigure();
            return formShape;
        }

        public Size GetCornerSize(Corner corner)
        {
            return m_cornerSizes[(Int32)corner];
        }
        /// <summary>
        /// Places the corner's bitmap box flush against the matching edges of the region. For
        /// example, region (0,0,200,100) with 12×12 corners gives (188,88,12,12) for BottomRight.
        /// </summary>
        public Rectangle GetCornerRectangle(Rectangle borderRegion_pix, Corner corner)
        {
            Int32 l = borderRegion_pix.X, t = borderRegion_pix.Y;
            Point ptTopLeft;
            switch (corner)
            {
                case Corner.TopLeft:
                    ptTopLeft = new Point(borderRegion_pix.X, borderRegion_pix.Y);
                    break;
                case Corner.TopRight:
                    ptTopLeft = new Point(l + borderRegion_pix.Width - m_cornerSizes[(Int32)Corner.TopRight].Width, t);
                    break;
                case Corner.BottomLeft:
                    ptTopLeft = new Point(l, t + borderRegion_pix.Height - m_cornerSizes[(Int32)Corner.BottomLeft].Height);
                    break;
                case Corner.BottomRight:
                    ptTopLeft = new Point(l + borderRegion_pix.Width - m_cornerSizes[(Int32)Corner.BottomRight].Width, 
                                            t + borderRegion_pix.Height - m_cornerSizes[(Int32)Corner.BottomRight].Height);
                    break;
                default:
                    // Any Corner value without a case throws rather than returning an empty box.
                    throw new IllegalDefaultCase(corner);
            }
            return new Rectangle(ptTopLeft, m_cornerSizes[(Int32)corner]);
        }
        /// <summary>
        /// Colour and size fields are set before any corner is generated, because the generators
        /// read them.
        /// </summary>
        public BorderMaker(
            Int32 borderWidth_pix, Int32 cornerRadius_pix,
            Color innerColor, Color outerLightColor, Color outerDarkColor, Color exteriorColor)
        {
            this.m_borderWidth_pix = borderWidth_pix;
            this.m_cornerRadius_pix = cornerRadius_pix;
            this.m_innerColor = innerColor;
            this.m_outerLightColor = outerLightColor;
            this.m_outerDarkColor = outerDarkColor;
            this.m_exteriorColor = exteriorColor;

            m_bmpCorner = new Bitmap[4];
            m_cornerSizes = new Size[4];

            // Both generators produce an image whose arc is centred on pixel (0,0), which is the
            // bottom-right orientation. RotateCornerImage returns a separate bitmap, so the
            // temporary can be disposed by the using block.
            using (Bitmap tmpBmp = GenerateCornerImage(Corner.BottomRight))
                m_bmpCorner[(Int32)Corner.BottomRight] = RotateCornerImage(tmpBmp, Corner.BottomRight);

            using (Bitmap tmpBmp = GenerateCornerImage(Corner.TopLeft))
                m_bmpCorner[(Int32)Corner.TopLeft] = RotateCornerImage(tmpBmp, Corner.TopLeft);

            using (Bitmap tmpBmp = GenerateCornerImage_angular_variation(Corner.TopRight))
                m_bmpCorner[(Int32)Corner.TopRight] = RotateCornerImage(tmpBmp, Corner.TopRight);

            using (Bitmap tmpBmp = GenerateCornerImage_angular_variation(Corner.BottomLeft))
                m_bmpCorner[(Int32)Corner.BottomLeft] = RotateCornerImage(tmpBmp, Corner.BottomLeft);

            // The sizes are read only after all four bitmaps exist; each is d×d.
            for (Int32 i = 0; i < m_bmpCorner.Length; i++)
                m_cornerSizes[i] = m_bmpCorner[i].Size;


        }
        
        /// <summary>
        /// Bitmaps are released only on the explicit Dispose path; from the finalizer only the flag
        /// is set, since other managed objects must not be touched there.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                { 
                    foreach (Bitmap bmp in m_bmpCorner)
                        bmp.Dispose();
                }
                disposed = true;
            }
        }
        public void Dispose()
        {
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time. 
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~BorderMaker()
        {
            // If disposing equals false, the method has been called by the 
            // runtime from inside the finalizer and you should not reference  
            // other objects.Only unmanaged resources can be disposed.  
            Dispose(false);
        }

        /// <summary>
        /// The left-hand corners are drawn one pixel in from the region's left edge, and the top
        /// ones one pixel down. The right-hand and bottom corners sit flush against the right and
        /// bottom edges.
        /// </summary>
        void AddTopLeftCorner(Graphics g, Rectangle borderRegion_pix)
        {
            Bitmap bmp = m_bmpCorner[(Int32)Corner.TopLeft];
            Int32 l = borderRegion_pix.X, t = borderRegion_pix.Y;
            g.DrawImage(bmp, l + 1, t + 1);
        }
        void AddTopRightCorner(Graphics g, Rectangle borderRegion_pix)
        {
            Bitmap bmp = m_bmpCorner[(Int32)Corner.TopRight];
            Int32 l = borderRegion_pix.X, t = borderRegion_pix.Y;
            g.DrawImage(bmp, l + borderRegion_pix.Width - bmp.Width, t + 1);
        }
        void AddBottomRightCorner(Graphics g, Rectangle borderRegion_pix)
        {
             Bitmap bmp = m_bmpCorner[(Int32)Corner.BottomRight];
            Int32 l = borderRegion_pix.X, t = borderRegion_pix.Y;
            g.DrawImage(bmp, l + borderRegion_pix.Width - bmp.Width, t + borderRegion_pix.Height - bmp.Height);
        }
        void AddBottomLeftCorner(Graphics g, Rectangle borderRegion_pix)
        {
            Bitmap bmp = m_bmpCorner[(Int32)Corner.BottomLeft];
            Int32 l = borderRegion_pix.X, t = borderRegion_pix.Y;
            g.DrawImage(bmp, l + 1, t + borderRegion_pix.Height - bmp.Height);
        }

        /// <summary>
        /// The strip runs between the two top corner bitmaps, starting d pixels from each side. For
        /// example, width 200, radius 10 and border 4 give left = l + 12, w_ = 176 and h_ = 4.
        /// </summary>
        void AddTopBorder(Graphics g, Rectangle borderRegion_pix)
        {
            Int32 bw = m_borderWidth_pix, r = m_cornerRadius_pix;
            Int32 w = borderRegion_pix.Width, l = borderRegion_pix.X, t = borderRegion_pix.Y;

            Int32 left = l + r + bw / 2;
            Int32 top = t;
            Int32 w_ = w - 2 * (r + bw / 2);
            Int32 h_ = bw;
            // A region narrower than 2d leaves no strip, and the check also keeps
            // LinearGradientBrush from receiving an empty rectangle, which it rejects.
            if (w_ > 0 && h_ > 0)
            {
                Rectangle rect = new Rectangle(left, top, w_, h_);
                using (GraphicsPath gpath = new GraphicsPath())
                using (LinearGradientBrush lgbrush = new LinearGradientBrush(rect, m_outerLightColor, m_innerColor, LinearGradientMode.Vertical))
                {
                    gpath.AddRectangle(rect);
                    g.FillPath(lgbrush, gpath);
                }
            }

        }
        /// <summary>
        /// Mirrors the top strip at the bottom edge, blending from the inner colour at its top to
        /// the dark outer colour at the region's bottom.
        /// </summary>
        void AddBottomBorder(Graphics g, Rectangle borderRegion_pix)
        {
            Int32 bw = m_borderWidth_pix, r = m_cornerRadius_pix;
            Int32 h = borderRegion_pix.Height, w = borderRegion_pix.Width, l = borderRegion_pix.X, t = borderRegion_pix.Y;

            Int32 left = l + r + bw / 2;
            Int32 top = t + h - bw;
            Int32 w_ = w - 2 * (r + bw / 2);
            Int32 h_ = bw;
            if (w_ > 0 && h_ > 0)
            {
                Rectangle rect = new Rectangle(left, top, w_, h_);
                using (GraphicsPath gpath = new GraphicsPath())
                using (LinearGradientBrush lgbrush = new LinearGradientBrush(rect, m_innerColor, m_outerDarkColor, LinearGradientMode.Vertical))
                {
                    gpath.AddRectangle(rect);
                    g.FillPath(lgbrush, gpath);
                }
            }

            // A one-pixel line in the inner colour runs along the strip's top edge; it is drawn
            // even when the strip itself was skipped.
            using (Pen p = new Pen(m_innerColor))
                g.DrawLine(p, left, top, left + w_, top);


        }
        /// <summary>
        /// Vertical strip between the left corners, of height h − 2d, blending horizontally from
        /// the light outer colour at the edge to the inner colour.
        /// </summary>
        void AddLeftBorder(Graphics g, Rectangle borderRegion_pix)
        {

            Int32 bw = m_borderWidth_pix, r = m_cornerRadius_pix;
            Int32 h = borderRegion_pix.Height, w = borderRegion_pix.Width, l = borderRegion_pix.X, t = borderRegion_pix.Y;

            Int32 left = l;
            Int32 top = t + r + bw / 2;
            Int32 w_ = bw;
            Int32 h_ = h - 2 * (r + bw / 2);
            if (w_ > 0 && h_ > 0)
            {
                Rectangle rect = new Rectangle(left, top, w_, h_);
                using (GraphicsPath gpath = new GraphicsPath())
                using (LinearGradientBrush lgbrush = new LinearGradientBrush(rect, m_outerLightColor, m_innerColor, LinearGradientMode.Horizontal))
                {
                    gpath.AddRectangle(rect);
                    g.FillPath(lgbrush, gpath);
                }
            }
        }
        /// <summary>
        /// Right-hand counterpart: the strip starts bw pixels in from the right edge and blends
        /// from the inner colour to the dark outer colour.
        /// </summary>
        void AddRightBorder(Graphics g, Rectangle borderRegion_pix)
        {

            Int32 bw = m_borderWidth_pix, r = m_cornerRadius_pix;
            Int32 h = borderRegion_pix.Height, w = borderRegion_pix.Width, l = borderRegion_pix.X, t = borderRegion_pix.Y;

            Int32 left = l + w - bw;
            Int32 top = t + r + bw / 2;
            Int32 w_ = bw;
            Int32 h_ = h - 2 * (r + bw / 2);
            if (w_ > 0 && h_ > 0)
            {
                Rectangle rect = new Rectangle(left, top, w_, h_);
                using (GraphicsPath gpath = new GraphicsPath())
                using (LinearGradientBrush lgbrush = new LinearGradientBrush(rect, m_innerColor, m_outerDarkColor, LinearGradientMode.Horizontal))
                {
                    gpath.AddRectangle(rect);
                    g.FillPath(lgbrush, gpath);
                }
            }
        }

        /// <summary>
        /// Corners and strips occupy separate boxes, since each strip starts d pixels from the
        /// corners. The outline comes last so it lies over their edge pixels.
        /// </summary>
        void AddBorder(Graphics g, Rectangle borderRegion_pix)
        {
            AddTopLeftCorner(g, borderRegion_pix);
            AddTopBorder(g, borderRegion_pix);
            AddTopRightCorner(g, borderRegion_pix);
            AddRightBorder(g, borderRegion_pix);
            AddBottomRightCorner(g, borderRegion_pix);
            AddBottomBorder(g, borderRegion_pix);
            AddBottomLeftCorner(g, borderRegion_pix);
            AddLeftBorder(g, borderRegion_pix);

            // Color equality also compares the named state, so a fully transparent colour built
            // from ARGB values is not Color.Empty and still takes this branch.
            if (m_exteriorColor != Color.Empty)
            {
                using (Pen pen = new Pen(m_exteriorColor))
                    g.DrawRectangle(pen, borderRegion_pix);
            }
            else
            {
                // Without an exterior colour the outline is two-toned: light along the left and
                // top, dark along the right and bottom, meeting at the top-right and bottom-left
                // points.
                using (Pen p1 = new Pen(m_outerLightColor))
                    g.DrawLines(p1, new Point[]{
                        new Point(borderRegion_pix.Left, borderRegion_pix.Bottom), 
                        new Point(borderRegion_pix.Left, borderRegion_pix.Top), 
                        new Point(borderRegion_pix.Right, borderRegion_pix.Top)
                    });
                using (Pen p2 = new Pen(m_outerDarkColor))
                    g.DrawLines(p2, new Point[]{
                        new Point(borderRegion_pix.Right, borderRegion_pix.Top), 
                        new Point(borderRegion_pix.Right, borderRegion_pix.Bottom), 
                        new Point(borderRegion_pix.Left, borderRegion_pix.Bottom)
                    });
            }
        }
        /// <summary>
        /// Fills a plus-shaped area and leaves the four corner boxes to the bitmaps.
        /// </summary>
        void AddInterior(Graphics g, Rectangle borderRegion_pix)
        {
            Int32 bw = m_borderWidth_pix, r = m_cornerRadius_pix;
            Int32 h = borderRegion_pix.Height, w = borderRegion_pix.Width, l = borderRegion_pix.X, t = borderRegion_pix.Y;

            // With l = t = 0, w = 200, h = 100, radius 10 and border 4, the rectangle named top is
            // (4,12,8,76), middle is (12,4,176,92) and bottom is (188,12,8,76). These are the left
            // column, the centre and the right column between the border strips.
            Rectangle top = new Rectangle(l + bw, t + r + bw / 2, r - bw / 2, h - 2 * (r + bw / 2));
            Rectangle middle = new Rectangle(l + r + bw / 2, t + bw, w - 2 * (r + bw / 2), h - 2 * bw);
            Rectangle bottom = new Rectangle(l + w - (r + bw / 2), t + r + bw / 2, r - bw / 2, h - 2 * (r + bw / 2));
            // we'll be using a mode that cycles colors across the bounding region, however 
            // all colors are identical, so it will appear to be a solid brush
            using (Brush brush = new LinearGradientBrush(new Point(l, t), new Point(l + w, t + h), m_innerColor, m_innerColor))
                g.FillRectangles(brush, new Rectangle[] { top, middle, bottom });

        }
        /// <summary>
        /// Convenience form: no corner pre-fill, interior drawn.
        /// </summary>
        public void DrawBackground(Graphics g, Rectangle borderRegion_pix)
        {
            DrawBackground(g, borderRegion_pix, null, true);
        }
        public void DrawBackground(Graphics g, Rectangle borderRegion_pix, Brush transparentBrush, Boolean drawInterior)
        {
            // Fill the 4 corners, otherwise the will be transparent against the background
            if (transparentBrush != null)
                foreach (Corner corner in Enum.GetValues(typeof(Corner)))
                {
                    // Enum.GetValues covers every declared Corner member, so a member that
                    // GetCornerRectangle does not handle throws here.
                    Rectangle rectCorner = GetCornerRectangle(borderRegion_pix, corner);
                    g.FillRectangle(transparentBrush, rectCorner);
                }

            AddBorder(g, borderRegion_pix);
            if (drawInterior)
                AddInterior(g, borderRegion_pix);
        }

        /// <summary>
        /// The bitmap is sized to the control at call time and is not redrawn when the control
        /// resizes.
        /// </summary>
        public void SetBackgroundImage(Control ctrl)
        {

            Rectangle rect = new Rectangle(0, 0, ctrl.Width, ctrl.Height);
            Int32 w = rect.Width, h = rect.Height;
            // A control with zero width or height makes this Bitmap constructor throw
            // ArgumentException.
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                DrawBackground(g, rect);
                // Ownership of the new bitmap passes to the control; this method does not dispose
                // any BackgroundImage it replaces.
                ctrl.BackgroundImage = bmp;
            }
        }

        /// <summary>
        /// Classifies each pixel by its squared distance from pixel (0,0), so no square root is
        /// taken for pixels inside the inner radius or beyond the outer one. Pixels in the ring
        /// between them blend linearly from the inner colour toward the outer colour.
        /// </summary>
        Bitmap GenerateCornerImage(Corner corner)
        {
            Int32 bw = m_borderWidth_pix, r = m_cornerRadius_pix;
            Int32 d = r + bw / 2; //corner square size
            Int32 r_ = r - bw / 2; //inner radius
            Int32 R_ = r + bw / 2; //outer radius
            Int32 r_sq = r_ * r_, R_sq = R_ * R_; //squares of inner and outer radius

            Color cInner = m_innerColor;
            Color cOuter = m_outerDarkColor;

            // Only the bottom-right corner shades toward the dark outer colour; every other corner
            // uses the light one.
            if (corner != Corner.BottomRight)
                cOuter = m_outerLightColor;

            Color cExterior = m_exteriorColor;
            // When no exterior colour is given, the outer colour of the matching edges is
            // substituted so the area outside the arc blends with the outline.
            if (cExterior == Color.Empty)
            {
                // This is not accurate, but it works for the ControlPanel
                if (corner == Corner.TopLeft)
                    cExterior = m_outerLightColor;
                else if (corner == Corner.BottomRight)
                    cExterior = m_outerDarkColor;
                else if (corner == Corner.TopRight)
                    cExterior = m_outerLightColor;
                else if (corner == Corner.BottomRight)
                    cExterior = m_outerLightColor;
            }



            // Channels are kept as doubles so the blend is computed without truncation; each is
            // rounded and cast to byte only when the pixel is written.
            Double r1 = cInner.R, g1 = cInner.G, b1 = cInner.B, a1 = cInner.A;
            Double r2 = cOuter.R, g2 = cOuter.G, b2 = cOuter.B, a2 = cOuter.A;

            Bitmap bmp = new Bitmap(d, d);
            for (Int32 x = 0; x < d; x++)
                for (Int32 y = 0; y < d; y++)
                {
                    Int32 dsq = x * x + y * y;
                    if (dsq < r_sq)
                        bmp.SetPixel(x, y, cInner);
                    else if (dsq > R_sq)
                        bmp.SetPixel(x, y, cExterior);
                    else
                    {
                        // Radial blend factor. For radius 10 and border 4 (inner radius 8), pixel
                        // (6,8) is at distance 10, giving f2 = (1 + 10 − 8) / 4 = 0.75.
                        Double f2 = (1 + System.Math.Sqrt(dsq) - r_) / bw;
                        Double r3 = r1 + f2 * (r2 - r1);
                        Double g3 = g1 + f2 * (g2 - g1);
                        Double b3 = b1 + f2 * (b2 - b1);
                        Double a3 = a1 + f2 * (a2 - a1);

                        bmp.SetPixel(x, y, Color.FromArgb((byte)System.Math.Round(a3), (byte)System.Math.Round(r3), (byte)System.Math.Round(g3), (byte)System.Math.Round(b3)));
                    }
                }
            return bmp;
        }
        /// <summary>
        /// Like GenerateCornerImage, but the outer colour also varies with angle around the arc.
        /// The end that joins the right edge of the bottom-right orientation uses cExtreme1, and
        /// the end that joins the bottom edge uses cExtreme2.
        /// </summary>
        Bitmap GenerateCornerImage_angular_variation(Corner corner)
        {
            Int32 bw = m_borderWidth_pix, r = m_cornerRadius_pix;
            Int32 d = r + bw / 2; //corner square size
            Int32 r_ = r - bw / 2; //inner radius
            Int32 R_ = r + bw / 2; //outer radius
            Int32 r_sq = r_ * r_, R_sq = R_ * R_; //squares of inner and outer radius

            Color cInner = m_innerColor;
            Color cExtreme1, cExtreme2;
            // After mirroring, TopRight has dark at its right-edge end and light at its top-edge
            // end, and BottomLeft has light at its left-edge end and dark at its bottom-edge end.
            // These match the adjoining strips.
            switch (corner)
            {
                case Corner.TopLeft:
                    cExtreme1 = m_outerLightColor;
                    cExtreme2 = m_outerLightColor;
                    break;
                case Corner.TopRight:
                    cExtreme1 = m_outerDarkColor;
                    cExtreme2 = m_outerLightColor;
                    break;
                case Corner.BottomLeft:
                    cExtreme1 = m_outerLightColor;
                    cExtreme2 = m_outerDarkColor;
                    break;
                case Corner.BottomRight:
                    cExtreme2 = m_outerDarkColor;
                    cExtreme1 = m_outerDarkColor;
                    break;
                default:
                    throw new NotImplementedException(String.Format("Case {0} not implemented", corner));
            }

            // BottomLeft matches none of these branches, so for it cExterior stays Color.Empty and
            // pixels beyond the outer radius are written fully transparent.
            Color cExterior = m_exteriorColor;
            if (cExterior == Color.Empty)
            {
                // This is not accurate, but it works for the ControlPanel
                if (corner == Corner.TopLeft)
                    cExterior = m_outerLightColor;
                else if (corner == Corner.BottomRight)
                    cExterior = m_outerDarkColor;
                else if (corner == Corner.TopRight)
                    cExterior = m_outerLightColor;
                else if (corner == Corner.BottomRight)
                    cExterior = m_outerLightColor;
            }

            Double 
                rInner = cInner.R, gInner = cInner.G, bInner = cInner.B, aInner = cInner.A,
                rExtreme1 = cExtreme1.R, gExtreme1 = cExtreme1.G, bExtreme1 = cExtreme1.B, aExtreme1 = cExtreme1.A,
                rExtreme2 = cExtreme2.R, gExtreme2 = cExtreme2.G, bExtreme2 = cExtreme2.B, aExtreme2 = cExtreme2.A;

            Bitmap bmp = new Bitmap(d, d);
            for (Int32 x = 0; x < d; x++)
                for (Int32 y = 0; y < d; y++)
                {
                    Int32 dsq = x * x + y * y;
                    if (dsq < r_sq)
                        bmp.SetPixel(x, y, cInner);
                    else if (dsq > R_sq)
                        bmp.SetPixel(x, y, cExterior);
                    else
                    {
                        // Same radial factor as in GenerateCornerImage.
                        Double fInnerOuter = (1 + System.Math.Sqrt(dsq) - r_) / bw;
                        // Angle from the x axis, scaled to 0 along the row y = 0 and to 1 along
                        // the column x = 0. For example, pixel (7,7) gives 0.5, an even mix of the
                        // two extremes.
                        Double angle = System.Math.Atan2(y, x);
                        Double fOuterOuter = angle / (System.Math.PI / 2);

                        Double 
                            rInner_Extreme1 =  rInner +  fInnerOuter * (rExtreme1 - rInner),
                            gInner_Extreme1 =  gInner +  fInnerOuter * (gExtreme1 - gInner),
                            bInner_Extreme1 =  bInner +  fInnerOuter * (bExtreme1 - bInner),
                            aInner_Extreme1 =  aInner +  fInnerOuter * (aExtreme1 - aInner);

                        Double
                            rInner_Extreme2 =  rInner +  fInnerOuter * (rExtreme2 - rInner),
                            gInner_Extreme2 =  gInner +  fInnerOuter * (gExtreme2 - gInner),
                            bInner_Extreme2 =  bInner +  fInnerOuter * (bExtreme2 - bInner),
                            aInner_Extreme2 =  aInner +  fInnerOuter * (aExtreme2 - aInner);

                        // Two-stage blend: first radially from the inner colour toward each
                        // extreme, then between those two results by angle.
                        Double
                            r3 = rInner_Extreme1 + fOuterOuter * (rInner_Extreme2 - rInner_Extreme1),
                            g3 = gInner_Extreme1 + fOuterOuter * (gInner_Extreme2 - gInner_Extreme1),
                            b3 = bInner_Extreme1 + fOuterOuter * (bInner_Extreme2 - bInner_Extreme1),
                            a3 = aInner_Extreme1 + fOuterOuter * (aInner_Extreme2 - aInner_Extreme1);

                        bmp.SetPixel(x, y, Color.FromArgb((byte)System.Math.Round(a3), (byte)System.Math.Round(r3), (byte)System.Math.Round(g3), (byte)System.Math.Round(b3)));
                    }
                }
            return bmp;
        }
        /// <summary>
        /// Mirrors a square bottom-right-oriented image into the requested corner: TopLeft flips
        /// both axes, TopRight flips vertically and BottomLeft flips horizontally. Width is used
        /// for both dimensions, so the input must be square. The input is never disposed here. A
        /// Corner value without a case returns the blank bitmap.
        /// </summary>
        static Bitmap RotateCornerImage(Bitmap bmp, Corner corner)
        {
            Bitmap ret = new Bitmap(bmp.Width, bmp.Height);
            Int32 d = bmp.Width;
            switch (corner)
            {
                case Corner.TopLeft:
                    for (Int32 x = 0; x < d; x++)
                        for (Int32 y = 0; y < d; y++)
                        {
                            Int32 px = d - 1 - x, py = d - 1 - y;
                            if (px < d && py < d)
                            {
                                Color c = bmp.GetPixel(px, py);
                                ret.SetPixel(x, y, c);
                            }
                                
                        }
                    break;
                case Corner.TopRight:
                    for (Int32 x = 0; x < d; x++)
                        for (Int32 y = 0; y < d; y++)
                        {
                            Int32 px = x, py = d - 1 - y;
                            Color c = bmp.GetPixel(px, py);
                            ret.SetPixel(x, y, c);
                        }
                    break;
                case Corner.BottomLeft:
                    for (Int32 x = 0; x < d; x++)
                        for (Int32 y = 0; y < d; y++)
                        {
                            Int32 px = d - 1 - x, py = y;
                            Color c = bmp.GetPixel(px, py);
                            ret.SetPixel(x, y, c);
                        }
                    break;
                // The image is already in this orientation, so the blank bitmap is discarded and a
                // clone is returned, keeping the rule that the result is separate from the input.
                case Corner.BottomRight:
                    ret.Dispose();
                    ret = (Bitmap)bmp.Clone();
                    break;
            }

            
            return ret;
        }
    }
}

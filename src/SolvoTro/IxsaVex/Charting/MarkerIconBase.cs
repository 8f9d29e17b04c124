/*
 * Draws the small icons that sit in chart legend boxes, with one class for each chart look. On
 * every Paint call each icon reads the box location, BoxSize and IconOutlineEnabled from its
 * legend object's Legend and builds its shapes from them, so nothing carries over between paints.
 * Most subclasses fill their shapes through the series' MarkerFill; when IconOutlineEnabled is set
 * they add a 1px black outline. The four percent and stacked icons instead draw a frame in the
 * series' GetMarkersPrimaryColor colour when outlines are off, and they switch Graphics smoothing
 * off while they draw. MarkerIconBase holds the legend object that every subclass reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
    /// <summary>
    /// Default icon: a filled square in the legend box using the legend object's colour, with a 1px
    /// black outline when outlines are on. The parameterless constructor leaves legendObject null,
    /// so Paint would throw.
    /// </summary>
    public class MarkerIconBase
    {
        /// <summary>
        /// Every Paint and GetColor call dereferences this field. It supplies the legend (box
        /// location, BoxSize, IconOutlineEnabled), the series (MarkerFill, MarkerLine, marker
        /// colour) and the base colour. Subclasses read it directly, and only the one-argument
        /// constructor sets it.
        /// </summary>
        internal LegendObject legendObject;

        public MarkerIconBase() { }
        /// <summary>
        /// Each subclass constructor passes its legend object up to this one, so any icon built
        /// through a subclass constructor has legendObject set.
        /// </summary>
        public MarkerIconBase(LegendObject newLegendObject) 
        {
            legendObject = newLegendObject;
        }

        /// <summary>
        /// The box geometry is read again on each call, so a change to the legend's box size or
        /// location shows at the next paint without building a new icon. For a 20x20 box at (4,6)
        /// the filled square covers x 4 to 24 and y 6 to 26.
        /// </summary>
        public virtual void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;
            Rectangle rect = new Rectangle(boxLocation, size);

            Graphics g = e.Graphics;
            // GetColor is virtual, so a subclass can change the fill colour without overriding
            // Paint. The brush is used for this one fill and then disposed.
            using (Brush brush = new SolidBrush(this.GetColor()))
                g.FillRectangle(brush, rect);

            // The outline is drawn after the fill so the fill cannot cover it. GDI+ draws the
            // outline on the edges of rect, so with a 1px pen it reaches one pixel past the filled
            // area on the right and bottom.
            if (legendObject.GetLegend().IconOutlineEnabled)
            {
              using (Pen outlinePen = new Pen(System.Drawing.Color.Black,1))
                g.DrawRectangle(outlinePen,rect);
            }
        }

        /// <summary>
        /// Delegates to the legend object, so an override there, such as
        /// LegendObjectFunnel.GetColor, decides the colour this Paint uses.
        /// </summary>
        public virtual Color GetColor()
        {
            return legendObject.GetColor();
        }

    }

    /// <summary>
    /// MarkerIconArea and the three area classes after it add only a constructor. They paint the
    /// base's solid square in the legend object's colour and follow its outline setting.
    /// </summary>
    public class MarkerIconArea : MarkerIconBase
    {
        public MarkerIconArea(LegendObject newLegendObject) 
            : base(newLegendObject) { }
    }

    public class MarkerIconAreaFloating : MarkerIconBase
    {
        public MarkerIconAreaFloating(LegendObject newLegendObject) 
            : base(newLegendObject) { }
    }

    public class MarkerIconAreaPercent : MarkerIconBase
    {
        public MarkerIconAreaPercent(LegendObject newLegendObject) 
            : base(newLegendObject) { }
    }

    public class MarkerIconAreaStacked : MarkerIconBase
    {
        public MarkerIconAreaStacked(LegendObject newLegendObject) 
            : base(newLegendObject) { }
    }

    /// <summary>
    /// Four vertical bars, each a quarter of the box wide, in heights 1/4, 1/2, 3/4 and 1/2 from
    /// left to right. In a 20x20 box the heights are 5, 10, 15 and 10.
    /// </summary>
    public class MarkerIconBar : MarkerIconBase
    {
        public MarkerIconBar(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// All positions come from integer division of the box size, so remainders are dropped.
        /// Each bar's Y is boxBottom minus its own height, so every bar ends exactly on the bottom
        /// edge. For a 20x20 box at the origin the bars are (0,15,5,5), (5,10,5,10), (10,5,5,15)
        /// and (15,10,5,10) as x, y, width, height.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;


            // Point and Size are reused for every bar. All four of their fields are assigned again
            // before each FillRect, so no value carries over from the bar before.
            PointF Point = new PointF();
            SizeF Size = new SizeF();

            // One 1px black pen serves every bar outline. It is created even when outlines are off
            // and is disposed when the block ends.
            using (Pen p = new Pen(Color.Black,(float)1))
            {
                Point.X = boxLeft;
                Point.Y = boxBottom - height / 4;
                Size.Width = width / 4;
                Size.Height = height / 4;
                // The bars are filled from the series' MarkerFill, not through GetColor, so an
                // override of the legend object's colour does not change them.
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);
                if (legendObject.GetLegend().IconOutlineEnabled) 
                {
                    e.Graphics.DrawRectangle(p,Point.X,Point.Y,Size.Width,Size.Height );
                }       
                Point.X = boxLeft + width / 4;
                Point.Y = boxBottom - height / 2;
                Size.Width = width / 4;
                Size.Height = height / 2;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled) 
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }       
                Point.X = boxLeft + width / 2;
                Point.Y = boxTop + height / 4;
                Size.Width = width / 4;
                // The third bar's height is measured from a quarter of the way down to the bottom
                // edge, so integer rounding still leaves it touching the bottom.
                Size.Height = boxBottom - (boxTop + height / 4);
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);
  
                if (legendObject.GetLegend().IconOutlineEnabled) 
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }       
                // The last bar is placed from boxRight, so it always ends on the right edge. With
                // a width of 22 the bars start at x 0, 5, 11 and 17, each 5 wide, which leaves 1px
                // gaps after the second and third bars.
                Point.X = boxRight - width / 4;
                Point.Y = boxBottom - height / 2;
                Size.Width = width / 4;
                Size.Height = height / 2;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);
               
                if (legendObject.GetLegend().IconOutlineEnabled) 
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }       
            }
               
        }
    }

    /// <summary>
    /// Four floating bars placed on a grid of tenths of the height, with 1px gaps. In a 20x20 box,
    /// boxWidth is (20-3)/4 = 4 and a tenth is 2.
    /// </summary>
    public class MarkerIconBarFloating : MarkerIconBase
    {
        public MarkerIconBarFloating(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// boxHeight is a tenth of the height, and every bar's Y and height are whole multiples of
        /// it. Heights below 10 therefore make all four bars zero tall. The bars are measured up
        /// from boxBottom, not down from boxTop.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;
            int gap = 1;

            PointF Point = new PointF();
            SizeF Size = new SizeF();

            // Three 1px gaps are taken out before the division by four. A width of 20 gives 17/4 =
            // 4, and the remainder of 1 is dropped.
            int boxWidth = (width - (3 * gap)) / 4;
            int boxHeight = height / 10;


            using (Pen p = new Pen(Color.Black, (float)1))
            {
                Point.X = boxLeft;
                // First bar: its top is seven tenths above boxBottom and it is three tenths tall,
                // so it floats four tenths above the bottom. A height of 20 gives y 6 to 12.
                Point.Y = boxBottom - (7 * boxHeight);
                Size.Width = boxWidth;
                Size.Height = 3 * boxHeight;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }

                // Like the first bar, the later X positions are offset by boxLeft, so they
                // are relative to the box.
                Point.X = boxLeft + boxWidth + gap + 2;
                // Second bar: its top is five tenths up and it is five tenths tall, so it rests on
                // boxBottom. A height of 20 gives y 10 to 20.
                Point.Y = boxBottom - 5 * boxHeight;
                Size.Width = boxWidth;
                Size.Height = 5 * boxHeight;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }

                // Third bar: its top is the full ten tenths up and it is seven tall, ending three
                // tenths above the bottom. With a width of 20 (boxWidth 4) the four bars start at
                // x 0, 7, 11 and 16.
                Point.X = boxLeft + 2 * (boxWidth + gap) + 1;
                Point.Y = boxBottom - 10 * boxHeight;
                Size.Width = boxWidth;
                Size.Height = 7 * boxHeight;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }

                // Fourth bar: its top is six tenths up and it is four tall, stopping two tenths
                // above boxBottom. A height of 20 gives y 8 to 16.
                Point.X = boxLeft + 3 * (boxWidth + gap) + 1;
                Point.Y = boxBottom - 6 * boxHeight;
                Size.Width = boxWidth;
                Size.Height = 4 * boxHeight;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }
            }

        }
    }

    /// <summary>
    /// Three horizontal floating bars, each a third of (height-2) tall with 1px gaps. Widths and
    /// offsets are in tenths of the width.
    /// </summary>
    public class MarkerIconBarFloatingHoriz : MarkerIconBase
    {
        public MarkerIconBarFloatingHoriz(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// Here boxWidth holds the row height and boxHeight holds a tenth of the width; X offsets
        /// and bar widths are multiples of that tenth. In a 20x20 box at the origin the rows are y
        /// 0 to 6, 7 to 13 and 14 to 20, and they span x 8 to 16, 4 to 20 and 2 to 8.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;
            int gap = 1;

            PointF Point = new PointF();
            SizeF Size = new SizeF();

            // A height of 20 gives 18/3 = 6, and three rows of 6 plus two gaps fill exactly 20.
            // When height-2 is not a multiple of 3 the remainder is left below the last row; a
            // height of 21 leaves 1px.
            int boxWidth = (height-2) / 3;
            // Widths below 10 make this zero, which draws every bar zero wide.
            int boxHeight = width / 10;

            using (Pen p = new Pen(Color.Black, (float)1))
            {
 
                Point.X = boxLeft + 4 * boxHeight;
                Point.Y = boxTop;
                Size.Height = boxWidth;
                Size.Width = 4 * boxHeight;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }

                // The middle row is eight tenths long and starts two tenths in, so it reaches the
                // right edge when the width is a multiple of 10.
                Point.X = boxLeft + 2 * boxHeight;  
                Point.Y = boxTop + boxWidth + gap;
                Size.Width = 8 * boxHeight;
                Size.Height = boxWidth;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }

                Point.X = boxLeft + 1 * boxHeight ;
                Point.Y = boxTop + 2 * (boxWidth + gap);
                Size.Width = 3 * boxHeight;
                Size.Height = boxWidth;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }
            }

        }
    }

    /// <summary>
    /// Three horizontal bars from the left edge at 1/2, 1/4 and 3/4 of the width. (height-2)/3
    /// leaves room for two 1px gaps; a height of 20 gives bars 6 tall.
    /// </summary>
    public class MarkerIconBarHoriz : MarkerIconBase
    {
        public MarkerIconBarHoriz(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// All three rows start at boxLeft, so only their lengths differ. In a 20x20 box at the
        /// origin the rows are (0,0,10,6), (0,7,5,6) and (0,14,15,6).
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;
            int gap = 1;

            PointF Point = new PointF();
            SizeF Size = new SizeF();

            int boxWidth = (height-2) / 3;
            int halfWidth = width / 2;
            int thirdWidth = width / 3;
            int quarterWidth = width / 4;

            using (Pen p = new Pen(Color.Black, 1f))
            {

                Point.X = boxLeft;
                Point.Y = boxTop;
                Size.Height = boxWidth;
                Size.Width = halfWidth;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }      

                Point.X = boxLeft;
                // Each row starts boxWidth plus the 1px gap below the row before it, so rows never
                // overlap.
                Point.Y = boxTop + boxWidth + gap;
                Size.Width = quarterWidth;
                Size.Height = boxWidth;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }

                Point.X = boxLeft;
                Point.Y = boxTop + 2 * (boxWidth + gap);
                // quarterWidth is rounded down before it is multiplied by 3, so a width of 22
                // gives 5*3 = 15 rather than 16.
                Size.Width = quarterWidth*3;
                Size.Height = boxWidth;
                legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                }
            }
        }
    }

    /// <summary>
    /// 100% bars: each column shows a full-height frame plus the series fill for the top remainder.
    /// The fractions give remainders of 1/2, 2/3, 3/10 and 3/4 of the height.
    /// </summary>
    public class MarkerIconBarPercent : MarkerIconBase
    {
        public MarkerIconBarPercent(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// Only the upper remainder of each column goes through MarkerFill. The lower part stays
        /// unfilled and shows only inside the column frame. In a 20x20 box at the origin the
        /// columns start at x 0, 5, 10 and 15, each 4 wide, and their fills reach down to y 10, 14,
        /// 6 and 15.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;
            int gap = 1;

            PointF Point = new PointF();
            SizeF Size = new SizeF();

            // Four columns with three 1px gaps between them. A width of 20 gives 4, so the columns
            // cover x 0 to 19 and one pixel column at the right stays empty.
            int boxWidth = (width-3) / 4;
            int halfHeight = height / 2;
            int thirdHeight = height / 3;
            int quarterHeight = height / 4;
            // fiveHeight holds height/10. The third column's lower part uses seven of these.
            int fiveHeight = height / 10;

            System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
            // Smoothing is turned off so the 1px frames land on whole pixels. The old mode is put
            // back at the end, but an exception in between leaves it changed.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            using (Pen p = new Pen(Color.Black, 1f))
            {
                // This colour is used only for the frames drawn when outlines are off. It is read
                // once and shared by all four columns.
                Color lineColor = legendObject.GetSeries().GetMarkersPrimaryColor();


                using (Pen p2 = new Pen(lineColor, (float)1))
                {

                    Point.X = boxLeft;
                    Point.Y = boxBottom - halfHeight;
                    Size.Width = boxWidth;
                    Size.Height = halfHeight;
                    // Y and Height are set first for the lower part, then replaced so the fill
                    // covers only the part above it, from boxTop down to height minus the lower
                    // part.
                    Point.Y = boxTop;
                    Size.Height = height - Size.Height;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    // With outlines on, each column gets two black rectangles: the full-height
                    // frame from boxTop, and the outline of the filled part inside it, which
                    // shares the frame's top edge and sides.
                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, boxTop, Size.Width, height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        // Without outlines, the column frame is drawn in the series marker colour
                        // and narrowed by 1px so it stays within the column.
                        e.Graphics.DrawRectangle(p2, Point.X, boxTop, Size.Width - 1, height);
                    }


                    // Second column: its lower part is a third of the height, so a height of 20
                    // gives a lower part of 6 and a fill of 14 above it.
                    Point.X = boxLeft + boxWidth + gap;
                    Point.Y = boxBottom - thirdHeight;
                    Size.Width = boxWidth;
                    Size.Height = thirdHeight;
                    Point.Y = boxTop;
                    Size.Height = height - Size.Height;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, boxTop, Size.Width, height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, boxTop, Size.Width - 1, height);
                    }


                    // Third column: the lower part is seven tenths. A height of 25 gives tenths of
                    // 2, a lower part of 14 and a fill of 11, because the fill is the full height
                    // minus the lower part rather than three tenths.
                    Point.X = boxLeft + 2 * (boxWidth + gap);
                    Point.Y = boxBottom - 7 * fiveHeight;
                    Size.Width = boxWidth;
                    Size.Height = 7 * fiveHeight;
                    Point.Y = boxTop;
                    Size.Height = height - Size.Height;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, boxTop, Size.Width, height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, boxTop, Size.Width - 1, height);
                    }


                    // Fourth column: the lower part is a quarter, so a height of 20 gives 5 and a
                    // fill of 15.
                    Point.X = boxLeft + 3 * (boxWidth + gap);
                    Point.Y = boxBottom - quarterHeight;
                    Size.Width = boxWidth;
                    Size.Height = quarterHeight;
                    Point.Y = boxTop;
                    Size.Height = height - Size.Height;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, boxTop, Size.Width, height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, boxTop, Size.Width - 1, height);
                    }

                    // The pen is disposed here and then again by its using block. Disposing twice
                    // is allowed for Pen.
                    p.Dispose();
                }
            }

            e.Graphics.SmoothingMode = oldSmoothingMode;
        }
    }

    /// <summary>
    /// Horizontal version of the 100% bars: three rows, each filled from a left fraction (1/2, 1/3
    /// or 7/10) to the right edge.
    /// </summary>
    public class MarkerIconBarPercentHoriz : MarkerIconBase
    {
        public MarkerIconBarPercentHoriz(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// Works like MarkerIconBarPercent turned on its side. The left fraction of each row stays
        /// unfilled and only the rest, out to the right edge, goes through MarkerFill. In a 20x20
        /// box at the origin the rows are y 0 to 6, 7 to 13 and 14 to 20, and their fills start at
        /// x 10, 6 and 14.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;
            int gap = 1;

            PointF Point = new PointF();
            SizeF Size = new SizeF();

            // A height of 26 gives 8, and 3*8 plus the two 1px gaps fills 26 exactly.
            int boxHeight = (height-2) / 3;
            int halfWidth = width / 2;
            int thirdWidth = width / 3;
            int quarterWidth = width / 4;
            // fiveWidth holds width/10. The third row leaves seven of these unfilled, so a width
            // of 25 gives 14 unfilled and a fill of 11.
            int fiveWidth = width / 10;

            System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            using (Pen p = new Pen(Color.Black, 1f))
            {
                Color lineColor = legendObject.GetSeries().GetMarkersPrimaryColor();

                using (Pen p2 = new Pen(lineColor, (float)1))
                {

                    Point.X = boxLeft;
                    Point.Y = boxTop;
                    Size.Width = halfWidth;
                    Size.Height = boxHeight;
                    // X moves past the unfilled half, and the width becomes width minus that half,
                    // so the fill always ends at boxLeft+width. A width of 21 gives a half of 10
                    // and a fill of 11.
                    Point.X = boxLeft + halfWidth;
                    Size.Width = width - Size.Width;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        // The full-width frame starts at boxLeft, so it spans the whole row of
                        // the box.
                        e.Graphics.DrawRectangle(p, boxLeft, Point.Y, width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        // Without outlines the frame in the series marker colour keeps the full
                        // width but is 1px shorter. Its bottom edge then falls on the row's last
                        // pixel line (y 5 for the first row in a 20-high box) and not on the gap
                        // line below.
                        e.Graphics.DrawRectangle(p2, boxLeft, Point.Y, width, Size.Height - 1);
                    }     


                    Point.X = boxLeft;
                    Point.Y = boxTop + boxHeight + gap;
                    Size.Width = thirdWidth;
                    Size.Height = boxHeight;
                    Point.X = boxLeft + thirdWidth;
                    Size.Width = width - Size.Width;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, boxLeft, Point.Y, width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, boxLeft, Point.Y, width, Size.Height - 1);
                    }

                    Point.X = boxLeft;
                    Point.Y = boxTop + 2 * (boxHeight + gap);
                    Size.Width = 7 * fiveWidth;
                    Size.Height = boxHeight;
                    Point.X = boxLeft + 7 * fiveWidth;
                    Size.Width = width - Size.Width;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, boxLeft, Point.Y, width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, boxLeft, Point.Y, width, Size.Height - 1);
                    }

                    p.Dispose();
                }
            }

            e.Graphics.SmoothingMode = oldSmoothingMode;
        }
    }

    /// <summary>
    /// Stacked bars: each column draws one filled segment somewhere on the column; the values set
    /// first are overwritten before the fill.
    /// </summary>
    public class MarkerIconBarStacked : MarkerIconBase
    {
        public MarkerIconBarStacked(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// Each column holds one segment of a stack, placed by the second set of Y and height
        /// values. In a 20x20 box the four segments span y 5 to 10, 8 to 14, 0 to 6 and 9 to 15,
        /// each boxWidth (4) wide.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;
            int gap = 1;

            PointF Point = new PointF();
            SizeF Size = new SizeF();

            int boxWidth = (width-3) / 4;
            int halfHeight = height / 2;
            int thirdHeight = height / 3;
            int quarterHeight = height / 4;
            int fiveHeight = height / 10;

            System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            using (Pen p = new Pen(Color.Black, 1f))
            {
                Color lineColor = legendObject.GetSeries().GetMarkersPrimaryColor();

                using (Pen p2 = new Pen(lineColor, (float)1))
                {

                    Point.X = boxLeft;
                    Point.Y = boxBottom - halfHeight;
                    Size.Width = boxWidth;
                    Size.Height = halfHeight;
                    Point.X = boxLeft;
                    // First segment: a quarter of the height tall, starting a quarter of the way
                    // down, so a height of 20 gives y 5 to 10.
                    Point.Y = boxTop + quarterHeight;
                    Size.Width = boxWidth;
                    Size.Height = quarterHeight;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        // Without outlines the frame is drawn in the series marker colour and 1px
                        // narrower, so its right edge falls on the segment's last pixel column.
                        e.Graphics.DrawRectangle(p2, Point.X, Point.Y, Size.Width - 1, Size.Height);
                    }


                    // These X positions use boxLeft plus a constant offset of 3, so they are
                    // relative to the box.
                    Point.X = boxLeft + boxWidth + gap + 3;
                    Point.Y = boxBottom - thirdHeight;
                    Size.Width = boxWidth;
                    Size.Height = thirdHeight;
                    // Second segment: a third tall, with its top two thirds above boxBottom, so it
                    // ends one third above the bottom. A height of 20 gives y 8 to 14.
                    Point.Y = boxBottom - 2 * thirdHeight;
                    Size.Width = boxWidth;
                    Size.Height = thirdHeight;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, Point.Y, Size.Width - 1, Size.Height);
                    }


                    Point.X = boxLeft + 2 * (boxWidth + gap) + 3;
                    Point.Y = boxTop + 3 * fiveHeight;
                    Size.Width = boxWidth;
                    Size.Height = 7 * fiveHeight;
                    // Third segment: starts at boxTop and is three tenths tall, which is 6px for a
                    // height of 20 and 9px for a height of 30.
                    Point.Y = boxTop;
                    Size.Width = boxWidth;
                    Size.Height = 3 * fiveHeight;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, Point.Y, Size.Width - 1, Size.Height);
                    }


                    Point.X = boxLeft + 3 * (boxWidth + gap) + 3;
                    Point.Y = boxBottom - quarterHeight;
                    Size.Width = boxWidth;
                    Size.Height = quarterHeight;
                    // Fourth segment: a third tall and ending a quarter above boxBottom. A height
                    // of 20 gives y 9 to 15.
                    Point.Y = boxBottom - quarterHeight - thirdHeight;
                    Size.Width = boxWidth;
                    Size.Height = thirdHeight;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, Point.Y, Size.Width - 1, Size.Height);
                    }

                    p.Dispose();
                }
            }

            e.Graphics.SmoothingMode = oldSmoothingMode;
        }
    }

    /// <summary>
    /// Horizontal stacked bars: three rows, each with one segment placed at a fraction of the width
    /// (1/2, 1/3, 3/10).
    /// </summary>
    public class MarkerIconBarStackedHoriz : MarkerIconBase
    {
        public MarkerIconBarStackedHoriz(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// Rows are placed as in MarkerIconBarHoriz, with one segment each. In a 20x20 box at the
        /// origin the segments span x 10 to 15, 6 to 16 and 6 to 16, on rows y 0 to 6, 7 to 13 and
        /// 14 to 20.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;

            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;

            int width = size.Width;
            int height = size.Height;
            int gap = 1;

            PointF Point = new PointF();
            SizeF Size = new SizeF();

            int boxHeight = (height-2) / 3;
            int halfWidth = width / 2;
            int thirdWidth = width / 3;
            int quarterWidth = width / 4;
            int fiveWidth = width / 10;

            System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            using (Pen p = new Pen(Color.Black, 1f))
            {
                Color lineColor = legendObject.GetSeries().GetMarkersPrimaryColor();

                using (Pen p2 = new Pen(lineColor, (float)1))
                {

                    Point.X = boxLeft;
                    Point.Y = boxTop;
                    Size.Width = halfWidth;
                    Size.Height = boxHeight;
                    // First row: the segment begins at the half and is a quarter wide, so a width
                    // of 20 gives x 10 to 15.
                    Point.X = boxLeft + halfWidth;
                    Size.Width = quarterWidth;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        // Without outlines the coloured frame keeps the segment width and is 1px
                        // shorter, so its bottom edge falls on the row's last pixel line.
                        e.Graphics.DrawRectangle(p2, Point.X, Point.Y, Size.Width, Size.Height - 1);
                    }    
                      

                    Point.X = boxLeft;
                    Point.Y = boxTop + boxHeight + gap;
                    Size.Width = thirdWidth;
                    Size.Height = boxHeight;
                    // Second row: the segment starts a third in and is half the width long, so a
                    // width of 20 gives x 6 to 16.
                    Point.X = boxLeft + thirdWidth;
                    Size.Width = halfWidth;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, Point.Y, Size.Width, Size.Height - 1);
                    }  


                    Point.X = boxLeft;
                    Point.Y = boxTop + 2 * (boxHeight + gap);
                    Size.Width = 3 * fiveWidth;
                    Size.Height = boxHeight;
                    // Third row: the segment starts three tenths in and is five tenths long. A
                    // width of 25 gives tenths of 2, so x 6 to 16.
                    Point.X = boxLeft + 3 * fiveWidth;
                    Size.Width = 5 * fiveWidth;
                    legendObject.GetSeries().MarkerFill.FillRect(e, Point, Size);

                    if (legendObject.GetLegend().IconOutlineEnabled)
                    {
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                        e.Graphics.DrawRectangle(p, Point.X, Point.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(p2, Point.X, Point.Y, Size.Width, Size.Height - 1);
                    }

                    p.Dispose();
                }
            }

            e.Graphics.SmoothingMode = oldSmoothingMode;
        }
    }

    /// <summary>
    /// Bubble: the largest circle that fits, centred in the box. A 30x20 box gives a 20px circle
    /// starting 5px from the left.
    /// </summary>
    public class MarkerIconBubble : MarkerIconBase
    {
        public MarkerIconBubble(LegendObject newLegendObject) 
            : base(newLegendObject) { }
    
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;
            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;
            int width = size.Width;
            int height = size.Height;


            // scale is a float, so the centring offsets below are divided without rounding. A
            // 31x20 box puts the circle 5.5px from the left.
            float scale = Math.Min(size.Width, size.Height);
            SizeF Size = new SizeF(scale,scale);
            // Half of the spare width or height goes on each side, so in a square box both offsets
            // are zero.
            RectangleF Rect = new RectangleF(new PointF(boxLeft+(size.Width-scale)/2,
                (boxTop+(size.Height-scale)/2)), Size);


            // The path is built and disposed but never drawn; the fill and outline use Rect
            // directly.
            using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                gp.AddEllipse(Rect);
                // The fill goes through MarkerFill.FillEllipse, and the optional outline uses the
                // same RectangleF, so both share one bounding box.
                legendObject.GetSeries().MarkerFill.FillEllipse(e, Rect);

                if (legendObject.GetLegend().IconOutlineEnabled)
                {
                    // This pen is created only when outlines are on and is disposed after the one
                    // ellipse.
                    using (Pen p = new Pen(Color.Black, 1)) 
                        e.Graphics.DrawEllipse(p, Rect);
                }               
            }

        }
    }

    /// <summary>
    /// Candlestick: a body half the box size centred in it, with wicks from the body to the top and
    /// bottom edges, all in the series marker line style.
    /// </summary>
    public class MarkerIconCandleStick : MarkerIconBase
    {
        public MarkerIconCandleStick(LegendObject newLegendObject) 
            : base(newLegendObject) { }

        /// <summary>
        /// All three parts use the series' MarkerLine, and IconOutlineEnabled is not checked. In a
        /// 20x20 box at the origin the body is (5,5,10,10), the middle is x 10, and the wicks run
        /// from y 5 up to 0 and from y 15 down to 20.
        /// </summary>
        public override void Paint(PaintEventArgs e)
        {
            Size size = legendObject.GetLegend().BoxSize;
            Point boxLocation = legendObject.GetLegend().boxLocation;

            int boxLeft = boxLocation.X;
            int boxTop = boxLocation.Y;
            int boxRight = boxLocation.X + size.Width;
            int boxBottom = boxLocation.Y + size.Height;
            int width = size.Width;
            int height = size.Height;
            // Both wicks share this x. A width of 21 gives a body from x 5 to 15 and wicks at x
            // 10.
            int middle = boxLeft+width/2;

            Line line = legendObject.GetSeries().MarkerLine;

            // The body's top edge is at boxTop+height/4, the same y the upper wick starts from, so
            // that wick always meets the body.
            line.PaintRect(e, new Rectangle(boxLeft+width/4,boxTop+height/4,width/2,height/2));

            line.PaintLine(e,new Point(middle,boxTop+height/4),new Point(middle,boxTop));
            // The lower wick starts height/4 above boxBottom and runs to the bottom edge. For a
            // height of 20 it starts at y 15, the body's bottom edge.
            line.PaintLine(e,new Point(middle,boxBottom-height/4),new Point(middle,boxBottom));
        }
    }
}

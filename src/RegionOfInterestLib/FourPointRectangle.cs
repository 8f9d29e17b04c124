/*
 * Holds two independent integer data types. _RibbonRectangleData stores two end points and a
 * width, and has a field-by-field copy constructor. FourPointRectangle stores four corners and
 * reduces them to the axis-aligned Rectangle that encloses them. Neither class uses the other, and
 * neither holds any shared or static state.
 */
using System.Drawing;

namespace RegionOfInterestLib
{
    /// <summary>
    /// FourPointRectangleData
    /// </summary>
    public class _RibbonRectangleData
    {
        /// <summary>
        /// Plain public fields that the default constructor sets to zero.
        /// </summary>
        public int _EndPoint1X;
        public int _EndPoint1Y;
        public int _EndPoint2X;
        public int _EndPoint2Y;
        public int _Width;

        /// <summary>
        /// Constructor
        /// </summary>
        public _RibbonRectangleData()
        {
            _EndPoint1X = 0;
            _EndPoint1Y = 0;
            _EndPoint2X = 0;
            _EndPoint2Y = 0;
            _Width = 0;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="Source">_RibbonRectangleData reference</param>
        public _RibbonRectangleData(_RibbonRectangleData Source)
        {
            // The copy reads every field from Source, so a null Source throws
            // NullReferenceException at this first access.
            _EndPoint1X = Source._EndPoint1X;
            _EndPoint1Y = Source._EndPoint1Y;
            _EndPoint2X = Source._EndPoint2X;
            _EndPoint2Y = Source._EndPoint2Y;
            _Width = Source._Width;
        }

        public override string ToString()
        {
            // For example, end points (1,2) and (3,4) with width 5 give "(1,2),(3),(4);W=5".
            return "(" + _EndPoint1X + "," + _EndPoint1Y +
            "),(" + _EndPoint2X + "),(" + _EndPoint2Y + ");W=" + _Width;
        }

    } // public class _RibbonRectangleData

    /// <summary>
    /// FourPointRectangleObject
    /// </summary>
    public class FourPointRectangle
    {
        /// <summary>
        /// The four corners; GetBoundingRectangle uses them only as a set of points, so their order
        /// does not change the result.
        /// </summary>
        public Point _P1;
        public Point _P2;
        public Point _P3;
        public Point _P4;

        public override string ToString()
        {
            // Each corner appears in System.Drawing.Point's own text form, separated by commas.
            return _P1 + "," + _P2 + "," + _P3 + "," + _P4;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FourPointRectangle()
        {
        }

        /// <summary>
        /// Retrieve Rectangle which bounds the TDA image FourPointRectangle
        /// </summary>
        /// <returns></returns>
        public Rectangle GetBoundingRectangle()
        {
            var IWrect = new Rectangle();

            // The extremes are kept as integers, so no rounding takes place.
            int x1, x2, y1, y2;
            x1 = _P1.X;
            x2 = _P1.X;
            y1 = _P1.Y;
            y2 = _P1.Y;

            if (_P2.X < x1) x1 = _P2.X;
            if (_P2.X > x2) x2 = _P2.X;
            if (_P2.Y < y1) y1 = _P2.Y;
            if (_P2.Y > y2) y2 = _P2.Y;

            if (_P3.X < x1) x1 = _P3.X;
            if (_P3.X > x2) x2 = _P3.X;
            if (_P3.Y < y1) y1 = _P3.Y;
            if (_P3.Y > y2) y2 = _P3.Y;

            if (_P4.X < x1) x1 = _P4.X;
            if (_P4.X > x2) x2 = _P4.X;
            if (_P4.Y < y1) y1 = _P4.Y;
            if (_P4.Y > y2) y2 = _P4.Y;

            // For example, corners (2,5), (10,1), (7,9) and (3,4) give X = 2, Y = 1, Width = 8 and
            // Height = 8.
            IWrect.X = x1;
            IWrect.Y = y1;
            // Width and Height are max minus min, so the corners at the maximum fall on Right and
            // Bottom, which Rectangle.Contains does not count as inside.
            IWrect.Width = x2 - x1;
            IWrect.Height = y2 - y1;
            return IWrect;
        }

    } // class FourPointRectangle
}

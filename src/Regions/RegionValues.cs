/*
 * Holds the editable geometry of inspection regions as bounded numbers and saves and restores them
 * through SavedState. Each class builds its numbers with fixed limits and start values, and its
 * copy constructor rebuilds them one by one. Saving writes the numbers as a flat list of child
 * states, and a child's position is its only link back to its property, so restoreState must walk
 * the same list in the same order. CylindricalRectangle overrides Numbers to append its sampling
 * value after the ten inherited ones, so the base saveState and restoreState handle it unchanged.
 */
using System.Collections.Generic;
using InspectionManagerLib.Limits;
using Misc.StateManagement;
using PSerialization.Attributes;

namespace Regions
{
    /// <summary>
    /// A ribbon region: the two end points of its centre line and its width, with its centre
    /// offset, size and angle, each a limited number in pixels (the angle in degrees).
    /// </summary>
    public class RibbonRectangle : ICanSaveState
    {
        /// <summary>
        /// Sets both the absolute limits and the app limits to min..max, with value as the start.
        /// For example, Number(1, 4096, 20) gives a number that starts at 20 and may range from 1
        /// to 4096.
        /// </summary>
        static LimitedNumber2 Number(decimal min, decimal max, decimal value)
        {
            return new LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = min, _AbsoluteMax = max, _AppsMin = min, _AppsMax = max, _Value = value }, typeof(int));
        }

        [PSerializable, PSerializedAs("EndPoint1X")] public LimitedNumber2 _EndPoint1X { get; set; }
        [PSerializable, PSerializedAs("EndPoint1Y")] public LimitedNumber2 _EndPoint1Y { get; set; }
        [PSerializable, PSerializedAs("EndPoint2X")] public LimitedNumber2 _EndPoint2X { get; set; }
        [PSerializable, PSerializedAs("EndPoint2Y")] public LimitedNumber2 _EndPoint2Y { get; set; }
        [PSerializable, PSerializedAs("Width")] public LimitedNumber2 _Width { get; set; }
        [PSerializable, PSerializedAs("CenterOffsetX")] public LimitedNumber2 _CenterOffsetX { get; set; }
        [PSerializable, PSerializedAs("CenterOffsetY")] public LimitedNumber2 _CenterOffsetY { get; set; }
        [PSerializable, PSerializedAs("RegionWidth")] public LimitedNumber2 _RegionWidth { get; set; }
        [PSerializable, PSerializedAs("RegionHeight")] public LimitedNumber2 _RegionHeight { get; set; }
        [PSerializable, PSerializedAs("RegionAngle")] public LimitedNumber2 _RegionAngle { get; set; }

        public RibbonRectangle()
        {
            _EndPoint1X = Number(-4096, 4096, 50);
            _EndPoint1Y = Number(-4096, 4096, 100);
            _EndPoint2X = Number(-4096, 4096, 150);
            _EndPoint2Y = Number(-4096, 4096, 100);
            _Width = Number(1, 4096, 20);
            _CenterOffsetX = Number(-4096, 4096, 0);
            _CenterOffsetY = Number(-4096, 4096, 0);
            _RegionWidth = Number(1, 4096, 100);
            _RegionHeight = Number(1, 4096, 20);
            // Unlike the pixel values, the angle is limited to -180..180 and starts at 0.
            _RegionAngle = Number(-180, 180, 0);
        }

        public RibbonRectangle(RibbonRectangle src)
        {
            // Each number is rebuilt through the LimitedNumber2 constructor, so this object holds
            // its own instances rather than src's.
            _EndPoint1X = new LimitedNumber2(src._EndPoint1X);
            _EndPoint1Y = new LimitedNumber2(src._EndPoint1Y);
            _EndPoint2X = new LimitedNumber2(src._EndPoint2X);
            _EndPoint2Y = new LimitedNumber2(src._EndPoint2Y);
            _Width = new LimitedNumber2(src._Width);
            _CenterOffsetX = new LimitedNumber2(src._CenterOffsetX);
            _CenterOffsetY = new LimitedNumber2(src._CenterOffsetY);
            _RegionWidth = new LimitedNumber2(src._RegionWidth);
            _RegionHeight = new LimitedNumber2(src._RegionHeight);
            _RegionAngle = new LimitedNumber2(src._RegionAngle);
        }

        /// <summary>
        /// The numbers in the fixed order that saveState writes and restoreState reads.
        /// </summary>
        protected virtual List<LimitedNumber2> Numbers()
        {
            // A new list is built on every call, so an override may add to it without touching the
            // properties. This order is the layout of every saved state, so new numbers can only
            // go at the end without shifting earlier children.
            return new List<LimitedNumber2> { _EndPoint1X, _EndPoint1Y, _EndPoint2X, _EndPoint2Y, _Width,
                _CenterOffsetX, _CenterOffsetY, _RegionWidth, _RegionHeight, _RegionAngle };
        }

        public SavedState saveState(SavedState.Mode mode)
        {
            // Each number saves itself and the results form the child list. The state is typed
            // SavedState<RibbonRectangle> even for a CylindricalRectangle, and that is the type
            // restoreState casts back to.
            var childStates = Numbers().ConvertAll(n => ((ICanSaveState)n).saveState(mode));
            return new SavedState<RibbonRectangle>(null, null, childStates, mode);
        }

        public void restoreState(SavedState state)
        {
            // A state of any other type makes this cast throw InvalidCastException before any
            // number is changed.
            var saved = (SavedState<RibbonRectangle>)state;
            var numbers = Numbers();
            // Children are matched by index only: child i goes to number i. The state must
            // therefore hold at least Numbers().Count children, in this order.
            for (int i = 0; i < numbers.Count; i++)
                ((ICanSaveState)numbers[i]).restoreState(saved._ChildStates[i]);
        }
    }

}

namespace Regions
{
    /// <summary>
    /// A rectangle region: its corner, width and height, each a limited number in pixels.
    /// </summary>
    public class RectangleROI2 : ICanSaveState
    {
        static LimitedNumber2 Number(decimal min, decimal max, decimal value)
        {
            return new LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = min, _AbsoluteMax = max, _AppsMin = min, _AppsMax = max, _Value = value }, typeof(int));
        }

        [PSerializable, PSerializedAs("CornerX")] public LimitedNumber2 _CornerX { get; set; }
        [PSerializable, PSerializedAs("CornerY")] public LimitedNumber2 _CornerY { get; set; }
        [PSerializable, PSerializedAs("Width")] public LimitedNumber2 _Width { get; set; }
        [PSerializable, PSerializedAs("Height")] public LimitedNumber2 _Height { get; set; }

        public RectangleROI2()
            : this(0, 0, 200, 200)
        {
        }

        public RectangleROI2(int x, int y, int width, int height)
        {
            // Corner limits start at 0, not at -4096 as the ribbon's do, and width and height
            // start at 1. For example, the default constructor passes (0, 0, 200, 200), giving a
            // 200 x 200 rectangle at the origin.
            _CornerX = Number(0, 4096, x);
            _CornerY = Number(0, 4096, y);
            _Width = Number(1, 4096, width);
            _Height = Number(1, 4096, height);
        }

        public RectangleROI2(RectangleROI2 src)
        {
            _CornerX = new LimitedNumber2(src._CornerX);
            _CornerY = new LimitedNumber2(src._CornerY);
            _Width = new LimitedNumber2(src._Width);
            _Height = new LimitedNumber2(src._Height);
        }

        /// <summary>The corner, width and height as the grid's row shows them ("50, 50, 100 x 100").</summary>
        public override string ToString()
        {
            return _CornerX._PValue + ", " + _CornerY._PValue + ", " + _Width._PValue + " x " + _Height._PValue;
        }

        /// <summary>
        /// Child states in the order corner X, corner Y, width, height; restoreState reads them
        /// back in that order.
        /// </summary>
        public SavedState saveState(SavedState.Mode mode)
        {
            var numbers = new List<LimitedNumber2> { _CornerX, _CornerY, _Width, _Height };
            return new SavedState<RectangleROI2>(null, null, numbers.ConvertAll(n => ((ICanSaveState)n).saveState(mode)), mode);
        }

        public void restoreState(SavedState state)
        {
            var saved = (SavedState<RectangleROI2>)state;
            // This list must name the numbers in the same order as the one in saveState, because
            // child states are matched by position.
            var numbers = new List<LimitedNumber2> { _CornerX, _CornerY, _Width, _Height };
            for (int i = 0; i < numbers.Count; i++)
                ((ICanSaveState)numbers[i]).restoreState(saved._ChildStates[i]);
        }
    }
}

namespace InspectionManagerLib.Regions
{
    /// <summary>
    /// A ribbon region on a cylinder, with the sampling window across its height.
    /// </summary>
    public class CylindricalRectangle : global::Regions.RibbonRectangle
    {
        [PSerializable, PSerializedAs("Sampling")] public LimitedNumber2 _Sampling { get; set; }

        public CylindricalRectangle()
        {
            // Sampling ranges from 1 to 100 and starts at 1. The implicit base() call has already
            // set the ten ribbon numbers to their defaults.
            _Sampling = new LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = 1, _AbsoluteMax = 100, _AppsMin = 1, _AppsMax = 100, _Value = 1 }, typeof(int));
        }

        public CylindricalRectangle(CylindricalRectangle src)
            : base(src)
        {
            // base(src) has already rebuilt the ten ribbon numbers, so only the sampling value is
            // left.
            _Sampling = new LimitedNumber2(src._Sampling);
        }

        protected override List<LimitedNumber2> Numbers()
        {
            var numbers = base.Numbers();
            // Appending last keeps the first ten children in the ribbon's layout. A saved
            // CylindricalRectangle therefore holds 11 child states, and the inherited restoreState
            // reads all of them.
            numbers.Add(_Sampling);
            return numbers;
        }
    }
}

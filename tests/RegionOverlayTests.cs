using System.Drawing;
using System.Windows.Forms;
using RegionOfInterestLib;
using Xunit;

namespace Intellispec.Tests
{
    // A press, a drag and a release on the image box the overlay is attached to, as the mouse gives
    // them; the box is as large as the image, so screen and image pixels are the same.
    public class OverlayImageBox : Panel
    {
        public OverlayImageBox() { Size = new Size(200, 200); }
        public void Drag(Point from, Point to)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }
    }

    public class RegionOverlayTests
    {
        static readonly Size Image = new Size(200, 200);

        [Fact]
        public void RectangularRing_HoldsItsOuterFrame_AndMovesWithBothFrames()
        {
            using (var box = new OverlayImageBox())
            {
                var ring = new RectangularRingRegionOverlay(box, new Rectangle(40, 40, 100, 80), new Rectangle(70, 60, 40, 30), Image);
                int changes = 0;
                ring.RegionChanged += (s, e) => changes++;

                // Inside the outer frame, between the frames: both move by the drag.
                box.Drag(new Point(50, 100), new Point(60, 115));
                Assert.Equal(new Rectangle(50, 55, 100, 80), ring.OuterRect);
                Assert.Equal(new Rectangle(80, 75, 40, 30), ring.InnerRect);
                Assert.Equal(1, changes);

                // Outside the outer frame (and its half-node margin): nothing moves.
                box.Drag(new Point(160, 145), new Point(180, 165));
                Assert.Equal(new Rectangle(50, 55, 100, 80), ring.OuterRect);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void Cylinder_HoldsItsBand_AndMovesBothEnds()
        {
            using (var box = new OverlayImageBox())
            {
                // A horizontal band from (40,100) to (160,100), 30 wide.
                var region = new _RibbonRectangleData { _EndPoint1X = 40, _EndPoint1Y = 100, _EndPoint2X = 160, _EndPoint2Y = 100, _Width = 30 };
                var cylinder = new CylindricalRegionOverlay(box, region, Image);
                int changes = 0;
                cylinder.RegionChanged += (s, e) => changes++;

                box.Drag(new Point(100, 30), new Point(110, 40));
                Assert.Equal(40, cylinder._Region._EndPoint1X);
                Assert.Equal(100, cylinder._Region._EndPoint1Y);
                Assert.Equal(0, changes);

                box.Drag(new Point(100, 105), new Point(90, 125));
                Assert.Equal(30, cylinder._Region._EndPoint1X);
                Assert.Equal(120, cylinder._Region._EndPoint1Y);
                Assert.Equal(150, cylinder._Region._EndPoint2X);
                Assert.Equal(120, cylinder._Region._EndPoint2Y);
                Assert.Equal(30, cylinder._Region._Width);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void Polygon_HoldsItsNodes_AndMovesWhole()
        {
            using (var box = new OverlayImageBox())
            {
                var polygon = new PolygonRegionOverlay(box, new[] { new Point(60, 60), new Point(140, 60), new Point(140, 120), new Point(60, 120) }, Image);
                // A body drag turns the polygon about the image center unless the host asks for moves.
                polygon._EnableRotateAroundCenter = false;
                int changes = 0;
                polygon.RegionChanged += (s, e) => changes++;

                // A press within a node's reach drags that node alone.
                box.Drag(new Point(143, 122), new Point(153, 127));
                Assert.Equal(new Point(150, 125), polygon.GetNode(2));
                Assert.Equal(new Point(60, 60), polygon.GetNode(0));
                Assert.Equal(1, changes);

                // A press away from the nodes moves them all by the drag.
                box.Drag(new Point(100, 90), new Point(115, 80));
                Assert.Equal(new Point(75, 50), polygon.GetNode(0));
                Assert.Equal(new Point(165, 115), polygon.GetNode(2));
                Assert.Equal(4, polygon.NodeCount);
                Assert.Equal(2, changes);
            }
        }
        [Fact]
        public void DualRectangles_EachHoldsItsBand_AndMovesAlone()
        {
            using (var box = new OverlayImageBox())
            {
                // Two horizontal bands, 20 wide: (20,50)-(100,50) and (120,150)-(200,150).
                var first = new _RibbonRectangleData { _EndPoint1X = 20, _EndPoint1Y = 50, _EndPoint2X = 100, _EndPoint2Y = 50, _Width = 20 };
                var second = new _RibbonRectangleData { _EndPoint1X = 120, _EndPoint1Y = 150, _EndPoint2X = 200, _EndPoint2Y = 150, _Width = 20 };
                var dual = new DualRectanglesRegionOverlay(box, first, second, Image);
                dual._UseTwoRegions = true;   // the second band is shown and picked only then
                var selected = new System.Collections.Generic.List<int>();
                dual.RegionSelected = i => selected.Add(i);
                int changes = 0;
                dual.RegionChanged += (s, e) => changes++;

                box.Drag(new Point(40, 52), new Point(50, 62));
                Assert.Equal(new[] { 30, 60, 110, 60 }, Ends(dual._Region1));
                Assert.Equal(new[] { 120, 150, 200, 150 }, Ends(dual._Region2));

                box.Drag(new Point(140, 152), new Point(130, 142));
                Assert.Equal(new[] { 110, 140, 190, 140 }, Ends(dual._Region2));
                Assert.Equal(new[] { 30, 60, 110, 60 }, Ends(dual._Region1));

                // Between the bands: nothing is picked and nothing moves.
                box.Drag(new Point(100, 100), new Point(110, 110));
                Assert.Equal(new[] { 110, 140, 190, 140 }, Ends(dual._Region2));
                Assert.Equal(new[] { 0, 1 }, selected.ToArray());
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void DualRectangles_TurnedBackToAnAngle_ShowTheBandsTurnedAgain()
        {
            using (var box = new OverlayImageBox())
            {
                var first = new _RibbonRectangleData { _EndPoint1X = 20, _EndPoint1Y = 50, _EndPoint2X = 100, _EndPoint2Y = 50, _Width = 20 };
                var second = new _RibbonRectangleData { _EndPoint1X = 120, _EndPoint1Y = 150, _EndPoint2X = 200, _EndPoint2Y = 150, _Width = 20 };
                var dual = new DualRectanglesRegionOverlay(box, first, second, Image);

                dual._CurrentOrientation = 90;
                var turned = Ends(dual._OrientedRegion1);
                Assert.NotEqual(Ends(dual._Region1), turned);

                // Upright, then the same angle again: the bands are turned as the first time.
                dual._CurrentOrientation = 0;
                Assert.Equal(Ends(dual._Region1), Ends(dual._OrientedRegion1));
                dual._CurrentOrientation = 90;
                Assert.Equal(turned, Ends(dual._OrientedRegion1));
            }
        }

        static int[] Ends(_RibbonRectangleData r) { return new[] { r._EndPoint1X, r._EndPoint1Y, r._EndPoint2X, r._EndPoint2Y }; }
    }
}

using System.Drawing;
using LimitsLib.Constraints2;
using RegionOfInterestLib;
using Xunit;

namespace Intellispec.Tests
{
    // The rectangle and ring overlays edit the inspection's constrained settings (LimitsLib
    // scalars) in place.
    public class ConstrainedRegionOverlayTests
    {
        static Scalar Value(int value) { return new Scalar(typeof(int), value); }

        [Fact]
        public void Rectangle_HoldsItsOuterFrame_AndMovesTheCorner()
        {
            using (var box = new OverlayImageBox())
            {
                Scalar x = Value(40), y = Value(40);
                var rectangle = new RectangleRegionOverlay(box, x, y, Value(100), Value(80), Value(40), Value(30), box.Size);
                int changes = 0;
                rectangle.RegionChanged += (s, e) => changes++;

                // Inside the outer frame, away from its handles: the corner moves by the drag.
                box.Drag(new Point(70, 100), new Point(80, 115));
                Assert.Equal(50m, x._Value);
                Assert.Equal(55m, y._Value);
                Assert.Equal(100, rectangle._OuterWidth);
                Assert.Equal(1, changes);

                // Outside it: nothing moves.
                box.Drag(new Point(170, 160), new Point(190, 180));
                Assert.Equal(50m, x._Value);
                Assert.Equal(55m, y._Value);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void Ring_HoldsItsBox_AndMovesTheCenter()
        {
            using (var box = new OverlayImageBox())
            {
                // Center (100,100), inner radius 20, 20 thick: the ring reaches 60..140.
                Scalar x = Value(100), y = Value(100);
                var ring = new RingRegionOverlay(box, x, y, Value(20), Value(20), Value(0), Value(360), box.Size);
                int changes = 0;
                ring.RegionChanged += (s, e) => changes++;

                box.Drag(new Point(75, 115), new Point(85, 125));
                Assert.Equal(110m, x._Value);
                Assert.Equal(110m, y._Value);
                Assert.Equal(20, ring._InnerRadius);
                Assert.Equal(40, ring._OuterRadius);
                Assert.Equal(1, changes);

                box.Drag(new Point(160, 160), new Point(180, 180));
                Assert.Equal(110m, x._Value);
                Assert.Equal(110m, y._Value);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void Ring_OnAScaledImage_PressInTheHoleSizesTheInnerRadius()
        {
            // The box shows the 200x200 image at half its height.
            using (var box = new OverlayImageBox { Size = new Size(200, 100) })
            {
                var ring = new RingRegionOverlay(box, Value(100), Value(100), Value(20), Value(20), Value(0), Value(360), new Size(200, 200));

                // A click in the hole (image 100,100) picks the inner circle; its east handle
                // (image 120,100) then sizes the inner radius, and the outer edge stays.
                box.Drag(new Point(100, 50), new Point(100, 50));
                box.Drag(new Point(120, 50), new Point(130, 50));
                Assert.Equal(30, ring._InnerRadius);
                Assert.Equal(40, ring._OuterRadius);
            }
        }
    }
}

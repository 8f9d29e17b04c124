using System;
using LimitsLib.Constraints2;
using Xunit;

namespace Intellispec.Tests
{
    public class IntervalProjectorTests
    {
        // A projector's image interval (1..5 here) tells whether a value lies in it, and projects a
        // value outside it onto the nearer limit.
        [Theory]
        [InlineData(3, true, 3)]
        [InlineData(1, true, 1)]
        [InlineData(5, true, 5)]
        [InlineData(0, false, 1)]
        [InlineData(7.5, false, 5)]
        public void IntervalProjector_ChecksAndClipsAValue(double value, bool inside, double projected)
        {
            var projector = new IntervalProjector(typeof(decimal), 1m, 5m, false);

            Assert.Equal(inside, projector.ImageContains((decimal)value));
            Assert.Equal((decimal)projected, projector.GetProjectedValue((decimal)value));
        }

        // A new range for the image interval moves the checks with it.
        [Fact]
        public void IntervalProjector_ChecksAgainstItsNewRange()
        {
            var projector = new IntervalProjector(typeof(decimal), 1m, 5m, false);

            projector.SetProjectedRange(10m, 20m);

            Assert.False(projector.ImageContains(5m));
            Assert.True(projector.ImageContains(15m));
            Assert.Equal(10m, projector.GetProjectedValue(5m));
        }

        // Both limits of an interval must have one numeric type.
        [Fact]
        public void Interval3_RefusesLimitsOfDifferentTypes()
        {
            Assert.Throws<ArgumentException>(() =>
                new Interval3(new Scalar(typeof(int), 0m), new Scalar(typeof(decimal), 1m)));
        }

        // A value typed for one end of an interval with a projector may go from the projector's
        // range up to the other end (while that end is shown).
        [Fact]
        public void Interval3_TypedEndIsBoundedByTheOtherEnd()
        {
            var interval = new Interval3(new Scalar(typeof(decimal), 20m), new Scalar(typeof(decimal), 80m));
            interval._Projector = new IntervalProjector(typeof(decimal), 0m, 100m, false);
            Misc.GUI.IHasTrackbarSupport trackbar = interval;
            decimal min, max;

            trackbar.GetDirectEntryRange(Misc.GUI.TrackBarPin.Left, out min, out max);
            Assert.Equal(new[] { 0m, 80m }, new[] { min, max });
            trackbar.GetDirectEntryRange(Misc.GUI.TrackBarPin.Right, out min, out max);
            Assert.Equal(new[] { 20m, 100m }, new[] { min, max });

            interval._HideRightPin = true;
            trackbar.GetDirectEntryRange(Misc.GUI.TrackBarPin.Left, out min, out max);
            Assert.Equal(new[] { 0m, 100m }, new[] { min, max });
        }

        // A value without a projector may be typed anywhere within its constraint limits.
        [Fact]
        public void Scalar_WithoutProjectorTypedValueIsBoundedByItsConstraintLimits()
        {
            Misc.GUI.IHasTrackbarSupport trackbar = new Scalar(typeof(int), 5m);
            decimal min, max;

            trackbar.GetDirectEntryRange(Misc.GUI.TrackBarPin.PinCenter, out min, out max);
            Assert.Equal(new[] { trackbar.GetTrackbarConstraintMin(), trackbar.GetTrackbarConstraintMax() }, new[] { min, max });
        }

        // The undo text of an interval with priority brings its values back.
        [Fact]
        public void PriorityInterval_UndoTextRestoresItsValues()
        {
            var interval = new PriorityInterval(MinOrMax.Min, new Scalar(typeof(decimal), 20m), new Scalar(typeof(decimal), 80m),
                new IntervalProjector(typeof(decimal), 0m, 100m, false));
            Misc.Undo.IValueRestorable undo = interval;
            string saved = undo.WriteValue();

            interval._Min._Value = 30m;
            interval._Max._Value = 60m;
            Assert.True(undo.TryParseValue(saved));
            Assert.Equal(new[] { 20m, 80m }, new[] { interval._Min._Value, interval._Max._Value });
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustomTrackbar;
using Misc.GUI;
using Xunit;

namespace Intellispec.Tests
{
    // The coloured trackbar as the floating trackbar sets it up for a limit: two pins from
    // TrackbarSettings; it places its pins when it paints, then takes keys and the mouse.
    public class ColoredTrackbarBox : CColoredTrackBar
    {
        public ColoredTrackbarBox() { Size = new Size(260, 40); }
        public void Key(Keys keys) { var msg = new Message(); ProcessCmdKey(ref msg, keys); }
        public void Paint() { using (var bmp = new Bitmap(Width, Height)) using (var g = Graphics.FromImage(bmp)) OnPaint(new PaintEventArgs(g, ClientRectangle)); }
        public void Drag(int fromX, int toX)
        {
            Paint();
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, fromX, 20, 0));
            OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, toX, 20, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, toX, 20, 0));
        }
    }

    public class ColoredTrackbarTests
    {
        // The pins' labels are formatted in the chosen language.
        public ColoredTrackbarTests() { LocalizationTests.UseTexts(Run.TempFolder()); }

        // The settings come from the limit the trackbar edits, pin by pin, as the floating
        // trackbar builds them.
        static ColoredTrackbarBox NewTrackbar(List<TrackBarPin> changed, IHasTrackbarSupport limit = null)
        {
            limit = limit ?? new LimitsLib.Constraints2.Interval3(
                new LimitsLib.Constraints2.Scalar(typeof(decimal), 20m), new LimitsLib.Constraints2.Scalar(typeof(decimal), 80m));
            var settings = new TrackbarSettings();
            List<TrackBarPin> pins = TrackbarHelper.ToSequence(limit._DisplayedPins);
            foreach (TrackBarPin pin in pins)
                settings.SetPinValue(pin, limit.GetValue(pin));
            settings._LowerLimit = 0;
            settings._UpperLimit = 100;
            settings._UsePinSet = true;
            settings._ExternalType = typeof(decimal);
            settings._FenceColors = CColoredTrackBar.GetDefaultColors(pins.Count, limit._FenceColoring);
            settings._TrackbarValuesProvider = limit;
            settings.Check();

            var bar = new ColoredTrackbarBox();
            bar.ResetTrackBarSettings(settings);
            bar.SmallChange = 1.0;
            bar.LargeChange = 10.0;
            bar.ValueChanged += (s, e) => changed.Add(e.Pin);
            return bar;
        }

        // The arrow keys move the lower (left/right) and upper (up/down) pin; a pin stops at its
        // neighbour.
        [Fact]
        public void Trackbar_KeysSetThePins_APinStopsAtItsNeighbour()
        {
            var changed = new List<TrackBarPin>();
            using (var bar = NewTrackbar(changed))
            {
                bar.Key(Keys.Right);
                bar.Key(Keys.Down | Keys.Shift);
                Assert.Equal(21m, bar.GetValue(TrackBarPin.PinLower));
                Assert.Equal(70m, bar.GetValue(TrackBarPin.PinUpper));
                Assert.Equal(new[] { TrackBarPin.PinLower, TrackBarPin.PinUpper }, changed.ToArray());

                for (int i = 0; i < 6; i++) bar.Key(Keys.Right | Keys.Shift);
                Assert.Equal(70m, bar.GetValue(TrackBarPin.PinLower));
            }
        }

        // A press on a pin (where it was painted) picks it; the drag moves it with the mouse, up to
        // the trackbar's end and back down to its neighbour.
        [Fact]
        public void Trackbar_DraggedPinFollowsTheMouseBetweenItsNeighbourAndTheEnd()
        {
            var changed = new List<TrackBarPin>();
            using (var bar = NewTrackbar(changed))
            {
                bar.Paint();
                int upper = (int)bar.GetPosition(TrackBarPin.PinUpper) + 5;
                bar.Drag(upper, upper + 300);
                Assert.Equal(TrackBarPin.PinUpper, bar._SelectedPin);
                Assert.Equal(100m, bar.GetValue(TrackBarPin.PinUpper));
                Assert.Equal(20m, bar.GetValue(TrackBarPin.PinLower));
                Assert.Contains(TrackBarPin.PinUpper, changed);

                bar.Paint();
                upper = (int)bar.GetPosition(TrackBarPin.PinUpper) + 5;
                bar.Drag(upper, 0);
                Assert.Equal(20m, bar.GetValue(TrackBarPin.PinUpper));
                Assert.Equal(20m, bar.GetValue(TrackBarPin.PinLower));
            }
        }

        // A single value's one pin (the centre pin) pressed and let go where it was pressed stays
        // where it was.
        [Fact]
        public void Trackbar_PressedCentrePinStaysWhereItWas()
        {
            var changed = new List<TrackBarPin>();
            using (var bar = NewTrackbar(changed, new LimitsLib.Constraints2.Scalar(typeof(decimal), 40m)))
            {
                bar.Paint();
                int centre = (int)bar.GetPosition(TrackBarPin.PinCenter) + 5;
                bar.Drag(centre, centre);
                Assert.InRange(Convert.ToDouble(bar.GetValue(TrackBarPin.PinCenter)), 39.5, 40.5);
            }
        }
    }
}

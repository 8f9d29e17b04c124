using System.Linq;
using System.Windows.Forms;
using Misc.GUI;
using RangeTrackbar;
using VisualHint.SmartPropertyGrid;
using Xunit;

namespace Intellispec.Tests
{
    public class RangeTrackbarTests
    {
        public class Range
        {
            public double Low { get; set; }
            public double High { get; set; }
        }

        // A grid row for range.Low with range.High under "maxrange", limited to 0..10 and edited by the
        // editable range feel, as LookAndFeelHelper registers it; the row is selected, so its range
        // trackbar is the grid's in-place control.
        sealed class RangeRow : System.IDisposable
        {
            public readonly Form Form = new Form();
            public readonly VisualHint.SmartPropertyGrid.PropertyGrid Grid = new VisualHint.SmartPropertyGrid.PropertyGrid { Dock = DockStyle.Fill };
            public readonly Range Range = new Range { Low = 2, High = 8 };
            public readonly PropInPlaceRangeTrackBar Control;
            public ValueValidationEventArgs Refused;
            public int Changes;

            public RangeRow()
            {
                Form.Controls.Add(Grid);
                Form.Show();
                Grid.RegisterFeel("FeelTrackBarRangeEdit", new PropertyTrackBarRangeFeel(Grid, true));
                Grid.ValueValidation += (s, e) => { if (PropertyValue.IsErrorCode(e.ValueValidationResult)) Refused = e; };
                Grid.PropertyChanged += (s, e) => Changes++;
                PropertyEnumerator row = Grid.AppendProperty(Grid.AppendRootCategory(1, "Limits"), 2, "Range", Range, "Low", "",
                    new PropertyValidatorAttribute(typeof(PropertyValidatorMinMax), 0.0, 10.0),
                    new PropertyFeelAttribute("FeelTrackBarRangeEdit"),
                    new TrackBarSettingsAttribute(0.1, 0.1, 1.0));
                row.Property.AddValue("maxrange", Range, "High", null);
                Grid.SelectAndFocusProperty(row, true);
                Control = (PropInPlaceRangeTrackBar)Grid.InPlaceControl;
            }

            public PropertyValue.ValueValidationResult Commit(string low, string high)
            {
                Control.LeftTextBox.Text = low;
                Control.RightTextBox.Text = high;
                return Control.CommitChanges(true);
            }

            public void Dispose() { Form.Dispose(); }
        }

        // The range trackbar spans the row's limits, its pins stand on the two values, and both ends
        // edited in its boxes land in the object.
        [Fact]
        public void RangeTrackbar_EditsBothEndsOfARange()
        {
            using (var row = new RangeRow())
            {
                Assert.Equal(0.0, row.Control.TrackBar.Minimum);
                Assert.Equal(10.0, row.Control.TrackBar.Maximum);
                Assert.Equal(2.0, row.Control.TrackBar.GetValue(TrackBarPin.Left));
                Assert.Equal(8.0, row.Control.TrackBar.GetValue(TrackBarPin.Right));

                Assert.False(PropertyValue.IsErrorCode(row.Commit("3.5", "9")));

                Assert.Equal(3.5, row.Range.Low);
                Assert.Equal(9.0, row.Range.High);
                Assert.Equal(3.5, row.Control.TrackBar.GetValue(TrackBarPin.Left));
                Assert.Equal(9.0, row.Control.TrackBar.GetValue(TrackBarPin.Right));
                Assert.Equal(2, row.Changes);
                Assert.Null(row.Refused);
            }
        }

        // An end that crosses the other one, or leaves the limits, is refused with its message and
        // the range stays as it was.
        [Theory]
        [InlineData("9", "8", "The left value of the trackbar can't be greater than the right value.")]
        [InlineData("2", "1", "The right value of the trackbar can't be lesser than the left value.")]
        [InlineData("2", "12", "The value must be between 0 and 10.")]
        public void RangeTrackbar_RefusesCrossedOrOutOfLimitEnds(string low, string high, string message)
        {
            using (var row = new RangeRow())
            {
                Assert.True(PropertyValue.IsErrorCode(row.Commit(low, high)));

                Assert.Equal(message, row.Refused.Message);
                Assert.Equal(2.0, row.Range.Low);
                Assert.Equal(8.0, row.Range.High);
                Assert.Equal(0, row.Changes);
            }
        }

        // A row that turns read-only shows its values only: its trackbar goes, and the control
        // still paints.
        [Fact]
        public void RangeTrackbar_ReadOnlyRowDropsItsTrackbarAndPaints()
        {
            using (var row = new RangeRow())
            {
                PropertyEnumerator owner = row.Control.OwnerPropertyEnumerator;
                owner.Property.Value.ReadOnly = true;
                row.Control.OwnerPropertyEnumerator = owner;

                Assert.Null(row.Control.TrackBar);
                Assert.Empty(row.Control.Controls.OfType<RangeTrackBar>());
                using (var bmp = new System.Drawing.Bitmap(row.Control.Width, row.Control.Height))
                    row.Control.DrawToBitmap(bmp, row.Control.ClientRectangle);
            }
        }
    }
}

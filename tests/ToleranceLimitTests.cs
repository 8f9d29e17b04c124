/*
 * Exercises ToleranceIntervalWithNominal2 through its trackbar interface and through
 * PSerialization. NewLimit builds every limit the same way: an application range of 0 to 100,
 * independent tolerances and a projector over -1000 to 1000. The tests therefore differ only in
 * nominal and tolerances. Pins reads the four tolerance pins as outer low, inner low, inner high,
 * outer high, the order the expected arrays use. The save test writes a LimitFile holding one
 * limit and reads it into a LimitFile whose limit starts with other values.
 */
using System.IO;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using Misc.GUI;
using PSerialization.Attributes;
using PSerialization.FileElements;
using Xunit;
using Recorder = Misc.Text.Message.Recorder;

namespace Intellispec.Tests
{
    // A limit as the inspections keep it: a nominal in the application range with inner and outer
    // tolerances, edited pin by pin by the floating trackbar and saved in the parameter files.
    public class ToleranceLimitTests
    {
        /// <summary>
        /// Container with one PSerializable field, so a single limit can be written and read as a
        /// document.
        /// </summary>
        public class LimitFile
        {
            [PSerializable] public ToleranceIntervalWithNominal2 Limit;
        }

        static ToleranceIntervalWithNominal2 NewLimit(decimal nominal, decimal outerLow, decimal innerLow, decimal innerUp, decimal outerUp)
        {
            // The tolerances are offsets from the nominal: with nominal 40, the outer pins read
            // back as -5 and 6, not 35 and 46.
            var defaults = new ToleranceIntervalWithNominal2.Defaults
            {
                Apps_Min = 0, Apps_Max = 100, Nominal = nominal,
                LowerTol_Outer = outerLow, LowerTol_Inner = innerLow, UpperTol_Inner = innerUp, UpperTol_Outer = outerUp,
                Symmetry = ToleranceSymmetry.IndependentTolerances,
            };
            return new ToleranceIntervalWithNominal2(typeof(decimal), defaults, new IntervalProjector(typeof(decimal), -1000m, 1000m, false));
        }

        static decimal[] Pins(IHasTrackbarSupport limit)
        {
            return new[] { limit.GetValue(TrackBarPin.OuterMin), limit.GetValue(TrackBarPin.InnerMin),
                           limit.GetValue(TrackBarPin.InnerMax), limit.GetValue(TrackBarPin.OuterMax) };
        }

        [Fact]
        public void Limit_PinsReadAndSetTheTolerances()
        {
            IHasTrackbarSupport limit = NewLimit(40, -5, -2, 3, 6);
            Assert.Equal(new[] { -5m, -2m, 3m, 6m }, Pins(limit));

            // Setting a pin changes only that pin: the next assertion expects InnerMax and
            // OuterMin changed and the other two kept.
            limit.SetValue(TrackBarPin.InnerMax, 4);
            limit.SetValue(TrackBarPin.OuterMin, -7);
            Assert.Equal(new[] { -7m, -2m, 4m, 6m }, Pins(limit));

            // The nominal pin stands for the zero offset: nothing else may be set on it.
            Assert.Throws<System.ArgumentException>(() => limit.SetValue(TrackBarPin.Nominal, 1));
            // None is refused with the same exception as Nominal.
            Assert.Throws<System.ArgumentException>(() => limit.SetValue(TrackBarPin.None, 1));
        }

        [Fact]
        public void SymmetricLimit_AnUpperPinSetsBothSides()
        {
            var limit = NewLimit(40, -5, -2, 3, 6);
            // The limit was built with independent tolerances; symmetry is switched only after
            // construction.
            limit._Symmetry = ToleranceSymmetry.SymmetricTolerances;

            ((IHasTrackbarSupport)limit).SetValue(TrackBarPin.OuterMax, 8);

            // With symmetric tolerances, setting the upper outer pin to 8 also moves the lower
            // outer pin from -5 to its mirror, -8.
            Assert.Equal(-8m, ((IHasTrackbarSupport)limit).GetValue(TrackBarPin.OuterMin));
            Assert.Equal(8m, ((IHasTrackbarSupport)limit).GetValue(TrackBarPin.OuterMax));
        }

        // Written as "nominal inner outer" ("40 +3/-2 +6/-5") and read back through the number and
        // tolerance atoms.
        [Fact]
        public void Limit_SavedAndLoadedKeepsNominalAndTolerances()
        {
            string path = Path.Combine(Run.TempFolder(), "limit.xml");
            var msgs = new Recorder();
            Document.SimpleWrite(new LimitFile { Limit = NewLimit(40.5m, -5, -2, 3, 6) }, path, msgs);
            // Nominal 40.5, then the inner pair +3/-2, then the outer pair +6/-5, each pair
            // written upper first.
            Assert.Contains("40.5 +3/-2 +6/-5", File.ReadAllText(path));

            // Starts with other values (nominal 50, tolerances of 1) so that the later assertions
            // prove the values came from the file; it is typed object because a ref argument must
            // match the parameter type exactly.
            object read = new LimitFile { Limit = NewLimit(50, -1, -1, 1, 1) };
            Document.SimpleReadOrWriteDefault(ref read, path, msgs);

            var limit = ((LimitFile)read).Limit;
            // The same recorder served the write and the read, so neither step may have added a
            // message.
            Assert.False(msgs.MessageAdded);
            Assert.Equal(40.5m, limit._NominalValue);
            Assert.Equal(new[] { -5m, -2m, 3m, 6m }, Pins(limit));
        }
    }
}

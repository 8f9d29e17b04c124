/*
 * Each test calls one helper on small fixed input and checks the exact result, so a change in a
 * helper's rounding, clamping or parsing position shows up as a changed value here.
 */
using System;
using System.Globalization;
using System.Threading;
using Misc.Parsing;
using Misc.Text;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    // The number, geometry and parsing helpers of Misc on plain input: limits subtract values of the
    // measured type, images are fitted into their display frame, names are parsed from type strings,
    // settings text is read in the invariant culture, message types are mapped and names made unique.
    public class MathAndTextHelpersTests
    {
        [Fact]
        public void UnsignedSubtraction_GivesTheDifference()
        {
            // Both values and the result are decimals, and the type argument names the measured
            // type whose range applies.
            Assert.Equal(100m, Misc.Math.Math.Substract_OverflowProtected(200m, 100m, typeof(byte)));
            // For a byte, 10 minus 20 is expected to give 0, the bottom of the type's range,
            // rather than -10.
            Assert.Equal(0m, Misc.Math.Math.Substract_OverflowProtected(10m, 20m, typeof(byte)));
        }

        [Fact]
        public void AWideSmallImage_IsFittedToTheFrameWidth()
        {
            int w = 10, h = 1;
            // A 10 by 1 image can grow 64 times to reach the width of 640 but 480 times to reach
            // the height, so the smaller factor, 64, wins and gives 640 by 64.
            Assert.True(Misc.Math.Geometry.FitToRectangle(ref w, ref h, 640, 480));
            Assert.Equal(640, w);
            Assert.Equal(64, h);
        }

        [Fact]
        public void ABareNameAtTheEndOfTheText_IsParsed()
        {
            NamedListParser.Tree tree = new NamedListParser().parse("Int32", 0);
            Assert.Equal("Int32", tree.Root.Name);
            // End is the position just past the parsed name: "Int32" starts at 0 and has five
            // characters, so parsing stops at 5.
            Assert.Equal(5, tree.End);
        }

        [Fact]
        public void TextThatIsNotANumber_LeavesTheCallersCultureInPlace()
        {
            // The culture is saved and restored in finally so the German culture set below cannot
            // leak into later tests on this thread.
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Throws<FormatException>(() => Misc.Text.Number.parseNormalInt32("abc"));
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void EveryMessageTypeMapsToItsTypeObjectOrToNone()
        {
            Assert.Equal(MsgType.Diagnostics, MsgTypeMap.getType(MsgType.Diagnostics).getMsgType());
            Assert.Null(MsgTypeMap.getType(MsgType.InternalWarning));
            Assert.Null(MsgTypeMap.getType(MsgType.Support));
            Assert.Null(MsgTypeMap.getType(MsgType.FOOTNOTE));
        }

        [Fact]
        public void ARecordersSinceClearQueriesSeeTheEntriesAddedAfterTheClear()
        {
            var msgs = new Message.Recorder();
            msgs.add(MsgType.Info, Msg.L("@one"));
            msgs.add(MsgType.Info, Msg.L("@two"));
            msgs.clearMessageAdded();
            msgs.clear();
            msgs.add(MsgType.Error, Msg.L("@three"));
            // Only the Error added after clearMessageAdded counts, since both earlier entries came
            // before it.
            Assert.True(msgs.getErrorMessageAdded());

            var other = new Message.Recorder();
            other.add(MsgType.Error, Msg.L("@four"));
            msgs.clearMessageAdded();
            // Adding another recorder's list is expected to raise NonRecoverableErrorAdded when
            // that list holds an Error.
            msgs.add(other.getList());
            Assert.True(msgs.NonRecoverableErrorAdded);

            var headed = new Message.Recorder();
            headed.add(MsgType.Info, Msg.L("@five"));
            headed.add(MsgType.Error, Msg.L("@six"));
            headed.clearMessageAdded();
            headed.prepend(Logging.Log.LogType.Info, Msg.L("@header"));
            // A header prepended after clearMessageAdded is expected not to set the error flag,
            // even though the list still holds the earlier Error.
            Assert.False(headed.getErrorMessageAdded());
        }

        [Fact]
        public void ANameWithATrailingUnderscoreIsNumberedPastTheTakenOnes()
        {
            // "Channel_3" is taken, so a request for "Channel_3_" is expected to move on to the
            // next free number after 3, giving "Channel_4".
            Assert.Equal("Channel_4", NamingHelpers.MakeUniqueNameUsingTrailingNumbers(new[] { "Channel", "Channel_3" }, "Channel_3_", true));
        }
    }
}

using LimitsLib.Constraints;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    public class IntervalTesterTests
    {
        // The interval checks Lane_GUI registers as its self-test: how two intervals overlap, and how
        // an interval is forced inside a constraint.
        [Fact]
        public void Intervals_ClassifyOverlapsAndForceInside()
        {
            var msgs = new Msg.MsgList();

            bool passed = IntervalTester.test(msgs);

            Assert.True(passed, msgs.makeHumanReadableString(Msg.Mode.English, 2));
            Assert.Empty(msgs.Entries);
        }
    }
}

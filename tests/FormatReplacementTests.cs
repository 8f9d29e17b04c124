using System.IO;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    // The forced reject screen's counters ("Reject 7 of 120") keep their width: the leading zeros of a
    // counter padded to the total's digits show as figure spaces, its last digit always stays.
    public class FormatReplacementTests
    {
        [Fact]
        public void CountersPaddedToTheTotalsDigitsShowLeadingZerosAsFigureSpaces()
        {
            string folder = LocalizationTests.Texts;
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                StrID.Initialize();
                ResStr.Recreate(folder);
                var postProcessing = FormatReplacement.PostProcessingType.CumulativeIndex;
                Msg msg = Msg.F(Str.R0.Dflt, 7);
                msg.SetFormatReplacements(new FormatReplacement(0, "D3", postProcessing));
                Assert.Equal("\u2007\u20077", msg.ToTranslatedString());
                msg = Msg.F(Str.R0.Dflt, 0);
                msg.SetFormatReplacements(new FormatReplacement(0, "D3", postProcessing));
                Assert.Equal("\u2007\u20070", msg.ToTranslatedString());
                msg = Msg.F(Str.R0.Dflt, 120);
                msg.SetFormatReplacements(new FormatReplacement(0, "D3", postProcessing));
                Assert.Equal("120", msg.ToTranslatedString());
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}

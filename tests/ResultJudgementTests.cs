using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using InspectionManagerLib;
using InspectionManagerLib.Registrations;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // A feature registration's result as its results window judges it: the found area against
    // the error range (red outside), the warning range (amber between the two) and green inside;
    // the bounds themselves count as inside.
    public class ResultJudgementTests
    {
        // As the program's start does: the texts beside the programs, the text IDs registered.
        public ResultJudgementTests() { LocalizationTests.UseTexts(Run.TempFolder()); }

        static Color AreaColor(int area)
        {
            var registration = new FeatureRegistration(true, null);
            registration._AreaCheckEnabled._AreaCheckEnabled = true;
            var result = new InspectionEditCommands.FeatureResults
            {
                InspectionStatus = 0, FeatureArea = area, NominalArea = 150,
                FeatureAreaErrorRange = new InspectionEditCommands.IntRange { Minimum = 100, Maximum = 200 },
                FeatureAreaWarningRange = new InspectionEditCommands.IntRange { Minimum = 120, Maximum = 180 },
            };
            using (var window = new RichTextBox())
            {
                typeof(FeatureRegistration).GetMethod("ShowSpecificResults", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(InspectionResultsPackage), typeof(RichTextBox) }, null)
                    .Invoke(registration, new object[] { new InspectionResultsPackage(result, null, false), window });
                // The area's name, then its value in the judged colour.
                window.Select(window.GetFirstCharIndexFromLine(1), window.Lines[1].Length);
                return window.SelectionColor;
            }
        }

        [Fact]
        public void TheFoundAreaIsJudgedAgainstTheErrorAndWarningRanges()
        {
            Assert.Equal(Color.ForestGreen, AreaColor(150));
            Assert.Equal(Color.Firebrick, AreaColor(99));
            Assert.Equal(Color.Firebrick, AreaColor(201));
            Assert.Equal(Color.Goldenrod, AreaColor(110));
            Assert.Equal(Color.Goldenrod, AreaColor(190));
        }

        [Fact]
        public void TheRangesBoundsCountAsInside()
        {
            Assert.Equal(Color.Goldenrod, AreaColor(100));
            Assert.Equal(Color.Goldenrod, AreaColor(200));
            Assert.Equal(Color.ForestGreen, AreaColor(120));
            Assert.Equal(Color.ForestGreen, AreaColor(180));
        }
    }
}

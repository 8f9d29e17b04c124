using System.Collections.Generic;
using System.Linq;
using InspectionManagerLib.Regions;
using InspectionManagerLib.Registrations;
using Selmerix.Localization;
using Xunit;

namespace Intellispec.Tests
{
    public class InspectionEditorTests
    {
        // The texts of the rows and headings the inspection editor shows for an inspection.
        static List<string> Rows(InspectionManagerLib.InspectionBase inspection)
        {
            var names = new List<string>();
            using (var editor = new TreeViewLib.FormRetroSpec(null))
            {
                editor.Show();
                editor.SwitchInspection(inspection);
                var grid = (SmartPropertyGridExtendedLib.PropertyGrid)typeof(TreeViewLib.FormRetroSpec).GetField("m_grid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(editor);
                for (var row = grid.FirstProperty; row != row.RightBound; row.MoveNext())
                    names.Add(row.Property.DisplayName);
            }
            return names;
        }

        // The pattern difference's rows and the adaptive region's heading without the code's "@" and "`";
        // the adaptive region's diagnostics and second offset by the names the region gives them.
        [Fact]
        public void InspectionEditor_ShowsTheNamesWithoutMarksAndAsTheInspectionGivesThem()
        {
            LocalizationTests.InAStation(() =>
            {
                var patternDifference = typeof(CenterlineRegistration).Assembly.GetType("InspectionManagerLib.Registrations.HALCON_PatternDifference");
                List<string> pattern = Rows((InspectionManagerLib.InspectionBase)System.Activator.CreateInstance(patternDifference));
                Assert.Contains("Defect Size", pattern);
                Assert.DoesNotContain(pattern, n => n != null && (n.StartsWith("@") || n.StartsWith("`")));

                List<string> adaptive = Rows(new AdaptiveRegion(true, null).CloneOf());   // (as the program adds one: a copy of its prototype)
                Assert.Contains("Adaptive Region", adaptive);
                foreach (StrID name in new StrID[] { Str.Show_Found_Edges, Str.Show_Corrected_Edges, Str.Show_Region_Edges, Str.Edge_Offset_Side_2_ })
                    Assert.Contains(Msg.F(name).ToTranslatedString(), adaptive);
            });
        }
    }
}

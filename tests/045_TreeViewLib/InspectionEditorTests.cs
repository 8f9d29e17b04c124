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
            foreach (var row in GridRows(inspection, false))
                names.Add(row.DisplayName);
            return names;
        }

        // The rows of the inspection editor's grid (shownOnly: those it shows), depth first.
        static List<VisualHint.SmartPropertyGrid.Property> GridRows(InspectionManagerLib.InspectionBase inspection, bool shownOnly)
        {
            var rows = new List<VisualHint.SmartPropertyGrid.Property>();
            using (var editor = new TreeViewLib.FormRetroSpec(null))
            {
                editor.Show();
                editor.SwitchInspection(inspection);
                var grid = (SmartPropertyGridExtendedLib.PropertyGrid)typeof(TreeViewLib.FormRetroSpec).GetField("m_grid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(editor);
                for (var row = shownOnly ? grid.FirstProperty.GetVisibleDeepEnumerator() : grid.FirstProperty; row != row.RightBound; row.MoveNext())
                    rows.Add(row.Property);
            }
            return rows;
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

        // A button (Learn, Learn Normal Pattern, Set Region ...) is one row with no rows of its value's members under
        // it; the Hough bounding rectangle shows its own settings, not the accessors the inspection reads (_XValue ...).
        [Fact]
        public void InspectionEditor_ShowsAButtonAsOneRowAndARectangleByItsOwnSettings()
        {
            LocalizationTests.InAStation(() =>
            {
                var patternDifference = typeof(CenterlineRegistration).Assembly.GetType("InspectionManagerLib.Registrations.HALCON_PatternDifference");
                foreach (var inspection in new InspectionManagerLib.InspectionBase[] { new HoughRegistration(true, null).CloneOf(), new AdaptiveRegion(true, null).CloneOf(),
                                                                                       (InspectionManagerLib.InspectionBase)System.Activator.CreateInstance(patternDifference) })
                {
                    List<VisualHint.SmartPropertyGrid.Property> shown = GridRows(inspection, true);
                    Assert.Contains(shown, row => row.Value != null && row.Value.GetValue() is ParameterLibrary.ButtonProperty);
                    for (int i = 0; i + 1 < shown.Count; i++)
                        Assert.False(shown[i].Value != null && shown[i].Value.GetValue() is ParameterLibrary.ButtonProperty && shown[i + 1].ParentProperty == shown[i], shown[i].DisplayName + " shows rows under it");
                    Assert.DoesNotContain(shown, row => row.DisplayName.StartsWith("_"));
                }
            });
        }
    }
}

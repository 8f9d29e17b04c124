using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using InspectionManagerLib.Inspection;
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

        // The editor shows the sensor's current picture (its heartbeat image, which the lane's view of the sensor shows) in the
        // camera's size, and saves that picture as a bitmap (PatternDifference's Save Seed).
        [Fact]
        public unsafe void InspectionEditor_ShowsTheSensorsPictureAndSavesIt()
        {
            int lane = Misc.Intellispec.GlobalSettings.LaneID;
            Misc.Intellispec.GlobalSettings.LaneID = 77;
            string block = Path.Combine(Misc.MemorySharing.MemoryMap.SharedFolder, "Heartbeat Image 77.0"), seed = Path.Combine(Run.TempFolder(), "seed1.bmp");
            // sensor 0's last part (4 x 2 pixels of one colour) as the real-time process shares it
            using (var part = new Bitmap(4, 2, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(part)) g.Clear(Color.FromArgb(200, 20, 10));
                BitmapData bits = part.LockBits(new Rectangle(0, 0, 4, 2), ImageLockMode.ReadOnly, part.PixelFormat);
                var shared = new byte[64 + bits.Stride * 2];
                fixed (byte* p = shared) *(Misc.Imaging.SharedImageBuffer*)p = new Misc.Imaging.SharedImageBuffer { Buffer = new Misc.Imaging.ImageBuffer { Info = Misc.Imaging.ImageInfo.For(bits), ImageData = (void*)64 } };
                System.Runtime.InteropServices.Marshal.Copy(bits.Scan0, shared, 64, bits.Stride * 2);
                part.UnlockBits(bits);
                Directory.CreateDirectory(Misc.MemorySharing.MemoryMap.SharedFolder);
                File.WriteAllBytes(block, shared);
            }
            try
            {
                LocalizationTests.InAStation(() =>
                {
                    var patternDifference = (InspectionManagerLib.InspectionBase)System.Activator.CreateInstance(typeof(CenterlineRegistration).Assembly.GetType("InspectionManagerLib.Registrations.HALCON_PatternDifference"));
                    patternDifference._CameraDimensions_pix = new Size(40, 20);
                    using (var editor = new TreeViewLib.FormRetroSpec(null))
                    {
                        editor.SwitchInspection(patternDifference);
                        Assert.True(editor.SaveImage(seed));
                    }
                    using (var saved = new Bitmap(seed))
                    {
                        Assert.Equal(new Size(40, 20), saved.Size);
                        Assert.Equal(new[] { 200, 20, 10 }, new int[] { saved.GetPixel(20, 10).R, saved.GetPixel(20, 10).G, saved.GetPixel(20, 10).B });
                    }
                });
            }
            finally
            {
                Misc.Intellispec.GlobalSettings.LaneID = lane;
                File.Delete(block);
                File.Delete(seed);
            }
        }

        class Instructed : HoughRegistration
        {
            public InstructionsResult Closed;
            public Instructed() : base(true, null) { }
            public override void NotifyInstructionsClosedByUser(InstructionsResult result) { Closed = result; }
        }

        // An inspection's instructions show in the editor with its Apply and Cancel buttons; each takes them away and tells the
        // inspection so. A click in the picture, while the inspection asks for one, is called back with its point.
        [Fact]
        public void InspectionEditor_ShowsInstructionsAndTellsTheInspectionHowTheyClosed()
        {
            LocalizationTests.InAStation(() =>
            {
                var inspection = new Instructed();
                var clicked = new List<Point>();
                using (var editor = new TreeViewLib.FormRetroSpec(null))
                {
                    editor.Show();
                    System.Func<string, Control> field = name => (Control)typeof(TreeViewLib.FormRetroSpec).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (var close in new[] { new { Button = "m_btnCancelInstructions", Result = InstructionsResult.Cancelled }, new { Button = "m_btnApplyInstructions", Result = InstructionsResult.Applied } })
                    {
                        editor.ShowInstructions(new InstructionsDisplaySettings(inspection, Msg.S("Click in the image")) { MsgApplyButtonCaption = Msg.F(Str.Apply_Center.CommandButton), MsgCancelButtonCaption = Msg.F(Str.Cancel_Select.Location) });
                        Assert.True(field("m_instructions").Visible);
                        Assert.Equal(Msg.F(Str.Cancel_Select.Location).ToTranslatedString(), field("m_btnCancelInstructions").Text);
                        onClick.Invoke(field(close.Button), new object[] { System.EventArgs.Empty });
                        Assert.Equal(close.Result, inspection.Closed);
                        Assert.False(field("m_instructions").Visible);
                    }
                    MethodInfo onMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    editor.SetupImagePositionSelected(true, (x, y) => clicked.Add(new Point(x, y)));
                    onMouseClick.Invoke(field("m_image"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 20, 0) });
                    editor.SetupImagePositionSelected(false, null);
                    onMouseClick.Invoke(field("m_image"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, 60, 0) });
                    Assert.Equal(new[] { new Point(30, 20) }, clicked);
                }
            });
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using InspectionManagerLib;
using InspectionManagerLib.Inspection;
using InspectionManagerLib.Regions;
using InspectionManagerLib.Registrations;
using Misc.Intellispec;
using RemoteClassLib;
using Selmerix.Localization;
using TreeViewLib;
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

                List<string> adaptive = Rows(new AdaptiveRegion(true, null).CloneOf());   // (a copy, as Paste makes one)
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

        // A click on Select Seed Image's value drops down the seeds saved, as the grid's enum rows drop down theirs; the one
        // picked is the inspection's seed.
        [Fact]
        public void InspectionEditor_OffersTheSavedSeedsInAList()
        {
            LocalizationTests.InAStation(() =>
            {
                var patternDifference = (InspectionManagerLib.InspectionBase)System.Activator.CreateInstance(typeof(CenterlineRegistration).Assembly.GetType("InspectionManagerLib.Registrations.HALCON_PatternDifference"));
                var seeds = ((ParameterLibrary.PAR_PD_SeedSelectionList)patternDifference.GetType().GetProperty("_PatternSeedSelectionList").GetValue(patternDifference, null))._SeedSelectionList;
                seeds.Add("seed1.bmp");   // (as the seed folder's pictures are listed)
                seeds.Add("seed2.bmp");
                seeds._SelectedIndex = 1;
                using (var editor = new TreeViewLib.FormRetroSpec(null))
                {
                    editor.Show();
                    editor.SwitchInspection(patternDifference);
                    var grid = (SmartPropertyGridExtendedLib.PropertyGrid)typeof(TreeViewLib.FormRetroSpec).GetField("m_grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    var row = grid.FirstProperty;
                    while (row != row.RightBound && row.Property.DisplayName != "Select Seed Image") row.MoveNext();
                    grid.SelectAndFocusProperty(row, true);
                    var list = Assert.IsType<VisualHint.SmartPropertyGrid.PropInPlaceList>(grid.InPlaceControl);
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list.TextBox, new object[] { System.EventArgs.Empty });
                    var offered = (ListBox)list.GetDropDownContainer();
                    Assert.True(offered.Visible);
                    Assert.Equal(new[] { "seed1.bmp", "seed2.bmp" }, offered.Items.Cast<string>());
                    offered.SelectedIndex = 0;
                    Assert.Equal("seed1.bmp", seeds._SelectedItem);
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

        // Each number row selected is typed on a numpad of its own: Offset Center X's 50 applied, Offset Center Y's numpad
        // shows Y's 0 and Apply leaves it 0, and the slider opened for X nudges Y; after Defect Sensitivity (a fraction)
        // Offset Center X's numpad has no "." key.
        [Fact]
        public void InspectionEditor_ShowsTheNumPadOfTheRowSelected()
        {
            LocalizationTests.InAStation(() =>
            {
                // (as Add Inspection makes one on the 640 x 480 camera)
                var patternDifference = (InspectionManagerLib.InspectionBase)System.Activator.CreateInstance(typeof(CenterlineRegistration).Assembly.GetType("InspectionManagerLib.Registrations.HALCON_PatternDifference"), true, new Size(640, 480));
                System.Func<string, string> offset = name => { object p = patternDifference.GetType().GetProperty(name).GetValue(patternDifference, null); return p.GetType().GetProperty("_Value").GetValue(p, null).ToString(); };
                MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                using (var editor = new TreeViewLib.FormRetroSpec(null))
                {
                    editor.Show();
                    editor.SwitchInspection(patternDifference);
                    var grid = (SmartPropertyGridExtendedLib.PropertyGrid)typeof(TreeViewLib.FormRetroSpec).GetField("m_grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    System.Func<string, InspectionEditorLib.FormFloatingNumPad> select = name =>
                    {
                        var row = grid.FirstProperty;
                        while (row != row.RightBound && row.Property.DisplayName != name) row.MoveNext();
                        grid.SelectAndFocusProperty(row, true);
                        return (InspectionEditorLib.FormFloatingNumPad)typeof(TreeViewLib.FormRetroSpec).GetField("m_numPad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    };
                    System.Func<InspectionEditorLib.FormFloatingNumPad, string, Control> key = (pad, tag) => pad.Controls.OfType<InspectionEditorLib.ButtonGrid>().Single().Controls.Cast<Control>().Single(b => (string)b.Tag == tag);

                    var padX = select("Offset Center X");
                    foreach (string tag in new[] { "Clear", "5", "0", "Apply" }) onClick.Invoke(key(padX, tag), new object[] { System.EventArgs.Empty });
                    padX.ContextMenuStrip.Items[0].PerformClick();
                    var padY = select("Offset Center Y");
                    Assert.Equal("0", padY.Controls.OfType<Label>().Single().Text);
                    onClick.Invoke(key(padY, "Apply"), new object[] { System.EventArgs.Empty });
                    var slider = Application.OpenForms.OfType<InspectionEditorLib.FormFloatingTrackbar>().Single(f => f.Visible);
                    onClick.Invoke(slider.Controls.OfType<PopupDialogLib.PCommonControls.PButton>().Single(b => b.Controls.Cast<Control>().Any(l => l.Text == "+")), new object[] { System.EventArgs.Empty });
                    Assert.Equal(new[] { "50", "1" }, new[] { offset("_PatternCenterOffsetX"), offset("_PatternCenterOffsetY") });

                    Assert.True(key(select("Defect Sensitivity"), ".").Visible);
                    Assert.False(key(select("Offset Center X"), ".").Visible);
                    Application.OpenForms.OfType<InspectionEditorLib.FormFloatingTrackbar>().Single().Close();   // (it has no owner)
                }
            });
        }

        // The slider opened from a number row's numpad ("Show Slider") goes with the numpad on OK and on Cancel;
        // the editor reopened, "Show Slider" shows one again.
        [Fact]
        public void InspectionEditor_TakesTheSliderAwayWithTheNumPad()
        {
            LocalizationTests.InAStation(() =>
            {
                var patternDifference = (InspectionManagerLib.InspectionBase)System.Activator.CreateInstance(typeof(CenterlineRegistration).Assembly.GetType("InspectionManagerLib.Registrations.HALCON_PatternDifference"), true, new Size(640, 480));
                using (var editor = new TreeViewLib.FormRetroSpec(PartTreeView.Instance()))
                {
                    foreach (string close in new[] { "m_btnOK", "m_btnCancel" })
                    {
                        editor.Show();
                        editor.SwitchInspection(patternDifference);
                        var grid = (SmartPropertyGridExtendedLib.PropertyGrid)typeof(TreeViewLib.FormRetroSpec).GetField("m_grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                        var row = grid.FirstProperty;
                        while (row != row.RightBound && row.Property.DisplayName != "Offset Center X") row.MoveNext();
                        grid.SelectAndFocusProperty(row, true);
                        var pad = (Form)typeof(TreeViewLib.FormRetroSpec).GetField("m_numPad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                        pad.ContextMenuStrip.Items[0].PerformClick();
                        Assert.Single(Application.OpenForms.OfType<InspectionEditorLib.FormFloatingTrackbar>(), f => f.Visible);
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(typeof(TreeViewLib.FormRetroSpec).GetField(close, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor), new object[] { System.EventArgs.Empty });
                        Assert.False(pad.Visible);
                        Assert.DoesNotContain(Application.OpenForms.OfType<InspectionEditorLib.FormFloatingTrackbar>(), f => f.Visible);
                    }
                }
            });
        }

        // A row that is no number selected takes the numpad and the slider away; Offset Center X selected again shows
        // X's numpad, and its slider's + nudges X.
        [Fact]
        public void InspectionEditor_TakesTheSliderAwayOnARowThatIsNoNumber()
        {
            LocalizationTests.InAStation(() =>
            {
                var patternDifference = (InspectionManagerLib.InspectionBase)System.Activator.CreateInstance(typeof(CenterlineRegistration).Assembly.GetType("InspectionManagerLib.Registrations.HALCON_PatternDifference"), true, new Size(640, 480));
                using (var editor = new TreeViewLib.FormRetroSpec(null))
                {
                    editor.Show();
                    editor.SwitchInspection(patternDifference);
                    var grid = (SmartPropertyGridExtendedLib.PropertyGrid)typeof(TreeViewLib.FormRetroSpec).GetField("m_grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    System.Func<string, Form> select = name =>
                    {
                        var row = grid.FirstProperty;
                        while (row != row.RightBound && row.Property.DisplayName != name) row.MoveNext();
                        grid.SelectAndFocusProperty(row, true);
                        return (Form)typeof(TreeViewLib.FormRetroSpec).GetField("m_numPad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    };
                    select("Offset Center X").ContextMenuStrip.Items[0].PerformClick();
                    Assert.False(select("Region Type").Visible);
                    Assert.DoesNotContain(Application.OpenForms.OfType<InspectionEditorLib.FormFloatingTrackbar>(), f => f.Visible);

                    var pad = select("Offset Center X");
                    Assert.True(pad.Visible);
                    pad.ContextMenuStrip.Items[0].PerformClick();
                    var slider = Application.OpenForms.OfType<InspectionEditorLib.FormFloatingTrackbar>().Single(f => f.Visible);
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slider.Controls.OfType<PopupDialogLib.PCommonControls.PButton>().Single(b => b.Controls.Cast<Control>().Any(l => l.Text == "+")), new object[] { System.EventArgs.Empty });
                    object x = patternDifference.GetType().GetProperty("_PatternCenterOffsetX").GetValue(patternDifference, null);
                    Assert.Equal("1", x.GetType().GetProperty("_Value").GetValue(x, null).ToString());
                    slider.Close();
                }
            });
        }
    }

    // Learn and re-run with the LaneRT stand-in as the lane's real-time process (lane 91): 040's command objects are
    // one a process, so the lane's side runs in an application domain of its own.
    public class InspectionLearnTests : IClassFixture<InspectionLearnTests.LaneDomain>
    {
        public sealed class LaneDomain : SceneDomain<Scene> { }

        // Lives in the lane's domain: the tree of a part program of one camera, with a Feature (area nominal 1000)
        // and a Hough (target radius 100), the camera's inspections being edited.
        public sealed class Scene : MarshalByRefObject, IScene
        {
            const int Lane = 91;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly Process m_rt = HangDumpTests.StartLaneRT(Lane, Lane);
            Form m_form;
            FeatureRegistration m_feature;
            HoughRegistration m_hough;

            public Scene()
            {
                GlobalSettings.LaneID = Lane;
                StrID.Initialize();
                IntellispecResources.Initializer.InitializeAll();
                CurrentUser._User = User.SelmerixTech;
            }

            public void Stop()
            {
                if (m_form != null) m_form.Dispose();
                Messenger.Instance().Dispose();
                if (!m_rt.HasExited) m_rt.Kill();
            }

            // (in the thread of the test, which the tree's form belongs to)
            void Edit()
            {
                if (m_form != null) m_form.Dispose();
                m_feature = (FeatureRegistration)new FeatureRegistration(true, null).CloneOf();
                m_hough = (HoughRegistration)new HoughRegistration(true, null).CloneOf();
                var ipp = new InspectionPartProgram() { _PartProgramName = "Bottle", _PartProgramID = (PartProgramID)7 };
                ipp._SensorPartProgram.Add(new SensorPartProgram() { _SensorID = SensorID.FromIndex(0), _SensorName = "Camera 1", _SensorType = SensorTypes.GrayscaleCamera });
                foreach (InspectionBase inspection in new InspectionBase[] { m_feature, m_hough })
                {
                    ipp._InspectionList.Add(inspection);
                    ipp._SensorPartProgram[0]._SensorInspections.Add(inspection._UniqueID);
                }
                var loaded = (List<InspectionPartProgram>)typeof(InspectionManager).GetProperty("_LoadedPartPrograms", Private).GetValue(InspectionManager.Instance(), null);
                loaded.Clear();
                loaded.Add(ipp);
                InspectionManager.Instance()._CurrentPartProgramID = ipp._PartProgramID;
                m_form = new Form();
                var tree = new LidorSystems.IntegralUI.Lists.TreeView();
                m_form.Controls.Add(tree);
                m_form.Show();
                PartTreeView.Instance().SetControl(m_form, tree);
                typeof(PartTreeView).GetField("m_EditSensor", Private).SetValue(PartTreeView.Instance(), SensorID.FromIndex(0));
            }

            // Hough's Learn is clicked: whether its hourglass went once the learn's progress came, and the radius after it.
            public string[] LearnTarget()
            {
                Edit();
                typeof(HoughRegistration).GetMethod("Event_TargetLearnClicked", Private).Invoke(m_hough, new object[] { null, null, null });
                FieldInfo hourGlass = typeof(HoughRegistration).GetField("_hourGlass", Private);
                for (int i = 0; i < 100 && hourGlass.GetValue(m_hough) != null; i++) { Application.DoEvents(); Thread.Sleep(100); }
                return new[] { (hourGlass.GetValue(m_hough) == null).ToString(), m_hough._CommonCircularRegistration._TargetRadius._Value.ToString() };
            }

            // Feature's Learn Area is clicked: the nominal after it, then each one's result of a re-run (its kind,
            // whether the run failed, the verdict).
            public string[] LearnArea()
            {
                Edit();
                typeof(FeatureRegistration).GetMethod("Event_LearnAreaClicked", Private).Invoke(m_feature, new object[] { null, null, null });
                InspectionResultsSet results = InspectionBase.RootEditor.requestReRunInspections();
                return new[] { m_feature._AreaTolerance._MassRange._Nominal.ToString() }.Concat(new InspectionBase[] { m_feature, m_hough }.SelectMany(i =>
                    new[] { results.find(i._UniqueID).GetType().Name, results.find(i._UniqueID).executionFailed().ToString(), results.find(i._UniqueID).GetInspectionResult(0).ToString() })).ToArray();
            }
        }

        readonly Scene m_scene;

        public InspectionLearnTests(LaneDomain lane) { m_scene = lane.Scene; }

        // The real-time process answers a learn with the learn block (complete, nothing learned) and reports its progress
        // to the attached views: Hough's learn ends on it, its radius kept.
        [Fact]
        public void AHoughLearnEndsOnTheProgressReportedToItsView()
        {
            Assert.Equal(new[] { "True", "100" }, m_scene.LearnTarget());
        }

        // A re-run gives each inspection a result of its kind; with no image processing each says its run failed,
        // so Feature's Learn Area keeps the nominal.
        [Fact]
        public void AReRunGivesEachInspectionAFailedResultOfItsKind()
        {
            Assert.Equal(new[] { "1000", "FeatureResults", "True", "IR_InspectionNotComplete", "HoughResults", "True", "IR_InspectionNotComplete" }, m_scene.LearnArea());
        }
    }
}

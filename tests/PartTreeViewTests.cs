using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using InspectionManagerLib;
using InspectionManagerLib.Regions;
using Misc.Intellispec;
using MsgConnect;
using PopupDialogLib;
using RemoteClassLib;
using TreeViewLib;
using Xunit;
using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;
using TreeView = LidorSystems.IntegralUI.Lists.TreeView;

namespace Intellispec.Tests
{
    // The part tree of Lane_GUI's editing screens on a part program of one camera: a region
    // "Label" with a region "Cap" under it. The tree is filled from the part program; a node is
    // selected, added, renamed and removed through the tree's context menu, as the user does.
    public class PartTreeViewTests : IClassFixture<PartTreeViewTests.LaneDomain>
    {
        // The tree runs in an application domain of its own: the lane's command objects (one per
        // process) reach the real-time side played there, whatever other tests did with theirs.
        public sealed class LaneDomain : SceneDomain<TreeScene> { }

        // Lives in the tree's domain: the real-time side of the lane (a messenger with a server
        // socket on 127.0.0.1:6000+2*lane that creates the remote objects and accepts every
        // message), the current part program, and the tree on a form.
        public sealed class TreeScene : MarshalByRefObject, IScene
        {
            const int Lane = 95;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            readonly MCMessenger m_rt = new MCMessenger();
            readonly MCSocketTransport m_server;
            readonly Thread m_dispatcher;
            volatile bool m_stop;
            InspectionPartProgram m_ipp;
            Form m_form;
            TreeView m_tree;

            public TreeScene()
            {
                Queue("RemoteFactory", e => e.Message.Result = e.Message.MsgCode);
                foreach (REMOTE_FACTORY_MSGS id in Enum.GetValues(typeof(REMOTE_FACTORY_MSGS)))
                    Queue(((int)id).ToString(), e => e.Message.Result = 0);
                m_server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = 6000 + 2 * Lane, TransportMode = MCInetTransportMode.stmServer };
                m_server.Messenger = m_rt;
                m_server.Active = true;
                m_dispatcher = new Thread(() => { while (!m_stop) { m_rt.IncomingEvent.WaitOne(100); m_rt.DispatchMessages(); } });
                m_dispatcher.Start();
                GlobalSettings.LaneID = Lane;
                Selmerix.Localization.StrID.Initialize();   // as Lane_GUI's start does, and its images (the editor's grid shows them)
                IntellispecResources.Initializer.InitializeAll();
                IntellispecResources.Themes.ThemesManagerV2.Instance().SelectTheme(IntellispecResources.Themes.Theme._3i);
                InspectionEditCommands.Instance();

                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
                CurrentUser._User = User.SelmerixTech;
            }

            void Queue(string name, Action<MCHandleMessageEventArgs> answer)
            {
                var queue = new MCQueue { QueueName = name, Messenger = m_rt };
                var handler = new MCMessageHandler();
                handler.OnMessage += (sender, e) => { answer(e); e.Handled = true; };
                queue.Handlers.Add(handler);
            }

            public void Stop()
            {
                if (m_form != null) m_form.Dispose();
                Messenger.Instance().Dispose();
                m_server.Active = false;
                m_stop = true;
                m_dispatcher.Join();
            }

            static List<InspectionPartProgram> LoadedPartPrograms()
            {
                return (List<InspectionPartProgram>)typeof(InspectionManager).GetProperty("_LoadedPartPrograms", Private).GetValue(InspectionManager.Instance(), null);
            }

            // A new part program (Label, Cap under it) becomes current and the tree shows it.
            public void Start()
            {
                if (m_form != null) m_form.Dispose();
                LoadedPartPrograms().Clear();
                m_ipp = new InspectionPartProgram() { _PartProgramName = "Bottle", _PartProgramID = (PartProgramID)7 };
                var sensor = new SensorPartProgram() { _SensorID = SensorID.FromIndex(0), _SensorName = "Camera 1", _SensorType = SensorTypes.GrayscaleCamera };
                m_ipp._SensorPartProgram.Add(sensor);
                m_ipp._SensorPartProgram.Add(new SensorPartProgram() { _SensorID = SensorID.FromIndex(1), _SensorName = "Mass 2", _SensorType = SensorTypes.MassSensor });
                m_ipp._SensorPartProgram.Add(new SensorPartProgram() { _SensorID = SensorID.FromIndex(2), _SensorName = "Camera 3", _SensorType = SensorTypes.GrayscaleCamera });
                LaneConfigurationLib.LaneConfiguration lane = LaneConfigurationLib.LaneConfiguration.Instance();   // the cameras' sizes
                lane.NumberOfSensors = 3;
                lane.SensorConfiguration[0].DataWidth = 640;
                lane.SensorConfiguration[0].DataHeight = 480;
                lane.SensorConfiguration[2].DataWidth = 1280;
                lane.SensorConfiguration[2].DataHeight = 1024;
                var label = new RectangleRegion() { _InspectionName = "Label", _DependsOn = InspectionID.Root };
                var cap = new RectangleRegion() { _InspectionName = "Cap", _DependsOn = label._UniqueID };
                foreach (InspectionBase inspection in new InspectionBase[] { label, cap })
                {
                    m_ipp._InspectionList.Add(inspection);
                    sensor._SensorInspections.Add(inspection._UniqueID);
                }
                LoadedPartPrograms().Add(m_ipp);
                InspectionManager.Instance()._CurrentPartProgramID = m_ipp._PartProgramID;

                m_form = new Form();
                m_tree = new TreeView();
                m_form.Controls.Add(m_tree);
                m_form.Show();
                PartTreeView.Instance().SetControl(m_form, m_tree);
                PartTreeView.Instance().SetCurrentSensorIndex(0);
                PartTreeView.Instance().EnableCopyPaste();   // as Lane_GUI's login does
            }

            public void ShowSensor(int index) { PartTreeView.Instance().SetCurrentSensorIndex(index); }

            // The items the node's menu shows, "(off)" after a disabled one.
            public string[] Menu(string nodeText)
            {
                TreeNode node = m_tree.FlatNodes.Single(n => n.Text == nodeText);
                typeof(Control).GetMethod("OnMouseClick", Private).Invoke(m_tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
                var menu = (ContextMenuStrip)typeof(PartTreeView).GetField("m_contextMenuInspection", Private).GetValue(PartTreeView.Instance());
                string[] items = menu.Items.OfType<ToolStripMenuItem>().Where(i => i.Available).Select(i => i.Text + (i.Enabled ? "" : " (off)")).ToArray();
                menu.Close();
                return items;
            }

            // The tree's nodes, each indented by its depth.
            public string[] Nodes()
            {
                return m_tree.FlatNodes.Select(n => new string(' ', Depth(n)) + n.Text).ToArray();
            }

            static int Depth(TreeNode n) { return n.Parent == null ? 0 : 1 + Depth(n.Parent); }

            // The part program's inspections as "name < the name of the one it depends on".
            public string[] Inspections()
            {
                return m_ipp._InspectionList.Select(i =>
                {
                    InspectionBase parent = m_ipp.GetInspection(i._DependsOn);
                    bool onSensor = m_ipp._SensorPartProgram[0]._SensorInspections.Contains(i._UniqueID);
                    return i._DisambiguatedDisplayName + " < " + (parent == null ? "root" : parent._DisambiguatedDisplayName) + (onSensor ? "" : " (not on the sensor)");
                }).ToArray();
            }

            InspectionBase Named(string name) { return m_ipp._InspectionList.FirstOrDefault(i => i._InspectionName == name); }

            public bool SelectRequest(string name)
            {
                InspectionBase inspection = Named(name);
                return PartTreeView.Instance().SelectInspectionRequest(inspection == null ? new InspectionID(999999) : inspection._UniqueID);
            }

            public string Selected()
            {
                InspectionID id = PartTreeView.Instance()._SelectedInspection;
                return m_tree.SelectedNode == null ? null : m_tree.SelectedNode.Text + (id == InspectionID.Root ? " (root)" : "");
            }

            public string NewInspectionKind() { return new RectangleRegion().ObjectDisplayName; }

            // A right click on the node opens its menu; the item (of its sub-menu) is clicked.
            public void Click(string nodeText, string itemText, string subItemText = null)
            {
                // Part programs are saved only under the station's culture.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                TreeNode node = m_tree.FlatNodes.Single(n => n.Text == nodeText);
                var click = new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0);
                typeof(Control).GetMethod("OnMouseClick", Private).Invoke(m_tree, new object[] { click });
                var menu = (ContextMenuStrip)typeof(PartTreeView).GetField("m_contextMenuInspection", Private).GetValue(PartTreeView.Instance());
                if (!menu.Visible) throw new InvalidOperationException("no menu");
                ToolStripMenuItem item = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == itemText);
                if (subItemText != null) item = item.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == subItemText);
                menu.Close();
                item.PerformClick();
            }

            // Edit on the node: whether its editor opened (Cancel closes it again).
            public bool Edit(string nodeText)
            {
                Click(nodeText, "Edit");
                FormRetroSpec editor = Application.OpenForms.OfType<FormRetroSpec>().FirstOrDefault(f => f.Visible);
                if (editor == null) return false;
                typeof(Control).GetMethod("OnClick", Private).Invoke(typeof(FormRetroSpec).GetField("m_btnCancel", Private).GetValue(editor), new object[] { EventArgs.Empty });
                return true;
            }

            // The next name dialog is answered with the name (OK).
            public void AnswerName(string name)
            {
                WhenShown<FormEditNameV2>(f =>
                {
                    ((TextBox)typeof(FormEditName).GetField("textBoxName", Private).GetValue(f)).Text = name;
                    typeof(FormEditNameV2).GetMethod("OnOK", Private).Invoke(f, new object[] { f, EventArgs.Empty });
                });
            }

            // The next message box is answered with the key.
            public void AnswerBox(char key)
            {
                WhenShown<PMessageBoxDlg>(f => typeof(Control).GetMethod("OnKeyPress", Private).Invoke(f, new object[] { new KeyPressEventArgs(key) }));
            }

            static System.Windows.Forms.Timer s_answering;

            // Answers the dialog of type T once it is up (again at each tick until it has closed).
            static void WhenShown<T>(Action<T> answer) where T : Form
            {
                if (s_answering != null) s_answering.Dispose();  // an earlier test's answer is not this one's
                var timer = s_answering = new System.Windows.Forms.Timer { Interval = 200 };
                bool answered = false;
                timer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form != null)
                    {
                        answered = true;
                        answer(form);
                    }
                    else if (answered)
                    {
                        timer.Dispose();
                    }
                };
                timer.Start();
            }

            // Offset Center X of the sensor's (its index) Pattern Difference as it holds each value set.
            public string[] CenterOffsetX(int sensorIndex, params int[] values)
            {
                InspectionBase pattern = m_ipp._InspectionList.First(i => i.GetType().Name == "HALCON_PatternDifference" && m_ipp._SensorPartProgram[sensorIndex]._SensorInspections.Contains(i._UniqueID));
                var offset = (ParameterLibrary.PAR_PD_CenterOffsetX)pattern.GetType().GetProperty("_PatternCenterOffsetX").GetValue(pattern, null);
                return values.Select(v => { offset._Value = v; return offset._Value.ToString(); }).ToArray();
            }

            // A value of the part program's first inspection of the type, reached by its properties' names in turn.
            public string Value(string type, params string[] properties)
            {
                object value = m_ipp._InspectionList.First(i => i.GetType().Name == type);
                foreach (string name in properties) value = value.GetType().GetProperty(name).GetValue(value, null);
                return value.ToString();
            }

            // As after the lane's restart: the current part program is read again from its file (as its selection reads it).
            public void Reload()
            {
                LoadedPartPrograms().Clear();
                typeof(InspectionManager).GetMethod("LoadDelayLoadedPartProgram", Private, null, new[] { typeof(PartProgramDescriptor) }, null)
                    .Invoke(InspectionManager.Instance(), new object[] { new PartProgramDescriptor(m_ipp._PartProgramName, m_ipp._PartProgramID) });
                m_ipp = InspectionManager.Instance()._CurrentPartProgram;
            }

            public bool IsNameValid(string name, string forInspection)
            {
                return m_ipp.ValidateInspectionName(name, Named(forInspection)._UniqueID).IsOK();
            }
        }

        readonly TreeScene m_scene;

        public PartTreeViewTests(LaneDomain lane)
        {
            m_scene = lane.Scene;
            m_scene.Start();
        }

        [Fact]
        public void TheTreeShowsThePartProgramsInspections()
        {
            Assert.Equal(new[] { "Camera 1", " Label", "  Cap" }, m_scene.Nodes());
        }

        [Fact]
        public void ANodeIsSelectedOnRequest()
        {
            Assert.True(m_scene.SelectRequest("Cap"));
            Assert.Equal("Cap", m_scene.Selected());

            Assert.False(m_scene.SelectRequest("Neck"));
            Assert.Equal("Cap", m_scene.Selected());
        }

        [Fact]
        public void AnInspectionIsAddedUnderTheSelectedOne()
        {
            string kind = m_scene.NewInspectionKind();
            m_scene.Click("Cap", "Add Inspection", kind);

            Assert.Equal(new[] { "Label < root", "Cap < Label", kind + " < Cap" }, m_scene.Inspections());
            Assert.Equal(new[] { "Camera 1", " Label", "  Cap", "   " + kind }, m_scene.Nodes());
            Assert.Equal(kind, m_scene.Selected());
        }

        [Fact]
        public void AnInspectionIsRenamed()
        {
            m_scene.AnswerName("Cap top");
            m_scene.Click("Cap", "Rename");

            Assert.Equal(new[] { "Label < root", "Cap top < Label" }, m_scene.Inspections());
            Assert.Equal(new[] { "Camera 1", " Label", "  Cap top" }, m_scene.Nodes());
        }

        // A name another inspection of the part program has is refused; its own name is not.
        [Fact]
        public void ANameOfAnotherInspectionIsRefused()
        {
            Assert.False(m_scene.IsNameValid("label", "Cap"));
            Assert.False(m_scene.IsNameValid(" ", "Cap"));
            Assert.True(m_scene.IsNameValid("Cap", "Cap"));
        }

        // Removing an inspection takes those that depend on it too; the selection goes to its parent.
        [Fact]
        public void AnInspectionIsRemovedWithThoseThatDependOnIt()
        {
            m_scene.AnswerBox('y');
            m_scene.Click("Label", "Delete");

            Assert.Empty(m_scene.Inspections());
            Assert.Equal(new[] { "Camera 1" }, m_scene.Nodes());
            Assert.Equal("Camera 1 (root)", m_scene.Selected());
        }

        // A copy is pasted only on a sensor whose type takes its kind (Add Inspection offers it); a sensor's root has no Copy.
        [Fact]
        public void ACopyIsOfferedOnlyWhereItsKindCanBeAdded()
        {
            m_scene.Click("Cap", "Copy");
            Assert.Equal(new[] { "Add Inspection", "Paste", "Collapse All" }, m_scene.Menu("Camera 1"));
            m_scene.ShowSensor(1);
            Assert.Equal(new[] { "Add Inspection", "Paste (off)", "Collapse All" }, m_scene.Menu("Mass 2"));
        }

        // A Pattern Difference added on the 640 x 480 camera takes offsets within it (Offset Center X 700 is held at 639), a copy
        // pasted on the 1280 x 1024 camera within that one.
        [Fact]
        public void APatternDifferenceTakesOffsetsWithinItsCamera()
        {
            m_scene.Click("Cap", "Add Inspection", "PatternDifference");
            Assert.Equal(new[] { "50", "-20", "639" }, m_scene.CenterOffsetX(0, 50, -20, 700));

            m_scene.Click("PatternDifference", "Copy");
            m_scene.ShowSensor(2);
            m_scene.Click("Camera 3", "Paste");
            Assert.Equal(new[] { "700", "1279" }, m_scene.CenterOffsetX(2, 700, 1300));
        }

        // Read again from the part program's file, as after a restart of the lane, it takes them as well.
        [Fact]
        public void ALoadedPatternDifferenceTakesOffsetsWithinItsCamera()
        {
            m_scene.Click("Cap", "Add Inspection", "PatternDifference");
            m_scene.Reload();
            Assert.Equal(new[] { "25", "639" }, m_scene.CenterOffsetX(0, 25, 700));
        }

        // Inspections added have their starting values in the part program's file: a Pattern Difference on the 640 x 480
        // camera its pattern rectangle of 200 x 200 around the camera's centre, a Hough Registration its only region extraction.
        [Fact]
        public void AnInspectionAddedHasItsStartingValues()
        {
            m_scene.Click("Cap", "Add Inspection", "PatternDifference");
            m_scene.Click("Cap", "Add Inspection", "HoughRegistration");
            m_scene.Reload();
            Assert.Equal(new[] { "220", "140", "200", "200" }, new[] { "TopLeftX", "TopLeftY", "Width", "Height" }.Select(p => m_scene.Value("HALCON_PatternDifference", "_PatternRectangle_" + p, "_Value")));
            Assert.Equal("FindCenter", m_scene.Value("HoughRegistration", "_RegionExtractMethod", "_RegionExtractMethod"));
        }

        // Answering No keeps the inspection.
        [Fact]
        public void ARemovalAnsweredNoKeepsTheInspection()
        {
            m_scene.AnswerBox('n');
            m_scene.Click("Cap", "Delete");

            Assert.Equal(new[] { "Label < root", "Cap < Label" }, m_scene.Inspections());
            Assert.Equal(new[] { "Camera 1", " Label", "  Cap" }, m_scene.Nodes());
        }
    }

    // The inspection editor, in a tree of its own (an editor that failed to open refuses every later one).
    public class PartTreeEditorTests : IClassFixture<PartTreeViewTests.LaneDomain>
    {
        readonly PartTreeViewTests.TreeScene m_scene;

        public PartTreeEditorTests(PartTreeViewTests.LaneDomain lane)
        {
            m_scene = lane.Scene;
            m_scene.Start();
        }

        // A Feature inspection's edit session, started before the editor shows it, refreshes the editor: the first
        // editor of the lane opens on it, and another inspection's after it.
        [Fact]
        public void AFeatureInspectionEditedFirstOpensItsEditor()
        {
            m_scene.Click("Camera 1", "Add Inspection", "Feature");

            Assert.True(m_scene.Edit("Feature"));
            Assert.True(m_scene.Edit("Cap"));
        }
    }
}

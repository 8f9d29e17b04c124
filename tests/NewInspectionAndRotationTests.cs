/*
 * Three lane-window jobs run inside PartAndLaneSetupTests' lane process through its Scene, and the
 * three facts below ask for them by name and check the strings they answer. The jobs use Scene's
 * helpers: Call and Field reach non-public members by reflection, Menu runs a menu handler and
 * answers the modal dialog it opens, and Failures fails the job on exceptions handed to the
 * default handler. All jobs share one Scene. For that reason the first job deletes the inspection
 * it adds, and the third resets the sensor type and saves it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using InspectionManagerLib;
using Lane_GUI;
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // Select Inspections with an inspection just added from the sensor view's tree, and Image Display
    // Configuration's rotation preview, on the lane window of PartAndLaneSetupTests' lane process.
    public partial class PartAndLaneSetupTests
    {
        public sealed partial class Scene
        {
            // The sensor view's tree: Add Inspection > MeasureExtract on the sensor; Select Inspections lists it as the
            // tree shows it, and checked, OK keeps it among the sensor's trend chart inspections.
            public string[] SelectInspectionsOfANewInspection()
            {
                // Starts with no trend chart inspections, so whatever the list holds at the end
                // was put there by this OK.
                InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[0]._TrendChartInspections = null;
                Call(m_lane, "OpenSensorView", 0);
                var tree = Field<LidorSystems.IntegralUI.Lists.TreeView>(m_lane, "treeViewPartProgram");
                // The first flat node is the sensor itself, which is ordered before its
                // inspections.
                LidorSystems.IntegralUI.Lists.TreeNode sensorNode = tree.FlatNodes.First();
                // A right click is raised through the protected OnMouseClick at a point 2 pixels
                // inside the sensor node's bounds, so the tree hit-tests that node; the context
                // menu read next is the one PartTreeView keeps for it.
                typeof(Control).GetMethod("OnMouseClick", Private).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, sensorNode.Bounds.X + 2, sensorNode.Bounds.Y + 2, 0) });
                var menu = Field<ContextMenuStrip>(TreeViewLib.PartTreeView.Instance(), "m_contextMenuInspection");
                // The strip is closed so no popup stays up; its items can still be clicked by
                // code.
                menu.Close();
                menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Add Inspection").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "MeasureExtract").PerformClick();
                // The new inspection is read from the tree's selected node, so this relies on the
                // add leaving it selected; its text is kept before the sensor view is left.
                InspectionBase added = ((TreeViewLib.InspectionTreeNode)tree.SelectedNode)._Inspection;
                string shown = tree.SelectedNode.Text;
                Call(m_lane, "ReturnFromSensorView");

                Menu<frmSelectInspectionsForCharts>("Event_tsmiSelectInspections_Click", form =>
                {
                    var list = Field<CheckedListBox>(form, "checkedListBoxInspections");
                    // IndexOf finds the item by the tree's text; if the list names the inspection
                    // differently it returns -1, SetItemChecked throws and the job fails.
                    list.SetItemChecked(list.Items.IndexOf(shown), true);
                    Call(form, "OnOK", form, EventArgs.Empty);
                });
                // kept is True only if OK stored the new inspection's unique ID among the first
                // sensor's trend chart inspections.
                bool kept = InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[0]._TrendChartInspections.GetAll().Contains(added._UniqueID);
                // The inspection is deleted under a GUI edit lock, released right after, so later
                // jobs see the part program without it.
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI))
                    InspectionManager.Instance().DeleteInspection(editLock, SensorID.FromIndex(0), added._UniqueID);
                Failures();
                return new[] { shown, kept.ToString() };
            }

            // Image Display Configuration: each rotation clicked turns the After preview at once (Cancel).
            public string[] RotationPreview()
            {
                string[] turned = null;
                Menu<FormImageDisplayConfiguration>("Event_tsmiImageDisplayConfig_Click", form =>
                {
                    var after = Field<PictureBox>(form, "picAfter");
                    // The buttons are clicked in the order 90, 180, 270, none. Each click yields
                    // True only when the After box then holds a non-null Image that is a different
                    // object from before, so a picture redrawn into the same Image reads False.
                    turned = new[] { "rb90", "rb180", "rb270", "rbNoRotation" }.Select(rb =>
                    {
                        Image before = after.Image;
                        Click(Field<Control>(form, rb));
                        return (after.Image != null && after.Image != before).ToString();
                    }).ToArray();
                    // Cancel leaves the configuration as it was; setting DialogResult closes the
                    // modal form.
                    form.DialogResult = DialogResult.Cancel;
                });
                return turned;
            }

            // Image Display Configuration on a SIM sensor: it lists the sensor with its rotation off, OK keeps the heartbeat interval.
            public string[] ImageDisplayOfASim()
            {
                // The singleton's first sensor, which Scene's constructor made a ColorCamera.
                LaneConfigurationLib.SensorConfiguration sensor = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[0];
                sensor.SensorType = Misc.Intellispec.SensorTypes.SIM;
                try
                {
                    string[] shown = null;
                    Menu<FormImageDisplayConfiguration>("Event_tsmiImageDisplayConfig_Click", form =>
                    {
                        var slider = Field<PopupDialogLib.HorizontalNumericSlider>(form, "sliderHeartbeatInterval");
                        // Toggles the slider so OK has a changed value to keep: 3 becomes 4, any
                        // other value becomes 3.
                        slider.Value = slider.Value == 3 ? 4 : 3;
                        shown = new[] { Field<ComboBox>(form, "cmbSensor").Items.Count.ToString(), Field<Control>(form, "rb90").Enabled.ToString(), slider.Value.ToString() };
                        Call(form, "OnOK", form, EventArgs.Empty);
                    });
                    // The interval read back from the lane's file is appended, so r[2] and r[3]
                    // are the shown and the saved interval.
                    return shown.Concat(new[] { Saved().HeartbeatInterval.ToString() }).ToArray();
                }
                finally
                {
                    // Restored and saved in finally, even when the dialog fails, so later jobs
                    // load a camera sensor.
                    sensor.SensorType = Misc.Intellispec.SensorTypes.ColorCamera;
                    LaneConfigurationLib.LaneConfiguration.Instance().Save();
                }
            }
        }

        [Fact]
        public void SelectInspections_ListsAndKeepsAnInspectionJustAddedFromTheTree()
        {
            Assert.Equal(new[] { "MeasureExtract", "True" }, m_lane.Ask("SelectInspectionsOfANewInspection"));
        }

        [Fact]
        public void ImageDisplayConfiguration_TheAfterPreviewFollowsEachRotationClicked()
        {
            Assert.Equal(new[] { "True", "True", "True", "True" }, m_lane.Ask("RotationPreview"));
        }

        [Fact]
        public void ImageDisplayConfiguration_OpensOnASimSensor()
        {
            string[] r = m_lane.Ask("ImageDisplayOfASim");
            // One sensor listed and the 90 degree rotation disabled.
            Assert.Equal(new[] { "1", "False" }, r.Take(2));
            Assert.Equal(r[2], r[3]);
        }
    }
}

// Added: the lane's time line viewer (the lane menu's "Time Line Viewer") and the names it shows, which frmLane
// opens and no file of the first commit declares; written from its caller, in the plainest form: the day files of
// the time line folder (ProjectFileLocations.TimeLineDirectory), one shown at a time.
using System;
using System.IO;
using System.Windows.Forms;
using GUIElementsLib;
using LaneConfigurationLib;
using Misc.Intellispec;

namespace Lane_GUI.TimeLine
{
    public class Lane_GUI_TimeLine
    {
        static readonly Lane_GUI_TimeLine s_instance = new Lane_GUI_TimeLine();
        public static Lane_GUI_TimeLine Instance() { return s_instance; }

        public void OpenTimeLineViewer(IWin32Window owner, INameProvider names)
        {
            using (Form form = new Form { Text = "Time Line - " + names.GetLaneName(GlobalSettings.LaneID), Width = 900, Height = 600, StartPosition = FormStartPosition.CenterParent })
            {
                ListBox days = new ListBox { Dock = DockStyle.Left, Width = 250 };
                TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
                string folder = ProjectFileLocations.TimeLineDirectory;
                if (Directory.Exists(folder))
                    foreach (string file in Directory.GetFiles(folder)) days.Items.Add(Path.GetFileName(file));
                days.SelectedIndexChanged += (sender, e) => text.Text = File.ReadAllText(Path.Combine(folder, (string)days.SelectedItem));
                form.Controls.Add(text);
                form.Controls.Add(days);
                form.ShowDialog(owner);
            }
        }
    }
}

namespace Lane_GUI
{
    /// <summary>The names of this lane and its sensors (its configuration); the others come from DefaultNameProvider.</summary>
    public class NameProvider : INameProvider
    {
        public string GetUserName(UserID id) { return null; }
        public string GetLaneName(int laneID) { return laneID == GlobalSettings.LaneID ? LaneConfiguration.Instance().Name : null; }
        public string GetSensorName(int laneID, int sensorID)
        {
            LaneConfiguration config = LaneConfiguration.Instance();
            return laneID == GlobalSettings.LaneID && sensorID >= 0 && sensorID < config.NumberOfSensors ? config.SensorConfiguration[sensorID].Name : null;
        }
        public string GetPartProgramName(PartProgramID ppID) { return null; }
        public string GetInspectionName(PartProgramID ppID, int inspectionID) { return null; }
        public bool ProvidesUserName { get { return false; } }
        public bool ProvidesLaneName { get { return true; } }
        public bool ProvidesSensorName { get { return true; } }
        public bool ProvidesPartProgramName { get { return false; } }
        public bool ProvidesInspectionName { get { return false; } }
    }
}

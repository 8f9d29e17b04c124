// Added: more members of frmLane that its partial files use and no file of the first commit declares, written
// from their uses: the sensor enables, the lane thumbnails, the changeover reports, the login state, the tree
// view's mode button and the freeze-on-defect sensor image's mouse handlers.
using System;
using System.Windows.Forms;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>The lane's login state: active once a user has been given (SetUser).</summary>
        private sealed class LoginState { public bool IsActive; }
        private readonly LoginState m_Login = new LoginState();

        /// <summary>The button beside the displayed sensor's button that opens the part program tree view.</summary>
        private readonly Button m_btnTreeView_ViewMode = new Button { Visible = false, Text = "...", Width = 30 };

        /// <summary>The scaling the mass scaling recorder wizard keeps between its runs.</summary>
        private MassScalingPersistence m_massScalingPersistence = new MassScalingPersistence();

        /// <summary>Tells of a change of the way inspection names are shown (full or short); the menus and grids show them again.</summary>
        private sealed class InspectionNameDisplayModeListener { public event EventHandler InspectionNameDisplayModeChanged; }
        private readonly InspectionNameDisplayModeListener m_inspectionNameDisplayModeListener = new InspectionNameDisplayModeListener();
        private void Event_InspectionNameDisplayModeChanged(object sender, EventArgs e) { UpdateLaneMenus(); UpdateSensorMenus(); }

        /// <summary>The part program control's manage item opens the part program manager.</summary>
        private void Event_partProgramControl1_LaunchPartManagement(object sender, EventArgs e) { LaunchManageParts(); }

        /// <summary>The VNC connection timer is one-shot: nothing in the lane starts it again.</summary>
        private void tmrVncConnect_Tick(object sender, EventArgs e) { tmrVncConnect.Stop(); }

        /// <summary>A sensor's thumbnail and grid follow its enable.</summary>
        private void SetSensorEnable(int sensor, bool enable)
        {
            if (m_SensorThumbnails != null && m_SensorThumbnails[sensor] != null) m_SensorThumbnails[sensor].Enabled = enable;
            if (m_SensorGrid != null && m_SensorGrid[sensor] != null) m_SensorGrid[sensor].Enabled = enable;
        }

        /// <summary>Each sensor's graph is enabled as its sensor is.</summary>
        private void SetGraphEnables()
        {
            if (m_SensorGraph == null) return;
            for (int i = 0; i < m_SensorGraph.Length; i++)
                if (m_SensorGraph[i] != null) m_SensorGraph[i].Enabled = SensorIsEnabled(i);
        }

        /// <summary>The lane's thumbnails start again on the new configuration.</summary>
        private void UpdateLaneThumbnails() { Lane_GUI_HeartbeatImages.Instance().RestartLaneThumbnails(); }

        /// <summary>The reports due on a changeover are made, and the statistics they report are cleared.</summary>
        private void CheckPrintOnChangeover() { m_Reports.ResetStatistics(m_Reports.CheckPrintOnChangeover(), Misc.Intellispec.CurrentUser._User, true); }

        /// <summary>The freeze-on-defect image settings are read again for the user now logged in.</summary>
        private void FOD_RestoreImageMenuSettings() { LoadFreezeOnDefectSettings(); }

        /// <summary>A click on the sensor's freeze-on-defect image holds off the image's automatic release.</summary>
        private void Event_pb_FOD_SensorImage_MouseDown(object sender, MouseEventArgs e) { m_RejectImages.FOD_AreLocksTimeBasedReleased(false); }

        /// <summary>A double click on the sensor's freeze-on-defect image opens its reject images.</summary>
        private void Event_pb_FOD_SensorImage_DoubleClick(object sender, EventArgs e)
        {
            try { if (m_ndxDisplayedSensor >= 0) { m_RejectImages.SetSelectionOnly(m_ndxDisplayedSensor, Misc.Timing.TimeStampEx.InvalidTimeStamp, -1); m_RejectImages.UpdateSensorDefectViewer(true); } }
            catch (Exception exc) { if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw; }
        }
    }
}

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>The all-sensors view's controls, one a sensor, in the sensors panel (frmLane_Events lays them out),
        /// and one rejector item a rejector of the lane.</summary>
        private void CreateSensorViewControls()
        {
            LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();
            int n = config.NumberOfSensors;
            m_SensorButton = new OverviewControlsLib.SensorButton[n];
            m_SensorThumbnails = new OverviewControlsLib.SensorThumbnailDisplay[n];
            m_SensorGraph = new OverviewControlsLib.GraphControl[n];
            m_SensorGrid = new OverviewControlsLib.StatisticsDataGrid[n];
            for (int i = 0; i < n; i++)
            {
                m_SensorButton[i] = new OverviewControlsLib.SensorButton(IsMass(i)) { SensorName = config.SensorConfiguration[i].Name, Enabled = config.SensorConfiguration[i].Enabled, Size = new System.Drawing.Size(250, 150), Visible = false };
                m_SensorButton[i].MouseClick += Event_SensorButton_MouseClick;
                m_SensorButton[i].ThumbnailRepaint += Event_SensorButton_ThumbnailRepaint;
                m_SensorThumbnails[i] = new OverviewControlsLib.SensorThumbnailDisplay { Size = new System.Drawing.Size(990, 150), Visible = false };
                m_SensorThumbnails[i].PositionChanged += Event_SensorThumbnails_PositionChanged;
                m_SensorThumbnails[i].ImageClick += Event_SensorThumbnails_ImageClick;
                m_SensorThumbnails[i].ImageRepaint += Event_SensorThumbnails_ImageRepaint;
                m_SensorGraph[i] = new OverviewControlsLib.GraphControl { Size = new System.Drawing.Size(990, 150), Visible = false };
                m_SensorGrid[i] = new OverviewControlsLib.StatisticsDataGrid { Size = new System.Drawing.Size(990, 150), Visible = false };
                transPanelSensors.Controls.AddRange(new Control[] { m_SensorButton[i], m_SensorThumbnails[i], m_SensorGraph[i], m_SensorGrid[i] });
            }
            transPanelSensors.Controls.Add(m_btnTreeView_ViewMode);
            // Under Mono a sensor button whose window its constructor made (CreateGraphics) before the panel had one stays
            // parked outside the panel: it is put in again once the panel's window is made.
            transPanelSensors.HandleCreated += (s, e) => { foreach (Control c in m_SensorButton) { transPanelSensors.Controls.Remove(c); transPanelSensors.Controls.Add(c); } };
            m_tsmi_SensorRejectors = new ToolStripMenuItem[config.NumberOfRejecters];
            for (int r = 0; r < m_tsmi_SensorRejectors.Length; r++)
            {
                int ndxRejecter = r;
                m_tsmi_SensorRejectors[r] = new ToolStripMenuItem(GetText("@Rejector {0}", r + 1));
                m_tsmi_SensorRejectors[r].Click += (sender, e) => SelectSensorRejecter(ndxRejecter);
            }
        }
    }
}

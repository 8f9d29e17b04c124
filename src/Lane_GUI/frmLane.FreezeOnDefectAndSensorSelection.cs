// Added: members of frmLane that its partial files use and no file of the first commit declares, written
// from their uses: the main window's tracing, its screen layout test and its freeze-on-defect state.
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Intellispec;
using RemoteClassLib;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>The lock state of a sensor's freeze-on-defect image.</summary>
        private enum FODLockState { LS_Unlocked, LS_ManualLocked, LS_AutoLocked }

        // freeze on defect: the settings of the lane (from its configuration or the setup dialog) and the lock states
        private ImageCommands.FOD_FreezeMode _FOD_FreezeMode;
        private ImageCommands.FOD_GraphicsMode _FOD_GraphicsMode;
        private ImageCommands.FOD_PartOrSensorMode _FOD_LanePartOrSensorMode;
        private int _FOD_TimedRelease;
        private MPNormalIndex _FOD_SelectedMPIndex;
        private int _FOD_SelectedMPValue;
        private bool _FOD_HideEmptyPockets;
        private bool _FOD_LockOnEmptyPockets;
        private bool _FOD_LaneAutoSwapImages;
        private int _FOD_LaneSelectedLargeImage;
        private int _FOD_SelectedSensor = -1;
        private DateTime _FOD_LaneAutoSwapImageSuppressedTime = DateTime.MinValue;
        private readonly Color _FOD_ArrowToInspectionsColor = Color.Yellow;
        // one entry a sensor, the last for the lane itself (a message with no sensor index)
        private readonly FODLockState[] _FOD_LaneLockState = new FODLockState[GenericSharedStructure.MaxSensors + 1];
        private readonly ImageCommands.FreezeOnDefectLockMessage[] _FOD_LastLaneLockMessage = new ImageCommands.FreezeOnDefectLockMessage[GenericSharedStructure.MaxSensors + 1];
        private readonly ImageCommands.FreezeOnDefectLockMessage[] _FOD_LastSensorLockMessage = new ImageCommands.FreezeOnDefectLockMessage[GenericSharedStructure.MaxSensors + 1];

        // requests the display timer carries out (FOD_OnDisplayTimerTick), and restarts of the lane's and the
        // sensor's freeze the next time their page is shown
        private bool _FODRefreshSensor;
        private bool _FODRefreshLane;
        private bool _FODReinitializeLane;
        private bool _FODReinitializeSensor;
        private bool _FODSuppressSensorSelectInterrupt;

        /// <summary>The inspection list can be clicked to pick the inspection that the freeze holds.</summary>
        private bool FOD_CanSelectInspections()
        {
            return (_FOD_FreezeMode == ImageCommands.FOD_FreezeMode.kHoldInspection)
                || (_FOD_FreezeMode == ImageCommands.FOD_FreezeMode.kHoldAnyMachinePart_ClickOnInspection);
        }

        private Control[] FOD_LaneImagePanels()
        {
            return new Control[] { panel_FOD_LaneImage1, panel_FOD_LaneImage2, panel_FOD_LaneImage3, panel_FOD_LaneImage4,
                panel_FOD_LaneImage5, panel_FOD_LaneImage6, panel_FOD_LaneImage7, panel_FOD_LaneImage8 };
        }

        /// <summary>
        /// Lays the lane's frozen images out above its buttons: in part mode one a sensor, in up to two rows;
        /// in sensor mode the selected sensor's image alone. Each sensor's name stands below its image.
        /// </summary>
        private void FOD_Setup_LaneImages()
        {
            Control[] panels = FOD_LaneImagePanels();
            Control[] images = { pb_FOD_LaneImage1, pb_FOD_LaneImage2, pb_FOD_LaneImage3, pb_FOD_LaneImage4, pb_FOD_LaneImage5, pb_FOD_LaneImage6, pb_FOD_LaneImage7, pb_FOD_LaneImage8 };
            Control[] labels = { lbl_FOD_LaneImage1, lbl_FOD_LaneImage2, lbl_FOD_LaneImage3, lbl_FOD_LaneImage4, lbl_FOD_LaneImage5, lbl_FOD_LaneImage6, lbl_FOD_LaneImage7, lbl_FOD_LaneImage8 };
            int numberOfImages = Math.Min(LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors, panels.Length);
            bool partMode = (_FOD_LanePartOrSensorMode == ImageCommands.FOD_PartOrSensorMode.PartMode);
            int shown = partMode ? numberOfImages : Math.Min(1, numberOfImages);
            int hSep, vSep;
            FOD_GetLaneImageSeparations(shown, out hSep, out vSep);
            int rows = (shown > 2) ? 2 : 1;
            int columns = Math.Max(1, (shown + rows - 1) / rows);
            int width = (tp_LaneFreezeOnDefect.Width - hSep) / columns - hSep;
            int height = (((Control)pb_FOD_LaneSetup).Top - vSep) / rows - vSep;
            for (int sensor = 0; sensor < panels.Length; sensor++)
            {
                int slot = partMode ? sensor : ((sensor == _FOD_LaneSelectedLargeImage) ? 0 : -1);
                bool visible = (sensor < numberOfImages) && (slot >= 0);
                panels[sensor].Visible = visible;
                labels[sensor].Visible = visible;
                if (!visible) continue;
                panels[sensor].Bounds = new Rectangle(hSep + (slot % columns) * (width + hSep), vSep + (slot / columns) * (height + vSep), width, height);
                images[sensor].Bounds = new Rectangle(0, 0, width, height);
                labels[sensor].Text = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensor].Name;
                labels[sensor].Location = new Point(panels[sensor].Left, panels[sensor].Bottom + 2);
            }
        }

        /// <summary>
        /// Makes the sensor's image the lane's large (selected) one; in sensor mode the page then shows it and the
        /// real-time process is told where the images now are. force redoes it for the image already selected.
        /// </summary>
        private void FOD_ImageSelected(int ndxSensor, bool force)
        {
            if ((ndxSensor < 0) || (ndxSensor >= LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors)) return;
            if ((ndxSensor == _FOD_LaneSelectedLargeImage) && !force) return;
            _FOD_LaneSelectedLargeImage = ndxSensor;
            if (_FOD_LanePartOrSensorMode != ImageCommands.FOD_PartOrSensorMode.PartMode)
            {
                FOD_Setup_LaneImages();
                if (_FODLaneActive) m_FOD.ImageWindowsRelocated();
            }
            _FODRefreshLane = true;
        }

        /// <summary>A click on one of the lane's images selects it and holds off the automatic swapping for a while.</summary>
        private void Event_FOD_LaneImage_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                Control[] images = { pb_FOD_LaneImage1, pb_FOD_LaneImage2, pb_FOD_LaneImage3, pb_FOD_LaneImage4, pb_FOD_LaneImage5, pb_FOD_LaneImage6, pb_FOD_LaneImage7, pb_FOD_LaneImage8 };
                _FOD_LaneAutoSwapImageSuppressedTime = DateTime.Now;
                FOD_ImageSelected(Array.IndexOf(images, sender), false);
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>The all-sensors view shown for each button of its punch panel.</summary>
        private readonly int[] m_allSensorsViewByPunchPanelSelectionIndex = new int[Enum.GetValues(typeof(AllSensorsViewItem)).Length];

        private Lane_GUI_Alarms m_Alarms = Lane_GUI_Alarms.Instance();

        /// <summary>True on a 1080-row monitor; the main window then uses its lower layout.</summary>
        private bool is1080p
        {
            get { return Screens.WindowSizes.Is1080pMonitor(); }
        }

        // names of the named events (with a lane number appended) by which neighbouring lanes' GUIs follow each
        // other's going online and offline and the correlation forwarding between them
        private const string LANE_GUI_GONE_ONLINE = "LaneGUIGoneOnlineEvent";
        private const string LANE_GUI_GONE_OFFLINE = "LaneGUIGoneOfflineEvent";
        private const string LANE_GUI_HAS_GONE_ONLINE = "LaneGUIHasGoneOnlineEvent";
        private const string LANE_GUI_HAS_GONE_OFFLINE = "LaneGUIHasGoneOfflineEvent";
        private const string LANE_GUI_CORRELATION_FORWARDING_ONLINE = "LaneGUICorrelationForwardingOnlineEvent";
        private const string LANE_GUI_CORRELATION_FORWARDING_ONLINE_ACK = "LaneGUICorrelationForwardingOnlineAckEvent";
        private const string LANE_GUI_CORRELATION_FORWARDING_OFFLINE = "LaneGUICorrelationForwardingOfflineEvent";
        private const string LANE_GUI_CORRELATION_FORWARDING_OFFLINE_ACK = "LaneGUICorrelationForwardingOfflineAckEvent";

        /// <summary>True for a lane of closure pinhole (gate leak) detectors, which has no part rate to show.</summary>
        private static bool isGateLeakDetectorLane()
        {
            for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i++)
                if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].SensorType == SensorTypes.GateLeakDetector) return true;
            return false;
        }

        /// <summary>Which sensors an action on one sensor can work on.</summary>
        internal enum SensorSelectionType { includeJustCameras, includeMassAndCameras, includeAllScalarAndCameras }

        private bool SensorIsEnabled(int sensor)
        {
            return (sensor >= 0) && (sensor < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors)
                && LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensor].Enabled;
        }

        internal bool AnySensorIsEnabled()
        {
            for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i++)
                if (SensorIsEnabled(i)) return true;
            return false;
        }

        private bool IsSelectable(int sensor, SensorSelectionType type)
        {
            switch (type)
            {
                case SensorSelectionType.includeJustCameras: return IsCamera(sensor);
                case SensorSelectionType.includeMassAndCameras: return IsCamera(sensor) || IsMass(sensor);
                default: return IsCamera(sensor) || IsScalar(sensor);
            }
        }

        /// <summary>
        /// The sensor (array index) an action on one sensor works on: the sensor shown in the sensor view, else
        /// the only sensor of that kind, else the one the user picks; -1 when there is none or the user cancels.
        /// </summary>
        private int GetSensorIndex(SensorSelectionType type)
        {
            if (m_ShowSpecificSensor && IsSelectable(m_ndxDisplayedSensor, type)) return m_ndxDisplayedSensor;
            var sensors = new System.Collections.Generic.List<int>();
            var names = new System.Collections.Generic.List<object>();
            for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i++)
            {
                if (!IsSelectable(i, type)) continue;
                sensors.Add(i);
                names.Add(LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].Name);
            }
            if (sensors.Count <= 1) return (sensors.Count == 1) ? sensors[0] : -1;
            using (var dialog = new PopupDialogLib.FormSelectionDialog(GetText("@Select Sensor"), GetText("@Select a sensor."), names.ToArray()))
            {
                dialog._AllowCancel = true;
                DialogResult result = ShowModalForm(dialog);
                if ((result == DialogResult.Cancel) || (result == DialogResult.No) || (dialog._SelectedIndex < 0)) return -1;
                return sensors[dialog._SelectedIndex];
            }
        }

        /// <summary>
        /// The system's environment settings changed (System_Overview tells each lane through LaneRemote, which has
        /// read them already): the window shows them from its next display update on.
        /// </summary>
        internal void Event_EnviromentChanged(bool readFromRegistry)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action<bool>)Event_EnviromentChanged, readFromRegistry);
                return;
            }
            try
            {
                if (readFromRegistry) Environment.Environment.readFromRegistry();
                m_forceDisplayUpdateOnce = true;
                Refresh();
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        // the window's methods that other threads (LaneRemote, the global events) run on its thread (InitDelegates)
        private Func<int> _InternalGetPartProgramSelection;
        private Func<bool> _InternalGetAllXrayUnitsPowered;
        private Func<int> _InternalGetLoginSelection;
        private Action _CleanupAndExit;
        private Action _InternalSystemAlertStateChanged;
        private Action<bool> _InternalSetUPSAlarmState;
        private Action<bool> _InternalSetTemperatureAlarmState;
        private Action _InitServos;
        private Action _HomeServos;

        /// <summary>Set while a message that must show only once is up.</summary>
        private static bool displayOnce;

        /// <summary>The lane details view's three selection panels, top to bottom (the lane charts' index).</summary>
        private PopupDialogLib.ucVerticalPunchPanel[] m_panelSelections
        {
            get { return new[] { punchPanel_LaneDetailsTopView, punchPanel_LaneDetailsMiddleView, punchPanel_LaneDetailsBottomView }; }
        }

        /// <summary>The sensor a sensor menu's item (or the item it belongs to) stands for; no proper sensor if none.</summary>
        private static InspectionManagerLib.SensorID FindAssociatedSensor(ToolStripItem item)
        {
            for (; item != null; item = item.OwnerItem)
                if (item.Tag is InspectionManagerLib.SensorID) return (InspectionManagerLib.SensorID)item.Tag;
            return new InspectionManagerLib.SensorID();
        }

        /// <summary>The SPC measurements last registered with the real-time process (UpdatePartProgramMeasureInspections).</summary>
        private readonly System.Collections.Generic.List<InspectionManagerLib.SPCMeasurement> _RetroSpecPlottedInspections = new System.Collections.Generic.List<InspectionManagerLib.SPCMeasurement>();

        /// <summary>The image auto-save window, made on first use and shown again.</summary>
        private frmImageAutoSave m_ImageAutoSaveForm;

        private readonly SensorSharedStatisticsQueue m_sensorSharedStatisticsQueue = new SensorSharedStatisticsQueue();

        /// <summary>
        /// Shows the statistics anew in the views that are up (sensor and lane graphs and grids) and on the sensor
        /// buttons (each sensor's defects and defect percent) and on the lane's statistics button (the lane's); the part
        /// rate when forced (after a reset; the display timer updates it on each tick).
        /// </summary>
        private void UpdateStatisticsDisplay(bool forced)
        {
            UpdateSensorDisplayData(true);
            UpdateLaneDisplayData(true);
            for (int i = 0; m_SensorButton != null && i < m_SensorButton.Length; i++)
            {
                StatisticsCommands.RejectData rejectData;
                StatisticsCommands.Instance().GetSensorRejectRate(i, -1, out rejectData);
                m_SensorButton[i].SetStatistics(rejectData.Total, rejectData.Rejected);
            }
            StatisticsCommands.RejectData laneData;
            StatisticsCommands.Instance().GetLaneRejectRate(out laneData);
            statisticsButton1._TotalParts = laneData.Total;
            statisticsButton1._Defects = laneData.Rejected;
            if (forced) UpdatePartRateDisplay();
        }

        /// <summary>Each mass sensor's last sample count that the real-time process reported (simulated encoder only), under dataLock.</summary>
        private readonly int[] massData = new int[GenericSharedStructure.MaxSensors];
        private readonly object dataLock = new object();

        /// <summary>The lane's alternate part processing (its skip-next-parts run), started on the first trigger.</summary>
        private readonly AlternateProcessing m_alternateProcessing = new AlternateProcessing();

        private void TriggerAlternatePartProcessing()
        {
            m_alternateProcessing.Initialize();
            m_alternateProcessing.TriggerProcessing();
        }

        private void UpdateAlternatePartProcessing(RemoteCommands.ProcessingComplete report)
        {
            m_alternateProcessing.ProcessingComplete(report.partCount);
        }

        private static bool IsPartProcessingAfterTriggerException(PartTrackerCommands.PartTrackerExceptions exception)
        {
            return AlternateProcessing.IsPartProcessingAfterTriggerException(exception);
        }

        /// <summary>What a sensor's popup menu carries: the sensor it was opened for.</summary>
        private class SensorPopupMenuTag
        {
            public InspectionManagerLib.SensorID _SensorID;
        }

        /// <summary>A color kept as a uint in the lane configuration (its ARGB value).</summary>
        private static Color UintToColor(uint argb)
        {
            return Color.FromArgb(unchecked((int)argb));
        }

        /// <summary>The window's menu items that need a permission follow the current user's permissions (the auto-learn set-up's).</summary>
        private void UpdatePermissions()
        {
            Lane_GUI_AutoLearn.Instance().UpdatePermissions();
        }

        /// <summary>The walk-by page shows the lane's walk-by graphic in its middle (the page's size follows the screen).</summary>
        private void SetWalkbyPosition()
        {
            walkByGraphicLane2.Location = new Point(Math.Max(0, (tp_LaneWalkBy.Width - walkByGraphicLane2.Width) / 2),
                Math.Max(0, (tp_LaneWalkBy.Height - walkByGraphicLane2.Height) / 2));
        }

        /// <summary>Tells the user which of the action's requirements are not met.</summary>
        private void ShowMissingInteractionRequirement(GUIInteractionRequirements missing)
        {
            var lines = new System.Collections.Generic.List<string>();
            if ((missing & GUIInteractionRequirements.loginActive) != 0) lines.Add(GetText("@Login Required"));
            if (((missing & GUIInteractionRequirements.hasOptimizePermissions) != 0) || ((missing & GUIInteractionRequirements.userpermission) != 0)) lines.Add(GetText("@Permission Required"));
            if ((missing & GUIInteractionRequirements.isNotEditing) != 0) lines.Add(GetText("@Editing in Progress"));
            if ((missing & GUIInteractionRequirements.PartProgram) != 0) lines.Add(GetText("@Part Program Required"));
            if ((missing & GUIInteractionRequirements.offlineonly) != 0) lines.Add(GetText("@Offline Only"));
            PopupDialogLib.PMessageBox.Show(string.Join(System.Environment.NewLine, lines), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.LANE_GUI, fmt, args);
        }

        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.ALL, fmt, args);
        }

        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // ALL bypasses the flag check, so forced trace lines are always written.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
            {
                DebugOut.TraceLine("LaneGUI", fmt, args);
            }
        }
    }
}

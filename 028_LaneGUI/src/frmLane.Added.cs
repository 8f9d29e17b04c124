// Added: members of frmLane that its partial files use and no file of the first commit declares, written
// from their uses: the main window's tracing, its screen layout test and its freeze-on-defect state.
using System;
using System.Drawing;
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

        /// <summary>The all-sensors view shown for each button of its punch panel.</summary>
        private readonly int[] m_allSensorsViewByPunchPanelSelectionIndex = new int[Enum.GetValues(typeof(AllSensorsViewItem)).Length];

        private Lane_GUI_Alarms m_Alarms = Lane_GUI_Alarms.Instance();

        /// <summary>True on a 1080-row monitor; the main window then uses its lower layout.</summary>
        private bool is1080p
        {
            get { return Screens.WindowSizes.Is1080pMonitor(); }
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

// The fields of FormSystemOverview that its files use and no file of the first commit declares
// (their types as the constructor creates them), and user32's ShowWindowAsync that 6.cs calls.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Misc.GUI;

namespace System_Overview
{
  public partial class FormSystemOverview
  {
    /// <summary>The most lanes a system has (the eight statistics menu items of each kind).</summary>
    const int MaxNumberLanes = 8;

    int m_NumberOfLanes;
    bool[] m_LaneIsRunning;
    Lane_GUI.LaneRemote[] m_LaneRemoteObject;
    bool m_LaneAlarmFlashState;
    int[] m_NumberOfSensors;
    bool[] m_CycleImages;
    int[] m_CurrentSensor;
    int m_CycleCount;

    OverviewControlsLib.GraphControl[] m_GraphControls;
    OverviewControlsLib.LaneButtonV2[] m_LaneButtons;
    OverviewControlsLib.TrafficLight[] m_TrafficLights;
    OverviewControlsLib.SixEyeAlarm[] m_PelbezoAlarmIndicators;
    OverviewControlsLib.SixEyePartPictureBox[] m_PelbezoPartGraphics;
    OverviewControlsLib.AnimatedPushButton[] m_LaneBackgroundProcessStateButtons;
    PopupDialogLib.ucStatisticsButton[] m_StatisticsButtons;
    OverviewControlsLib.PartProgramControl[] m_PartProgramControls;
    OverviewControlsLib.SystemImageControl[] m_SystemImageControls;
    OverviewControlsLib.WalkByGraphic[] m_WalkByGraphics;
    OverviewControlsLib.TransPictureBox[] m_DividerLines;
    ToolStripMenuItem[] m_tsmisStatisticsLastReset;
    ToolStripMenuItem[] m_tsmisStatisticsPrintLaneReport;
    ToolStripMenuItem[] m_tsmisStatisticsReset;
    ToolStripMenuItem[] m_tsmisLastNStatisticsReset;

    bool m_ModalFormIsOpen;
    bool m_foreignLaneDialogOpen;
    bool m_shutDownSystemCalled;
    bool m_shown;
    bool disposed;
    NetworkAPI m_networkRAI;

    TimerManager m_timerManager;
    TimerManager.TimerState m_timerStateDisplay;
    TimerManager.TimerState m_timerStateUpdate;

    enum WindowShowStyle { ShowMaximized = 3, ShowMinNoActivate = 7 }

    [DllImport("user32.dll")]
    static extern bool ShowWindowAsync(IntPtr hWnd, WindowShowStyle nCmdShow);
  }
}

/*
 * Builds the overview window: it loads the system configuration, lays out a set of controls for
 * each configured lane, connects to one remote object per lane and starts the lanes that are
 * running. Control positions and sizes depend on three switches: the 6i theme, a 1080p monitor,
 * and a lane-count band (under 4, under 7, or more; for 6i, under 5 or not). The per-lane control
 * and state arrays share a lane index, and some controls are placed relative to ones created
 * earlier in the same loop pass, so creation order inside the loop matters. After the lanes start,
 * the version reported by the first running lane is written into the stored software version, OPC
 * values are published or OPC menus hidden, theme colours are applied, and user login starts last.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.Win32;

using Misc.Intellispec;

using DiscoveryLib;

using Lane_GUI;

using Selmerix.Localization;



using PermissionsLib;

using ImageLib;

using GUIElementsLib;

using RemoteClassLib;

using UPSLib;

using UserManagementLib;


using InspectionManagerLib;

using PopupDialogLib;

using Screens;
using System.Diagnostics.Eventing.Reader;
namespace System_Overview
{
  public partial class FormSystemOverview : Form, PopupDialogLib.IBackground, Lane_GUI.ISharedCaller, UserManagementLib.IBiometricClient, UserManagementLib.ILoginClient
  {

    MemoryMonitor.MemoryMonitor m_memoryMonitor = new MemoryMonitor.MemoryMonitor();

    StrDict m_text = new StrDict();
    readonly LanguageListener m_languageListener = new LanguageListener();

    readonly Misc.Computer.Computer.PrintScreenRequestListener m_printScreenRequestListener = new Misc.Computer.Computer.PrintScreenRequestListener();

    readonly ActiveLaneListener m_activeLaneListener = new ActiveLaneListener();

    /// <summary>
    /// Every per-lane array here is sized MaxNumberLanes, not the configured lane count, so slots
    /// from the configured count upward keep their default values (false, zero or null).
    /// </summary>
    bool[] m_isLaneAutoLearnInProgress = new bool[MaxNumberLanes];
    CompletionState[] m_laneBackgroundProgressCompletionState = new CompletionState[MaxNumberLanes];

    /// <summary>
    /// The constructor holds this lock while it creates the lane proxies, waits three seconds and
    /// calls StartupLane, so any other code taking it blocks for that whole span.
    /// </summary>
    object m_lockThis = new object();
    UserLogin m_userLogin = new UserLogin();

    /// <summary>
    /// A named, manual-reset event that starts unsignaled; because it is named, another process can
    /// open the same event under this name, and once set it stays set for every waiter until reset.
    /// </summary>
    EventWaitHandle m_whStartupComplete = new EventWaitHandle(false, EventResetMode.ManualReset, "SystemOverviewStartupComplete");
    /// <summary>
    /// Unnamed and initially unsignaled; as a manual-reset event, once set it releases all current
    /// and later waiters until it is reset.
    /// </summary>
    EventWaitHandle m_whShutDownThreads = new EventWaitHandle(false, EventResetMode.ManualReset);

    OnlineState[] m_LaneOnlineState = new OnlineState[MaxNumberLanes];
    long[] m_LaneSWTimeAtOffline_ms = new long[MaxNumberLanes];
    bool[] m_LaneHasAlarm = new bool[MaxNumberLanes];
    /// <summary>
    /// Filled from the lane configuration in the constructor, one entry per configured lane; the
    /// rest stay null.
    /// </summary>
    string[] m_LaneName = new string[MaxNumberLanes];
    GroupPartTypeID[] m_LanePartType = new GroupPartTypeID[MaxNumberLanes];

    /// <summary>
    /// Full executable paths under the 32-bit Program Files folder.
    /// </summary>
    string[] m_sKnownAcronis32BitFilespecs = new string[]
    {
      "C:\\Program Files\\Acronis\\TrueImageEchoWorkstation\\TrueImage.exe",
      "C:\\Program Files\\Acronis\\TrueImageHome\\TrueImage.exe",
      "C:\\Program Files\\Acronis\\TrueImageEchoWorkstation\\BartPE\\Files\\TrueImage.exe",
      "C:\\Program Files\\Acronis\\TrueImageConsole\\TrueImageRemoteConsole.exe",
      "C:\\Program Files\\Acronis\\TrueImageHome\\TrueImageLauncher.exe"
    };
    /// <summary>
    /// Full executable paths under the Program Files (x86) folder, where 32-bit programs are
    /// installed on 64-bit Windows.
    /// </summary>
    string[] m_sKnownAcronis64BitFilespecs = new string[]
    {
      "C:\\Program Files (x86)\\Acronis\\TrueImageHome\\TrueImageLauncher.exe",
      "C:\\Program Files (x86)\\Acronis\\BackupAndRecoveryConsole\\ManagementConsole.exe",
      "C:\\Program Files (x86)\\Acronis\\TrueImageEchoWorkstation\\TrueImage.exe",
      "C:\\Program Files (x86)\\Acronis\\TrueImageHome\\TrueImage.exe",
      "C:\\Program Files (x86)\\Acronis\\TrueImageEchoWorkstation\\BartPE\\Files\\TrueImage.exe",
      "C:\\Program Files (x86)\\Acronis\\TrueImageConsole\\TrueImageRemoteConsole.exe"
    };

    /// <summary>
    /// Field initializers run before the constructor body, so this flag is already set when the
    /// constructor calls AdjustFor1080p and computes the layout.
    /// </summary>
    bool is1080p = WindowSizes.Is1080pMonitor();
    /// <summary>
    /// Started as the first statement of the constructor, so it measures time from the start of
    /// form construction.
    /// </summary>
    Stopwatch m_stopwatch = new Stopwatch();

    /// <summary>
    /// Horizontal centre of each lane's graphics under the 6i theme, computed in full on lane 0's
    /// pass of the layout loop; outside 6i it stays all zeros.
    /// </summary>
    int[] m_pelbezoGraphicsCenters = new int[MaxNumberLanes];
    int[] m_ctrBeginRemoteUpdate = new int[MaxNumberLanes];
    bool[] m_updateHitWhileBusy = new bool[MaxNumberLanes];
    object lockPPChanges = new object();
    /// <summary>
    /// Eight slots, each seeded with -1 cast to the enum rather than the enum's zero default.
    /// </summary>
    GroupStatusType[] m_lastState = new GroupStatusType[]
    {
      (GroupStatusType)(-1), (GroupStatusType)(-1), (GroupStatusType)(-1), (GroupStatusType)(-1),
      (GroupStatusType)(-1), (GroupStatusType)(-1), (GroupStatusType)(-1), (GroupStatusType)(-1)
    };

    #region Constructor and destructor
    /// <summary>
    /// The length of laneIsRunning fixes the lane count, so it must not exceed MaxNumberLanes, and
    /// DiscoveryConfiguration.LaneConfiguration must have an entry for every index below it.
    /// Construction blocks the calling thread for at least three seconds because of the wait for
    /// the lane proxies.
    /// </summary>
    public FormSystemOverview(bool[] laneIsRunning)
    {
      m_stopwatch.Start();

      m_NumberOfLanes = laneIsRunning.Length;

      // Creates the designer controls; everything below that touches a menu item, label or picture
      // box depends on it running first.
      InitializeComponent();

      //Initialize the help menu dropping from the help tab.
      Lane_GUI_Manuals.Instance().InitializeMenu(this, tsmiHelpDocuments);

      SetText();

      DiagnosticHooks.SystemOverview_InsertHooksIntoToolsMenu(this.pPopupMenuToolBox.Items);

      // Under an experimental build the bomb picture is shown; its image is set further down.
      if (BuildInfoAccess.IsExperimentalVersion())
      {
        transPictureExperimentalBomb.Visible = true;
      }

      Rectangle bounds ;
      // AdjustFor1080p hands back the bounds that ConfigureMenuIconStrip later uses to lay out the
      // icon strip.
      AdjustFor1080p(out bounds);

      // Trigger a creation of the SystemMonitoring instance early
      SystemMonitoring ignoredSystemMonitoringInstance = SystemMonitoring.Instance();

      transPictureBoxLogAlert.Image = Properties.Resources.LogAlert;

      // Sized to MaxNumberLanes, so lanes from the configured count upward read as not running;
      // the version check below relies on this when it scans the whole array.
      m_LaneIsRunning = new bool[MaxNumberLanes];

      // Seeds per-lane state: a lane that is not running starts flagged as having an alarm, and
      // its part type is mapped from the configured index.
      for (int lane = 0; lane < m_NumberOfLanes; lane++)
      {
        m_LaneIsRunning[lane] = laneIsRunning[lane];
        m_LaneOnlineState[lane] = default(OnlineState);
        m_LaneHasAlarm[lane] = !laneIsRunning[lane];
        m_LaneAlarmFlashState = true;
        m_LaneName[lane] = DiscoveryConfiguration.LaneConfiguration[lane].Name;
        m_LanePartType[lane] = GroupPartTypeID.FromIndex(DiscoveryConfiguration.LaneConfiguration[lane].ConfiguredPartType);
      }

      // Fresh per-lane arrays; m_NumberOfSensors is filled per lane in the layout loop from the
      // inspection module configuration.
      m_NumberOfSensors = new int[MaxNumberLanes];
      m_CycleImages = new bool[MaxNumberLanes];
      m_CurrentSensor = new int[MaxNumberLanes];
      m_CycleCount = 0;

      SystemConfiguration cfg = SystemConfiguration.Instance();
      // Load runs before any configuration value is read below, so the go-online menu check and
      // the invalid-image settings reflect the saved configuration.
      cfg.Load();
      toolStripMenuItemGoOnlineAtStartup.Checked = cfg.GoOnlineAtStartup;

      // Publishes the invalid-image background and text options globally so other display code can
      // read them.
      GlobalSettings.InvalidImageDisplaySettings =
        new InvalidImageDisplaySettings(cfg.InvalidImage_Background_Enabled,
                                        cfg.InvalidImage_Text_Enabled,
                                        cfg.InvalidImage_Background_Color);
      // Create controls.

      m_GraphControls = new OverviewControlsLib.GraphControl[MaxNumberLanes];
      // One slot per possible lane; the loop below fills only indices below the configured lane
      // count, and divider lines leave the last configured lane's slot empty.
      m_LaneButtons = new OverviewControlsLib.LaneButtonV2[MaxNumberLanes];
      m_TrafficLights = new OverviewControlsLib.TrafficLight[MaxNumberLanes];
      m_PelbezoAlarmIndicators = new OverviewControlsLib.SixEyeAlarm[MaxNumberLanes];
      m_PelbezoPartGraphics = new OverviewControlsLib.SixEyePartPictureBox[MaxNumberLanes];
      m_LaneBackgroundProcessStateButtons = new OverviewControlsLib.AnimatedPushButton[MaxNumberLanes];
      m_StatisticsButtons = new PopupDialogLib.ucStatisticsButton[MaxNumberLanes];
      m_PartProgramControls = new OverviewControlsLib.PartProgramControl[MaxNumberLanes];
      m_SystemImageControls = new OverviewControlsLib.SystemImageControl[MaxNumberLanes];
      m_WalkByGraphics = new OverviewControlsLib.WalkByGraphic[MaxNumberLanes];
      m_DividerLines = new OverviewControlsLib.TransPictureBox[MaxNumberLanes];
      // The eight per-lane statistics menu items are gathered into arrays so the 6i theme block
      // can colour them in loops.
      m_tsmisStatisticsLastReset = new[] { toolStripMenuItemStatisticsLastReset1, toolStripMenuItemStatisticsLastReset2, toolStripMenuItemStatisticsLastReset3, toolStripMenuItemStatisticsLastReset4, toolStripMenuItemStatisticsLastReset5, toolStripMenuItemStatisticsLastReset6, toolStripMenuItemStatisticsLastReset7, toolStripMenuItemStatisticsLastReset8 };
      m_tsmisStatisticsPrintLaneReport = new[] { toolStripMenuItemStatisticsPrintLaneReport1, toolStripMenuItemStatisticsPrintLaneReport2, toolStripMenuItemStatisticsPrintLaneReport3, toolStripMenuItemStatisticsPrintLaneReport4, toolStripMenuItemStatisticsPrintLaneReport5, toolStripMenuItemStatisticsPrintLaneReport6, toolStripMenuItemStatisticsPrintLaneReport7, toolStripMenuItemStatisticsPrintLaneReport8 };
      m_tsmisStatisticsReset = new[] { toolStripMenuItemStatisticsReset1, toolStripMenuItemStatisticsReset2, toolStripMenuItemStatisticsReset3, toolStripMenuItemStatisticsReset4, toolStripMenuItemStatisticsReset5, toolStripMenuItemStatisticsReset6, toolStripMenuItemStatisticsReset7, toolStripMenuItemStatisticsReset8 };
      m_tsmisLastNStatisticsReset = new[] { toolStripMenuItemLastNStatisticsReset1, toolStripMenuItemLastNStatisticsReset2, toolStripMenuItemLastNStatisticsReset3, toolStripMenuItemLastNStatisticsReset4, toolStripMenuItemLastNStatisticsReset5, toolStripMenuItemLastNStatisticsReset6, toolStripMenuItemLastNStatisticsReset7, toolStripMenuItemLastNStatisticsReset8 };

      // Area that the 6i theme graphics are spread across; with Left 802 and Width 1110, centres
      // fall between x 802 and 1912.
      Rectangle pelbezoGraphicsArea = new Rectangle(new Point(802, 91), new Size(1110, 983));

      /*
       * Configure the menu icon strip.
       */
      ConfigureMenuIconStrip(bounds);

      /*
       * Constant modifications for specific displays.
       */
      bitmapLabelHeader.BackgroundImage = Bitmaps.Screen_Title_Tab;
      // Under the 6i theme the form has no background image.
      BackgroundImage = (Misc.GUI.ThemesHelper.Is6i ? null : Bitmaps.Universal_Background);
      transPictureBoxUPSAlarm.Image = Bitmaps.BatteryAlarm;
      transPictureBoxTemperatureAlarm.Image = Bitmaps.SystemOvertemp;
      transPictureExperimentalBomb.Image = Bitmaps.ExperimentalBomb;
      // Hooked once here; the handler runs each time the System menu is about to open.
      toolStripMenuItemSystem.DropDownOpening += Event_MenuSystem_DropDownOpening;

      /*
       * sizes and angles of things
       * NOTE: To preserve sanity, vertical height of widgets in this interface should
       *   be in multiples of 4 pixels.
       */

      int controlTop = Misc.GUI.ThemesHelper.Is6i ? 108 : is1080p ? 65 : 95;
      // controlLeft is overwritten on every loop pass and is used as the vertical step between
      // lanes, not as a left edge.
      int controlLeft = 0;
      // controlWidth and controlHeight are only used to size the graph controls.
      int controlWidth = 1000;
      int controlHeight = 300;

      int top = 0;
      int left = 0;
      // Outside 6i this gap between a lane's top and its controls stays fixed; under 6i the loop
      // overwrites it to 22 or 26.
      int ySep = Misc.GUI.ThemesHelper.Is6i ? 0 : is1080p ? 9 : 12;

      // When true the 6i centres are assigned in reverse, so lane 0 gets the rightmost centre.
      bool downTheLine = true;

      // Each pass creates and adds every control for one lane; later controls in a pass read the
      // positions of earlier ones.
      for (int systemStartupLoopVariable = 0; systemStartupLoopVariable < m_NumberOfLanes; systemStartupLoopVariable++)
      {
        // Under 6i: fewer than 5 lanes gives a 245-pixel lane step and a 22-pixel gap, otherwise
        // 186 and 26.
        if (Misc.GUI.ThemesHelper.Is6i)
        {
          // scale the top's with the number of lanes;
          if (m_NumberOfLanes < 5)
          {
            controlLeft = 245;
            ySep = 22;
          }
          else
          {
            controlLeft = 186;
            ySep = 26;
          }
        }
        else
        {
          // Lane step by lane count: under 4 lanes 355 (333 at 1080p), under 7 lanes 177 (166),
          // otherwise 133 (126).
          if (m_NumberOfLanes < 4)
          {
             controlLeft = is1080p ? 333 : 355 ;
          }
          else if (m_NumberOfLanes < 7)
          {
             controlLeft = is1080p ? 166 : 177;
          }
          else
          {
             controlLeft = is1080p ? 126 : 133;
          }
        }
        // Each lane starts one step below the previous one. Example without 6i or 1080p and 5
        // lanes: controlTop 95, step 177, gap 12, so lane 2 has top 95 + 2*177 = 449 and left 461.
        top = controlTop + controlLeft * systemStartupLoopVariable;
        // Despite its name, left is a vertical coordinate: the lane's top plus the gap, used as
        // the Y of most controls in the lane.
        left = top + ySep;
        // Create lane button
        m_LaneButtons[systemStartupLoopVariable] = new OverviewControlsLib.LaneButtonV2();
        if (Misc.GUI.ThemesHelper.Is6i)
        {
          if (m_NumberOfLanes < 5)
          {
            // Both 6i branches use the same location; only the button size differs.
            m_LaneButtons[systemStartupLoopVariable].Location = new Point(100 + 80, left - 5);
            m_LaneButtons[systemStartupLoopVariable].ButtonSize = ButtonSize.Medium;
          }
          else
          {
            m_LaneButtons[systemStartupLoopVariable].Location = new Point(100 + 80, left - 5);
            m_LaneButtons[systemStartupLoopVariable].ButtonSize = ButtonSize.Small;
          }
        }
        else
        {

          // Outside 6i the lane button sits at x 40 with a medium size for under 4 lanes, and at x
          // 120 with a small size otherwise.
          if (m_NumberOfLanes < 4)
          {
              m_LaneButtons[systemStartupLoopVariable].Location = new Point(40, left);
              m_LaneButtons[systemStartupLoopVariable].ButtonSize = ButtonSize.Medium;
          }
          else if (m_NumberOfLanes < 7)
          {
              m_LaneButtons[systemStartupLoopVariable].Location = new Point(120, left);
              m_LaneButtons[systemStartupLoopVariable].ButtonSize = ButtonSize.Small;
          }
          else
          {
              m_LaneButtons[systemStartupLoopVariable].Location = new Point(120, left);
              m_LaneButtons[systemStartupLoopVariable].ButtonSize = ButtonSize.Small;
          }
        }
        // The button shows the lane's configured name, the same name stored in m_LaneName.
        m_LaneButtons[systemStartupLoopVariable].Text = DiscoveryConfiguration.LaneConfiguration[systemStartupLoopVariable].Name;



        m_LaneButtons[systemStartupLoopVariable]._AlarmText = "@ALARM";

        // All lane buttons share one click handler; it has to tell lanes apart from the sender.
        m_LaneButtons[systemStartupLoopVariable].Click += Event_LaneButton_Click;
        m_LaneButtons[systemStartupLoopVariable].ApplyPreferredAppearance();
        Controls.Add(m_LaneButtons[systemStartupLoopVariable]);

        // Create traffic light.

        m_TrafficLights[systemStartupLoopVariable] = new OverviewControlsLib.TrafficLight();

        // The tag records the lane index so shared handlers can map a traffic light back to its
        // lane.
        m_TrafficLights[systemStartupLoopVariable].Tag = new TrafficLightTag(systemStartupLoopVariable);

        // Traffic light size and vertical offset depend on theme and lane count; outside 6i they
        // grow from small to large as lanes increase, while the offset below left shrinks from 79
        // to 0.
        if (Misc.GUI.ThemesHelper.Is6i)
        {
          if (m_NumberOfLanes < 5)
          {
            m_TrafficLights[systemStartupLoopVariable].Location = new Point(44, left - 6);
            m_TrafficLights[systemStartupLoopVariable].ImageSize = OverviewControlsLib.TrafficLight.ImageSizes.Small;
          }
          else
          {
            m_TrafficLights[systemStartupLoopVariable].Location = new Point(44, left - 6);
            m_TrafficLights[systemStartupLoopVariable].ImageSize = OverviewControlsLib.TrafficLight.ImageSizes.Medium;
          }
        }
        else
        {
          if (m_NumberOfLanes < 4)
          {
              m_TrafficLights[systemStartupLoopVariable].Location = new Point(40, left + 79);
              m_TrafficLights[systemStartupLoopVariable].ImageSize = OverviewControlsLib.TrafficLight.ImageSizes.Small;
          }
          else if (m_NumberOfLanes < 7)
          {
              m_TrafficLights[systemStartupLoopVariable].Location = new Point(40, left + 7 + 3);
              m_TrafficLights[systemStartupLoopVariable].ImageSize = OverviewControlsLib.TrafficLight.ImageSizes.Medium;
          }
          else
          {
              m_TrafficLights[systemStartupLoopVariable].Location = new Point(40, left);
              m_TrafficLights[systemStartupLoopVariable].ImageSize = OverviewControlsLib.TrafficLight.ImageSizes.Large;
          }
        }
        // Every traffic light starts offline; lane startup later changes what is shown.
        m_TrafficLights[systemStartupLoopVariable].OnLineState = OnlineState.OffLine;
        m_TrafficLights[systemStartupLoopVariable].GoOffline += Event_trafficLight_GoOffline;
        m_TrafficLights[systemStartupLoopVariable].GoOnline += Event_trafficLight_GoOnline;
        m_TrafficLights[systemStartupLoopVariable].PermissionNeeded += Event_trafficLight_PermissionNeeded;

        // Alarm indicators are created only under the 6i theme, so outside 6i the
        // m_PelbezoAlarmIndicators slots stay null.
        if (Misc.GUI.ThemesHelper.Is6i)
        {
          m_PelbezoAlarmIndicators[systemStartupLoopVariable] = new OverviewControlsLib.SixEyeAlarm();

          // The horizontal centres for all lanes are computed once, on the first pass, because
          // later lanes read their own entry from m_pelbezoGraphicsCenters.
          if (systemStartupLoopVariable == 0)
          {
            // The area is split into lane count plus one equal parts so centres sit strictly
            // inside it. Example with 4 lanes: 1110 / 5 = 222 per step.
            double AnglePerLane = (double) pelbezoGraphicsArea.Width / (double)(m_NumberOfLanes + 1);

            for (int i = 0; i < m_NumberOfLanes; i++)
            {
              // With downTheLine true, l runs from the last lane down. For 4 lanes, i = 0 sets
              // lane 3 to 802 + 222 = 1024 and i = 3 sets lane 0 to 802 + 888 = 1690.
              int l = downTheLine ? (m_NumberOfLanes - i - 1) : i;
              m_pelbezoGraphicsCenters[l] = pelbezoGraphicsArea.Left + (int)(AnglePerLane * (i + 1));
            }
          }

          m_PelbezoAlarmIndicators[systemStartupLoopVariable].AlarmColor = OverviewControlsLib.SixEyeAlarm.enumAlarmColor.Green;
          // Centres the indicator on the lane's centre by subtracting half of lane 0's indicator
          // width; all indicators sit at y 338.
          m_PelbezoAlarmIndicators[systemStartupLoopVariable].Location = new Point(m_pelbezoGraphicsCenters[systemStartupLoopVariable] - m_PelbezoAlarmIndicators[0].Width / 2, 338);
          m_PelbezoAlarmIndicators[systemStartupLoopVariable].Visible = true;

          Controls.Add(m_PelbezoAlarmIndicators[systemStartupLoopVariable]);
        }

        // Exactly one confirm handler is attached; lanes with correlation forwarding enabled get
        // their own variant.
        if (DiscoveryConfiguration.LaneConfiguration[systemStartupLoopVariable].EnableCorrelationForwarding)
        {
          m_TrafficLights[systemStartupLoopVariable].ConfirmGoOnOrOffLine += Event_TrafficLight_ConfirmGoOnOrOffLineCorrelationForwarding;
        }
        else
        {
          m_TrafficLights[systemStartupLoopVariable].ConfirmGoOnOrOffLine += Event_TrafficLight_ConfirmGoOnOrOffLine;
        }

        // Controls for lanes that are not running are disabled, here and below for statistics,
        // image, graph and walk-by controls.
        m_TrafficLights[systemStartupLoopVariable].Enabled = m_LaneIsRunning[systemStartupLoopVariable];

        Controls.Add(m_TrafficLights[systemStartupLoopVariable]);

        // Create statistics button.
        m_StatisticsButtons[systemStartupLoopVariable] = new PopupDialogLib.ucStatisticsButton();

        if(Misc.GUI.ThemesHelper.Is6i)
        {
          m_StatisticsButtons[systemStartupLoopVariable]._ButtonSize = ButtonSize.Medium;
          int top800 = 800;
          // Under 6i the statistics button is placed 78 pixels left of the lane's centre at y 800.
          Point posMenuStat = new Point(m_pelbezoGraphicsCenters[systemStartupLoopVariable] - 78, top800);
          m_StatisticsButtons[systemStartupLoopVariable].Location = posMenuStat;
        }
        else
        {
          // Outside 6i the statistics button moves right and shrinks as the lane count grows: x
          // 205 medium, x 375 small, or x 415 extra small.
          if (m_NumberOfLanes < 4)
          {
            m_StatisticsButtons[systemStartupLoopVariable].Location = new Point(205, left + 80);
            m_StatisticsButtons[systemStartupLoopVariable]._ButtonSize = ButtonSize.Medium;
          }
          else if (m_NumberOfLanes < 7)
          {
            m_StatisticsButtons[systemStartupLoopVariable].Location = new Point(375, left - 5);
            m_StatisticsButtons[systemStartupLoopVariable]._ButtonSize = ButtonSize.Small;
          }
          else
          {
            m_StatisticsButtons[systemStartupLoopVariable].Location = new Point(415, left);
            m_StatisticsButtons[systemStartupLoopVariable]._ButtonSize = ButtonSize.XSmall;
          }
        }

        // Each lane index 0 to 7 gets its own statistics popup menu; an index above 7 would leave
        // the context menu unset.
        switch (systemStartupLoopVariable)
        {
          case 0:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics1;
            break;
          case 1:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics2;
            break;
          case 2:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics3;
            break;
          case 3:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics4;
            break;
          case 4:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics5;
            break;
          case 5:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics6;
            break;
          case 6:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics7;
            break;
          case 7:
            m_StatisticsButtons[systemStartupLoopVariable].ContextMenuStrip = pPopupMenuStatistics8;
            break;
        }
        m_StatisticsButtons[systemStartupLoopVariable].Enabled = m_LaneIsRunning[systemStartupLoopVariable];
        Controls.Add(m_StatisticsButtons[systemStartupLoopVariable]);

        // Create the Part/Program control that surrounds the system image.
        m_PartProgramControls[systemStartupLoopVariable] = new OverviewControlsLib.PartProgramControl();
        // Tag carries the lane index for the shared part/program handlers.
        m_PartProgramControls[systemStartupLoopVariable].Tag = new PartProgramControlTag(systemStartupLoopVariable);

        // Part/program control offsets below left range from 280 (under 4 lanes, no 6i) down to 70
        // (7 or more lanes).
        if (Misc.GUI.ThemesHelper.Is6i)
        {
          if (m_NumberOfLanes < 5)
          {
            m_PartProgramControls[systemStartupLoopVariable].Location = new Point(180, left + 129);
            m_PartProgramControls[systemStartupLoopVariable].ButtonSize = OverviewControlsLib.PartProgramControl.ButtonSizes.Small;
          }
          else
          {
            m_PartProgramControls[systemStartupLoopVariable].Location = new Point(180, left + 129 - 24);
            m_PartProgramControls[systemStartupLoopVariable].ButtonSize = OverviewControlsLib.PartProgramControl.ButtonSizes.Large;
          }
        }
        else
        {
          if (m_NumberOfLanes < 4)
          {
            m_PartProgramControls[systemStartupLoopVariable].Location = new Point(40, left + 280);
            m_PartProgramControls[systemStartupLoopVariable].ButtonSize = OverviewControlsLib.PartProgramControl.ButtonSizes.Medium;
          }
          else if (m_NumberOfLanes < 7)
          {
            m_PartProgramControls[systemStartupLoopVariable].Location = new Point(120, left + 125);
            m_PartProgramControls[systemStartupLoopVariable].ButtonSize = OverviewControlsLib.PartProgramControl.ButtonSizes.Large;
          }
          else
          {
            m_PartProgramControls[systemStartupLoopVariable].Location = new Point(120, left + 70);
            m_PartProgramControls[systemStartupLoopVariable].ButtonSize = OverviewControlsLib.PartProgramControl.ButtonSizes.Large;
          }
        }
        // Hidden when the lane's part tracker is the null device type; the control is still
        // created and added.
        m_PartProgramControls[systemStartupLoopVariable].Visible = DiscoveryConfiguration.LaneConfiguration[systemStartupLoopVariable].PartTrackerType != LaneConfigurationLib.LaneConfiguration.PartTracker_t.PartTracker_NullDevice;
        m_PartProgramControls[systemStartupLoopVariable].MenuSelected += Event_partProgramControl_MenuSelected;
        m_PartProgramControls[systemStartupLoopVariable].PermissionNeeded += Event_partProgramControl_PermissionNeeded;
        m_PartProgramControls[systemStartupLoopVariable].LaunchPartManagement += Event_partProgramControl_LaunchPartManagement;
        Controls.Add(m_PartProgramControls[systemStartupLoopVariable]);

        // create lane background process state indicator (moved here so we can align it)
        OverviewControlsLib.AnimatedPushButton lanePac = m_LaneBackgroundProcessStateButtons[systemStartupLoopVariable] = new OverviewControlsLib.AnimatedPushButton();
        // Stretch makes the icon fill whatever square is computed below.
        lanePac.BackgroundImageLayout = ImageLayout.Stretch;
        // The tag holds the lane index and, for 7 or more lanes, the small-icon flag.
        BackgroundProgessTag lanePacTag = new BackgroundProgessTag(systemStartupLoopVariable);
        lanePac.Tag = lanePacTag;
        Rectangle lpacBounds;
        // These bounds read the positions of the traffic light, lane button, part/program control
        // and statistics button, so this block must stay after those are placed in this pass.
        if (m_NumberOfLanes < 4)
        {
          int size = 53;
          int margin = 9;
          int height = size;
          lpacBounds = new Rectangle(
            new Point(m_TrafficLights[systemStartupLoopVariable].Right + margin,
              m_TrafficLights[systemStartupLoopVariable].Top + 5),
            new Size(
              size, height));
        }
        else if (m_NumberOfLanes < 7)
        {
          // For 4 to 6 lanes the button is a square filling the gap between the lane button's
          // bottom and the part/program control's top, less a 5-pixel border above and below.
          // Example: a 60-pixel gap gives a 50-pixel square.
          int margin2 = m_PartProgramControls[systemStartupLoopVariable].Top - m_LaneButtons[systemStartupLoopVariable].Bottom;
          int borderMargin = 5;
          margin2 -= 2 * borderMargin;
          lpacBounds = new Rectangle(
            new Point(m_LaneButtons[systemStartupLoopVariable].Left,
              m_LaneButtons[systemStartupLoopVariable].Bottom + borderMargin),
            new Size(
              margin2, margin2));
        }
        else
        {
          // For 7 or more lanes a fixed 48-pixel square sits 3 pixels right of the lane button, 2
          // pixels below the statistics button's top.
          int size = 48;
          int height = size;
          int statisticsTop = m_StatisticsButtons[systemStartupLoopVariable].Top;
          lpacBounds = new Rectangle(new Point(m_LaneButtons[systemStartupLoopVariable].Right + 3, statisticsTop + 2),
            new Size(size, height));
          lanePacTag._UseSmallIcons = true;
        }

        // Under 4 lanes the square is 53 pixels, 9 pixels right of the traffic light and 5 below
        // its top.
        lanePac.Bounds = lpacBounds;

        lanePac.UpdateInterval = 843;
        // Runs after the tag and bounds are set but before the button is added to the form.
        UpdateLaneBackgroundProgressState(systemStartupLoopVariable);

        lanePac.Click += Event_LaneBackgroundProcessStateButton_Click;
        Controls.Add(m_LaneBackgroundProcessStateButtons[systemStartupLoopVariable]);

        // Create the system image control.
        m_SystemImageControls[systemStartupLoopVariable] = new OverviewControlsLib.SystemImageControl();
        // System image placement: x 519 under 6i, x 395 for under 4 lanes, x 545 otherwise, with
        // the size chosen by lane count.
        if (Misc.GUI.ThemesHelper.Is6i)
        {
          if (m_NumberOfLanes < 5)
          {
            m_SystemImageControls[systemStartupLoopVariable].Location = new Point(519, left - 5);
            m_SystemImageControls[systemStartupLoopVariable].ControlSize = OverviewControlsLib.SystemImageControl.ControlSizes.Standard;
          }
          else
          {
            m_SystemImageControls[systemStartupLoopVariable].Location = new Point(519, left);
            m_SystemImageControls[systemStartupLoopVariable].ControlSize = OverviewControlsLib.SystemImageControl.ControlSizes.Medium;
          }
        }
        else
        {
          if (m_NumberOfLanes < 4)
          {
              m_SystemImageControls[systemStartupLoopVariable].Location = new Point(395, left);
              m_SystemImageControls[systemStartupLoopVariable].ControlSize = OverviewControlsLib.SystemImageControl.ControlSizes.SmallLandscape;
          }
          else if (m_NumberOfLanes < 7)
          {
              m_SystemImageControls[systemStartupLoopVariable].Location = new Point(545, left);
              m_SystemImageControls[systemStartupLoopVariable].ControlSize = OverviewControlsLib.SystemImageControl.ControlSizes.Medium;
          }
          else
          {
              m_SystemImageControls[systemStartupLoopVariable].Location = new Point(545, left - 5);
              m_SystemImageControls[systemStartupLoopVariable].ControlSize = OverviewControlsLib.SystemImageControl.ControlSizes.SmallPortrait;
          }
        }
        m_SystemImageControls[systemStartupLoopVariable].DisplaySelection = 0;
        LaneDiscoveryConfiguration discoLane = DiscoveryConfiguration.LaneConfiguration[systemStartupLoopVariable];
        // Sums sensors over only the first NumberOfInspectionModules modules; later entries are
        // ignored. Example: modules with 2, 3 and 4 sensors and a module count of 2 give 5.
        m_NumberOfSensors[systemStartupLoopVariable] = discoLane.InspectionModuleConfiguration.Take(discoLane.NumberOfInspectionModules).Sum(m => m.NumberOfSensors);
        m_SystemImageControls[systemStartupLoopVariable].NumberOfSensors = m_NumberOfSensors[systemStartupLoopVariable];
        m_SystemImageControls[systemStartupLoopVariable].DisplaySelectionChange += Event_systemImageControl_DisplaySelectionChange;
        m_SystemImageControls[systemStartupLoopVariable].Enabled = m_LaneIsRunning[systemStartupLoopVariable];
        // When the invalid-image background is enabled, the control takes that colour, stops
        // painting its own thumbnail background and raises repaint requests to this form instead.
        if(SystemConfiguration.Instance().InvalidImage_Background_Enabled)
        {
          m_SystemImageControls[systemStartupLoopVariable].BackColor = SystemConfiguration.Instance().InvalidImage_Background_Color;
          m_SystemImageControls[systemStartupLoopVariable].PaintThumbnailBackgroundEnabled = false;
          m_SystemImageControls[systemStartupLoopVariable].ThumbnailRepaintNeeded += Event_LaneSensorImage_ThumbnailRepaintNeeded;
        }

        Controls.Add(m_SystemImageControls[systemStartupLoopVariable]);

        // Create the chart control.
        m_GraphControls[systemStartupLoopVariable] = new OverviewControlsLib.GraphControl();
        m_GraphControls[systemStartupLoopVariable].Location = new Point(741, left);
        // Graph sizes from controlWidth 1000 and controlHeight 300: 900 by 300 for under 4 lanes,
        // 1000 by 150 for under 7, and 1000 by 110 otherwise.
        if (m_NumberOfLanes < 4)
        {
          m_GraphControls[systemStartupLoopVariable].Size = new Size(controlWidth - 100, controlHeight);
        }
        else if (m_NumberOfLanes < 7)
        {
          m_GraphControls[systemStartupLoopVariable].Size = new Size(controlWidth, controlHeight / 2);
        }
        else
        {
          m_GraphControls[systemStartupLoopVariable].Size = new Size(controlWidth, controlHeight / 2 - 40);
        }
        m_GraphControls[systemStartupLoopVariable].ShowLegend = false;
        // Trend length comes from the configuration loaded at the start of the constructor.
        m_GraphControls[systemStartupLoopVariable].PointCount = SystemConfiguration.Instance().NumberOfTrendPoints;
        m_GraphControls[systemStartupLoopVariable].GraphDisplay = OverviewControlsLib.GraphControl.GraphDisplayed.SystemOverview;
        m_GraphControls[systemStartupLoopVariable].UpdateFormat(8);
        m_GraphControls[systemStartupLoopVariable].RightClick += Event_toolStripMenuItemChartConfiguration_Click;
        m_GraphControls[systemStartupLoopVariable].Enabled = m_LaneIsRunning[systemStartupLoopVariable];
        Controls.Add(m_GraphControls[systemStartupLoopVariable]);

        /*
         * Create the part location image.
         * NOTE: If this thing gets too fancy we're going to need to move the
         *   work that needs to be done to a separate function.
         */
        m_WalkByGraphics[systemStartupLoopVariable] = new OverviewControlsLib.WalkByGraphic();
        m_PelbezoPartGraphics[systemStartupLoopVariable] = new OverviewControlsLib.SixEyePartPictureBox();

        // Under 6i the part graphic is centred on the lane's centre at y 482, and the walk-by
        // graphic is still created and added but hidden.
        if (Misc.GUI.ThemesHelper.Is6i)
        {
          Point position = new Point(
            m_pelbezoGraphicsCenters[systemStartupLoopVariable] - (m_PelbezoPartGraphics[0].Width / 2),
            (482)
                                       );
          m_PelbezoPartGraphics[systemStartupLoopVariable].LaneWalkbyType = m_LanePartType[systemStartupLoopVariable];
          m_PelbezoPartGraphics[systemStartupLoopVariable].Location = position;
          m_PelbezoPartGraphics[systemStartupLoopVariable].Visible = true;

          Controls.Add(m_PelbezoPartGraphics[systemStartupLoopVariable]);

          m_WalkByGraphics[systemStartupLoopVariable].Visible = false;
        }
        else
        {
          // Outside 6i SetupWalkBy prepares the lane's walk-by graphic, which then sits at x 1650
          // for under 4 lanes and x 1750 otherwise.
          SetupWalkBy(systemStartupLoopVariable);

          if (m_NumberOfLanes < 4)
          {
            m_WalkByGraphics[systemStartupLoopVariable].Location = new Point(1600 + 50, left + 0 + 40);
          }
          else if (m_NumberOfLanes < 7)
          {
            m_WalkByGraphics[systemStartupLoopVariable].Location = new Point(1600 + 50 + 100, left + 0 + 15);
          }
          else
          {
            m_WalkByGraphics[systemStartupLoopVariable].Location = new Point(1600 + 50 + 100, left + 0);
          }
        }
        // Click and enabled state are set for both themes, even when the graphic is hidden.
        m_WalkByGraphics[systemStartupLoopVariable].Click += Event_WalkByGraphic_Click;
        m_WalkByGraphics[systemStartupLoopVariable].Enabled = m_LaneIsRunning[systemStartupLoopVariable];
        Controls.Add(m_WalkByGraphics[systemStartupLoopVariable]);
        // Create the divider lines.

        if (systemStartupLoopVariable < m_NumberOfLanes - 1 && !Misc.GUI.ThemesHelper.Is6i)
        {
          m_DividerLines[systemStartupLoopVariable] = new OverviewControlsLib.TransPictureBox();
          if (m_NumberOfLanes < 4)
          {
            // The divider's y is top plus the lane step, which is the next lane's top. Example
            // with 5 lanes outside 1080p: lane 0's line is at 95 + 177 = 272, where lane 1 begins.
            m_DividerLines[systemStartupLoopVariable].Location = new Point(25, top + controlLeft);
          }
          else if (m_NumberOfLanes < 7)
          {
            m_DividerLines[systemStartupLoopVariable].Location = new Point(25, top + controlLeft);
          }
          else
          {
            m_DividerLines[systemStartupLoopVariable].Location = new Point(25, top + controlLeft);
          }
          // Lines are drawn only between lanes and never under the 6i theme, so the last lane's
          // slot stays null.
          m_DividerLines[systemStartupLoopVariable].Size = new Size(1164, 6);
          m_DividerLines[systemStartupLoopVariable].SizeMode = PictureBoxSizeMode.AutoSize;
          m_DividerLines[systemStartupLoopVariable].Image = Bitmaps.Horizontal_Line_Big;
          Controls.Add(m_DividerLines[systemStartupLoopVariable]);
        }
      }

      // Runs after every lane's controls exist.
      SetTags();

      // Start-up the lane(s).
      lock (m_lockThis)
      {
        // Create the remote client(s).
        m_LaneRemoteObject = new Lane_GUI.LaneRemote[MaxNumberLanes];
        // Creates one TCP remoting proxy per configured lane on the local machine; the port is
        // 8086 plus the lane index, so lane 0 uses 8086 and lane 2 uses 8088.
        for (int laneStartupLoopVariable = 0; laneStartupLoopVariable < m_NumberOfLanes; laneStartupLoopVariable++)
        {
          // Activator.GetObject returns a proxy without contacting the server, so an unreachable
          // lane is not detected here but on the first remote call.
          m_LaneRemoteObject[laneStartupLoopVariable] =
            (Lane_GUI.LaneRemote)System.Activator.GetObject(
              typeof(Lane_GUI.LaneRemote),
              "tcp://127.0.0.1:" + (8086 + laneStartupLoopVariable) + "/LaneRemote");
        }

        // Wait for these lane remote objects to initialize.
        System.Threading.Thread.Sleep(3000);

        // Continue starting up the overview program.
        for (int laneStartupLoopVariable = 0; laneStartupLoopVariable < m_NumberOfLanes; laneStartupLoopVariable++)
        {
          // Only lanes flagged as running are started; the others keep their proxy but nothing
          // calls it here.
          if (m_LaneIsRunning[laneStartupLoopVariable])
          {
            StartupLane(laneStartupLoopVariable);
          }

        }

      }

      #region  // Check the version in SystemConfig.ini with one received from firmware.
      // Read before the assignment below overwrites it, so it keeps the version saved from the
      // previous run.
      string FormerSoftwareVersion = SystemConfiguration.Instance().SoftwareVersion;
      LaneRemote NearestRunningLaneRemote = null;
      // Scans the whole MaxNumberLanes-sized array; slots past the configured count are false, so
      // the first running configured lane is chosen.
      for (int laneStartupLoopVariable = 0; laneStartupLoopVariable < m_LaneIsRunning.Length; laneStartupLoopVariable++)
      {
        if (m_LaneIsRunning[laneStartupLoopVariable])
        {
          NearestRunningLaneRemote = m_LaneRemoteObject[laneStartupLoopVariable];
          break;
        }
      }
      // With no running lane, the version is not updated and the OPC values and menus are left as
      // they are.
      if (NearestRunningLaneRemote != null)
      {
        string LaneFirmwareVersion = NearestRunningLaneRemote.GetVersion();
        // The first seven characters of the lane's version replace the stored version in memory;
        // they reach the saved file only if Save runs below.
        SystemConfiguration.Instance().SoftwareVersion = LaneFirmwareVersion.Substring(0, 7);
        bool SaveSoftwareVersionDueToBackwardRevision;
        try
        {
          // A missing or short former version forces a save.
          if (FormerSoftwareVersion == null || FormerSoftwareVersion.Length < 7)
          {
            SaveSoftwareVersionDueToBackwardRevision = true;
          }
          else
          {
            string MinimumVersion = SystemConfiguration.Instance().MinimumVersion;
            // Versions are read by fixed position: one digit at index 0, one at index 2, three at
            // indices 4 to 6.
            int major = int.Parse(FormerSoftwareVersion.Substring(0, 1));
            int minor = int.Parse(FormerSoftwareVersion.Substring(2, 1));
            int build = int.Parse(FormerSoftwareVersion.Substring(4, 3));
            // Example: "1.2.345" gives 10000*1 + 1000*2 + 345 = 12345; the minimum version is
            // encoded the same way so the two numbers compare directly.
            int FormerVersionNumber = 10000 * major + 1000 * minor + build;
            major = int.Parse(MinimumVersion.Substring(0, 1));
            minor = int.Parse(MinimumVersion.Substring(2, 1));
            build = int.Parse(MinimumVersion.Substring(4, 3));
            int MinimumVersionNumber = 10000 * major + 1000 * minor + build;
            // Save only when the former version is below the configured minimum.
            SaveSoftwareVersionDueToBackwardRevision = FormerVersionNumber < MinimumVersionNumber;
          }
        }
        catch
        {
          // Any parse failure, including a short minimum version string, also forces a save.
          SaveSoftwareVersionDueToBackwardRevision = true;
        }



        // Save writes the configuration, including the new software version.
        if (SaveSoftwareVersionDueToBackwardRevision)
        {
          SystemConfiguration.Instance().Save();
        }


        // When the OPC server is enabled the lane version and serial number are published;
        // otherwise both OPC menu items are hidden.
        if (Program.IsOPCServerEnabled())
        {
          Misc.OPCInterface.OPCInterface.SetValue("System.Version", LaneFirmwareVersion);
          Misc.OPCInterface.OPCInterface.SetValue("System.SerialNumber", GlobalSettings._SerialNumber);
        }
        else
        {
          toolStripMenuItemOPCConfiguration.Visible = false;
          tsmiOPCTestClient.Visible = false;
        }
      }
      #endregion


      // Runs after the lanes have started.
      ReSetText();
      StartMemoryMonitor();
      // Subscribed only now, so language changes during construction do not reach the handler.
      m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;


      // The form receives key events before the focused control.
      KeyPreview = true;

      Lane_GUI_System_SharedActions.Instance().CreateAboutFile();

      // The 6i theme hides the chart configuration menu, every lane's graph and the header, then
      // colours menu items blue.
      if (Misc.GUI.ThemesHelper.Is6i)
      {
        toolStripMenuItemChartConfiguration.Visible = false;
        // Uses GetLaneCount rather than m_NumberOfLanes; every index it returns must have a graph
        // control created in the loop above.
        for (int lane = 0; lane < GetLaneCount(); lane++)
        {
          m_GraphControls[lane].Visible = false;
        }
        bitmapLabelHeader.Visible = false;

        /*
         * Icon strip menus need
         *   to be colored blue.
         */
        toolStripMenuItemPrinter.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiSaveEveryImage.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemDateTime.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiCleanTouchScreen.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiDefectWriting.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiDefectWritingConfigure.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemGoOnlineAtStartup.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;

        /*
         * The Toolbox menu items need
         *   to be colored blue.
         */
        toolStripMenuItemSystem.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemOPCConfiguration.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemChartConfiguration.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemUPSInformation.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemCPUTemperature.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiDefectWriting.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiDiskImagingSoftware.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemPrintSystemReport.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemResetSystemStatistics.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemLogReader.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;

        /*
         * The Alarms menu needs
         *   to be colored blue.
         */
        toolStripLabelToolBoxTitle.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripLabelStatisticsTitle.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripLabelAlarmsTitle.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuOverTempAlarm.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;

        /*
         * The 'Star' menu needs
         *   to be colored blue.
         */
        toolStripMenuUPSAlarm.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemPrintScreen.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiOPCTestClient.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripLabelStarTitle.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;

        /*
         * The 'Help' menu needs
         *   to be colored blue.
         */
        tsmiHelpAbout.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiHelpDocuments.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiRestoreSupportPackage.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiCreateSupportPackage.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiRemoteSupport.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiConfigureHangDump.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripLabelHelpMenuTitle.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        tsmiLaunchWindowsExplorer.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;

        /*
         * The 'Engineering mode' menus need
         *   to be colored blue.
         */
        toolStripMenuItemForcedEngineeringMode.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemForcedEngineeringModeEnable.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
        toolStripMenuItemExitSystem.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;

        /*
         * The statistics drop down menu
         *   need to be colored blue.
         */
        foreach (object tsmiStatistic in m_tsmisStatisticsReset)
        {
          // Entries that are not ToolStripMenuItem are skipped rather than throwing.
          ToolStripMenuItem tsmiStatisticM = tsmiStatistic as ToolStripMenuItem;
          if (tsmiStatisticM != null)
          {
            Misc.GUI.ThemesHelper.ColorToolStripMenuItem(tsmiStatisticM);
          }
        }
        foreach (object tsmiStatistic in m_tsmisStatisticsPrintLaneReport)
        {
          ToolStripMenuItem tsmiStatisticM = tsmiStatistic as ToolStripMenuItem;
          if (tsmiStatisticM != null)
          {
            Misc.GUI.ThemesHelper.ColorToolStripMenuItem(tsmiStatisticM);
          }
        }
        foreach (object tsmiStatistic in m_tsmisStatisticsReset)
        {
          ToolStripMenuItem tsmiStatisticM = tsmiStatistic as ToolStripMenuItem;
          if (tsmiStatisticM != null)
          {
            Misc.GUI.ThemesHelper.ColorToolStripMenuItem(tsmiStatisticM);
          }
        }
        foreach (object tsmiStatistic in m_tsmisLastNStatisticsReset)
        {
          ToolStripMenuItem tsmiStatisticM = tsmiStatistic as ToolStripMenuItem;
          if (tsmiStatisticM != null)
          {
            Misc.GUI.ThemesHelper.ColorToolStripMenuItem(tsmiStatisticM);
          }
        }
        foreach (object tsmiStatistic in m_tsmisStatisticsLastReset)
        {
          ToolStripMenuItem tsmiStatisticM = tsmiStatistic as ToolStripMenuItem;
          if (tsmiStatisticM != null)
          {
            Misc.GUI.ThemesHelper.ColorToolStripMenuItem(tsmiStatisticM);
          }
        }
      }
      // The date/time label shows only outside the 6i theme.
      transLabelDateTime.Visible = !Misc.GUI.ThemesHelper.Is6i;
      // Start the login capability.

      UserLogin.Settings linessettings = new UserLogin.Settings ();
      // Login reports to OPC only when the OPC server is enabled, and the form itself is the login
      // client.
      linessettings.ReportToOPC = Program.IsOPCServerEnabled();
      linessettings.Client = this;
      // Subscribing before Begin means any UserChanged raised from Begin onward reaches the
      // handler.
      m_userLogin.UserChanged += Event_UserLogin_UserChanged;
      m_userLogin.Begin(linessettings);

      // show who we think is the current user at start...
      loginControl1.RebuildMenu();
    }
    #endregion

  }
}

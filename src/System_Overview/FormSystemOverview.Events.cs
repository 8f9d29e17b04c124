// The handlers that FormSystemOverview's Designer and constructor subscribe and that no file of the
// first commit holds, with the members they share: opening a lane, the traffic lights and part program
// controls, the statistics menus, the timers, the language passed between the lanes, the system menus
// and the shut-down of the system. They follow the lane window's handlers of the same menus (028) and
// the discovery window's (006).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.RemoteSupportHelper;
using Misc.Win32;
using GUIElementsLib;
using ImageLib;
using Lane_GUI;
using OverviewControlsLib;
using PopupDialogLib;
using Selmerix.Localization;

namespace System_Overview
{
  public partial class FormSystemOverview
  {
    #region Lanes
    /// <summary>Brings the lane's window to the front; it becomes the active lane.</summary>
    void ShowLane(int ndxLane)
    {
      if (!CanAccessLane(ndxLane)) return;
      GlobalSettings.ActiveLaneID = ndxLane + 1;
      if (ndxLane < Program.LaneProcess.Length && Program.LaneProcess[ndxLane] != null)
        WindowsActivation.ForceForegroundWindow(Program.LaneProcess[ndxLane]);
    }

    private void Event_LaneButton_Click(object sender, EventArgs e)
    {
      try
      {
        UserHasInteractedDirectly();
        ShowLane(Array.IndexOf(m_LaneButtons, sender));
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The walk-by graphic opens its lane on the walk-by view.</summary>
    private void Event_WalkByGraphic_Click(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = Array.IndexOf(m_WalkByGraphics, sender);
        if (CanAccessLane(ndxLane) && m_LaneRemoteObject[ndxLane].SelectLaneWalkByView())
          ShowLane(ndxLane);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The overview's own window is the active "lane" 0 while it is in front.</summary>
    private void FormSystemOverview_Activated(object sender, EventArgs e)
    {
      if (m_shown)
        GlobalSettings.ActiveLaneID = 0;
    }

    /// <summary>The lane's walk-by graphic: its part type's images at the size the lane count leaves.</summary>
    void SetupWalkBy(int ndxLane)
    {
      GraphicSizes size = m_NumberOfLanes < 4 ? GraphicSizes.Large : m_NumberOfLanes < 7 ? GraphicSizes.Medium : GraphicSizes.Small;
      SystemWalkByBitmaps.LoadBitmaps(ndxLane, m_LanePartType[ndxLane], size);
      WalkByGraphic graphic = m_WalkByGraphics[ndxLane];
      graphic.NumberOfGroups = SystemWalkByBitmaps.NumberOfGroups[ndxLane];
      graphic.Size = new Size(SystemWalkByBitmaps.Width[ndxLane], SystemWalkByBitmaps.Height[ndxLane]);
      graphic.SetImage(GroupStatusType.Green, 0, SystemWalkByBitmaps.Green[ndxLane]);
      for (int i = 0; i < graphic.NumberOfGroups; i++)
      {
        graphic.SetImage(GroupStatusType.Yellow, i, SystemWalkByBitmaps.Yellow[ndxLane, i]);
        graphic.SetImage(GroupStatusType.Red, i, SystemWalkByBitmaps.Red[ndxLane, i]);
      }
      graphic.Visible = true;
    }

    private void Event_trafficLight_GoOnline(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = ((TrafficLightTag)((Control)sender).Tag)._LaneIndex;
        if (!CanAccessLane(ndxLane)) return;
        BeginRemoteUpdate(ndxLane, OnlineState.Online);
        m_LaneRemoteObject[ndxLane].GoOnline();
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_trafficLight_GoOffline(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = ((TrafficLightTag)((Control)sender).Tag)._LaneIndex;
        if (!CanAccessLane(ndxLane)) return;
        BeginRemoteUpdate(ndxLane, OnlineState.Offline);
        m_LaneRemoteObject[ndxLane].GoOffline();
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>A traffic light or part program control is pressed by a user who may not use it.</summary>
    private void Event_trafficLight_PermissionNeeded(object sender, EventArgs e)
    {
      try
      {
        PMessageBox.Show(Msg.S(Str.You_don_t_have_permission_to_use_this_function_.Dflt), Msg.F(Str.Permission_Required.Dflt));
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_partProgramControl_PermissionNeeded(object sender, EventArgs e)
    {
      Event_trafficLight_PermissionNeeded(sender, e);
    }

    /// <summary>A part program chosen on the overview (for an online lane) is selected on its lane: the lane changes it
    /// only offline, so it goes offline, selects it and goes online again (as it does an OPC request's SelectPart), busy
    /// on the overview until it is back online.</summary>
    private void Event_partProgramControl_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        PartProgramControl control = (PartProgramControl)sender;
        int ndxLane = ((PartProgramControlTag)control.Tag)._LaneIndex;
        int selection = control.Items.IndexOf(control.PartProgram);
        if (!CanAccessLane(ndxLane) || selection < 0)
          return;
        LaneRemote lane = m_LaneRemoteObject[ndxLane];
        BeginRemoteUpdate(ndxLane);
        m_TrafficLights[ndxLane].OnLineState = m_LaneOnlineState[ndxLane] = OnlineState.GoingOffline;
        UpdatePermissions();
        new Thread(() =>
        {
          try
          {
            lane.GoOffline();
            for (int i = 0; i < 120 && lane.GetOnline() != OnlineState.Offline; i++)
              Thread.Sleep(500);
            lane.SetPartProgramSelection(selection);
            // (the lane answers once the change is done; the overview reads the lane's new part program, which the
            // lane answers on its own thread, before the lane goes online and holds that thread until it is online)
            lane.GetPartProgramSelection();
            Invoke((Action)(() =>
            {
              BeginRemoteUpdate(ndxLane, OnlineState.Online);
              lane.GoOnline();
            }));
          }
          catch (Exception exc)
          {
            if (DefaultExceptionHandler.Handle(exc)) throw;
          }
          finally
          {
            EndRemoteUpdate(ndxLane);
          }
        }) { IsBackground = true }.Start();
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Part programs are managed on their lane's window.</summary>
    private void Event_partProgramControl_LaunchPartManagement(object sender, EventArgs e)
    {
      try
      {
        ShowLane(((PartProgramControlTag)((Control)sender).Tag)._LaneIndex);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The lane's thumbnail shows the sensor chosen on its image control.</summary>
    private void Event_systemImageControl_DisplaySelectionChange(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = Array.IndexOf(m_SystemImageControls, sender);
        if (!CanAccessLane(ndxLane)) return;
        SystemImageControl control = m_SystemImageControls[ndxLane];
        m_CycleImages[ndxLane] = control.DisplaySelection == SystemImageControl.CycleMode;
        if (!m_CycleImages[ndxLane])
        {
          m_CurrentSensor[ndxLane] = control.DisplaySelection;
          m_LaneRemoteObject[ndxLane].ChangeSystemThumbnailSensor(m_CurrentSensor[ndxLane], control.ThumbnailImageSize);
        }
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Shows the lane's background process state on its button.</summary>
    void UpdateLaneBackgroundProgressState(int ndxLane)
    {
      AnimatedPushButton button = m_LaneBackgroundProcessStateButtons[ndxLane];
      CompletionState state = m_laneBackgroundProgressCompletionState[ndxLane];
      button.Visible = state != CompletionState.NoneAlive;
    }
    #endregion

    /// <summary>The alarms at the time (FormSystemAlarms): each lane in alarm, the UPS and the temperature alarm.</summary>
    internal List<string> GetAlarms()
    {
      var alarms = new List<string>();
      for (int i = 0; i < m_NumberOfLanes; i++)
        if (m_LaneHasAlarm[i])
          alarms.Add(m_LaneName[i] + ": " + m_LaneButtons[i]._AlarmText);
      if (transPictureBoxUPSAlarm.Visible)
        alarms.Add(GetText("@UPS Alarm"));
      if (transPictureBoxTemperatureAlarm.Visible)
        alarms.Add(GetText("@Over Temperature Alarm"));
      return alarms;
    }

    #region Timers
    /// <summary>Every tick: the date and time, and the flashing of the lanes in alarm.</summary>
    private void Event_timerUpdate_Tick()
    {
      if (m_timerStateUpdate.IsTimerInUse)
        return;
      try
      {
        DateTime start = DateTime.Now;
        transLabelDateTime.Text = Misc.Text.TimeAndDate.Format(start);
        m_LaneAlarmFlashState = !m_LaneAlarmFlashState;
        for (int i = 0; i < m_NumberOfLanes; i++)
          m_LaneButtons[i].UpdateAlarmState(m_LaneHasAlarm[i] && m_LaneAlarmFlashState);
        m_timerStateUpdate.AddMethodTime((int)(DateTime.Now - start).TotalMilliseconds, false);
      }
      catch (Exception exc)
      {
        if (m_timerStateUpdate.IncrementErrorCount())
          Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Update Timer update was disabled because of multiple exceptions. Last message: " + exc.Message));
        if (DefaultExceptionHandler.Handle(exc))
          throw;
      }
      m_timerStateUpdate.TimerMethodDoneEvent.Set();
    }

    /// <summary>While the overview is in front: each running lane's online state, alarm, statistics and trend graph.</summary>
    private void Event_timerDisplay_Tick()
    {
      if (m_timerStateDisplay.IsTimerInUse)
        return;
      try
      {
        DateTime start = DateTime.Now;
        for (int i = 0; i < m_NumberOfLanes; i++)
        {
          if (!CanAccessLane(i))
            continue;
          LaneRemote lane = m_LaneRemoteObject[i];
          if (IsLaneBusy(i))
          {
            // A lane ends its online transition with a named event, which does not reach this process under
            // Mono: the online or offline update that the overview started ends here once the lane is in the
            // state asked for (GoOnline and GoOffline are one-way: the lane may not have begun yet).
            if (m_LaneOnlineRequested[i] == OnlineState._undefined || lane.GetOnline() != m_LaneOnlineRequested[i])
              continue;
            m_LaneOnlineRequested[i] = OnlineState._undefined;
            EndRemoteUpdate(i);
          }
          m_LaneOnlineState[i] = lane.GetOnline();
          m_TrafficLights[i].OnLineState = m_LaneOnlineState[i];
          m_LaneHasAlarm[i] = lane.IsInAlarm();
          int totalParts, defectiveParts;
          lane.GetStatistics(out totalParts, out defectiveParts);
          m_StatisticsButtons[i]._TotalParts = totalParts;
          m_StatisticsButtons[i]._Defects = defectiveParts;

          GroupStatusType[] walkByStatus;
          lane.GetWalkByStatus(out walkByStatus);
          for (int g = 0; g < walkByStatus.Length; g++)
            m_WalkByGraphics[i].SetGroupStatus(g, walkByStatus[g], 0f);
          m_WalkByGraphics[i].Invalidate();

          float[] values;
          float axisIncrement;
          int firstPoint, dataSize, timePerUpdate;
          if (lane.GetTrendData(SystemConfiguration.Instance().GraphType, out values, out axisIncrement, out firstPoint, out dataSize, out timePerUpdate))
          {
            m_GraphControls[i].SetTrendSeriesParameters(0, axisIncrement);
            for (int k = 0; k < dataSize; k++)
              m_GraphControls[i].SetTrendDataValue(0, k, values[(firstPoint + k) % values.Length]);
            m_GraphControls[i].UpdateTrendSeries(0);
          }
          if (m_CycleImages[i] && m_NumberOfSensors[i] > 0 && m_CycleCount % 5 == 0)
          {
            m_CurrentSensor[i] = (m_CurrentSensor[i] + 1) % m_NumberOfSensors[i];
            m_SystemImageControls[i].ShowCycledSensorTab(m_CurrentSensor[i]);
            lane.ChangeSystemThumbnailSensor(m_CurrentSensor[i], m_SystemImageControls[i].ThumbnailImageSize);
          }
          // (under Mono the lane can't draw into this window: the image shows its sensor's heartbeat image block)
          if (m_NumberOfSensors[i] > 0)
            Lane_GUI_HeartbeatImages.Instance().ShowLaneThumbnail(m_CurrentSensor[i], m_SystemImageControls[i]._ThumbnailImage, i + 1);
        }
        m_CycleCount++;
        UpdatePermissions();
        m_timerStateDisplay.AddMethodTime((int)(DateTime.Now - start).TotalMilliseconds, false);
      }
      catch (Exception exc)
      {
        if (m_timerStateDisplay.IncrementErrorCount())
          Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Display Timer update was disabled because of multiple exceptions. Last message: " + exc.Message));
        if (DefaultExceptionHandler.Handle(exc))
          throw;
      }
      m_timerStateDisplay.TimerMethodDoneEvent.Set();
    }
    #endregion

    #region Languages
    /// <summary>A lane changed the languages: the overview takes them and hands them to the other lanes.</summary>
    void UpdateLanguageSettings(LanguageSettings settings, LanguageSettings settingsForReports, int ndxLaneCaller)
    {
      lock (CurrentLanguageSettings._Lock)
      {
        CurrentLanguageSettings.SuspendNotify();
        CurrentLanguageSettings._LanguageSettings = settings;
        CurrentLanguageSettings._ReportLanguageSettings = settingsForReports;
        CurrentLanguageSettings.ResumeNotify();
      }
      ForOtherLanes(ndxLaneCaller, lane => lane.SetLanguageSettings(settings, settingsForReports));
    }

    /// <summary>A lane reloaded its language texts: the overview and the other lanes reload theirs.</summary>
    void ReloadLanguages(int ndxLaneCaller)
    {
      ResStr.ReLoad();
      LanguageState.Instance().TriggerNotifyAll();
      ForOtherLanes(ndxLaneCaller, lane => lane.ReloadLanguages());
    }

    private void Event_pushButtonLanguage_ButtonPressed(object sender, EventArgs e)
    {
      try
      {
        UserHasInteractedDirectly();
        using (FormLanguageSettings dlg = new FormLanguageSettings(CurrentLanguageSettings._LanguageSettings, CurrentLanguageSettings._ReportLanguageSettings, true, false))
        {
          m_ModalFormIsOpen = true;
          DialogResult result = dlg.ShowDialog(this);
          m_ModalFormIsOpen = false;
          if (result == DialogResult.OK || result == DialogResult.Yes)
            UpdateLanguageSettings(dlg._Settings, dlg._SettingsForReports, -1);
        }
      }
      catch (Exception exc)
      {
        m_ModalFormIsOpen = false;
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }
    #endregion

    #region Menu buttons
    /// <summary>Shows the button's menu below it.</summary>
    void ShowButtonMenu(object sender)
    {
      Control button = (Control)sender;
      if (button.ContextMenuStrip != null)
        button.ContextMenuStrip.Show(button, new Point(button.Width / 2, button.Height));
    }

    private void Event_pushButtonConfiguration_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }
    private void Event_pushButtonHelp_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }
    private void Event_pushButtonBackupRestore_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }
    private void Event_pushButtonStar_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }

    private void Event_MenuSystem_DropDownOpening(object sender, EventArgs e)
    {
      try
      {
        UpdatePermissions();
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }
    #endregion

    #region Statistics
    /// <summary>The lane a statistics menu item stands for (its Tag).</summary>
    static int LaneOf(object menuItem)
    {
      return ((LaneStatisticsTag)((ToolStripItem)menuItem).Tag)._LaneIndex;
    }

    private void Event_toolStripMenuItemStatisticsReset_Click(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = LaneOf(sender);
        if (CanAccessLane(ndxLane))
          m_LaneRemoteObject[ndxLane].ResetStatistics();
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_toolStripMenuItemLastNStatisticsReset_Click(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = LaneOf(sender);
        if (CanAccessLane(ndxLane))
          m_LaneRemoteObject[ndxLane].ResetLastNStatistics();
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Shows when the lane's statistics were reset last.</summary>
    private void Event_toolStripMenuItemStatisticsLastReset_Click(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = LaneOf(sender);
        if (CanAccessLane(ndxLane))
          PMessageBox.Show(Msg.L("@" + Misc.Text.TimeAndDate.Format(m_LaneRemoteObject[ndxLane].GetStatisticsLastReset())),
            Msg.F(Str.Last_Statistics_Reset.Time));
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_toolStripMenuItemStatisticsPrintLaneReport_Click(object sender, EventArgs e)
    {
      try
      {
        int ndxLane = LaneOf(sender);
        if (CanAccessLane(ndxLane))
          m_LaneRemoteObject[ndxLane].ShowStatisticsPrintLaneReportDialog(this.Handle);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_toolStripMenuItemResetStatisticsOnAllLanes_Click(object sender, EventArgs e)
    {
      try
      {
        ForOtherLanes(-1, lane => lane.ResetStatistics());
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_toolStripMenuItemResetLastNStatisticsOnAllLanes_Click(object sender, EventArgs e)
    {
      try
      {
        ForOtherLanes(-1, lane => lane.ResetLastNStatistics());
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The system's statistics: every lane's, with their defect images.</summary>
    private void Event_toolStripMenuItemResetSystemStatistics_Click(object sender, EventArgs e)
    {
      try
      {
        ForOtherLanes(-1, lane => lane.ResetStatisticsAndClearDefectImages());
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The system report: each running lane's statistics report.</summary>
    private void Event_toolStripMenuItemPrintSystemReport_Click(object sender, EventArgs e)
    {
      try
      {
        ForOtherLanes(-1, lane => lane.ShowStatisticsPrintLaneReportDialog(this.Handle));
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }
    #endregion

    #region Tools
    /// <summary>Shows a dialog as the overview's modal form.</summary>
    DialogResult ShowModalForm(Form form)
    {
      UserHasInteractedDirectly();
      m_ModalFormIsOpen = true;
      try
      {
        return form.ShowDialog(this);
      }
      finally
      {
        m_ModalFormIsOpen = false;
      }
    }

    private void Event_toolStripMenuItemCPUTemperature_Click(object sender, EventArgs e)
    {
      try
      {
        using (var form = new FormCPUTemperature())
          ShowModalForm(form);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The trend graphs' configuration; the graphs take the new point count.</summary>
    private void Event_toolStripMenuItemChartConfiguration_Click(object sender, EventArgs e)
    {
      try
      {
        using (var form = new FormChartConfiguration())
        {
          if (ShowModalForm(form) == DialogResult.OK)
            for (int i = 0; i < m_NumberOfLanes; i++)
              m_GraphControls[i].PointCount = SystemConfiguration.Instance().NumberOfTrendPoints;
        }
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The hardware's web pages: the device chosen among those the discovery finds opens in the browser.</summary>
    private void Event_toolStripMenuItemHardwareWebPages_Click(object sender, EventArgs e)
    {
      try
      {
        DiscoveryLib.Discovery.DiscoverHardwareDevices();
        var devices = new object[DiscoveryLib.DiscoveredDevices.Count];
        Array.Copy(DiscoveryLib.DiscoveredDevices.Devices, devices, devices.Length);
        using (var dlg = new FormSelectionDialog(GetText("@Hardware Web Pages"), GetText("@Hardware Web Pages"), devices))
        {
          dlg._AllowCancel = true;
          DialogResult result = ShowModalForm(dlg);
          var device = dlg._SelectedItem as DiscoveryLib.DeviceDescription;
          if ((result == DialogResult.OK || result == DialogResult.Yes) && device != null)
            Process.Start("http://" + DiscoveryLib.DiscoveredDevices.IPAddressToString(device.IPAddress != 0 ? device.IPAddress : device.IPAddress2) + "/");
        }
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The lanes (re)start their OPC services with the current configuration.</summary>
    private void Event_toolStripMenuItemOPCConfiguration_Click(object sender, EventArgs e)
    {
      try
      {
        ForOtherLanes(-1, lane => lane.StartOPCServices());
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_tsmiOPCTestClient_Click(object sender, EventArgs e)
    {
      try
      {
        Lane_GUI_System_SharedActions.Instance().LaunchOPCTestClient();
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Network part program switching: the part programs of every lane.</summary>
    private void Event_tsmiNPPSConfigure_Click(object sender, EventArgs e)
    {
      try
      {
        using (var form = new frmDisplayPartPrograms())
          ShowModalForm(form);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The defect data writing times, saved in the configuration and handed to each lane.</summary>
    private void Event_tsmiDefectWritingConfigure_Click(object sender, EventArgs e)
    {
      try
      {
        SystemConfiguration cfg = SystemConfiguration.Instance();
        ForOtherLanes(-1, lane => lane.SetSaveDefectRateInfo(cfg.DDFMinWriteTimePerPart_ms, cfg.DDFMinDelayAfterWrite_ms));
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Saving every image: its settings are handed to each lane.</summary>
    private void Event_tsmiSaveEveryImage_Click(object sender, EventArgs e)
    {
      try
      {
        using (var form = new FormSaveEveryImage(false, 1, 1, "", ProjectFileLocations.BaseDrive + "\\", 0))
        {
          if (ShowModalForm(form) == DialogResult.OK)
            ForOtherLanes(-1, lane => lane.ConfigureSaveEveryImage(form.Enabled, form.Line, form.Shift, form.Label, form.Path, form.Limit));
        }
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_MenuCleanTouchScreen_Click(object sender, EventArgs e)
    {
      try
      {
        TouchScreenCleaning.Launcher.Launch(this, GlobalSettings.BiometricLoginAvailable);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Going online at start-up, on or off for every lane.</summary>
    private void Event_MenuItemGoOnlineAtStartup_Click(object sender, EventArgs e)
    {
      try
      {
        SystemConfiguration cfg = SystemConfiguration.Instance();
        cfg.GoOnlineAtStartup = !cfg.GoOnlineAtStartup;
        cfg.Save();
        toolStripMenuItemGoOnlineAtStartup.Checked = cfg.GoOnlineAtStartup;
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The system's date and time (the operating system's own dialog).</summary>
    private void Event_MenuItemDateTime_Click(object sender, EventArgs e)
    {
      try
      {
        Process.Start("control.exe", "timedate.cpl");
        ForOtherLanes(-1, lane => lane.NotifyTimeZoneInformationChanged());
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The printer (the print dialog's printer choice).</summary>
    private void Event_MenuItemPrinter_Click(object sender, EventArgs e)
    {
      try
      {
        using (var dlg = new PrintDialog())
        {
          UserHasInteractedDirectly();
          dlg.ShowDialog(this);
        }
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The system's serial number, edited as the name boxes are (CtrlLabelWithOSK): its field shows under the keyboard (958 x 411, which opens at the screen's top left), the keys touched or typed go in, Return saves the number typed, Escape leaves it.</summary>
    private void Event_MenuItemSerialNumber_Click(object sender, EventArgs e)
    {
      try
      {
        using (CtrlLabelWithOSK serialNumber = new CtrlLabelWithOSK { _LabelTitle = GetText("@Set Serial Number"), _UserString = GlobalSettings._SerialNumber, _DisabledCharacters = "", Bounds = new Rectangle(0, 420, 958, 100) })
        {
          serialNumber.UserStringChanged += (field, number) =>
          {
            GlobalSettings._SerialNumber = SystemConfiguration.Instance().SerialNumber = number;
            SystemConfiguration.Instance().Save();
            if (Program.IsOPCServerEnabled())
              Misc.OPCInterface.OPCInterface.SetValue("System.SerialNumber", GlobalSettings._SerialNumber);
          };
          Controls.Add(serialNumber);
          serialNumber.BringToFront();
          UserHasInteractedDirectly();
          m_ModalFormIsOpen = true;
          InvokeOnClick(serialNumber.Controls.OfType<TextBox>().Single(), EventArgs.Empty);   // (a click on its field opens the keyboard)
          m_ModalFormIsOpen = false;
        }
      }
      catch (Exception exc)
      {
        m_ModalFormIsOpen = false;
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_tsmiPrintScreen_Click(object sender, EventArgs e)
    {
      try
      {
        pPopupMenuStar.Close(ToolStripDropDownCloseReason.ItemClicked);
        this.Update();
        PopupDialogLib.ScreenCapture.CaptureScreen(this);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Exits the system: every lane and the overview shut down.</summary>
    private void Event_toolStripMenuItemExitSystem_Click(object sender, EventArgs e)
    {
      try
      {
        ShutDownSystem(true, ShutDownCaller.Internal_FormOverview, new object[0]);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }
    #endregion

    #region Help and backup
    private void Event_tsmiHelpDocuments_DropDownOpening(object sender, EventArgs e)
    {
      try
      {
        Lane_GUI_Manuals.Instance().InsertMenu(this, tsmiHelpDocuments);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The about text (the file CreateAboutFile writes at start-up).</summary>
    private void Event_tsmiHelpAbout_Click(object sender, EventArgs e)
    {
      try
      {
        PMessageBox.Show(Msg.L("@System_Overview " + Program.GetShortVersionString()), Msg.F(Str.About.Dflt));
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>A program's path with this system's separators (a started program finds its assemblies beside it).</summary>
    internal static string NativePath(string path)
    {
      return path.Replace('\\', Path.DirectorySeparatorChar);
    }

    /// <summary>Starts a tool of the LaneGUI folder when it is there, with that folder as working directory.</summary>
    static void StartLaneGUITool(string fileName)
    {
      string folderPath = Path.GetDirectoryName(NativePath(ProjectFileLocations.LaneGUIApp));
      string filePath = Path.Combine(folderPath, fileName);
      if (System.IO.File.Exists(filePath))
        Process.Start(new ProcessStartInfo(filePath) { WorkingDirectory = folderPath, UseShellExecute = false });
    }

    private void Event_tsmiCreateSupportPackage_Click(object sender, EventArgs e)
    {
      try
      {
        StartLaneGUITool("SupportPackaging.exe");
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    private void Event_tsmiRestoreSupportPackage_Click(object sender, EventArgs e)
    {
      try
      {
        StartLaneGUITool("RestoreSupportPackage.exe");
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>A remote support session with the application the user selects (as the discovery window starts it).</summary>
    private void Event_tsmiRemoteSupport_Click(object sender, EventArgs e)
    {
      try
      {
        RemoteSupportApplication? selected = null;
        using (var dlg = new FormSelectionDialog(Str.Remote_Support.Dflt.Msg().ToTranslatedString(),
                 Str.Please_select_the_remote_minus_support_application_that_you_want_to_use_.Dflt.Msg().ToTranslatedString(),
                 new object[] { RemoteSupportApplication.GoToMeeting, RemoteSupportApplication.Itivity }))
        {
          dlg._AllowCancel = true;
          DialogResult result = ShowModalForm(dlg);
          if (result == DialogResult.OK || result == DialogResult.Yes)
            selected = (RemoteSupportApplication)dlg._SelectedItem;
        }
        if (selected == null) return;
        RecursiveMsgList failureReason = selected == RemoteSupportApplication.GoToMeeting ? RemoteSupport.StartGotoMeeting() : RemoteSupport.StartItivity();
        if (failureReason != null)
        {
          var errorMsg = new RecursiveMsgList();
          errorMsg.Add(Str.Failed_to_start_the_remote_support_session_.Msg());
          errorMsg.Add(SpacingMsg.NewLine);
          errorMsg.Add(SpacingMsg.NewLine);
          errorMsg.Add(failureReason);
          PMessageBox.Show(errorMsg, Str.Error.Dflt.MsgF(), MessageBoxIcon.Error);
        }
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>The hang dump tool (027), run by hand.</summary>
    private void Event_tsmiConfigureHangDump_Click(object sender, EventArgs e)
    {
      try
      {
        Process.Start(new ProcessStartInfo(NativePath(ProjectFileLocations.HangDumpToolApp)) { WorkingDirectory = NativePath(ProjectFileLocations.HangDumpToolDirectory), UseShellExecute = false });
        UpdateHangDumpConfig(false);
      }
      catch (Exception exc)
      {
        if (DefaultExceptionHandler.Handle(exc)) throw;
      }
    }

    /// <summary>Hands this program's hang dump settings to every lane.</summary>
    void UpdateHangDumpConfig(bool atStartup)
    {
      HangDumpSettings settings = TimerManager.HangDumpSettingsInForce;
      ForOtherLanes(-1, lane => lane.ConfigureHangDump(settings));
    }
    #endregion

    #region Shut down
    void ShutDown(ShutDownCaller caller)
    {
      ShutDownSystem(false, caller, new object[0]);
    }

    /// <summary>
    /// Shuts every lane down (prepare, then exit) and closes the overview. askUser: the user confirms first.
    /// </summary>
    void ShutDownSystem(bool askUser, ShutDownCaller caller, object[] args)
    {
      if (m_shutDownSystemCalled) return;
      if (askUser && PMessageBox.Show(Msg.S(Str.Do_you_really_want_to_exit_.Dflt), Msg.F(Str.Exit_System.Dflt),
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        return;
      m_shutDownSystemCalled = true;
      TraceLine_Forced("System shut down by " + caller);
      ForOtherLanes(-1, lane => lane.PrepareShutDown());
      ForOtherLanes(-1, lane => lane.Shutdown());
      foreach (Process laneProcess in Program.LaneProcess)
        if (laneProcess != null && !laneProcess.WaitForExit(10000))
          laneProcess.Kill();
      Close();
    }
    #endregion
  }
}

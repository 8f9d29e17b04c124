using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Environment;
using static Environment.SeriesV;
using Misc;
using Misc.Computer;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Logging;
using Misc.Text;
using Misc.Win32;
using Lane_GUI;
using PopupDialogLib;
using ProcessKillTool;
using Utility;
using UPSLib;
using UserManagementLib;
using TouchScreenCleaning;
using RestoreSupportPackage;
using OverviewControlsLib;
using GUIElementsLib;
using WelsaRia;
using DefectDB;
using Selmerix.Localization;

namespace System_Overview
{
    public partial class FormSystemOverview : System.Windows.Forms.Form, IBackground, ISharedCaller, IBiometricClient, ILoginClient
    {

#region Enable/Disable Various Menu Items
        /// <summary>
        /// Recomputes Enabled and Visible for every permission-gated menu item from the current
        /// user and the lane states. It runs each time the popup menu opens, so a login, a logout
        /// or a lane state change shows up the next time the menu is shown.
        /// </summary>
        private void UpdatePermissions()
        {
            //=============================================================
            // Update the availability of the tsmi menu items based on user permission levels
            //
            var allLanesOnline = true;
            var permissions = PermissionsLib.Permissions.Instance();
            var user = Misc.Intellispec.CurrentUser._User;
            var hasPermission_Statistics_Management_Maintenance = permissions.HasPermission(user, PermissionsLib.Permission.STATISTICS_MANAGEMENT_MAINTENANCE);
            var hasPermission_Statistics_Reports = permissions.HasPermission(user, PermissionsLib.Permission.STATISTICS_REPORTS);
            var hasPermission_System_Hardware = permissions.HasPermission(user, PermissionsLib.Permission.SYSTEM_HARDWARE);
            var hasPermission_LOG_EVENTS_ACCESS = permissions.HasPermission(user, PermissionsLib.Permission.LOG_EVENTS_ACCESS);
            var hasPermission_System_Shut_Down = permissions.HasPermission(user, PermissionsLib.Permission.SYSTEM_SHUT_DOWN);
            var hasPermission_UPS_Configuration = permissions.HasPermission(user, PermissionsLib.Permission.UPS_CONFIGURATION);
            var hasPermissionChartConfigure = permissions.HasPermission(user, PermissionsLib.Permission.MANUFACTURING_SPEC_CONFIGURE_CHARTS);
            var hasPermission_Teamviewer = permissions.HasPermission(user, PermissionsLib.Permission.TEAM_VIEWER);
            var hasPermission_Lane_Go_Online = permissions.HasPermission(user, PermissionsLib.Permission.LANE_GO_ONLINE);
            var hasPermission_Lane_Go_Offline = permissions.HasPermission(user, PermissionsLib.Permission.LANE_GO_OFFLINE);
            var hasPermission_Part_Program_Selection = permissions.HasPermission(user, PermissionsLib.Permission.PART_PROGRAM_SELECTION);
            var hasPermission_HangDumpConfig = permissions.HasPermission(user, PermissionsLib.Permission.HANG_DUMP_CONFIGURATION);
            var hasPermission_Clean_Touch_Screen = permissions.HasPermission(user, PermissionsLib.Permission.CLEAN_TOUCH_SCREEN);
            var hasPermissionDateTime = permissions.HasPermission(user, PermissionsLib.Permission.SET_DATE_AND_TIME);
            var hasPermissionPrinter = permissions.HasPermission(user, PermissionsLib.Permission.SETUP_PRINTER);
            var hasPermission_CPU_Management = permissions.HasPermission(user, PermissionsLib.Permission.SYSTEM_HARDWARE);
            var hasPermission_Maintenance = permissions.HasPermission(user, PermissionsLib.Permission.MAINTENANCE);

            // Lane controls are gated per lane. A lane that is running but not fully ONLINE clears
            // allLanesOnline, and that blocks the system-wide items that need every lane online
            // (shutdown, OPC, disk imaging, save-every-image).
            for (int laneIndex = 0; laneIndex < m_NumberOfLanes; laneIndex++)
            {
                m_TrafficLights[laneIndex].OnlineEnable = hasPermission_Lane_Go_Online;
                m_TrafficLights[laneIndex].OfflineEnable = hasPermission_Lane_Go_Offline;

                if (m_LaneIsRunning[laneIndex])
                {
                    var laneState = m_LaneOnlineState[laneIndex];
                    // ONLINE_DISABLED still counts as online for the traffic light, so its buttons
                    // stay usable, but it fails the strict ONLINE test below. Part program
                    // selection and the all-lanes-online items are therefore off for that lane.
                    var isOnline = laneState == OnlineState.ONLINE || laneState == OnlineState.ONLINE_DISABLED;
                    m_TrafficLights[laneIndex].Enabled = isOnline;

                    // Disable all if a lane is offling
                    if (m_LaneOnlineState[laneIndex] != OnlineState.ONLINE)
                    {
                        allLanesOnline = false;
                        m_PartProgramControls[laneIndex].IsEnabled = false;
                    }
                    else
                    {
                        // Part program selection also needs the lane to be out of auto-learn, even
                        // when the user has the permission.
                        m_PartProgramControls[laneIndex].IsEnabled = hasPermission_Part_Program_Selection && !m_isLaneAutoLearnInProgress[laneIndex];
                    }
                }
                else
                {
                    // A lane that is not running has its controls disabled and never clears
                    // allLanesOnline, so a stopped lane does not block the system-wide items.
                    m_PartProgramControls[laneIndex].Enabled = false;
                    m_TrafficLights[laneIndex].Enabled = false;
                }
            }
            loginControl1.RebuildMenu();


            this.toolStripMenuItemLogReader.Enabled = hasPermission_LOG_EVENTS_ACCESS;
            this.toolStripMenuItemCPUTemperature.Enabled = hasPermission_System_Hardware;
            // This value is overwritten further down by the tech-only rule for the same item, so
            // only the later assignment takes effect.
            this.toolStripMenuItemHardwareWebPages.Enabled = allLanesOnline && hasPermission_System_Hardware; 
            this.toolStripMenuItemExitSystem.Enabled = allLanesOnline && hasPermission_System_Shut_Down;
            this.toolStripMenuItemChartConfiguration.Enabled = hasPermissionChartConfigure;
            this.toolStripMenuItemUPSInformation.Enabled = hasPermission_System_Hardware;
            this.toolStripMenuUPSAlarm.Enabled = hasPermission_UPS_Configuration;
            this.toolStripMenuOverTempAlarm.Enabled = hasPermission_UPS_Configuration;
            this.toolStripMenuItemOPCConfiguration.Enabled = hasPermission_System_Hardware && allLanesOnline;
            this.toolStripMenuItemGoOnlineAtStartup.Enabled = hasPermission_CPU_Management;
            this.toolStripMenuItemDateTime.Enabled = hasPermissionDateTime;
            this.toolStripMenuItemPrinter.Enabled = hasPermissionPrinter;
            this.tsmiSaveEveryImage.Enabled = hasPermission_System_Hardware && allLanesOnline;
            tsmiSaveEveryImage.Visible = SystemConfiguration.Instance().SaveEveryImage_Allowed;

            this.toolStripMenuItemResetSystemStatistics.Enabled = hasPermission_Statistics_Management_Maintenance;
            this.toolStripMenuItemResetStatisticsOnAllLanes.Enabled = hasPermission_Statistics_Management_Maintenance;
            // The "all lanes" reset entries are hidden on a single-lane system, where the per-lane
            // entries already cover the one lane.
            this.toolStripMenuItemResetStatisticsOnAllLanes.Visible = m_NumberOfLanes > 1;
            this.toolStripMenuItemResetLastNStatisticsOnAllLanes.Enabled = hasPermission_Statistics_Management_Maintenance;
            this.toolStripMenuItemResetLastNStatisticsOnAllLanes.Visible = m_NumberOfLanes > 1;
            this.tsmiLaunchWindowsExplorer.Enabled = hasPermission_Maintenance;
            foreach (var clickableItem in m_tsmisStatisticsReset)
                clickableItem.Enabled = hasPermission_Statistics_Management_Maintenance;
            foreach (var clickableItem in m_tsmisLastNStatisticsReset)
                clickableItem.Enabled = hasPermission_Statistics_Management_Maintenance;
            foreach (var clickableItem in m_tsmisStatisticsPrintLaneReport)
                clickableItem.Enabled = hasPermission_Statistics_Reports;

            tsmiRemoteSupport.Enabled = hasPermission_Teamviewer;
            tsmiCreateSupportPackage.Enabled = hasPermission_Teamviewer;
            tsmiRestoreSupportPackage.Enabled = hasPermission_System_Hardware;
            tsmiCleanTouchScreen.Enabled = hasPermission_Clean_Touch_Screen;
            tsmiCleanTouchScreen.Visible = Misc.Computer.Devices.HasTouchScreen;
            tsmiConfigureHangDump.Enabled = hasPermission_HangDumpConfig;
            tsmiConfigureHangDump.Visible = hasPermission_HangDumpConfig;
            // Print screen and the OPC test client need only a logged-in user, not a specific
            // permission.
            toolStripMenuItemPrintScreen.Enabled = Misc.Intellispec.CurrentUser._User != null;
            tsmiOPCTestClient.Enabled = Misc.Intellispec.CurrentUser._User != null;
            // The disk imaging entry is shown only when one of the known executables exists on
            // disk. Otherwise it is both hidden and disabled.
            if (AcronisSoftwareIsInstalled())
            {
                this.tsmiDiskImagingSoftware.Enabled = hasPermission_System_Hardware && allLanesOnline;
                this.tsmiDiskImagingSoftware.Visible = true;
            }
            else
            {
                this.tsmiDiskImagingSoftware.Enabled = false;
                this.tsmiDiskImagingSoftware.Visible = false;
            }
            bool tsmiDefectWritingVisible = false;
            bool tsmiDefectWritingVisibleIsSelmerixTech = true;
            // Because && binds tighter than ||, this reads (file access allowed and tech user) or
            // database access allowed. A tech user can see the entry through file access alone.
            bool tsmiDefectWritingVisibleExceedsEnterprise = DefectDBAccess.IsDefectDataFileAccessAllowed() && CurrentUser._IsSelmerixTech || DefectDBAccess.IsDefectDBAccessAllowed();
            // When database access is not allowed, the entry can only be visible through the tech
            // path, so it is drawn in the tech-only color.
            bool tsmiDefectWritingVisibleLevel0 = !DefectDBAccess.IsDefectDBAccessAllowed();
            this.tsmiDefectWriting.Visible = tsmiDefectWritingVisibleExceedsEnterprise;
            this.tsmiDefectWriting.ForeColor = tsmiDefectWritingVisibleLevel0 == false ? Color.Black : ProjectColors.SelmerixTechOnlyColor;
            tsmiDefectWritingVisible |= tsmiDefectWritingVisibleExceedsEnterprise;
            // Starting from true, the configure entry takes the tech-only color exactly when
            // database access is not allowed.
            tsmiDefectWritingVisibleIsSelmerixTech &= tsmiDefectWritingVisibleLevel0;
            this.tsmiDefectWritingConfigure.ForeColor = tsmiDefectWritingVisibleIsSelmerixTech == false ? Color.Black : ProjectColors.SelmerixTechOnlyColor;

            this.tsmiDefectWritingConfigure.Visible = tsmiDefectWritingVisible;
            ThemesHelper.ColorToolStripMenuItem(tsmiDefectWriting);
            ThemesHelper.ColorToolStripMenuItem(tsmiDefectWritingConfigure);

            tsmiNPPS.Visible = false;
            tsmiNPPSConfigure.Visible = false;

            // These entries are visible and enabled only for tech users, whatever permissions the
            // user has, and are drawn in the tech-only color.
            toolStripMenuItemHardwareWebPages.Enabled = CurrentUser._IsSelmerixTech;
            toolStripMenuItemHardwareWebPages.Visible = CurrentUser._IsSelmerixTech;
            toolStripMenuItemHardwareWebPages.ForeColor = ProjectColors.SelmerixTechOnlyColor;

            this.toolStripMenuItemForcedEngineeringMode.Enabled = Misc.Intellispec.CurrentUser._IsSelmerixTech;
            this.toolStripMenuItemForcedEngineeringMode.Visible = Misc.Intellispec.CurrentUser._IsSelmerixTech;

            this.toolStripMenuItemSerialNumber.Enabled = CurrentUser._IsSelmerixTech;
            this.toolStripMenuItemSerialNumber.Visible = CurrentUser._IsSelmerixTech;
            this.toolStripMenuItemSerialNumber.ForeColor = ProjectColors.SelmerixTechOnlyColor;

            // The System menu stays enabled only if at least one of its dropdown items is enabled.
            // If none are, the parent is greyed instead of opening onto an all-disabled list.
            var enableLockParentWhenFlaskIsOpen = false;
            foreach (var item in toolStripMenuItemSystem.DropDownItems)
            {
                enableLockParentWhenFlaskIsOpen |= ((ToolStripItem)item).Enabled;
            }
            toolStripMenuItemSystem.Enabled = enableLockParentWhenFlaskIsOpen;
        }
#endregion
        #region Event Handlers

        /// <summary>
        /// Handle opening event
        /// </summary>
        private void Event_pPopupMenuToolBox_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                UpdatePermissions();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// Respond to the lane object's login request event
        /// </summary>
        /// <param name="LaneIndex"> identifies the Intellispec lane that sent the login request event</param>
        private void Event_LaneEvent_LoginRequest(int LaneIndex)
        {
            try
            {
                // Marks that a lane, rather than this window, owns the dialog that is about to
                // open.
                _ForeignLaneDialogOpen = true;

                // If someone is already logged in, the lane's chosen login menu action is run.
                // Otherwise a password login is started. Both are queued with BeginInvoke so this
                // handler returns at once, and the dialog is parented to the lane's window.
                if (Misc.Intellispec.CurrentUser._User != null) // System_Overview is already logged in
                {
                    this.BeginInvoke(new Action<LoginControl.Menu, IWin32Window>(DoLoginAction), new object[] { m_LaneRemoteObject[LaneIndex].GetLoginSelection(), GetWindowForLane(LaneIndex) });
                }
                else // still need to log in
                {
                    this.BeginInvoke(new Action<IWin32Window>(DoPasswordLogin), new object[] { GetWindowForLane(LaneIndex) });
                }
                // Runs after the BeginInvoke calls are queued, so the lane window comes to the
                // foreground before the queued dialog opens on top of it.
                WindowsActivation.ForceForegroundWindow(Program.LaneProcess[LaneIndex]); // request the lane take focus so it can then put the login dialog on top

            }
            catch (Exception e)
            {
                // Failures are only logged and not passed to the default handler, so a lane's
                // login request can never end this process.
                Log.writeException(ISpecLog.Main, e);
            }
        }

        /// <summary>
        /// Respond to the event informing that  an alert has been added to of removed from the alerts queue
        /// </summary>
        private void Event_GlobalEvent_SystemAlertsStateChanged()
        {
            try
            {
                // Only running lanes are notified. A remote call to a lane that is not running
                // would fail.
                for (int i = 0; i < m_NumberOfLanes; i++)
                {
                    if (m_LaneIsRunning[i])
                        m_LaneRemoteObject[i].SystemAlertStateChanged();
                }
                // Shows the alert log icon on every change, including removals. It is not hidden
                // here.
                transPictureBoxLogAlert.Visible = true;
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// The Lane called to inform system overview that the user has put focus on one of the lane windows
        /// </summary>
        private void Event_LaneHomeButtonPressed()
        {
            try
            {
                UserHasInteractedDirectly();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }


        /// <summary>
        /// the system environment has been changed, but has not been saved to the file.
        /// Tell lanes to recheck their environment values (load from main memory)
        /// </summary>
        private void Event_EnviromentChanged()
        {
            try
            {
                // The environment is read again here; lanes then re-read the shared values
                // through EnvironmentChanged below.
                Environment.Environment.readFromRegistry();

                for (int i = 0; i < m_NumberOfLanes; i++)
                {
                    if (m_LaneIsRunning[i])
                        m_LaneRemoteObject[i].EnvironmentChanged();
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// The alarm status of one of the lanes has changed. Record the new alarm state of that lane.
        /// </summary>
        /// <param name="LaneIndex">tells which lane has changed</param>
        private void Event_LaneEvent_AlarmChanged(int LaneIndex)
        {
            try
            {
                // Caches the lane's current alarm state by asking the lane directly, not by
                // trusting any event payload.
                m_LaneHasAlarm[LaneIndex] = m_LaneRemoteObject[LaneIndex].IsInAlarm();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }
        #endregion

        #region Include LogReader in System Overview process
        /// <summary>
        ///  GIve access to the process, if any that is associated with the "LogReader Launcher".
        /// </summary>
        private Process LogReaderExe { get; set; }

        /// <summary>
        /// Event called when the "LogReader Launcher" exits.  That is, when launch is called
        /// and it returns without blocking.
        /// </summary>
        private void Event_logReaderReturns()
        {
            // Clears the handle once the launcher returns, so no stale process is kept.
            LogReaderExe = null;
        }

        /// <summary>
        /// Respond to the Log Reader menu item by bringing a running Log Reader to the front or launching it
        /// </summary>
        private void Event_toolStripMenuItemLogReader_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Matches by process name, so a Log Reader started from anywhere is reused instead
                // of a second one being launched.
                Process[] processes = Misc.UtilityClasses.ProcessUtility.GetProcessesByName("LogReader");
                if (processes.Length > 0)
                {
                    WindowsActivation.ForceForegroundWindow(processes[0]);
                }
                else
                {
                    bool non_blocking = true;
                    // Tech users get the PRODUCTION mode and everyone else gets PUBLIC.
                    LogReaderLauncher.Mode mode = (Misc.Intellispec.CurrentUser._IsSelmerixTech ? LogReaderLauncher.Mode.Support : LogReaderLauncher.Mode.User);
                    LogReaderExe = LogReaderLauncher.Launch(this, Event_logReaderReturns, mode, Misc.Intellispec.CurrentLanguageSettings._LanguageSettings._LanguageCode, Misc.Intellispec.CurrentUser._UserName, 0, non_blocking);
                    WindowsActivation.ForceForegroundWindow(LogReaderExe);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }
        #endregion

        #region UPS Information
        /// <summary>
        /// Show a dialog with UPS status.
        /// </summary>
        private void Event_toolStripMenuItemUPSInformation_Click(object sender, System.EventArgs e)
        {
            try
            {
                TrippLiteSmartOnline ups = UPSFactory.GetUPS();

                var msgs = new RecursiveMsgList();
                var fList = new MsgFList_ItemList();

                // A missing UPS and a disconnected UPS are treated the same way: the dialog then
                // shows only the "not connected" text.
                if (ups != null && ups.IsConnected())
                {
                    fList.AddLine(Msg.F(Str.Manufacturer_), (Name)ups.GetManufacturer());
                    // Some models cannot answer certain queries, or stall when asked, so those
                    // fields are skipped for those product IDs instead of querying the device.
                    if (ups.GetConnectedPID() != UPSFactory.ProductId.SMART_OL1000RM2UPnP) // PNP alert does not support serail number & Product Name request.
                    {
                        fList.AddLine(Msg.F(Str.Product_Name_), (Name)ups.GetProductName());
                    }
                    if (ups.GetConnectedPID() != UPSFactory.ProductId.SMART_SMART_OL2200RTXL2U_HID)
                    {// There will be stopage while detection so exclude OL2200RTXL2U_HID.
                        fList.AddLine(Msg.F(Str.Serial_Number_), (Name)ups.GetSerialNumberString());
                    }
                    fList.AddLine(Msg.F(Str.Output_Source_.UPS), (Name)ups.GetOutputSource().GetDisplayName());
                    fList.AddLine(Msg.F(Str.Battery_Capacity_.UPS), Msg.F(Str.R0_percent_.Dflt, ups.RemainingBatteryCapacity()));

                    if (ups.GetConnectedPID() != UPSFactory.ProductId.SMART_SMART_OL2200RTXL2U_HID)
                    {// Shouldn't use function 0x95 Runtime remaining through OpenUPS  for OL2200RTXL2U as it will enter RTN delay from specification. It suggests us not to use.
                        // RunTimeToEmptySec is in seconds. For example, 3725 s becomes 01:02:05.
                        TimeSpan remaining = System.TimeSpan.FromSeconds(ups.RunTimeToEmptySec());
                        string remaining_time_string = Misc.Text.TimeAndDate.FormatHHMMSS(remaining);
                        fList.AddLine(Msg.F(Str.Battery_time_to_empty_.UPS), (Name)remaining_time_string);
                    }

                    // For OL2200RTXL2U_HID epcwo-12848
                    // for this demon class does not support Temperature , RuntimeRemainingToEmpty, SerialNumber, productname, L1 etc.
                    if (ups.IsTrippLiteUps() && ups.GetConnectedPID() != UPSFactory.ProductId.SMART_SMART_OL2200RTXL2U_HID)
                    {// For OL2200RTXL2U So we can see device not supporting Temprature in dialog epcwo-12848
                        fList.AddLine(Msg.F(Str.Temperature_), Msg.F(Str.R0_degree_C_R1_degree_F, (int)ups.GetTemperatureC(), (int)ups.GetTemperatureF()));
                    }
                    msgs.Add(fList);

                    // Without the UPS service running, the UPS can still be read, but automatic
                    // shut-down will not happen, so the dialog warns about it.
                    if (SystemMonitoring.Instance().GetUPSServiceStatus() != ServiceStatus.Running)
                    {
                        msgs.Add(SpacingMsg.NewLine);
                        msgs.Add(Msg.S(Str.UPS_service_is_not_running_.Dflt));
                        msgs.Add(SpacingMsg.Spaces(2));
                        msgs.Add(Msg.S(Str.Automatic_shut_minus_down_is_disabled_.UPS));
                    }
                }
                else
                {
                    msgs.Add(Msg.S(Str.UPS_is_not_connected_));
                    msgs.Add(fList);
                }
                PMessageBox.Show(msgs, Msg.F(Str.UPS_Status));
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        private void Event_toolStripMenuUPSAlarm_Click(object sender, EventArgs e)
        {

        }
        private void Event_toolStripMenuOverTempAlarm_Click(object sender, EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// Respond to the Alarms button from the system over view screen toolbar by displaying the
        /// alarms listed at the time.
        /// </summary>
        private void Event_pushButtonAlarms_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                UserHasInteractedDirectly();
                // The flag is cleared after the dialog closes. If ShowDialog throws, the flag
                // stays true.
                m_ModalFormIsOpen = true;
                using (FormSystemAlarms theFormSystemAlarms = new FormSystemAlarms())
                    theFormSystemAlarms.ShowDialog(this);
                m_ModalFormIsOpen = false;
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// Checks the 32-bit path list on XP and the 64-bit list on all other systems. The first
        /// path that exists wins.
        /// </summary>
        private bool AcronisSoftwareIsInstalled()
        {
            // Silently fail if the executable for disk imaging doesn't exist
            bool result = false;
            if (Utility.GuiUtility.IsWinXP())
            {
                for (int i = 0; i < m_sKnownAcronis32BitFilespecs.Length; i++)
                {
                    if (File.Exists(m_sKnownAcronis32BitFilespecs[i]))
                    {
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_sKnownAcronis64BitFilespecs.Length; i++)
                {
                    if (File.Exists(m_sKnownAcronis64BitFilespecs[i]))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Launch the disk imaging utility program
        /// </summary>
        private void Event_tsmiDiskImagingSoftware_Click(object sender, EventArgs e)
        {
            try
            {
                // Silently fail if the executable for disk imaging doesn't exist
                if (Utility.GuiUtility.IsWinXP())
                {
                    for (int i = 0; i < m_sKnownAcronis32BitFilespecs.Length; i++)
                    {
                        if (File.Exists(m_sKnownAcronis32BitFilespecs[i]))
                        {
                            // Starts the first executable found. If none exists, nothing happens.
                            System.Diagnostics.Process.Start(m_sKnownAcronis32BitFilespecs[i], "");
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_sKnownAcronis64BitFilespecs.Length; i++)
                    {
                        if (File.Exists(m_sKnownAcronis64BitFilespecs[i]))
                        {
                            System.Diagnostics.Process.Start(m_sKnownAcronis64BitFilespecs[i], "");
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// Waits on each handle in turn within one overall budget. Each wait gets what is left
        /// after the time the earlier waits used. For example, with 1000 ms and a first wait of 300
        /// ms, the second handle gets 700 ms. A timeout of 0 polls every handle without blocking.
        /// The loop stops at the first handle that is not signalled, or when the budget runs out.
        /// </summary>
        private static bool WaitMultipleHandles(EventWaitHandle[] whs, int timeout_ms)
        {
            bool sigaled_okay = true;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            int time_to_wait = 0;
            for (int i = 0; i < whs.Length && sigaled_okay != false; i++)
            {
                long step_start = stopWatch.ElapsedMilliseconds;
                timeout_ms -= time_to_wait;
                if (timeout_ms >= 0)
                {
                    sigaled_okay &= whs[i].WaitOne(timeout_ms);
                    long step_finish = stopWatch.ElapsedMilliseconds;
                    time_to_wait = (int)(step_finish - step_start);
                }
                else
                {
                    sigaled_okay = false;
                }
            }

            return sigaled_okay;
        }

        /// <summary>
        /// waits for all lane GUIs to be shown
        /// </summary>
        /// <returns> true if all lanes shown. Else false.</returns>
        private bool WaitForLaneGUIsShown(int timeout_ms)
        {
            bool all_lanes_shown = false;
            // Up to 10 rounds, each with a tenth of the timeout. For example, 30000 ms gives ten
            // 3000 ms rounds, so the total stays near the timeout.
            for(int j = 0; j < 10; j++)
            {
                EventWaitHandle[] whs = new EventWaitHandle[m_NumberOfLanes];
                for (int i = 0; i < whs.Length; i++)
                {
                    bool createdNew;
                    // The named events are opened by name, one per lane, numbered from 1.
                    whs[i] = new EventWaitHandle(false, EventResetMode.ManualReset, "GUILaneShownEvent" + (i + 1), out createdNew);

                    // createdNew should be FALSE because the main thread created this event.
                    if (createdNew)
                    {
                        whs[i].Set(); // its okay to call for a lane that doesn't exist.
                    }
                }
                // first go through and check if all lanes shows. If they are sleep for a bit and retry
                // otherwise we will average about 0.5 seconds per lane. epcwo-21039
                if (j == 0) all_lanes_shown = WaitMultipleHandles(whs, 0);
                if (!all_lanes_shown)
                {
                    TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "Waiting for all lanes shown");
                    all_lanes_shown = WaitMultipleHandles(whs, timeout_ms / 10);
                }
                // The handles are closed every round and reopened in the next one.
                for (int i = 0; i < whs.Length; i++)
                    whs[i].Close();

                if (all_lanes_shown) break;
            }
            TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "All lanes shown = " + all_lanes_shown);
            return all_lanes_shown;
        }

        /// <summary>
        /// The "Shown" event is not the same as the "load" event
        /// "Load" would be run before the splash screen is closed
        /// "Shown" occurs after the splash screen is closed
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "Form_Shown");
                // Timers are created here, not at Load, so they start only after the splash screen
                // has closed. The display timer is left off, and the active-lane handling decides
                // when to enable it.
                m_timerManager = new TimerManager(this, m_whShutDownThreads, System.IO.Path.Combine(GUIElementsLib.ProjectFileLocations.SystemLogDirectory, "Timing"), Environment.SeriesV.UserInterface.TimerUIYieldMilliseconds.Value);
                m_timerStateDisplay = m_timerManager.AddTimer("Display", Event_timerDisplay_Tick);
                m_timerStateUpdate = m_timerManager.AddTimer("Update", Event_timerUpdate_Tick);
                m_timerStateUpdate.IsEnabled = true;
                m_timerManager.Start();

                SetText();
                m_printScreenRequestListener.PrintScreenRequest += Event_PrintScreenRequest;

                // Tells every reachable lane that no lane is active before waiting for the lanes
                // to be shown.
                for (int i = 0; i < m_NumberOfLanes; i++)
                {
                    if (CanAccessLane(i))
                    {
                        m_LaneRemoteObject[i].NotifyOtherLaneActivated(-1);
                    }
                }

                // wait for all Lan GUIs to be shown before doing the rest of the setup
                WaitForLaneGUIsShown(30000); // if we proceed before LanePortShown it doesn't indicate a problem and could confuse someone into thinking the system is busted.

                UpdateHangDumpConfig(true);

                TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "Put system overview on top");

                WindowsActivation.ForceForegroundWindow(this.Handle);

                // ActiveLaneID 0 stands for this window. Lanes are told the id minus one, so -1
                // means System Overview is active.
                GlobalSettings.ActiveLaneID = 0; // this is 0 based but -1 based for lanes is expected.
                for (int i = 0; i < m_NumberOfLanes; i++)
                {
                    if (CanAccessLane(i))
                    {
                        m_LaneRemoteObject[i].NotifyOtherLaneActivated(-1);
                    }
                }

                // Notify anyone who is interested.
                Event_ActiveLaneChanged(this, EventArgs.Empty);
                m_activeLaneListener.ActiveLaneChanged += new EventHandler(Event_ActiveLaneChanged);

                ShowStartupWarnings();
                base.OnShown(EventArgs.Empty);
                // Signals that startup is complete only after the warnings are dismissed, because
                // PMessageBox is modal.
                m_whStartupComplete.Set();
                for (int i = 0; i < m_NumberOfLanes; i++)
                    if (CanAccessLane(i)) m_LaneRemoteObject[i].SetSystemStartupComplete();
                m_shown = true;
                TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "Form_Shown exits");
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// Called when System Overview changes to active lane.
        /// </summary>
        private void Event_ActiveLaneChanged(object sender, EventArgs e)
        {
             try
            {
                // Checked before the marshal to the UI thread and again after it, because shutdown
                // may begin while the call waits for the UI thread.
                if (m_shutDownSystemCalled) return; // Nothing to do once the system is shutting down.
                if (this.InvokeRequired)
                {
                    // Listener callbacks can come from other threads. Invoke blocks the caller
                    // until the UI thread has handled the change.
                    this.Invoke(new Action<object, EventArgs>(this.Event_ActiveLaneChanged), new object[] { sender, e });
                    return;
                }

                if (m_shutDownSystemCalled) return;

                TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "Active Lane is now: id = " + GlobalSettings.ActiveLaneID);
                int previouslyActiveLane = GlobalSettings.ActiveLaneID - 1; // this is 0 based but -1 based for lanes is expected.
                for (int i = 0; i < m_NumberOfLanes; i++)
                {
                    if (CanAccessLane(i))
                    {
                        m_LaneRemoteObject[i].NotifyOtherLaneActivated(previouslyActiveLane);
                    }
                }
                // -1 means this window is now active, so its display is resumed. Otherwise the
                // display timer is stopped while a lane has focus.
                if (previouslyActiveLane == -1)
                {
                    TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "System Overview IS active");
                    SystemOverviewBecomesActiveLane();
                }
                else
                {
                    TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "System Overview is NOT active");
                    EnableDisplayTimer(false);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// Show messages that indicate:
        /// UPS service is not running (and therefore automatic shut-down is disabled)
        /// the defect database driver installation has a problem
        /// </summary>
        private static void ShowStartupWarnings()
        {
            // The list stays null unless there is a warning, so no empty box is shown.
            RecursiveMsgList msgs = null;

            // Warns only when a UPS is connected, so a system without a UPS gets no warning at
            // startup.
            if (SystemMonitoring.Instance().IsUpsConnectd() && SystemMonitoring.Instance().GetUPSServiceStatus() != ServiceStatus.Running)
            {
                if (msgs == null) msgs = new RecursiveMsgList();
                msgs.Add(Msg.S(Str.UPS_service_is_not_running_.Dflt));
                msgs.Add(SpacingMsg.Spaces(2));
                msgs.Add(Msg.S(Str.Automatic_shut_minus_down_is_disabled_.UPS));
            }
            if (msgs != null)
            {
                PMessageBox.Show(msgs, Msg.F_Caps(Str.Warning.MessageCaption), MessageBoxIcon.Warning);
            }
            // The SQLite driver is checked only when the defect database is in use, and only when
            // its drive exists.
            if (Environment.SeriesV.DefectDatabase.PreventUsing.Off || Environment.SeriesV.DefectDatabase.UseVersion.Value == 2)
            {

                bool hasDriveDetect = DefectDBAccess.DefectDBDriveExists();
                if (hasDriveDetect) // skip when the defect database drive is not present.
                {
                    DefectDataPreparation.DriverVersionCheck check = new DefectDataPreparation.DriverVersionCheck();
                    Misc.Text.Message.Recorder messageRecorder = new Misc.Text.Message.Recorder();
                    
                    if (!check.ValidateSQlite3Installation(Misc.Intellispec.GlobalSettings.LaneID, messageRecorder))
                    {
                        // The details go to the log. The user sees only a general driver-problem
                        // message.
                        messageRecorder.writeToLog();
                        PMessageBox.Show(Msg.S(Str.The_system_has_detected_a_driver_problem_Some_features_may_not_function_properly_.Dflt), Msg.F_Caps(Str.Defect_Database.Dflt), MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Respond to the PrintScreenRequest event by taking a screen shot of system overview.
        /// This is subscribed in OnShown.
        /// </summary>
        private void Event_PrintScreenRequest(Object sender, EventArgs e)
        {
            try
            {
                PopupDialogLib.ScreenCapture.CaptureScreen(this); // call for system overview
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// set the tag for the menu items so each item when selected can readily find its associated lane index
        /// </summary>
        private void SetTags()
        {
            for (int i = 0; i < m_NumberOfLanes; i++)
            {
                // A single tag object is shared by all four per-lane items, so each click handler
                // can read the lane index from its Tag. These arrays must hold at least
                // m_NumberOfLanes entries.
                LaneStatisticsTag lsTag = new LaneStatisticsTag(i);
                m_tsmisStatisticsReset[i].Tag = lsTag;
                m_tsmisLastNStatisticsReset[i].Tag = lsTag;
                m_tsmisStatisticsLastReset[i].Tag = lsTag;
                m_tsmisStatisticsPrintLaneReport[i].Tag = lsTag;
            }
        }

    }   // End Partial Class FormSystemOverview
}// End namespace

/*
 * Part of the system overview form: it fills a table of interface text and applies it to menus and
 * lane controls, raises and clears system-wide alarms, checks for the dongle and shuts down when
 * it is missing, and handles closing and disposal. SetText fills m_text, and ReSetText later
 * applies those keys to controls on the UI thread. The alarm setters log the state change, show or
 * hide an icon and pass the state on to each lane's remote object. When the form closes it stops
 * the network API, warns if ShutDown was not the cause, signals a named event, then disposes,
 * signalling threads before stopping timers. The nested NetworkAPI class keeps a batch of part
 * program changes and can apply it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Net.Sockets;

using Log = Logging.Log;
using PopupDialogLib;
using Misc.Exceptions;
using Selmerix.Localization;
using Logging;
using Utility;
using Lane_GUI;
namespace System_Overview{
    public partial class FormSystemOverview : System.Windows.Forms.Form, IBackground, ISharedCaller, UserManagementLib.IBiometricClient, UserManagementLib.ILoginClient
    {
        #region Set Text
        /// <summary>
        /// Builds the key-to-default-text table; ReSetText reads the same "@" keys back through
        /// GetText, so a key renamed here must be renamed there too.
        /// </summary>
        private void SetText()
        {  
            // Clearing first lets SetText run again without entries left over from an earlier
            // call; each key is added once below.
            m_text.Clear();
            m_text.Add("@About", Str.About.Dflt);
            m_text.Add("@Alarms Menu", Str.Alarms_Menu.Dflt);
            m_text.Add("@Backup and Restore Menu", Str.Backup_and_Restore_Menu.Dflt);
            m_text.Add("@Chart Configuration", Str.Chart_Configuration.Dflt);
            m_text.Add("@Clear Lane Statistics", Str.Clear_Lane_Statistics.Dflt);
            m_text.Add("@Clear Lane Last-N Statistics", Str.Clear_Lane_Last_minus_N_Statistics.Dflt);
            m_text.Add("@Clear Last-N Statistics on All Lanes", Str.Clear_Last_minus_N_Statistics_on_All_Lanes.Dflt);
            m_text.Add("@Clear Statistics on All Lanes", Str.Clear_Statistics_on_All_Lanes.Dflt);
            m_text.Add("@Clear System Statistics", Str.Clear_System_Statistics.Dflt);
            // Several entries take a member other than Dflt (MenuItem, Command, Option, Time,
            // Feature, Shape, Lane) to pick the wording for that use; "@System Overview" comes
            // from Term rather than Str.
            m_text.Add("@Configure Defect Writing", Str.Configure_Defect_Writing.MenuItem);
            m_text.Add("@Configure Hang Dump", Str.Configure_Hang_Dump.Dflt);
            m_text.Add("@Configure Network Part Program Switching", Str.Configure_Network_Part_Program_Switching.Command);
            m_text.Add("@CPU Temperature", Str.CPU_Temperature.Dflt);
            m_text.Add("@Create Support Package", Str.Create_Support_Package.Dflt);
            m_text.Add("@Defect Writing", Str.Defect_Writing.MenuTitle);
            m_text.Add("@Disable", Str.Disable.Dflt);
            m_text.Add("@Disable Touch Screen for Cleaning", Str.Disable_Touch_Screen_for_Cleaning.Command);
            m_text.Add("@Disk Imaging Software", Str.Disk_Imaging_Software.Dflt);
            m_text.Add("@Enable", Str.Enable.Dflt);
            m_text.Add("@Exit System", Str.Exit_System.Dflt);
            m_text.Add("@Forced Engineering Mode", Str.Forced_Engineering_Mode.Dflt);
            m_text.Add("@Go Online at Startup", Str.Go_Online_at_Startup.Option);
            m_text.Add("@Hardware Web Pages", Str.Hardware_Web_Pages.Dflt);
            m_text.Add("@Help Documents", Str.Help_Documents.Dflt);
            m_text.Add("@Help Menu", Str.Help_Menu.Dflt);
            m_text.Add("@Last Statistics Reset", Str.Last_Statistics_Reset.Time);
            m_text.Add("@Launch Windows Explorer", Str.Launch_Windows_Explorer.Dflt);
            m_text.Add("@Log Reader", Str.Log_Reader.Dflt);
            m_text.Add("@Network Part Program Switching", Str.Network_Part_Program_Switching.Dflt);
            m_text.Add("@No Part Program Available", Str.No_Part_Program_Available.Dflt);
            m_text.Add("@No Part Program Selected", Str.No_Part_Program_Selected.Dflt);
            m_text.Add("@No sensors are enabled.", Str.No_sensors_are_enabled_.Dflt);
            m_text.Add("@OPC Configuration", Str.OPC_Configuration.Dflt);
            m_text.Add("@OPC Test Client", Str.OPC_Test_Client.Dflt);
            m_text.Add("@Over Temperature Alarm", Str.Over_Temperature_Alarm.Dflt);
            m_text.Add("@Print Lane Report", Str.Print_Lane_Report.Dflt);
            m_text.Add("@Print System Report", Str.Print_System_Report.Dflt);
            m_text.Add("@Remote Support", Str.Remote_Support.Dflt);
            m_text.Add("@Restore from Support Package", Str.Restore_from_Support_Package.Dflt);
            m_text.Add("@Save Every Image", Str.Save_Every_Image.Feature);
            m_text.Add("@Set Date and Time", Str.Set_Date_and_Time.Dflt);
            m_text.Add("@Set Serial Number", Str.Set_Serial_Number.Dflt);
            m_text.Add("@Setup Printer", Str.Setup_printer.Dflt);
            m_text.Add("@Star Menu", Str.Star_Menu.Shape);
            m_text.Add("@Statistics Menu", Str.Statistics_Menu.Dflt);
            m_text.Add("@System", Str.System.Lane);
            m_text.Add("@System Overview", Term.System_Overview.Dflt);
            m_text.Add("@Take Screen Shot", Str.Take_Screen_Shot.Dflt);
            m_text.Add("@Tools Menu", Str.Tools_Menu.Dflt);
            m_text.Add("@UPS Alarm", Str.UPS_Alarm.Dflt);
            m_text.Add("@UPS Information", Str.UPS_Information.Dflt);
        }
        #endregion Set Text
        /// <summary>
        /// Relabels every control that is not assigned text elsewhere. When called off the UI
        /// thread it queues itself with BeginInvoke and returns at once, so the labels change later
        /// on the UI thread.
        /// </summary>
        private void ReSetText()
        {
            //replicated from SetText, but now using m_text property:
            if (InvokeRequired) { BeginInvoke(new Action(ReSetText)); return; }
            //text setting for controls not xml assigned goes here
            toolStripMenuItemResetStatisticsOnAllLanes.Text = GetText("@Clear Statistics on All Lanes");
            toolStripMenuItemResetLastNStatisticsOnAllLanes.Text = GetText("@Clear Last-N Statistics on All Lanes");
            // The per-lane menu item lists all get the same text, so every lane's item reads
            // alike.
            foreach (ToolStripMenuItem tsmi in m_tsmisStatisticsReset)
                tsmi.Text = GetText("@Clear Lane Statistics");
            foreach (ToolStripMenuItem tsmi in m_tsmisLastNStatisticsReset)
                tsmi.Text = GetText("@Clear Lane Last-N Statistics");
            foreach (ToolStripMenuItem tsmi in m_tsmisStatisticsPrintLaneReport)
                tsmi.Text = GetText("@Print Lane Report");
            foreach(ToolStripMenuItem tsmi in m_tsmisStatisticsLastReset)
                tsmi.Text = GetText("@Last Statistics Reset");
            Text = GetText("@System Overview");
            bitmapLabelHeader.Text = GetText("@System Overview");
            toolStripMenuItemExitSystem.Text = GetText("@Exit System");
            toolStripMenuItemSerialNumber.Text = GetText("@Set Serial Number");
            toolStripMenuItemPrinter.Text = GetText("@Setup Printer");
            tsmiSaveEveryImage.Text = GetText("@Save Every Image");
            toolStripMenuItemDateTime.Text = GetText("@Set Date and Time");
            tsmiCleanTouchScreen.Text = GetText("@Disable Touch Screen for Cleaning");
            tsmiDefectWriting.Text = GetText("@Defect Writing");
            tsmiDefectWritingConfigure.Text = GetText("@Configure Defect Writing");
            toolStripMenuItemGoOnlineAtStartup.Text = GetText("@Go Online at Startup");
            toolStripMenuItemSystem.Text = GetText("@System");
            toolStripMenuItemOPCConfiguration.Text = GetText("@OPC Configuration");
            toolStripMenuItemChartConfiguration.Text = GetText("@Chart Configuration");
            toolStripMenuItemHardwareWebPages.Text = GetText("@Hardware Web Pages");
            toolStripMenuItemUPSInformation.Text = GetText("@UPS Information");
            toolStripMenuItemCPUTemperature.Text = GetText("@CPU Temperature");
            tsmiDiskImagingSoftware.Text = GetText("@Disk Imaging Software");
            toolStripMenuItemPrintSystemReport.Text = GetText("@Print System Report");
            toolStripMenuItemResetSystemStatistics.Text = GetText("@Clear System Statistics");
            toolStripMenuItemLogReader.Text = GetText("@Log Reader");
            toolStripLabelToolBoxTitle.Text = GetText("@Tools Menu");
            toolStripLabelStatisticsTitle.Text = GetText("@Statistics Menu");
            toolStripLabelAlarmsTitle.Text = GetText("@Alarms Menu");
            toolStripMenuOverTempAlarm.Text = GetText("@Over Temperature Alarm");
            toolStripMenuUPSAlarm.Text = GetText("@UPS Alarm");
            transLabelDateTime.Text = "";//remove the __DT__ value to prevent background update from not setting a new time
            toolStripMenuItemPrintScreen.Text = GetText("@Take Screen Shot");
            tsmiOPCTestClient.Text = GetText("@OPC Test Client");
            toolStripLabelStarTitle.Text = GetText("@Star Menu");
            tsmiHelpAbout.Text = GetText("@About");
            tsmiHelpDocuments.Text = GetText("@Help Documents");
            toolStripLabelBackupRestoreMenuTitle.Text = GetText("@Backup and Restore Menu");
            tsmiRestoreSupportPackage.Text = GetText("@Restore from Support Package");
            tsmiCreateSupportPackage.Text = GetText("@Create Support Package");
            tsmiRemoteSupport.Text = GetText("@Remote Support");
            tsmiConfigureHangDump.Text = GetText("@Configure Hang Dump");
            toolStripLabelHelpMenuTitle.Text = GetText("@Help Menu");
            tsmiLaunchWindowsExplorer.Text = GetText("@Launch Windows Explorer");
            toolStripMenuItemForcedEngineeringMode.Text = GetText("@Forced Engineering Mode");
            // The item names the action a click will take: it reads "Disable" while auto-login is
            // on and "Enable" while it is off, matching the toggle in
            // Event_tsmiForcedEngineeringModeEnable_Click.
            toolStripMenuItemForcedEngineeringModeEnable.Text = Environment.SeriesV.Startup.AutoLogIn.On
                ? GetText("@Disable") : GetText("@Enable");
            tsmiNPPS.Text = GetText("@Network Part Program Switching");
            tsmiNPPSConfigure.Text = GetText("@Configure Network Part Program Switching");
            //Assign part program control defaults:
            string selectProgram = GetText("@No Part Program Selected");
            string noProgramAvailable = GetText("@No Part Program Available");
            // The alarm caption is built once outside the loop and given to every lane button,
            // whether or not that lane is running.
            var alarmText =  Msg.F_Caps(Str.Alarm.Notify).ToTranslatedString();
            //
            for(int i = 0;i<m_NumberOfLanes;++i)
            {
                // Part program placeholders are only set for running lanes, since the descriptors
                // come from the lane's remote object. For example, a lane reporting 0 descriptors
                // shows "No Part Program Available", and one reporting 3 shows "No Part Program
                // Selected".
                if(m_LaneIsRunning[i])
                {
                    var ppd = GetPartProgramDescriptors(m_LaneRemoteObject[i]);
                    int ppdCount = ppd.Count;
                    m_PartProgramControls[i]._TextWhenNoneSelected = ppdCount == 0 ? noProgramAvailable : selectProgram;
                }
                m_LaneButtons[i]._AlarmText = alarmText;  //had to add this to make sure alarm text was translated.
 
            }
            // Forces a repaint so the new text shows without waiting for another paint event.
            this.Invalidate();
        }

        #region Alarms
        /// <summary>
        /// Uses Invoke rather than BeginInvoke, so the caller waits until the log entry, the icon
        /// and the lane updates are done on the UI thread.
        /// </summary>
        public void SetUPSAlarmState(bool value)
        { //critical event:
            if (this.InvokeRequired)
            {
                Invoke(new SetAlarmState(SetUPSAlarmState), new object[] { value }); return;
            }
            // true maps to Raised and false to Cleared, so every call writes one system-change log
            // entry, even when the state is unchanged.
            var logState = value ? StateParam.AlarmState.State.Raised : StateParam.AlarmState.State.Cleared;
            Log.writeSystemChange(ISpecLog.Main,
                StateParam.Alarm(StateParam.AlarmState.Kind.UPS_ExternalPowerLost, logState));
            transPictureBoxUPSAlarm.Visible = value;
            for (int i = 0; i < m_NumberOfLanes; i++)
            {
                // Only lanes marked running get the UPS state.
                if (m_LaneIsRunning[i])
                {
                    m_LaneRemoteObject[i].SetUPSAlarmState(value);
                }
            }
        }
        /// <summary>
        /// Same sequence as the UPS alarm, but the log uses the OverTemperature kind and lanes are
        /// filtered by CanAccessLane instead of m_LaneIsRunning.
        /// </summary>
        public void SetTemperatureAlarmState(bool value)
        {
            //critical event:
            if (this.InvokeRequired)
            {
                Invoke(new SetAlarmState(SetTemperatureAlarmState), new object[] { value }); return;
            }
            var logState = value ? StateParam.AlarmState.State.Raised : StateParam.AlarmState.State.Cleared;
            Log.writeSystemChange(ISpecLog.Main,
                StateParam.Alarm(StateParam.AlarmState.Kind.OverTemperature, logState));
            transPictureBoxTemperatureAlarm.Visible = value;
            for (int i = 0; i < m_NumberOfLanes; i++)
            {
                if (CanAccessLane(i))
                {
                    m_LaneRemoteObject[i].SetTemperatureAlarmState(value);
                }
            }
        }

        #endregion Alarms

        /// <summary>
        /// Goes through ShutDown with the dongle reason as the caller, so the closing path sees
        /// m_shutDownSystemCalled set and logs no abnormal-shutdown warning.
        /// </summary>
        public void SetKeyLokShutdown()
        {
            ShutDown(Misc.Intellispec.ShutDownCaller.KeyLokShutDown);
        }

        // Check for the presence of the KeyLok II USB Key Device
        public bool CheckForKeyLok()
        {
            // When this flag is set the check is skipped and the method returns true without
            // looking for the key.
            if (Misc.GUI.ThemesHelper.DonsPC)
                return true;

            bool retVal = true;

            // If the key is missing the method returns false straight away. When called off the UI
            // thread, the message and the shutdown that follows run later through BeginInvoke.
            if (!Misc.KeyLok.keylok.IsKeyLockPresent())
            {
                DisplayKeyLokMessage();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Brings the overview window forward, tells the user the dongle is missing, then shuts the
        /// system down once the message box call returns.
        /// </summary>
        private void DisplayKeyLokMessage()
        {
            if (InvokeRequired) { this.BeginInvoke(new Action(DisplayKeyLokMessage)); return; }
            // On XP the overview window is shown maximized and each lane window is minimized
            // without being activated. Other systems use ForceForegroundWindow instead, and the
            // lane windows are left as they are.
            if (Misc.Win32.OperatingSystemInfo.IsXP()){
                ShowWindowAsync(Process.GetCurrentProcess().MainWindowHandle, WindowShowStyle.ShowMaximized);//for force the sysOver form to be the top app
            }
            else{
                Misc.Win32.WindowsActivation.ForceForegroundWindow(Process.GetCurrentProcess());
            }
            if (Misc.Win32.OperatingSystemInfo.IsXP()){
                for (int i = 0; i < m_NumberOfLanes; i++)
                    ShowWindowAsync(Program.LaneProcess[i].MainWindowHandle, WindowShowStyle.ShowMinNoActivate); //but the lane one should only show with out activating
            }
            RecursiveMsgList rml = new RecursiveMsgList();
            // Only this first line is written to the warning log, with the short version string
            // filled into the R0 slot; the later lines appear only in the dialog.
            LocalizableMsg msg = Msg.S(Str.The_dongle_is_not_present_for_version_R0_.Dflt, (Name)Program.GetShortVersionString());
            Log.writeWarning(msg);
            rml.Add(msg);
            rml.Add(SpacingMsg.NewLine);
            rml.Add(Msg.S(Str.Please_plug_in_the_dongle_and_restart_the_application_.Dflt));
            rml.Add(SpacingMsg.NewLine);
            // Two line breaks leave a blank line before the exit notice.
            rml.Add(SpacingMsg.NewLine);
            rml.Add(Msg.S(Str.Can_t_continue_minus_exiting_system_.Dflt));
            PopupDialogLib.PMessageBox.Show(rml);
            SetKeyLokShutdown();
        }
        #region On close events
        /// <summary>
        /// Runs the shutdown steps only when GuiUtility.CheckAllowFormClosing leaves e.Cancel
        /// false. All exceptions are handled and swallowed, so base.OnFormClosing always runs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            try {
                GuiUtility.CheckAllowFormClosing(this, m_shutDownSystemCalled, e);
                if (!e.Cancel) {
                    if (m_networkRAI != null) {
                        // Stopping the network API here sends its closing message while the stream
                        // may still be open. Setting the field to null means Dispose later skips
                        // it.
                        m_networkRAI.Stop();//kill it gently
                        m_networkRAI = null;//clean up the last bit
                    }
                    // A close that did not come through ShutDown is logged as abnormal, with the
                    // CloseReason enum name, such as "UserClosing", as the reason.
                    if (!m_shutDownSystemCalled) {
                        Logging.Log.writeWarning(
                            Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Intellispec_is_shutting_down_abnormally_Reason_R0.Dflt,
                                (Name)e.CloseReason.ToString()));
                    }
                    // A manual-reset event, created unsignalled under a fixed system-wide name, is
                    // set so other processes waiting on that name see the shutdown; it stays
                    // signalled until someone resets it.
                    EventWaitHandle ewh = new EventWaitHandle(false, EventResetMode.ManualReset, "Selmerix_IntellispecShutDown");
                    ewh.Set();

                }

            }
            catch(Exception ex) {
                DefaultExceptionHandler.Handle(ex);
                //don't rethrow
            }
            base.OnFormClosing(e);
        }
        private void FormSystemOverview_FormClosed(object sender, FormClosedEventArgs e) {
            // Component.Dispose() calls the Dispose(bool) override below with true, so closing the
            // form runs the full teardown.
            base.Dispose();
        }

        protected override void Dispose(bool disposing) {
            // The disposed flag makes the teardown run once; base.Dispose is still called on every
            // call.
            if (!disposed) {
                if (disposing) {
                    // Threads are told to stop before the timers and wait handles they may use are
                    // shut down and closed below.
                    m_whShutDownThreads.Set();//signal all other threads to shut down
                    // Each teardown step sits in its own try block, so a failure in one step does
                    // not skip the steps after it.
                    try {
                        m_timerManager.ShutDown(); //stop timing thread
                    }
                    catch(Exception ex) {
                        DefaultExceptionHandler.Handle(ex);
                    }
                    try {
                        m_userLogin.Dispose();//this handles the removal of the m_loginTimer so needs to be before dispose of timeorganizers
                    }
                    catch(Exception ex) {
                        DefaultExceptionHandler.Handle(ex);
                    }
                    if (m_memoryMonitor != null)
                    {
                        m_memoryMonitor.Dispose();
                        m_memoryMonitor = null;
                    }
                    try {
                        // Close runs after ShutDown and after the login object is disposed. This
                        // catch only handles SystemException.
                        m_timerManager.Close();
                    }
                    catch(SystemException ex) {
                        DefaultExceptionHandler.Handle( ex);
                    }
                    try {
                        if (m_networkRAI != null) {
                            m_networkRAI.Dispose();
                            m_networkRAI = null;
                        }
                    }
                    catch(Exception ex) {
                        DefaultExceptionHandler.Handle(ex);
                    }
                    // The wait handles are closed last, after every thread has been signalled
                    // through m_whShutDownThreads.
                    if (m_whStartupComplete != null)
                        m_whStartupComplete.Close();
                    if (m_whShutDownThreads != null)
                        m_whShutDownThreads.Close();
                    if (components != null) {
                        components.Dispose();
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Tracing
        /// <summary>
        /// Writes only when the SystemOverView tracing flag is enabled.
        /// </summary>
        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(Misc.Intellispec.TracingFlags.SystemOverView, fmt, args);
        }
        /// <summary>
        /// Passes long.MaxValue as the flags value, which the check below treats as "always write",
        /// so the output appears whatever tracing flags are set.
        /// </summary>
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine((Misc.Intellispec.TracingFlags)long.MaxValue, fmt, args);
        }

        private static void TraceLine(Misc.Intellispec.TracingFlags flags, string fmt, params object[] args)
        {
            // A flags value of long.MaxValue writes even if Tracing.FlagsSet would reject it.
            // Every line carries the "FormSystemOverview" source name.
            if(Misc.Intellispec.Tracing.FlagsSet(flags) || (long)flags == long.MaxValue)
            {
                Misc.Intellispec.DebugOut.TraceLine("FormSystemOverview", fmt, args);
            }
        }

        /// <summary>
        /// As in the other click handlers, exceptions go to DefaultExceptionHandler and are
        /// rethrown only when it returns true.
        /// </summary>
        private void Event_tsmiLaunchWindowsExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_System_SharedActions.Instance().LaunchWindowsExplorer();
            }catch(Exception ex){
                if(DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
        private void Event_tsmiForcedEngineeringModeEnable_Click(object sender, EventArgs e)
        {
            try
            {
                // Flips the auto-login setting first; turning it on also switches to vision
                // engineering mode. The menu text is updated to the opposite action, and the
                // setting is written to the registry in both cases.
                Environment.SeriesV.Startup.AutoLogIn.On = !Environment.SeriesV.Startup.AutoLogIn.On;
                if (Environment.SeriesV.Startup.AutoLogIn.On)
                {
                    SetVisionEngineeringMode();
                    toolStripMenuItemForcedEngineeringModeEnable.Text
                        = GetText("@Disable");
                }else{
                    toolStripMenuItemForcedEngineeringModeEnable.Text
                        = GetText("@Enable");
                }
                Environment.Environment.writeToRegistry();
            }catch(Exception ex){
                if(DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
        /// <summary>
        /// Calls the shared BombsAway action and sends any exception to DefaultExceptionHandler,
        /// which decides whether to rethrow.
        /// </summary>
        private void Event_transPictureExperimentalBomb_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_System_SharedActions.Instance().BombsAway();
            }catch(Exception ex){
                if(DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        #endregion Tracing

        #region Interface members
        IntPtr IBackground.GetBackgroundBitmap()
        {
            // Always supplies the shared universal background bitmap handle.
            return ImageLib.Bitmaps.hUniversal_Background;
        }
        IWin32Window ISharedCaller.Window
        {
            get { return this; }
        }
        int ISharedCaller.LaneID
        {
            // The lane ID comes from global settings, not from the form.
            get { return Misc.Intellispec.GlobalSettings.LaneID; }
        }
        bool UserManagementLib.IBiometricClient.AsynchronousLoginAllowed
        {
            get
            {
                // Asynchronous biometric login is refused while a modal form of this window or a
                // modal shadow form is open, or while any reachable lane says no. With zero lanes,
                // and neither kind of modal form open, it is allowed.
                if (m_ModalFormIsOpen)
                    return false;
                if (PShadowForm.ModalInstanceOpen)
                    return false;
                for (int i = 0; i < m_NumberOfLanes; i++)
                {
                    if (CanAccessLane(i) && !m_LaneRemoteObject[i].AllowBiometricLogin())
                        return false;
                }
                return true;
            }
        }
        OverviewControlsLib.LoginControl UserManagementLib.ILoginClient.LoginControl
        {
            get { return loginControl1; }
        }
        bool UserManagementLib.ILoginClient.LoginAllowed
        {
            // Login is allowed only once m_shown is true.
            get { return m_shown; }
        }
        #endregion Interface members

        #region INerworkAPI
        private partial class NetworkAPI: IDisposable {
            /// <summary>
            /// The ASCII acknowledge (0x06) and negative-acknowledge (0x15) control characters;
            /// m_ackResponse starts as ACK.
            /// </summary>
            private const char ACK = (char)0x06;
            private const char NAK = (char)0x15;
            /// <summary>
            /// When true, part program commands are meant to be collected in batchedCommands and
            /// applied later by RunBatchedCommands.
            /// </summary>
            bool m_batchCommands = false;
            /// <summary>
            /// The lock RunBatchedCommands holds while it walks and clears batchedCommands.
            /// </summary>
            private Object lockBatchedCommands = new Object();
            private List<PartProgramCommand> batchedCommands = new List<PartProgramCommand>();
            bool m_NetworkAPIenabled = false;
            /// <summary>
            /// Starts in Verbose mode, with alarm messages disabled and the network API off.
            /// </summary>
            AcknowledgeMode m_acknowledgeMode = AcknowledgeMode.Verbose;
            char m_ackResponse = ACK;
            bool m_alarmMessageEnable = false;
            object lockAlarmQueue = new object();
            List<AlarmStorage> m_alarmQueue = new List<AlarmStorage>();

            private List<SelectableLanguage> m_languages;

            public NetworkAPI(FormSystemOverview outer) {
                // Keeps the owning form so batched commands can change lane part programs through
                // it.
                m_outer = outer;
            }
            public void Start() {
                try {
                    // The listener runs on its own thread. Exceptions while creating or starting
                    // it go to the handler and are rethrown only when the handler says so.
                    RemoteNetworkAPIThreadHandle = new Thread(RemoteNetworkAPIPortListenerThread);
                    RemoteNetworkAPIThreadHandle.Start();
                }
                catch(Exception ex) {
                    if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                }
            }
            public void Stop() { //this method gets called at form closing event when m_networkRAi is not null:
               
                // Encoding.Unicode is UTF-16 little-endian, so these 12 characters go out as 24
                // bytes.
                string s = "CLOSING LINK";
                byte[] outBuf = System.Text.Encoding.Unicode.GetBytes(s);
                if (networkStream != null) {
                    try {
                        networkStream.Write(outBuf, 0, outBuf.Length);
                        networkStream.Flush();
                    }
                    catch (Exception ex) {
                        // A failed write is traced and logged, and the listener thread is still
                        // stopped afterwards.
                        Display("Exception sending close message: " + ex.Message, Color.LightGray, true, true);
                    }
                }
                StopNetworkAPIThread();
            }
            
   
            
            /// <summary>
            /// Applies each queued change through the outer form, then reads the lane's current
            /// program ID to check it. LaneNumber_1 is 1-based and the lookup is 0-based: a command
            /// for lane 2 with part 7 reads index 1, and if that is not 7 it appends "Unable to
            /// change to part program ID 7 on lane 2".
            /// </summary>
            private void RunBatchedCommands(ref string errString_notTranslated)
            {
                try {
                    lock (lockBatchedCommands) {
                        foreach (PartProgramCommand cmd in batchedCommands) {
                            m_outer.ChangeLanePartProgram(cmd.LaneNumber_1, cmd.PartID);
                            int currentPProgram = GetCurrentPartProgramIdNumber(cmd.LaneNumber_1 - 1);
                            if (currentPProgram != cmd.PartID) {
                                // Messages are appended in English with no separator, and the
                                // caller receives them through the ref parameter.
                                errString_notTranslated += String.Format("Unable to change to part program ID {0} on lane {1}",
                                    cmd.PartID, cmd.LaneNumber_1);
                            }
                        }
                        // The queue is cleared only after every command has run. If a change
                        // throws, the rest are skipped and the list is kept.
                        batchedCommands.Clear();
                    }
                }
                catch(Exception ex) {
                    if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                }
            }
            
            private bool terminateThread = false;
            private Thread RemoteNetworkAPIThreadHandle = null;
            /// <summary>
            /// Set only in the constructor, so each NetworkAPI stays bound to the form that created
            /// it.
            /// </summary>
            private readonly FormSystemOverview m_outer;

            public bool BatchCommands {
                get {
                    return m_batchCommands;
                }
                set {
                    m_batchCommands = value;
                }
            }

            /// <summary>
            /// The listener socket and the client stream; Stop writes to networkStream only when it
            /// is not null.
            /// </summary>
            TcpListener serverSocket = null;
            NetworkStream networkStream = null;

            /// <summary>
            /// Every message is force-traced, and when logit is true it is also written to the
            /// diagnostic log.
            /// </summary>
            private void Display(string t, System.Drawing.Color c, bool CRLF, bool logit) {
                TraceLine_Forced(t);
                if (logit)
                    Log.writeDiagnostic(Msg.L(t));
            }
            #region Dispose
            /// <summary>
            /// Records whether this NetworkAPI has already been disposed.
            /// </summary>
            private bool m_isDiposed;
            #endregion
        }
        #endregion INerworkAPI
    }
}

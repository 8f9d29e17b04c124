// Added: the handlers that frmLane's designer wires to its tool-bar buttons, its login and part-program
// controls, its activation, the freeze-on-defect lane locks and images, the sensor menus and the run-and-monitor
// menus, which no file of the first commit declares; written from the lane's own members and dialogs and from
// System_Overview's and the discovery window's handlers of the same buttons (FormSystemOverview, FormDiscoveryOverview).
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using InspectionManagerLib;
using LaneConfigurationLib;
using Logging;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Win32;
using OverviewControlsLib;
using PopupDialogLib;
using RemoteClassLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>The login control's last chosen action, which System_Overview reads (GetLoginSelection).</summary>
        private LoginControl.Menu m_loginSelection;

        #region tool-bar buttons

        /// <summary>A tool-bar button with a menu opens it below the button's centre.</summary>
        private static void ShowButtonMenu(object sender)
        {
            // The sender is cast straight to PushButton, so these handlers expect only PushButton
            // senders. A button with no ContextMenuStrip does nothing. The point is in button
            // coordinates at (width / 2, height): for an 80×40 button the menu opens at (40, 40),
            // the middle of the bottom edge.
            PushButton pb = (PushButton)sender;
            if (pb.ContextMenuStrip != null)
                pb.ContextMenuStrip.Show(pb, new Point(pb.Size.Width / 2, pb.Size.Height));
        }

        /// <summary>
        /// The five menu buttons share ShowButtonMenu, so what each one shows depends only on the
        /// ContextMenuStrip assigned to that button.
        /// </summary>
        private void Event_pushButtonAlarms_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }
        private void Event_pushButtonBackupRestore_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }
        private void Event_pushButtonConfiguration_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }
        private void Event_pushButtonFavorites_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }
        private void Event_pushButtonHelp_ButtonPressed(object sender, EventArgs e) { ShowButtonMenu(sender); }

        /// <summary>Home is System_Overview: its window is brought to the front (a lane started alone has none).</summary>
        private void Event_pushButtonHome_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // Only the first matching process is raised. When none runs, as for a lane started
                // on its own, the click does nothing.
                Process[] processes = Misc.UtilityClasses.ProcessUtility.GetProcessesByName("System_Overview");
                if (processes.Length > 0)
                    WindowsActivation.ForceForegroundWindow(processes[0]);
            }
            catch (Exception exc)
            {
                // Every handler in this class follows this pattern: the exception goes to
                // DefaultExceptionHandler.Handle and is rethrown only when Handle returns true.
                // Otherwise the click ends quietly at the point of failure.
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>The screen and report languages, set as System_Overview sets them on the lane (LaneRemote.SetLanguageSettings).</summary>
        private void Event_pushButtonLanguage_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts from the current screen settings. It is disposed when the
                // using block ends, after its results have been read.
                using (FormLanguageSettings form = new FormLanguageSettings(CurrentLanguageSettings._LanguageSettings))
                {
                    DialogResult result = ShowModalForm(form);
                    // Both OK and Yes count as acceptance. Any other result leaves both the screen
                    // and the report settings as they were.
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                    {
                        // The screen and report settings are both replaced while _Lock is held and
                        // between SuspendNotify and ResumeNotify. Code that takes the same lock
                        // therefore sees the pair change as one step, never one without the other.
                        lock (CurrentLanguageSettings._Lock)
                        {
                            CurrentLanguageSettings.SuspendNotify();
                            CurrentLanguageSettings._LanguageSettings = form._Settings;
                            CurrentLanguageSettings._ReportLanguageSettings = form._SettingsForReports;
                            CurrentLanguageSettings.ResumeNotify();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        #endregion

        #region activation, login and part program

        /// <summary>The lane window came to the front: it becomes the system's active lane, as the update timer does it.</summary>
        private void Event_frmLane_Activated(object sender, EventArgs e)
        {
            try
            {
                // A lane running without System_Overview (IsLaneOnly) has no one to tell. A lane
                // that is already the active one also skips the call, so repeated activations of
                // the same window send nothing.
                if (!GlobalSettings.IsLaneOnly && GlobalSettings.ActiveLaneID != GlobalSettings.LaneID)
                {
                    // The proxy is told before ActiveLaneID changes. If LaneWasActivated throws,
                    // ActiveLaneID keeps its old value and the next activation tries again.
                    SystemRemoteProxy.LaneWasActivated();
                    GlobalSettings.ActiveLaneID = GlobalSettings.LaneID;
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>Users log in at System_Overview: the lane asks for it through its login request event.</summary>
        private static void RequestLogin()
        {
            bool created;
            // The event name carries the lane number, so lane 3 signals "LaneLoginRequestEvent3"
            // and only a waiter on that name is woken. Whether this call created the event or
            // opened an existing one (created) is ignored, because Set works either way.
            using (EventWaitHandle request = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneLoginRequestEvent" + GlobalSettings.LaneID, out created))
            {
                // An AutoReset event releases one waiting thread and then resets. If nobody is
                // waiting, it stays signalled until the next wait consumes it. Disposing the
                // handle afterwards only closes this process's reference to the event.
                request.Set();
            }
        }

        private void Event_loginControl_LoginPressed(object sender, EventArgs e)
        {
            try
            {
                // A press only signals the request; the login dialog itself belongs to whichever
                // process waits on the event.
                RequestLogin();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>A login action chosen on the lane; System_Overview reads it back and does it.</summary>
        private void Event_loginControl_MenuSelected(object sender, EventArgs e)
        {
            try
            {
                // The selected item is matched by its text: each enum value's display name is
                // compared with it in lower case. For example, a display name "Log Out" matches an
                // item whose text is "log out".
                object selected = loginControl.Items._SelectedItem;
                foreach (LoginControl.Menu selection in Enum.GetValues(typeof(LoginControl.Menu)))
                {
                    // With a null selection or no match, m_loginSelection keeps its previous
                    // value. If two enum values share a display name, the later one in enum order
                    // wins, because the loop does not stop at the first match.
                    if (selected != null && EnumGUITools.EnumGetItemDisplayName(selection).ToLower() == selected.ToString().ToLower())
                        m_loginSelection = selection;
                }
                // The request is sent even when nothing matched, so the reader then gets the
                // previous selection.
                RequestLogin();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        int InternalGetLoginSelection()
        {
            // The enum's underlying value is returned as an int. Before any menu choice it is the
            // field's default, 0.
            return (int)m_loginSelection;
        }

        /// <summary>The part program chosen in the control becomes the lane's (UpdatePart refuses it while online).</summary>
        private void Event_partProgramControl1_MenuSelected(object sender, EventArgs e)
        {
            try
            {
                // TryLockEditSession returns null when the GUI cannot take the edit session; the
                // selection is then dropped without a message. Otherwise the using block releases
                // the lock once UpdatePart returns. A null resource in a using statement is simply
                // not disposed.
                using (EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.GUI))
                {
                    if (editLock != null)
                        UpdatePart(editLock, false);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_partProgramControl1_PermissionNeeded(object sender, EventArgs e)
        {
            try
            {
                // Both texts go through the localization helpers (Msg.S for the message, Msg.F for
                // the title) before the box is shown.
                PMessageBox.Show(Msg.S(Str.You_don_t_have_permission_to_use_this_function_.Dflt), Msg.F(Str.Permission_Required.Dflt));
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        #endregion

        #region modal forms

        internal void NotifyModalFormIsOpen()
        {
            // These two only set or clear the flag. Pairing each open with a close is up to the
            // caller.
            m_ModalFormIsOpen = true;
        }

        internal void NotifyModalFormIsClosed()
        {
            m_ModalFormIsOpen = false;
        }

        /// <summary>Shows a dialog over the lane; System_Overview sees it as the lane's open modal form.</summary>
        internal DialogResult ShowModalForm(Form form)
        {
            // The ModalFormDisplay object spans exactly the ShowDialog call and is disposed even
            // if ShowDialog throws. Passing this as the owner keeps the dialog above the lane
            // window.
            using (new ModalFormDisplay())
            {
                return form.ShowDialog(this);
            }
        }

        #endregion

        #region freeze on defect

        /// <summary>Locks (manual lock) or unlocks one lane image in part mode.</summary>
        private void ProcessLaneLock(int ndxSensor, bool lockImage)
        {
            // A negative index is ignored. The callers in this class pass only 0 to 7.
            if (ndxSensor < 0) return;
            if (lockImage)
            {
                // After a manual lock, m_RejectImages is told
                // FOD_AreLocksTimeBasedReleased(false). Unlocking leaves that setting as it is.
                ImageCommands.Instance().FreezeOnDefectManualLock(ndxSensor);
                m_RejectImages.FOD_AreLocksTimeBasedReleased(false);
            }
            else
            {
                ImageCommands.Instance().FreezeOnDefectManualUnlock(ndxSensor);
            }
        }

        private void LaneLockPressed(int ndxSensor)
        {
            // The two wrappers differ only in the lockImage flag they pass. Each catches its own
            // exception, so one failed button leaves the others usable.
            try { ProcessLaneLock(ndxSensor, false); }
            catch (Exception exc) { if (DefaultExceptionHandler.Handle(exc)) throw; }
        }

        private void LaneManualLockPressed(int ndxSensor)
        {
            try { ProcessLaneLock(ndxSensor, true); }
            catch (Exception exc) { if (DefaultExceptionHandler.Handle(exc)) throw; }
        }

        // The lock buttons of each lane image release its lock; the manual lock buttons hold it.
        private void Event_pbutLaneLock1_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(0); }
        /// <summary>
        /// Button N works on the zero-based index N − 1: pbutLaneLock3 releases index 2 and
        /// pbutLaneManualLock3 holds index 2.
        /// </summary>
        private void Event_pbutLaneLock2_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(1); }
        private void Event_pbutLaneLock3_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(2); }
        private void Event_pbutLaneLock4_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(3); }
        private void Event_pbutLaneLock5_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(4); }
        private void Event_pbutLaneLock6_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(5); }
        private void Event_pbutLaneLock7_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(6); }
        private void Event_pbutLaneLock8_ButtonPressed(object sender, EventArgs e) { LaneLockPressed(7); }
        private void Event_pbutLaneManualLock1_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(0); }
        private void Event_pbutLaneManualLock2_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(1); }
        private void Event_pbutLaneManualLock3_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(2); }
        private void Event_pbutLaneManualLock4_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(3); }
        private void Event_pbutLaneManualLock5_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(4); }
        private void Event_pbutLaneManualLock6_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(5); }
        private void Event_pbutLaneManualLock7_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(6); }
        private void Event_pbutLaneManualLock8_ButtonPressed(object sender, EventArgs e) { LaneManualLockPressed(7); }

        /// <summary>A lane image asks to be redrawn: the display timer refreshes the lane's frozen images (FOD_OnDisplayTimerTick).</summary>
        private void Event_panel_FOD_LaneImage_RepaintRequest(object sender, EventArgs e)
        {
            // Only a flag is set here. Several requests that arrive before it is read amount to a
            // single refresh.
            _FODRefreshLane = true;
        }

        /// <summary>The sensor's image asks to be redrawn: the display timer refreshes the sensor's frozen image.</summary>
        private void Event_panel_FOD_SensorImage_RepaintRequest(object sender, EventArgs e)
        {
            // This flag is kept apart from the lane flag, so a sensor request does not ask for the
            // lane images to be refreshed.
            _FODRefreshSensor = true;
        }

        #endregion

        #region sensor menus

        /// <summary>The scalar sensor's menu shows its name and the items of its kind of sensor.</summary>
        private void Event_pPopupMenuScalarSensor_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The menu describes the sensor last clicked, so m_ndxSensorLastClicked must be a
                // valid index into m_SensorButton when the menu opens.
                int ndx = m_ndxSensorLastClicked;
                tslMassSensorMenuSensorName.Text = m_SensorButton[ndx].SensorName;
                bool isMass = IsMass(ndx);
                // Visibility is set afresh on every opening, so items shown for one sensor never
                // stay visible for the next. The seven mass items share one test: for a mass
                // sensor all seven show, and for any other sensor all seven are hidden.
                tsmiSensorMassPartTracking.Visible = isMass;
                tsmiMassSensorCalibration.Visible = isMass;
                tsmiMassValidationWizard.Visible = isMass;
                tsmiMassScaleRecorder.Visible = isMass;
                tsmiMassScaleManager.Visible = isMass;
                tsmiMassDataLog.Visible = isMass;
                tsmiSensorScalarLighting.Visible = isMass;
                // The SIM and X-ray items each have their own test, independent of the mass test
                // and of each other.
                tsmiAdvancedSimConfiguration.Visible = IsSIM(ndx);
                tsmiXRayControl.Visible = IsFhXRay(ndx);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiSensorMissedStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_SystemErrorStatistics.Instance().ShowMissedStatistics();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiPartTrackerRejectStatistics_Click(object sender, EventArgs e)
        {
            try
            {
                // The part-tracker statistics dialog is shown through its own ShowDialog, not
                // through ShowModalForm.
                Lane_GUI_PartTrackerRejectStatistics.Instance().ShowDialog();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        #endregion

        #region setup menus whose forms are in the tree

        private void Event_tsmiCorrelationDiagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is created, shown modally over the lane and disposed when the dialog
                // closes; nothing is read back from it.
                using (frmCorrelationDiagnostics form = new frmCorrelationDiagnostics())
                    ShowModalForm(form);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiExtendedIOConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                // Extended IO is reconfigured only on OK; any other result leaves it untouched.
                using (frmExtIOConfig form = new frmExtIOConfig())
                    if (ShowModalForm(form) == DialogResult.OK) Lane_GUI_ExtendedIO.Instance().Configure();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiImageAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                // The sensor forms here receive m_ndxSensorLastClicked, the sensor whose menu was
                // opened.
                using (frmImageAnalyis form = new frmImageAnalyis(m_ndxSensorLastClicked))
                    ShowModalForm(form);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiMissedPacketException_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmMissedPacketsException form = new frmMissedPacketsException())
                    ShowModalForm(form);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiPDXConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                // The form edits a copy of the current pocket delays. Only OK writes the edited
                // delays back; cancel discards them.
                using (frmPDXPocketDelays form = new frmPDXPocketDelays(LaneConfiguration.Instance().GetPocketDelays()))
                    if (ShowModalForm(form) == DialogResult.OK)
                    {
                        LaneConfiguration.Instance().SetPocketDelays(form._EditedDelays);
                        // SetPocketDelays runs before Save, so the stored configuration holds the
                        // new delays.
                        LaneConfiguration.Instance().Save();
                    }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiSensorPartPresentDelayCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmPartPresentDelayCalibration form = new frmPartPresentDelayCalibration(m_ndxSensorLastClicked))
                    ShowModalForm(form);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiPartWidthCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmPartWidthCalibration form = new frmPartWidthCalibration(m_ndxSensorLastClicked))
                    ShowModalForm(form);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiRejectConfirmCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmRejectConfirmAdvanced form = new frmRejectConfirmAdvanced(m_ndxSensorLastClicked))
                    ShowModalForm(form);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiRejectConfirmCalibration3_Click(object sender, EventArgs e)
        {
            // A second menu item that opens the same reject-confirm dialog for the clicked sensor.
            Event_tsmiRejectConfirmCalibration_Click(sender, e);
        }

        #endregion

        #region backup and help

        private void Event_tsmiLaunchWindowsExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                // The shared actions object starts Explorer; this handler only catches what it
                // throws.
                Lane_GUI_System_SharedActions.Instance().LaunchWindowsExplorer();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>A running Log Reader comes to the front; otherwise one is started on this lane's log (as System_Overview does).</summary>
        private void Event_tsmiLogReader_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one Log Reader is used: a running process is raised instead of a second one
                // being started.
                Process[] processes = Misc.UtilityClasses.ProcessUtility.GetProcessesByName("LogReader");
                if (processes.Length > 0)
                {
                    WindowsActivation.ForceForegroundWindow(processes[0]);
                }
                else
                {
                    // A user with the _IsSelmerixTech flag gets PRODUCTION mode; every other user
                    // gets PUBLIC.
                    LogReaderLauncher.Mode mode = CurrentUser._IsSelmerixTech ? LogReaderLauncher.Mode.PRODUCTION : LogReaderLauncher.Mode.PUBLIC;
                    // LaneID is 1-based, so lane 1 opens log index 0. The reader gets the current
                    // screen language and user name, and the callback passed is empty.
                    LogReaderLauncher.Launch(this, delegate { }, mode, CurrentLanguageSettings._LanguageSettings._LanguageCode, CurrentUser._UserName, GlobalSettings.LaneID - 1, true);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiResolveConflicts_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_ReportProblems.Instance().ResolveConflicts();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>The help manuals are listed each time the menu opens (Lane_GUI_Manuals removes them on close).</summary>
        private void Event_tsmiHelpDocuments_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // The open drop-down itself is passed in, so its entries are rebuilt on every
                // opening.
                Lane_GUI_Manuals.Instance().InsertMenu(this, tsmiHelpDocuments);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>The experimental crash test: its exception goes to the default handler.</summary>
        private void Event_transPictureExperimentalBomb_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_System_SharedActions.Instance().BombsAway();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        #endregion

        /// <summary>The lane's background tasks, with their progress, to cancel one.</summary>
        private void Event_tsmiBackgroundProgressManager_Click(object sender, EventArgs e)
        {
            try
            {
                // The manager's title is the lane's configured name.
                var settings = new BackgroundProgressHandling.FormBackgroundProgressManager.Settings { LaneTitle = LaneConfiguration.Instance().Name };
                using (var form = new BackgroundProgressHandling.FormBackgroundProgressManager(settings))
                    ShowModalForm(form);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }
    }
}

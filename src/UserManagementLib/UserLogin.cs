/*
 * Tracks who is logged in: it sets CurrentUser, reloads permissions, mirrors the user name to the
 * login control and optionally to an OPC value, and raises UserChanged when the user actually
 * switches. Begin must run first, because it stores the client whose LoginControl later calls use
 * and creates the optional biometric listener and the auto-logout timer. Users arrive through the
 * keyboard dialog or a biometric template match, and both paths end in ChangeUser. A one-shot
 * threading timer logs the user out after configured inactivity, re-arming itself from the last
 * activity time, and hands the logout to the login control's thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PopupDialogLib;
using System.Windows.Forms;
using Misc.Intellispec;
using PermissionsLib;
using System_Overview;
using OverviewControlsLib;
using Selmerix.Localization;
using UserManagementLib;

using System.Threading;
using Misc.OPCInterface;
using Misc.Text;
using Misc.Computer;
using static Misc.Text.Message;
using Misc;
using Misc.Exceptions;
using Misc.UtilityClasses;

namespace UserManagementLib
{
    public class UserLogin : IDisposable
    {
        /// <summary>
        /// Backing delegate for UserChanged, read by NotifyUserChanged.
        /// </summary>
        EventHandler m_userChanged;

        public event EventHandler UserChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls each finish
            // their delegate read-modify-write before the other starts.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_userChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_userChanged -= value;
            }
        }

        ILoginClient m_client;
        UserDatabaseV2 m_UserDatabase;
        /// <summary>
        /// Stays null unless the client passed to Begin implements IBiometricClient.
        /// </summary>
        BiometricListener m_biometricListener;

        public bool HasBiometricReader
        {
            get
            {
                return m_biometricListener != null && m_biometricListener.HasBiometricReader;
            }
        }

        public BiometricListener Biometric
        {
            get
            {
                return m_biometricListener;
            }
        }

        /// <summary>
        /// One-shot timer (period -1); null when auto logout is off or the timer was removed;
        /// always accessed under m_oLogoutTimerLock.
        /// </summary>
        System.Threading.Timer m_tmrLogout;
        readonly object m_oLogoutTimerLock = new object();

        /// <summary>
        /// Guards m_formLoginWhenActive, which the dialog thread writes and the biometric path
        /// reads.
        /// </summary>
        readonly object m_oNotifyFormLoginLock = new object();

        static bool AutoLogoutEnabled
        {
            get
            {
                return SystemConfiguration.Instance().LogoutOnTimer;
            }
        }

        static int LogoutTime_ms
        {
            get
            {
                // Converts the configured minutes to milliseconds, e.g. 5 minutes gives 300000.
                return 60000 * SystemConfiguration.Instance().LogoutTimeInMinutes;
            }
        }

        public UserDatabaseV2 UserDatabase
        {
            get
            {
                return m_UserDatabase;
            }
        }

        private LoginControl _LoginControl
        {
            get
            {
                // Dereferences the client stored by Begin, so any caller before Begin gets a
                // NullReferenceException.
                return m_client.LoginControl;
            }
        }

        bool m_isDisposed;
        bool m_bReportToOPC;

        /// <summary>
        /// Non-null only while DoKeyboardLogIn has its dialog open.
        /// </summary>
        FormLogin m_formLoginWhenActive;

        internal bool KeyboardLoginActive
        {
            get
            {
                return m_formLoginWhenActive != null;
            }
        }

        readonly Suspender m_suspendNotifyUserChanged;

        public UserLogin()
        {
            // While suspended, NotifyUserChanged only marks a hit on this suspender instead of
            // raising the event.
            this.m_suspendNotifyUserChanged = new Suspender(this.NotifyUserChanged);
        }

        public class Settings
        {
            public bool ReportToOPC;
            public ILoginClient Client;
        }

        public void Begin(Settings settings)
        {
            // Suspends notification so the ChangeUser call below marks a hit instead of raising
            // UserChanged mid-setup.
            m_suspendNotifyUserChanged.Suspend();

            m_bReportToOPC = settings.ReportToOPC;

            m_client = settings.Client;

            if (m_client is IBiometricClient)
            {
                m_biometricListener = new BiometricListener(this, (IBiometricClient)m_client);
                m_biometricListener.Begin();
            }

            // The timer must exist before ChangeUser, because ResetLogoutTimer inside it only
            // re-arms an existing timer.
            RestartAutoLogout();

            if (Environment.SeriesV.Startup.AutoLogIn.On)
            {
                ChangeUser(User.SelmerixTech);
            }
            else
            {
                ChangeUser(User.NoUser);
            }
            // Marks a hit even when the initial user equals the current one and ChangeUser
            // therefore stays silent.
            NotifyUserChanged();

            m_suspendNotifyUserChanged.Resume();
        }

        public void End(bool logout)
        {
            // A null CurrentUser._User means the user is already logged out, so there is nothing
            // to clear or report.
            if (logout && CurrentUser._User != null)
            {
                LogoutUserOnExit();
                RemoveLogoutTimer();
            }

            if (m_biometricListener != null)
            {
                m_biometricListener.End();
            }
        }

        void NotifyUserChanged()
        {
            if (m_suspendNotifyUserChanged.Suspended)
            {
                m_suspendNotifyUserChanged.MarkHit();
            }
            else
            {
                if (this.m_userChanged != null)
                {
                    this.m_userChanged(this, EventArgs.Empty);
                }
                if (m_biometricListener != null)
                {
                    m_biometricListener.NotifyUserChanged();
                }
            }
        }

        void LogoutUserOnExit()
        {
            // Clears the user to null rather than User.NoUser, unlike ChangeUser.
            CurrentUser._User = null;

            if (m_bReportToOPC)
            {
                OPCInterface.SetValue("System.CurrentUser", "");
            }

            NotifyUserChanged();
        }

        public void ChangeUser(User user)
        {
            // Null is treated as NoUser, so user.Name below can be read without a null check.
            if (user == null)
                user = User.NoUser;

            // Captured before CurrentUser is overwritten; only a real change raises UserChanged at
            // the end, but the timer, outputs and permissions are refreshed on every call.
            bool bUserNameChanges = (user != CurrentUser._User);

            // Read before the new user is stored, for the comparison further down.
            var sLastUserName = Users.Instance().LastLoginUserName;

            CurrentUser._User = user;

            // Restarts the inactivity countdown for whoever is now logged in.
            ResetLogoutTimer();

            string result = ((User)null != user) ? user.Name : "";

            if (m_bReportToOPC)
            {
                OPCInterface.SetValue("System.CurrentUser", result);
            }
            _LoginControl.UserName = result;

            // Permissions are reloaded on every change; recorded messages go to the log, errors
            // are shown with the login control as owner, and the loaded permissions are installed
            // even when errors were recorded.
            var rec = new Recorder();
            Permissions perms = Permissions.Load(rec);
            if (rec.Count > 0)
            {
                rec.writeToLog();
                if (rec.getHasErrorMessages(true, true))
                {
                    rec.showMessageBox(_LoginControl);
                }
            }
            Permissions.SetInstance(perms);
            // Recomputed from the freshly installed permissions so the flag matches the new user.
            CurrentUser.SetHasSelmerixTechRole(Permissions.Instance().HasSelmerixTechRole(CurrentUser._User));

            // Remembers the name so the next dialog preselects it; an empty result skips this,
            // leaving the previous name stored.
            if (!String.Equals(user.Name, sLastUserName) && result != "")
                Users.Instance().LastLoginUserName = user.Name;

            if (bUserNameChanges)
            {
                NotifyUserChanged();
            }
        }

        /// <summary>
        /// Lazy one-time setup: the first call loads the user database and permissions, and later
        /// calls do nothing while m_UserDatabase is set. Permission errors here are logged but not
        /// shown.
        /// </summary>
        internal void EnsureInitializeUsers()
        {
            if (m_UserDatabase == null)
            {
                m_UserDatabase = new UserDatabaseV2();
                m_UserDatabase.Load();

                Recorder rec = new Recorder();
                Permissions perms = Permissions.Load(rec);
                if (rec.Count > 0)
                {
                    rec.writeToLog();
                }
                Permissions.SetInstance(perms);
            }
        }

        public void DoKeyboardLogIn()
        {
            DoKeyboardLogIn(null);
        }

        public void DoKeyboardLogIn(IWin32Window owner)
        {
            if (owner == null)
            {
                // Defaults the dialog owner to the login control from the client.
                owner = _LoginControl;
            }

            EnsureInitializeUsers();

            List<User> users = new List<User>(Users.Instance().GetAllUsers());
            string lastLoginUserName = Users.Instance().LastLoginUserName;

            using (var form = new FormLogin(users, lastLoginUserName))
            {
                
                    // Publishes the form before ShowDialog blocks, so BiometricLogin can notify it
                    // while it is open.
                    lock (m_oNotifyFormLoginLock)
                    {
                        this.m_formLoginWhenActive = form;
                    }
                    DialogResult dr = form.ShowDialog(owner);
                
                // OK and Yes both count as a submitted login; the typed password is compared with
                // the stored one, and a mismatch shows a message and keeps the current user.
                if (dr == DialogResult.OK || dr == DialogResult.Yes)
                {
                    string userName = form.GetUserName();
                    if (userName != null)
                    {
                        User user = Users.Instance().FindUser(userName);
                        string givenPass = form.GetPassword();
                        if (givenPass == m_UserDatabase.GetPassword(user))
                        {
                            ChangeUser(user);
                        }
                        else
                        {
                            PMessageBox.Show(Msg.F(Str.Invalid_Password.Dflt), Msg.F(Str.Login.Dflt));
                        }
                    }
                }
                else
                {
                    // Any other result may mean the dialog gave way to a fingerprint login; that
                    // user's name is reported if the form recorded one.
                    string bioUserName = form.GetOverridingBiometricUser();

                    if (bioUserName != null)
                    {
                        PMessageBox.Show(Msg.S(Str.User_R0_has_logged_in_.Dflt, (Selmerix.Localization.Name)bioUserName));
                    }
                }
                // Cleared before the using block disposes the form, so BiometricLogin never
                // notifies a disposed form.
                lock (m_oNotifyFormLoginLock)
                {
                    this.m_formLoginWhenActive = null;
                }
            }
        }

        /// <summary>
        /// Scanning the current user's finger logs them out (null becomes NoUser); another known
        /// user is logged in and the open dialog, if any, is told first. An unmatched template does
        /// nothing. Exceptions go to DefaultExceptionHandler and are rethrown only when it returns
        /// true.
        /// </summary>
        internal void BiometricLogin(int TemplateIndex)
        {
            try
            {
                User user = m_UserDatabase.FindUserByTemplateIndex(TemplateIndex);

                if (user != null)
                {

                    if (user == CurrentUser._User)
                    {
                        ChangeUser(null);
                    }
                    else
                    {
                        lock (this.m_oNotifyFormLoginLock)
                        {
                            if (this.m_formLoginWhenActive != null)
                            {
                                this.m_formLoginWhenActive.NotifyUserLoggedInUsingBiometricReader(user);
                            }
                        }
                        ChangeUser(user);
                    }
                }
            }
            catch(Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        public void RestartAutoLogout()
        {
            // Re-reads the setting each call, so it can be called again after the configuration
            // changes.
            if (AutoLogoutEnabled)
            {
                EnsureLogoutTimer();
            }
            else
            {
                RemoveLogoutTimer();
            }
        }

        private void RemoveLogoutTimer()
        {
            lock (m_oLogoutTimerLock)
            {
                if (m_tmrLogout != null)
                {
                    m_tmrLogout.Dispose();
                    m_tmrLogout = null;
                }
            }
        }

        void EnsureLogoutTimer()
        {
            lock (m_oLogoutTimerLock)
            {
                if (m_tmrLogout == null)
                {
                    // Fires once after the full logout time and passes the login control as
                    // callback state for marshalling back to its thread.
                    m_tmrLogout = new System.Threading.Timer(Event_TimerCallback_LogoutDueTime, _LoginControl, LogoutTime_ms, -1);
                }
            }
        }

        void ResetLogoutTimer()
        {
            lock (m_oLogoutTimerLock)
            {
                if (m_tmrLogout != null)
                {
                    // Timer.Change with -1 disarms it, so the timer stays idle while auto logout
                    // is off or CurrentUser._User is null.
                    bool bDueNow = AutoLogoutEnabled && CurrentUser._User != null;

                    int dueTime_ms = bDueNow
                        ? LogoutTime_ms
                        : -1;
                    m_tmrLogout.Change(dueTime_ms, -1);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch the login control directly.
        /// </summary>
        void Event_TimerCallback_LogoutDueTime(object oLoginControl)
        {
            try
            {
                if (CurrentUser._User != null)
                {
                    // With auto login on, it returns without re-arming; the timer stays idle until
                    // ChangeUser resets it.
                    if (Environment.SeriesV.Startup.AutoLogIn.On)
                    {
                        return;
                    }

                    int nautoLogoutMilliseconds = LogoutTime_ms;
                    // Measures from the last activity, not from when the timer was set: with
                    // 300000 ms allowed and 120000 ms idle, it re-arms for 180000; with 299950 ms
                    // idle only 50 remain, at most 100, so it logs out now.
                    int timeToWait = nautoLogoutMilliseconds - ActivityMonitoring.GetElapsedMillisecondsSinceLastActivity();
                    
                    const int MINIMUM_REMAINING_TIME_MS = 100;
                    if (timeToWait > MINIMUM_REMAINING_TIME_MS)
                    {
                        lock (m_oLogoutTimerLock)
                        {
                            if (m_tmrLogout != null)
                            {
                                m_tmrLogout.Change(timeToWait, -1);
                            }
                        }
                    }
                    else
                    {
                        TraceLine("Auto logoff at {0}", DateTime.Now);

                        LoginControl lc = (LoginControl)oLoginControl;
                        // BeginInvoke runs ChangeUser on the control's thread, because it updates
                        // the login control; that call also re-arms the timer.
                        lc.BeginInvoke(new Action<User>(ChangeUser), User.NoUser);
                    }
                }
            }
            catch (Exception exc)
            {
                if(DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes only when the Logging tracing flag is set.
        /// </summary>
        static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.Logging, fmt, args);
        }

        static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.AAplways, fmt, args);
        }

        static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // AAplways bypasses the flag check and always writes.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.AAplways)
            {
                DebugOut.TraceLine("UserLogin", fmt, args);
            }
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing; disposing stops the timer and
            // listener but does not log the user out.
            if (!m_isDisposed)
            {
                m_isDisposed = true;

                RemoveLogoutTimer();

                if(m_biometricListener != null)
                {
                    m_biometricListener.Dispose();
                }
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc.Exceptions;
using Logging;

namespace TouchScreenCleaning
{
    ///<summary>
    ///Encapsulates what's needed to launch a clean-the-screen app
    /// </summary>
    public static class Launcher
    {
        ///<summary>
        ///Decides what Settings to use, but doesn't launch the clean-screen app yet
		///</summary>
        public static Settings ShowStartDialog(System.Windows.Forms.IWin32Window caller, bool hasBiometricReader)
        {
            // Standalone is only set when there is no owner window; the child process receives
            // this as --standalone.
            Settings settings = new Settings();

            settings.HasBiometricReader = hasBiometricReader;
            settings.Standalone = (caller == null);

            {
                var dlg = new FormSettings(settings);
                try
                {
                    var res = dlg.ShowDialog(caller);

                    // Both OK and Yes count as confirmation; any other result, such as Cancel,
                    // makes the method return null so nothing is launched.
                    if ((res == DialogResult.OK) ||
                        (res == DialogResult.Yes))
                    {
                        // The dialog's own Settings object replaces the local one, so edits made
                        // in the form are what get returned.
                        settings = dlg._Settings;
                    }
                    else
                    {
                        settings = null;
                    }
                }
                finally
                {
                    dlg.Dispose();
                }
            }

            return settings;
        }

        ///<summary>
        ///Launches a process to run the clean-screen app
		///</summary>
		public static void Launch(System.Windows.Forms.IWin32Window caller, bool hasBiometricReader)
        {
            Settings settings = ShowStartDialog(caller, hasBiometricReader);

            // A null result means the dialog was not confirmed; no log entry is written and no
            // process is started.
            if (settings == null) {
                // No settings were sent to us.  This usually happens because the standalone
                // dialog as canceled.
                return;
            }

            Log.writeInfo(Msg.S(Str.Cleaning_the_touch_screen_input_is_temporarily_disabled_.Dflt));

            // The helper starts TouchScreenCleaning.exe (beside the library that holds this code)
            // again, so the child takes the argument branch of Main instead of showing the dialog.
            string program = System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "TouchScreenCleaning.exe");
            string languageCode = LanguageHelper.GetSelectedLanguage().Name;

            Process process = null;
            try
            {
                process = new Process();

                {
                    // The switch names here must match the ones Options recognises; an
                    // unrecognised one makes the child log a command-line error.
                    process.StartInfo = new ProcessStartInfo(program,
                        "/Language:" + languageCode +
                        " /T1:" + settings.InitialTime_seconds +
                        " /T2:" + settings.ContinueTime_seconds +
                        (hasBiometricReader ? " --BiometricReader" : "") +
                        (caller == null ? " --standalone" : ""));
                }

                // Exited is only raised when EnableRaisingEvents is true, so this must be set
                // before Start for the completion message to be logged.
                process.EnableRaisingEvents = true;
                process.Exited += Event_processTouchScreenCleaning_Exited;

                process.Start();
            }
            catch (Exception ex)
            {
                // The handler is detached on failure so a process object that never started holds
                // no reference to it.
                if (process != null)
                {
                    process.Exited -= Event_processTouchScreenCleaning_Exited;
                    process = null;
                }

                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

            if (process != null)
            {
                // Waits at most 5000 ms for the child's message loop to become idle; when that
                // time runs out, execution simply continues.
                process.WaitForInputIdle(5000);

                if ((caller == null) && Debugger.IsAttached)
                {
                    // If it's running standalone for some reason, wait for the process to exit.

                    process.WaitForExit();
                    //
                    // This will cause it to only work if it's launched from the vortex, or at
                    // least from its own project, in the debugger.  Otherwise, performing the last
                    // step of our main operation will wait for the lock-screen to finish, which
                    // can take two minutes.
                    //
                    // No, I can't have it test if it's in debug mode, because I replace the debug
                    // mode .exe with the release .exe after testing.
                }
            }
        }

        /// <summary>
        /// Called when the separate process which does screen cleaning exits.
        /// </summary>
        static void Event_processTouchScreenCleaning_Exited(object sender, EventArgs e)
        {
            try
            {
                Log.writeInfo(Msg.S(Str.Cleaning_the_touch_screen_complete_input_was_restored_.Dflt));

                var process = (Process)sender;
                // Detaching after the single exit lets the process object be collected without
                // keeping the static handler attached.
                process.Exited -= Event_processTouchScreenCleaning_Exited;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
    }
}

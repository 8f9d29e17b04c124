/*
 * Sets up a Windows Forms session that opens the permissions editor for a fixed current user
 * picked from a list of two test users. Any messages the editor records while it is being built
 * are shown before the form runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static Misc.Text.Message;
using Misc.Intellispec;



namespace PermissionsLib
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // ThrowException makes unhandled exceptions on the UI thread propagate instead of
            // being sent to Application.ThreadException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Recorder popupRecorder = new Recorder();
            using (FormPermissionsEditor fpe = new FormPermissionsEditor())
            {
                User firstUser = new User("Test User #1", (UserID)1);
                User secondUser = new User("Test User #2", (UserID)2);
                User currentUser = secondUser;

                List<User> usersList = new List<User>
                {
                    firstUser,
                    currentUser,
                };
                fpe.Create(popupRecorder, currentUser, usersList);

                // Messages collected during Create are shown only when at least one was recorded,
                // and before the form's message loop starts.
                if (popupRecorder.Count > 0)
                {
                    popupRecorder.showMessageBox();
                }

                Application.Run(fpe);
            }
        }



    }
}

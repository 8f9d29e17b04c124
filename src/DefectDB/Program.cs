/*
 * Entry point of the standalone viewer process. It loads environment settings from the registry,
 * sets the resource assembly, string IDs and logging, and installs crash handlers that write a
 * post-mortem file and exit. It then parses the command line and sets the language and screen
 * before the viewer form is constructed. The form is run as the application's main window only if
 * its startup succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Selmerix.Localization;
using Logging;
using System.Threading;
using Environment;
using WelsaRia;
using Misc.CommandLine;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Win32;
using Screens;


namespace DefectDB
{
    static class Program
    {
        #region Nested 

        /// <summary>
        /// Accepts the flags --support and --integrated and the options /language: and /lane:; no
        /// option is required.
        /// </summary>
        private class Options : CommandLineOptions
        {
            protected override HashSet<string> _RecognizedFlags
            {
                get { return new HashSet<string>() { "--support", "--integrated" }; }
            }
            protected override HashSet<string> _RecognizedOptions
            {
                get { return new HashSet<string> { "/language:", "/lane:" }; }
            }
            protected override HashSet<string> _RequiredOptions
            {
                get { return new HashSet<string>() { }; }
            }

            public String _LanguageCode
            {
                get
                {
                    return GetOptionValue("/language:", "en-US");
                }
            }

            public Int32 _LaneID
            {
                get
                {
                    Int32 result;
                    // A missing or unparsable lane value gives -1: "/lane:abc" yields -1 and
                    // "/lane:3" yields 3.
                    if (Int32.TryParse(GetOptionValue("/lane:", "-1"), out result) == false)
                        return -1;
                    return result;

                }
            }

            public Boolean _IsSupport
            {
                get
                {
                    return GetFlag("--support");
                }
            }

            public Boolean _IsStandalone
            {
                get
                {
                    // The viewer counts as standalone unless --integrated is passed.
                    return GetFlag("--integrated") == false;
                }
            }
        }
        #endregion Nested

        private static readonly Boolean IsDebug = false;
        private static readonly Boolean IsInstall = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            TraceLine("Main entered");
            Application.SetCompatibleTextRenderingDefault(false);

            Environment.Environment.readFromRegistry();
            WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");
            StrID.Initialize();
            ISpecLog.init(97);

            // IsDebug is false, so the crash handlers are always installed.
            if (IsDebug == false)
            {
                Application.ThreadException += Event_Application_ThreadException;
                // CatchException routes UI-thread exceptions to the ThreadException handler above
                // instead of the default WinForms error dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += Event_CurrentDomain_UnhandledException;
            }

            Kernel32Dll.TurnOffExceptionGobbling();

            var options = new Options();
            var argResult = options.ProcessArgumentList(args);
            // An argument error is reported in a message box and ends the process before any form
            // is created.
            if (argResult._IsError)
            {
                TraceLine("Error: " + argResult._ErrorMessage);
                MessageBox.Show("Argument error when opening defect db viewer: " + argResult._ErrorMessage);
                return;
            }

            var ls = new LanguageSettings { _LanguageCode = options._LanguageCode };
            CurrentLanguageSettings._LanguageSettings = ls;
            LanguageHelper.GetSelectedLanguage();

            Positioning.SystemScreenIndex = SeriesV.UserInterface.SystemScreenIndex.Value;
            Positioning.UseDefaultScreen();

            FormDefectDBViewer viewer = new FormDefectDBViewer(
                        laneID_: options._LaneID,
                        isStandalone_: options._IsStandalone,
                        isSupport_: options._IsSupport);
            // In integrated mode the window stays on top; a standalone viewer does not.
            viewer.TopMost = (options._IsStandalone == false);

            if (viewer._StartupOK)
            {
                Application.Run(viewer);
            }

            TraceLine("Main exits");
        }

        private static void Event_Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExitOnException("Thread Exception", e.Exception);
        }

        private static void Event_CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExitOnException("Unhandled Exception", e.ExceptionObject);
        }

        private static void ExitOnException(String caller, Object exceptionObject)
        {
            // The file time in the name gives each crash its own log file.
            String dest =
                    "C:\\Selmerix\\Logs\\post_mortem-defect-db-viewer-" +
                    DateTime.Now.ToFileTime() + ".log";

            using (StreamWriter sw = new StreamWriter(dest))
            {
                sw.WriteLine("Fatal crash on Defect DB Viewer, Time = " + DateTime.Now);
                // Flushing after each write keeps the earlier lines on disk if a later write
                // fails.
                sw.Flush();
                sw.WriteLine(caller);
                sw.Flush();

                String err;
                // For a non-Exception object, its type and ToString are logged; for null, only the
                // unknown-object text is written.
                if (exceptionObject is Exception)
                    err = ExceptionTracker.getFullInfo(exceptionObject as Exception);
                else
                {
                    err = "Unknown exception object. ";
                    if (exceptionObject != null)
                    {
                        err += "Type: " + exceptionObject.GetType().Name + "\r\n";
                        err += "Value: " + exceptionObject.ToString() + "\r\n";
                    }
                }
                sw.Write(err);
                sw.Flush();
            }

            // Exit is requested only after the log file is closed.
            Application.Exit();
        }

        private static void TraceLine(string sFmt, params object[] args)
        {
            DebugOut.TraceLine("DefectDB.Program", sFmt, args);
        }
    }
}

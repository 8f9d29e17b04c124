namespace SnapshotSampling
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Environment;
    using GUIElementsLib;
    using WelsaRia;
    using Logging;
    using Misc.CommandLine;
    using Misc.Exceptions;
    using Misc.Intellispec;
    using Selmerix.Localization;
    using Screens;
    using Utility;

    /// <summary>
    /// Program for showing snapshot sampling reports.
    /// Looks like the traditional snapshot report but also has a button to copy all images to a drive with Save As.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// For a shut down event, to allow the main screen to turn off this program.
        /// </summary>
        private static string s_sShutDownSnapshotReportsEventName;
        private static readonly bool IsDebug = false;
        private static readonly bool IsInstall = false;
        private static EventWaitHandle s_whShutDownSnapshotReports = null;

        /// <summary>
        /// Command line options.
        /// </summary>
        private class Options : CommandLineOptions
        {
            public string _LanguageCode
            {
                get
                {
                    return GetOptionValue("/language:", "en-US");
                }
            }

            public int _LaneID
            {
                get
                {
                    int nLaneID;
                    // A missing or non-numeric /lane: value both give -1.
                    bool bOK = Int32.TryParse(GetOptionValue("/lane:", "-1"), out nLaneID);
                    return bOK ? nLaneID : -1;
                }
            }

            public bool _IsSupport
            {
                get
                {
                    return GetFlag("--support");
                }
            }

            public bool _IsStandalone
            {
                get
                {
                    // Standalone is the default; only the --integrated flag turns it off, and
                    // integrated mode makes the main form TopMost.
                    return !GetFlag("--integrated");
                }
            }

            protected override HashSet<string> _RecognizedFlags
            {
                get { return new HashSet<string> { "--support", "--integrated" }; }
            }

            protected override HashSet<string> _RecognizedOptions
            {
                get { return new HashSet<string> { "/language:", "/lane:" }; }
            }

            protected override HashSet<string> _RequiredOptions
            {
                get { return new HashSet<string>(); }
            }
        }

        /// <summary>
        /// Standard Windows Forms entry point.
        /// </summary>
        /// <param name="args">Program arguments.</param>
        [STAThread]
        private static void Main(string[] args)
        {

            TraceLine("Main entered");
            Application.SetCompatibleTextRenderingDefault(false);
            global::Environment.Environment.readFromRegistry();
            PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");
            StrID.Initialize();
            ISpecLog.init(90);

            // With these readonly flags false, unhandled exceptions always route to
            // ExitOnException instead of the default crash dialog.
            if (!IsDebug)
            {
                Application.ThreadException += new ThreadExceptionEventHandler(Event_Application_ThreadException);
                // Must be set before any form or control is created, so it precedes the main form.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Event_CurrentDomain_UnhandledException);
            }

            #region "Process command line"
            Options argv = new Options();
            CommandLineResult result = argv.ProcessArgumentList(args);
            if (result._IsError)
            {
                TraceLine("Error: " + result._ErrorMessage);
                MessageBox.Show("Argument error when opening snapshot sampling reports: " + result._ErrorMessage);
                return;
            }
            #endregion
            // Language must be set before the form is built so its text is localized.
            CurrentLanguageSettings._LanguageSettings = new LanguageSettings { _LanguageCode = argv._LanguageCode };
            LanguageHelper.GetSelectedLanguage(); // Force API updates
            Positioning.SystemScreenIndex = global::Environment.SeriesV.UserInterface.SystemScreenIndex.Value;
            Positioning.UseDefaultScreen();

            // The process id makes the event name unique per running instance, so a controller can
            // address this one instance.
            Program.s_sShutDownSnapshotReportsEventName = "ISPEC_SnapshotReportsShutDownEvent" + Process.GetCurrentProcess().Id;
            GuiUtility.SetShuttingDownEventName(Program.s_sShutDownSnapshotReportsEventName);

            using (FormGenerateSnapshotReport mainForm = new FormGenerateSnapshotReport(argv._LaneID, argv._IsStandalone, argv._IsSupport, SnapshotPermissions.All))
            {
                mainForm.TopMost = !argv._IsStandalone;
                // If the form failed during construction, the message loop never starts and the
                // form is just disposed.
                if (mainForm._StartupOK)
                {
                    Application.Run(mainForm);
                }
            }

            TraceLine("Main exits");
        }

        /// <summary>
        /// Thread exception handler.
        /// </summary>
        /// <param name="sender">Source of exception.</param>
        /// <param name="e">Thread exception arguments.</param>
        private static void Event_Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExitOnException("Thread Exception", e.Exception);
        }

        /// <summary>
        /// Unhandled exception handler.
        /// </summary>
        /// <param name="sender">Source of exception.</param>
        /// <param name="e">Unhandled exception arguments.</param>
        private static void Event_CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExitOnException("Unhandled Exception", e.ExceptionObject);
        }

        /// <summary>
        /// Exits program on a fatal exception, after trying to write out a log file.
        /// </summary>
        /// <param name="caller">Source of exception.</param>
        /// <param name="exceptionObject">Exception arguments.</param>
        private static void ExitOnException(string caller, object exceptionObject)
        {
            // We don't give a lot of details, because this could be anything from file access problems
            // to a memory error. May be most constructive to restart entire PC.
            string sPostMortem = ProjectFileLocations.SystemLogDirectory;
            try
            {
                // A failure to create the folder is ignored; the writer below then throws, and
                // that exception is not caught here.
                if (!Directory.Exists(sPostMortem))
                {
                    Directory.CreateDirectory(sPostMortem);
                }
            }
            catch
            { }

            // The file time in the name keeps each crash log distinct; SystemLogDirectory ends
            // without a separator.
            string sPostMortemFile = sPostMortem + "\\post_mortem-snapshot-sampling-" + DateTime.Now.ToFileTime() + ".log";
            using (StreamWriter sw = new StreamWriter(sPostMortemFile))
            {
                sw.WriteLine("Fatal crash on Snaphot Sampling Reports, Time = " + DateTime.Now);
                // Flushing after each part keeps what was written if a later step fails.
                sw.Flush();
                sw.WriteLine(caller);
                sw.Flush();
                string sInfo;
                // ExceptionObject is typed object and may be a non-Exception or null, so both are
                // handled.
                if (exceptionObject is Exception)
                {
                    sInfo = ExceptionTracker.getFullInfo((Exception)exceptionObject);
                }
                else
                {
                    sInfo = "Unknown exception object. ";
                    if (exceptionObject != null)
                    {
                        sInfo += "Type: " + exceptionObject.GetType().Name + "\r\n";
                        sInfo += "Value: " + exceptionObject.ToString() + "\r\n";
                    }
                }

                sw.Write(sInfo);
                sw.Flush();
            }

            // Exit only asks message loops to end; it does not stop other threads.
            Application.Exit();
        }

        /// <summary>
        /// Creates the shut down event for an external process to stop this process.
        /// </summary>
        internal static void PrepareShutDown()
        {
            if (s_whShutDownSnapshotReports == null)
            {
                // ManualReset keeps the event signalled for any later waiter; creating it only
                // once keeps a single handle for the process.
                s_whShutDownSnapshotReports = new EventWaitHandle(false, EventResetMode.ManualReset, Program.s_sShutDownSnapshotReportsEventName);
                s_whShutDownSnapshotReports.Set(); // Allow other side to stop waiting thread
            }
        }

        /// <summary>
        /// Trace for this file only.
        /// </summary>
        /// <param name="sFmt">Format string.</param>
        /// <param name="args">Parameters..</param>
        private static void TraceLine(string sFmt, params object[] args)
        {
            DebugOut.TraceLine("SnpShot.Program", sFmt, args);
        }
    }
}

/*
 * Starts the restore wizard as a single instance and exits with 0 if another process with the same
 * executable name is already running. Outside debug mode it installs crash handlers, then reads
 * registry settings, sets up logging in the auxiliary log directory, parses the /language: option
 * and runs the wizard form until it closes. Exceptions caught in Main or reported through the
 * thread and domain handlers are written to a post-mortem log in the system log directory, after
 * which Application.Exit is called. Main builds a per-process shutdown event name that
 * PrepareShutDown later uses to signal a named event, so PrepareShutDown depends on Main having
 * run first. The TraceLine helpers send messages to DebugOut under the "RestoSupp" tag when the
 * tracing flag is set, or always when forced.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using Environment;
using Misc.Intellispec;
using Logging;
using GUIElementsLib;

namespace RestoreSupportPackage
{
    static class Program
    {
        /// <summary>
        /// When true, Main skips installing the crash handlers, so unhandled exceptions keep their
        /// default behaviour instead of being written to a post-mortem log.
        /// </summary>
        private static readonly bool IsDebug = false;

        /// <summary>
        /// Main sets this from the process id before the wizard runs, and PrepareShutDown passes it
        /// to the named EventWaitHandle, so the event only has its intended name after Main has set
        /// it.
        /// </summary>
        private static String s_sShutDownRestoreSupportPackageEventName;
        /// <summary>
        /// Stays null until the first PrepareShutDown call creates it, and that null check keeps
        /// repeated calls from creating or setting the event again.
        /// </summary>
        private static EventWaitHandle s_whShutDownRestoreSupportPackage = null;


        /// <summary>
        /// Looks up processes by the executable's file name without its extension. The current
        /// process is always among them, so more than one match means another copy: with two
        /// instances running, Length is 2 and the method returns true.
        /// </summary>
        private static bool AnotherCopyOfThisAppRunning()
        {
            Process[] processes;
            String processName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            processes = Misc.UtilityClasses.ProcessUtility.GetProcessesByName(processName);
            bool anotherRunning = processes.Length > 1;
            return anotherRunning;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static Int32 Main(string[] args)
        {
            // A second copy leaves before handlers, logging or the form are set up; the forced
            // trace is emitted whatever tracing flags are active.
            if (AnotherCopyOfThisAppRunning())
            {
                TraceLine_Forced(" Previous instance of RestoreSupportPackage");
                return 0;
            }
            if (!IsDebug)
            {
                // With CatchException, exceptions on the UI thread go to this handler instead of
                // the default dialog, while the AppDomain handler covers exceptions that escape
                // other threads.
                Application.ThreadException += new ThreadExceptionEventHandler(Event_Application_ThreadException);
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Event_CurrentDomain_UnhandledException);
            }

            

            try
            {

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Environment.Environment.readFromRegistry();

                WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");

                String auxPath = ProjectFileLocations.AuxiliaryLogDirectory;

                // The directory must exist before the localization temporary-ID folder and the log
                // file are pointed into it.
                if (!Directory.Exists(auxPath))
                {
                    Directory.CreateDirectory(auxPath);
                }
                Selmerix.Localization.Settings.SetTemporaryIDsDir(auxPath);
                Logging.Log.LogFileName fn = new Log.LogFileName(Path.Combine(auxPath, "RestoreISpecV.Log"), 0);

                Log log = new Log("restore system", fn, Log.WriteDefaultInitializers);
                Log.setDefaultLog(log);

                Selmerix.Localization.StrID.Initialize();

                PackageOptions opts = new PackageOptions();
                Misc.CommandLine.CommandLineResult result = opts.ProcessArgumentList(args);
                // When parsing fails, the error message is traced and the parser's error code
                // becomes the process exit code, and no window is shown.
                if(!result._IsOK)
                {
                    Trace.WriteLine(result._ErrorMessage);
                    return result._ErrorCode;
                }
                // Falls back to "en-US" when no /language: option was given.
                CurrentLanguageSettings._LanguageSettings = new LanguageSettings { _LanguageCode = opts._LanguageCode };

                Screens.Positioning.UseDefaultScreen();

                // Holds true when /language: was absent from the command line, and this value is
                // what the wizard form receives.
                bool languagePassedCommandLine = !opts._LanguageCodePassedOnCommandLine;


                // Appending the process id keeps each instance's event name distinct; for example,
                // process 4312 gets "ISPEC-RestoreSupportPackage-ShutDownEvent4312".
                s_sShutDownRestoreSupportPackageEventName = "ISPEC-RestoreSupportPackage-ShutDownEvent" + Process.GetCurrentProcess().Id; 
                Utility.GuiUtility.SetShuttingDownEventName(  s_sShutDownRestoreSupportPackageEventName);

                // Application.Run blocks until the wizard form closes, and only then does Main
                // return 0.
                Application.Run(new frmRestoreSupportPackageWizard(languagePassedCommandLine));
                return 0;

            }
            catch (Exception ex)
            {
                // ExitOnException writes the crash log and calls Application.Exit, and Main then
                // falls through and returns -1.
                Program.ExitOnException("Final Catch", ex);
            }
            return -1;
        }

        /// <summary>
        /// Creates the named manual-reset event unsignalled and sets it at once, so it stays
        /// signalled for any code that opens the same name and waits on it.
        /// </summary>
        internal static void PrepareShutDown()
        {
            if (s_whShutDownRestoreSupportPackage == null)
            {
                s_whShutDownRestoreSupportPackage = new EventWaitHandle(false, EventResetMode.ManualReset, s_sShutDownRestoreSupportPackageEventName);
                s_whShutDownRestoreSupportPackage.Set();
            }

        }

        /// <summary>
        /// Accepts only the /language: option, with no required options and no flags. Each getter
        /// builds a new set on every call.
        /// </summary>
        class PackageOptions : Misc.CommandLine.CommandLineOptions
        {
            public String _LanguageCode
            {
                get
                {
                    return GetOptionValue("/language:", "en-US");

                }
            }
            public bool _LanguageCodePassedOnCommandLine
            {
                get
                {
                    return IsOptionPresent("/language:");

                }
            }

            protected override HashSet<string> _RecognizedOptions
            {
                get { return new HashSet<string>() {"/language:"}; }
            }

            protected override HashSet<string> _RequiredOptions
            {
                get { return new HashSet<string>(); }
            }

            protected override HashSet<string> _RecognizedFlags
            {
                get { return new HashSet<string>(); }
            }


            protected override HashSet<string> _RequiredFlags
            {
                get { return new HashSet<string>(); }
            }
        }
        static void Event_Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {

            Program.ExitOnException("Thread Exception", e.Exception);

        }
        static void Event_CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception, which is why
            // ExitOnException accepts object.
            Program.ExitOnException("Unhandled Exception", e.ExceptionObject);
                
            
        }


        static private void ExitOnException(String caller, object exceptionObject)
        {
            // DateTime.ToFileTime counts 100-nanosecond ticks, so crashes at different moments get
            // distinct file names. The path is joined with a literal backslash.
            String sFullFileName = GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\post_mortem-support-packaging-" + DateTime.Now.ToFileTime() + ".log";

            using (StreamWriter sw = new StreamWriter(sFullFileName))
            {
                sw.WriteLine("Fatal crash in SupportPacking, Time = " + DateTime.Now);
                // Flushing after each write puts the header and caller on disk before getFullInfo
                // or ToString runs, so that text survives even if one of those throws.
                sw.Flush();
                sw.WriteLine(caller);
                sw.Flush();

                String msg;
                // An object that is not an Exception is logged with its type name and ToString
                // value, and a null object logs only the generic line.
                if (exceptionObject is System.Exception)
                {
                    msg = Misc.Exceptions.ExceptionTracker.getFullInfo(exceptionObject as System.Exception);
                }
                else
                {
                    msg = "Unknown exception object. ";
                    if (exceptionObject != null)
                    {
                        msg = msg + "Type: " + exceptionObject.GetType().Name + "\r\n";
                        msg = msg + "Value: " + exceptionObject.ToString() + "\r\n";
                    }

                }

                sw.Write(msg);
                sw.Flush();
            }
            // The crash file is already closed by the using block when the application is asked to
            // exit.
            Application.Exit();
        }

        internal static void TraceLine(String fmt, params Object[] args)
        {
            Program.TraceLine(TracingFlags.RestoreSupportPackage, fmt, args);
        }


        internal static void TraceLine_Forced(String fmt, params Object[] args)
        {
            Program.TraceLine(TracingFlags.ALL, fmt, args);
        }

        internal static void TraceLine(TracingFlags flags, String fmt, params Object[] args)
        {
            // The message is emitted when Tracing reports the flag as set, or unconditionally when
            // the flags equal ALL, which is how TraceLine_Forced bypasses the check.
            if ((Tracing.FlagsSet(flags) == true) || (long)flags == (long)TracingFlags.ALL)
            {
                DebugOut.TraceLine("RestoSupp", fmt, args);
            }
        }


    }
}

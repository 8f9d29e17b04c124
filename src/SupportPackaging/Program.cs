using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using Selmerix.Localization;
using System.Windows.Forms;
using System.IO;

namespace SupportPackaging
{
    static class Program
    {
        #region -- Runtime Resource Fields --

        /// <summary>
        /// Same as the Debug flag for the project.
        /// </summary>
        static readonly bool IsDebug  =
#if DEBUG
            true;
#else
            false;
#endif

        private static EventWaitHandle s_whShutDownSupportPackaging = null;
        private static string s_sShutDownSupportPackagingEventName;

        #endregion -- Runtime Resource Fields --
        #region -- Startup --

        [STAThread]
        static int Main(string[] args)
        {
            if (!IsDebug)
            {
                // Add the event handler for handling UI thread exceptions to the event.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Event_Application_ThreadException);

                // Set the unhandled exception mode to force all Windows Forms errors to go through the handler.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                // Add the event handler for handling non-UI thread exceptions to the event.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Event_CurrentDomain_UnhandledException);
            }
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Environment.Environment.readFromRegistry();

                // determine the location to search for string resources
                WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");
                Selmerix.Localization.StrID.Initialize();

                PackageOptions opts = new PackageOptions();

                Misc.CommandLine.CommandLineResult cmdResult = opts.ProcessArgumentList(args);

                if (!cmdResult._IsOK)
                {
                    Trace.WriteLine(cmdResult._ErrorMessage);
                    return cmdResult._ErrorCode;
                }
                Misc.Intellispec.CurrentLanguageSettings._LanguageSettings =
                    new Misc.Intellispec.LanguageSettings() { _LanguageCode = opts._LanguageCode };

                // set the current screen to the default screen
                Screens.Positioning.UseDefaultScreen();

                s_sShutDownSupportPackagingEventName =
                    "ISPEC-SupportPackaging-ShutDownEvent" + Process.GetCurrentProcess().Id;
                Utility.GuiUtility.SetShuttingDownEventName(s_sShutDownSupportPackagingEventName);
                IsStandalone = true;
                Application.Run(new FormSupportWizard(true));
                return 0;
            }
            catch (Exception ex)
            {
                ExitOnException("Final Catch", ex);
            }

            return -1;
        }

        internal static void PrepareShutDown()
        {
            if (s_whShutDownSupportPackaging == null)
            {
                s_whShutDownSupportPackaging = new EventWaitHandle(
                    false,
                    EventResetMode.ManualReset,
                    s_sShutDownSupportPackagingEventName);
                s_whShutDownSupportPackaging.Set();
            }
        }

        internal static bool IsStandalone;
        #endregion -- Startup --

        #region -- Execption Handlers --

        private static void Event_Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExitOnException("Thread Exception", e.Exception);
        }

        private static void Event_CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExitOnException("Unhandled Exception", e.ExceptionObject);
        }

        static void ExitOnException(string caller, object exceptionObject)
        {
            string postMortemLogFile = GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\post_mortem-support-packaging-" + DateTime.Now.ToFileTime() + ".log";
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(postMortemLogFile))
            {
                sw.WriteLine("Fatal crash in SupportPacking, Time = " + DateTime.Now);
                sw.Flush();
                sw.WriteLine(caller);
                sw.Flush();
                string outputStr;

                Exception ex = exceptionObject as Exception;
                if (ex != null)
                {
                    outputStr = Misc.Exceptions.ExceptionTracker.getFullInfo(ex);
                }
                else
                {
                    outputStr = "Unknown exception object. ";
                    if (exceptionObject != null)
                    {
                        outputStr += "Type: " + exceptionObject.GetType().Name + "\r\n";
                        outputStr += "Value: " + exceptionObject.ToString() + "\r\n";
                    }
                }

                sw.Write(outputStr);
                sw.Flush();
            }

            // Exits the program when an exception is thrown.
            Application.Exit();
        }

        #endregion -- Execption Handlers --


        private class PackageOptions : Misc.CommandLine.CommandLineOptions
        {
            public string _LanguageCode
            {
                get { return GetOptionValue("/language:", "en-US"); }
            }
            protected override HashSet<string> _RecognizedOptions
            {
                get
                {
                    return new HashSet<string>()
                    {
                        "/language:"
                    };
                }
            }
            protected override HashSet<string> _RequiredOptions
            {
                get
                {
                    return new HashSet<string>();
                }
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
    }
}

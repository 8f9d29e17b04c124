/*
 * Entry point for the restore-support-package wizard. Main exits at once if another copy is
 * running, and outside debug installs crash handlers. It then loads environment settings and
 * localized resources, parses the optional /language: option and runs the wizard form. Any
 * exception that reaches the handlers or the final catch is written to a post-mortem log in the
 * system log directory before the application exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Environment;

using WelsaRia;

using Misc;
using Misc.CommandLine;
using Misc.Intellispec;

using Selmerix.Localization;

using Screens;


namespace RestoreSupportPackaging
{
    static class Program
    {
        /// <summary>
        /// Nothing in this class assigns it, so it keeps the default false and Main always installs
        /// the crash handlers.
        /// </summary>
        static readonly bool IsDebug;


        /// <summary>
        /// Recognizes only the /language: option; no flags are accepted and nothing is required.
        /// </summary>
        private class PackageOptions : CommandLineOptions
        {
            // /language:en-US
            public string _LanguageCode
            {
                // Falls back to en-US when the option is absent.
                get { return GetOptionValue("/language:", "en-US"); }
            }

            protected override HashSet<string> _RecognizedOptions
            {
                get { return new HashSet<string>() { "/language:" }; }
            }
            protected override HashSet<string> _RequiredOptions
            {
                get { return new HashSet<string>(); }
            }
            protected override HashSet<string> _RecognizedFlags
            {
                get { return new HashSet<string>() { }; }
            }
            protected override HashSet<string> _RequiredFlags
            {
                get { return new HashSet<string>(); }
            }

        }

        #region Only one Instance Logic
        private static bool AnotherCopyOfThisAppRunning()
        {
            //-- Any instance of our app, including this instance.
            String executableNameWithoutExtension = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            Process[] processes = Misc.UtilityClasses.ProcessUtility.GetProcessesByName(executableNameWithoutExtension);
            // The list includes this process, so a count above one means another copy is running.
            bool bIsAnotherCopyOfThanAppRunning = processes.Length > 1;
            return bIsAnotherCopyOfThanAppRunning;

        } 
        #endregion


        [STAThread]
        static int Main(string[] args)
        {
            // A duplicate launch returns 0 and shows no window.
            if (AnotherCopyOfThisAppRunning())
            {
                Trace.WriteLine(" Previous instance of RestoreSupportPackage");
                return 0;
            }
            if (!IsDebug)
            {
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Event_Application_ThreadException);
                // SetUnhandledExceptionMode must be called before any form or control is created,
                // which is why this runs first in Main.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                // Catches exceptions on threads other than the UI thread, which ThreadException
                // does not cover.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Event_CurrentDomain_UnhandledException);
            }

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Environment.Environment.readFromRegistry();

                PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");
                StrID.Initialize();


                PackageOptions options = new PackageOptions();
                CommandLineResult result = options.ProcessArgumentList(args);
                // Bad arguments are traced, and the parser's own error code is returned without
                // showing the form.
                if (!result._IsOK)
                {
                    Trace.WriteLine(result._ErrorMessage);
                    return result._ErrorCode;
                }

                // The language is set before the wizard form is constructed.
                CurrentLanguageSettings._LanguageSettings = new LanguageSettings()
                {
                    _LanguageCode = options._LanguageCode
                };

                Positioning.UseDefaultScreen();

                // Passing true makes the form listen for print-screen requests and place itself on
                // screen.
                Application.Run(new frmRestoreSupportPackageWizard(true));
                return 0;
            }
            catch (Exception ex)
            {
                ExitOnException("Final Catch", ex);
            }
            // Reached only after the final catch has logged the failure.
            return -1;

        }

        #region Exception Handlers


        private static void Event_Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExitOnException("Thread Exception", e.Exception);
        }

        private static void Event_CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExitOnException("Unhandled Exception", e.ExceptionObject);
        }
        #endregion


        /// <summary>
        /// Writes one log file per crash: the name carries DateTime.Now.ToFileTime(), a count of
        /// 100-nanosecond ticks, so two crashes rarely share a name. The file holds the time, the
        /// caller label and the exception details.
        /// </summary>
        private static void ExitOnException(string caller, object exceptionObject)
        {
            string sFilename = GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\post_mortem-support-packaging-" + DateTime.Now.ToFileTime() + ".log";
            using (StreamWriter writer = new StreamWriter(sFilename))
            {
                writer.WriteLine("Fatal crash in SupportPacking, Time = " + DateTime.Now);
                // Flushing after each part keeps what was already written if a later step throws.
                writer.Flush();

                writer.WriteLine(caller);
                writer.Flush();

                string sMessage;
                // The domain handler's ExceptionObject can be any object; a value that is not an
                // Exception is logged by type and ToString, and null logs only the prefix.
                if (exceptionObject is Exception)
                {
                    sMessage = Misc.Exceptions.ExceptionTracker.getFullInfo((Exception)exceptionObject);
                }
                else
                {
                    sMessage = "Unknown exception object. ";
                    if (exceptionObject != null)
                    {
                        sMessage += "Type: " + exceptionObject.GetType().Name + "\r\n";
                        sMessage += "Value: " + exceptionObject.ToString() + "\r\n";
                    }
                }
                writer.Write(sMessage);
                writer.Flush();
            }
            // Ends the message loop; when called from the final catch, Main then returns -1.
            Application.Exit();
        }



    }
}

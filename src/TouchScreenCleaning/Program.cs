/*
 * Starts the screen-cleaning program in one of two modes and keeps its timing settings. Main
 * initializes resources, registry settings, localization, logging and screen positioning, parses
 * the command line and sets the current language. With no arguments it calls Launcher.Launch,
 * which shows the settings dialog and starts this same executable again with /Language, /T1 and
 * /T2 arguments. With arguments it copies the /T1 and /T2 times into a Settings object and runs
 * FormMaskScreen with it. Settings also reads and writes its two times in a per-user last-settings
 * file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Selmerix.Localization;
using Logging;
using Misc;
using Misc.CommandLine;
using Misc.Exceptions;
using Misc.Intellispec;

namespace TouchScreenCleaning
{
    public class Settings
    {
        public bool HasBiometricReader = false;
        public bool Standalone = false;

        public int InitialTime_seconds = 300;
        public int ContinueTime_seconds = 120;
		
		/// <summary>
		/// Static, so every Settings instance reads and writes the same file, whose path is built
		/// once when the type is first used.
		/// </summary>
		static string LastSettingsFile = Path.Combine(
			GUIElementsLib.ProjectFileLocations.BuildLastSettingPath(),
			"TouchScreenCleaning.last-settings"
			);

        internal void RestoreFromFile()
        {
            try
            {
                // The dictionary is seeded with the defaults so both keys are present for the
                // casts below, whether or not the file holds them.
                var setdata = new Dictionary<string, object>();
                setdata["InitialSeconds"] = 300;
                setdata["ContinueSeconds"] = 120;
				
				Misc.File.Settings.ReadValuesOrDefaultForUser(
					LastSettingsFile,
					CurrentUser._UserName,
					setdata
					);

                // The stored values are unboxed as int, so they must come back as boxed ints.
                this.InitialTime_seconds  = (int)setdata["InitialSeconds"];
                this.ContinueTime_seconds = (int)setdata["ContinueSeconds"];
            }
            catch (Exception ex)
            {
                // If the read fails, both fields keep their previous values; the exception is
                // rethrown only when the handler returns true.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        internal void SaveToFile()
        {
            try
            {
                var setdata = new Dictionary<string, object>();
                // Uses the same key names as RestoreFromFile so a saved file can be read back.
                setdata["InitialSeconds"] = this.InitialTime_seconds;
                setdata["ContinueSeconds"] = this.ContinueTime_seconds;
				
				Misc.File.Settings.WriteValuesForUser(
					LastSettingsFile,
					CurrentUser._UserName, 
					setdata
					);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
	}

    static class Program
    {
		public static readonly bool IsDebug = WelsaRia.Vortex.VortexOptions.isDebug;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            DebugOut.SetSpecialHeader("CleanScreen");

            TraceLine("Program starts (Main)");
            Application.SetCompatibleTextRenderingDefault(false);
            WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");
            Environment.Environment.readFromRegistry();
            Selmerix.Localization.StrID.Initialize();
            Logging.ISpecLog.init(96);

            // The system screen index is set before UseDefaultScreen, so the default screen is
            // chosen from that index.
            Screens.Positioning.SystemScreenIndex = Environment.SeriesV.UserInterface.SystemScreenIndex.Value;
            Screens.Positioning.UseDefaultScreen();

            IntellispecResources.Initializer.InitializeAll();

            Options options = new Options();
            CommandLineResult cmdResult = options.ProcessArgumentList(args);

            // A bad command line is logged; only debug builds stop with an exception, while others
            // carry on with the getters' defaults.
            if (!cmdResult._IsOK)
            {
                Trace.WriteLine(cmdResult._ErrorMessage);
                Log.writeIntErr(Msg.L("@Command line error: {0}", cmdResult._ErrorMessage));

                if (IsDebug)
                {
                    throw new ArgumentException("Command line error: " + cmdResult._ErrorMessage);
                }
            }

            var language = new LanguageSettings();
            language._LanguageCode = options._LanguageCode;
            CurrentLanguageSettings._LanguageSettings = language;

            // With no arguments this is the first, dialog-showing run; Launch passes a null
            // caller, so Settings.Standalone is set and --standalone is appended.
            if (args.Length == 0)
            {
                Launcher.Launch(null, false);
            }
            else
            {
				// A missing option falls back to its getter's default: for "/T1:60" alone,
				// InitialTime_seconds is 60 and ContinueTime_seconds is 120.
				var settings = new Settings();
				settings.ContinueTime_seconds = options._ContinueTime;
				settings.InitialTime_seconds  = options._InitialTime;
				
                // Blocks until the mask form closes, so "Program exits" is traced only afterwards.
                Application.Run(new FormMaskScreen(settings));
			}

            TraceLine("Program exits (Main)");
        }

        private class Options : CommandLineOptions
        {
            public string _LanguageCode
            {
                get { return base.GetOptionValue("/Language:", "en-US"); }
            }

            public int _InitialTime 
            {
                get { return base.GetOptionIntValue("/T1:", 300); }
            }
            public int _ContinueTime
            {
                get { return base.GetOptionIntValue("/T2:", 120); }
            }
            public bool _BiometricReaderPresent
            {
                get { return base.GetFlag("--BiometricReader"); }
            }
            public bool _IsStandalone
            {
                get { return base.GetFlag("--standalone"); }
            }

            /// <summary>
            /// The prefixes include the colon, matching the form "/T1:" + value that Launcher
            /// builds.
            /// </summary>
            protected override HashSet<string> _RecognizedOptions
            {
                get
                {
                    var set = new HashSet<string>();
                    set.Add("/Language:");
                    set.Add("/T1:");
                    set.Add("/T2:");
                    return set;
                }
            }

            protected override HashSet<string> _RequiredOptions
            {
                get { return new HashSet<string>(); }
            }

            protected override HashSet<string> _RecognizedFlags
            {
                get
                {
                    var set = new HashSet<string>();
                    set.Add("--BiometricReader");
                    set.Add("--standalone");
                    return set;
                }
            }
        }

        internal static bool IsTracing
        {
            get { return Tracing.FlagsSet(TracingFlags.TouchScreenCleaning); }
        }

        internal static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.CleanScreen, fmt, args);
        }

        internal static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags._Forced, fmt, args);
        }

        internal static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // The line is written when the given flags are set, or when their value as a long is
            // long.MaxValue, whatever the tracing settings.
            if (Tracing.FlagsSet(flags) || ((long)flags == long.MaxValue))
            {
                DebugOut.TraceLine("CleanScreen", fmt, args);
            }
        }
    }
}

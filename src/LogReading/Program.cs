/*
 * Starts the log reader. It parses the command line, sets the language and support mode, checks
 * that the named log has files to read, then runs the reader window on it. A bad argument or an
 * unreadable log shows a message box and returns 1 before any window opens. Otherwise the process
 * returns 0 once the window closes. The language code feeds both the localization settings and a
 * CultureInfo, so it has to be a culture name that CultureInfo accepts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Misc.CommandLine;
using Misc.Intellispec;
using Selmerix.Localization;
using PopupDialogLib;

namespace LogReading
{
    static class Program
    {
        /// <summary>
        /// The options LogReaderLauncher passes: /in:&lt;log&gt; (required) /language: /user:
        /// /lane-index: and the flags --support --wait-allow-debugger-attach --topmost.
        /// </summary>
        class Options : CommandLineOptions
        {
            protected override HashSet<string> _RecognizedOptions { get { return new HashSet<string> { "/in:", "/language:", "/user:", "/lane-index:" }; } }
            protected override HashSet<string> _RequiredOptions { get { return new HashSet<string> { "/in:" }; } }
            protected override HashSet<string> _RecognizedFlags { get { return new HashSet<string> { "--support", "--wait-allow-debugger-attach", "--topmost" }; } }

            public string _LogFile { get { return GetOptionValue("/in:", ""); } }
            public string _LanguageCode { get { return GetOptionValue("/language:", "en-US"); } }
            public string _User { get { return GetOptionValue("/user:", ""); } }
            /// <summary>
            /// Without /lane-index: the value is -1, so LogFileReader takes the file named or, if
            /// there is none, every lane of that name. A given index is 0-based, so 0 reads lane 1.
            /// </summary>
            public int _LaneIndex { get { return GetOptionIntValue("/lane-index:", -1); } }
            public bool _IsSupport { get { return GetFlag("--support"); } }
            public bool _WaitForDebugger { get { return GetFlag("--wait-allow-debugger-attach"); } }
            public bool _TopMost { get { return GetFlag("--topmost"); } }
        }

        /// <summary>
        /// Exits 0, or 1 on a bad argument or a log that cannot be read (after showing why).
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");
            StrID.Initialize();

            var options = new Options();
            CommandLineResult result = options.ProcessArgumentList(args);
            if (result._IsError)
            {
                PMessageBox.Show(Msg.L("@{0}", result._ErrorMessage), MessageBoxIcon.Stop);
                return 1;
            }

            // The language is set before CheckLogFile's message is translated at the stop box
            // below.
            CurrentLanguageSettings._LanguageSettings = new LanguageSettings { _LanguageCode = options._LanguageCode };
            ViewConfiguration._Language = new CultureInfo(options._LanguageCode);
            ViewConfiguration._AllowSupportMode = options._IsSupport;

            // The pause comes before the log is checked or read, so an attached debugger sees both
            // steps.
            if (options._WaitForDebugger)
                MessageBox.Show("LogReader waits: attach the debugger now, then press OK.");

            MsgS problem = LogFileReader.CheckLogFile(options._LogFile, options._LaneIndex);
            if (problem != null)
            {
                PMessageBox.Show(Msg.L("@{0} {1}", problem.ToTranslatedString(), options._LogFile), MessageBoxIcon.Stop);
                return 1;
            }

            // The same path and lane index passed to CheckLogFile go to the form, so it reads the
            // files that were just found.
            var form = new FormLogReader(options._LogFile, options._LaneIndex);
            form.TopMost = options._TopMost;
            Application.Run(form);
            return 0;
        }
    }
}

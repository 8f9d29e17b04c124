/*
 * Reads an optional /LaneCount argument and runs the crash notification form with that lane count,
 * after setting up tracing, visual styles, the resource assembly, string IDs and the log.
 * TraceLine and DumpException pass messages and exceptions to the shared debug output and the
 * default exception handler.
 */
using System;
using System.Windows.Forms;
using Logging;
using Misc.Exceptions;
using Misc.Intellispec;
using Selmerix.Localization;

namespace CrashNotificationDialog
{
    /// <summary>
    /// CrashNotificationDialog.exe /LaneCount:&lt;n&gt; (1..8): shows, for each lane, whether its
    /// real-time process crashed and its crash dump is being written (named events
    /// RTCrashDumpInProgressEvent1..n).
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Set when the class initializes, before Main runs, so it marks the process start.
        /// </summary>
        public static readonly DateTime _DtStarted = DateTime.Now;
        public static string _Version { get { return Application.ProductVersion; } }

        [STAThread]
        static void Main(string[] args)
        {
            DebugOut.SetSpecialHeader("CrashNotification");
            TraceLine("Program starts (Main)");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");
            StrID.Initialize();
            ISpecLog.init(ISpecLog.LogID_CrashNotificationDialog);

            // One lane when no /LaneCount argument is given.
            int laneCount = 1;
            foreach (string arg in args)
            {
                // The prefix matches in any case, so "/lanecount:3" gives 3; a non-number such as
                // "/LaneCount:x" makes TryParse set laneCount to 0, and the last matching argument
                // wins.
                if (arg.StartsWith("/LaneCount:", StringComparison.OrdinalIgnoreCase))
                    int.TryParse(arg.Substring("/LaneCount:".Length), out laneCount);
            }

            // The form opens the lanes' named events itself.
            Application.Run(new FormCrashNotification(laneCount, null));
            // Reached only after the form closes, since Application.Run blocks until then.
            TraceLine("Program exits (Main)");
        }

        internal static void TraceLine(string fmt, params object[] args)
        {
            DebugOut.TraceLine("CrashNotification", fmt, args);
        }

        internal static void DumpException(Exception x)
        {
            DefaultExceptionHandler.Handle(x);
        }
    }
}

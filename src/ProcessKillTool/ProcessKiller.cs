using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using GUIElementsLib;

namespace ProcessKillTool
{
    /// <summary>
    /// Finds and stops the processes of the system (Series V): the lane GUI and RT processes,
    /// System Overview, the crash notification dialog and the hang dump tool, named after their
    /// programs in ProjectFileLocations.
    /// </summary>
    public static class ProcessKiller
    {
        const int c_MaxLanes = 8;
        const int c_ExitWait_ms = 5000;

        static List<string> GetSeriesVProcessNames()
        {
            List<string> apps = new List<string>
            {
                ProjectFileLocations.LaneGUIApp,
                ProjectFileLocations.LaneRTApp,
                ProjectFileLocations.SystemOverviewApp,
                ProjectFileLocations.CrashNotificationDialogApp,
                ProjectFileLocations.HangDumpToolApp,
            };
            for (int i = 0; i < c_MaxLanes; ++i)
                apps.Add(ProjectFileLocations.GetNumberedLaneRTApp(i));
            return apps.ConvertAll(app_ => Path.GetFileNameWithoutExtension(app_.Replace('\\', '/')));
        }

        /// <summary>The running processes of the system; true when there is any.</summary>
        public static bool CheckForAnyProcessesRunning(out Process[] processes)
        {
            List<Process> found = new List<Process>();
            foreach (string name in GetSeriesVProcessNames())
                found.AddRange(Misc.UtilityClasses.ProcessUtility.GetProcessesByName(name));
            processes = found.ToArray();
            return processes.Length > 0;
        }

        /// <summary>Kills the running processes of the system and waits for them to exit.</summary>
        public static void EnsureNoSeriesVProcessesAlive()
        {
            Process[] processes;
            CheckForAnyProcessesRunning(out processes);
            foreach (Process process in processes)
            {
                try
                {
                    if (!process.HasExited)
                        process.Kill();
                    process.WaitForExit(c_ExitWait_ms);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ProcessKiller: " + Misc.UtilityClasses.ProcessUtility.GetProcessName(process) + " [" + process.Id + "]: " + ex.Message);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using Misc.Computer;
using Misc.Intellispec;

namespace Lane_GUI
{
    /// <summary>
    /// What the programs of the station tell each other about a shut-down: whether one was asked
    /// for and by whom, each program's flags, and the resources (drives, default printer) still
    /// at hand while shutting down. SetData gives this program's own data at its start.
    /// </summary>
    public class GlobalDataExchange
    {
        [Flags]
        public enum ProcessFlags
        {
            None = 0,
            /// <summary>The program prints its reports when it is shut down.</summary>
            ReportEnabled = 1 << 0,
        }

        private static readonly GlobalDataExchange s_instance = new GlobalDataExchange();
        private readonly Dictionary<ProcessType, ProcessFlags> m_processFlags = new Dictionary<ProcessType, ProcessFlags>();
        private ShutDownCaller? m_shutDownCaller;
        private SystemResources m_shutDownResources;

        public static GlobalDataExchange Instance()
        {
            return s_instance;
        }

        /// <summary>This program (a lane's GUI) reports on shut-down, with every drive and the default printer at hand.</summary>
        public void SetData()
        {
            m_processFlags[ProcessType.GUI] = ProcessFlags.ReportEnabled;
            m_shutDownResources = new SystemResources { Drives = LetterDrives.PossibleDrives(), DefaultPrinter = true };
        }

        public bool IsShutDownRequested(out ShutDownCaller caller)
        {
            caller = m_shutDownCaller ?? default(ShutDownCaller);
            return m_shutDownCaller.HasValue;
        }

        public ProcessFlags GetProcessFlags(ProcessType process)
        {
            ProcessFlags flags;
            return m_processFlags.TryGetValue(process, out flags) ? flags : ProcessFlags.None;
        }

        public SystemResources GetShutDownResourcesAvailable()
        {
            return m_shutDownResources ?? new SystemResources { Drives = new LetterDrives() };
        }
    }
}

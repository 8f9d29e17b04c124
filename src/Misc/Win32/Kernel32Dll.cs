using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Misc.Win32
{
    /// <summary>
    /// The kernel32 calls the programs make. Where the runtime offers the same (timers, thread id,
    /// flushing to disk) it is used, so they work on every system; the rest calls kernel32 on
    /// Windows.
    /// </summary>
    public static class Kernel32Dll
    {
        static bool IsWindows { get { return System.Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        public static bool QueryPerformanceCounter(out long ticks)
        {
            ticks = Stopwatch.GetTimestamp();
            return true;
        }

        public static bool QueryPerformanceFrequency(out long frequency_Hz)
        {
            frequency_Hz = Stopwatch.Frequency;
            return true;
        }

        public static uint GetCurrentThreadId()
        {
#pragma warning disable 618
            return (uint)AppDomain.GetCurrentThreadId();
#pragma warning restore 618
        }

        /// <summary>Writes what the writer holds through to the disk.</summary>
        public static void FlushToDisk(StreamWriter sw)
        {
            sw.Flush();
            var fs = sw.BaseStream as FileStream;
            if (fs != null) fs.Flush(true);
        }

        /// <summary>The text of the last Win32 error of this thread.</summary>
        public static string GetLastErrorText()
        {
            int code = Marshal.GetLastWin32Error();
            return string.Format("{0} ({1})", new Win32Exception(code).Message, code);
        }

        [DllImport("kernel32.dll", EntryPoint = "CreateHardLink", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool CreateHardLinkW(string lpFileName, string lpExistingFileName, IntPtr lpSecurityAttributes);

        [DllImport("libc", EntryPoint = "link", SetLastError = true)]
        static extern int link(string oldpath, string newpath);

        /// <summary>Makes newFile a second name of existingFile.</summary>
        public static bool CreateHardLink(string newFile, string existingFile)
        {
            if (IsWindows) return CreateHardLinkW(newFile, existingFile, IntPtr.Zero);
            return link(existingFile, newFile) == 0;
        }

        const uint PROCESS_CALLBACK_FILTER_ENABLED = 0x1;

        [DllImport("kernel32.dll")]
        static extern bool GetProcessUserModeExceptionPolicy(out uint lpFlags);
        [DllImport("kernel32.dll")]
        static extern bool SetProcessUserModeExceptionPolicy(uint dwFlags);

        static uint s_savedPolicy;
        static bool s_policySaved;

        /// <summary>
        /// Makes exceptions in window callbacks reach the program's handlers instead of being
        /// swallowed by 64-bit Windows. Nothing to do elsewhere.
        /// </summary>
        public static bool TurnOffExceptionGobbling()
        {
            if (!IsWindows) return true;
            try
            {
                uint flags;
                if (!GetProcessUserModeExceptionPolicy(out flags)) return false;
                s_savedPolicy = flags;
                s_policySaved = true;
                return SetProcessUserModeExceptionPolicy(flags & ~PROCESS_CALLBACK_FILTER_ENABLED);
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        /// <summary>Puts back the policy TurnOffExceptionGobbling changed.</summary>
        public static void RestoreExceptionGobbling()
        {
            if (IsWindows && s_policySaved) SetProcessUserModeExceptionPolicy(s_savedPolicy);
        }

        /// <summary>True while one of the program's windows is the active one.</summary>
        public static bool MainWindowIsOnTop()
        {
            return System.Windows.Forms.Form.ActiveForm != null;
        }
    }

    /// <summary>The advapi32 calls that change the start mode of a Windows service.</summary>
    public static class Advapi32Dll
    {
        public enum ServiceStartType : uint
        {
            SERVICE_BOOT_START = 0,
            SERVICE_SYSTEM_START = 1,
            SERVICE_AUTO_START = 2,
            SERVICE_DEMAND_START = 3,
            SERVICE_DISABLED = 4,
        }

        public enum ServiceType : uint
        {
            SERVICE_NO_CHANGE = 0xFFFFFFFF,
        }

        public enum ServiceError : uint
        {
            SERVICE_NO_CHANGE = 0xFFFFFFFF,
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr OpenSCManager(string machineName, string databaseName, uint dwAccess);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, uint dwDesiredAccess);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool ChangeServiceConfig(IntPtr hService, uint nServiceType, ServiceStartType nStartType,
            uint nErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId,
            string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CloseServiceHandle(IntPtr hSCObject);
    }
}

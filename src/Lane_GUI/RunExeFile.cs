/*
 * Launches a shell command through cmd.exe as a hidden child process without waiting for it, and
 * signals cancellation through a named Win32 event called ExitNow. ExecuteCommand creates that
 * auto-reset, initially unsignaled event after starting the process. CancelExe later opens it by
 * name, sets it, and closes its own handle. Only code waiting on ExitNow reacts to the signal; the
 * process itself is handed back to the caller through theProcess.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Misc;


namespace Lane_GUI
{
    public class RunExeFile
    {

        [DllImport("Kernel32.dll", EntryPoint = "SetEvent", CharSet=CharSet.Auto)]
        static extern bool SetEvent(IntPtr hEvent);

        [DllImport("Kernel32.dll", EntryPoint = "OpenEvent", CharSet=CharSet.Auto)]
        static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("Kernel32.dll", EntryPoint = "CloseHandle", CharSet=CharSet.Auto)]
        static extern bool CloseHandle(IntPtr hObject);

        [DllImport("Kernel32.dll", EntryPoint = "CreateEvent", CharSet = CharSet.Auto)]
        static extern IntPtr CreateEvent(
            IntPtr lpEventAttributes,
            Boolean bManualReset,
            Boolean bInitialState,
            String lpName);


        IntPtr hShutdownEvent = IntPtr.Zero;
        const uint SYNCHRONIZE = 0x00100000;
        const uint STANDARD_RIGHTS_REQUIRED = 0x000F0000;
        /// <summary>
        /// Evaluates to 0x001F0003, the full access mask for an event object.
        /// </summary>
        const uint EVENT_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | SYNCHRONIZE | 0x3);


        /// <summary>
        /// Start the command without waiting for it to finish. 
        /// </summary>
        /// <param name="Command">Command to be executed</param>
        /// <returns>0.</returns>
        public int ExecuteCommand(string Command, string workingDirectory, 
                                   ref Process theProcess)
        {
            int ExitCode;

            MassTrace.TraceLine("Command: {0},\r\n  Dir = {1}", Command, workingDirectory);

            ProcessStartInfo ProcessInfo;

            // /C makes cmd.exe run the command and then exit.
            ProcessInfo = new ProcessStartInfo("cmd.exe", "/C " + Command);
            ProcessInfo.WorkingDirectory = workingDirectory;

            ProcessInfo.CreateNoWindow = true;
            ProcessInfo.UseShellExecute = false;
            ProcessInfo.WindowStyle = ProcessWindowStyle.Hidden;

            theProcess = Process.Start(ProcessInfo);

            try
            {
                // Responding throws InvalidOperationException once the process has exited, which a
                // very short command can do before this line runs.
                MassTrace.TraceLine("theProcess.Responding = {0}", theProcess.Responding.ToString());
            }
            catch (InvalidOperationException)
            {
                MassTrace.TraceLine("theProcess has already exited");
            }

            CreateEvent(IntPtr.Zero, false, false, "ExitNow");

            // The return value is 0 whatever the command does; the caller must use theProcess for
            // its exit status.
            ExitCode = 0;

            return ExitCode;
        } // end of Execute method

        public bool CancelExe()
        {
            hShutdownEvent = OpenEvent(EVENT_ALL_ACCESS, false, "ExitNow");

            SetEvent(hShutdownEvent);

            System.Threading.Thread.Sleep(50);

            CloseHandle(hShutdownEvent);

            return true;
        }
    }
} // end of Lane_GUI namespace

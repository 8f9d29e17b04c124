using System;
using Misc.Intellispec;
using Misc.Intellispec;

namespace Misc.Win32
{
    public static class WindowsActivation
    {
        /// <summary>
        /// Only the V1 path is reached from here.
        /// </summary>
        public static void ForceForegroundWindow(IntPtr hWnd)
        {
            ForceForegroundWindow_V1(hWnd);
        }

        public static void ForceForegroundWindow_V1(IntPtr hWnd)
        {
            User32Dll.SetForegroundWindow(hWnd);
        }

        public static void ForceForegroundWindow_V2(IntPtr hWnd)
        {
            var activThreadId = User32Dll.GetWindowThreadProcessId(User32Dll.GetForegroundWindow(), IntPtr.Zero);
            var myThreadId = Kernel32Dll.GetCurrentThreadId();
            // When the foreground window belongs to another thread, the input queues are attached
            // around BringWindowToTop and ShowWindow, then detached. Failures on this path are not
            // traced.
            if (activThreadId != myThreadId)
            {
                User32Dll.AttachThreadInput(activThreadId, myThreadId, true);
                User32Dll.BringWindowToTop(hWnd);
                User32Dll.ShowWindow(hWnd, ShowWindow.SW_SHOW);
                User32Dll.AttachThreadInput(activThreadId, myThreadId, false);
            }
            else
            {
                var bb = User32Dll.BringWindowToTop(hWnd);
                // The error text is read right after the failed call, before anything else can
                // change the last error.
                if (!bb)
                    TraceLine("BringWindowToTop failed! message: " + Kernel32Dll.GetLastErrorText());
                User32Dll.ShowWindow(hWnd, ShowWindow.SW_SHOW);
            }
        }

        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.GUIActivation, fmt, args);
        }

        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }

        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // TracingFlags.All bypasses the flag check, so TraceLine_Forced always writes.
            if ((Tracing.FlagsSet(flags) || flags == TracingFlags.All))
            {
                DebugOut.TraceLine("GUIActivation", fmt, args);
            }
        }
    }
}

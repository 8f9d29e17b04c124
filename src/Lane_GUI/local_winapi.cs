// Added: the user32 calls that enum_windows makes (the visible top-level windows and their titles), which no
// file of the first commit declares.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lane_GUI
{
    internal static class local_winapi
    {
        public delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(EnumWindowsProc callback, int lParam);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string className, string windowName);

        /// <summary>The task bar, whose title is never taken for a program's window.</summary>
        public static readonly IntPtr statusbar = FindWindow("Shell_TrayWnd", null);
    }
}

/*
 * Brings a window forward and reads which window has focus. On Windows NT it calls user32; on
 * other platforms it falls back to Windows Forms. Each public method checks IsWindows on every
 * call and takes one of the two paths. The fallback can only reach controls of this process,
 * because it finds them by handle through Control.FromHandle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Misc.Win32
{
    /// <summary>The ShowWindow commands.</summary>
    public enum ShowWindow
    {
        SW_HIDE = 0,
        SW_SHOWNORMAL = 1,
        SW_SHOWMINIMIZED = 2,
        SW_SHOWMAXIMIZED = 3,
        SW_SHOWNOACTIVATE = 4,
        SW_SHOW = 5,
        SW_RESTORE = 9,
    }

    /// <summary>
    /// The user32 calls that bring a window to the front. Where there is no user32 (Mono on
    /// Linux) the window's form is activated instead.
    /// </summary>
    public static class User32Dll
    {
        /// <summary>
        /// True only for Win32NT; every other platform takes the Windows Forms branch of each
        /// method below.
        /// </summary>
        static bool IsWindows { get { return System.Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        static extern bool SetForegroundWindow_(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "BringWindowToTop", SetLastError = true)]
        static extern bool BringWindowToTop_(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern bool ShowWindow_(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        static extern IntPtr GetForegroundWindow_();
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        static extern uint GetWindowThreadProcessId_(IntPtr hWnd, IntPtr lpdwProcessId);
        [DllImport("user32.dll", EntryPoint = "AttachThreadInput")]
        static extern bool AttachThreadInput_(uint idAttach, uint idAttachTo, bool fAttach);

        /// <summary>
        /// Activates the form that holds the control with this handle. Returns false when the
        /// handle belongs to no control of this process or the control sits on no form.
        /// </summary>
        static bool ActivateForm(IntPtr hWnd)
        {
            Control c = Control.FromHandle(hWnd);
            Form f = c == null ? null : c.FindForm();
            if (f == null) return false;
            f.Activate();
            return true;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            return IsWindows ? SetForegroundWindow_(hWnd) : ActivateForm(hWnd);
        }

        public static bool BringWindowToTop(IntPtr hWnd)
        {
            return IsWindows ? BringWindowToTop_(hWnd) : ActivateForm(hWnd);
        }

        public static bool ShowWindow(IntPtr hWnd, ShowWindow nCmdShow)
        {
            if (IsWindows) return ShowWindow_(hWnd, (int)nCmdShow);
            Control c = Control.FromHandle(hWnd);
            if (c == null) return false;
            // Only shows or hides: every command other than SW_HIDE, including SW_SHOWMINIMIZED
            // and SW_SHOWMAXIMIZED, just makes the control visible.
            c.Visible = nCmdShow != Misc.Win32.ShowWindow.SW_HIDE;
            return true;
        }

        public static IntPtr GetForegroundWindow()
        {
            if (IsWindows) return GetForegroundWindow_();
            Form f = Form.ActiveForm;
            // Form.ActiveForm covers only this application's forms, so with none active the result
            // is IntPtr.Zero.
            return f == null ? IntPtr.Zero : f.Handle;
        }

        public static uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId)
        {
            // Off Windows the calling thread's ID comes back for any handle, and lpdwProcessId is
            // not written, so two such calls on one thread give equal IDs.
            return IsWindows ? GetWindowThreadProcessId_(hWnd, lpdwProcessId) : Kernel32Dll.GetCurrentThreadId();
        }

        public static bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach)
        {
            // Off Windows there is no thread input to attach, so the call does nothing and reports
            // success.
            return IsWindows ? AttachThreadInput_(idAttach, idAttachTo, fAttach) : true;
        }
    }
}

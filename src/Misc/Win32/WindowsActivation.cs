/*
 * Brings a window to the foreground, either by its handle through user32 calls or, for a whole
 * process under Mono, through Xlib and the X-Resource extension. The handle overload is the public
 * entry for Windows and simply forwards to the first variant. The process overload opens its own X
 * display connection, raises matching windows and releases what Xlib allocated before closing it.
 * The private TraceLine helpers send text to DebugOut under the GUIActivation tag, gated by
 * tracing flags.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Misc.Intellispec;
using Misc.Intellispec;

namespace Misc.Win32
{
    public static class WindowsActivation
    {
        public static void ForceForegroundWindow(IntPtr hWnd)
        {
            // Forwards to the variant that calls SetForegroundWindow alone, without attaching
            // thread input as the second variant does.
            ForceForegroundWindow_V1(hWnd);
        }

        /// <summary>
        /// The process's main window to the front. Under Mono, Process.MainWindowHandle of another
        /// process is 0 and there is no user32: there the process's viewable top-level X windows,
        /// found by their X client's pid (X-Resource extension), are raised as they lie and the top
        /// one gets the input focus (no window manager is assumed).
        /// </summary>
        public static void ForceForegroundWindow(Process process)
        {
            // A null result means the Mono.Runtime type is absent, so the process's own
            // MainWindowHandle is usable.
            if (Type.GetType("Mono.Runtime") == null)
            {
                ForceForegroundWindow(process.MainWindowHandle);
                return;
            }
            // top ends as the last window raised; because the loop runs in stacking order, that is
            // the highest viewable window of the process.
            IntPtr display = XOpenDisplay(IntPtr.Zero), root, parent, children, ids, top = IntPtr.Zero;
            int count;
            long idCount;
            // Xlib allocates the children array; it is released with XFree once the loop and the
            // focus change are done.
            XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out count);
            for (int i = 0; i < count; i++) // bottom to top
            {
                // Each child is a pointer-sized window ID, so entry i sits at byte offset i *
                // IntPtr.Size.
                XResClientIdSpec spec = new XResClientIdSpec { client = Marshal.ReadIntPtr(children, i * IntPtr.Size), mask = 2 }; // XRES_CLIENT_ID_PID_MASK
                XWindowAttributes attributes;
                // A single spec is queried; a failed call or an empty reply skips that window.
                if (XResQueryClientIds(display, 1, ref spec, out idCount, out ids) != 0 || idCount == 0)
                    continue;
                int pid = XResGetClientPid(ids);
                // The id list is released right after the pid is read, so it never leaks whichever
                // branch follows.
                XResClientIdsDestroy(idCount, ids);
                // Example: if the process owns viewable windows at positions 1 and 3, window 1 is
                // raised first, then window 3 above it, so their relative order is kept and top
                // becomes window 3.
                if (pid == process.Id && XGetWindowAttributes(display, spec.client, out attributes) != 0 && attributes.map_state == 2) // IsViewable
                    XRaiseWindow(display, top = spec.client);
            }
            if (top != IntPtr.Zero)
            {
                // Focus and the active-window property are only set when at least one window was
                // raised.
                XSetInputFocus(display, top, 2, IntPtr.Zero); // RevertToParent, CurrentTime
                // As a window manager tells the active window (Mono activates the form of its own window and deactivates the others')
                XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, ref top, 1); // XA_WINDOW, PropModeReplace
            }
            XFree(children);
            XCloseDisplay(display);
        }

        /// <summary>
        /// The field layout follows the C struct handed to XResQueryClientIds, with client as the
        /// window and mask selecting the requested id kinds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct XResClientIdSpec { public IntPtr client; public uint mask; }
        /// <summary>
        /// Fields must match Xlib's struct in order and size because XGetWindowAttributes writes
        /// the whole struct; only map_state is read here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct XWindowAttributes
        {
            public int x, y, width, height, border_width, depth; public IntPtr visual, root; public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel; public int save_under; public IntPtr colormap; public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask; public int override_redirect; public IntPtr screen;
        }
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] static extern int XGetWindowAttributes(IntPtr display, IntPtr w, out XWindowAttributes attributes);
        [DllImport("libX11.so.6")] static extern int XRaiseWindow(IntPtr display, IntPtr w);
        [DllImport("libX11.so.6")] static extern int XSetInputFocus(IntPtr display, IntPtr w, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libXRes.so.1")] static extern int XResQueryClientIds(IntPtr display, long specCount, ref XResClientIdSpec specs, out long idCount, out IntPtr ids);
        [DllImport("libXRes.so.1")] static extern int XResGetClientPid(IntPtr id);
        [DllImport("libXRes.so.1")] static extern void XResClientIdsDestroy(long idCount, IntPtr ids);

        public static void ForceForegroundWindow_V1(IntPtr hWnd)
        {
            User32Dll.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// When the foreground window belongs to another thread, the two threads' input is attached
        /// around the raise and detached afterwards; on the same thread the raise is done directly.
        /// </summary>
        public static void ForceForegroundWindow_V2(IntPtr hWnd)
        {
            var activThreadId = User32Dll.GetWindowThreadProcessId(User32Dll.GetForegroundWindow(), IntPtr.Zero);
            var myThreadId = Kernel32Dll.GetCurrentThreadId();
            if (activThreadId != myThreadId)
            {
                User32Dll.AttachThreadInput(activThreadId, myThreadId, true);
                User32Dll.BringWindowToTop(hWnd);
                User32Dll.ShowWindow(hWnd, ShowWindow.SW_SHOW);
                User32Dll.AttachThreadInput(activThreadId, myThreadId, false);
            }
            else
            {
                // Only this same-thread branch reports a failed BringWindowToTop, with the last
                // error text.
                var bb = User32Dll.BringWindowToTop(hWnd);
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

        /// <summary>
        /// Writes when Tracing.FlagsSet reports the flags as set, or unconditionally for
        /// TracingFlags.All, which is how TraceLine_Forced bypasses the settings.
        /// </summary>
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if ((Tracing.FlagsSet(flags) || flags == TracingFlags.All))
            {
                DebugOut.TraceLine("GUIActivation", fmt, args);
            }
        }
    }
}

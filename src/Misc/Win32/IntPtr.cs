/*
 * Mirrors Win32 window-positioning interop types: the WINDOWPOS structure, the special
 * insert-after handle values, a set of window message IDs and the SWP_ flag bits. The flags field
 * of the structure uses the flags enum declared in the second namespace block.
 */
using System;

namespace Misc.Win32
{
    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/windows/desktop/ms632612(v=vs.85).aspx#wm_windowposchanged
    /// </summary>
    public struct WINDOWPOS
    {
        /// <summary>
        /// The field order follows the native WINDOWPOS layout. C# structs are laid out
        /// sequentially by default, so reordering the fields would break reading this struct from
        /// native memory.
        /// </summary>
        public IntPtr hwnd;
        /// <summary>
        /// Holds either a real window handle or one of the SpecialWindowPos values, such as -1 for
        /// HWND_TOPMOST.
        /// </summary>
        public IntPtr hwndInsertAfter;
        /// <summary>
        /// x and y give the window position.
        /// </summary>
        public int x;
        public int y;
        /// <summary>
        /// cx and cy give the window width and height.
        /// </summary>
        public int cx;
        public int cy;
        /// <summary>
        /// Several SWP_ bits can be set at once, so test a single flag with HasFlag or a mask
        /// rather than with equality.
        /// </summary>
        public WindwPosFlags flags;
    }
    /// <summary>
    /// These values are used as hwndInsertAfter in place of a real handle, so they must be
    /// converted to IntPtr before being stored there.
    /// </summary>
    internal enum SpecialWindowPos
    {
        HWND_NOTOPMOST = -2,
        HWND_TOPMOST = -1,
        HWND_TOP = 0,
        HWND_BOTTOM = 1
    }

    /// <summary>
    ///     Incomplete list of windows messages (https://msdn.microsoft.com/en-us/library/windows/desktop/ms632617(v=vs.85).aspx)
    /// </summary>
    public enum WindowsMessage {
        /// <summary>
        /// The members are not in numeric order. Casting an unlisted message ID gives an unnamed
        /// value, and Enum.IsDefined tells the two cases apart.
        /// </summary>
        WM_ACTIVATEAPP = 0x001C,
        WM_CANCELMODE = 0x001F,
        WM_CHILDACTIVATE = 0x0022,
        WM_CLOSE = 0x0010,
        WM_COMPACTING = 0x0041,
        WM_CREATE = 0x0001,
        WM_CTLCOLORSTATIC = 0x0138,
        WM_DESTROY = 0x0002,
        WM_DPICHANGED = 0x02E0,
        WM_DRAWITEM = 0x002B,
        WM_ENABLE = 0x000A,
        WM_ENTERSIZEMOVE = 0x0231,
        WM_ERASEBKGND = 0x0014,
        WM_EXITSIZEMOVE = 0x0232,
        WM_GETICON = 0x007F,
        WM_GETMINMAXINFO = 0x0024,
        WM_IME_SETCONTEXT = 0x0281,
        WM_INPUT = 0x00FF,
        WM_INPUTLANGCHANGE = 0x0051,
        WM_INPUTLANGCHANGEREQUEST = 0x0050,
        WM_MOUSEHOVER = 0x02A1,
        WM_MOUSELEAVE = 0x02A3,
        WM_MOUSEMOVE = 0x0200,
        WM_MOVE = 0x0003,
        WM_MOVING = 0x0216,
        WM_NCACTIVATE = 0x0086,
        WM_NCCALCSIZE = 0x0083,
        WM_NCCREATE = 0x0081,
        WM_NCDESTROY = 0x0082,
        WM_NCHITTEST = 0x0084,
        WM_NULL = 0x0000,
        WM_QUERYDRAGICON = 0x0037,
        WM_QUERYOPEN = 0x0013,
        WM_QUIT = 0x0012,
        WM_SETCURSOR = 0x0020,
        WM_SHOWWINDOW = 0x0018,
        WM_SIZE = 0x0005,
        WM_SIZING = 0x0214,
        WM_STYLECHANGED = 0x007D,
        WM_STYLECHANGING = 0x007C,
        WM_THEMECHANGED = 0x031A,
        WM_TIMER = 0x0113,
        WM_USERCHANGED = 0x0054,
        WM_WINDOWPOSCHANGED = 0x0047,
        WM_WINDOWPOSCHANGING = 0x0046
    }
}

namespace Misc.Win32
{
    /// <summary>The SWP_ flags of WINDOWPOS and SetWindowPos.</summary>
    [Flags]
    public enum WindwPosFlags : uint
    {
        /// <summary>
        /// Each flag is a separate bit, so flags combine with OR; for example, SWP_NOSIZE |
        /// SWP_NOMOVE is 0x0003.
        /// </summary>
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOZORDER = 0x0004,
        SWP_NOREDRAW = 0x0008,
        SWP_NOACTIVATE = 0x0010,
        SWP_FRAMECHANGED = 0x0020,
        SWP_SHOWWINDOW = 0x0040,
        SWP_HIDEWINDOW = 0x0080,
        SWP_NOCOPYBITS = 0x0100,
        SWP_NOOWNERZORDER = 0x0200,
        SWP_NOSENDCHANGING = 0x0400,
    }
}

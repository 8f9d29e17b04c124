using System;
using System.Windows.Forms;

namespace UserManagementLib
{
    /// <summary>
    /// When the user last pressed a key, clicked or moved the mouse in this program (for the
    /// automatic logout). Counting starts when the class is first used.
    /// </summary>
    internal static class ActivityMonitoring
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MOUSEWHEEL = 0x020A;

        private static int s_lastActivityTick = System.Environment.TickCount;

        private class InputFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_KEYDOWN:
                    case WM_SYSKEYDOWN:
                    case WM_MOUSEMOVE:
                    case WM_LBUTTONDOWN:
                    case WM_RBUTTONDOWN:
                    case WM_MOUSEWHEEL:
                        s_lastActivityTick = System.Environment.TickCount;
                        break;
                }
                return false;
            }
        }

        static ActivityMonitoring()
        {
            Application.AddMessageFilter(new InputFilter());
        }

        public static int GetElapsedMillisecondsSinceLastActivity()
        {
            return unchecked(System.Environment.TickCount - s_lastActivityTick);
        }
    }
}

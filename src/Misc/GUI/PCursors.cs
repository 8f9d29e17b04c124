using System.Windows.Forms;

namespace Misc.GUI
{
    /// <summary>
    /// The program's cursors: the link cursor over what can be clicked (IntellispecResources sets
    /// its own at start; until then the hand), the busy and the default cursor.
    /// </summary>
    public static class PCursors
    {
        private static Cursor s_linkNavigation = null;

        public static void SetLinkNavigation(Cursor cursor)
        {
            s_linkNavigation = cursor;
        }

        public static Cursor Clickable()
        {
            return s_linkNavigation ?? Cursors.Hand;
        }

        public static Cursor Busy()
        {
            return Cursors.WaitCursor;
        }

        public static Cursor Default()
        {
            return Cursors.Default;
        }
    }
}

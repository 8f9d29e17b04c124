using System.Drawing;
using System.Windows.Forms;

namespace Screens
{
    /// <summary>
    /// The monitor the station's windows are shown on (the system screen, set from the
    /// UserInterface.SystemScreenIndex setting at start) and positions relative to it.
    /// </summary>
    public static class Positioning
    {
        /// <summary>The index of the system screen in Screen.AllScreens.</summary>
        public static int SystemScreenIndex = 0;

        static Screen SelectedScreen
        {
            get
            {
                Screen[] screens = Screen.AllScreens;
                return (SystemScreenIndex >= 0 && SystemScreenIndex < screens.Length) ? screens[SystemScreenIndex] : Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// Makes the system screen the one the index names, or the primary screen when there is
        /// no such screen.
        /// </summary>
        public static void UseDefaultScreen()
        {
            if (SystemScreenIndex < 0 || SystemScreenIndex >= Screen.AllScreens.Length)
                SystemScreenIndex = 0;
        }

        /// <summary>A point of the system screen as a point of the whole desktop.</summary>
        public static Point getEffectiveLocation(Point ptOnSystemScreen)
        {
            Rectangle r = SelectedScreen.Bounds;
            return new Point(r.X + ptOnSystemScreen.X, r.Y + ptOnSystemScreen.Y);
        }
    }
}

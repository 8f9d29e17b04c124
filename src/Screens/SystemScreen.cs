using System.Windows.Forms;

namespace Screens
{
    /// <summary>
    /// Handles the issues with multiple-monitor screens- and IS5's quite-non-standard mishandling of resolution (maps 1080p monitors to (1920, 1078).
    /// </summary>
    public static class SystemScreen
    {
        /// <summary>
        /// Some multiple-monitor scenarios require you to do this...
        /// </summary>
        public static Screen GetSystemScreen()
        {
            // Screen.PrimaryScreen fails for external monitors, so
            // we isolate the screen from the effective location of the origin.
            return Screen.FromPoint(Positioning.getEffectiveLocation(new System.Drawing.Point(0, 0)));
        }
    }
    /// <summary>
    /// The one tool you need to handle the IS5-problem of 'real' resolution vs. rendering resolution...
    /// </summary>
    public class WindowSizes
    {
        /// <summary>
        /// True for a 1080p monitor. In IS5, 1080p resolution (1920 x 1080) comes through as 1920 x 1078, so both are accepted.
        /// </summary>
        public static bool Is1080pMonitor()
        {
            // On 6i themes the screen is always treated as 1080p, without reading the bounds.
            if (Misc.GUI.ThemesHelper.Is6i)
            {
                return true;
            }
            System.Drawing.Rectangle rect = SystemScreen.GetSystemScreen().Bounds;
            const int W1080p = 1920;
            const int H1080p = 1080;
            // Accepts 1920x1080 and 1920x1078, the 2-pixel shortfall described above. The screen
            // is looked up twice, so a screen change between the two calls can mix the results.
            return
                rect.Size == new System.Drawing.Size(W1080p, H1080p) ||
                SystemScreen.GetSystemScreen().Bounds.Size == new System.Drawing.Size(W1080p, H1080p - 2);
        }
    }

}

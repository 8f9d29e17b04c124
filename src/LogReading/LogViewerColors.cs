/*
 * Holds a palette of System.Drawing colors for a log viewer: a background and foreground pair for
 * each kind of log entry, plus one color for highlighting text search matches.
 */
using System.Windows.Forms;
using System.Drawing;

namespace LogReading
{
    /// <summary>
    /// The fields are static but not readonly, so code in the assembly can reassign them and every
    /// later reader sees the new color.
    /// </summary>
    internal static class LogViewerColors
    {
        public static Color TextSearchHighlight = Color.Chocolate;

        public static Color UserErrorBackColor = Color.Red;
        public static Color UserErrorForeColor = Color.Black;

        public static Color UserWarningBackColor = Color.Yellow;
        public static Color UserWarningForeColor = Color.Black;

        /// <summary>
        /// Internal errors are the only pair here with a white foreground; every other foreground
        /// is black.
        /// </summary>
        public static Color InternalErrorBackColor = Color.DarkRed;
        public static Color InternalErrorForeColor = Color.White;

        public static Color InternalWarningBackColor = Color.BlanchedAlmond;
        public static Color InternalWarningForeColor = Color.Black;

        public static Color VersionInfoBackColor = Color.LightGreen;
        public static Color VersionInfoForeColor = Color.Black;

        public static Color RestoreInfoBackColor = Color.LightSkyBlue;
        public static Color RestoreInfoForeColor = Color.Black;

        public static Color NewVersionBackColor = Color.DarkOrchid;
        public static Color NewVersionForeColor = Color.Black;

        public static Color LogTypeUndefinedBackColor = Color.LightGray;
        public static Color LogTypeUndefinedForeColor = Color.Black;

        public static Color LogTypeNullBackColor = Color.CadetBlue;
        public static Color LogTypeNullForeColor = Color.Black;

        public static Color SystemStartBackColor = Color.Green;
        public static Color SystemStartForeColor = Color.Black;

        public static Color SystemShutDownBackColor = Color.LimeGreen;
        public static Color SystemShutDownForeColor = Color.Black;

        /// <summary>
        /// Lane shut down uses the same colors as system shut down, so the two look alike.
        /// </summary>
        public static Color LaneShutDownBackColor = Color.LimeGreen;
        public static Color LaneShutDownForeColor = Color.Black;
    }
}

// Added: the constants Lane_GUI's reports name (Utilities.NDX_BAD, UnsafeHelper.ONE_K) and no file of the first
// commit declares.
namespace Misc.Intellispec
{
    public static class Utilities
    {
        /// <summary>An index that points at nothing (no sensor, no RetroSpec value).</summary>
        public const int NDX_BAD = -1;
    }

    public static class UnsafeHelper
    {
        /// <summary>The length of the native series buffers (StatisticsCommands.ParetoSeriesData.MaxValues).</summary>
        public const int ONE_K = 1024;
    }
}

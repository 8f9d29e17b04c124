/*
 * Converts Stopwatch ticks to milliseconds; for example 5000 ticks at 10,000,000 per second give
 * 0.5.
 */
using System.Diagnostics;

namespace Misc.Timing
{
    public static class StopWatchHelper
    {
        public static double ms(long ticks)
        {
            return (1000.0 * ticks) / Stopwatch.Frequency;
        }
    }
}

/*
 * Turns a TimeStampEx into an "HH:mm:ss" display string, using either its Unix-time value or its
 * high-resolution counter reading according to a settings flag. When a testing flag is on, both
 * readings are compared to the whole second, and a mismatch is traced and marked with a leading
 * "*". Callers share one lazily created instance, and the tracing helpers filter messages by
 * TracingFlags unless forced.
 */
using System;
using System.Linq;

using Misc.Timing;
using Misc.Intellispec;

using Environment;
using Misc.Intellispec;


namespace Misc.GUI
{
    /// <summary>
    /// Formatting and such for TimeStampEx.
    /// </summary>
    public class TimeStamps
    {
        private static TimeStamps s_instance;
        /// <summary>
        /// Creates the instance on the first call and returns that same one on every later call.
        /// </summary>
        public static TimeStamps Instance()
        {
            if (s_instance == null)
                s_instance = new TimeStamps();
            return s_instance;
        }

#region Sample code

        /// <summary>
        /// Both flags are copied once, when the instance is built, so changing the settings
        /// afterwards does not affect this instance.
        /// </summary>
        private bool ShowTestMarks = SeriesV.Testing.TestTimeStampDisplay.On;
        private bool UseUnixTimeTimeStamps = SeriesV.AllowDisable.DisableDisplayTimeStampsByHighPerformanceCounter.On;

        public string GetFormattedTimeStamp(TimeStampEx TimeStamp)
        {
            DateTime unixTime = Misc.DateAndTime.UnixTime.ToDateTime((long)TimeStamp);
            DateTime hiResTime = HighResTimer.ToLocalTime(TimeStamp.HighResCounterTicks); 
            DateTime useTime = UseUnixTimeTimeStamps ? unixTime : hiResTime;

            string leader = "";
            if (ShowTestMarks)
            {
                // Both readings are truncated to whole seconds so that only differences visible in
                // HH:mm:ss count: 12:00:00.100 against 12:00:00.900 match, while 12:00:00.900
                // against 12:00:01.100 differ and trace delta = -200 ms.
                DateTime t0 = new DateTime(unixTime.Year, unixTime.Month, unixTime.Day, unixTime.Hour, unixTime.Minute, unixTime.Second);
                DateTime t1 = new DateTime(hiResTime.Year, hiResTime.Month, hiResTime.Day, hiResTime.Hour, hiResTime.Minute, hiResTime.Second);
                if (t0 != t1)
                {
                    TimeSpan dt = unixTime - hiResTime;

                    TraceLine_Forced("Different: {0}, {1}, delta = {2} ms", t0, t1, dt.TotalMilliseconds);
                    
                    leader = "*";
                }
            }

            return leader + Misc.Text.TimeAndDate.Format(useTime, "{0:HH:mm:ss}");
        }
#endregion

#region Debug helpers

        protected static void TraceLine(string fmt, params Object[] args)
        {
            const TracingFlags flags = TracingFlags.Generic;
            TraceLine(flags, fmt, args);
        }

        /// <summary>
        /// Ignore `debug' flags.
        /// </summary>
        protected static void TraceLine_Forced(string fmt, params Object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }

        protected static void TraceLine(TracingFlags flags, string fmt, params Object[] args)
        {
            // TracingFlags.All skips the FlagsSet check, which is how TraceLine_Forced always
            // prints.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.All)
                DebugOut.TraceLine("TimeStamps", fmt, args);
        }

        #endregion
    }
}

/*
 * Pairs a time stamp with a high-resolution counter reading. Implicit conversion to long yields
 * only TimeStamp, while ToString formats the counter ticks as local time through HighResTimer.
 * InvalidTimeStamp is marked by a TimeStamp of -1.
 */
using System;

namespace Misc.Timing {
    public struct TimeStampEx {
        public static readonly TimeStampEx InvalidTimeStamp = new TimeStampEx(-1, 0);
        public readonly long TimeStamp;
        public readonly long HighResCounterTicks;
        public TimeStampEx(long timeStamp, long highResCounterTicks) {
            TimeStamp = timeStamp;
            HighResCounterTicks = highResCounterTicks;
        }
        public static implicit operator long(TimeStampEx src) {
            return src.TimeStamp;
        }
        public override string ToString() {
            DateTime dt = HighResTimer.ToLocalTime(this.HighResCounterTicks);
            // WinCE doesn't have ToString(string)
            return dt.ToString();
        }
    }

}

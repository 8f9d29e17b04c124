/*
 * Converts high-resolution performance counter readings into local DateTime values and into 100 ns
 * units. HighResTimer reads the counter and its frequency through Kernel32Dll and caches the
 * frequency on first use. HighResTimeRef pairs a DateTime with a counter reading and the
 * frequency, so counter values can later be turned into wall-clock time from that pair. Its Binary
 * form stores all three as packed Int64 fields.
 */
using System;

using Misc.Win32;
using System.Runtime.InteropServices;

namespace Misc.Timing
{
    public struct HighResTimeRef
    {
        public DateTime RefTime;
        public Int64 RefHighResTicks;
        public Int64 Frequency_Hz;

        public static HighResTimeRef CreateLocalCurrentTimeRef()
        {
            HighResTimeRef timeRef;
            timeRef.Frequency_Hz = HighResTimer.Frequency_Hz;
            timeRef.RefTime = DateTime.Now;
            timeRef.RefHighResTicks = HighResTimer.HighResCounterTicks;
            return timeRef;
        }

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct Binary
        {
            public Int64 RefTime_binary;
            public Int64 RefHighResTicks;
            public Int64 Frequency_Hz;
        }

        public Binary ToBinary()
        {
            Binary binary;
            // DateTime.ToBinary keeps the Kind along with the ticks, so FromBinary restores the
            // same kind of time.
            binary.RefTime_binary = this.RefTime.ToBinary();
            binary.RefHighResTicks = this.RefHighResTicks;
            binary.Frequency_Hz = this.Frequency_Hz;
            return binary;
        }

        public static HighResTimeRef FromBinary(HighResTimeRef.Binary binary)
        {
            HighResTimeRef timeRef;
            timeRef.RefTime = DateTime.FromBinary(binary.RefTime_binary);
            timeRef.RefHighResTicks = binary.RefHighResTicks;
            timeRef.Frequency_Hz = binary.Frequency_Hz;
            return timeRef;
        }

    }

    public static class HighResTimer
    {
		static Int64 s_frequency_Hz;
		/// <summary>
		/// Counter ticks per 100 ns DateTime tick, the frequency divided by 10,000,000; for a
		/// 3,000,000 Hz counter it is 0.3.
		/// </summary>
		static double s_frequency_10MHz;

        public static Int64 HighResCounterTicks
        {
            get
            {
                Int64 ticks;
                Kernel32Dll.QueryPerformanceCounter(out ticks);
                return ticks;
            }
        }

        static void EnsureFrequencies()
        {
            // A zero frequency marks the cache as unfilled, so both cached values are set together
            // on first use.
            if (s_frequency_Hz == 0)
            {
                Kernel32Dll.QueryPerformanceFrequency(out s_frequency_Hz);
                s_frequency_10MHz = s_frequency_Hz / 10e6;
            }
        }

		public static Int64 Frequency_Hz
		{
			get
			{
                EnsureFrequencies();
				return s_frequency_Hz;
			}
		}

		public static double Frequency_10MHz
		{
			get
			{
                EnsureFrequencies();
				return s_frequency_10MHz;
			}
		}

        public static Int64 ToHighResCounterTicks(Int64 ticks100ns)
		{
			return (Int64)(ticks100ns * Frequency_10MHz);
		}

		public static Int64 To100nsTicks(Int64 highResCounterTicks)
		{
            return (Int64)(highResCounterTicks / Frequency_10MHz);
		}

		public static double ToSeconds(Int64 highResCounterTicks)
		{
			return highResCounterTicks / (double)Frequency_Hz;
		}

		public static DateTime ToLocalTime(Int64 highResCounterTicks)
		{
            EnsureFrequencies();
            // 1. get a live pair of timestamps
            Int64 ticksRef = HighResCounterTicks;
            DateTime dtRef = DateTime.Now;

            Int64 ticks = HighResCounterTicks;

            int counter = 0;
            while (((ticks - ticksRef) / s_frequency_10MHz) > 100000 && counter++ < 5)
            {
                // the clock may be busy; check again
                ticksRef = ticks;
                dtRef = DateTime.Now;
                ticks = HighResCounterTicks;
            }

            // 2. now create the local time representation of the passed one, using
            //    the elapsed # of ticks and the base timestamps
            Int64 ticksBase = counter == 0 ? ticksRef : ticks;

            return ToLocalTime(highResCounterTicks, dtRef, ticksBase);
        }

		public static DateTime ToLocalTime(Int64 highResCounterTicks, DateTime dtRef, Int64 ticksRef)
		{
            EnsureFrequencies();

            // A zero counter value maps to DateTime.MinValue. The delta is divided by counter
            // ticks per 100 ns to get DateTime ticks; at 3,000,000 Hz, a delta of 300,000 counts
            // gives 1,000,000 ticks, or 0.1 s after dtRef.
            if (highResCounterTicks == 0)
                return DateTime.MinValue;
			// compute delta relative to base pair
			Int64 deltaTime = highResCounterTicks - ticksRef;
			// convert delta from high-res counter ticks to 100ns ticks
			double dSecs = deltaTime / Frequency_10MHz;
			// add to base time
			return dtRef.AddTicks((Int64)dSecs);
		}

        public static DateTime ToLocalTime(Int64 highResCounterTicks, HighResTimeRef timeRef)
        {
            if (highResCounterTicks == 0)
                return DateTime.MinValue;
            // compute delta relative to base pair
            Int64 deltaTime = highResCounterTicks - timeRef.RefHighResTicks;
            // A reference with zero frequency, such as a default struct, falls back to this
            // machine's counter frequency.
            Int64 frequency_Hz = timeRef.Frequency_Hz != 0 ? timeRef.Frequency_Hz : Frequency_Hz;
            // convert delta from high-res counter ticks to 100ns ticks
            double frequency_10MHz = frequency_Hz / 10e6;
            Int64 deltaTimeInTicks = (Int64)(deltaTime / frequency_10MHz);
            // add to base time
            return timeRef.RefTime.AddTicks(deltaTimeInTicks);
        }
	}
}

using System.Diagnostics;

namespace Misc.Timing
{
	/// <summary>
	/// Various commonly used methods for calling <see cref="Stopwatch"/>
	/// </summary>
	public static class StopWatchHelper
	{
		/// <summary>
		/// Restarts <see cref="Stopwatch"/> <paramref name="sw"/>.
		/// Short hand for:
		/// sw.Stop(); sw.Reset(); sw.Start();
		/// </summary>
		/// <param name="sw"></param>
		public static void restart(this Stopwatch sw){
			// Stop and Reset before Start so timing restarts from zero; Start alone would keep
			// adding to the earlier elapsed time.
			sw.Stop();
			sw.Reset();
			sw.Start();
		}
		/// <summary>
		/// Converts Stopwatch ticks to milliseconds. See <see cref="ms(long)"/>
		/// </summary>
		/// <param name="sw"></param>
		/// <returns></returns>
		public static double ms(this Stopwatch sw){
			// ElapsedTicks are raw Stopwatch ticks, not TimeSpan ticks, so only they fit the
			// division by Stopwatch.Frequency.
			return Misc.Timing.StopWatchHelper.ms(sw.ElapsedTicks);
		}
		/// <summary>
		/// Converts Stopwatch ticks to milliseconds.
		/// </summary>
		/// <param name="ticks"></param>
		/// <returns></returns>
		public static double ms(long ticks){
			// Frequency is ticks per second; e.g. 3,000,000 ticks at 10,000,000 per second is 300
			// ms. Both operands are cast first so the division keeps its fraction.
			return (double)ticks/(double)Stopwatch.Frequency*1000.0;
		}
		/// <summary>
		/// Converts Stopwatch ticks to microseconds.
		/// </summary>
		/// <param name="sw"></param>
		/// <returns></returns>
		public static double us(this Stopwatch sw){
			return Misc.Timing.StopWatchHelper.us(sw.ElapsedTicks);
		}
		/// <summary>
		/// Converts Stopwatch ticks to microseconds.
		/// </summary>
		/// <param name="ticks"></param>
		/// <returns></returns>
		public static double us(long ticks){
			return (double)ticks/(double)Stopwatch.Frequency*1000000.0;
		}
		/// <summary>
		/// Converts Stopwatch ticks to nanoseconds.
		/// </summary>
		/// <param name="sw"></param>
		/// <returns></returns>
		public static double ns(this Stopwatch sw){
			return Misc.Timing.StopWatchHelper.ns(sw.ElapsedTicks);
		}
		/// <summary>
		/// Converts Stopwatch ticks to nanoseconds.
		/// </summary>
		/// <param name="ticks"></param>
		/// <returns></returns>
		public static double ns(long ticks){
			return (double)ticks/(double)Stopwatch.Frequency*1000000000.0;
		}
	}
}

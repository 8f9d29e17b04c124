/*
 * Converts between DateTime values and whole seconds since the Unix epoch, using a UTC epoch
 * offset built once by the static constructor. Fractional seconds are truncated toward zero.
 */
using System;
using Misc.Exceptions;

namespace Misc.DateAndTime
{
	public static class UnixTime { // Represents "Unix time" - the number of seconds since 1/1/1970 UTC

		static UnixTime()
		{
			UnixEpoch = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);
		}


		public static long Now()
		{
			System.DateTimeOffset now = DateTimeOffset.UtcNow;
			TimeSpan timeFromEpoch = now - UnixEpoch;
			return (long)timeFromEpoch.TotalSeconds;
		}

		public static long FromDateTime(DateTime localTime) 
		{
			// The input's Kind is forced to Local, so a UTC DateTime passed in is still shifted as
			// if it were local time.
			DateTime asLocalTime = DateTime.SpecifyKind(localTime, DateTimeKind.Local);
			DateTimeOffset asUTCTime = asLocalTime.ToUniversalTime();
			TimeSpan timeFromEpoch = asUTCTime - UnixEpoch;
			return (long)timeFromEpoch.TotalSeconds;
		}


		public static DateTime ToDateTime(long unixTime_seconds)
		{
			DateTimeOffset timeAsUnixTime = UnixEpoch.AddSeconds(unixTime_seconds);
			// The result is in local time, not UTC.
			return DateTime.SpecifyKind(timeAsUnixTime.LocalDateTime, DateTimeKind.Local);
		}

		private static System.DateTimeOffset UnixEpoch;

	}
}

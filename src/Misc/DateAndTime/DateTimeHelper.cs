#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Misc.Exceptions;

#endregion

namespace Misc.DateAndTime
{
	public static class DateTimeHelper
	{
		private enum NthOccurenceOfDayOfWeekInMonth
		{
			First = 1,
			Second = 2,
			Third = 3,
			Fourth = 4,
			Last = 5
		}

		/// <summary>
		/// Turns a fixed-date transition rule into its nth weekday of the month for the given year.
		/// </summary>
		public static void FixedRuleToDynamicDateInfo(TimeZoneInfo.TransitionTime rule, int year, out int nthOccurenceOfDayOfWeek, out DayOfWeek dayOfWeek)
		{
			FixedRuleToDynamicDateInfo(rule, year, out nthOccurenceOfDayOfWeek, out dayOfWeek, CultureInfo.InvariantCulture);
		}

		public static void FixedRuleToDynamicDateInfo(TimeZoneInfo.TransitionTime rule, int year, out int nthOccurenceOfDayOfWeek, out DayOfWeek dayOfWeek, CultureInfo culture)
		{
			//Windows Daylight Savings Time (DST) Rules are defined
			// by the dates when DST starts and ends; for .NET, these
			// dates are generally designated as the fixed dates when
			// DST starts and ends.
			// these dates are therefore regarded as "fixed-rule" DST.

			// This method converts the fixed-rule dates into the
			// dynamic (meaning year dependent) Nth occurence of
			// weekday of calendar month form.  For example, converts
			// April 9 (2019) into 2nd Tuesday of April.  This dynamic
			// form can be used to recompute values for various years.

			FindNthOccurenceOfDayOfWeekByDayOfMonth(year, rule.Month, rule.Day, out nthOccurenceOfDayOfWeek, out dayOfWeek, culture);
		}

        /// <summary>
        /// Takes a year, month, and day-in-month and computes
        /// in which occurence of the weekday the date falls.
        /// 
        /// This is equivalent to converting a "fixed-rule" date time
        /// to the dynamic rule which allows the occurence of the Nth
        /// day of the week in the month to be adjustable per year.
        /// </summary>
		public static void FindNthOccurenceOfDayOfWeekByDayOfMonth(int year, int month, int day, out int nth, out DayOfWeek dayOfWeek)
		{
			FindNthOccurenceOfDayOfWeekByDayOfMonth(year, month, day, out nth, out dayOfWeek, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The date must exist in the culture's calendar, otherwise an ArgumentException is thrown.
		/// A null culture means the invariant culture.
		/// </summary>
		public static void FindNthOccurenceOfDayOfWeekByDayOfMonth(int year, int month, int day, out int nth, out DayOfWeek dayOfWeek, CultureInfo culture)
		{
            if (culture == null)
            {
                culture = CultureInfo.InvariantCulture;
            }
			Calendar calendar = culture.Calendar;
			DateTime minDateTime = calendar.MinSupportedDateTime;
			int calendarStartYear = minDateTime.Year;
			DateTime maxDateTime = calendar.MaxSupportedDateTime;
			int calendarEndYear = maxDateTime.Year;
			if(year < calendarStartYear || year > calendarEndYear)
			{
				throw new ArgumentException("The year " + year + " is out of the supported range " + calendarStartYear + ".." + calendarEndYear + " for the culture " + culture.EnglishName + ".");
			}
			if(month < 1 || month > calendar.GetMonthsInYear(year))
			{
				throw new ArgumentException("The year " + year + " does not have " + month + " months for the culture " + culture.EnglishName + ".");
			}
			int numDaysInMonth = calendar.GetDaysInMonth(year, month);
			if(day < 1 || day > numDaysInMonth)
			{
				throw new ArgumentException("The month " + month + " of year " + year + " does not have " + day + " days for the culture " + culture
				                            + " (days = 1 .. " + numDaysInMonth + ")");
			}
			dayOfWeek = calendar.GetDayOfWeek(calendar.ToDateTime(year, month, day, 0, 0, 0, 0));
			int numDaysInWeek = Enum.GetValues(typeof(DayOfWeek)).Length;
			// Days 1-7 give 1, 8-14 give 2, and so on. For example, day 9 gives 1 + 8 / 7 = 2.
			// Days 29-31 give 5, which means the last occurrence.
			nth = 1 + ((day - 1) / numDaysInWeek);
		}

		public static int FindDayOfMonthByNthOccurenceOfDayOfWeek(int year, int month, int nth, DayOfWeek dayOfWeek)
		{
			return FindDayOfMonthByNthOccurenceOfDayOfWeek(year, month, nth, dayOfWeek, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// nth 5 means the last occurrence of the weekday in the month, even when the month has
		/// only four of them.
		/// </summary>
		public static int FindDayOfMonthByNthOccurenceOfDayOfWeek(int year, int month, int nth, DayOfWeek dayOfWeek, CultureInfo culture)
		{
			if(culture == null)
			{
				culture = CultureInfo.InvariantCulture;
			}
			if(nth < 1 || nth > 5)
			{
				throw new ArgumentException("Nth occurence of weekday must be between 1 and 5 inclusive; value passed = " + nth);
			}
			Calendar calendar = culture.Calendar;
			DateTime minDateTime = calendar.MinSupportedDateTime;
			int calendarStartYear = minDateTime.Year;
			DateTime maxDateTime = calendar.MaxSupportedDateTime;
			int calendarEndYear = maxDateTime.Year;
			if(year < calendarStartYear || year > calendarEndYear)
			{
				throw new ArgumentException("The year " + year + " is out of the supported range " + calendarStartYear + ".." + calendarEndYear + " for the culture " + culture.EnglishName + ".");
			}
			if(month < 1 || month > calendar.GetMonthsInYear(year))
			{
				throw new ArgumentException("The year " + year + " does not have " + month + " months for the culture " + culture.EnglishName + ".");
			}
			int numDaysInWeek = Enum.GetValues(typeof(DayOfWeek)).Length;
			int numDaysInMonth = calendar.GetDaysInMonth(year, month);
			int iNthOccurence = 0;
			int endDayOfMonth = (int)dayOfWeek;
			int beginDayOfWeek = (int)calendar.GetDayOfWeek(calendar.ToDateTime(year, month, 1, 0, 0, 0, 0));
			int dayOfMonthByNth = -1;
			int dayOfMonthFifth = -1;
			// The loop stops at the nth occurrence. For nth 5 it runs to the end of the month, so
			// dayOfMonthFifth holds the last occurrence found.
			for(int dayOfMonth = 1; dayOfMonth <= numDaysInMonth; dayOfMonth += 1)
			{
				if(beginDayOfWeek == endDayOfMonth)
				{
					iNthOccurence += 1;
					dayOfMonthFifth = dayOfMonth;
					if(iNthOccurence == nth)
					{
						dayOfMonthByNth = dayOfMonth;
						break;
					}
				}
				beginDayOfWeek = (beginDayOfWeek + 1) % numDaysInWeek;
			}
			// A month may hold only four of a weekday, so 5 is read as the last one found, not as
			// a literal fifth.
			if(nth == 5)
			{
				dayOfMonthByNth = dayOfMonthFifth;
			}
			// Only reached when no occurrence was found at all.
			if(dayOfMonthByNth < 0)
			{
				throw new PostConditionFailed("Did not find {0} occurence of {1} in month {2} of year {3} for culture {4}.", (NthOccurenceOfDayOfWeekInMonth)nth, dayOfWeek, month, year, culture);
			}
			return dayOfMonthByNth;
		}

		public static int FindDayOfMonthByWeekOfMonth(int year, int month, int weekOfMonth, DayOfWeek dayOfWeek)
		{
			return FindDayOfMonthByWeekOfMonth(year, month, weekOfMonth, dayOfWeek, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Weeks are counted from the culture's first day of the week. Week 1 is the partial week
		/// that holds the 1st of the month.
		/// </summary>
		public static int FindDayOfMonthByWeekOfMonth(int year, int month, int weekOfMonth, DayOfWeek dayOfWeek, CultureInfo culture)
		{
			if(culture == null)
			{
				culture = CultureInfo.InvariantCulture;
			}
			if(weekOfMonth < 1 || weekOfMonth > 5)
			{
				throw new ArgumentException("Week of month must be between 1 and 5 inclusive; value passed = " + weekOfMonth);
			}
			Calendar calendar = culture.Calendar;
			DateTime minDateTime = calendar.MinSupportedDateTime;
			int calendarStartYear = minDateTime.Year;
			DateTime maxDateTime = calendar.MaxSupportedDateTime;
			int calendarEndYear = maxDateTime.Year;
			if(year < calendarStartYear || year > calendarEndYear)
			{
				throw new ArgumentException("The year " + year + " is out of the supported range " + calendarStartYear + ".." + calendarEndYear + " for the culture " + culture.EnglishName + ".");
			}
			if(month < 1 || month > calendar.GetMonthsInYear(year))
			{
				throw new ArgumentException("The year " + year + " does not have " + month + " months for the culture " + culture.EnglishName + ".");
			}

			// ordinary days-of-week start on any day, but the days-of-month start
			// on the first day of the Calendar's week.  Here we compute the number
			// of days which correspond to the first day of month going back to the
			// first day of week.
			// This logic could be put into a Delegate outside the loop, but the
			// structure was chosen to be easy to change or reorder things as needed.
			DayOfWeek dayOfWeekFirstOfMonth = calendar.GetDayOfWeek(calendar.ToDateTime(year, month, 1, 0, 0, 0, 0));
			DayOfWeek dayOfWeekFirstOfWeek = culture.DateTimeFormat.FirstDayOfWeek;
			int numDaysInWeek = Enum.GetValues(typeof(DayOfWeek)).Length;
			int iWeekOfMonth = 1;
			int jFirstDayOfMonth = (int)dayOfWeekFirstOfWeek;
			int kDayOfWeekFirstOfMonth = (int)dayOfWeekFirstOfMonth;
			// we compute the number of days as the day-of-week where the first day
			// of the month appears, minus the day-of-week where the first day of
			// the week appears.  (Depending on language, day-of-week could start
			// on Monday or Sunday, or therefore any day.)
			int numDaysBackToFirstOfWeek = kDayOfWeekFirstOfMonth - jFirstDayOfMonth;
			// handle the case where the days of week wrap around the end to the beginning:
			int modDaysBackToFirstOfWeek;
			if(numDaysBackToFirstOfWeek >= 0)
			{
				modDaysBackToFirstOfWeek = numDaysBackToFirstOfWeek % numDaysInWeek;
			}else
			{
				// Wraps a negative difference into 0..6. For example, -2 gives 7 - 1 + (-1 % 7) =
				// 5.
				modDaysBackToFirstOfWeek = numDaysInWeek - 1 + (numDaysBackToFirstOfWeek + 1) % numDaysInWeek;
			}
			// now we need to set up to work our way back to the first of the week
			int dayOfWeekForThisDayOfMonth = kDayOfWeekFirstOfMonth;
			int numDaysInMonth = calendar.GetDaysInMonth(year, month);
			int dayOfMonthByWeek = -1;
			int firstOccurenceOfRequestedDoW = -1;
			int lastOccurenceOfRequestedDoW = -1;
			for(int dayOfMonth = 1; dayOfMonth <= numDaysInMonth; dayOfMonth += 1)
			{
				if(dayOfWeekForThisDayOfMonth == (int)dayOfWeek)
				{
					if(firstOccurenceOfRequestedDoW < 0)
					{
						firstOccurenceOfRequestedDoW = dayOfMonth;
					}
					lastOccurenceOfRequestedDoW = dayOfMonth;
				}

				//:::a
				//only count the day of month if we just hit the firstDayOfWeek.
				//this way days before the first day of week don't seem to start a
				//new week.  Also, when the first occurence of the day of month is
				//in the "previous week" then the weekOfMonth == 1 will find the
				//following occurence of the dayOfMonth, which is 2nd occurence of
				//that day-of-week.  Later we fix that by using the last occurence
				//of the desired day-of-week.
				if(jFirstDayOfMonth == dayOfWeekForThisDayOfMonth)
				{
					// Day 1 is already week 1, so it does not start a new week.
					if(dayOfMonth > 1)
					{
						iWeekOfMonth += 1;
					}
					if(iWeekOfMonth == weekOfMonth)
					{
						dayOfMonthByWeek = dayOfMonth;
						break;
					}
				}
				dayOfWeekForThisDayOfMonth = (dayOfWeekForThisDayOfMonth + 1) % numDaysInWeek;
			}

			// work around the problem in :::a above...
			int computedDayOfMonth;
			// Week 1 did not start on day 1, so the first occurrence of the weekday is used; when
			// the requested week lies past the end of the month, the last occurrence is used.
			if(dayOfMonthByWeek < 0)
			{
				computedDayOfMonth = weekOfMonth > iWeekOfMonth ? lastOccurenceOfRequestedDoW : firstOccurenceOfRequestedDoW;
			}else
			{
				// the days-of-month are started on the first day of the week,
				// so we might accidentally compute an early occurence of the
				// dayOfWeek.  The fix is to add it for the pre-first day,
				// but if we would then go over the upper limit, then it
				// should be set to the last occurence of the dow-of-week.
				computedDayOfMonth = dayOfMonthByWeek + (((int)dayOfWeek - jFirstDayOfMonth + numDaysInWeek) % numDaysInWeek);
				// Adding the weekday number can run past the month's last day; the last occurrence
				// of the weekday is used then.
				if(computedDayOfMonth > numDaysInMonth)
				{
					// this should only happen if the days-of-week in the month
					// are all available and the dayOfWeek days in the week don't
					// appear because they are after the last day-of-week.
					computedDayOfMonth = lastOccurenceOfRequestedDoW;
				}
			}
			return computedDayOfMonth;
		}




		public static DateTime DateTimeFromSystemTime()
		{
			return DateTime.Now;
		}
	}
}

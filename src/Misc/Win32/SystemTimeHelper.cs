/*
 * Reads and changes the Windows time-zone settings. SetTimeZone turns a TimeZoneInfo into minute
 * offsets and daylight transition fields and hands them to SystemTime.SetTimeZone. The automatic
 * daylight adjustment flag is kept in the registry value DisableAutoDaylightTimeSet, which is read
 * by GetIsDaylightAdjustedAutomatically and written by SetIsDaylightAdjustedAutomatically.
 * DumpWinAPICurrentTimeZoneInfo reads the active zone through SystemTime.GetTimeZone and writes it
 * line by line to a caller-supplied writer. The class holds no state, so its methods can be called
 * in any order.
 */
using System;
using Misc.DateAndTime;
using Misc.WinAPI;
using Microsoft.Win32;
using System.Linq;

namespace Misc.Win32
{
	public static class SystemTimeHelper
	{
		/// <summary>
		/// Builds this year's local DateTime for a transition. A fixed rule uses its Day directly,
		/// while a floating rule, such as the second Sunday in March, is resolved to a day of the
		/// month by the helper. Milliseconds of the time of day are dropped.
		/// </summary>
		static DateTime ToDateTime(TimeZoneInfo.TransitionTime tt)
		{
			int day;

			int month = tt.Month;
			int year = DateTime.Now.Year;

			if (tt.IsFixedDateRule)
			{
				var timeOfDay = tt.TimeOfDay;
				day = tt.Day;
			}
			else
			{
				day = DateTimeHelper.FindDayOfMonthByWeekOfMonth(year, month, tt.Week, tt.DayOfWeek);
			}

			var result = new DateTime(year, month, day, tt.TimeOfDay.Hour, tt.TimeOfDay.Minute, tt.TimeOfDay.Second);
			return result;
		}

		/// <summary>
		/// Registry.GetValue yields null when the value is absent, and a DWORD comes back as a
		/// boxed int. So a missing or non-integer value counts as enabled, 0 means enabled, and any
		/// other number means disabled.
		/// </summary>
		public static bool GetIsDaylightAdjustedAutomatically()
		{
			var value = Registry.GetValue(
				"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\" +
					"TimeZoneInformation",
				"DisableAutoDaylightTimeSet", null
			);

			var dwordValue = value as int?;
			if (dwordValue == null) return true;

			var result = (dwordValue.Value == 0);
			return result;
		}

		/// <summary>
		/// The parent key is opened read-only, and only the nested TimeZoneInformation key is
		/// opened writable. Enabling removes the value rather than writing 0. It checks for the
		/// name first because DeleteValue throws when the value does not exist.
		/// </summary>
		public static void SetIsDaylightAdjustedAutomatically(bool autoAdjust)
		{
			RegistryKey adjustmentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
				"SYSTEM\\CurrentControlSet\\Control"
			);
			adjustmentKey = adjustmentKey.OpenSubKey("TimeZoneInformation", true);

			if (autoAdjust)
			{
				var valueNames = adjustmentKey.GetValueNames();
				if (valueNames.Contains("DisableAutoDaylightTimeSet"))
				{
					adjustmentKey.DeleteValue("DisableAutoDaylightTimeSet");
				}
			}
			else
			{
				// REG_DWORD
				adjustmentKey.SetValue("DisableAutoDaylightTimeSet", 1, RegistryValueKind.DWord);
			}
		}
		/// <summary>
		/// Clears the disable flag in the same way as SetIsDaylightAdjustedAutomatically(true).
		/// </summary>
		public static void SetNoDaylightSavingsInfoAvailable()
		{
			SetIsDaylightAdjustedAutomatically(true);
		}

		/// <summary>
		/// Returns whatever string SystemTime.SetTimeZone returns.
		/// </summary>
		public static string SetTimeZone(TimeZoneInfo info)
		{
			string result = null;
			var offset = info.BaseUtcOffset;

			TimeZoneInfo.AdjustmentRule nowAdjustmentRule = null;
			var now = DateTime.Now;

			// Takes the first rule whose date range contains the current local time. If no rule
			// matches, the zone is set without daylight data.
			foreach (var rule in info.GetAdjustmentRules())
			{
				if ((rule.DateStart <= now) &&
					(now <= rule.DateEnd)
				)
				{
					nowAdjustmentRule = rule;
					break;
				}
			}
			{
				// The offset is negated before it is passed on. For example, a BaseUtcOffset of
				// +02:00 gives -120 and a DaylightDelta of 1 hour gives -60.
				var minutesDiff = -((int)offset.TotalMinutes);

				if (nowAdjustmentRule != null)
				{
					var daylightDelta = -((int)nowAdjustmentRule.DaylightDelta.TotalMinutes);

					// When the start transition is a fixed-date rule, both transitions are
					// converted for the current year into a day and day of week. Otherwise the
					// Week number is passed in the day field, together with the rule's DayOfWeek.
					var daylightStartIsDynamicRule = nowAdjustmentRule.DaylightTransitionStart.IsFixedDateRule;
					var daylightStartMonth = nowAdjustmentRule.DaylightTransitionStart.Month;
					// TransitionTime.TimeOfDay is a DateTime, so the second TimeOfDay takes only
					// its time part as a TimeSpan.
					var daylightStartTime = nowAdjustmentRule.DaylightTransitionStart.TimeOfDay.TimeOfDay;

					var daylightEndMonth = nowAdjustmentRule.DaylightTransitionEnd.Month;
					var daylightEndTime = nowAdjustmentRule.DaylightTransitionEnd.TimeOfDay.TimeOfDay;

					int daylightStartDay, daylightEndDay;
					DayOfWeek daylightStartDayOfWeek, daylightEndDayOfWeek;
					if (daylightStartIsDynamicRule)
					{
						var year = DateTime.Now.Year;

						DateTimeHelper.FixedRuleToDynamicDateInfo(
							ruleToConvert: nowAdjustmentRule.DaylightTransitionStart,
							year: year,
							date: out daylightStartDay,
							dayOfWeek: out daylightStartDayOfWeek
						);
						DateTimeHelper.FixedRuleToDynamicDateInfo(
							ruleToConvert: nowAdjustmentRule.DaylightTransitionEnd,
							year: year,
							date: out daylightEndDay,
							dayOfWeek: out daylightEndDayOfWeek
						);
					}
					else
					{
						daylightStartDay = nowAdjustmentRule.DaylightTransitionStart.Week;
						daylightStartDayOfWeek = nowAdjustmentRule.DaylightTransitionStart.DayOfWeek;
						daylightEndDay = nowAdjustmentRule.DaylightTransitionEnd.Week;
						daylightEndDayOfWeek = nowAdjustmentRule.DaylightTransitionEnd.DayOfWeek;
					}

					result = SystemTime.SetTimeZone(
						difference: minutesDiff,
						standardName: info.StandardName,
						daylightDifference: daylightDelta,
						daylightName: info.DaylightName,
						daylightStartMonth: daylightStartMonth,
						daylightStartDay: daylightStartDay,
						daylightStartDayOfWeek: daylightStartDayOfWeek,
						daylightStartTime: daylightStartTime,
						daylightEndMonth: daylightEndMonth,
						daylightEndDay: daylightEndDay,
						daylightEndDayOfWeek: daylightEndDayOfWeek,
						daylightEndTime: daylightEndTime
					);
				}
				else
				{
					result = SystemTime.SetTimeZone(
						difference: minutesDiff,
						standardName: info.StandardName
					);
				}
			}
			return result;
		}

		public static void DumpWinAPICurrentTimeZoneInfo(Action<string> writeLine)
		{
			var t = DateTime.Now;

			// The locals start at default values because they are passed by ref and must be
			// assigned before the call.
			int tzDeltaMinutes = 0;
			int tzDaylightDeltaMinutes = 0;
			TimeSpan timeOfDay = default(TimeSpan);

			int month = 0;
			int dayOfWeekNthInMonth = 0;
			DayOfWeek dayOfWeek = default(DayOfWeek);

			TimeSpan endTimeOfDay = default(TimeSpan);

			int endMonth = 0;
			int endDayOfWeekNthInMonth = 0;
			DayOfWeek endDayOfWeek = default(DayOfWeek);

			string standardName = null;
			string daylightName = null;
			bool isDaylightSavings = false;
			string error = SystemTime.GetTimeZone(
				ref tzDeltaMinutes, ref standardName,
				ref tzDaylightDeltaMinutes, ref daylightName,
				ref month, ref dayOfWeekNthInMonth, ref dayOfWeek,
				ref timeOfDay,
				ref endMonth, ref endDayOfWeekNthInMonth, ref endDayOfWeek,
				ref endTimeOfDay,
				ref isDaylightSavings
			);

			// A non-null string from GetTimeZone is an error message, so nothing else is printed.
			if (error != null)
			{
				writeLine("Error: " + error);
				return;
			}

			// The delta is negated for display and divided as an int. A stored -330 prints as 330
			// (5), because the division truncates.
			writeLine("           Delta UTC [minutes (hours)] = " + -tzDeltaMinutes + " (" + -tzDeltaMinutes / 60 + ")");
			writeLine("                         Standard Name = " + standardName);
			writeLine("");
			// If either name is empty or no transition month is set, it returns before the
			// daylight fields, so none of them are formatted.
			if ((standardName == null) || (standardName == "") ||
				(daylightName == null) || (daylightName == "") ||
				(month == 0) || (endMonth == 0)
			)
			{
				writeLine("No daylight savings information available.");
				return;
			}

			writeLine("   Daylight Delta UTC [minutes (hours)] = " + tzDaylightDeltaMinutes + " (" + tzDaylightDeltaMinutes / 60 + ")");
			writeLine("                          Daylight Name = " + daylightName);

			writeLine("Daylight start:");
			writeLine("                                  Month = " + month);
			writeLine("          N'th occurence of Day of week = " + dayOfWeekNthInMonth);
			writeLine("                            Day of week = " + dayOfWeek);
			writeLine("                            Time of day = " + timeOfDay);

			// The start date is computed for the current year from the nth occurrence of the
			// weekday in the start month.
			var startDay = DateTimeHelper.FindDayOfMonthByNthOccurenceOfDayOfWeek(
				t.Year, month, dayOfWeekNthInMonth, dayOfWeek);

			var startTime = new DateTime(
				t.Year,
				month,
				startDay,
				timeOfDay.Hours,
				timeOfDay.Minutes,
				timeOfDay.Seconds);

			writeLine("                              This year = " + startTime);

			writeLine("Daylight End:");
			writeLine("                                  Month = " + endMonth);
			writeLine("          N'th occurence of Day of week = " + endDayOfWeekNthInMonth);
			writeLine("                            Day of week = " + endDayOfWeek);
			writeLine("                            Time of day = " + endTimeOfDay);

			var endDay = DateTimeHelper.FindDayOfMonthByNthOccurenceOfDayOfWeek(
				t.Year, endMonth, endDayOfWeekNthInMonth, endDayOfWeek);
			var endTime = new DateTime(t.Year, endMonth, endDay,
				endTimeOfDay.Hours, endTimeOfDay.Minutes, endTimeOfDay.Seconds);
			writeLine("                              This year = " + endTime);

			writeLine("        Daylight savings time is active = " + isDaylightSavings);

			// This reads the registry separately from the GetTimeZone call above.
			writeLine(" Automatically adjust for daylight time = " + GetIsDaylightAdjustedAutomatically());
		}
	}
}

/*
 * Gives one shared descriptor per day of the week, each holding a real date on that day and a
 * cached display name. The static constructor builds the seven descriptors from consecutive dates
 * starting on a Sunday, so a list index equals the day's DayOfWeek value. For looks descriptors up
 * by that index. UpdateCachedDisplayStrings reformats every cached name at once. ToString and
 * GetWeekdayNames return those cached strings, and the static constructor fills them with
 * invariant three-letter names before any lookup can happen.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Misc.Exceptions;
using Selmerix.Localization;
namespace Selmerix
{
    class WeekdayDescriptor
    {
        private readonly DateTime m_dateWithDay;
        public readonly DayOfWeek _Day;
        private string m_cachedDisplayString; // ToString() of this is used for UI
        private static readonly List<WeekdayDescriptor> m_descriptors;

        private WeekdayDescriptor(DateTime dt)
        {
            m_dateWithDay = dt;
            _Day = dt.DayOfWeek;
        }

        public override string ToString() 
        {
            return m_cachedDisplayString;
        }

        // helper functions

        public static WeekdayDescriptor For(DayOfWeek day) 
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, matching the build order, so
            // Wednesday (3) yields the fourth descriptor.
            return m_descriptors[(int)day];
        }

        public static WeekdayDescriptor For(DateTime dt) 
        {
            return For(dt.DayOfWeek);
        }

        public static List<string> GetWeekdayNames() 
        {
            List<string> result = new List<string>();
            // The names come back Sunday first, in list order.
            foreach (var desc in m_descriptors)
            {
                result.Add(desc.ToString());
            }
            return result;
        }
        
        public static void UpdateCachedDisplayStrings(CultureInfo culture, Msg.Mode mode, LogReading.WeekdayDisplayMode displayMode) 
        {
            const string FULL = "dddd";
            const string THREE_LETTERS = "ddd";

            string dateFormat = displayMode == LogReading.WeekdayDisplayMode.ThreeLetter
                    ? THREE_LETTERS 
                    : FULL;

            // With the default mode or no culture, the names fall back to the invariant culture,
            // such as "Sun" or "Sunday".
            if (mode == default(Msg.Mode) || culture == null)
                culture = CultureInfo.InvariantCulture;

            foreach (var desc in m_descriptors)
            {   
                // "ddd" gives the culture's abbreviated day name, and "dddd" gives the full one.
                desc.m_cachedDisplayString = desc.m_dateWithDay.ToString(dateFormat, culture);
            }
        }
        
        static WeekdayDescriptor() 
        {
            m_descriptors = new List<WeekdayDescriptor>();
            // DayOfWeek has seven values, so count is 7.
            int count = Enum.GetValues(typeof(DayOfWeek)).Length;

            // Start from now, since we don't really care what the day or time was
            DateTime dt = DateTime.Now;
            
            // Make sure we're at Sunday
            for (int i = 0; i < count; i++) 
            {
                // At most six AddDays steps are needed to reach Sunday.
                if (dt.DayOfWeek == DayOfWeek.Sunday) 
                {
                    break;
                }
                dt = dt.AddDays(1);
            }
            if (dt.DayOfWeek != DayOfWeek.Sunday) 
            {
                throw new AssertionFailedException();
            }

            // Go for constructor
            for (int i = 0; i < count; i++) 
            {
                // Consecutive dates from Sunday give the descriptor at index i a DayOfWeek equal
                // to i.
                m_descriptors.Add(new WeekdayDescriptor(dt));
                dt = dt.AddDays(1);
            }

            // Display strings start out null, so they are filled here before any descriptor can be
            // used.
            UpdateCachedDisplayStrings(null, default(Msg.Mode), LogReading.WeekdayDisplayMode.ThreeLetter);
        }
    }
}

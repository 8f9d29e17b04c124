/*
 * Represents a log timestamp as a DateTime plus an integer AtomicID, and compares and hashes
 * values on both. A View object chooses the text format and the direction of the SequenceIndex
 * tie-break. Formatted strings are built in LogReading.ViewConfiguration._Language and cached on
 * first request. They stay stale after a language change until ClearLazyValues or
 * ClearLazyValuesOnLanguageChanged runs. DateDescriptor and TimeDescriptor copy a source timestamp
 * to show only its date or only its time of day, and they take the format from the source's View
 * rather than their own.
 */
using System;
using LogReading;

namespace Selmerix
{
    public class ExtendedDateTime : IComparable<ExtendedDateTime>
    {
        public readonly DateTime Time;
        public readonly int AtomicID;
        /// <summary>
        /// Not part of equality or hashing; it only breaks ties in CompareTo_ after Time and
        /// AtomicID.
        /// </summary>
        public int SequenceIndex;
        private View m_view;

        private string m_sUser;
        private string m_sLongString;
        private string m_sFull;

        /// <summary>
        /// Name of the language the caches were last cleared for, checked by
        /// ClearLazyValuesOnLanguageChanged.
        /// </summary>
        private string m_lastLanguage;

        public static string UserFormat { get { return @"yyyy-MM-dd  HH:mm:ss"; } }
        /// <summary>
        /// Example: 7 ms formats as "-007", month 3 as "03", and a year below 1000 is zero-padded
        /// to four digits.
        /// </summary>
        public static string LongFormat { get { return @"{0:d4}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}-{6:d3}"; } }
        /// <summary>
        /// Adds the AtomicID with at least two digits: 4 gives "[04]" and 123 gives "[123]".
        /// </summary>
        public static string FullFormat { get { return @"{0:d4}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}-{6:d3} [{7:d2}]"; } }
        public static string UserTimeFormat { get { return @"HH:mm:ss"; } }
        public static string FullTimeFormat { get { return @"{0:d2}:{1:d2}:{2:d2}-{3:d3} [{4:d2}]"; } }
        public static string DateFormat { get { return @"{0:d4}-{1:d2}-{2:d2}"; } }
        public static string UserDateFormat { get { return @"YYYY-MM-dd"; } }

        public View _View
        {
            get
            {
                return m_view;
            }
            set
            {
                m_view = value;
            }
        }

        /// <summary>
        /// A new View sorts equal-time entries by descending SequenceIndex unless SortAscending is
        /// set.
        /// </summary>
        public class View
        {
            public bool SortAscending = false;
            public TimeFormat Format;
        }

        /// <summary>
        /// Every instance built by the constructor shares this object, so changing one of its
        /// fields through _View affects all of them; assign a new View to change a single instance.
        /// </summary>
        private static View s_defaultView = new View() { Format = TimeFormat.Full, SortAscending = true };

        public ExtendedDateTime(DateTime dt, int atomicID)
        {
            Time = dt;
            AtomicID = atomicID;
            m_view = s_defaultView;
        }

        private static readonly ExtendedDateTime s_minValue = new ExtendedDateTime(DateTime.MinValue, 0);

        public static ExtendedDateTime MinValue { get { return s_minValue; } }

        public int CompareTo(ExtendedDateTime other)
        {
            return CompareTo_(other);
        }

        /// <summary>
        /// Order is Time, then AtomicID, then SequenceIndex, and only the last step depends on this
        /// instance's view; the other value's view is ignored. Example: equal Time and AtomicID
        /// with SequenceIndex 3 against 5 give -1 under the default ascending view and 1 when
        /// SortAscending is false. A null view makes such entries compare equal.
        /// </summary>
        public virtual int CompareTo_(ExtendedDateTime other)
        {
            var cmp = Time.CompareTo(other.Time);
            if (cmp != 0)
                return cmp;

            cmp = AtomicID.CompareTo(other.AtomicID);
            if (cmp != 0)
                return cmp;
            if (m_view == null)
                return 0;

            cmp = SequenceIndex.CompareTo(other.SequenceIndex);
            if (!m_view.SortAscending)
                return -cmp;
            return cmp;
        }

        // compares year, month, day
        public int CompareTo_YMD(ExtendedDateTime other)
        {
            var cmp = Time.Year.CompareTo(other.Time.Year);
            if (cmp != 0)
                return cmp;
            return Time.DayOfYear.CompareTo(other.Time.DayOfYear);
        }

        public virtual void ClearLazyValues()
        {
            m_sLongString = null;
            m_sFull = null;
        }

        /// <summary>
        /// Compares by name only, so switching to another language object with the same name keeps
        /// the caches.
        /// </summary>
        protected void ClearLazyValuesOnLanguageChanged()
        {
            if (m_lastLanguage != LogReading.ViewConfiguration._Language.Name)
            {
                m_lastLanguage = LogReading.ViewConfiguration._Language.Name;
                ClearLazyValues();
            }
        }

        /// <summary>
        /// The relational operators look only at Time, while == also needs AtomicID to match. So
        /// two values with equal Time and different AtomicID are neither less, greater nor equal.
        /// </summary>
        public static bool operator >(ExtendedDateTime d1, ExtendedDateTime d2)
        {
            return d2.Time < d1.Time;
        }

        public static bool operator <(ExtendedDateTime d1, ExtendedDateTime d2)
        {
            return d1.Time < d2.Time;
        }

        public static bool operator ==(ExtendedDateTime d1, ExtendedDateTime d2)
        {
            if (object.ReferenceEquals(d1, null))
                return object.ReferenceEquals(d2, null);
            if (object.ReferenceEquals(d2, null))
                return false;
            return d1.Time == d2.Time && d1.AtomicID == d2.AtomicID;
        }

        public static bool operator !=(ExtendedDateTime d1, ExtendedDateTime d2)
        {
            return !(d1 == d2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is ExtendedDateTime))
                return false;
            var o = (ExtendedDateTime)obj;
            return this == o;
        }

        /// <summary>
        /// Uses the same two fields as ==, so equal values hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Time.GetHashCode() + AtomicID.GetHashCode();
        }

        private string ToUserDisplay()
        {
            return Time.ToString(UserFormat, LogReading.ViewConfiguration._Language);
        }

        private string ToLongString()
        {
            var dt = Time;
            return string.Format(LogReading.ViewConfiguration._Language, LongFormat,
                dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);

        }

        private string ToFullString()
        {
            var dt = Time;
            return string.Format(LogReading.ViewConfiguration._Language, FullFormat,
                dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, AtomicID);

        }

        /// <summary>
        /// Each Get method builds its string once and returns the cached copy afterwards.
        /// </summary>
        public virtual string GetUserDisplay()
        {
            if (m_sUser == null)
                m_sUser = ToUserDisplay();
            return m_sUser;
        }

        public virtual string GetLongString()
        {
            if (m_sLongString == null)
                m_sLongString = ToLongString();
            return m_sLongString;
        }

        public virtual string GetFullString()
        {
            if (m_sFull == null)
                m_sFull = ToFullString();
            return m_sFull;
        }

        /// <summary>
        /// Full and any unlisted format both give the full string.
        /// </summary>
        public override string ToString()
        {
            switch (m_view.Format)
            {
                case TimeFormat.User:
                    return GetUserDisplay();
                case TimeFormat.Long:
                    return GetLongString();
                case TimeFormat.Full:
                default:
                    return GetFullString();
            }
        }
    }

    public class DateDescriptor : ExtendedDateTime
    {
        private readonly ExtendedDateTime m_src;

        private string m_sDate;

        /// <summary>
        /// The base constructor gives this object the default view, but ToString reads the source's
        /// view, so the shown format follows the source.
        /// </summary>
        public DateDescriptor(ExtendedDateTime src)
            : base(src.Time, src.AtomicID)
        {
            m_src = src;
        }

        private string ToDateDisplay()
        {
            var dt = Time;
            return string.Format(LogReading.ViewConfiguration._Language, DateFormat, dt.Year, dt.Month, dt.Day);
        }


        private string ToUserDateDisplay()
        {
            return Time.ToString(UserDateFormat, LogReading.ViewConfiguration._Language);
        }

        public string GetDateDisplay()
        {
            if (m_sDate == null)
                m_sDate = ToDateDisplay();
            return m_sDate;
        }

        /// <summary>
        /// Shares m_sDate with GetDateDisplay, so the user display and the default display are the
        /// same date text.
        /// </summary>
        public override string GetUserDisplay()
        {
            if (m_sDate == null)
                m_sDate = ToDateDisplay();
            return m_sDate;
        }

        public override void ClearLazyValues()
        {
            m_sDate = null;
            base.ClearLazyValues();
        }

        public override string ToString()
        {
            switch (m_src._View.Format)
            {
                case TimeFormat.User:
                    return GetUserDisplay();
                default:
                    return GetDateDisplay();
            }
        }

    }

    public class TimeDescriptor : ExtendedDateTime
    {
        ExtendedDateTime m_src;

        /// <summary>
        /// These are separate from the base class's private caches, which is why the
        /// ClearLazyValues override clears these and then calls the base.
        /// </summary>
        string m_sUser;
        string m_sFull;

        public TimeDescriptor(ExtendedDateTime src)
            : base(src.Time, src.AtomicID)
        {
            m_src = src;
        }
        /// <summary>
        /// Time of day is compared first, so entries from different days interleave by clock time:
        /// an 08:00 entry sorts before a 23:00 entry from an earlier day. Only equal times of day
        /// fall back to the full base comparison.
        /// </summary>
        public override int CompareTo_(ExtendedDateTime other)
        {
            var cmp = Time.TimeOfDay.CompareTo(other.Time.TimeOfDay);
            if (cmp != 0)
                return cmp;
            return base.CompareTo_(other);
        }

        private string ToUserTimeDisplay()
        {
            return Time.ToString(UserTimeFormat, LogReading.ViewConfiguration._Language);
        }

        /// <summary>
        /// Example: 09:05:03.042 with AtomicID 7 gives "09:05:03-042 [07]".
        /// </summary>
        private string ToFullTimeDisplay()
        {
            var dt = Time;
            return string.Format(LogReading.ViewConfiguration._Language, FullTimeFormat,
                dt.Hour, dt.Minute, dt.Second, dt.Millisecond, AtomicID);
        }

        public override string GetUserDisplay()
        {
            if (m_sUser == null)
                m_sUser = ToUserTimeDisplay();
            return m_sUser;
        }

        public override string GetFullString()
        {
            if (m_sFull == null)
                m_sFull = ToFullTimeDisplay();
            return m_sFull;
        }

        public override void ClearLazyValues()
        {
            m_sUser = null;
            m_sFull = null;
            base.ClearLazyValues();
        }

        /// <summary>
        /// User format gives HH:mm:ss; every other format gives the full time with milliseconds and
        /// AtomicID.
        /// </summary>
        public override string ToString()
        {
            switch (m_src._View.Format)
            {
                case TimeFormat.User:
                    return GetUserDisplay();
                default:
                    return GetFullString();
            }
        }
    }


}

/*
 * Holds two DateTime bounds, First and Last, compared by value through ==, != and Equals; the
 * single-argument constructor makes a range of one instant.
 */
using System;

namespace DefectDB
{
    //.........................................................................
    public struct TimeRange
    {
        public DateTime First;
        public DateTime Last;

        //.........................................................................
        public TimeRange(DateTime first, DateTime last)
        {
            // No order is enforced, so First may be later than Last.
            First = first;
            Last = last;
        }

        //.........................................................................
        public TimeRange(DateTime firstAndLast)
        {
            First = firstAndLast;
            Last = firstAndLast;
        }

        //.........................................................................
        public override string ToString()
        {
            // Each DateTime is formatted with the current culture, so the text varies with machine
            // settings.
            return First + " .. " + Last;
        }

        //.........................................................................
        public override bool Equals(object obj)
        {
            return obj is TimeRange && this == (TimeRange)obj;
        }

        //.........................................................................
        public override int GetHashCode()
        {
            // Equal ranges always give equal hashes; unequal ranges may still collide.
            return First.GetHashCode() | Last.GetHashCode();
        }

        //.........................................................................
        public static bool operator ==(TimeRange lhs, TimeRange rhs)
        {
            // DateTime == compares ticks only, so two ranges whose bounds differ only in Kind
            // count as equal.
            return lhs.First == rhs.First && lhs.Last == rhs.Last;
        }

        public static bool operator !=(TimeRange lhs, TimeRange rhs)
        {
            return !(lhs == rhs);
        }

    }
}

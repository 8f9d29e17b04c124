/*
 * Writes a DateTime as fixed-width text, year-month-day, a space, then
 * hour:minute:second:millisecond. Note that a colon, not a dot, comes before the milliseconds.
 * tryParse reads that same 23-character form back. It moves one position through the string, and
 * tryParseField checks each field's digits, range and following separator. The first failure comes
 * back as a MsgL, and null means success. Field ranges know nothing of month lengths, so only the
 * final DateTime constructor catches a day that does not exist in its month.
 */
using System;
using System.Text;

namespace WelsaRia
{
    using Selmerix.Localization;

    public static class StandardDateTimeFormat
    {
        /// <summary>
        /// The reason is rendered to an English string before it is nested, so the outer message
        /// carries plain text rather than a second MsgL.
        /// </summary>
        private static MsgL parseError(string line, int pos, MsgL nlMsg)
        {
            return Msg.L("@Failed to parse '{0}' at position {1}, reason: {2}", line, pos, nlMsg.makeHumanReadableString(Msg.Mode.English));
        }

        public static string write(DateTime dt)
        {
            // Fields are zero-padded to fixed widths (4, 2, 2, 2, 2, 2, 3). For example, year 7
            // gives 0007 and 5 ms gives 005. This exact layout is what tryParse expects, so both
            // write overloads must keep the same format string.
            return string.Format("{0:d4}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}:{6:d3}",
                                dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
        }

        public static void write(DateTime dt, StringBuilder sb)
        {
            sb.AppendFormat("{0:d4}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}:{6:d3}",
                                dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
        }

        //advances the position of the string and just tells you success/failure.
        private static MsgL tryParseField(string dt, ref int p, int width, int smallest, int largest, char followedBy, out int result)
        {
            // Substring throws if fewer than width characters remain. tryParse's length check
            // rules that out, because the widths plus separators add to 4+1+2+1+2+1+2+1+2+1+2+1+3
            // = 23.
            string sub = dt.Substring(p, width);
            // p moves past the field even when the field fails. The error position is therefore
            // recomputed as p - width, the field's first character.
            p +=  width;
            bool ok = false;
            // int.TryParse allows surrounding white space and a sign. So "+001" passes as a year
            // of 1, while "-001" parses but fails the 0..9999 range.
            if ((int.TryParse(sub, out result))
                && (smallest <= result && result <= largest))
            {
                ok = true;
            }
            if (!ok)
            {
                return parseError(dt, p - width, Msg.L("@Expected number between {0} and {1}", smallest, largest));
            }
            // '\0' means no separator follows; only the millisecond field uses it. Here dt[p++]
            // stays inside the string for the same 23-character reason.
            if (followedBy != '\0')
            {
                if (dt[p++] != followedBy)
                {
                    return parseError(dt, p - 1, Msg.L("@expected '{0}'", followedBy));
                }
            }
            return null;
        }

        public static MsgL tryParse(string dt, out DateTime dateTime)
        {
            return tryParse(dt, 0, out dateTime);
        }

        //does not validate the entire string to be consumed.
        public static MsgL tryParse(string dt, int pFirst, out DateTime time)
        {
            time = DateTime.MinValue;
            if (dt.Length < 23 + pFirst)
            {
                return parseError(dt, 0, Msg.L(""));
            }
            int p = pFirst;
            int year, month, day, hour, minute, second, millisecond;
            MsgL m;
            if (null != (m = tryParseField(dt, ref p, 4, 0, 9999, '-', out year)))
            {
                return m;
            }
            if (null != (m = tryParseField(dt, ref p, 2, 1, 12, '-', out month)))
            {
                return m;
            }
            if (null != (m = tryParseField(dt, ref p, 2, 1, 31, ' ', out day)))
            {
                return m;
            }
            if (null != (m = tryParseField(dt, ref p, 2, 0, 23, ':', out hour)))
            {
                return m;
            }
            if (null != (m = tryParseField(dt, ref p, 2, 0, 59, ':', out minute)))
            {
                return m;
            }
            // Up to 61 passes here, but the DateTime constructor accepts at most 59. A second of
            // 60 or 61 therefore ends in the "Not a valid date/time" message below.
            if (null != (m = tryParseField(dt, ref p, 2, 0, 61, ':', out second)))
            {
                return m;
            }
            if (null != (m = tryParseField(dt, ref p, 3, 0, 999, '\0', out millisecond)))
            {
                return m;
            }
            // Checks that passed field by field can still fail here. Day 31 with month 4 throws,
            // and so does year 0, since the constructor needs a year of at least 1. Milliseconds
            // are added afterwards, and 999 at most never carries into another second.
            try
            {
                time = new DateTime(year, month, day, hour, minute, second).AddMilliseconds(millisecond);
            }
            catch (Exception)
            {
                // The quoted text runs from pFirst to the end of the string, including anything
                // after the 23 parsed characters.
                return Msg.L("@Not a valid date/time: {0}", dt.Substring(pFirst));
            }
            return null;
        }
    }
}

using System;
using System.Globalization;

namespace Misc.Parsing
{
    /// <summary>
    /// Reads single values (atoms) out of a longer string: a number up to the next end token, or a
    /// tolerance written "+/-a" or "+a/-b".
    /// </summary>
    public static class AtomParsing
    {
        /// <summary>
        /// A parser for t that skips leading white space and reads up to the first end token (or end).
        /// </summary>
        public static RecognizerAndParser findRecognizerAndParser(Type t)
        {
            return delegate(string src, int first, int end, string[] endTokens, out int ndxNext, out object oVal)
            {
                oVal = null;
                int ndx = first;
                while (ndx < end && char.IsWhiteSpace(src[ndx])) ndx++;
                ndxNext = TokenEnd(src, ndx, end, endTokens);
                if (ndxNext == ndx) return false;
                try { oVal = Convert.ChangeType(src.Substring(ndx, ndxNext - ndx), t, CultureInfo.CurrentCulture); }
                catch (FormatException) { return false; }
                catch (OverflowException) { return false; }
                return true;
            };
        }

        /// <summary>
        /// Reads "+/-a" (max = min = a) or "+a/-b" (max = a, min = b); min is the magnitude after the minus.
        /// </summary>
        public static bool TryParseTolerance<T>(string src, int first, int end, string[] endTokens, out int ndxNext,
            RecognizerAndParser numParser, out T max, out T min)
        {
            max = min = default(T);
            int ndx = first;
            while (ndx < end && char.IsWhiteSpace(src[ndx])) ndx++;
            ndxNext = ndx;
            object o;
            if (string.CompareOrdinal(src, ndx, "+/-", 0, 3) == 0)
            {
                if (!numParser(src, ndx + 3, end, endTokens, out ndxNext, out o)) return false;
                max = min = (T)o;
                return true;
            }
            if (ndx >= end || src[ndx] != '+') return false;
            string[] maxEnd = new string[endTokens.Length + 1];
            endTokens.CopyTo(maxEnd, 0);
            maxEnd[endTokens.Length] = "/";
            if (!numParser(src, ndx + 1, end, maxEnd, out ndx, out o)) return false;
            max = (T)o;
            if (string.CompareOrdinal(src, ndx, "/-", 0, 2) != 0) return false;
            if (!numParser(src, ndx + 2, end, endTokens, out ndxNext, out o)) return false;
            min = (T)o;
            return true;
        }

        private static int TokenEnd(string src, int ndx, int end, string[] endTokens)
        {
            for (int i = ndx; i < end; i++)
                foreach (string token in endTokens)
                    if (string.CompareOrdinal(src, i, token, 0, token.Length) == 0)
                        return i;
            return end;
        }
    }
}

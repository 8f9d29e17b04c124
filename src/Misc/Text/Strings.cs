using System;
using System.Collections.Generic;
using System.Text;

namespace Misc.Text
{
    /// <summary>
    /// String helpers: formatting that never throws, searches, white space and bracket pairs.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// string.Format, or, when the format and the arguments don't fit, the format followed by
        /// the arguments.
        /// </summary>
        public static string tryFormat(string format, params object[] args)
        {
            if (format == null) return "";
            if (args == null || args.Length == 0) return format;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                var sb = new StringBuilder(format);
                foreach (object o in args) sb.Append(" [").Append(o).Append(']');
                return sb.ToString();
            }
        }

        /// <summary>The string repeated n times.</summary>
        /// <summary>
        /// Finds the first run of digits in s[start .. start+count); false when there is none.
        /// </summary>
        public static bool ExtractDigitRange(string s, int start, int count, out int begin, out int length)
        {
            begin = start;
            length = 0;
            int end = start + count;
            while (begin < end && !char.IsDigit(s[begin])) begin++;
            while (begin + length < end && char.IsDigit(s[begin + length])) length++;
            return length > 0;
        }

        public static string mkStr(string s, int n)
        {
            if (n <= 0 || string.IsNullOrEmpty(s)) return "";
            var sb = new StringBuilder(s.Length * n);
            for (int i = 0; i < n; i++) sb.Append(s);
            return sb.ToString();
        }

        /// <summary>
        /// The first index, of count characters from ndxStart, whose character is not c; -1 when
        /// all are c.
        /// </summary>
        public static int FirstIndexNotOf(string s, char c, int ndxStart, int count)
        {
            int ndxEnd = System.Math.Min(s.Length, ndxStart + count);
            for (int i = ndxStart; i < ndxEnd; i++)
            {
                if (s[i] != c) return i;
            }
            return -1;
        }

        /// <summary>The first index from ndxStart whose character is not c; -1 when none.</summary>
        public static int firstIndexNotOf(string s, char c, int ndxStart)
        {
            return FirstIndexNotOf(s, c, ndxStart, s.Length - ndxStart);
        }

        /// <summary>Whether sTest holds sHead at ndxStart.</summary>
        public static bool SubstringBeginsWith(string sTest, int ndxStart, string sHead)
        {
            return ndxStart >= 0 && sTest.Length - ndxStart >= sHead.Length
                && string.CompareOrdinal(sTest, ndxStart, sHead, 0, sHead.Length) == 0;
        }

        /// <summary>The string trimmed, each run of white space made one blank.</summary>
        public static string NormalizeWS(this string s)
        {
            if (s == null) return null;
            var sb = new StringBuilder(s.Length);
            bool bSpace = false;
            foreach (char c in s.Trim())
            {
                if (char.IsWhiteSpace(c))
                {
                    if (!bSpace) sb.Append(' ');
                    bSpace = true;
                }
                else
                {
                    sb.Append(c);
                    bSpace = false;
                }
            }
            return sb.ToString();
        }

        /// <summary>True when every line ends in "\r\n" (no lone '\r' or '\n').</summary>
        public static bool isNormalizedNL(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\r' && (i + 1 >= s.Length || s[i + 1] != '\n')) return false;
                if (s[i] == '\n' && (i == 0 || s[i - 1] != '\r')) return false;
            }
            return true;
        }

        /// <summary>The text with each line ending ("\r\n", "\n" or "\r") made "\r\n".</summary>
        public static string normalizeNL(string s)
        {
            return s.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
        }

        /// <summary>The line and column (both from 1) of index p, lines ending in '\n'.</summary>
        public static void getLineAndColumn(string s, int p, out int line, out int col)
        {
            line = 1;
            int lineStart = 0;
            for (int i = 0; i < p && i < s.Length; i++)
            {
                if (s[i] == '\n')
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            col = p - lineStart + 1;
        }

        /// <summary>Appends each element as a line.</summary>
        public static void ElementsToLines<T>(IEnumerable<T> elements, StringBuilder sb)
        {
            foreach (T e in elements) sb.AppendLine(e == null ? "" : e.ToString());
        }

        /// <summary>
        /// Finds a bracket pair in s between ndxStart and ndxEnd: the opening bracket of the
        /// pairIndex-th pair (0: the first) and its matching closing bracket, nested pairs skipped.
        /// </summary>
        public static bool FindBracketPair(string s, int ndxStart, int ndxEnd, char open, char close, int pairIndex,
            out int ndxOpen, out int ndxClose)
        {
            ndxOpen = ndxClose = -1;
            int end = System.Math.Min(ndxEnd, s.Length);
            int pair = 0;
            for (int i = ndxStart; i < end; i++)
            {
                if (s[i] != open) continue;
                int depth = 0;
                for (int j = i; j < end; j++)
                {
                    if (s[j] == open) depth++;
                    else if (s[j] == close && --depth == 0)
                    {
                        if (pair == pairIndex)
                        {
                            ndxOpen = i;
                            ndxClose = j;
                            return true;
                        }
                        pair++;
                        i = j;
                        break;
                    }
                }
                if (depth > 0) return false;
            }
            return false;
        }
    }
}

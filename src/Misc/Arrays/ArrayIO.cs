/*
 * Writes arrays as nested parenthesised text and reads such text back into arrays of a given
 * element type. format and its private FormatDim recurse over the dimensions with one shared index
 * array, so the innermost call reads the element at the full index; FormatMultiLine uses a second
 * FormatDim overload that writes each value through a caller's formatter. tryParse has
 * TryParseList build nested List<object> values, one level per rank, and then copies them into a
 * new array of the element type. TryParseAndAssign runs tryParse and then Misc.Array.Assign, and
 * test checks that a 2×2 array survives a round trip.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Misc.Text;
using Misc.Text.Formatters;
using Selmerix.Localization;

namespace Misc.Text.Formatters
{
    /// <summary>How the strings of a list are written.</summary>
    public enum StringTransform
    {
        /// <summary>
        /// With None each string is written as it is; a null string becomes empty.
        /// </summary>
        None = 0,
        /// <summary>In double quotes, with '"' and '\' escaped by '\'.</summary>
        QUOTE_DQ,
    }
}

namespace Misc.Arrays
{
    /// <summary>
    /// Arrays as text: "(1, 2, 3)", a row of a two-dimensional array in its own parentheses
    /// "((1, 2), (3, 4))", numbers in the invariant culture; and back.
    /// </summary>
    public static class ArrayIO
    {
        /// <summary>Self test: an array written by format reads back the same.</summary>
        public static bool test(Msg.MsgList results)
        {
            int[,] a = { { 1, -2 }, { 3, 4 } };
            string s = format("", a);
            object back;
            int next;
            // format gives "((1, -2), (3, 4))", and the parsed array must hold four elements with
            // [0, 1] = -2 and [1, 0] = 3, so a lost sign or swapped indices fails the test.
            bool ok = tryParse(s, 0, s.Length, typeof(int[,]), out back, out next, new Message.Recorder())
                && ((int[,])back).Length == 4 && ((int[,])back)[0, 1] == -2 && ((int[,])back)[1, 0] == 3;
            if (!ok) results.add(Msg.L("@ArrayIO reads back '{0}' wrong", s));
            return ok;
        }

        public static string format(string indent, System.Array a)
        {
            var sb = new StringBuilder(indent);
            // A null array is written as "(null)" after the indent.
            if (a == null) return sb.Append("(null)").ToString();
            // There is one index slot per dimension, shared by the whole recursion. Each level
            // sets its own slot, and the innermost level reads a.GetValue(ndx) at the complete
            // index.
            var ndx = new int[a.Rank];
            FormatDim(a, 0, ndx, sb);
            return sb.ToString();
        }

        static void FormatDim(System.Array a, int dim, int[] ndx, StringBuilder sb)
        {
            sb.Append('(');
            int n = a.GetLength(dim);
            for (int i = 0; i < n; i++)
            {
                if (i > 0) sb.Append(", ");
                // Adding the lower bound keeps arrays whose dimensions do not start at 0 right; a
                // dimension with bounds 5 to 7 yields the indices 5, 6 and 7.
                ndx[dim] = a.GetLowerBound(dim) + i;
                // Inner dimensions recurse. The last one writes its values in the invariant
                // culture, so 1.5 is written as "1.5" and not "1,5", which would clash with the ",
                // " separator that tryParse splits on.
                if (dim + 1 < a.Rank) FormatDim(a, dim + 1, ndx, sb);
                else sb.Append(Convert.ToString(a.GetValue(ndx), CultureInfo.InvariantCulture));
            }
            sb.Append(')');
        }

        /// <summary>
        /// The array in format's nested form "((a, b), (c, d))", each element of the first
        /// dimension on a line of its own and each value written by formatValue.
        /// </summary>
        public static void FormatMultiLine(System.IO.TextWriter wr, System.Array a, Func<object, string> formatValue)
        {
            var ndx = new int[a.Rank];
            wr.Write('(');
            // Only the first dimension is split across lines; deeper ones are written inline. A
            // 2×2 array gives "((1, 2)," then a line " (3, 4))".
            for (int i = 0; i < a.GetLength(0); i++)
            {
                // The space after the line break lines each following row up under the first row,
                // which follows the opening '('.
                if (i > 0) wr.Write("," + System.Environment.NewLine + " ");
                ndx[0] = a.GetLowerBound(0) + i;
                var sb = new StringBuilder();
                if (a.Rank > 1) FormatDim(a, 1, ndx, sb, formatValue);
                else sb.Append(formatValue(a.GetValue(ndx)));
                wr.Write(sb.ToString());
            }
            wr.Write(')');
        }

        /// <summary>
        /// This works like the FormatDim above, but each value goes through formatValue instead of
        /// an invariant-culture conversion.
        /// </summary>
        static void FormatDim(System.Array a, int dim, int[] ndx, StringBuilder sb, Func<object, string> formatValue)
        {
            sb.Append('(');
            for (int i = 0; i < a.GetLength(dim); i++)
            {
                if (i > 0) sb.Append(", ");
                ndx[dim] = a.GetLowerBound(dim) + i;
                if (dim + 1 < a.Rank) FormatDim(a, dim + 1, ndx, sb, formatValue);
                else sb.Append(formatValue(a.GetValue(ndx)));
            }
            sb.Append(')');
        }

        /// <summary>The strings as a list "(a, b)", each transformed; one a line when multiLine.</summary>
        public static string FormatStringArray(IEnumerable<string> items, StringTransform transform, bool multiLine)
        {
            var parts = new List<string>();
            foreach (string s in items)
            {
                string t = s ?? "";
                if (transform == StringTransform.QUOTE_DQ)
                    t = "\"" + t.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                parts.Add(t);
            }
            // The multi-line separator has no trailing space; each string starts its line
            // directly.
            string sep = multiLine ? "," + System.Environment.NewLine : ", ";
            return "(" + string.Join(sep, parts) + ")";
        }

        public static string FormatStringArray(IEnumerable<string> items, StringTransform transform)
        {
            return FormatStringArray(items, transform, false);
        }

        /// <summary>
        /// Reads a one-dimensional array from s and assigns it to trg as Misc.Array.Assign allows
        /// (allowedMismatch); false when s is no such array or its length is not allowed.
        /// </summary>
        public static bool TryParseAndAssign<T>(string s, T[] trg, Misc.Array.ArrayDimensionCompare allowedMismatch, Message.Recorder msgs)
        {
            object parsed;
            int next, nAssigned;
            if (!tryParse(s, 0, s.Length, typeof(T[]), out parsed, out next, msgs)) return false;
            T[] src = (T[])parsed;
            Misc.Array.ArrayDimensionCompare compare = Misc.Array.Assign(trg, src, allowedMismatch, out nAssigned);
            // Assign reports in what ways the lengths differ. Any such flag outside
            // allowedMismatch rejects the text and records the counts, for example 3 values where
            // 4 are expected.
            if ((compare & ~allowedMismatch) != 0)
            {
                msgs.add(Msg.L("@{0} values where {1} are expected: '{2}'", src.Length, trg.Length, s));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads an array of arrayType (rank 1 or 2) from s between ndxStart and ndxEnd; next is
        /// the index after it. A wrong text is told in msgs.
        /// </summary>
        public static bool tryParse(string s, int ndxStart, int ndxEnd, Type arrayType, out object result,
            out int next, Message.Recorder msgs)
        {
            // On failure, result stays null and next stays at ndxStart.
            result = null;
            next = ndxStart;
            Type itemType = arrayType.GetElementType();
            // The rank of the array type decides how deeply TryParseList nests.
            int rank = arrayType.GetArrayRank();
            int p = ndxStart;
            object list;
            if (!TryParseList(s, ref p, ndxEnd, itemType, rank, out list))
            {
                // p is where parsing stopped. Max(0, …) keeps Substring from throwing when ndxEnd
                // is before ndxStart.
                msgs.add(Msg.L("@Not an array of {0} at {1}: '{2}'", itemType.Name, p, s.Substring(ndxStart, System.Math.Max(0, ndxEnd - ndxStart))));
                return false;
            }
            if (rank == 1)
            {
                var items = (List<object>)list;
                var arr = System.Array.CreateInstance(itemType, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                result = arr;
            }
            else
            {
                var rows = (List<object>)list;
                // The column count comes from the first row; "()" yields a 0×0 array.
                int n1 = rows.Count == 0 ? 0 : ((List<object>)rows[0]).Count;
                var arr = System.Array.CreateInstance(itemType, rows.Count, n1);
                for (int i = 0; i < rows.Count; i++)
                {
                    var row = (List<object>)rows[i];
                    // Every row must match the first, so "((1, 2), (3))" fails here.
                    if (row.Count != n1)
                    {
                        msgs.add(Msg.L("@The rows of the array differ in length: '{0}'", s.Substring(ndxStart, ndxEnd - ndxStart)));
                        return false;
                    }
                    for (int j = 0; j < n1; j++) arr.SetValue(row[j], i, j);
                }
                result = arr;
            }
            // next is the position just after the closing ')', so a caller can go on parsing after
            // the array.
            next = p;
            return true;
        }

        static void SkipWS(string s, ref int p, int end)
        {
            while (p < end && char.IsWhiteSpace(s[p])) p++;
        }

        /// <summary>
        /// Reads one parenthesised list at p, after whitespace, and leaves p after its ')'. For
        /// rank &gt; 1 each item is a sublist of rank - 1; otherwise it is a scalar. It returns
        /// false on any malformed text, leaving p where it stopped for tryParse to report.
        /// </summary>
        static bool TryParseList(string s, ref int p, int end, Type itemType, int rank, out object list)
        {
            list = null;
            SkipWS(s, ref p, end);
            if (p >= end || s[p] != '(') return false;
            p++;
            var items = new List<object>();
            SkipWS(s, ref p, end);
            if (p < end && s[p] == ')') { p++; list = items; return true; }
            while (true)
            {
                SkipWS(s, ref p, end);
                if (rank > 1)
                {
                    object sub;
                    if (!TryParseList(s, ref p, end, itemType, rank - 1, out sub)) return false;
                    items.Add(sub);
                }
                else
                {
                    int q = p;
                    while (q < end && s[q] != ',' && s[q] != ')') q++;
                    try
                    {
                        items.Add(Convert.ChangeType(s.Substring(p, q - p).Trim(), itemType, CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        // A value that does not convert, such as "x" for int or an empty item
                        // between two commas, ends the parse with false instead of throwing.
                        return false;
                    }
                    p = q;
                }
                SkipWS(s, ref p, end);
                // Reaching the end before a ')' means the list is unclosed, as in "(1, 2".
                if (p >= end) return false;
                if (s[p] == ')') { p++; list = items; return true; }
                if (s[p] != ',') return false;
                p++;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Misc.Text.Comparison
{

    public static class SubstringGrouping
    {
        /// <summary>
        /// Returns the length of the culture's positive or negative sign if it starts at ndx,
        /// otherwise 0. The positive sign is tested first, so when both match at the same index its
        /// length wins.
        /// </summary>
        private static int LengthOfSign(string s, int ndx, System.Globalization.NumberFormatInfo numFormat)
        {
            string negativeSign = numFormat.NegativeSign;
            string positiveSign = numFormat.PositiveSign;
            bool negativeMatch = true;
            for (int i = 0; i < negativeSign.Length; i++)
            {
                // Bounds check comes first so a sign that runs past the end of s counts as no
                // match instead of throwing.
                negativeMatch &= (ndx + i < s.Length && s[ndx + i] == negativeSign[i]);
            }
            bool positiveMatch = true;
            for (int i = 0; i < positiveSign.Length; i++)
            {
                positiveMatch &= (ndx + i < s.Length && s[ndx + i] == positiveSign[i]);
            }
            if (positiveMatch)
            {
               return positiveSign.Length;
            }
            if (negativeMatch)
            {
               return negativeSign.Length;
            }
            return 0;
        }

        /// <summary>
        /// Returns the length of a digit found at ndx after skipping spaces and tabs, or 0. A line
        /// break among those leading spaces always gives 0, so a number never continues onto the
        /// next line.
        /// </summary>
        private static int LengthOfDigit(string s, int ndx, System.Globalization.NumberFormatInfo numFormat)
        {
            int digitsEndNdx = ndx;
            for (int i = ndx; i < s.Length; i++)
            {
                char c = s[i];
                if (!char.IsWhiteSpace(c))
                {
                    break;
                }
                if (c == '\r' || c == '\n')
                {
                    return 0;
                }
                // digitsEndNdx ends on the first non-white character; for "- 10" called at index 1
                // it becomes 2.
                digitsEndNdx = i + 1;
            }
            if (digitsEndNdx >= s.Length)
            {
                return 0;
            }
            // char.IsDigit accepts any Unicode decimal digit and counts it as one character.
            // NativeDigits is only searched when that check fails.
            if (char.IsDigit(s, digitsEndNdx))
            {
                return 1;
            }
            for (int i = 0; i < numFormat.NativeDigits.Length; i++)
            {
                string d = numFormat.NativeDigits[i];
                bool match = true;
                for (int j = 0; j < d.Length; j++)
                {
                    match &= (digitsEndNdx + j < s.Length && s[digitsEndNdx + j] == d[j]);
                }
                if (match)
                {
                    return d.Length;
                }
            }
            return 0;
        }

        /// <summary>
        /// A sign counts only when a digit follows it, so "a- b" stays a single text group. A sign
        /// returns its own length, and the digit after it is found on a later step.
        /// </summary>
        private static int LengthOfSignOrDigit(string s, int ndx, System.Globalization.NumberFormatInfo numFormat)
        {
            // check for sign followed by digit
            int maybeSignLength = LengthOfSign(s, ndx, numFormat);
            if (maybeSignLength > 0)
            {
                int digitLength = LengthOfDigit(s, ndx + maybeSignLength, numFormat);
                if (digitLength > 0)
                {
                   return maybeSignLength;
                }
            }
            return LengthOfDigit(s, ndx, numFormat);
        }

        /// <summary>
        ///  Splits s into groups of substrings starting with a digit of a number or
        /// not beginning with any digit.
        /// </summary>
        /// <param name="s">string that is examined and is to be grouped by substrings </param>
        /// <param name="groups">empty list that will be filled with substrings</param>
        /// <returns>false, if first group returned has no digits. A false return does not mean, however,
        /// that nothing was filled into groups, e.g. for "ABCDEF": groups = {"ABCDEF"}, 
        ///return = false</returns>
        public static bool SplitGroups(string s, List<string> groups, NumberFormatInfo numFormat)
        {
            if (s == null || s.Length == 0)
            {
                return false;
            }
            // A nonzero length here means s opens with a number, which is what SplitGroups
            // returns.
            int digitLength = LengthOfSignOrDigit(s, 0, numFormat);
            // True while the group being scanned is text, as the first is when s does not start
            // with a digit. Each closed group flips it.
            bool scanningText = digitLength == 0;
            bool returnValue = !(digitLength == 0);

            int groupStartNdx = 0;
            int nextGroupStartNdx = 0;
            int groupLength = 0;
            // True while a number group is being scanned, so that scan keeps accepting signs as
            // well as digits.
            bool isInDigit = !scanningText;
            // Terminate the group, when either the number ends or the type of group
            // changes (alpha to digit or digit to alpha)
            bool terminateGroup = false;
            // Group terminator may need to call up into the next two characters,
            // because signs have two characters.
            int d = 1;
            int increment = d;

            for (int x = 0; x < s.Length; x += increment)
            {

                if (scanningText)
                {
                    // While scanning text, the first sign-plus-digit or digit closes the text
                    // group at x. On "a- 10" the group "a" closes at index 1.
                    d = LengthOfSignOrDigit(s, x, numFormat);
                    if (d != 0)
                    {
                        terminateGroup = true;
                        isInDigit = false;
                    }
                }
                else
                {
                    if (isInDigit)
                    {
                        // Only the first step of a number group, where it may start with a sign,
                        // checks for a sign. After that only digits extend it, so in "-1-2" the
                        // second '-' starts a text group.
                        d = LengthOfSignOrDigit(s, x, numFormat);
                    }
                    else
                    {
                        d = LengthOfDigit(s, x, numFormat);
                    }
                    isInDigit = false;
                    // The first character that is not a digit closes the number group. With "-
                    // 10a" it closes at 'a' and gives "- 10".
                    if (d == 0)
                    {
                        terminateGroup = true;
                    }
                }

                if (terminateGroup)
                {
                    // At x = 0, when s starts with the other kind, this adds nothing. The group
                    // closes at x, and the character at x begins the next group.
                    groupLength = x - groupStartNdx;
                    string group = s.Substring(groupStartNdx, groupLength);
                    groups.Add(group);
                    groupStartNdx = groupStartNdx + groupLength;
                    nextGroupStartNdx = groupStartNdx;
                    scanningText = !scanningText;
                    terminateGroup = false;
                }
                
                // Steps over a whole sign or native digit so its characters are never checked
                // again on their own; otherwise moves one character.
                increment = d > 0 ? d : 1;
            }

            // The group still open at the end of the loop is never closed there, so it is added
            // here.
            if (nextGroupStartNdx < s.Length)
            {
                groups.Add(s.Substring(nextGroupStartNdx));
            }
            return returnValue;
            
        }

        private static bool ListsEqual(List<string> lhs, List<string> rhs)
        {
            if (lhs.Count != rhs.Count)
            {
                return false;
            }
            for (int i = 0; i != lhs.Count; i++)
            {
                // Tests for SplitGroups compare each group exactly as culture text.
                bool equal = String.Equals(lhs[i], rhs[i], StringComparison.CurrentCulture);
                if (!equal)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unit tests
        /// -- returns true if all tests pass, false if any of them failed.
        /// </summary>
        public static bool Test()
        {
            List<string> strList = new List<string>();
            List<List<string>> liststrList = new List<List<string>>();
            List<bool> retVals = new List<bool>();
            List<int> llstResultingFailures = new List<int>();

            strList.Add(""); liststrList.Add(new List<String>()); retVals.Add(false);
            strList.Add("ab"); liststrList.Add(new List<String>(new string[] { "ab" })); retVals.Add(false);
            strList.Add("- 10"); liststrList.Add(new List<String>(new string[] { "- 10" })); retVals.Add(true);
            strList.Add("- 10a"); liststrList.Add(new List<String>(new string[] { "- 10", "a" })); retVals.Add(true);
            strList.Add("a- 10"); liststrList.Add(new List<String>(new string[] { "a", "- 10" })); retVals.Add(false);
            strList.Add("a- b"); liststrList.Add(new List<String>(new string[] { "a- b" })); retVals.Add(false);

            List<string> parsed = new List<string>();
            for (int stringIndex = 0; stringIndex != strList.Count; stringIndex++)
            {
                parsed.Clear();

                bool result = SubstringGrouping.SplitGroups(strList[stringIndex], parsed, NumberFormatInfo.CurrentInfo);
                
                if (!ListsEqual(parsed, liststrList[stringIndex]))
                {
                    // A case can be recorded twice, once for wrong groups and once for a wrong
                    // return value. Only whether the list is empty matters.
                    llstResultingFailures.Add(stringIndex);
                }
                if (result != retVals[stringIndex])
                {
                    llstResultingFailures.Add(stringIndex);
                }
            }
            return llstResultingFailures.Count == 0;
        }



    }

    /// <summary>
    /// String comparer comparing substrings between numeric digits.
    /// 
    /// E.g. string1 = "abc123def456ghi"
    /// string2 = "ab cd 123ef 456gh i"
    /// 
    /// Substring "abc" will be compared with "ab cd "
    /// Substring "123" will be compared with "123" (i.e. numbers as such)
    /// Substring "def" will be compared with "ef "
    /// etc.
    /// 
    /// These comparisons are formed on a per-substring basis, 
    /// and are performed using .Net CurrentCulture. 
    /// </summary>
    public class DigitGroupedStringComparer : System.Collections.Generic.Comparer<string>
    {
        readonly NumberFormatInfo m_numberInfo;
        readonly CultureInfo m_cultureInfo;

        /// <summary>
        /// These group lists are reused by every Compare call, so one instance must not be used
        /// from several threads at once.
        /// </summary>
        List<string> lhsGroup = new List<string>();
        List<string> rhsGroup = new List<string>();

        public DigitGroupedStringComparer(CultureInfo language)
        {
            // A null language falls back to the application's current culture setting.
            m_cultureInfo = language ?? Misc.Intellispec.CurrentLanguageSettings._LanguageSettings._Culture;
            m_numberInfo = m_cultureInfo.NumberFormat;
        }


        /// <summary>
        /// Compares strings x and y using alpha-numeric grouping which 
        /// matches substrings handling numeric versus
        /// non-numeric substrings separately.
        /// -- numbers are assumed to be written using a format that is
        /// associated even with localized culture strings, not only with the
        /// invariant default.
        /// -- To test these values, insure spaces are surrounding inner punctuation.
        /// 
        /// Any value with a '\r','\n' or '\r\n' will never be read >= to a value preceding it alphabetically,
        /// and likewise for values following it. In other words, if x = "6" and y = "6\r\n01812" then compare
        /// will return a negative value, though x and y are not strictly numerically equal.
        /// 
        /// A null value will never be read as greater than any other value and is always 
        /// designated as "less than" and non-null value in relative ordering.
        /// </summary>
        /// <returns>a negative value when x is less than y, (0) when x == y, or a positive value when x is greater-than y</returns>
        public override int Compare(string x, string y)
        {
            lhsGroup.Clear();
            rhsGroup.Clear();
            bool lhsStartsInDigit = SubstringGrouping.SplitGroups(x, lhsGroup, m_numberInfo);
            bool rhsStartsInDigit = SubstringGrouping.SplitGroups(y, rhsGroup, m_numberInfo);
            // Strings that start with different kinds of group are compared as whole culture text.
            // This also covers a null or empty string, since SplitGroups returns false for it.
            if (lhsStartsInDigit != rhsStartsInDigit)
            {
                // if on group in one string starts withs digit and not the other, then no comparison makes sense
                // just compare them as non-numeric strings
                return String.Compare(x, y, false, m_cultureInfo);
            }
            bool startsInDigit = lhsStartsInDigit;

            int shortestGroupNdx = (lhsGroup.Count < rhsGroup.Count) ? lhsGroup.Count : rhsGroup.Count;
            
            for (int i = 0; i < shortestGroupNdx; i++)
            {
                int retval = 0;
                bool rvSet_and_numeric = false;
                
                // Groups alternate between kinds, so startsInDigit flips after each pair to say
                // whether pair i is numeric.
                if (startsInDigit)
                {
                    decimal lhs, rhs;
                    // NumberStyles.Number allows a leading sign, a space after it, thousands
                    // separators and decimals. That is how "- 10" parses as -10.
                    if (decimal.TryParse(lhsGroup[i], NumberStyles.Number, m_numberInfo, out lhs)
                        && decimal.TryParse(rhsGroup[i], NumberStyles.Number, m_numberInfo, out rhs))
                    {
                        retval = lhs < rhs ? -1 : lhs > rhs ? 1 : 0;
                        rvSet_and_numeric = true;
                    }
                }

                // If the groups could not both be read as numbers, compare them as non-numeric strings.
                if ( ! rvSet_and_numeric)
                { 
                    retval = String.Compare(lhsGroup[i], rhsGroup[i], false, m_cultureInfo);
                }

                if (retval != 0)
                {
                    return retval;
                }
                startsInDigit = !startsInDigit;
            }
            // When all common groups are equal, the string with fewer groups sorts first. Equal
            // counts give 0.
            return lhsGroup.Count - rhsGroup.Count;
        }
    }
}

/*
 * Converts numbers to and from text in two ways. The "normal" methods read and write with the
 * invariant culture. They do this by swapping the calling thread's CurrentCulture to
 * InvariantCulture around a call to the framework, then putting the old culture back. The
 * localized methods (Format, TryParse, the To* converters, IsParsable, IsNegativeZero) use the
 * language chosen through LanguageHelper. For that language, ForwardSubstituteDigits turns ASCII
 * digits into native ones after formatting, and ReverseSubstituteDigits turns them back before
 * parsing. Several of the sets of if/else or switch branches cover the same eleven numeric types,
 * and static MethodInfo fields filled once by the static constructor let callers invoke a parser
 * by reflection.
 */
using System;
using Logging;
using System.Globalization;
using System.Text;
using Misc.Exceptions;
using Selmerix.Localization;
using System.Reflection;
using System.Threading;

namespace Misc.Text {
    public static class Number {
        #region IsNumberType
        /// <summary>
        /// These hold reflection handles to the public parseNormal* methods below. The static
        /// constructor looks each one up by name before any member is used, and getNormalParser
        /// hands them out. If a method were renamed, GetMethod would return null for that name, and
        /// getNormalParser would then return null for that type.
        /// </summary>
        private static readonly MethodInfo parserInt32;
        private static readonly MethodInfo parserInt16;
        private static readonly MethodInfo parserByte;
        private static readonly MethodInfo parserSByte;
        private static readonly MethodInfo parserInt64;
        private static readonly MethodInfo parserUInt32;
        private static readonly MethodInfo parserUInt16;
        private static readonly MethodInfo parserUInt64;
        private static readonly MethodInfo parserSingle;
        private static readonly MethodInfo parserDouble;
        private static readonly MethodInfo parserDecimal;

        /// <summary>
        /// Counts a type as numeric when it is a runtime primitive other than bool, char or IntPtr,
        /// or when it is decimal, which is not a primitive but is still treated as a number here.
        /// Enums and nullable wrappers are not primitive, so they return false.
        /// </summary>
        public static bool isNumberType(Type t) {
            if (t.IsPrimitive) {
                if (t == typeof(bool))
                    return false;
                if (t == typeof(char))
                    return false;
                if (t == typeof(IntPtr))
                    return false;

                return true;
            }

            if (t == typeof(decimal))
                return true;

            return false;
        }

        /// <summary>
        /// Checks whether sHead occurs in sTest starting at ndxStart, comparing ordinally one char
        /// at a time. Example: sTest "abcd", ndxStart 2, sHead "cd" gives 4-2=2 chars left, which
        /// is not less than 2, so it compares 'c' and 'd' and returns true. The same call with
        /// sHead "cde" returns false from the length test alone, so the index loop never runs past
        /// the end.
        /// </summary>
        private static bool SubstringBeginsWith(string sTest, int ndxStart, string sHead) {
            if (sTest.Length - ndxStart < sHead.Length)
                return false;
            for (int i = ndxStart; i < ndxStart + sHead.Length; i++) {
                if (sTest[i] != sHead[i - ndxStart])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Runs after formatting, so output in a culture that asks for native national digits uses
        /// that culture's digit strings. Every other culture gets s back unchanged, as the same
        /// instance.
        /// </summary>
        public static string ForwardSubstituteDigits(NumberFormatInfo nf, string s) {
            if (nf.DigitSubstitution != DigitShapes.NativeNational)
                return s;
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; ++i) {
                char c = s[i];
                // Subtracting '0' maps only the ASCII digits to 0..9; any other char gives a value
                // outside that range and is copied through. For example '7' gives 7 and appends
                // NativeDigits[7], and '.' gives a negative number and is kept as it is. An entry
                // in NativeDigits is a string, so one input char can become several chars.
                int n = c - '0';
                if (0 <= n && n <= 9) {
                    sb.Append(nf.NativeDigits[n]);
                }
                else {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Does the inverse of ForwardSubstituteDigits for parsing. Each char that starts one of
        /// the culture's native digit strings is replaced by the matching ASCII digit, and
        /// everything else is copied. Non-native-national cultures return s untouched, so the
        /// parsers below see exactly what the caller passed.
        /// </summary>
        public static string ReverseSubstituteDigits(NumberFormatInfo nf, string s) {
            if (nf.DigitSubstitution != DigitShapes.NativeNational)
                return s;
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; ++i) {
                int digit = -1;
                // Finds the first native digit string whose first char equals the current char.
                // This cheap test only picks a candidate; the full string is confirmed below.
                for (int j = 0; j < nf.NativeDigits.Length; ++j) {
                    if (s[i] == nf.NativeDigits[j][0]) {
                        digit = j;
                        break;
                    }
                }
                if (digit >= 0) {
                    string theDigitString = nf.NativeDigits[digit];
                    // A native digit string can be longer than one char. If the text at i does not
                    // contain the whole string, the candidate is dropped and the char is copied as
                    // it is.
                    if (!SubstringBeginsWith(s, i, theDigitString))
                        digit = -1;
                }
                if (digit >= 0) {
                    // Appending the int writes its ASCII form, so a match on NativeDigits[j]
                    // always produces the single char '0'+j.
                    sb.Append(digit);
                }
                else {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        // Examples of what's matched here:
        //   3
        //   3.
        //   3.0
        //   .0
        public static bool isNormalFloat(string number) {
            // Accepts only the plain form: an optional leading negative sign, then digits,
            // optionally split by one decimal separator, with either side allowed to be empty but
            // not both. No group separators, exponent or plus sign are allowed. Traces: "3." gives
            // int "3" and fraction "", which is true; ".0" gives int "" and fraction "0", which is
            // true; "-" gives both parts empty, which is false; "1.2.3" gives fraction "2.3",
            // whose '.' fails the digit test, which is false. The check is on shape only, not on
            // range.
            string trimmed = number.Trim();
            if (trimmed.Length == 0)
                return false;

            // Uses the thread's current culture, not LanguageHelper's selected language that the
            // TryParse overloads use, so the two can disagree about the decimal separator.
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string decSep = nfi.NumberDecimalSeparator;
            string negSep = nfi.NegativeSign;

            int firstValidChar = 0;
            if (trimmed[0] == negSep[0])
                ++firstValidChar;

            // IndexOf returns -1 when there is no separator, which makes endOfInt 0 and sends the
            // whole trimmed text to intPart. Example "-12.5": firstValidChar is 1, IndexOf is 3,
            // endOfInt is 4, intPart is Substring(1, 4-1-1=2) = "12", and frctPart is "5".
            // Math.Max keeps the length at 0 for "-.5", where 2-1-1 is already 0.
            int endOfInt = 1 + trimmed.IndexOf(decSep);
            string intPart = endOfInt > 0 ? trimmed.Substring(firstValidChar, System.Math.Max(0, endOfInt - 1 - firstValidChar)) : trimmed.Substring(firstValidChar);
            string frctPart = endOfInt > 0 ? trimmed.Substring(endOfInt) : "";

            // A lone sign, or a lone separator such as ".", leaves both parts empty. It has to be
            // rejected here because the digit loops below would accept empty text.
            if (intPart.Length + frctPart.Length == 0)
                return false;

            // Char.IsDigit accepts any Unicode decimal digit, not just ASCII 0-9, so native digits
            // pass this test even though the framework parsers may not read them.
            for (int i = 0; i < intPart.Length; i++) {
                if (!Char.IsDigit(intPart[i]))
                    return false;
            }

            for (int i = 0; i < frctPart.Length; i++) {
                if (!Char.IsDigit(frctPart[i]))
                    return false;
            }
            return true;
        }

        // Examples of what's matched here:
        //   3
        //   75
        public static bool isNormalInt(string number) {
            // Same shape test as isNormalFloat without a fractional part. " 75 " is trimmed and
            // passes, and "-" fails because nothing is left after the sign. The length of the
            // digit run is not limited, so a value too large for any integer type still returns
            // true.
            string trimmed = number.Trim();
            if (trimmed.Length == 0)
                return false;

            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string negSep = nfi.NegativeSign;

            int firstValidChar = 0;
            // Only the first char of the culture's NegativeSign is compared, so a sign made of
            // several chars is recognised only by its first char.
            if (trimmed[0] == negSep[0])
                ++firstValidChar;

            string intPart = trimmed.Substring(firstValidChar);
            if (intPart.Length == 0)
                return false;

            for (int i = 0; i < intPart.Length; i++) {
                if (!Char.IsDigit(intPart[i]))
                    return false;
            }
            return true;
        }

        // always writes num using invariant culture.
        public static string writeNormalNumber(object num) {
            // string.Format without a provider formats with the current thread culture. Swapping
            // in InvariantCulture makes "G" output the same on every machine; for example 1.5
            // becomes "1.5" even where the user culture writes "1,5". The old culture is put back
            // before returning.
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string val = string.Format("{0:G}", num);
            Thread.CurrentThread.CurrentCulture = old;
            return val;
        }

        /// <summary>
        /// These helpers call the TryParse overloads that take no provider, which read the thread's
        /// current culture. They give invariant results only when called from tryParseNormal, which
        /// has already swapped the culture. On failure val is set to null rather than a boxed zero.
        /// </summary>
        private static bool tryParseNormalInt16(string s, out object val) {
            short temp;
            bool ok = Int16.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalUInt16(string s, out object val) {
            ushort temp;
            bool ok = UInt16.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalInt32(string s, out object val) {
            int temp;
            bool ok = Int32.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalUInt32(string s, out object val) {
            uint temp;
            bool ok = UInt32.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalInt64(string s, out object val) {
            long temp;
            bool ok = Int64.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalUInt64(string s, out object val) {
            ulong temp;
            bool ok = UInt64.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalDouble(string s, out object val) {
            double temp;
            bool ok = Double.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalSingle(string s, out object val) {
            float temp;
            bool ok = Single.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalByte(string s, out object val) {
            byte temp;
            bool ok = Byte.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalSByte(string s, out object val) {
            sbyte temp;
            bool ok = SByte.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        private static bool tryParseNormalDecimal(string s, out object val) {
            decimal temp;
            bool ok = Decimal.TryParse(s, out temp);
            val = ok ? (object)temp : null;
            return ok;
        }

        // always reads using invariant culture.
        public static bool tryParseNormal(string s, ref object num) {
            // Chooses the target type from the runtime type of the boxed value already in num, and
            // replaces num with a freshly boxed result, or with null when parsing fails. Example:
            // num holding boxed int 0 with s "12" takes the Int32 branch and leaves num as boxed
            // int 12.
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            bool ok = false;
            // Each branch passes num as the out argument, so whatever was in num is overwritten
            // whether the parse succeeds or not.
            if (num is int)
                ok = tryParseNormalInt32(s, out num);
            else if (num is double)
                ok = tryParseNormalDouble(s, out num);
            else if (num is float)
                ok = tryParseNormalSingle(s, out num);
            else if (num is decimal)
                ok = tryParseNormalDecimal(s, out num);
            else if (num is byte)
                ok = tryParseNormalByte(s, out num);
            else if (num is System.UInt16)
                ok = tryParseNormalUInt16(s, out num);
            else if (num is System.UInt32)
                ok = tryParseNormalUInt32(s, out num);
            else if (num is System.Int16)
                ok = tryParseNormalInt16(s, out num);
            else if (num is System.Int64)
                ok = tryParseNormalInt64(s, out num);
            else if (num is System.UInt64)
                ok = tryParseNormalUInt64(s, out num);
            else if (num is System.SByte)
                ok = tryParseNormalSByte(s, out num);
            else
                throw new ArgumentException(string.Format(
                    "Expected a primitive numeric type, found: {0}",
                    num.GetType().Name)
                );

            Thread.CurrentThread.CurrentCulture = old;
            return ok;
        }

        // always reads using invariant culture.
        public static bool TryParseNormal<T>(string s, out T num, Type tryParseAsType) {
            // Parses s as tryParseAsType under the invariant culture, then converts the value to T
            // with Convert.ChangeType. Any exception from parsing or converting makes it return
            // false, with num left at default(T). An unsupported tryParseAsType throws
            // ArgumentException, but only after the finally block has restored the thread culture.
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            bool ok = false;
            bool throwEx = false;
            num = default(T);
            try {
                if (tryParseAsType == typeof(int)) {
                    int temp;
                    ok = Int32.TryParse(s, out temp);
                    // The converted value is assigned even when the parse failed, in which case
                    // temp is 0. Example: s "300", tryParseAsType int, T byte: Int32 parses 300,
                    // ChangeType to byte overflows, the catch sets ok false, and num keeps its
                    // earlier default of 0.
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(double)) {
                    double temp;
                    ok = Double.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(float)) {
                    float temp;
                    ok = Single.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(decimal)) {
                    decimal temp;
                    ok = Decimal.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(byte)) {
                    byte temp;
                    ok = Byte.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(System.UInt16)) {
                    ushort temp;
                    ok = UInt16.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(System.UInt32)) {
                    uint temp;
                    ok = UInt32.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(System.Int16)) {
                    short temp;
                    ok = Int16.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(System.Int64)) {
                    long temp;
                    ok = System.Int64.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(System.UInt64)) {
                    ulong temp;
                    ok = System.UInt64.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else if (tryParseAsType == typeof(System.SByte)) {
                    sbyte temp;
                    ok = SByte.TryParse(s, out temp);
                    num = (T)Convert.ChangeType(temp, typeof(T));
                }
                else {
                    throwEx = true;
                }
            }
            catch (Exception) {
                // This catch covers OverflowException and InvalidCastException from ChangeType,
                // for example when T is not IConvertible or the value does not fit in T.
                ok = false;
            }
            finally {
                // The culture is restored on every path, including the exception paths, so the
                // caller's thread never keeps the invariant culture.
                Thread.CurrentThread.CurrentCulture = old;
            }

            // The exception is raised outside the try, so the catch above cannot turn an
            // unsupported type into a plain false.
            if (throwEx) {
                throw new ArgumentException(string.Format(
                    "Expected a primitive numeric type, found: {0}",
                    tryParseAsType)
                );
            }

            return ok;
        }


        public static bool TryParseNormal<T>(string s, out T num) {
            // default(T) of a numeric value type is a boxed zero of that type, and tryParseNormal
            // dispatches on that runtime type. So T=int sends the parse down the Int32 branch, and
            // the result is unboxed back to T.
            object temp = default(T);
            bool ok = tryParseNormal(s, ref temp);
            num = ok ? (T)temp : default(T);
            return ok;
        }


        /// <summary>
        /// Looks up each public static parseNormal* method by name. The static constructor runs
        /// before any static member is touched, so the fields are filled by the time
        /// getNormalParser reads them.
        /// </summary>
        static Number() {
            Type thisType = typeof(Number);
            parserSByte = thisType.GetMethod("parseNormalSByte");
            parserByte = thisType.GetMethod("parseNormalByte");
            parserInt16 = thisType.GetMethod("parseNormalInt16");
            parserInt32 = thisType.GetMethod("parseNormalInt32");
            parserInt64 = thisType.GetMethod("parseNormalInt64");
            parserUInt16 = thisType.GetMethod("parseNormalUInt16");
            parserUInt32 = thisType.GetMethod("parseNormalUInt32");
            parserUInt64 = thisType.GetMethod("parseNormalUInt64");
            parserSingle = thisType.GetMethod("parseNormalSingle");
            parserDouble = thisType.GetMethod("parseNormalDouble");
            parserDecimal = thisType.GetMethod("parseNormalDecimal");
        }

        // Get a method with the following signature for t:
        // public t parseNormal(string s);
        public static MethodInfo getNormalParser(Type t) {
            // Returns the reflection handle whose method takes a string and returns a value of
            // type t, for callers that only know the type at run time. The result can be invoked
            // through MethodInfo.Invoke with a one-element string argument. Types not listed, such
            // as bool or char, end in an ArgumentException.
            if (t == typeof(int))
                return parserInt32;
            if (t == typeof(double))
                return parserDouble;
            if (t == typeof(float))
                return parserSingle;
            if (t == typeof(decimal))
                return parserDecimal;
            if (t == typeof(byte))
                return parserByte;
            if (t == typeof(System.Int16))
                return parserInt16;
            if (t == typeof(System.Int64))
                return parserInt64;
            if (t == typeof(System.SByte))
                return parserSByte;
            if (t == typeof(System.UInt16))
                return parserUInt16;
            if (t == typeof(System.UInt32))
                return parserUInt32;
            if (t == typeof(System.UInt64))
                return parserUInt64;
            throw new ArgumentException("Expected a primitive numeric type, found: {0}", t.Name);
        }

        public static int parseNormalInt32(string s) {
            // Each parseNormal* method follows the same pattern: switch to the invariant culture,
            // call the framework Parse, and restore the culture in finally. A FormatException or
            // OverflowException from Parse still reaches the caller, but only after the culture
            // has been restored.
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return Int32.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static uint parseNormalUInt32(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return UInt32.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static short parseNormalInt16(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return Int16.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static ushort parseNormalUInt16(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return UInt16.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static double parseNormalDouble(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return Double.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static float parseNormalSingle(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return Single.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static long parseNormalInt64(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return System.Int64.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static ulong parseNormalUInt64(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return System.UInt64.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }


        public static decimal parseNormalDecimal(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return Decimal.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static byte parseNormalByte(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return Byte.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        public static sbyte parseNormalSByte(string s) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                return SByte.Parse(s);
            }
            finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
        #endregion

        /// <summary>
        /// Returns the index of the first char at or after start that is not a digit, or s.Length
        /// if the rest is all digits. Example: ("12ab", 0) returns 2, and ("123", 1) returns 3. A
        /// start at or past the end returns s.Length without reading the string.
        /// </summary>
        public static int findFirstNonDigit(string s, int start) {
            for (int i = start; i < s.Length; i++) {
                if (!Char.IsDigit(s[i])) {
                    return i;
                }
            }
            return s.Length;
        }

        private static string FixFormatString(string formatString) {
            // Lets callers pass either a bare format specifier or a full composite format string.
            // A null or empty string means the default "{0}".
            if (String.IsNullOrEmpty(formatString)) {
                return "{0}";
            }

            bool prefixWithBrace = false;
            // Leading spaces and tabs are skipped, and the first other char decides the form.
            // Example: "  {0:C}" is kept as composite, while "N2" is not. A string made only of
            // spaces or tabs leaves prefixWithBrace false and is wrapped as it is.
            for (int i = 0; i < formatString.Length; ++i) {
                char c = formatString[i];
                if (c != ' ' && c != '\t') {
                    prefixWithBrace = (c == '{');
                    break;
                }
            }
            if (!prefixWithBrace) {
                // Turns a bare specifier into a composite item for argument 0, so "N2" becomes
                // "{0:N2}" and String.Format can apply it.
                formatString = "{0:" + formatString + "}";
            }
            return formatString;
        }

        /// <summary>
        /// The single-argument overloads all pass the default "{0}" format, and they differ only in
        /// how the culture is chosen: the selected language, a LanguageTarget resolved in Fallback
        /// mode, or an explicit CultureInfo.
        /// </summary>
        public static String Format(Object number) {
            return Format(number, "{0}");
        }

        public static String Format(Object number, LanguageTarget language) {
            return Format(number, "{0}", LanguageHelper.GetLanguage(Msg.Mode.Fallback, language));
        }

        public static String Format(Object number, CultureInfo culture) {
            return Format(number, "{0}", culture);
        }

        public static String Format(Object number, string formatString) {
            return Format(number, formatString, LanguageHelper.GetSelectedLanguage());
        }

        public static String Format(Object number, string formatString, System.IFormatProvider provider) {
            // A CultureInfo or NumberFormatInfo provider is sent to the NumberFormatInfo overload,
            // so it gets the null check and native digit substitution. Any other provider is
            // formatted directly below without either.
            CultureInfo cultureInfo = provider as CultureInfo;

            if (cultureInfo != null) {
                return Format(number, formatString, cultureInfo.NumberFormat);
            }
            NumberFormatInfo numberFormatInfo = provider as NumberFormatInfo;

            if (numberFormatInfo != null) {
                return Format(number, formatString, numberFormatInfo);
            }

            // With a custom provider, a bad format string gives FormatException, and the number's
            // own ToString result, in the current thread culture, is returned instead.
            formatString = FixFormatString(formatString);

            try {
                return String.Format(provider, formatString, number);
            }
            catch (FormatException) {
                return number.ToString();
            }
        }

        public static String Format(Object number, string formatString, CultureInfo culture) {
            return Format(number, formatString, culture.NumberFormat);
        }

        public static String Format(Object number, string formatString, NumberFormatInfo numberFormat) {
            if (number == null) {
                // A null number is not formatted at all. The localizable "(null)" literal is
                // returned instead, via the cast through Literal.
                return (string)(Literal)"(null)";
            }

            formatString = FixFormatString(formatString);

            try {
                // Formatting runs with the culture's NumberFormatInfo first, and digit
                // substitution is applied to the finished text. So separators, signs and grouping
                // come from the culture, and only ASCII 0-9 in the output are replaced.
                string forwardDigitSub = String.Format(numberFormat, formatString, number);
                return ForwardSubstituteDigits(numberFormat, forwardDigitSub);
            }
            catch (FormatException) {
                // On a malformed format string the fallback is number.ToString(), which uses the
                // thread culture and skips digit substitution, so its output can differ from
                // normal output for the same value.
                return number.ToString();
            }
        }

        public static string RemoveGroupSeparators(string s) {
            // Uses the Fallback mode and the default LanguageTarget to pick the culture whose
            // separator is removed.
            return RemoveGroupSeparators(s, Msg.Mode.Fallback, default(LanguageTarget));
        }


        public static string RemoveGroupSeparators(string s, Msg.Mode mode, LanguageTarget target) {
            // Removes every occurrence of the culture's group separator string. Example: with ","
            // as the separator, "1,234,567" becomes "1234567", a form the Float and Integer styles
            // used by TryParse will accept. Nothing else is checked, so the text does not have to
            // be a number.
            CultureInfo cultureInform = LanguageHelper.GetLanguage(mode, target);
            string groupSeparator = cultureInform.NumberFormat.NumberGroupSeparator;
            return s.Replace(groupSeparator, "");
        }

        public static string TryFormatAsNumber(object oItemValue) {
            return TryFormatAsNumber(oItemValue, null);
        }

        // returns the following:
        //   if oItemValue == null:         TextHelper.PlaceHolderForUnknown
        //   else if oItemValue is number:  Number.Format(oItemValue, sFmt or formatString="{0}") with fallback to just oItemValue.ToString()
        //   else:                          if oItemValue.ToString() can parse as a number, then Format(Parse(oItemValue), sFmt or formatString="{0}"), else the string itself
        public static string TryFormatAsNumber(object oItemValue, string sFmt) {
            // A boxed numeric value is formatted directly. Any other object is turned into text
            // with ToString and parsed as a double in the selected language; if that works, the
            // double is formatted, otherwise the text is returned unchanged. Example: the string
            // "1234.5" under a culture with '.' decimals and sFmt "N1" is parsed to 1234.5 and
            // returned as "1,234.5". Parsing the text to a double means a long integer string can
            // come back with less precision.
            string sText = null;
            try {
                if (object.ReferenceEquals(oItemValue, null))
                    return TextHelper.PlaceHolderForUnknown;
                else if (isNumberType(oItemValue.GetType()))
                    return sFmt != null ? Format(oItemValue, sFmt) : Format(oItemValue);
                else {
                    // A ToString result of null would make TryParse throw inside this try, which
                    // sends it to the catch below.
                    sText = oItemValue.ToString();
                    double num;
                    if (TryParse(sText, out num))
                        return sFmt != null ? Format(num, sFmt) : Format(num);
                    else
                        return sText;
                }
            }
            catch (Exception ex) {
                // The logging placeholders start as "?" so the message can still be written if
                // ToString or GetType on the item throws a second time inside this catch.
                string displayType = "?";
                string displayVal = "?";
                try {
                    displayType = oItemValue != null ? oItemValue.GetType().ToString() : "(null)";
                    displayVal = oItemValue != null ? oItemValue.ToString() : "(null)";
                }
                catch (Exception ex2) {
                    Log.writeIntErr(Msg.L("Item.ToString() failed: " + ex2));
                }
                Log.writeIntErr(Msg.L("@Formatting failed for item {0} of type {1} using format string {2}", displayVal, displayType, sFmt ?? "(null)"));
                // The shared handler decides whether the exception should propagate. The bare
                // throw rethrows the original with its stack trace; otherwise a best-effort string
                // is returned.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
                try {
                    // This last attempt is guarded too, since ToString is what may have failed in
                    // the first place, and an empty string is the final fallback.
                    return oItemValue != null ? oItemValue.ToString() : "";
                }
                catch {
                    return "";
                }
            }
        }

        // calls TryParse(sValue, out result) and returns result if the call succeeds, or defaultValue if it fails.
        public static T Parse<T>(string sValue, T defaultValue) {
            // T has to be one of the types TryParse<T> handles; any other T makes that method
            // throw NotSupportedException, and this method does not catch it, so it is not turned
            // into defaultValue.
            T result;
            if (TryParse(sValue, out result))
                return result;
            else
                return defaultValue;
        }

        /// <summary>
        /// Each TryParse overload first turns native digits in the selected language back into
        /// ASCII, then parses with that language's separators. The floating overloads use
        /// NumberStyles.Float, which allows surrounding white space, a leading sign, a decimal
        /// point and an exponent but no group separators. So "1e3" gives 1000, and "1,234" fails
        /// where ',' is the group separator.
        /// </summary>
        public static bool TryParse(string s, out double number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return Double.TryParse(s, System.Globalization.NumberStyles.Float, culture, out number);
        }

        public static bool TryParse(string s, out float number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return Single.TryParse(s, System.Globalization.NumberStyles.Float, culture, out number);
        }

        public static bool TryParse(string s, out decimal number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return Decimal.TryParse(s, System.Globalization.NumberStyles.Float, culture, out number);
        }


        /// <summary>
        /// The integer overloads use NumberStyles.Integer, which allows only surrounding white
        /// space and a leading sign. So "1e3" and "12.0" fail, and values outside the target range
        /// return false rather than throwing.
        /// </summary>
        public static bool TryParse(string s, out sbyte number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return SByte.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static bool TryParse(string s, out short number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return Int16.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static bool TryParse(string s, out int number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return Int32.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static bool TryParse(string s, out long number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return Int64.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static bool TryParse(string s, out byte number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return Byte.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static bool TryParse(string s, out ushort number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return UInt16.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static bool TryParse(string s, out uint number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return UInt32.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static bool TryParse(string s, out ulong number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            return UInt64.TryParse(s, System.Globalization.NumberStyles.Integer, culture, out number);
        }

        public static double ToDouble(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToDouble(s, culture);
            }
            catch (Exception) {
                // Whatever Convert throws, whether FormatException or OverflowException, is
                // replaced with ArgumentException. The message shows s after reverse digit
                // substitution, so native digits appear there as ASCII.
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(double), culture.EnglishName));
            }
        }

        public static float ToSingle(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToSingle(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(System.Single), culture.EnglishName));
            }
        }
        public static decimal ToDecimal(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToDecimal(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(decimal), culture.EnglishName));
            }
        }

        public static sbyte ToSByte(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToSByte(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(sbyte), culture.EnglishName));
            }
        }

        public static short ToInt16(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToInt16(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(short), culture.EnglishName));
            }
        }

        /// <summary>
        /// The integer converters go through Convert with the culture. Example: "1e3" throws the
        /// wrapped ArgumentException, and "2147483648" overflows int and is wrapped the same way.
        /// </summary>
        public static int ToInt32(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToInt32(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(int), culture.EnglishName));
            }
        }

        public static long ToInt64(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToInt64(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(long), culture.EnglishName));
            }
        }

        public static byte ToByte(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToByte(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(byte), culture.EnglishName));
            }
        }

        public static ushort ToUInt16(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToUInt16(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(ushort), culture.EnglishName));
            }
        }

        public static uint ToUInt32(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToUInt32(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(uint), culture.EnglishName));
            }
        }

        public static ulong ToUInt64(string s) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            s = ReverseSubstituteDigits(culture.NumberFormat, s);
            try {
                return Convert.ToUInt64(s, culture);
            }
            catch (Exception) {
                throw new ArgumentException(string.Format("The string '{0}' cannot be parsed as a number of type {1} in the language {2}", s, typeof(ulong), culture.EnglishName));
            }
        }

        /// <summary>
        /// Sends the parse to the concrete overload for typeof(T). These branches cover the same
        /// eleven types as IsParsable and GetTypeFromSelectableType, so a type missing here throws
        /// NotSupportedException instead of returning false. Example: T=int with "42" takes the int
        /// branch and returns true with 42.
        /// </summary>
        public static bool TryParse<T>(string s, out T number) {
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            if (typeof(T) == typeof(double)) {
                double temp;
                bool rc = TryParse(s, out temp);
                // Boxing temp and casting to T unboxes it; this is valid only because the branch
                // already proved that T is exactly temp's type. On failure number gets the
                // overload's out value, which is zero.
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(float)) {
                float temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(sbyte)) {
                sbyte temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(short)) {
                short temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(int)) {
                int temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(long)) {
                long temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(byte)) {
                byte temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(ushort)) {
                ushort temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(uint)) {
                uint temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(ulong)) {
                ulong temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else if (typeof(T) == typeof(decimal)) {
                decimal temp;
                bool rc = TryParse(s, out temp);
                number = (T)((object)temp);
                return rc;
            }
            else {
                throw new NotSupportedException(string.Format("The type {0} can't be parsed as a number", typeof(T).Name));
            }
        }

        /// <summary>
        /// Converts the enum to its CLR type first, so an unknown enum value throws
        /// IllegalDefaultCase before any parsing is tried.
        /// </summary>
        public static bool IsParsable(string s, SelectableNumberType snt) {
            Type t = GetTypeFromSelectableType(snt);
            return IsParsable(s, t);
        }

        /// <summary>
        /// Runs the matching localized TryParse and discards the parsed value, so the result
        /// depends on the selected language and its digit substitution. Example: "12.5" is parsable
        /// as double but not as int.
        /// </summary>
        public static bool IsParsable(string s, Type t) {
            if (t == typeof(double)) {
                double temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(float)) {
                float temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(sbyte)) {
                sbyte temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(short)) {
                short temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(int)) {
                int temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(long)) {
                long temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(byte)) {
                byte temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(ushort)) {
                ushort temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(uint)) {
                uint temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(ulong)) {
                ulong temp;
                return TryParse(s, out temp);
            }
            else if (t == typeof(decimal)) {
                decimal temp;
                return TryParse(s, out temp);
            }
            else {
                throw new NotSupportedException(string.Format("The type {0} can't be parsed as a number", t.Name));
            }
        }

        /// <summary>
        /// Maps each enum member to its CLR numeric type. GetSelectableTypeFromType is its inverse
        /// over the same eleven types, so a round trip through both returns the starting value.
        /// </summary>
        public static Type GetTypeFromSelectableType(SelectableNumberType snt) {
            switch (snt) {
                case SelectableNumberType.DoubleT:
                    return typeof(double);
                case SelectableNumberType.FloatT:
                    return typeof(float);
                case SelectableNumberType.SByteT:
                    return typeof(sbyte);
                case SelectableNumberType.Int16T:
                    return typeof(short);
                case SelectableNumberType.Int32T:
                    return typeof(int);
                case SelectableNumberType.Int64T:
                    return typeof(long);
                case SelectableNumberType.ByteT:
                    return typeof(byte);
                case SelectableNumberType.UInt16T:
                    return typeof(ushort);
                case SelectableNumberType.UInt32T:
                    return typeof(uint);
                case SelectableNumberType.UInt64T:
                    return typeof(ulong);
                case SelectableNumberType.DecimalT:
                    return typeof(decimal);
                default:
                    // Any enum value outside the listed members, such as one cast from an
                    // arbitrary integer, ends up here.
                    throw new IllegalDefaultCase(snt);
            }
        }

        /// <summary>
        /// Types outside the eleven, such as bool or nullable numerics, throw NotSupportedException
        /// here instead of getting a default.
        /// </summary>
        public static SelectableNumberType GetSelectableTypeFromType(Type t) {
            if (t == typeof(double))
                return SelectableNumberType.DoubleT;
            else if (t == typeof(float))
                return SelectableNumberType.FloatT;
            else if (t == typeof(sbyte))
                return SelectableNumberType.SByteT;
            else if (t == typeof(short))
                return SelectableNumberType.Int16T;
            else if (t == typeof(int))
                return SelectableNumberType.Int32T;
            else if (t == typeof(long))
                return SelectableNumberType.Int64T;
            else if (t == typeof(byte))
                return SelectableNumberType.ByteT;
            else if (t == typeof(ushort))
                return SelectableNumberType.UInt16T;
            else if (t == typeof(uint))
                return SelectableNumberType.UInt32T;
            else if (t == typeof(ulong))
                return SelectableNumberType.UInt64T;
            else if (t == typeof(decimal))
                return SelectableNumberType.DecimalT;
            else {
                throw new NotSupportedException(string.Format("The type {0} can't be converted to a selectable number type", t.Name));
            }
        }

        /// <summary>
        /// Builds a zero of type T and compares num to it with T's CompareTo. A T that Convert
        /// cannot make from the int 0 fails inside Zero&lt;T&gt; with an exception instead of
        /// returning false.
        /// </summary>
        public static bool IsZero<T>(T num) where T : IComparable {
            object obj = Zero<T>();
            IComparable temp = Convert.ChangeType(obj, typeof(T)) as IComparable;
            return num.CompareTo(temp) == 0;
        }

        /// <summary>
        /// Convert.ChangeType turns the int 0 into T's own zero, so double gives 0.0 and decimal
        /// gives 0m, and the cast to T then unboxes it.
        /// </summary>
        public static T Zero<T>() {
            return (T)Convert.ChangeType(0, typeof(T));
        }

        /// <summary>
        /// True only when s parses in the selected language as a zero of type T and the text also
        /// contains the culture's negative sign. Example with the usual "-" sign: "-0" and "-0.0"
        /// give true, "0" gives false, and "-1" gives false because it is not zero. A T outside
        /// TryParse&lt;T&gt;'s eleven types throws NotSupportedException.
        /// </summary>
        public static bool IsNegativeZero<T>(string s) where T : IComparable {
            T num;
            bool parse = TryParse<T>(s, out num);
            if (!parse)
                return false;
            if (!IsZero(num))
                return false;
            CultureInfo culture = LanguageHelper.GetSelectedLanguage();
            string NegativeSign = culture.NumberFormat.NegativeSign;
            // The sign is looked for anywhere in the original text rather than at a particular
            // position. This is enough here because the Float and Integer styles used by the parse
            // accept a sign only at the front.
            return s.Contains(NegativeSign);
        }
    }

}

/*
 * Formats and parses dates and time spans. It produces file-name-safe time stamps, a fixed
 * invariant "normal" form in which "never" stands for DateTime(0), and hour-minute-second strings
 * that use the language's time separator. Template and pattern formatting falls back to simpler
 * output when formatting fails. getNormalParser exposes parseNormalDateTime as a MethodInfo that
 * takes one string and returns DateTime.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Globalization;

using Selmerix.Localization;
using FormatPatterns;

namespace Misc.Text {
	public static class TimeAndDate {

		/// <summary>
		/// Uses local time.
		/// </summary>
		public static string GenerateFileTimeStamp() { return GenerateFileTimeStamp(System.DateTime.Now); }

        /// <summary>
        /// File time stamp with the weekday, e.g. (Mon), in place of the underscore
        /// </summary>
        /// <returns></returns>
        public static string GenerateFileTimeStampWithWeekday() {
            // Read once, so the stamp and the weekday come from the same moment.
            DateTime dt = DateTime.Now;
            CultureInfo ci = LanguageHelper.GetSelectedLanguage();
            string s = GenerateFileTimeStamp(dt);
            // The abbreviated weekday in the selected language, in parens, for example (Mon) in
            // English.
            string weekday = TextHelper.SurroundWith_Parens(dt.ToString("ddd", ci));
            bool isPrintableStunWord = true;
            for(int i=0; i<weekday.Length; i++) {
                char c = weekday[i];
                // Only characters from space to 255 are accepted; any other character leaves the
                // underscore in place.
                bool isPrintableStunChar = (' ' <= c) && (c <= 255);
                if(!isPrintableStunChar) {
                    isPrintableStunWord = false;
                    break;
                }
            }
            if(isPrintableStunWord) {
                // Replaces the one underscore, giving yyyy-MM-dd(ddd)HH-mm-ss.
                s = s.Replace("_", weekday);
            }
            return s;
        }

        /// <summary>
        /// Hyphens replace colons so the result is valid in file names, and the invariant culture
        /// keeps its digits fixed.
        /// </summary>
        public static string GenerateFileTimeStamp(System.DateTime dtNow) {
            //Put the time in a file-named-friendly format:
            return dtNow.ToString("yyyy-MM-dd_HH-mm-ss", System.Globalization.CultureInfo.InvariantCulture);
            //Example:		2002-04-04_06-43-00
        }


        private const bool checkCulture = false;
        /// <summary>
        /// Shared by writeNormal (through normalFormat) and tryParseNormal, so written values parse
        /// back.
        /// </summary>
        private const string normalPattern = "yyyy-MM-dd HH:mm:ss";
        private const string normalFormat = "{0:" + normalPattern + "}";

        /// <summary>
        /// Zero ticks, equal to DateTime.MinValue; written and read as "never".
        /// </summary>
        public static readonly DateTime NEVER = new DateTime(0);
        private const string neverString = "never";

        /// <summary>
        /// In a custom pattern ':' means the culture's time separator, so the thread culture is
        /// switched to invariant to get a literal ':' and is then restored.
        /// </summary>
        public static string writeNormal(DateTime dt) {
            if(dt == NEVER) { return neverString; }
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			string s = string.Format(normalFormat, dt);
            Thread.CurrentThread.CurrentCulture = currentCulture;
            return s;
		}

        /// <summary>
        /// Hours come from TotalHours, so spans of more than a day keep counting: 26 h 5 min 3 s
        /// gives 26:05:03 with a ':' separator.
        /// </summary>
        public static string FormatHHMMSS(TimeSpan timeSpan, LanguageTarget target) {
            string timeSeparator = LanguageHelper.GetLanguage(Msg.Mode.EXCEPT, target).DateTimeFormat.TimeSeparator;
            // '#' is a placeholder, replaced by the language's separator before formatting.
            string format = "{0:d2}#{1:d2}#{2:d2}".Replace("#", timeSeparator);
            return string.Format(format,
                                 (int)System.Math.Floor(timeSpan.TotalHours),
                                 timeSpan.Minutes,
                                 timeSpan.Seconds);
        }
        public static string FormatHHMMSS(TimeSpan timeSpan){ return FormatHHMMSS(timeSpan, LanguageTarget.Env); }
        /// <summary>
        /// Minutes come from TotalMinutes, so 1 h 2 min 3 s gives 62:03.
        /// </summary>
        public static string FormatMMSS(TimeSpan timeSpan, LanguageTarget target) {
            string timeSeparator = LanguageHelper.GetLanguage(Msg.Mode.EXCEPT, target).DateTimeFormat.TimeSeparator;
            string format = "{0:d2}#{1:d2}".Replace("#", timeSeparator);
            return string.Format(format,
                                 (int)System.Math.Floor(timeSpan.TotalMinutes),
                                 timeSpan.Seconds);
        }
        public static string FormatMMSS(TimeSpan timeSpan) { return FormatMMSS(timeSpan, LanguageTarget.Env); }
        /// <summary>
        /// 59 min 59 s gives 59:59, while exactly one hour gives 01:00:00.
        /// </summary>
        public static string FormatMMSS_optionalHours(TimeSpan timeSpan) {
            if(timeSpan.TotalHours < 1) { return FormatMMSS(timeSpan); }
            else { return FormatHHMMSS(timeSpan); }
        }

        public static string GetTimeSeparator() {
            return LanguageHelper.GetSelectedLanguage().DateTimeFormat.TimeSeparator;
        }

        /// <summary>
        /// The template is resolved to a pattern, which is then formatted in the selected language.
        /// </summary>
        public static string Format(System.DateTime dt, DateTimeFormatTemplate template) {
            string fmt = FormatPatterns.FormatPatterns.Instance().FindFormat(template);
            return Format(dt, fmt);
        }

        public static string Format(System.DateTime dt, DateTimeFormatTemplate template, CultureInfo culture) {
            string fmt = FormatPatterns.FormatPatterns.Instance().FindFormat(template, culture);
            return Format(dt, fmt, culture);
        }

        /// <summary>
        /// Replaces every '.' with the culture's number decimal separator, so ss.fff becomes ss,fff
        /// in a culture that uses a decimal comma.
        /// </summary>
        public static string NormalizeFormatString(string sFmt, CultureInfo culture) {
            int px = sFmt.IndexOf('.');
            if(px >= 0) {
                string decSep = culture.NumberFormat.NumberDecimalSeparator;
                sFmt = sFmt.Replace(".", decSep);
            }
            return sFmt;
        }
        public static string NormalizeFormatString(string sFmt) { return NormalizeFormatString(sFmt, LanguageHelper.GetSelectedLanguage()); }

        public static string Format(System.DateTime dt, string fmt) { return Format(dt, fmt, LanguageHelper.GetSelectedLanguage()); }

        /// <summary>
        /// fmt may be a composite format such as "{0:yyyy}" or a bare pattern such as "yyyy-MM-dd";
        /// the first character that is not a space or tab decides which.
        /// </summary>
        public static string Format(System.DateTime dt, string fmt, CultureInfo culture) {
            string fmtOrig = fmt;   // Keep original in case of failure
            try {
                {  // Check for {0:' in fmt string
                    bool fIsFormatString = false;
                    for(int i = 0; i < fmt.Length; i++) {
                        char c = fmt[i];
                        if((c != ' ') && (c != '\t')) {
                            fIsFormatString = (c == '{');
                            break;
                        }
                    }
                    // A bare pattern such as HH:mm becomes {0:HH:mm}; the composite parser takes
                    // everything after the first ':' as the format.
                    if(!fIsFormatString) { fmt = "{0:" + fmt + "}"; }
                }
                return String.Format(culture, fmt, dt);
            } catch(Exception) {
                // On any failure the original fmt is used with the thread's current culture rather
                // than the culture passed in, and dt.ToString() is the last resort.
                try { return dt.ToString(fmtOrig); } catch(Exception) { return dt.ToString(); }                 
            }
        }

        public static string Format(System.DateTime dt) { return Format(dt, LanguageHelper.GetSelectedLanguage()); }

        /// <summary>
        /// Uses the culture's general pattern.
        /// </summary>
        public static string Format(System.DateTime dt, CultureInfo culture) { return dt.ToString(culture); }

        /// <summary>
        /// Try to parse a date/time string in normal format. If it can be normally parsed sets the passed dt and 
        /// returns true. Otherwise returns false;
        /// </summary>
        /// <param name="s"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool tryParseNormal(string s, out DateTime dt) {
            // "never" is matched case-sensitively after trimming.
            if(s.Trim() == neverString) { dt = NEVER; return true; }
             CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
             // The null provider means the current culture, so the thread culture is switched to
             // invariant to make ':' match a literal ':'. s must match the pattern exactly, with
             // no surrounding whitespace.
             Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
             bool r = DateTime.TryParseExact(s, normalPattern, null, DateTimeStyles.None, out dt);
             Thread.CurrentThread.CurrentCulture = oldCI;
             return r;
        }

        /// <summary>
        /// o is changed only on success, and then holds a boxed DateTime.
        /// </summary>
        public static bool tryParseNormal(string s, ref object o) {
            DateTime o_;
            bool r = tryParseNormal(s, out o_);
            if(r) { o = o_; }
            return r;
        }

        public static DateTime parseNormalDateTime(string s) {
            DateTime dt;
            bool success = tryParseNormal(s, out dt);
            if(!success) { throw new FormatException(string.Format("Argument cannot be parsed as a normalized date/time: '{0}'", s)); }
            return dt;
        }

        /// <summary>
        /// parseNormalDateTime is public and static, takes one string and returns DateTime.
        /// </summary>
        public static MethodInfo getNormalParser() {
            return parserDateTime;
        }

        /// <summary>
        /// Looked up by name with the default public flags, so renaming parseNormalDateTime leaves
        /// this null.
        /// </summary>
        private static readonly MethodInfo parserDateTime = typeof(TimeAndDate).GetMethod("parseNormalDateTime");
    }
}

/*
 * Resolves a .NET date/time format string for a template and a culture, and caches the result per
 * template and culture name. FindFormat looks in the cached catalog first. For the extra-short
 * template it then tries a translated pattern message, then a built-in suggestion table. Failing
 * that, it adapts the template's attribute pattern from en-US to the culture through
 * FormatPatternFinder, or else uses "G". Each cached pattern is checked once by formatting the
 * current time, and one that throws is replaced by "G". All state lives in one lazily created
 * instance.
 */
using Selmerix.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Logging;

namespace FormatPatterns
{
    /// <summary>
    /// Marks a DateTimeFormatTemplate member with an en-US pattern; FindFormat reads it through
    /// EnumGetItemAttribute as the source for a culture-adapted fallback.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    class FormatPatternTemplateAttribute : Attribute
    {
        /// <summary>
        /// Written in en-US conventions; FindFormat hands it to FormatPatternFinder with the en-US
        /// culture.
        /// </summary>
        public readonly string TemplatePattern;

        public FormatPatternTemplateAttribute(string pattern)
        {
            this.TemplatePattern = pattern;
        }
    }

    public class FormatPatterns
    {
        /// <summary>
        /// Mutable cache entry. The same object sits in a catalog and is returned by lookups, so
        /// changing Template or the flags changes what later calls get.
        /// </summary>
        private class Pattern
        {
            public string Template;
            /// <summary>
            /// Set after the first successful or repaired test format, so each entry is tested at
            /// most once.
            /// </summary>
            public bool Validated;
            /// <summary>
            /// Set when the pattern came from attribute matching or the generic "G", not from a
            /// table or a translation.
            /// </summary>
            public bool IsFallback;

            public Pattern(string sTemplate)
            {
                this.Template = sTemplate;
            }

            /// <summary>
            /// Lets the culture tables be written with string literals and lets FindFormat assign
            /// "G" directly; null stays null instead of wrapping a null template.
            /// </summary>
            public static implicit operator Pattern(string s)
            {
                if (s == null)
                    return null;
                return new Pattern(s);
            }
            public static implicit operator string(Pattern pattern)
            {
                if (pattern == null)
                    return null;
                return pattern.ToString();
            }

            /// <summary>
            /// A null Template is shown as "(null)", which also affects the implicit string
            /// conversion used in log messages.
            /// </summary>
            public override string ToString()
            {
                return Template ?? "(null)";
            }
        }
        /// <summary>
        /// Maps each template to its catalog keyed by CultureInfo.Name. SetPattern adds catalogs
        /// for other templates on first use.
        /// </summary>
        private readonly Dictionary<DateTimeFormatTemplate, Dictionary<string, Pattern>> m_matchSetByTemplateID;
        private static FormatPatterns s_instance;
        /// <summary>
        /// Fixed patterns for the short-date, long-time template; these are returned as given,
        /// apart from the one-time validity test.
        /// </summary>
        private readonly Dictionary<string, Pattern> m_matchByCulture_ShortDate_LongTime = new Dictionary<string, Pattern>()
        {
            {"en-US", "MM/dd/yy HH:mm:ss"},
            {"de-DE", "dd.MM.yy HH:mm:ss"},
            {"es-ES", "dd/MM/yy HH:mm:ss"},
            {"es-MX", "dd/MM/yy HH:mm:ss"},
            {"fr-FR", "dd/MM/yy HH:mm:ss"},
            {"it-IT", "dd/MM/yy HH.mm.ss"},
            {"ja-JP", "yy/MM/dd HH:mm:ss"},
            {"ko-KR", "yy-MM-dd HH:mm:ss"},
            {"nl-NL", "dd-MM-yy HH:mm:ss"},
            {"pl-PL", "yy-MM-dd HH:mm:ss"},
            {"pt-BR", "dd/MM/yy HH:mm:ss"},
            {"ru-RU", "dd.MM.yy HH:mm:ss"},
            {"sv-SE", "yy-MM-dd HH:mm:ss"},
            {"zh-CN", "yy/MM/dd HH:mm:ss"},
            {"sr-Latn-RS", "dd.MM.yy HH:mm:ss"},
            {"tr-TR", "dd.MM.yy HH:mm:ss"},
            {"th-TH", "dd/MM/yy HH:mm:ss"},

            {"ro-RO", "dd.MM.yyyy HH:mm:ss"},
            {"sa-IN", "dd-MM-yy HH:mm:ss"},
            {"hi-IN", "dd-MM-yy HH:mm:ss"},
            {"vi-VN", "dd/MM/yy HH:mm:ss"},
            {"el-GR", "dd/MM/yy HH:mm:ss"},
            {"da-DK", "dd-MM-yy HH:mm:ss"},

        };

        /// <summary>
        /// Starts empty and is filled by FindFormat, because translations and suggestions are tried
        /// only on first request for a culture.
        /// </summary>
        private readonly Dictionary<string, Pattern> m_matchByCulture_ExtraShortDate_ShortTime = new Dictionary<string, Pattern>();

        /// <summary>
        /// Consulted only when no cached entry and no matching translation exists; the chosen entry
        /// is copied into a new Pattern before it is cached.
        /// </summary>
        private readonly Dictionary<string, Pattern> m_suggestByCulture_ExtraShortDate_ShortTime = new Dictionary<string, Pattern>()
        {
            {"en-US", "M/d HH:mm"},
            {"de-DE", "d.M. HH:mm"},
            {"es-ES", "d/M HH:mm"},
            {"es-MX", "d/M HH:mm"},
            {"fr-FR", "d/M HH:mm"},
            {"it-IT", "d/M HH.mm"},
            {"ja-JP", "M/d HH:mm"},
            {"ko-KR", "M-d HH:mm"},
            {"nl-NL", "d-M HH:mm"},
            {"pl-PL", "M-d HH:mm"},
            {"pt-BR", "d/M HH:mm"},
            {"ru-RU", "d.M. HH:mm"},
            {"sr-Latn-RS", "d.M. HH:mm"},
            {"tr-TR", "d.M. HH:mm"},
            {"sv-SE", "M-d HH:mm"},
            {"zh-CN", "M/d HH:mm"},
            {"th-TH", "d/M HH:mm"},

            {"ro-RO", "d.M. HH:mm"},
            {"sa-IN", "d-M HH:mm"},
            {"hi-IN", "d-M HH:mm"},
            {"vi-VN", "d/M HH:mm"},
            {"el-GR", "d/M HH:mm"},
            {"da-DK", "d-M HH:mm"},
        };

        /// <summary>
        /// Registers both built-in catalogs so lookups for these templates reach the per-culture
        /// search instead of going straight to the fallback.
        /// </summary>
        private FormatPatterns()
        {
            m_matchSetByTemplateID = new Dictionary<DateTimeFormatTemplate, Dictionary<string, Pattern>>();
            m_matchSetByTemplateID.Add(DateTimeFormatTemplate.ShortDate_LongTime, m_matchByCulture_ShortDate_LongTime);
            m_matchSetByTemplateID.Add(DateTimeFormatTemplate.ExtraShortDate_ShortTime, m_matchByCulture_ExtraShortDate_ShortTime);
        }

        /// <summary>
        /// Created on first call and reused afterwards, so all callers share one cache.
        /// </summary>
        public static FormatPatterns Instance()
        {
            if (s_instance == null)
                s_instance = new FormatPatterns();
            return s_instance;
        }

        /// <summary>
        /// Reads the attribute of type T from the enum member's field. A value that is not a named
        /// member has no matching field, so the result is null.
        /// </summary>
        private static T EnumGetItemAttribute<T>(Enum Value) where T : class
        {
            // Get the field of the enum value
            FieldInfo theType = Value.GetType().GetField(Value.ToString());

            // If this is not null
            if (theType != null)
                // Get the custom attributes that have the type of T
                // Return the first one that is found;
                // if there are not instances found, we'll get an empty array which will
                // result in null being returned
                return theType.GetCustomAttributes(typeof(T), false).Length > 0 ? theType.GetCustomAttributes(typeof(T), false)[0] as T : null;
            // if nothing is found return null
            return default(T);
        }
        /// <summary>
        /// Uses the currently selected display language as the culture.
        /// </summary>
        public string FindFormat(DateTimeFormatTemplate template)
        {
            return FindFormat(template, LanguageHelper.GetSelectedLanguage());
        }
        /// <summary>
        /// Adds a catalog for a template that has none, then inserts or overwrites the culture's
        /// entry, so a later FindFormat finds it without searching again.
        /// </summary>
        private void SetPattern(DateTimeFormatTemplate template, CultureInfo culture, Pattern pattern)
        {
            if (!m_matchSetByTemplateID.ContainsKey(template))
                m_matchSetByTemplateID.Add(template, new Dictionary<string, Pattern>());
            var catalog = m_matchSetByTemplateID[template];
            if (!catalog.ContainsKey(culture.Name))
                catalog.Add(culture.Name, pattern);
            else
                catalog[culture.Name] = pattern;
        }
        /// <summary>
        /// Returns the format string from the cache, a translation, a suggestion, an adapted
        /// fallback or "G", in that order of preference, and never returns without caching and
        /// validating a Pattern.
        /// </summary>
        public string FindFormat(DateTimeFormatTemplate template, CultureInfo culture)
        {
            Pattern f = null;
            if (m_matchSetByTemplateID.ContainsKey(template))
            {
                var catalog = m_matchSetByTemplateID[template];

                if (catalog.ContainsKey(culture.Name))
                    f = catalog[culture.Name];

                if (f == null)
                { // try "native" format pattern
                    // Only the extra-short template has a translatable pattern message and a
                    // suggestion table.
                    if (template == DateTimeFormatTemplate.ExtraShortDate_ShortTime)
                    {
                        LocalizableMsg formatPatternMsg = Msg.F(Str.M_d_HH_mm.DateTimeFormatPattern);
                        bool bIdentical = LanguageHelper.GetSelectedLanguage().Name == culture.Name;
                        // Report language is tried only when the culture is not the selected
                        // language. If the selected language matches but has no display
                        // translation, the suggestion table is used next.
                        bool bReportIdentical = !bIdentical && LanguageHelper.GetReportLanguage().Name == culture.Name;

                        if (bIdentical && formatPatternMsg.HasTranslation(LanguageTarget.Display))
                            f = new Pattern(formatPatternMsg.ToTranslatedString(LanguageTarget.Display));
                        else if (bReportIdentical && formatPatternMsg.HasTranslation(LanguageTarget.Report))
                            f = new Pattern(formatPatternMsg.ToTranslatedString(LanguageTarget.Report));
                        else if (m_suggestByCulture_ExtraShortDate_ShortTime.ContainsKey(culture.Name))
                            f = new Pattern(m_suggestByCulture_ExtraShortDate_ShortTime[culture.Name]);
                    }
                    // Cache what was found so the translation lookup is not repeated for this
                    // culture.
                    if (f != null)
                        SetPattern(template, culture, f);
                }
            }

            // Reached for templates with no catalog, cultures missing from a catalog, or cultures
            // with no translation or suggestion. The result is cached, so the warning is logged
            // once per template and culture.
            if (f == null)
            {
                string fallbackFormatPattern = EnumGetItemAttribute<FormatPatternTemplateAttribute>(template)?.TemplatePattern;
                Log.LogEntryList log = new Log.LogEntryList(Log.LogType.InternalWarning);
                log.add(0,
                    Msg.L("@DateTime format string not specied for pattern template {0} ({1}) and language {2} ({3})",
                        template, fallbackFormatPattern ?? "(null)", culture.EnglishName, culture.Name));

                if (fallbackFormatPattern != null)
                {
                    CultureInfo enUS = CultureInfo.GetCultureInfo("en-US");
                    var pattern = FormatPatternFinder.ForDateTimeFormat(EnumGetItemAttribute<FormatPatternTemplateAttribute>(template).TemplatePattern, enUS);
                    // Matches the en-US pattern against the culture's own formats; BestMatch is
                    // null when nothing fits.
                    MatchSet results = pattern.TryMatch(culture);
                    if (results.BestMatch != null)
                    {
                        f = (Pattern)results.BestMatch.Pattern;
                        f.IsFallback = true;
                        log.add(0, Msg.L("@Fallback pattern found: {0}", f.Template));
                    }
                }
                if (f == null)
                {
                    // The standard "G" specifier (general date and long time) formats under any
                    // culture, so it serves as the last resort.
                    f = "G";
                    f.IsFallback = true;
                    log.add(0, Msg.L("@No fallback pattern found; falling back to generic formatting '{0}'", f.Template));
                }
                SetPattern(template, culture, f);
                Log.write(log);
            }
            // A malformed custom pattern makes DateTime.ToString throw FormatException. Testing
            // once here keeps the bad string from reaching callers; on failure the cached object
            // itself is repaired to "G".
            if (!f.Validated)
            {
                try
                {
                    System.DateTime.Now.ToString(f.Template);
                }
                catch (FormatException)
                {
                    Log.writeIntWrn(Msg.L("@DateTime format string for pattern template {0} ({1}) is corrupt for language {2} ({3}).",
                            template, f, culture.EnglishName, culture.Name));
                    f.Template = "G";
                    f.IsFallback = true;
                    Log.writeIntWrn(Msg.L("@Falling back to generic formatting '{0}'", f));
                }
                f.Validated = true;
            }
            return f.Template;
        }
    }
}

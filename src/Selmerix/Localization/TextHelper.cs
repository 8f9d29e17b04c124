/*
 * Builds localized text pieces (separators, brackets, quotes, comparators, ellipses, spaces,
 * upper-case text) and joins values into localized lists. Many helpers come in pairs: a short form
 * that passes Msg.Mode.Translated and LanguageTarget.Display, and a full form that renders a Str
 * resource for the given mode and target. List builders fetch the item separator, add a spacer,
 * quote or format each item, and usually wrap the result in the localized parentheses. The Format
 * overloads catch formatting exceptions and return marker strings that contain the key or text.
 */
namespace Selmerix.Localization
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Logging;
    using static Environment.SeriesV.Localization;

    public static class TextHelper
    {
        //**********************************************************************
        public static string Format(string s, params ArgBase[] args)
        {
            // With untranslated marking off, one leading backtick is removed before formatting;
            // with marking on, the backtick stays in the text.
            if (MarkUntranslated.Off &&  s.StartsWith("`"))
            {
                s = s.Substring(1);
            }
            try
            {
                var cvt_args = new ArgBase[args.Length];
                for (int ndx = 0; ndx < args.Length; ndx++)
                {
                    var arg = args[ndx];
                    // A symbol argument is rendered to translated text and passed on as a Name, so
                    // the final message gets plain text in place of the symbol.
                    if (arg is Arg.SymbolArg)
                    {
                        arg = (Name)Msg.F(Str.R0.Dflt, arg).ToTranslatedString();
                    }
                    cvt_args[ndx] = arg;
                }
                return Msg.F(s, cvt_args).ToTranslatedString();
            }
            catch(System.Exception ex)
            {
                // Any exception is logged and turned into a visible marker followed by the
                // unformatted text, so the caller still gets a string.
                global::Logging.Log.writeException(ex);
                return "??ERROR-FMT??" + s;
            }
        }

        public static string Format(StrID strID, params ArgBase[] args)
        {
            try
            {
                // Picks the message kind from the concrete StrID type; the symbol kind ignores
                // args, and a StrID of any other type returns its IDName between "??" marks.
                var msg_f = strID as StrID_F;
                if (msg_f != null) { return Msg.F(msg_f, args).ToTranslatedString(); }
                var msg_s = strID as StrID_S;
                if (msg_s != null) { return Msg.S(msg_s, args).ToTranslatedString(); }
                var msg_symbol = strID as StrID_Symbol;
                if (msg_symbol != null) { return Msg.Symbol(msg_symbol).ToTranslatedString(); }
                return "??" + strID.IDName + "??";
            }
            catch (System.Exception ex)
            {
                global::Logging.Log.writeException(ex);
                return "??ERROR-FMT??" + strID.IDName;
            }
        }

        public static LanguageTarget2 Convert(Msg.Mode mode, LanguageTarget target)
        {
            // Turns the mode and target pair into the single LanguageTarget2 value that some
            // overloads take.
            return TargetConverter.Convert(mode, target);
        }

        public static string ToUpper(StrID strID, params ArgBase[] args)
        {
            return ToUpper(Format(strID, args));
        }

        public static string Format(Dictionary<string, string> text, string sKey, params object[] args)
        {
            string sFormat;
            if (text.ContainsKey(sKey))
            {
                sFormat = text[sKey];
                // A stored text loses one leading backtick whatever the marking setting.
                if (sFormat.StartsWith("`")) { sFormat = sFormat.Substring(1); }
            }
            else
            {
                if (MarkUntranslated.On)
                {
                    if (!sKey.StartsWith("@")) { sKey = "@" + sKey; }
                }
                else if (sKey.StartsWith("@"))
                {
                    sKey = sKey.Substring(1);
                }
                else if (sKey.StartsWith("`"))
                {
                    sKey = sKey.Substring(1);
                }
                sFormat = sKey;
            }

            try
            {
                // Only FormatException is caught, for example a placeholder index past the end of
                // args; the marker shows the key after any prefix change above.
                return string.Format(sFormat, args);
            }
            catch (System.FormatException) { return "??FORMAT(" + sKey + ")"; }
        }

        public static string ToUpper(string s)
        {
            return ToUpper(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        /// <summary>
        /// Upper-cases with the culture chosen for mode and target, so casing follows that
        /// language; under Turkish culture, for example, 'i' becomes the dotted capital 'İ'.
        /// </summary>
        public static string ToUpper(string s, Msg.Mode mode, LanguageTarget target)
        {
            CultureInfo language = LanguageHelper.GetLanguage(mode, target);
            return s.ToUpper(language);
        }


        public static string AppendColon(this string s)
        {
            return AppendColon(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string AppendColon(string s, Msg.Mode mode, LanguageTarget target = LanguageTarget.Display)
        {
            // s goes in as a Literal argument of the colon resource, so the colon's form and
            // spacing come from the translation.
            return Msg.F(Str.R0_.Colon, (Literal)s).MakeHumanReadableString(Msg.Mode.Translated, target);
        }

        public static string NameSeparator_period
        {
            get { return GetNameSeparator_period(Msg.Mode.Translated, LanguageTarget.Display); }
        }

        public static string GetNameSeparator_period(Msg.Mode mode, LanguageTarget target)
        {
            // ExtractSymbol keeps only the text between the outer square brackets when the
            // rendered resource has them.
            return ExtractSymbol(Msg.Symbol(Str.NAME_SEPARATOR_.Period).MakeHumanReadableString(mode, target));
        }

        public static string ItemSeparator
        {
            get { return GetItemSeparator(Msg.Mode.Translated, LanguageTarget.Display); }
        }
        public static string ItemSeparator_semicolon
        {
            get { return GetItemSeparator_semicolon(Msg.Mode.Translated, LanguageTarget.Display); }
        }

        public static string GetItemSeparator(Msg.Mode mode, LanguageTarget target)
        {
            return GetItemSeparator(Convert(mode, target));
        }
        public static string GetItemSeparator(LanguageTarget2 target)
        {
            // Rendering goes through the single-target overload, and the result passes through
            // ExtractSymbol like the other separators.
            return TextHelper.ExtractSymbol(Msg.Symbol(Str.ITEM_SEPARATOR_.Dflt).MakeHumanReadableString(target));
        }

        public static string GetRangeSeparator(Msg.Mode mode, LanguageTarget target)
        {
            return TextHelper.ExtractSymbol(Msg.Symbol(Str.RANGE_SEPARATOR_minus_.Dflt).MakeHumanReadableString(mode, target));
        }

        public static string RangeSeparator
        {
            get { return GetRangeSeparator(Msg.Mode.Translated, LanguageTarget.Display); }
        }

        private static string GetEllipsis(Msg.Mode mode, LanguageTarget target)
        {
            // The result is the U+2026 character with one Space on each side; mode and target do
            // not change it.
            return TextHelper.Space + '\u2026' + TextHelper.Space;
        }
        public static string AppendEllipsis(string s, Msg.Mode mode, LanguageTarget target)
        {
            return s + GetEllipsis(mode, target);
        }
        public static string AppendEllipsis(string s)
        {
            return AppendEllipsis(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string PrependEllipsis(string s, Msg.Mode mode, LanguageTarget target)
        {
            return GetEllipsis(mode, target) + s;
        }
        public static string PrependEllipsis(string s)
        {
            return PrependEllipsis(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string GetItemSeparator_semicolon(Msg.Mode mode, LanguageTarget target = LanguageTarget.Display)
        {
            // This rendered text is returned without passing through ExtractSymbol.
            return Msg.Symbol(Str.ITEM_SEPARATOR_.Semicolon).MakeHumanReadableString(mode, target);
        }

        public static string GetComparator(Comparison comparison, Msg.Mode mode, LanguageTarget target)
        {
            MsgSymbol comparator;
            switch(comparison)
            {
                case Comparison.Equal: comparator = Msg.Symbol(Str.COMPARATOR_eq_.Dflt); break;
                case Comparison.NotEqual: comparator = Msg.Symbol(Str.COMPARATOR_ne_.Dflt); break;
                case Comparison.LessThan: comparator = Msg.Symbol(Str.COMPARATOR_lt_.Dflt); break;
                case Comparison.LessThanOrEqual: comparator = Msg.Symbol(Str.COMPARATOR_le_.Dflt); break;
                case Comparison.GreaterThan: comparator = Msg.Symbol(Str.COMPARATOR_gt_.Dflt); break;
                case Comparison.GreaterThanOrEqual: comparator = Msg.Symbol(Str.COMPARATOR_ge_.Dflt); break;
                // Comparison values outside the six named cases render the unknown placeholder
                // text.
                default: comparator = Msg.Symbol(Str.UNKNOWN_PLACEHOLDER_.Text); break;
            }
            return comparator.MakeHumanReadableString(mode, target);
        }

        public static string GetComparator(Comparison comparison)
        {
            return GetComparator(comparison, Msg.Mode.Translated, LanguageTarget.Display);
        }

        /// <summary>
        /// Finds the localized opening and closing parentheses by putting the marker "@" through
        /// SurroundWith_Parens and splitting the result around it. Example: "(@)" gives "(" and
        /// ")", and "((@))" gives "((" and "))". A result shorter than three characters keeps the
        /// ASCII defaults.
        /// </summary>
        public static void FindParensSymbols(Msg.Mode mode, LanguageTarget target, out string sOpen, out string sClose)
        {
            sOpen = "(";
            sClose = ")";
            var sParensPattern = SurroundWith_Parens("@", mode, target);
            // Note that the parens symbol might be two characters, e.g. "(" "#"
            if (sParensPattern.Length >= 3)
            {
                var ndxMarker = sParensPattern.IndexOf("@");
                if (ndxMarker >= 0)
                {
                    sOpen = sParensPattern.Substring(0, ndxMarker);
                }
                if (ndxMarker + 1 < sParensPattern.Length)
                {
                    sClose = sParensPattern.Substring(ndxMarker + 1);
                }
            }
        }
        public static void FindParensSymbols(out string sOpen, out string sClose)
        {
            FindParensSymbols(Msg.Mode.Translated, LanguageTarget.Display, out sOpen, out sClose);
        }

        public static string SurroundWith_Parens(this string s)
        {
            return SurroundWith_Parens(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string SurroundWith_Parens(string s, Msg.Mode mode, LanguageTarget target)
        {
            return SurroundWith_Parens(s, Convert(mode, target));
        }
        public static string SurroundWith_Parens(string s, LanguageTarget2 target)
        {
            // Every SurroundWith_Parens overload ends here; s is passed as a Literal argument of
            // the parens resource.
            return Msg.F(Str._R0_.Parens, (Literal)s).MakeHumanReadableString(target);
        }

        public static string SurroundWith_Brackets(string s)
        {
            return SurroundWith_Brackets(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string SurroundWith_Brackets(string s, Msg.Mode mode, LanguageTarget target)
        {
            return Msg.F(Str._R0_.Brackets, (Literal)s).MakeHumanReadableString(mode, target);
        }

        public static string SurroundWith_Dashes(string s)
        {
            const char DASH = '—';
            // ConvertFromUtf32 turns the single em dash into a one-character string, which is then
            // joined with one Space on each side of s.
            var sDash = char.ConvertFromUtf32((int)DASH);
            string sSpaces = TextHelper.Space;
            return sDash + sSpaces + s + sSpaces + sDash;
        }

        public static string SurroundWith_Highlight(string s)
        {
            const char HIGHLIGHT = '✹';
            const char NON_BREAKING_SPACE = '\u00A0';
            var sHighlight = new string(HIGHLIGHT, 1);
            var sNonBreakingSpace = char.ConvertFromUtf32(NON_BREAKING_SPACE);
            // No-break spaces keep each star attached to the text, so a line break cannot separate
            // the mark from what it highlights.
            return sHighlight + sNonBreakingSpace + s + sNonBreakingSpace + sHighlight;
        }

        /// <summary>
        ///  Modifies a string so that it won't break across lines.
        /// </summary>
        public static string NoBreakingSpace(string s)
        {
            const char REGULAR_SPACE = ' ';
            const char IDEOGRAPHIC_SPACE = '\u3000';
            const char NON_BREAKING_SPACE = '\u00A0';
            // Only the ASCII space and the ideographic space are replaced; other whitespace, such
            // as tabs, line breaks or other Unicode spaces, is left as it is.
            s = s.Replace(REGULAR_SPACE, NON_BREAKING_SPACE);
            s = s.Replace(IDEOGRAPHIC_SPACE, NON_BREAKING_SPACE);
            return s;
        }

        public static string SurroundWith_SingleQuotes(string s)
        {
            return SurroundWith_SingleQuotes(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string SurroundWith_SingleQuotes(string s, Msg.Mode mode, LanguageTarget target)
        {
            return Msg.F(Str._R0_.SingleQuoted, (Literal)s).MakeHumanReadableString(mode, target);
        }

        public static string SurroundWith_DoubleQuotes(string s)
        {
            return SurroundWith_DoubleQuotes(s, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string SurroundWith_DoubleQuotes(string s, Msg.Mode mode, LanguageTarget target)
        {
            return Msg.F(Str._R0_.DoubleQuoted, (Literal)s).MakeHumanReadableString(mode, target);
        }

        public static string SurroundWith_Quotes(string s, Quotes quotes)
        {
            return SurroundWith_Quotes(s, quotes, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string SurroundWith_Quotes(string s, Quotes quotes, Msg.Mode mode, LanguageTarget target)
        {
            switch(quotes)
            {
                case Quotes.None: return s;
                case Quotes.Single: return SurroundWith_SingleQuotes(s, mode, target);
                case Quotes.Double: return SurroundWith_DoubleQuotes(s, mode, target);
                // Quotes.None returns s unchanged; a value outside the three cases is wrapped in
                // "?Qt" markers so it shows in the output.
                default: return "?Qt" + s + "Qt?";
            }
        }

        /// <summary>
        /// One space, usually used to separate literals.
        /// </summary>
        public static string Space
        {
            get { return Spaces(1, Msg.Mode.Translated, LanguageTarget.Display); }
        }

        public static string Spaces(int n)
        {
            return Spaces(n, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string Spaces(int n, Msg.Mode mode, LanguageTarget target = LanguageTarget.Display)
        {
            return Spaces(n, Convert(mode, target));
        }
        public static string Spaces(int n, LanguageTarget2 target)
        {
            // Returns n ASCII spaces whatever the target; n of 0 gives an empty string, and a
            // negative n makes the string constructor throw ArgumentOutOfRangeException.
            return new string(' ', n);
        }

        public static readonly string UNITS_OFFSET = char.ConvertFromUtf32(0x200A);


        //**********************************************************************
        public static string PlaceHolderForUnknown
        {
            get { return Msg.Symbol(Str.UNKNOWN_PLACEHOLDER_.Text).ToTranslatedString(); }
        }

        /// <summary>
        /// Options for the list builders. A TruncateAfterElements of 0 or less means no truncation,
        /// NoParens skips the outer parentheses, and only CreateNameList reads Quotes.
        /// </summary>
        public struct CreateListParams
        {
            public Msg.Mode Mode;
            public LanguageTarget Target;
            public int TruncateAfterElements;
            public int SpacesAfterSeparator;
            public Quotes Quotes;  // used for names
            public bool NoParens;

            /// <summary>
            /// Sets only Mode and SpacesAfterSeparator; the other fields keep their zero defaults.
            /// Because this is a struct, callers copy it into a local and change the copy, and the
            /// shared Default stays as it is.
            /// </summary>
            public static readonly CreateListParams Default = new CreateListParams()
            {
                Mode = Msg.Mode.Translated, SpacesAfterSeparator = 1
            };
        }

        public static string CreateQuotedList(List<LocalizableMsg> msgs, Msg.Mode mode)
        {
            return CreateQuotedList(msgs, mode, LanguageTarget.Display);
        }
        /// <summary>
        /// Each message is rendered, put in single quotes and joined by the item separator with no
        /// extra space, and the whole list goes in parentheses; an empty list gives only the
        /// parentheses.
        /// </summary>
        public static string CreateQuotedList(List<LocalizableMsg> msgs, Msg.Mode mode, LanguageTarget target)
        {
            string sList = "";
            string sItemSeparator = GetItemSeparator(mode, target);
            for (var ndx = 0; ndx < msgs.Count; ++ndx)
            {
                var msg = msgs[ndx];
                var sMsg = msg.MakeHumanReadableString(mode, target);
                var sQuotedMsg = TextHelper.SurroundWith_SingleQuotes(sMsg, mode, target);
                sList += sQuotedMsg;
                if (ndx < msgs.Count - 1)
                {
                    sList += sItemSeparator;
                }
            }
            return TextHelper.SurroundWith_Parens(sList, mode, target);
        }

        public static string CreateNameList(List<string> literalsOrNames, int nSpacesAfterSeparator, Quotes quotes)
        {
            return CreateNameList(literalsOrNames, nSpacesAfterSeparator, quotes, Msg.Mode.Translated, LanguageTarget.Display);
        }
        public static string CreateNameList(List<string> literalsOrNames, int nSpacesAfterSeparator, Quotes quotes, Msg.Mode mode, LanguageTarget target)
        {
            string sList = "";
            string sItemSeparator = GetItemSeparator(mode, target);
            string sItemSeparatorSpacer = Spaces(nSpacesAfterSeparator, mode, target);
            for (var ndx = 0; ndx < literalsOrNames.Count; ++ndx)
            {
                // A null entry shows as "(null)"; the spacer of nSpacesAfterSeparator spaces
                // follows every separator, and none comes after the last item.
                sList += TextHelper.SurroundWith_Quotes(literalsOrNames[ndx] ?? "(null)", quotes, mode, target);
                if (ndx < literalsOrNames.Count - 1)
                {
                    sList += sItemSeparator + sItemSeparatorSpacer;
                }
            }
            return TextHelper.SurroundWith_Parens(sList, mode, target);
        }

        // Describes a value and it's allowed range.
        public static string Format(NameValueList nameValuePairs)
        {
            return CreateList(nameValuePairs, 1, Msg.Mode.Translated, LanguageTarget.Display);
        }
        /// <summary>
        /// Each pair renders through the name/value resource. A parenthesized less-than symbol and
        /// minimum is added when _MinValueNotReached is set, and a greater-than symbol and maximum
        /// when _MaxValueExceeded is set. Unlike the other list builders, this result is not
        /// wrapped in parentheses.
        /// </summary>
        public static string CreateList(NameValueList nameValuePairs, int nSpacesAfterSeparator, Msg.Mode mode, LanguageTarget target)
        {
            string sItemSeparator = GetItemSeparator(mode, target);
            string sItemSeparatorSpacer = Spaces(nSpacesAfterSeparator, mode, target);
            string sList = "";
            for (int ndx = 0; ndx < nameValuePairs.Count; ++ndx)
            {
                string sItem = Msg.F(Str.R0_eq_R1.NameValue,
                                        nameValuePairs[ndx]._Name,
                                        nameValuePairs[ndx]._Value).MakeHumanReadableString(mode, target);
                if (nameValuePairs[ndx]._MinValueNotReached != null)
                {
                    var minValueNotReached = Msg.F(Str.R0.Dflt, nameValuePairs[ndx]._MinValueNotReached).MakeHumanReadableString(mode, target);
                    var sLessThanSymbol = GetComparator(Comparison.LessThan, mode, target);
                    sItem = sItem + TextHelper.Space + TextHelper.SurroundWith_Parens(sLessThanSymbol + minValueNotReached);
                }
                if (nameValuePairs[ndx]._MaxValueExceeded != null)
                {
                    var maxValueExceeded = Msg.F(Str.R0.Dflt, nameValuePairs[ndx]._MaxValueExceeded).MakeHumanReadableString(mode, target);
                    var sGreaterThanSymbol = GetComparator(Comparison.GreaterThan, mode, target);
                    sItem = sItem + TextHelper.Space + TextHelper.SurroundWith_Parens(sGreaterThanSymbol + maxValueExceeded);
                }
                sList += sItem;
                if (ndx < nameValuePairs.Count - 1)
                {
                    sList += sItemSeparator + sItemSeparatorSpacer;
                }
            }
            return sList;
        }

        public static string CreateList(int[] items)
        {
            return CreateList(items, TextHelper.CreateListParams.Default);
        }
        public static string CreateTruncatedList(int[] items, int truncateAfterElements)
        {
            var clParams = CreateListParams.Default;
            clParams.TruncateAfterElements = truncateAfterElements;
            return CreateList(items, clParams);
        }
        public static string CreateList(int[] items, Msg.Mode mode, LanguageTarget target)
        {
            var clParams = CreateListParams.Default;
            clParams.Mode = mode;
            clParams.Target = target;
            return CreateList(items, clParams);
        }
        public static string CreateList(int[] items, Msg.Mode mode, LanguageTarget target, int truncateAfterElements)
        {
            var clParams = CreateListParams.Default;
            clParams.Mode = mode;
            clParams.Target = target;
            clParams.TruncateAfterElements = truncateAfterElements;
            return CreateList(items, clParams);
        }
        /// <summary>
        /// A null array renders as the unknown placeholder, which is still wrapped in parentheses
        /// unless NoParens is set. Each number is written with the language's culture, and the
        /// spacer after a separator is one space whatever SpacesAfterSeparator holds.
        /// </summary>
        public static string CreateList(int[] items, CreateListParams clParams)
        {
            Msg.Mode mode = clParams.Mode;
            LanguageTarget target = clParams.Target;
            int nTruncateAfterElements = clParams.TruncateAfterElements;
            var noParens = clParams.NoParens;
            string sItemSeparator = GetItemSeparator(mode, target);
            string sItemSeparatorSpacer = Spaces(1, mode, target);
            string sList = "";
            CultureInfo language = LanguageHelper.GetLanguage(mode, target);
            if (items == null)
            {
                sList = TextHelper.PlaceHolderForUnknown;
            }
            else
            {
                var n = items.Length;
                // Truncation applies only when 0 < TruncateAfterElements < length; then that many
                // items are written and the ellipsis is added after them.
                bool bShowEllipsisMarkForTruncation = (nTruncateAfterElements > 0 && nTruncateAfterElements < items.Length);
                if (bShowEllipsisMarkForTruncation)
                {
                    n = nTruncateAfterElements;
                }
                for (var ndx = 0; ndx < n; ++ndx)
                {
                    sList += items[ndx].ToString(language);
                    if (ndx < items.Length - 1)
                    {
                        sList += sItemSeparator + sItemSeparatorSpacer;
                    }
                }
                if (bShowEllipsisMarkForTruncation)
                {
                    sList = sList + GetEllipsis(mode, target);
                }
            }
            if (!noParens)
            {
                sList = TextHelper.SurroundWith_Parens(sList, mode, target);
            }
            return sList;
        }

        /// <summary>
        /// Example: names {"a", "b", "c"}, TruncateAfterElements 2, Quotes.None and one spacer give
        /// "a", the separator, a space, "b", then the ellipsis, all in parentheses. A limit at or
        /// above the count shows every name with no ellipsis. Null entries show as "(null)".
        /// </summary>
        public static string CreateNameList(List<string> literalsOrNames, CreateListParams clParams)
        {
            Msg.Mode mode = clParams.Mode;
            LanguageTarget target = clParams.Target;
            int nTruncateAfterElements = clParams.TruncateAfterElements;
            var noParens = clParams.NoParens;
            var quotes = clParams.Quotes;
            string sItemSeparator = GetItemSeparator(mode, target);
            string sItemSeparatorAfterSeparator = Spaces(clParams.SpacesAfterSeparator, mode, target);
            string sList = "";
            CultureInfo language = LanguageHelper.GetLanguage(mode, target);
            var n = literalsOrNames.Count;
            bool bShowEllipsisMarkForTruncation = (nTruncateAfterElements > 0 && nTruncateAfterElements < literalsOrNames.Count);
            if (bShowEllipsisMarkForTruncation)
            {
                n = nTruncateAfterElements;
            }
            for (var ndx = 0; ndx < n; ++ndx)
            {
                sList += TextHelper.SurroundWith_Quotes(literalsOrNames[ndx] ?? "(null)", quotes, mode, target);
                // The test uses n, so no separator follows the last written name, even when the
                // list is truncated.
                if (ndx < n - 1)
                {
                    sList += sItemSeparator + sItemSeparatorAfterSeparator;
                }
            }
            if (bShowEllipsisMarkForTruncation)
            {
                sList = sList + GetEllipsis(mode, target);
            }
            if (!noParens)
            {
                sList = TextHelper.SurroundWith_Parens(sList, mode, target);
            }
            return sList;
        }

        public static string CreateList(string itemFormat, params double[] items)
        {
            return CreateList(itemFormat, items, Msg.Mode.Translated, LanguageTarget.Display);
        }

        public static string CreateList(string itemFormat, double[] items, Msg.Mode mode, LanguageTarget target)
        {
            string sItemSeparator = GetItemSeparator(mode, target);
            string sItemSeparatorSpacer = Spaces(1, mode, target);
            string sList = "";
            CultureInfo language = LanguageHelper.GetLanguage(mode, target);
            // If the item separator matches the culture's decimal separator, for example a comma
            // separator under de-DE, the semicolon separator is used instead, so "1,5" and "2,5"
            // still read as two values.
            if (sItemSeparator == language.NumberFormat.NumberDecimalSeparator)
            {
                sItemSeparator = GetItemSeparator_semicolon(mode, target);
            }
            for (var ndx = 0; ndx < items.Length; ++ndx)
            {
                // itemFormat is a numeric format string applied with the culture; "F2" writes 0.5
                // as "0.50" under en-US.
                sList += items[ndx].ToString(itemFormat, language);
                if (ndx < items.Length - 1)
                {
                    sList += sItemSeparator + sItemSeparatorSpacer;
                }
            }
            sList = TextHelper.SurroundWith_Parens(sList, mode, target);
            return sList;
        }

        /// <summary>
        /// If a string begins with [symbol] and ends with [symbol], returns "symbol", otherwise returns the original string.
        /// </summary>
        public static string ExtractSymbol(string s)
        {
            string sSymbol = null;
            int ndx = s.IndexOf('[');
            if (ndx >= 0)
            {
                int ndxLastBracket = s.LastIndexOf(']', s.Length - 1);
                if (ndxLastBracket >= 0)
                {
                    var ndxAfterBracket = ndxLastBracket - ndx - 1;
                    if (ndxAfterBracket > 0)
                    {
                        sSymbol = s.Substring(ndx + 1, ndxAfterBracket);
                    }
                }
            }
            return sSymbol ?? s;
        }
        /// <summary>
        /// Renders the StrID for the target by its kind: the format and string kinds then pass
        /// through ExtractSymbol, the symbol kind is returned as rendered, and any other kind
        /// yields "?".
        /// </summary>
        private static string ExtractSymbol(StrID s, LanguageTarget target)
        {
            if (s is StrID_F)
            {
                return ExtractSymbol(Msg.F((StrID_F)s).ToTranslatedString(target));
            }
            if (s is StrID_S)
            {
                return ExtractSymbol(Msg.S((StrID_S)s).ToTranslatedString(target));
            }
            if (s is StrID_Symbol)
            {
                return Msg.Symbol((StrID_Symbol)s).ToTranslatedString(target);
            }
            return "?";
        }

        public static string GetReferenceSymbol(int ndx)
        {
            return GetReferenceSymbol(ndx, Msg.Mode.Translated, LanguageTarget.Display);
        }
        /// <summary>
        /// Index 0 renders the reference-symbol resource. Any other index is written as 1 + ndx -
        /// 1, which is ndx itself, formatted with the language's culture and wrapped in
        /// parentheses, so 2 gives "2" in parentheses.
        /// </summary>
        public static string GetReferenceSymbol(int ndx, Msg.Mode mode, LanguageTarget target)
        {
            switch(ndx)
            {
                case 0: return Msg.Symbol(Str.REFERENCE_SYMBOL_.Dflt).MakeHumanReadableString(mode, target);
                default:
                    var language = LanguageHelper.GetLanguage(mode, target);
                    return TextHelper.SurroundWith_Parens((1 + ndx - 1).ToString(language));
            }
        }
    } // class TextHelper

} // namespace Selmerix.Localization

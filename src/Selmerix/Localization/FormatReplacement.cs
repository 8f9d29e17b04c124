/*
 * Rewrites .NET composite format strings so chosen placeholders get a new alignment and format,
 * and wraps flagged placeholders in marker characters for a second pass after formatting.
 * FormatReplacement describes one placeholder change, and its static Apply does the rewrite.
 * FormatReplacements keeps its own copy of the entries, their combined post-processing flags and
 * one reusable StringBuilder. A caller runs Apply, formats that result with string.Format, then
 * passes the output to PostProcess, which strips the markers and turns leading zeros into figure
 * spaces inside the marked ranges.
 */
namespace Selmerix.Localization
{
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Logging;

    public struct FormatReplacement
    {
        /// <summary>
        /// CumulativeIndex is an alias for the highest value, 1. FormatReplacements maps each
        /// non-None value v to flag bit 1 &lt;&lt; (v - 1), so the two enums stay in step only
        /// while the values run consecutively from 1.
        /// </summary>
        public enum PostProcessingType { None, ReplaceLeadingZerosByFigureSpace, CumulativeIndex = ReplaceLeadingZerosByFigureSpace };
        [System.Flags]
        public enum PostProcessingTypes { None, ReplaceLeadingZerosByFigureSpace };

        public const char FIGURE_SPACE = '\u2007';

        /// <summary>
        /// Apply writes a flagged placeholder as REPLACEMENT_START, a type code such as
        /// REPLACEMENT_TYPE_FIGURE_SPACE, the placeholder, then REPLACEMENT_END. string.Format
        /// leaves these characters alone, so ReplaceMarkedRanges can find them again; literal text
        /// holding them is read as markers too.
        /// </summary>
        public const char REPLACEMENT_START = '♑';
        public const char REPLACEMENT_END = '♅';
        private const char REPLACEMENT_TYPE_CODES_START = '♔';

        public const char REPLACEMENT_TYPE_FIGURE_SPACE = '♕';

        /// <summary>
        /// An ArgumentAlignment of 0 or an empty ArgumentFormat leaves that part out of the
        /// rewritten placeholder.
        /// </summary>
        public readonly int ArgumentIndex;
        public readonly string ArgumentFormat;
        public readonly int ArgumentAlignment;
        public readonly PostProcessingType PostProcessing;

        /// <summary>
        /// Unlike the readonly fields this one can change, so SetIgnore can switch an entry off in
        /// place inside the array; Apply skips an ignored entry as if it were absent.
        /// </summary>
        private bool m_ignore;
        public bool Ignore { get { return m_ignore; } set { m_ignore = value; } }

        public FormatReplacement(int argumentIndex, int argumentAlignment)
        {
            ArgumentIndex = argumentIndex;
            ArgumentFormat = "";
            ArgumentAlignment = argumentAlignment;
            PostProcessing = PostProcessingType.None;
            m_ignore = false;
        }

        public FormatReplacement(int argumentIndex, string argumentFormat)
        {
            ArgumentIndex = argumentIndex;
            ArgumentFormat = argumentFormat;
            ArgumentAlignment = 0;
            PostProcessing = PostProcessingType.None;
            m_ignore = false;
        }

        public FormatReplacement(int argumentIndex, string argumentFormat, PostProcessingType postProcessing)
        {
            ArgumentIndex = argumentIndex;
            ArgumentFormat = argumentFormat ?? "";
            ArgumentAlignment = 0;
            PostProcessing = postProcessing;
            m_ignore = false;
        }

        public FormatReplacement(int argumentIndex, string argumentFormat, int argumentAlignment, PostProcessingType postProcessing)
        {
            ArgumentIndex = argumentIndex;
            ArgumentFormat = argumentFormat ?? "";
            ArgumentAlignment = argumentAlignment;
            PostProcessing = postProcessing;
            m_ignore = false;
        }

        /// <summary>
        /// Allocates a buffer sized at the input length plus ten characters per replacement, to
        /// leave room for added alignment, format and marker text.
        /// </summary>
        public static string Apply(string sOriginalFormatString, params FormatReplacement[] replacements)
        {
            var sb = new StringBuilder(sOriginalFormatString.Length + replacements.Length * 10);
            Apply(sb, sOriginalFormatString, replacements);
            return sb.ToString();
        }
        /// <summary>
        /// Clears sbBuffer and copies the format string into it, rewriting every single-brace
        /// placeholder whose index matches a non-ignored entry; the first matching entry wins. The
        /// entry replaces the whole placeholder body, so {0:N2} with an entry (0, alignment 4)
        /// becomes {0,4} and N2 is dropped. Placeholders without a match are copied unchanged.
        /// </summary>
        public static void Apply(StringBuilder sbBuffer, string sOriginalFormatString, params FormatReplacement[] replacements)
        {
            sbBuffer.Length = 0;
            sbBuffer.EnsureCapacity(sOriginalFormatString.Length + replacements.Length * 10);
            for (var ndx = 0; ndx < sOriginalFormatString.Length; ++ndx)
            {
                var ch = sOriginalFormatString[ndx];
                bool bDone = false;
                if (ch == '{')
                {
                    // '{{' is an escaped brace: both characters are copied and the second is
                    // skipped, so it never starts a placeholder. At the end of the string chNext
                    // is '\0', which counts as a placeholder start.
                    char chNext = ndx + 1 < sOriginalFormatString.Length ? sOriginalFormatString[ndx + 1] : '\0';
                    bDone = (chNext != '{');
                    if (bDone)
                    {
                        // The first '}' after the brace closes the placeholder; if none follows,
                        // the '{' is not written and scanning resumes with the next character.
                        int ndxClosingBrace = sOriginalFormatString.IndexOf('}', ndx + 1);

                        // Do the argument replacement if we can.

                        // Find the brace match.
                        if (ndxClosingBrace >= 0)
                        {
                            // Found a valid replacement range.
                            string sFormatReplacement = sOriginalFormatString.Substring(ndx + 1, ndxClosingBrace - 1 - ndx);

                            // Try extracting the argument index.
                            int ndxJunction = sFormatReplacement.IndexOf(':');
                            // Only text before a colon at position 1 or later is parsed as the
                            // index. Bodies carrying an alignment, such as "0,5" or "0,5:D2", fail
                            // int.TryParse and are copied as they are.
                            string sIntegerArgument = sFormatReplacement;
                            if (ndxJunction > 0)
                            {
                                sIntegerArgument = sFormatReplacement.Substring(0, ndxJunction);
                            }
                            int nArgumentIndex;
                            PostProcessingType ppType = PostProcessingType.None;
                            if (int.TryParse(sIntegerArgument, out nArgumentIndex))
                            {
                                // The argument was a valid integer.

                                // Look for the matching replacement instructions.
                                for (var ndxReplacements = 0; ndxReplacements < replacements.Length; ++ndxReplacements)
                                {
                                    if (replacements[ndxReplacements].ArgumentIndex == nArgumentIndex && !replacements[ndxReplacements].Ignore)
                                    {
                                        // Got a match.
                                        string sAlignment = replacements[ndxReplacements].ArgumentAlignment != 0
                                            ? "," + replacements[ndxReplacements].ArgumentAlignment : "";
                                        string sFormat = replacements[ndxReplacements].ArgumentFormat != "" ? ":" + replacements[ndxReplacements].ArgumentFormat : "";
                                        // Example: entry (0, "D3") turns "{0:X}" into "{0:D3}"; an
                                        // entry with alignment 5 and no format gives "{0,5}".
                                        sFormatReplacement = nArgumentIndex + sAlignment + sFormat;
                                        // Check for the post processing hooks.
                                        ppType = replacements[ndxReplacements].PostProcessing;
                                        break;
                                    }
                                }
                            }
                            // Do the replacement.
                            if (ppType != PostProcessingType.None)
                            {
                                // Example: entry (0, "D3", ReplaceLeadingZerosByFigureSpace)
                                // writes "{0}" as REPLACEMENT_START,
                                // REPLACEMENT_TYPE_FIGURE_SPACE, "{0:D3}", REPLACEMENT_END.
                                sbBuffer.Append(REPLACEMENT_START);
                                if (ppType == PostProcessingType.ReplaceLeadingZerosByFigureSpace)
                                {
                                    sbBuffer.Append(REPLACEMENT_TYPE_FIGURE_SPACE);
                                }
                            }
                            // Done
                            sbBuffer.Append("{" + sFormatReplacement + "}");
                            if (ppType != PostProcessingType.None)
                            {
                                sbBuffer.Append(REPLACEMENT_END);
                            }
                            // Jump to the closing brace; the loop increment then steps past it.
                            ndx = ndxClosingBrace;
                        }
                    }
                    else
                    {
                        sbBuffer.Append(ch);
                        sbBuffer.Append(chNext);
                        ++ndx;
                    }
                }
                else
                {
                    sbBuffer.Append(ch);
                }
            }
        }

    } // struct FormatReplacement

    /// <summary>
    /// Apply and PostProcess both clear and refill the same buffer, so each string they return must
    /// be taken before the next call.
    /// </summary>
    public class FormatReplacements
    {
        public readonly FormatReplacement[] Replacements;
        public FormatReplacement.PostProcessingTypes PostProcessing;

        private StringBuilder m_sbBuffer; // to avoid cost of creating and disposing a new StringBuilder for each replacement

        /// <summary>
        /// Apply calls this when no buffer exists; after End drops the buffer, the next Apply
        /// creates a new one.
        /// </summary>
        public void Begin(string sOriginalFormatString)
        {
            m_sbBuffer = new StringBuilder(sOriginalFormatString.Length + 10 * Replacements.Length);
        }

        public void End()
        {
            m_sbBuffer = null;
        }

        public FormatReplacements(params FormatReplacement[] replacements)
        {
            // The entries are structs, so this copies them; SetIgnore later changes these copies
            // and never the caller's array.
            Replacements = new FormatReplacement[replacements.Length];
            PostProcessing = FormatReplacement.PostProcessingTypes.None;
            for (var ndx = 0; ndx < replacements.Length; ++ndx)
            {
                Replacements[ndx] = replacements[ndx];
                FormatReplacement.PostProcessingType ppType = replacements[ndx].PostProcessing;
                if (ppType != FormatReplacement.PostProcessingType.None)
                {
                    // Example: ReplaceLeadingZerosByFigureSpace has value 1, giving bit 1 << 0 =
                    // 1, the flag of the same name.
                    var ppTypeBits = (FormatReplacement.PostProcessingTypes)(1 << ((int)ppType - 1));
                    PostProcessing = PostProcessing | ppTypeBits;
                }
            }
        }

        /// <summary>
        /// Every entry with the index is switched, not just the first, because Apply falls through
        /// to a later entry with the same index when an earlier one is ignored.
        /// </summary>
        public void SetIgnore(int argumentIndex, bool ignore)
        {
            for (var ndx = 0; ndx < Replacements.Length; ++ndx)
            {
                if (Replacements[ndx].ArgumentIndex == argumentIndex)
                {
                    Replacements[ndx].Ignore = ignore;
                }
            }
        }

        /// <summary>
        /// The returned string is a separate snapshot, so later calls that reuse the buffer do not
        /// change it.
        /// </summary>
        public string Apply(string sOriginalFormatString)
        {
            if (m_sbBuffer == null)
            {
                Begin(sOriginalFormatString);
            }
            FormatReplacement.Apply(m_sbBuffer, sOriginalFormatString, Replacements);
            return m_sbBuffer.ToString();
        }

        public string PostProcess(string sFormattedString, CultureInfo culture)
        {
            // Standard formatting writes ASCII digits for every culture, so the zero digit is '0'.
            // PostProcess requires a buffer from an earlier Apply or Begin; after
            // End it is null.
            ReplaceMarkedRanges(m_sbBuffer, sFormattedString, '0');
            return m_sbBuffer.ToString();
        }

        /// <summary>
        /// Looks for alias markers in the text and replaces them by the aliased character.
        /// In particular, replaces the placeholder for ReplaceLeadingZerosByFigureSpace with a figure space, 
        /// but only if the original is a leading zero.
        /// </summary>
        private static void ReplaceMarkedRanges(StringBuilder sb, string s, char cZero)
        {
            sb.Length = 0;
            for (var ndx = 0; ndx < s.Length; ++ndx)
            {
                char c = s[ndx];
                if (c == FormatReplacement.REPLACEMENT_START)
                {
                    // A start marker with no end marker after it is dropped, and scanning goes on
                    // with the next character.
                    int ndxLast = ndx + 1 < s.Length ? s.IndexOf(FormatReplacement.REPLACEMENT_END, ndx + 1) : -1;
                    if (ndxLast > ndx)
                    {
                        c = s[ndx + 1];
                        if (c == FormatReplacement.REPLACEMENT_TYPE_FIGURE_SPACE)
                        {
                            // Only a leading run of zeros is replaced, and only a zero that is
                            // followed by another digit, so the last digit stays. Example: "007"
                            // becomes two figure spaces and "7"; "000" keeps its final "0"; "0.5"
                            // and "-07" stay unchanged, because '.' is not a digit and '-' ends
                            // the leading run.
                            bool bDone = false; // hit first non-zero digit
                            for (var ndx2 = ndx + 2; ndx2 < ndxLast; ++ndx2)
                            {
                                c = s[ndx2];
                                if (!bDone)
                                {
                                    bDone = true;
                                    if (c == cZero && ndx2 + 1 < ndxLast)
                                    {
                                        char cNext = s[ndx2 + 1];
                                        if (char.IsDigit(cNext))
                                        {
                                            c = FormatReplacement.FIGURE_SPACE;
                                            bDone = false;
                                        }
                                    }
                                }
                                sb.Append(c);
                            }
                        }
                        else
                        {
                            // For any other type code, the text between the markers is copied as
                            // it is, type code included.
                            for (var ndx2 = ndx + 1; ndx2 < ndxLast; ++ndx2)
                            {
                                sb.Append(s[ndx2]);
                            }
                        }
                        // Jump to the end marker; the loop increment steps past it, so both
                        // markers are removed.
                        ndx = ndxLast;
                    }

                }
                else
                {
                    sb.Append(c);
                }
            }
        }

    } // class FormatReplacements

} // namespace Selmerix.Localization

/*
 * Messages that skip the string tables: the format is stored as given and filled with its
 * arguments at render time. The culture comes from the mode: invariant for English output,
 * LanguageHelper's choice otherwise. A format that doesn't fit its arguments renders as the bare
 * format instead of throwing. MsgL adds constructors for format-only and ArgBase arguments. Its
 * tryMakeHumanReadableString turns any other failure into the format followed by the error
 * message.
 */
using System;
using System.Globalization;

namespace Selmerix.Localization
{
    /// <summary>
    /// A message that is never translated (leading '@'): its format is used as written and its
    /// arguments are formatted with it.
    /// </summary>
    public class NonLocalizableMsg : Msg
    {
        /// <summary>
        /// Kept as extractFmt returns it. createCopy puts MUST_NOT_TRANSLATE_TOKEN back in front,
        /// so the copy's constructor gets the format in the same form.
        /// </summary>
        private readonly string m_format;
        private readonly object[] m_args;

        public NonLocalizableMsg(string format, params object[] args)
            : base()
        {
            m_format = extractFmt(format);
            // A null argument array becomes an empty one. A format containing {0} with no
            // arguments then fails in string.Format and renders as the raw format.
            m_args = args ?? new object[0];
        }

        public string Format { get { return m_format; } }

        /// <summary>
        /// The copy reuses the same argument array object rather than a copy of it.
        /// </summary>
        public override Msg createCopy()
        {
            return new NonLocalizableMsg(MUST_NOT_TRANSLATE_TOKEN + m_format, m_args);
        }

        public override string makeHumanReadableString(Mode mode)
        {
            // Lower-case entry point; it formats for the Display target.
            return MakeHumanReadableString_(mode, LanguageTarget.Display);
        }

        public override string MakeHumanReadableString_(Mode mode, LanguageTarget target)
        {
            // English is formatted invariant so a log line never needs the string tables.
            CultureInfo culture = (mode == Mode.English) ? CultureInfo.InvariantCulture : LanguageHelper.GetLanguage(mode, target);
            try
            {
                // The arguments are first expanded for the same mode and target, so argument
                // messages render in the same language as the format.
                string s = string.Format(culture, m_format, ExpandArgs(m_args, mode, target, null));
                // Upper-casing uses the same culture, so locale rules apply; Turkish, for example,
                // maps i to İ.
                return _UseCaps ? s.ToUpper(culture) : s;
            }
            catch (FormatException)
            {
                // Only FormatException is turned into the raw format; other exceptions reach the
                // caller.
                return m_format;
            }
        }
    }

    public class MsgL : NonLocalizableMsg
    {
        /// <summary>
        /// No arguments: the base receives an empty array.
        /// </summary>
        public MsgL(string format)
            : base(format)
        { }

        /// <summary>
        /// The ArgBase array is passed on as the argument list itself, each element being one
        /// argument.
        /// </summary>
        public MsgL(string format, params ArgBase[] args)
            : base(format, (object[])args)
        { }

        public MsgL(string format, params object[] args)
            : base(format, args)
        { }

        /// <summary>
        /// Catches every exception. For example, format Speed {0} failing with message X returns
        /// Speed {0} (X).
        /// </summary>
        public string tryMakeHumanReadableString(Mode mode)
        {
            try
            {
                return makeHumanReadableString(mode);
            }
            catch (Exception ex)
            {
                return Format + " (" + ex.Message + ")";
            }
        }
    }
}

/*
 * Wraps a message in fixed opening and closing text, so that parentheses or brackets enclose
 * whatever the inner message renders for the chosen mode and language target. Nothing is joined
 * until MakeHumanReadableString is called, so the inner message is rendered afresh every time.
 */
namespace Selmerix.Localization
{
    /// <summary>
    /// A message shown inside parentheses or brackets, e.g. "(see the manual)".
    /// </summary>
    public static class SurroundWith
    {
        public static IMsg Parens(IMsg msg)
        {
            return new Surrounded("(", msg, ")");
        }

        public static IMsg Parens(params IMsg[] msgs)
        {
            // The messages are first combined into one list message, so a single pair of
            // parentheses encloses all of them rather than each one.
            return Parens(new RecursiveMsgList(msgs));
        }

        public static IMsg Brackets(IMsg msg)
        {
            return new Surrounded("[", msg, "]");
        }

        class Surrounded : IMsg
        {
            readonly string m_before, m_after;
            readonly IMsg m_msg;

            public Surrounded(string before, IMsg msg, string after)
            {
                m_before = before;
                m_msg = msg;
                m_after = after;
            }

            public string MakeHumanReadableString(Msg.Mode mode)
            {
                // The one-argument form always renders for LanguageTarget.Display.
                return MakeHumanReadableString(mode, LanguageTarget.Display);
            }

            public string MakeHumanReadableString(Msg.Mode mode, LanguageTarget target)
            {
                return m_before + m_msg.MakeHumanReadableString(mode, target) + m_after;
            }
        }
    }
}

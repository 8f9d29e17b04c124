namespace Selmerix.Localization
{
    /// <summary>
    /// White space between the messages of a list: a line break or a number of spaces in the
    /// target language's spacing.
    /// </summary>
    public class SpacingMsg : IMsg
    {
        private readonly int m_nSpaces;
        private readonly bool m_newLine;

        private SpacingMsg(bool newLine, int nSpaces)
        {
            m_newLine = newLine;
            m_nSpaces = nSpaces;
        }

        public static readonly SpacingMsg NewLine = new SpacingMsg(true, 0);
        public static readonly SpacingMsg Empty = new SpacingMsg(false, 0);

        public static SpacingMsg Spaces(int n)
        {
            return new SpacingMsg(false, n);
        }

        public string MakeHumanReadableString(Msg.Mode mode)
        {
            return MakeHumanReadableString(mode, LanguageTarget.Display);
        }

        public string MakeHumanReadableString(Msg.Mode mode, LanguageTarget target)
        {
            if (m_newLine) return "\n";
            return (m_nSpaces == 0) ? "" : TextHelper.Spaces(m_nSpaces, mode, target);
        }
    }
}

using Selmerix.Localization;

namespace LogReading
{
    public class MsgHolder : IHasCachedMsg
    {
        readonly Msg m_msg;
        static readonly MsgHolder s_empty = new MsgHolder(Msg.F(Str.Empty.Text));
        public void SetStandInText(string textStandIn)
        {
            m_textStandIn = textStandIn;
        }
        public MsgHolder(Msg msg)
            : this(msg, 0)
        {
        }
        public MsgHolder(Msg msg, int indent)
        {
            m_indent = indent;
            m_msg = msg;
            m_cachedText = null;
        }
        public static MsgHolder Empty
        {
            get
            {
                return s_empty;
            }
        }
        
        public void RecreateText(Msg.Mode mode)
        {
            // Casting to object compares the reference itself and skips any overloaded == on Msg.
            // A null message caches an empty string.
            if ((object)m_msg != null)
                m_cachedText = m_msg.makeHumanReadableString(mode);
            else
                m_cachedText = "";
        }
        public void EnsureText(Msg.Mode mode)
        {
            // The text is built only once, so a later call with a different mode keeps the old
            // text. Use RecreateText to switch modes.
            if (m_cachedText == null)
                RecreateText(mode);
        }
        public override string ToString()
        {
            // Each indent level adds four spaces, so indent 2 gives 8 spaces before the text.
            string indent = (m_indent > 0) ? new string(' ', m_indent * 4) : "";
            if (m_textStandIn != null)
                return indent + m_textStandIn;
            return indent + m_cachedText;
        }

        readonly int m_indent;
        string m_cachedText;
        string m_textStandIn;
        public static implicit operator Msg(MsgHolder src)
        {
            if (src == null)
                return null;
            return src.m_msg;
        }
        /// <summary>
        /// A null Msg converts to null instead of to a holder.
        /// </summary>
        public static explicit operator MsgHolder(Msg src)
        {
            if ((object)src == null)
                return null;
            return new MsgHolder(src);
        }
    }
}

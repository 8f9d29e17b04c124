using System.Collections.Generic;
using System.Text;

namespace Selmerix.Localization
{
    /// <summary>
    /// Messages, spacing and other lists rendered one after the other, in the order added.
    /// </summary>
    public class RecursiveMsgList : IMsg
    {
        private readonly List<IMsg> m_items = new List<IMsg>();

        public static readonly SpacingMsg NewLine = SpacingMsg.NewLine;

        public void Add(IMsg msg)
        {
            m_items.Add(msg);
        }

        public int Count { get { return m_items.Count; } }

        public string MakeHumanReadableString(Msg.Mode mode)
        {
            return MakeHumanReadableString(mode, LanguageTarget.Display);
        }

        public string MakeHumanReadableString(Msg.Mode mode, LanguageTarget target)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IMsg item in m_items)
            {
                if (item != null) sb.Append(item.MakeHumanReadableString(mode, target));
            }
            return sb.ToString();
        }
    }
}

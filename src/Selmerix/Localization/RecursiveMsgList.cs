/*
 * A message built from other messages in order, any of which may itself be a list. The text form
 * concatenates every part's text with nothing between the parts. AddToTableMsg instead walks the
 * tree depth first and cuts it into table rows at each SpacingMsg.NewLine, so a nested list
 * continues the current row. The Add methods change the list and return it for chaining, while the
 * + operators leave the left operand alone and build a new list around it.
 */
using System.Collections.Generic;
using System.Text;

namespace Selmerix.Localization
{
    /// <summary>
    /// Messages, spacing and other lists rendered one after the other, in the order added.
    /// </summary>
    public class RecursiveMsgList : LocalizableMsgList, IEnumerable<IMsg>
    {
        private readonly List<IMsg> m_items = new List<IMsg>();

        public RecursiveMsgList() { }

        /// <summary>
        /// A null array makes AddRange throw ArgumentNullException.
        /// </summary>
        public RecursiveMsgList(params IMsg[] msgs)
        {
            m_items.AddRange(msgs);
        }

        /// <summary>
        /// The exact instance that AddLinesToTable matches by reference. Another spacing message
        /// that renders the same way does not end a row.
        /// </summary>
        public static readonly SpacingMsg NewLine = SpacingMsg.NewLine;

        public RecursiveMsgList Add(IMsg msg)
        {
            // Changes this list and returns it, so calls chain, for example
            // list.Add(a).AddNewLine().
            m_items.Add(msg);
            return this;
        }

        public RecursiveMsgList Add(params IMsg[] msgs)
        {
            m_items.AddRange(msgs);
            return this;
        }

        public RecursiveMsgList AddNewLine() { return Add(SpacingMsg.NewLine); }
        public RecursiveMsgList AddSpace() { return Add(SpacingMsg.Spaces(1)); }
        public RecursiveMsgList AddMsg(IMsg msg) { return Add(msg); }
        /// <summary>
        /// A StrID_S goes through Msg.S; any other StrID goes through Msg.F.
        /// </summary>
        public RecursiveMsgList AddMsg(StrID str) { return Add(str is StrID_S ? (IMsg)Msg.S(str) : Msg.F(str)); }

        // Messages joined with + (033's descriptions), e.g. sentence + NewLine + sentence.
        public static RecursiveMsgList operator +(RecursiveMsgList list, IMsg msg) { return new RecursiveMsgList(list, msg); }
        /// <summary>
        /// Wraps the old list as the first element of a new one. list + s1 + s2 therefore nests two
        /// levels deep, and list itself stays unchanged.
        /// </summary>
        public static RecursiveMsgList operator +(RecursiveMsgList list, StrID str) { return new RecursiveMsgList(list).AddMsg(str); }

        public IEnumerator<IMsg> GetEnumerator() { return m_items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>The list in the current language; its parts that are plain text stay as they are.</summary>
        public string MakeTranslatedStringAsIs() { return MakeHumanReadableString(Msg.Mode.Translated); }

        /// <summary>
        /// Returns this same list, not a copy.
        /// </summary>
        public RecursiveMsgList ToRecursiveList() { return this; }

        public int Count { get { return m_items.Count; } }
        public bool IsEmpty { get { return m_items.Count == 0; } }

        /// <summary>
        /// Subclasses get the live list, so their changes show in rendering.
        /// </summary>
        protected List<IMsg> Items { get { return m_items; } }

        /// <summary>
        /// Each line (up to a NewLine) becomes one row of the table; an empty line becomes a
        /// paragraph skip. Nested lists continue the current line.
        /// </summary>
        public void AddToTableMsg(TableMsg table, MsgFormatting formatting, float maxWidth_em)
        {
            // A row is flushed at each NewLine, and whatever follows the last NewLine is flushed
            // here. For example, [A, NewLine, NewLine, B] gives row A, a paragraph spacer, then
            // row B.
            RecursiveMsgList line = new RecursiveMsgList();
            AddLinesToTable(table, formatting, maxWidth_em, ref line);
            if (line.Count > 0) table.AddRow(line, maxWidth_em, MsgAppearance.Default);
        }

        /// <summary>
        /// line is passed by ref because a NewLine inside a nested list replaces it, and the caller
        /// must carry on with the new list.
        /// </summary>
        private void AddLinesToTable(TableMsg table, MsgFormatting formatting, float maxWidth_em, ref RecursiveMsgList line)
        {
            foreach (IMsg item in m_items)
            {
                // Nested lists feed the same line, so their items join the row in progress.
                if (item is RecursiveMsgList)
                {
                    ((RecursiveMsgList)item).AddLinesToTable(table, formatting, maxWidth_em, ref line);
                }
                else if (ReferenceEquals(item, SpacingMsg.NewLine))
                {
                    // Two NewLines in a row leave line empty, so the second one adds a spacer of
                    // formatting.ParagraphSkip_em instead of a row.
                    if (line.Count > 0) table.AddRow(line, maxWidth_em, MsgAppearance.Default);
                    else table.AddRowSpacer(formatting.ParagraphSkip_em);
                    // A new list is started rather than clearing the old one, because the row just
                    // added was given that object.
                    line = new RecursiveMsgList();
                }
                else
                {
                    // Everything else, spacing included, joins the current row.
                    line.Add(item);
                }
            }
        }

        public override string MakeHumanReadableString(Msg.Mode mode)
        {
            return MakeHumanReadableString(mode, LanguageTarget.Display);
        }

        public override string MakeHumanReadableString(Msg.Mode mode, LanguageTarget target)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IMsg item in m_items)
            {
                // Null parts are skipped; each part renders in the same mode and target.
                if (item != null) sb.Append(item.MakeHumanReadableString(mode, target));
            }
            return sb.ToString();
        }
    }
}

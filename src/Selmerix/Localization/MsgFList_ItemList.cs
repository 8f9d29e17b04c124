/*
 * Collects two-column lines of a title and a value message and renders them as plain text. The
 * AddLine overloads all end in AddItem. A value is first wrapped in a message through Str.R0.Dflt,
 * and a title-only line gets SpacingMsg.Empty as its value. Items stay in insertion order and are
 * exposed by enumeration for table layout. The text form puts each item on its own line with
 * TextHelper spacing between title and value, and adds an extra line before an item that starts a
 * paragraph.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Selmerix.Localization
{
    /// <summary>
    /// Lines of a title and its value ("Camera 1  100 MBit/second"); TableMsg lays them out as two
    /// columns, the text form puts each line on its own.
    /// </summary>
    public class MsgFList_ItemList : LocalizableMsgList, IEnumerable<MsgFList_ItemList.Item>
    {
        /// <summary>
        /// One line: Title fills the first column and Description the second; IsNewParagraph asks
        /// for a gap before the line.
        /// </summary>
        public class Item
        {
            public IMsg Title;
            public IMsg Description;
            public bool IsNewParagraph;
        }

        /// <summary>
        /// Insertion order is render order.
        /// </summary>
        private readonly List<Item> m_items = new List<Item>();

        /// <summary>
        /// Str.R0.Dflt has a single placeholder, so the value alone becomes the second column's
        /// text.
        /// </summary>
        public void AddLine(IMsg title, ArgBase value, bool isNewParagraph = false)
        {
            AddItem(title, Msg.F(Str.R0.Dflt, value), isNewParagraph);
        }

        /// <summary>A time, with its date where ShowDate is set.</summary>
        public void AddLine(IMsg title, System.DateTime value, bool ShowDate)
        {
            // With ShowDate set, the value is formatted with the G pattern, which gives date and
            // time; otherwise the DateTime converts to an ArgBase directly. This overload never
            // starts a new paragraph.
            AddLine(title, ShowDate ? new Arg.TimeStamp(value, "G") : (ArgBase)value);
        }

        public void AddLine(IMsg line, bool isNewParagraph = false)
        {
            // Only the title carries text; the value column gets the empty spacing message.
            AddItem(line, SpacingMsg.Empty, isNewParagraph);
        }

        private void AddItem(IMsg title, IMsg description, bool isNewParagraph)
        {
            m_items.Add(new Item { Title = title, Description = description, IsNewParagraph = isNewParagraph });
        }

        public int Count { get { return m_items.Count; } }
        /// <summary>
        /// True once any line has been added.
        /// </summary>
        public bool _HasContent { get { return Count > 0; } }

        public IEnumerator<Item> GetEnumerator() { return m_items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_items.GetEnumerator(); }

        public override string MakeHumanReadableString(Msg.Mode mode)
        {
            // Uses the Display target.
            return MakeHumanReadableString(mode, LanguageTarget.Display);
        }

        /// <summary>
        /// Renders line by line. For example, an item ("Camera 1", "100") followed by a
        /// new-paragraph item ("Lane", empty) gives "Camera 1", the spaces from
        /// TextHelper.Spaces(2…), "100", a newline, a blank line, then "Lane" and a newline.
        /// </summary>
        public override string MakeHumanReadableString(Msg.Mode mode, LanguageTarget target)
        {
            var sb = new StringBuilder();
            foreach (Item item in m_items)
            {
                // A paragraph flag on the first line adds nothing, so the text never starts with a
                // blank line.
                if (item.IsNewParagraph && sb.Length > 0) sb.Append('\n');
                string title = item.Title.MakeHumanReadableString(mode, target);
                string description = item.Description.MakeHumanReadableString(mode, target);
                sb.Append(title);
                // An empty value adds no trailing spaces.
                if (description.Length > 0) sb.Append(TextHelper.Spaces(2, mode, target)).Append(description);
                // Every line ends in a newline, the last one too; an empty list yields an empty
                // string.
                sb.Append('\n');
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Lines of single messages.
    /// </summary>
    public class MsgList_ItemList : MsgFList_ItemList
    {
    }
}

namespace Selmerix.Localization
{
    /// <summary>
    /// Sentences, each on a line of its own; a new paragraph starts after an empty line.
    /// </summary>
    public class MsgSList : RecursiveMsgList
    {
        public void Add(IMsg msg, bool isNewParagraph)
        {
            if (isNewParagraph && Count > 0) Add(SpacingMsg.NewLine);
            Add(msg);
        }

        public void AddLine(IMsg line, bool isNewParagraph = false)
        {
            Add(line, isNewParagraph);
            Add(SpacingMsg.NewLine);
        }

        public bool _HasContent { get { return Count > 0; } }

        public void Clear()
        {
            Items.Clear();
        }

        public string ToEnglishString()
        {
            return MakeHumanReadableString(Msg.Mode.English);
        }
    }
}

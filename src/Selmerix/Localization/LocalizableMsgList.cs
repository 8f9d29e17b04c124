namespace Selmerix.Localization
{
    /// <summary>
    /// A message made of a list of messages (MsgSList, MsgFList_ItemList), which a parameter's
    /// dynamic description or a message box takes as one message.
    /// </summary>
    public abstract class LocalizableMsgList : IMsg
    {
        public abstract string MakeHumanReadableString(Msg.Mode mode);
        public abstract string MakeHumanReadableString(Msg.Mode mode, LanguageTarget target);
    }
}

namespace Selmerix.Localization
{
    /// <summary>
    /// A translated fragment: a caption, a label, a word (ids of type StrID_F).
    /// </summary>
    public class MsgF : LocalizableMsg
    {
        private MsgF()
            : base(true)
        { }
        public MsgF(string format, params ArgBase[] args)
            : base(format, args)
        { }
        public MsgF(StrID str, params ArgBase[] args)
            : base(str, args)
        { }
        public MsgF(Name format, params ArgBase[] args)
            : base(format, args)
        { }
        public MsgF(Literal format, params ArgBase[] args)
            : base(format, args)
        { }

        public static MsgF Empty()
        {
            return new MsgF();
        }

        public override Msg createCopy()
        {
            return new MsgF(FormatString, FormatArgs) { _UseCaps = this._UseCaps };
        }

        /// <summary>
        /// Null when the text does not hold a translated message.
        /// </summary>
        new public static MsgF fromXmlString(string xmlElementContent, out string err)
        {
            LocalizableMsg msg = Msg.fromXmlString(xmlElementContent, out err) as LocalizableMsg;
            return (msg == null) ? null : new MsgF(msg.FormatString, msg.FormatArgs);
        }
    }

    /// <summary>
    /// A translated sentence (ids of type StrID_S).
    /// </summary>
    public class MsgS : LocalizableMsg
    {
        public MsgS(string format, params ArgBase[] args)
            : base(format, args)
        { }
        public MsgS(StrID str, params ArgBase[] args)
            : base(str, args)
        { }
        public MsgS(Name format, params ArgBase[] args)
            : base(format, args)
        { }
        public MsgS(Literal format, params ArgBase[] args)
            : base(format, args)
        { }

        public override Msg createCopy()
        {
            return new MsgS(FormatString, FormatArgs) { _UseCaps = this._UseCaps };
        }

        // A sentence followed by more text, as 033's descriptions chain them.
        public RecursiveMsgList AddNewLine() { return new RecursiveMsgList(this).AddNewLine(); }
        public RecursiveMsgList AddSpace() { return new RecursiveMsgList(this).AddSpace(); }

        public LocalizableMsg ToLocalizableMsg() { return this; }

        /// <summary>A sentence as another message's argument (carried as the message of its text id).</summary>
        public static implicit operator ArgBase(MsgS msg)
        {
            return msg._UseCaps ? Msg.F_Caps(msg.FormatString, msg.FormatArgs) : Msg.F(msg.FormatString, msg.FormatArgs);
        }
    }
}

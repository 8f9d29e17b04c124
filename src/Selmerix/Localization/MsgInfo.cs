/*
 * Holds a message reference (numeric id and context, source text and arguments), or wraps an
 * existing IMsg, and builds MsgF, MsgS or Msg objects from it. Assigned ids are resolved through
 * StrID lookup; id -1 uses the wrapped message or the source text, with markup stripped.
 */
using System;

namespace Selmerix.Localization
{
    public class MsgInfo
    {
        public readonly int _ID;
        public readonly int _ContextID;
        /// <summary>
        /// Copied element by element in the constructor, so later changes to the caller's array do
        /// not reach this message.
        /// </summary>
        public readonly ArgBase[] _Args;
        public readonly string _SrcInfo;
        private readonly IMsg _IMsg;

        private string GetSource_RemoveMarkup()
        {
            if (Environment.SeriesV.Localization.MarkUntranslated.Off)
            {
                if (_SrcInfo.StartsWith("`"))
                    return _SrcInfo.Substring(1);
                if (_SrcInfo.StartsWith("@"))
                    return _SrcInfo.Substring(1);
            }
            return _SrcInfo;
        }
        /// <summary>
        /// Uses id -1 so the Create methods return the wrapped message when its type fits, and
        /// otherwise build one from the placeholder source text.
        /// </summary>
        public MsgInfo(IMsg imsg)
            : this(-1, -1, "--provided message--", new ArgBase[] { })
        {
            _IMsg = imsg;
        }
        public MsgInfo(int id, int contextID, string srcInfo, params ArgBase[] args)
        {
            // Context 999 marks temporary ids, which an assigned id may not use. A null srcInfo
            // becomes "id-context", e.g. 12 and 3 give "12-3".
            if (id >= 0 && contextID == 999)
                throw new NotSupportedException("This class does not support temporary ids.");
            _ID = id;
            _ContextID = contextID;
            _SrcInfo = srcInfo ?? id + "-" + contextID;
            _Args = new ArgBase[args.Length];
            _IMsg = null;
            for (int i = 0; i < args.Length; i++)
            {
                _Args[i] = args[i];
            }
        }
        /// <summary>
        /// Requires an assigned id. If lookup fails, the error is logged and a temporary StrID with
        /// the argument count is returned, so callers still get a usable id.
        /// </summary>
        public StrID CreateStrID()
        {
            if (_ID == -1)
                throw new InvalidOperationException("The method requires an assigned id.");
            StrID sid = StrID.GetLocalized(_ID, _ContextID);
            if (sid == null)
            {
                String s = String.Format("Unexpected: StrID.GetLocalized(int,int) returned null (id = {0},{1}; src = '{2}'", _ID, _ContextID, _SrcInfo ?? "(null)");
                global::Logging.Log.writeIntErr(Msg.L(s));
                return StrID._createTemporary(_ID, _Args.Length);
            }
            return sid;
        }
        /// <summary>
        /// For an assigned id whose StrID is not the F kind, the result is rebuilt from the source
        /// text instead of failing.
        /// </summary>
        public MsgF CreateMsgF()
        {
            if (_ID == -1)
            {
                if (null != _IMsg && _IMsg is MsgF)
                    return (MsgF)_IMsg;
                else
                    return Msg.F(GetSource_RemoveMarkup(), _Args);
            }
            else
            {
                Msg msg = this.CreateMsg();
                if (msg is MsgF)
                    return ((MsgF)msg);

                return Msg.F(GetSource_RemoveMarkup(), _Args);
            }
        }
        public MsgS CreateMsgS()
        {
            if (_ID == -1)
            {
                if (null != _IMsg && _IMsg is MsgS)
                    return (MsgS)_IMsg;
                else
                    return Msg.S(GetSource_RemoveMarkup(), _Args);
            }
            else
            {
                Msg msg = this.CreateMsg();
                if (msg is MsgS)
                    return ((MsgS)msg);

                return Msg.S(GetSource_RemoveMarkup(), _Args);
            }
        }
        /// <summary>
        /// Picks the message type from the StrID kind. Any other kind yields a visible
        /// "??not-found:...??" text instead of an exception.
        /// </summary>
        public Msg CreateMsg()
        {
            if (_ID == -1)
            {
                if (null != _IMsg && _IMsg is Msg)
                    return (Msg)_IMsg;
                else
                    return Msg.L(GetSource_RemoveMarkup(), _Args);
            }
            StrID sid = CreateStrID();
            if (null != sid as StrID_F)
                return Msg.F(sid as StrID_F, _Args);
            if (null != sid as StrID_S)
                return Msg.S(sid as StrID_S, _Args);

            return Msg.L("??not-found:" + sid.IDName + "??");
        }

        public string GetDisplayString()
        {
            return GetDisplayString(LanguageTarget.Display);
        }
        public string GetDisplayString(LanguageTarget target)
        {
            // A wrapped message is used directly, so no id lookup happens for messages built from
            // an IMsg.
            IMsg msg = _IMsg ?? this.CreateMsg();
            return msg.MakeHumanReadableString(Msg.Mode.Translated, target);
        }
    }
}

/*
 * Defines a StrID that is identified by a numeric id, a parameter count and a context id, with
 * factories that build one from a backquoted literal or from an id name of the form "000000-000".
 * Context 999 marks an id as temporary. The string-based factories report problems through an out
 * error text or a log instead of throwing; only _Mk throws.
 */
using System;
using System.Collections.Generic;

namespace Selmerix.Localization
{
    public class StrInternal : StrID
    {
        public StrInternal(StrInternal src)
            : base((StrID)src)
        {
        }
        private StrInternal(int id, int paramCount, _Context context)
            : base(id, paramCount, context.ID)
        {
        }
        public StrInternal(StrID str, _Context context)
            : base(str.ID, str.ParamCount, context.ID)
        {
        }
        public StrInternal(int id, int paramCount, int contextID)
            : base(id, paramCount, contextID)
        {
        }
        /// <summary>
        /// Without a context argument, the context id is 0.
        /// </summary>
        public StrInternal(int id, int paramCount)
            : base(id, paramCount, 0)
        { }
        public StrInternal(int id)
            : base(id, 0, 0)
        { }
        /// <summary>
        /// The text must start with a backquote, which is removed before a temporary string is
        /// registered. Parameter syntax errors are only logged, and the parameter count is derived
        /// from the parameters found.
        /// </summary>
        public static StrID _Mk(string text)
        {
            if (!text.StartsWith('`'.ToString()))
            {
                MsgL errMsg = Msg.L("@Require a string starting with a backquote, found: '" + text + "'");
                global::Logging.Log.writeIntErr(null, errMsg);
                throw new ArgumentException(errMsg.makeHumanReadableString(Msg.Mode.English));
            }
            List<String> paramsFound = new List<string>();
            String syntaxError = Strings.ExtractFormatParams(text, paramsFound);
            if (syntaxError != null)
                global::Logging.Log.writeIntErr(null, Msg.L(syntaxError));

            int paramCount = Strings.CountUniqueFormatParams(paramsFound);
            return ResStr.TheInstance.getTemporary(text.Substring(1), paramCount);
        }

        /// <summary>
        /// A registered name whose parameter count differs is rejected. With an equal count the
        /// name is still parsed and a new StrInternal is built from it.
        /// </summary>
        private static StrInternal fromIDName_(string s, int paramCount, out string err)
        {
            err = null;
            StrID str;
            if (ResStr.TheInstance.isRegistered(s))
            {
                str = ResStr.TheInstance.getRegistered(s);
                if (str.ParamCount != paramCount)
                {
                    err = string.Format("String id {0} is already registered with a parameter count ({1}) different from the passed count ({2}).", s, str.ParamCount, paramCount);
                    return null;
                }
            }
            // Set before parsing so every early return below carries the malformed-entry message.
            // It is cleared only on success.
            err = string.Format("@Malformed entry: '{0}'; expected pattern of digits: '{1}'.", s, "000000-000");
            // Splits at the first dash, so "012345-007" gives id 12345 and context 7, while
            // "012345-00-7" fails because its context "00-7" has four characters.
            int pos = s.IndexOf('-');
            if (pos < 0)
                return null;
            string strId = s.Substring(0, pos);
            string context = s.Substring(pos + 1);
            if (strId.Length != "000000".Length)
                return null;
            if (context.Length != "000".Length)
                return null;
            // Char.IsDigit also accepts non-ASCII Unicode digits, which Int32.TryParse can reject,
            // so both checks are needed.
            foreach (char c in strId)
                if (!Char.IsDigit(c))
                    return null;
            foreach (char c in context)
                if (!Char.IsDigit(c))
                    return null;
            int id;
            if (!Int32.TryParse(strId, out id))
                return null;
            int ctx;
            if (!Int32.TryParse(context, out ctx))
                return null;

            err = null;
            return new StrInternal(id, paramCount, ctx);
        }

        public static StrID _fromIDName(string s, int paramCount, out string err)
        {
            StrID str = fromIDName_(s, paramCount, out err);
            return (null == str ? null : str);
        }
        /// <summary>
        /// Same parse as the out-parameter overload, but the error is written to the given log
        /// instead of returned.
        /// </summary>
        public static StrID _fromIDName(string s, int paramCount, global::Logging.Log log)
        {
            string err;
            StrID str = _fromIDName(s, paramCount, out err);
            if (null == str)
                global::Logging.Log.writeIntErr(log, Msg.L(err));
            return str;
        }
        /// <summary>
        /// Accepts only well-formed names whose context is 999, e.g. "000123-999"; other valid
        /// names produce a "not a temporary id" error.
        /// </summary>
        public static StrID _temporaryFromIDName(string s, int paramCount, out string err)
        {
            StrID str = _fromIDName(s, paramCount, out err);
            if (null == str)
                return null;
            if (str.context.ID != 999)
            {
                err = string.Format("Not a temporary id: '{0}'; id must end with 999.", s);
                return null;
            }
            return str;
        }
    }
}

/*
 * A property-grid category attribute built from a format string and arguments. The constructor
 * hands the base class a preformatted text, then wraps each argument with ArgBase.Create and
 * stores id, context, format and wrapped arguments in _MsgInfo. The displayed category comes from
 * _MsgInfo rather than from that text. The explicit Arguments property flattens the same data into
 * strings.
 */
using System;
using System.ComponentModel;

using Misc.Exceptions;

using Selmerix.Localization;

namespace Misc.Attributes
{
    public class LocalizedCategoryAttribute : CategoryAttribute, IAttributeArgumentInfo
    {
        readonly String m_categoryName;

        public readonly MsgInfo _MsgInfo;
        public String GetDisplayString()
        {
            return _MsgInfo.GetDisplayString();
        }
        /// <summary>
        /// CategoryAttribute asks this method for the text it displays; the value passed in is
        /// ignored and _MsgInfo supplies the string.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return GetDisplayString();
        }
        static String GetFormatted(String fmtName, params Object[] args)
        {
            try
            {
                String s = String.Format(fmtName, args);
                if (s.StartsWith("`"))
                    return s.Substring(1);

                if (s.StartsWith("@"))
                    s = s.Substring(1);
                return s;
            }
            catch (Exception exc)
            {
                // The exception handler decides: if it returns true the exception is rethrown,
                // otherwise the caller gets "FMT-ERROR:" followed by the raw format name.
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
                return "FMT-ERROR:" + fmtName;
            }
        }
        public LocalizedCategoryAttribute(Int32 id, int contextID, String fmtName, params Object[] args)
            : base(GetFormatted(fmtName, args))
        {
            m_categoryName = "$$" + fmtName + "$$";

            // Wrapped arguments keep the same order as args.
            ArgBase[] _args = new ArgBase[args.Length];
            for (int i = 0; i < args.Length; i++)
                _args[i] = ArgBase.Create(args[i]);
            _MsgInfo = new MsgInfo(id, contextID, fmtName, _args);
        }

        string[] IAttributeArgumentInfo.Arguments
        {
            get 
            {
                // Three fixed leading entries (id, context, source info) plus one per argument, so
                // two arguments give five strings.
                String[] ret = new String[3 + _MsgInfo._Args.Length];
                int i = 0;
                ret[i++] = _MsgInfo._ID.ToString();
                ret[i++] = _MsgInfo._ContextID.ToString();
                ret[i++] = _MsgInfo._SrcInfo.ToString();
                for (int j = 0; j < _MsgInfo._Args.Length; j++)
                {
                    ArgBase arg = _MsgInfo._Args[j];
                    ret[i++] = (arg != null) ? arg.ToString() : "null";
                }
                
                return ret;
            }
        }
    }
}

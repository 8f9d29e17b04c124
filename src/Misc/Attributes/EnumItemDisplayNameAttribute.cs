using System;

using Selmerix.Localization;
using Misc.Exceptions;

namespace Misc.Attributes
{
    /// <summary>
    /// Specifies the display name of a field. _MsgInfo holds the localizable form of the same.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
    public class EnumItemDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        /// <summary>
        /// The formatted name, returned by DisplayName.
        /// </summary>
        readonly String name; // Private version.
        public readonly MsgInfo _MsgInfo;

        /// <summary>
        /// Gets the name. If you want to create a localized version you need to use this.
        /// </summary>
        public override String DisplayName {
            get {
                return name;
            }
        }

        /// <summary>
        /// Formats the name, as a general rule keep the number of arguments small.
        /// </summary>
        /// <param name="fmtName"></param>
        /// <param name="args"></param>
        public EnumItemDisplayNameAttribute(String fmtName, params Object[] args)
        {
            this.name = string.Format(fmtName, args);
            // An id of -1 with a context of -1 marks a non-localized message.
            this._MsgInfo = new MsgInfo(-1, -1, name);
        }

        public EnumItemDisplayNameAttribute(int arg)
            : this(-1, -1, "{0}", arg)
        {
            
        }

        /// <summary>
        /// Formats the name, localizing it with format "args" 
        /// </summary>
        public EnumItemDisplayNameAttribute(int id, int contextID, String fmtName, params object[] args)
        {
            try
            {
                // A string argument starting with a backtick is wrapped as a Literal with the
                // backtick removed.
                for (int i = 0; i < args.Length; i++)
                {
                    string s = args[i] as string;
                    if (s != null && s.StartsWith("`"))
                    {
                        s = s.Substring(1);
                        args[i] = ((Literal)s);
                    }
                }
                this.name = string.Format(fmtName, args);
            }
            catch (FormatException e)
            {
                // A bad format string falls back to the raw format unless the handler asks for a
                // rethrow.
                if (DefaultExceptionHandler.Handle(e)) throw;
                this.name = fmtName;
            }

            // The arguments, already rewritten by the loop above, are wrapped for the localized
            // message.
            ArgBase[] nArgs = new ArgBase[args.Length];
            for (int nArg = 0; nArg < args.Length; nArg++)
                nArgs[nArg] = ArgBase.Create(args[nArg]);

            _MsgInfo = new MsgInfo(id, contextID, fmtName, nArgs);
        }
        /// <summary>
        /// Formats the name, localizing it with format "args" 
        /// </summary>
        public EnumItemDisplayNameAttribute(int id, int contextID, int idArg, int contextIDArg, String fmtName, params object[] args)
        {
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string s = args[i] as string;
                    // A string argument starting with "@" is replaced by the localized string for
                    // idArg and contextIDArg. If none is found, the text after "@" is used as a
                    // literal.
                    if (s != null && s.StartsWith("@"))
                    {
                        StrID sID = StrID.GetLocalized(idArg, contextIDArg);
                        if (sID != null)
                        {
                            args[i] = sID;
                        }
                        else args[i] = ((Literal)s.Substring(1));
                    }
                }
                this.name = string.Format(fmtName, args);
            }
            catch (FormatException e)
            {
                if (DefaultExceptionHandler.Handle(e)) throw;
                this.name = fmtName;
            }

            ArgBase[] nArgs = new ArgBase[args.Length];
            for (int nArg = 0; nArg < args.Length; nArg++)
                nArgs[nArg] = ArgBase.Create(args[nArg]);

            _MsgInfo = new MsgInfo(id, contextID, fmtName, nArgs);
        }
    }
}

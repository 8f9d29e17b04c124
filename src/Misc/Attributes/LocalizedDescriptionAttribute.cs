using System;

using Selmerix.Localization;

namespace Misc.Attributes
{
    /// <summary>
    /// Same as the system.componentmodel's description attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        readonly String m_description;

        public readonly MsgInfo _MsgInfo;

        public override String Description
        {
            get { return m_description; }
        }

        public LocalizedDescriptionAttribute(int id, int contextID, String fmtName, params object[] args)
        {
            // The "$$" markers wrap the raw format so that text which was never substituted stands
            // out in the description.
            m_description = "$$" + fmtName + "$$";

            ArgBase[] nArgs = new ArgBase[args.Length];
            for (int nArg = 0; nArg < args.Length; nArg++)
                nArgs[nArg] = ArgBase.Create(args[nArg]);

            _MsgInfo = new MsgInfo(id, contextID, fmtName, nArgs);
        }

        /// <summary>
        /// Typically in localized description attributes are used to point to messages well before the translation
        /// tables are set up. So in general you will need to specify a literal for arguments (just to make sure they
        /// are not broken. Using this version, you can make sure that the arguments are substituted appropriately.
        /// The actual constructor call is like
        /// 
        /// [LocalizedDescription_(MsgID_Errors.DUPLICATE_LANGUAGE_ID_s, ContextID_UI.MSG_BOX_BUG_REPORTING, 
        ///          MsgIDArg_Errors.LANGUAGE_DETAILS_NEEDED_BASE, ContextID_UI.MSG_BOX_BUG_REPORTING,
        ///          "The [Condenser] init files contain more than one definition for {0}, this error is  {1}.")]
        ///          
        /// which gives you tremendous flexibility to subsitute your problem with related information that is available
        /// indirectly.
        /// 
        /// Why is that needed? Well, there are two calls that do the substitutation - one translation table is asked to produce
        /// the result which may or may not succeed. Then when the translation fails to find the message id referenced, 
        /// it is substituted with reference to the default message tables (your master Idioms file) by calling MsgInfo.ToString(). 
        /// If you haven't specified a fallback for each argument, you'd have a problem which other Localization mechanism chose 
        /// not to address simply because it creates complexity.
        /// </summary>
        /// <param name="fmtName"></param>
        /// <param name="args"></param>
        public LocalizedDescriptionAttribute(int id, int contextID, int argID, int argContextID, String fmtName, params object[] args)
        {
            m_description = "$$" + fmtName + "$$";

            // Guarantees at least one argument slot, so the fallback argument below is used even
            // when no arguments are passed.
            if (args == null || args.Length == 0)
                args = new object[1];

            ArgBase[] nArgs = new ArgBase[args.Length];

            for (int nArg = 0; nArg < args.Length; nArg++)
            {
                // A null argument is filled with the localized string for argID and argContextID.
                if (args[nArg] != null)
                    nArgs[nArg] = ArgBase.Create(args[nArg]);
                else
                    nArgs[nArg] = StrID.GetLocalized(argID, argContextID);
            }

            _MsgInfo = new MsgInfo(id, contextID, fmtName, nArgs);
        }

        // For non-localization
        public LocalizedDescriptionAttribute(String fmtName, params object[] args)
        {
            // The text is formatted once here and stored with ids of -1, meaning no translation
            // lookup.
            m_description = string.Format(fmtName, args);
            _MsgInfo = new MsgInfo(-1, -1, m_description, new ArgBase[0]);
        }
    }
}

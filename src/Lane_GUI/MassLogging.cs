using System.Windows.Forms;
using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using Logging;
using Selmerix.Localization;

namespace Lane_GUI
{
    /// <summary>
    /// Uses my logging to communicate with Mass's logging
    /// </summary>
    public class MassLogging
    {

        public MassLogging()
        {

        }

        /// <summary>
        /// Plain strings are wrapped through Msg.L and logged as internal errors, while localizable
        /// messages go straight to writeError.
        /// </summary>
        public void LogErrorString(string msg1)
        {
            Log.writeIntErr(Msg.L(msg1));
        }

        public void LogErrorString(LocalizableMsg msg)
        {
            Log.writeError(msg);
        }

    } // end of MassLogging class
}

// Added: PartTrackerExceptionsHelper, which frmLane uses to log a part tracker exception it does not know and no
// file of the first commit declares; written from its caller.
using System.Text;
using Selmerix.Localization;
using static RemoteClassLib.PartTrackerCommands;

namespace Lane_GUI
{
    internal static class PartTrackerExceptionsHelper
    {
        /// <summary>Appends the names of the exception's flags (its number where it has no name).</summary>
        public static void GetMessageArray(StringBuilder text, PartTrackerExceptions exception, Msg.Mode mode)
        {
            text.Append(exception.ToString());
        }
    }
}

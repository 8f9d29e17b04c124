using System;
using Selmerix.Localization;

namespace Misc.Exceptions
{
    /// <summary>
    /// The full information of an exception (ExceptionHelper.GetFullInfo: each message of the
    /// inner-exception chain with its stack frames) as one text or as message lines.
    /// </summary>
    public static class ExceptionTracker
    {
        public static string getFullInfo(Exception e)
        {
            if (e == null) return "";
            return string.Join(System.Environment.NewLine, ExceptionHelper.GetFullInfo(e));
        }

        /// <summary>Adds the lines of the exception's full information to msgs, indented.</summary>
        public static void addFullInfo(int indentLevel, Misc.Text.Message.Recorder msgs, Exception e)
        {
            if (e == null) return;
            foreach (string sLine in ExceptionHelper.GetFullInfo(e))
                msgs.add(indentLevel, Msg.L("@{0}", sLine));
        }
    }
}

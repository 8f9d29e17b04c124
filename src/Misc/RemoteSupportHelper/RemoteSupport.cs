using System;
using System.Diagnostics;
using Selmerix.Localization;

namespace Misc.RemoteSupportHelper
{
    /// <summary>The remote-support programs the overview's help menu offers.</summary>
    public enum RemoteSupportApplication
    {
        GoToMeeting,
        Itivity,
    }

    /// <summary>
    /// Starts a remote-support program (an outside program, started by its name from the
    /// programs' folder or the path). Null when it started, else the reason it did not.
    /// </summary>
    public static class RemoteSupport
    {
        public static RecursiveMsgList StartGotoMeeting()
        {
            return Start("GoToMeeting.exe");
        }

        public static RecursiveMsgList StartItivity()
        {
            return Start("Itivity.exe");
        }

        private static RecursiveMsgList Start(string program)
        {
            try
            {
                Process.Start(program);
                return null;
            }
            catch (Exception ex)
            {
                var reason = new RecursiveMsgList();
                reason.Add(Msg.L("@{0}: {1}", program, ex.Message));
                return reason;
            }
        }
    }
}

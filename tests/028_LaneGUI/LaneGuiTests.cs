using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI.exe as its README starts it (/LaneID:1 /LaneCount:1, under Mono, its base folder a temporary one): it
    // starts the LaneRT stand-in, opens its main window and serves LaneRemote on 127.0.0.1:8086, as System_Overview
    // reaches it.
    public class LaneGuiTests
    {
        static LaneRemote Lane(int laneID)
        {
            if (ChannelServices.GetChannel("lane-gui-tests") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel("lane-gui-tests", null), false);
            return (LaneRemote)Activator.GetObject(typeof(LaneRemote), "tcp://127.0.0.1:" + (8085 + laneID) + "/LaneRemote");
        }

        static Process Start(string args)
        {
            string baseFolder = Run.TempFolder();
            Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Run.Bin, "Lane_GUI.exe") + "\" " + args)
            {
                WorkingDirectory = Run.Bin,
                UseShellExecute = false,
            };
            info.EnvironmentVariables["SELMERIX_BASEDRIVE"] = baseFolder;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        [Fact]
        public void TheLaneStartsAndAnswersSystemOverviewOffline()
        {
            using (Process lane = Start("/LaneID:1 /LaneCount:1"))
            {
                try
                {
                    OnlineState state = OnlineState.ONLINE;
                    Exception last = null;
                    for (int i = 0; i < 120 && !lane.HasExited; i++, Thread.Sleep(1000))
                    {
                        try { state = Lane(1).GetOnline(); last = null; break; }
                        catch (Exception e) { last = e; }
                    }
                    Assert.False(lane.HasExited, "Lane_GUI ended");
                    Assert.Null(last);
                    Assert.Equal(OnlineState.OFFLINE, state);
                }
                finally
                {
                    if (!lane.HasExited) lane.Kill();
                }
            }
        }
    }
}

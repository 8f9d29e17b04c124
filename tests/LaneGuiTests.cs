using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using DiscoveryLib;
using GUIElementsLib;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI.exe as its README starts it (/LaneID:1 /LaneCount:1, under Mono, its base folder a temporary one): it
    // starts the LaneRT stand-in, opens its main window and serves LaneRemote on 127.0.0.1:8086, as System_Overview
    // reaches it; a station without sensors can't go online.
    public class LaneGuiTests
    {
        internal static LaneRemote Lane(int laneID)
        {
            if (ChannelServices.GetChannel("lane-gui-tests") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel("lane-gui-tests", null), false);
            return (LaneRemote)Activator.GetObject(typeof(LaneRemote), "tcp://127.0.0.1:" + (8085 + laneID) + "/LaneRemote");
        }

        // A station of one lane with no hardware, as the discovery writes it: its discovery configuration and,
        // from it, the lane's configuration (saved under the locale it is written in).
        internal static void Configure(string baseFolder, int lanes, Action configure)
        {
            LocalizationTests.UseTexts(baseFolder);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            ProjectFileLocations.BaseDrive = baseFolder;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                DiscoveryConfiguration.NumberOfLanes = lanes;
                for (int i = 0; i < lanes; i++) DiscoveryConfiguration.LaneConfiguration[i] = new LaneDiscoveryConfiguration { Name = "Lane " + (i + 1) };
                if (configure != null) configure();
                Assert.True(DiscoveryConfiguration.Save());
                Discovery.UpdateLaneConfigurationFiles();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }

        /// <summary>The unhandled exceptions that the lane (lane n) logged since it started (Program.LogException: the station's Logs folder).</summary>
        internal static string Exceptions(Process lane, int n)
        {
            string logs = Path.Combine(lane.StartInfo.EnvironmentVariables["SELMERIX_BASEDRIVE"], "Selmerix", "Logs");
            return string.Join("\n", Directory.GetFiles(logs, "*-lane-gui-lane-" + n + "-*").Where(f => File.GetLastWriteTime(f) >= lane.StartTime).Select(File.ReadAllText));
        }

        internal static Process Start(string args, int lanes = 1, Action configure = null)
        {
            string baseFolder = Run.TempFolder();
            Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
            Configure(baseFolder, lanes, configure);
            // The real-time process where the station has it installed (ProjectFileLocations.LaneRTApp).
            string laneRT = Path.Combine(baseFolder, "Selmerix", "bin", "LaneRT");
            Directory.CreateDirectory(laneRT);
            File.Copy(Path.Combine(Run.Bin, "Lane_RT.exe"), Path.Combine(laneRT, "Lane_RT.exe"));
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
        public void TheLaneOpensItsWindowAndAnswersSystemOverview()
        {
            using (Process lane = Start("/LaneID:1 /LaneCount:1"))
            {
                try
                {
                    // CanGoOnline asks the lane's window (it fails until the window is made).
                    OnlineState state = OnlineState.ONLINE;
                    GoOnlineVetoReason veto = GoOnlineVetoReason.NoVeto;
                    Exception last = null;
                    for (int i = 0; i < 120 && !lane.HasExited; i++, Thread.Sleep(1000))
                    {
                        try { veto = Lane(1).CanGoOnline(); state = Lane(1).GetOnline(); last = null; break; }
                        catch (Exception e) { last = e; }
                    }
                    Assert.False(lane.HasExited, "Lane_GUI ended");
                    Assert.Null(last);
                    Assert.Equal(GoOnlineVetoReason.NoSensorsEnabled, veto);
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

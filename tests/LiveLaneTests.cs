using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DiscoveryLib;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI.exe online (/LaneID:4 /LaneCount:4 (a station has at most 8 lanes; 4 is no other test's), a simulated sensor, its last part program loaded): the LaneRT
    // stand-in makes a part every 200 ms, which the lane's statistics count, its part rate rates and its sensor's
    // lane thumbnail shows.
    public class LiveLaneTests : IClassFixture<LiveLaneTests.OnlineLane>, IDisposable
    {
        public sealed class OnlineLane : IDisposable
        {
            public readonly Process Lane;
            public readonly LaneRemote Remote;
            public readonly string BaseFolder;

            public OnlineLane()
            {
                Lane = LaneRunTests.StartLane(4, "Bottle", DeviceTypes.SIM);
                BaseFolder = Lane.StartInfo.EnvironmentVariables["SELMERIX_BASEDRIVE"];
                Remote = LaneRunTests.Remote(Lane, 4);
                List<string> names = null; List<int> ids; List<bool> loaded;
                for (int i = 0; i < 60 && (names == null || names.Count == 0); i++, Thread.Sleep(1000))
                    Remote.GetPartProgramDescriptors(out names, out ids, out loaded);
                // As System_Overview once it has started: the lane is the active one, its display is updated.
                Remote.SetSystemStartupComplete();
                Remote.NotifyOtherLaneActivated(3);
            }

            public LaneRemote Online()
            {
                Remote.GoOnline();
                Assert.Equal(OnlineState.ONLINE, LaneRunTests.WaitFor(Remote, OnlineState.ONLINE));
                return Remote;
            }

            public void Dispose()
            {
                if (!Lane.HasExited) Lane.Kill();
            }
        }

        readonly OnlineLane m_lane;
        readonly int m_laneID = GlobalSettings.LaneID;

        public LiveLaneTests(OnlineLane lane)
        {
            m_lane = lane;
        }

        public void Dispose() { GlobalSettings.LaneID = m_laneID; }

        [Fact]
        public void TheStatisticsCountThePartsMadeOnlineSinceTheLastReset()
        {
            LaneRemote remote = m_lane.Online();
            remote.ResetStatistics();
            Thread.Sleep(4000);
            int total, defective;
            remote.GetStatistics(out total, out defective);
            Assert.InRange(total, 10, 25);
            Assert.InRange(defective, 1, total - 1);

            // Offline no part comes.
            remote.GoOffline();
            Assert.Equal(OnlineState.OFFLINE, LaneRunTests.WaitFor(remote, OnlineState.OFFLINE));
            int offline, defectiveOffline;
            remote.GetStatistics(out offline, out defectiveOffline);
            Thread.Sleep(1000);
            remote.GetStatistics(out total, out defective);
            Assert.Equal(offline, total);
            Assert.True(offline >= 20);
        }

        [Fact]
        public void GoingOfflineLogsThePartRateAndTheBurstRate()
        {
            LaneRemote remote = m_lane.Online();
            Thread.Sleep(5000);
            remote.GoOffline();
            Assert.Equal(OnlineState.OFFLINE, LaneRunTests.WaitFor(remote, OnlineState.OFFLINE));
            // one part each 200 ms: 300 ppm, the average over the last display update's time
            string log = File.ReadAllLines(Path.Combine(m_lane.BaseFolder, "Selmerix", "Logs", "LastPartRates-L4.log")).Last();
            Match rates = Regex.Match(log, @"Avg =\s*(\d+) Max =\s*(\d+)");
            Assert.True(rates.Success, log);
            Assert.InRange(int.Parse(rates.Groups[1].Value), 100, 450);
            Assert.Equal("300", rates.Groups[2].Value);
        }

        [Fact]
        public void TheSensorsLaneThumbnailShowsItsLastPart()
        {
            m_lane.Online();
            // frmLane's window paints only as asked (its sensor thumbnails' own paint asked for a paint again: its UI thread did nothing else)
            // (its processor time in 1/100 s from Linux's /proc: Mono's Process tells none for a process it started)
            Func<long> cpu = () => File.ReadAllText("/proc/" + m_lane.Lane.Id + "/stat").Split(')')[1].Split(' ').Skip(12).Take(2).Sum(long.Parse);
            long before = cpu();
            Thread.Sleep(4000);
            Assert.InRange(cpu() - before, 0, 100);
            // The thumbnail of lane 4's first sensor as frmLane's display timer fills it, here in a panel of the test.
            GlobalSettings.LaneID = 4;
            var heartbeat = typeof(frmLane).Assembly.GetType("Lane_GUI.Lane_GUI_HeartbeatImages");
            object images = heartbeat.GetMethod("Instance").Invoke(null, null);
            using (var thumbnail = new PopupDialogLib.PaintlessImagePanel { Size = new Size(120, 90) })
            {
                Bitmap last = null;
                for (int i = 0; i < 20 && last == null; i++, Thread.Sleep(500))
                {
                    heartbeat.GetMethod("ShowLaneThumbnail").Invoke(images, new object[] { 0, thumbnail, 0 });
                    last = thumbnail.BackgroundImage == null ? null : new Bitmap(thumbnail.BackgroundImage);   // (the next call disposes it)
                }
                Assert.NotNull(last);
                Assert.Equal(thumbnail.Size, last.Size);
                // the part (a light disc) on the belt (dark)
                var shades = new HashSet<int>();
                for (int x = 0; x < last.Width; x += 4) shades.Add(last.GetPixel(x, last.Height / 2).R / 64);
                Assert.True(shades.Count >= 2);
                // the next parts, further on
                Thread.Sleep(1000);
                heartbeat.GetMethod("ShowLaneThumbnail").Invoke(images, new object[] { 0, thumbnail, 0 });
                var next = (Bitmap)thumbnail.BackgroundImage;
                Assert.Contains(Enumerable.Range(0, last.Width), x => next.GetPixel(x, last.Height / 2) != last.GetPixel(x, last.Height / 2));
            }
        }
    }
}

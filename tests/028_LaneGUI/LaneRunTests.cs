using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DiscoveryLib;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI's run and monitor jobs: its start with a bad argument, System_Overview's Remoting calls, and its
    // exit, which ends the LaneRT stand-in.
    public class LaneRunTests
    {
        [Fact]
        public void ABadArgumentShowsTheArgumentError()
        {
            using (var program = new ProgramInDomain("Lane_GUI.exe", "/Lane:1"))
            {
                var domain = (AppDomain)typeof(ProgramInDomain).GetField("m_domain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(program);
                var probe = (MessageBoxProbe)domain.CreateInstanceFromAndUnwrap(typeof(MessageBoxProbe).Assembly.Location, typeof(MessageBoxProbe).FullName);
                Assert.Equal("Argument error to LaneGUI: Unrecognized option: /Lane:1", probe.CloseMessageBox());
                Assert.True(program.Ended(10000));
            }
        }

        /// <summary>The process of the LaneRT stand-in that the lane started (its -p&lt;pid&gt; is the lane's).</summary>
        static int LaneRT(Process lane)
        {
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    string[] args = File.ReadAllText(Path.Combine(dir, "cmdline")).Split('\0');
                    if (args.Any(a => a.EndsWith("Lane_RT.exe")) && args.Contains("-p" + lane.Id)) return int.Parse(Path.GetFileName(dir));
                }
                catch (Exception) { }
            }
            return 0;
        }

        // The last lane of a station (its ports 8085+n and 6000+2n clash less with other tests' first lanes, and a
        // test's own lane is not the port of the one before), with the sensors given and, with sensors, the part
        // program "Bottle" loaded.
        static Process StartLane(int n, params DeviceTypes[] sensors)
        {
            return LaneGuiTests.Start("/LaneID:" + n + " /LaneCount:" + n, n, () =>
            {
                var lane = DiscoveryConfiguration.LaneConfiguration[n - 1] = new LaneDiscoveryConfiguration { Name = "Lane " + n };
                if (sensors.Length == 0) return;
                lane.NumberOfInspectionModules = 1;
                lane.InspectionModuleConfiguration[0].NumberOfSensors = sensors.Length;
                for (int i = 0; i < sensors.Length; i++)
                {
                    lane.InspectionModuleConfiguration[0].SensorConfiguration[i].Name = "Sensor " + (i + 1);
                    lane.InspectionModuleConfiguration[0].SensorConfiguration[i].SensorType = sensors[i];
                }
                Discovery.UpdateLaneConfigurationFiles();
                // The part program as the lane's part program manager makes it, in a domain of its own (the
                // inspection manager and the lane number are the process's).
                AppDomain domain = AppDomain.CreateDomain("part program", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                try
                {
                    var maker = (PartProgramMaker)domain.CreateInstanceAndUnwrap(typeof(PartProgramMaker).Assembly.FullName, typeof(PartProgramMaker).FullName);
                    maker.Make(GUIElementsLib.ProjectFileLocations.BaseDrive, n, "Bottle");
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            });
        }

        /// <summary>Waits until the lane answers System_Overview (its window is made).</summary>
        static LaneRemote Remote(Process lane, int n)
        {
            Exception last = null;
            for (int i = 0; i < 120 && !lane.HasExited; i++, Thread.Sleep(1000))
            {
                try { LaneGuiTests.Lane(n).CanGoOnline(); return LaneGuiTests.Lane(n); }
                catch (Exception e) { last = e; }
            }
            throw new Exception("Lane_GUI does not answer", last);
        }

        [Fact]
        public void SystemOverviewsCallsReachTheLaneAndItsExitEndsTheStandIn()
        {
            DateTime started = DateTime.Now;
            using (Process lane = StartLane(7))
            {
                try
                {
                    var remote = Remote(lane, 7);
                    int rt = LaneRT(lane);
                    Assert.NotEqual(0, rt);

                    // The statistics as the stand-in counts them (no parts), and when it last reset them (its start).
                    int total, defective;
                    remote.GetStatistics(out total, out defective);
                    Assert.Equal(0, total);
                    Assert.Equal(0, defective);
                    DateTime reset = remote.GetStatisticsLastReset();
                    Assert.InRange(reset, started.AddMinutes(-1), DateTime.Now);
                    float[] values; float increment; int first, size, timePerUpdate;
                    Assert.False(remote.GetTrendData(RemoteClassLib.StatisticsCommands.TrendGraphType.TimeBasedCount, out values, out increment, out first, out size, out timePerUpdate));
                    Assert.Equal(0, size);

                    // The lane's configuration: its name, no part programs, no sensors, the walk-by without images.
                    Assert.Equal("Lane 7", remote.GetLaneName());
                    List<string> names; List<int> ids; List<bool> loaded;
                    remote.GetPartProgramDescriptors(out names, out ids, out loaded);
                    Assert.Empty(names);
                    Assert.False(remote.AnyEnabledSensors());
                    ImageLib.GroupStatusType[] walkBy;
                    remote.GetWalkByStatus(out walkBy);
                    Assert.Equal(16, walkBy.Length);
                    Assert.False(remote.IsInAlarm());
                    Assert.False(remote.ModalFormIsOpen());

                    // System_Overview's shut-down: prepare (the stand-in is told), then exit; both processes end.
                    remote.PrepareShutDown();
                    remote.Shutdown();
                    Assert.True(lane.WaitForExit(60000), "Lane_GUI still runs");
                    Thread.Sleep(1000);
                    Assert.Equal(0, LaneRT(lane));
                }
                finally
                {
                    if (!lane.HasExited) lane.Kill();
                }
            }
        }

        static OnlineState WaitFor(LaneRemote remote, OnlineState state)
        {
            OnlineState now = remote.GetOnline();
            for (int i = 0; i < 60 && now != state; i++, Thread.Sleep(1000)) now = remote.GetOnline();
            return now;
        }

        [Fact]
        public void TheLaneGoesOnlineAndOffline()
        {
            using (Process lane = StartLane(8, DeviceTypes.SIM))
            {
                try
                {
                    var remote = Remote(lane, 8);
                    Assert.True(remote.AnyEnabledSensors());
                    Assert.Equal(GoOnlineVetoReason.NoVeto, remote.CanGoOnline());

                    // As System_Overview's traffic light: online (the lane tells the stand-in and waits for it), then offline.
                    remote.GoOnline();
                    Assert.Equal(OnlineState.ONLINE, WaitFor(remote, OnlineState.ONLINE));
                    Assert.Equal(GoOnlineVetoReason.AlreadyOnline, remote.CanGoOnline());
                    remote.GoOffline();
                    Assert.Equal(OnlineState.OFFLINE, WaitFor(remote, OnlineState.OFFLINE));
                }
                finally
                {
                    if (!lane.HasExited) lane.Kill();
                }
            }
        }
    }

    // Makes a part program of a lane (in a domain of the test's): as the part program manager creates it, and
    // the lane's last part program, which the lane loads at its start.
    public sealed class PartProgramMaker : MarshalByRefObject
    {
        public void Make(string baseDrive, int lane, string name)
        {
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);   // the texts of IntellispecResources.exe
            try
            {
                Selmerix.Localization.StrID.Initialize();
                GUIElementsLib.ProjectFileLocations.BaseDrive = baseDrive;
                GlobalSettings.LaneID = lane;
                Assert.True(LaneConfigurationLib.LaneConfiguration.Instance().Load(lane));
                Assert.NotNull(InspectionManagerLib.InspectionManager.Instance().CreatePart(name));
                LaneConfigurationLib.LaneConfiguration.Instance().SetLastPartProgram(name);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }

    // Lives in the program's domain: reads and closes the message box (Mono's MessageBoxForm) that it shows.
    public sealed class MessageBoxProbe : MarshalByRefObject
    {
        public string CloseMessageBox()
        {
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated);
                if (box == null) continue;
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                box.Invoke(new Action(box.Close));
                return text;
            }
            throw new TimeoutException("message box");
        }
    }
}

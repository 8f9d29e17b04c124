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
        // test's own lane is not the port of the one before), with the sensors given.
        static Process StartLane(int n, params DeviceTypes[] sensors)
        {
            return StartLane(n, null, sensors);
        }

        // ... and, if one is named, a part program saved as the lane's last used one.
        internal static Process StartLane(int n, string partProgram, params DeviceTypes[] sensors)
        {
            return StartLane(n, partProgram, false, sensors);
        }

        // ... with a Registration and a ShapeRegistration on its first sensor if registrations is set.
        static Process StartLane(int n, string partProgram, bool registrations, params DeviceTypes[] sensors)
        {
            return LaneGuiTests.Start("/LaneID:" + n + " /LaneCount:" + n, n, () =>
            {
                var lane = DiscoveryConfiguration.LaneConfiguration[n - 1] = new LaneDiscoveryConfiguration { Name = "Lane " + n };
                lane.NumberOfInspectionModules = sensors.Length > 0 ? 1 : 0;
                lane.InspectionModuleConfiguration[0].NumberOfSensors = sensors.Length;
                for (int i = 0; i < sensors.Length; i++)
                {
                    lane.InspectionModuleConfiguration[0].SensorConfiguration[i].Name = "Sensor " + (i + 1);
                    lane.InspectionModuleConfiguration[0].SensorConfiguration[i].SensorType = sensors[i];
                }
                if (partProgram == null) return;
                Assert.True(DiscoveryConfiguration.Save());
                Discovery.UpdateLaneConfigurationFiles();
                AppDomain domain = AppDomain.CreateDomain("PartProgram", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                var saver = (PartProgramSaver)domain.CreateInstanceFromAndUnwrap(typeof(PartProgramSaver).Assembly.Location, typeof(PartProgramSaver).FullName);
                saver.Save(GUIElementsLib.ProjectFileLocations.BaseDrive, n, partProgram, registrations);
            });
        }

        /// <summary>Waits until the lane answers System_Overview (its window is made).</summary>
        internal static LaneRemote Remote(Process lane, int n)
        {
            Exception last = null;
            for (int i = 0; i < 120 && !lane.HasExited; i++, Thread.Sleep(1000))
            {
                try { LaneGuiTests.Lane(n).CanGoOnline(); return LaneGuiTests.Lane(n); }
                catch (Exception e) { last = e; }
            }
            throw new Exception("Lane_GUI does not answer" + (lane.HasExited ? "; it ended: " + LaneGuiTests.Exceptions(lane, n) : ""), last);
        }

        /// <summary>Ends the lane if it still runs; the unhandled exceptions it logged (a crash) fail the test with their text.</summary>
        internal static void End(Process lane, int n)
        {
            if (!lane.HasExited) lane.Kill();
            Assert.True(LaneGuiTests.Exceptions(lane, n) == "", "Lane_GUI " + n + " logged: " + LaneGuiTests.Exceptions(lane, n));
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
                    End(lane, 7);
                }
            }
        }

        internal static OnlineState WaitFor(LaneRemote remote, OnlineState state)
        {
            OnlineState now = remote.GetOnline();
            for (int i = 0; i < 60 && now != state; i++, Thread.Sleep(1000)) now = remote.GetOnline();
            return now;
        }

        // A lane with a (simulated) sensor and no part program: System_Overview's go-online is vetoed; going
        // offline ends OFFLINE.
        [Fact]
        public void GoingOnlineWithoutAPartProgramIsVetoedAndGoingOfflineEndsOffline()
        {
            using (Process lane = StartLane(8, DeviceTypes.SIM))
            {
                try
                {
                    var remote = Remote(lane, 8);
                    Assert.True(remote.AnyEnabledSensors());
                    Assert.Equal(GoOnlineVetoReason.NoPartProgramLoaded, remote.CanGoOnline());

                    remote.GoOffline();
                    Assert.Equal(OnlineState.OFFLINE, WaitFor(remote, OnlineState.OFFLINE));
                    Assert.False(remote.ModalFormIsOpen());
                }
                finally
                {
                    End(lane, 8);
                }
            }
        }
        // A lane with a camera and a saved part program (with a Registration and a ShapeRegistration) starts with it
        // loaded and selected; it goes online through the stand-in and offline again.
        [Fact]
        public void ALaneStartsWithItsLastPartProgramAndGoesOnlineAndOffline()
        {
            using (Process lane = StartLane(6, "Bottle", true, DeviceTypes.MonochromeCamera))
            {
                try
                {
                    var remote = Remote(lane, 6);
                    // (the window answers once made; it loads the part program as it loads)
                    List<string> names = null; List<int> ids; List<bool> loaded = null;
                    for (int i = 0; i < 60 && (names == null || names.Count == 0); i++, Thread.Sleep(1000))
                        remote.GetPartProgramDescriptors(out names, out ids, out loaded);
                    Assert.Equal(new[] { "Bottle" }, names);
                    Assert.Equal(new[] { true }, loaded);
                    Assert.Equal(GoOnlineVetoReason.NoVeto, remote.CanGoOnline());

                    remote.GoOnline();
                    Assert.Equal(OnlineState.ONLINE, WaitFor(remote, OnlineState.ONLINE));
                    remote.GoOffline();
                    Assert.Equal(OnlineState.OFFLINE, WaitFor(remote, OnlineState.OFFLINE));
                }
                finally
                {
                    End(lane, 6);
                }
            }
        }
    }

    // Lives in a domain of its own: saves a new part program of the lane as Lane_GUI's Manage Part Programs does,
    // and makes it the lane's last used one.
    public sealed class PartProgramSaver : MarshalByRefObject
    {
        public void Save(string baseFolder, int lane, string name, bool registrations = false)
        {
            LocalizationTests.UseTexts(baseFolder);
            GUIElementsLib.ProjectFileLocations.BaseDrive = baseFolder;
            GlobalSettings.LaneID = lane;
            GlobalSettings.LaneCount = lane;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Assert.True(LaneConfigurationLib.LaneConfiguration.Instance().Load());
            PartProgramDescriptor created = InspectionManagerLib.InspectionManager.Instance().CreatePart(name);
            Assert.NotNull(created);
            if (registrations)
            {
                InspectionManagerLib.InspectionPartProgram ipp = InspectionManagerLib.InspectionManager.Instance().GetPartProgram(created._ID);
                foreach (InspectionManagerLib.InspectionBase registration in new InspectionManagerLib.InspectionBase[] {
                    new InspectionManagerLib.Registrations.CenterlineRegistration(true, null), new InspectionManagerLib.Registrations.CenterOfMassRegistration(true, null) })
                {
                    registration._DependsOn = InspectionManagerLib.InspectionID.Root;
                    ipp._InspectionList.Add(registration);
                    ipp._SensorPartProgram[0]._SensorInspections.Add(registration._UniqueID);
                }
                InspectionManagerLib.InspectionManager.Instance().SavePartProgram(ipp, false);
            }
            // (as the discovery saves it: only Lane_GUI itself may save its lane's configuration)
            var config = LaneConfigurationLib.LaneConfiguration.Instance();
            typeof(LaneConfigurationLib.LaneConfiguration).GetField("m_LastPartProgram", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(config, name);
            Assert.True(config.Save(lane, true));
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

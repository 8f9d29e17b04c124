/*
 * Starts a lane program as its own process with one simulated sensor and checks through the lane's
 * remote interface that an enabled Percent alarm is raised once the lane is online and is cleared
 * by a statistics reset. A setup callback handed to LaneGuiTests.Start writes the discovery
 * configuration and lane files, then a second AppDomain saves a part program and the alarm
 * settings. The test waits for the lane to allow going online, marks startup complete, goes online
 * and polls the alarm state with Within. The lane is ended in the finally block whether or not an
 * assertion fails.
 */
using System;
using System.Diagnostics;
using System.Threading;
using DiscoveryLib;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI.exe (/LaneID:2 /LaneCount:2, a simulated sensor, its last part program loaded) whose sensor's Percent
    // alarm is enabled at 1 % of at least 50 parts: online, the LaneRT stand-in's check of it trips and the lane raises
    // it; the statistics reset clears it, and its first trip after (at about 50 parts, 10 s) is raised.
    public class AlarmTests
    {
        /// <summary>
        /// Made inside the second AppDomain through CreateInstanceFromAndUnwrap, so the test holds
        /// only a proxy; deriving from MarshalByRefObject is what lets the call cross domains, and
        /// LaneConfiguration.Instance() inside it is that domain's own instance.
        /// </summary>
        public sealed class AlarmSaver : MarshalByRefObject
        {
            public void EnablePercentAlarm(int lane)
            {
                var config = LaneConfigurationLib.LaneConfiguration.Instance();
                // Sensor index 0 is the one sensor the discovery setup declares for the lane.
                LaneConfigurationLib.SensorAlarmConfiguration sensor = config.AlarmConfiguration.GetSensorAlarmConfiguration(0);
                sensor.GetSettingsForAlarm(SensorAlarmType.Percent).AlarmEnable = true;
                // With a trigger of 1 and a minimum of 50 parts, the alarm can trip only once 50
                // parts have been counted and more than the trigger percentage of them are
                // defects.
                sensor.PercentDefectsPercentTrigger = 1;
                sensor.PercentDefectsMinimumOverallCount = 50;
                // The second argument is passed as true and Save must report success, or the setup
                // fails before the lane starts.
                Assert.True(config.Save(lane, true));
            }
        }

        /// <summary>
        /// Polls every 100 ms for up to 10 × seconds tries, checking before each sleep, so
        /// Within(3, …) makes 30 checks over about 3 s; a zero gives false without ever calling the
        /// condition.
        /// </summary>
        static bool Within(int seconds, Func<bool> condition)
        {
            for (int i = 0; i < 10 * seconds; i++, Thread.Sleep(100))
                if (condition()) return true;
            return false;
        }

        [Fact]
        public void ASensorsPercentAlarmTripsOnlineAndTheStatisticsResetClearsIt()
        {
            const int n = 2;
            using (Process lane = LaneGuiTests.Start("/LaneID:" + n + " /LaneCount:" + n, n, () =>
            {
                // Lane n sits at index n − 1, so lane 2 takes the second slot of the discovery
                // configuration.
                var discovered = DiscoveryConfiguration.LaneConfiguration[n - 1] = new LaneDiscoveryConfiguration { Name = "Lane " + n };
                discovered.NumberOfInspectionModules = 1;
                discovered.InspectionModuleConfiguration[0].NumberOfSensors = 1;
                discovered.InspectionModuleConfiguration[0].SensorConfiguration[0].Name = "Sensor 1";
                discovered.InspectionModuleConfiguration[0].SensorConfiguration[0].SensorType = DeviceTypes.SIM;
                Assert.True(DiscoveryConfiguration.Save());
                Discovery.UpdateLaneConfigurationFiles();
                // The second domain's base is the tests' folder, so both saver types load from the
                // test assembly there.
                AppDomain domain = AppDomain.CreateDomain("Alarms", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                var saver = (PartProgramSaver)domain.CreateInstanceFromAndUnwrap(typeof(PartProgramSaver).Assembly.Location, typeof(PartProgramSaver).FullName);
                saver.Save(GUIElementsLib.ProjectFileLocations.BaseDrive, n, "Bottle");
                ((AlarmSaver)domain.CreateInstanceFromAndUnwrap(typeof(AlarmSaver).Assembly.Location, typeof(AlarmSaver).FullName)).EnablePercentAlarm(n);
            }))
            {
                try
                {
                    LaneRemote remote = LaneRunTests.Remote(lane, n);
                    // Going online is only tried once the lane reports no veto, waiting up to a
                    // minute for it to load.
                    Assert.True(Within(60, () => remote.CanGoOnline() == GoOnlineVetoReason.NoVeto));
                    // As System_Overview once it has started: the lane's timers run.
                    remote.SetSystemStartupComplete();
                    Assert.False(remote.IsInAlarm());

                    remote.GoOnline();
                    Assert.Equal(OnlineState.ONLINE, LaneRunTests.WaitFor(remote, OnlineState.ONLINE));
                    // The alarm must appear within 30 s of going online, and its message names the
                    // alarm type and the trigger.
                    Assert.True(Within(30, remote.IsInAlarm), "the Percent alarm was not raised");
                    Assert.Equal("Percent (1)", remote.GetAlarmMessage());

                    remote.ResetStatistics();
                    // After the reset the alarm must drop within 3 s, and then trip again within
                    // 15 s as parts are counted anew.
                    Assert.True(Within(3, () => !remote.IsInAlarm()), "the statistics reset did not clear the alarm");
                    Assert.True(Within(15, remote.IsInAlarm), "the Percent alarm's first trip after the reset was not raised");
                }
                finally
                {
                    LaneRunTests.End(lane, n);
                }
            }
        }
    }
}

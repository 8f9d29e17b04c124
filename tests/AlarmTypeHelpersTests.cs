/*
 * Checks the helper lists that sort lane and sensor alarm types into sets: proper alarms against
 * grouped view rows, system errors with and without their own settings, and flag sets turned into
 * lists. A second test passes a predicate that decides whether conditional sensor alarms are
 * included. The last test copies and compares AlarmSettings through a filter of flags, so only the
 * named settings are touched.
 */
using System.Linq;
using LaneConfigurationLib;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    // The alarm kinds' lists that the lane's alarm view, simulation and configuration go by, and
    // the alarm settings copied through a filter.
    public class AlarmTypeHelpersTests
    {
        [Fact]
        public void TheLanesAlarmsAndTheirSets()
        {
            // SystemError is itself a proper alarm, while AnySystemError is not.
            var proper = LaneAlarmTypeHelpers.GetProperAlarms();
            Assert.DoesNotContain(LaneAlarmType.AnySystemError, proper);
            Assert.Contains(LaneAlarmType.SystemError, proper);

            // The view's rows: the lane's own alarms and one row for all system errors.
            var rows = LaneAlarmTypeHelpers.GetGroupedAlarms(AlarmGroup.Error);
            Assert.Contains(LaneAlarmType.AnySystemError, rows);
            Assert.DoesNotContain(rows, a => LaneAlarmTypeHelpers.IsSystemError(a));

            // The system errors sharing one setting leave out those with a setting of their own.
            var shared = LaneAlarmTypeHelpers.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.Exclude);
            Assert.Contains(LaneAlarmType.PartTrackerTimingError, shared);
            Assert.DoesNotContain(LaneAlarmType.MissedRejectConfirmNumber, shared);
            Assert.Contains(LaneAlarmType.MissedRejectConfirmNumber, LaneAlarmTypeHelpers.GetSystemErrorAlarms());

            // ConvertFrom turns one alarm type into its flag so it can be ORed with a flag; ToList
            // is expected to give ChuteFull first and to list the PartTrackerCommunicationLost
            // flag as LostPartTracking.
            LaneAlarmTypes set = LaneAlarmTypes.PartTrackerCommunicationLost | LaneAlarmTypeHelpers.ConvertFrom(LaneAlarmType.ChuteFull);
            Assert.Equal(new[] { LaneAlarmType.ChuteFull, LaneAlarmType.LostPartTracking }, LaneAlarmTypeHelpers.ToList(set).ToArray());
        }

        [Fact]
        public void ASensorsConditionalAlarmOnlyWhereItsSourceAllowsIt()
        {
            // The predicate answers false for every alarm, so a conditional alarm such as
            // DefectStatusOther drops out while SystemErrorMulti and Percent stay.
            var noLaser = SensorAlarmTypeHelpers.GetGroupedAlarms(AlarmGroup.IndividualAlarms, AlarmsWithIndividualSettingsMode.Include, a => false);
            Assert.DoesNotContain(SensorAlarmType.DefectStatusOther, noLaser);
            Assert.Contains(SensorAlarmType.SystemErrorMulti, noLaser);
            Assert.Contains(SensorAlarmType.Percent, noLaser);
            // Even with a predicate that allows everything, SystemErrorMulti is expected to be
            // refused, unlike DefectStatusOther.
            Assert.True(SensorAlarmTypeHelpers.CheckIncludeProperAlarm(SensorAlarmType.DefectStatusOther, a => true));
            Assert.False(SensorAlarmTypeHelpers.CheckIncludeProperAlarm(SensorAlarmType.SystemErrorMulti, a => true));
        }

        [Fact]
        public void SettingsCopyAndCompareOnlyWhatTheFilterNames()
        {
            var from = new AlarmSettings { AlarmEnable = true, AudibleEnable = true, AlarmOutput = 3 };
            var to = new AlarmSettings();
            // Only AlarmEnable and AlarmOutput are copied; AudibleEnable keeps its default of
            // false although the source has it true.
            to.ApplyFrom(from, AlarmSettings.Filter.AlarmEnable | AlarmSettings.Filter.AlarmOutput);
            Assert.True(to.AlarmEnable);
            Assert.Equal(3, to.AlarmOutput);
            Assert.False(to.AudibleEnable);
            // Compared on AlarmOutput alone the two agree (3 and 3); on AudibleEnable they differ
            // (false and true).
            Assert.False(to.SettingsDiffer(from, AlarmSettings.Filter.AlarmOutput));
            Assert.True(to.SettingsDiffer(from, AlarmSettings.Filter.AudibleEnable));
        }
    }
}

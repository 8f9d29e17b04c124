using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Misc.Enumerations;
using Selmerix.Localization;

namespace Misc.Intellispec
{
    /// <summary>
    /// Helpers shared by the alarm kinds: TAlarm is the enum of one kind's alarms, TAlarms the
    /// set of them.
    /// </summary>
    public class AlarmTypeHelpers<TAlarm, TAlarms>
        where TAlarm : struct
        where TAlarms : struct
    {
        /// <summary>The display name of an alarm (its enum item's display name).</summary>
        public static MsgF GetDisplayName(TAlarm alarm)
        {
            return EnumGUITools.GetDisplayName((Enum)(object)alarm);
        }

        private static T Attribute<T>(TAlarm alarm) where T : Attribute
        {
            return AlarmAttributes.Get<T>((Enum)(object)alarm);
        }

        /// <summary>The alarm's flag in the set (bit n for alarm n).</summary>
        public static TAlarms ConvertFrom(TAlarm alarm)
        {
            return (TAlarms)Enum.ToObject(typeof(TAlarms), 1L << Convert.ToInt32(alarm));
        }

        public static bool HasAlarm(TAlarms alarms, TAlarm alarm)
        {
            long bit = 1L << Convert.ToInt32(alarm);
            return (Convert.ToInt64(alarms) & bit) == bit;
        }

        /// <summary>The alarms in the set, in the enum's order.</summary>
        public static List<TAlarm> ToList(TAlarms alarms)
        {
            return GetProperAlarms().Where(a => HasAlarm(alarms, a)).ToList();
        }

        public static bool IsSystemError(TAlarm alarm)
        {
            return Attribute<IsSystemErrorAlarmAttribute>(alarm) != null;
        }

        public static bool HasIndividualSetting(TAlarm alarm)
        {
            IsSystemErrorAlarmAttribute a = Attribute<IsSystemErrorAlarmAttribute>(alarm);
            return a != null && a._HasIndividualSetting;
        }

        /// <summary>
        /// The real alarms (the negative members are rows and choices standing for several);
        /// a conditional one only where includeConditionals allows it (all with null).
        /// </summary>
        public static List<TAlarm> GetProperAlarms(Func<TAlarm, bool> includeConditionals = null)
        {
            return Enum.GetValues(typeof(TAlarm)).Cast<TAlarm>().Distinct()
                .Where(a => Convert.ToInt32(a) >= 0 && Included(a, includeConditionals)).ToList();
        }

        private static bool Included(TAlarm alarm, Func<TAlarm, bool> includeConditionals)
        {
            AlarmGroupsAttribute groups = Attribute<AlarmGroupsAttribute>(alarm);
            return groups == null || !groups.Conditional || includeConditionals == null || includeConditionals(alarm);
        }

        public static bool CheckIncludeProperAlarm(TAlarm alarm, Func<TAlarm, bool> includeConditionals)
        {
            return GetProperAlarms(includeConditionals).Contains(alarm);
        }

        /// <summary>The system errors; Excluded leaves out those with a setting of their own.</summary>
        public static List<TAlarm> GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode mode = AlarmsWithIndividualSettingsMode.Included)
        {
            return GetProperAlarms().Where(a => IsSystemError(a)
                && !(mode == AlarmsWithIndividualSettingsMode.Excluded && HasIndividualSetting(a))).ToList();
        }

        /// <summary>The alarms of a group (AlarmGroupsAttribute), in the enum's order.</summary>
        public static List<TAlarm> GetGroupedAlarms(AlarmGroup group,
            AlarmsWithIndividualSettingsMode mode = AlarmsWithIndividualSettingsMode.Included,
            Func<TAlarm, bool> includeConditionals = null)
        {
            List<TAlarm> grouped = new List<TAlarm>();
            foreach (TAlarm alarm in Enum.GetValues(typeof(TAlarm)).Cast<TAlarm>().Distinct())
            {
                AlarmGroupsAttribute groups = Attribute<AlarmGroupsAttribute>(alarm);
                bool inGroup = groups != null && (groups.Groups & group) != 0
                    || mode == AlarmsWithIndividualSettingsMode.Included && group != AlarmGroup.Error && HasIndividualSetting(alarm);
                if (inGroup && Included(alarm, includeConditionals))
                    grouped.Add(alarm);
            }
            return grouped;
        }
    }

    public static class AlarmAttributes
    {
        /// <summary>The attribute of an alarm's member (of any of its names where a value has several).</summary>
        public static T Get<T>(Enum alarm) where T : Attribute
        {
            return (T)EnumGUITools.EnumGetItemAttribute(alarm, typeof(T));
        }

        /// <summary>Whether the alarm is raised from the statistics (IsStatisticsBasedAlarm), so it has sample details.</summary>
        public static bool IsStatisticsBased(this Enum alarm) { return Get<IsStatisticsBasedAlarmAttribute>(alarm) != null; }

        /// <summary>The alarm's name (EnumGUITools.GetNameInfo), as the alarm views call it.</summary>
        public static Selmerix.Localization.MsgInfo GetNameInfo(this Enum alarm) { return EnumGUITools.GetNameInfo(alarm); }
    }

    /// <summary>The lists an alarm shows in: the view's rows (Error), the configuration's choices.</summary>
    [Flags]
    public enum AlarmGroup
    {
        None = 0,
        Error = 1,
        IndividualAlarms = 2,
        CLASSED_NO_SYSTEM = IndividualAlarms,
        Rejector = IndividualAlarms,
    }

    /// <summary>The groups of an alarm; a conditional one is offered only where its source allows it.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AlarmGroupsAttribute : Attribute
    {
        public readonly AlarmGroup Groups;
        public bool Conditional;
        public AlarmGroupsAttribute(AlarmGroup groups) { Groups = groups; }
    }

    /// <summary>The alarms of a sensor; the negative members are view rows and configuration choices.</summary>
    public enum SensorAlarmType
    {
        [AlarmGroups(AlarmGroup.IndividualAlarms)] None = -1,
        Unknown = -2,
        [AlarmGroups(AlarmGroup.Error)] AnySystemError = -3,
        [AlarmGroups(AlarmGroup.IndividualAlarms)] SystemErrorMulti = -4,
        [AlarmGroups(AlarmGroup.Error)] Enabled = 0,
        [AlarmGroups(AlarmGroup.Error)] TriggeredBeingIgnored,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] TooManyRejects,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] ExcessiveRejectTriggersBySensor,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] ExcessiveWarningTriggersBySensor,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] ConsecutiveDefects,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms, Conditional = true)] DefectStatusOther,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] NoPackageControl,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] NotCounting,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] NotRegistrating,
        [AlarmGroups(AlarmGroup.Error)] MechanicalJam,
        [AlarmGroups(AlarmGroup.Error)] SensorNotTriggering,
        [AlarmGroups(AlarmGroup.Error)] ExcessiveErrorTriggersBySensor,
        [IsSystemErrorAlarm] AcquireError,
        [IsSystemErrorAlarm] MissedPart,
        [IsSystemErrorAlarm] MissedObjectPercentExceeded,
        [IsSystemErrorAlarm] MissedResultPercentExceeded,
        Percent = TooManyRejects,
        Excessive = ExcessiveRejectTriggersBySensor,
        Warning = ExcessiveWarningTriggersBySensor,
        Consecutive = ConsecutiveDefects,
    }

    /// <summary>A set of sensor alarms (bit n for SensorAlarmType n).</summary>
    [Flags]
    public enum SensorAlarmTypes : long
    {
        None = 0,
        MissedObjectPercentExceeded = 1L << SensorAlarmType.MissedObjectPercentExceeded,
        MissedResultPercentExceeded = 1L << SensorAlarmType.MissedResultPercentExceeded,
    }

    public class SensorAlarmTypeHelpers : AlarmTypeHelpers<SensorAlarmType, SensorAlarmTypes>
    {
        /// <summary>No sensor alarm is offered by the system's conditions alone.</summary>
        public static bool IncludeSystemConditionalAlarm(SensorAlarmType alarm)
        {
            return false;
        }
    }

    /// <summary>The alarms of the lane; the negative member is the view's row of the system errors.</summary>
    public enum LaneAlarmType
    {
        [AlarmGroups(AlarmGroup.Error)] AnySystemError = -1,
        [AlarmGroups(AlarmGroup.Error)] Enabled = 0,
        [AlarmGroups(AlarmGroup.Error)] TriggeredBeingIgnored,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] TooManyRejects,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] TooFewGoodParts,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] ChuteFull,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] MaxShotsPerDay,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] ReloadDefectSettings,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] PpdCalibrationFailed,
        [AlarmGroups(AlarmGroup.IndividualAlarms)] ChromaPulse,
        [IsSystemErrorAlarm(_HasIndividualSetting = true)] MissedRejectConfirmNumber,
        [IsSystemErrorAlarm(_HasIndividualSetting = true)] BlockedRejectConfirmNumber,
        [IsSystemErrorAlarm] SystemError,
        [IsSystemErrorAlarm] LostPartTracking,
        [IsSystemErrorAlarm] PartTrackingClosedConnection,
        [IsSystemErrorAlarm] PartTrackerTimingError,
        [IsSystemErrorAlarm] PartTrackerZeroLengthPacket,
        [IsSystemErrorAlarm] PartTrackerBufferOverflow,
        [IsSystemErrorAlarm] ErrorSavingImages,
        [IsSystemErrorAlarm] IndexerNoCommResult,
        [IsSystemErrorAlarm] AlignerNoCommResult,
        [IsSystemErrorAlarm] LearnConditionChanged,
        [IsSystemErrorAlarm] Report_Directory_Error,
        [IsSystemErrorAlarm] Remote_Part_Selection_Failed,
        [IsSystemErrorAlarm] ALARM_INVALID_MZPT_CONFIG,
        [IsSystemErrorAlarm] CORRELATION_SYSTEM_IS_NOT_OPERATIONAL,
    }

    /// <summary>A set of lane alarms (bit n for LaneAlarmType n).</summary>
    [Flags]
    public enum LaneAlarmTypes : long
    {
        None = 0,
        SystemError = 1L << LaneAlarmType.SystemError,
        PartTrackerCommunicationLost = 1L << LaneAlarmType.LostPartTracking,
        PartTrackerPortClosed = 1L << LaneAlarmType.PartTrackingClosedConnection,
        PartTrackerTimingError = 1L << LaneAlarmType.PartTrackerTimingError,
        PartTrackerZeroLengthPacket = 1L << LaneAlarmType.PartTrackerZeroLengthPacket,
        PartTrackerBufferOverflow = 1L << LaneAlarmType.PartTrackerBufferOverflow,
        ErrorSavingImages = 1L << LaneAlarmType.ErrorSavingImages,
        IndexerNoCommResult = 1L << LaneAlarmType.IndexerNoCommResult,
        AlignerNoCommResult = 1L << LaneAlarmType.AlignerNoCommResult,
        LearnConditionChanged = 1L << LaneAlarmType.LearnConditionChanged,
        Report_Directory_Error = 1L << LaneAlarmType.Report_Directory_Error,
        Remote_Part_Selection_Failed = 1L << LaneAlarmType.Remote_Part_Selection_Failed,
        ALARM_INVALID_MZPT_CONFIG = 1L << LaneAlarmType.ALARM_INVALID_MZPT_CONFIG,
        CORRELATION_SYSTEM_IS_NOT_OPERATIONAL = 1L << LaneAlarmType.CORRELATION_SYSTEM_IS_NOT_OPERATIONAL,
    }

    /// <summary>The alarms of a machine part.</summary>
    public enum MachinePartAlarmType
    {
        DEFAULT_DUMMY_VALUE = -1,
        [AlarmGroups(AlarmGroup.IndividualAlarms)] SYSTEM_ERROR = -2,
        SYSTEM_CONDITIONAL = -3,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] ConsecutiveDefectsError = 0,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] ExcessiveDefectsError,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] PercentDefectsError,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms), IsStatisticsBasedAlarm] ExcessiveWarningsError,
        [AlarmGroups(AlarmGroup.Error | AlarmGroup.IndividualAlarms)] CorrelationValueOutOfRangeError,
    }

    /// <summary>A set of machine part alarms (bit n for MachinePartAlarmType n).</summary>
    [Flags]
    public enum MachinePartAlarmTypes
    {
        None = 0,
    }

    /// <summary>The alarms of a rejector.</summary>
    public enum RejectorAlarmType
    {
        [AlarmGroups(AlarmGroup.IndividualAlarms)] AllSystemRejectorAlarms = -1,
        [AlarmGroups(AlarmGroup.Error)] MissedResult = 0,
        [AlarmGroups(AlarmGroup.Error)] Sample_ConsecutiveDefectiveRejects,
        [IsSystemErrorAlarm] SystemError_TooManyClearEjects,
        [IsSystemErrorAlarm] SystemError_AirPlugRetracted,
        [IsSystemErrorAlarm] SystemError_AirPlugRetractPressureLow,
        [IsSystemErrorAlarm] SystemError_AirPlugPurgePressureLow,
    }

    /// <summary>A set of rejector alarms.</summary>
    [Flags]
    public enum RejectorAlarmTypes
    {
        None = 0,
        NoDefectFlashes = 1 << 0,
    }

    /// <summary>The alarms of a diverter.</summary>
    public enum DiverterAlarmType
    {
        None = 0,
    }

    [Flags]
    public enum DiverterAlarmTypes
    {
        None = 0,
    }

    /// <summary>The alarms of a multi-zone part tracker.</summary>
    public enum MultiZoneAlarmType
    {
        None = 0,
    }

    [Flags]
    public enum MultiZoneAlarmTypes
    {
        None = 0,
    }

    /// <summary>
    /// Which optional alarm kinds the lane offers (set when the diverter and the multi-zone part
    /// tracker are configured).
    /// </summary>
    public class LaneAlarmTypeHelpers : AlarmTypeHelpers<LaneAlarmType, LaneAlarmTypes>
    {
        public static bool IncludeDiverter = false;
        public static bool IncludeMultiZone = false;
    }
}

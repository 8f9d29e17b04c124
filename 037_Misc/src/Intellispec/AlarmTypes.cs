using System;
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
    }

    /// <summary>The alarms of a machine part.</summary>
    public enum MachinePartAlarmType
    {
        DEFAULT_DUMMY_VALUE = 0,
        ConsecutiveDefectsError,
        ExcessiveDefectsError,
        PercentDefectsError,
        ExcessiveWarningsError,
        CorrelationValueOutOfRangeError,
        SYSTEM_ERROR,
        SYSTEM_CONDITIONAL,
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
        MissedResult = 0,
        Sample_ConsecutiveDefectiveRejects,
        SystemError_TooManyClearEjects,
        SystemError_AirPlugRetracted,
        SystemError_AirPlugRetractPressureLow,
        SystemError_AirPlugPurgePressureLow,
        AllSystemRejectorAlarms,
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
    public class LaneAlarmTypeHelpers
    {
        public static bool IncludeDiverter = false;
        public static bool IncludeMultiZone = false;
    }
}

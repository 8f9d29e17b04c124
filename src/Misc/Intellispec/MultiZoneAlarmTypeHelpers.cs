/*
 * Turns multi-zone alarms on or off by setting the lane alarm helpers' multi-zone flag.
 */
using Selmerix.Localization;

namespace Misc.Intellispec {
    public class MultiZoneAlarmTypeHelpers : AlarmTypeHelpers<MultiZoneAlarmType, MultiZoneAlarmTypes> {
        public static void SetMultiZoneAlarmsEnabled(bool enabled) {
            LaneAlarmTypeHelpers.IncludeMultiZone = enabled;
        }
    }
}

/*
 * Turns diverter alarms on or off by setting the lane alarm helpers' diverter flag.
 */
using Selmerix.Localization;

namespace Misc.Intellispec {
    public class DiverterAlarmTypeHelpers : AlarmTypeHelpers<DiverterAlarmType, DiverterAlarmTypes> {
        public static void SetDiverterAlarmsAvailable(bool available) {
            LaneAlarmTypeHelpers.IncludeDiverter = available;
        }
    }
}

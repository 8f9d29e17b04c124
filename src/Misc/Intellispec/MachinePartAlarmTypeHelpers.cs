/*
 * Provides machine part alarm helpers in which no alarm counts as conditional and each description
 * is the alarm's display name.
 */
using Selmerix.Localization;

namespace Misc.Intellispec {
    public class MachinePartAlarmTypeHelpers : AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes> {
        public static bool IncludeSystemConditionalAlarm(MachinePartAlarmType alarm) {
            return false;
        }
        /// <summary>
        /// Only the system check can make this true, and that check returns false for every alarm,
        /// so this always returns false.
        /// </summary>
        public static bool IncludeConditionalAlarm(MachinePartAlarmType alarm) {
            if (IncludeSystemConditionalAlarm(alarm)) {
                return true;
            }
            return false;
        }
        public static LocalizableMsg GetDescription(MachinePartAlarmType alarm, params object[] optionalArguments) {
            return GetDisplayName(alarm);
        }
    }
}

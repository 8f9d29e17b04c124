/*
 * Provides rejector alarm helpers in which no alarm counts as conditional and each description is
 * the alarm's display name.
 */
using Selmerix.Localization;

namespace Misc.Intellispec {
    public class RejectorAlarmTypeHelpers : AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes> {
        public static bool IncludeSystemConditionalAlarm(RejectorAlarmType alarm) {
            return false;
        }
        /// <summary>
        /// Only the system check can make this true, and that check returns false for every alarm,
        /// so this always returns false.
        /// </summary>
        public static bool IncludeConditionalAlarm(RejectorAlarmType alarm) {
            if (IncludeSystemConditionalAlarm(alarm)) {
                return true;
            }
            return false;
        }
        public static LocalizableMsg GetDescription(RejectorAlarmType alarm, params object[] optionalArguments) {
            return GetDisplayName(alarm);
        }
    }
}

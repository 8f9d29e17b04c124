/*
 * Gives one shared notifier for alarm-raised listeners, built on the weak-reference state notifier
 * base.
 */
using Selmerix.Localization;
using Misc.Intellispec;

namespace Misc.Intellispec {
public class AlarmRaisedNotifier : Misc.EventHandling.WeakReferenceStateNotifier<AlarmRaisedListener> {
        static AlarmRaisedNotifier s_instance;
        private AlarmRaisedNotifier (){}
        /// <summary>
        /// Builds the notifier on the first call, and every later call returns that same object.
        /// </summary>
        public static AlarmRaisedNotifier Instance() {
            if (s_instance == null) {
                s_instance = new AlarmRaisedNotifier();
            }
            return s_instance;
        }
    }
}

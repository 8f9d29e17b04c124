/*
 * Holds a single lazily created internal-error notifier; the private constructor forces callers
 * through Instance, which builds it on the first call.
 */
namespace Misc.Exceptions {
    public class InternalErrorNotifier : Misc.EventHandling.WeakReferenceStateNotifier<InternalErrorListener> {
        private static InternalErrorNotifier s_instance;
        private InternalErrorNotifier() {

        }

        public static InternalErrorNotifier Instance() {
            if (s_instance == null) {
                s_instance = new InternalErrorNotifier();
            }
            return s_instance;
        }
    }
}

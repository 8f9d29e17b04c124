/*
 * Provides one shared notifier for MachinePartConfigurationListener instances, created on the
 * first Instance call and reused after that; NotifyAll is a static shortcut that triggers
 * notification on that shared instance, so callers need no reference to it.
 */
using Misc.EventHandling;

namespace Misc.Intellispec
{
    public class MachinePartConfigurationNotifier : WeakReferenceStateNotifier<MachinePartConfigurationListener>
    {
        static MachinePartConfigurationNotifier s_instance = null;
        MachinePartConfigurationNotifier() 
        { 
        }

        public static void NotifyAll()
        {
            MachinePartConfigurationNotifier.Instance().TriggerNotifyAll();
        }

        public static MachinePartConfigurationNotifier Instance()
        {
            if (s_instance == null)
            {
                s_instance = new MachinePartConfigurationNotifier();
            }
            return s_instance;
        }
    } // class MachinePartConfigurationNotifier

} // namespace Misc.Intellispec

using Misc.EventHandling;

namespace Misc.Intellispec
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// Separate singleton instance for PermissionsListener notifier
    /// This class does not contain any data, it is just a container for 
    /// WeakReferenceStateNotifier&lt;PermissionsListener&gt;
    /// </summary>
    //-----------------------------------------------------------------------
    public class PermissionsState : WeakReferenceStateNotifier<PermissionsListener>
    {
        /// <summary>
        /// Created on first call to Instance and kept for the life of the process; there is no way
        /// to reset or replace it.
        /// </summary>
        private static PermissionsState s_instance = null;

        private PermissionsState()
        {
        }
        
        /// <summary>
        /// Lazy creation without a lock: two threads making the first call at once can each
        /// construct an instance, and one of them is lost.
        /// </summary>
        public static PermissionsState Instance()
        {
            if (s_instance == null)
            {
                s_instance = new PermissionsState();
            }
            return s_instance;
        }

    } // class PermissionsState
} // Misc.Intellispec

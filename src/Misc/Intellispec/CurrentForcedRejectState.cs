using System;
using Misc.EventHandling;
using Misc.Intellispec;

namespace Misc.Intellispec
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// Holds the current forced reject state and notifies
    /// ForcedRejectStateListener instances on change
    /// </summary>
    //-----------------------------------------------------------------------
    public static class CurrentForcedRejectState
    {
        private static readonly object s_instanceLock = new object();
        private static ForcedRejectState s_state = ForcedRejectState.NotActive;
        //-----------------------------------------------------------------------
        /// <summary>
        /// Current forced reject state
        /// </summary>
        //-----------------------------------------------------------------------
        public static ForcedRejectState _State
        {
            // Read without the lock; the write happens under it.
            get { return s_state; }
            set
            {
                bool bStateHasChanged = false;
                lock (s_instanceLock)
                {
                    // Only a real change notifies; assigning the current state again is silent.
                    bStateHasChanged = (s_state != value);
                    s_state = value;
                    if (bStateHasChanged)
                    {
                        // Listeners run while s_instanceLock is held, so a listener that sets
                        // _State from another thread will block; a throwing listener goes to the
                        // default handler, which decides whether to rethrow.
                        try { ForcedRejectStateNotifier.Instance().TriggerNotifyAll(); }
                        catch (Exception e) { if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw; }
                    }
                }
            }
        }// _State
        
    } // class CurrentForcedRejectState

    /// <summary>
    /// Separate singleton instance for ForcedRejectStateListener notifier
    /// This class does not contain any data, it is just a container for 
    /// WeakReferenceStateNotifier&lt;ForcedRejectStateListener&gt;
    /// </summary>
    //-----------------------------------------------------------------------
    internal class ForcedRejectStateNotifier : WeakReferenceStateNotifier<ForcedRejectStateListener>
    {
        /// <summary>
        /// Internal, so outside code subscribes only through the listener type.
        /// </summary>
        private static ForcedRejectStateNotifier s_instance = null;

        private ForcedRejectStateNotifier()
        {
        }
        
        //-----------------------------------------------------------------------
        /// <summary>
        /// singleton pattern
        /// </summary>
        //-----------------------------------------------------------------------
        public static ForcedRejectStateNotifier Instance()
        {
            // Lazy creation without a lock; concurrent first calls can create two instances.
            if (s_instance == null)
            {
                s_instance = new ForcedRejectStateNotifier();
            }
            return s_instance;
        }

    } // class ForcedRejectStateNotifier
} // Misc.Intellispec

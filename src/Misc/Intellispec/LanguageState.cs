using Misc.EventHandling;
using Logging;

namespace Misc.Intellispec
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// Singleton
    /// This class does not contain any data, it is just a container for 
    /// WeakReferenceStateNotifier&lt;LanguageListener&gt;
    /// </summary>
    //-----------------------------------------------------------------------
    public class LanguageState : WeakReferenceStateNotifier<LanguageListener>
    {
        //-----------------------------------------------------------------------
        /// <summary>
        /// singleton pattern
        /// </summary>
        //-----------------------------------------------------------------------
        private static LanguageState s_instance = null;
        //-----------------------------------------------------------------------
        ///<summary>
        /// singleton pattern
        ///</summary>
        //-----------------------------------------------------------------------
        private LanguageState()
        {
        }
        
        //-----------------------------------------------------------------------
        ///<summary>
        /// singleton pattern
        ///</summary>
        //-----------------------------------------------------------------------
        public static LanguageState Instance()
        {
            // Lazy creation without a lock; concurrent first calls can create two instances.
            if (s_instance == null)
            {
                // Holds no data of its own; it only carries the listener registrations for
                // language changes.
                s_instance = new LanguageState();
            }
            return s_instance;
        }

    } // class LanguageState
} // Misc.Intellispec

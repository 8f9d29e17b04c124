/*
 * Keeps a collection of weakly referenced listeners for a concrete notifier and fires them.
 * Adding, removing and notifying all take the same lock, so listener-list changes from other
 * threads wait until a notification finishes.
 */
using System;
using System.Collections.Generic;
using Misc.Text;
using Misc.Intellispec;

namespace Misc.EventHandling
{
    /// <summary>
    /// This abstract class is used for collecting <see cref="IWeakReferenceListener"/> objects
    /// to be notified when a parameter has changed.  
    /// </summary>
    public abstract class WeakReferenceStateNotifier<T> where T : IWeakReferenceListener
    {
        readonly object m_lockListeners = new object();
        readonly WeakReferenceListeners m_listeners = new WeakReferenceListeners();

        protected WeakReferenceStateNotifier()
        {
        }

        /// <summary>
        /// The notifier itself is passed as the sender, and handlers run while the lock is held.
        /// </summary>
        public void TriggerNotifyAll()
        {
            lock (m_lockListeners)
            {
                m_listeners.NotifyAll(this, EventArgs.Empty);
            }
        }

        public void TriggerNotifyAll(EventArgs args)
        {
            lock (m_lockListeners)
            {
                m_listeners.NotifyAll(this, args);
            }
        }

        public void AddListener(T listener)
        {
            lock (m_lockListeners)
            {
                m_listeners.Add(listener);
            }
        }

        public void RemoveListener(T listener)
        {
            lock (m_lockListeners)
            {
                m_listeners.Remove(listener);
            }
        }

    }
}

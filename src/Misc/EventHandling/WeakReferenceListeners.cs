/*
 * Delivers event notifications to listeners held only through weak references, so being registered
 * does not keep a listener alive, and skips any target that is a disposed Windows Forms control.
 * WeakReferenceListeners keeps one WeakReference per distinct listener instance. NotifyAll calls
 * Notify on each live listener. A WeakReferenceListener subclass's Notify then hands each of its
 * handler delegates to SafeNotify, which walks that delegate's invocation list one target at a
 * time. Dead references are pruned after each NotifyAll and on LiveCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Misc.EventHandling
{
    public static class WeakReferenceListenerHelpers
    {
        public static void SafeNotify(Delegate handler, object sender, EventArgs args)
        {
            if (handler != null)
            {
                // Each target of a multicast delegate is invoked on its own, so a disposed control
                // among them is skipped without stopping the rest; a static handler has a null
                // Target and is always called.
                Delegate[] aDelegate = handler.GetInvocationList();
                for (int i = 0; i < aDelegate.Length; i++)
                {
                    bool isValid = true;
                    Control t = aDelegate[i].Target as Control;
                    if (t != null)
                    {
                        isValid = !t.IsDisposed;
                    }
                    if (isValid)
                    {
                        // DynamicInvoke passes (sender, args) by reflection, so a handler whose
                        // parameters do not accept those two values throws here.
                        aDelegate[i].DynamicInvoke(new Object[] { sender, args });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Listener that forwards notifications to its handlers, skipping disposed controls.
    /// </summary>
    public abstract class WeakReferenceListener : IWeakReferenceListener
    {
        protected abstract Delegate[] GetHandlers();

        public void Notify(object sender, EventArgs args)
        {
            Delegate[] aDelegate = this.GetHandlers();
            foreach (Delegate delegateOne in aDelegate)
            {
                WeakReferenceListenerHelpers.SafeNotify(delegateOne, sender, args);
            }
        }
    }

    /// <summary>
    /// Set of weakly referenced listeners.
    /// </summary>
    public class WeakReferenceListeners
	{
		private readonly List<WeakReference> m_listeners = new List<WeakReference>();
        public WeakReferenceListeners() { }

        public WeakReferenceListeners(WeakReferenceListeners src)
        {
            // Copies the list, so both sets hold the same WeakReference objects, but a later Add
            // or Remove on one does not change the other.
            m_listeners = new List<WeakReference>(src.m_listeners);
        }
			
		public void Add(IWeakReferenceListener listener)
		{
			// Duplicates are detected by reference identity, so adding the same instance twice
			// keeps a single entry.
			WeakReference wr = Find(listener);
			if (wr == null)
			{
				m_listeners.Add(new WeakReference(listener));
			}
		}
		
		public void Remove(IWeakReferenceListener listener)
		{
			WeakReference wr = Find(listener);
			if (wr != null)
			{
				m_listeners.Remove(wr);
			}
		}
		
		public int LiveCount()
		{
			this.RemoveDeadReferences();

			return m_listeners.Count;
		}
	
		private WeakReference Find(IWeakReferenceListener listener)
		{
			return m_listeners.Find(delegate(WeakReference wr) { return Object.ReferenceEquals(wr.Target, listener); });
		}
		
		public void NotifyAll(object sender, EventArgs args)
		{
			// Iterates over a snapshot, so a listener that calls Add or Remove from inside Notify
			// does not break the enumeration.
			List<WeakReference> toNotify = new List<WeakReference>(m_listeners);
            foreach (WeakReference wr in toNotify)
            {
                if (wr.IsAlive)
                {
                    bool isValid = true;
                    // Target is read once into a local because the object can be collected between
                    // the IsAlive check and this read, which is why t is still tested for null
                    // below.
                    object t = wr.Target;
                    Control cicata = t as Control;
                    if (cicata != null)
                    {
                        isValid = !cicata.IsDisposed;
                    }
                    if (isValid && t != null)
                    {
                        ((IWeakReferenceListener)t).Notify(sender, args);
                    }
                }
            }
            this.RemoveDeadReferences();
        }
		
		public void RemoveDeadReferences()
		{
			List<WeakReference> toRemove = new List<WeakReference>();
			foreach (WeakReference wr in m_listeners)
			{
				if (!wr.IsAlive)
				{
					toRemove.Add(wr);
				}
			}
			m_listeners.RemoveAll(delegate(WeakReference wr) { return toRemove.Contains(wr); });
		}
	}
}

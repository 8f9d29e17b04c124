/*
 * Listener that receives a sender and EventArgs through Notify, the same pair an event handler
 * receives.
 */
using System;

namespace Misc.EventHandling {
	public interface IWeakReferenceListener {
		void Notify(object sender, EventArgs args);
	}
}

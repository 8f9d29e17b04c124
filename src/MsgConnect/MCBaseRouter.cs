/*
 * An abstract router component that links to one messenger and lets handlers translate addresses
 * through an event. Setting Messenger keeps both sides linked by detaching this router from the
 * old messenger and attaching it to the new one. The base TranslateAddress always returns null.
 */
using System;
using System.ComponentModel;
using MsgConnect;

namespace MsgConnect
{
	public abstract class MCBaseRouter : Component {
		//! Not for NET use currently
		internal virtual String TranslateAddress(String Address) 
		{
			return null;
		}		
		private StringList FRoutingTable;
		private MCMessenger FMessenger;

		// Delphi: property Messenger: TMCMessenger read FMessenger write SetMessenger;
		public MCMessenger Messenger 
		{
			get {
				return FMessenger;
			}
			set {
				if (FMessenger != value) {
					// The lock covers the whole swap, so the old messenger is unlinked before the
					// new one is stored and linked.
					lock(this) {
						if (FMessenger != null) 
							FMessenger.SetRouter(null);
						FMessenger = value;
						if (FMessenger != null) 
							FMessenger.SetRouter(this);
					}
				}
			}
		}

		//! private event : TMCTranslateAddressEvent.
		event MCTranslateAddressEvent FOnTranslateAddress;

		//!.
		public event MCTranslateAddressEvent OnTranslateAddress {
			add { FOnTranslateAddress += value; }
			remove { FOnTranslateAddress -= value; }
		}

		//!.
		protected internal void FireOnTranslateAddress(Object sender, MCTranslateAddressEventArgs args) 
		{
			// With no subscribers the event field is null, so nothing is raised.
			if (FOnTranslateAddress != null) 
				FOnTranslateAddress(sender, args);
		}

		//!.
		// Delphi does not have component composition methods.
		public MCBaseRouter(IContainer container) : this() 
		{
			container.Add(this);
		}

		//!.
		public MCBaseRouter() 
		{
			FRoutingTable = new StringList();
		}
	}
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Cryptography;

namespace MsgConnect
{
	/// <summary>
	/// MCMessageHandlers is the list of message handlers owned by a queue.
	/// </summary>
	public class MCMessageHandlers : ArrayList
	{
		public MCMessageHandlers(MCQueue Queue)
		{
			FOwner = Queue;
		}

		/// <summary>
		/// The indexer returns items cast to MCMessageHandler; adding any other type through the
		/// ArrayList methods makes this cast throw.
		/// </summary>
		new public MCMessageHandler this[int Index]	
		{
			get
			{
				return (MCMessageHandler) base[Index];
			}
			set 
			{
				base[Index] = value; 
			}
		}
	
		protected object GetOwner()
		{
			return FOwner;
		}

		private Component FOwner;
	}

}

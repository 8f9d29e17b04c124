using System;
using System.ComponentModel;
using System.Drawing;
using MsgConnect;

namespace MsgConnect
{
	//! Route Message Repository Class.
	[ToolboxBitmap(typeof(MCRouter))]
	public class MCRouter : MCBaseRouter 
	{
		//Delphi : private
		private StringList FRoutingTable;

		//! Not for NET use currently.
		internal override String TranslateAddress(String Address) 
		{
			String rresult = "";

			// Handlers see UseDefaultRoutingTable already true; clearing it makes RouteTo the
			// result and skips the table.
			MCTranslateAddressEventArgs args = new MCTranslateAddressEventArgs(Address);
			args.UseDefaultRoutingTable = true;

			FireOnTranslateAddress(this, args);
			if (!args.UseDefaultRoutingTable) 
			{
				return args.RouteTo;
			}

			String processPart;
			String destPart;
			String afterColon;

			processPart = "";
			destPart = "";

			// separate "Transport" and Destination parts
			int pos = Address.IndexOf(":");
			// Address must contain a colon; with none, IndexOf gives -1 and Substring throws.
			// Example: "TCP:Host" gives process part "tcp" and destination "host".
			processPart = Address.Substring(0, pos).ToLower();
			afterColon = Address.Substring(pos + 1, Address.Length - (pos + 1));
			destPart = afterColon.ToLower();

			if (processPart.Length > 0 && destPart.Length > 0) 
			{
				lock(FRoutingTable) 
				{
					// First match in insertion order wins, so with duplicate rules the earliest
					// added one is used.
					for (int i = 0; i < FRoutingTable.Count; ++i) 
					{
						String Transport = FRoutingTable.Name(i);
		
						// check "Transport" part of destination:
						pos = Transport.IndexOf(":");
						String processRule = Transport.Substring(0, pos).ToLower();
		
						// Compare "Destination" parts of all routing rules... 
						String destRule = Transport.Substring(pos + 1, Transport.Length - (pos + 1)).ToLower();
		
						if (processPart.Equals(processRule))
						{
							// A "*" destination rule matches every destination for its transport.
							if ((destRule.Equals("*")) || (destPart.Equals(destRule)))
							{
								rresult = FRoutingTable.Value(i);
								break;
							}
						}
					}
				}
			}

			// Empty string means no rule matched or the address had an empty side.
			return rresult;
		}

		//! Clears the Routing Table.
		public void ClearRoutingRules() 
		{
			FRoutingTable.Clear();
		}      

		//!.
		public void SetRoutingRule(String Address, String RouteTo) 
		{
			// validate Address ...
			if (Address.Length == 0) return;
			int pos = Address.IndexOf(":");
			// A colon at index 0 or 1 is refused, so the transport part is at least two
			// characters.
			if (pos < 2 || pos > (Address.Length - 1)) return;


			// add rule into table!
			// !! it allows duplicity...
			lock(FRoutingTable) 
			{
				// An empty RouteTo deletes the rule instead of adding it.
				if (RouteTo.Length > 0) 
					FRoutingTable.Add(Address, RouteTo);
				else
					FRoutingTable.Remove(Address);
			}
		}

		//! Standard Constructor.
		// Delphi does not have component composition methods.
		public MCRouter(IContainer container) : this()
		{
			container.Add(this);
		}

		//! Constructor.
		public MCRouter() 
		{
			FRoutingTable = new StringList();
		}
	}
}

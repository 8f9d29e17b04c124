/*
 * Starts and stops the UDP receiver thread as the transport's active state changes. On activation
 * the thread is built suspended, given its sockets by Initialize, named and then started. On
 * deactivation it is told to stop, woken, joined and its receive socket closed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace MsgConnect
{
	/// <summary>
	/// The UDP transport: while active, its receiver thread takes the datagrams that arrive at
	/// MessengerAddress:MessengerPort (and at the multicast groups of MulticastList, given as
	/// "group|bind address|").
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(MCUDPTransport))]
	public class MCUDPTransport : MCSimpleTransport
	{
		private MCUDPReceiverThread FReceiverThread;
		protected internal List<string> FMulticastList = new List<string>();

		public MCUDPTransport()
		{
			DefaultTransportName = "UDP";
			MessengerAddress = "0.0.0.0";
			MessengerPort = 14583;
			ReuseServerPort = true;
			RoutingAllowed = true;
		}

		public string MessengerAddress { get; set; }

		public int MessengerPort { get; set; }

		public bool ReuseServerPort { get; set; }

		public bool RoutingAllowed { get; set; }

		public List<string> MulticastList
		{
			get { return FMulticastList; }
		}

		protected override bool DoSetActive()
		{
			if (FActive)
			{
				// The thread is created suspended so that Initialize sets up its sockets before
				// Execute can run.
				FReceiverThread = new MCUDPReceiverThread(true);
				FReceiverThread.Initialize(this);
				FReceiverThread.ThreadObj.Name = TransportName + "_Receiver";
				FReceiverThread.ThreadObj.Start();
			}
			else if (FReceiverThread != null)
			{
				FReceiverThread.Terminated = true;
				// The one-byte datagram, marked as carrying no message, wakes the thread blocked
				// on receive so it sees Terminated. Join then waits for it to exit before its
				// receive socket is closed.
				FReceiverThread.KickThread(false);
				FReceiverThread.ThreadObj.Join();
				FReceiverThread.FRecvSocket.Close(false);
				FReceiverThread = null;
			}
			return FActive;
		}
	}
}

/*
 * Wraps a .NET IPv4 socket for stream (TCP) or datagram (UDP) use and turns socket exceptions into
 * integer error codes. Init creates the socket, then Bind and Listen or ExtConnect move FState
 * forward, and Accept hands out new connected instances. Bind, Accept and a successful connect
 * copy the real end points back into the address fields through UpdateAddresses. Receive first
 * drains FIncomingBuf, which ReturnData fills, before reading the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace MsgConnect
{
	/// <summary>
	/// The plain TCP/UDP socket of the transports. The methods return 0 on success, otherwise the
	/// socket error code; a receive of 0 bytes with result 0 means the peer has closed.
	/// </summary>
	public class MCStdSocket : MCSocket
	{
		public override int Init(MCSocketType SocketType, bool AllocateSocket)
		{
			// With AllocateSocket false, FSocket_net is left as it is and only the state changes.
			if (AllocateSocket)
				FSocket_net = SocketType == MCSocketType.istStream
					? new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, ProtocolType.Tcp)
					: new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, ProtocolType.Udp);
			FState = MCSocketState.issInitialized;
			return 0;
		}

		/// <summary>
		/// A literal IP address is taken as is; anything else is resolved as a host name. An
		/// unresolvable name throws MCError, which the SocketException handlers of the callers do
		/// not catch.
		/// </summary>
		private IPAddress Address(string Name)
		{
			IPAddress Result;
			if (IPAddress.TryParse(Name, out Result))
				return Result;
			Result = ResolveAddr(Name);
			if (Result == null)
				throw new MCError(MCError.InvalidAddress);
			return Result;
		}

		// Reads the addresses of both ends back from the system socket.
		private void UpdateAddresses()
		{
			IPEndPoint Local = FSocket_net.LocalEndPoint as IPEndPoint;
			if (Local != null)
			{
				FLocalAddress = Local.Address.ToString();
				FLocalPort = Local.Port;
			}
			IPEndPoint Remote = null;
			// RemoteEndPoint throws on a socket with no peer, such as a bound or listening one, so
			// in that case only the local end is updated.
			try { Remote = FSocket_net.RemoteEndPoint as IPEndPoint; } catch (SocketException) { }
			if (Remote != null)
			{
				FRemoteAddress = Remote.Address.ToString();
				FRemotePort = Remote.Port;
			}
		}

		public override int Bind()
		{
			try
			{
				// With LocalPort 0 the system picks a port; UpdateAddresses then stores the port
				// actually bound.
				FSocket_net.Bind(new IPEndPoint(Address(LocalAddress), LocalPort));
				UpdateAddresses();
				FState = MCSocketState.issBound;
				return 0;
			}
			catch (SocketException e)
			{
				return e.ErrorCode;
			}
		}

		/// <summary>
		/// ReuseAddress affects only a later Bind, so this must be called before Bind.
		/// </summary>
		public override int ReusePort()
		{
			FSocket_net.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			return 0;
		}

		public override int Listen(int BackLog)
		{
			base.Listen(BackLog);
			try
			{
				FSocket_net.Listen(BackLog);
				FState = MCSocketState.issListening;
				return 0;
			}
			catch (SocketException e)
			{
				return e.ErrorCode;
			}
		}

		protected override MCSocket CreateAcceptingSocket()
		{
			return new MCStdSocket();
		}

		public override MCSocket Accept()
		{
			Socket Accepted;
			try
			{
				Accepted = FSocket_net.Accept();
			}
			catch (SocketException)
			{
				return null;
			}
			// The cast below requires CreateAcceptingSocket to return an MCStdSocket or a subclass
			// of it. Any accept failure above yields null rather than an error code.
			MCSocket Result = CreateAcceptingSocket();
			Result.FSocket_net = Accepted;
			Result.FState = MCSocketState.issConnected;
			Result.FDirection = MCSocketDir.isdIncoming;
			((MCStdSocket) Result).UpdateAddresses();
			return Result;
		}

		/// <summary>
		/// Connects to RemoteAddress:RemotePort within Timeout ms; the state is issConnected on
		/// success.
		/// </summary>
		public override int ExtConnect(MCSocket CtlSocket, int Timeout)
		{
			base.ExtConnect(CtlSocket, Timeout);
			try
			{
				FState = MCSocketState.issConnecting;
				IAsyncResult Connecting = FSocket_net.BeginConnect(new IPEndPoint(Address(RemoteAddress), RemotePort), null, null);
				// WaitOne returns false when Timeout ms pass first; closing the socket then
				// abandons the pending connect.
				if (!Connecting.AsyncWaitHandle.WaitOne(Timeout))
				{
					Close(true);
					return MCSockConst.WSAETIMEDOUT;
				}
				// When the connect failed, EndConnect throws its SocketException. The handler
				// below closes the socket and returns that exception's code.
				FSocket_net.EndConnect(Connecting);
				UpdateAddresses();
				FState = MCSocketState.issConnected;
				return 0;
			}
			catch (SocketException e)
			{
				Close(true);
				return e.ErrorCode;
			}
		}

		public override void FinishAsyncConnect()
		{
		}

		public override void Close(bool Forced)
		{
			if (FSocket_net != null)
			{
				if (Forced)
					FSocket_net.LingerState = new LingerOption(true, 0);
				FSocket_net.Close();
				FSocket_net = null;
			}
			FState = MCSocketState.issNotASocket;
		}

		public override int Send(byte[] Data, int Offset, int DataLen, out int Sent)
		{
			return IntSend(Data, Offset, DataLen, out Sent);
		}

		public override int IntSend(byte[] Data, int Offset, int DataLen, out int Sent)
		{
			SocketError Error;
			Sent = FSocket_net.Send(Data, Offset, DataLen, SocketFlags.None, out Error);
			// SocketError.Success is 0, so this keeps the class's rule of 0 on success.
			return (int) Error;
		}

		/// <summary>
		/// Receives first what ReturnData has put back, then from the socket.
		/// </summary>
		public override int Receive(byte[] Data, int Offset, int DataLen, out int Received)
		{
			// Buffered bytes are served alone, without also reading the socket. Example: 10 bytes
			// put back and DataLen 4 give 4 bytes; the other 6 are moved to the front and Len
			// becomes 6.
			if (FIncomingBuf.Len > 0)
			{
				Received = Math.Min(DataLen, FIncomingBuf.Len);
				Array.Copy(FIncomingBuf.Data, 0, Data, Offset, Received);
				Array.Copy(FIncomingBuf.Data, Received, FIncomingBuf.Data, 0, FIncomingBuf.Len - Received);
				FIncomingBuf.Len -= Received;
				return 0;
			}
			return IntReceive(Data, Offset, DataLen, out Received);
		}

		public override int IntReceive(byte[] Data, int Offset, int DataLen, out int Received)
		{
			SocketError Error;
			Received = FSocket_net.Receive(Data, Offset, DataLen, SocketFlags.None, out Error);
			return (int) Error;
		}

		/// <summary>
		/// Puts received bytes back, to be received again before new ones.
		/// </summary>
		public override void ReturnData(byte[] Data, int Offset, int DataLen)
		{
			// The buffer grows to exactly the needed size. New bytes go after those already
			// waiting, so bytes put back in two calls come out in call order.
			if (FIncomingBuf.Data.Length < FIncomingBuf.Len + DataLen)
				Array.Resize(ref FIncomingBuf.Data, FIncomingBuf.Len + DataLen);
			Array.Copy(Data, Offset, FIncomingBuf.Data, FIncomingBuf.Len, DataLen);
			FIncomingBuf.Len += DataLen;
		}

		public override int SendTo(byte[] Data, int DataLen, out int Sent, string RemoteAddress, int RemotePort)
		{
			Sent = 0;
			try
			{
				// Sends the first DataLen bytes of Data; there is no offset.
				Sent = FSocket_net.SendTo(Data, DataLen, SocketFlags.None, new IPEndPoint(Address(RemoteAddress), RemotePort));
				return 0;
			}
			catch (SocketException e)
			{
				return e.ErrorCode;
			}
		}

		public override int ReceiveFrom(byte[] Data, int DataLen, out int Received, out string RemoteAddress, out int RemotePort)
		{
			// The end point starts as an IPv4 one to match the socket's family; ReceiveFrom
			// replaces it with the sender's.
			EndPoint From = new IPEndPoint(IPAddress.Any, 0);
			Received = 0;
			RemoteAddress = null;
			RemotePort = 0;
			try
			{
				Received = FSocket_net.ReceiveFrom(Data, DataLen, SocketFlags.None, ref From);
				RemoteAddress = ((IPEndPoint) From).Address.ToString();
				RemotePort = ((IPEndPoint) From).Port;
				return 0;
			}
			catch (SocketException e)
			{
				return e.ErrorCode;
			}
		}

		public override int AddToMulticastSrv(string GroupAddress, string BindAddress)
		{
			// Joins GroupAddress on the interface with BindAddress. A failure throws instead of
			// returning a code.
			FSocket_net.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership,
				new MulticastOption(Address(GroupAddress), Address(BindAddress)));
			return 0;
		}

		public override int AddToMulticastCli(string BindAddress, byte TTL, bool Loop)
		{
			// Sets the outgoing interface, the hop limit and whether this host receives its own
			// datagrams. TTL is widened to int because the option takes an integer.
			FSocket_net.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, Address(BindAddress).GetAddressBytes());
			FSocket_net.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, (int) TTL);
			FSocket_net.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, Loop);
			return 0;
		}
	}
}

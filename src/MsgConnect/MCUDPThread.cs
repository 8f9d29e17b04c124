using System;
using System.Threading;

namespace MsgConnect
{
	/// <summary>
	/// Summary description for MCUDPThread.
	/// </summary>
	public class MCUDPThread
	{
		/// <summary>
		/// Worker for datagram sockets; Execute is meant to be overridden with the receive loop.
		/// </summary>
		protected internal Thread ThreadObj;
		protected internal bool Terminated;
		protected MCUDPTransport Owner;

		protected internal MCSocket FSocket;
		protected internal MCSocket FKickSocket;		
		
		public MCUDPThread(bool suspended) 
		{
			ThreadStart start = new ThreadStart(this.Execute);
			ThreadObj=new Thread(start);			
			Terminated = false;
			if (!suspended)
			{
				// A suspended thread must be started by the caller after Initialize, otherwise
				// Execute would run with no sockets.
				ThreadObj.Start();     
			}
		}

		public virtual void Initialize(MCUDPTransport Owner)
		{
			this.Owner = Owner;

			// prepare main socket
			FSocket = new MCStdSocket();
			// Port 0 lets the system choose a free port; KickThread reads the chosen port back
			// from LocalPort.
			FSocket.LocalPort=0;
			FSocket.LocalAddress = "0.0.0.0";
			MCSockConst.WinsockErrorCheck(FSocket.Init(MCSocketType.istDatagram));
			MCSockConst.WinsockErrorCheck(FSocket.Bind());

			FKickSocket = new MCStdSocket();
			MCSockConst.WinsockErrorCheck(FKickSocket.Init(MCSocketType.istDatagram));

		}
		
		internal void KickThread(bool MessageFlag)
		{
			// One byte sent to our own socket wakes the thread blocked on receive; 1 marks that a
			// message is waiting, 0 does not.
			Byte[] B = new Byte[1];
			if (MessageFlag) 
				B[0] = (byte) 1;
			else 
				B[0] = (byte) 0;
			int SentBytes;
			// Kick Thread
			FKickSocket.SendTo(B, 1, out SentBytes, "127.0.0.1", FSocket.LocalPort);			
		}

		/// <summary>
		/// Returns <code>true</code> value if the "S" string contains 
		/// valid remote address format in form "host:port".
		/// If the address is valid, its host is returned in "IP" parameter
		/// and port is returned in "Port" parameter...
		/// </summary>
		/// <param name="S">Origin/incomming address to parse</param>
		/// <param name="IP">Parsed remote host</param>
		/// <param name="Port">Parsed remote port</param>
		/// <returns>Returns <code>true</code> value if the "S" is valid remote address</returns>
		public static bool ParseRemoteAddr(String S, out String IP, out int Port) 
		{
			IP = "";
			Port = 0;

			if (S == null)
				return false;

			// Splits at the first colon; a non-numeric port makes Int32.Parse throw instead of
			// returning false.
			int ColonPos = S.IndexOf(":", 0);
			if (ColonPos != -1) {
				IP = S.Substring(0, ColonPos);
				Port = Int32.Parse(S.Substring(ColonPos + 1));
				return true;
			}
			return false;
		}

		~MCUDPThread() {
			ThreadObj = null;
			if (FSocket != null)
				FSocket.Close(false);			
			FSocket = null;
			if (FKickSocket != null)
				FKickSocket.Close(false);
			FKickSocket = null;
			}

		public virtual void Execute() {
			}
	}
}

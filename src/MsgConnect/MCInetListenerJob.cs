/*
 * Runs the accept loop of an Internet transport as a socket job. Initialize must come first: it
 * binds the listening socket to the owner's messenger address and port, optionally with port
 * reuse, and starts listening. Run then sets ListeningEvent, which releases WaitListening, and
 * waits over and over, up to half a second each time, on the job's control socket and the listener
 * together. Each accepted socket becomes a new transport job and connection entry, added to the
 * owner's connection list and posted to the owner's thread pool. Data on the control socket ends
 * the loop.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Net.Sockets;
using Microsoft.Win32;

namespace MsgConnect
{
	/// <summary>
	/// Summary description for MCInetListenerJob.
	/// </summary>
	internal class MCInetListenerJob: MCSocketJob
	{
		#region Fields
		protected MCInetTransport FOwner;
		#endregion // Fields
		#region Wrapper views to protected fields
		public MCInetTransport Owner
		{
			get
			{
				return FOwner;
			}
			set
			{
				FOwner = value;
			}
		}
		#endregion // Wrapper views to protected fields
		#region Constructors, Destructors
		public MCInetListenerJob()
		{
			ListeningEvent = new System.Threading.AutoResetEvent(false);
		}

		~MCInetListenerJob()
		{
			if(Listener != null)
				Listener.Close(false);
			Listener = null;
			ListeningEvent = null;
		}

		#endregion // Constructors, Destructors
		#region Methods
		protected bool AcceptConnection()
		{
			if(Listener.State != MCSocketState.issListening)
				return false;
			
			MCSocket NewConnection = Listener.Accept();
			
			if(NewConnection != null)
			{
				MCInetConnectionEntry Entry;
				MCInetTransportJob Job;

				// Wrapper to set lock!
				System.Collections.ArrayList csLock1 = Owner.FConnections;
				// The owner's connection list is locked, so the new entry is added and its job
				// posted as one step for other code that locks that list.
				System.Threading.Monitor.Enter(csLock1);
				try
				{
					Job = FOwner.CreateTransportJob();
					Job.Owner = FOwner;
					Job.Initialize(NewConnection, FOwner.CreateConnectionEntry());
					Entry = Job.Entry;
					Entry.RemoteAddress = NewConnection.RemoteAddress + ":" + NewConnection.RemotePort.ToString();
					Entry.LastActionTime = DateTime.Now.Ticks;
					Entry.ProcessingJob = Job;
					Owner.FConnections.Add(Entry);
					//Post job into queue, where it gets run, thus calling Run!
					FOwner.FThreadPool.PostJob(Job);

				}
				finally
				{
					System.Threading.Monitor.Exit(csLock1);
				}

				return true;
			}
			return false;
		}
		#endregion // Methods
		#region Overrides
		public override void Run()
		{
			ListeningEvent.Set();
			try
			{
				while(!getTerminated())
				{
					try
					{
						ArrayList ReceiveList = new ArrayList(2);
						ReceiveList.Add(FSocket.Socket);
						ReceiveList.Add(Listener.Socket);
						// Select leaves only readable sockets in the list; the timeout is in
						// microseconds, 500000 being half a second, so termination is checked at
						// least that often.
						System.Net.Sockets.Socket.Select(ReceiveList, null, null, 500000);
						if(getTerminated())
							break;
						int SocketCount;
						SocketCount = ReceiveList.Count;
						if(SocketCount == 0)
							continue;

						// Data on the control socket means the job has to stop.
						if(ReceiveList.Contains(FSocket.Socket))
						{
							// Reads the pending byte off the control socket before the job
							// returns.
							MCSocket.PopFromCtlSocket(FSocket);
							return;
						}

						// At this point, the only socket in the receive queue left is
						// Listener.Socket, thus if an error occurs, the listener has failed:
						if(!AcceptConnection())
						{
							// A failed accept closes the listener and ends the job.
							if (Listener != null)
								Listener.Close(true);
							return;
						}
					} 
					catch (SocketException)
					{
					}
					catch (Exception)
					{
					}
				}
			}
			finally
			{
				// Runs on every exit path, so the listener is closed and released whenever Run
				// returns.
				Listener.Close(false);
				Listener = null;
			}
		}

		// ACCEPT
		public override void Initialize(MCSocket ASocket)
		{
			
			base.Initialize (ASocket);
			Listener = ASocket;
			Listener.LocalAddress = Owner.MessengerAddress;
			Listener.LocalPort = Owner.MessengerPort;
			MCSockConst.WinsockErrorCheck(Listener.Init(MCSocketType.istStream));
			if (Owner.ReuseServerPort)
				MCSockConst.WinsockErrorCheck(Listener.ReusePort());
			MCSockConst.WinsockErrorCheck(Listener.Bind());
			// Allows a backlog of 5 pending connections.
			MCSockConst.WinsockErrorCheck(Listener.Listen(5));
		}
		#endregion // Overrides

		
		/// <summary>
		/// Created unsignalled in the constructor; as an AutoResetEvent it releases one
		/// WaitListening call per Set.
		/// </summary>
		protected System.Threading.AutoResetEvent ListeningEvent;
		public void WaitListening() { ListeningEvent.WaitOne(); }
		protected internal MCSocket Listener;
	}
}

/*
 * Runs one Internet connection of the messaging transport. Run sends outgoing connections to
 * ClientExecute, which connects, retries and reconnects, and incoming ones to ServerExecute, which
 * serves a single session. Both hand the live session to PerformRecvSend. It picks the next
 * message from the per-connection FOutgoingQueue, frames it in PrepareMessageForSending, throttles
 * reads and writes by the owner's speed limits and waits with Socket.Select. Completed incoming
 * frames are parsed by MessageReceivedCompletely2 and handed to a handler chosen by message state.
 * The entry, this queue and the owner are shared across threads; they are locked in the order
 * owner, entry, queue, and released around callbacks into the owner.
 */
using System;
using System.Threading;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Collections;

namespace MsgConnect
{
	/// <summary>
	/// Transport job for inet transport.
	/// </summary>
	internal abstract class MCInetTransportJob: MCSocketJob
	{
		/// <summary>
		/// Holds MCMessageInfo items waiting to be sent, and sent requests still waiting for their
		/// reply. Code here locks the list itself before each access; when the entry or owner is
		/// also locked, those are taken first.
		/// </summary>
		protected ArrayList FOutgoingQueue = new ArrayList(); 
		public ArrayList OutgoingQueue
		{
			get
			{
				return FOutgoingQueue;
			}
		}

		protected bool	FIsReceiving;
		protected bool	FIsSending;
		protected MCInetConnectionEntry FEntry;

		public MCInetConnectionEntry Entry
		{
			get
			{
				return FEntry;
			}
			set
			{
				FEntry = value;
			}
		}
		
		public bool IsReceiving
		{
			get
			{
				return FIsReceiving;
			}
			set 
			{
				FIsReceiving=value;
				// Ending a receive also clears the expected size in the entry, so IsMessageFetched
				// cannot match a stale size against the next frame's stream.
				if (!value && FEntry!=null)
					FEntry.MsgSize=0;
			}
		}

		public bool IsSending
		{
			get
			{
				return FIsSending;
			}
			set 
			{
				FIsSending=value;
			}
		}

		/// <summary>
		/// Allocated by AdjustBufferSize; the two size fields mirror their lengths and cap each
		/// read or write quantum computed in PerformRecvSend.
		/// </summary>
		protected byte[] FIncomingBuffer;
		protected byte[] FOutgoingBuffer;
		protected int	FIncomingBufferSize;
		protected int	FOutgoingBufferSize;
		/// <summary>
		/// These are in bytes per second, and 0 means that direction is not throttled at all.
		/// </summary>
		protected int	FIncomingSpeedLimit;
		protected int	FOutgoingSpeedLimit;

		//FIncomingSpeedLimit, FOutgoingSpeedLimit - read from MCInetTransport for each connection
		protected int	FblInSessionStartTime;
		/// <summary>
		/// Throttling state. Session start times are set on connect and message start times when a
		/// new message begins. The Transferred counters are compared with elapsed time multiplied
		/// by the limit. The Sec counters and NextTime values hold the strict per-second window.
		/// FblToRecv and FblToSend are the byte quotas for the current pass.
		/// </summary>
		protected int	FblOutSessionStartTime;
		protected int	FblInMsgStartTime;
		protected int	FblOutMsgStartTime;
		internal long	FblInSessionTransferred;
		internal long	FblOutSessionTransferred;
		internal long	FblInMsgTransferred;
		internal long	FblOutMsgTransferred;
		internal long	FblInSecTransferred;
		internal long	FblOutSecTransferred;
		internal int	FblInNextTime;
		internal int	FblOutNextTime;
		internal int	FblToRecv;
		internal int	FblToSend;

		/// <summary>
		/// TickCount of the last send or receive; PerformRecvSend measures the idle timeout from
		/// it.
		/// </summary>
		internal	int FActivityTime;
		internal	int FLastMsgSendTime;
		internal	int FLastMsgRecvTime;
		/// <summary>
		/// States recorded after the last completed send or receive; they are passed to
		/// ChangeLastSendTime and ChangeLastRecvTime.
		/// </summary>
		internal	MCMessageState FLastMsgSendState;
		internal	MCMessageState FLastMsgRecvState;

		/// <summary>
		/// Socket carrying message data. FSocket is watched alongside it in Select and drained with
		/// PopFromCtlSocket when readable.
		/// </summary>
		public MCSocket Transporter
		{
			get
			{
				return FTransporter;
			}
			set
			{
				if (FTransporter!=value)
					FTransporter = value;
			}
		}
		protected MCSocket FTransporter;

		/// <summary>
		/// Transport that owns this job. It supplies settings, transformers and the shared outgoing
		/// queue, plus the callbacks for received, replied and failed messages.
		/// </summary>
		public MCInetTransport Owner
		{
			get
			{
				return FOwner;
			}
			set
			{
				FOwner=value;
			}
		}
		protected MCInetTransport FOwner;

		// internal
		protected int	FServerRequestTime;
		/// <summary>
		/// Set by InitializeConnection from the connected event's decision; FinalizeConnection
		/// raises the disconnect event only when it is true.
		/// </summary>
		protected bool FWasConnected;

		/// <summary>
		/// Hooks for subclasses. ClientConnect calls SetTransporterAddress before connecting.
		/// PostConnectionStep runs once after a connection is set up, and false abandons it.
		/// UpdateConnectionContext runs at the start of every PerformRecvSend pass. ReceiveData and
		/// SendData move bytes and return false when the connection is closed.
		/// </summary>
		protected abstract void SetTransporterAddress(ref MCInetConnectionEntry Ent, ref MCSocket Transp);
		protected abstract bool PostConnectionStep();
		protected abstract void UpdateConnectionContext();
		protected abstract bool ReceiveData();
		protected abstract bool SendData();

		/// <summary>
		/// Starts with no connection history and 8192-byte buffers in both directions.
		/// </summary>
		public MCInetTransportJob()
		{
			FWasConnected = false;
			FIncomingBuffer = null;
			FOutgoingBuffer = null;
			FIncomingBufferSize = 0;
			FOutgoingBufferSize = 0;
			FblInSecTransferred=0;
			FblOutSecTransferred=0;
			FblInNextTime=0;
			FblOutNextTime=0;
			AdjustBufferSize(8192, 8192);
		}

		/// <summary>
		/// On finalization the transporter is closed with false, the same call FinalizeJob makes.
		/// </summary>
		~MCInetTransportJob()
		{
			if (FTransporter!=null)
			{
				FTransporter.Close(false);
				FTransporter = null;	//destroying socket delayed until last use
			}
		}

		/// <summary>
		/// The given socket becomes both the base class socket and the transporter, and the entry
		/// becomes this job's connection entry.
		/// </summary>
		public virtual void Initialize(MCSocket Socket, MCInetConnectionEntry Entry)
		{
			base.Initialize(Socket);
			FTransporter = Socket;
			FEntry = Entry;
		}

		/// <summary>
		/// Allocates fresh arrays, so anything the old buffers held is lost, and resets both
		/// per-pass quotas to the full buffer size.
		/// </summary>
		protected internal void AdjustBufferSize(int Incoming, int Outgoing)
		{
			FIncomingBufferSize=Incoming;
			FIncomingBuffer = new byte[Incoming];

			FOutgoingBufferSize=Outgoing;
			FOutgoingBuffer = new byte[Outgoing];

			FblToSend=FOutgoingBufferSize;
			FblToRecv=FIncomingBufferSize;
		}

		/// <summary>
		/// PerformRecvSend multiplies elapsed milliseconds by these limits and divides by 1000, so
		/// they are bytes per second.
		/// </summary>
		protected internal void AdjustSpeedLimits(int Incoming, int Outgoing)
		{
			FIncomingSpeedLimit=Incoming;
			FOutgoingSpeedLimit=Outgoing;
		}

		// UTILITY FUNCTIONS
		/// <summary>
		/// returns true if remote sender sends a port number in his address
		/// </summary>
		public static bool ParseRemoteAddr(string S, out uint ClientID, out uint ConnID, out string IP, out int Port)
		{
			bool Result;
			int j;
			int k;

			Result = false;

			IP = "";
			Port = 0;
			ClientID = 0;
			ConnID = 0;

			// All outputs default to empty or zero, and a null string returns false with nothing
			// parsed.
			if (S == null)
				return Result;

			string sClientID="";

			// k is the last colon and j the first; when they differ there are at least two colons,
			// and the text after the last one is the port.
			k = S.LastIndexOf(':',S.Length-1);
			if (k != -1) 
			{
				j = S.IndexOf(':', 0);
				if (j != k)
				{
					// jj looks for a second colon; if that is already the last one, the client
					// part has no ConnID. Example: "5:7:H:80" gives jj=3, client part "5:7", IP
					// "H", port 80, while "5:H:80" gives jj=j=1, client part "5", IP "H", port 80.
					int jj = S.IndexOf(':', j + 1, S.Length - j - 1);
					if (jj == k)
					{
						jj = j;
					}
					sClientID = S.Substring(0, jj);
					IP = S.Substring(0, k);
					IP = IP.Remove(0, jj+1);
					Port = int.Parse(S.Substring(k+1,S.Length-k-1));
					Result = true;
				} else if (S.Length-1 == k)
					sClientID=S.Substring(0,j);
				else
				{
					// With exactly one colon, a trailing colon ("5:") leaves only a client part
					// and returns false. Otherwise the text is read as IP and port, so "H:80"
					// gives IP "H", port 80 and no IDs.
					IP = S.Substring(0, k);
					Port = int.Parse(S.Substring(k + 1, S.Length - k - 1));
					Result = true;
				 }
			} else
				sClientID = (string)S.Clone();
			// The client part splits at ':' or, when there is none, at a backslash; "5:7" and
			// "5\\7" both give ClientID 5 and ConnID 7. uint.Parse and int.Parse throw on
			// non-numeric pieces, so malformed text raises an exception rather than returning
			// false.
			if (sClientID.Length > 0)
			{
				j=sClientID.IndexOf(':');
				if (j != -1) 
				{
					if (j>0)
					{
						ClientID = uint.Parse(sClientID.Substring(0,j));
					}
					if (j<sClientID.Length)
					{
						ConnID = uint.Parse(sClientID.Substring(j+1,sClientID.Length-j-1));
					}
				} 
				else 
				{
					j = sClientID.IndexOf('\\');
					if (j==-1)
					{
						ClientID = uint.Parse(sClientID);
					}
					else if (j>0)
					{
						ClientID = uint.Parse(sClientID.Substring(0,j));
					}
					if (j<sClientID.Length)
					{
						ConnID = uint.Parse(sClientID.Substring(j+1,sClientID.Length-j-1));
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Only incoming connections are checked. The entry's compression, encryption and seal IDs
		/// are reset first. Each nonzero header ID is accepted only if the owner has that
		/// transformer and its GetID() matches; a missing or different transformer sets
		/// RejectedTransformer and the method returns false. A zero ID means that step is unused
		/// and is never rejected, and outgoing connections always return true.
		/// </summary>
		protected bool IsTransformerOK(ref MCInetHeader Header)
		{
			if (MCSocketDir.isdIncoming==FTransporter.Direction)
			{
				Entry.CompressID=0;
				Entry.EncryptID=0;
				Entry.SealID=0;
				Entry.RejectedTransformer=false;

				if (Header.dwCompressID!=0)
				{
					if (FOwner.Compressor!=null)
						if (Owner.Compressor.GetID()==Header.dwCompressID)
							Entry.CompressID=Header.dwCompressID;
						else 
							Entry.RejectedTransformer=true;
					else 
						Entry.RejectedTransformer=true;
				}
			
				if (Header.dwEncryptID!=0)
				{
					if (Owner.Encryptor!=null)
						if (Owner.Encryptor.GetID()==Header.dwEncryptID)
							Entry.EncryptID=Header.dwEncryptID; 
						else 
							Entry.RejectedTransformer=true;
					else 
						Entry.RejectedTransformer=true;
				}

				if (Header.dwSealID!=0)
				{
					if (Owner.Sealer!=null)
						if (Owner.Sealer.GetID()==Header.dwSealID)
							Entry.SealID=Header.dwSealID;
						else 
							Entry.RejectedTransformer=true;
					else 
						Entry.RejectedTransformer=true;
				}
				return !Entry.RejectedTransformer;
			}
			else 
				return true;
		}

		/// <summary>
		/// Called after every SendData pass, but it acts only once the outgoing stream has been
		/// read to its end. It then resets the attempt counter and Entry.Info and dequeues the
		/// message, unless it is a first-time request whose reply HandleReply will match by OrigID.
		/// It also closes the stream and ends sending. Exceptions are swallowed, returning whatever
		/// Result held.
		/// </summary>
		public bool MessageSentCompletely()
		{
			bool Result = false;
			MCMessageInfo OldInfo;

			try
			{
				Monitor.Enter(Entry);
				try
				{
					Result=(Entry.FOutgoingStream!=null) && (Entry.FOutgoingStream.Length==Entry.FOutgoingStream.Position);
					if (Result)
					{
						// important. might need to disconnect if fail
						Entry.Attempt=0;

						OldInfo = Entry.Info;
						Entry.Info = null;	// must do it now

						try
						{
							if (OldInfo!=null)
							{			
								OldInfo.Sent=true;
								FLastMsgSendState=OldInfo.OldState;
								// Such a request keeps its imsWaiting state and Sent is true, so
								// GetMessageForDelivery and AreRequestsInQueue both pass over it;
								// requests with Intermed set are dequeued like other messages.
								if (OldInfo.OldState==MCMessageState.imsDispatching && OldInfo.IsSendMsg && !OldInfo.Intermed)
								{
									// the request stays in the queue until its reply is received
									OldInfo = null;
								} 
								else 
								{
									// remove from the queue
									Monitor.Enter(FOutgoingQueue);
									try
									{
										FOutgoingQueue.Remove(OldInfo);
									}
									finally
									{
										Monitor.Exit(FOutgoingQueue);
									}
								}
							}
						}
						finally
						{
							if (Entry.FOutgoingStream != null)
							{
								Entry.FOutgoingStream.Close();
								// Temporary-file streams, used by PrepareMessageForSending for
								// large frames, are deleted by name once closed.
								if (Entry.FOutgoingStream.GetType()==typeof(TTempFileStream))
									File.Delete(((FileStream)Entry.FOutgoingStream).Name);
								Entry.FOutgoingStream=null;
							}
							// Clearing IsSending lets the next PerformRecvSend pass prepare
							// another message.
							IsSending = false;
						}
					}
				}
				finally
				{
					Monitor.Exit(Entry);
				}
				
			}
			catch
			{
			}
			return Result;
		}

		/// <summary>
		/// Subclasses return true to have PerformRecvSend put an empty request at the head of the
		/// queue on the current pass.
		/// </summary>
		protected virtual bool IsRequestNeeded()
		{
			return false;
		}

		/// <summary>
		/// Both stamp FActivityTime, which the idle timeout in PerformRecvSend measures from.
		/// </summary>
		protected virtual void ChangeLastSendTime(MCMessageState state)
		{
			FActivityTime = System.Environment.TickCount;
			FLastMsgSendTime=FActivityTime;
		}

		protected virtual void ChangeLastRecvTime(MCMessageState state)
		{
			FActivityTime = System.Environment.TickCount;
			FLastMsgRecvTime=FActivityTime;
		}

		/// <summary>
		/// Waits up to ms milliseconds for FSocket to become readable, so a signal can cut a retry
		/// pause short. Select takes microseconds, hence the multiplication by 1000.
		/// </summary>
		protected void WaitForSignal(uint ms)
		{
			ArrayList ListR = new ArrayList(4);
			ListR.Clear();
			ListR.Add(FSocket.Socket);
			System.Net.Sockets.Socket.Select(ListR, null, null, (int)ms*1000);
		}

		/// <summary>
		/// Copies the owner's SOCKS and web-tunnel settings to the transporter, connects, then runs
		/// AfterConnection and InitializeConnection. A nonzero AfterConnection result or a refused
		/// connected event closes the socket. Returns true only for a connected, accepted socket;
		/// any exception yields false.
		/// </summary>
		private bool ClientConnect()
		{
			SetTransporterAddress(ref FEntry, ref FTransporter);

			try
			{
				FTransporter.UseSocks=FOwner.UseSocks;
				FTransporter.SocksAuthentication = FOwner.SocksAuthentication;
				FTransporter.SocksPassword = FOwner.SocksPassword;
				FTransporter.SocksUserCode = FOwner.SocksUserCode;
				FTransporter.SocksPort = FOwner.SocksPort;
				FTransporter.SocksResolveAddress = FOwner.SocksResolveAddress;
				FTransporter.SocksServer = FOwner.SocksServer;
				FTransporter.SocksPort = FOwner.SocksPort;
				FTransporter.SocksVersion= FOwner.SocksVersion;
				FTransporter.UseWebTunneling = FOwner.UseWebTunneling;
				FTransporter.WebTunnelAddress = FOwner.WebTunnelAddress;
				FTransporter.WebTunnelPort = FOwner.WebTunnelPort;
				FTransporter.WebTunnelAuthentication = FOwner.WebTunnelAuthentication;
				FTransporter.WebTunnelUserId = FOwner.WebTunnelUserId;
				FTransporter.WebTunnelPassword = FOwner.WebTunnelPassword;

				int TimeOut = FOwner.ConnectionTimeout;
				if (TimeOut==0)
					TimeOut = 30000; // default
				
				// The 30000 default applies only to ExtConnect; AfterConnection receives
				// ConnectionTimeout unchanged, even when it is 0.
				FTransporter.ExtConnect(FSocket, TimeOut);
				if (MCSocketState.issConnected==FTransporter.State)
				{
					if (FTransporter.AfterConnection(FSocket, FOwner.ConnectionTimeout)!=0)
					{
						FTransporter.Close(true);
					}
					if (MCSocketState.issConnected==FTransporter.State)
					{
						if (!InitializeConnection())
						{
							FTransporter.Close(true);
						}
						else
						{
							return true;
						}
					}
				}
			}
			catch(Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Returns the first queued message that may go out now, without removing it. Before the
		/// entry has a ClientID only empty requests qualify; afterwards replies, failures,
		/// dispatched messages and both empty packet kinds do. Messages in imsWaiting are never
		/// chosen, so a message in flight is not picked twice.
		/// </summary>
		protected MCMessageInfo GetMessageForDelivery()
		{
			MCMessageInfo Result=null;
			int i;
			MCMessageInfo MCMI;

			Monitor.Enter(FOutgoingQueue);
			try{
				for(i=0; i<FOutgoingQueue.Count; i++) 
				{
					MCMI=(MCMessageInfo)FOutgoingQueue[i];
					if (FEntry.ClientID!=0)
					{
						if ((MCMessageState.imsComplete==MCMI.State) || (MCMessageState.imsFailed==MCMI.State) || (MCMessageState.imsDispatching==MCMI.State) || (MCMessageState.imsEmptyRequest==MCMI.State) || (MCMessageState.imsEmptyReply==MCMI.State))
						{
							Result = MCMI;
							break;
						}
					}
					else
					{
						if (MCMessageState.imsEmptyRequest==MCMI.State)
						{
							Result = MCMI;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(FOutgoingQueue);
			}
			return Result;
		}

		/// <summary>
		/// Only when no message is in progress, takes the next deliverable one and marks it
		/// imsWaiting. Its former state goes into OldState for PrepareMessageForSending and for the
		/// cleanup in ClientExecute and ServerExecute.
		/// </summary>
		private bool SetMessageForSending()
		{
			if (FEntry.Info==null)
			{
				lock(FEntry)
				{
					FEntry.Info = GetMessageForDelivery();
					if (FEntry.Info!=null)
					{
						FEntry.Info.OldState=FEntry.Info.State;
						FEntry.Info.State = MCMessageState.imsWaiting;
					}
				}
			}
			return FEntry.Info!=null;
		}
		
		// called from client. all messages sent already?
		private bool AreRequestsInQueue()
		{
			int i;
			MCMessageInfo MCMI;
			
			Monitor.Enter(FOutgoingQueue);
			try
			{
				// True as soon as any queued message has not been fully sent; requests kept only
				// for their replies have Sent set and do not count.
				for(i=0; i<FOutgoingQueue.Count; i++) 
				{
					MCMI=(MCMessageInfo)FOutgoingQueue[i];
					if (!MCMI.Sent)
					{
						return true;
					}
				}
			}
			finally
			{
				Monitor.Exit(FOutgoingQueue);
			}
			return false;
		}

		/// <summary>
		/// A frame is complete when the incoming stream holds exactly Entry.MsgSize bytes; a size
		/// of 0 means no size is known yet.
		/// </summary>
		private bool IsMessageFetched()
		{
			Stream AStream;
			bool Result;
			AStream = Entry.IncomingStream;
			Result = (AStream != null) && (Entry.MsgSize>0) && (AStream.Length==Entry.MsgSize);
			return Result;
		}

		/// <summary>
		/// offset points at the zero byte that ends the sender address. After it come the
		/// transaction command byte and three Int32-length-prefixed ASCII strings: RecvPath,
		/// RouteTo and DQueue, matching what PrepareMessageForSending writes. Example: bytes 0 and
		/// 3, then three zero lengths, give TransactCmd 3 and three empty strings.
		/// </summary>
		private bool ParseRoutingstrings(byte[] s, int offset, out byte TransactCmd, out string RouteTo, out string RecvPath, out string DQueue)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(s, offset+1, s.Length-offset-1));
			TransactCmd = r.ReadByte();
			offset =  r.ReadInt32();
			RecvPath = System.Text.Encoding.ASCII.GetString(r.ReadBytes(offset),0,offset);
			offset =  r.ReadInt32();
			RouteTo = System.Text.Encoding.ASCII.GetString(r.ReadBytes(offset),0,offset);
			offset =  r.ReadInt32();
			DQueue = System.Text.Encoding.ASCII.GetString(r.ReadBytes(offset),0,offset);
			return true;
		}

		/// <summary>
		/// Reads the complete frame from its start: the 20-byte header, an Int32 size, then that
		/// many bytes holding the sender address, a zero byte and the routing block. The address is
		/// the ASCII text before the first zero byte; if there is none, the whole block is the
		/// address and the routing outputs stay null. A size of 0 or less, or one not below
		/// MaxMsgSize plus 8192 (capped against overflow), leaves S empty.
		/// </summary>
		private bool ReadHeader(out MCInetHeader Header, ref string S, out byte TransactCmd, out string RouteTo, out string RecvPath, out string DQueue)
		{
			Stream AStream;
			BinaryReader ABinary;
			int i;
			byte[] s;
			int S_Size;

			DQueue=null;
			RouteTo=null;
			RecvPath=null;
			DQueue=null;

			TransactCmd = 0;
	
			AStream = Entry.IncomingStream;
			ABinary = new BinaryReader(AStream, System.Text.Encoding.Default);

			Header = ReadHeader(AStream);
			S_Size = ABinary.ReadInt32();
			if ((S_Size>0)&&(S_Size<System.Math.Min(Int32.MaxValue-8192, FOwner.MaxMsgSize)+8192))
			{
				s = new byte[S_Size];
				s = ABinary.ReadBytes(S_Size);
				for (i=0;i<S_Size;i++)
				{
					if (s[i]==0)
					{
						if (!ParseRoutingstrings(s, i, out TransactCmd, out RouteTo, out RecvPath, out DQueue))
							return false;
						S = System.Text.Encoding.ASCII.GetString(s, 0, i);
						return true;
					}
				}
				S=System.Text.Encoding.ASCII.GetString(s, 0, i);
			} 
			else 
			{
				 S="";
			}
		
			return true;
		}

		/// <summary>
		/// Keeps the address as received in OriginalSMsg and rewrites S as
		/// ClientID:ConnID[:IP:port] using this entry's IDs, which also becomes
		/// Entry.RemoteAddress. An entry without a ClientID adopts the sender's, or gets a new
		/// unique one when the sender sent 0.
		/// </summary>
		private bool UpdateEntry(ref string S, ref string OriginalSMsg)
		{
			uint DestClientID;
			uint DestConnID;
			int UsePort;
			string IP;

			OriginalSMsg = (string)S.Clone();

			bool HasPort = ParseRemoteAddr(S, out DestClientID, out DestConnID, out IP, out UsePort);

			if (DestClientID != 0)
			{
				if(Entry.ClientID == 0)
				{
					Entry.ClientID = DestClientID;
				}
			}
			else if(Entry.ClientID == 0)
			{
				Entry.ClientID = MCMessenger.CreateUniqueID();
			}

			S=null;
			if (HasPort)
			{
				if (IP.CompareTo("0.0.0.0")!=0)
				{
					S=Entry.ClientID.ToString()+":"+Entry.ConnID.ToString()+":"+IP+":"+UsePort.ToString();
				}
				else 
				{
					string HostIP;
					uint DummyUint;
					uint Dummy;
					int DummyPort;

					HostIP=null;
					DummyUint=0;
					Dummy =0;
					DummyPort=0;

					ParseRemoteAddr(Entry.RemoteAddress, out Dummy, out DummyUint, out HostIP, out DummyPort);

					S=Entry.ClientID.ToString()+":"+Entry.ConnID.ToString()+":"+HostIP+":"+UsePort.ToString();
				}
			}
			else
			{
				S=Entry.ClientID.ToString()+":"+Entry.ConnID.ToString();
			}
			Entry.RemoteAddress=S.ToString();
			return true;
		}

		// set return address
		private bool PrepareRouting(string S, string OriginalSMsg, ref string RecvPath)
		{
			//add information about route to the message
			if (RecvPath.CompareTo("")!=0)
				RecvPath = FOwner.RealTransportName()+":"+S+"|"+RecvPath;
			else 
				RecvPath = FOwner.RealTransportName()+":"+S;
			//check if we allowed to route messages
				if (!FOwner.RoutingAllowed)
				{
					// Refusal queues a failed-state packet back to the original sender, carrying
					// the return path just built, and the caller then skips unpacking. Example
					// path: transport name T, S "12:3" and incoming path "P" give "T:12:3|P".
					PutErrorPacket(OriginalSMsg, S, RecvPath, 0, 0x1B);
					return false;
				}
			return true;
		}

		/// <summary>
		/// Queues an empty failed-state message with Error in MCError and the original ID in
		/// OrigID. GetMessageForDelivery picks imsFailed messages once the entry has a ClientID, so
		/// it goes back over this connection. DMessenger is the addressee, which is why callers
		/// pass the original sender there.
		/// </summary>
		private void PutErrorPacket(string DMessenger, string SMessenger, string RecvPath, long MsgID, int Error)
		{
			MCMessage AMessage = new MCMessage();
			AMessage.Data     =null;
			AMessage.DataSize =0;
			AMessage.DataType =MCBinDataType.bdtConst;
			AMessage.Result   =0;
			AMessage.Param1   =0;
			AMessage.Param2   =0;
			AMessage.MsgID    = MCMessenger.GetMsgID();

			MCMessageInfo AInfo = new MCMessageInfo(ref AMessage);
			AInfo.DMessenger  = DMessenger;
			AInfo.SMessenger  = SMessenger;
			AInfo.MCError     = Error;
			AInfo.State       = MCMessageState.imsFailed;
			AInfo.StartTime   = (uint)System.Environment.TickCount;
			AInfo.Timeout     = (uint)FOwner.MsgTimeout;
			AInfo.OrigID      = MsgID;
			AInfo.RecvPath    = RecvPath;
			
			lock(FOutgoingQueue)
			{
				FOutgoingQueue.Add(AInfo);
			}
		}

		/// <summary>
		/// Takes every byte after the header and routing block and undoes the transforms through
		/// the owner's UnprepareDataBlock, using the entry's IDs and the sender's IP:port text. It
		/// then reads the info fields from the front of the result and leaves AStream positioned at
		/// the payload for the state handlers. Returns null, with DataBuf and AStream null, when
		/// nothing follows the header, unpacking fails or anything throws.
		/// </summary>
		private MCMessageInfo LoadAndUnpackMessage(ref MCInetHeader Header, out byte[] DataBuf, out TDirectMemoryStream AStream,
			string S, string SMsg, byte TransactCmd, string RecvPath)
		{
			bool Success = false;
			MCMessageInfo Result = null;
			Stream AInStream;
			int OldSize;

			AStream = null;
			DataBuf = null;	// image of AStream

			AInStream = Entry.IncomingStream;
			if (AInStream.Position>=AInStream.Length) return null;
			OldSize = (int)(AInStream.Length-AInStream.Position);
			DataBuf = new byte[OldSize];
			if (DataBuf == null)
				throw (new System.OutOfMemoryException());

			try
			{
				AInStream.Read(DataBuf, 0, OldSize);

				uint ClientID;
				uint ConnID;
				int UsePort;
				string IP;

				ParseRemoteAddr(S, out ClientID, out ConnID, out IP, out UsePort);

				Success = FOwner.UnprepareDataBlock(IP + ":" + UsePort.ToString(), DataBuf, DataBuf.Length, ref DataBuf, 
					ref OldSize, Entry.EncryptID, Entry.CompressID, Entry.SealID);
				if (Success)
				{
					AStream = new TDirectMemoryStream();
					AStream.SetPointer(DataBuf, OldSize);
					MCMessage AMessage = new MCMessage();
					AMessage.DataSize = 0;
						
					Result = new MCMessageInfo(ref AMessage);
					Result.SMessenger = SMsg;
					Result.DMessenger = S;
					Result.Track      = Entry;
					Result.Timeout    =(uint)FOwner.MsgTimeout;
					Result.TransactCmd=(MCTransactCmd)TransactCmd;
					Result.RecvPath   =RecvPath;
					Result.ReadFromStream(AStream);
					Success = true;
				} 
				else 
				{
					Success = false;
				}
			} 
			catch(Exception) 
			{
				Success = false;
			}

			if (!Success)
			{
				AStream = null;
				DataBuf = null;
				OldSize = 0;
				Result = null;
			}

			if (!Success) 
			{
				return null;
			}
			else 
			{
				return Result;
			}
		}

		/// <summary>
		/// The caller holds FEntry. It is released first so the locks can be taken in the owner,
		/// entry, queue order used elsewhere, and re-entered in the finally block so the caller's
		/// Monitor.Exit stays balanced. Owner-queue messages for this ClientID, or with no ClientID
		/// and a sender matching the remote address, move here. If nothing is queued at all, an
		/// empty reply answers the request.
		/// </summary>
		private bool HandleEmptyRequest(MCMessageInfo Info, TDirectMemoryStream AStream)
		{
			System.Threading.Monitor.Exit(FEntry);
			try
			{
				Monitor.Enter(FOwner);
				try
				{
					Monitor.Enter(FEntry);
					try
					{
						Monitor.Enter(FOutgoingQueue);
						try
						{
							// move pending requests to new socket
							int i=0;
							while(i<FOwner.OutgoingQueue.Count)
							{
								MCMessageInfo MCMI = (MCMessageInfo)FOwner.OutgoingQueue[i];
								// No i++ after a removal, because the next item has shifted into
								// index i.
								if (MCMI.ClientID == Entry.ClientID || MCMI.ClientID==0 && MCInetTransport.CompareAddress(MCMI.SMessenger, Entry.RemoteAddress, false))
								{
									// remove from owner queue					
									FOwner.OutgoingQueue.Remove(MCMI);
									// append at the end. nobody can add this message outside
									lock (FOutgoingQueue)
									{
										FOutgoingQueue.Add(MCMI);
									}
									continue;
								}
								// else leave for next connection
								i++;
							}

							// if no requests in queue add reply
							if (FOutgoingQueue.Count==0)
							{
								MCMessageInfo NewInfo = MakeEmptyPacket(MCMessageState.imsEmptyReply);
								lock (FOutgoingQueue)
								{
									FOutgoingQueue.Add(NewInfo);
								}
							}
						}
						finally
						{
							Monitor.Exit(FOutgoingQueue);
						}
					}
					finally
					{
						Monitor.Exit(FEntry);
					}
				}
				finally
				{
					Monitor.Exit(FOwner);
				}
			}
			finally
			{
				Info = null;
				Monitor.Enter(FEntry);
			}
			return true;
		}

		/// <summary>
		/// An empty reply carries nothing to deliver; returning true still records its state as the
		/// last one received.
		/// </summary>
		private bool HandleEmptyReply(MCMessageInfo Info, TDirectMemoryStream AStream)
		{
			// do nothing. dispose
			return true;
		}
		
		/// <summary>
		/// Gives the incoming message a local MsgID and copies DataSize payload bytes from the
		/// unpacked stream. FEntry is released while the owner's MessageReceived runs, so the
		/// callback does not run under the entry lock; it is re-taken afterwards for the caller.
		/// </summary>
		private bool HandleDispatching(MCMessageInfo Info, TDirectMemoryStream AStream, string RecvPath)
		{
			Info.Message.MsgID = MCMessenger.GetMsgID();

			// Fewer bytes than DataSize means a truncated message; a send request is answered with
			// an error packet to its sender.
			if (AStream.Length - AStream.Position < Info.Message.DataSize)
			{
				if (Info.IsSendMsg && !getTerminated())
					PutErrorPacket(Info.DMessenger, Info.SMessenger, RecvPath, Info.OrigID, 0x08);
				else 
					Info = null;
			}
			else 
			{
				if  (Info.Message.DataSize>0)
				{
					Info.Message.Data = new byte[Info.Message.DataSize];
					AStream.Read(Info.Message.Data, 0, Info.Message.DataSize);
				} 
				else 
				{
					Info.Message.Data = null;
				}
			}
			
			System.Threading.Monitor.Exit(FEntry);
			try
			{
				// server side
				FOwner.MessageReceived(Info);
			} 
			finally 
			{
				// may had been disconnected while processing message
				Monitor.Enter(FEntry);
			}
			return true;
		}

		/// <summary>
		/// Finds the request kept in the queue with the same OrigID and removes it. Unless the
		/// request's data type is bdtConst, the reply's payload replaces the request's data. The
		/// result code, MCError and state are always copied before ReplyReceived is called. A reply
		/// with no matching request is dropped. FEntry is released throughout and re-taken at the
		/// end.
		/// </summary>
		private bool HandleReply(MCMessageInfo Info, Stream AStream)
		{
			System.Threading.Monitor.Exit(FEntry);
			try
			{
				MCMessageInfo AMessageInfo=null;
				int j=-1;
				lock(FOutgoingQueue)
				{
					for (j=0; j<FOutgoingQueue.Count; j++) 
					{
						if (((MCMessageInfo)FOutgoingQueue[j]).OrigID==Info.OrigID)
						{
							AMessageInfo = (MCMessageInfo)FOutgoingQueue[j];
							lock(FOutgoingQueue)
							{
								lock(FOutgoingQueue)
								{
									FOutgoingQueue.RemoveAt(j);
								}
							}
							break;
						}
					}
				}
				if (AMessageInfo!=null)
				{
					if (AMessageInfo.Message.DataType!=MCBinDataType.bdtConst)
					{
						// fill out section 
						if(AMessageInfo.Message.Data!=null)
						{
							AMessageInfo.Message.Data=null;
							AMessageInfo.Message.DataSize=0;
						}
						AMessageInfo.Message.DataSize=Info.Message.DataSize;
						if (AMessageInfo.Message.DataSize>0)
						{
							AMessageInfo.Message.Data=new byte[AMessageInfo.Message.DataSize];
							AStream.Read(AMessageInfo.Message.Data, 0, Info.Message.DataSize);
						} 
						else 
						{
							AMessageInfo.Message.Data = null;	// fill out with data
						}
												
						// free received data memory
						Info.Message.Data=null;
						Info.Message.DataSize=0;
					}
					// send status returned. replace status code from server
					AMessageInfo.Message.Result=Info.Message.Result;
					AMessageInfo.MCError=Info.MCError;
					AMessageInfo.State=Info.State;
					FOwner.ReplyReceived(AMessageInfo);
				}
			} 
			finally 
			{
				// may had been disconnected while processing message
				Monitor.Enter(FEntry);
			}
			Info = null;
			return true;
		}

		private bool HandleUnknown(MCMessageInfo Info, Stream AStream)
		{
			//error undefined message
			Info = null;
			return true;
		}

		/// <summary>
		/// On the server side the sender address is rebuilt from this entry's IDs and stored in
		/// RemoteSAddress, keeping the sender's IP and port when given. Sender "0:0:H:80" on an
		/// entry with IDs 12 and 3 becomes "12:3:H:80".
		/// </summary>
		private void UpdateRemoteSAddress(ref MCMessageInfo Info)
		{
			if (Info.SMessenger!=null)
			{
				uint DestClientID;
				uint DestConnID;
				int UsePort;
				string IP;

				bool HasPort = ParseRemoteAddr(Info.SMessenger, out DestClientID, out DestConnID, out IP, out UsePort);

				string S = FEntry.ClientID.ToString()+":"+FEntry.ConnID.ToString();
				if (HasPort)
				{
					S += ":"+IP+":"+UsePort.ToString();
				}
				FEntry.RemoteSAddress=S.ToString();
				Info.SMessenger = S.ToString();
			}
		}

		/// <summary>
		/// Runs after every receive pass and does nothing until IsMessageFetched reports a complete
		/// frame. It then reads the header and addresses, updates the entry, and either applies
		/// routing or checks and adopts the header's transformer IDs. Next it unpacks the message
		/// and calls the handler for its state, all under FEntry. Returns the handler's result, or
		/// false when the frame is incomplete or anything fails.
		/// </summary>
		private bool MessageReceivedCompletely2()
		{
			bool Result=false;
			MCInetHeader Header = new MCInetHeader();
			string S=null;
			string OriginalSMsg=null;
			string RouteTo=null;
			string RecvPath=null;
			string DQueue=null;
			byte TransactCmd=0;
			byte[] DataBuf=null;
			TDirectMemoryStream AStream=null;

			Monitor.Enter(FEntry);
			try
			{
				if (IsMessageFetched())
				{
					// Parsing starts from the first byte of the completed frame.
					FEntry.IncomingStream.Position=0;
					if (ReadHeader(out Header, ref S, out TransactCmd, out RouteTo, out RecvPath, out DQueue))
					{
						UpdateEntry(ref S, ref OriginalSMsg);

						bool RoutingRefused = false;
						if(RouteTo!= null && !RouteTo.Equals(""))
						{
							RoutingRefused = !PrepareRouting(S, OriginalSMsg, ref RecvPath);
						}
						else 
						{
							// After the check the header's IDs become the entry's, and
							// LoadAndUnpackMessage unpacks with them.
							if (!IsTransformerOK(ref Header))
							{
								PutErrorPacket(OriginalSMsg, S, RecvPath, 0, 0x1A);
							}
							FEntry.SealID    = Header.dwSealID;
							FEntry.CompressID = Header.dwCompressID;
							FEntry.EncryptID = Header.dwEncryptID;
						}

						// inspect contents
						MCMessageInfo Info = RoutingRefused ? null : LoadAndUnpackMessage(ref Header, out DataBuf, out AStream, S, OriginalSMsg, TransactCmd, RecvPath);

						if (Info!=null)
						{
							// server side called
							if (FTransporter.Direction == MCSocketDir.isdIncoming)
							// update remote address of server
								UpdateRemoteSAddress(ref Info);

							// The state is saved before the handler runs; only on success does it
							// become FLastMsgRecvState, which PerformRecvSend passes to
							// ChangeLastRecvTime.
							MCMessageState AOldState = Info.State;
							bool ResultHandler = false;

							// initialize entry
							try
							{
								Info.ConnID = Entry.ConnID;
								Info.ClientID = Entry.ClientID;
								switch (Info.State)
								{
									case MCMessageState.imsEmptyRequest:
										ResultHandler = HandleEmptyRequest(Info, AStream);
										break;
									case MCMessageState.imsEmptyReply:
										ResultHandler = HandleEmptyReply(Info, AStream);
										break;
									case MCMessageState.imsDispatching:
										ResultHandler = HandleDispatching(Info, AStream, RecvPath);
										break;
									case MCMessageState.imsComplete:
									case MCMessageState.imsFailed:
										ResultHandler = HandleReply(Info, AStream);
										break;
									default:
										ResultHandler = HandleUnknown(Info, AStream);
										break;
								}
							}
							catch(System.Exception)
							{
								ResultHandler = false;
							}
							if (ResultHandler)
							{
								FLastMsgRecvState = AOldState;
							}
							Result = ResultHandler;
							AStream = null;
							DataBuf = null;
						}
					}
					if (FEntry!=null)
					{
						// Dropping the stream lets HandleIncomingData treat the next bytes as a
						// new message.
						FEntry.IncomingStream = null;
						FEntry.MsgSize=0;
					}
					IsReceiving = false;
				}
			}
			catch(System.Exception)
			{
				Result=false;
			}
			finally
			{
				Monitor.Exit(FEntry);
			}
			return Result;
		}

		// true: someting is received, false - connection closed
		private bool HandleIncomingData()
		{
			// A missing stream, or one at position 0, marks the start of a new message, so the
			// per-message throttling clock and counter restart. ReceiveData may deliver only part
			// of a frame; MessageReceivedCompletely2 then has no effect until the rest arrives.
			if(FEntry.FIncomingStream==null || FEntry.FIncomingStream.Position==0)
			{
				FblInMsgStartTime = System.Environment.TickCount;
				FblInMsgTransferred = 0;
			}
			if (ReceiveData())
			{
				MessageReceivedCompletely2();
				return true; 
			}
			else
			{
				return false;
			}
		}

		// true: someting is sent, false - connection closed
		protected bool HandleOutgoingData()
		{
			// Same per-message restart for sending; MessageSentCompletely finishes the message
			// only once the whole stream has been written.
			if(FEntry.FOutgoingStream==null || FEntry.FOutgoingStream.Position == 0)
			{
				FblOutMsgStartTime = System.Environment.TickCount;
				FblOutMsgTransferred = 0;
			}
			if (SendData())
			{
				MessageSentCompletely();
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Runs one connected session until an error, a close request, job termination or an idle
		/// timeout, and returns the error flag. Each pass prepares the next message when idle,
		/// optionally queues an empty request and computes byte quotas from the speed limits. It
		/// then either reads data the transporter already buffers or waits in Select for reading
		/// and, while sending, writing. Any exception sets errorFlag.
		/// </summary>
		protected bool PerformRecvSend(ref bool errorFlag, ref bool closeConnection, ref bool timeout)
		{
			long AStartTime;

			errorFlag = false;
			closeConnection = false;
			timeout = false;

			long TimeoutInterval = 0;
			int PollTimeout;
			bool NoTrafficLimit;
			bool AvailToRecv;
			bool AvailToSend;

			// Message clocks start with the session, so the first relaxed quota is measured from
			// here.
			AStartTime=System.Environment.TickCount;
			FblInMsgStartTime=(int)AStartTime;
			FblOutMsgStartTime=(int)AStartTime;

			int ARecvData; 

			ArrayList Sockets = new ArrayList(4);
			ArrayList ListW = new ArrayList(4);
			while ((!errorFlag) && (!closeConnection))
			{
				if (getTerminated()) 
					break;
				if (timeout) 
					break;
				try
				{
					if (!IsSending)
					{
						if (SetMessageForSending())
							PrepareMessageForSending();
					}

					// An empty request inserted at index 0 is what GetMessageForDelivery returns
					// next, once the current message is done.
					if (IsRequestNeeded())
					{
						MCMessageInfo Info = MakeEmptyPacket(MCMessageState.imsEmptyRequest);
						lock (FOutgoingQueue)
						{
							FOutgoingQueue.Insert(0, Info);
						}
					}

					// Limits are re-read every pass, so changes on the owner apply to a live
					// connection.
					UpdateConnectionContext();
					AdjustSpeedLimits(FOwner.IncomingSpeedLimit, FOwner.OutgoingSpeedLimit);

					NoTrafficLimit=(FIncomingSpeedLimit==0) && (FOutgoingSpeedLimit==0);
			
					// Quotas are computed one second ahead of now, so a fresh message or window
					// already has one second's allowance.
					AStartTime=System.Environment.TickCount+1000;

					// read from socket
					AvailToRecv=true;
					FblToRecv=FIncomingBufferSize;
					if (FIncomingSpeedLimit>0)
					{
						// limit number of bytes we can read. this settings takes affect on TCP-flow control
						if (FOwner.BandwidthPolicy==MCBandwidthPolicy.bpStrict)
						{
							// Strict policy. A window ends at the next whole second after
							// AStartTime and its counter restarts; e.g. AStartTime 12345 sets the
							// boundary to 13000. While the window's bytes are below the limit, one
							// read may take up to the limit, capped by the buffer size.
							if (AStartTime>FblInNextTime)
							{
								FblInNextTime=((int)(AStartTime/1000)+1)*1000;
								FblInSecTransferred=0;
							}
							if (FblInSecTransferred<FIncomingSpeedLimit)
							{
								FblToRecv=FIncomingSpeedLimit;
								if (FIncomingBufferSize<FblToRecv)
									FblToRecv=FIncomingBufferSize;
								if (FblToRecv==0)
									AvailToRecv=false;
							}
							else
								AvailToRecv=false;
						}
						else
						{
						// bpRelaxed or bpBatch
							if (FblInSessionTransferred>((AStartTime-FblInSessionStartTime)*(long)FIncomingSpeedLimit/1000) || 
								FblInMsgTransferred>((AStartTime-FblInMsgStartTime)*(long)FIncomingSpeedLimit/1000))
								AvailToRecv=false;
							else
							{
								// Relaxed and batch policies allow elapsed ms times limit / 1000,
								// minus bytes already moved, for both session and message, and
								// take the smaller. Example: limit 10000, session and message
								// started 2500 and 500 ms before AStartTime, 20000 and 2000 bytes
								// moved, gives 5000 and 3000, so 3000. That is then capped by
								// buffer size and limit.
								FblToRecv=(int)((AStartTime-FblInSessionStartTime)*(long)FIncomingSpeedLimit/1000-FblInSessionTransferred);
								int InMsgNextQuant=(int)((AStartTime-FblInMsgStartTime)*(long)FIncomingSpeedLimit/1000-FblInMsgTransferred);
								if (InMsgNextQuant<FblToRecv)
									FblToRecv=InMsgNextQuant;
								if (FIncomingBufferSize<FblToRecv)
									FblToRecv=FIncomingBufferSize;
								if (FblToRecv>FIncomingSpeedLimit)
									FblToRecv=FIncomingSpeedLimit;
								if (FblToRecv==0)
									AvailToRecv=false;
							}
						}
					}

					// write to socket
					AvailToSend=true;
					FblToSend=FOutgoingBufferSize;
					// Outgoing quotas follow the same rules, but only while a message is being
					// sent.
					if (IsSending && FOutgoingSpeedLimit>0)
					{
						if (FOwner.BandwidthPolicy==MCBandwidthPolicy.bpStrict)
						{
							if (AStartTime>FblOutNextTime)
							{
								FblOutNextTime=((int)(AStartTime/1000)+1)*1000;
								FblOutSecTransferred=0;
							}
							if (FblOutSecTransferred<FOutgoingSpeedLimit)
							{
								FblToSend=FOutgoingSpeedLimit;
								if (FOutgoingBufferSize<FblToSend)
									FblToSend=FOutgoingBufferSize;
								if (FblToSend==0)
									AvailToSend=false;
							}
							else
								AvailToSend=false;
						}
						else
						{
						// bpRelaxed and bpBatch
							if (FblOutSessionTransferred>((AStartTime-FblOutSessionStartTime)*(long)FOutgoingSpeedLimit/1000) || 
								FblOutMsgTransferred>((AStartTime-FblOutMsgStartTime)*(long)FOutgoingSpeedLimit/1000))
								AvailToSend=false;
							else
							{
								FblToSend=(int)((AStartTime-FblOutSessionStartTime)*(long)FOutgoingSpeedLimit/1000-FblOutSessionTransferred);
								int OutMsgNextQuant=(int)((AStartTime-FblOutMsgStartTime)*(long)FOutgoingSpeedLimit/1000-FblOutMsgTransferred);
								if (OutMsgNextQuant<FblToSend)
									FblToSend=OutMsgNextQuant;
								if (FOutgoingBufferSize<FblToSend)
									FblToSend=FOutgoingBufferSize;
								if (FblToSend>FOutgoingSpeedLimit)
									FblToSend=FOutgoingSpeedLimit;
								if (FblToSend==0)
									AvailToSend=false;
							}
						}
					}

					ListW.Clear();
					Sockets.Clear();

					// FSocket is always watched so a signal wakes the Select early; the data
					// socket is watched for reading only when a read quota exists.
					ListW.Add(FSocket.Socket);
					if (AvailToRecv)
						ListW.Add(FTransporter.Socket);

					bool BusyForSending = IsSending;

					// Select timeouts are in microseconds. Without limits the wait is 1000000 (one
					// second), unless InactivityTime is between 1 and 1000 ms, which is multiplied
					// by 1000. With any limit, a 100-microsecond poll makes quotas get recomputed
					// often.
					TimeoutInterval = Owner.InactivityTime;
					if (NoTrafficLimit)
					{
						if (TimeoutInterval==0 || TimeoutInterval>1000)	
						{
							PollTimeout = 1000000;	// 1 sec
						}
						else
							PollTimeout = (int)TimeoutInterval*1000;
					} 
					else 
					{
						PollTimeout = 1000/10;
					}
					// A nonzero FServerRequestTime lowers the timeout to its value, and the result
					// is capped at 1000.
					if (FServerRequestTime!=0)
					{
						if (FServerRequestTime<PollTimeout)
							PollTimeout = FServerRequestTime; // server mode when WaitMessage active
						if (PollTimeout>1000)
							PollTimeout = 1000; // could stuck, else
					}
					if (PollTimeout==0)
						PollTimeout = System.Int32.MaxValue;

					ARecvData = 0;
					// Data already held in the transporter's buffer is read without waiting, since
					// Select only sees the socket, not that buffer.
					if (AvailToRecv && FTransporter.HasBufferedIncomingData())
					{
						// read
						if (HandleIncomingData())
						{
							ChangeLastRecvTime(FLastMsgRecvState);
						} 
						else 
						{
							errorFlag = true;	// or abort transmission
						}
					}
					else
					{
						// do select first
						if (BusyForSending || FTransporter.HasBufferedOutgoingData())
						{
							if (AvailToSend)
							{
								Sockets.Add(FTransporter.Socket);
								System.Net.Sockets.Socket.Select(ListW, Sockets, null, PollTimeout);
								ARecvData=ListW.Count+Sockets.Count;
							} 
							else 
							{
								System.Net.Sockets.Socket.Select(ListW, null, null, PollTimeout);
								ARecvData=ListW.Count;
							}
						} 
						else 
						{
							System.Net.Sockets.Socket.Select(ListW, null, null, PollTimeout);
							ARecvData=ListW.Count;
						}
						if (ARecvData!=0 && ARecvData!=-1)
						{
							// A readable control socket is drained with PopFromCtlSocket; a
							// failure ends the session through the loop condition.
							if (ListW.Contains(FSocket.Socket) && !getTerminated())
							{
								errorFlag = !MCSocket.PopFromCtlSocket(FSocket);
								if (errorFlag)
									continue;
							}
							if (ListW.Contains(FTransporter.Socket))
							{
								if (FTransporter.PreprocessIncomingData())
								{
									// read data
									if (HandleIncomingData())
									{
										ChangeLastRecvTime(FLastMsgRecvState);
									} else 
									{
										errorFlag = true;	// or abort transmission
									}
								}
							}

							// If IsSending is already false, no data is written, but transporter
							// postprocessing still runs.
							if (BusyForSending && Sockets.Contains(FTransporter.Socket))
							{
								// send data
								if (!IsSending || HandleOutgoingData())
								{
									// send data postprocessing
									// MessageSentCompletely changes IsSending->false when transmission is completed
									if (FTransporter.PostprocessOutgoingData() && IsSending)
										ChangeLastSendTime(FLastMsgSendState);
								}
								else 
								{
									errorFlag = true;
								}
							}
						}
						else if (0==ARecvData)
						{
							// timeout expired. check externals
							if (NoTrafficLimit || FServerRequestTime>0)
							{
								// With no limits, or a nonzero FServerRequestTime, an empty Select
								// ends the session only once nothing was sent or received for
								// longer than InactivityTime; 0 disables this check.
								if (FOwner.InactivityTime>0)
								{
									timeout = System.Environment.TickCount - FActivityTime > FOwner.InactivityTime;
								}
								else
								{
									timeout = false;
								}
							}
							else
							{
								if (FOwner.InactivityTime>0)
									timeout = true;
							}
						}
						else
						{
							errorFlag = true;
						}
					}
				}
				catch 
				{
					errorFlag = true;
				}
			} // while
			return errorFlag;
		}

		/// <summary>
		/// Builds a payload-less control packet in the given state, with a fresh OrigID, addressed
		/// to the entry's remote address. PrepareMessageForSending replaces the sender address set
		/// here when the packet is framed.
		/// </summary>
		protected MCMessageInfo MakeEmptyPacket(MCMessageState state)
		{
			// generate reply
			MCMessage EmptyReply = new MCMessage();
			MCMessageInfo Result = new MCMessageInfo(ref EmptyReply);
			Result.OrigID		= MCMessenger.GetOrigID();
			Result.SMessenger		= FEntry.ClientID.ToString()+":"+FTransporter.LocalAddress+":"+FOwner.MessengerPort.ToString();
			Result.DMessenger		= FEntry.RemoteAddress;
			Result.MCError		= 0;
			Result.State		= state;
			Result.StartTime	= (uint)System.Environment.TickCount;
			Result.Timeout		= (uint)Owner.MsgTimeout;
			return Result;
		}

		/// <summary>
		/// FEntry is cleared before IsReceiving is reset, so the setter no longer touches the
		/// entry's MsgSize.
		/// </summary>
		protected void FinalizeJob()
		{
			if (FEntry!=null)
			{
				FEntry.OutgoingStream = null;
				FEntry.IncomingStream = null;
				FEntry = null;
			}
			IsSending		= false;
			IsReceiving		= false;
			if (FTransporter!=null)
			{
				FTransporter.Close(false);
				FTransporter = null;	//destroying socket delayed until last use
			}
		}

		/// <summary>
		/// Used when connection attempts run out. A keep-alive empty request at the head is dropped
		/// first, without being reported. Then the in-progress message, or the queue head when none
		/// is in progress, is removed with ErrorCode and reported through DeliveryFailed with both
		/// locks released. Example: queue [empty request, A] and no Entry.Info fails A and returns
		/// false. Returns whether messages remain.
		/// </summary>
		protected bool FailCurrentMessage(int ErrorCode)
		{
			MCMessageInfo Info = null;
			bool Result = false;
			int i;
			
			lock (Entry)
			{
				lock (FOutgoingQueue)
				{
					if (FOutgoingQueue.Count>0)
					{
						Info = (MCMessageInfo)FOutgoingQueue[0];
						// if cannot connect then don't try to distribute keep alive packets
						if(MCMessageState.imsEmptyRequest == Info.State || MCMessageState.imsEmptyRequest == Info.OldState)
						{
							FOutgoingQueue.RemoveAt(0);
							if (Entry.Info==Info)
								Entry.Info = null;
							Info = null;
						}
					}

					i=0;
					if (FEntry.Info!=null)
						i =  FOutgoingQueue.IndexOf(FEntry.Info);
					if (i >=0 && FOutgoingQueue.Count>0)
					{
						Info =(MCMessageInfo)FOutgoingQueue[i];
						Info.MCError=ErrorCode;
						FOutgoingQueue.RemoveAt(i);
						if (Entry.Info==Info)
							Entry.Info = null;

						// report failure outside of locks
						Monitor.Exit(FOutgoingQueue);
						Monitor.Exit(Entry);
						try
						{
							FOwner.DeliveryFailed(Info);
						}
						finally
						{
							// Locks are re-taken in the original order so the enclosing lock
							// statements release them normally.
							Monitor.Enter(Entry);
							Monitor.Enter(FOutgoingQueue);
						}
					}
					Result = FOutgoingQueue.Count>0;
				}
			}
			return Result;
		}

		/// <summary>
		/// connection loop
		/// </summary>
		protected void ClientExecute()
		{
			bool okToConnect;
			bool errorFlag;
			bool closeConnection;
			bool FailJob;
			bool Reconnect;
			int ConnErrorCode;
			MCMessageInfo OldInfo;
			MCSocket tmpTransport;

			okToConnect=false;
			errorFlag = false;
			closeConnection=false;
			FailJob=false;
			// ConnErrorCode is the MCError given to remaining messages when the job ends: 204
			// until a connection has been made, 206 afterwards.
			ConnErrorCode=204;

			MCMessageInfo Info;

			try
			{
				// Alternates between connecting (okToConnect false) and running a session. Stops
				// on error, close, termination, an idle timeout reported through FailJob, an empty
				// queue while disconnected, or an attempt count above a nonzero AttemptsToConnect.
				while ((!errorFlag)&&(!closeConnection)&&(!getTerminated())&&(!FailJob)&&(FOwner.AttemptsToConnect==0 || FEntry.Attempt<=FOwner.AttemptsToConnect)) 
				{
					if (!okToConnect) 
					{
						lock (FOutgoingQueue)
						{
							if (FOutgoingQueue.Count==0)
								break;	
						}
						// Each connection try counts as an attempt, and MessageSentCompletely
						// resets the count after a completed send. When attempts run out, the
						// current message fails with 205, and counting restarts if others remain.
						Entry.Attempt = Entry.Attempt + 1;
						if (FOwner.AttemptsToConnect>0 && FEntry.Attempt>FOwner.AttemptsToConnect)
						{
							//categorize top message as failed
							if (FailCurrentMessage(205))
							{
								FEntry.Attempt=0;
							}
							else
							{
								//if FailCurrentMessage returns false queue is empty
								errorFlag=true;
							}
						}
						else 
						{
							if (Entry.Attempt > 1)
							{
								Thread.Sleep(0);	// leave control for other threads
							}
							if (ClientConnect())
							{
								ConnErrorCode=206;
								if (PostConnectionStep())
								{
									okToConnect=!getTerminated();
									// Until the entry has a ClientID only empty requests can be
									// delivered, so one is put at the head of the queue to start
									// the exchange.
									if (okToConnect && FEntry.ClientID==0 && FEntry.Info==null)
									{
										Info = MakeEmptyPacket(MCMessageState.imsEmptyRequest);
										lock (FOutgoingQueue)
										{
											FOutgoingQueue.Insert(0, Info);
										}
									}
									continue;
								}
								FinalizeConnection();
								if (FTransporter!=null)
									FTransporter.Close(true);
							}

							// A failed try gets a fresh client socket and waits AttemptsInterval
							// milliseconds on FSocket before the next attempt.
							if(!FailJob)
							{
								if (FOwner.AttemptsToConnect>= FEntry.Attempt || FOwner.AttemptsToConnect ==0)
								{
									tmpTransport = FOwner.CreateClientSocket(); 
									FTransporter.Close(false);
									FTransporter = tmpTransport;
									tmpTransport = null;

									WaitForSignal((uint)FOwner.AttemptsInterval);
									continue;//while
								}
							}
							//categorize top message as failed
							if (FailCurrentMessage(205))
							{
								//consider last message need to be attempted
								FEntry.Attempt = 0;
							}
							else
								errorFlag=true;
						}
					} 
					else 
					{
						// FailJob receives the idle-timeout flag, so an idle session ends the job
						// instead of reconnecting.
						PerformRecvSend(ref errorFlag, ref closeConnection, ref FailJob);
						FinalizeConnection();

						// On a session error, half-transferred streams are dropped. The job
						// reconnects while attempts remain, or while FailCurrentMessage(206)
						// leaves other messages to send.
						if (errorFlag && (!getTerminated())&&(!FailJob))
						{
							okToConnect = false;
							Reconnect = false;
							MCSocket AfterConnectionFailSck = null;

							//initialize next connection
							lock (Entry) {
								FEntry.OutgoingStream = null;
								FEntry.IncomingStream = null;
								IsSending = false;
								IsReceiving = false;
							}

							//if Owner.AttemptsToConnect undefined - allow infinite
							if (!FailJob && ((FOwner.AttemptsToConnect > FEntry.Attempt) || (FOwner.AttemptsToConnect == 0)))
							{
								Reconnect = true;
							}
							else if (FailCurrentMessage(206))
							{
								//consider last message need to be attempted
								Reconnect = true;
								FEntry.Attempt = 0;
							}

							if (Reconnect)
							{
								// allow new connection attempts
								errorFlag = false;
								closeConnection = false;
								AfterConnectionFailSck =  FOwner.CreateClientSocket();
								FTransporter.Close(false);
								FTransporter = AfterConnectionFailSck;
								AfterConnectionFailSck = null;
								WaitForSignal((uint)FOwner.AttemptsInterval);

								lock (Entry) 
								{
									// After reconnecting, an empty request is appended when
									// nothing unsent is queued or the entry still lacks a
									// ClientID.
									if (!getTerminated() && Entry.Info==null)
									{
										if (!AreRequestsInQueue() || Entry.ClientID==0)
										{
											Info = MakeEmptyPacket(MCMessageState.imsEmptyRequest);
											lock (FOutgoingQueue)
											{
												FOutgoingQueue.Add(Info);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				// The entry leaves the owner's connections, and unsent waiting messages get their
				// previous state back. Empty packets are dropped, and so are messages without
				// IsSendMsg when the owner discards unsent ones. Send messages fail with
				// ConnErrorCode when discarding, as does any message when the job was terminated
				// and FailOnInactive is set. Everything else returns to the owner's queue, and
				// DeliveryFailed runs with both locks released.
				lock (Owner) 
				{
					FOwner.FConnections.Remove(Entry);
					lock (FOutgoingQueue)
					{
						if (FOutgoingQueue.Count>0)
						{
							FinalizeJob();
							while (FOutgoingQueue.Count>0)
							{
								OldInfo = (MCMessageInfo)FOutgoingQueue[0];
								OldInfo.Track = null;
								if (MCMessageState.imsWaiting == OldInfo.State && !OldInfo.Sent)
								{
									OldInfo.State=OldInfo.OldState;
								}
								FOutgoingQueue.Remove(OldInfo);
								if (MCMessageState.imsEmptyRequest != OldInfo.State && MCMessageState.imsEmptyReply!=OldInfo.State)
								{
									if (Owner.FDiscardUnsentMessages && !OldInfo.IsSendMsg)
									{
										OldInfo = null;
									}
									else
									{
										if (Owner.FDiscardUnsentMessages && OldInfo.IsSendMsg || getTerminated() && Owner.FailOnInactive)
										{
											OldInfo.MCError=ConnErrorCode;	//no connection can be created.
											Monitor.Exit(FOutgoingQueue);
											Monitor.Exit(Owner);
											try
											{
												FOwner.DeliveryFailed(OldInfo);
											}
											finally
											{
												Monitor.Enter(Owner);
												Monitor.Enter(FOutgoingQueue);
											}
										}
										else
											FOwner.OutgoingQueue.Add(OldInfo);
									}
								} 
								else
								{
									OldInfo = null;	// dispose
								}
							}
						}
						else
						{
							FinalizeJob();
						}
					}
				}
			}
		}

		/// <summary>
		/// Serves one accepted connection. AfterConnection, the connected-event check and
		/// PostConnectionStep must all succeed before a single PerformRecvSend session runs, and
		/// there is no reconnect. Leftover messages are sorted as in ClientExecute, except that
		/// failures use 206 and DeliveryFailed runs while the owner and queue locks are held.
		/// </summary>
		protected void ServerExecute()
		{
			bool errorFlag = false;
			bool closeFlag = false;
			bool idleTimeout = false;

			try 
			{
				errorFlag=FTransporter.AfterConnection(FSocket, FOwner.ConnectionTimeout)!=0;
			}
			catch (System.Exception)
			{
				errorFlag=true;
			}

			if (!errorFlag) 
			{
				if (!InitializeConnection())
					errorFlag=true;

				if (!errorFlag && !getTerminated() && PostConnectionStep())
				{
					PerformRecvSend(ref errorFlag, ref closeFlag, ref idleTimeout);
				}
				FinalizeConnection();
			}

			MCMessageInfo OldInfo;
			lock (FOwner) 
			{
				FOwner.FConnections.Remove(Entry);
				Entry.Attempt=0;
				lock (FOutgoingQueue)
				{
					if (FOutgoingQueue.Count>0)
					{
						FinalizeJob();
						// delivery failed
						while (FOutgoingQueue.Count>0)
						{
							OldInfo = (MCMessageInfo)FOutgoingQueue[0];
							OldInfo.Track = null;
							if (MCMessageState.imsWaiting == OldInfo.State &&
								!OldInfo.Sent)
							{
								OldInfo.State=OldInfo.OldState;
							}
							FOutgoingQueue.Remove(OldInfo);
							if (MCMessageState.imsEmptyRequest != OldInfo.State && MCMessageState.imsEmptyReply!=OldInfo.State)
							{
								if (Owner.FDiscardUnsentMessages && !OldInfo.IsSendMsg)
								{
									OldInfo = null;
								}
								else if (Owner.FDiscardUnsentMessages && OldInfo.IsSendMsg || getTerminated() && Owner.FailOnInactive)
								{
									OldInfo.MCError=206;	//no connection can be created.
									FOwner.DeliveryFailed(OldInfo);
								}
								else
									Owner.OutgoingQueue.Add(OldInfo);
							} else
							{
								OldInfo = null;	// dispose
							}
						}
					}
					else
					{
						FinalizeJob();
					}
				}
			}
		} 

		/// <summary>
		/// outgoing connections run the client loop, incoming ones the server loop
		/// </summary>
		public override void Run()
		{
			// Exceptions from either loop are caught here and end the job without further action.
			try
			{
				if (MCSocketDir.isdOutgoing == FTransporter.Direction)
				{
					ClientExecute();
				}
				else
				{
					ServerExecute();
				}
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// read header from stream
		/// </summary>
		protected MCInetHeader ReadHeader(Stream s)
		{
			// Reads five little-endian Int32 fields, 20 bytes, in the order WriteHeader writes
			// them. The reader is not disposed, so the stream stays open for the caller.
			MCInetHeader Result = new MCInetHeader();

			BinaryReader r = new BinaryReader(s);
			Result.dwSignature = r.ReadInt32();
			Result.dwDataSize = r.ReadInt32();
			Result.dwCompressID = r.ReadInt32();
			Result.dwEncryptID = r.ReadInt32();
			Result.dwSealID = r.ReadInt32();
			r = null;
			return Result;
		}

		/// <summary>
		/// write header to stream
		/// </summary>
		/// <param name="header"></param>
		protected void WriteHeader(MCInetHeader header, Stream s)
		{
			// Writes the 20 bytes ReadHeader expects at the stream's current position.
			BinaryWriter r = new BinaryWriter(s);
			r.Write(header.dwSignature);
			r.Write(header.dwDataSize);
			r.Write(header.dwCompressID);
			r.Write(header.dwEncryptID);
			r.Write(header.dwSealID);
			r = null;
		}

		/// <summary>
		/// initialize transport, called once
		/// </summary>
		protected internal virtual bool InitializeConnection()
		{
			// Restarts the activity and throttling clocks and counters for the new session, then
			// raises the owner's connected event. The handler's AllowConnection decides both the
			// return value and whether a disconnect event will follow.
			FActivityTime=System.Environment.TickCount;
			FLastMsgSendTime=FActivityTime;
			FLastMsgRecvTime=FActivityTime;
			FblInSessionStartTime=FActivityTime;
			FblOutSessionStartTime=FActivityTime;

			FLastMsgSendState=MCMessageState.imsNone;
			FLastMsgRecvState=MCMessageState.imsNone;
			FblInSessionTransferred = 0;
			FblOutSessionTransferred = 0;
			FblInMsgStartTime = 0;
			FblOutMsgStartTime = 0;
			FblInMsgTransferred = 0;
			FblOutMsgTransferred = 0;

			FServerRequestTime = 0;

			MCSocketConnectedEventArgs e = new MCSocketConnectedEventArgs(FTransporter.Direction, FTransporter.RemoteAddress, FTransporter.RemotePort, true);
			FOwner.FireOnConnected(FOwner, e);
			FWasConnected = e.AllowConnection;
			return e.AllowConnection;
		}

		/// <summary>
		/// finalize transport, called once on disconnect
		/// </summary>
		protected internal virtual void FinalizeConnection()
		{
			// once connected
			if (FWasConnected)
				FOwner.FireOnDisconnected(FOwner, new MCSocketDisconnectedEventArgs(FTransporter.Direction, FTransporter.RemoteAddress, FTransporter.RemotePort));
		}

		/// <summary>
		/// prepare message for sending
		/// </summary>
		protected bool PrepareMessageForSending()
		{
			// Frames the current message into Entry.FOutgoingStream and sets IsSending, after
			// which SendData drains the stream. Locks are taken owner then entry. RecvPath,
			// RouteTo and DQueue must be non-null, since their lengths are read. Any exception is
			// swallowed and returns false.
			int L;
			MCMessageInfo Info;
			MemoryStream ms;
			byte[] SMessenger;
			int Len;
			MCInetHeader Header;
			bool HeaderWritten;
			int ExtraSize;
			byte previouslyFailed=0;
			bool Result = false;

			try
			{
				lock (Owner)
				{
					lock (Entry)
					{
						if (Entry.Info==null)
						{
							Entry.Info = GetMessageForDelivery();
							if (Entry.Info==null)
							{
								Result=false;
								return Result;
							}
							Entry.Info.OldState=Entry.Info.State;
						}
						Info = Entry.Info;
						// The sender address is always rebuilt for this connection:
						// ClientID:ConnID:local address:messenger port.
						Info.SMessenger = FEntry.ClientID.ToString()+":"+FEntry.ConnID.ToString() + ":" + FTransporter.LocalAddress+":"+Owner.MessengerPort.ToString();
						Entry.Info.State=Entry.Info.OldState;

						// make sure we have no exceptions here
						ms = new TDirectMemoryStream();
						bool AlreadyEncoded=false;
						// A message with a pre-encoded body is sent as is, with its own
						// transformer IDs. Otherwise the info fields and payload are serialized
						// and passed through PrepareDataBlock, which may update the entry's IDs by
						// reference.
						if (Info.EncodedMsg!=null)
						{
							AlreadyEncoded=true;
						}
						if (!AlreadyEncoded)
						{
							Info.WriteToStream(ms);
							if (Info.Message.DataSize>0)
								ms.Write(Info.Message.Data, 0, Info.Message.DataSize);
						}
						Entry.Info.OldState=Entry.Info.State;
						Info.State=MCMessageState.imsWaiting;

						if (AlreadyEncoded)
						{
							Len=Info.EncodedLen;
							SMessenger=Info.EncodedMsg;
							Info.EncodedMsg = null;
							Info.EncodedLen = 0;
						}
						else
						{
							Len=(int)ms.Length;
							BinaryReader br = new BinaryReader(ms);
							ms.Position = 0;
							SMessenger = br.ReadBytes(Len);
							ms.SetLength(0);
							// encrypt data and calculate final length
							uint destClientID;
							uint destConnID;
							int UsePort;
							string IP;

							ParseRemoteAddr(Info.DMessenger, out destClientID, out destConnID, out IP, out UsePort);

							// The destination token is IP:port taken from DMessenger, or empty
							// when that address has no IP.
							string DestinationToken;
							if (IP != null && IP.Length != 0)
							{
								DestinationToken = IP + ":" + UsePort.ToString();
							}
							else 
							{
								DestinationToken = "";
							}
							FOwner.PrepareDataBlock(DestinationToken, SMessenger, Len, out SMessenger, out Len,
								ref Entry.FEncryptID, ref Entry.FCompressID, ref Entry.FSealID);
						}

						Header.dwSignature=0x50444945;
						// 20 is the header and 4 the size field written after it; the sender
						// address, the body and ExtraSize complete the total. Example: a 100-byte
						// body, a 15-character sender and three empty routing strings give
						// 100+20+15+4+14 = 153.
						Header.dwDataSize=Len+20+Info.SMessenger.Length+4;
						// previouslyFailed, TransactCmd and three length fields
						ExtraSize=14;
						ExtraSize+=Info.RecvPath.Length+Info.RouteTo.Length+Info.DQueue.Length;

						if (AlreadyEncoded)
						{
							Header.dwCompressID=Info.CompressID;
							Header.dwEncryptID=Info.EncryptID;
							Header.dwSealID=Info.SealID;
						}
						else
						{
							Header.dwCompressID=Entry.CompressID;
							Header.dwEncryptID=Entry.EncryptID;
							Header.dwSealID=Entry.SealID;
						}
						Header.dwDataSize=Header.dwDataSize+ExtraSize;

						// Frames above OutgoingMemoryThreshold go to a temporary file in the
						// owner's folder when UseTempFilesForOutgoing is set;
						// MessageSentCompletely deletes it.
						if (Owner.UseTempFilesForOutgoing && Header.dwDataSize>Owner.OutgoingMemoryThreshold)
						{
							ms=null;
							Entry.FOutgoingStream = new TTempFileStream(Owner.TempFilesFolder);
						}
						else
						{
							Entry.FOutgoingStream = ms;
						}
						BinaryWriter bw = new BinaryWriter(Entry.FOutgoingStream, System.Text.Encoding.Default);

						WriteHeader(Header, Entry.FOutgoingStream);
						// This size counts the address and routing block that ReadHeader and
						// ParseRoutingstrings read back; the zero byte written next ends the
						// address for the reader's scan.
						bw.Write(Info.SMessenger.Length+ExtraSize);
						if (Info.SMessenger.Length>0)
							bw.Write(System.Text.Encoding.ASCII.GetBytes(Info.SMessenger));

						HeaderWritten=false;

						previouslyFailed=0;
						bw.Write(previouslyFailed);
						// write transaction command
						previouslyFailed=(byte)Info.TransactCmd;
						bw.Write(previouslyFailed);
						L = Info.RecvPath.Length;
						bw.Write(L);
						if (L>0)
							bw.Write(System.Text.Encoding.ASCII.GetBytes(Info.RecvPath));
						L = Info.RouteTo.Length;
						//write to the outbuffer
						bw.Write(L);
						if (L>0)
							bw.Write(System.Text.Encoding.ASCII.GetBytes(Info.RouteTo));
						L = Info.DQueue.Length;
						bw.Write(L);
						if (L>0)
							bw.Write(System.Text.Encoding.ASCII.GetBytes(Info.DQueue));

						HeaderWritten=true;
						if (!HeaderWritten)
						{
							// fill with zeros
							byte[] zeros = new byte[ExtraSize];
							for (int i=0;i<zeros.Length;i++)
								zeros[i]=0;
							bw.Write(zeros);
							zeros = null;
						}

						bw.Write(SMessenger, 0, Len);

						// Rewound so SendData starts at the first byte and MessageSentCompletely
						// can compare Position with Length.
						Entry.FOutgoingStream.Position=0;
						IsSending=true;
					}
					SMessenger=null;
					Result = true;
				}

			}
			catch (System.Exception)
			{
			}

			return Result;
		}
	}
}

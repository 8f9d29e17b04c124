using System;
using System.Collections;
using System.Threading;
using System.ComponentModel;

namespace MsgConnect 
{
	/// <summary>
	/// Base transport: outgoing data passes through compress, seal, encrypt; incoming through the
	/// reverse.
	/// </summary>
	public abstract class MCBaseTransport : Component, ISupportInitialize {
		bool disposed = false;

		public int ThreadID;
		public Thread ThreadID_net;
	
		protected string DefaultTransportName;
		protected string FName = "";
		protected bool FActive;
		protected MCBaseCompression FCompressor;
		protected MCBaseEncryption FEncryptor;
		protected int FMaxMsgSize;
		protected int FMaxTimeout;
		protected int FMsgTimeout;
		protected MCMessenger FMessenger;
		protected MCBaseSealing FSealer;
		internal Mutex FLinkCriticalSection;
		protected bool FIgnoreIncomingPriorities;
		internal bool FDiscardUnsentMessages;

		//! Returns the number of messages waiting to be delivered in outgoing queue.
		public abstract int GetOutgoingMessagesCount();

		//! ISupportInitialize.
		public void EndInit()
		{
		}

		//! ISupportInitialize.
		public void BeginInit()
		{
		}

		//! Constructor.
		public MCBaseTransport() 
		{
			FMaxTimeout = -1;
			// Default maximum message size, just under Int32.MaxValue.
			FMaxMsgSize = 2147475455;
			FMsgTimeout = -1;

			ThreadID_net = Thread.CurrentThread;

			FLinkCriticalSection = new Mutex();

			FActive = false;
			FIgnoreIncomingPriorities = false;
			FDiscardUnsentMessages = false;
		}

		// Delphi does not have component composition methods.
		public MCBaseTransport(IContainer container) : this() 
		{
			container.Add(this);
		}

		//! Dispose
		/*! Disposes owned object and removes cross-references.*/
		protected override void Dispose(bool disposing) {
			if(!disposed) {
				// Turning Active off runs DoSetActive so the subclass can close connections.
				Active = false; //force closing
				}
			disposed = true;
			}

		//! Destructor.
		~MCBaseTransport() 
		{
			Dispose(false);
		}

		//! .
		protected virtual void CleanOutgoingQueue() 
		{
			// redefined in MCSimpleTransport
		}		

		//! Properly shutdowns the transport (deactivates it).
		/*! Outgoing messages are either discarded 
		(if DiscardUnsentMessages is true) or 
		waits until messages is sent
		(if set to false). */
		public void Shutdown(bool DiscardUnsentMessages) 
		{
			if (Active) 
			{
				// The discard flag is only set for this deactivation and is reset afterward so
				// later Active changes keep waiting for unsent messages.
				FDiscardUnsentMessages = DiscardUnsentMessages;
				Active = false;
				FDiscardUnsentMessages = false;
			} 
			else if (FDiscardUnsentMessages)
			{
				CleanOutgoingQueue();
			}
		}

		//! Internal function.
		//! Inserts the messages of 'Info' into the queue before all messages with lower priority 
		//! (the first method is used when IgnorePriority is set to true).
		/*! It may change the order of the already queued messages. Used for "sorted" queues.*/
		protected internal static void InsertInfoIntoQueueWithPriorities(ArrayList Queue, MCMessageInfo Info, bool IgnoreMode) 
		{
			int i = Queue.Count;
			// Walks from the tail; j == -1 means nothing outranks Info and it goes at the head.
			// Send messages sort ahead of posted ones; among equals, Info goes after the last
			// entry with priority not lower, so equal priorities stay FIFO. Example: priorities
			// [5,3,3] plus a new 3 gives [5,3,3,3].
			for (int j = i - 1; j >= -1; --j) 
			{
				if (j == -1)
					Queue.Insert(0, Info);
				else
				{
					MCMessageInfo o = (MCMessageInfo)Queue[j];
					if (o != null)
					{
						if ((o.IsSendMsg && !Info.IsSendMsg) || (o.IsSendMsg == Info.IsSendMsg && (IgnoreMode || o.Message.Priority >= Info.Message.Priority)))
						{
							Queue.Insert(j+1, Info);
							break;
						}
					}
				}
			}
		}

		//! Transport Name.
		/*! Name of this transport.*/		
		[Description("Transport name.")] 
		public string TransportName
		{
			get 
			{
				if(FName != "")
					return FName;
				return DefaultTransportName;
			}
			set 
			{
				FName = value;
			}
		}

		//! Active.
		/*! Specifies whether the transport is active and can be used to deliver messages.*/
		[Description("Specifies whether the transport is active and can be used to deliver messages.")]
		public bool Active
		{
			get 
			{ 
				return FActive;
			}
			set 
			{
				// IsDesignMode
				if(!this.DesignMode)
				{
					if(FActive != value) 
					{
						FActive = value;
						// FActive is set first so DoSetActive sees the requested state; its return
						// value records what was really reached.
						FActive = DoSetActive();
					}
				}
				else
				{
					FActive = value;
				}
			}
		}

		//! IgnoreIncomingPriorities.
		/*! Specifies whether Priority flag of incoming messages is ignored.*/
		[Description("Specifies whether Priority flag of incoming messages is ignored.")]
		public bool IgnoreIncomingPriorities
		{
			get 
			{
				return FIgnoreIncomingPriorities;
			}
			set 
			{
				FIgnoreIncomingPriorities = value;
			}
		}

		//! Compressor.
		/*! Specifies the Compressor component, which is/will be used to transform outgoing messages.*/
		[Category("Transformations")]
		public MCBaseCompression Compressor
		{
			get 
			{
				return FCompressor;		
			}
			set
			{
				if (FCompressor != value)
				{
					lock(FLinkCriticalSection) 
					{
						// Transforms are swapped only while inactive, so no message is transformed
						// by a half-changed chain.
						bool wasActive = Active;
						Active = false;
						FCompressor = value;
						Active = wasActive;
					}
				}
			}
		}

		//! Encryptor.
		/*! Specifies the Encryptor component, which is/will be used to transform outgoing messages.*/
		[Category("Transformations")]
		public MCBaseEncryption Encryptor
		{
			get 
			{
				return FEncryptor;		
			}
			set
			{
				if (FEncryptor != value)
				{
					lock(FLinkCriticalSection) 
					{
						bool wasActive = Active;
						Active = false;
						FEncryptor = value;
						Active = wasActive;
					}
				}
			}
		}

		//! MaxMsgSize.
		/*! Use this property to specify how much data can be sent in a single message. If the message is larger, than the specified limit, it is declined.*/
		[Description("Use this property to specify how much data can be sent in a single message. If the message is larger, than the specified limit, it is declined.")]
		public int MaxMsgSize
		{
			get 
			{
				return FMaxMsgSize;
			}
			set
			{
				FMaxMsgSize = value;
			}
		}

		//! MaxTimeout.
		/*! MaxTimeout specifies an timeout for SendMessage method (so that SendMessage is not blocked forever if the destination is unreachable).*/
		[Description("MaxTimeout specifies a timeout for SendMessage method (so that SendMessage is not blocked forever if the destination is unreachable).")]
		public int MaxTimeout
		{
			get 
			{
				return FMaxTimeout;
			}
			set
			{
				// Only -1 or non-negative values are accepted; other values leave the setting as
				// it was.
				if (value >= 0 || value == -1) 
				{
					if (FMaxTimeout != value) 
					{
						FMaxTimeout = value;
					}
				}
			}
		}

		//! MsgTimeout
		/*! Use this property to specify Default Message timeout if Message.Timeout=0.*/
		protected internal int MsgTimeout
		{
			get 
			{
				return FMsgTimeout;
			}
			set
			{
				if (value >= 0 || value == -1) 
				{
					if (FMsgTimeout != value) 
					{
						FMsgTimeout = value;
					}
				}
			}
		}

		//! Messenger.
		/*! Specifies the Messenger this Transport is linked to.*/
		// Delphi : property Messenger: TMCMessenger
		public MCMessenger Messenger {
			get {
				return FMessenger;
			}
			set {
				if(FMessenger != value) {
					// Deactivated outside the lock and reactivated after relinking so the new
					// messenger sees a fresh activation.
					bool wasActive = Active;
					Active = false;
					bool j;
					lock(FLinkCriticalSection) {
						j = !(FMessenger == null);
						if(j) 
							FMessenger.RemoveTransport(this);
						FMessenger = value;
						if(FMessenger != null) 
							FMessenger.AddTransport(this);
					}
					Active = wasActive;
				}
			}
		}

		//! Sealer.
		/*! Specifies the Sealer component, which is/will be used to transform outgoing messages.*/
		[Category("Transformations")]
		public MCBaseSealing Sealer
		{
			get 
			{
				return FSealer;		
			}
			set
			{
				if (FSealer != value)
				{
					lock(FLinkCriticalSection) 
					{
						bool wasActive = Active;
						Active = false;
						FSealer = value;
						Active = wasActive;
					}
				}
			}
		}

		//! .
		public virtual string GetMessageSource(ref MCMessageInfo Info) 
		{
			if(FName == "") 
				return DefaultTransportName + ":" + Info.SMessenger;
			return FName + ":" + Info.SMessenger;
		}

		//! .
		// Note (Delphi) : Address is var parameter here..
		protected internal bool AddressValid(ref string Address) 
		{
			return AddressValid(ref Address, true);
		}

		//! .
		// Note (Delphi) : Address is var parameter here..
		protected internal bool AddressValid(ref string Address, bool ChangeAddress) 
		{
			bool rresult;
			string ReqTransport;
			if(TransportName == "") 
				ReqTransport = DefaultTransportName;
			else
				ReqTransport = TransportName;
			try  {
				// Matches "NAME:" prefix case-insensitively; a shorter address makes Substring
				// throw, caught as false. Example: transport "UDP" with "udp:host:1" gives
				// "host:1" when ChangeAddress is true.
				rresult = Address.Substring(0, ReqTransport.Length + 1).ToUpper() == ReqTransport.ToUpper() + ":";
				if(rresult) 
					if(ChangeAddress) 
						Address = Address.Remove(0, ReqTransport.Length + 1);
				return rresult;
				}
			catch {
				return false;
				}
		}

		//! CleanupMessages.
		protected internal virtual void CleanupMessages()
		{
			// redefined !
		}

		//! CancelMessage method  .
		protected internal virtual void CancelMessage(ArrayList Queue, MCMessageInfo Info)
		{
			// redefined !
		}

		//!.
		protected internal virtual bool DeliverMessage(String DestAddress, MCMessageInfo Info)
		{
			return false; // redefined !
		}

		//!.
		protected virtual bool DoSetActive()
		{
			return FActive;
			// Redefined 
		}

		//!.
		protected virtual void Loaded()
		{
		}

		//!.
		protected internal virtual void MessageProcessed(MCMessageInfo Info)
		{
			// Redefined !!
		}

		// used as "VAR" (by Delphi) parameter that means as input-output
		//! Prepares data block.
		/*! Uses active Encryptor, Compressor and Sealer components (using the parameters) 
		to transform the data block.*/
		protected internal void PrepareDataBlock(string Remote, byte[] Data, int DataSize, out byte[] OutputData, out int OutputSize, ref int EncryptID, ref int CompressID, ref int SealID) 
		{
			bool TransFlag;

			// lock this component for other threads during the process..
			lock(FLinkCriticalSection) 
			{
				OutputData = Data;
				OutputSize = DataSize;

				// First we Compress.
				if(CompressID > 0) 
				{
					if (Compressor != null && Compressor.GetID() == CompressID) 
					{
						TransFlag = true;
						Compressor.Compress(Remote, Data, DataSize, out OutputData, out OutputSize, out TransFlag);
						if (TransFlag) 
						{
							// Output of a step feeds the next, so sealing covers compressed data
							// and encryption covers sealed data.
							Data = OutputData;
							DataSize = OutputSize;
						}
						else
						{
							CompressID = 0;
						}
					}
					else
					{
						CompressID = 0;
					}
				}
				else
				{
					CompressID = 0;
				}

				// Second we Seal.
				if(SealID != 0) 
				{
					if(Sealer != null && Sealer.GetID() == SealID) 
					{		
						TransFlag = true;	
						Sealer.Seal(Remote, Data, DataSize, out OutputData, out OutputSize, out TransFlag);
						if (TransFlag) 
						{
							Data = OutputData;
							DataSize = OutputSize;
						}
						else
						{
							SealID = 0;
						}						
					}
					else
					{
						SealID = 0;
					}
				}
				else
				{
					SealID = 0;
				}
				
				// Third we Encrypt.
				if(EncryptID != 0) 
				{
					if(Encryptor != null && Encryptor.GetID() == EncryptID) 
					{
						TransFlag = true;
						Encryptor.Encrypt(Remote, Data, DataSize, out OutputData, out OutputSize, out TransFlag);
						if (!TransFlag) 
						{
							EncryptID = 0;
						}
					}
					else
					{
						EncryptID = 0;
					}
				}
				else
				{
					EncryptID = 0;
				}
			}
		}

		//! Unprepares data block.
		/*! Uses active Encryptor, Compressor and Sealer components (using the parameters) 
		  to transform back the data block.*/
		protected internal bool UnprepareDataBlock(String Remote, byte[] Data, int DataSize, ref byte[] OutputData, ref int OutputSize, int EncryptID, int CompressID, int SealID) 
		{
			bool TransFlag, ReturnResult, SealPassed, DecryptPassed, CheckPassed;

			// lock this component for other threads during the process..
			lock(FLinkCriticalSection) 
			{
				OutputData = Data;
				OutputSize = DataSize;
				ReturnResult = false;
				TransFlag = false;
				SealPassed = false;
				DecryptPassed = false;
				CheckPassed = false;

				//Fourth we Decrypt.
				if(EncryptID != 0) 
				{
					// Undone in reverse order: decrypt, unseal, decompress; any failure stops
					// later steps and the result is false.
					if (Encryptor != null && Encryptor.GetID() == EncryptID) 
					{
						TransFlag = true;
						Encryptor.Decrypt(Remote, Data, DataSize, out OutputData, out OutputSize, EncryptID, out TransFlag);
						if (TransFlag) 
						{
							Data = OutputData;
							DataSize = OutputSize;
							DecryptPassed = true;
						}
					}
				}
				else if(EncryptID == 0)
				{
					// No Decryption was used...
					DecryptPassed = true;
				}

				if(DecryptPassed) 
				{
					//Third we UnSeal.
					if(SealID != 0) 
					{
						if(Sealer != null && Sealer.GetID() == SealID) 
						{
							TransFlag = true;
							Sealer.UnSeal(Remote, Data, DataSize, out OutputData, out OutputSize, SealID, out TransFlag);
							if (TransFlag) 
							{
								Data = OutputData;
								DataSize = OutputSize;
								SealPassed = true;
							}
						}
					} 
					else if(SealID == 0)
					{
						// No Sealer was used...
						SealPassed = true;
					}
				}
				
				if(SealPassed) 
				{
					//Second we Decompress.
					if(CompressID > 0) 
					{
						// Decompression runs only when compress ID is positive, matching
						// PrepareDataBlock.
						if (Compressor != null && Compressor.GetID() == CompressID) 
						{
							TransFlag = true;
							Compressor.Decompress(Remote, Data, DataSize, out OutputData, out OutputSize, CompressID, out TransFlag);
							if (TransFlag) 
							{
								CheckPassed = true;
							}
						}
					}
					else if(CompressID == 0)
					{
						// No Compressor was used...
						CheckPassed = true;
					}
				}
				ReturnResult = CheckPassed;
			}
			// returns true only if all transformations passed...
			return ReturnResult;
		}

		//! .
		internal virtual void RouteMessage(MCMessageInfo Info)
		{
			lock(FLinkCriticalSection) 
			{
				if (FMessenger != null) 
				{
					// RouteTo is cleared before sending on so the messenger does not route the
					// same message again.
					string localS = Info.RouteTo;
					Info.RouteTo = "";
					FMessenger.DoSendMessage(localS + "|" + Info.DQueue, Info);
				}
			}
		}

		//! .
		internal string RealTransportName() 
		{
			if (FName.Length > 0) 
			{
				return FName;
			}
			else 
			{
				return DefaultTransportName;
			}
		}

		//! .
		internal virtual MCMessageInfo GetMessageByID(Int64 MsgID) 
		{
			return null;
		}

		//! .
		internal bool CancelMessageByID(Int64 MsgID, int ErrorCode, bool Discard) 
		{
			bool rresult = false;

			lock(this) 
			{
				MCMessageInfo Info = GetMessageByID(MsgID);
				if (Info != null) 
				{
					CancelMessage(null, Info);
					// Error 50 is the default cancel code used by the short overloads.
					Info.State = MCMessageState.imsFailed;
					Info.MCError = ErrorCode;
					rresult = true;
					if (!Discard && FMessenger != null) 
					{
						lock(FMessenger) 
						{
							lock(FMessenger.CompleteQueue) 
							{
								FMessenger.CompleteQueue.Add(Info);
							}
							// ReplyFlag releases a caller blocked on the send.
							FMessenger.CompleteEvent.Set();
							if(Info.ReplyFlag != null) 
							{
								Info.ReplyFlag.Set();
							}
						}
					}
				}
			}
			return rresult;
		}

		//! .
		internal bool CancelMessageByID(Int64 MsgID, int ErrorCode) 
		{
			return CancelMessageByID(MsgID, ErrorCode, false);
		}

		//! .
		internal bool CancelMessageByID(Int64 MsgID, bool Discard)
		{
			return CancelMessageByID(MsgID, 50, Discard);
		}

		//! .
		internal bool CancelMessageByID(Int64 MsgID) 
		{
			return CancelMessageByID(MsgID, 50, false);
		}
	}

	// used to simplify the implementation of existing transports
	[ToolboxItem(false)]
	public class MCSimpleTransport : MCBaseTransport
	{
		protected internal ArrayList OutgoingQueue;
		protected internal Semaphore OutgoingCount;

		//! Constructor.
		public MCSimpleTransport()
		{
			OutgoingQueue = new ArrayList();

			SecurityAttributes anSecurityAttributes = new SecurityAttributes();
			anSecurityAttributes.SecurityDescriptor = IntPtr.Zero;
			anSecurityAttributes.InheritHandles = false;

			// Semaphore starts at 0, so the sender waits until messages are counted in.
			OutgoingCount = new Semaphore(anSecurityAttributes, 0, Int32.MaxValue, "");
		}

		//! Destructor.
		~MCSimpleTransport() 
		{
			OutgoingCount.Close();
			OutgoingQueue = null;		
		}

		//! Returns the number of messages waiting to be delivered in outgoing queue.
		/*!@returns number of messages*/
		// Note (Delphi) : Self removed from function call
		public override int GetOutgoingMessagesCount() 
		{
			return OutgoingQueue.Count;
		}

		// Note (Delphi) : Self removed from function call
		protected internal virtual void CancelMessageInSender(MCMessageInfo Info)
		{
			// redefined!
		}

		// Note (Delphi) : Self removed from function call
		protected internal override void CancelMessage(ArrayList Queue, MCMessageInfo Info) 
		{
			if(Queue == null) 
			{
				lock(this) 
				{
					lock(OutgoingQueue) 
					{
						CancelMessageInSender(Info);
						OutgoingQueue.Remove(Info);
					}
				}
			}
		}

		//! Internal method.
		/*! @param  Info MCMessage processed*/ 
		// Note (Delphi) : Self removed from function call
		protected internal virtual bool WasCancelled(MCMessageInfo Info)
		{
			return false;
		}

		//! Internal method.
		/*! @param Info*/
		// Note (Delphi) : Self removed from function call
		protected internal virtual void DeliveryFailed(MCMessageInfo Info)
		{
			lock(this) 
			{
				if(FMessenger != null) 
				{
					if (Info.State == MCMessageState.imsDispatching || Info.State == MCMessageState.imsWaiting) 
					{
						if(Info.IsSendMsg) 
						{
							lock(FMessenger)
							{
								lock(FMessenger.CompleteQueue)
								{
									Info.State = MCMessageState.imsFailed;
									FMessenger.CompleteQueue.Add(Info);
									FMessenger.CompleteEvent.Set();
									if (Info.ReplyFlag != null) 
									{
										Info.ReplyFlag.Set();
									}
								}
							}
						}
					}
				}
				Info = null;
			}
		}

		// Note (Delphi) : Self removed from function call
		protected internal virtual void SetInfoSMessenger(MCMessageInfo Info)
		{
			
		}

		// Note (Delphi) : Self removed from function call
		protected internal virtual void KickSender(bool MessageFlag)
		{
			// redefined
		}

		//! Reordered an already-processed message (reply/send) to waiting queue before delivery to target.
		/*! Informs the transport, that the message of Info has been processed by the component 
		and can be sent to the destination.*/
		// Note (Delphi) : Self removed from function call
		protected internal override void MessageProcessed(MCMessageInfo Info)
		{
			// The sender becomes the destination for the reply before the source is refreshed.
			Info.DMessenger = (string)Info.SMessenger.Clone();
			SetInfoSMessenger(Info);

			lock(this) 
			{
				lock(OutgoingQueue) 
				{
					InsertInfoIntoQueueWithPriorities(OutgoingQueue, Info, IgnoreIncomingPriorities);
					KickSender(true);
				}
			}
		}

		//! Internal method.
		/*! @param Info*/
		// Note (Delphi) : Self removed from function call		
		protected internal void MessageReceived(MCMessageInfo Info) 
		{
			lock(FLinkCriticalSection) 
			{
				if (FMessenger != null) 
				{
					if(!FMessenger.ValidateCredentials(Info)) 
					{
						// A failed credentials check for a send message still goes back so the
						// waiting caller gets error 16; posted messages are dropped.
						Info.MCError = 16;
						Info.State = MCMessageState.imsFailed;
						if(Info.IsSendMsg) 
						{
							MessageProcessed(Info);
						} 
						else 
						{
							Info = null;
						}
					}
					else
					{
						Info.MCError = 0;
						Info.Transport = this;
						Info.State = MCMessageState.imsWaiting;
						lock(FMessenger) 
						{
							lock(FMessenger.IncomingQueue) 
							{
								InsertInfoIntoQueueWithPriorities(FMessenger.IncomingQueue, Info, FIgnoreIncomingPriorities);
								FMessenger.IncomingEvent.Set();
							}
						}
					}
				}
				else
				{
					Info = null;
				}
			}
		}

		//! Internal method.
		/*! @param  Info*/
		// Note (Delphi) : Self removed from function call		
		protected internal void ReplyReceived(MCMessageInfo Info)
		{
			lock(FLinkCriticalSection) 
			{
				if(FMessenger != null) 
				{
					lock(FMessenger.CompleteQueue) 
					{
						FMessenger.CompleteQueue.Add(Info);
						FMessenger.CompleteEvent.Set();
						if(Info.ReplyFlag != null) 
						{
							Info.ReplyFlag.Set();
						}
						else
						{
							return;
						}
					}
				}
				Info = null;
			}
		}

		//! Internal method.
		// Note (Delphi) : Self removed from function call		
		protected internal override void CleanupMessages() 
		{
			int i;

			int TimeTick;
			bool tx;

			MCMessageInfo Info;

			lock(this) 
			{
				i = 0;
				TimeTick = System.Environment.TickCount;

				while(i < OutgoingQueue.Count) 
				{
					Info = (MCMessageInfo)OutgoingQueue[i];

					// We ignore messages with zero timeout
					if(Info.Timeout != 0u) 
					{
						if (TimeTick < Info.StartTime) 
						{
							// TickCount wrapped since StartTime, so elapsed time is counted across
							// the wrap.
							tx = (long)(uint.MaxValue - Info.StartTime) + TimeTick >= Info.Timeout;
						} 
						else
						{
							tx = TimeTick - (long)Info.StartTime >= Info.Timeout;
						}
						if(tx) 
						{
							CancelMessage(null, Info);
							Info.State = MCMessageState.imsExpired;
							if(FMessenger != null) 
							{
								lock(FMessenger) 
								{
									lock(FMessenger.CompleteQueue) 
									{
										FMessenger.CompleteQueue.Add(Info);
									}
									FMessenger.CompleteEvent.Set();
									if(Info.ReplyFlag != null) 
									{
										Info.ReplyFlag.Set();
									}
									else
									{
										// CancelMessage removed the item at index i, so the loop
										// stays on i for the next entry.
										continue;
									}
								}
							}
							continue;
						}
					}
					
					i++;
				}
			}
		}

		//! Internal method.
		// Note (Delphi) : Self removed from function call		
		protected override void CleanOutgoingQueue()
		{
			lock(this) 
			{
				if (OutgoingQueue != null) 
				{
					while (OutgoingQueue.Count > 0) 
					{
						// Each cancel removes the head, so the loop ends when the queue is empty;
						// code 51 marks messages dropped at shutdown.
						CancelMessageByID(((MCMessageInfo)OutgoingQueue[0]).Message.MsgID, 51);
					}
				}
			}
		}

		//!.
		// Note (Delphi) : Self removed from function call		
		internal override MCMessageInfo GetMessageByID(Int64 MsgID) 
		{
			MCMessageInfo rresult = null;

			lock(this)
			{
				for (int i = 0; i < OutgoingQueue.Count; i++)
				{
					MCMessageInfo Info = (MCMessageInfo)OutgoingQueue[i];
					if (Info.Message.MsgID == MsgID) 
					{
						rresult = Info;
						break;
					}
				}
			}
			return rresult;
		}
	}
}

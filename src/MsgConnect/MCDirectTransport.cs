/*
 * Delivers messages between transports inside one process without serialization. Active instances
 * register in the static DirectTransports list. DeliverMessage splits a "transportID|queue"
 * address, copies the message into a fresh info record and hands it to the target's
 * MessageReceived, which puts it into that messenger's incoming queue by priority. For messages
 * sent with IsSendMsg, the sender keeps the original record in OutgoingQueue. MessageProcessed
 * finds the sender by SMessenger, and ReplyReceived matches the record by OrigID and moves it to
 * the CompleteQueue. CleanupMessages expires records past their timeout, and deactivation cancels
 * pending records with Shutdown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
namespace MsgConnect
{
	/// <summary>
	/// MCDirectTransport is a base class for MsgConnect local transport handler.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(MCDirectTransport))]
	public class MCDirectTransport : MCBaseTransport
	{		
		/// <summary>
		/// Registry of active transports shared by every instance; DoSetActive adds and removes
		/// entries, and each access locks the list itself.
		/// </summary>
		protected internal static ArrayList DirectTransports = new ArrayList();
		private string FTransportID;
		/// <summary>
		/// Sender-side records of messages sent with IsSendMsg, kept until a reply, cancellation or
		/// timeout removes them.
		/// </summary>
		protected internal ArrayList OutgoingQueue;

		// constructors
		public MCDirectTransport() 
		{
			// Base transport properties override
			DefaultTransportName = "LOCAL";
			// The unique ID is what other transports put before '|' in an address to reach this
			// one.
			FTransportID = MCMessenger.CreateUniqueID().ToString();
			OutgoingQueue = new ArrayList();
		}


		public MCDirectTransport(System.ComponentModel.IContainer container) : this()
		{
			container.Add (this);
		}

		// destructors

		~MCDirectTransport()
		{
			OutgoingQueue = null;
		}

		/// <summary>
		/// Look throug DirectTransports and return the tranport from it or <c>null</c> reference.
		/// </summary>
		protected internal static MCDirectTransport FindTransportByID(string ID)
		{
			MCDirectTransport TmpTransport = null;
			lock(DirectTransports)
			{
				TmpTransport = null;
				// Matching ignores case, so "Local1" finds a transport whose ID is "local1"; the
				// first match wins.
				string AddressStr = ID.ToLower();
				for (int i=0; i<DirectTransports.Count; i++)
				{
					if (((MCDirectTransport) DirectTransports[i]).TransportID.ToLower().Equals(AddressStr))
					{
						TmpTransport = (MCDirectTransport) DirectTransports[i];
						break;
					}
				}
				return TmpTransport;
			}
		}

		// Counts the number of outgoing messages.
		public override int GetOutgoingMessagesCount()
		{
			return OutgoingQueue.Count;
		}

		/// <summary>
		/// Acts only when Queue is null, and then removes Info from this transport's own
		/// OutgoingQueue.
		/// </summary>
		protected internal override void CancelMessage(ArrayList Queue, MCMessageInfo Info)
		{
			if (Queue == null)
			{
				lock (this)
				{
					lock(OutgoingQueue)
					{
						OutgoingQueue.Remove(Info);
					}
				}
			}
		}
	
		protected internal override bool DeliverMessage(string DestAddress, MCMessageInfo Info)
		{
			int atIndex;
			MCMessageInfo newMessageInfo = null;
			if (DestAddress.Length > 0)
				if (AddressValid(ref DestAddress))
				{
					Info.State = MCMessageState.imsWaiting;
					MCDirectTransport transport = null;			
					// Default destination messenger is this transport's own ID; it is replaced
					// when the address names another transport.
					string TransportId = (string) TransportID.Clone();
					// For "abc|Orders" atIndex is 3, so TransportId is "abc" and DQueue is
					// "Orders"; with no '|' atIndex is -1, and DQueue becomes the whole address.
					atIndex = DestAddress.IndexOf('|', 0, DestAddress.Length);
					// Если есть | то извлекаем имя транспорта до него
					if (atIndex >= 0)
					{
						TransportId = DestAddress.Substring(0, atIndex);
						// и уточняем, что это соотв. транспорту, иначе ошибка
						transport = FindTransportByID(TransportId);
						if (transport == null)
							throw new MCError(MCError.BadDestinationName); //transport not found
					}
					// No '|' Ставим значения по умолчанию
					else
						transport = this;
					// The MCMessageInfo(ref) constructor writes a newly generated ID back into
					// Info.Message, so the sender's ID is saved here and restored on the next
					// line.
					long currentID = Info.Message.MsgID;
					newMessageInfo = new MCMessageInfo(ref Info.Message);
					Info.Message.MsgID = currentID;
					Info.Transport = this;
					newMessageInfo.OrigID = Info.OrigID;			
					newMessageInfo.DMessenger = TransportId;
					newMessageInfo.DQueue = DestAddress.Substring(atIndex + 1, DestAddress.Length - (atIndex + 1));
					newMessageInfo.SMessenger = TransportID;
					newMessageInfo.IsSendMsg = Info.IsSendMsg;
					// The receiver gets its own credentials copy, so changes on either side do not
					// reach the other.
					newMessageInfo.Credentials =  (MCMessageCredentials) Info.Credentials.Clone();
					if (Info.IsSendMsg)
					{
						// The record is queued before the target sees the message, so a reply that
						// reaches ReplyReceived can find it by OrigID; ReplyReceived takes the
						// same lock(this).
						lock(this)
						{
							lock(OutgoingQueue)
							{
								OutgoingQueue.Add(Info);
							}
							transport.MessageReceived(newMessageInfo);
						}
					}
					else
					{
						// Messages not sent with IsSendMsg expect no reply, so nothing is kept on
						// the sender side.
						Info = null;
						transport.MessageReceived(newMessageInfo);
					}
					return true;
				}
			return false;
		}

		protected internal void  MessageReceived(MCMessageInfo Info)
		{
			Info.State = MCMessageState.imsWaiting;
			Info.Transport = this;	
			// Insertion and the IncomingEvent signal happen under the queue lock, so a waiting
			// reader never sees the signal before the entry exists.
			lock (Messenger.IncomingQueue)
			{
				InsertInfoIntoQueueWithPriorities(Messenger.IncomingQueue, Info, false); 
				Messenger.IncomingEvent.Set();
			}
		}

		protected internal void DoMessageProcessed(MCMessageInfo Info)
		{
			lock(Messenger)
			{
				lock (Messenger.CompleteQueue)
				{
					Messenger.CompleteQueue.Add(Info);
					Messenger.CompleteEvent.Set();
					if (Info.ReplyFlag != null)
						Info.ReplyFlag.Set();
				}
			}
		}

		protected internal override void MessageProcessed(MCMessageInfo Info)
		{					
			// SMessenger holds the sending transport's ID (set in DeliverMessage). If that
			// transport is no longer registered, the reply is dropped.
			MCDirectTransport transport = FindTransportByID(Info.SMessenger);
			if (transport != null)
			{
				transport.ReplyReceived(Info);
				Info = null;
			}
		}

		protected internal void ReplyReceived(MCMessageInfo Info)
		{
			MCMessageInfo NewInfo = null;
			lock(this)
			{
				// Only the first record with the same OrigID is taken and removed.
				for (int i=0; i<OutgoingQueue.Count; i++)
					if (((MCMessageInfo) OutgoingQueue[i]).OrigID == Info.OrigID)
					{
						NewInfo = (MCMessageInfo) OutgoingQueue[i];
						OutgoingQueue.RemoveAt(i);
						break;
					}
			}
			if (NewInfo != null)
			{
				// The reply's message is cloned into the original record, and the reply's data is
				// then cleared so the buffer is held in one place.
				NewInfo.Message = (MCMessage) Info.Message.Clone();
				Info.Message.DataSize = 0;
				Info.Message.Data = null;			
				NewInfo.MCError = Info.MCError;
				NewInfo.State = Info.State;
				// Completion goes to the messenger's CompleteQueue, and ReplyFlag is set for any
				// caller waiting on the reply.
				DoMessageProcessed(NewInfo);
			}
		}

		internal override MCMessageInfo GetMessageByID(long MsgID)
		{
			MCMessageInfo TmpMessageInfo;
			MCMessageInfo ReturnValue = null;
			lock (this)
			{
				for (int i = 0; i < OutgoingQueue.Count; i++)
				{
					TmpMessageInfo = (MCMessageInfo) OutgoingQueue[i];
					if(TmpMessageInfo.Message.MsgID == MsgID)
					{
						ReturnValue = TmpMessageInfo;
						break;
					}
				}
			}
			return ReturnValue;
		}

		protected internal override void CleanupMessages()
		{
			MCMessageInfo TempMessageInfo;
			int CurrentTime;
			bool TimeHasExpired;
			lock(this)
			{
				int i = 0;
				CurrentTime = System.Environment.TickCount;
				while(i < OutgoingQueue.Count)
				{
					TempMessageInfo = (MCMessageInfo) OutgoingQueue[i];
					// A Timeout of 0 means the record never expires.
					if(TempMessageInfo.Timeout == 0)
						i++;
					else
					{				
						// Handles TickCount wrap: StartTime 4294967000 and CurrentTime 500 give
						// (4294967295 - 4294967000) + 500 = 795 ms elapsed. Without wrap,
						// StartTime 1000, CurrentTime 4000 and Timeout 2500 give 3000 >= 2500,
						// which is expired.
						if (CurrentTime < TempMessageInfo.StartTime)
							TimeHasExpired = ((long) (uint.MaxValue - TempMessageInfo.StartTime) + CurrentTime) >= TempMessageInfo.Timeout;
						else
							TimeHasExpired = ((CurrentTime - TempMessageInfo.StartTime) >= TempMessageInfo.Timeout);
						if(TimeHasExpired)
						{
							// it is critical that CancelMessage must be able to remove the message
							// from the outgoing queue if Queue = null, otherwise all hell will break loose.
							CancelMessage(null, TempMessageInfo);
							TempMessageInfo.State = MCMessageState.imsExpired;
							if (FMessenger != null)
							{

								lock(FMessenger)
								{
									lock(FMessenger.CompleteQueue)
									{
										FMessenger.CompleteQueue.Add(TempMessageInfo);
									}
									FMessenger.CompleteEvent.Set();
									// wakes up ReplyMessage if it is in progress					
									if (TempMessageInfo.ReplyFlag != null)
										TempMessageInfo.ReplyFlag.Set();
								}
							}
						}
						else
							i++;
					}		
				}
			}
		}

		/// <summary>
		/// Activation registers the transport so other transports can find it. Deactivation
		/// unregisters it and cancels every pending record with Shutdown.
		/// </summary>
		protected override bool DoSetActive()
		{
			if (FActive)
				lock(DirectTransports)
				{
					DirectTransports.Add(this);
				}
			else
			{
				lock(DirectTransports)
				{
					DirectTransports.Remove(this);
				}
				if (OutgoingQueue != null)
					lock(OutgoingQueue)
					{
						// The loop ends only when the queue is empty, so each CancelMessageByID
						// call must remove the record at index 0.
						while (OutgoingQueue.Count > 0)
						{
							CancelMessageByID( ((MCMessageInfo) OutgoingQueue[0]).Message.MsgID, MCError.Shutdown);						
						}
					}
			}
			return FActive;

		}

		protected override void CleanOutgoingQueue()
		{
			lock(this)
			{
				if (OutgoingQueue != null)
				{
					while (OutgoingQueue.Count > 0)
					{
						CancelMessageByID( ((MCMessageInfo) OutgoingQueue[0]).Message.MsgID, MCError.Shutdown);						
					}
				}
			}
		}


		public string TransportID
		{
			get 
			{
				return FTransportID;
			}
		}
	}//MCDirectTransport

}

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace MsgConnect
{
	/// <summary>
	/// The messenger: it hands outgoing messages to the first of its transports that takes the
	/// address ("TRANSPORT:messenger|queue"), and passes incoming messages to its queue of that
	/// name. SendMessage waits for the reply, PostMessage does not. Incoming messages are handled
	/// in the thread that calls DispatchMessages (SendMessage calls it while it waits).
	/// </summary>
	[ToolboxBitmap(typeof(MCMessenger))]
	public class MCMessenger : Component
	{
		private static long FLastMsgID;
		private static long FLastOrigID;
		// Unique IDs start at a value of this process, so that two processes name their clients
		// differently.
		private static int FLastUniqueID = System.Environment.TickCount ^ (System.Diagnostics.Process.GetCurrentProcess().Id << 16);

		protected internal ArrayList IncomingQueue = new ArrayList();
		protected internal ArrayList CompleteQueue = new ArrayList();
		public AutoResetEvent IncomingEvent = new AutoResetEvent(false);
		protected internal AutoResetEvent CompleteEvent = new AutoResetEvent(false);

		private ArrayList FTransports = new ArrayList();
		private ArrayList FQueues = new ArrayList();
		private ArrayList FProcessing = new ArrayList();
		private MCBaseRouter FRouter;

		private event MCValidateCredentialsEvent FOnValidateCredentials;

		public MCMessenger()
		{
		}

		public MCMessenger(IContainer container) : this()
		{
			container.Add(this);
		}

		public static long GetMsgID()
		{
			return Interlocked.Increment(ref FLastMsgID);
		}

		public static long GetOrigID()
		{
			return Interlocked.Increment(ref FLastOrigID);
		}

		public static uint CreateUniqueID()
		{
			return (uint) Interlocked.Increment(ref FLastUniqueID);
		}

		public static MCMessage CreateMessageSimple(int MsgCode, int Param1, int Param2)
		{
			MCMessage Message = new MCMessage();
			Message.MsgCode = MsgCode;
			Message.Param1 = Param1;
			Message.Param2 = Param2;
			return Message;
		}

		/// <summary>
		/// Lets a handler refuse the credentials of an incoming message.
		/// </summary>
		public event MCValidateCredentialsEvent OnValidateCredentials
		{
			add { FOnValidateCredentials += value; }
			remove { FOnValidateCredentials -= value; }
		}

		internal void AddTransport(MCBaseTransport Transport)
		{
			lock (FTransports)
				FTransports.Add(Transport);
		}

		internal void RemoveTransport(MCBaseTransport Transport)
		{
			lock (FTransports)
				FTransports.Remove(Transport);
		}

		internal void AddQueue(MCQueue Queue)
		{
			lock (FQueues)
				FQueues.Add(Queue);
		}

		internal void RemoveQueue(MCQueue Queue)
		{
			lock (FQueues)
				FQueues.Remove(Queue);
		}

		internal void SetRouter(MCBaseRouter Router)
		{
			FRouter = Router;
		}

		internal bool ValidateCredentials(MCMessageInfo Info)
		{
			if (FOnValidateCredentials == null)
				return true;
			MCValidateCredentialsEventArgs Args = new MCValidateCredentialsEventArgs(Info.Message, Info.Credentials);
			FOnValidateCredentials(this, Args);
			return Args.Valid;
		}

		/// <summary>
		/// Hands the message to the first active transport that accepts the address (after the
		/// router's translation, if a router is set).
		/// </summary>
		internal void DoSendMessage(string Address, MCMessageInfo Info)
		{
			if (FRouter != null)
			{
				string RouteTo = FRouter.TranslateAddress(Address);
				if (!string.IsNullOrEmpty(RouteTo))
					Address = RouteTo;
			}
			MCBaseTransport[] Transports;
			lock (FTransports)
				Transports = (MCBaseTransport[]) FTransports.ToArray(typeof(MCBaseTransport));
			foreach (MCBaseTransport Transport in Transports)
				if (Transport.Active && Transport.DeliverMessage(Address, Info))
					return;
			throw new MCError(MCError.BadTransport);
		}

		private MCMessageInfo CreateInfo(ref MCMessage Message, MCMessageCredentials Credentials, bool IsSendMsg)
		{
			MCMessageInfo Info = new MCMessageInfo(ref Message);
			Info.OrigID = GetOrigID();
			Info.IsSendMsg = IsSendMsg;
			Info.StartTime = (uint) System.Environment.TickCount;
			if (Credentials != null)
				Info.Credentials = (MCMessageCredentials) Credentials.Clone();
			return Info;
		}

		/// <summary>
		/// Sends the message and waits for its reply, which sets Result and Data of Message.
		/// Throws MCError when the message fails or expires.
		/// </summary>
		public void SendMessage(string Address, ref MCMessage Message, MCMessageCredentials Credentials)
		{
			MCMessageInfo Info = CreateInfo(ref Message, Credentials, true);
			Info.ReplyFlag = new AutoResetEvent(false);
			DoSendMessage(Address, Info);
			while (!Info.ReplyFlag.WaitOne(100))
			{
				DispatchMessages();
				CleanupMessages();
			}
			lock (CompleteQueue)
				CompleteQueue.Remove(Info);
			if (Info.State == MCMessageState.imsExpired)
				throw new MCError(MCError.TransportTimeout);
			if (Info.State != MCMessageState.imsComplete)
				throw new MCError(Info.MCError != 0 ? Info.MCError : MCError.GenTransportFailure);
			Message.Result = Info.Message.Result;
			Message.DataSize = Info.Message.DataSize;
			Message.Data = Info.Message.Data;
		}

		/// <summary>
		/// Sends the message without waiting for it.
		/// </summary>
		public void PostMessage(string Address, MCMessage Message, MCMessageCredentials Credentials)
		{
			DoSendMessage(Address, CreateInfo(ref Message, Credentials, false));
		}

		/// <summary>
		/// The address of the messenger that sent a message being handled ("TRANSPORT:messenger"):
		/// a message posted to it and a queue's name goes back over the connection the message came by.
		/// </summary>
		public string GetMessageSource(MCMessage Message)
		{
			lock (FProcessing)
				foreach (MCMessageInfo Info in FProcessing)
					if (Info.Message == Message && Info.Transport != null)
					{
						MCMessageInfo Source = Info;
						return Info.Transport.GetMessageSource(ref Source);
					}
			return null;
		}

		private void CleanupMessages()
		{
			MCBaseTransport[] Transports;
			lock (FTransports)
				Transports = (MCBaseTransport[]) FTransports.ToArray(typeof(MCBaseTransport));
			foreach (MCBaseTransport Transport in Transports)
				Transport.CleanupMessages();
		}

		/// <summary>
		/// Passes every waiting incoming message to the queue it is addressed to; a message for a
		/// queue this messenger does not have fails with BadDestinationName.
		/// </summary>
		public void DispatchMessages()
		{
			while (true)
			{
				MCMessageInfo Info;
				lock (IncomingQueue)
				{
					if (IncomingQueue.Count == 0)
						return;
					Info = (MCMessageInfo) IncomingQueue[0];
					IncomingQueue.RemoveAt(0);
				}
				MCQueue Queue = null;
				lock (FQueues)
					foreach (MCQueue q in FQueues)
						if (string.Equals(q.QueueName, Info.DQueue, StringComparison.OrdinalIgnoreCase))
							Queue = q;
				Info.State = MCMessageState.imsProcessing;
				lock (FProcessing)
					FProcessing.Add(Info);
				if (Queue != null)
					Queue.ProcessMessage(Info);
				else
				{
					Info.MCError = MCError.BadDestinationName;
					MessageProcessed(ref Info.Message);
				}
			}
		}

		/// <summary>
		/// Called when a queue has handled a message: a sent message goes back to its sender
		/// through the transport it came from.
		/// </summary>
		protected internal void MessageProcessed(ref MCMessage Message)
		{
			MCMessageInfo Info = null;
			lock (FProcessing)
				foreach (MCMessageInfo i in FProcessing)
					if (i.Message == Message)
						Info = i;
			if (Info == null)
				return;
			lock (FProcessing)
				FProcessing.Remove(Info);
			Info.State = Info.MCError == 0 ? MCMessageState.imsComplete : MCMessageState.imsFailed;
			if (Info.IsSendMsg && Info.Transport != null)
				Info.Transport.MessageProcessed(Info);
		}
	}
}

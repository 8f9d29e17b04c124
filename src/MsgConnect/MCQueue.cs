/*
 * Provides a named queue component that dispatches incoming messages to its handler list.
 * ProcessMessage tries each enabled handler whose code range contains the message code and stops
 * at the first one that marks it handled. Otherwise it raises OnUnhandledMessage, and in every
 * case it then reports the message back to the owning messenger.
 */
using System.ComponentModel;
using Message = MsgConnect.MCMessage;
using MessageHandler = MsgConnect.MCMessageHandler;
using System.Drawing;

namespace MsgConnect
{
	/// <summary>
	/// MCQueue is a named queue that passes incoming messages to its handlers.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(MCQueue))]
	public class MCQueue : System.ComponentModel.Component  
	{
		protected MCMessageHandlers FHandlers;
		protected MCMessenger FMessenger;
		protected string FQueueName;

		protected event MCHandleMessageEvent FOnUnhandledMessage;

		// constructors
		public MCQueue()
		{
			FHandlers = new MCMessageHandlers(this);
		}

		public MCQueue(System.ComponentModel.IContainer container) : this()
		{
			container.Add(this);
		}
		
		#region Properties
		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public MCMessageHandlers Handlers
		{
			get
			{
				if (FHandlers == null)
					FHandlers = new MCMessageHandlers(this);
				return FHandlers;
			}
			set 
			{		
				// The setter replaces the contents rather than the list object, so the owner link
				// made in the constructor is kept.
				FHandlers.Clear();
				FHandlers.AddRange(value); 
			}

		}


		[Browsable(true)]
		public MCMessenger Messenger
		{
			get
			{
				return FMessenger;
			}
			set 
			{
				// Moving a queue to another messenger removes it from the old one before adding it
				// to the new one; assigning the same messenger does nothing.
				if (FMessenger != value)
				{
					if (FMessenger != null)
						FMessenger.RemoveQueue(this);
					FMessenger = value;
					if (FMessenger != null)
						FMessenger.AddQueue(this);
				}
			}
		}


		[Description("This is the name of the queue as it will be known to the sender.")]			
		public string QueueName
		{
			get
			{
				return FQueueName;
			}
			set 
			{
				FQueueName = value; 	
			}
		}

		#endregion

		#region Events
		// Events
		[Browsable(true)]
		public event MCHandleMessageEvent OnUnhandledMessage
		{
			add
			{
				FOnUnhandledMessage += value;
			}
			remove
			{
				FOnUnhandledMessage -= value;
			}
		}
		#endregion


		protected internal  void ProcessMessage(MCMessageInfo Info)
		{
			bool Handled = false;

			if (FMessenger == null)
				return;
			// Order matters: a handler with range 10..20 listed before one with 15..15 receives
			// code 15 first, and the second is reached only if the first leaves Handled false.
			for (int i=0; i<Handlers.Count; i++)
			{
				Handled = false;
				MessageHandler tmpHandler = Handlers[i];
				if (tmpHandler.MsgCodeHigh >= Info.Message.MsgCode && tmpHandler.MsgCodeLow <= Info.Message.MsgCode && tmpHandler.Enabled)
				{
                    MCHandleMessageEventArgs e = new MCHandleMessageEventArgs(ref Info.Message);
					tmpHandler.FireOnMessage(this, e);
                    Handled = e.Handled;
				}
				if (Handled)
					break;
			}
			if (!Handled)
			{
				if (FOnUnhandledMessage != null)
				{
					MCHandleMessageEventArgs e = new MCHandleMessageEventArgs(ref Info.Message);
					FOnUnhandledMessage(this, e);
					Handled = e.Handled;
				}

				// An unhandled message has its Result reset to 0 before it is returned to the
				// messenger.
				if (!Handled)
					Info.Message.Result = 0;
			}		
			// Skipped only when no messenger is attached; otherwise every message is reported as
			// processed, whether handled or not.
			FMessenger.MessageProcessed(ref Info.Message);
		}

	}
}

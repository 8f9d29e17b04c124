using System;
using System.Threading;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The one MCMessenger of a Lane_GUI process. Its socket transport works in client mode and
	/// reaches the lane's real-time process at 127.0.0.1 (the port is in each destination string).
	/// </summary>
	public class Messenger : IDisposable
	{
		private static readonly object s_lock = new object();
		private static Messenger s_instance;

		public readonly MCMessenger _messenger;
		private readonly MCSocketTransport _transport;
		private readonly Thread _dispatcher;
		private volatile bool _stopping;

		public static Messenger Instance()
		{
			lock (s_lock)
			{
				if (s_instance == null) s_instance = new Messenger();
				return s_instance;
			}
		}

		private Messenger()
		{
			_messenger = new MCMessenger();
			_transport = new MCSocketTransport();
			_transport.MessengerAddress = "127.0.0.1";
			_transport.TransportMode = MCInetTransportMode.stmClient;
			_transport.Messenger = _messenger;
			_transport.Active = true;

			// The callbacks that the real-time process posts to the command objects' queues are
			// handed to their views from this thread.
			_dispatcher = new Thread(DispatchIncoming);
			_dispatcher.Name = "Messenger";
			_dispatcher.IsBackground = true;
			_dispatcher.Start();
		}

		private void DispatchIncoming()
		{
			while (!_stopping)
			{
				_messenger.IncomingEvent.WaitOne(100);
				_messenger.DispatchMessages();
			}
		}

		public void Dispose()
		{
			lock (s_lock)
			{
				_stopping = true;
				_dispatcher.Join();
				_transport.Active = false;
				_messenger.Dispose();
				if (s_instance == this) s_instance = null;
			}
		}
	}
}

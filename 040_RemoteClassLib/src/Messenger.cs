using System;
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
		}

		public void Dispose()
		{
			lock (s_lock)
			{
				_transport.Active = false;
				_messenger.Dispose();
				if (s_instance == this) s_instance = null;
			}
		}
	}
}

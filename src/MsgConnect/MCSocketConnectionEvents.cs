/*
 * Event argument classes for socket connects and disconnects, carrying the direction, remote host
 * and port; the connect arguments also carry AllowConnection.
 */
using System;

namespace MsgConnect
{
    /// <summary>
    /// Summary description for MCSocketConnectedEventArgs.
    /// </summary>
    public class MCSocketConnectedEventArgs: EventArgs
    {
		public MCSocketDir Direction;
		public string RemoteHost;
		public int RemotePort;
		/// <summary>
		/// Public writable field, set from the constructor argument.
		/// </summary>
		public bool AllowConnection;

		public MCSocketConnectedEventArgs(MCSocketDir direction, string remoteHost, int remotePort, bool allowConnection)
		{
			Direction = direction;
			RemoteHost = remoteHost;
			RemotePort = remotePort;
			AllowConnection = allowConnection;
		}
	}

    /// <summary>
    /// Summary description for MCSocketDisconnectedEventArgs.
    /// </summary>
    public class MCSocketDisconnectedEventArgs: EventArgs
    {
		public MCSocketDir Direction;
        public string RemoteHost;
        public int RemotePort;

			public MCSocketDisconnectedEventArgs(MCSocketDir direction, string remoteHost, int remotePort)
			{
				Direction = direction;
				RemoteHost = remoteHost;
				RemotePort = remotePort;
			}

		}
}

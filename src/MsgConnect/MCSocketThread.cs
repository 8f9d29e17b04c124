/*
 * Worker thread for socket jobs. KickThread wakes the running job by sending one byte, 1 or 0 for
 * MessageFlag, from the job's kick socket to the port of the job's socket on the loopback address,
 * and does nothing when no job is running.
 */
using System.Runtime.Remoting.Messaging;
using System.Net.Sockets;
using Microsoft.Win32;

namespace MsgConnect
{
	/// <summary>
	/// Summary description for MCSocketThread.
	/// </summary>
	public class MCSocketThread: MCWorkerThread
	{
		public MCSocketThread(IMCJobQueue JobQueue):base(ref JobQueue)
		{
		}

		public override void KickThread(bool MessageFlag)
		{
			if(FJob != null)
			{
				MCSocketJob Job = (MCSocketJob)FJob;
				KickSocket(Job.KickSocket, Job.Socket, MessageFlag);
			}
		}
		
		protected void KickSocket(MCSocket KickSocket, MCSocket Socket, bool MessageFlag)
		{
			byte[] OutBuffer = new byte[1];
			OutBuffer[0] = (byte)(MessageFlag?1:0);
			int SendSize;
			KickSocket.SendTo(OutBuffer, 1, out SendSize, "127.0.0.1", Socket.LocalPort);
		}
	}
}

/*
 * Holds the state an Internet transport keeps for one connection: the streams for incoming and
 * outgoing data, the message being handled, the chosen compression, encryption and seal transform
 * IDs, retry and timing values, and the job that processes it. When the listener accepts a
 * connection it fills in the address, the last action time and the processing job. Reset runs
 * under the entry's own monitor lock and returns the per-message state to its initial values so
 * the entry can be reused.
 */
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.IO;

namespace MsgConnect
{
	/// <summary>
	/// Summary description for MCInetConnectionEntry.
	/// </summary>
	public class MCInetConnectionEntry
	{

		#region Fields
		protected int FAttempt;		
		protected long FCancelID;
		/// <summary>
		/// The transform IDs use -1 as the unset value; both the constructor and Reset set it.
		/// </summary>
		protected internal int FCompressID;
		protected internal int FEncryptID;
		protected internal Stream FIncomingStream;
		protected MCMessageInfo FInfo;
		/// <summary>
		/// The listener sets this from DateTime.Now.Ticks, so it counts 100-nanosecond ticks.
		/// </summary>
		protected long FLastActionTime;
		protected int FMsgSize;
		protected internal Stream FOutgoingStream;
		internal MCInetTransportJob FProcessingJob;
		/// <summary>
		/// Filled as "address:port" text when a connection is accepted.
		/// </summary>
		protected string FRemoteAddress;
		protected string FRemoteSAddress;
		protected internal int FSealID;
		#endregion // Fields

		#region Wrapper views to protected fields
		public int Attempt
		{
			get
			{
				return FAttempt;
			}
			set
			{
				FAttempt = value;
			}
		}

		public long CancelID
		{
			get
			{
				return FCancelID;
			}
			set
			{
			}
		}

		public int CompressID
		{
			get
			{
				return FCompressID;
			}
			set
			{
				FCompressID = value;
			}
		}

		public int EncryptID
		{
			get
			{
				return FEncryptID;
			}
			set
			{
				FEncryptID = value;
			}
		}

		public Stream IncomingStream
		{
			get
			{
				return FIncomingStream;
			}
			set
			{
				FIncomingStream = value;
			}
		}

		public MCMessageInfo Info
		{
			get
			{
				return FInfo;
			}
			set
			{
				FInfo = value;
			}
		}

		public long LastActionTime
		{
			get
			{
				return FLastActionTime;
			}
			set
			{
				FLastActionTime = value;
			}
		}

		public int MsgSize
		{
			get
			{
				return FMsgSize;
			}
			set
			{
				FMsgSize = value;
			}
		}

		public Stream OutgoingStream
		{
			get
			{
				return FOutgoingStream;
			}
			set
			{
				FOutgoingStream = value;
			}
		}

		internal MCInetTransportJob ProcessingJob
		{
			get
			{
				return FProcessingJob;
			}
			set
			{
				FProcessingJob = value;
			}
		}

		public string RemoteAddress
		{
			get
			{
				return FRemoteAddress;
			}
			set
			{
				FRemoteAddress = value;
			}
		}

		public string RemoteSAddress
		{
			get
			{
				return FRemoteSAddress;
			}
			set
			{
				FRemoteSAddress = value;
			}
		}

		public int SealID
		{
			get
			{
				return FSealID;
			}
			set
			{
				FSealID = value;
			}
		}
		#endregion // Wrapper views to protected fields

		protected bool FRejectedTransformer;
		public bool RejectedTransformer
		{
			get { return FRejectedTransformer; }
			set { FRejectedTransformer = value; }
		}

		protected uint FClientID = 0;
		public uint ClientID
		{
			get { return FClientID; }
			set { FClientID = value; }
		}

		#region Constructors, Destructors
		public MCInetConnectionEntry()
		{
			FEncryptID = -1;
			FCompressID = -1;
			FSealID = -1;
			FClientID = 0;
			FRemoteAddress = null;
			FRemoteSAddress = null;
			// Each entry gets an ID one above the value returned by MCMessenger.CreateUniqueID.
			FConnID = MCMessenger.CreateUniqueID() + 1;
		}
		
		~MCInetConnectionEntry()
		{
			System.Threading.Monitor.Enter(this);
			{
				FOutgoingStream = null;
				FIncomingStream = null;
			}
			System.Threading.Monitor.Exit(this);
		}

		#endregion // Constructors, Destructors
		#region Methods
		/// <summary>
		/// Reset()
		/// </summary>
		public virtual void Reset()
		{
			// Locks the entry itself, so code that also locks the entry sees the reset as one
			// step; ConnID, the addresses, LastActionTime, ProcessingJob and RejectedTransformer
			// keep their values.
			System.Threading.Monitor.Enter(this);
			try
			{
				FIncomingStream = null;
				FOutgoingStream = null;
				Attempt = 0;
				CancelID = 0;
				FEncryptID = -1;
				FCompressID = -1;
				FSealID = -1;
				MsgSize = 0;
				Info = null;
				FClientID = 0;
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		#endregion // Methods
		#region Private protected internal member daclarations
		protected uint FConnID;
		public uint ConnID
		{
			get
			{
				return FConnID;
			}
			set
			{
				FConnID = value;
			}
		}

		#endregion
	}
}

/*
 * Defines the exception type used across the library, together with its numeric error codes. Codes
 * are grouped by offset from a per-area base: core messaging from 0, messenger setup from 100,
 * sockets from 200, HTTP from 300, SOCKS from 500 and web tunnelling from 549. The integer
 * constructors store the code and take the exception text from GetMessageFromErrorCode. Codes
 * without their own text get a generic message that includes the number.
 */
using System;

namespace MsgConnect
{
	public class MCError: Exception
	{
		/// <summary>
		/// Core codes take the values 1 to 16, 25 to 28 and 50 to 52; each is a constant
		/// expression, so it can be used as a switch case.
		/// </summary>
		const int MsgConnectErrorBase = 0;
		public const int WrongReceiverThread = MsgConnectErrorBase + 1;
		public const int WrongSenderThread = MsgConnectErrorBase + 2;
		public const int NoQueueName = MsgConnectErrorBase + 3;
		public const int BadTransport  = MsgConnectErrorBase + 4;
		public const int BadDestinationName = MsgConnectErrorBase + 5;
		public const int SecurityInitFailed = MsgConnectErrorBase + 6;
		public const int GenTransportFailure = MsgConnectErrorBase + 8;
		public const int NoDecryptor = MsgConnectErrorBase + 9;
		public const int NoDecompressor = MsgConnectErrorBase + 10;
		public const int NoSignatureHandler = MsgConnectErrorBase + 11;
		public const int InvalidSignature = MsgConnectErrorBase + 12;
		public const int TransportTimeout = MsgConnectErrorBase + 13;
		public const int InvalidEncryptionKey = MsgConnectErrorBase + 14;
		public const int NotEnoughMemory = MsgConnectErrorBase + 15;
		public const int WrongCredentials = MsgConnectErrorBase + 16;
		public const int ReplyDeferred = MsgConnectErrorBase + 25;
		public const int NoTransformer = MsgConnectErrorBase + 26;
		public const int RoutingNotAllowed = MsgConnectErrorBase + 27;
		public const int TransportInactive = MsgConnectErrorBase + 28;		
		public const int Cancelled = MsgConnectErrorBase + 50;
		public const int Shutdown = MsgConnectErrorBase + 51;
		public const int PacketTooLarge = MsgConnectErrorBase + 52;

		/// <summary>
		/// Messenger setup codes are 101 to 103.
		/// </summary>
		const int MCErrorBase = 100;
		public const int NoMessengerName = MCErrorBase + 1;
		public const int MMFCreationFailed = MCErrorBase + 2;
		public const int MutexCreationFailed = MCErrorBase + 3;		

		/// <summary>
		/// Socket codes are 201 to 208.
		/// </summary>
		const int SocketErrorBase = 200;
		public const int NotASocket = SocketErrorBase + 1;
		public const int WrongSocketState = SocketErrorBase + 2;
		public const int WinsockInitFailed = SocketErrorBase + 3;
		public const int InvalidAddress = SocketErrorBase + 4;
		public const int ConnectionFailed = SocketErrorBase + 5;
		public const int ConnectionLost = SocketErrorBase + 6;
		public const int WrongSocketResult = SocketErrorBase + 7;
		public const int WrongSocketType = SocketErrorBase + 8;

		const int HTTPErrorBase = 300;
		public const int InvalidHTTP = HTTPErrorBase + 1;

		/// <summary>
		/// SOCKS codes are 501 to 510.
		/// </summary>
		const int SocksErrorBase = 500;
		public const int SocksNoAcceptableAuthMethods = SocksErrorBase + 1;
		public const int SocksAuthFailure = SocksErrorBase + 2;
		public const int SocksGenFailure = SocksErrorBase + 3;
		public const int SocksNotAllowed = SocksErrorBase + 4;
		public const int SocksNetUnreachable = SocksErrorBase + 5;
		public const int SocksHostUnreachable = SocksErrorBase + 6;
		public const int SocksConnectionRefused = SocksErrorBase + 7;
		public const int SocksTTLExpired = SocksErrorBase + 8;
		public const int SocksCmdNotSupported = SocksErrorBase + 9;
		public const int SocksAddrTypeNotSupported = SocksErrorBase + 10;

		/// <summary>
		/// A base of 549 puts these codes at 550 to 552, above the SOCKS range.
		/// </summary>
		const int WebTunnelErrorBase = 549;
		public const int WebTunnelConnectionFailed = WebTunnelErrorBase + 1;
		public const int WebTunnelAuthRequired = WebTunnelErrorBase + 2;
		public const int WebTunnelFailure = WebTunnelErrorBase + 3;	


		/// <summary>
		/// Stays 0 when the exception is built from a plain message string.
		/// </summary>
		protected int FErrorCode;
		/// <summary>
		/// Set only by the two-argument constructor; otherwise it is 0.
		/// </summary>
		protected int FSubCode;
		
		/// <summary>
		/// Leaves ErrorCode and SubCode at 0, so callers that check ErrorCode cannot tell this
		/// apart from code 0.
		/// </summary>
		public MCError(string msg) : base(msg)
		{
		}

		/// <summary>
		/// The text is resolved from the code before the base Exception is built, so Message and
		/// ErrorCode always agree.
		/// </summary>
		public MCError(int ErrorCode) : base(GetMessageFromErrorCode(ErrorCode))
		{
			FErrorCode = ErrorCode;
		}

		public MCError(int ErrorCode, int SubCode) : base(GetMessageFromErrorCode(ErrorCode))
		{
			FErrorCode = ErrorCode;
			FSubCode = SubCode;
		}

		/// <summary>
		/// Runs during base-constructor chaining, so it must be static and use only its argument.
		/// </summary>
		protected static string GetMessageFromErrorCode(int ErrorCode)
		{
			switch(ErrorCode)
			{
				case BadTransport : return "No suitable transport found";
				case TransportInactive: return "Transport is inactive";
				case BadDestinationName: return "Bad destination address format.";
				case WrongSenderThread: return "Use destination messenger's thread context.";
				case WrongReceiverThread : return "This method should be called within Messenger creator thread.";
				case NoQueueName: return "Messenger Queue name must be specified.";
				case SecurityInitFailed: return "Security descriptor initialization failed.";
				case InvalidEncryptionKey: return "Invalid key specified for encryption component.";
				case NotEnoughMemory: return "Not enough memory to perform operation.";
				case WrongCredentials: return "Sender presented invalid credentials.";
				case GenTransportFailure: return "Transport failure due to unexpected error.";
				case NoDecryptor: return "Decryptor is not found.";
				case NoDecompressor: return "Decompressor is not found.";
				case NoSignatureHandler: return "Handler is not found for incoming signature.";
				case InvalidSignature: return "Invalid signature in data stream.";
				case TransportTimeout: return "Timeout occured during message's transferring.";
				case ReplyDeferred: return "Reply to message is deferred. It is internal error. Please write us bug report.";
				case MMFCreationFailed : return "Creation of memory mapping failed";
				case MutexCreationFailed: return "Creation of memory mapping access mutex failed";
				case NoMessengerName: return "No messenger name specified";

				case NotASocket : return "Operation called on invalid socket";
				case WrongSocketState : return "Socket is in state that is not acceptable for current operation";
				case WinsockInitFailed : return "Failed to initialize Winsock";
				case InvalidAddress : return "Invalid address specified";
				case ConnectionFailed : return "Connection failed";
				case ConnectionLost : return "Connection to remote host was lost";
				
				case InvalidHTTP: return "Cannot parse HTTP header - seems it is invalid.";

				// Codes without a case fall here; for example Cancelled (50) gives "Unspecified
				// error with code 50.", as do the SOCKS and web-tunnel codes.
				default : return "Unspecified error with code " + ErrorCode.ToString() + ".";
			}
		}

		public int ErrorCode
		{
			get
			{
				return FErrorCode;
			}
		}


		public int SubCode
		{
			get
			{
				return FSubCode;
			}
		}
	}
}

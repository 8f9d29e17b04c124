/*
 * Declares the socket layer for MsgConnect: shared constants and an error check, an abstract
 * socket base, and jobs that own sockets. MCSocket keeps endpoint, state and proxy settings, and
 * leaves the actual I/O to subclasses. MCSockConst.WinsockErrorCheck turns any nonzero result code
 * from those subclasses into an MCError exception. MCThreadJob connects a job to a thread
 * reference for termination checks. MCSocketJob sets up a pair of datagram sockets that a worker
 * thread can wait on alongside its real socket.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
namespace MsgConnect
{
    /// <summary>
    /// Holds shared socket constants plus a process-wide flag that InitializeWinSock sets.
    /// </summary>
    public class MCSockConst
    {
        /// <summary>
        /// Marks a socket handle as not allocated; MCSocket starts with FSocket set to this value.
        /// </summary>
        public static IntPtr INVALID_SOCKET = ((IntPtr)(-1));
        public static int[] SocketTypes = new int[]{1, 2};
        public const int FIONBIO = ((int)(-2147195266));
        public const int SOMAXCONN = 5;
        public const int WSAHOST_NOT_FOUND = 11001;
        public const int WSAETIMEDOUT = 10060;
        public const System.Byte SD_RECEIVE = 0x0;
        public const System.Byte SD_SEND = 0x1;
        public const System.Byte SD_BOTH = 0x2;
        public static bool WinsockInitialized = false;
        /// <summary>
        /// Throws MCError for any nonzero result and returns normally only on 0, so callers can
        /// wrap every Init, Bind or ReusePort result in it.
        /// </summary>
        public static void WinsockErrorCheck(int ErrorCode)
        {
            if (ErrorCode != 0)
                throw new MCError(ErrorCode);
        }
	}
	/// <summary>
	/// Base class for all sockets: subclasses supply the actual I/O, and this class keeps the
	/// endpoint and proxy settings and the state that decides when those settings may change.
	/// </summary>
	public abstract class MCSocket
	{
        public abstract MCSocket Accept();
        public abstract int AddToMulticastCli(string BindAddress, byte TTL, bool Loop);
        public abstract int AddToMulticastSrv(string GroupAddress, string BindAddress);
        public abstract int Bind();
        public abstract void Close(bool Forced);
        protected abstract MCSocket CreateAcceptingSocket();
        /// <summary>
        /// Fields marked protected internal are read and written directly by subclasses and by
        /// other classes in the assembly, such as the receiver thread's Select loop.
        /// </summary>
        protected internal bool CloseRequest = false;
        protected internal MCSocketDir FDirection;
        protected internal string FLocalAddress = null;
        protected internal int FLocalPort = 0;
        protected internal string FRemoteAddress = null;
        protected internal int FRemotePort = 0;
        protected internal IntPtr FSocket = MCSockConst.INVALID_SOCKET;
        /// <summary>
        /// The managed socket behind the Socket property, which Select and ReceiveFrom use
        /// directly; it stays null until a subclass assigns it.
        /// </summary>
        protected internal System.Net.Sockets.Socket FSocket_net = null;
        /// <summary>
        /// Endpoint setters accept changes only while the state is issNotASocket or issInitialized,
        /// and throw MCError(WrongSocketState) in any other state.
        /// </summary>
        protected internal MCSocketState FState = MCSocketState.issNotASocket;
        protected internal bool IsClient = false;
        
        protected bool FUseSocks = false; 
        protected string FSocksServer = null; 
        protected int FSocksPort = 1080;
        protected string FSocksUserCode = null;
        protected string FSocksPassword = null;
        protected MCSocksVersion FSocksVersion = MCSocksVersion.mcSocksV5;
        protected MCSocksAuthentication FSocksAuthentication = MCSocksAuthentication.saNoAuthentication;
        protected bool FSocksResolveAddress = false;

        protected bool FUseWebTunneling = false;
        protected string FWebTunnelAddress = null;
        protected int FWebTunnelPort;
        protected MCWebTunnelAuthentication FWebTunnelAuthentication;
        protected string FWebTunnelUserId = null;
        protected string FWebTunnelPassword = null;
        
        /// <summary>
        /// Bytes already read but not yet consumed; Len counts the valid bytes at the start of
        /// Data.
        /// </summary>
        protected internal MCSocket.IncomingBuf FIncomingBuf;

        public MCSocket()
		{
            this.FSocket = MCSockConst.INVALID_SOCKET;
            this.FState = MCSocketState.issNotASocket;
            FUseSocks = false;
            FSocksPort = 1080;
            FSocksUserCode = null;
            FSocksPassword = null;
            FSocksVersion = MCSocksVersion.mcSocksV5;
            FSocksAuthentication = MCSocksAuthentication.saNoAuthentication;
            // IncomingBuf is a struct held in a field, so these assignments change the field in
            // place and give every socket a 512-byte buffer that starts empty.
            FIncomingBuf.Data = new byte[512];
            FIncomingBuf.Len = 0;
		}

        /// <summary>
        /// The finalizer calls the subclass's Close with Forced set to false.
        /// </summary>
        ~MCSocket()
        {
            this.Close(false);
        }

        protected internal struct IncomingBuf
        {
            internal const int INITIALSIZE = 512;
            internal byte[] Data;
            internal int Len;
        }

        /// <summary>
        /// The connect-related virtuals here only record the direction and report 0 (success) or
        /// true; subclasses do the actual work.
        /// </summary>
        public virtual int AfterConnection(MCSocket CtlSocket, int Timeout)
        {
            return 0;
        }

        public virtual int AsyncConnect(MCSocket CtlSocket, int Timeout)
        {
            this.FDirection = MCSocketDir.isdOutgoing;
            return 0;
        }

        public virtual bool Connect()
        {
            this.FDirection = MCSocketDir.isdOutgoing;
            return true;
        }

        /// <summary>
        /// Returns the first IPv4 (InterNetwork) address from the DNS result, or null when the
        /// result is empty or holds only non-IPv4 addresses.
        /// </summary>
        protected System.Net.IPAddress ResolveAddr(string Address)
        {
            System.Net.IPAddress[] l = System.Net.Dns.Resolve(Address).AddressList;
            if (l.Length > 0)
            {
                for (int i = 0; i < l.Length; i++)
                {
                    if (l[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return l[i];
                }

                return null;
            }
            else
                return null;
        }

        public virtual int ExtConnect(MCSocket CtlSocket, int Timeout)
        {
            this.FDirection = MCSocketDir.isdOutgoing;
            return 0;
        }

        public static void FinalizeWinSock()
        {
        }

        /// <summary>
        /// True when earlier reads left bytes in FIncomingBuf; the outgoing variant always reports
        /// false at this level.
        /// </summary>
        public virtual bool HasBufferedIncomingData()
        {
            return FIncomingBuf.Len > 0;
        }

        public virtual bool HasBufferedOutgoingData()
        {
            return false;
        }

        /// <summary>
        /// Shortcut that asks Init to allocate the underlying socket.
        /// </summary>
        public int Init (MCSocketType SocketType)
        {
            return Init(SocketType, true);
        }

        public static void InitializeWinSock()
        {
            MCSockConst.WinsockInitialized = true;
        }

        public virtual int Listen(int BackLog)
        {
            this.FDirection = MCSocketDir.isdIncoming;
            return 0;
        }

        /// <summary>
        /// Reads a single byte datagram from the control socket and returns true only if that byte
        /// is nonzero, so a zero byte tells the caller to stop; the call blocks until a datagram
        /// arrives.
        /// </summary>
        public static bool PopFromCtlSocket(MCSocket CtlSocket)
        {
            byte[] B = new byte[1];
            B[0] = 0;
            // A placeholder endpoint that ReceiveFrom overwrites with the sender's endpoint; the
            // sender's identity is not used.
            System.Net.EndPoint RemoteEndP = new System.Net.IPEndPoint(0,0);
            CtlSocket.Socket.ReceiveFrom(B, 1, System.Net.Sockets.SocketFlags.None, ref RemoteEndP);
            return(!(B[0] == 0));
        }

        public virtual bool PreprocessIncomingData()
        {
            return true;
        }

        public virtual bool PostprocessOutgoingData()
        {
            return true;
        }

        public MCSocketDir Direction { get { return FDirection; } }

        public System.Net.Sockets.Socket Socket { get { return FSocket_net; } }

        public MCSocketState State { get { return FState; }  }

        public string LocalAddress
        {
            get {
                if (FLocalAddress == null)
                    return string.Copy("0.0.0.0");

                return FLocalAddress;
            }
            set {
                if (FState != MCSocketState.issNotASocket && FState != MCSocketState.issInitialized)
                {
                    throw new MCError(MCError.WrongSocketState);
                }
                else
                    FLocalAddress = value;
            }
        }

        public int LocalPort
        {
            get {
                return FLocalPort;
            }
            set {
                // checking if we are allowed to change local port, we can do it before Bind method only
                if (FState != MCSocketState.issNotASocket && FState != MCSocketState.issInitialized)
                {
                    throw new MCError(MCError.WrongSocketState);
                }
                else
                    FLocalPort = value;
            }
        }

        public string RemoteAddress
        {
            get {
                return FRemoteAddress;
            }
            set {
                if (FState != MCSocketState.issNotASocket && FState != MCSocketState.issInitialized)
                    throw new MCError(MCError.WrongSocketState);
                else
                    FRemoteAddress = value;
            }
        }

        public int RemotePort
        {
            get {
                return FRemotePort;
            }
            set {
                if (FState != MCSocketState.issNotASocket && FState != MCSocketState.issInitialized)
                    throw new MCError(MCError.WrongSocketState);
                else
                    FRemotePort = value;
            }
        }
        public abstract int ReceiveFrom(byte[] Data, int DataLen, out int Received, out string RemoteAddress, out int RemotePort);
        public abstract void ReturnData(byte[] Data, int Offset, int DataLen);
        public abstract int ReusePort();
        public abstract int Send (byte[] Data, int Offset, int DataLen, out int Sent);
        public abstract int SendTo(byte[] Data, int DataLen, out int Sent, string RemoteAddress, int RemotePort);
        [Description("Defines if the SOCKS proxy should be used")]
        public bool UseSocks
        {
            get {
                return FUseSocks;
            }
            // Turning SOCKS on switches web tunneling off. Setting UseWebTunneling to false does
            // not call back into this setter, so the pair cannot recurse.
            set {
                FUseSocks = value;
                if (value)
                    this.UseWebTunneling = false;
            }
        }
        [Description("Specifies the address of SOCKS server")]
        public string SocksServer
        {
            get {
                return FSocksServer;
            }
            set {
                FSocksServer = value;
            }
        }
        [Description("Specifies the port of SOCKS server")]
        public int SocksPort
        {
            get {
                return FSocksPort;
            }
            set {
                // The ushort cast keeps only the low 16 bits, so 70000 is stored as 4464 and a
                // negative value wraps into the 0..65535 range.
                FSocksPort = (ushort)value;
            }
        }
        [Description("User name for SOCKS authentication")]
        public string SocksUserCode
        {
            get {
                return FSocksUserCode;
            }
            set {
                FSocksUserCode = value;
            }
        }
        [Description("Password for SOCKS authentication")]
        public string SocksPassword
        {
            get {
                return FSocksPassword;
            }
            set {
                FSocksPassword = value;
            }
        }
        [Description("SOCKS version")]
        public MCSocksVersion SocksVersion
        {
            get {
                return FSocksVersion;
            }
            set {
                FSocksVersion = value;
            }
        }
        [Description("Specifies if authentication is to be used")]
        public MCSocksAuthentication SocksAuthentication
        {
            get {
                return FSocksAuthentication;
            }
            set {
                FSocksAuthentication = value;
            }
        }
        [Description("Defines if the address should be resolved or passed to SOCKS server for resolving")]
        public bool SocksResolveAddress
        {
            get {
                return FSocksResolveAddress;
            }
            set {
                FSocksResolveAddress = value;
            }
        }

        [Description("Indicates whether web tunneling should be used.")]
        public bool UseWebTunneling
        {
            get {
                return FUseWebTunneling;
            }
            set {
                // Web tunneling and SOCKS are mutually exclusive; turning this one on clears
                // UseSocks.
                FUseWebTunneling = value;
                if (value)
                    this.UseSocks = false;
            }
        }

        [Description("Specifies web tunneling proxy address.")]
        public string WebTunnelAddress
        {
            get {
                return FWebTunnelAddress;
            }
            set {
                FWebTunnelAddress = value;
            }
        }

        [Description("Specifies web tunneling proxy port.")]
        public int WebTunnelPort
        {
            get {
                return FWebTunnelPort;
            }
            set {
                FWebTunnelPort = value;
            }
        }

        [Description("Indicates method of connection authentication on proxy.")]
        public MCWebTunnelAuthentication WebTunnelAuthentication
        {
            get {
                return FWebTunnelAuthentication;
            }
            set {
                FWebTunnelAuthentication = value;
            }
        }

        [Description("Specifies proxy user id.")]
        public string WebTunnelUserId
        {
            get {
                return FWebTunnelUserId;
            }
            set {
                FWebTunnelUserId = value;
            }
        }
        [Description("Specifies proxy user id.")]
        public string WebTunnelPassword
        {
            get {
                return FWebTunnelPassword;
            }
            set {
                FWebTunnelPassword = value;
            }
        }

        /// <summary>
        /// Subclasses allocate and configure the socket here; callers pass the result to
        /// WinsockErrorCheck, where 0 means success.
        /// </summary>
        public abstract int Init(MCSocketType SocketType, bool AllocateSocket);
        public abstract int IntReceive (byte[] Data, int Offset, int DataLen, out int Received);
        public abstract int IntSend (byte[] Data, int Offset, int DataLen, out int Sent);
        public abstract int Receive (byte[] Data, int Offset, int DataLen, out int Received);

        public abstract void FinishAsyncConnect();

        /// <summary>
        /// The asynchronous connect is split in two steps, StartAsyncConnect and then
        /// FinishAsyncConnect; the base start only marks the socket as outgoing.
        /// </summary>
        public virtual int StartAsyncConnect()
        {
            this.FDirection = MCSocketDir.isdOutgoing;
            return 0;
        }

        public virtual int SyncConnect()
        {
            this.FDirection = MCSocketDir.isdOutgoing;
            return 0;
        }
    };

    /// <summary>
    /// Unit of work run on a thread; the thread reference set with setThread is used only to check
    /// for termination.
    /// </summary>
    public class MCThreadJob
    {
        protected IMCThreadRef FThread = null;
        public void setThread(IMCThreadRef Thread)

        {
            FThread = Thread;
        }
        /// <summary>
        /// Reports terminated when no thread was ever attached, so a job that was not started
        /// counts as finished.
        /// </summary>
        public bool getTerminated()

        {
            return FThread == null || FThread.getTerminated();
        }
        public virtual void Run()

        {
        }

    };

    /// <summary>
    /// Job that owns a pair of datagram sockets: FSocket is the one a worker waits on and reads
    /// control bytes from, and FKickSocket is a second unbound datagram socket.
    /// </summary>
    public class MCSocketJob : MCThreadJob
    {
        protected MCStdSocket FKickSocket = null;
        protected MCSocket FSocket = null;
        public MCSocketJob()
        {
        } 

        /// <summary>
        /// The finalizer closes both sockets, and clearing the fields keeps a second pass from
        /// closing them again.
        /// </summary>
        ~MCSocketJob()

        {
            if (FSocket != null)
                FSocket.Close(false);
            FSocket = null;
            if (FKickSocket != null)
                FKickSocket.Close(false);
            FKickSocket = null;
        } 

        /// <summary>
        /// Endpoint setters throw once the socket has moved past issInitialized, so the port and
        /// address must be set before Bind. Port 0 lets Bind choose a free loopback port.
        /// </summary>
        public virtual void Initialize(MCSocket ASocket)

        {
            this.FSocket = new MCStdSocket(); 

            this.FSocket.LocalPort = 0;
            this.FSocket.LocalAddress = "127.0.0.1";

            MCSockConst.WinsockErrorCheck(((MCStdSocket)this.FSocket).Init(MCSocketType.istDatagram));
            MCSockConst.WinsockErrorCheck(((MCStdSocket)this.FSocket).Bind());
            // The kick socket is initialized but not bound.
            this.FKickSocket = new MCStdSocket(); 
            MCSockConst.WinsockErrorCheck(this.FKickSocket.Init(MCSocketType.istDatagram))
            ; 
        }

        protected internal MCSocket Socket{ get { return FSocket; } }

        protected internal MCSocket KickSocket { get { return FKickSocket; } }
    };
}
